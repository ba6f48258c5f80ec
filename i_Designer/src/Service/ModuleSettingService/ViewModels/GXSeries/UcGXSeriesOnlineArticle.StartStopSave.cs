/*
 * Reads slave identity over EtherCAT, opens the sub-module manager and the online debugger, and
 * switches the system between run and stop, starting pairing and saves along the way. Pairing,
 * Save and SaveAll all follow one pattern: set m_CurrentProcessTag, show the status and progress
 * bar items at zero, call DisableAllControl, then start m_BackgroundWorker. EnableAllControl later
 * rebuilds the ribbon from FmMain.currentOnlineMode, CurSystemStatus and the current module and
 * coupler names. The IsReadSlaveSettings and IsReadCouplerSettings flags record which settings
 * have been loaded, and SystemStop uses them to reload only what is missing. The run, debug and
 * save paths first compare or validate settings, and they stop when the user refuses or a check
 * fails.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using i_Designer.ENUMS;
using i_Designer.Service;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.ViewModels;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using UserControl = System.Windows.Forms.UserControl;
using System.Threading;
using i_Designer.ViewModels.OnlineDebugger;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : XtraUserControl
    {
        #region ModuleSettingsLoad

        /// <summary>
        /// Read the current EtherCAT slave information.
        /// </summary>
        public string EtherCAT_ModuleSettingsLoad(ENUM_RelodType _RelodType)
        {
            // busChildList starts as the whole bus list and is narrowed below for a single reload.
            // An empty return means no message for the caller.
            List<GXSeriesBusChild> busChildList = _GXSeriesBusChildList; string message = m_LocalMessage_Model.MessageInfo_106; string relatedIDCollection = string.Empty;
            try
            {
                // Only All and Single read slave data here. For any other reload type the loop is
                // skipped, but the read flags below are still set to true.
                if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Single)
                {
                    // The flag is set before the loop. If any call in the loop throws, the catch
                    // resets both flags to false.
                    IsReadSlaveSettings = true;
                    if (_RelodType == ENUM_RelodType.Single)
                        busChildList = busChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID);
                    foreach (var busChild in busChildList)
                    {
                        // ModbusID is parsed as the SOEM slot index. A non-numeric value makes
                        // int.Parse throw, which lands in the catch and returns the failure log
                        // text.
                        int selectedSlot = int.Parse(busChild.ModbusID);
                        // soem_slave_name returns a pointer to an ANSI string, which
                        // PtrToStringAnsi copies into a managed string. A null pointer yields
                        // null.
                        string name = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(SOEM.soem_slave_name(EtherCAThandle, selectedSlot));
                        uint vendorID = SOEM.soem_slave_vendor_Id(EtherCAThandle, selectedSlot);
                        uint productCode = SOEM.soem_get_slave_product_code(EtherCAThandle, selectedSlot);
                        uint revision = SOEM.soem_get_slave_revision(EtherCAThandle, selectedSlot);
                        uint serialnumber = SOEM.soem_get_slave_serial(EtherCAThandle, selectedSlot);
                        ushort aliasaddress = SOEM.soem_get_slave_alias_address(EtherCAThandle, selectedSlot);
                        ushort ethercatstationaddress = SOEM.soem_get_slave_station_address(EtherCAThandle, selectedSlot);

                        // The int casts reinterpret the unsigned values, so in C#'s default
                        // unchecked context anything above 2147483647 comes out negative. The
                        // serial number is written as eight upper-case hex digits, so 255 becomes
                        // 000000FF.
                        var complateData = new Fentavex.idesigner.Models.Modules.Coupler_Model()
                        {
                            SlotID = busChild.ModbusID,
                            ModuleName = name,
                            VendorID = (int)vendorID,
                            ProductCode = (int)productCode,
                            Revision = (int)revision,
                            SerialNumber = serialnumber.ToString("X8"),
                            AliasAddress = aliasaddress,
                            EtherCATAddress = ethercatstationaddress,
                        };
                        // Each bus child keeps its freshly read identity in CurrentCouplerModel,
                        // replacing the previous model.
                        busChild.CurrentCouplerModel = complateData;
                    }
                }
                // Both flags are set after the loop for every reload type, so SystemStop later
                // sees the settings as read.
                this.IsReadCouplerSettings = true;
                this.IsReadSlaveSettings = true;

                if (relatedIDCollection != string.Empty)
                {
                    relatedIDCollection = relatedIDCollection.Remove(relatedIDCollection.Length - 2, 2);
                    message = message + relatedIDCollection + m_LocalMessage_Model.MessageInfo_43;
                    return message;
                }
                else
                    return string.Empty;
            }
            catch (Exception e)
            {
                // Any exception clears both flags, so the next SystemStop reloads everything. The
                // method returns the log text instead of rethrowing.
                this.IsReadCouplerSettings = false;
                this.IsReadSlaveSettings = false;
                return m_LocalLog_Model.PrintLogInfo_5;
            }
        }
        

        /// <summary>
        /// Submodule Manager Feature
        /// </summary>
        public void SubModuleManager()
        {
            // The manager form receives the current module GUID, the bus child list and the
            // display language before it is shown modally.
            FmSubModuleManager m_SubModuleManager = new FmSubModuleManager();
            string currentGUID = FmMain.CurrentOnlineGUID;
            m_SubModuleManager.IniGUID(currentGUID);
            m_SubModuleManager.IniModuleList(_GXSeriesBusChildList);
            m_SubModuleManager.IniLanguage(m_CurrentLanguage);
            if (m_SubModuleManager.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the list is taken from the first online bus held by FmMain, not from the
                // list handed to the dialog. It is then rebound to the tree, refreshed and fully
                // expanded.
                _GXSeriesBusChildList = FmMain.m_GXSeriesOnlineBus[0].GXSeriesBusChildList;
                moduleTreeList.DataSource = _GXSeriesBusChildList;
                moduleTreeList.RefreshDataSource();
                moduleTreeList.ExpandAll();

                // Focus returns to the module that was selected before the dialog opened, found by
                // its ID field in the tree.
                var busChild = _GXSeriesBusChildList.Find(m => m.ID == currentGUID);
                moduleTreeList.FocusedNode = moduleTreeList.FindNodeByFieldValue("ID", busChild.ID);
            }
        }

        /// <summary>
        /// Opens the online debugger, but only after any settings differences have been resolved by
        /// a full reload.
        /// </summary>
        public void OnlineCheck()
        {
            // 開啟線上模式會先對比Buffer&Label機種差異，再對比該機種雙方設定值
            string message = CheckSettingsIsChanged();
            // A non-empty message lists the differences found. Yes reloads all settings behind a
            // splash screen and continues; No returns without opening the debugger.
            if (!string.IsNullOrEmpty(message))
            {
                if (ShowMessageBox(message + m_LocalMessage_Model.MessageInfo_126, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    ShowSplashScreen(tempLangModel.Reloading);
                    RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                    CloseSplashScreen();
                }
                else
                    return;
            };

            // Tag information is rebuilt from the current bus child list, so it reflects any
            // reload done just above.
            _GXSeriesBus.TagInfo = Service.TagInfoService.ViewModels.Tag_Info.TagInfoGet(_GXSeriesBusChildList, m_CurrentLanguage);
            FmOnlineDebug Fm = new FmOnlineDebug();
            Fm.IniLanguage(m_CurrentLanguage);
            Fm.IniFeature(Feature_ENUM.GXSeriesOnlineSetting);
            // The debugger receives this control itself, and ShowDialog blocks until the debugger
            // is closed.
            Fm.IniucGXSeriesOnlineArticlePlus(this);
            Fm.ShowDialog();
        }

        /// <summary>
        /// Slave/I-O Unit/UBS Auto Pair Process Feature
        /// </summary>
        public void Addressing()
        {
            // Marks the process as pairing, clears the module list and the slave-read flag, shows
            // the progress items at zero and locks the UI before the worker starts. Locking first
            // also stops a second click from calling RunWorkerAsync while the worker is busy,
            // which would throw InvalidOperationException.
            m_CurrentProcessTag = "Pair";
            IsModuleNull = true;
            IsReadSlaveSettings = false;
            DeleteModuleList();
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;
            DisableAllControl();
            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_31);
            m_BackgroundWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Takes DoWorkEventArgs, so it is meant for the worker's DoWork. It reports through
        /// ReportProgress and stores its outcome in e.Result, which BackgroundWorker passes to
        /// RunWorkerCompleted.
        /// </summary>
        private void RTU_AutoPairProcess(DoWorkEventArgs e)
        {
            ProgressPercentage = 0;
            // result stays 0 on success. Each failure point writes its own nonzero code, and only
            // the catch fills errorReason.
            int result = 0;
            string errorReason = string.Empty;
            try
            {
                // Pair is called first. If it reports failure, the read step and every progress
                // step are skipped.
                if (!((Fentavex.idesigner.FENTAVEXLib.IGeneral)m_General).Pair(1, 0))
                {
                    result = 4192;
                }
                else
                {
                    // Ten steps of 5 with 300 ms pauses. The compound assignment returns the new
                    // value, so 5, 10, ... 50 are reported over about three seconds.
                    for (int i = 0; i < 10; i++)
                    {
                        m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
                        Thread.Sleep(300);
                    }
                    // ReadLightPairPlus runs only after Pair succeeded, with the bar already at
                    // 50.
                    if (!((Fentavex.idesigner.FENTAVEXLib.IGeneral)m_General).ReadLightPairPlus(0))
                    {
                        result = 864;
                    }
                    else
                    {
                        // Starting from 50, the loop adds 5 nine times and reports 55 through 95
                        // at 100 ms intervals. The clamp holds the value at 95 if a step would
                        // pass it, for example 93 + 5 gives 95.
                        while (ProgressPercentage < 95)
                        {
                            ProgressPercentage += 5;
                            if (ProgressPercentage > 95)
                            {
                                ProgressPercentage = 95;
                            }
                            m_BackgroundWorker.ReportProgress(ProgressPercentage);
                            Thread.Sleep(100);
                        }
                    }
                }
            } catch (Exception ex)
            {
                // An exception from either call becomes a result carrying the message and stack
                // trace instead of propagating out of the worker.
                result = 245;
                errorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
            // Success is derived only from result being zero. ModuleName records which module was
            // online when the process ran.
            e.Result = new TryCatchResult_Model()
            {
                Feature = "RTU_AutoPairProcess",
                Success = (result == 0),
                ErrorCode = result,
                ErrorReason = errorReason ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };
        }

        /// <summary>
        /// Locks every container and ribbon button. EnableAllControl is its counterpart and decides
        /// one by one which buttons come back.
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
        /// Re-enables the four containers unconditionally, then rebuilds button states from the
        /// online mode, system status and module names.
        /// </summary>
        private void EnableAllControl()
        {
            m_RibbonControl.Enabled = true;
            moduleTreeList.Enabled = true;
            dc_ModulePlan.Enabled = true;
            gpModuleSetting.Enabled = true;
            // For any mode other than RTU and EtherCAT, only the containers above come back and
            // every button keeps its current state.
            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                // In stop mode, Disconnect is the only connection button left on. Start is on and
                // Stop is off, and the configuration actions are available.
                if (CurSystemStatus == ENUMS.SystemStatus.STOP_MODE)
                {
                    m_BtnCommMode.Enabled = false;
                    m_BtnCommInfo.Enabled = false;
                    m_BtnConnect.Enabled = false;
                    m_BtnDisConnect.Enabled = true;
                    m_BtnSystemON.Enabled = true;
                    m_BtnSystemOFF.Enabled = false;
                    m_BtnAddressing.Enabled = true;
                    m_BtnUploadAll.Enabled = true;
                    // Sub Module can't Upload and Reload.
                    if (FmMain.CurrentOnlineModuleName.Contains("Sub"))
                    {
                        // The sub-module test is a plain substring match on the module name.
                        // Besides Upload and Reload, it also blocks factory reset, firmware update
                        // and single-module import and export.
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
                    // Sub module manager button only enabled when the current module is GX-CM111.
                    if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                    {
                        m_BtnSubModuleManager.Enabled = true;
                    }
                    else
                    {
                        m_BtnSubModuleManager.Enabled = false;
                    }
                    // Tag info on one side, and monitor with configuration download on the other,
                    // are mutually exclusive. The choice depends on whether the coupler name, not
                    // the module name, contains GX-CL140.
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
                else if (CurSystemStatus == ENUMS.SystemStatus.RUN_MODE)
                {
                    // While the system runs, only Disconnect, Stop and the tag-or-monitor pair
                    // stay usable. Every writing action and every import or export is off.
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
                // The group title is refreshed after the buttons because its wording depends on
                // the run or stop status.
                ModuleNameChange();
            }
            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                // EtherCAT mode sets only the title and seven buttons. Every other button keeps
                // its current state, which after DisableAllControl means disabled.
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
        /// Builds the module settings group title. In run mode, a module name without GX-CL, or no
        /// module at all, gets the register title. For example, GX-CL140 in run mode keeps the
        /// settings title, and with no module selected only the bare title is shown.
        /// </summary>
        private void ModuleNameChange()
        {
            string Fifteen_Percent = string.Empty;

            string title = tempLangModel.ModuleSettingsTitle;
            if (CurSystemStatus == ENUMS.SystemStatus.RUN_MODE)
            {
                if (string.IsNullOrEmpty(FmMain.CurrentOnlineModuleName) || !FmMain.CurrentOnlineModuleName.Contains("GX-CL"))
                {
                    title = tempLangModel.ModuleRegisterTitle;
                }
            }

            gpModuleSetting.Text = string.IsNullOrEmpty(FmMain.CurrentOnlineModuleName) ? title : title + " - " + FmMain.CurrentOnlineModuleName + Fifteen_Percent;
        }
        /// <summary>
        /// Enters run mode only after three gates pass: the settings difference check (Yes reloads
        /// all, No aborts), a total byte check the user may override, and the device accepting
        /// SetSystemStatus.
        /// </summary>
        public void SystemStart()
        {
            // 開啟線上模式會先對比Buffer&Label機種差異，再對比該機種雙方設定值
            string message = CheckSettingsIsChanged();
            if (!string.IsNullOrEmpty(message))
            {
                if (ShowMessageBox(message + m_LocalMessage_Model.MessageInfo_126, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    ShowSplashScreen(tempLangModel.Reloading);
                    RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                    CloseSplashScreen();
                }
                else
                    return;
            };
            string conflictBytetremind = string.Empty;
            // TotalByteCheck returns an empty string when there is nothing to warn about. Any
            // other text is shown with the continue prompt, and any answer but Yes aborts before
            // the device is touched.
            conflictBytetremind = TotalByteCheck(); 
            if (!string.IsNullOrEmpty(conflictBytetremind))
            {
                conflictBytetremind += m_LocalMessage_Model.MessageInfo_89;
                if (ShowMessageBox(conflictBytetremind, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    return;
                }
            }

            // Tag info is rebuilt before the status change, so it covers the modules as they stand
            // after any reload above.
            _GXSeriesBus.TagInfo = Service.TagInfoService.ViewModels.Tag_Info.TagInfoGet(_GXSeriesBusChildList, m_CurrentLanguage);

            // CurSystemStatus changes only after the device confirms run mode. On failure the
            // error is logged and the UI state is left as it was.
            if (!((Fentavex.idesigner.FENTAVEXLib.IGeneral)m_General).SetSystemStatus(ENUMS.SystemStatus.RUN_MODE, 0))
            {
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_9);
                return;
            }
            CurSystemStatus = ENUMS.SystemStatus.RUN_MODE;
            ModuleSettingsRefresh();
            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_6);
        }
        public void SystemStop()
        {
            // The device is asked to stop first. The status is updated and timer1 stopped only if
            // the device reports success.
            if (!((Fentavex.idesigner.FENTAVEXLib.IGeneral)m_General).SetSystemStatus(ENUMS.SystemStatus.STOP_MODE, 0))
            {
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);
                return;
            }
            CurSystemStatus = ENUMS.SystemStatus.STOP_MODE;
            timer1.Stop();
            // Settings not yet read are loaded now that the system is stopped, and the branches
            // pick the narrowest reload type. For example, coupler read but slave unread loads
            // Slave only. Addressing clears the slave flag and a failed EtherCAT read clears both,
            // so both lead here.
            if (!IsReadSlaveSettings || !IsReadCouplerSettings)
            {
                ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                string message = string.Empty;
                if (!IsReadCouplerSettings && IsReadSlaveSettings)
                {
                    message = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                }
                else if (IsReadCouplerSettings && !IsReadSlaveSettings)
                {
                    message = RTU_ModuleSettingsLoad(ENUM_RelodType.Slave);
                }
                else if (!IsReadCouplerSettings && !IsReadSlaveSettings)
                {
                    message = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                }
                // A non-empty message from the loader is logged as a warning. An empty one logs
                // the loaded notice instead.
                if (!string.IsNullOrEmpty(message))
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.WARNING, message);
                }
                else
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                }
                CloseSplashScreen();
            }
            // The refresh and the stop notice run whether or not a reload was needed.
            ModuleSettingsRefresh();
            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_7);
        }

        #endregion
        #region Save

        /// <summary>
        /// Saves the current module only, choosing the path by online mode. Modes other than RTU
        /// and EtherCAT do nothing.
        /// </summary>
        public void Save()
        {
            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                // False means validation failed. True means the background save has started, not
                // that it has finished.
                if (!RTU_Mode_Save(false))
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                    return;
                }
            }
            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                if (!EtherCAT_Mode_Save())
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                    return;
                }
            }
        }
        /// <summary>
        /// Same dispatch as Save, but every bus child is validated, and RTU_Mode_Save is told to
        /// save all.
        /// </summary>
        public void SaveAll()
        {
            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                if (!RTU_Mode_Save(true))
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                    return;
                }
            }
            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                if (!EtherCAT_Mode_SaveAll())
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                    return;
                }
            }
        }
        /// <summary>
        /// Validates first and returns false without touching the UI if any module fails. Otherwise
        /// it sets the process tag, shows the progress items at zero, locks the controls and starts
        /// the worker.
        /// </summary>
        private bool RTU_Mode_Save(bool isSaveAll)
        {
            if (isSaveAll)
            {
                if (!ValidateBusChildList(_GXSeriesBusChildList))
                {
                    return false;
                }
                m_CurrentProcessTag = "SaveAll";
            }
            else
            {
                // A single save validates only the bus child whose ID matches the module selected
                // online. If nothing matches, the list is empty and validation passes.
                if (!ValidateBusChildList(_GXSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID)))
                {
                    return false;
                }
                m_CurrentProcessTag = "Save";
            }
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;
            DisableAllControl();
            m_BackgroundWorker.RunWorkerAsync();
            return true;
        }
        /// <summary>
        /// Returns false at once, with no message, when a module's model object is missing. Setting
        /// errors are collected, numbered (1), (2) and so on, and shown together in one message
        /// box. An empty list, or names matching no branch, pass.
        /// </summary>
        private bool ValidateBusChildList(List<GXSeriesBusChild> BusChildList)
        {
            List<string> errorMessageGroup = new List<string>();
            int errorMessageMarker = 1;
            foreach (var busChild in BusChildList)
            {
                // Matching is by substring and the first branch that matches wins, so the order
                // matters: GX-CL is tested first, then GX-D, GX-A, GX-CM111 and the rest.
                if (busChild.Name.Contains("GX-CL"))
                {
                    if (busChild.CurrentCouplerModel == null) return false;
                    // GX-CL120 couplers skip the Ethernet checks but still need a loaded coupler
                    // model.
                    if (!busChild.Name.Contains("GX-CL120"))
                    {
                        string errorInfo = ValidateEthernetSettings(busChild.CurrentCouplerModel);
                        if (errorInfo != string.Empty)
                        {
                            // Each error line carries its running number, the slot ModbusID, the
                            // module name and the validator's text in parentheses. The number
                            // rises only when an error is added, so two failing modules give (1)
                            // and (2).
                            errorMessageGroup.Add("(" + errorMessageMarker.ToString() + ")" + m_LocalMessage_Model.MessageInfo_22 + busChild.ModbusID + ", " + m_LocalMessage_Model.MessageInfo_65 + busChild.Name + "(" + errorInfo + ")");
                            errorMessageMarker += 1;
                        }
                    }
                }
                else if (busChild.Name.Contains("GX-D"))
                {
                    if (busChild.CurrentDigitalModel == null) return false;
                    string errorInfo = ValidateDigitalSettings(busChild.Name, busChild.CurrentDigitalModel);
                    if (errorInfo != string.Empty)
                    {
                        errorMessageGroup.Add("(" + errorMessageMarker.ToString() + ")" + m_LocalMessage_Model.MessageInfo_22 + busChild.ModbusID + ", " + m_LocalMessage_Model.MessageInfo_65 + busChild.Name + "(" + errorInfo + ")");
                        errorMessageMarker += 1;
                    }
                }
                else if (busChild.Name.Contains("GX-A"))
                {
                    if (busChild.CurrentAnalogModel == null) return false;
                    string errorInfo = ValidateAnalogSettings(busChild.Name, busChild.CurrentAnalogModel);
                    if (errorInfo != string.Empty)
                    {
                        errorMessageGroup.Add("(" + errorMessageMarker.ToString() + ")" + m_LocalMessage_Model.MessageInfo_22 + busChild.ModbusID + ", " + m_LocalMessage_Model.MessageInfo_65 + busChild.Name + "(" + errorInfo + ")");
                        errorMessageMarker += 1;
                    }
                }
                else if (busChild.Name.Contains("GX-CM111"))
                {
                    // When the Modbus RTU model is present, it must have exactly three port
                    // entries. For example, two entries make validation return false with no
                    // message.
                    if (busChild.CurrentModbusRTUModel != null && busChild.CurrentModbusRTUModel.ModbusRTUPortConfigList.Count != 3) return false;
                    string errorInfo = ValidateCM111Settings(busChild.CurrentModbusRTUModel);
                    if (errorInfo != string.Empty)
                    {
                        errorMessageGroup.Add("(" + errorMessageMarker.ToString() + ")" + m_LocalMessage_Model.MessageInfo_22 + busChild.ModbusID + ", " + m_LocalMessage_Model.MessageInfo_65 + busChild.Name + "(" + errorInfo + ")");
                        errorMessageMarker += 1;
                    }
                }
                else if (busChild.Name.Contains("GX-RT200") || busChild.Name.Contains("GX-TC200"))
                {
                    // GX-RT200, GX-TC200, GX-PL100 and GX-HC modules are checked only for a loaded
                    // model. Their setting values are not validated here.
                    if (busChild.CurrentRTModel == null) return false;
                }
                else if (busChild.Name.Contains("GX-PL100"))
                {
                    if (busChild.CurrentPLModel == null) return false;
                }
                else if (busChild.Name.Contains("GX-HC"))
                {
                    if (busChild.CurrentHCModel == null) return false;
                }
            }
            // One message box lists every collected error, and the save is refused.
            if (errorMessageGroup.Count != 0)
            {
                string errorMessage = string.Join(Environment.NewLine, errorMessageGroup);
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_53 + "\r\n" + errorMessage, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }
        #endregion
    }
}
