/*
 * Checks EtherCAT coupler alias addresses before uploading settings for the current online station
 * or for every station. Both methods first need coupler models, then group all stations by nonzero
 * alias address and collect each alias used more than once. A duplicate shows a warning that names
 * those aliases and returns false. Otherwise the method tags the run in m_CurrentProcessTag, shows
 * the uploading splash, disables controls and starts m_BackgroundWorker, then returns true.
 */
using DevExpress.XtraEditors;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using System;
using System.Linq;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : XtraUserControl
    {
        #region 指令功能

        /// <summary>
        /// 儲存 EtherCAT 模式，檢查同一 Alias Address 的 Coupler 站號是否相同
        /// </summary>
        private Boolean EtherCAT_Mode_Save()
        {
            // Only the current online station's coupler model is tested here; if it is missing,
            // the method returns false without a message. Stations without one are left out of
            // the alias check.
            if (_GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID).CurrentCouplerModel == null)
            {
                return false;
            }
            // 找出同一 Alias Address 的 Coupler 站號不同的站號（僅當 Alias Address 不是 0 時）
            var invalidAliasGroups = _GXSeriesBusChildList
                .Where(c => c.CurrentCouplerModel != null && c.CurrentCouplerModel.AliasAddress.HasValue && c.CurrentCouplerModel.AliasAddress.Value != 0)
                .GroupBy(c => c.CurrentCouplerModel.AliasAddress.Value)
                .Where(g => g.Count() > 1)
                .Select(g => g.Key)
                .ToList();

            // Example: aliases null, 0, 5, 5 and 7 give the list [5], because null and 0 are
            // skipped and 7 occurs once.
            if (invalidAliasGroups.Any())
            {
                // The message is MessageInfo_111, then the aliases joined as "5, 9", then
                // MessageInfo_112, with MessageInfo_6 as the caption.
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_111 + string.Join(", ", invalidAliasGroups) + m_LocalMessage_Model.MessageInfo_112, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            m_CurrentProcessTag = "Save";

            // Start data write
            ShowSplashScreen(tempLangModel.Uploading);
            // Controls are disabled before the worker starts, so the user cannot start a second
            // run while this one is busy.
            DisableAllControl();
            m_BackgroundWorker.RunWorkerAsync();

            // True means the upload has started, not that it has finished.
            return true;
        }

        /// <summary>
        /// 儲存全部 EtherCAT 模式，檢查同一 Alias Address 的 Coupler 站號是否相同
        /// </summary>
        private Boolean EtherCAT_Mode_SaveAll()
        {
            // Every station must have a coupler model; the first missing one ends the method with
            // false and no message.
            foreach (GXSeriesBusChild child in _GXSeriesBusChildList)
            {
                if (child.CurrentCouplerModel == null)
                {
                    return false;
                }
            }

            // 找出同一 Alias Address 的 Coupler 站號不同的站號（僅當 Alias Address 不是 0 時）
            var invalidAliasGroups = _GXSeriesBusChildList
                .Where(c => c.CurrentCouplerModel.AliasAddress.HasValue && c.CurrentCouplerModel.AliasAddress.Value != 0)
                .GroupBy(c => c.CurrentCouplerModel.AliasAddress.Value)
                .Where(g => g.Count() > 1)
                .Select(g => g.Key)
                .ToList();

            if (invalidAliasGroups.Any())
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_111 + 
                               string.Join(", ", invalidAliasGroups) + 
                               m_LocalMessage_Model.MessageInfo_112, 
                               m_LocalMessage_Model.MessageInfo_6, 
                               MessageBoxButtons.OK, 
                               MessageBoxIcon.Warning);
                return false;
            }

            // Same steps as the single-station save, but the run is tagged "SaveAll".
            m_CurrentProcessTag = "SaveAll";

            // Start data write
            ShowSplashScreen(tempLangModel.Uploading);
            DisableAllControl();
            m_BackgroundWorker.RunWorkerAsync();

            return true;
        }

        #endregion
    }
}
