/*
 * Holds the online-mode helpers of the M-series settings control: the background module searches,
 * the toolbar enable rules, the settings panel title and the system start, stop and upload entry
 * points. GW_SearchProcess and SLAVE_BUS_SearchProcess run inside m_BackgroundWorker, reporting
 * progress through it and filling m_SlaveInfoList with the slave ID and module type of every slave
 * that answers. EnableAllControl reads the shared FmMain.currentOnlineMode,
 * FmMain.CurrentOnlineModuleName and CurSystemStatus to choose the toolbar buttons, then refreshes
 * the title through ModuleNameChange. SystemStart and SystemStop must update CurSystemStatus
 * before the button state is rebuilt, and Save sets m_CurrentProcessTag before it starts the
 * worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms.VisualStyles;
using DevExpress.Data;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Layout.Native;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using Fentavex.idesigner;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Fentavex.idesigner.Models;
using HslCommunication;
using HslCommunication.ModBus;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using System.Media;
using i_Designer.ENUMS;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;


namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {

        #region 子程序

        /// <summary>
        /// GW搜尋流程
        /// </summary>
        private void GW_SearchProcess(DoWorkEventArgs e)
        {
            //清除子模組資訊取列
            m_SlaveInfoList = new List<SlaveModuleInfo_Model>();

            // The scan range comes from the first bus child's gateway model, channel index 0; the
            // start ID must hold a value because the loop below reads it with .Value.
            var _StartID = _MSeriesBusChildList[0].CurrentGatewayModel.RS485MappingStartID[0];
            var _EndID = _MSeriesBusChildList[0].CurrentGatewayModel.RS485MappingEndID[0];
            //判斷設定內容是否為GW的預設
            if ((_MSeriesBusChildList[0].CurrentGatewayModel.RS485Mode[0] ?? 0) != 49152 ||
                (_MSeriesBusChildList[0].CurrentGatewayModel.RS485Timeout[0] ?? 0) != 10)
            {
                //非GW的預設，Reset GW的 RS485 預設值，並重連
                m_MSeriesGWGeneral.SetRS485ModeAndTimeout(0, 49152, 10);
                // The RS485 values written on the line above are followed by SetFlash and
                // SetNetwork. The gateway then needs the timed wait below before it is connected
                // to again.
                m_MSeriesGWGeneral.SetFlash(3);
                m_MSeriesGWGeneral.SetNetwork(3);

                //日後韌體做修改之後，Reset後馬上重連會出現顯示系統暫時性停止運行，所以暫時做等待時間方式
                for (int w = 0; w < 10; w++)
                {
                    // ProgressPercentage is not reset before this loop, so the ten reports run
                    // upward from whatever value it already holds, one point per step.
                    ProgressPercentage = ProgressPercentage + 1;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    // Ten steps of 1200 ms give about 12 seconds of waiting while progress is
                    // still being reported.
                    Thread.Sleep(1200);
                }
                // The old context is dropped only on this branch, so the InitModbus_TCP call below
                // builds a new connection after the gateway reset.
                m_ModbusCtx.GenDisConnCtxByTCP();
            }

            //非GW的預設值或重新連線完，重新建立modbus tcp連線
            if (!InitModbus_TCP(Settings.Default.MSeriesDeviceIPAddress, 502, 300, 1000))
            {
                // Setting Cancel marks the worker run as cancelled for its completion handler, and
                // the scan is skipped with m_SlaveInfoList left empty.
                e.Cancel = true;
                return;
            }
            //清除子模組資訊取列
            m_SlaveInfoList = new List<SlaveModuleInfo_Model>();

            // Both ends of the range are inclusive. If _EndID is null, the lifted comparison is
            // false and no ID is scanned.
            for (int i = _StartID.Value; i <= _EndID; i++)
            {
                // Integer arithmetic maps the scan onto roughly 10 to 90 percent. For example,
                // with _EndID 32 and i 16: 16 * 80 = 1280, 1280 / 32 = 40, reported as 50.
                m_BackgroundWorker.ReportProgress(10 + (i * 80 / (_EndID ?? 0)));
                if (!m_MSeriesGWGeneral.GetSlaveIDAlive((byte)i, 0))
                {
                    // An ID that does not answer costs a 100 ms pause and is left out of the list.
                    // Only live IDs are asked for their module type.
                    Thread.Sleep(100);
                    continue;
                }
                // An ID whose type read gives no value is left out of the list, like one that
                // does not answer.
                ushort? _ModuleType = m_MSeriesGWGeneral.GetModuleType((byte)i, 0);
                if (!_ModuleType.HasValue) continue;
                // Each live slave is stored as a byte ID with its module type, in ascending ID
                // order.
                m_SlaveInfoList.Add(new SlaveModuleInfo_Model() { SlaveID = (byte)i, Type = _ModuleType.Value });
            }

            //切換Modbus tcp連線port 2502
            if (!InitModbus_TCP(Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
            {
                e.Cancel = true;
                return;
            }
            //此代碼用意是為了避免搜尋子模組讀取時會影響子模組溝通連線，所以先將RS485等待時間設定為1秒，待搜尋完才還原原本的等待時間
            m_MSeriesGWGeneral.SetRS485ModeAndTimeout(0, 49152, GWRM02N_Ch1Timeout);
            //重新寫入韌體，讓子模組重新與GW建立溝通
            m_MSeriesGWGeneral.SetFlash(3);

            // As in the reset branch, the flash and network writes come after the timeout change,
            // so the wait below comes after all three.
            m_MSeriesGWGeneral.SetNetwork(3);

            //日後韌體做修改之後，Reset後馬上重連會出現顯示系統暫時性停止運行，所以暫時做等待時間方式
            ProgressPercentage = 85;
            // Progress is set to 85 first, so the ten steps report 86 through 95 across roughly 12
            // seconds.
            for (int w = 0; w < 10; w++)
            {
                ProgressPercentage = ProgressPercentage + 1;
                m_BackgroundWorker.ReportProgress(ProgressPercentage);
                Thread.Sleep(1200);
            }
        }

        /// <summary>
        /// RM01N搜尋流程
        /// </summary>
        private void SLAVE_BUS_SearchProcess(DoWorkEventArgs e)
        {
            //清除子模組資訊取列
            m_SlaveInfoList = new List<SlaveModuleInfo_Model>();

            // Only slave IDs 1 to 10 are probed on the bus. Unlike the gateway search, an ID that
            // does not answer is skipped with no pause.
            for (int i = 1; i <= 10; i++)
            {
                // The divisor makes the progress small. For example, i = 5 gives 500 / 247 = 2,
                // and i = 10 gives 1000 / 247 = 4.
                m_BackgroundWorker.ReportProgress(i * 100 / 247);
                if (!m_MSeriesMSGeneral.GetSlaveIDAlive((byte)i, 0)) continue;
                // This call passes 3 as its last argument where the gateway search passes 0; an
                // ID whose type read gives no value is left out of the list.
                ushort? _ModuleType = m_MSeriesMSGeneral.GetModuleType((byte)i, 3);
                if (!_ModuleType.HasValue) continue;
                m_SlaveInfoList.Add(new SlaveModuleInfo_Model() { SlaveID = (byte)i, Type = _ModuleType.Value });
            }
        }

        #endregion 子程序

        #region 函數與程序

        /// <summary>
        /// disable主要功能列和tree view
        /// </summary>
        private void DisableAllControl()
        {
            // Every button is disabled regardless of mode. EnableAllControl is the counterpart
            // that restores them according to the current mode and system status.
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
            m_BtnSearch.Enabled = false;
            m_BtnUpload.Enabled = false;
            m_BtnReload.Enabled = false;
            m_BtnOnlineIO.Enabled = false;
            m_BtnFirmwareUpdate.Enabled = false;
            m_BtnTagInfo.Enabled = false;
            m_BtnModuleSettingImport.Enabled = false;
            m_BtnModuleSettingExport.Enabled = false;
            m_BtnAllModuleSettingImport.Enabled = false;
            m_BtnAllModuleSettingExport.Enabled = false;
        }
        /// <summary>
        /// The container controls are always re-enabled, but each button is set only by the mode
        /// block that matches. A button that a block does not touch keeps its previous state. For
        /// example, in SLAVES_IO_MODE, Search, OnlineIO, TagInfo and System ON/OFF stay as they
        /// were.
        /// </summary>
        private void EnableAllControl()
        {
            m_RibbonControl.Enabled = true;
            moduleTreeList.Enabled = true;
            dc_ModulePlan.Enabled = true;
            gpModuleSetting.Enabled = true;
            #region 沒連線模式

            // With no connection, search, online I/O and tag info stay off, while upload, reload,
            // firmware update and single-module import/export are allowed. The all-module
            // import/export buttons are not set here.
            if (FmMain.currentOnlineMode == OnlineMode.NONE)
            {
                m_BtnCommMode.Enabled = false;
                m_BtnCommInfo.Enabled = false;
                m_BtnConnect.Enabled = false;
                m_BtnDisConnect.Enabled = true;
                m_BtnSystemON.Enabled = false;
                m_BtnSystemOFF.Enabled = false;
                m_BtnSearch.Enabled = false;
                m_BtnUpload.Enabled = true;
                m_BtnReload.Enabled = true;
                m_BtnOnlineIO.Enabled = false;
                m_BtnFirmwareUpdate.Enabled = true;
                m_BtnTagInfo.Enabled = false;
                m_BtnModuleSettingImport.Enabled = true;
                m_BtnModuleSettingExport.Enabled = true;
            }

            #endregion 沒連線模式

            #region GW + 子模組模式

            // In gateway mode, firmware update and System ON/OFF are off, while search, online I/O
            // and tag info are on.
            if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
            {
                m_BtnCommMode.Enabled = false;
                m_BtnCommInfo.Enabled = false;
                m_BtnConnect.Enabled = false;
                m_BtnDisConnect.Enabled = true;
                m_BtnSystemON.Enabled = false;
                m_BtnSystemOFF.Enabled = false;
                m_BtnSearch.Enabled = true;
                m_BtnUpload.Enabled = true;
                m_BtnReload.Enabled = true;
                m_BtnOnlineIO.Enabled = true;
                m_BtnFirmwareUpdate.Enabled = false;
                m_BtnTagInfo.Enabled = true;
                // GFDI-RM01N must match exactly, while any name containing GFDO or GFAR also
                // matches. For example, a GFDO-RM01N or a GFAR-RM01N disables single-module
                // import/export.
                if (FmMain.CurrentOnlineModuleName == "GFDI-RM01N" ||
                    FmMain.CurrentOnlineModuleName.Contains("GFDO") ||
                    FmMain.CurrentOnlineModuleName.Contains("GFAR"))
                {
                    m_BtnModuleSettingImport.Enabled = false;
                    m_BtnModuleSettingExport.Enabled = false;
                }
                else
                {
                    m_BtnModuleSettingImport.Enabled = true;
                    m_BtnModuleSettingExport.Enabled = true;
                }
                m_BtnAllModuleSettingImport.Enabled = true;
                m_BtnAllModuleSettingExport.Enabled = true;
            }

            #endregion GW + 子模組模式

            #region 匯流排模式

            // In bus mode the button set depends on CurSystemStatus. With any status other than
            // Stop or Run, no button is changed.
            if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
            {
                // While the system is stopped, configuration actions are allowed and only System
                // ON can be pressed.
                if (CurSystemStatus == SystemStatus.Stop)
                {
                    m_BtnCommMode.Enabled = false;
                    m_BtnCommInfo.Enabled = false;
                    m_BtnConnect.Enabled = false;
                    m_BtnDisConnect.Enabled = true;
                    m_BtnSystemON.Enabled = true;
                    m_BtnSystemOFF.Enabled = false;
                    m_BtnSearch.Enabled = true;
                    m_BtnUpload.Enabled = true;
                    m_BtnReload.Enabled = true;
                    m_BtnOnlineIO.Enabled = true;

                    // Firmware update is offered in this state only when the online module is
                    // GFMS-RM01N or GFGW-RM01N.
                    if (FmMain.CurrentOnlineModuleName == "GFMS-RM01N" || FmMain.CurrentOnlineModuleName == "GFGW-RM01N")
                    {
                        m_BtnFirmwareUpdate.Enabled = true;
                    }
                    else
                    {
                        m_BtnFirmwareUpdate.Enabled = false;
                    }

                    m_BtnTagInfo.Enabled = true;
                    if (FmMain.CurrentOnlineModuleName == "GFDI-RM01N" ||
                            FmMain.CurrentOnlineModuleName.Contains("GFDO") ||
                            FmMain.CurrentOnlineModuleName.Contains("GFAR"))
                    {
                        m_BtnModuleSettingImport.Enabled = false;
                        m_BtnModuleSettingExport.Enabled = false;
                    }
                    else
                    {
                        m_BtnModuleSettingImport.Enabled = true;
                        m_BtnModuleSettingExport.Enabled = true;
                    }
                    m_BtnAllModuleSettingImport.Enabled = true;
                    m_BtnAllModuleSettingExport.Enabled = true;
                }
                else if (CurSystemStatus == SystemStatus.Run)
                {
                    // While the system runs, everything except disconnect, System OFF and tag info
                    // is off, so settings cannot be searched, uploaded, reloaded or imported until
                    // the system is stopped.
                    m_BtnCommMode.Enabled = false;
                    m_BtnCommInfo.Enabled = false;
                    m_BtnConnect.Enabled = false;
                    m_BtnDisConnect.Enabled = true;
                    m_BtnSystemON.Enabled = false;
                    m_BtnSystemOFF.Enabled = true;
                    m_BtnSearch.Enabled = false;
                    m_BtnUpload.Enabled = false;
                    m_BtnReload.Enabled = false;
                    m_BtnOnlineIO.Enabled = false;
                    m_BtnFirmwareUpdate.Enabled = false;
                    m_BtnTagInfo.Enabled = true;
                    m_BtnModuleSettingImport.Enabled = false;
                    m_BtnModuleSettingExport.Enabled = false;
                    m_BtnAllModuleSettingImport.Enabled = false;
                    m_BtnAllModuleSettingExport.Enabled = false;
                }
            }

            #endregion 匯流排模式

            #region 子模組溝通模式

            // In this mode, and for the GFGW-RM01N gateway (one module, no search), System ON/OFF,
            // search, online I/O and tag info are not assigned, so they keep whatever state they
            // already had.
            if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE || FmMain.currentOnlineMode == OnlineMode.GWRM01N_MODE)
            {
                m_BtnCommMode.Enabled = false;
                m_BtnCommInfo.Enabled = false;
                m_BtnConnect.Enabled = false;
                m_BtnDisConnect.Enabled = true;
                m_BtnUpload.Enabled = true;
                m_BtnReload.Enabled = true;
                m_BtnFirmwareUpdate.Enabled = true;
                m_BtnAllModuleSettingImport.Enabled = false;
                m_BtnAllModuleSettingExport.Enabled = false;
                m_BtnModuleSettingImport.Enabled = false;
                m_BtnModuleSettingExport.Enabled = false;
            }

            #endregion 子模組溝通模式

            #region 子模組匯流排模式

            if (FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)
            {
                m_BtnCommMode.Enabled = false;
                m_BtnCommInfo.Enabled = false;
                m_BtnConnect.Enabled = false;
                m_BtnDisConnect.Enabled = true;
                m_BtnSystemON.Enabled = false;
                m_BtnSystemOFF.Enabled = false;
                m_BtnSearch.Enabled = true;
                // Upload, reload, online I/O, tag info and single-module import/export are set
                // only once at least one bus child exists. With an empty list these buttons keep
                // their previous state.
                if (_MSeriesBusChildList.Count > 0)
                {
                    m_BtnUpload.Enabled = true;
                    m_BtnReload.Enabled = true;
                    m_BtnOnlineIO.Enabled = true;
                    m_BtnFirmwareUpdate.Enabled = false;
                    m_BtnTagInfo.Enabled = true;

                    if (FmMain.CurrentOnlineModuleName == "GFDI-RM01N" ||
                        FmMain.CurrentOnlineModuleName.Contains("GFDO") ||
                        FmMain.CurrentOnlineModuleName.Contains("GFAR"))
                    {
                        m_BtnModuleSettingImport.Enabled = false;
                        m_BtnModuleSettingExport.Enabled = false;
                    }
                    else
                    {
                        m_BtnModuleSettingImport.Enabled = true;
                        m_BtnModuleSettingExport.Enabled = true;
                    }
                }
                // All-module import/export is always off in this mode, whether or not any bus
                // child exists.
                m_BtnAllModuleSettingImport.Enabled = false;
                m_BtnAllModuleSettingExport.Enabled = false;
            }

            #endregion 子模組匯流排模式

            // The panel title is refreshed last, so it matches the module name that was used for
            // the button choices above.
            ModuleNameChange();
        }

        /// <summary>
        /// 依目前連線的模組名稱更新模組設定群組標題
        /// </summary>
        private void ModuleNameChange()
        {
            // _ModuleIP is never assigned after this line, so the title always ends with the
            // module name alone.
            string _ModuleIP = string.Empty;
            // With a name such as GFMS-RM01N the title becomes the localized settings title, then
            // " - GFMS-RM01N". With an empty name only the settings title is shown.
            if (FmMain.CurrentOnlineModuleName != string.Empty)
            {
                this.gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle + " - " +
                    FmMain.CurrentOnlineModuleName + _ModuleIP;
            }
            else
            {
                this.gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle;
            }
        }

        /// <summary>
        /// 系統啟動
        /// </summary>
        public void SystemStart()
        {
            // A non-empty result lists settings that differ, and it is shown ahead of the
            // confirmation text.
            string _IsChanged = CheckSettingsIsChanged();
            if (!string.IsNullOrEmpty(_IsChanged))
            {
                // Yes reloads all module settings behind a splash screen before the start
                // continues. No returns without touching the module.
                if (ShowMessageBox(_IsChanged + m_LocalMessage_Model.MessageInfo_126, m_LocalMessage_Model.MessageInfo_1, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    ShowSplashScreen(tempLangModel.Reloading);
                    string _ReloadErrorLog = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                    CloseSplashScreen();
                    if (!string.IsNullOrEmpty(_ReloadErrorLog))
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.WARNING, _ReloadErrorLog);
                    }
                }
                else
                {
                    return;
                }
            }
            // Both the USB selection and the Run command get 3 as their last argument. A failure
            // in either logs the same error and leaves CurSystemStatus unchanged.
            if (!m_MSeriesMSGeneral.UseUsb(3))
            {
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_9);
                return;
            }
            if (!m_MSeriesMSGeneral.WriteSystemStatus(SystemStatus.Run))
            {
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_9);
                return;
            }
            // The status must be updated before EnableAllControl, because its bus-mode block picks
            // the Run button set from CurSystemStatus.
            CurSystemStatus = SystemStatus.Run;

            EnableAllControl();
            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_6);
        }

        /// <summary>
        /// 系統關閉
        /// </summary>
        public void SystemStop()
        {
            // Stopping skips the unsaved-settings check that SystemStart performs and goes
            // straight to the USB selection and the Stop command.
            if (!m_MSeriesMSGeneral.UseUsb(3))
            {
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);
                return;
            }
            if (!m_MSeriesMSGeneral.WriteSystemStatus(SystemStatus.Stop))
            {
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);
                return;
            }
            // The Stop status is recorded only after the module accepts the command, and before
            // the reload, so later code sees the stopped state.
            CurSystemStatus = SystemStatus.Stop;

            // Only the settings not yet read are loaded. A missing coupler read loads Coupler, a
            // missing slave read loads Slave, and both missing load All.
            if (!IsReadSlaveSettings || !IsReadCouplerSettings)
            {
                ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                string _ErroePrintLog = string.Empty;

                if (!IsReadCouplerSettings && IsReadSlaveSettings)
                {
                    _ErroePrintLog = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                }
                else if (IsReadCouplerSettings && !IsReadSlaveSettings)
                {
                    _ErroePrintLog = RTU_ModuleSettingsLoad(ENUM_RelodType.Slave);
                }
                else if (!IsReadCouplerSettings && !IsReadSlaveSettings)
                {
                    _ErroePrintLog = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                }

                // A non-empty string returned by RTU_ModuleSettingsLoad is logged as a warning.
                // Otherwise a success message is logged.
                if (!string.IsNullOrEmpty(_ErroePrintLog))
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.WARNING, _ErroePrintLog);
                }
                else
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                }

                CloseSplashScreen();
            }

            // The settings view is refreshed on every successful stop, even when no reload was
            // needed.
            ModuleSettingsRefresh();
            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_7);
        }

        /// <summary>
        /// Binding模組資料進行上傳模組設定
        /// </summary>
        public void Save()
        {
            // The error reason is cleared first, so a reason left by an earlier upload is not
            // reported again.
            SaveErrorReason = string.Empty;

            // The bus child is matched by the GUID of the module currently online. List.Find
            // returns null when none matches, and that null is what ValidateData receives.
            var _BusChild = _MSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);

            // If validation fails, nothing is sent, and the controls and worker are left
            // untouched.
            if (!ValidateData(_BusChild, true))
            {
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                return;
            }

            // The controls are disabled before the worker starts, so no other toolbar action can
            // begin while the upload runs in the background.
            DisableAllControl();
            ShowSplashScreen(tempLangModel.Uploading);
            // The tag is assigned before RunWorkerAsync, so it is already set when the background
            // work starts. The controls are not re-enabled in this method.
            m_CurrentProcessTag = "Save";
            m_BackgroundWorker.RunWorkerAsync();
        }

        #endregion 函數與程序
    }
}
