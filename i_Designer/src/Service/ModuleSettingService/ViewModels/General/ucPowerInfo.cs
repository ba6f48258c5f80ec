/*
 * Power budget panel of the project pages. IniLanguage sets the captions; InitializeInfo takes the
 * modules of the bus and sums, in list order, the current they supply and draw, as
 * UcGXSeriesProjectArticle.CheckPowerDeficit does. Without a power module only the counts and the
 * consumption are shown.
 */
using DevExpress.XtraEditors;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models;
using i_Designer.Service.ModuleSettingService.Models.General;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace i_Designer.Service.ModuleSettingService.ViewModels.General
{
    public partial class ucPowerInfo : XtraUserControl
    {
        #region 變數

        /// <summary>
        /// 本身語系
        /// </summary>
        private PowerInfoArticle_Model m_LanguageModel;

        /// <summary>
        /// 模組清單 (不含子模組)
        /// </summary>
        private List<IBusChild> m_BusChildList = new List<IBusChild>();

        /// <summary>
        /// 顯示中的功耗
        /// </summary>
        private PowerInfo_Model m_PowerInfo_Model = new PowerInfo_Model();

        #endregion 變數

        public ucPowerInfo()
        {
            InitializeComponent();
        }

        #region 切換語系

        public void IniLanguage(Language_ENUM language_ENUM)
        {
            // The captions and all the figures depend on this model, so ShowInfo also runs here; a
            // list passed earlier to InitializeInfo appears only once this runs.
            m_LanguageModel = new PowerInfoArticle_Info().DoLanguage(language_ENUM) as PowerInfoArticle_Model;

            ly_PowerCount.Text = m_LanguageModel.PowerCount;
            ly_ModuleCount.Text = m_LanguageModel.ModuleCount;
            ly_SystemCurrent.Text = m_LanguageModel.SystemCurrentConsumption;
            ly_FieldCurrent.Text = m_LanguageModel.FieldCurrentConsumption;
            ly_RemainingSystemCurrent.Text = m_LanguageModel.SystemCurrentRemainingConsumption;
            ly_RemainingFieldCurrent.Text = m_LanguageModel.FieldCurrentRemainingConsumption;
            ly_SystemStatus.Text = m_LanguageModel.SystemCurrentStatus;
            ly_FieldStatus.Text = m_LanguageModel.FieldCurrentStatus;
            ShowInfo();
        }

        #endregion 切換語系

        #region 帶入模組資訊

        /// <summary>
        /// 帶入模組清單並計算功耗；呼叫端先濾掉子模組，列表順序即插槽順序
        /// </summary>
        public void InitializeInfo<T>(List<T> busChildList) where T : IBusChild
        {
            // Keeps a new list of the same modules and recomputes right away if the language is
            // already set.
            m_BusChildList = busChildList.Cast<IBusChild>().ToList();
            ShowInfo();
        }

        #endregion 帶入模組資訊

        /// <summary>
        /// 計算並顯示；語系未設定前不顯示
        /// </summary>
        private void ShowInfo()
        {
            // Returns before any label changes while IniLanguage has not run, since the status and
            // deficit texts need the language strings.
            if (m_LanguageModel == null) return;

            int systemAvailable = 0;
            int fieldAvailable = 0;
            IBusChild systemDeficitModule = null;
            IBusChild fieldDeficitModule = null;
            // This is a running balance in slot order. For example, a coupler supplying 1000 and
            // drawing 100 gives 900. Modules drawing 600 and then 500 bring it to 300 and then
            // -200, which records the second module. A power module supplying 1000 afterwards ends
            // the balance at 800.
            foreach (IBusChild m in m_BusChildList)
            {
                systemAvailable += (int)m.OutputSystemCurrent - (int)m.SystemCurrent;
                fieldAvailable += (int)m.OutputFieldCurrent - (int)m.FieldCurrent;
                // Only the first module where the balance drops below zero is kept, and later dips
                // are not recorded even after the balance recovers.
                if (systemAvailable < 0 && systemDeficitModule == null) systemDeficitModule = m;
                if (fieldAvailable < 0 && fieldDeficitModule == null) fieldDeficitModule = m;
            }

            // 供電模組：有輸出系統或現場電流者 (電源、耦合器)
            int powerCount = m_BusChildList.Count(m => m.OutputSystemCurrent > 0 || m.OutputFieldCurrent > 0);
            m_PowerInfo_Model.PowerModuleCount = powerCount.ToString();
            // Suppliers are counted apart, so 5 modules that include a coupler and a power module
            // report 3 here.
            m_PowerInfo_Model.ModuleCount = (m_BusChildList.Count - powerCount).ToString();
            // Sums only what modules draw; supplied current shows up only in the remaining
            // figures.
            m_PowerInfo_Model.SystemCurrent = m_BusChildList.Sum(m => m.SystemCurrent).ToString();
            m_PowerInfo_Model.FieldCurrent = m_BusChildList.Sum(m => m.FieldCurrent).ToString();
            // Remaining is the balance after the last module, so a deficit covered later shows a
            // positive number here while the status still turns red.
            m_PowerInfo_Model.RemainingSystemCurrent = systemAvailable < 0 ? systemAvailable + " " + m_LanguageModel.InsufficientCurrent : systemAvailable.ToString();
            m_PowerInfo_Model.RemainingFieldCurrent = fieldAvailable < 0 ? fieldAvailable + " " + m_LanguageModel.InsufficientCurrent : fieldAvailable.ToString();

            lbl_PowerCount.Text = m_PowerInfo_Model.PowerModuleCount;
            lbl_ModuleCount.Text = m_PowerInfo_Model.ModuleCount;
            lbl_SystemCurrent.Text = m_PowerInfo_Model.SystemCurrent;
            lbl_FieldCurrent.Text = m_PowerInfo_Model.FieldCurrent;
            lbl_RemainingSystemCurrent.Text = m_PowerInfo_Model.RemainingSystemCurrent;
            lbl_RemainingFieldCurrent.Text = m_PowerInfo_Model.RemainingFieldCurrent;
            lbl_SystemStatus.Text = StatusText(systemDeficitModule, systemAvailable);
            lbl_FieldStatus.Text = StatusText(fieldDeficitModule, fieldAvailable);
            // The status is red whenever any point in the list went negative, not only when the
            // final balance is negative.
            lbl_SystemStatus.ForeColor = systemDeficitModule == null ? Color.Green : Color.Red;
            lbl_FieldStatus.ForeColor = fieldDeficitModule == null ? Color.Green : Color.Red;

            // 無供電模組的系列只顯示數量與耗電流
            foreach (var item in new[] { ly_PowerCount, ly_RemainingSystemCurrent, ly_RemainingFieldCurrent, ly_SystemStatus, ly_FieldStatus })
            {
                // Each call either restores or hides every row, so the rows come back when a later
                // list contains a supplier.
                if (powerCount > 0) item.RestoreFromCustomization(layoutControlGroup1);
                else item.HideToCustomization();
            }
        }

        /// <summary>
        /// 到列尾仍不足：自插槽 N 起電流不足；之後的電源補回：插槽 N 前供電不足
        /// </summary>
        private string StatusText(IBusChild deficitModule, int available)
        {
            // OK means the balance never went below zero at any slot.
            if (deficitModule == null) return "OK";
            // If the balance is still negative at the end of the list, the shortage runs from the
            // recorded module to the end.
            if (available < 0) return m_LanguageModel.slotStart + deficitModule.ModbusID + m_LanguageModel.InsufficientCurrentStart;
            // If the balance went negative but later recovered, as with the 800 in the example
            // above, a supplier placed after the recorded module covered the shortage, so the text
            // reports a supply shortage before that slot.
            return m_LanguageModel.slot + deficitModule.ModbusID + m_LanguageModel.InsufficientPowerSupply;
        }
    }
}
