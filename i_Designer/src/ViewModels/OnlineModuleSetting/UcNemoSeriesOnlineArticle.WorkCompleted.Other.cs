/*
 * Hosts the long-running online operations for a connected coupler and its modules, and the
 * actions that go with them. A background worker runs firmware update, save, import and reset work
 * off the UI thread, and m_CurrentProcessTag decides which step DoWork runs. The completion
 * handler reads that same tag, shows the result, reloads the settings and may set a new tag and
 * restart the worker. This chains firmware stage 1 into stage 2 or into Reset. A timer polls
 * digital I/O while the device runs. Other methods copy a matching configuration zip, export the
 * coupler to a project, connect for project use and post error reports to a webhook.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Fentavex.idesigner;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.NemoSeries;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using i_Designer.Properties;
using i_Designer.Service;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.OtherService;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.TagInfoService.Models;
using i_Designer.Service.TagInfoService.ViewModels;
using i_Designer.ViewModels.OnlineDebugger;
using i_Designer.ViewModels.SearchDevice;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO.Compression;
using System.Text.Json;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.ConfigurationFileService.Models;

namespace i_Designer.ViewModels.OnlineModuleSetting
{
    public partial class UcNemoSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// 背景執行：Reset
        /// </summary>
        /// <param name="e"></param>
        private void Process_Reset(DoWorkEventArgs e)
        {
            // ErrorCode stays 0 only when every step succeeds, and the result's Success flag comes
            // from that alone.
            int ErrorCode = 0;
            string ErrorReason = string.Empty;

            try
            {

                // Any existing RTU context is dropped first so the serial port is free before it
                // is opened again.
                m_ModbusCtx.GenDisConnCtxByRTU();
                // The port always opens at 115200 baud, 8 data bits, no parity and one stop bit,
                // whatever the device was set to. If it fails to open, ErrorCode 171 is set and
                // the reset step is skipped.
                if (!m_ModbusCtx.GenConnCtxBySerialPort(Settings.Default.NemoSeriesDeviceComName, 115200, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Parity.None))
                {
                    ErrorCode = 171;
                }
                else
                {
                    // Sends update step 8 to the current Modbus ID, then waits for the device to
                    // come back before talking to it again.
                    m_Firmware.SetUpdateStep8_SerialPort(FmMain.CurrentModbusID);

                    // Couplers whose name contains "GFND" wait 6 × 1500 ms = 9 s; all others wait
                    // 6 × 1250 ms = 7.5 s. This runs on the worker thread, so the UI keeps
                    // responding.
                    if (FmMain.CurrentOnlineCouplerName.Contains("GFND"))
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            Thread.Sleep(1500);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            Thread.Sleep(1250);
                        }
                    }

                    // The pre-restart serial context is closed and the RTU link is rebuilt on the
                    // same COM name, so the status query uses a fresh connection.
                    m_ModbusCtx.GenDisConnCtxBySerialPort();
                    InitModbus_RTU(Settings.Default.NemoSeriesDeviceComName);

                    CurSystemStatus = m_General.GetSystemStatus(3);
                    // A device left in Configuration is switched back to Normal. Uninitialized is
                    // reported as error 867. Any other status counts as success.
                    if (CurSystemStatus == SystemStatus.Configuration)
                    {
                        if (!m_General.SetSystemStatus(SystemStatus.Normal, tryTimes))
                        {
                            ErrorCode = 4195;
                        }
                        else
                        {
                            CurSystemStatus = SystemStatus.Normal;
                        }
                    }
                    else if (CurSystemStatus == SystemStatus.Uninitialized)
                    {
                        ErrorCode = 867;
                    }
                }
            }
            catch (Exception ex)
            {
                // 252 marks an exception from this method. RunWorkerCompleted checks for this code
                // to show the message and stack trace instead of the generic reset error.
                ErrorCode = 252;
                ErrorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }

            // The result goes back through e.Result so RunWorkerCompleted can read it on the UI
            // thread. ModuleName is taken from the current online module at the time the result is
            // built.
            e.Result = new TryCatchResult_Model
            {
                Feature = nameof(Process_Reset),
                Success = (ErrorCode == 0),
                ErrorCode = ErrorCode,
                ErrorReason = ErrorReason ?? string.Empty,
                ModuleName = FmMain.CurrentOnlineModuleName
            };
        }

        /// <summary>
        /// 主線程背景執行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The flag is cleared in RunWorkerCompleted, so it marks the whole time from here
            // until completion.
            IsBackgroundWorking = true;

            // Firmware update runs as two worker runs. Stage 2 is started only from
            // RunWorkerCompleted, after the stage 1 result has been checked.
            if (m_CurrentProcessTag == "FirmwareUpdate_1") //韌體韌體更新需要分成兩部部
            {
                Process_FirmwareUpdate_1(e);
                return;
            }
            if (m_CurrentProcessTag == "FirmwareUpdate_2") //韌體韌體更新需要分成兩部部
            {
                Process_FirmwareUpdate_2(e);
                return;
            }

            // Save in either mode sends only the child whose ID matches the current online GUID.
            // FindAll returns a list, possibly empty, rather than a single item.
            if (m_CurrentProcessTag == "Save") //Save
            {
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    var filterList = _NemoSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID);
                    RTU_SaveProcess(filterList, e);
                    return;
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    var filterList = _NemoSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID);
                    EtherCAT_SaveProcess(filterList, e);
                    return;
                }
            }
            else if (m_CurrentProcessTag == "SaveAll") //SaveAll
            {
                // SaveAll has a branch only for EtherCAT, and it sends the whole child list. In
                // RTU mode no branch runs and e.Result stays null.
                if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    //Run
                    EtherCAT_SaveProcess(_NemoSeriesBusChildList, e);
                    return;
                }
            }
            else if (m_CurrentProcessTag == "SingleModuleImport")
            {
                // SingleModuleImport in RTU mode saves UpdateNemoSeriesBusChildList, which must be
                // filled before the worker starts. The EtherCAT branch returns without setting a
                // result.
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    //Run
                    RTU_SaveProcess(UpdateNemoSeriesBusChildList, e);
                    return;
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    //無
                    return;
                }
            }
            else if (m_CurrentProcessTag == "Reset")
            {
                // Reset can be set by the UI or by RunWorkerCompleted after a firmware step ends.
                Process_Reset(e);
                return;
            }
        }


        /// <summary>
        ///  背景執行-ProgressBar改變
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The handler writes the bar directly, so progress reports must come through the
            // worker's ProgressChanged event, which runs on the UI thread.
            this.m_BarProgress.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// 背景執行-競爭所有報錯或完成呼叫
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsBackgroundWorking = false;
            IsModuleNull = true;
            // The as-cast gives null when a branch set no result. The checks below use
            // result?.Success, so a null result never counts as success.
            var result = e.Result as TryCatchResult_Model;

            switch (m_CurrentProcessTag)
            {
                // After a successful stage 1, CurrentCMD14State picks the next step. 0x81 goes
                // straight to stage 2. 0x84 asks the user first. 0x83 shows an error and resets.
                // Any other value reaches the break and nothing is chained.
                case "FirmwareUpdate_1": //韌體更新-第一步成功
                    if (result?.Success == true)
                    {
                        if (CurrentCMD14State == 0x81)
                        {
                            m_CurrentProcessTag = "FirmwareUpdate_2";
                            // The tag is changed before RunWorkerAsync so the next DoWork runs
                            // stage 2. Restarting here works because a BackgroundWorker is no
                            // longer busy when RunWorkerCompleted is raised.
                            m_BackgroundWorker.RunWorkerAsync();
                            return;
                        }
                        else if (CurrentCMD14State == 0x84)
                        {
                            var dResult = ShowMessageBox(m_LocalMessage_Model.MessageInfo_2, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dResult == DialogResult.Yes)
                            {
                                // m_UnlockFirmwareVer is set only when the user says Yes to the
                                // 0x84 prompt, and it is cleared again when stage 2 completes.
                                m_UnlockFirmwareVer = true;
                                m_CurrentProcessTag = "FirmwareUpdate_2";
                                m_BackgroundWorker.RunWorkerAsync();
                                return;
                            }
                            else
                            {
                                // A No answer still reboots the device through the Reset worker
                                // run, with a splash screen shown while it runs.
                                m_CurrentProcessTag = "Reset";
                                PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                                ShowSplashScreen(tempLangModel.Rebooting);
                                m_BackgroundWorker.RunWorkerAsync();
                                return;
                            }
                        }
                        else if (CurrentCMD14State == 0x83)
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_33, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_10);
                            m_CurrentProcessTag = "Reset";
                            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                            ShowSplashScreen(tempLangModel.Rebooting);
                            m_BackgroundWorker.RunWorkerAsync();
                            return;
                        }
                    }
                    else
                    {
                        // The dialog shows FirmwareUpdateErrorCode, while the log line shows
                        // result.ErrorCode. Both use X2 hex, so 252 prints as "0xFC" and 4195
                        // prints as "0x1063".
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_108 + m_LocalMessage_Model.MessageInfo_110 + "0x" + FirmwareUpdateErrorCode.ToString("X2"), m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));

                        // Every failed firmware stage ends in Reset, so the device is restarted
                        // whatever went wrong.
                        m_CurrentProcessTag = "Reset";
                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                        ShowSplashScreen(tempLangModel.Rebooting);
                        m_BackgroundWorker.RunWorkerAsync();
                        return;
                    }
                    break;

                case "FirmwareUpdate_2": //韌體更新-第二步成功，直接重新下載參數資料
                    // The progress UI is hidden and the unlock flag is cleared before the result
                    // is checked, so both happen on success and on failure.
                    m_BarProgress.EditValue = 0;
                    m_BarStatus.Visibility = BarItemVisibility.Never;
                    m_BarProgress.Visibility = BarItemVisibility.Never;
                    m_UnlockFirmwareVer = false;

                    if (result?.Success == true)
                    {
                        ShowSplashScreen(tempLangModel.Reloading);

                        //重新載入參數
                        var FirstMessage = RTU_ModuleSettingsLoad();
                        if (!string.IsNullOrEmpty(FirstMessage)) { PrintLog(ENUMS.PrintLog.LogLevel.WARNING, FirstMessage); }
                        else { PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42); }

                        CloseSplashScreen();
                        ModuleSettingsRefresh();
                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_12);
                        ShowMessageBox(m_LocalLog_Model.PrintLogInfo_12, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;

                    }
                    else
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_108 + m_LocalMessage_Model.MessageInfo_110 + "0x" + FirmwareUpdateErrorCode.ToString("X2"), m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));

                        m_CurrentProcessTag = "Reset";
                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                        ShowSplashScreen(tempLangModel.Rebooting);
                        m_BackgroundWorker.RunWorkerAsync();
                        return;
                    }

                case "Save":
                case "SaveAll":
                case "SingleModuleImport":

                    // The completion path is chosen by the online mode at completion time, not by
                    // the tag alone.
                    if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                    {
                        if (result?.Success == true)
                        {
                            // 成功流程
                            ShowSplashScreen(tempLangModel.Reloading);
                            var FirstMessage = RTU_ModuleSettingsLoad();
                            if (!string.IsNullOrEmpty(FirstMessage)) { PrintLog(ENUMS.PrintLog.LogLevel.WARNING, FirstMessage); }
                            else { PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42); }

                            CloseSplashScreen();
                            m_BarProgress.EditValue = 0;
                            m_BarStatus.Visibility = BarItemVisibility.Never;
                            m_BarProgress.Visibility = BarItemVisibility.Never;
                            ModuleSettingsRefresh();
                            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                            return;
                        }
                        else
                        {
                            // 失敗流程
                            m_BarStatus.Visibility = BarItemVisibility.Never;
                            m_BarProgress.Visibility = BarItemVisibility.Never;
                            ModuleSettingsRefresh();
                            PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                            return;
                        }

                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                    {
                        if (result?.Success == true)
                        {
                            CloseSplashScreen();
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_113, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);

                            // After an EtherCAT save, the master is re-initialised and the slaves
                            // are configured again before the reload. The adapter name is cut
                            // after its first '}', so "{ABC}extra" becomes "{ABC}". A failed
                            // reinit, or a configure count of 0 or less, warns the user and
                            // disconnects.
                            if (!Service.SOEM.soem_reinit(EtherCAThandle, Settings.Default.NemoSeriesNetworkAdapter.Split('}')[0] + "}") ||
                                Service.SOEM.soem_configure(EtherCAThandle) <= 0)
                            {
                                ShowMessageBox(m_LocalMessage_Model.MessageInfo_103, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                DeviceDisConnect(true);
                                return;
                            }

                            ShowSplashScreen(tempLangModel.Reloading);
                            var FirstMessage = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);
                            if (!string.IsNullOrEmpty(FirstMessage)) { PrintLog(ENUMS.PrintLog.LogLevel.WARNING, FirstMessage); }
                            else { PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42); }

                            CloseSplashScreen();
                            ModuleSettingsRefresh();
                            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                            return;
                        }
                        else
                        {
                            // Code 247 also gets the detailed exception box. Every failure then
                            // reloads all settings from the device, so the UI shows what the
                            // device really holds.
                            if (result?.ErrorCode == 247)
                            {
                                ShowExceptionErrorMessgeBox(m_LocalLog_Model.PrintLogInfo_30, result.Feature, result.ErrorCode, result.ErrorReason);
                            }
                            ShowSplashScreen(tempLangModel.Reloading);
                            var FirstMessage = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);
                            if (!string.IsNullOrEmpty(FirstMessage)) { PrintLog(ENUMS.PrintLog.LogLevel.WARNING, FirstMessage); }
                            else { PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42); }
                            CloseSplashScreen();
                            PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30 + m_LocalMessage_Model.MessageInfo_110 + "0x" + (result?.ErrorCode ?? 0).ToString("X2"));
                            ModuleSettingsRefresh();
                            return;
                        }
                    }
                    break;

                // Reset is the last link in every firmware chain, so its completion never starts
                // another worker run.
                case "Reset":
                    m_BarStatus.Visibility = BarItemVisibility.Never;
                    m_BarProgress.Visibility = BarItemVisibility.Never;
                    if (result?.Success == true)
                    {
                        ShowSplashScreen(tempLangModel.Reloading);
                        var FirstMessage = RTU_ModuleSettingsLoad();
                        if (!string.IsNullOrEmpty(FirstMessage))
                        {
                            PrintLog(ENUMS.PrintLog.LogLevel.WARNING, FirstMessage);
                        }
                        else
                        {
                            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }
                        CloseSplashScreen();
                        ModuleSettingsRefresh();
                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_36);
                        ShowMessageBox(m_LocalLog_Model.PrintLogInfo_36, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        CloseSplashScreen();
                        // 252 is the code Process_Reset sets in its catch, so only that case has
                        // an exception reason to show.
                        if (result.ErrorCode == 252)
                        {
                            ShowExceptionErrorMessgeBox(m_LocalMessage_Model.MessageInfo_109, result.Feature, result.ErrorCode, result.ErrorReason);
                        }
                        else
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_109 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2") + "\r\n" + m_LocalMessage_Model.MessageInfo_107, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_38);
                        // A failed reset always ends the online session.
                        DeviceDisConnect(true);
                        return;
                    }
            }
        }

        /// <summary>
        /// 計時器: 每秒檢查解更新狀態
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Skips the tick while a module switch is running or the previous poll has not
            // finished, so polls never overlap.
            if (_isSwitchingModule || _isPolling)
            {
                return;
            }

            _isPolling = true;
            try
            {
                // Polling runs only in RTU coupler mode. In other modes the tick just sets and
                // clears the flag.
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    var tPollingInfo = new PollingInfo_Model();

                    //獲取系統狀態，檢查是否在執行模式
                    var _status = m_General.GetSystemStatusAndError2(0x00, 0);
                    // The status must hold 0x40 in its top byte. For example, StatusBits
                    // 0x40000000 shifted right by 24 and masked with 0xFF gives 0x40 and passes,
                    // while 0x20000000 gives 0x20 and returns. A null status also returns. The
                    // finally block still clears _isPolling.
                    if ((_status?.StatusBits >> 24 & 0xFF) != 0x40)
                    {
                        return;
                    }

                    //Get: 數位
                    var DigitalData = m_General.GetAllPollingRegisterData(0x04, 0);
                    // A failed read returns null, which leaves the digital view showing the last
                    // data it had.
                    if (DigitalData != null)
                    {
                        tPollingInfo.DigitalRegisterData = DigitalData;
                        ucNemoSeries_Digital.LoadPollingStatusInfo(tPollingInfo);
                    }
                }
            }
            finally
            {
                _isPolling = false;
            }
        }

        /// <summary>
        /// 顯示訊號Monitor
        /// </summary>
        public void OnlineCheck()
        {
            // The tag info is rebuilt from the current child list and language just before the
            // dialog opens, so the monitor sees current settings.
            _NemoSeriesBus.TagInfo = Tag_Info.TagInfoGet(_NemoSeriesBusChildList, m_CurrentLanguage);

            var _CheckMonitor = new FmOnlineDebug();

            _CheckMonitor.IniLanguage(m_CurrentLanguage);
            _CheckMonitor.IniFeature(Feature_ENUM.NemoSeriesOnlineSetting);
            _CheckMonitor.IniucNemoSeriesOnlineArticlePlus(this);
            // The dialog is modal, so this method returns only after the monitor is closed.
            _CheckMonitor.ShowDialog();
        }

        /// <summary>
        /// 狀態回復原廠設定
        /// </summary>
        public void Factory_Reset()
        {
            // The prompt includes the current Modbus ID so the user can confirm which device gets
            // erased.
            var dResult = ShowMessageBox(m_LocalMessage_Model.MessageInfo_63 + FmMain.CurrentModbusID.ToString() + m_LocalMessage_Model.MessageInfo_64, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dResult == DialogResult.Yes)
            {
                //Task1: 沖掉資料
                if (!m_General.FactoryReset(FmMain.CurrentModbusID, tryTimes))
                {
                    // If the factory reset fails, the settings are not reloaded, and the UI keeps
                    // showing the old values.
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_39);
                    return;
                }

                //Task2: 重新獲取
                ShowSplashScreen(tempLangModel.Reloading);
                var FirstMessage = RTU_ModuleSettingsLoad();
                if (!string.IsNullOrEmpty(FirstMessage))
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.WARNING, FirstMessage);
                }
                else
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                }
                CloseSplashScreen();

                ModuleSettingsRefresh();
            }
        }

        /// <summary>
        /// 取得最新版本的韌體
        /// </summary>
        public void ConfigurationFileDownload()
        {
            // The index file is read and parsed outside the try below, so a missing or malformed
            // index throws to the caller.
            var deserializedObject = System.Text.Json.JsonSerializer.Deserialize<List<LocalConfigurationFileInfo_Model>>(System.IO.File.ReadAllText(Application.StartupPath + @"\xml\localconfigurationfile\NewestConfigurationFileInfo.json"));

            var targetFilter = _NemoSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
            // The last two characters of the firmware version are dropped before parsing. The rest
            // must be dot-separated integers.
            var targetTuple = ToVersionTuple(targetFilter.CurrentFirmVer.Substring(0, targetFilter.CurrentFirmVer.Length - 2));

            // Picks the highest configuration version that is not newer than the firmware. For
            // example, with firmware 1.4.2 and files 1.3.0, 1.4.0 and 1.5.0, the file 1.4.0 is
            // chosen. Tuple comparison is element by element, major first.
            var newestConfiguration = deserializedObject
                .Where(a => a.ProductName == FmMain.CurrentOnlineModuleName
                         && ToVersionTuple(a.Version).CompareTo(targetTuple) <= 0)
                .OrderByDescending(a => ToVersionTuple(a.Version))
                .FirstOrDefault();

            if (newestConfiguration == null)
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_69, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //準備應該取得的Source資料來源以及Target位置
            m_SourcePath = Application.StartupPath + @"\xml\localconfigurationfile\NemoSeries\" + newestConfiguration.ProductName + "_" + newestConfiguration.Version + ".zip";
            // GetDownloadPath reads m_SourcePath for its default file name, so m_SourcePath has to
            // be set first.
            m_DownloadPath = GetDownloadPath();

            if (m_DownloadPath == null) return; // 使用者取消

            try // 執行複製
            {
                // The true argument overwrites a file that already exists at the target path.
                File.Copy(m_SourcePath, m_DownloadPath, true);
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_67, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception) // 錯誤處理
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_69, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // 私有方法：版本解析邏輯
        private static (int major, int minor, int build) ToVersionTuple(string version)
        {
            // Each part must parse as an integer, or int.Parse throws. Missing parts become 0, so
            // "2.1" gives (2, 1, 0). Parts after the third are parsed but ignored.
            var p = version.Split('.').Select(int.Parse).ToArray();
            return (p.Length > 0 ? p[0] : 0, p.Length > 1 ? p[1] : 0, p.Length > 2 ? p[2] : 0);
        }

        // 私有方法：彈出另存新檔視窗
        private string GetDownloadPath()
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "ZIP (*.zip)|*.zip";
                sfd.RestoreDirectory = true;
                // The suggested name matches the source zip. The dialog returns null on cancel,
                // and the caller treats that as a user abort.
                sfd.FileName = Path.GetFileNameWithoutExtension(m_SourcePath) + ".zip";

                return sfd.ShowDialog() == DialogResult.OK ? sfd.FileName : null;
            }
        }

        //Project load module setting after convert to NemoSeries ProjectForm


        /// <summary>
        /// 確認NemoSeries能否加載至此Project
        /// </summary>
        /// <param name="projectBus"></param>
        /// <returns></returns>
        public bool CheckConsistent(List<NemoSeriesBusChild> projectBus)
        {
            // A shallow copy of the list is stored even when the check fails. Element 0 must be
            // the coupler, and the list must not be empty.
            nemoSeriesProjectBus = new List<NemoSeriesBusChild>(projectBus);
            if (nemoSeriesProjectBus[0].Name != FmMain.CurrentOnlineCouplerName)
            {
                ShowMessageBox(m_ProjectMessage_Model.MessageInfo_24, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }


        /// <summary>
        /// 導出變數
        /// </summary>
        public NemoSeriesBus ExportToProject()
        {
            // Element 0 of the child list is treated as the coupler. Only the coupler is exported,
            // and none of the I/O modules are.
            var CurrentCouplerInfo = _NemoSeriesBusChildList[0];
            var tNemoSeriesBusChild = new NemoSeriesBusChild
            {
                Name = CurrentCouplerInfo.Name,
                ID = CurrentCouplerInfo.ID,
                ModbusID = CurrentCouplerInfo.ModbusID,
                CurrentNemoModel = new Coupler_Model
                {
                    ModbusID = CurrentCouplerInfo.CurrentNemoModel.ModbusID,
                    DeviceName = CurrentCouplerInfo.CurrentNemoModel.DeviceName,
                    EthernetIP = CurrentCouplerInfo.CurrentNemoModel.EthernetIP,
                    EthernetGateway = CurrentCouplerInfo.CurrentNemoModel.EthernetGateway,
                    EthernetMask = CurrentCouplerInfo.CurrentNemoModel.EthernetMask,
                    SystemStayTimeList = new List<ushort?>(CurrentCouplerInfo.CurrentNemoModel.SystemStayTimeList)
                }
            };
            return new NemoSeriesBus
            {
                NemoSeriesBusChildList = new List<NemoSeriesBusChild>() { tNemoSeriesBusChild }
            };
        }

        /// <summary>
        /// 連至硬體-通訊狀線建立
        /// </summary>
        /// <returns></returns>
        public bool ProjectDeviceConnect()
        {
            // Tries each USB device port in turn until one answers a product-info read.
            var deviceList = IdentifyUSBDevice.Get(SearchDevice.USBDevice.Nemo);
            for (int i = 0; i < deviceList.Count; i++)
            {
                Settings.Default.NemoSeriesDeviceComName = deviceList[i];
                // The chosen port is written into Settings before it is tested. If no port
                // answers, the last one tried stays stored.
                if (InitModbus_RTU(Settings.Default.NemoSeriesDeviceComName))
                {
                    if (m_General.GetProductInfo(0, 0) != null)
                    {
                        // The break comes before the disconnect below, so the port that answered
                        // stays connected for RTU_Mode.
                        break;
                    }
                }
                m_ModbusCtx.GenDisConnCtxByRTU();
            }

            return RTU_Mode();
        }

        /// <summary>
        /// 獲取當前判斷是否為RUN模式
        /// </summary>
        /// <returns></returns>
        public bool ProjectGetSystemIsStop()
        {
            CurSystemStatus = m_General.GetSystemStatus(0);
            // Normal is the status these project methods treat as stopped, and
            // ProjectSetSystemStop sets the same value.
            return (CurSystemStatus == SystemStatus.Normal) ? true : false;
        }

        /// <summary>
        /// 設定為STOP
        /// </summary>
        /// <returns></returns>
        public bool ProjectSetSystemStop()
        {
            return m_General.SetSystemStatus(SystemStatus.Normal, 0);
        }

        /// <summary>
        /// Get所有訊息
        /// </summary>
        /// <returns></returns>
        public bool ProjectGetSlaveInfo()
        {
            //重新獲取從站的參數
            var firstMessage = RTU_ModuleSettingsLoad();
            return true;
        }


        /// <summary>
        /// 當某個步驟有錯誤時自動將錯誤原因發送到 Discord Webhook 報告
        /// </summary>
        private void AutoSendErrorToDiscord(TryCatchResult_Model result)
        {
            // 若 URL 是預設值或空字串，則不發送
            if (string.IsNullOrWhiteSpace(DiscordWebhookUrl))
            {
                // An empty or blank webhook URL turns reporting off without any network call.
                return;
            }

            try
            {
                using (var httpClient = new HttpClient())
                {
                    // PostAsync(...).Result blocks the calling thread until a reply arrives or the
                    // 10-second timeout ends.
                    httpClient.Timeout = TimeSpan.FromSeconds(10);

                    string productName = result.ModuleName ?? "未知模組";
                    string errorCodeHex = "0x" + result.ErrorCode.ToString("X2");
                    string rawError = result.ErrorReason ?? "無詳細說明";

                    // Discord 限制字數。截斷過長的 StackTrace
                    if (rawError.Length > 900)
                    {
                        rawError = rawError.Substring(0, 900) + "\\n...（已截斷）";
                    }

                    // 跳脫 JSON 特殊字元
                    rawError = rawError.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\n");

                    // 拼出 Embed 的 JSON
                    // 包含 description (模組名稱)、錯誤碼 (HEX) 與 錯誤內容
                    var embedJson = $@"{{
                      ""username"": ""i-Designer 韌體更新錯誤回報"",
                      ""embeds"": [
                        {{
                          ""title"": ""❌ 韌體更新失敗"",
                          ""color"": 16711680,
                          ""timestamp"": ""{System.DateTime.UtcNow.ToString("o")}"",
                          ""fields"": [
                            {{ ""name"": ""模組名稱"", ""value"": ""{productName}"", ""inline"": true }},
                            {{ ""name"": ""錯誤碼"", ""value"": ""{errorCodeHex}"", ""inline"": true }},
                            {{ ""name"": ""錯誤詳細"", ""value"": ""{rawError}"" }}
                          ]
                        }}
                      ]
                    }}";

                    // The body is sent as UTF-8 JSON, so the non-ASCII field names and values
                    // reach the webhook unchanged.
                    var content = new StringContent(embedJson, System.Text.Encoding.UTF8, "application/json");

                    // POST 到 Discord Webhook
                    var response = httpClient.PostAsync(DiscordWebhookUrl, content).Result;
                }
            }
            catch (Exception)
            {
                // 發送時發生例外狀況 (如完全無網路連線)
                // 在此處我們捕捉並吃掉例外，確保不影響主要的 i-Designer 產品使用流程
            }
        }
    }
}
