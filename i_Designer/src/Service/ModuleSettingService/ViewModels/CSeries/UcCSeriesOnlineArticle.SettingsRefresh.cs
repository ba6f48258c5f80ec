/*
 * Runs the online module-settings page: choosing a module in the tree selects its picture in the
 * station diagram and fills the settings panel for that module. The focus handler writes the
 * chosen module's name, Modbus ID and GUID into static fields on FmMain, and ModuleSettingsRefresh
 * and GetSettingLayoutItem read them back, so those fields must be set before either runs. The
 * refresh picks one layout item through SwitchSettingLayout and feeds the matching panel from the
 * module's stored models. In ONLINE status it shows polling values and restarts timer1; in IDLE
 * status it shows stored parameters with feature-support status. Reload reads settings from the
 * device again and then refreshes, and ModuleNameConvert maps hardware codes to model names.
 */
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using HslCommunication;
using i_Designer.ENUMS;
using i_Designer.ENUMS.PrintLog;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.TagInfoService.Models;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        private void moduleTreeList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // A null node or a repeated focus on the same node leaves the panel, the timer and the
            // diagram as they are.
            if (e.Node is null || e.Node == e.OldNode)
            {
                return;
            }

            // The timer is stopped before the busy check, so polling for the old module also stops
            // when a background job blocks the switch; in that case the old panel stays but no
            // longer updates.
            timer1.Stop();

            if (IsBackgroundWorking)
            {
                return;
            }

            // The flag stays raised for the whole switch, and the finally block clears it on every
            // exit path, including the early return for a missing record and any exception.
            _isSwitchingModule = true;

            try
            {
                // This is a direct cast, so a record of another type throws instead of giving
                // null; the null check below only covers nodes without a record.
                CSeriesBusChild _CSeriesBusChild = (CSeriesBusChild)moduleTreeList.GetDataRecordByNode(e.Node);
                if (_CSeriesBusChild is null)
                {
                    return;
                }

                CurFocusChild = _CSeriesBusChild;
                // These static fields are the only input ModuleSettingsRefresh and
                // GetSettingLayoutItem use to find the module, so they are written before the
                // diagram sync and the refresh.
                FmMain.CurrentOnlineModuleName = _CSeriesBusChild.Name;
                // ModbusID is text here, and Convert.ToByte throws for values outside 0 to 255.
                // The module name and CurFocusChild are already updated at that point.
                FmMain.CurrentModbusID = Convert.ToByte(_CSeriesBusChild.ModbusID);
                FmMain.CurrentOnlineGUID = _CSeriesBusChild.ID;
                string ModelID = _CSeriesBusChild.ID;

                // A sub module is looked up in the diagram under its parent's ID, and the parent
                // node is expanded so the focused child stays visible in the tree.
                if (_CSeriesBusChild.Name.Contains("Sub") && e.Node.ParentNode != null)
                {
                    CSeriesBusChild parentChild = (CSeriesBusChild)moduleTreeList.GetDataRecordByNode(e.Node.ParentNode);
                    if (parentChild != null)
                    {
                        ModelID = parentChild.ID;
                        e.Node.ParentNode.Expanded = true;
                    }
                }

                // The diagram must hold a DiagramList as its first item; any other shape skips the
                // selection sync, but the settings panel is still refreshed.
                if (dc_ModulePlan.Items.Count > 0 && dc_ModulePlan.Items[0] is DiagramList diagramList && diagramList.Items.Count > 0)
                {
                    DiagramItem matchedItem = null;

                    foreach (DiagramItem item in diagramList.Items)
                    {
                        // Items whose Tag is not a ModulePictureInfo_Model are skipped, and the
                        // first item with a matching ID wins.
                        if ((item.Tag as ModulePictureInfo_Model)?.ID == ModelID)
                        {
                            matchedItem = item;
                            break;
                        }
                    }

                    if (matchedItem != null)
                    {
                        // The diagram item is selected only if the current primary selection has a
                        // different ID, so refocusing a module already shown in the diagram leaves
                        // the selection untouched.
                        if ((dc_ModulePlan.PrimarySelection?.Tag as ModulePictureInfo_Model)?.ID != ModelID)
                        {
                            try
                            {
                                // The flag is raised only while SelectItem runs, and the finally
                                // block lowers it even if the selection throws.
                                _isUpdatingFromTreeList = true;
                                dc_ModulePlan.SelectItem(matchedItem, ModifySelectionMode.ReplaceSelection);
                            }
                            finally
                            {
                                _isUpdatingFromTreeList = false;
                            }
                        }
                    }
                }

                IsModuleNull = false;
                ModuleSettingsRefresh();
            }
            finally
            {
                _isSwitchingModule = false;
            }
        }

        public void ModuleSettingsRefresh()
        {
            // The module is found again by the GUID stored on FmMain, not taken from the focused
            // node, so this public method also works when Reload or other callers invoke it. An
            // unknown GUID returns without changing the panel.
            CSeriesBusChild _busChild = _CSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);

            if (_busChild is null)
            {
                return;
            }

            // In RTU mode with IDLE status the panel stays hidden until both coupler and slave
            // settings have been read, because the IDLE branch below shows those stored values.
            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE && CurSystemStatus == SystemStatus.IDLE)
            {
                if (!IsReadCouplerSettings || !IsReadSlaveSettings)
                {
                    SwitchSettingLayout(null);
                    return;
                }
            }

            // In EtherCAT mode the panel is hidden while coupler settings have not been read.
            if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE && !IsReadCouplerSettings)
            {
                SwitchSettingLayout(null);
                return;
            }

            // The layout item is switched before its panel is filled. A null result from
            // GetSettingLayoutItem hides the panel while the code below still runs.
            SwitchSettingLayout(GetSettingLayoutItem());

            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                if (CurSystemStatus == SystemStatus.ONLINE)
                {
                    #region CouplerInfo
                    // The checks run in a fixed order and most use substring tests, so order
                    // decides the match. For example, "GF2-C001T" contains "GF2-C" and gets the
                    // coupler panel. "GF2-SP01T" must be tested by exact name before the "Sub"
                    // test.
                    if (FmMain.CurrentOnlineModuleName.Contains("GF2-C"))
                    {
                        ucCoupler_Plus.InitializeInfo(_busChild.CurrentCouplerModel);
                        // The coupler panel is put in polling mode, but no timer is started for
                        // it, unlike the I/O modules below.
                        ucCoupler_Plus.IniIsPollingMode(true);
                        ucCoupler_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GF2-D"))
                    {
                        // Tags are filtered by both the Modbus ID and the module name, so two
                        // modules sharing an ID only get their own tags.
                        ucDigital_Plus.InitializeTagInfo(_CSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID && m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucDigital_Plus.InitializeInfo(_busChild.CurrentDigitalModel);
                        ucDigital_Plus.LoadPollingStatusToGridView();
                        // timer1 is restarted only for modules that have a polling grid; every
                        // module switch stops it first.
                        timer1.Start();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GF2-A"))
                    {
                        ucAnalog_Plus.InitializeTagInfo(_CSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID && m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucAnalog_Plus.InitializeInfo(_busChild.CurrentAnalogModel);
                        ucAnalog_Plus.LoadPollingStatusToGridView();
                        timer1.Start();
                    }
                    else if (FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                    {

                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("Sub"))
                    {
                        ucSubModule_Plus.ModuleProductInfoGridView.OptionsSelection.MultiSelect = true;
                        // A sub module's tags use its parent SP01T's Modbus ID plus its own ID as
                        // SubModuleModbusID. For example, a parent with ID "3" and a sub module
                        // with ID "1" select tags where ModbusID is 3 and SubModuleModbusID is 1.
                        // A missing parent record or a non-numeric ID throws here.
                        string SP01TGUID = _CSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID).ParentID;
                        int SP01TModbusID = int.Parse(_CSeriesBusChildList.Find(m => m.ID == SP01TGUID).ModbusID);
                        int SubModuleModbusID = int.Parse(_CSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID).ModbusID);
                        ucSubModule_Plus.InitializeTagInfo(_CSeriesBus.TagInfo.FindAll(m => m.ModbusID == SP01TModbusID && m.SubModuleModbusID == SubModuleModbusID));
                        ucSubModule_Plus.InitializeInfo(_busChild.CurrentSubModuleModel);
                        ucSubModule_Plus.LoadPollingStatusToGridView();
                        timer1.Start();
                    }
                    else if (FmMain.CurrentOnlineModuleName == "GF2-RT01T" || FmMain.CurrentOnlineModuleName == "GF2-TC01T")
                    {
                        ucRTD_Plus.InitializeTagInfo(_CSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID && m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucRTD_Plus.InitializeInfo(_busChild.CurrentRTModel);
                        ucRTD_Plus.LoadPollingStatusToGridView();
                        timer1.Start();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GF2-HC"))
                    {
                        ucHC_Plus.InitializeTagInfo(_CSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID && m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucHC_Plus.InitializeInfo(_busChild.CurrentHCModel);
                        ucHC_Plus.LoadPollingStatusToGridView();
                        timer1.Start();
                    }
                    #endregion
                }
                else if (CurSystemStatus == SystemStatus.IDLE)
                {
                    if (!IsReadCouplerSettings || !IsReadSlaveSettings)
                    {
                        return;
                    }

                    #region CouplerInfo
                    // The IDLE branch shows stored parameters instead of live values. Each panel
                    // also gets the module's feature-support result, and no timer is started.
                    if (FmMain.CurrentOnlineModuleName.Contains("GF2-C"))
                    {
                        ucCoupler_Plus.InitializeInfo(_busChild.CurrentCouplerModel);
                        ucCoupler_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        // The same coupler panel is used in both states, so polling mode must be
                        // switched off explicitly here.
                        ucCoupler_Plus.IniIsPollingMode(false);
                        ucCoupler_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GF2-D"))
                    {
                        ucDigital_Plus.InitializeInfo(_busChild.CurrentDigitalModel);
                        ucDigital_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucDigital_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GF2-A"))
                    {
                        ucAnalog_Plus.InitializeInfo(_busChild.CurrentAnalogModel);
                        ucAnalog_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucAnalog_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                    {
                        // The SP01T panel gets every child record whose ParentID equals this
                        // module's GUID, which gives the sub modules attached to it.
                        ucSP01T_Plus.InitializeSubModuleList(_CSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID));
                        ucSP01T_Plus.InitializeInfo(_busChild.CurrentModbusRTUModel);
                        ucSP01T_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucSP01T_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("Sub"))
                    {
                        // A sub module is shown together with its parent SP01T's Modbus RTU
                        // settings and its sibling list, which includes the sub module itself.
                        CSeriesBusChild sp01tChild = _CSeriesBusChildList.Find(x => x.ID == _busChild.ParentID);
                        ucSubModule_Plus.InitializeModbusRTUInfo(sp01tChild.CurrentModbusRTUModel);
                        ucSubModule_Plus.InitializeSubModuleList(_CSeriesBusChildList.FindAll(x => x.ParentID == _busChild.ParentID));
                        ucSubModule_Plus.InitializeInfo(_busChild.CurrentSubModuleModel);
                        ucSubModule_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucSubModule_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName == "GF2-RT01T" || FmMain.CurrentOnlineModuleName == "GF2-TC01T")
                    {
                        ucRTD_Plus.InitializeInfo(_busChild.CurrentRTModel);
                        ucRTD_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucRTD_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName == "GF2-HC01T" || FmMain.CurrentOnlineModuleName == "GF2-HC02T")
                    {
                        ucHC_Plus.InitializeInfo(_busChild.CurrentHCModel);
                        ucHC_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucHC_Plus.LoadModelDataToGridView();
                    }
                    #endregion
                }

            }
            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                // In EtherCAT mode only the coupler panel is filled, whatever module is selected.
                if (!IsReadCouplerSettings && IsReadSlaveSettings)
                {
                    return;
                }

                ucCoupler_Plus.InitializeInfo(_busChild.CurrentCouplerModel);
                ucCoupler_Plus.LoadModelDataToGridView();
            }

            // Controls are re-enabled only when no early return was taken above.
            EnableAllControl();
        }

        private void SwitchSettingLayout(DevExpress.XtraLayout.LayoutControlItem nextItem)
        {
            // A repeated request for the same item, including null followed by null, returns
            // before any layout update.
            if (ReferenceEquals(_currentSettingLayoutItem, nextItem))
            {
                return;
            }

            // BeginUpdate and EndUpdate batch the hide and restore into a single layout pass, and
            // the finally block ensures EndUpdate runs even if a call throws.
            layoutControl1.BeginUpdate();
            try
            {
                // Only the tracked item needs hiding. When nothing is tracked, as on the first
                // call or after a hidden panel, every setting item is hidden so at most one stays
                // visible.
                if (_currentSettingLayoutItem != null)
                {
                    _currentSettingLayoutItem.HideToCustomization();
                }
                else
                {
                    HideAllSettingLayouts();
                }

                if (nextItem != null)
                {
                    // The new item is restored into the gpModuleSetting group. Passing null leaves
                    // the area empty, which is how a panel is hidden.
                    nextItem.RestoreFromCustomization(gpModuleSetting);
                }

                _currentSettingLayoutItem = nextItem;
            }
            finally
            {
                layoutControl1.EndUpdate();
            }
        }

        /// <summary>
        /// This method must match the order of the name checks in ModuleSettingsRefresh, so a
        /// module always gets the panel that the refresh then fills.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem GetSettingLayoutItem()
        {
            if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                return lyCoupler;
            }

            if (FmMain.currentOnlineMode != OnlineMode.COUPLER_RTU_MODE)
            {
                return null;
            }

            string moduleName = FmMain.CurrentOnlineModuleName;
            if (string.IsNullOrEmpty(moduleName))
            {
                return null;
            }

            if (moduleName.Contains("GF2-C"))
            {
                return lyCoupler;
            }

            if (moduleName.Contains("GF2-D"))
            {
                return lyDigital;
            }

            if (moduleName.Contains("GF2-A"))
            {
                return lyAnalog;
            }

            if (moduleName == "GF2-SP01T")
            {
                // The SP01T panel is offered only in IDLE status; the ONLINE branch of the refresh
                // has nothing to show for it.
                if (CurSystemStatus != SystemStatus.IDLE)
                {
                    return null;
                }

                return lySP01T;
            }

            if (moduleName.Contains("Sub"))
            {
                return lySubModule;
            }

            if (moduleName == "GF2-RT01T" || moduleName == "GF2-TC01T")
            {
                return lyRT;
            }

            if (moduleName.Contains("GF2-HC"))
            {
                return lyHC;
            }

            return null;
        }

        private void HideAllSettingLayouts()
        {
            lyCoupler.HideToCustomization();
            lyAnalog.HideToCustomization();
            lyDigital.HideToCustomization();
            lySP01T.HideToCustomization();
            lySubModule.HideToCustomization();
            lyHC.HideToCustomization();
            lyRT.HideToCustomization();
        }

        public void Reload()
        {
            string result = string.Empty;
            // The splash screen covers the device read and is closed before the refresh, so the
            // refreshed panel is visible afterwards.
            ShowSplashScreen(tempLangModel.Reloading);

            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                // A selected coupler reloads with the Coupler reload type, and every other RTU
                // module reloads only itself with Single.
                if (FmMain.CurrentOnlineModuleName.Contains("GF2-C"))
                {
                    result = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                }
                else
                {
                    result = RTU_ModuleSettingsLoad(ENUM_RelodType.Single);
                }
            }
            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                result = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.Single);
            }


            // An empty result counts as success and anything else is logged as a warning. In a
            // mode other than RTU or EtherCAT no load runs, so the success message is logged.
            if (!string.IsNullOrEmpty(result))
            {
                PrintLog(LogLevel.WARNING, result);
            }
            else
            {
                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
            }

            CloseSplashScreen();
            // The refresh runs after the reload so the panel shows the newly read values.
            ModuleSettingsRefresh();
        }

        private string ModuleNameConvert(ushort? moduleSN)
        {
            string RetString = string.Empty;

            // A null code, or a code that is not listed, gives an empty string. For example,
            // 0xa701 gives "GF2-SP01T", one of the exact names the refresh and layout checks
            // compare against.
            if (moduleSN is ushort ModuleSN)
            {
                switch (ModuleSN)
                {
                    case 0x5401:
                        RetString = "GF2-C001T";
                        break;
                    case 0x5402:
                        RetString = "GF2-C002T";
                        break;
                    case 0x5403:
                        RetString = "GF2-C003T";
                        break;
                    case 0x5404:
                        RetString = "GF2-C004T";
                        break;
                    case 0xa201:
                        RetString = "GF2-DI01T";
                        break;
                    case 0xa202:
                        RetString = "GF2-DI02T";
                        break;
                    case 0xa301:
                        RetString = "GF2-DQ01T";
                        break;
                    case 0xa302:
                        RetString = "GF2-DQ02T";
                        break;
                    case 0xa511:
                        RetString = "GF2-AI01T";
                        break;
                    case 0xa521:
                        RetString = "GF2-AI02T";
                        break;
                    case 0xa611:
                        RetString = "GF2-AQ01T";
                        break;
                    case 0xa621:
                        RetString = "GF2-AQ02T";
                        break;
                    case 0xa701:
                        RetString = "GF2-SP01T";
                        break;
                    case 0xa801:
                        RetString = "GF2-RT01T";
                        break;
                    case 0xa802:
                        RetString = "GF2-TC01T";
                        break;
                    case 0xa901:
                        RetString = "GF2-HC01T";
                        break;
                    case 0xa902:
                        RetString = "GF2-HC02T";
                        break;
                }
            }

            return RetString;
        }
    }
}
