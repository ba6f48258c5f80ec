/*
 * Runs the long device operations of the online C-series view on a BackgroundWorker and decides
 * what follows each run. BackgroundWorker_DoWork picks a routine from m_CurrentProcessTag:
 * firmware update stage 1 or 2, pairing, save, save all, module import or reset.
 * BackgroundWorker_RunWorkerCompleted reads the TryCatchResult_Model from e.Result and, judging by
 * the same tag, reloads settings, refreshes the UI, or changes the tag and calls RunWorkerAsync
 * again; stage 1 can lead to stage 2, and many failures lead to a Reset run. The tag is therefore
 * shared state that must be set before each RunWorkerAsync and left unchanged until completion. A
 * timer polls status and register data for the selected RTU module and pushes it to the matching
 * panel, and Factory_Reset runs synchronously on the UI thread after the user confirms.
 */
using DevExpress.XtraLayout;
using HslCommunication.Profinet.Omron;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Fentavex.idesigner.FENTAVEXLib.CSeries;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.ENUMS;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using Newtonsoft.Json;
using System.IO.Compression;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.Models;
using DevExpress.XtraBars;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    /// <summary>
    /// CSeries的用戶控制項（Online mode中的UI、功能和流程）
    /// </summary>
    partial class UcCSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 這是背景執行緒的工作。
        /// 凡進行Save、Pair、Reboot都會經過這邊
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Set at the start of every run and cleared at the start of RunWorkerCompleted, so it
            // is briefly false between a completed run and a chained one.
            IsBackgroundWorking = true;

            // The tag strings here must match the ones tested in RunWorkerCompleted exactly; an
            // unknown tag does no work, e.Result stays null, and the completion handler has no
            // branch for it.
            if (m_CurrentProcessTag == "FirmwareUpdate_1")
            {
                // Stage 1 of the firmware update; its result, together with CurrentCMD14State,
                // decides in the completion handler whether stage 2 runs.
                Process_FirmwareUpdate_1(e);
            }
            else if(m_CurrentProcessTag == "FirmwareUpdate_2")
            {
                Process_FirmwareUpdate_2(e);
            }
            else if (m_CurrentProcessTag == "Pair")
            {
                // Pairing only does work in coupler RTU mode; in any other mode e.Result stays
                // null, which the completion handler treats as a failure and follows with a Reset
                // run.
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    RTU_AutoPairProcess(e);
                }         
            }
            else if (m_CurrentProcessTag == "Save")
            {
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    // For GF2-SP01T the predicate also keeps every entry whose ParentID is the
                    // SP01T GUID, so its sub modules are written in the same pass.
                    if (FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                    {
                        //SP01T全選的狀況，需要將SP01T該筆記錄也加入save名單
                        List<CSeriesBusChild> tempList = _CSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID || m.ParentID == FmMain.CurrentOnlineGUID);
                        RTU_SaveProcess(tempList, e);
                    }
                    else
                    {
                        // Only the entry whose ID equals the current online GUID is written;
                        // FindAll returns an empty list, not null, when nothing matches.
                        List<CSeriesBusChild> tempList = _CSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID);
                        RTU_SaveProcess(tempList, e);
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    // EtherCAT save uses the same single-entry selection as the RTU path but
                    // ignores the SP01T child case.
                    List<CSeriesBusChild> tempList = _CSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID);
                    EtherCAT_SaveProcess(tempList, e);
                }
            }
            else if (m_CurrentProcessTag == "SaveAll")
            {
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    // SaveAll passes the whole bus list unfiltered, in list order.
                    RTU_SaveProcess(_CSeriesBusChildList, e);
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    EtherCAT_SaveProcess(_CSeriesBusChildList, e);
                }
            }
            else if (m_CurrentProcessTag == "AllModuleImport")
            {
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    // A full import writes UpdateCSeriesBusChildList, the imported set, instead of
                    // the live _CSeriesBusChildList.
                    RTU_SaveProcess(UpdateCSeriesBusChildList, e);
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    //應該不會進來這塊
                }
            }
            else if (m_CurrentProcessTag == "SingleModuleImport")
            {
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    //主要是因為MB10T而改的。（a.外來module接在9slave前端時，然後MB10T的sub module接在該外來module，會發現怎麼調都會有問題。
                    //所以這樣想，flash時slave id固定帶1或249就好。但是跟燒baudrate、ip address一樣會同時更新dgv1的值。

                    //重要的是 currentmodbusid的值，為了給顯示狀態機錯誤和handshake錯誤用的，這個值是被稱呼為modbusSlaveid或current modbusid，
                    //所以要讓他在進行sfaveid燒入時跟燒入前值一樣，但是同時由於更新dgv1的Module字串，需要用到guid這個索引，所以changemodbusid需要傳入guid來指出自己
                    string tempGUID = _CSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID).ModbusID;
                    // Although it is called tempGUID, the variable holds the ModbusID string of
                    // the entry found by the current GUID, and it is passed as the extra third
                    // argument of RTU_SaveProcess.
                    RTU_SaveProcess(UpdateCSeriesBusChildList, e, tempGUID);
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {

                }
            }
            else if (m_CurrentProcessTag == "Reset")
            {
                // Reset is started directly by this tag and is also the tag the completion handler
                // switches to after most failures.
                Process_Reset(e);
            }
        }

        /// <summary>
        /// 收到進度改變訊號，將值回傳給barProgress
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The percentage reported by the worker's routines is written straight into the
            // progress bar item.
            m_BarProgress.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// 該ProcessBar完成後
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsBackgroundWorking = false;           

            // Set on every completion, before the tag is examined.
            IsModuleNull = true;
            // The as cast yields null when the worker set no result or a different type; the
            // ?.Success == true checks below treat null as failure.
            TryCatchResult_Model tryCatchResult_Model = e.Result as TryCatchResult_Model;

            if (m_CurrentProcessTag == "FirmwareUpdate_1")
            {
                if (tryCatchResult_Model?.Success == true)
                {
                    // CurrentCMD14State chooses the follow-up: 0x81 goes straight to stage 2, 0x84
                    // asks the user first, 0x83 shows an error and resets; for any other value no
                    // further run is started.
                    if (CurrentCMD14State == 0x81)
                    {
                        // The tag is changed before RunWorkerAsync so the next DoWork, and this
                        // handler on its next call, take the stage 2 branches; restarting here
                        // works because the worker is no longer busy when RunWorkerCompleted is
                        // raised.
                        m_CurrentProcessTag = "FirmwareUpdate_2";
                        m_BackgroundWorker.RunWorkerAsync();
                    }
                    else if (CurrentCMD14State == 0x84)
                    {
                        // Yes sets m_UnlockFirmwareVer before stage 2 starts; the flag is cleared
                        // again when stage 2 completes.
                        if (ShowMessageBox(m_LocalMessage_Model.MessageInfo_2, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            m_UnlockFirmwareVer = true;
                            m_CurrentProcessTag = "FirmwareUpdate_2";
                            m_BackgroundWorker.RunWorkerAsync();
                            return;
                        }
                        else
                        {
                            // Declining ends the update by rebooting through a Reset run, with a
                            // splash screen shown until that run completes.
                            m_CurrentProcessTag = "Reset";
                            PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                            ShowSplashScreen(tempLangModel.Rebooting);

                            m_BackgroundWorker.RunWorkerAsync();
                        }
                    }
                    else if (CurrentCMD14State == 0x83)
                    {
                        // The error box is modal, so the Reset run below only starts after the
                        // user closes it.
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_33, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_10);


                        m_CurrentProcessTag = "Reset";
                        PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                        ShowSplashScreen(tempLangModel.Rebooting);

                        m_BackgroundWorker.RunWorkerAsync();

                        return;
                    }
                }
                else
                {

                    // ErrorCode is printed with X2, at least two hex digits: 10 gives "0x0A" and
                    // 300 gives "0x12C".
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_108 + m_LocalMessage_Model.MessageInfo_110 + "0x" + tryCatchResult_Model.ErrorCode.ToString("X2"), m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35 + m_LocalMessage_Model.MessageInfo_110 + "0x" + tryCatchResult_Model.ErrorCode.ToString("X2"));


                    m_CurrentProcessTag = "Reset";
                    PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                    ShowSplashScreen(tempLangModel.Rebooting);

                    m_BackgroundWorker.RunWorkerAsync();
                }

            }
            else if (m_CurrentProcessTag == "FirmwareUpdate_2")
            {
                // The progress bar is hidden and the unlock flag cleared whatever the outcome, so
                // a later update asks about unlocking again.
                m_BarProgress.EditValue = 0;
                m_BarStatus.Visibility = BarItemVisibility.Never;
                m_BarProgress.Visibility = BarItemVisibility.Never;
                m_UnlockFirmwareVer = false;

                if (tryCatchResult_Model?.Success == true)
                {
                    ShowSplashScreen(tempLangModel.Reloading);
                    // Names containing "GF2-C" reload as a coupler; every other module reloads
                    // only itself.
                    string result = RTU_ModuleSettingsLoad(FmMain.CurrentOnlineModuleName.Contains("GF2-C") ? ENUM_RelodType.Coupler : ENUM_RelodType.Single);

                    // The load returns warning text, or an empty string when it succeeded.
                    if (!string.IsNullOrEmpty(result))
                    {
                        PrintLog(PrintLog.LogLevel.WARNING, result);
                    }
                    else
                    {
                        PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                    }

                    CloseSplashScreen();
                    // The splash is closed before the settings view is refreshed and the modal
                    // completion box appears.
                    ModuleSettingsRefresh();
                    PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_12);
                    ShowMessageBox(m_LocalLog_Model.PrintLogInfo_12, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_108 + m_LocalMessage_Model.MessageInfo_110 + "0x" + tryCatchResult_Model.ErrorCode.ToString("X2"), m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35 + m_LocalMessage_Model.MessageInfo_110 + "0x" + tryCatchResult_Model.ErrorCode.ToString("X2"));

                    // A failed stage 2 also ends with a Reset run, which reloads all settings when
                    // it succeeds.
                    m_CurrentProcessTag = "Reset";
                    PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                    ShowSplashScreen(tempLangModel.Rebooting);

                    m_BackgroundWorker.RunWorkerAsync();
                }
            }
            else if (m_CurrentProcessTag == "Pair")
            {               
                if (tryCatchResult_Model?.Success == true)
                {
                    PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_14);

                    // After switching to RTU mode, the full settings load comes before the diagram
                    // repaint and the tree refresh, so both draw the freshly loaded list.
                    RTU_Mode();

                    PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_4);
                    ShowSplashScreen(tempLangModel.ModuleSettingsLoading);

                    string result = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                    DiagramPaint();
                    moduleTreeList.RefreshDataSource();
                    moduleTreeList.ExpandAll();

                    if (!string.IsNullOrEmpty(result))
                    {
                        PrintLog(PrintLog.LogLevel.WARNING, result);
                    }
                    else
                    {
                        PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                    }

                    string totalByteResult = string.Empty;
                    
                    // TotalByteCheck returns warning text, or an empty string when the totals are
                    // within limits.
                    totalByteResult = TotalByteCheck();
                    if (!string.IsNullOrEmpty(totalByteResult))
                    {
                        PrintLog(PrintLog.LogLevel.WARNING, totalByteResult);
                    }
                    CloseSplashScreen();
                    // Controls are only enabled on a successful pair; the failure path goes to a
                    // Reset run instead.
                    EnableAllControl();

                    

                    // The progress bar is hidden here only on success; on failure it stays visible
                    // until the Reset completion hides it.
                    m_BarProgress.EditValue = 0;
                    m_BarStatus.Visibility = BarItemVisibility.Never;
                    m_BarProgress.Visibility = BarItemVisibility.Never;
                }
                else
                {
                    // Only error code 245 gets the exception dialog; every other code is just
                    // logged.
                    if (tryCatchResult_Model?.ErrorCode == 245)//該錯誤要彈出彈窗
                    {
                        ShowExceptionErrorMessgeBox(m_LocalLog_Model.PrintLogInfo_32, tryCatchResult_Model.Feature, tryCatchResult_Model.ErrorCode, tryCatchResult_Model.ErrorReason);
                    }

                    // The null-safe form logs "0x00" when no result was returned at all.
                    PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_32 + m_LocalMessage_Model.MessageInfo_110 + "0x" + (tryCatchResult_Model?.ErrorCode ?? 0).ToString("X2"));

                    // Any pairing failure, including a null result, ends in a Reset run.
                    m_CurrentProcessTag = "Reset";
                    PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                    ShowSplashScreen(tempLangModel.Rebooting);

                    m_BackgroundWorker.RunWorkerAsync();
                }         
            }
            else if (m_CurrentProcessTag == "Save" || m_CurrentProcessTag == "SaveAll" || m_CurrentProcessTag == "SingleModuleImport" || m_CurrentProcessTag == "AllModuleImport")
            {
                // Save, SaveAll and both import tags share this completion logic; the online mode
                // then chooses the RTU or EtherCAT handling.
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    if (tryCatchResult_Model?.Success == true)
                    {                        
                        ShowSplashScreen(tempLangModel.Reloading);
                        string result = string.Empty;

                        // Whole-bus writes reload every module; single-module writes reload only
                        // the current one.
                        if (m_CurrentProcessTag == "SaveAll" || m_CurrentProcessTag == "AllModuleImport")
                        {
                            result = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                        }
                        else
                        {
                            result = RTU_ModuleSettingsLoad(ENUM_RelodType.Single);
                        }
                        if (!string.IsNullOrEmpty(result))
                        {
                            PrintLog(PrintLog.LogLevel.WARNING, result);
                        }
                        else
                        {
                            PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }

                        string totalByteResult = string.Empty;
                        totalByteResult = TotalByteCheck();
                        if (!string.IsNullOrEmpty(totalByteResult))
                        {
                            PrintLog(PrintLog.LogLevel.WARNING, totalByteResult);
                        }

                        // Only the SP01T save can include child entries, so only then is the
                        // module tree refreshed and expanded.
                        if (FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                        {
                            moduleTreeList.RefreshDataSource();
                            moduleTreeList.ExpandAll();

                        }

                        CloseSplashScreen();
                        // The progress bar is reset and hidden after the splash closes, before the
                        // settings view refresh.
                        m_BarProgress.EditValue = 0;
                        m_BarStatus.Visibility = BarItemVisibility.Never;
                        m_BarProgress.Visibility = BarItemVisibility.Never;

                        ModuleSettingsRefresh();
                        PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                    }
                    else
                    {
                        // On RTU failure the progress bar is hidden but nothing is reloaded; the
                        // view is refreshed from the data already in memory.
                        m_BarStatus.Visibility = BarItemVisibility.Never;
                        m_BarProgress.Visibility = BarItemVisibility.Never;

                        // Only error code 246 gets the exception dialog here; other codes are only
                        // logged.
                        if (tryCatchResult_Model.ErrorCode == 246)//該錯誤要彈出彈窗
                        {
                            ShowExceptionErrorMessgeBox(m_LocalLog_Model.PrintLogInfo_30, tryCatchResult_Model.Feature, tryCatchResult_Model.ErrorCode, tryCatchResult_Model.ErrorReason);
                        }

                        // The view is refreshed even after a failed write.
                        ModuleSettingsRefresh();
                        PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30 + m_LocalMessage_Model.MessageInfo_110 + "0x" + tryCatchResult_Model.ErrorCode.ToString("X2"));
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    if (tryCatchResult_Model?.Success == true)
                    {
                        // After a successful EtherCAT write the master is reinitialised before
                        // anything is reloaded.
                        CloseSplashScreen();

                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_113, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The adapter setting is cut after its first "}" and the brace is put
                        // back, for example "{ABC}Ethernet" becomes "{ABC}"; a setting without "}"
                        // gets one appended. A false reinit or a configure count of zero or less
                        // counts as failure.
                        if(!SOEM.soem_reinit(EtherCAThandle, Properties.Settings.Default.CSeriesNetworkAdapter.Split('}')[0] + "}") || SOEM.soem_configure(EtherCAThandle) <= 0)
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_103, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            // On a failed reinit the device is disconnected and the method
                            // returns, skipping the reload and refresh below.
                            DeviceDisConnect(true);
                            return;
                        }

                        ShowSplashScreen(tempLangModel.Reloading);
                        // EtherCAT always reloads the whole bus, even when only one module was
                        // saved.
                        string result = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);

                        if (!string.IsNullOrEmpty(result))
                        {
                            PrintLog(PrintLog.LogLevel.WARNING, result);
                        }
                        else
                        {
                            PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }

                        CloseSplashScreen();
                        ModuleSettingsRefresh();
                        PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                    }
                    else
                    {
                        // On EtherCAT only error code 247 gets the exception dialog.
                        if (tryCatchResult_Model.ErrorCode == 247)//該錯誤要彈出彈窗
                        {
                            ShowExceptionErrorMessgeBox(m_LocalLog_Model.PrintLogInfo_30, tryCatchResult_Model.Feature, tryCatchResult_Model.ErrorCode, tryCatchResult_Model.ErrorReason);
                        }


                        // Unlike the RTU failure path, the EtherCAT failure path still reloads all
                        // settings from the device before logging the error.
                        ShowSplashScreen(tempLangModel.Reloading);
                        string result = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);

                        if (!string.IsNullOrEmpty(result))
                        {
                            PrintLog(PrintLog.LogLevel.WARNING, result);
                        }
                        else
                        {
                            PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }

                        CloseSplashScreen();

                        PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30 + m_LocalMessage_Model.MessageInfo_110 + "0x" + tryCatchResult_Model.ErrorCode.ToString("X2"));

                        ModuleSettingsRefresh();
                    }
                }
            }
            else if(m_CurrentProcessTag == "Reset")
            {
                // The Reset completion hides the progress bar for both outcomes; it is where
                // failed pairing and firmware runs end up.
                m_BarStatus.Visibility = BarItemVisibility.Never;
                m_BarProgress.Visibility = BarItemVisibility.Never;
                if (tryCatchResult_Model?.Success == true)
                {
                    ShowSplashScreen(tempLangModel.Reloading);
                    // After a successful reset every module is reloaded, whatever module was
                    // selected.
                    string result = RTU_ModuleSettingsLoad(ENUM_RelodType.All);

                    if (!string.IsNullOrEmpty(result))
                    {
                        PrintLog(PrintLog.LogLevel.WARNING, result);
                    }
                    else
                    {
                        PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                    }

                    CloseSplashScreen();
                    ModuleSettingsRefresh();

                    PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_36);
                    ShowMessageBox(m_LocalLog_Model.PrintLogInfo_36, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The rebooting splash shown before the Reset run is closed before any error
                    // box.
                    CloseSplashScreen();

                    // Error code 252 gets the exception dialog; every other code gets a generic
                    // two-line message joined with CRLF.
                    if (tryCatchResult_Model.ErrorCode == 252)//該錯誤要彈出彈窗
                    {
                        ShowExceptionErrorMessgeBox(m_LocalMessage_Model.MessageInfo_109, tryCatchResult_Model.Feature, tryCatchResult_Model.ErrorCode, tryCatchResult_Model.ErrorReason);
                    }
                    else
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_109 + "\r\n" + m_LocalMessage_Model.MessageInfo_107, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_38 + m_LocalMessage_Model.MessageInfo_110 + "0x" + tryCatchResult_Model.ErrorCode.ToString("X2"));
                    // A failed reset disconnects the device and starts no further run, ending the
                    // chain of runs.
                    DeviceDisConnect(true);
                }
            }
        }

        public void ExportEDSFile()
        {
        }

        /// <summary>
        /// 用來顯示畫面左下方的i/q通訊資料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Polling only happens in coupler RTU mode; in other modes each tick does nothing.
            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                // Each module family below follows the same pattern: read the two status bytes,
                // read the full register data only when both are 4, and otherwise send a fresh
                // model holding just the two status bytes, so the panel still shows the state.
                if (FmMain.CurrentOnlineModuleName == "GF2-DI01T" || FmMain.CurrentOnlineModuleName == "GF2-DI02T" ||
                FmMain.CurrentOnlineModuleName == "GF2-DQ01T" || FmMain.CurrentOnlineModuleName == "GF2-DQ02T")
                {
                    Fentavex.idesigner.Models.PollingInfo_Model tempCSeriesIO_PollingInfo = new Fentavex.idesigner.Models.PollingInfo_Model();

                    // Byte 0 is copied as the program sector status and byte 1 as the FSM status,
                    // both here and in every branch below.
                    byte[] tempStatusAndError1 = ((IGeneral)m_General).GetSystemStatusAndError1(0, 0);
                    if (tempStatusAndError1[0] == 4 && tempStatusAndError1[1] == 4)//programming sector 和FSM都要是在service狀態下的時候，才進來這
                    {
                        // A null result leaves the panel unchanged for this tick, so it keeps
                        // showing the last data it received.
                        tempCSeriesIO_PollingInfo = ((IGeneral)m_General).GetDigitalPollingRegisterData(FmMain.CurrentModbusID);
                        if (tempCSeriesIO_PollingInfo != null)
                        {
                            tempCSeriesIO_PollingInfo.ProgramSectorStatus = tempStatusAndError1[0];
                            tempCSeriesIO_PollingInfo.FSMStatus = tempStatusAndError1[1];
                            ucDigital_Plus.LoadPollingStatusInfo(tempCSeriesIO_PollingInfo);
                        }
                    }
                    else
                    {
                        // The model here is the empty one created above, so only the two status
                        // fields carry values.
                        tempCSeriesIO_PollingInfo.ProgramSectorStatus = tempStatusAndError1[0];
                        tempCSeriesIO_PollingInfo.FSMStatus = tempStatusAndError1[1];
                        ucDigital_Plus.LoadPollingStatusInfo(tempCSeriesIO_PollingInfo);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName == "GF2-AI01T" || FmMain.CurrentOnlineModuleName == "GF2-AI02T" ||
                FmMain.CurrentOnlineModuleName == "GF2-AQ01T" || FmMain.CurrentOnlineModuleName == "GF2-AQ02T")
                {
                    // Analog input and output modules use the analog register reader and the
                    // analog panel.
                    Fentavex.idesigner.Models.PollingInfo_Model tempCSeriesIO_PollingInfo = new Fentavex.idesigner.Models.PollingInfo_Model();

                    byte[] tempStatusAndError1 = ((IGeneral)m_General).GetSystemStatusAndError1(0, 0);
                    if (tempStatusAndError1[0] == 4 && tempStatusAndError1[1] == 4)//programming sector 和FSM都要是在service狀態下的時候，才進來這
                    {
                        tempCSeriesIO_PollingInfo = ((IGeneral)m_General).GetAnalogPollingRegisterData(FmMain.CurrentModbusID);
                        if (tempCSeriesIO_PollingInfo != null)
                        {
                            tempCSeriesIO_PollingInfo.ProgramSectorStatus = tempStatusAndError1[0];
                            tempCSeriesIO_PollingInfo.FSMStatus = tempStatusAndError1[1];
                            ucAnalog_Plus.LoadPollingStatusInfo(tempCSeriesIO_PollingInfo);
                        }
                    }
                    else
                    {
                        tempCSeriesIO_PollingInfo.ProgramSectorStatus = tempStatusAndError1[0];
                        tempCSeriesIO_PollingInfo.FSMStatus = tempStatusAndError1[1];
                        ucAnalog_Plus.LoadPollingStatusInfo(tempCSeriesIO_PollingInfo);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("Sub"))
                {
                    // Names containing "Sub" are checked after the exact digital and analog names;
                    // their data is read through m_SP01T with the parent's Modbus ID.
                    Fentavex.idesigner.Models.PollingInfo_Model tempCSeriesIO_PollingInfo = new Fentavex.idesigner.Models.PollingInfo_Model();

                    byte[] tempStatusAndError1 = ((IGeneral)m_General).GetSystemStatusAndError1(0, 0);
                    if (tempStatusAndError1[0] == 4 && tempStatusAndError1[1] == 4)//programming sector 和FSM都要是在service狀態下的時候，才進來這
                    {
                        // The parent is found through the sub module's ParentID, and its ModbusID
                        // string must parse as a byte from 0 to 255.
                        string SP01TGUID = _CSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID).ParentID;
                        byte SP01TModbusID = byte.Parse(_CSeriesBusChildList.Find(m => m.ID == SP01TGUID).ModbusID);

                        // The parent's ID, the sub module's ID and the module name are all passed
                        // so the reader can reach the sub module through its parent.
                        tempCSeriesIO_PollingInfo = ((IModbusRTU)m_SP01T).GetSubModulePollingRegisterData(SP01TModbusID, FmMain.CurrentModbusID, FmMain.CurrentOnlineModuleName);
                        if (tempCSeriesIO_PollingInfo != null)
                        {
                            tempCSeriesIO_PollingInfo.ProgramSectorStatus = tempStatusAndError1[0];
                            tempCSeriesIO_PollingInfo.FSMStatus = tempStatusAndError1[1];
                            ucSubModule_Plus.LoadPollingStatusInfo(tempCSeriesIO_PollingInfo);
                        }
                    }
                    else
                    {
                        tempCSeriesIO_PollingInfo.ProgramSectorStatus = tempStatusAndError1[0];
                        tempCSeriesIO_PollingInfo.FSMStatus = tempStatusAndError1[1];
                        ucSubModule_Plus.LoadPollingStatusInfo(tempCSeriesIO_PollingInfo);
                    }                       
                }
                else if (FmMain.CurrentOnlineModuleName == "GF2-RT01T" || FmMain.CurrentOnlineModuleName== "GF2-TC01T")
                {
                    // RT01T and TC01T use the analog register reader but send the data to the RTD
                    // panel.
                    Fentavex.idesigner.Models.PollingInfo_Model tempCSeriesIO_PollingInfo = new Fentavex.idesigner.Models.PollingInfo_Model();

                    byte[] tempStatusAndError1 = ((IGeneral)m_General).GetSystemStatusAndError1(0, 0);
                    if (tempStatusAndError1[0] == 4 && tempStatusAndError1[1] == 4)//programming sector 和FSM都要是在service狀態下的時候，才進來這
                    {
                        tempCSeriesIO_PollingInfo = ((IGeneral)m_General).GetAnalogPollingRegisterData(FmMain.CurrentModbusID);
                        if (tempCSeriesIO_PollingInfo != null)
                        {
                            tempCSeriesIO_PollingInfo.ProgramSectorStatus = tempStatusAndError1[0];
                            tempCSeriesIO_PollingInfo.FSMStatus = tempStatusAndError1[1];
                            ucRTD_Plus.LoadPollingStatusInfo(tempCSeriesIO_PollingInfo);
                        }
                    }
                    else
                    {
                        tempCSeriesIO_PollingInfo.ProgramSectorStatus = tempStatusAndError1[0];
                        tempCSeriesIO_PollingInfo.FSMStatus = tempStatusAndError1[1];
                        ucRTD_Plus.LoadPollingStatusInfo(tempCSeriesIO_PollingInfo);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName == "GF2-HC01T")
                {
                    // HC01T and HC02T share ucHC_Plus but use separate register readers.
                    Fentavex.idesigner.Models.PollingInfo_Model tempCSeriesIO_PollingInfo = new Fentavex.idesigner.Models.PollingInfo_Model();

                    byte[] tempStatusAndError1 = ((IGeneral)m_General).GetSystemStatusAndError1(0, 0);
                    if (tempStatusAndError1[0] == 4 && tempStatusAndError1[1] == 4)//programming sector 和FSM都要是在service狀態下的時候，才進來這
                    {
                        tempCSeriesIO_PollingInfo = ((IGeneral)m_General).GetHC01TPollingRegisterData(FmMain.CurrentModbusID);
                        if (tempCSeriesIO_PollingInfo != null)
                        {
                            tempCSeriesIO_PollingInfo.ProgramSectorStatus = tempStatusAndError1[0];
                            tempCSeriesIO_PollingInfo.FSMStatus = tempStatusAndError1[1];
                            ucHC_Plus.LoadPollingStatusInfo(tempCSeriesIO_PollingInfo);
                        }
                    }
                    else
                    {
                        tempCSeriesIO_PollingInfo.ProgramSectorStatus = tempStatusAndError1[0];
                        tempCSeriesIO_PollingInfo.FSMStatus = tempStatusAndError1[1];
                        ucHC_Plus.LoadPollingStatusInfo(tempCSeriesIO_PollingInfo);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName == "GF2-HC02T")
                {
                    Fentavex.idesigner.Models.PollingInfo_Model tempCSeriesIO_PollingInfo = new Fentavex.idesigner.Models.PollingInfo_Model();

                    byte[] tempStatusAndError1 = ((IGeneral)m_General).GetSystemStatusAndError1(0, 0);
                    if (tempStatusAndError1[0] == 4 && tempStatusAndError1[1] == 4)//programming sector 和FSM都要是在service狀態下的時候，才進來這
                    {
                        tempCSeriesIO_PollingInfo = ((IGeneral)m_General).GetHC02TPollingRegisterData(FmMain.CurrentModbusID);
                        if (tempCSeriesIO_PollingInfo != null)
                        {
                            tempCSeriesIO_PollingInfo.ProgramSectorStatus = tempStatusAndError1[0];
                            tempCSeriesIO_PollingInfo.FSMStatus = tempStatusAndError1[1];
                            ucHC_Plus.LoadPollingStatusInfo(tempCSeriesIO_PollingInfo);
                        }
                    }
                    else
                    {
                        tempCSeriesIO_PollingInfo.ProgramSectorStatus = tempStatusAndError1[0];
                        tempCSeriesIO_PollingInfo.FSMStatus = tempStatusAndError1[1];
                        ucHC_Plus.LoadPollingStatusInfo(tempCSeriesIO_PollingInfo);
                    }
                }
            }
        }

        /// <summary>
        /// 將該模式切換為Factory Reset模式，並寫入相對應CMD_14。只有在RTU mode下才行
        /// </summary>
        public void Factory_Reset()
        {
            // The first confirmation names the current Modbus ID; anything other than Yes leaves
            // the device untouched.
            if (ShowMessageBox(m_LocalMessage_Model.MessageInfo_63 + FmMain.CurrentModbusID.ToString() + m_LocalMessage_Model.MessageInfo_64, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (FmMain.CurrentOnlineModuleName.Contains("GF2-SP01T"))
                {
                    // SP01T needs a second confirmation, and declining returns before any command
                    // is sent.
                    if (ShowMessageBox(m_LocalMessage_Model.MessageInfo_136, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // If the device rejects the reset, only an error is logged: no reload, no splash
                // and no refresh.
                if (!((IGeneral)m_General).FactoryReset(FmMain.CurrentModbusID))
                {
                    PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_39);
                    return;
                }

                string result = string.Empty;

                // Only RTU mode reloads here; in other modes result stays empty, so the success
                // log, splash close and refresh below still run.
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    if (FmMain.CurrentOnlineModuleName.Contains("GF2-C"))
                    {
                        ShowSplashScreen(tempLangModel.Reloading);
                        // Couplers reload coupler scope; plain modules reload single scope.
                        result = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                    }
                    else if (FmMain.CurrentOnlineModuleName.Contains("GF2-SP01T"))
                    {
                        //需要執行該task所以直接跳出不用繼續下去了
                        Addressing();
                        // Returning here also skips the log, splash close and refresh below; no
                        // splash was shown on this path.
                        return;  
                    }
                    else
                    {
                        ShowSplashScreen(tempLangModel.Reloading);
                        result = RTU_ModuleSettingsLoad(ENUM_RelodType.Single);
                    }
                }

                // As in the worker completion, empty text means the reload succeeded and non-empty
                // text is logged as a warning.
                if (!string.IsNullOrEmpty(result))
                {
                    PrintLog(PrintLog.LogLevel.WARNING, result);
                }
                else
                {
                    PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                }
                CloseSplashScreen();
                ModuleSettingsRefresh();
            }
        }
    }
}
