/*
 * Connects the user control to a modular I/O device and keeps its connection log. CheckOnlineMode
 * picks an OnlineMode by probing USB serial ports and the saved network address, or by trusting
 * the saved communication mode. DeviceConnect then calls the matching builder (GW_MODE, MS_Mode,
 * SLAVES_IO_Mode or SLAVES_BUS_Mode) to fill _MSeriesBusChildList, repaints the module tree and
 * loads module settings. All steps share one m_ModbusCtx, which each probe opens and closes, and
 * the static FmMain mode and coupler name. Every step writes to m_Log through PrintLog, and
 * LogLangSwitch later re-translates those entries.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.ENUMS.PrintLog;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.ViewModels.SearchDevice;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Binds the log grid to m_Log and sets up its editors, so it must run before PrintLog rows
        /// can show up in the grid.
        /// </summary>
        public void IniLogLayout()
        {
            // Each LogLevel value maps to an image index in svgImageCollection1 (INFO 0, WARNING
            // 1, ERROR 2). The empty captions make the icon column show only the glyph.
            var rii = new RepositoryItemImageComboBox();
            uploadLog1.RepositoryItems.Add(rii);
            rii.Items.AddRange(new ImageComboBoxItem[] {
                new ImageComboBoxItem("", LogLevel.INFO, 0),
                new ImageComboBoxItem("", LogLevel.WARNING, 1),
                new ImageComboBoxItem("", LogLevel.ERROR, 2)
            });
            rii.SmallImages = svgImageCollection1;
            // With colorization off, the SVG icons keep their own colors instead of taking the
            // grid's skin color.
            rii.SvgImageColorizationMode = SvgImageColorizationMode.None;
            rii.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            colicon1.ColumnEdit = rii;

            // A word-wrapping memo editor lets long messages in colLogLevel1 wrap onto more than
            // one line instead of being cut off.
            var memo = new RepositoryItemMemoEdit() { WordWrap = true };
            uploadLog1.RepositoryItems.Add(memo);
            colLogLevel1.ColumnEdit = memo;

            uploadLog1.DataSource = m_Log;
        }

        /// <summary>
        /// Appends one entry and scrolls to it. OID is a 1-based running number taken from the
        /// current count, so the third entry gets OID 3. The timestamp is stored as formatted
        /// local-time text, not as a DateTime.
        /// </summary>
        public void PrintLog(LogLevel logLevel, string content)
        {
            m_Log.Add(new PrintLog_Model { OID = m_Log.Count + 1, LogTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LogLevel = logLevel, Content = content });
            uploadLog1.RefreshDataSource();
            // Focusing the row handle of the last visible row keeps the newest entry in view after
            // each append.
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        /// <summary>
        /// Re-translates the log after the language changes. Each entry's text is compared with
        /// every string property of the LocalLog_Model for the previous language
        /// (m_CurrentLanguage_Original). On the first exact match, the text is replaced with the
        /// same property from m_LocalLog_Model. For example, an entry equal to the old
        /// PrintLogInfo_15 text becomes the new PrintLogInfo_15 text. Entries that match no
        /// property keep their text, such as warning strings returned by the settings loaders.
        /// </summary>
        private void LogLangSwitch()
        {
            var localLogPre = new LocalLog_Info().DoLanguage(m_CurrentLanguage_Original) as LocalLog_Model;
            var localLogPreProps = typeof(LocalLog_Model).GetProperties();
            foreach (PrintLog_Model log in m_Log)
            {
                foreach (var pro in localLogPreProps)
                {
                    // A property whose value is not a string gives null here, and null never
                    // equals a logged Content, so only text properties can match.
                    string pre_logContent = pro.GetValue(localLogPre) as string;
                    if (log.Content == pre_logContent)
                    {
                        string newContent = pro.GetValue(m_LocalLog_Model) as string;
                        log.Content = newContent;
                        // Stops at the first property in GetProperties order whose text matches.
                        // If two properties share the same wording, the later one is never used.
                        break;
                    }
                }
            }

            // The grid does not see changes made inside the existing PrintLog_Model objects until
            // both refreshes run.
            uploadLog1.RefreshDataSource();
            LogView1.RefreshData();
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        /// <summary>
        /// Shows the communication settings dialog modally in the current language. The dialog
        /// blocks this control until it closes.
        /// </summary>
        public void ConnectCommInfo()
        {
            var fm = new FmMSeriesOnlineCommInfo();
            fm.IniLanguage(m_CurrentLanguage);
            fm.ShowDialog();
        }

        /// <summary>
        /// Decides which device is reachable and how, and opens m_ModbusCtx for it. In auto mode
        /// the order is: the main unit on USB ports, then a gateway at the saved IP address, then
        /// slave modules on USB ports, asking the user how to treat those. Otherwise the saved
        /// MSeriesCommMode string alone picks the connection. Any successful return leaves the
        /// context open. Port names found are written to the settings object, but this method does
        /// not save them.
        /// </summary>
        private OnlineMode CheckOnlineMode()
        {
            var settings = Properties.Settings.Default;

            if (m_CheckItemCommAuto.Checked)
            {

                #region MS
                // Tries each USB port reported for the main unit at 115200 baud, 8 data bits, one
                // stop bit and no parity.
                var comNameList = IdentifyUSBDevice.Get(USBDevice.MS);
                foreach (string comName in comNameList)
                {
                    // If UseUsb answers, the unit is running normal firmware and this port becomes
                    // the remembered MS port.
                    if (InitModbus_RTU(comName, 115200, StopBits.One, Parity.None))
                    {
                        if (m_MSeriesMSGeneral.UseUsb(3))
                        {
                            settings.MSeriesMSComName = comName;
                            return OnlineMode.MS_MODE;
                        }
                        else
                        {
                            // If the RTU context opened but UseUsb did not answer, it is replaced
                            // with a plain serial port context on the same settings. CheckIAP is
                            // then read on it, and a reply containing "IAPBlock" means the unit is
                            // waiting for a firmware update.
                            m_ModbusCtx.GenDisConnCtxByRTU();
                            m_ModbusCtx.GenConnCtxBySerialPort(comName, 115200, 8, StopBits.One, Parity.None);
                            if (m_MSeriesMSGeneral.CheckIAP(3).Contains("IAPBlock"))
                            {
                                settings.MSeriesMSComName = comName;
                                return OnlineMode.MS_UPDATE_MODE;
                            }
                            else
                            {
                                // A port that opens but passes neither check ends the whole search
                                // with NONE, so later ports and the network and slave steps are
                                // not tried.
                                return OnlineMode.NONE;
                            }
                        }
                    }
                    else
                    {
                        // A port that would not open is released before the next port is tried.
                        m_ModbusCtx.GenDisConnCtxByRTU();
                    }
                }
                #endregion

                #region GW

                // The reachability check on port 2502 comes before opening the Modbus TCP context,
                // so an absent gateway costs only the liveness probe, not the connect timeout.
                if (IdentifyNetworkDevice.isLive(settings.MSeriesDeviceIPAddress, 2502))
                {
                    if (InitModbus_TCP(settings.MSeriesDeviceIPAddress, 2502, 300, 1000))
                    {
                        // The module type is read from station 250, the same station the TCP
                        // context is opened with. Only 260 and 257 are accepted, and they choose
                        // the GWRM01N and GWRM02N modes. Any other value, or null, falls through
                        // to the slave search.
                        var productName = m_MSeriesGWGeneral.GetModuleType((byte)250, 3);
                        if (productName != null && (int)productName == 260)
                        {
                            FmMain.CurrentOnlineCouplerName = "GFGW-RM01N";
                            return OnlineMode.GWRM01N_MODE;
                        }
                        else if (productName != null && (int)productName == 257)
                        {
                            FmMain.CurrentOnlineCouplerName = "GFGW-RM02N";
                            return OnlineMode.GWRM02N_MODE;
                        }
                        m_ModbusCtx.GenDisConnCtxByTCP();
                    }
                }

                #endregion

                #region Slaves
                // The Yes/No/Cancel answer chooses the slave connection. Yes opens the bus
                // settings dialog, No probes each port as a single I/O slave, and Cancel gives
                // NONE.
                var slavesCOMList = IdentifyUSBDevice.Get(USBDevice.SLAVES);
                if (slavesCOMList != null && slavesCOMList.Count > 0)
                {
                    var dr = ShowMessageBox(m_LocalMessage_Model.MessageInfo_79, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dr.Equals(DialogResult.Yes))
                    {
                        var fm = new FmMSeriesOnlineBusComminfo();
                        // The dialog is seeded with the first detected slave port. After OK, the
                        // connection uses the port, baud rate, stop bits and parity read back from
                        // the bus-mode settings.
                        fm.IniComPort(slavesCOMList[0]);
                        fm.IniLanguage(m_CurrentLanguage);
                        if (fm.ShowDialog().Equals(DialogResult.OK))
                        {
                            if (InitModbus_RTU(settings.MSeriesBusSlaveComName, settings.MSeriesBusModeBaudrate, settings.MSeriesBusModeStopBits, settings.MSeriesBusModeParity))
                            {
                                return OnlineMode.SLAVES_BUS_MODE;
                            }
                            else
                            {
                                return OnlineMode.NONE;
                            }
                        }
                    }
                    else if (dr.Equals(DialogResult.No))
                    {
                        // Each port is opened at 115200 8N1 and accepted only if slave address 1
                        // answers. Ports that fail are released before the next one is tried.
                        for (int i = 0; i < slavesCOMList.Count; i++)
                        {
                            if (InitModbus_RTU(slavesCOMList[i], 115200, StopBits.One, Parity.None) && m_MSeriesMSGeneral.GetSlaveIDAlive(1, 3))
                            {
                                settings.MSeriesSimpleSlaveComName = slavesCOMList[i];
                                return OnlineMode.SLAVES_IO_MODE;
                            }
                            m_ModbusCtx.GenDisConnCtxByRTU();
                        }
                        return OnlineMode.NONE;
                    }
                    else
                    {
                        return OnlineMode.NONE;
                    }
                }
                #endregion
            }
            else
            {
                // Manual mode trusts the saved mode string and reconnects without any identity
                // check, except in GW_MODE. An unknown string, or a failed connect, falls through
                // to NONE.
                switch (settings.MSeriesCommMode)
                {
                    case "GW_MODE":
                        if (IdentifyNetworkDevice.isLive(settings.MSeriesDeviceIPAddress, 2502))
                        {
                            if (InitModbus_TCP(settings.MSeriesDeviceIPAddress, 2502, 300, 1000))
                            {
                                var productName = m_MSeriesGWGeneral.GetModuleType((byte)250, 3);
                                if (productName != null && (int)productName == 260)
                                {
                                    FmMain.CurrentOnlineCouplerName = "GFGW-RM01N";
                                    return OnlineMode.GWRM01N_MODE;
                                }
                                else if (productName != null && (int)productName == 257)
                                {
                                    FmMain.CurrentOnlineCouplerName = "GFGW-RM02N";
                                    return OnlineMode.GWRM02N_MODE;
                                }
                                m_ModbusCtx.GenDisConnCtxByTCP();
                            }
                            // In GW_MODE a gateway that is reachable but reports neither accepted
                            // type gives NONE. An unreachable one breaks out of the switch to the
                            // same result.
                            return OnlineMode.NONE;
                        }
                        break;
                    case "MS_MODE":
                        // Unlike the auto path, this does not call UseUsb or CheckIAP, so opening
                        // the saved port is enough to report MS_MODE.
                        if (InitModbus_RTU(settings.MSeriesMSComName, 115200, StopBits.One, Parity.None))
                        {
                            return OnlineMode.MS_MODE;
                        }
                        break;
                    case "SLAVE_IO_MODE":
                        if (InitModbus_RTU(settings.MSeriesSimpleSlaveComName, 115200, StopBits.One, Parity.None))
                        {
                            return OnlineMode.SLAVES_IO_MODE;
                        }
                        break;
                    case "SLAVE_BUS_MODE":
                        if (InitModbus_RTU(settings.MSeriesBusSlaveComName, settings.MSeriesBusModeBaudrate, settings.MSeriesBusModeStopBits, settings.MSeriesBusModeParity))
                        {
                            return OnlineMode.SLAVES_BUS_MODE;
                        }
                        break;
                    default:
                        break;
                }
            }

            return OnlineMode.NONE;
        }

        /// <summary>
        /// Opens an RTU context on the given port, polls slave address 1 if it opened, and then
        /// releases the context whatever the outcome.
        /// </summary>
        private bool TryConnect(string comPort, int baudRate, StopBits stopBits, Parity parity, int trytimes)
        {
            if (InitModbus_RTU(comPort, baudRate, stopBits, parity))
            {
                m_MSeriesMSGeneral.GetSlaveIDAlive(1, 3);
            }

            m_ModbusCtx.GenDisConnCtxByRTU();
            return false;
        }

        /// <summary>
        /// Every RTU connection here uses 8 data bits and a 300 receive timeout. Only the port,
        /// baud rate, stop bits and parity vary.
        /// </summary>
        private bool InitModbus_RTU(string COMName, int BaudRate, StopBits stopBits, Parity parity)
        {
            return m_ModbusCtx.GenConnCtxByRTU(COMName, BaudRate, 8, stopBits, parity, 300);
        }

        /// <summary>
        /// Opens the TCP context with station address 250. The timeouts default to the values used
        /// by every caller in this file.
        /// </summary>
        private bool InitModbus_TCP(string ipAddress, int port, int receiveTimeout = 300, int connectTimeout = 1000)
        {
            return m_ModbusCtx.GenConnCtxByTCP(ipAddress, port, (byte)250, receiveTimeout, connectTimeout);
        }

        /// <summary>
        /// Connects to the device and prepares the editor. It runs CheckOnlineMode, stores the
        /// result in the static FmMain.currentOnlineMode, builds the module list for that mode,
        /// then loads module settings and enables the controls. Each failure path logs an error,
        /// closes the context that mode used and closes the splash screen.
        /// </summary>
        public void DeviceConnect()
        {
            try
            {
                ShowSplashScreen(tempLangModel.Connecting);

                FmMain.currentOnlineMode = CheckOnlineMode();

                // Both gateway types share one path: build the gateway node, repaint the tree,
                // then load only the coupler settings over TCP.
                if (FmMain.currentOnlineMode == OnlineMode.GWRM01N_MODE || FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                {
                    if (!GW_MODE())
                    {
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_16);
                        m_ModbusCtx.GenDisConnCtxByTCP();
                        CloseSplashScreen();
                        return;
                    }
                    else
                    {
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_15);
                        DiagramPaint();
                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();
                    }

                    ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                    // The loader returns an empty string on success, or warning text that is
                    // logged as a WARNING. The closing PrintLogInfo_22 entry is written in both
                    // cases.
                    string info = TCP_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                    if (!string.IsNullOrEmpty(info))
                    {
                        PrintLog(LogLevel.WARNING, info);
                    }
                    else
                    {
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                    }
                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                    CloseSplashScreen();
                    EnableAllControl();
                }
                else if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
                {
                    #region MS
                    if (!MS_Mode())
                    {
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_16);
                        m_ModbusCtx.GenDisConnCtxByRTU();
                        CloseSplashScreen();
                        return;
                    }
                    else
                    {
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_15);
                        DiagramPaint();
                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();

                        // Index 0 is always the coupler, because MS_Mode adds it first. A firmware
                        // version of "?.?.?.?" leads to an update offer. Yes sets
                        // IsMasterInitialVersion and starts the update with the newest firmware
                        // file, No disconnects, and either way the connect flow stops here.
                        if (_MSeriesBusChildList[0].CurrentFirmVer == "?.?.?.?")
                        {
                            var dr = ShowMessageBox(m_LocalMessage_Model.MessageInfo_105, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (dr == DialogResult.Yes)
                            {
                                IsMasterInitialVersion = true;
                                FirmwareUpdate(NewestFirmwareFile);
                            }
                            else
                            {
                                DeviceDisConnect();
                            }

                            return;
                        }

                        var splashScreenTitle = string.Empty;

                        // The system status decides how much to load. RUNNING asks whether to
                        // switch the unit to IDLE, and ERROR aborts the connection. Any other
                        // status goes straight on to the full load below.
                        CurSystemStatus = m_MSeriesMSGeneral.ReadSystemStatus();
                        if (CurSystemStatus == SystemStatus.RUNNING)
                        {
                            // The splash screen is closed before the prompt so it does not cover
                            // the dialog, and it is shown again before the full load.
                            CloseSplashScreen();
                            // The getter and setter lambdas let the helper read and store
                            // _hideFirmareUpdateMsg, so a "don't show again" choice can skip this
                            // prompt on later connects.
                            var dr = ShowYesNoMsgWithDontShowAgain("AppMsg_FirmUpdateNotice", () => _hideFirmareUpdateMsg, v => _hideFirmareUpdateMsg = v,
                                m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_48);
                            if (dr == DialogResult.Yes)
                            {
                                // Yes switches the unit to IDLE, after which it falls through to
                                // the full load below. If the switch fails, the mode is reset to
                                // NONE and the RTU context is closed.
                                var r = m_MSeriesMSGeneral.WriteSystemStatus(SystemStatus.IDLE);
                                if (!r)
                                {
                                    FmMain.currentOnlineMode = OnlineMode.NONE;
                                    PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);
                                    m_ModbusCtx.GenDisConnCtxByRTU();
                                    CloseSplashScreen();
                                    return;
                                }
                                CurSystemStatus = SystemStatus.IDLE;
                                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_7);
                            }
                            else
                            {
                                // No leaves the unit RUNNING and loads only the coupler settings.
                                // The loader's text is stored without being checked or logged as a
                                // warning.
                                splashScreenTitle = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                                ModuleSettingsRefresh();
                                CloseSplashScreen();
                                EnableAllControl();
                                return;
                            }
                        }
                        else if (CurSystemStatus == SystemStatus.ERROR)
                        {
                            FmMain.currentOnlineMode = OnlineMode.NONE;
                            PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_27);
                            m_ModbusCtx.GenDisConnCtxByRTU();
                            CloseSplashScreen();
                            return;
                        }

                        ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                        // The full load reads settings for the coupler and all slaves. Any warning
                        // text it returns is logged instead of the success message.
                        splashScreenTitle = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                        if (!string.IsNullOrEmpty(splashScreenTitle))
                        {
                            PrintLog(LogLevel.WARNING, splashScreenTitle);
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
                    #endregion
                }
                else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)
                {

                    if (!SLAVES_IO_Mode())
                    {
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_16);
                        m_ModbusCtx.GenDisConnCtxByRTU();
                        CloseSplashScreen();
                        return;
                    }
                    else
                    {
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_15);
                        DiagramPaint();
                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();
                    }

                    ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                    // A single I/O slave loads only its own settings, with the same
                    // warning-or-success logging as the other modes.
                    string info = RTU_ModuleSettingsLoad(ENUM_RelodType.Single);
                    if (!string.IsNullOrEmpty(info))
                    {
                        PrintLog(LogLevel.WARNING, info);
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
                else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)
                {
                    // Bus mode builds no module list here. It logs the connection, closes the
                    // splash screen and hands over to SearchModule.
                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_15);
                    CloseSplashScreen();
                    SLAVES_BUS_Mode();
                }
                else if (FmMain.currentOnlineMode == OnlineMode.MS_UPDATE_MODE)
                {
                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_15);
                    CloseSplashScreen();
                    // In update mode only Disconnect and Firmware Update stay usable, because the
                    // unit is not running normal firmware and cannot be configured.
                    m_BtnCommMode.Enabled = false;
                    m_BtnCommInfo.Enabled = false;
                    m_BtnConnect.Enabled = false;
                    m_BtnDisConnect.Enabled = true;
                    m_BtnFirmwareUpdate.Enabled = true;

                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_104, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    // IsMasterInitialVersion is set when the user accepted the update offer for a
                    // unit reporting "?.?.?.?". In that case the newest firmware file is used.
                    // Otherwise an empty path is passed.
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
                    PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_16);
                    CloseSplashScreen();
                }
            }
            catch (Exception)
            {
                // Any exception during connecting resets the mode to NONE and closes the splash
                // screen. An error entry is written, and the context is closed.
                FmMain.currentOnlineMode = OnlineMode.NONE;
                PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_16);
                m_ModbusCtx.GenDisConnCtxByRTU();
                m_ModbusCtx.GenDisConnCtxByTCP();
                CloseSplashScreen();
            }
        }

        /// <summary>
        /// Builds the one-node module list for a gateway. Call it only after currentOnlineMode has
        /// been set, because that mode alone picks the node's name. The node hangs under
        /// EditBusGuid, and its gateway model carries station 250. The TCP context is opened again
        /// here, so a failed open returns false before the list is filled.
        /// </summary>
        private bool GW_MODE()
        {
            // Clearing both read flags, both lists and the slave info list means no settings or
            // modules from an earlier connection survive into this one.
            IsReadCouplerSettings = false;
            IsReadSlaveSettings = false;

            _MSeriesBusChildList.Clear();
            _MSeriesBusChildList_Backup.Clear();
            m_SlaveInfoList = new List<SlaveModuleInfo_Model>();
            string couplerGuid = Guid.NewGuid().ToString("N");

            if (!InitModbus_TCP(Properties.Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000)) { return false; }

            string productName = string.Empty;
            if (FmMain.currentOnlineMode == OnlineMode.GWRM01N_MODE)
            {
                productName = "GFGW-RM01N";
            }
            else
            {
                productName = "GFGW-RM02N";
            }

            _MSeriesBusChildList.Add(new MSeriesBusChild()
            {
                ID = couplerGuid,
                ParentID = EditBusGuid,
                Name = productName,
                CurrentGatewayModel = new Gateway_Model
                {
                    ModbusID = (byte)250,
                    ModuleName = productName,
                }
            });

            return true;
        }

        /// <summary>
        /// Builds the module list for the main unit. The coupler node is added first under
        /// EditBusGuid with a fresh GUID, which is also published as FmMain.CurrentOnlineGUID. One
        /// node per reported slave is then added under the coupler's GUID. It returns false if
        /// UseUsb, WhoIsIt, GetProductInfo or a slave's GetSlaveInfo fails. In that case the list
        /// is left empty or holds only what was added before the failure.
        /// </summary>
        private bool MS_Mode()
        {
            IsReadCouplerSettings = false;
            IsReadSlaveSettings = false;

            _MSeriesBusChildList.Clear();
            _MSeriesBusChildList_Backup.Clear();
            m_SlaveInfoList = new List<SlaveModuleInfo_Model>();
            string couplerGuid = Guid.NewGuid().ToString("N");
            FmMain.CurrentOnlineGUID = couplerGuid;

            if (!m_MSeriesMSGeneral.UseUsb(3)) { return false; }

            //Who is it
            Master_Model master = m_MSeriesMSGeneral.WhoIsIt(3);
            if (master == null) { return false; }
            else
            {
                FmMain.CurrentOnlineCouplerName = master.ModuleName;
            }

            //Get Information
            var info = m_MSeriesMSGeneral.GetProductInfo((byte)0, 3);
            if (info == null) { return false; }
            else
            {
                // The serial number is built from the series, the type as four uppercase hex
                // digits, a two-digit year, a two-digit week and a five-digit number. For example,
                // type 0x1F, year 3, week 7 and number 42 give the series followed by
                // "001F030700042". PadLeft only adds zeros, so longer values are kept whole.
                var yearOfTest = info.YearOfTest.ToString().PadLeft(2, '0');
                var weekOfTest = info.WeekOfTest.ToString().PadLeft(2, '0');
                var serialNumber = info.SerialNumber.ToString().PadLeft(5, '0');

                var sn = info.Series + info.Type.ToString("X4") + yearOfTest + weekOfTest + serialNumber;
                // Combines the port and timing configuration from WhoIsIt with the firmware
                // version, hardware version and serial number from GetProductInfo into one master
                // model.
                var t = new Master_Model
                {
                    ModbusID = master.ModbusID,
                    ModuleName = master.ModuleName,
                    FirmwareVersion = info.FirmwareVersion,
                    HardwareVersion = info.HardwareVersion,
                    SerialNumber = sn,
                    Port1BaudRate = master.Port1BaudRate,
                    Port1CommunicationMode = master.Port1CommunicationMode,
                    LocalPortTimeOut = master.LocalPortTimeOut,
                    LocalPortReSendCount = master.LocalPortReSendCount,
                    LocalPortBaudRate = master.LocalPortBaudRate,
                    LocalPortCommunicationMode = master.LocalPortCommunicationMode,
                    LocalPortErrorProcess = master.LocalPortErrorProcess,
                    Port2BaudRate = master.Port2BaudRate,
                    Port2CommunicationMode = master.Port2CommunicationMode,
                    Port1TimeOut = master.Port1TimeOut,
                    Port2TimeOut = master.Port2TimeOut,
                    FirmVerUpto140r = master.FirmVerUpto140r,
                    LocalPortErrorFeedback = master.LocalPortErrorFeedback,
                };

                _MSeriesBusChildList.Add(new MSeriesBusChild
                {
                    ID = couplerGuid,
                    ParentID = EditBusGuid,
                    Name = FmMain.CurrentOnlineCouplerName,
                    ModbusID = Convert.ToString(master.ModbusID),
                    CurrentMasterModel = t,
                    CurrentFirmVer = info.FirmwareVersion
                });
            }

            // Get slave Info
            for (int i = 0; i < master.SlaveCount; i++)
            {
                // Slave info is read by position from 0 to SlaveCount minus 1, so the list order
                // follows the order the unit reports its slaves.
                var slaveModuleInfo = m_MSeriesMSGeneral.GetSlaveInfo(i, master.SlaveCount, 3);
                if (slaveModuleInfo == null) { return false; }
                m_SlaveInfoList.Add(slaveModuleInfo);
            }

            if (m_SlaveInfoList != null)
            {
                foreach (var slaveModuleInfo in m_SlaveInfoList)
                {
                    string slaveGuid = Guid.NewGuid().ToString("N");

                    // A type with no known name still gets a node, labelled "Unknown Module", so
                    // every reported slave appears in the tree.
                    var name = ModuleNameConvert(slaveModuleInfo.Type);
                    if (name == string.Empty) { name = "Unknown Module"; }

                    // The checks run in order: the digital substring, the three analog substrings,
                    // the exact RT name, then the relay substring. A name is given only the model
                    // of the first check it passes. Names that match none get a node with no
                    // module model.
                    if (name.Contains("GFD"))
                    {
                        _MSeriesBusChildList.Add(new MSeriesBusChild
                        {
                            ID = slaveGuid,
                            ParentID = couplerGuid,
                            Name = name,
                            ModbusID = Convert.ToString(slaveModuleInfo.SlaveID),

                            CurrentDigitalModel = new Digital_Model
                            {
                                ModbusID = slaveModuleInfo.SlaveID,
                                ModuleName = name
                            }
                        });
                    }
                    else if (name.Contains("GFAI") || name.Contains("GFAO") || name.Contains("GFAX"))
                    {
                        _MSeriesBusChildList.Add(new MSeriesBusChild
                        {
                            ID = slaveGuid,
                            ParentID = couplerGuid,
                            Name = name,
                            ModbusID = Convert.ToString(slaveModuleInfo.SlaveID),

                            CurrentAnalogModel = new Analog_Model
                            {
                                ModbusID = slaveModuleInfo.SlaveID,
                                ModuleName = name
                            }
                        });
                    }
                    else if (name == "GFRT-RM01")
                    {
                        _MSeriesBusChildList.Add(new MSeriesBusChild
                        {
                            ID = slaveGuid,
                            ParentID = couplerGuid,
                            Name = name,
                            ModbusID = Convert.ToString(slaveModuleInfo.SlaveID),

                            CurrentRTModel = new RT_Model
                            {
                                ModbusID = slaveModuleInfo.SlaveID,
                                ModuleName = name
                            }
                        });
                    }
                    else if (name.Contains("GFAR"))
                    {
                        _MSeriesBusChildList.Add(new MSeriesBusChild
                        {
                            ID = slaveGuid,
                            ParentID = couplerGuid,
                            Name = name,
                            ModbusID = Convert.ToString(slaveModuleInfo.SlaveID),

                            CurrentRelayModel = new Relay_Model
                            {
                                ModbusID = slaveModuleInfo.SlaveID,
                                ModuleName = name
                            }
                        });
                    }
                    else
                    {
                        _MSeriesBusChildList.Add(new MSeriesBusChild
                        {
                            ID = slaveGuid,
                            ParentID = couplerGuid,
                            Name = name,
                            ModbusID = Convert.ToString(slaveModuleInfo.SlaveID),
                        });
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a one-node list for a single I/O slave, named from the module type read at
        /// address 1. An unknown type shows a warning and returns false, which makes DeviceConnect
        /// log an error and close the RTU context.
        /// </summary>
        private bool SLAVES_IO_Mode()
        {
            IsReadCouplerSettings = false;
            IsReadSlaveSettings = false;

            _MSeriesBusChildList.Clear();
            _MSeriesBusChildList_Backup.Clear();
            m_SlaveInfoList = new List<SlaveModuleInfo_Model>();

            var slaveSwitchInfo = m_MSeriesMSGeneral.GetModuleType(1, 3);

            var productName = ModuleNameConvert(slaveSwitchInfo);

            if (productName == string.Empty)
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_95
                    , m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            string slaveGuid = Guid.NewGuid().ToString("N");
            _MSeriesBusChildList.Add(new MSeriesBusChild
            {
                ID = slaveGuid,
                ParentID = EditBusGuid,
                Name = productName,
                CurrentSimpleSlaveModel = new SimpleSlave_Model
                {
                    ModuleName = productName
                }
            });

            return true;
        }

        /// <summary>
        /// Bus mode does not build the module list here. Finding the modules is left to
        /// SearchModule.
        /// </summary>
        private void SLAVES_BUS_Mode()
        {
            SearchModule();
        }
    }
}
