/*
 * Fills the version list and the texts of a fixed-size dialog from caller data, then reports the
 * picked version. Both Ini methods act on controls that InitializeComponent creates, so they run
 * after construction and before the form is shown. SelectedVersion stays empty unless the download
 * button closes the form.
 */
using DevExpress.XtraEditors;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.ConfigurationFileService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace i_Designer.Service.ConfigurationFileService.ViewModels
{
    /// <summary>
    /// 選擇組態檔版本: lists the versions of the bundled configuration files of one product and
    /// closes with DialogResult.OK and SelectedVersion set when the user downloads one.
    /// </summary>
    public partial class FmConfigurationFileSelect : XtraForm
    {
        /// <summary>
        /// 使用者選擇的版本
        /// </summary>
        public string SelectedVersion { get; private set; } = string.Empty;

        public FmConfigurationFileSelect()
        {
            InitializeComponent();
        }

        #region 帶入組態檔列表

        /// <summary>
        /// Clears old items first so that repeated calls don't stack. Versions are added in list
        /// order, duplicates included, and the last is preselected; for example, three entries
        /// select index 2. An empty list leaves no selection and disables download.
        /// </summary>
        public void IniConfigurationFileInfoList(List<LocalConfigurationFileInfo_Model> configurationFileInfoList)
        {
            cbx_SelectVersion.Properties.Items.Clear();
            foreach (LocalConfigurationFileInfo_Model info in configurationFileInfoList)
                cbx_SelectVersion.Properties.Items.Add(info.Version);
            if (cbx_SelectVersion.Properties.Items.Count > 0)
                cbx_SelectVersion.SelectedIndex = cbx_SelectVersion.Properties.Items.Count - 1;
            btn_Download.Enabled = cbx_SelectVersion.Properties.Items.Count > 0;
        }

        #endregion 帶入組態檔列表

        #region 切換語系

        public void IniLanguage(Language_ENUM language)
        {
            FormConfiguraionFileSelect_Model tempLangModel = new FormConfiguraionFileSelect_Info().DoLanguage(language) as FormConfiguraionFileSelect_Model;

            Text = tempLangModel.FormText;
            lbl_SelectVersion.Text = tempLangModel.Cbx_SelectVersion;
            btn_Download.Text = tempLangModel.Btn_Download;
        }

        #endregion 切換語系

        private void btn_Download_Click(object sender, EventArgs e)
        {
            // With text editing disabled, the combo text is the chosen item; download is also the
            // accept button, so pressing Enter does the same.
            SelectedVersion = cbx_SelectVersion.Text;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
