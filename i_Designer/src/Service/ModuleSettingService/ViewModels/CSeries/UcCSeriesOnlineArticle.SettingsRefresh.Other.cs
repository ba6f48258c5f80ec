/*
 * Links the module tree, the module diagram and the settings panel of the online view. When a tree
 * node gains focus, the handler stores the chosen module's name, Modbus ID and GUID in shared
 * FmMain values, selects the matching picture in the diagram, then calls ModuleSettingsRefresh.
 * That refresh finds the bus child by the stored GUID, hides all seven layout groups and restores
 * one of them, chosen by online mode, system status and module name, filling its user control from
 * that child's models. Reload reads settings again through the RTU or EtherCAT loader, logs the
 * result and refreshes. ModuleNameConvert turns a numeric module code into a product name.
 */
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.TagInfoService.Models;
using System;
using System.Linq;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesOnlineArticle : XtraUserControl
    {
        #region Coupler & Module TreeList
        private void moduleTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // timer1 is stopped on every focus change, even when the handler returns early below;
            // in this code only the Run-status branches of ModuleSettingsRefresh that load polling
            // status start it again.
            timer1.Stop();
            // While background work runs, focus changes are ignored, so the shared FmMain values
            // and the settings panel stay on the previously selected module.
            if (IsBackgroundWorking)
            {
                return;
            }

            // The record must be a CSeriesBusChild; a record of another type makes the cast throw,
            // and a node without a record ends the handler.
            CSeriesBusChild focusChild = (CSeriesBusChild)moduleTreeList.GetDataRecordByNode(e.Node);
            if (focusChild == null)
            {
                return;
            }

            // These values must be set before ModuleSettingsRefresh runs, because it finds the bus
            // child by CurrentOnlineGUID and picks its branch by CurrentOnlineModuleName.
            CurFocusChild = focusChild;
            FmMain.CurrentOnlineModuleName = focusChild.Name;
            // Convert.ToByte throws for a Modbus ID above 255, which would stop the handler before
            // the diagram and panel are updated.
            FmMain.CurrentModbusID = Convert.ToByte(focusChild.ModbusID);
            FmMain.CurrentOnlineGUID = focusChild.ID;

            // Only the diagram search uses targetID; CurrentOnlineGUID keeps the selected node's
            // own ID.
            string targetID = focusChild.ID;
            // For a node whose name contains "Sub" and that has a parent node, the parent's
            // picture is selected in the diagram and the parent node is expanded, so the submodule
            // appears under its visible parent.
            if (focusChild.Name.Contains("Sub") && e.Node.ParentNode != null)
            {
                CSeriesBusChild parentChild = (CSeriesBusChild)moduleTreeList.GetDataRecordByNode(e.Node.ParentNode);
                if (parentChild != null)
                {
                    targetID = parentChild.ID;
                    e.Node.ParentNode.Expanded = true;
                }
            }

            // The first diagram item is taken to be a DiagramList of module pictures; if it holds
            // no items the handler returns before ModuleSettingsRefresh, so the panel is not
            // refreshed although the shared values already changed.
            DiagramList diagramList = (DiagramList)dc_ModulePlan.Items[0];
            if (diagramList.Items.Count == 0)
            {
                return;
            }

            DiagramItem targetItem = null;
            foreach (DiagramItem item in diagramList.Items)
            {
                // Items whose Tag is null are skipped by the null-conditional; the first item
                // whose ID matches wins.
                if (((ModulePictureInfo_Model)item.Tag)?.ID == targetID)
                {
                    targetItem = item;
                    break;
                }
            }

            if (targetItem != null)
            {
                try
                {
                    // The flag is true only while SelectItem runs, so code that reacts to the
                    // diagram selection can tell it came from the tree; finally clears it even if
                    // SelectItem throws.
                    _isUpdatingFromTreeList = true;
                    dc_ModulePlan.SelectItem(targetItem, ModifySelectionMode.ReplaceSelection);
                }
                finally
                {
                    _isUpdatingFromTreeList = false;
                }
            }

            IsModuleNull = false;
            ModuleSettingsRefresh();
        }

        public void ModuleSettingsRefresh()
        {

            // An unknown GUID returns before anything is hidden, leaving the previous panel on
            // screen.
            CSeriesBusChild _busChild = _CSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
            if (_busChild == null)
            {
                return;
            }

            // Every layout group is hidden first so at most one is restored below; if a later
            // check returns early, the panel is left empty.
            lyCoupler.HideToCustomization();
            lyAnalog.HideToCustomization();
            lyDigital.HideToCustomization();
            lySP01T.HideToCustomization();
            lySubModule.HideToCustomization();
            lyHC.HideToCustomization();
            lyRT.HideToCustomization();

            // Branches are chosen by matching the module name, so the names produced by
            // ModuleNameConvert must contain these fragments; for example "GF2-DQ01T" contains
            // "GF2-D" and takes the digital branch.
            if (FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
            {
                if (CurSystemStatus == ENUMS.SystemStatus.Run)
                {
                    // In Run status the coupler view is put into polling mode but timer1 is not
                    // started; the other views load tag info and polling status and then start
                    // timer1.
                    if (FmMain.CurrentOnlineModuleName.Contains("GF2-C"))
                    {
                        lyCoupler.RestoreFromCustomization(gpModuleSetting);
                        ucCoupler_Plus.InitializeInfo(_busChild.CurrentCouplerModel);
                        ucCoupler_Plus.IniIsPollingMode(true);
                        ucCoupler_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GF2-D"))
                    {
                        lyDigital.RestoreFromCustomization(gpModuleSetting);
                        // Tags are narrowed to this module by Modbus ID and module name, so two
                        // modules with the same name at different Modbus IDs get separate tag
                        // sets.
                        ucDigital_Plus.InitializeTagInfo(_CSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID &&
                                                                              m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucDigital_Plus.InitializeInfo(_busChild.CurrentDigitalModel);
                        ucDigital_Plus.LoadPollingStatusToGridView();
                        timer1.Start();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GF2-A"))
                    {
                        lyAnalog.RestoreFromCustomization(gpModuleSetting);
                        ucAnalog_Plus.InitializeTagInfo(_CSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID &&
                                                                              m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucAnalog_Plus.InitializeInfo(_busChild.CurrentAnalogModel);
                        ucAnalog_Plus.LoadPollingStatusToGridView();
                        timer1.Start();
                    }
                    else if (FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                    {
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("Sub"))
                    {
                        // Multi-selection is switched on for the submodule grid before its layout
                        // is restored.
                        ucSubModule_Plus.ModuleProductInfoGridView.OptionsSelection.MultiSelect = true;
                        lySubModule.RestoreFromCustomization(gpModuleSetting);
                        // A submodule's tags are found by its parent's Modbus ID plus its own: a
                        // parent with ModbusID "3" and a submodule with ModbusID "1" select tags
                        // whose ModbusID is 3 and SubModuleModbusID is 1. The parent must be in
                        // _CSeriesBusChildList and both IDs must parse as integers.
                        string GetSP01TGUID = _CSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID).ParentID;
                        int GetSP01TModbusID = int.Parse(_CSeriesBusChildList.Find(m => m.ID == GetSP01TGUID).ModbusID);
                        int GetSubModuleModbusID = int.Parse(_CSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID).ModbusID);
                        ucSubModule_Plus.InitializeTagInfo(_CSeriesBus.TagInfo.FindAll(m => m.ModbusID == GetSP01TModbusID &&
                                                                              m.SubModuleModbusID == GetSubModuleModbusID));
                        ucSubModule_Plus.InitializeInfo(_busChild.CurrentSubModuleModel);
                        ucSubModule_Plus.LoadPollingStatusToGridView();
                        timer1.Start();
                    }
                    else if ((FmMain.CurrentOnlineModuleName == "GF2-RT01T") || (FmMain.CurrentOnlineModuleName == "GF2-TC01T"))
                    {
                        lyRT.RestoreFromCustomization(gpModuleSetting);
                        ucRTD_Plus.InitializeTagInfo(_CSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID &&
                                                                              m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucRTD_Plus.InitializeInfo(_busChild.CurrentRTModel);
                        ucRTD_Plus.LoadPollingStatusToGridView();
                        timer1.Start();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GF2-HC"))
                    {
                        lyHC.RestoreFromCustomization(gpModuleSetting);
                        ucHC_Plus.InitializeTagInfo(_CSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID &&
                                                                              m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucHC_Plus.InitializeInfo(_busChild.CurrentHCModel);
                        ucHC_Plus.LoadPollingStatusToGridView();
                        timer1.Start();
                    }
                }
                else if (CurSystemStatus == ENUMS.SystemStatus.Init)
                {
                    // Init status needs both coupler and slave settings to have been read;
                    // otherwise the refresh returns with every layout hidden and EnableAllControl
                    // not called.
                    if (!IsReadCouplerSettings || !IsReadSlaveSettings)
                    {
                        return;
                    }
                    if (FmMain.CurrentOnlineModuleName.Contains("GF2-C"))
                    {
                        lyCoupler.RestoreFromCustomization(gpModuleSetting);
                        ucCoupler_Plus.InitializeInfo(_busChild.CurrentCouplerModel);
                        // In Init status each view also gets the child's feature support result,
                        // and the coupler view is put out of polling mode, before the model data
                        // is loaded into the grid.
                        ucCoupler_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucCoupler_Plus.IniIsPollingMode(false);
                        ucCoupler_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GF2-D"))
                    {
                        lyDigital.RestoreFromCustomization(gpModuleSetting);
                        ucDigital_Plus.InitializeInfo(_busChild.CurrentDigitalModel);
                        ucDigital_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucDigital_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GF2-A"))
                    {
                        lyAnalog.RestoreFromCustomization(gpModuleSetting);
                        ucAnalog_Plus.InitializeInfo(_busChild.CurrentAnalogModel);
                        ucAnalog_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucAnalog_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                    {
                        lySP01T.RestoreFromCustomization(gpModuleSetting);
                        // The SP01T view gets every bus child whose ParentID is the SP01T's own
                        // GUID.
                        ucSP01T_Plus.InitializeSubModuleList(_CSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID));
                        ucSP01T_Plus.InitializeInfo(_busChild.CurrentModbusRTUModel);
                        ucSP01T_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucSP01T_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("Sub"))
                    {
                        lySubModule.RestoreFromCustomization(gpModuleSetting);
                        // A submodule in Init status gets its parent's Modbus RTU model and the
                        // list of all children of that parent, itself included.
                        ucSubModule_Plus.InitializeModbusRTUInfo(_CSeriesBusChildList.Find(x => x.ID == _busChild.ParentID).CurrentModbusRTUModel);
                        ucSubModule_Plus.InitializeSubModuleList(_CSeriesBusChildList.FindAll(x => x.ParentID == _busChild.ParentID));
                        ucSubModule_Plus.InitializeInfo(_busChild.CurrentSubModuleModel);
                        ucSubModule_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucSubModule_Plus.LoadModelDataToGridView();
                    }
                    else if ((FmMain.CurrentOnlineModuleName == "GF2-RT01T") || (FmMain.CurrentOnlineModuleName == "GF2-TC01T"))
                    {
                        lyRT.RestoreFromCustomization(gpModuleSetting);
                        ucRTD_Plus.InitializeInfo(_busChild.CurrentRTModel);
                        ucRTD_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucRTD_Plus.LoadModelDataToGridView();
                    }
                    else if ((FmMain.CurrentOnlineModuleName == "GF2-HC01T") || (FmMain.CurrentOnlineModuleName == "GF2-HC02T"))
                    {
                        lyHC.RestoreFromCustomization(gpModuleSetting);
                        ucHC_Plus.InitializeInfo(_busChild.CurrentHCModel);
                        ucHC_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucHC_Plus.LoadModelDataToGridView();
                    }
                }
            }
            else if (FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE)
            {
                // The refresh stops while coupler settings have not been read. Otherwise the
                // coupler view is shown, whatever module is selected.
                if (!IsReadCouplerSettings)
                {
                    return;
                }

                lyCoupler.RestoreFromCustomization(gpModuleSetting);
                ucCoupler_Plus.InitializeInfo(_busChild.CurrentCouplerModel);
                ucCoupler_Plus.LoadModelDataToGridView();
            }

            // Reached only when no branch returned early; a branch that restores no layout still
            // gets here.
            EnableAllControl();
        }
        #endregion

        /// <summary>
        /// The splash screen stays up while the loader reads; the refresh runs last so the panel
        /// shows the newly loaded models.
        /// </summary>
        public void Reload()
        {
            string errorMsg = string.Empty;
            ShowSplashScreen(tempLangModel.Reloading);
            if (FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
            {
                // In RTU mode a coupler name reloads with the Coupler type and any other module
                // with Single; in EtherCAT mode the reload is always Single.
                if (FmMain.CurrentOnlineModuleName.Contains("GF2-C"))
                {
                    errorMsg = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Coupler);
                }
                else
                {
                    errorMsg = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Single);
                }
            }
            else if (FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE)
            {
                errorMsg = EtherCAT_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Single);
            }

            // An empty message counts as success; in an online mode other than RTU or EtherCAT no
            // loader runs, so the success message is logged without a reload.
            if (!string.IsNullOrEmpty(errorMsg))
            {

                PrintLog(ENUMS.PrintLog.LogLevel.WARNING, errorMsg);
            }
            else
            {
                PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
            }
            // The splash is closed before ModuleSettingsRefresh, so the refresh happens with the
            // splash already gone.
            CloseSplashScreen();
            ModuleSettingsRefresh();
        }

        #region ModuleSettingsLoad
        /// <summary>
        /// Returns an empty string for a null code or for a code not in the table; for example
        /// 0xA701 gives "GF2-SP01T" and 0x1234 gives "".
        /// </summary>
        private string ModuleNameConvert(ushort? moduleSN)
        {
            string moduleName = string.Empty;
            if (moduleSN.HasValue)
            {
                // A nullable value matches a constant case when its value equals that constant.
                switch (moduleSN)
                {
                    case 0x5401:
                        moduleName = "GF2-C001T";
                        break;
                    case 0x5402:
                        moduleName = "GF2-C002T";
                        break;
                    case 0x5403:
                        moduleName = "GF2-C003T";
                        break;
                    case 0x5404:
                        moduleName = "GF2-C004T";
                        break;
                    case 0xA201:
                        moduleName = "GF2-DI01T";
                        break;
                    case 0xA202:
                        moduleName = "GF2-DI02T";
                        break;
                    case 0xA301:
                        moduleName = "GF2-DQ01T";
                        break;
                    case 0xA302:
                        moduleName = "GF2-DQ02T";
                        break;
                    case 0xA511:
                        moduleName = "GF2-AI01T";
                        break;
                    case 0xA521:
                        moduleName = "GF2-AI02T";
                        break;
                    case 0xA611:
                        moduleName = "GF2-AQ01T";
                        break;
                    case 0xA621:
                        moduleName = "GF2-AQ02T";
                        break;
                    case 0xA701:
                        moduleName = "GF2-SP01T";
                        break;
                    case 0xA801:
                        moduleName = "GF2-RT01T";
                        break;
                    case 0xA802:
                        moduleName = "GF2-TC01T";
                        break;
                    case 0xA901:
                        // Both HC names contain "GF2-HC" and also match the exact names checked in
                        // Init status, so either module reaches the HC view in both statuses.
                        moduleName = "GF2-HC01T";
                        break;
                    case 0xA902:
                        moduleName = "GF2-HC02T";
                        break;
                }
            }
            else
            {
                moduleName = string.Empty;
            }

            // The names returned here are the strings ModuleSettingsRefresh and Reload match
            // against, such as "GF2-C001T" containing "GF2-C".
            return moduleName;
        }
        #endregion
    }
}
