/*
 * Handles the toolbar actions of the online C-Series article control: reading EtherCAT slave
 * identity into each bus child, opening the sub-module manager and online debug dialogs, starting
 * and stopping the system, pairing and saving. Pairing and RTU saving follow one pattern: set
 * m_CurrentProcessTag, reset and show the status bar progress, call DisableAllControl, then start
 * m_BackgroundWorker. RTU_AutoPairProcess is the pairing work and writes its outcome to
 * DoWorkEventArgs.Result. EnableAllControl works out which buttons are usable from the online
 * mode, CurSystemStatus and the current module and coupler names. The IsReadCouplerSettings and
 * IsReadSlaveSettings flags are shared state: EtherCAT loading and Addressing set them, and
 * SystemStop reads them to decide what to reload.
 */
using DevExpress.XtraBars;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;
using Fentavex.idesigner;
using Fentavex.idesigner.FENTAVEXLib.CSeries;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.Helper;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.TagInfoService.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using i_Designer.ViewModels.OnlineDebugger;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesOnlineArticle : XtraUserControl
    {
        #region Method

        /// <summary>
        /// EtherCAT 模式下，取得模塊名
        /// </summary>
        public string EtherCAT_ModuleSettingsLoad(ENUM_RelodType _RelodType)
        {
            // Local copy of the field reference. The Single case below reassigns only this local
            // to a filtered list, so the control's own list stays whole.
            List<CSeriesBusChild> _CSeriesBusChildList = this._CSeriesBusChildList;
            // msg starts as a prefix message. info collects ModbusIDs and is appended to msg only
            // when it is not empty.
            string msg = m_LocalMessage_Model.MessageInfo_106;
            string info = string.Empty;
            try
            {
                // Other reload types skip reading the slaves, but they still fall through and set
                // both read flags to true.
                if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Single)
                {
                    IsReadSlaveSettings = true;
                    List<Fentavex.idesigner.Models.SlaveModuleInfo_Model> SlaveModuleList = new List<Fentavex.idesigner.Models.SlaveModuleInfo_Model>();
                    if (_RelodType == ENUM_RelodType.Single)
                    {
                        // Keeps only the child whose ID matches the selected online GUID. If none
                        // matches, the loop body never runs.
                        _CSeriesBusChildList = _CSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID);
                    }
                    foreach (CSeriesBusChild item in _CSeriesBusChildList)
                    {
                        int ret = 1;
                        // ModbusID is parsed as the SOEM slave index. A non-numeric value throws
                        // FormatException, which lands in the catch block and clears both read
                        // flags.
                        int SlaveModuleIndex = int.Parse(item.ModbusID); // 對應到指定的從站模塊
                        // The native call returns a pointer to an ANSI string, and the string is
                        // copied into a managed string here.
                        string moduleName = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(SOEM.soem_slave_name(EtherCAThandle, SlaveModuleIndex));

                        uint vendorID = SOEM.soem_slave_vendor_Id(EtherCAThandle, SlaveModuleIndex);
                        uint productCode = SOEM.soem_get_slave_product_code(EtherCAThandle, SlaveModuleIndex);
                        uint revision = SOEM.soem_get_slave_revision(EtherCAThandle, SlaveModuleIndex);
                        uint serialNumber = SOEM.soem_get_slave_serial(EtherCAThandle, SlaveModuleIndex);
                        // Formatted as eight uppercase hex digits with leading zeros, so 0x1A2B
                        // becomes "00001A2B".
                        string serialNumberString = serialNumber.ToString("X8");
                        ushort aliasAddress = SOEM.soem_get_slave_alias_address(EtherCAThandle, SlaveModuleIndex);
                        ushort EtherCATAddress = SOEM.soem_get_slave_station_address(EtherCAThandle, SlaveModuleIndex);

                        // The uint values are cast to int outside a checked context, so a value
                        // above int.MaxValue, such as 0x80000000, becomes negative in the model.
                        Coupler_Model couplerModel = new Coupler_Model()
                        {
                            SlotID = item.ModbusID,
                            ModuleName = moduleName,
                            VendorID = (int)vendorID,
                            ProductCode = (int)productCode,
                            Revision = (int)revision,
                            SerialNumber = serialNumberString,
                            AliasAddress = aliasAddress,
                            EtherCATAddress = EtherCATAddress
                        };

                        // Replaces the child's coupler model in place, so the objects in the
                        // shared list carry the new identity data.
                        item.CurrentCouplerModel = couplerModel;

                        if (ret == 0)
                        {
                            info += item.ModbusID + ", ";
                        }
                    }
                }

                IsReadCouplerSettings = true;
                IsReadSlaveSettings = true;
                if (info != string.Empty)
                {
                    // Drops the trailing ", " left by the loop, so "3, 5, " becomes "3, 5" before
                    // MessageInfo_43 is appended.
                    info = info.Remove(info.Length - 2, 2);
                    msg += info + m_LocalMessage_Model.MessageInfo_43;

                    return msg;
                }
                // An empty return means no ModbusID was collected.
                return string.Empty;
            }
            catch (Exception)
            {
                // Any exception marks both coupler and slave settings as unread and returns a log
                // text instead of throwing.
                IsReadCouplerSettings = false;
                IsReadSlaveSettings = false;
                return m_LocalLog_Model.PrintLogInfo_5;
            }
        }

        /// <summary>
        /// Call Module Setting Manager
        /// </summary>
        public void SubModuleManager()
        {
            // The dialog gets the same child list and the GUID of the selected module. The GUID is
            // captured here, before the dialog opens.
            FmSubModuleManager fm = new FmSubModuleManager();
            string SP01TGUID = FmMain.CurrentOnlineGUID;

            fm.IniGUID(SP01TGUID);
            fm.IniModuleList(_CSeriesBusChildList);
            fm.IniLanguage(m_CurrentLanguage);

            if (fm.ShowDialog() == DialogResult.OK)
            {
                // On OK the list is not kept. It is taken from the first online bus and rebound,
                // so the tree shows what the dialog left there.
                _CSeriesBusChildList = FmMain.m_CSeriesOnlineBus[0].CSeriesBusChildList;
                moduleTreeList.DataSource = _CSeriesBusChildList;
                moduleTreeList.RefreshDataSource();
                moduleTreeList.ExpandAll();

                // 抓到現在SP01T的位置
                CSeriesBusChild csc = _CSeriesBusChildList.Find(m => m.ID == SP01TGUID);
                // Re-selects the module that was focused before the dialog by looking up its ID in
                // the rebound tree.
                moduleTreeList.FocusedNode = moduleTreeList.FindNodeByFieldValue("ID", csc.ID);
            }
        }

        /// <summary>
        /// Call Online Debug
        /// </summary>
        public void OnlineCheck()
        {

            //沒儲存就跳提示
            string mb_Id = CheckSettingsIsChanged();
            // A non-empty id means settings were changed and not saved. Yes reloads every setting
            // before going on; any other answer returns without opening the debugger.
            if (!string.IsNullOrEmpty(mb_Id))
            {
                if (ShowMessageBox(mb_Id + m_LocalMessage_Model.MessageInfo_126,
                                    m_LocalMessage_Model.MessageInfo_1,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ShowSplashScreen(tempLangModel.Reloading);
                    RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                    CloseSplashScreen();
                }

                else return;
            }

            // Tag information is rebuilt from the current child list so the debug form sees
            // current tags.
            _CSeriesBus.TagInfo = Tag_Info.TagInfoGet(_CSeriesBusChildList, m_CurrentLanguage);

            FmOnlineDebug fmOnlineDebug = new FmOnlineDebug();
            fmOnlineDebug.IniLanguage(m_CurrentLanguage);
            fmOnlineDebug.IniFeature(Feature_ENUM.CSeriesOnlineSetting);
            // The debug form receives this control itself, so it can use the control's state while
            // it is shown modally.
            fmOnlineDebug.IniucCSeriesOnlineArticlePlus(this);
            fmOnlineDebug.ShowDialog();
        }

        /// <summary>
        /// Call Module Device Manger Service Start
        /// </summary>
        public void Addressing()
        {
            // The tag is set before the worker starts, so any code that reads it during this run
            // sees "Pair".
            m_CurrentProcessTag = "Pair";
            IsModuleNull = true;
            IsReadSlaveSettings = false;
            // Module state is reset before pairing: the module list is deleted and the slave
            // settings flag is marked unread.
            DeleteModuleList();
            //Ini Font Status and Progress
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;

            // Controls stay disabled while the worker runs, which keeps the buttons from starting
            // a second run. RunWorkerAsync throws InvalidOperationException if the worker is
            // already busy.
            DisableAllControl();
            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_31);
            m_BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// RTU AutoPairProcess
        /// </summary>
        private void RTU_AutoPairProcess(DoWorkEventArgs e)
        {
            // Runs as worker work: progress is passed only through ReportProgress, and the outcome
            // goes into e.Result.
            ProgressPercentage = 0;
            int ErrorCode = 0;
            string ErrorReason = string.Empty;
            try
            {
                // If Pair returns false, the sequence stops with error code 0x1060 and no progress
                // is reported.
                bool result = m_General.Pair(1, 0);
                if (!result)
                {
                    ErrorCode = 0x1060;
                }
                else
                {
                    // Ten steps of 5 take progress from 0 to 50 over about three seconds.
                    for (int i = 0; i < 10; i++)
                    {
                        m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
                        System.Threading.Thread.Sleep(300);
                    }
                    // Read only after the wait above. A false result sets error 0x360 and skips
                    // the remaining progress.
                    result = m_General.ReadLightPairPlus();
                    if (!result)
                    {
                        ErrorCode = 0x360;
                    }
                    else
                    {
                        // From 50 the loop adds 5 every 100 ms, giving nine reports that end at
                        // 95. The clamp stops a start value that is not a multiple of 5 from
                        // passing 95.
                        while (ProgressPercentage < 95)
                        {
                            ProgressPercentage += 5;
                            if (ProgressPercentage > 95)
                            {
                                ProgressPercentage = 95;
                            }
                            m_BackgroundWorker.ReportProgress(ProgressPercentage);

                            System.Threading.Thread.Sleep(100);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception sets error code 0xF5 and keeps the message and stack trace for the
                // result.
                ErrorCode = 0xF5;
                ErrorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }

            // Success is true only when no step set an error code. The module name is the
            // currently selected online module.
            e.Result = new TryCatchResult_Model
            {
                Feature = "RTU_AutoPairProcess",
                Success = ErrorCode == 0,
                ErrorCode = ErrorCode,
                ErrorReason = ErrorReason ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };
        }

        #endregion

        #region 上方BarButton方法

        /// <summary>
        /// Disable All Control
        /// </summary>
        private void DisableAllControl()
        {
            // Disables the ribbon, tree, diagram, settings group and every toolbar button this
            // control uses. EnableAllControl turns them back on according to mode and status.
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
            m_BtnConfigurationFileDownload.Enabled = false; //抓Flash檔案
            m_BtnModuleSettingImport.Enabled = false;
            m_BtnModuleSettingExport.Enabled = false;
            m_BtnAllModuleSettingImport.Enabled = false;
            m_BtnAllModuleSettingExport.Enabled = false;
        }

        /// <summary>
        /// Enable All Control
        /// </summary>
        private void EnableAllControl()
        {
            // The containers are always re-enabled, but each button depends on the online mode
            // and, in RTU mode, on CurSystemStatus. In any other mode or status the buttons keep
            // their previous state, so after DisableAllControl they stay disabled.
            m_RibbonControl.Enabled = true;
            moduleTreeList.Enabled = true;
            dc_ModulePlan.Enabled = true;
            gpModuleSetting.Enabled = true;

            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                // In STOP, disconnect, system-on, addressing, upload-all, online I/O and firmware
                // detect are enabled, while communication mode, info, connect and system-off are
                // disabled.
                if (CurSystemStatus == SystemStatus.STOP)
                {
                    m_BtnCommMode.Enabled = false;
                    m_BtnCommInfo.Enabled = false;
                    m_BtnConnect.Enabled = false;
                    m_BtnDisConnect.Enabled = true;
                    m_BtnSystemON.Enabled = true;
                    m_BtnSystemOFF.Enabled = false;
                    m_BtnAddressing.Enabled = true;
                    m_BtnUploadAll.Enabled = true;

                    // Modules whose name contains "GF2-D" or "Sub" get upload, reload, factory
                    // reset, firmware update and single-module import/export disabled; all other
                    // modules get them enabled.
                    if (FmMain.CurrentOnlineModuleName.Contains("GF2-D") || FmMain.CurrentOnlineModuleName.Contains("Sub"))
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
                    // Only the exact name "GF2-SP01T" enables the sub-module manager.
                    if (FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                    {
                        m_BtnSubModuleManager.Enabled = true;
                    }
                    else
                    {
                        m_BtnSubModuleManager.Enabled = false;
                    }

                    // For coupler "GF2-C001T", tag info is enabled while monitor and flash file
                    // download are disabled. For any other coupler, monitor and download end up
                    // enabled.
                    if (FmMain.CurrentOnlineCouplerName == "GF2-C001T")
                    {
                        m_BtnTagInfo.Enabled = true;
                        m_BtnMonitor.Enabled = false;
                        m_BtnConfigurationFileDownload.Enabled = false; //抓Flash檔案
                    }
                    else
                    {
                        m_BtnMonitor.Enabled = false;
                        m_BtnMonitor.Enabled = true;
                        m_BtnConfigurationFileDownload.Enabled = true;
                    }

                    m_BtnAllModuleSettingImport.Enabled = true;
                    m_BtnAllModuleSettingExport.Enabled = true;

                }
                else if (CurSystemStatus == SystemStatus.RUN)
                {
                    // In RUN, disconnect and system-off are enabled, along with the
                    // coupler-dependent tag info, monitor and download buttons. Every setting,
                    // transfer, firmware and import/export action is disabled.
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


                    if (FmMain.CurrentOnlineCouplerName == "GF2-C001T")
                    {
                        m_BtnTagInfo.Enabled = true;
                        m_BtnMonitor.Enabled = false;
                        m_BtnConfigurationFileDownload.Enabled = false; //抓Flash檔案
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

                //RTU 可以改模塊名
                ModuleNameChange();
            }
            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                // EtherCAT sets the title from the module name. It enables disconnect, upload,
                // upload-all and reload, disables communication mode, info and connect, and leaves
                // every other button as it was.
                gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle + " - " + FmMain.CurrentOnlineModuleName;

                //EtherCAT動作模式啟動時功能集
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
        /// 更新模ModuleName Group GroupControl.Text (左上角)
        /// </summary>
        private void ModuleNameChange()
        {
            string temp = string.Empty;
            string idx = tempLangModel.ModuleSettingsTitle;
            // In RUN, a module name that is empty or lacks "GF2-C" switches to the register title.
            // Every other case uses the settings title.
            if (CurSystemStatus == SystemStatus.RUN)
            {
                if (string.IsNullOrEmpty(FmMain.CurrentOnlineModuleName) ||
                    !FmMain.CurrentOnlineModuleName.Contains("GF2-C"))
                {
                    idx = tempLangModel.ModuleRegisterTitle;
                }
            }
            // With an empty module name the title has no suffix; otherwise it becomes the title, "
            // - " and the module name.
            gpModuleSetting.Text = (string.IsNullOrEmpty(FmMain.CurrentOnlineModuleName)) ? idx : idx + " - " + FmMain.CurrentOnlineModuleName + temp;
        }

        /// <summary>
        /// 系統開啟
        /// </summary>
        public void SystemStart()
        {
            //沒儲存就跳提示
            string mb_Id = CheckSettingsIsChanged();
            // Same unsaved-changes prompt as OnlineCheck: Yes reloads all settings first, and any
            // other answer cancels the start.
            if (!string.IsNullOrEmpty(mb_Id))
            {
                if (ShowMessageBox(mb_Id + m_LocalMessage_Model.MessageInfo_126,
                                   m_LocalMessage_Model.MessageInfo_1,
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ShowSplashScreen(tempLangModel.Reloading);
                    RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                    CloseSplashScreen();
                }

                else return;
            }

            string msg = string.Empty;
            // A non-empty result from TotalByteCheck becomes a warning, and the start goes on only
            // if the user answers Yes.
            msg = TotalByteCheck();
            if (!string.IsNullOrEmpty(msg))
            {
                msg = msg + m_LocalMessage_Model.MessageInfo_89;
                DialogResult info = ShowMessageBox(msg, m_LocalMessage_Model.MessageInfo_6,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                if (info != DialogResult.Yes)
                {
                    return;
                }
            }

            // Tag information is rebuilt before the device is switched to RUN.
            _CSeriesBus.TagInfo = Tag_Info.TagInfoGet(_CSeriesBusChildList, m_CurrentLanguage);

            //前置工作
            if (!m_General.SetSystemStatus(SystemStatus.RUN))
            {
                // The device refused RUN, so an error is logged and CurSystemStatus keeps its old
                // value.
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_9);
                return;
            }

            // The local status changes only after the device accepted RUN. The settings view is
            // then refreshed for that status.
            CurSystemStatus = SystemStatus.RUN;
            ModuleSettingsRefresh();
            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_6);
        }

        /// <summary>
        /// 系統關閉
        /// </summary>
        public void SystemStop()
        {
            //前置工作
            if (!m_General.SetSystemStatus(SystemStatus.STOP))
            {
                // If the device refuses STOP, nothing else changes: status, timer and settings
                // stay as they were.
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);
                return;
            }
            CurSystemStatus = SystemStatus.STOP;
            
            // timer1 is stopped once the system is in STOP.
            timer1.Stop();

            // Reloads only the parts whose read flags are false: coupler only, slave only, or all
            // when both are false. When both flags are true, this block is skipped.
            if (!IsReadSlaveSettings || !IsReadCouplerSettings)
            {
                ShowSplashScreen(tempLangModel.ModuleSettingsLoading);

                //重新讀取模塊參數
                string info = string.Empty;
                if (!IsReadCouplerSettings && IsReadSlaveSettings)
                {
                    info = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                }

                else if (IsReadCouplerSettings && !IsReadSlaveSettings)
                {
                    info = RTU_ModuleSettingsLoad(ENUM_RelodType.Slave);
                }

                else if (!IsReadCouplerSettings && !IsReadSlaveSettings)
                {
                    info = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                }

                // A non-empty text from the load is logged as a warning; an empty one is logged as
                // a successful reload.
                if (!string.IsNullOrEmpty(info))
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.WARNING, info);
                }
                else
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                }

                CloseSplashScreen();
            }

            // The view is refreshed on every successful stop, whether or not a reload happened.
            ModuleSettingsRefresh();
            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_7);
        }

        /// <summary>
        /// 上方Save Botton Action
        /// </summary>
        public void Save()
        {
            // For "GF2-SP01T", all three port settings and the sub-function settings must be
            // flagged correct before anything is saved. The first failing check shows a message
            // and returns.
            if (FmMain.CurrentOnlineModuleName == "GF2-SP01T")
            {
                CSeriesBusChild SP01T = _CSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
                // Checks indices 0 to 2, so IsPortSettingsCorrect must hold at least three
                // entries.
                for (int i = 0; i < 3; i++)
                {
                    if (!SP01T.CurrentModbusRTUModel.IsPortSettingsCorrect[i])
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_60, m_LocalMessage_Model.MessageInfo_6,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                if (!SP01T.CurrentModbusRTUModel.IsSubFSettingsCorrect)
                {
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_75, m_LocalMessage_Model.MessageInfo_6,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            // Only RTU and EtherCAT modes save, and any other mode does nothing. A false return
            // from either save path is logged as a save failure.
            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                // A true result means validation passed and the save worker was started, not that
                // the save has finished.
                if (!RTU_Mode_Save())
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                }
            }

            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                if (!EtherCAT_Mode_Save())
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                }
            }
        }

        private bool RTU_Mode_Save()
        {
            // The selected module is found by the current online GUID. Its name decides which
            // model must exist and what is validated.
            CSeriesBusChild CB = _CSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);

            // Any coupler whose model name contains "GF2-C" takes this branch; Ethernet settings
            // are validated for every coupler except the GF2-C002T.
            if (CB.Name.Contains("GF2-C")) //EniviroCouplerModuleSetting
            {
                // A coupler without a loaded model cannot be saved.
                if (CB.CurrentCouplerModel == null)
                    return false;

                string ethernetIP = CB.CurrentCouplerModel.EthernetIP;
                string ethernetMask = CB.CurrentCouplerModel.EthernetMask;
                string ethernetGateway = CB.CurrentCouplerModel.EthernetGateway;
                // GF2-C002T skips the check of Ethernet IP, mask and gateway.
                if (CB.Name !="GF2-C002T")
                {
                    if (!ValidateEthernetSettings(ethernetIP, ethernetMask, ethernetGateway))
                    {
                        return false;
                    }
                }
            }

            else if (CB.Name.Contains("GF2-D")) //EniviroDigitalModuleSetting
            {
                // The name checks run in order and use Contains, so a name that matches an earlier
                // branch never reaches a later one.
                if (CB.CurrentDigitalModel == null)
                    return false;
            }
            else if (CB.Name.Contains("GF2-A")) //EniviroAnalogModuleSetting
            {
                if (CB.CurrentAnalogModel == null)
                    return false;

                // Checks four channels. If a channel's upper limit is below its lower limit, the
                // save stops with a message that names the channel as j + 1, for example channel 3
                // when j is 2.
                for (int j = 0; j < 4; j++)
                {
                    int? UpperLimit = CB.CurrentAnalogModel.UpperLimit[j];
                    int? LowerLimit = CB.CurrentAnalogModel.LowerLimit[j];

                    // A lifted comparison involving a null limit is false, so a missing limit does
                    // not stop the save here.
                    if (UpperLimit < LowerLimit)
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_7 + (j + 1) + m_LocalMessage_Model.MessageInfo_8,
                                    m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
            }
            else if (CB.Name == "GF2-SP01T") //EniviroModbusRTUModuleSetting
            {
                var portcount = _CSeriesBusChildList.FindAll(x => x.ID == FmMain.CurrentOnlineGUID)[0].CurrentModbusRTUModel.ModbusRTUPortConfigList.Count;

                // The RTU model must hold exactly three port configurations.
                if (portcount != 3)
                {
                    return false;
                }

                // Children whose ParentID is this module's GUID are its sub-modules. Each needs a
                // rule entry for its type, function code and the current feature, or the save is
                // refused.
                var SP01T_Count = _CSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID).Count;
                if (SP01T_Count > 0)
                {
                    for (int i = 0; i < SP01T_Count; i++)
                    {
                        SubModule_Model subModuleModel = _CSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID)[i].CurrentSubModuleModel;

                        SubModuleManagerSerivce.Models.SubModuleRules_Model subModuleRules = SubModuleRules_Info.GetSubModuleRulesInfo(
                                                                subModuleModel.SubModuleType,
                                                                subModuleModel.SubModuleFunctionCode,
                                                                FmMain.CurrentFeature);
                        if (subModuleRules == null)
                        {
                            return false;
                        }
                    }
                }
            }
            else if (CB.Name == "GF2-RT01T" || CB.Name == "GF2-TC01T") //EniviroRTDTCModuleSetting
            {
                // RTD and TC modules both need the RT model.
                if (CB.CurrentRTModel == null)
                    return false;
            }
            else if (CB.Name.Contains("GF2-HC")) //EniviroHCModuleSetting
            {
                if (CB.CurrentHCModel == null)
                    return false;
            }

            // Names that match no branch reach this point without any check. The tag is set before
            // the worker starts so this run is marked "Save".
            m_CurrentProcessTag = "Save";

            //Ini Font Status and Progress
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;

            DisableAllControl();
            // Returns true as soon as the worker is started; the save itself runs in the
            // background.
            m_BackgroundWorker.RunWorkerAsync();

            return true;
        }
        #endregion
    }
}
