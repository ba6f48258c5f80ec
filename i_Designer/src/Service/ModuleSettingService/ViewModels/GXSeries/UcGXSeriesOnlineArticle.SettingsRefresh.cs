/*
 * Drives the GX-series module panel for an online session. ModuleSettingsRefresh looks up the
 * selected bus child, gets one settings layout item from GetSettingLayoutItem and shows it through
 * SwitchSettingLayout. It then fills the matching user control for polling (live status) or config
 * mode. SwitchSettingLayout keeps _currentSettingLayoutItem as the only visible panel in
 * gpModuleSetting, and hides every panel on its first use. Reload reads the module settings again
 * for the current online mode, logs a warning or an info entry, closes the splash screen and calls
 * ModuleSettingsRefresh so the panel shows the reloaded data. ModuleNameConvert maps a 16-bit
 * product code to a model name, or to an empty string.
 */
namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Module Settings Refresh
        /// </summary>
        public void ModuleSettingsRefresh()
        {
            // The selected node is found by its GUID among the bus children. Every later branch
            // reads its Current*Model objects, so nothing is shown, switched or enabled when no
            // child matches.
            Service.ModuleSettingService.Models.GXSeries.GXSeriesBusChild _busChild = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);

            if (_busChild == null)
                return;
            // In RTU config mode the panel is hidden unless both the coupler and the slave
            // settings have been read. Because this returns before EnableAllControl, the controls
            // keep whatever enabled state they already had.
            if (FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE && CurSystemStatus == ENUMS.SystemStatus.CONFIG)
            {
                if (!IsReadCouplerSettings || !IsReadSlaveSettings)
                {
                    SwitchSettingLayout(null);
                    return;
                }
            }
            // In EtherCAT mode the panel is hidden whenever the coupler settings are unread,
            // whatever the state of the slave settings.
            if (FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE && !IsReadCouplerSettings)
            {
                SwitchSettingLayout(null);
                return;
            }
            // The layout is switched before the controls are filled, and the chosen item must
            // agree with the name branches below. GetSettingLayoutItem uses the same Contains
            // checks in the same order, so a name such as GX-DQ40N picks lyDigital here and
            // ucDigital_Plus below.
            SwitchSettingLayout(GetSettingLayoutItem());
            if (FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
            {
                // POLLING fills the controls with live status from tag data and CONFIG fills them
                // with editable settings. Any other status only switches the layout and enables
                // the controls.
                if (CurSystemStatus == ENUMS.SystemStatus.POLLING)
                {
                    // Names are matched with ordinal, case-sensitive substring checks in a fixed
                    // order, and the first match wins. In polling mode the coupler only reloads
                    // its grid and, unlike the other modules, does not start timer1.
                    if(FmMain.CurrentOnlineModuleName.Contains("GX-CL"))
                    {
                        ucCoupler_Plus.InitializeInfo(_busChild.CurrentCouplerModel);
                        ucCoupler_Plus.IniIsPollingMode(true);
                        ucCoupler_Plus.LoadModelDataToGridView();
                    }
                    else if(FmMain.CurrentOnlineModuleName.Contains("GX-D"))
                    {
                        // Tags are filtered by both the current Modbus ID and the exact module
                        // name, so only this module's tags reach the control. Tag info is set
                        // before the model, and the polling grid is loaded last.
                        ucDigital_Plus.InitializeTagInfo(_GXSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID && m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucDigital_Plus.InitializeInfo(_busChild.CurrentDigitalModel);
                        ucDigital_Plus.LoadPollingStatusToGridView();
                        // timer1 is started for every live-status module except the coupler;
                        // nothing in this method stops it.
                        timer1.Start();
                    }    
                    else if(FmMain.CurrentOnlineModuleName.Contains("GX-A"))
                    {
                        ucAnalog_Plus.InitializeTagInfo(_GXSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID && m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucAnalog_Plus.InitializeInfo(_busChild.CurrentAnalogModel);
                        ucAnalog_Plus.LoadPollingStatusToGridView();
                        timer1.Start();
                    }
                    else if(FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                    {
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("Sub"))
                    {
                        // Sub-module tags are selected by the parent GX-CM111's Modbus ID plus the
                        // sub-module's own Modbus ID, not by module name. The GX-CM111 itself
                        // shows nothing in polling mode, which matches the null layout item
                        // GetSettingLayoutItem returns for it outside config mode.
                        ucSubModule_Plus.ModuleProductInfoGridView.OptionsSelection.MultiSelect = true;
                        // The parent is reached through ParentID. The parent node must exist and
                        // both ModbusID strings must hold integers: Find returns null for a
                        // missing ID, and int.Parse throws on non-numeric text.
                        string CM111GUID = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID).ParentID;
                        int CM111ModbusID =
                            int.Parse(_GXSeriesBusChildList.Find(m => m.ID == CM111GUID).ModbusID);
                        int SubModuleModbusID =
                            int.Parse(_GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID).ModbusID);
                        // For example, a sub-module with ModbusID "3" under a GX-CM111 with
                        // ModbusID "1" receives only the tags with ModbusID 1 and
                        // SubModuleModbusID 3.
                        ucSubModule_Plus.InitializeTagInfo(_GXSeriesBus.TagInfo.FindAll(m => m.ModbusID == CM111ModbusID && m.SubModuleModbusID == SubModuleModbusID));
                        ucSubModule_Plus.InitializeInfo(_busChild.CurrentSubModuleModel);
                        ucSubModule_Plus.LoadPollingStatusToGridView();
                        timer1.Start();
                    }
                    else if(FmMain.CurrentOnlineModuleName.Contains("GX-RT200") || FmMain.CurrentOnlineModuleName.Contains("GX-TC200"))
                    {
                        ucRTD_Plus.InitializeTagInfo(_GXSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID && m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucRTD_Plus.InitializeInfo(_busChild.CurrentRTModel);
                        ucRTD_Plus.LoadPollingStatusToGridView();
                        timer1.Start();
                    }
                    else if(FmMain.CurrentOnlineModuleName.Contains("GX-HC"))
                    {
                        ucHC_Plus.InitializeTagInfo(_GXSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID && m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucHC_Plus.InitializeInfo(_busChild.CurrentHCModel);
                        ucHC_Plus.LoadPollingStatusToGridView();
                        timer1.Start();
                    }
                    else if(FmMain.CurrentOnlineModuleName.Contains("GX-PL100"))
                    {
                        ucPL_Plus.InitializeTagInfo(_GXSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID && m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucPL_Plus.InitializeInfo(_busChild.CurrentPLModel);
                        ucPL_Plus.LoadPollingStatusToGridView();
                        timer1.Start();
                    }
                }
                else if(CurSystemStatus == ENUMS.SystemStatus.CONFIG)
                {
                    if(FmMain.CurrentOnlineModuleName.Contains("GX-CL"))
                    {
                        // Config mode gives each control the node's featureSupportResult_Model and
                        // loads the settings grid instead of the polling-status grid. The coupler
                        // is switched out of polling mode, the reverse of IniIsPollingMode(true)
                        // above.
                        ucCoupler_Plus.InitializeInfo(_busChild.CurrentCouplerModel);
                        ucCoupler_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucCoupler_Plus.IniIsPollingMode(false);
                        ucCoupler_Plus.LoadModelDataToGridView();
                    }
                    else if(FmMain.CurrentOnlineModuleName.Contains("GX-D"))
                    {
                        ucDigital_Plus.InitializeInfo(_busChild.CurrentDigitalModel);
                        ucDigital_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucDigital_Plus.LoadModelDataToGridView();
                    }    
                    else if(FmMain.CurrentOnlineModuleName.Contains("GX-A"))
                    {
                        ucAnalog_Plus.InitializeInfo(_busChild.CurrentAnalogModel);
                        ucAnalog_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucAnalog_Plus.LoadModelDataToGridView();
                    }
                    else if(FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                    {
                        // The GX-CM111 control receives every bus child whose ParentID is this
                        // node's GUID, before its own Modbus RTU model is set.
                        ucCM111_Plus.InitializeSubModuleList(_GXSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID));
                        ucCM111_Plus.InitializeInfo(_busChild.CurrentModbusRTUModel);
                        ucCM111_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucCM111_Plus.LoadModelDataToGridView();
                    }
                    else if(FmMain.CurrentOnlineModuleName.Contains("Sub"))
                    {
                        // A sub-module in config mode shows its parent's Modbus RTU model and the
                        // full sibling list, itself included, because FindAll matches every child
                        // of the same parent. The parent must exist, or the Find result is null.
                        ucSubModule_Plus.InitializeModbusRTUInfo(_GXSeriesBusChildList.Find(x => x.ID == _busChild.ParentID).CurrentModbusRTUModel);
                        ucSubModule_Plus.InitializeSubModuleList(_GXSeriesBusChildList.FindAll(x => x.ParentID == _busChild.ParentID));
                        ucSubModule_Plus.InitializeInfo(_busChild.CurrentSubModuleModel);
                        ucSubModule_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucSubModule_Plus.LoadModelDataToGridView();
                    }
                    else if(FmMain.CurrentOnlineModuleName.Contains("GX-RT200") || FmMain.CurrentOnlineModuleName.Contains("GX-TC200"))
                    {
                        ucRTD_Plus.InitializeInfo(_busChild.CurrentRTModel);
                        ucRTD_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucRTD_Plus.LoadModelDataToGridView();
                    }
                    else if(FmMain.CurrentOnlineModuleName.Contains("GX-HC"))
                    {
                        ucHC_Plus.InitializeInfo(_busChild.CurrentHCModel);
                        ucHC_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucHC_Plus.LoadModelDataToGridView();
                    }
                    else if(FmMain.CurrentOnlineModuleName.Contains("GX-PL100"))
                    {
                        ucPL_Plus.InitializeInfo(_busChild.CurrentPLModel);
                        ucPL_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucPL_Plus.LoadModelDataToGridView();
                    }
                }
            }
            else if (FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE)
            {
                // EtherCAT mode always uses the coupler panel, matching GetSettingLayoutItem,
                // whatever the system status. No polling flag or feature-support status is passed
                // here.
                ucCoupler_Plus.InitializeInfo(_busChild.CurrentCouplerModel);
                ucCoupler_Plus.LoadModelDataToGridView();
            }
            // Controls are enabled only when the method runs to the end, never on the early
            // returns above.
            EnableAllControl();
        }

        /// <summary>
        /// Shows at most one settings panel inside gpModuleSetting and records it in
        /// _currentSettingLayoutItem. Passing null hides the current panel and leaves the group
        /// empty.
        /// </summary>
        private void SwitchSettingLayout(DevExpress.XtraLayout.LayoutControlItem nextItem)
        {
            // Asking for the panel that is already shown does nothing, so repeated refreshes cause
            // no layout work. Passing null twice in a row is also a no-op.
            if (_currentSettingLayoutItem == nextItem)
                return;
            // BeginUpdate batches the hide and the restore into a single relayout. The finally
            // block makes sure EndUpdate runs even if either call throws, so the layout control
            // does not stay in update mode.
            layoutControl1.BeginUpdate();
            try
            {
                // Only the tracked panel needs hiding. When nothing is tracked, on the first call
                // or after a null switch, every panel is hidden so that no untracked panel stays
                // visible.
                if (_currentSettingLayoutItem != null)
                {
                    _currentSettingLayoutItem.HideToCustomization();
                }
                else
                    HideAllSettingLayouts();

                if (nextItem != null)
                {
                    nextItem.RestoreFromCustomization(gpModuleSetting);
                }
                // The tracked item is updated even when it is null, so the next non-null switch
                // goes through HideAllSettingLayouts again.
                _currentSettingLayoutItem = nextItem;
            }
            finally
            {
                layoutControl1.EndUpdate();
            }
        }

        /// <summary>
        /// Returns the layout item that ModuleSettingsRefresh fills, or null when no panel applies.
        /// Its checks must stay in the same order as the name branches there.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem GetSettingLayoutItem()
        {
            if (FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE)
            {
                return lyCoupler;
            }
            // Any online mode other than EtherCAT and coupler RTU gets no panel.
            if (FmMain.currentOnlineMode != ENUMS.OnlineMode.COUPLER_RTU_MODE)
            {
                return null;
            }
            string pName = FmMain.CurrentOnlineModuleName;
            // A null or empty module name gives no panel, so the Contains checks below never run
            // on a null string.
            if (string.IsNullOrEmpty(pName))
                return null;
            // Order matters: "GX-CL" is tested first and "GX-CM111" before "Sub". For example,
            // "GX-CL110-S" returns lyCoupler, and a name containing both GX-CM111 and Sub returns
            // lyCM111.
            if (pName.Contains("GX-CL"))
            {
                return lyCoupler;
            }
            else if (pName.Contains("GX-D"))
            {
                return lyDigital;
            }
            else if (pName.Contains("GX-A"))
            {
                return lyAnalog;
            }
            else if (pName.Contains("GX-CM111"))
            {
                // The GX-CM111 panel is offered only in config mode. In polling mode this returns
                // null, so ModuleSettingsRefresh hides the panel and its empty polling branch adds
                // nothing.
                if (CurSystemStatus != ENUMS.SystemStatus.CONFIG)
                    return null;
                return lyCM111;
            }
            else if (pName.Contains("Sub"))
            {
                return lySubModule;
            }
            else if (pName.Contains("GX-RT200") || pName.Contains("GX-TC200"))
            {
                return lyRT;
            }
            else if (pName.Contains("GX-HC"))
            {
                return lyHC;
            }
            else if (pName.Contains("GX-PL100"))
            {
                return lyPL;
            }
            // Unrecognized names give null, and SwitchSettingLayout then hides the current panel.
            return null;
        }

        /// <summary>
        /// Hides every settings panel. A new panel added to the layout must also be listed here, or
        /// it could stay visible beside the one SwitchSettingLayout restores.
        /// </summary>
        private void HideAllSettingLayouts()
        {
            lyCoupler.HideToCustomization();
            lyAnalog.HideToCustomization();
            lyDigital.HideToCustomization();
            lyCM111.HideToCustomization();
            lySubModule.HideToCustomization();
            lyHC.HideToCustomization();
            lyRT.HideToCustomization();
            lyPL.HideToCustomization();
        }
        /// <summary>
        /// Module Settings Reload
        /// </summary>
        public void Reload()
        {
            // Stays empty when no load runs; any non-empty text returned by a loader is treated as
            // an error message below.
            string errorString = string.Empty;
            ShowSplashScreen(tempLangModel.Reloading);
            if (FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
            {
                // In RTU mode a GX-CL node reloads with the Coupler reload type and every other
                // module with Single. EtherCAT always reloads with Single.
                if (FmMain.CurrentOnlineModuleName.Contains("GX-CL"))
                {
                    errorString = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Coupler);
                }
                else
                {
                    errorString = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Single);
                }
            }
            else if (FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE)
            {
                errorString = EtherCAT_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Single);
            }
            // A non-empty result is logged as a warning with that text. An empty result logs the
            // fixed message PrintLogInfo_42, and this also happens in any other online mode, where
            // no load runs at all.
            if (!string.IsNullOrEmpty(errorString))
            {
                PrintLog(ENUMS.PrintLog.LogLevel.WARNING, errorString);
            }
            else
            {
                PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
            }
            // The splash screen is closed before ModuleSettingsRefresh, so the panel is redrawn
            // from the freshly loaded models after the reloading screen is gone.
            CloseSplashScreen();
            ModuleSettingsRefresh();
        }
        /// <summary>
        /// Maps a module product code to its model name. A null code and an unlisted code both give
        /// an empty string, so callers should treat an empty result as unrecognized.
        /// </summary>
        private string ModuleNameConvert(ushort? moduleSN)
        {
            string _moduleName = string.Empty;

            if (moduleSN != null)
            {
                switch (moduleSN)
                {
                    // For example, 0x5804 gives "GX-CL110" and 0xB512 gives "GX-AI31V". Each code
                    // maps to exactly one name, because duplicate case labels do not compile.
                    case 0x5804:
                        _moduleName = "GX-CL110";
                        break;
                    case 0x5802:
                        _moduleName = "GX-CL120";
                        break;
                    case 0x5803:
                        _moduleName = "GX-CL130";
                        break;
                    case 0x5801:
                        _moduleName = "GX-CL140";
                        break;
                    case 0x5805:
                        _moduleName = "GX-CL150";
                        break;

                    case 0xB201:
                        _moduleName = "GX-DI40N";
                        break;
                    case 0xB202:
                        _moduleName = "GX-DI40P";
                        break;
                    case 0xB203:
                        _moduleName = "GX-DI50N";
                        break;
                    case 0xB204:
                        _moduleName = "GX-DI50P";
                        break;
                    case 0xB205:
                        _moduleName = "GX-DI51N";
                        break;
                    case 0xB206:
                        _moduleName = "GX-DI51P";
                        break;

                    case 0xB301:
                        _moduleName = "GX-DQ40N";
                        break;
                    case 0xB302:
                        _moduleName = "GX-DQ40P";
                        break;
                    case 0xB303:
                        _moduleName = "GX-DQ50N";
                        break;
                    case 0xB304:
                        _moduleName = "GX-DQ50P";
                        break;
                    case 0xB305:
                        _moduleName = "GX-DQ51N";
                        break;
                    case 0xB306:
                        _moduleName = "GX-DQ51P";
                        break;

                    case 0xB510:
                        _moduleName = "GX-AI21V";
                        break;
                    case 0xB511:
                        _moduleName = "GX-AI22V";
                        break;
                    case 0xB512:
                        _moduleName = "GX-AI31V";
                        break;
                    case 0xB513:
                        _moduleName = "GX-AI32V";
                        break;

                    case 0xB520:
                        _moduleName = "GX-AI21C";
                        break;
                    case 0xB521:
                        _moduleName = "GX-AI22C";
                        break;
                    case 0xB522:
                        _moduleName = "GX-AI31C";
                        break;
                    case 0xB523:
                        _moduleName = "GX-AI32C";
                        break;

                    case 0xB610:
                        _moduleName = "GX-AQ21V";
                        break;
                    case 0xB611:
                        _moduleName = "GX-AQ22V";
                        break;
                    case 0xB612:
                        _moduleName = "GX-AQ31V";
                        break;
                    case 0xB613:
                        _moduleName = "GX-AQ32V";
                        break;
                    case 0xB620:
                        _moduleName = "GX-AQ21C";
                        break;

                    case 0xB621:
                        _moduleName = "GX-AQ22C";
                        break;

                    case 0xB622:
                        _moduleName = "GX-AQ31C";
                        break;

                    case 0xB623:
                        _moduleName = "GX-AQ32C";
                        break;
                    case 0xB801:
                        _moduleName = "GX-RT200";
                        break;
                    case 0xB802:
                        _moduleName = "GX-TC200";
                        break;
                    case 0xB401:
                        _moduleName = "GX-PL100";
                        break;
                    case 0xB901:
                        _moduleName = "GX-HC100";
                        break;
                    case 0xB902:
                        _moduleName = "GX-HC110";
                        break;
                    case 0xB701:
                        _moduleName = "GX-CM111";
                        break;

                    // The second block lists the "-S" variants, whose codes are distinct from the
                    // base models; for example, 0x5814 gives "GX-CL110-S". These names still
                    // contain base prefixes such as "GX-CL", which the substring checks in
                    // GetSettingLayoutItem match on.
                    case 0x5814:
                        _moduleName = "GX-CL110-S";
                        break;
                    case 0x5812:
                        _moduleName = "GX-CL120-S";
                        break;
                    case 0x5813:
                        _moduleName = "GX-CL130-S";
                        break;
                    case 0x5811:
                        _moduleName = "GX-CL140-S";
                        break;
                    case 0x5815:
                        _moduleName = "GX-CL150-S";
                        break;

                    case 0xB211:
                        _moduleName = "GX-DI40N-S";
                        break;
                    case 0xB212:
                        _moduleName = "GX-DI40P-S";
                        break;
                    case 0xB213:
                        _moduleName = "GX-DI50N-S";
                        break;
                    case 0xB214:
                        _moduleName = "GX-DI50P-S";
                        break;
                    case 0xB215:
                        _moduleName = "GX-DI51N-S";
                        break;
                    case 0xB216:
                        _moduleName = "GX-DI51P-S";
                        break;

                    case 0xB311:
                        _moduleName = "GX-DQ40N-S";
                        break;
                    case 0xB312:
                        _moduleName = "GX-DQ40P-S";
                        break;
                    case 0xB313:
                        _moduleName = "GX-DQ50N-S";
                        break;
                    case 0xB314:
                        _moduleName = "GX-DQ50P-S";
                        break;
                    case 0xB315:
                        _moduleName = "GX-DQ51N-S";
                        break;
                    case 0xB316:
                        _moduleName = "GX-DQ51P-S";
                        break;

                    case 0xB530:
                        _moduleName = "GX-AI21V-S";
                        break;
                    case 0xB531:
                        _moduleName = "GX-AI22V-S";
                        break;
                    case 0xB532:
                        _moduleName = "GX-AI31V-S";
                        break;
                    case 0xB533:
                        _moduleName = "GX-AI32V-S";
                        break;

                    case 0xB540:
                        _moduleName = "GX-AI21C-S";
                        break;
                    case 0xB541:
                        _moduleName = "GX-AI22C-S";
                        break;
                    case 0xB542:
                        _moduleName = "GX-AI31C-S";
                        break;
                    case 0xB543:
                        _moduleName = "GX-AI32C-S";
                        break;

                    case 0xB630:
                        _moduleName = "GX-AQ21V-S";
                        break;
                    case 0xB631:
                        _moduleName = "GX-AQ22V-S";
                        break;
                    case 0xB632:
                        _moduleName = "GX-AQ31V-S";
                        break;
                    case 0xB633:
                        _moduleName = "GX-AQ32V-S";
                        break;

                    case 0xB640:
                        _moduleName = "GX-AQ21C-S";
                        break;
                    case 0xB641:
                        _moduleName = "GX-AQ22C-S";
                        break;
                    case 0xB642:
                        _moduleName = "GX-AQ31C-S";
                        break;
                    case 0xB643:
                        _moduleName = "GX-AQ32C-S";
                        break;
                    case 0xB811:
                        _moduleName = "GX-RT200-S";
                        break;
                    case 0xB812:
                        _moduleName = "GX-TC200-S";
                        break;
                    case 0xB411:
                        _moduleName = "GX-PL100-S";
                        break;
                    case 0xB911:
                        _moduleName = "GX-HC100-S";
                        break;
                    case 0xB912:
                        _moduleName = "GX-HC110-S";
                        break;
                    case 0xB711:
                        _moduleName = "GX-CM111-S";
                        break;
                    // Any code not listed, for example 0x1234, lands here and gives an empty name.
                    default:
                        _moduleName = "";
                        break;
                }
            }
            // Returns the empty string unless the code was non-null and listed.
            return _moduleName;
        }
    }
}
