/*
 * Rebuilds the module-settings panel for the currently selected bus child and reloads that child's
 * settings from the device. Reload shows a splash screen and runs the RTU or EtherCAT load for the
 * current online mode. It logs the returned text as a warning, or a fixed info line when the text
 * is empty, and then calls ModuleSettingsRefresh. ModuleSettingsRefresh finds the child by
 * FmMain.CurrentOnlineGUID and hides every layout group. It then restores at most one group,
 * chosen by online mode, CurSystemStatus and substring tests on FmMain.CurrentOnlineModuleName,
 * and feeds that group's control its model, tag list or feature-support data. ModuleNameConvert
 * turns a nullable ushort code into a model name string, giving an empty string for null or
 * unlisted codes.
 */
#region System Library
using System.Linq;
using System.Windows.Forms;
#endregion

#region 3rd Library
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.Models.Module;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.TagInfoService.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Columns;

#endregion

#region Modules, Library
using i_Designer.ENUMS;
using i_Designer.ENUMS.PrintLog;

#endregion

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// 各模组读取线上参数后，跟新画面上各个参数资讯
        /// </summary>
        public void ModuleSettingsRefresh()
        {
            // The child whose ID matches the current online GUID is the only source of models for
            // every branch below. The null check that follows depends on Find yielding null when
            // no entry matches.
            GXSeriesBusChild _busChild = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
            if (_busChild == null)
            {
                // This return comes before the groups are hidden, so whatever the previous refresh
                // showed stays visible. EnableAllControl at the end is not reached.
                return;
            }
            //Hide all control
            lyCoupler.HideToCustomization();
            lyAnalog.HideToCustomization();
            lyDigital.HideToCustomization();
            lyCM111.HideToCustomization();
            lySubModule.HideToCustomization();
            lyHC.HideToCustomization();
            lyRT.HideToCustomization();
            lyPL.HideToCustomization();

            // In COUPLER_RTU_MODE the work splits on CurSystemStatus. MONITOR loads polled values
            // and starts timer1 for I/O modules. ONLINE loads the settings read from the device
            // together with feature-support data. Any other status restores nothing.
            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                if (CurSystemStatus == SystemStatus.MONITOR)
                {
                    // The substring tests run in order and the first hit wins, so matching is by
                    // fragment, not by exact name. For example, every name containing "GX-HC"
                    // lands in the HC group whatever suffix follows. Because the "GX-CM111" test
                    // comes before "Sub", a name holding both takes the CM111 branch, which in
                    // this monitor block restores no group.
                    if (FmMain.CurrentOnlineModuleName.Contains("GX-CL"))
                    {
                        lyCoupler.RestoreFromCustomization(gpModuleSetting);
                        // In monitor mode the coupler gets its model and polling mode set to true
                        // before its grid is filled from the model. Unlike the I/O module
                        // branches, it receives no tag list and does not start timer1.
                        ucCoupler_Plus.InitializeInfo(_busChild.CurrentCouplerModel);
                        ucCoupler_Plus.IniIsPollingMode(true);
                        ucCoupler_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GX-D"))
                    {
                        lyDigital.RestoreFromCustomization(gpModuleSetting);
                        // The tag list is the subset of bus tag info whose ModbusID equals
                        // FmMain.CurrentModbusID and whose ModuleName equals the online name
                        // exactly, unlike the Contains test that chose this branch. It is handed
                        // over before InitializeInfo and the polling-status grid load.
                        ucDigital_Plus.InitializeTagInfo(_GXSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID
                        && m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucDigital_Plus.InitializeInfo(_busChild.CurrentDigitalModel);
                        ucDigital_Plus.LoadPollingStatusToGridView();

                        timer1.Start(); //監控開始讀值
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GX-A"))
                    {
                        lyAnalog.RestoreFromCustomization(gpModuleSetting);
                        ucAnalog_Plus.InitializeTagInfo(_GXSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID
                        && m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucAnalog_Plus.InitializeInfo(_busChild.CurrentAnalogModel);
                        ucAnalog_Plus.LoadPollingStatusToGridView();

                        timer1.Start(); //監控開始讀值
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                    {
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("Sub"))
                    {
                        // MultiSelect on the sub-module grid is switched on before its group is
                        // shown. Nowhere else in this method sets it, so the ONLINE sub-module
                        // branch leaves it as it was.
                        ucSubModule_Plus.ModuleProductInfoGridView.OptionsSelection.MultiSelect = true;
                        lySubModule.RestoreFromCustomization(gpModuleSetting);
                        // A sub-module's tags are keyed by its parent's Modbus address, so the
                        // child's ParentID is followed to the parent entry. A sub-module child
                        // therefore needs a parent entry in the list. Otherwise Find yields null
                        // and reading ModbusID from it throws.
                        string CM111GUID = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID).ParentID;
                        // ModbusID is held as a string and converted with int.Parse, so both the
                        // parent and child entries must hold plain integers. For example, "3"
                        // gives 3, while an empty or non-numeric string makes int.Parse throw a
                        // FormatException.
                        int CM111ModbusID = int.Parse(_GXSeriesBusChildList.Find(m => m.ID == CM111GUID).ModbusID);
                        int SubModuleModbusID = int.Parse(_GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID).ModbusID);
                        // This filter ignores the module name and keys on the two addresses. With
                        // parent 3 and sub-module 2, only tags whose ModbusID is 3 and whose
                        // SubModuleModbusID is 2 are passed to the control.
                        ucSubModule_Plus.InitializeTagInfo(_GXSeriesBus.TagInfo.FindAll(m => m.ModbusID == CM111ModbusID
                        && m.SubModuleModbusID == SubModuleModbusID));
                        ucSubModule_Plus.InitializeInfo(_busChild.CurrentSubModuleModel);
                        ucSubModule_Plus.LoadPollingStatusToGridView();

                        timer1.Start(); //監控開始讀值
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GX-RT200") || FmMain.CurrentOnlineModuleName.Contains("GX-TC200"))
                    {
                        // Names containing either "GX-RT200" or "GX-TC200" share lyRT and
                        // ucRTD_Plus, and the ONLINE branch pairs them the same way.
                        lyRT.RestoreFromCustomization(gpModuleSetting);
                        ucRTD_Plus.InitializeTagInfo(_GXSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID
                        && m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucRTD_Plus.InitializeInfo(_busChild.CurrentRTModel);
                        ucRTD_Plus.LoadPollingStatusToGridView();

                        timer1.Start(); //監控開始讀值
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GX-HC"))
                    {
                        // The HC and PL branches follow the same order as the digital one: restore
                        // the group, pass the tag list filtered by Modbus ID and exact name, pass
                        // the model, load the polling grid, then start timer1.
                        lyHC.RestoreFromCustomization(gpModuleSetting);
                        ucHC_Plus.InitializeTagInfo(_GXSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID
                        && m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucHC_Plus.InitializeInfo(_busChild.CurrentHCModel);
                        ucHC_Plus.LoadPollingStatusToGridView();

                        timer1.Start(); //監控開始讀值
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GX-PL100"))
                    {
                        lyPL.RestoreFromCustomization(gpModuleSetting);
                        ucPL_Plus.InitializeTagInfo(_GXSeriesBus.TagInfo.FindAll(m => m.ModbusID == FmMain.CurrentModbusID
                        && m.ModuleName == FmMain.CurrentOnlineModuleName));
                        ucPL_Plus.InitializeInfo(_busChild.CurrentPLModel);
                        ucPL_Plus.LoadPollingStatusToGridView();

                        timer1.Start(); //監控開始讀值
                    }
                }
                else if (CurSystemStatus == SystemStatus.ONLINE)
                {
                    // The ONLINE view needs both the coupler and the slave settings already read.
                    // If either flag is false (for example, coupler read but slave not), the
                    // method returns after every group was hidden. The panel is then empty and
                    // EnableAllControl is skipped.
                    if (!IsReadCouplerSettings || !IsReadSlaveSettings)
                    {
                        return;
                    }

                    if (FmMain.CurrentOnlineModuleName.Contains("GX-CL"))
                    {
                        lyCoupler.RestoreFromCustomization(gpModuleSetting);
                        ucCoupler_Plus.InitializeInfo(_busChild.CurrentCouplerModel);
                        // In the ONLINE block each control also receives
                        // featureSupportResult_Model and its grid is filled from the model. No tag
                        // list is passed and timer1 is not started.
                        ucCoupler_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        // Polling mode is set to false here, the opposite of the monitor branch.
                        // It is set before LoadModelDataToGridView, so the grid is built in
                        // non-polling form.
                        ucCoupler_Plus.IniIsPollingMode(false);
                        ucCoupler_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GX-D"))
                    {
                        lyDigital.RestoreFromCustomization(gpModuleSetting);
                        ucDigital_Plus.InitializeInfo(_busChild.CurrentDigitalModel);
                        ucDigital_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucDigital_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GX-A"))
                    {
                        lyAnalog.RestoreFromCustomization(gpModuleSetting);
                        ucAnalog_Plus.InitializeInfo(_busChild.CurrentAnalogModel);
                        ucAnalog_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucAnalog_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                    {
                        lyCM111.RestoreFromCustomization(gpModuleSetting);
                        // The CM111 control receives every child whose ParentID equals the current
                        // GUID, that is, its own sub-modules, before its Modbus RTU model. A CM111
                        // with no children gets an empty list.
                        ucCM111_Plus.InitializeSubModuleList(_GXSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID));
                        ucCM111_Plus.InitializeInfo(_busChild.CurrentModbusRTUModel);
                        ucCM111_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucCM111_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("Sub"))
                    {
                        lySubModule.RestoreFromCustomization(gpModuleSetting);

                        // A sub-module shows its parent's Modbus RTU model and the full sibling
                        // list: all children sharing its ParentID, itself included. The parent
                        // entry must exist, because a null from Find would make the property
                        // access throw.
                        ucSubModule_Plus.InitializeModbusRTUInfo(_GXSeriesBusChildList.Find(x => x.ID == _busChild.ParentID).CurrentModbusRTUModel);
                        // Siblings are selected by ParentID alone, so their order is the order
                        // they hold in _GXSeriesBusChildList.
                        ucSubModule_Plus.InitializeSubModuleList(_GXSeriesBusChildList.FindAll(x => x.ParentID == _busChild.ParentID));
                        ucSubModule_Plus.InitializeInfo(_busChild.CurrentSubModuleModel);
                        ucSubModule_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucSubModule_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GX-RT200") || FmMain.CurrentOnlineModuleName.Contains("GX-TC200"))
                    {
                        lyRT.RestoreFromCustomization(gpModuleSetting);
                        ucRTD_Plus.InitializeInfo(_busChild.CurrentRTModel);
                        ucRTD_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucRTD_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GX-HC"))
                    {
                        lyHC.RestoreFromCustomization(gpModuleSetting);
                        ucHC_Plus.InitializeInfo(_busChild.CurrentHCModel);
                        ucHC_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucHC_Plus.LoadModelDataToGridView();
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GX-PL100"))
                    {
                        lyPL.RestoreFromCustomization(gpModuleSetting);
                        ucPL_Plus.InitializeInfo(_busChild.CurrentPLModel);
                        ucPL_Plus.InitializeFeatureSupportStatus(_busChild.featureSupportResult_Model);
                        ucPL_Plus.LoadModelDataToGridView();
                    }

                }
            }

            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                // EtherCAT returns early whenever the coupler settings are unread, whatever the
                // state of the slave settings. Otherwise it goes on to show the coupler group.
                if (!IsReadCouplerSettings)
                {
                    return;
                }

                // Under EtherCAT only the coupler group is ever restored, whatever module name is
                // current. Neither feature-support data nor a polling-mode setting is passed, so
                // the coupler control keeps whatever it held for those.
                lyCoupler.RestoreFromCustomization(gpModuleSetting);
                ucCoupler_Plus.InitializeInfo(_busChild.CurrentCouplerModel);
                ucCoupler_Plus.LoadModelDataToGridView();
            }

            // Every path that reaches this line enables the controls, including paths that
            // restored no group. Only the early returns above skip it.
            EnableAllControl();
        }

        /// <summary>
        /// Reload所有Child Node實做
        /// </summary>
        public void Reload()
        {
            // The empty start value matters when the online mode is neither RTU nor EtherCAT. Then
            // no load runs, the string stays empty, and the INFO line is logged.
            string strMessage = string.Empty;

            // The splash covers only the load and logging. It is closed before
            // ModuleSettingsRefresh runs, so the panel is rebuilt with the splash already gone.
            ShowSplashScreen(tempLangModel.Reloading);
            if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.COUPLER_RTU_MODE)
            {
                // The same "GX-CL" fragment test as in the refresh decides the reload type. Any
                // name containing it reloads as a coupler, and every other name in RTU mode
                // reloads as a single module.
                if (FmMain.CurrentOnlineModuleName.Contains("GX-CL"))
                {
                    strMessage = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Coupler);
                }
                else
                {
                    strMessage = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Single);
                }
            }
            else if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.ETHERCAT_MODE)
            {
                // EtherCAT always reloads with the Single type, whatever module name is current.
                strMessage = EtherCAT_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Single);
            }

            // The load methods report trouble through a non-empty string. Any returned text is
            // logged as a WARNING as it stands, while a null or empty result logs the fixed
            // PrintLogInfo_42 text at INFO level.
            if (!string.IsNullOrEmpty(strMessage))
            {
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, strMessage);
            }
            else
            {
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
            }
            CloseSplashScreen();
            // The refresh runs after every reload, whether it produced a warning or not, and
            // redraws from whatever the bus child now holds. Even so, it can still return early
            // when the child is missing or the read flags are false.
            ModuleSettingsRefresh();
        }

        /// <summary>
        /// 模组料号转换
        /// </summary>
        /// <param name="moduleSN"></param>
        /// <returns></returns>
        private string ModuleNameConvert(ushort? moduleSN)
        {
            // Starting empty means a null code and an unlisted code both return the empty string,
            // so callers cannot tell those two cases apart.
            string tempModulemodel = string.Empty;

            if (moduleSN.HasValue)
            {
                // Each case matches one exact code to one literal name, with no range or mask
                // test, so any code not listed falls through to the default case. For example,
                // moduleSN 0x5804 returns "GX-CL110", while a null moduleSN never enters the
                // switch.
                switch (moduleSN.Value)
                {
                    //COUPLER_GXCL110
                    case 0x5804:
                        tempModulemodel = "GX-CL110";
                        break;

                    //GX-CL120
                    case 0x5802:
                        tempModulemodel = "GX-CL120";
                        break;

                    //GX-CL130
                    case 0x5803:
                        tempModulemodel = "GX-CL130";
                        break;

                    //GX-CL140
                    case 0x5801:
                        tempModulemodel = "GX-CL140";
                        break;

                    //GX-CL150
                    case 0x5805:
                        tempModulemodel = "GX-CL150";
                        break;

                    //Digital
                    //GX-DI40N
                    case 0xB201:
                        tempModulemodel = "GX-DI40N";
                        break;

                    //GX-DI40P
                    case 0xB202:
                        tempModulemodel = "GX-DI40P";
                        break;

                    //GX-DI50N
                    case 0xB203:
                        tempModulemodel = "GX-DI50N";
                        break;

                    //GX-DI50P
                    case 0xB204:
                        tempModulemodel = "GX-DI50P";
                        break;

                    //GX-DI51N
                    case 0xB205:
                        tempModulemodel = "GX-DI51N";
                        break;

                    //GX-DI51P
                    case 0xB206:
                        tempModulemodel = "GX-DI51P";
                        break;

                    //GX-DQ40N
                    case 0xB301:
                        tempModulemodel = "GX-DQ40N";
                        break;

                    //GX-DQ40P
                    case 0xB302:
                        tempModulemodel = "GX-DQ40P";
                        break;

                    //GX-DQ50N
                    case 0xB303:
                        tempModulemodel = "GX-DQ50N";
                        break;

                    //GX-DQ50P
                    case 0xB304:
                        tempModulemodel = "GX-DQ50P";
                        break;

                    //GX-DQ51N
                    case 0xB305:
                        tempModulemodel = "GX-DQ51N";
                        break;

                    //GX-DQ51P
                    case 0xB306:
                        tempModulemodel = "GX-DQ51P";
                        break;

                    //Analog
                    //GX-AI21V
                    case 0xB510:
                        tempModulemodel = "GX-AI21V";
                        break;

                    //GX-AI22V
                    case 0xB511:
                        tempModulemodel = "GX-AI22V";
                        break;

                    //GX-AI31V
                    case 0xB512:
                        tempModulemodel = "GX-AI31V";
                        break;

                    //GX-AI32V
                    case 0xB513:
                        tempModulemodel = "GX-AI32V";
                        break;

                    //GX-AI21C
                    case 0xB520:
                        tempModulemodel = "GX-AI21C";
                        break;

                    //GX-AI22C
                    case 0xB521:
                        tempModulemodel = "GX-AI22C";
                        break;

                    //GX-AI31C
                    case 0xB522:
                        tempModulemodel = "GX-AI31C";
                        break;

                    //GX-AI32C
                    case 0xB523:
                        tempModulemodel = "GX-AI32C";
                        break;

                    //GX-AQ21V
                    case 0xB610:
                        tempModulemodel = "GX-AQ21V";
                        break;

                    //GX-AQ22V
                    case 0xB611:
                        tempModulemodel = "GX-AQ22V";
                        break;

                    //GX-AQ31V
                    case 0xB612:
                        tempModulemodel = "GX-AQ31V";
                        break;

                    //GX-AQ32V
                    case 0xB613:
                        tempModulemodel = "GX-AQ32V";
                        break;

                    //GX-AQ21C
                    case 0xB620:
                        tempModulemodel = "GX-AQ21C";
                        break;

                    //GX-AQ22C
                    case 0xB621:
                        tempModulemodel = "GX-AQ22C";
                        break;

                    //GX-AQ31C
                    case 0xB622:
                        tempModulemodel = "GX-AQ31C";
                        break;

                    //GX-AQ32C
                    case 0xB623:
                        tempModulemodel = "GX-AQ32C";
                        break;

                    //GX-RTD
                    //GX-RT200
                    case 0xB801:
                        tempModulemodel = "GX-RT200";
                        break;

                    //GX-TC200
                    case 0xB802:
                        tempModulemodel = "GX-TC200";
                        break;

                    //GX-PL100
                    case 0xB401:
                        tempModulemodel = "GX-PL100";
                        break;

                    //GX-HC100
                    case 0xB901:
                        tempModulemodel = "GX-HC100";
                        break;

                    case 0xB902:
                        tempModulemodel = "GX-HC110";
                        break;

                    //GX-CM111
                    case 0xB701:
                        tempModulemodel = "GX-CM111";
                        break;

                    //Fiber
                    //GX-CL110-S
                    case 0x5814:
                        tempModulemodel = "GX-CL110-S";
                        break;

                    //GX-CL120-S
                    case 0x5812:
                        tempModulemodel = "GX-CL120-S";
                        break;

                    //GX-CL130-S
                    case 0x5813:
                        tempModulemodel = "GX-CL130-S";
                        break;

                    //GX-CL140-S
                    case 0x5811:
                        tempModulemodel = "GX-CL140-S";
                        break;

                    //GX-CL150-S
                    case 0x5815:
                        tempModulemodel = "GX-CL150-S";
                        break;

                    //Digital
                    //GX-DI40N-S
                    case 0xB211:
                        tempModulemodel = "GX-DI40N-S";
                        break;

                    //GX-DI40P-S
                    case 0xB212:
                        tempModulemodel = "GX-DI40P-S";
                        break;

                    //GX-DI50N-S
                    case 0xB213:
                        tempModulemodel = "GX-DI50N-S";
                        break;

                    //GX-DI50P-S
                    case 0xB214:
                        tempModulemodel = "GX-DI50P-S";
                        break;

                    //GX-DI51N-S
                    case 0xB215:
                        tempModulemodel = "GX-DI51N-S";
                        break;

                    //GX-DI51P-S
                    case 0xB216:
                        tempModulemodel = "GX-DI51P-S";
                        break;

                    //GX-DQ40N-S
                    case 0xB311:
                        tempModulemodel = "GX-DQ40N-S";
                        break;

                    //GX-DQ40P-S
                    case 0xB312:
                        tempModulemodel = "GX-DQ40P-S";
                        break;

                    //GX-DQ50N-S
                    case 0xB313:
                        tempModulemodel = "GX-DQ50N-S";
                        break;

                    //GX-DQ50P-S
                    case 0xB314:
                        tempModulemodel = "GX-DQ50P-S";
                        break;

                    //GX-DQ51N-S
                    case 0xB315:
                        tempModulemodel = "GX-DQ51N-S";
                        break;

                    //GX-DQ51P-S
                    case 0xB316:
                        tempModulemodel = "GX-DQ51P-S";
                        break;

                    //Analog
                    //GX-AI21V-S
                    case 0xB530:
                        tempModulemodel = "GX-AI21V-S";
                        break;

                    //GX-AI22V-S
                    case 0xB531:
                        tempModulemodel = "GX-AI22V-S";
                        break;

                    //GX-AI31V-S
                    case 0xB532:
                        tempModulemodel = "GX-AI31V-S";
                        break;

                    //GX-AI32V-S
                    case 0xB533:
                        tempModulemodel = "GX-AI32V-S";
                        break;

                    //GX-AI21C-S
                    case 0xB540:
                        tempModulemodel = "GX-AI21C-S";
                        break;

                    //GX-AI22C-S
                    case 0xB541:
                        tempModulemodel = "GX-AI22C-S";
                        break;

                    //GX-AI31C-S
                    case 0xB542:
                        tempModulemodel = "GX-AI31C-S";
                        break;

                    //GX-AI32C-S
                    case 0xB543:
                        tempModulemodel = "GX-AI32C-S";
                        break;

                    //GX-AQ21V-S
                    case 0xB630:
                        tempModulemodel = "GX-AQ21V-S";
                        break;

                    //GX-AQ22V-S
                    case 0xB631:
                        tempModulemodel = "GX-AQ22V-S";
                        break;

                    //GX-AQ31V-S
                    case 0xB632:
                        tempModulemodel = "GX-AQ31V-S";
                        break;

                    //GX-AQ32V-S
                    case 0xB633:
                        tempModulemodel = "GX-AQ32V-S";
                        break;

                    //GX-AQ21C-S
                    case 0xB640:
                        tempModulemodel = "GX-AQ21C-S";
                        break;

                    //GX-AQ22C-S
                    case 0xB641:
                        tempModulemodel = "GX-AQ22C-S";
                        break;

                    //GX-AQ31C-S
                    case 0xB642:
                        tempModulemodel = "GX-AQ31C-S";
                        break;

                    //GX-AQ32C-S
                    case 0xB643:
                        tempModulemodel = "GX-AQ32C-S";
                        break;

                    //GX-RTD
                    //GX-RT200-S
                    case 0xB811:
                        tempModulemodel = "GX-RT200-S";
                        break;

                    //GX-TC200-S
                    case 0xB812:
                        tempModulemodel = "GX-TC200-S";
                        break;

                    //GX-PL100-S
                    case 0xB411:
                        tempModulemodel = "GX-PL100-S";
                        break;

                    //GX-HC100-S
                    case 0xB911:
                        tempModulemodel = "GX-HC100-S";
                        break;

                    //GX-HC110-S
                    case 0xB912:
                        tempModulemodel = "GX-HC110-S";
                        break;

                    //GX-CM111-S
                    case 0xB711:
                        tempModulemodel = "GX-CM111-S";
                        break;

                    // Unknown codes produce an empty string rather than an exception. A caller
                    // that needs to reject them has to test for string.Empty.
                    default:
                        tempModulemodel = string.Empty;
                        break;
                }
            }
            else
            {
                tempModulemodel = string.Empty;
            }

            // The method has a single exit point, and every path to it has assigned
            // tempModulemodel either a listed name or the empty string.
            return tempModulemodel;
        }
    }
}
