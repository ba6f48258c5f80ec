/*
 * Handles the online view of one remote-I/O bus: disconnecting, showing tag information, keeping
 * the module tree and layout diagram selection in step, showing one settings panel for the focused
 * module, reloading settings, and turning serial codes into model names. A focus change in the
 * tree stores the module's name, Modbus ID and GUID in FmMain's static fields. It then selects the
 * matching diagram item and calls ModuleSettingsRefresh, which reads those fields back.
 * ModuleSettingsRefresh shows a panel only after IsReadCouplerSettings and IsReadSlaveSettings say
 * the needed settings are loaded. DeviceDisConnect clears those flags and the child lists, so
 * later refreshes show nothing until a new read.
 */
using DevExpress.XtraBars;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using i_Designer.ENUMS;
using i_Designer.ENUMS.DataGridView;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.ModulePlan;
using i_Designer.ENUMS.ModuleSettings;
using i_Designer.ENUMS.PrintLog;
using i_Designer.Interface;
using i_Designer.Models.MSeries;
using i_Designer.Service.BackupAndRecoverService.Models;
using i_Designer.Service.BackupAndRecoverService.ViewModels;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleService.Models;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.MSeriesService.Models.MSeriesDevice;
using i_Designer.Service.MSeriesService.Models.MSeriesGatewayProtocol;
using i_Designer.Service.MSeriesService.Models.MSeriesProtocol;
using i_Designer.Service.MSeriesService.ViewModels.MSeriesDevice;
using i_Designer.Service.Protocol.Models;
using i_Designer.Service.TagInfoService.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data.OleDb;
using System.Linq;
using System.Management;
using System.Net.Sockets;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using static i_Designer.ENUMS.PrintLog.PrintLog;
using WinNetHelper = i_Designer.Util.WinNetHelper;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Resets the view before closing the link: status, read flags and layout groups first,
        /// then the module lists and tree, then the mode-specific disconnect, and finally the
        /// controls, status bar and title.
        /// </summary>
        public void DeviceDisConnect()
        {
            try
            {
                CurSystemStatus = SystemStatus.N_A;

                // With both read flags false, ModuleSettingsRefresh returns before showing any
                // panel in every mode except SLAVES_IO_MODE, until settings are read again.
                IsReadCouplerSettings = false;
                IsReadSlaveSettings = false;
                IsModuleNull = true;

                // Every settings group is hidden, leaving gpModuleSetting empty;
                // ModuleSettingsRefresh restores at most one of them later.
                lyGateway.HideToCustomization();
                lyMaster.HideToCustomization();
                lyAnalog.HideToCustomization();
                lyDigital.HideToCustomization();
                lyRelay.HideToCustomization();
                lyRTD.HideToCustomization();
                lySimpleSlave.HideToCustomization();

                // The shared bus entry at index 0 of FmMain.m_MSeriesOnlineBus, the local list and
                // its backup are all emptied, so nothing from the old device is left to compare or
                // display.
                FmMain.m_MSeriesOnlineBus[0].MSeriesBusChildList.Clear();
                _MSeriesBusChildList.Clear();
                _MSeriesBusChildList_Backup.Clear();

                // The tree is refreshed after the clears so it re-reads its data source.
                moduleTreeList.RefreshDataSource();
                moduleTreeList.ExpandAll();

                // The link is closed by mode: GNET02 and GWRM02N use the TCP context, MS and both
                // SLAVES modes the RTU context, and MS_UPDATE_MODE also closes the serial port.
                // Any other mode closes nothing here.
                if (FmMain.currentOnlineMode == OnlineMode.GNET02_MODE || FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                {
                    m_ModbusCtx.GenDisConnCtxByTCP();
                }
                else if (FmMain.currentOnlineMode == OnlineMode.MS_MODE || FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE || FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)
                {
                    m_ModbusCtx.GenDisConnCtxByRTU();
                }
                else if (FmMain.currentOnlineMode == OnlineMode.MS_UPDATE_MODE)
                {
                    m_ModbusCtx.GenDisConnCtxByRTU();
                    m_ModbusCtx.GenDisConnCtxBySerialPort();
                }

                // The ribbon, tree, diagram and settings group are re-enabled whatever state they
                // were left in.
                m_RibbonControl.Enabled = true;

                moduleTreeList.Enabled = true;
                dc_ModulePlan.Enabled = true;
                gpModuleSetting.Enabled = true;

                IniNavEnable();

                // Progress is set back to 0 before both status bar items are hidden, so a later
                // show starts from zero.
                m_BarProgress.EditValue = 0;
                m_BarStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                m_BarProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                // The settings group title goes back to the plain language text.
                gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle;

                // print log
                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_8);

                // Runs only after the link is closed and the lists are cleared.
                DeleteModuleList();

            }
            catch (Exception ex)
            {
                ShowMessageBox(ex.Message, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                EnableAllControl();
            }

        }

        /// <summary>
        /// TagInfo is rebuilt from the current child list in the current language and assigned
        /// before the form is created and handed this control. The dialog is modal and blocks until
        /// it is closed.
        /// </summary>
        public void TagInfomation()
        {
            _MSeriesBus.TagInfo = Tag_Info.TagInfoGet(_MSeriesBusChildList, m_CurrentLanguage);

            using (FmTagInfo frm = new FmTagInfo())
            {
                frm.IniLanguage(m_CurrentLanguage);
                frm.IniArticlePlus(this);
                frm.ShowDialog();
            }
        }

        private void moduleTreeList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // While IsBackgroundWorking is set, focus changes leave the current module, the
            // diagram selection and the panel untouched.
            if(IsBackgroundWorking)
            {
                return;
            }

            // A node with no data record, or no node at all, changes nothing.
            MSeriesBusChild moduleInfo_Model = (MSeriesBusChild)moduleTreeList.GetDataRecordByNode(e.Node);
            if (moduleInfo_Model == null)
                return;

            CurFocusChild = moduleInfo_Model;

            // These static values are what ModuleSettingsRefresh and Reload read, so they must be
            // set before the refresh at the end. Convert.ToByte throws if ModbusID is outside
            // 0..255, after the name is already stored.
            FmMain.CurrentOnlineModuleName = moduleInfo_Model.Name;
            FmMain.CurrentModbusID = Convert.ToByte(moduleInfo_Model.ModbusID);
            FmMain.CurrentOnlineGUID = moduleInfo_Model.ID;

            // 获取当前focus的模块的ID
            string currentModuleID = moduleInfo_Model.ID;

            // 找到对应的DiagramItem
            var list = dc_ModulePlan.Items[0] as DiagramList;
            // The first diagram item is taken as the module list. If that list is empty, the
            // method returns before IsModuleNull is cleared and before the panel is refreshed.
            if (list.Items.Count == 0)
                return;
            DiagramItem targetNode = null;

            // Linear search by module ID through each item's Tag. A null Tag yields null and never
            // matches, while a Tag of another type throws InvalidCastException.
            foreach (DiagramItem gNode in list.Items)
            {
                // 检查DiagramItem关联的模块ID
                if (((i_Designer.Service.ModuleSettingService.Models.General.ModulePictureInfo_Model)gNode.Tag)?.ID == currentModuleID)
                {
                    targetNode = gNode;
                    break;
                }
            }

            if (targetNode != null)
            {
                try
                {
                    // The flag marks the diagram selection as coming from the tree. The finally
                    // resets it even if SelectItem throws, so later diagram clicks are not treated
                    // as tree-driven.
                    _isUpdatingFromTreeList = true;
                    dc_ModulePlan.SelectItem(targetNode);
                }
                finally
                {
                    _isUpdatingFromTreeList = false;
                }
            }

            // Cleared only once a record was found. A module missing from the diagram still gets
            // its panel refreshed.
            IsModuleNull = false;

            ModuleSettingsRefresh();

        }

        /// <summary>
        /// Looks up the module whose ID equals FmMain.CurrentOnlineGUID, hides every group, then
        /// restores one group chosen by online mode and module name, and fills it from that
        /// module's matching model.
        /// </summary>
        public void ModuleSettingsRefresh()
        {
            // In SLAVES_BUS_MODE an empty list just re-enables controls, with no panel and no
            // lookup.
            if(_MSeriesBusChildList.Count == 0 && FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)
            {
                EnableAllControl();
                return;
            }

            var module = _MSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
            // With no match, the method returns before hiding anything, so the previously shown
            // panel stays visible and controls are not re-enabled.
            if (module == null) return;

            lyMaster.HideToCustomization();
            lyGateway.HideToCustomization();
            lyAnalog.HideToCustomization();
            lyDigital.HideToCustomization();
            lyRTD.HideToCustomization();
            lyRelay.HideToCustomization();
            lySimpleSlave.HideToCustomization();

            // Online模式判断
            if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)
            {
                // SLAVES_IO_MODE always uses the simple-slave panel, whatever the module name and
                // whether settings were read.
                lySimpleSlave.RestoreFromCustomization(gpModuleSetting);
                ucSimpleSlave_Plus.InitializeInfo(module.CurrentSimpleSlaveModel);
                ucSimpleSlave_Plus.LoadModelDataToGridView();
            }
            else
            {
                // 判断是否有加载完成
                if (FmMain.currentOnlineMode == OnlineMode.MS_MODE || FmMain.currentOnlineMode == OnlineMode.MS_UPDATE_MODE)
                {
                    // Readiness depends on mode: MS modes need both coupler and slave settings,
                    // SLAVES_BUS only slave settings, and GNET02 or GWRM02N only coupler settings.
                    // Returning here leaves every group hidden and skips EnableAllControl.
                    if (!IsReadCouplerSettings || !IsReadSlaveSettings)
                        return;
                }
                else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)
                {
                    if (!IsReadSlaveSettings)
                        return;
                }
                else if (FmMain.currentOnlineMode == OnlineMode.GNET02_MODE || FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                {
                    if (!IsReadCouplerSettings)
                        return;
                }

                // Name tests run in order and the first match wins; for example "GFDI-RM01N"
                // contains "GFD" and gets the digital panel. A name matching none leaves all
                // groups hidden but still enables controls.
                if (FmMain.CurrentOnlineModuleName.Contains("GFMS"))
                {
                    lyMaster.RestoreFromCustomization(gpModuleSetting);
                    ucMSeries_Master.InitializeInfo(module.CurrentMasterModel);
                    ucMSeries_Master.LoadModelDataToGridView();
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GFGW"))
                {
                    lyGateway.RestoreFromCustomization(gpModuleSetting);
                    ucMSeries_Gateway.InitializeInfo(module.CurrentGatewayModel);
                    ucMSeries_Gateway.LoadModelDataToGridView();
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GFD"))
                {
                    lyDigital.RestoreFromCustomization(gpModuleSetting);
                    ucDigital_Plus.InitializeInfo(module.CurrentDigitalModel);
                    ucDigital_Plus.LoadModelDataToGridView();
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GFAI") || FmMain.CurrentOnlineModuleName.Contains("GFAO") || FmMain.CurrentOnlineModuleName.Contains("GFAX"))
                {
                    lyAnalog.RestoreFromCustomization(gpModuleSetting);
                    ucAnalog_Plus.InitializeInfo(module.CurrentAnalogModel);
                    ucAnalog_Plus.LoadModelDataToGridView();
                }
                else if (FmMain.CurrentOnlineModuleName == "GFRT-RM01")
                {
                    // Only an exact "GFRT-RM01" gets the RTD panel; a longer name starting with it
                    // gets none.
                    lyRTD.RestoreFromCustomization(gpModuleSetting);
                    ucRTD_Plus.InitializeInfo(module.CurrentRTModel);
                    ucRTD_Plus.LoadModelDataToGridView();
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GFAR"))
                {
                    lyRelay.RestoreFromCustomization(gpModuleSetting);
                    ucRelay_Plus.InitializeInfo(module.CurrentRelayModel);
                    ucRelay_Plus.LoadModelDataToGridView();
                }
            }

            EnableAllControl();
        }

        /// <summary>
        /// Reloads the focused module's settings over RTU or TCP, chosen by online mode. A name
        /// containing "GFMS" (RTU) or "GFGW" (TCP) reloads the coupler, and any other name reloads
        /// that single module. In a mode outside both lists nothing is read, LoadResult stays
        /// empty, and the reload is logged as a success.
        /// </summary>
        public void Reload()
        {
            string LoadResult = string.Empty;
            ShowSplashScreen(tempLangModel.Reloading);

            if (FmMain.currentOnlineMode == OnlineMode.MS_MODE || FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE || FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)
            {
                if (FmMain.CurrentOnlineModuleName.Contains("GFMS"))
                {
                    LoadResult = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                }
                else
                {
                    LoadResult = RTU_ModuleSettingsLoad(ENUM_RelodType.Single);
                }
            }
            else if (FmMain.currentOnlineMode == OnlineMode.GNET02_MODE || FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
            {
                if (FmMain.CurrentOnlineModuleName.Contains("GFGW"))
                {
                    LoadResult = TCP_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                }
                else
                {
                    LoadResult = TCP_ModuleSettingsLoad(ENUM_RelodType.Single);
                }
            }

            // An empty LoadResult means success. Any other text is shown as the warning message,
            // and the panel is refreshed in both cases so it shows whatever was loaded.
            if (LoadResult != string.Empty)
            {
                ShowMessageBox(LoadResult, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ModuleSettingsRefresh();

                // print log
                PrintLog(LogLevel.WARNING, m_LocalLog_Model.PrintLogInfo_43);
            }
            else
            {
                CloseSplashScreen();
                ModuleSettingsRefresh();

                // print log
                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
            }
            // Runs on both paths, after the refresh.
            EnableAllControl();
        }

        /// <summary>
        /// Maps a module serial code to its model name. A null or unlisted code returns an empty
        /// string. For example, 1297 gives "GFAI-RM10", which ModuleSettingsRefresh matches through
        /// "GFAI", and 2049 gives "GFRT-RM01", the exact name it requires for the RTD panel.
        /// </summary>
        private string ModuleNameConvert(ushort? moduleSN)
        {
            string ModuleName = string.Empty;
            if (moduleSN.HasValue)
            {
                // Matching a nullable against constant cases compares its value. The cases are not
                // in numeric order (1027 follows 1057), which has no effect because every code is
                // distinct.
                switch (moduleSN)
                {
                    case 513:
                        ModuleName = "GFDI-RM01N";
                        break;
                    case 514:
                        ModuleName = "GFDI-RM02N";
                        break;
                    case 769:
                        ModuleName = "GFDO-RM01N";
                        break;
                    case 770:
                        ModuleName = "GFDO-RM02N";
                        break;
                    case 1025:
                        ModuleName = "GFAR-RM02";
                        break;
                    case 1026:
                        ModuleName = "GFAR-RM02S";
                        break;
                    case 1040:
                        ModuleName = "GFAR-RM10";
                        break;
                    case 1041:
                        ModuleName = "GFAR-RM11";
                        break;
                    case 1056:
                        ModuleName = "GFAR-RM20";
                        break;
                    case 1057:
                        ModuleName = "GFAR-RM21";
                        break;
                    case 1027:
                        ModuleName = "GFAR-RM01";
                        break;
                    case 1028:
                        ModuleName = "GFAR-RM01S";
                        break;
                    case 1297:
                        ModuleName = "GFAI-RM10";
                        break;
                    case 1298:
                        ModuleName = "GFAI-RM11";
                        break;
                    case 1299:
                        ModuleName = "GFAI-RM10N";
                        break;
                    case 1300:
                        ModuleName = "GFAI-RM11N";
                        break;
                    case 1313:
                        ModuleName = "GFAI-RM20";
                        break;
                    case 1314:
                        ModuleName = "GFAI-RM21";
                        break;
                    case 1315:
                        ModuleName = "GFAI-RM20N";
                        break;
                    case 1316:
                        ModuleName = "GFAI-RM21N";
                        break;
                    case 1553:
                        ModuleName = "GFAO-RM10";
                        break;
                    case 1554:
                        ModuleName = "GFAO-RM11";
                        break;
                    case 1569:
                        ModuleName = "GFAO-RM20";
                        break;
                    case 1570:
                        ModuleName = "GFAO-RM21";
                        break;
                    case 1808:
                        ModuleName = "GFAX-RM10";
                        break;
                    case 1809:
                        ModuleName = "GFAX-RM11";
                        break;
                    case 1824:
                        ModuleName = "GFAX-RM20";
                        break;
                    case 1825:
                        ModuleName = "GFAX-RM21";
                        break;
                    case 2049:
                        ModuleName = "GFRT-RM01";
                        break;
                    default:
                        ModuleName = string.Empty;
                        break;
                }
            }
            else
                ModuleName = string.Empty;

            return ModuleName;
        }
    }
}
