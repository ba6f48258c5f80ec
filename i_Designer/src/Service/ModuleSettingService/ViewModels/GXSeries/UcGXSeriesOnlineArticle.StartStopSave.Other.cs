/*
 * Handles the command buttons of the GX-series online settings view. It reads EtherCAT slave
 * identity into each bus child, opens the sub-module manager and the online debugger, runs
 * auto-pairing, switches the device between BOOTUP and START_UP, and saves settings. Addressing
 * and save share one pattern: set m_CurrentProcessTag ("Pair" or "Save"), reset the progress bar,
 * call DisableAllControl, then start the shared m_BackgroundWorker. RTU_AutoPairProcess is a
 * worker body that reports progress and puts a TryCatchResult_Model in e.Result, and
 * EnableAllControl restores buttons by online mode, system status and module or coupler name. The
 * IsReadSlaveSettings and IsReadCouplerSettings flags are shared state, which SystemStop reads to
 * reload only what is missing.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Xml.Serialization;

using DevExpress.XtraDiagram;
using Newtonsoft.Json;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using System.Diagnostics;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;

using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.Models.Modules;

using i_Designer.ENUMS;
using i_Designer.ENUMS.PrintLog;
using i_Designer.ENUMS.WindowSetting;
using i_Designer.ENUMS.LanguageSwitch;

using i_Designer.Resource.Language;

using i_Designer.Service.ModuleSettingService.Models;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.FirmwareStudioService.ViewModels;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.FileManagerService;
using i_Designer.Service.ParsingService.ViewModels;
using i_Designer.Service.DataListService.ViewModels;
using i_Designer.Service.RobotService.ViewModels;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.OtherService.ViewModels;
using i_Designer.Service.OnlineBusService.ViewModels;
using i_Designer.Service.FirmwareUpdateService.ViewModels;
using i_Designer.Service.OnlineBusService.Models;
using i_Designer.Service.TestService.ViewModels;
using i_Designer.Service.TagInfoService.ViewModels;

using i_Designer.ViewModels.OnlineDebugger;
using StyleFormat = i_Designer.Service.OtherService.Models.Style.Format_Model;
using Sect = i_Designer.DefineCommand.sect;
using CommandData = i_Designer.DefineCommand.commandData;

using WindiwsSetting_Model = i_Designer.Service.MiscellaneousTaskService.Models.WindowSettings_Model;
using WindiwsSetting_Info = i_Designer.Service.MiscellaneousTaskService.ViewModels.WindowSettings_Info;

using Warning = i_Designer.Query.Warning;
using Log = i_Designer.HandleModuleLog.Log;
using System.Reflection;
using i_Designer.Service.MasterAddParser;
using SOEM = i_Designer.Service.SOEMHelper.SOEM;
using System.Threading;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : XtraUserControl
    {
        #region Delegate Function

        /// <summary>
        /// Reads each slave's identity from the EtherCAT master through SOEM and stores it as the
        /// child's CurrentCouplerModel. It returns an empty string when nothing is flagged, a
        /// message naming the ModbusIDs recorded in tempWarningContent, or PrintLogInfo_5 if
        /// anything throws. Reload types other than All and Single skip the slave loop but still
        /// set both read flags.
        /// </summary>
        public string EtherCAT_ModuleSettingsLoad(ENUM_RelodType _RelodType)
        {
            // Starts as the full list; for Single, FindAll builds a new list, so the field itself
            // is never narrowed, though the child objects in it are shared.
            List<GXSeriesBusChild> CurrentGXSeriesBusChild = _GXSeriesBusChildList;

            string PrintLogInfo = this.m_LocalMessage_Model.MessageInfo_106;
            string tempWarningContent = string.Empty;

            try
            {
                #region Slave Settings
                if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Single)
                {
                    IsReadSlaveSettings = true;

                    // Single keeps only the child whose ID equals the module currently selected
                    // online.
                    if (_RelodType == ENUM_RelodType.Single)
                        CurrentGXSeriesBusChild = CurrentGXSeriesBusChild.FindAll(m => m.ID == FmMain.CurrentOnlineGUID);

                    foreach (GXSeriesBusChild _GXSeriesBusChild in CurrentGXSeriesBusChild)
                    {
                        int tempResultCode = 1;

                        // Each query uses the child's ModbusID parsed as an int for the slave
                        // index on EtherCAThandle. A non-numeric ModbusID makes int.Parse throw,
                        // which lands in the catch and clears both read flags.
                        string tempSalveSettingName = Marshal.PtrToStringAnsi(SOEM.soem_slave_name(EtherCAThandle, int.Parse(_GXSeriesBusChild.ModbusID)));
                        uint tempSlaveVendorID = SOEM.soem_slave_vendor_Id(EtherCAThandle, int.Parse(_GXSeriesBusChild.ModbusID));
                        uint tempSalveProductCode = SOEM.soem_get_slave_product_code(EtherCAThandle, int.Parse(_GXSeriesBusChild.ModbusID));
                        uint tempSalveRevision = SOEM.soem_get_slave_revision(EtherCAThandle, int.Parse(_GXSeriesBusChild.ModbusID));
                        // The serial is later written as eight uppercase hex digits, e.g. 0x1A2B
                        // becomes "00001A2B". The uint-to-int casts in the model wrap values above
                        // int.MaxValue to negatives in the default unchecked context.
                        uint tempSalveSerialNumber = SOEM.soem_get_slave_serial(EtherCAThandle, int.Parse(_GXSeriesBusChild.ModbusID));
                        ushort tempSalveAliasAddress = SOEM.soem_get_slave_alias_address(EtherCAThandle, int.Parse(_GXSeriesBusChild.ModbusID));
                        ushort tempSalveStationAddress = SOEM.soem_get_slave_station_address(EtherCAThandle, int.Parse(_GXSeriesBusChild.ModbusID));

                        //Coupler資訊
                        Coupler_Model tempCoupler_Model = new Coupler_Model() {
                            SlotID = _GXSeriesBusChild.ModbusID,
                            ModuleName = tempSalveSettingName,
                            VendorID = (int)tempSlaveVendorID,
                            ProductCode = (int)tempSalveProductCode,
                            Revision = (int)tempSalveRevision,
                            SerialNumber = tempSalveSerialNumber.ToString("X8"),
                            AliasAddress = tempSalveAliasAddress,
                            EtherCATAddress = tempSalveStationAddress
                        };

                        // Assigning here updates the same child object held in
                        // _GXSeriesBusChildList, even when the loop ran over the filtered copy.
                        _GXSeriesBusChild.CurrentCouplerModel = tempCoupler_Model;

                        if (tempResultCode == 0)
                            tempWarningContent = tempWarningContent + _GXSeriesBusChild.ModbusID + ", ";
                    }
                }
                #endregion

                // Both flags are set on every path that reaches here, including reload types that
                // read nothing above.
                IsReadCouplerSettings = true;
                IsReadSlaveSettings = true;

                if (tempWarningContent != string.Empty)
                {
                    // Strips the trailing separator, e.g. "3, 5, " becomes "3, 5", before the ID
                    // list is wrapped in the two message parts.
                    tempWarningContent = tempWarningContent.Remove(tempWarningContent.Length - 2, 2);
                    return PrintLogInfo + tempWarningContent + this.m_LocalMessage_Model.MessageInfo_43;
                }

                return string.Empty;
            }
            catch (Exception)
            {
                // Clearing both flags makes a later SystemStop run a full reload.
                IsReadCouplerSettings = false;
                IsReadSlaveSettings = false;
                return this.m_LocalLog_Model.PrintLogInfo_5;
            }
        }

        /// <summary>
        /// 模組設置-子模組管理
        /// </summary>
        public void SubModuleManager()
        {
            // The dialog is given the current module GUID, the shared child list and the language
            // before it is shown modally.
            FmSubModuleManager tFmSubModuleManager = new FmSubModuleManager();
            String ModuleUid = FmMain.CurrentOnlineGUID;

            tFmSubModuleManager.IniGUID(ModuleUid);
            tFmSubModuleManager.IniModuleList(_GXSeriesBusChildList);
            tFmSubModuleManager.IniLanguage(m_CurrentLanguage);

            if (tFmSubModuleManager.ShowDialog() == DialogResult.OK)
            {
                // On OK the view rebinds to the list held by the first online bus in FmMain, so
                // edits made in the dialog show up in the tree.
                _GXSeriesBusChildList = FmMain.m_GXSeriesOnlineBus[0].GXSeriesBusChildList;
                moduleTreeList.DataSource = _GXSeriesBusChildList;
                moduleTreeList.RefreshDataSource();
                moduleTreeList.ExpandAll();
                // Refocuses the module that was current when the dialog opened; this assumes it is
                // still in the refreshed list, because a missing entry leaves ChooseNode null.
                GXSeriesBusChild ChooseNode = _GXSeriesBusChildList.Find(m => m.ID == ModuleUid);
                moduleTreeList.FocusedNode = moduleTreeList.FindNodeByFieldValue("ID", ChooseNode.ID);
            }
        }

        /// <summary>
        /// Opens the online debugger for this control. Unsaved changes must first be resolved: Yes
        /// reloads every setting through RTU_ModuleSettingsLoad, and No abandons the debugger.
        /// </summary>
        public void OnlineCheck()
        {
            string tempSaveMessage = CheckSettingsIsChanged();
            if (!string.IsNullOrEmpty(tempSaveMessage))
            {
                if (ShowMessageBox(tempSaveMessage + this.m_LocalMessage_Model.MessageInfo_126, this.m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ShowSplashScreen(tempLangModel.Reloading);

                    RTU_ModuleSettingsLoad(ENUM_RelodType.All);

                    CloseSplashScreen();
                }
                else
                    return;
            }

            // Tag info is rebuilt from the current child list just before the debugger opens, so
            // it matches any reload done above.
            _GXSeriesBus.TagInfo = Tag_Info.TagInfoGet(_GXSeriesBusChildList, m_CurrentLanguage);

            FmOnlineDebug _FmOnlineDebug = new FmOnlineDebug();
            _FmOnlineDebug.IniLanguage(m_CurrentLanguage);
            _FmOnlineDebug.IniFeature(Feature_ENUM.GXSeriesOnlineSetting);
            // Passes this control so the debugger can work with it while the modal dialog is open.
            _FmOnlineDebug.IniucGXSeriesOnlineArticlePlus(this);
            _FmOnlineDebug.ShowDialog();
        }

        /// <summary>
        /// Starts auto-pairing in the background. State is reset first: the module list is cleared,
        /// IsModuleNull is set and the slave settings are marked unread, so they must be read again
        /// afterwards. RunWorkerAsync throws InvalidOperationException if the worker is still busy;
        /// DisableAllControl keeps the buttons from starting a second run.
        /// </summary>
        public void Addressing()
        {
            m_CurrentProcessTag = "Pair";

            IsModuleNull = true;
            IsReadSlaveSettings = false;

            DeleteModuleList();

            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;
            
            DisableAllControl();

            PrintLog(LogLevel.INFO, this.m_LocalLog_Model.PrintLogInfo_31);
            m_BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Worker-thread body for pairing, so it touches only the worker and plain fields, not
        /// controls. It leaves a TryCatchResult_Model in e.Result; ErrorCode is 0 on success, 4192
        /// if Pair fails, 864 if ReadLightPairPlus fails and 245 on an exception.
        /// </summary>
        private void RTU_AutoPairProcess(DoWorkEventArgs e)
        {
            ProgressPercentage = 0;

            int tResultCode = 0;
            string tResultMessage = String.Empty;

            //自動配對
            try
            {
                if (!m_General.Pair(1, 0))
                {
                    tResultCode = 4192;
                }
                else
                {
                    // Reports 5, 10 and so on up to 50 over about 3 seconds (10 steps of 300 ms),
                    // because += runs before ReportProgress receives the value.
                    for (int i = 0; i < 10; i++)
                    {
                        m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
                        Thread.Sleep(300);
                    }

                    if (!m_General.ReadLightPairPlus(0))
                    {
                        tResultCode = 864;
                    }
                    else
                    {
                        // From 50 this adds nine steps of 5 at 100 ms each and stops at 95. The
                        // clamp keeps a start value that is not a multiple of 5 from passing 95.
                        while (ProgressPercentage < 95)
                        {
                            ProgressPercentage += 5;

                            if (ProgressPercentage > 95)
                                ProgressPercentage = 95;

                            m_BackgroundWorker.ReportProgress(ProgressPercentage);
                            Thread.Sleep(100);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                tResultCode = 245;
                // Keeps the exception text and stack trace so the result can carry the failure
                // reason.
                tResultMessage = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }

            // Success is true only when no branch set an error code; ErrorReason stays empty
            // unless an exception was caught.
            e.Result = new TryCatchResult_Model()
            {
                Feature = "RTU_AutoPairProcess",
                Success = tResultCode == 0 ? true : false,
                ErrorCode = tResultCode,
                ErrorReason = tResultMessage ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName                
            };
        }

        /// <summary>
        /// Locks the whole view while a background operation runs: ribbon, tree, plan diagram,
        /// settings group and every command button.
        /// </summary>
        private void DisableAllControl()
        {
            m_RibbonControl.Enabled = false;
            moduleTreeList.Enabled = false;
            dc_ModulePlan.Enabled = false;
            gpModuleSetting.Enabled = false;

            m_BtnCommMode.Enabled = false;
            m_BtnCommInfo.Enabled = false;

            m_BtnConnect.Enabled = false;
            m_BtnDisConnect.Enabled = false;

            m_BtnSystemON.Enabled = false;
            m_BtnSystemOFF.Enabled = false;
            m_BtnAddressing.Enabled = false;

            m_BtnUpload.Enabled = false;
            m_BtnUploadAll.Enabled = false;
            m_BtnReload.Enabled = false;

            m_BtnOnlineIO.Enabled = false;
            m_BtnFactory_Reset.Enabled = false;
            m_BtnFirmwareDetect.Enabled = false;
            m_BtnFirmwareUpdate.Enabled = false;
            m_BtnSubModuleManager.Enabled = false;
            m_BtnMonitor.Enabled = false;
            m_BtnTagInfo.Enabled = false;
            m_BtnConfigurationFileDownload.Enabled = false;

            m_BtnModuleSettingImport.Enabled = false;
            m_BtnModuleSettingExport.Enabled = false;
            m_BtnAllModuleSettingImport.Enabled = false;
            m_BtnAllModuleSettingExport.Enabled = false;
        }

        /// <summary>
        /// Re-enables the containers in every case. Buttons are set only for RTU and EtherCAT
        /// modes; in any other mode, or in RTU mode with a status other than BOOTUP or START_UP,
        /// they keep their current state.
        /// </summary>
        private void EnableAllControl()
        {
            m_RibbonControl.Enabled = true;
            moduleTreeList.Enabled = true;
            dc_ModulePlan.Enabled = true;
            gpModuleSetting.Enabled = true;

            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                // In BOOTUP the device can be configured: system ON, addressing, uploads and
                // import/export are offered, while connect and system OFF are not.
                if (CurSystemStatus == SystemStatus.BOOTUP)
                {
                    m_BtnCommMode.Enabled = false;
                    m_BtnCommInfo.Enabled = false;
                    m_BtnConnect.Enabled = false;
                    m_BtnDisConnect.Enabled = true;

                    m_BtnSystemON.Enabled = true;
                    m_BtnSystemOFF.Enabled = false;
                    m_BtnAddressing.Enabled = true;

                    m_BtnUploadAll.Enabled = true;
                    // Modules whose name contains "Sub" lose the per-module upload, reload,
                    // factory reset, firmware update and single import/export buttons; upload-all
                    // stays enabled.
                    if (FmMain.CurrentOnlineModuleName.Contains("Sub"))
                    {
                        m_BtnUpload.Enabled = false;
                        m_BtnReload.Enabled = false;
                        m_BtnFactory_Reset.Enabled = false;
                        m_BtnFirmwareUpdate.Enabled = false;
                        m_BtnModuleSettingImport.Enabled = false;
                        m_BtnModuleSettingExport.Enabled = false;
                    
                    }
                    else
                    {
                        m_BtnUpload.Enabled = true;
                        m_BtnReload.Enabled = true;
                        m_BtnFactory_Reset.Enabled = true;
                        m_BtnFirmwareUpdate.Enabled = true;
                        m_BtnModuleSettingImport.Enabled = true;
                        m_BtnModuleSettingExport.Enabled = true;
                    }

                    m_BtnOnlineIO.Enabled = true;
                    m_BtnFirmwareDetect.Enabled = true;

                    //BTNSUB模組管理
                    if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                    {
                        m_BtnSubModuleManager.Enabled = true;
                    }
                    else
                    {
                        m_BtnSubModuleManager.Enabled = false;
                    }

                    // A GX-CL140 coupler gets Tag Info instead of Monitor and configuration
                    // download; the same choice is repeated for START_UP.
                    if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL140"))
                    {
                        m_BtnTagInfo.Enabled = true;
                        m_BtnMonitor.Enabled = false;
                        m_BtnConfigurationFileDownload.Enabled = false;
                    }
                    else
                    {
                        m_BtnTagInfo.Enabled = false;
                        m_BtnMonitor.Enabled = true;
                        m_BtnConfigurationFileDownload.Enabled = true;
                    }

                    m_BtnAllModuleSettingImport.Enabled = true;
                    m_BtnAllModuleSettingExport.Enabled = true;
                }
                else if (CurSystemStatus == SystemStatus.START_UP)
                {
                    // In START_UP the device is running, so only disconnect, system OFF and the
                    // coupler-dependent Tag Info or Monitor buttons are offered.
                    m_BtnCommMode.Enabled = false;
                    m_BtnCommInfo.Enabled = false;
                    m_BtnConnect.Enabled = false;
                    m_BtnDisConnect.Enabled = true;

                    m_BtnSystemON.Enabled = false;
                    m_BtnSystemOFF.Enabled = true;
                    m_BtnAddressing.Enabled = false;

                    m_BtnUpload.Enabled = false;
                    m_BtnUploadAll.Enabled = false;
                    m_BtnReload.Enabled = false;

                    m_BtnOnlineIO.Enabled = false;
                    m_BtnFactory_Reset.Enabled = false;
                    m_BtnFirmwareDetect.Enabled = false;
                    m_BtnFirmwareUpdate.Enabled = false;
                    m_BtnSubModuleManager.Enabled = false;

                    if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL140"))
                    {
                        m_BtnTagInfo.Enabled = true;
                        m_BtnMonitor.Enabled = false;
                        m_BtnConfigurationFileDownload.Enabled = false;
                    }
                    else
                    {
                        m_BtnTagInfo.Enabled = false;
                        m_BtnMonitor.Enabled = true;
                        m_BtnConfigurationFileDownload.Enabled = true;
                    }

                    m_BtnModuleSettingImport.Enabled = false;
                    m_BtnModuleSettingExport.Enabled = false;

                    m_BtnAllModuleSettingImport.Enabled = false;
                    m_BtnAllModuleSettingExport.Enabled = false;
                }

                //Module Name
                ModuleNameChange();
            }
            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                // EtherCAT mode sets the title directly and touches only the connection, upload
                // and reload buttons. Every other button keeps its state, so after
                // DisableAllControl it stays disabled.
                gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle + " - " + FmMain.CurrentOnlineModuleName;

                m_BtnCommMode.Enabled = false;
                m_BtnCommInfo.Enabled = false;
                m_BtnConnect.Enabled = false;
                m_BtnDisConnect.Enabled = true;

                m_BtnUpload.Enabled = true;
                m_BtnUploadAll.Enabled = true;
                m_BtnReload.Enabled = true;
            }
        }

        /// <summary>
        /// Builds the settings group title from the current module name. While running, any module
        /// whose name does not contain "GX-CL" is shown under the register title, e.g. a "GX-D"
        /// module gives ModuleRegisterTitle + " - " + its name. An empty name shows the title
        /// alone.
        /// </summary>
        private void ModuleNameChange()
        {
            string tempStr = string.Empty;

            string tempTitle = tempLangModel.ModuleSettingsTitle;

            if (CurSystemStatus == SystemStatus.START_UP)
            {
                if (string.IsNullOrEmpty(FmMain.CurrentOnlineModuleName) || FmMain.CurrentOnlineModuleName.Contains("GX-CL") == false)
                    tempTitle = tempLangModel.ModuleRegisterTitle;
            }

            gpModuleSetting.Text = string.IsNullOrEmpty(FmMain.CurrentOnlineModuleName) ? tempTitle : tempTitle + " - " + FmMain.CurrentOnlineModuleName + tempStr;
        }

        /// <summary>
        /// Puts the device into START_UP in a fixed order: resolve unsaved changes, confirm any
        /// TotalByteCheck warning, rebuild tag info, then send the status. Declining either prompt
        /// returns before anything is sent to the device.
        /// </summary>
        public void SystemStart()
        {
            string tempSaveMessage = CheckSettingsIsChanged();
            if (!string.IsNullOrEmpty(tempSaveMessage))
            {
                if (ShowMessageBox(tempSaveMessage + this.m_LocalMessage_Model.MessageInfo_126, this.m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ShowSplashScreen(tempLangModel.Reloading);

                    RTU_ModuleSettingsLoad(ENUM_RelodType.All);

                    CloseSplashScreen();
                }
                else
                    return;
            }

            string tempConfirmMessage = string.Empty;

            tempConfirmMessage = TotalByteCheck();

            if (!string.IsNullOrEmpty(tempConfirmMessage))
            {
                tempConfirmMessage = tempConfirmMessage + this.m_LocalMessage_Model.MessageInfo_89;
                if (ShowMessageBox(tempConfirmMessage, this.m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    return;
            }

            _GXSeriesBus.TagInfo = Tag_Info.TagInfoGet(_GXSeriesBusChildList, m_CurrentLanguage);
            
            // If the device rejects the status, the error is logged and CurSystemStatus stays
            // unchanged, so the buttons still reflect the old state.
            if (!m_General.SetSystemStatus(SystemStatus.START_UP, 0))
            {
                PrintLog(LogLevel.ERROR, this.m_LocalLog_Model.PrintLogInfo_9);
                return;
            }

            // The local status changes only after the device accepted it, and
            // ModuleSettingsRefresh then redraws the view for START_UP.
            CurSystemStatus = SystemStatus.START_UP;
            ModuleSettingsRefresh();

            PrintLog(LogLevel.INFO, this.m_LocalLog_Model.PrintLogInfo_6);
        }

        /// <summary>
        /// Returns the device to BOOTUP and stops timer1. It then reloads only the settings not yet
        /// read before refreshing the view; a rejected status is logged and nothing else changes.
        /// </summary>
        public void SystemStop()
        {
            if (!m_General.SetSystemStatus(SystemStatus.BOOTUP, 0))
            {
                PrintLog(LogLevel.ERROR, this.m_LocalLog_Model.PrintLogInfo_11);
                return;
            }

            CurSystemStatus = SystemStatus.BOOTUP;
            timer1.Stop();

            // The three branches cover every case where at least one flag is false: coupler
            // missing only loads Coupler, slave missing only loads Slave, both missing loads All.
            if (!IsReadSlaveSettings || !IsReadCouplerSettings)
            {
                ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                string tempStr = string.Empty;

                if (!IsReadCouplerSettings && IsReadSlaveSettings)
                    tempStr = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                else if (IsReadCouplerSettings && !IsReadSlaveSettings)
                    tempStr = RTU_ModuleSettingsLoad(ENUM_RelodType.Slave);
                else if (!IsReadCouplerSettings && !IsReadSlaveSettings)
                    tempStr = RTU_ModuleSettingsLoad(ENUM_RelodType.All);

                // A non-empty result from the load is logged as a warning; otherwise the success
                // message is logged.
                if (!string.IsNullOrEmpty(tempStr)) PrintLog(LogLevel.WARNING, tempStr);
                else PrintLog(LogLevel.INFO, this.m_LocalLog_Model.PrintLogInfo_3);

                CloseSplashScreen();
            }

            ModuleSettingsRefresh();

            PrintLog(LogLevel.INFO, this.m_LocalLog_Model.PrintLogInfo_7);
        }

        /// <summary>
        /// Validates, then dispatches the save by online mode. A GX-CM111 module is checked first:
        /// its three port flags, then its subfunction flag, and the first failure shows a message
        /// and stops. In other modes nothing is saved, and a failure from either save routine is
        /// logged as PrintLogInfo_30.
        /// </summary>
        public void Save()
        {
            //SubFun
            if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
            {
                // Assumes the current module is in the list; Find returns null otherwise.
                GXSeriesBusChild _GXSeriesBusChild = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);

                for (int i = 0; i < 3; i++)
                {
                    if (!_GXSeriesBusChild.CurrentModbusRTUModel.IsPortSettingsCorrect[i])
                    {
                        ShowMessageBox(this.m_LocalMessage_Model.MessageInfo_60, this.m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                }

                if (!_GXSeriesBusChild.CurrentModbusRTUModel.IsSubFSettingsCorrect)
				{
                    //Subfunction參數有誤
                    ShowMessageBox(this.m_LocalMessage_Model.MessageInfo_75, this.m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
				}

            }

            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                if (!RTU_Mode_Save())
                {
                    PrintLog(LogLevel.ERROR, this.m_LocalLog_Model.PrintLogInfo_30);
                    return;
                }
            }
            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                if (!EtherCAT_Mode_Save())
                {
                    PrintLog(LogLevel.ERROR, this.m_LocalLog_Model.PrintLogInfo_30);
                    return;
                }
            }
        }

        /// <summary>
        /// Checks the current module's settings, then starts the background save. The first name
        /// branch that matches decides which checks run, using substring tests, so the order of the
        /// branches matters. It returns true only when the worker was started, not when the write
        /// finished; a null settings model returns false without a message.
        /// </summary>
        private bool RTU_Mode_Save()
        {
            GXSeriesBusChild _GXSeriesBusChild = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);

            if (_GXSeriesBusChild.Name.Contains("GX-CL"))
            {
                if (_GXSeriesBusChild.CurrentCouplerModel == null)
                    return false;

                string tempString1 = _GXSeriesBusChild.CurrentCouplerModel.EthernetIP;
                string tempString2 = _GXSeriesBusChild.CurrentCouplerModel.EthernetMask;
                string tempString3 = _GXSeriesBusChild.CurrentCouplerModel.EthernetGateway;

                // GX-CL120 couplers skip the IP, mask and gateway validation that other GX-CL
                // couplers must pass.
                if (!_GXSeriesBusChild.Name.Contains("GX-CL120"))
                {
                    if (!ValidateEthernetSettings(tempString1, tempString2, tempString3))
                        return false;
                }
            }
            else if (_GXSeriesBusChild.Name.Contains("GX-D"))
            {
                if (_GXSeriesBusChild.CurrentDigitalModel == null)
                    return false;
            }
            else if (_GXSeriesBusChild.Name.Contains("GX-A"))
            {
                if (_GXSeriesBusChild.CurrentAnalogModel == null)
                    return false;

                // Names containing "21" or "22" check 4 channels and all others check 8. For
                // example, a name with "21" checks indices 0 to 3.
                int tAIndex = _GXSeriesBusChild.Name.Contains("21") || _GXSeriesBusChild.Name.Contains("22") ? 4 : 8;

                for (int i = 0; i < tAIndex; i++)
                {
                    int? tempUpperLimit = _GXSeriesBusChild.CurrentAnalogModel.UpperLimit[i];
                    int? tempLowerLimit = _GXSeriesBusChild.CurrentAnalogModel.LowerLimit[i];

                    // Both limits are nullable, so if either is null the comparison is false and
                    // that channel passes.
                    if (tempUpperLimit < tempLowerLimit)
                    {
                        // The message shows the channel number counting from 1, e.g. index 2 is
                        // reported as channel 3.
                        ShowMessageBox(this.m_LocalMessage_Model.MessageInfo_7 + (i + 1).ToString() + this.m_LocalMessage_Model.MessageInfo_8, this.m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
            }
            else if (_GXSeriesBusChild.Name.Contains("GX-CM111"))
            {
                //** If port number is not equal to 3, stop the process
                if (_GXSeriesBusChildList.FindAll(x => x.ID == FmMain.CurrentOnlineGUID)[0].CurrentModbusRTUModel.ModbusRTUPortConfigList.Count != 3)
                {
                    // Without exactly three port configurations the save stops with no message.
                    // The lookup above takes element [0], so it assumes the current module exists.
                    return false;
                }

                //** Check whether the subfunction module is valid
                if (_GXSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID).Count > 0)
                {
                    // Walks every child whose ParentID is the current module; the same filter is
                    // run again on each pass and for each indexed access.
                    for (int i = 0; i < _GXSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID).Count; i++)
                    {
                        //** If the subfunction module type is invalid, stop the process
                        SubModule_Model ModuleInfo = _GXSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID)[i].CurrentSubModuleModel;
                        // A null rules entry means the sub-module's type, function code and
                        // current feature have no matching rule, and the save stops without a
                        // message.
                        var tempSize_Info = SubModuleRules_Info.GetSubModuleRulesInfo(ModuleInfo.SubModuleType, ModuleInfo.SubModuleFunctionCode, FmMain.CurrentFeature);
                        if (tempSize_Info == null)
                        {
                            return false;
                        }
                    }
                }
            }
            else if (_GXSeriesBusChild.Name.Contains("GX-RT200") || _GXSeriesBusChild.Name.Contains("GX-TC200"))
            { 
                if(_GXSeriesBusChild.CurrentRTModel == null)
                {
                    return false;
                }
            }
            else if (_GXSeriesBusChild.Name.Contains("GX-PL100"))
            {
                if (_GXSeriesBusChild.CurrentPLModel == null)
                {
                    return false;
                }
            }
            else if (_GXSeriesBusChild.Name.Contains("GX-HC"))
            {
                if (_GXSeriesBusChild.CurrentHCModel == null)
                {
                    return false;
                }
            }

            // After validation this follows the same worker pattern as Addressing, with the tag
            // set to "Save" before the worker starts.
            m_CurrentProcessTag = "Save";

            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;

            DisableAllControl();
            m_BackgroundWorker.RunWorkerAsync();

            return true;
        }

        #endregion
    }
}
