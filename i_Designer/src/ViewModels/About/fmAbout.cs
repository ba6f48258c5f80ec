/*
 * Shows a fixed About dialog whose title and labels are filled only from the language model. The
 * caller creates the form and calls IniLanguage before showing it. The OK button just closes it.
 */
using DevExpress.XtraEditors;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using System;

namespace i_Designer.ViewModels.About
{
    /// <summary>
    /// 關於i-Designer: title, version, date and copyright from FormAbout_Model.
    /// </summary>
    public partial class fmAbout : XtraForm
    {
        public fmAbout()
        {
            InitializeComponent();
        }

        #region 切換語系

        public void IniLanguage(Language_ENUM language)
        {
            // The result of DoLanguage is cast with as, so the assignments below rely on it being
            // a FormAbout_Model. Any other type gives null here.
            FormAbout_Model tempLangModel = new FormAbout_Info().DoLanguage(language) as FormAbout_Model;

            Text = tempLangModel.Title;
            lbl_Title.Text = tempLangModel.TitleContent;
            lbl_Version.Text = tempLangModel.VersionContent;
            lbl_Date.Text = tempLangModel.DateContent;
            lbl_Copyright.Text = tempLangModel.CopyrightContent;
        }

        #endregion 切換語系

        private void btn_OK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
