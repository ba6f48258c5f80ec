/*
 * Runs the device-side work behind the online module-settings toolbar: scanning a gateway's RS485
 * slave range or the bus for live slave IDs, starting and stopping the system, and starting an
 * upload on the background worker. The two search methods take the worker's DoWorkEventArgs,
 * report progress through m_BackgroundWorker and rebuild m_SlaveInfoList with the ID and reported
 * module type of each responding slave. The gateway search sets e.Cancel when a Modbus TCP
 * connection cannot be opened. Button availability is worked out in EnableAllControl from
 * FmMain.currentOnlineMode, CurSystemStatus and FmMain.CurrentOnlineModuleName, so the toolbar
 * matches a change to these only after EnableAllControl runs again. Save disables every control
 * before the worker starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using i_Designer.ENUMS;
using i_Designer.TreeListModels;
using i_Designer.Models;
using i_Designer.UserInterface.Base;
using i_Designer.UserInterface.Popup;
using i_Designer.Properties;
using i_Designer.Service.FENTAVEXImportExportCSVService;
using i_Designer.Service.LanguageSwitchService.Models.General;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        #region 工具列按鈕

        private DevExpress.XtraBars.Ribbon.RibbonControl m_RibbonControl;
        private System.ComponentModel.BackgroundWorker m_BackgroundWorker;
        private BarButtonItem m_BtnCommMode;
        private BarButtonItem m_BtnCommInfo;
        private BarButtonItem m_BtnConnect;
        private BarButtonItem m_BtnDisConnect;
        private BarButtonItem m_BtnSystemON;
        private BarButtonItem m_BtnSystemOFF;
        private BarButtonItem m_BtnSearch;
        private BarButtonItem m_BtnUpload;
        private BarButtonItem m_BtnOnlineIO;
        private BarButtonItem m_BtnFirmwareUpdate;
        private BarButtonItem m_BtnTagInfo;
        private BarButtonItem m_BtnReload;
        private BarButtonItem m_BtnModuleSettingExport;
        private BarButtonItem m_BtnModuleSettingImport;
        private BarButtonItem m_BtnAllModuleSettingImport;
        private BarButtonItem m_BtnAllModuleSettingExport;
        #endregion 工具列按鈕
        
        private Article_Model tempLangModel;//本地語系檔
        private LocalMessage_Model m_LocalMessage_Model;
        private LocalLog_Model m_LocalLog_Model;

        /// <summary>
        /// Modbus session used by the gateway search; it is dropped with GenDisConnCtxByTCP and
        /// opened again through InitModbus_TCP on different ports during one search.
        /// </summary>
        public Fentavex.idesigner.FENTAVEXLib.ModbusRTUCtx m_ModbusCtx;
        private Fentavex.idesigner.FENTAVEXLib.MSeries.M_MS_General m_MSeriesMSGeneral;
        private Fentavex.idesigner.FENTAVEXLib.MSeries.M_GW_General m_MSeriesGWGeneral;
        /// <summary>
        /// SystemStop checks these two flags to decide which settings still have to be loaded from
        /// the device once the system has stopped.
        /// </summary>
        public bool IsReadCouplerSettings = false;
        public bool IsReadSlaveSettings = false;
        /// <summary>
        /// Timeout that GW_SearchProcess writes back with SetRS485ModeAndTimeout after the scan,
        /// replacing the value 10 used while scanning.
        /// </summary>
        private ushort? GWRM02N_Ch1Timeout;
        /// <summary>
        /// Cleared at the start of every Save.
        /// </summary>
        private string SaveErrorReason = string.Empty;
        /// <summary>
        /// Running percentage for the gateway search; each wait loop adds 1 per step, and it is set
        /// to 85 before the final wait so that loop reports 86 through 95.
        /// </summary>
        private int ProgressPercentage;

        DevExpress.XtraLayout.LayoutControlGroup gpModuleSetting;
        public DiagramControlEx dc_ModulePlan;
        public TreeList moduleTreeList;

        //Module資料模型列表
        private List<ModuleSettingService.Models.MSeries.MSeriesBusChild> _MSeriesBusChildList;
        /// <summary>
        /// Last known run state; in MS_MODE only Stop and Running select a button set in
        /// EnableAllControl.
        /// </summary>
        public SystemStatus CurSystemStatus;
        /// <summary>
        /// Result of the latest search; each search method replaces it with a new list before
        /// scanning.
        /// </summary>
        List<Fentavex.idesigner.Models.SlaveModuleInfo_Model> m_SlaveInfoList;
        /// <summary>
        /// Name of the operation handed to the background worker; Save sets it to "Save".
        /// </summary>
        private string m_CurrentProcessTag;

        #region Gateway 搜尋作業
        /// <summary>
        /// Scans the slave ID range held in the first bus child's gateway model. If the gateway's
        /// RS485 mode or timeout differs from 49152 and 10, it first writes those values, calls
        /// SetFlash and SetNetwork, and waits about 12 seconds (10 steps of 1.2 s) while advancing
        /// progress, before reconnecting and scanning.
        /// </summary>
        private void GW_SearchProcess(System.ComponentModel.DoWorkEventArgs e)
        {
            m_SlaveInfoList = new List<Fentavex.idesigner.Models.SlaveModuleInfo_Model>();

            // Both bounds come from index 0 of the mapping arrays of the first bus child, so
            // _MSeriesBusChildList must hold at least one entry before this runs.
            byte? startID = _MSeriesBusChildList[0].CurrentGatewayModel.RS485MappingStartID[0];
            byte? endID = _MSeriesBusChildList[0].CurrentGatewayModel.RS485MappingEndID[0];

            if (_MSeriesBusChildList[0].CurrentGatewayModel.RS485Mode[0] != 49152 || _MSeriesBusChildList[0].CurrentGatewayModel.RS485Timeout[0] != 10)
            {
                m_MSeriesGWGeneral.SetRS485ModeAndTimeout(0, 49152, 10, 0);
                // 回復modbus default value
                m_MSeriesGWGeneral.SetFlash(0);
                m_MSeriesGWGeneral.SetNetwork(0);
                for(int i = 0; i < 10; i++)
                {
                    ProgressPercentage++;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    Thread.Sleep(1200);
                }
                // The session is dropped after the wait and opened again by InitModbus_TCP below.
                m_ModbusCtx.GenDisConnCtxByTCP();
            }

            // A failed connect sets e.Cancel and returns, so the worker completes as cancelled
            // with the gateway still holding the scan settings.
            if (!InitModbus_TCP(Settings.Default.MSeriesDeviceIPAddress, 502, 300, 1000))
            {
                e.Cancel = true;
                return;
            }

            m_SlaveInfoList = new List<Fentavex.idesigner.Models.SlaveModuleInfo_Model>();
            for (int slaveID = (int)startID; slaveID <= endID; slaveID++)
            {
                // Integer math maps the scan onto 10 to 90 percent: with endID 32, slave 16
                // reports 10 + 1280 / 32 = 50 and slave 32 reports 90.
                m_BackgroundWorker.ReportProgress(10 + 80 * slaveID / (int)endID);
                // A silent ID is skipped after a 100 ms pause; only responding IDs are added, each
                // with the module type it reports.
                if (!m_MSeriesGWGeneral.GetSlaveIDAlive((byte)slaveID, 0))
                {
                    Thread.Sleep(100);
                    continue;
                }
                ushort? moduleType = m_MSeriesGWGeneral.GetModuleType((byte)slaveID, 0);
                m_SlaveInfoList.Add(new Fentavex.idesigner.Models.SlaveModuleInfo_Model() { SlaveID = (byte)slaveID, Type = (ushort)moduleType });
            }
            // Reconnects on port 2502 before restoring the gateway configuration; failure cancels
            // the work as above.
            if (!InitModbus_TCP(Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
            {
                e.Cancel = true;
                return;
            }
            // Writes back the stored GWRM02N_Ch1Timeout in place of 10, repeats SetFlash and
            // SetNetwork, then waits another 12 seconds while progress climbs from 86 to 95.
            m_MSeriesGWGeneral.SetRS485ModeAndTimeout(0, 49152, GWRM02N_Ch1Timeout, 0);
            // 回復modbus default value
            m_MSeriesGWGeneral.SetFlash(0);
            m_MSeriesGWGeneral.SetNetwork(0);
            ProgressPercentage = 85;
            for (int i = 0; i < 10; i++)
            {
                ProgressPercentage++;
                m_BackgroundWorker.ReportProgress(ProgressPercentage);
                Thread.Sleep(1200);
            }
        }
        #endregion

        #region M3 Bus搜尋作業
        /// <summary>
        /// Polls every Modbus slave address from 1 to 247 with no pause between IDs; progress is
        /// slaveID * 100 / 247, so ID 1 reports 0, ID 124 reports 50 and ID 247 reports 100.
        /// </summary>
        private void SLAVE_BUS_SearchProcess(System.ComponentModel.DoWorkEventArgs e)
        {
            m_SlaveInfoList = new List<Fentavex.idesigner.Models.SlaveModuleInfo_Model>();
            for (int slaveID = 1; slaveID <= 247; slaveID++)
            {
                m_BackgroundWorker.ReportProgress(slaveID * 100 / 247);

                if (!m_MSeriesMSGeneral.GetSlaveIDAlive((byte)slaveID, 0))
                {
                    continue;
                }
                ushort? moduleType = m_MSeriesMSGeneral.GetModuleType((byte)slaveID, 0);
                m_SlaveInfoList.Add(new Fentavex.idesigner.Models.SlaveModuleInfo_Model() { SlaveID = (byte)slaveID, Type = (ushort)moduleType });
            }
        }
        #endregion

        #region 連線狀態改變
        /// <summary>
        /// Disables the ribbon, tree, diagram, settings group and every toolbar button; Save calls
        /// it before starting the worker so nothing else can be triggered while the upload runs.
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
        /// Re-enables the containers, then sets the buttons for FmMain.currentOnlineMode; in
        /// MS_MODE the set also depends on CurSystemStatus. A button that a branch does not assign
        /// keeps whatever state it already had, and a mode with no branch leaves every button as it
        /// was.
        /// </summary>
        private void EnableAllControl()
        {
            m_RibbonControl.Enabled = true;
            moduleTreeList.Enabled = true;
            dc_ModulePlan.Enabled = true;
            gpModuleSetting.Enabled = true;
            if (FmMain.currentOnlineMode == OnlineMode.MOXA_MODE)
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
            else if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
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
                // Single-module import and export are turned off for one exact module name and for
                // any name containing either of two prefixes; the same test is repeated in the MS
                // and bus branches.
                if (FmMain.CurrentOnlineModuleName == "GFDI-RM01N" || FmMain.CurrentOnlineModuleName.Contains("GFDO") || FmMain.CurrentOnlineModuleName.Contains("GFAR"))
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
            else if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
            {
                // While stopped, the full editing set is available; while running, only
                // disconnect, system off and tag info stay enabled.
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
                    // Firmware update is offered only for two exact module names.
                    if (FmMain.CurrentOnlineModuleName == "GFMS-RM01N" || FmMain.CurrentOnlineModuleName == "GFGW-RM01N")
                    {
                        m_BtnFirmwareUpdate.Enabled = true;
                    }
                    else
                    {
                        m_BtnFirmwareUpdate.Enabled = false;
                    }
                    m_BtnTagInfo.Enabled = true;
                    if (FmMain.CurrentOnlineModuleName == "GFDI-RM01N" || FmMain.CurrentOnlineModuleName.Contains("GFDO") || FmMain.CurrentOnlineModuleName.Contains("GFAR"))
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
                else if (CurSystemStatus == SystemStatus.Running)
                {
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
            else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)
            {
                m_BtnCommMode.Enabled = false;
                m_BtnCommInfo.Enabled = false;
                m_BtnConnect.Enabled = false;
                m_BtnDisConnect.Enabled = true;                
                m_BtnUpload.Enabled = true;
                m_BtnReload.Enabled = true;
                m_BtnFirmwareUpdate.Enabled = true;
                m_BtnModuleSettingImport.Enabled = false;
                m_BtnModuleSettingExport.Enabled = false;
                m_BtnAllModuleSettingImport.Enabled = false;
                m_BtnAllModuleSettingExport.Enabled = false;
            }
            else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)
            {
                m_BtnCommMode.Enabled = false;
                m_BtnCommInfo.Enabled = false;
                m_BtnConnect.Enabled = false;
                m_BtnDisConnect.Enabled = true;
                m_BtnSystemON.Enabled = false;
                m_BtnSystemOFF.Enabled = false;
                m_BtnSearch.Enabled = true;
                // Upload, reload, online IO, tag info and the single-module import/export are
                // assigned only when the bus list has at least one module; with an empty list they
                // keep their previous state.
                if (_MSeriesBusChildList.Count > 0)
                {
                    m_BtnUpload.Enabled = true;
                    m_BtnReload.Enabled = true;
                    m_BtnOnlineIO.Enabled = true;
                    m_BtnFirmwareUpdate.Enabled = false;
                    m_BtnTagInfo.Enabled = true;
                    if (FmMain.CurrentOnlineModuleName == "GFDI-RM01N" || FmMain.CurrentOnlineModuleName.Contains("GFDO") || FmMain.CurrentOnlineModuleName.Contains("GFAR"))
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
                m_BtnAllModuleSettingImport.Enabled = false;
                m_BtnAllModuleSettingExport.Enabled = false;
            }
            
            // Refreshes the settings group title after every button update.
            ModuleNameChange();
        }

        private void ModuleNameChange()
        {
            string currentOnlineModuleName = string.Empty;
            // With a module name set, the title becomes the localized title, " - " and that name;
            // otherwise only the localized title is shown.
            if (FmMain.CurrentOnlineModuleName != string.Empty)
            {
                gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle + " - " + FmMain.CurrentOnlineModuleName + currentOnlineModuleName;
            }
            else
            {
                gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle;
            }
        }
        #endregion

        #region 工具列按鈕 
        /// <summary>
        /// Switches to USB access, reads the run state from the device into CurSystemStatus and
        /// rebuilds the toolbar from it.
        /// </summary>
        public void ReadSystemStatus()
        {
            m_MSeriesMSGeneral.UseUsb(0);
            CurSystemStatus = m_MSeriesMSGeneral.GetSystemStatus(0);
            EnableAllControl();
        }   
        

        /// <summary>
        /// 工具列按鈕 - 啟動系統
        /// </summary>
        public void SystemStart()
        {
            // A non-empty string from CheckSettingsIsChanged is shown in a yes/no prompt: Yes
            // reloads all settings under a splash screen and carries on to start the system, No
            // returns without touching the device.
            string retVal = CheckSettingsIsChanged();
            if (!string.IsNullOrEmpty(retVal))
            {
                DialogResult dr = ShowMessageBox(retVal + m_LocalMessage_Model.MessageInfo_126, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    ShowSplashScreen(tempLangModel.Reloading);
                    RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                    CloseSplashScreen();
                }
                else
                {
                    return;
                }
            }

            //讓使用者操作「寫設定值功能」
            if (!m_MSeriesMSGeneral.UseUsb(0))
            {
                // Both failures log the same message and return with CurSystemStatus and the
                // toolbar unchanged.
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_9);
                return;
            }

            //系統狀態改為 運作中
            if (!m_MSeriesMSGeneral.SetSystemStatus(SystemStatus.Running, 0))
            {
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_9);
                return;
            }

            // Local state and buttons change only after the device accepted the new status; in
            // MS_MODE this leaves only disconnect, system off and tag info enabled.
            CurSystemStatus = SystemStatus.Running;
            EnableAllControl();
            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_6);
        }

        /// <summary>
        /// 工具列按鈕 - 停止系統
        /// </summary>
        public void SystemStop()
        {
            //允許使用者操作「寫設定值功能」             
            if (!m_MSeriesMSGeneral.UseUsb(0))
            {
                // Both failures log the same message and return with CurSystemStatus unchanged and
                // no settings loaded.
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);
                return;
            }

            //將狀態改為停止中  
            if (!m_MSeriesMSGeneral.SetSystemStatus(SystemStatus.Stop, 0))
            {
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);
                return;
            }

            // Once stopped, settings not yet read are loaded: coupler only, slave only, or all,
            // chosen from the two flags; when both flags are true no load happens.
            CurSystemStatus = SystemStatus.Stop;
            if (!IsReadSlaveSettings || !IsReadCouplerSettings)
            {
                ShowSplashScreen(tempLangModel.ModuleSettingsLoading);

                string retMessage = string.Empty;
                if (!IsReadCouplerSettings && IsReadSlaveSettings)
                {
                    retMessage = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                }
                else if (IsReadCouplerSettings && !IsReadSlaveSettings)
                {
                    retMessage = RTU_ModuleSettingsLoad(ENUM_RelodType.Slave);
                }
                else if (!IsReadCouplerSettings && !IsReadSlaveSettings)
                {
                    retMessage = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                }

                // A non-empty message from the load is logged as a warning; an empty one logs the
                // success message.
                if (!string.IsNullOrEmpty(retMessage))
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.WARNING, retMessage);
                }
                else
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                }

                CloseSplashScreen();
            }
            // Runs whether or not a load happened.
            ModuleSettingsRefresh();
            //將狀態改為停止後 
            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_7);
        }

        /// <summary>
        /// 工具列按鈕 - 上傳
        /// </summary>
        public void Save()
        {
            SaveErrorReason = string.Empty;
            // Picks the module whose ID equals FmMain.CurrentOnlineGUID; Find returns null when
            // none matches, and that value goes straight to ValidateData.
            ModuleSettingService.Models.MSeries.MSeriesBusChild module = _MSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
            if (!ValidateData(module, true))
            {
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                return;
            }

            // Controls are disabled and the splash is shown before the worker starts, and the tag
            // is set before RunWorkerAsync so it already reads "Save" when the worker runs;
            // RunWorkerAsync throws if the worker is still busy.
            DisableAllControl();
            ShowSplashScreen(tempLangModel.Uploading);
            m_CurrentProcessTag = "Save";
            m_BackgroundWorker.RunWorkerAsync();          
        }
        #endregion 工具列按鈕 - 上傳
    }
}
