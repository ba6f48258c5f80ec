/*
 * Runs the long device operations of this online view on a BackgroundWorker and handles their
 * outcome back on the UI thread. DoWork picks the job from the shared string m_CurrentProcessTag
 * (firmware update stages, pairing, save, import or reset) and from the current online mode.
 * RunWorkerCompleted reads the TryCatchResult_Model left in e.Result, then reloads settings, logs
 * and shows messages. It may also set a new tag and start the worker again, so firmware stage 1
 * leads to stage 2 or to Reset, and failed steps fall back to Reset. A timer polls the status of
 * the online module in RTU coupler mode and feeds the matching panel. Factory_Reset confirms with
 * the user, resets the module and reloads its settings.
 */
using DevExpress.XtraBars;
using Fentavex.idesigner.Models;
using i_Designer.ENUMS;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.OtherService.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        #region BackgroundWorker

        /// <summary>
        /// Runs on the worker thread. The tag must be set before RunWorkerAsync is called, because
        /// it is read here and read again in RunWorkerCompleted to pick the handler. The busy flag
        /// is raised first and is cleared only in the completion handler.
        /// </summary>
        public void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            IsBackgroundWorking = true;
            // Tags are compared as exact strings. A tag that matches no branch, or a branch whose
            // mode check fails, does no work, and e.Result is left unset for the completion
            // handler.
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
                // Pairing runs only in RTU coupler mode. In EtherCAT mode the Pair tag does
                // nothing here.
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    RTU_AutoPairProcess(e);
                }
            }
            else if (m_CurrentProcessTag == "Save")
            {
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    // For a GX-CM111 the list also takes every entry whose ParentID is the online
                    // GUID, so the coupler and its child modules are written in one pass. Any
                    // other module writes only its own entry.
                    List<GXSeriesBusChild> tagList = new List<GXSeriesBusChild>();
                    if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                        tagList = _GXSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID || m.ParentID == FmMain.CurrentOnlineGUID);
                    else
                        tagList = _GXSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID);

                    // The empty third argument sets no single-module key, unlike
                    // SingleModuleImport below, which passes the module's ModbusID.
                    RTU_SaveProcess(tagList, e, "");
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    // EtherCAT saves only the entry whose ID is the online GUID. Child entries are
                    // not gathered here, even for a coupler.
                    List<GXSeriesBusChild> tagList = _GXSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID);
                    EtherCAT_SaveProcess(tagList, e);
                }
            }
            else if (m_CurrentProcessTag == "SaveAll")
            {
                // SaveAll writes the whole bus list in either mode.
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE) { RTU_SaveProcess(_GXSeriesBusChildList, e, ""); }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE) { EtherCAT_SaveProcess(_GXSeriesBusChildList, e); }

            }
            else if (m_CurrentProcessTag == "AllModuleImport")
            {

                // Imports write UpdateGXSeriesBusChildList, not _GXSeriesBusChildList, and run
                // only in RTU coupler mode.
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE) { RTU_SaveProcess(UpdateGXSeriesBusChildList, e, ""); }
                    
            }
            else if (m_CurrentProcessTag == "SingleModuleImport")
            {
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE) {
                    // Find returns null when no entry has the online GUID, so the online module
                    // must be in the list before this tag is used.
                    string Key = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID).ModbusID;
                    RTU_SaveProcess(UpdateGXSeriesBusChildList, e, Key); }

            }
            else if (m_CurrentProcessTag == "Reset")
            {
                Process_Reset(e);
            }
            
        }

        /// <summary>
        /// Raised on the UI thread, so the bar can be written directly with whatever percentage the
        /// process reported.
        /// </summary>
        public void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            m_BarProgress.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends. The cast with as gives null when e.Result is
        /// not a TryCatchResult_Model. The success checks use result?.Success, so a null result
        /// goes to the failure branches.
        /// </summary>
        public void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsBackgroundWorking = false;
            IsModuleNull = true;
            TryCatchResult_Model result = e.Result as TryCatchResult_Model;

            if (m_CurrentProcessTag == "FirmwareUpdate_1")
            {
                #region 昇版流程-第1次更新BS
                // After stage 1 succeeds, CurrentCMD14State picks the next step. 129 goes straight
                // to stage 2, 132 asks the user first, and 131 shows an error and resets. Any
                // other value starts no further work.
                if (result?.Success == true)
                {
                    if (CurrentCMD14State == 129)
                    {
                        // The tag is changed before RunWorkerAsync so that DoWork runs stage 2.
                        // Restarting is allowed here because the worker is no longer busy once
                        // this handler runs.
                        m_CurrentProcessTag = "FirmwareUpdate_2";
                        m_BackgroundWorker.RunWorkerAsync();
                    }
                    else if (CurrentCMD14State == 132)
                    {
                        if (ShowMessageBox(m_LocalMessage_Model.MessageInfo_2, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Raised only on this confirmed path and read by stage 2. It is
                            // cleared when stage 2 completes, whatever its outcome.
                            m_UnlockFirmwareVer = true;
                            m_CurrentProcessTag = "FirmwareUpdate_2";
                            m_BackgroundWorker.RunWorkerAsync();
                        }
                        else
                        {
                            // Declining stage 2 still sends the device through Reset, with the
                            // rebooting splash shown until the Reset completion closes it.
                            m_CurrentProcessTag = "Reset";
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                            ShowSplashScreen(tempLangModel.Rebooting);
                            m_BackgroundWorker.RunWorkerAsync();
                        }
                    }
                    else if (CurrentCMD14State == 131)
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_33, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR , m_LocalLog_Model.PrintLogInfo_10);
                        m_CurrentProcessTag = "Reset";
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                        ShowSplashScreen(tempLangModel.Rebooting);
                        m_BackgroundWorker.RunWorkerAsync();
                    }
                }
                #region 刷新流程-第1次更新BS(失敗)
                else
                {
                    // Only error code 254 gets a dialog; other codes are only logged. X2 prints
                    // the code as two hex digits, so 254 is logged as "0xFE".
                    if (result.ErrorCode == 254)
                        ShowMessageBox(result.ErrorReason, m_LocalMessage_Model.MessageInfo_8 + "(" + result.ErrorCode.ToString("X2") + ")", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));

                    m_CurrentProcessTag = "Reset";
                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                    ShowSplashScreen(tempLangModel.Rebooting);
                    m_BackgroundWorker.RunWorkerAsync();

                }
                #endregion
                #endregion


            }
            else if (m_CurrentProcessTag == "FirmwareUpdate_2")
            {
                #region 昇版流程-第2次更新bs
                // The progress bar is zeroed and both bar items are shown again on both outcomes
                // of stage 2.
                m_BarProgress.EditValue = 0;
                m_BarStatus.Visibility = BarItemVisibility.Always;
                m_BarProgress.Visibility = BarItemVisibility.Always;
                m_UnlockFirmwareVer = false;
                if (result?.Success == true)
                {
                    ShowSplashScreen(tempLangModel.Reloading);

                    // A module whose name contains GX-CL reloads with the Coupler type; any other
                    // module reloads as Single.
                    string Info = RTU_ModuleSettingsLoad(FmMain.CurrentOnlineModuleName.Contains("GX-CL") ? ENUM_RelodType.Coupler : ENUM_RelodType.Single);

                    // An empty Info string means the reload reported nothing; any text it returns
                    // is logged as a warning.
                    if (!string.IsNullOrEmpty(Info))
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, Info);
                    else
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);

                    CloseSplashScreen();
                    ModuleSettingsRefresh();

                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_12);
                    ShowMessageBox(m_LocalLog_Model.PrintLogInfo_12, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    #region 流程-刷新軟體版本(失敗)
                    // Code 255 is the one shown in a dialog here, and is logged as "0xFF".
                    if (result.ErrorCode == 255)
                        ShowMessageBox(result.ErrorReason, m_LocalMessage_Model.MessageInfo_8 + "(" + result.ErrorCode.ToString("X2") + ")", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));

                    m_CurrentProcessTag = "Reset";
                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                    ShowSplashScreen(tempLangModel.Rebooting);
                    m_BackgroundWorker.RunWorkerAsync();
                    #endregion
                }
                #endregion
            }
            else if (m_CurrentProcessTag == "Pair")
            {
                #region 配對
                // A successful pairing switches to RTU mode and loads every module's settings. It
                // then redraws the diagram and refreshes the tree before checking the total byte
                // count.
                if (result?.Success == true)
                {
                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_14);
                    RTU_Mode();

                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_4);

                    ShowSplashScreen(tempLangModel.ModuleSettingsLoading);

                    string Info = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                    DiagramPaint();

                    moduleTreeList.RefreshDataSource();
                    moduleTreeList.ExpandAll();

                    if (!string.IsNullOrEmpty(Info))
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, Info);
                    else
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);

                    string TotalByte = string.Empty;
                    // A non-empty string from TotalByteCheck is logged as a warning; an empty one
                    // adds no log line.
                    TotalByte = TotalByteCheck();
                    if (!string.IsNullOrEmpty(TotalByte))
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, TotalByte);
                    }

                    CloseSplashScreen();

                    // Controls are enabled only after a successful pairing. The failure path goes
                    // to Reset instead.
                    EnableAllControl();
                    m_BarProgress.EditValue = 0;
                    m_BarStatus.Visibility = BarItemVisibility.Always;
                    m_BarProgress.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    // Code 245 gets the exception dialog, and every code is logged, for example
                    // 245 as "0xF5".
                    if (result.ErrorCode == 245)
                        ShowExceptionErrorMessgeBox(m_LocalLog_Model.PrintLogInfo_32, result.Feature, result.ErrorCode, result.ErrorReason);

                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_32 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));

                    m_CurrentProcessTag = "Reset";
                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                    ShowSplashScreen(tempLangModel.Rebooting);
                    m_BackgroundWorker.RunWorkerAsync();
                }
                #endregion
            }
            else if (m_CurrentProcessTag == "Save" || m_CurrentProcessTag == "SaveAll" || m_CurrentProcessTag == "SingleModuleImport" || m_CurrentProcessTag == "AllModuleImport")
            {
                #region 儲存
                // The save and import completions handle only RTU coupler and EtherCAT modes; in
                // any other mode nothing happens here.
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    if (result?.Success == true)
                    {
                        ShowSplashScreen(tempLangModel.Reloading);
                        string Info = string.Empty;
                        // The reload scope follows what was written. The whole bus is reloaded
                        // after SaveAll or AllModuleImport, and only the online module after Save
                        // or SingleModuleImport.
                        if (m_CurrentProcessTag == "SaveAll" || m_CurrentProcessTag == "AllModuleImport")
                        {
                            Info = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                        }
                        else
                        {
                            Info = RTU_ModuleSettingsLoad(ENUM_RelodType.Single);
                        }

                        
                        if (!string.IsNullOrEmpty(Info))
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, Info);
                        else
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);

                        string TotalByte = string.Empty;
                        TotalByte = TotalByteCheck();
                        if (!string.IsNullOrEmpty(TotalByte))
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, TotalByte);
                        }

                        // Only a GX-CM111 save refreshes and expands the tree, since its child
                        // entries were written with it.
                        if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                        {
                            moduleTreeList.RefreshDataSource();
                            moduleTreeList.ExpandAll();
                        }


                        CloseSplashScreen();

                        m_BarProgress.EditValue = 0;
                        m_BarStatus.Visibility = BarItemVisibility.Always;
                        m_BarProgress.Visibility = BarItemVisibility.Always;

                        ModuleSettingsRefresh();

                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                    }
                    else
                    {
                        // A failed RTU save does not reload from the device. It shows the reason,
                        // refreshes the view from the values already held and logs the code.
                        m_BarStatus.Visibility = BarItemVisibility.Always;
                        m_BarProgress.Visibility = BarItemVisibility.Always;

                        ShowMessageBox(result.ErrorReason, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ModuleSettingsRefresh();
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    if (result?.Success == true )
                    {
                        // After a successful EtherCAT save the master is set up again before any
                        // reload. The adapter setting is cut at the first closing brace and the
                        // brace put back, so a value such as "{X}tail" becomes "{X}".
                        CloseSplashScreen();
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_113, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!SOEM.soem_reinit(EtherCAThandle, Properties.Settings.Default.GXSeriesNetworkAdapter.Split('}')[0] + "}"))
                        {
                            // If re-initialising fails, the user is warned and the device is
                            // disconnected. The method then returns without reloading.
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_103, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            DeviceDisConnect(true);
                            return;
                        }

                        // A result of zero or less from configure is handled the same way as a
                        // failed re-initialisation.
                        if (SOEM.soem_configure(EtherCAThandle) <= 0) 
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_103, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            DeviceDisConnect(true);
                            return;
                        }

                        ShowSplashScreen(tempLangModel.Reloading);
                        string Info = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);

                        if (!string.IsNullOrEmpty(Info))
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, Info);
                        else
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);

           

                        CloseSplashScreen();

                        ModuleSettingsRefresh();

                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                    }
                    else
                    {
                        // Code 247 gets the exception dialog. On every EtherCAT failure the
                        // settings are still reloaded from the device before the error is logged
                        // and the view refreshed.
                        if (result.ErrorCode == 247)
                            ShowExceptionErrorMessgeBox(m_LocalLog_Model.PrintLogInfo_30, result.Feature, result.ErrorCode, result.ErrorReason);

                        ShowSplashScreen(tempLangModel.Reloading);
                        string Info = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);

                        if (!string.IsNullOrEmpty(Info))
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, Info);
                        else
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);

                        CloseSplashScreen();

                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));
                        ModuleSettingsRefresh();
                    }
                }
                #endregion
            }

            else if (m_CurrentProcessTag == "Reset")
            {
                #region 重置偏址
                // Reset completion always reloads with the RTU loader and shows both bar items
                // first. The rebooting splash opened before the restart is closed on both
                // outcomes.
                m_BarStatus.Visibility = BarItemVisibility.Always;
                m_BarProgress.Visibility = BarItemVisibility.Always;
                if (result?.Success == true)
                {
                    ShowSplashScreen(tempLangModel.Reloading);
                    string Info = RTU_ModuleSettingsLoad(ENUM_RelodType.All);

                    if (!string.IsNullOrEmpty(Info))
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, Info);
                    else
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);

                    CloseSplashScreen();
                    ModuleSettingsRefresh();

                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_36);
                    ShowMessageBox(m_LocalLog_Model.PrintLogInfo_36, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    
                    CloseSplashScreen();

                    // Code 252 gets the exception dialog. Any other code gets a combined error
                    // message joined by a line break.
                    if (result.ErrorCode == 252)
                        ShowExceptionErrorMessgeBox(m_LocalMessage_Model.MessageInfo_109, result.Feature, result.ErrorCode, result.ErrorReason);
                    else
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_109 + "\r\n" + m_LocalMessage_Model.MessageInfo_107, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_38 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));
                    // A failed reset ends the session by disconnecting the device.
                    DeviceDisConnect(true);
                }

                #endregion
            }
        }
        #endregion

        public void ExportEDSFile()
        {
        }

        /// <summary>
        /// Polls only in RTU coupler mode. The first two status bytes are read each tick, and only
        /// when both equal 0x04 is the full polling register data read. Otherwise the panel gets a
        /// fresh model carrying just those two bytes. Branches test the module name with Contains
        /// in a fixed order, and the first match wins.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                // Starts as an empty model so the status-only branches have an object to fill. A
                // full read replaces it, and when that read returns null the panel is not updated
                // on that tick.
                PollingInfo_Model model = new PollingInfo_Model();
                var polling = m_General.GetSystemStatusAndError1(0);
                if (FmMain.CurrentOnlineModuleName.Contains("GX-D"))
                {
                    if (polling[0] == 0x04 && polling[1] == 0x04)
                    {
                        model = m_General.GetDigitalPollingRegisterData(FmMain.CurrentModbusID);
                        if (model != null)
                        {
                            model.ProgramSectorStatus = polling[0];
                            model.FSMStatus = polling[1];
                            ucDigital_Plus.LoadPollingStatusInfo(model);
                        }
                    }
                    else
                    {
                        model.ProgramSectorStatus = polling[0];
                        model.FSMStatus = polling[1];
                        ucDigital_Plus.LoadPollingStatusInfo(model);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GX-A"))
                {
                    if (polling[0] == 0x04 && polling[1] == 0x04)
                    {
                        model = m_General.GetAnalogPollingRegisterData(FmMain.CurrentModbusID);
                        if (model != null)
                        {
                            model.ProgramSectorStatus = polling[0];
                            model.FSMStatus = polling[1];
                            ucAnalog_Plus.LoadPollingStatusInfo(model);
                        }
                    }
                    else
                    {
                        model.ProgramSectorStatus = polling[0];
                        model.FSMStatus = polling[1];
                        ucAnalog_Plus.LoadPollingStatusInfo(model);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("Sub"))
                {
                    if (polling[0] == 0x04 && polling[1] == 0x04)
                    {
                        // A submodule is reached through its parent coupler. The parent is found
                        // by ParentID and its ModbusID text is parsed to a byte, so "3" gives 3.
                        // Text that is not a number from 0 to 255 makes byte.Parse throw.
                        string CM111GUID = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID).ParentID;
                        byte CM111modbusid = byte.Parse(_GXSeriesBusChildList.Find(m => m.ID == CM111GUID).ModbusID);
                        model = m_CM111.GetSubModulePollingRegisterData(CM111modbusid, FmMain.CurrentModbusID, FmMain.CurrentOnlineModuleName);
                        if (model != null)
                        {
                            model.ProgramSectorStatus = polling[0];
                            model.FSMStatus = polling[1];
                            ucSubModule_Plus.LoadPollingStatusInfo(model);
                        }
                    }
                    else
                    {
                        model.ProgramSectorStatus = polling[0];
                        model.FSMStatus = polling[1];
                        ucSubModule_Plus.LoadPollingStatusInfo(model);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GX-RT200") || FmMain.CurrentOnlineModuleName.Contains("GX-TC200"))
                {
                    // RT200 and TC200 modules read the analog polling data, but they feed the RTD
                    // panel.
                    if (polling[0] == 0x04 && polling[1] == 0x04)
                    {
                        model = m_General.GetAnalogPollingRegisterData(FmMain.CurrentModbusID);
                        if (model != null)
                        {
                            model.ProgramSectorStatus = polling[0];
                            model.FSMStatus = polling[1];
                            ucRTD_Plus.LoadPollingStatusInfo(model);
                        }
                    }
                    else
                    {
                        model.ProgramSectorStatus = polling[0];
                        model.FSMStatus = polling[1];
                        ucRTD_Plus.LoadPollingStatusInfo(model);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GX-HC100"))
                {
                    if (polling[0] == 0x04 && polling[1] == 0x04)
                    {
                        model = m_General.GetHC100PollingRegisterData(FmMain.CurrentModbusID);
                        if (model != null)
                        {
                            model.ProgramSectorStatus = polling[0];
                            model.FSMStatus = polling[1];
                            ucHC_Plus.LoadPollingStatusInfo(model);
                        }
                    }
                    else
                    {
                        model.ProgramSectorStatus = polling[0];
                        model.FSMStatus = polling[1];
                        ucHC_Plus.LoadPollingStatusInfo(model);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GX-HC110"))
                {
                    // HC110 reads its own polling data but shares the HC panel with HC100.
                    if (polling[0] == 0x04 && polling[1] == 0x04)
                    {
                        model = m_General.GetHC110PollingRegisterData(FmMain.CurrentModbusID);
                        if (model != null)
                        {
                            model.ProgramSectorStatus = polling[0];
                            model.FSMStatus = polling[1];
                            ucHC_Plus.LoadPollingStatusInfo(model);
                        }
                    }
                    else
                    {
                        model.ProgramSectorStatus = polling[0];
                        model.FSMStatus = polling[1];
                        ucHC_Plus.LoadPollingStatusInfo(model);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GX-PL100"))
                {
                    if (polling[0] == 0x04 && polling[1] == 0x04)
                    {
                        model.ProgramSectorStatus = polling[0];
                        model.FSMStatus = polling[1];
                        // This call replaces the model, which is why the status bytes are set
                        // again after the null check.
                        model = m_General.GetPLPollingRegisterData(FmMain.CurrentModbusID);
                        if (model != null)
                        {
                            model.ProgramSectorStatus = polling[0];
                            model.FSMStatus = polling[1];
                            ucPL_Plus.LoadPollingStatusInfo(model);
                        }
                    }
                    else
                    {
                        model.ProgramSectorStatus = polling[0];
                        model.FSMStatus = polling[1];
                        ucPL_Plus.LoadPollingStatusInfo(model);
                    }
                }
            }
        }

        /// <summary>
        /// Needs a yes on a prompt that includes the current Modbus ID, and a GX-CM111 needs a
        /// second yes. If the reset call returns false, the failure is logged and nothing is
        /// reloaded.
        /// </summary>
        public void Factory_Reset()
        {
            if (ShowMessageBox(m_LocalMessage_Model.MessageInfo_63 + FmMain.CurrentModbusID.ToString() + m_LocalMessage_Model.MessageInfo_64, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                {
                    if (ShowMessageBox(m_LocalMessage_Model.MessageInfo_136, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                if (!m_General.FactoryReset(FmMain.CurrentModbusID))
                {
                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_39);
                    return;
                }
                else
                {
                    string Info = string.Empty;
                    if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                    {
                        // In RTU mode a GX-CL reloads as Coupler, and any other module as Single.
                        // In other modes Info stays empty, so no reload runs and the info line is
                        // logged.
                        if (FmMain.CurrentOnlineModuleName.Contains("GX-CL"))
                        {
                            ShowSplashScreen(tempLangModel.Reloading);
                            Info = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                        }
                        else
                        {
                            if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                            {
                                // A GX-CM111 hands over to Addressing and returns, skipping the
                                // reload, log and refresh below.
                                Addressing();
                                return;
                            }
                            ShowSplashScreen(tempLangModel.Reloading);
                            Info = RTU_ModuleSettingsLoad(ENUM_RelodType.Single);

                        }
                    }
                    

                    if (!string.IsNullOrEmpty(Info))
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, Info);
                    else
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);

                    CloseSplashScreen();
                    ModuleSettingsRefresh();
                }


            }
        }
    }

    

}
