/*
 * Runs the long device operations of the online configuration view on one BackgroundWorker, and
 * picks the work by the string tag m_CurrentProcessTag: a firmware update in two stages,
 * auto-pairing, saving or importing settings, and a reset. DoWork sends each tag to a process
 * method for the current online mode. RunWorkerCompleted then reads the TryCatchResult_Model
 * result on the UI thread and reloads settings and views. It can chain a further run by rewriting
 * the tag and restarting the same worker, such as firmware stage one into stage two, or a failure
 * into Reset. A timer polls the selected module's status registers and fills the matching panel,
 * with flags that stop ticks from overlapping. Factory_Reset asks for confirmation, resets the
 * current module and reloads its settings. Callers must set m_CurrentProcessTag before
 * RunWorkerAsync, because both handlers branch on it.
 */
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Fentavex.idesigner.FENTAVEXLib;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using DevExpress.XtraBars;
using Fentavex.idesigner.Models;
using System.Management;
using Newtonsoft.Json;
using HslCommunication;
using Newtonsoft.Json.Linq;
using i_Designer.ENUMS;
using DevExpress.XtraLayout.Utils;


namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        #region BackgroundWorker

        /// <summary>
        /// Runs on the worker thread and only routes the work. It chooses a process method by
        /// m_CurrentProcessTag and, for most tags, by FmMain.currentOnlineMode, and hands it e. The
        /// completion handler later reads e.Result as a TryCatchResult_Model. A tag or mode that
        /// matches no branch runs nothing and leaves e.Result unset.
        /// </summary>
        public void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Raised here and cleared only at the top of RunWorkerCompleted. A chained run raises
            // it again when DoWork starts once more.
            IsBackgroundWorking = true;
            if (m_CurrentProcessTag == "FirmwareUpdate_1")
            {
                Process_FirmwareUpdate_1(e);

            }
            else if (m_CurrentProcessTag == "FirmwareUpdate_2")
            {
                Process_FirmwareUpdate_2(e);


            }
            else if (m_CurrentProcessTag == "Pair")
            {
                // Pairing has only a coupler RTU path. In any other mode no work is done for this
                // tag.
                if (i_Designer.FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
                {
                    RTU_AutoPairProcess(e);
                }

            }
            else if (m_CurrentProcessTag == "Save")
            {
                if (i_Designer.FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
                {
                    List<CSeriesBusChild> List;
                    // For GF2-SP01T the list holds the module's own entry plus every entry whose
                    // ParentID is its GUID, so its sub-modules are written in the same pass. Any
                    // other module saves only its own entry.
                    if (i_Designer.FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                    {
                        List = _CSeriesBusChildList.FindAll(m => m.ID == i_Designer.FmMain.CurrentOnlineGUID || m.ParentID == i_Designer.FmMain.CurrentOnlineGUID);
                    }
                    else
                    {
                        List = _CSeriesBusChildList.FindAll(m => m.ID == i_Designer.FmMain.CurrentOnlineGUID);
                    }


                    // The third argument is empty for every caller except SingleModuleImport,
                    // which passes the selected module's ModbusID.
                    RTU_SaveProcess(List, e, "");
                }
                else if (i_Designer.FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE)
                {
                    // The EtherCAT save always takes only the current module's entry. It has no
                    // GF2-SP01T child expansion.
                    EtherCAT_SaveProcess(_CSeriesBusChildList.FindAll(m => m.ID == i_Designer.FmMain.CurrentOnlineGUID), e);
                }

            }
            else if (m_CurrentProcessTag == "SaveAll")
            {
                if (i_Designer.FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
                {
                    // SaveAll writes every entry of _CSeriesBusChildList, without filtering by the
                    // selected module.
                    RTU_SaveProcess(_CSeriesBusChildList, e, "");

                }
                else if (i_Designer.FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE)
                {
                    EtherCAT_SaveProcess(_CSeriesBusChildList, e);
                }

            }
            else if (m_CurrentProcessTag == "AllModuleImport")
            {
                if (i_Designer.FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
                {
                    // Both imports write UpdateCSeriesBusChildList rather than the live list, so
                    // that list has to be filled before the tag is set and the worker started. The
                    // imports are handled only in coupler RTU mode.
                    RTU_SaveProcess(this.UpdateCSeriesBusChildList, e, "");
                }
            }
            else if (m_CurrentProcessTag == "SingleModuleImport")
            {
                if (i_Designer.FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
                {
                    // The selected module is looked up by CurrentOnlineGUID, and its ModbusID goes
                    // along with the full import list, taking the place of the empty string the
                    // other callers pass.
                    string ModbusID = _CSeriesBusChildList.Find(m => m.ID == i_Designer.FmMain.CurrentOnlineGUID).ModbusID;
                    RTU_SaveProcess(this.UpdateCSeriesBusChildList, e, ModbusID);
                }
            }
            else if (m_CurrentProcessTag == "Reset")
            {
                // Reset is also queued by the completion handler after a failed firmware stage or
                // a failed pairing, so this branch runs both on request and as a recovery step.
                Process_Reset(e);
            }

        }
        /// <summary>
        /// Raised on the UI thread, so the status-bar progress item can be set directly with the
        /// percentage the process methods report.
        /// </summary>
        public void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            m_BarProgress.EditValue = e.ProgressPercentage;
        }


        /// <summary>
        /// Runs on the UI thread after DoWork and branches on the same tag. By the time this
        /// handler runs, BackgroundWorker has cleared IsBusy, so the handler can rewrite
        /// m_CurrentProcessTag and call RunWorkerAsync again. The next completion then enters the
        /// new tag's branch. Trace: FirmwareUpdate_1 succeeds with CurrentCMD14State 0x81, the tag
        /// becomes FirmwareUpdate_2, the worker reruns, and this handler then reloads settings in
        /// the FirmwareUpdate_2 branch.
        /// </summary>
        public void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            IsBackgroundWorking = false;
            // Set to true after every run, whatever the tag or outcome.
            IsModuleNull = true;
            // The as cast yields null if DoWork stored nothing or stored another type. The
            // ?.Success == true tests below treat that case as not successful.
            TryCatchResult_Model result = e.Result as TryCatchResult_Model;
            if (m_CurrentProcessTag == "FirmwareUpdate_1")
            {

                if (result?.Success == true)
                {
                    // CurrentCMD14State is filled during stage one, and only 0x81, 0x84 and 0x83
                    // are handled. With any other value, a successful stage one ends here with no
                    // message and no reset, and the progress bar stays visible.
                    if (this.CurrentCMD14State == 0x81)
                    {
                        m_CurrentProcessTag = "FirmwareUpdate_2";
                        m_BackgroundWorker.RunWorkerAsync();
                    }
                    else if (this.CurrentCMD14State == 0x84)
                    {
                        // For 0x84 the user decides. Yes sets m_UnlockFirmwareVer and continues to
                        // stage two, and that flag is cleared again when stage two completes. No
                        // abandons the update and queues Reset to reboot the module.
                        var result1 = ShowMessageBox(m_LocalMessage_Model.MessageInfo_2, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result1 == DialogResult.Yes)
                        {
                            m_UnlockFirmwareVer = true;
                            m_CurrentProcessTag = "FirmwareUpdate_2";
                            m_BackgroundWorker.RunWorkerAsync();
                        }
                        else
                        {

                            m_CurrentProcessTag = "Reset";
                            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                            ShowSplashScreen(tempLangModel.Rebooting);
                            m_BackgroundWorker.RunWorkerAsync();
                        }
                    }
                    else if (this.CurrentCMD14State == 0x83)
                    {
                        // 0x83 is shown and logged as an error, and the module is then rebooted
                        // through the Reset branch.
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_33 , m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_10);

                        m_CurrentProcessTag = "Reset";
                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                        ShowSplashScreen(tempLangModel.Rebooting);
                        m_BackgroundWorker.RunWorkerAsync();
                    }

                }
                else
                {
                    // The error code is shown as two uppercase hex digits after "0x". For example,
                    // ErrorCode 250 displays as 0xFA. Every failed stage one is followed by a
                    // queued Reset.
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_108 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"), m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));

                    m_CurrentProcessTag = "Reset";
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                    ShowSplashScreen(tempLangModel.Rebooting);
                    m_BackgroundWorker.RunWorkerAsync();
                }
            }
            else if (m_CurrentProcessTag == "FirmwareUpdate_2")
            {

                // The progress UI is hidden before the result is checked, so it disappears whether
                // stage two succeeded or failed.
                m_BarProgress.EditValue = 0;
                m_BarStatus.Visibility = BarItemVisibility.Never;
                m_BarProgress.Visibility = BarItemVisibility.Never;

                // Cleared on both outcomes, so a later update starts without the unlock unless the
                // user agrees again at the 0x84 prompt.
                this.m_UnlockFirmwareVer = false;
                if (result?.Success == true)
                {
                    ShowSplashScreen(tempLangModel.Reloading);
                    string Log;
                    // The reload scope depends on the module name. Names containing "GF2-C" reload
                    // with the Coupler type, and all other names reload with Single.
                    if (i_Designer.FmMain.CurrentOnlineModuleName.Contains("GF2-C"))
                    {
                        Log = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Coupler);
                    }
                    else
                    {
                        Log = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Single);
                    }

                    // RTU_ModuleSettingsLoad returns an empty string when it has nothing to
                    // report. A non-empty text is logged as a warning, otherwise the plain success
                    // line is logged. The same pattern recurs after every reload below.
                    if (!string.IsNullOrEmpty(Log))
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.WARNING, Log);
                    }
                    else
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                    }
                    // The splash is closed before the view refresh and the blocking message box
                    // that confirms the update.
                    CloseSplashScreen();
                    ModuleSettingsRefresh();
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_12);
                    ShowMessageBox(m_LocalLog_Model.PrintLogInfo_12, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);


                }
                else
                {
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_108 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"), m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));

                    m_CurrentProcessTag = "Reset";
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                    ShowSplashScreen(tempLangModel.Rebooting);
                    m_BackgroundWorker.RunWorkerAsync();
                }
            }
            else if (m_CurrentProcessTag == "Pair")
            {
                if (result?.Success == true)
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_14);
                    // RTU_Mode runs before the full reload. The diagram and the tree list are
                    // redrawn only after RTU_ModuleSettingsLoad(All), so they show the freshly
                    // loaded module set.
                    RTU_Mode();
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_4);
                    ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                    string Log = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.All);
                    DiagramPaint();
                    moduleTreeList.RefreshDataSource();
                    moduleTreeList.ExpandAll();
                    if (!string.IsNullOrEmpty(Log))
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.WARNING, Log);
                    }
                    else
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                    }

                    string ByteCheckLog = string.Empty;
                    // TotalByteCheck returns text only when there is something to warn about. It
                    // runs after the reload, so it checks the data just read.
                    ByteCheckLog = TotalByteCheck();
                    if (!string.IsNullOrEmpty(ByteCheckLog))
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.WARNING, ByteCheckLog);
                    }
                    CloseSplashScreen();
                    // Only a successful pairing re-enables all controls here. The other branches
                    // leave control state untouched.
                    EnableAllControl();

                    m_BarProgress.EditValue = 0;
                    m_BarStatus.Visibility = BarItemVisibility.Never;
                    m_BarProgress.Visibility = BarItemVisibility.Never;

                }
                else
                {
                    // Only ErrorCode 245 opens the detailed dialog with Feature and ErrorReason.
                    // Every failure is logged, and a Reset is then queued.
                    if (result.ErrorCode == 245)
                    {
                        ShowExceptionErrorMessgeBox(m_LocalLog_Model.PrintLogInfo_32, result.Feature, result.ErrorCode, result.ErrorReason);
                    }

                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_32 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));


                    m_CurrentProcessTag = "Reset";
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                    ShowSplashScreen(tempLangModel.Rebooting);
                    m_BackgroundWorker.RunWorkerAsync();
                }
            }
            else if (m_CurrentProcessTag == "Save" || m_CurrentProcessTag == "SaveAll" || m_CurrentProcessTag == "SingleModuleImport" || m_CurrentProcessTag == "AllModuleImport")
            {

                // Save, SaveAll and both imports share one completion path, and the online mode
                // chooses the handling.
                if (i_Designer.FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
                {
                    if (result?.Success == true)
                    {
                        ShowSplashScreen(tempLangModel.Reloading);
                        string Log = string.Empty;
                        // The tags that wrote the whole list reload all modules. Save and
                        // SingleModuleImport reload one module only.
                        if (m_CurrentProcessTag == "SaveAll" || m_CurrentProcessTag == "AllModuleImport")
                        {
                            Log = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.All);
                        }
                        else
                        {
                            Log = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Single);
                        }
                        if (!string.IsNullOrEmpty(Log))
                        {
                            PrintLog(ENUMS.PrintLog.LogLevel.WARNING, Log);
                        }
                        else
                        {
                            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }
                        string ByteCheck = string.Empty;
                        ByteCheck = TotalByteCheck();
                        if (!string.IsNullOrEmpty(ByteCheck))
                        {
                            PrintLog(ENUMS.PrintLog.LogLevel.WARNING, ByteCheck);
                        }

                        // The tree list is rebuilt only for GF2-SP01T, whose save also covered its
                        // child entries.
                        if (i_Designer.FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                        {
                            moduleTreeList.RefreshDataSource();
                            moduleTreeList.ExpandAll();
                        }

                        CloseSplashScreen();

                        m_BarProgress.EditValue = 0;
                        m_BarStatus.Visibility = BarItemVisibility.Never;
                        m_BarProgress.Visibility = BarItemVisibility.Never;
                        ModuleSettingsRefresh();

                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                    }
                    else
                    {
                        // A failed RTU save queues no reset and no reload. Only ErrorCode 246
                        // opens the detailed dialog, and the view is still refreshed from the data
                        // held in memory.
                        m_BarStatus.Visibility = BarItemVisibility.Never;
                        m_BarProgress.Visibility = BarItemVisibility.Never;
                        if (result.ErrorCode == 246)
                        {
                            ShowExceptionErrorMessgeBox(m_LocalLog_Model.PrintLogInfo_30, result.Feature, result.ErrorCode, result.ErrorReason);
                        }
                        ModuleSettingsRefresh();
                        PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));
                    }
                }
                else if (i_Designer.FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE)
                {
                    if (result?.Success == true)
                    {

                        // After the success message, the EtherCAT network is brought up again
                        // through SOEM before anything is read back.
                        CloseSplashScreen();
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_113, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The stored adapter name is cut at its first '}' and the brace is put
                        // back, so "name{ID} text" becomes "name{ID}". If there is no '}', the
                        // whole string gets a '}' appended. Settings reload only when soem_reinit
                        // returns true and soem_configure returns a count above zero; otherwise
                        // the device is disconnected.
                        if (!SOEM.soem_reinit(this.EtherCAThandle, (i_Designer.Properties.Settings.Default.CSeriesNetworkAdapter.Split('}')[0] + "}")) || SOEM.soem_configure(EtherCAThandle) <= 0)
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_103, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            DeviceDisConnect(true);
                        }
                        else
                        {
                            ShowSplashScreen(tempLangModel.Reloading);
                            string Log = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);
                            if (!string.IsNullOrEmpty(Log))
                            {
                                PrintLog(ENUMS.PrintLog.LogLevel.WARNING, Log);
                            }
                            else
                            {
                                PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                            }
                            CloseSplashScreen();
                            ModuleSettingsRefresh();
                            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                        }


                    }
                    else
                    {
                        // A failed EtherCAT save still reloads all settings and refreshes the
                        // view. Only ErrorCode 247 opens the detailed dialog.
                        if (result.ErrorCode == 247)
                        {
                            ShowExceptionErrorMessgeBox(m_LocalLog_Model.PrintLogInfo_30, result.Feature, result.ErrorCode, result.ErrorReason);
                        }
                        ShowSplashScreen(tempLangModel.Reloading);
                        string Log = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);
                        if (!string.IsNullOrEmpty(Log))
                        {
                            PrintLog(ENUMS.PrintLog.LogLevel.WARNING, Log);
                        }
                        else
                        {
                            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }
                        CloseSplashScreen();
                        PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));
                        ModuleSettingsRefresh();

                    }

                }

            }
            else if (m_CurrentProcessTag == "Reset")
            {
                // The Reset completion reloads through the RTU loader with type All, whatever the
                // online mode.
                m_BarStatus.Visibility = BarItemVisibility.Never;
                m_BarProgress.Visibility = BarItemVisibility.Never;

                if (result?.Success == true)
                {
                    // On success everything is reloaded, because a reset can follow a firmware
                    // update or a pairing that failed.
                    ShowSplashScreen(tempLangModel.Reloading);
                    string Log = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.All);

                    if (!string.IsNullOrEmpty(Log))
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.WARNING, Log);
                    }
                    else
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                    }
                    CloseSplashScreen();
                    ModuleSettingsRefresh();
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_36);
                    ShowMessageBox(m_LocalLog_Model.PrintLogInfo_36, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);



                }
                else
                {
                    // A failed reset ends any chain. ErrorCode 252 opens the detailed dialog, any
                    // other code shows a generic two-part message, and the failure is logged
                    // before DeviceDisConnect(true) drops the connection.
                    CloseSplashScreen();
                    if (result.ErrorCode == 252)
                    {
                        ShowExceptionErrorMessgeBox(m_LocalMessage_Model.MessageInfo_109, result.Feature, result.ErrorCode, result.ErrorReason);
                    }
                    else
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_109 + "\r\n" + m_LocalMessage_Model.MessageInfo_107, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_38 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));
                    DeviceDisConnect(true);
                }
            }

        }
        #endregion



        public void ExportEDSFile()
        {

        }

        /// <summary>
        /// Skips the tick while a module switch is under way or the previous poll is still running.
        /// _isPolling is cleared in the finally block, so an exception in a device read does not
        /// block later ticks. Only coupler RTU mode is polled, and ticks in other modes do nothing.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_isSwitchingModule || _isPolling)
                return;

            _isPolling = true;
            try
            {

                if (i_Designer.FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
                {
                    // Every branch below follows the same order. It reads two status bytes first
                    // and stores [0] as ProgramSectorStatus and [1] as FSMStatus. It reads the
                    // module's polling registers only when both bytes are 0x04. In any other state
                    // the panel gets a blank model carrying just the two status bytes. If the
                    // register read returns null, the panel is not updated on that tick.
                    if (i_Designer.FmMain.CurrentOnlineModuleName == "GF2-DI01T"
                        || i_Designer.FmMain.CurrentOnlineModuleName == "GF2-DI02T"
                        || i_Designer.FmMain.CurrentOnlineModuleName == "GF2-DQ01T"
                        || i_Designer.FmMain.CurrentOnlineModuleName == "GF2-DQ02T")
                    {

                        PollingInfo_Model UCPollingInfo_Model = new PollingInfo_Model();
                        byte[] DeviceStatus = ((IGeneral)m_General).GetSystemStatusAndError1(0, 0);
                        if (DeviceStatus[0] == 0x04 && DeviceStatus[1] == 0x04)
                        {
                            // Digital input and output modules share the digital register read and
                            // the ucDigital_Plus panel.
                            UCPollingInfo_Model = ((IGeneral)m_General).GetDigitalPollingRegisterData(i_Designer.FmMain.CurrentModbusID);
                            if (UCPollingInfo_Model != null)
                            {
                                UCPollingInfo_Model.ProgramSectorStatus = DeviceStatus[0];
                                UCPollingInfo_Model.FSMStatus = DeviceStatus[1];
                                ucDigital_Plus.LoadPollingStatusInfo(UCPollingInfo_Model);
                            }
                        }
                        else
                        {
                            UCPollingInfo_Model.ProgramSectorStatus = DeviceStatus[0];
                            UCPollingInfo_Model.FSMStatus = DeviceStatus[1];
                            ucDigital_Plus.LoadPollingStatusInfo(UCPollingInfo_Model);
                        }


                    }
                    else if (i_Designer.FmMain.CurrentOnlineModuleName == "GF2-AI01T"
                        || i_Designer.FmMain.CurrentOnlineModuleName == "GF2-AI02T"
                        || i_Designer.FmMain.CurrentOnlineModuleName == "GF2-AQ01T"
                        || i_Designer.FmMain.CurrentOnlineModuleName == "GF2-AQ02T")
                    {

                        PollingInfo_Model UCPollingInfo_Model = new PollingInfo_Model();
                        byte[] DeviceStatus = ((IGeneral)m_General).GetSystemStatusAndError1(0, 0);
                        if (DeviceStatus[0] == 0x04 && DeviceStatus[1] == 0x04)
                        {
                            // Analog input and output modules share the analog register read and
                            // the ucAnalog_Plus panel.
                            UCPollingInfo_Model = ((IGeneral)m_General).GetAnalogPollingRegisterData(i_Designer.FmMain.CurrentModbusID);
                            if (UCPollingInfo_Model != null)
                            {
                                UCPollingInfo_Model.ProgramSectorStatus = DeviceStatus[0];
                                UCPollingInfo_Model.FSMStatus = DeviceStatus[1];
                                ucAnalog_Plus.LoadPollingStatusInfo(UCPollingInfo_Model);
                            }
                        }
                        else
                        {
                            UCPollingInfo_Model.ProgramSectorStatus = DeviceStatus[0];
                            UCPollingInfo_Model.FSMStatus = DeviceStatus[1];
                            ucAnalog_Plus.LoadPollingStatusInfo(UCPollingInfo_Model);
                        }


                    }

                    else if (i_Designer.FmMain.CurrentOnlineModuleName.Contains("Sub"))
                    {

                        PollingInfo_Model UCPollingInfo_Model = new PollingInfo_Model();
                        byte[] DeviceStatus = ((IGeneral)m_General).GetSystemStatusAndError1(0, 0);
                        if (DeviceStatus[0] == 0x04 && DeviceStatus[1] == 0x04)
                        {

                            // Sub-module registers are read through the parent, so the parent is
                            // found through this module's ParentID, and m_SP01T is addressed with
                            // the parent's ModbusID plus the sub-module's own ID and name.
                            var SP01TGUID = _CSeriesBusChildList.Find(m => m.ID == i_Designer.FmMain.CurrentOnlineGUID).ParentID;
                            // The parent's ModbusID is stored as a string and parsed to a byte, so
                            // it has to be a number from 0 to 255.
                            byte SP01TModbusID = byte.Parse(_CSeriesBusChildList.Find(m => m.ID == SP01TGUID).ModbusID);

                            UCPollingInfo_Model = ((IModbusRTU)m_SP01T).GetSubModulePollingRegisterData(SP01TModbusID, i_Designer.FmMain.CurrentModbusID, i_Designer.FmMain.CurrentOnlineModuleName);
                            if (UCPollingInfo_Model != null)
                            {
                                UCPollingInfo_Model.ProgramSectorStatus = DeviceStatus[0];
                                UCPollingInfo_Model.FSMStatus = DeviceStatus[1];
                                ucSubModule_Plus.LoadPollingStatusInfo(UCPollingInfo_Model);
                            }
                        }
                        else
                        {
                            UCPollingInfo_Model.ProgramSectorStatus = DeviceStatus[0];
                            UCPollingInfo_Model.FSMStatus = DeviceStatus[1];
                            ucSubModule_Plus.LoadPollingStatusInfo(UCPollingInfo_Model);
                        }



                    }
                    else if (i_Designer.FmMain.CurrentOnlineModuleName == "GF2-RT01T"
                        || i_Designer.FmMain.CurrentOnlineModuleName == "GF2-TC01T")
                    {

                        PollingInfo_Model UCPollingInfo_Model = new PollingInfo_Model();
                        byte[] DeviceStatus = ((IGeneral)m_General).GetSystemStatusAndError1(0, 0);
                        if (DeviceStatus[0] == 0x04 && DeviceStatus[1] == 0x04)
                        {
                            // RT01T and TC01T reuse the analog register read but show the result
                            // on the ucRTD_Plus panel.
                            UCPollingInfo_Model = ((IGeneral)m_General).GetAnalogPollingRegisterData(i_Designer.FmMain.CurrentModbusID);
                            if (UCPollingInfo_Model != null)
                            {
                                UCPollingInfo_Model.ProgramSectorStatus = DeviceStatus[0];
                                UCPollingInfo_Model.FSMStatus = DeviceStatus[1];
                                ucRTD_Plus.LoadPollingStatusInfo(UCPollingInfo_Model);
                            }
                        }
                        else
                        {
                            UCPollingInfo_Model.ProgramSectorStatus = DeviceStatus[0];
                            UCPollingInfo_Model.FSMStatus = DeviceStatus[1];
                            ucRTD_Plus.LoadPollingStatusInfo(UCPollingInfo_Model);
                        }



                    }
                    else if (i_Designer.FmMain.CurrentOnlineModuleName == "GF2-HC01T")
                    {

                        PollingInfo_Model UCPollingInfo_Model = new PollingInfo_Model();
                        byte[] DeviceStatus = ((IGeneral)m_General).GetSystemStatusAndError1(0, 0);
                        if (DeviceStatus[0] == 0x04 && DeviceStatus[1] == 0x04)
                        {
                            // HC01T and HC02T have separate register reads but show on the same
                            // ucHC_Plus panel.
                            UCPollingInfo_Model = ((IGeneral)m_General).GetHC01TPollingRegisterData(i_Designer.FmMain.CurrentModbusID);
                            if (UCPollingInfo_Model != null)
                            {
                                UCPollingInfo_Model.ProgramSectorStatus = DeviceStatus[0];
                                UCPollingInfo_Model.FSMStatus = DeviceStatus[1];
                                ucHC_Plus.LoadPollingStatusInfo(UCPollingInfo_Model);

                            }
                        }
                        else
                        {
                            UCPollingInfo_Model.ProgramSectorStatus = DeviceStatus[0];
                            UCPollingInfo_Model.FSMStatus = DeviceStatus[1];
                            ucHC_Plus.LoadPollingStatusInfo(UCPollingInfo_Model);
                        }




                    }

                    else if (i_Designer.FmMain.CurrentOnlineModuleName == "GF2-HC02T")
                    {

                        PollingInfo_Model UCPollingInfo_Model = new PollingInfo_Model();
                        byte[] DeviceStatus = ((IGeneral)m_General).GetSystemStatusAndError1(0, 0);
                        if (DeviceStatus[0] == 0x04 && DeviceStatus[1] == 0x04)
                        {
                            UCPollingInfo_Model = ((IGeneral)m_General).GetHC02TPollingRegisterData(i_Designer.FmMain.CurrentModbusID);
                            if (UCPollingInfo_Model != null)
                            {
                                UCPollingInfo_Model.ProgramSectorStatus = DeviceStatus[0];
                                UCPollingInfo_Model.FSMStatus = DeviceStatus[1];
                                ucHC_Plus.LoadPollingStatusInfo(UCPollingInfo_Model);
                            }
                        }
                        else
                        {
                            UCPollingInfo_Model.ProgramSectorStatus = DeviceStatus[0];
                            UCPollingInfo_Model.FSMStatus = DeviceStatus[1];
                            ucHC_Plus.LoadPollingStatusInfo(UCPollingInfo_Model);
                        }




                    }
                }

            }
            finally { _isPolling = false; }
        }

        /// <summary>
        /// Runs on the calling thread, not on the worker. The first prompt shows the current
        /// ModbusID, and GF2-SP01T asks a second question. Answering No to either prompt returns
        /// before the device is touched.
        /// </summary>
        public void Factory_Reset()
        {
            if (ShowMessageBox(m_LocalMessage_Model.MessageInfo_63 + i_Designer.FmMain.CurrentModbusID.ToString() + m_LocalMessage_Model.MessageInfo_64, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (i_Designer.FmMain.CurrentOnlineModuleName.Contains("GF2-SP01T"))
                {
                    if (ShowMessageBox(m_LocalMessage_Model.MessageInfo_136, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // If FactoryReset returns false, the failure is only logged, and no reload or
                // refresh follows.
                if (!((IGeneral)m_General).FactoryReset(i_Designer.FmMain.CurrentModbusID))
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_39);
                }
                else
                {

                    string Log = string.Empty;

                    // Settings are reloaded only in coupler RTU mode. In other modes Log stays
                    // empty, so the success line is logged and the view is refreshed without
                    // reading the device again.
                    if (i_Designer.FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
                    {
                        if (i_Designer.FmMain.CurrentOnlineModuleName.Contains("GF2-C"))
                        {
                            ShowSplashScreen(tempLangModel.Reloading);
                            Log = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Coupler);
                        }
                        else if (i_Designer.FmMain.CurrentOnlineModuleName.Contains("GF2-SP01T"))
                        {

                            //重新寻址
                            Addressing();
                            // For GF2-SP01T, Addressing takes the place of the reload and the
                            // method returns at once, so the log, splash close and refresh steps
                            // below are skipped.
                            return;
                        }
                        else
                        {
                            ShowSplashScreen(tempLangModel.Reloading);
                            Log = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Single);
                        }


                    }

                    if (!string.IsNullOrEmpty(Log))
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.WARNING, Log);
                    }
                    else
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                    }

                    // Called on every path that reaches this point, including the non-RTU case
                    // where no splash was shown.
                    CloseSplashScreen();
                    ModuleSettingsRefresh();

                }
            }

        }

    }

}
