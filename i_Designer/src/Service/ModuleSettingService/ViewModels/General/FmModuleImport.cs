/*
 * Lets the user compare one module from one list of bus children with one from another, and
 * confirm. The caller passes the lists through the Ini methods. It must also call IniLanguage
 * before the form loads, because Load and ModuleText read the language model. Load fills each
 * combo in list order, so a combo index is also the list index. Choosing a pair replaces the grid
 * with that pair's differences. Confirm only closes the form with DialogResult.OK, and the caller
 * acts on that result.
 */
using DevExpress.XtraEditors;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.General
{
    /// <summary>
    /// 模組參數匯入: shows a module of the imported .proj against an online module, the settings
    /// that differ one row each, and closes with DialogResult.OK when the user confirms the import.
    /// </summary>
    public partial class FmModuleImport : XtraForm
    {
        /// <summary>
        /// 單片匯入: the original side shows the current module only and the title names it
        /// </summary>
        bool IsSimpleModule;
        List<IBusChild> OriginalAllBusChildList = new List<IBusChild>();
        /// <summary>
        /// The combos are built from these two lists only once, on Load, so replacing a list after
        /// Load leaves the combo entries out of step with it.
        /// </summary>
        List<IBusChild> OriginalBusChildList = new List<IBusChild>();
        List<IBusChild> UpdateBusChildList = new List<IBusChild>();
        /// <summary>
        /// This stays null until IniLanguage runs, and Load, ModuleText and the title suffix all
        /// dereference it.
        /// </summary>
        FormModuleSettingImport_Model tempLangModel;

        public FmModuleImport()
        {
            InitializeComponent();
        }

        #region 帶入模組資訊

        public void IniIsSimpleModule(bool isSimpleModule)
        {
            IsSimpleModule = isSimpleModule;
        }

        public void IniOriginalAllBusChildList<T>(List<T> busChildList) where T : IBusChild
        {
            // Cast followed by ToList builds a new list of the same objects, so later adds or
            // removes on the caller's list do not reach the form, though the modules themselves
            // are shared.
            OriginalAllBusChildList = busChildList.Cast<IBusChild>().ToList();
        }

        public void IniOriginalBusChildList<T>(List<T> busChildList) where T : IBusChild
        {
            OriginalBusChildList = busChildList.Cast<IBusChild>().ToList();
        }

        public void IniUpdateBusChildList<T>(List<T> busChildList) where T : IBusChild
        {
            UpdateBusChildList = busChildList.Cast<IBusChild>().ToList();
        }

        #endregion 帶入模組資訊

        #region 切換語系

        public void IniLanguage(Language_ENUM language)
        {
            tempLangModel = new FormModuleSettingImport_Info().DoLanguage(language) as FormModuleSettingImport_Model;

            Text = tempLangModel.FormText;
            lbl_OriginalModule.Text = tempLangModel.SelectOriginalModule;
            lbl_UpdateModule.Text = tempLangModel.SelectUpdateModule;
            colOldValue.Caption = tempLangModel.SelectOriginalModule;
            colNewValue.Caption = tempLangModel.SelectUpdateModule;
            colPath.Caption = tempLangModel.SelectModule;
            btn_Confirm.Text = tempLangModel.btnConfirm;
        }

        #endregion 切換語系

        /// <summary>
        /// 建立頁面: both combos start empty and are filled on Load from the lists given by then
        /// </summary>
        public void InitializeModuleSettingPage()
        {
            cbx_OriginalModuleSelect.Properties.Items.Clear();
            cbx_UpdateModuleSelect.Properties.Items.Clear();
            // Resets the grid to no rows, so a reused form does not keep an earlier comparison
            // before a pair is chosen again.
            gridDiff.DataSource = new List<JsonDiffUtil.Change>();
        }

        private void FmModuleImport_Load(object sender, EventArgs e)
        {
            // The suffix always describes the first original module, which is the only one
            // expected in single-module mode; with an empty list the title stays plain.
            if (IsSimpleModule && OriginalBusChildList.Count > 0)
                Text += $"({tempLangModel.ModbusStation}:{OriginalBusChildList[0].ModbusID}, {tempLangModel.ModbusName}:{OriginalBusChildList[0].Name})";

            foreach (IBusChild busChild in OriginalBusChildList)
                cbx_OriginalModuleSelect.Properties.Items.Add(ModuleText(busChild));
            foreach (IBusChild busChild in UpdateBusChildList)
                cbx_UpdateModuleSelect.Properties.Items.Add(ModuleText(busChild));

            if (cbx_OriginalModuleSelect.Properties.Items.Count > 0)
                cbx_OriginalModuleSelect.SelectedIndex = 0;
            if (cbx_UpdateModuleSelect.Properties.Items.Count > 0)
                cbx_UpdateModuleSelect.SelectedIndex = 0;
        }

        private string ModuleText(IBusChild busChild)
        {
            // In single-module mode an entry shows only the name, as the title already carries the
            // station; otherwise the station ID also separates modules that share a name.
            return IsSimpleModule ? $"{tempLangModel.ModbusName}:{busChild.Name}"
                : $"{tempLangModel.ModbusStation}:{busChild.ModbusID}, {tempLangModel.ModbusName}:{busChild.Name}";
        }

        /// <summary>
        /// 顯示差異: every setting of the two chosen modules that differs, ID and ParentID aside
        /// </summary>
        private void cbx_ModuleSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            int originalIndex = cbx_OriginalModuleSelect.SelectedIndex;
            int updateIndex = cbx_UpdateModuleSelect.SelectedIndex;
            // This guard covers a combo with no selection, such as an empty list or the moment one
            // side has been set while the other is still at -1.
            if (originalIndex < 0 || updateIndex < 0)
                return;

            // The combo indexes pick straight from the lists because Load added the items in the
            // same order.
            gridDiff.DataSource = JsonDiffUtil.Diff(OriginalBusChildList[originalIndex], UpdateBusChildList[updateIndex], new[] { "ID", "ParentID" });
        }

        private void btn_Confirm_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
