/*
 * Connects the control to an M-series device over Modbus and keeps a localized on-screen log of
 * the process. CheckOnlineMode probes USB serial ports and a TCP address (or uses the saved mode)
 * and leaves m_ModbusCtx open on the chosen link. DeviceConnect stores the returned OnlineMode in
 * FmMain.currentOnlineMode. It then calls GW_MODE, MS_Mode or SLAVES_IO_Mode to rebuild
 * _MSeriesBusChildList, the flat ID/ParentID list behind moduleTreeList. After that it loads
 * module settings and enables the controls. PrintLog appends rows to m_Log, which IniLogLayout
 * binds to the log grid, and LogLangSwitch rewrites those rows when the language changes.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Fentavex.idesigner.FENTAVEXLib.Slave;
using i_Designer.ENUMS;
using i_Designer.ENUMS.ModuleMethod;
using i_Designer.ENUMS.ModuleSetting;
using i_Designer.ENUMS.ModuleType;
using i_Designer.ENUMS.PrintLog;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.ViewModels.SearchDevice;
using i_Designer.ViewModels.ExDevExpress;
using Fentavex.idesigner.Models.Modules;
using Fentavex.idesigner.Models;
using HC_NET_API.Modbus;
using HslCommunication;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Management;
using System.Reflection;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Windows.Forms;
using GridView = DevExpress.XtraGrid.Views.Grid.GridView;
using DevExpress.XtraBars.InternalItems;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : XtraUserControl
    {
        #region "====Layout===="
        /// <summary>
        /// 初始設定列印訊息的格式
        /// </summary>
        public void IniLogLayout()
        {
            //Log欄位格式
            RepositoryItemImageComboBox repositoryItemImageComboBox1 = new RepositoryItemImageComboBox();
            // The repository item must be registered in the grid's RepositoryItems before a column
            // can use it as its ColumnEdit.
            uploadLog1.RepositoryItems.Add(repositoryItemImageComboBox1);
            // Maps each LogLevel value to an image index, so INFO, WARNING and ERROR show images
            // 0, 1 and 2 of svgImageCollection1 with no caption text.
            repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                        new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", LogLevel.INFO, 0),
                        new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", LogLevel.WARNING, 1),
                        new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", LogLevel.ERROR, 2)});
            // The indexes above refer to this collection, so reordering its images changes which
            // icon each level shows.
            repositoryItemImageComboBox1.SmallImages = svgImageCollection1;
            repositoryItemImageComboBox1.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.Full;
            repositoryItemImageComboBox1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            // colicon1 shows the level as an icon through this combo.
            colicon1.ColumnEdit = repositoryItemImageComboBox1;
            //Log欄位內的格式
            RepositoryItemMemoEdit repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
            // Word wrap lets long log messages span several lines in a cell instead of being cut
            // off.
            repositoryItemMemoEdit1.WordWrap = true;
            uploadLog1.RepositoryItems.Add(repositoryItemMemoEdit1);
            // The wrapping memo editor goes on colLogLevel1, the column that shows the message
            // text.
            colLogLevel1.ColumnEdit = repositoryItemMemoEdit1;
            // Binding m_Log here is what makes rows added later by PrintLog appear; PrintLog only
            // refreshes this binding.
            uploadLog1.DataSource = m_Log;
        }
        #endregion

        #region ==========正明訊息顯示==========
        /// <summary>
        /// Appends one entry to m_Log, refreshes the grid and moves focus to the newest row.
        /// </summary>
        public void PrintLog(LogLevel logLevel, string content)
        {
            // OID is Count + 1 taken before the add, so the numbering starts at 1 and increases by
            // one; the first entry gets 1 and the fifth gets 5.
            m_Log.Add(new PrintLog_Model
            {
                OID = m_Log.Count + 1,
                LogTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                LogLevel = logLevel,
                Content = content

            });
            uploadLog1.RefreshDataSource();
            // The last visible row handle is RowCount - 1; focusing it scrolls the grid to the
            // entry just added.
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);

        }

        /// <summary>
        /// Re-translates the existing log rows in place when the UI language changes, by reverse
        /// lookup against the log texts of m_CurrentLanguage_Original.
        /// </summary>
        private void LogLangSwitch()
        {
            // Loads the complete set of log texts for m_CurrentLanguage_Original; each property of
            // LocalLog_Model holds one message.
            var allLogText = new i_Designer.Service.LanguageSwitchService.ViewModels.General.LocalLog_Info().DoLanguage(m_CurrentLanguage_Original) as i_Designer.Service.LanguageSwitchService.Models.General.LocalLog_Model;
            // The property list is the shared key between the two language models: the same
            // property names one message in both languages.
            var allProperty = typeof(i_Designer.Service.LanguageSwitchService.Models.General.LocalLog_Model).GetProperties();
            foreach (var SingleLog in m_Log)
            {
                foreach (var SingleProperty in allProperty)
                {
                    // Non-string properties yield null through the "as string" cast.
                    var tempRecord = SingleProperty.GetValue(allLogText) as string;
                    // Rows are matched on exact text, so messages built by concatenation or
                    // returned as error strings from the settings loads keep their old text.
                    if (SingleLog.Content == tempRecord)
                    {
                        // Takes the text of the same property from m_LocalLog_Model, the model the
                        // rest of this control logs with.
                        var myKey = SingleProperty.GetValue(m_LocalLog_Model) as string;
                        SingleLog.Content = myKey;
                        // Stops at the first property whose text matches; if two properties share
                        // a text, the earlier one in the reflection order decides.
                        break;
                    }
                }
            }
            uploadLog1.RefreshDataSource();
            LogView1.RefreshData();
            // Refreshing resets the view, so focus is put back on the last row as PrintLog does.
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }
        #endregion

        #region ==========Communication==========
        #region ==========Connect==========
        /// <summary>
        /// Shows the communication-settings dialog modally in the current language; its result is
        /// not checked here.
        /// </summary>
        public void ConnectCommInfo()
        {
            fmMSeriesOnlineCommInfo fm = new fmMSeriesOnlineCommInfo();
            fm.IniLanguage(m_CurrentLanguage);
            fm.ShowDialog();
        }
        /// <summary>用來判斷要使什麼模式進行連線</summary>
        /// <returns></returns>
        private OnlineMode CheckOnlineMode()
        {
            // The settings object is written to as well: detected COM port names are stored back
            // into it for later connects.
            var setting = i_Designer.Properties.Settings.Default;

            //判斷模式，如果沒有專案才會判定模式
            if (m_CheckItemCommAuto.Checked)
            {
                #region ==========1.嘗試直接使用難MS Mode==========
                //取得ms的com port名稱是多少，並做測試
                List<string> mscomports = IdentifyUSBDevice.Get(USBDevice.MS);
                // A port that fails to open is closed and the next is tried. A port that opens but
                // fails both the USB check and the IAP check returns NONE without trying the
                // remaining ports.
                foreach (var comport in mscomports)
                {
                    // MS ports are always probed at 115200 baud, one stop bit, no parity.
                    if (InitModbus_RTU(comport, 115200, StopBits.One, Parity.None))
                    {
                        //判斷master是否為模組最初始的版本，這種模組沒有韌體版本且無法判斷是否連通
                        if (m_MSeriesMSGeneral.UseUsb(3))
                        {
                            setting.MSeriesMSComName = comport;
                            return OnlineMode.MS_MODE;
                        }
                        else
                        {
                            //變成要判斷是否處於韌體更新模式
                            m_ModbusCtx.GenDisConnCtxByRTU();
                            // The IAP check is made on a serial-port context built anew on the
                            // same port at 115200, after the RTU context is closed.
                            m_ModbusCtx.GenConnCtxBySerialPort(comport, 115200);
                            // A reply containing "IAPBlock" selects MS_UPDATE_MODE; DeviceConnect
                            // then offers only firmware update and disconnect.
                            if (m_MSeriesMSGeneral.CheckIAP(3).Contains("IAPBlock"))
                            {
                                setting.MSeriesMSComName = comport;
                                return OnlineMode.MS_UPDATE_MODE;
                            }
                            else
                            {
                                return OnlineMode.NONE;
                            }
                        }
                    }
                    else
                    {
                        m_ModbusCtx.GenDisConnCtxByRTU();
                    }
                }
                #endregion

                #region ==========2.如果3Mode都無法，則嘗試使用GW Mode==========
                //判斷裝置IP Addrss是否存在
                if (IdentifyNetworkDevice.isLive(setting.MSeriesDeviceIPAddress, 2502))
                {
                    //生成連線
                    if (InitModbus_TCP(setting.MSeriesDeviceIPAddress, 2502))
                    {
                        // The module type is read from Modbus ID 250; only 260 and 257 are
                        // accepted.
                        var moduleType = m_MSeriesGWGeneral.GetModuleType(250);
                        // A null type, or one other than 260 or 257, leaves the TCP context open
                        // and falls through to the slave-port step.
                        if (moduleType != null)
                        {
                            // 260 maps to GWRM01N_MODE and 257 to GWRM02N_MODE, and the coupler
                            // name shown elsewhere is set to match.
                            if (moduleType == 260)
                            {
                                FmMain.CurrentOnlineCouplerName = "GFGW-RM01N";
                                return OnlineMode.GWRM01N_MODE;
                            }
                            else if (moduleType == 257)
                            {
                                FmMain.CurrentOnlineCouplerName = "GFGW-RM02N";
                                return OnlineMode.GWRM02N_MODE;
                            }
                        }
                    }
                }
                #endregion

                #region ==========3.如果無法GW Mode則嘗試使用Slave Bus Mode與Slave IO Mode==========
                List<string> slavecomports = IdentifyUSBDevice.Get(USBDevice.SLAVES);
                // The user is asked to choose only when at least one slave USB port exists;
                // otherwise control reaches the final return of NONE.
                if (slavecomports != null && slavecomports.Count > 0)
                {
                    // Yes selects bus mode, No selects IO mode and Cancel gives NONE.
                    DialogResult dResult = ShowMessageBox(m_LocalMessage_Model.MessageInfo_79, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    //Slave Bus Mode
                    if (dResult.Equals(DialogResult.Yes))
                    {
                        fmMSeriesOnlineBusComminfo fm = new fmMSeriesOnlineBusComminfo();
                        // The dialog is prefilled with the first slave port found.
                        fm.IniComPort(slavecomports[0]);
                        fm.IniLanguage(m_CurrentLanguage);
                        DialogResult dResult2 = fm.ShowDialog();
                        //確定才會更新
                        if (dResult2.Equals(DialogResult.OK))
                        {
                            //如果服務站宣告無誤
                            if (InitModbus_RTU(setting.MSeriesBusSlaveComName, setting.MSeriesBusModeBaudrate, setting.MSeriesBusModeStopBits, setting.MSeriesBusModeParity))
                            {
                                return OnlineMode.SLAVES_BUS_MODE;
                            }
                            else
                            {
                                return OnlineMode.NONE;
                            }
                        }
                    }
                    //Slave IO Mode
                    else if (dResult.Equals(DialogResult.No))
                    {
                        // Each slave port is tried in turn at 115200 8N1, and the first one where
                        // slave ID 1 answers wins and is saved.
                        for (int sc = 0; sc < slavecomports.Count; sc++)
                        {
                            if (InitModbus_RTU(slavecomports[sc], 115200, StopBits.One, Parity.None))
                            {
                                if (m_MSeriesMSGeneral.GetSlaveIDAlive(1))
                                {
                                    setting.MSeriesSimpleSlaveComName = slavecomports[sc];
                                    return OnlineMode.SLAVES_IO_MODE;
                                }
                            }
                            // The context is closed after a port fails to open or slave 1 does not
                            // answer, so the next port starts from a closed context.
                            m_ModbusCtx.GenDisConnCtxByRTU();
                        }
                        return OnlineMode.NONE;
                    }
                    //取消
                    else if (dResult.Equals(DialogResult.Cancel))
                    {
                        return OnlineMode.NONE;
                    }
                }
                #endregion
            }
            #region ==========如果不使用自動偵測，則直接進行連線==========
            else
            {
                // Without auto-detect the saved MSeriesCommMode string decides the link. Any value
                // other than the four compared here, or a failed open, ends at NONE.
                if (setting.MSeriesCommMode == "GW_MODE")
                {
                    //判斷裝置IP Addrss是否存在
                    if (IdentifyNetworkDevice.isLive(setting.MSeriesDeviceIPAddress, 2502))
                    {
                        //生成連線
                        if (InitModbus_TCP(setting.MSeriesDeviceIPAddress, 2502))
                        {
                            // As in auto-detect, a type other than 260 or 257 ends at the final
                            // NONE, but here no fallback to other modes is tried.
                            var moduleType = m_MSeriesGWGeneral.GetModuleType(250);
                            if (moduleType != null)
                            {
                                if (moduleType == 260)
                                {
                                    FmMain.CurrentOnlineCouplerName = "GFGW-RM01N";
                                    return OnlineMode.GWRM01N_MODE;
                                }
                                else if (moduleType == 257)
                                {
                                    FmMain.CurrentOnlineCouplerName = "GFGW-RM02N";
                                    return OnlineMode.GWRM02N_MODE;
                                }
                            }
                            else
                            {
                                return OnlineMode.NONE;
                            }
                        }
                    }
                }
                else if (setting.MSeriesCommMode == "MS_MODE")
                {
                    //生成連線
                    if (InitModbus_RTU(setting.MSeriesMSComName, 115200, StopBits.One, Parity.None))
                    {
                        return OnlineMode.MS_MODE;
                    }
                }
                else if (setting.MSeriesCommMode == "SLAVE_IO_MODE")
                {
                    if (InitModbus_RTU(setting.MSeriesSimpleSlaveComName, 115200, StopBits.One, Parity.None))
                    {
                        return OnlineMode.SLAVES_IO_MODE;
                    }
                }
                else if (setting.MSeriesCommMode == "SLAVE_BUS_MODE")
                {
                    if (InitModbus_RTU(setting.MSeriesBusSlaveComName, setting.MSeriesBusModeBaudrate, setting.MSeriesBusModeStopBits, setting.MSeriesBusModeParity))
                    {
                        return OnlineMode.SLAVES_BUS_MODE;
                    }
                }
            }
            #endregion
            return OnlineMode.NONE;
        }

        //测试通信
        private bool TryConnect(string comPort, int baudRate, StopBits stopBits, Parity parity, int trytimes)
        {
            // Opens an RTU context with the given settings and queries slave ID 1 when it opens;
            // the RTU context is closed on every path before false is returned.
            if (InitModbus_RTU(comPort, baudRate, stopBits, parity))
            {
                m_MSeriesMSGeneral.GetSlaveIDAlive(1);
            }
            m_ModbusCtx.GenDisConnCtxByRTU();
            return false;
        }

        //嘗試生成MS Mode 455 Context
        private bool InitModbus_RTU(string COMName, int BaudRate, StopBits stopBits, Parity parity)
        {
            // Every RTU link uses 8 data bits and passes 300 as the final argument to
            // GenConnCtxByRTU.
            return m_ModbusCtx.GenConnCtxByRTU(COMName, BaudRate, 8, stopBits, parity, 300);
        }

        /// <summary>
        /// Defaults: 300 for the receive timeout and 1000 for the connect timeout; 250 is passed
        /// fixed, the same value used as the gateway's Modbus ID in GetModuleType.
        /// </summary>
        private bool InitModbus_TCP(string ipAddress, int port, int receiveTimeout = 300, int connectTimeout = 1000)
        {
            return m_ModbusCtx.GenConnCtxByTCP(ipAddress, port, 250, receiveTimeout, connectTimeout);
        }
        #endregion

        #region ==========Connect==========
        /// <summary>用來實踐連線的動作</summary>
        public void DeviceConnect()
        {
            try
            {
                ShowSplashScreen(tempLangModel.Connecting);
                // The mode is stored globally before the branch, so the helper methods below read
                // FmMain.currentOnlineMode.
                FmMain.currentOnlineMode = CheckOnlineMode();
                if (FmMain.currentOnlineMode == OnlineMode.GWRM01N_MODE || FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                {
                    // GW_MODE only rebuilds the tree with the gateway node; coupler settings come
                    // from TCP_ModuleSettingsLoad with ENUM_RelodType.Coupler.
                    if (GW_MODE())
                    {
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_15);
                        DiagramPaint();//繪製圖型
                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();
                        ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                        // A non-empty return is logged as a warning, and the connect still
                        // completes.
                        var errString = TCP_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                        if (!string.IsNullOrEmpty(errString))
                        {
                            PrintLog(LogLevel.WARNING, errString);
                        }
                        else
                        {
                            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                        }
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                        CloseSplashScreen();
                        EnableAllControl();
                    }
                    else
                    {
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_16);
                        //通信斷線
                        m_ModbusCtx.GenDisConnCtxByTCP();
                        CloseSplashScreen();
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
                {
                    // MS_Mode fills _MSeriesBusChildList with the master at index 0 followed by
                    // its slaves, which the firmware check below relies on.
                    if (MS_Mode())
                    {
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_15);
                        DiagramPaint();//繪製圖型
                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();
                        // "?.?.?.?" as the master's firmware version makes the user choose between
                        // a firmware update and disconnecting; either way the rest of the connect
                        // is skipped.
                        if (_MSeriesBusChildList[0].CurrentFirmVer == "?.?.?.?")
                        {
                            //連線後發現目前的master乃是最原始始的模組
                            //示意使用者需要進行韌體更新
                            if (ShowMessageBox(m_LocalMessage_Model.MessageInfo_105, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                //生成一個布林來判斷是否需要進行更新韌體
                                IsMasterInitialVersion = true;
                                //離開目前所有的動作開啟韌體更新的view                                    
                                FirmwareUpdate(NewestFirmwareFile);
                                return;
                            }
                            else
                            {
                                //離線自行斷線
                                DeviceDisConnect();
                                return;
                            }
                        }


                        string errString = string.Empty;
                        bool dResult = false;
                        //判斷MS30R是否為Status是Edit狀態，如果不對則詢問是否要轉換為Edit狀態
                        CurSystemStatus = m_MSeriesMSGeneral.GetSystemStatus();
                        if (CurSystemStatus == SystemStatus.Edit)
                        {
                            // The splash is closed first so the confirmation dialog is not hidden
                            // behind it.
                            CloseSplashScreen();
                            // The getter and setter on _hideFirmareUpdateMsg give the dialog its
                            // "don't show again" state.
                            dResult = ShowYesNoMsgWithDontShowAgain("AppMsg_FirmUpdateNotice", () => _hideFirmareUpdateMsg, v => _hideFirmareUpdateMsg = v, m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_48) == DialogResult.Yes;
                            if (dResult)
                            {
                                // If the switch to Config fails, the mode is reset to NONE and the
                                // RTU link is closed, so the control stays disconnected.
                                if (!m_MSeriesMSGeneral.SetSystemStatus(SystemStatus.Config))
                                {
                                    FmMain.currentOnlineMode = OnlineMode.NONE;
                                    PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);
                                    // 斷開 Modbus 連線
                                    m_ModbusCtx.GenDisConnCtxByRTU();
                                    CloseSplashScreen();
                                    return;
                                }
                                CurSystemStatus = SystemStatus.Config;
                                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_7);
                            }
                            else
                            {
                                //如果不要進行下一步
                                errString = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                                ModuleSettingsRefresh();
                                CloseSplashScreen();
                                EnableAllControl();
                                return;
                            }
                        }
                        else if (CurSystemStatus == SystemStatus.Fault)
                        {
                            // Fault status disconnects at once and resets the mode, so no settings
                            // are read from the device.
                            FmMain.currentOnlineMode = OnlineMode.NONE;
                            PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_27);
                            // 斷開 Modbus 連線
                            m_ModbusCtx.GenDisConnCtxByRTU();
                            CloseSplashScreen();
                            return;
                        }

                        ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                        // ENUM_RelodType.All reads coupler and slave settings; a non-empty error
                        // string is logged as a warning, and the connect still completes.
                        errString = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                        if (!string.IsNullOrEmpty(errString))
                        {
                            PrintLog(LogLevel.WARNING, errString);
                        }
                        else
                        {
                            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                        }
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                        ModuleSettingsRefresh();
                        CloseSplashScreen();
                        EnableAllControl();
                    }
                    else
                    {
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_16);
                        //通信斷線
                        m_ModbusCtx.GenDisConnCtxByRTU();
                        CloseSplashScreen();
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)
                {
                    if (SLAVES_IO_Mode())
                    {
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_15);
                        DiagramPaint();//繪製圖型
                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();
                        ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                        // IO mode has a single module, so ENUM_RelodType.Single is loaded.
                        var errString = RTU_ModuleSettingsLoad(ENUM_RelodType.Single);
                        if (!string.IsNullOrEmpty(errString))
                        {
                            PrintLog(LogLevel.WARNING, errString);
                        }
                        else
                        {
                            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                        }
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                        ModuleSettingsRefresh();
                        CloseSplashScreen();
                        EnableAllControl();
                    }
                    else
                    {
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_16);
                        //通信斷線
                        m_ModbusCtx.GenDisConnCtxByRTU();
                        CloseSplashScreen();
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)
                {
                    // Bus mode builds no tree here; SLAVES_BUS_Mode hands over to SearchModule
                    // after the splash is closed.
                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_15);
                    CloseSplashScreen();
                    SLAVES_BUS_Mode();
                }
                //上面三種為一般正常的連線
                //如從韌體更新回來韌體更新診斷目前進入韌體更新的方式
                else if (FmMain.currentOnlineMode == OnlineMode.MS_UPDATE_MODE)
                {
                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_15);
                    CloseSplashScreen();
                    //要關閉一些連線的功能，只剩下韌體更新
                    m_BtnCommMode.Enabled = false;
                    m_BtnCommInfo.Enabled = false;
                    m_BtnConnect.Enabled = false;
                    m_BtnDisConnect.Enabled = true;
                    m_BtnFirmwareUpdate.Enabled = true;
                    //示意說目前使用者的master處於韌體更新
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_104, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The update uses NewestFirmwareFile after the user accepted an update for an
                    // initial-version master; otherwise an empty file name is passed.
                    if (IsMasterInitialVersion)
                    {
                        FirmwareUpdate(NewestFirmwareFile);
                    }
                    else
                    {
                        FirmwareUpdate("");
                    }
                }
                else
                {
                    // Reached when detection returns NONE.
                    PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_16);
                    CloseSplashScreen();
                }
            }
            catch (Exception)
            {
                FmMain.currentOnlineMode = OnlineMode.NONE;
                CloseSplashScreen();
            }
        }

        /// <summary>直接使用GW Mode</summary>
        /// <returns></returns>
        private bool GW_MODE()
        {
            // Clearing both read flags and lists makes settings from an earlier connection
            // unusable before the new tree is built.
            IsReadCouplerSettings = false;
            IsReadSlaveSettings = false;
            _MSeriesBusChildList.Clear();
            _MSeriesBusChildList_Backup.Clear();
            m_SlaveInfoList = new List<SlaveModuleInfo_Model>();
            //生成一個GUID當作ID
            var myGuid = Guid.NewGuid().ToString("N");
            // The TCP context is opened again to the saved address; a failure returns false and
            // DeviceConnect then logs the error.
            if (!InitModbus_TCP(i_Designer.Properties.Settings.Default.MSeriesDeviceIPAddress, 2502))
            {
                return false;
            }

            //生成TreeList顯示資訊
            var name = string.Empty;
            // The display name follows the mode that detection chose; any mode other than
            // GWRM01N_MODE is named as the RM02N model.
            if (FmMain.currentOnlineMode == OnlineMode.GWRM01N_MODE)
            {
                name = "GFGW-RM01N";
            }
            else
            {
                name = "GFGW-RM02N";
            }
            // The gateway node hangs under EditBusGuid with Modbus ID 250, matching the ID used
            // when the type was read.
            _MSeriesBusChildList.Add(new MSeriesBusChild
            {
                ID = myGuid,
                ParentID = EditBusGuid,
                Name = name,
                CurrentGatewayModel = new Gateway_Model
                {
                    ModbusID = 250,
                    ModuleName = name,
                }
            });
            return true;
        }

        /// <summary>判斷連接上的是否為一張MS30R</summary>
        /// <returns></returns>
        private bool MS_Mode()
        {
            IsReadCouplerSettings = false;
            IsReadSlaveSettings = false;
            //生成TreeList顯示資訊
            _MSeriesBusChildList.Clear();
            _MSeriesBusChildList_Backup.Clear();
            m_SlaveInfoList = new List<SlaveModuleInfo_Model>();
            //生成一個GUID當作ID
            var myGuid = Guid.NewGuid().ToString("N");
            // The master's GUID is also published as FmMain.CurrentOnlineGUID, and each slave node
            // below uses it as ParentID.
            FmMain.CurrentOnlineGUID = myGuid;
            if (m_MSeriesMSGeneral.UseUsb())
            {
                // A null WhoIsIt or GetProductInfo result fails the connect before any node is
                // added.
                var moduleInfo = m_MSeriesMSGeneral.WhoIsIt();
                if (moduleInfo == null) { return false; }
                FmMain.CurrentOnlineCouplerName = moduleInfo.ModuleName;
                #region ==========取得產品資訊==========
                var productInfo = m_MSeriesMSGeneral.GetProductInfo();
                if (productInfo == null) { return false; }
                //使它的年是02，周是09，編號為2345
                var year = productInfo.YearOfTest.ToString().PadLeft(2, '0');
                var week = productInfo.WeekOfTest.ToString().PadLeft(2, '0');
                var sn = productInfo.SerialNumber.ToString().PadLeft(5, '0');
                // The serial is the Series followed by Type as four upper-case hex digits, then
                // year and week padded to two digits and the serial number padded to five. For
                // example, Type 418, year 7, week 31 and number 12 give Series + "01A2" + "07" +
                // "31" + "00012".
                var sernum = productInfo.Series + productInfo.Type.ToString("X4") + year + week + sn;
                #endregion

                #region ==========取得Master Info==========
                Master_Model master = new Master_Model
                {
                    ModbusID = moduleInfo.ModbusID,
                    ModuleName = moduleInfo.ModuleName,
                    FirmwareVersion = productInfo.FirmwareVersion,
                    HardwareVersion = productInfo.HardwareVersion,
                    SerialNumber = sernum,

                    Port1BaudRate = moduleInfo.Port1BaudRate,
                    Port1CommunicationMode = moduleInfo.Port1CommunicationMode,
                    LocalPortTimeOut = moduleInfo.LocalPortTimeOut,
                    LocalPortReSendCount = moduleInfo.LocalPortReSendCount,
                    LocalPortBaudRate = moduleInfo.LocalPortBaudRate,
                    LocalPortCommunicationMode = moduleInfo.LocalPortCommunicationMode,
                    LocalPortErrorProcess = moduleInfo.LocalPortErrorProcess,

                    Port2BaudRate = moduleInfo.Port2BaudRate,
                    Port2CommunicationMode = moduleInfo.Port2CommunicationMode,

                    Port1TimeOut = moduleInfo.Port1TimeOut,
                    Port2TimeOut = moduleInfo.Port2TimeOut,
                    FirmVerUpto140r = moduleInfo.FirmVerUpto140r,

                    LocalPortErrorFeedback = moduleInfo.LocalPortErrorFeedback,                      
                };

                // The master is the first entry after Clear, so it sits at index 0 of
                // _MSeriesBusChildList.
                _MSeriesBusChildList.Add(new MSeriesBusChild
                {
                    ID = myGuid,
                    ParentID = EditBusGuid,
                    Name = FmMain.CurrentOnlineCouplerName,
                    ModbusID = Convert.ToString(moduleInfo.ModbusID),
                    CurrentMasterModel = master,
                    CurrentFirmVer = productInfo.FirmwareVersion
                });
                #endregion

                #region ==========取得SlaveInfo==========
                //傳回模組Info
                for (int i = 0; i < moduleInfo.SlaveCount; i++)
                {
                    // Slaves are read by zero-based index, with the total count passed on each
                    // call. A slave that cannot be read fails the connect.
                    var slaveInfo = m_MSeriesMSGeneral.GetSlaveInfo(i, moduleInfo.SlaveCount);
                    if (slaveInfo == null) { return false; }
                    m_SlaveInfoList.Add(slaveInfo);
                }
                if(m_SlaveInfoList!= null)
                {
                    foreach (var item in m_SlaveInfoList)
                    {
                        // Each slave gets its own GUID and the master's GUID as parent, which
                        // nests it under the master in the tree.
                        var myGuid2 = Guid.NewGuid().ToString("N");
                        var tempName = ModuleNameConvert(item.Type);
                        // A type that ModuleNameConvert does not know becomes "Unknown Module" and
                        // falls to the final branch without a model.
                        if (tempName == string.Empty) { tempName = "Unknown Module"; }
                        // Checks run in order and the first match decides: "GFD" gives a digital
                        // model, then "GFAI"/"GFAO"/"GFAX" an analog model, the exact name
                        // "GFRT-RM01" an RT model, and "GFAR" a relay model.
                        if (tempName.Contains("GFD"))
                        {
                            _MSeriesBusChildList.Add(new MSeriesBusChild
                            {
                                ID = myGuid2,
                                ParentID = myGuid,
                                Name = tempName,
                                ModbusID = Convert.ToString(item.SlaveID),
                                CurrentDigitalModel = new Digital_Model
                                {
                                    ModbusID=item.SlaveID,
                                    ModuleName=tempName,
                                }
                            });
                        }
                        else if (tempName.Contains("GFAI") || tempName.Contains("GFAO") || tempName.Contains("GFAX"))
                        {
                            _MSeriesBusChildList.Add(new MSeriesBusChild
                            {
                                ID = myGuid2,
                                ParentID = myGuid,
                                Name = tempName,
                                ModbusID = Convert.ToString(item.SlaveID),
                                CurrentAnalogModel = new Analog_Model
                                {
                                    ModbusID = item.SlaveID,
                                    ModuleName = tempName,
                                }
                            });
                        }
                        else if (tempName == "GFRT-RM01")
                        {
                            _MSeriesBusChildList.Add(new MSeriesBusChild
                            {
                                ID = myGuid2,
                                ParentID = myGuid,
                                Name = tempName,
                                ModbusID = Convert.ToString(item.SlaveID),
                                CurrentRTModel = new RT_Model
                                {
                                    ModbusID = item.SlaveID,
                                    ModuleName = tempName,
                                }
                            });
                        }
                        else if (tempName.Contains("GFAR"))
                        {
                            _MSeriesBusChildList.Add(new MSeriesBusChild
                            {
                                ID = myGuid2,
                                ParentID = myGuid,
                                Name = tempName,
                                ModbusID = Convert.ToString(item.SlaveID),
                                CurrentRelayModel = new Relay_Model
                                {
                                    ModbusID = (byte)item.SlaveID,
                                    ModuleName = tempName,
                                }
                            });
                        }
                        else
                        {
                            // Nodes of unmatched types carry only name and ID, with no model
                            // object attached.
                            _MSeriesBusChildList.Add(new MSeriesBusChild
                            {
                                ID = myGuid2,
                                ParentID = myGuid,
                                Name = tempName,
                                ModbusID = Convert.ToString(item.SlaveID)
                            });
                        }
                    }
                }
                #endregion
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>如果使用的是SLAVE IO MODE</summary>
        /// <returns></returns>
        private bool SLAVES_IO_Mode()
        {
            IsReadCouplerSettings = false;
            IsReadSlaveSettings = false;
            _MSeriesBusChildList.Clear();
            _MSeriesBusChildList_Backup.Clear();
            m_SlaveInfoList = new List<SlaveModuleInfo_Model>();
            //取得模組型號
            var tempType = m_MSeriesMSGeneral.GetModuleType(1);
            var tempName = ModuleNameConvert(tempType);
            // An unknown type warns the user and fails the connect, so DeviceConnect logs the
            // error and closes the link.
            if (tempName == string.Empty)
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_95, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The single node sits directly under EditBusGuid and carries no Modbus ID.
            _MSeriesBusChildList.Add(new MSeriesBusChild
            {
                ID = Guid.NewGuid().ToString("N"),
                ParentID = EditBusGuid,
                Name = tempName,
                CurrentSimpleSlaveModel = new SimpleSlave_Model
                {
                    ModuleName = tempName,
                }
            });
            return true;
        }

        /// <summary>用來判斷模式進行連線後對對節點進行變化</summary>
        private void SLAVES_BUS_Mode()
        {
            // Bus mode delegates the building of the tree to SearchModule.
            SearchModule();
        }
        #endregion
        #endregion
    }
}
