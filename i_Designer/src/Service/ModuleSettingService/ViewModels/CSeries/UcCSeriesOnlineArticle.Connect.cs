/*
 * Runs the online side of the C-series configurator. It prepares the settings panels, the shared
 * Modbus context and the log grid, then opens a serial Modbus or EtherCAT link, finds the attached
 * modules and puts them into _CSeriesBusChildList, and loads their settings. IniService must run
 * before DeviceConnect, because the connect path calls m_ModbusCtx and m_General. DeviceConnect
 * stores the chosen mode in FmMain.currentOnlineMode and fills the bus list through RTU_Mode or
 * EtherCAT_Mode, while CalByteTotal sums input and output bytes from module names.
 * DeviceDisConnect empties the lists and releases the link that the mode field names, and every
 * step reports through PrintLog.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using i_Designer.ENUMS;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.SubModuleManagerSerivce.Models;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.TagInfoService.ViewModels;
using i_Designer.ViewModels.SearchDevice;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using LogLevel = i_Designer.ENUMS.PrintLog.LogLevel;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    partial class UcCSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Switch module setting layout
        /// </summary>
        public void IniModuleSettingLayout()
        {
            // Create control
            ucCoupler_Plus = new Coupler_Plus();
            ucDigital_Plus = new Digital_Plus();
            ucAnalog_Plus = new Analog_Plus();
            ucSP01T_Plus = new ModbusRTU_Plus();
            ucSubModule_Plus = new SubModule_Plus();
            ucHC_Plus = new HC_Plus();
            ucRTD_Plus = new RTD_Plus();

            // Control belong to layout item
            lyCoupler = gpModuleSetting.AddItem("couplerControler", ucCoupler_Plus);
            // Each editor is wrapped in a layout item of gpModuleSetting with its caption hidden,
            // then moved to the customization list so it takes no room in the group until it is
            // shown again; the same three steps repeat for every editor below.
            lyCoupler.TextVisible = false;
            lyCoupler.HideToCustomization();
            lyAnalog = gpModuleSetting.AddItem("AnalogControler", ucAnalog_Plus);
            lyAnalog.TextVisible = false;
            lyAnalog.HideToCustomization();
            lyDigital = gpModuleSetting.AddItem("digitalControler", ucDigital_Plus);
            lyDigital.TextVisible = false;
            lyDigital.HideToCustomization();
            lySP01T = gpModuleSetting.AddItem("sp01TControler", ucSP01T_Plus);
            lySP01T.TextVisible = false;
            lySP01T.HideToCustomization();
            lySubModule = gpModuleSetting.AddItem("SubModuleControler", ucSubModule_Plus);
            lySubModule.TextVisible = false;
            lySubModule.HideToCustomization();
            lyHC = gpModuleSetting.AddItem("hcControler", ucHC_Plus);
            lyHC.TextVisible = false;
            lyHC.HideToCustomization();
            lyRT = gpModuleSetting.AddItem("rtControler", ucRTD_Plus);
            lyRT.TextVisible = false;
            lyRT.HideToCustomization();
        }

        /// <summary>
        /// Init and instantiate services (Modbus library)
        /// </summary>
        public void IniService()
        {
            #region Init and instantiate fentavex modbus library services

            // Every wrapper below is built on this one context, so the port that InitModbus_RTU
            // opens on m_ModbusCtx, and the disconnects in TryConnect and DeviceDisConnect, apply
            // to all of them at once.
            m_ModbusCtx = new Fentavex.idesigner.FENTAVEXLib.ModbusRTUCtx();
            m_Firmware = new Fentavex.idesigner.FENTAVEXLib.CSeries.C_Firmware(m_ModbusCtx);
            m_General = new Fentavex.idesigner.FENTAVEXLib.CSeries.C_General(m_ModbusCtx);
            m_Analog = new Fentavex.idesigner.FENTAVEXLib.CSeries.C_Analog(m_ModbusCtx);
            m_SP01T = new Fentavex.idesigner.FENTAVEXLib.CSeries.C_SP01(m_ModbusCtx);
            m_RT = new Fentavex.idesigner.FENTAVEXLib.CSeries.C_RT(m_ModbusCtx);
            m_HC = new Fentavex.idesigner.FENTAVEXLib.CSeries.C_HC(m_ModbusCtx);
            
            #endregion
        }

        /// <summary>
        /// Init print log layout
        /// </summary>
        public void IniLogLayout()
        {
            // The level column shows an icon instead of text: each LogLevel value maps to an image
            // index in svgImageCollection1 (INFO 0, WARNING 1, ERROR 2) with an empty caption, and
            // colorization is off so the icons keep their own colours.
            RepositoryItemImageComboBox repositoryItemImageComboBox1 = new RepositoryItemImageComboBox();
            uploadLog1.RepositoryItems.Add(repositoryItemImageComboBox1);
            repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ENUMS.PrintLog.LogLevel.INFO, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ENUMS.PrintLog.LogLevel.WARNING, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ENUMS.PrintLog.LogLevel.ERROR, 2)});
            repositoryItemImageComboBox1.SmallImages = svgImageCollection1;
            repositoryItemImageComboBox1.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.None;
            repositoryItemImageComboBox1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            colicon1.ColumnEdit = repositoryItemImageComboBox1;

            // Log lines can be long, so colLogLevel1 gets a word-wrapping memo editor rather than
            // a single-line one.
            RepositoryItemMemoEdit repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
            repositoryItemMemoEdit1.WordWrap = true;
            uploadLog1.RepositoryItems.Add(repositoryItemMemoEdit1);
            colLogLevel1.ColumnEdit = repositoryItemMemoEdit1;

            // The grid is bound to m_Log itself, so PrintLog and LogLangSwitch change rows by
            // editing that list and then calling RefreshDataSource.
            uploadLog1.DataSource = m_Log;
        }

        /// <summary>
        /// Print Log methods
        /// </summary>
        public void PrintLog(LogLevel logLevel, String content)
        {
            // OID is the 1-based position at the time of adding: with three entries already
            // logged, the new one gets 4. The timestamp is stored as a preformatted string, so a
            // language switch never changes it.
            m_Log.Add(new PrintLog_Model() { OID = m_Log.Count + 1, LogTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LogLevel = logLevel, Content = content });
            // The data source is refreshed first so that RowCount already includes the new entry;
            // focusing the last row then scrolls the grid to the newest message.
            uploadLog1.RefreshDataSource();

            // Locate the row then expand it
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        /// <summary>
        /// Log language switch
        /// </summary>
        private void LogLangSwitch()
        {
            // Builds the log texts for the language that was active before the switch. The loop
            // below reads this model and m_LocalLog_Model property by property in parallel, so a
            // property's old-language text maps to the same property in the new model.
            LocalLog_Model loaclLogCN = new LocalLog_Info().DoLanguage(m_CurrentLanguage_Original) as LocalLog_Model;    // CN
            PropertyInfo[] properties = typeof(LocalLog_Model).GetProperties();
            foreach (var log in m_Log)
            {
                foreach (PropertyInfo prop in properties)
                {
                    // An entry is translated only when its Content equals one of the old-language
                    // texts exactly; any other text keeps its wording. If two properties hold the
                    // same text, the first one in reflection order decides, and the break moves on
                    // to the next entry.
                    String content_Original = prop.GetValue(loaclLogCN) as String;

                    if (log.Content == content_Original)
                    {
                        String content_NewLang = prop.GetValue(m_LocalLog_Model) as String;
                        log.Content = content_NewLang;
                        break;
                    }
                }
            }
            // Both the data source and the view are refreshed because entries were changed in
            // place rather than added, and the last row is refocused so the newest message stays
            // in view.
            uploadLog1.RefreshDataSource();
            LogView1.RefreshData();
            // Locate the row then expand it.
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        /// <summary>
        /// Connect Comm Service
        /// </summary>
        public void ConnectCommInfo()
        {
            // Shown modally, so this call returns only after the user closes the communication
            // dialog.
            FmOnlineCommInfo FmOnlineCommInfo = new FmOnlineCommInfo();
            FmOnlineCommInfo.IniLanguage(m_CurrentLanguage);
            FmOnlineCommInfo.ShowDialog();
        }

        /// <summary>
        /// Check online mode base on setting
        /// </summary>
        /// <returns></returns>
        private ENUMS.OnlineMode CheckOnlineMode()
        {
            var settings = Settings.Default;
            // Auto mode ignores the saved mode and scans only devices identified as couplers, so
            // it can end in RTU mode or NONE but never selects EtherCAT.
            if (m_CheckItemCommAuto.Checked)     // auto
            {
                // Devices are tried in the order returned. The first one that answers with a known
                // product type wins, and each failed attempt closes the context inside TryConnect
                // before the next device is tried.
                var deviceNameList = IdentifyUSBDevice.Get(USBDevice.Coupler);
                foreach (var deviceName in deviceNameList)
                {
                    if (TryConnect(deviceName))
                    {
                        // The port that worked is saved as CSeriesDeviceComName, the same setting
                        // the manual ModbusRTU branch below connects to.
                        settings.CSeriesDeviceComName = deviceName;
                        settings.Save();
                        return ENUMS.OnlineMode.COUPLER_RTU_MODE;
                    }
                }
                // Also returned when no device was found at all, because the loop then never runs.
                return ENUMS.OnlineMode.NONE;
            }
            else
            {
                // In manual mode the stored mode string chooses the link; any value other than the
                // two tested falls through to the final return and yields NONE.
                if (settings.CSeriesCommMode == "ModbusRTU")
                {
                    if (!TryConnect(settings.CSeriesDeviceComName)) return ENUMS.OnlineMode.NONE;
                    return ENUMS.OnlineMode.COUPLER_RTU_MODE;
                }
                else if (settings.CSeriesCommMode == "EtherCAT")
                {
                    // The adapter setting is cut at its first closing brace and the brace is put
                    // back, so anything stored after the identifier is dropped: a value of the
                    // form \Device\NPF_{id}text becomes \Device\NPF_{id}. A value with no brace is
                    // kept whole with a brace appended.
                    String ncapName = settings.CSeriesNetworkAdapter.Split('}')[0] + "}";
                    // Only names containing the \Device\NPF_{ prefix reach the EtherCAT library;
                    // anything else counts as no connection without any native call.
                    if (!ncapName.Contains(@"\Device\NPF_{"))
                        return ENUMS.OnlineMode.NONE;

                    // EtherCAThandle is a field, so the handle created here is the one
                    // EtherCAT_Mode reads slaves from and the one later passed to soem_destroy. A
                    // zero handle means creation failed.
                    EtherCAThandle = SOEM.soem_create(ncapName);
                    if (EtherCAThandle != System.IntPtr.Zero)
                    {
                        // Only a positive result from soem_configure counts as a working EtherCAT
                        // link; zero or a negative value gives NONE.
                        if (SOEM.soem_configure(EtherCAThandle) > 0)
                        {
                            return ENUMS.OnlineMode.ETHERCAT_MODE;
                        }
                        SOEM.soem_destroy(EtherCAThandle);
                    }

                    return ENUMS.OnlineMode.NONE;
                }
            }

            return ENUMS.OnlineMode.NONE;
        }

        /// <summary>
        /// Try connect Coupler
        /// </summary>
        private bool TryConnect(String comPort)
        {
            // An openable port is not enough. The device on it must also return product
            // information whose type ModuleNameConvert turns into a non-empty name; a null result
            // counts as an empty name.
            if (InitModbus_RTU(comPort))
            {
                var productInfo = m_General.GetProductInfo(0, 3);
                var newModuleName = productInfo != null ? ModuleNameConvert(productInfo.Type) : String.Empty;
                if (!String.IsNullOrEmpty(newModuleName))
                {
                    // This static name becomes the Name of the root coupler node that RTU_Mode
                    // adds, so RTU_Mode depends on a successful TryConnect having run first.
                    FmMain.CurrentOnlineCouplerName = newModuleName;
                    return true;
                }
            }
            // Reached on every failure, including a port that opened but returned no known name,
            // so the context is disconnected before the caller tries another port.
            m_ModbusCtx.GenDisConnCtxByRTU();
            return false;
        }

        /// <summary>
        /// Init communication protocol(RTU)
        /// </summary>
        /// <param name="COMName"></param>
        private bool InitModbus_RTU(String COMName)
        {                                                                       //115200
            // Fixed line settings: 115200 baud, 8 data bits, no parity, one stop bit and the
            // timeout value 300 as passed to the library. The boolean result from GenConnCtxByRTU
            // is returned unchanged.
            if (!m_ModbusCtx.GenConnCtxByRTU(COMName, baudRate: 115200, dataBits: 8, stopBits: System.IO.Ports.StopBits.One, parity: System.IO.Ports.Parity.None, timeOut: 300))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Device connect base on setting online mode
        /// </summary>
        public void DeviceConnect()
        {
            try
            {
                // The splash screen stays up across the whole sequence, and every exit path below,
                // including the catch, closes it.
                ShowSplashScreen(tempLangModel.Connecting);

                // Get online mode
                FmMain.currentOnlineMode = CheckOnlineMode();
                // CheckOnlineMode has already opened the link for the mode it returns, so each
                // branch below builds on a live connection; NONE skips both branches and reaches
                // the error at the end.
                if (FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)   // RTU Mode
                {
                    // Decides whether FirmwareVerDetect runs at the end of the full-load path.
                    Boolean isLoaded_DefSettings = true;     // Check settings loaded or not

                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_26);
                    // RTU_Mode rebuilds the bus list from the coupler's pair list. It fails only
                    // when that list cannot be read, and then the port is closed here and the
                    // attempt ends.
                    if (!RTU_Mode())
                    {
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_25);

                        m_ModbusCtx.GenDisConnCtxByRTU();
                        CloseSplashScreen();
                        return;
                    }
                    // The tree and diagram are drawn from the modules just found, before the
                    // status check and the settings load run.
                    DiagramPaint();                 // Diagram paint
                    moduleTreeList.RefreshDataSource();
                    moduleTreeList.ExpandAll();     // tree list expand all node
                    String deviceMsg = String.Empty;
                    String byteMsg = String.Empty;

                    // System status Check
                    CurSystemStatus = m_General.GetSystemStatus(3);
                    // The coupler's status picks the path. Config mode asks whether to switch to
                    // Run mode, a raw status of 0xFF is handled as a device that cannot be
                    // reached, and any other status goes straight to the full settings load.
                    if (CurSystemStatus == SystemStatus.Config_Mode)   // Config mode
                    {
                        CloseSplashScreen();            // Close WaitForm

                        // The getter and setter passed here give the prompt helper access to
                        // _hideFirmareUpdateMsg for its don't-show-again choice.
                        if (ShowYesNoMsgWithDontShowAgain("AppMsg_FirmUpdateNotice", () => _hideFirmareUpdateMsg, v => _hideFirmareUpdateMsg = v, m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_36) == DialogResult.Yes)
                        {
                            // Yes tries to put the coupler into Run mode. If that write fails, the
                            // mode is reset and the session dropped; otherwise the flow continues
                            // to the full settings load and firmware check below.
                            if (!m_General.SetSystemStatus(SystemStatus.Run_Mode))
                            {
                                PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);
                                DeviceDisConnect(false);
                                FmMain.currentOnlineMode = ENUMS.OnlineMode.NONE;
                                CloseSplashScreen();
                                return;
                            }
                            CurSystemStatus = SystemStatus.Run_Mode;
                            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_7);

                        }
                        else
                        {
                            // Declining leaves the coupler in Config mode. Only coupler settings
                            // are loaded (ENUM_RelodType.Coupler) and tag info is rebuilt from the
                            // current list, then the method returns early without the full reload
                            // or the firmware check.
                            isLoaded_DefSettings = false;           // device already loaded default settings

                            // Load Device settings
                            deviceMsg = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                            if (!String.IsNullOrEmpty(deviceMsg))
                            {
                                PrintLog(LogLevel.WARNING, deviceMsg);
                            }

                            // Calculate Byte
                            byteMsg = TotalByteCheck();
                            if (!String.IsNullOrEmpty(byteMsg))
                            {
                                PrintLog(LogLevel.WARNING, byteMsg);
                            }
                            // Module Setting Refresh
                            _CSeriesBus.TagInfo = Service.TagInfoService.ViewModels.Tag_Info.TagInfoGet(_CSeriesBusChildList, m_CurrentLanguage);
                            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);      // Connect device

                            ModuleSettingsRefresh();        // Module settings refresh
                            CloseSplashScreen();            // Close Wait panel
                            EnableAllControl();
                            return;
                        }
                    }
                    else if ((Byte)CurSystemStatus == 0xFF)    // device can't connect
                    {
                        // The mode is reset after DeviceDisConnect(false) runs, and passing false
                        // makes the disconnect message log at ERROR level.
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_27);
                        DeviceDisConnect(false);
                        FmMain.currentOnlineMode = ENUMS.OnlineMode.NONE;
                        CloseSplashScreen();
                        return;
                    }

                    // Reached after a successful switch to Run mode, or for any status other than
                    // Config mode and 0xFF; all module settings are read again here.
                    ShowSplashScreen(tempLangModel.ModuleSettingsLoading);      // Display ModuleSettingsLoading

                    // When Configure mode or Error need to Reload module settings -- Add by 2023/07/12                    
                    deviceMsg = RTU_ModuleSettingsLoad(ENUM_RelodType.All);       // Reload settings
                    // A non-empty result from RTU_ModuleSettingsLoad is logged as a warning; an
                    // empty result logs the plain success message instead.
                    if (!String.IsNullOrEmpty(deviceMsg))
                    {
                        PrintLog(LogLevel.WARNING, deviceMsg);
                    }
                    else
                    {
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                    }

                    // Calculate Byte  
                    byteMsg = TotalByteCheck();
                    // An empty string from TotalByteCheck means there is nothing to warn about, so
                    // a warning is logged only for a non-empty result.
                    if (!String.IsNullOrEmpty(byteMsg))
                    {
                        PrintLog(LogLevel.WARNING, byteMsg);
                    }

                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);   // Connect Device

                    // The settings views are refreshed only after the load and the byte check, so
                    // they show the values just read from the device.
                    ModuleSettingsRefresh();        // Module settings refresh

                    // Check firmware version
                    if(isLoaded_DefSettings)        // only check whne initialization
                    {
                        // Only the full-load path reaches this check, because the path that stays
                        // in Config mode has already returned.
                        FirmwareVerDetect();
                    }

                    CloseSplashScreen();        // Close Wait panel                
                    EnableAllControl();
                    return;
                }
                else if (FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE)
                {
                    // EtherCAT Connection Initialization -- Add by 2023/07/19
                    if (!EtherCAT_Mode())
                    {
                        // A failure while reading EtherCAT slaves resets the mode and destroys the
                        // handle from CheckOnlineMode directly, without going through
                        // DeviceDisConnect.
                        FmMain.currentOnlineMode = ENUMS.OnlineMode.NONE;
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_23);
                        SOEM.soem_destroy(EtherCAThandle);
                        CloseSplashScreen();
                        return;
                    }
                    // Module setting loaded (EtherCAT)
                    ShowSplashScreen(tempLangModel.ModuleSettingsLoading);      // Display ModuleSettingsLoading

                    // EtherCAT Settings Load -- Add by 2023/07/19                                        
                    string deviceMsg = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);

                    // Unlike the RTU path, the diagram and tree are drawn after the settings load
                    // here, and no status check, byte check or firmware check runs for EtherCAT.
                    DiagramPaint();                 // Diagram paint
                    moduleTreeList.RefreshDataSource();
                    moduleTreeList.ExpandAll();     // tree list expand all node

                    if (!String.IsNullOrEmpty(deviceMsg))
                    {
                        PrintLog(LogLevel.WARNING, deviceMsg);
                    }
                    else
                    {
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                    }

                    // Module Setting Refresh
                    ModuleSettingsRefresh();
                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);      // Connect device
                    CloseSplashScreen();            // Close WaitForm
                    EnableAllControl();
                    return;
                }
                CloseSplashScreen();
                // Reached only when CheckOnlineMode returned NONE.
                PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_1);
            }
            catch (Exception ex)
            {
                // Any exception ends the attempt: the open link is released, the mode is reset,
                // the error is logged and the splash screen closed.
                if (FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE)
                {
                    SOEM.soem_destroy(EtherCAThandle);
                }
                else if (FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
                {
                    m_ModbusCtx.GenDisConnCtxByRTU();
                    m_ModbusCtx.GenDisConnCtxBySerialPort();
                }
                FmMain.currentOnlineMode = ENUMS.OnlineMode.NONE;
                PrintLog(LogLevel.ERROR, ex.Message);
                CloseSplashScreen();
                return;
            }
        }

        /// <summary>
        /// Check new RTU mode
        /// </summary>
        private Boolean RTU_Mode()
        {
            // Init flag
            IsReadCouplerSettings = false;      // 讀取CoulperRTU完成
            // Both flags are reset so a new session starts with nothing marked as read;
            // DeviceDisConnect resets them the same way.
            IsReadSlaveSettings = false;        // 讀取Slave完成

            // Clear modules bus tree list
            _CSeriesBusChildList.Clear();
            // The working list and its backup are both emptied, so the tree shows only what this
            // scan finds.
            _CSeriesBusChildList_Backup.Clear();

            // Instantia slave list
            m_SlaveInfoList = new List<Fentavex.idesigner.Models.SlaveModuleInfo_Model>();
            // Add coupler
            String CurrentOnlineGUID = Guid.NewGuid().ToString("N");
            // Each connection gets a fresh GUID for the coupler node, stored in FmMain; every
            // slave node below uses it as ParentID, while the coupler itself hangs under
            // EditBusGuid with ModbusID and SlotID "0".
            FmMain.CurrentOnlineGUID = CurrentOnlineGUID;
            _CSeriesBusChildList.Add(new CSeriesBusChild()
            {
                ID = CurrentOnlineGUID,
                ParentID = EditBusGuid,
                Name = FmMain.CurrentOnlineCouplerName,
                ModbusID = "0",
                CurrentCouplerModel = new Fentavex.idesigner.Models.Modules.Coupler_Model()
                {
                    SlotID = "0",
                    ModuleName = FmMain.CurrentOnlineCouplerName
                }
            });

            // Read pair
            m_SlaveInfoList = m_General.ReadPair();

            // A null pair list means the read itself failed. The coupler node added above stays in
            // the list, and DeviceConnect closes the port.
            if (m_SlaveInfoList == null)
            {
                return false;
            }

            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_17);   // ReadPair

            // An empty list still counts as success, and the bus then holds the coupler alone.
            if (m_SlaveInfoList.Count > 0)
            {
                foreach (Fentavex.idesigner.Models.SlaveModuleInfo_Model slaveInfo in m_SlaveInfoList)
                {
                    String CurrentModuleGUID = Guid.NewGuid().ToString("N");
                    String newModuleName = ModuleNameConvert(slaveInfo.Type);
                    // A slave whose type has no known name is skipped, and so is a name that
                    // matches none of the branches below, so neither appears in the tree.
                    if (newModuleName == String.Empty) continue;

                    // The branches are checked in order and the first match decides which model
                    // the node carries: prefix matches for two families, exact names for the
                    // RT_Model pair, a prefix for the HC_Model family and an exact name for the
                    // ModbusRTU_Model module.
                    if (newModuleName.Contains("GF2-D"))
                    {
                        // A slave with SlaveID 5 becomes a node with both ModbusID and SlotID set
                        // to "5".
                        _CSeriesBusChildList.Add(new CSeriesBusChild()
                        {
                            ID = CurrentModuleGUID,
                            ParentID = CurrentOnlineGUID,
                            Name = newModuleName,
                            ModbusID = Convert.ToString(slaveInfo.SlaveID),
                            CurrentDigitalModel = new Fentavex.idesigner.Models.Modules.Digital_Model
                            {
                                SlotID = Convert.ToString(slaveInfo.SlaveID),
                                ModuleName = newModuleName,
                            }
                        });
                    }
                    else if (newModuleName.Contains("GF2-A"))
                    {
                        _CSeriesBusChildList.Add(new CSeriesBusChild()
                        {
                            ID = CurrentModuleGUID,
                            ParentID = CurrentOnlineGUID,
                            Name = newModuleName,
                            ModbusID = Convert.ToString(slaveInfo.SlaveID),
                            CurrentAnalogModel = new Fentavex.idesigner.Models.Modules.Analog_Model
                            {
                                SlotID = Convert.ToString(slaveInfo.SlaveID),
                                ModuleName = newModuleName,
                            },
                        });
                    }
                    else if (newModuleName.Equals("GF2-RT01T") || newModuleName.Equals("GF2-TC01T"))
                    {
                        _CSeriesBusChildList.Add(new CSeriesBusChild()
                        {
                            ID = CurrentModuleGUID,
                            ParentID = CurrentOnlineGUID,
                            Name = newModuleName,
                            ModbusID = Convert.ToString(slaveInfo.SlaveID),
                            CurrentRTModel = new Fentavex.idesigner.Models.Modules.RT_Model
                            {
                                SlotID = Convert.ToString(slaveInfo.SlaveID),
                                ModuleName = newModuleName,
                            },
                        });
                    }
                    else if (newModuleName.Contains("GF2-HC"))
                    {
                        _CSeriesBusChildList.Add(new CSeriesBusChild()
                        {
                            ID = CurrentModuleGUID,
                            ParentID = CurrentOnlineGUID,
                            Name = newModuleName,
                            ModbusID = Convert.ToString(slaveInfo.SlaveID),
                            CurrentHCModel = new Fentavex.idesigner.Models.Modules.HC_Model
                            {
                                SlotID = Convert.ToString(slaveInfo.SlaveID),
                                ModuleName = newModuleName,
                            },
                        });
                    }
                    else if (newModuleName.Equals("GF2-SP01T"))
                    {
                        // This module type has its sub-module list read from the slave at once;
                        // the list is stored on the model and also turned into child nodes below,
                        // and a null result leaves the module with no children.
                        List<Fentavex.idesigner.Models.Modules.SubModule_Model> subModules = m_SP01T.GetSubModuleNumType(slaveInfo.SlaveID);
                        _CSeriesBusChildList.Add(new CSeriesBusChild()
                        {
                            ID = CurrentModuleGUID,
                            ParentID = CurrentOnlineGUID,
                            Name = newModuleName,
                            ModbusID = Convert.ToString(slaveInfo.SlaveID),
                            CurrentModbusRTUModel = new Fentavex.idesigner.Models.Modules.ModbusRTU_Model
                            {
                                SlotID = Convert.ToString(slaveInfo.SlaveID),
                                ModuleName = newModuleName,
                                ModbusRTUSubModuleList = subModules
                            },
                        });

                        if(subModules != null)
                        {
                            // Add the children (sub-module)
                            for (int subModuleIndex = 0; subModuleIndex < subModules.Count; ++ subModuleIndex)
                            {
                                SubModuleRules_Model subModuleRule;
                                // Each sub-module's display name comes from the rules table, keyed
                                // by its type, its function code and FmMain.CurrentFeature.
                                subModuleRule = SubModuleRules_Info.GetSubModuleRulesInfo(
                                    subModules[subModuleIndex].SubModuleType, subModules[subModuleIndex].SubModuleFunctionCode, FmMain.CurrentFeature);

                                // Child nodes hang under the module's GUID and are numbered by
                                // position, so the third sub-module gets ModbusID "3", while
                                // SlotID repeats the parent slave's ID.
                                _CSeriesBusChildList.Add(new CSeriesBusChild
                                {
                                    ID = System.Guid.NewGuid().ToString("N"),
                                    ParentID = CurrentModuleGUID,
                                    Name = subModuleRule.SubModuleName,
                                    ModbusID = (subModuleIndex + 1).ToString(),
                                    CurrentSubModuleModel = new Fentavex.idesigner.Models.Modules.SubModule_Model
                                    {
                                        SlotID = Convert.ToString(slaveInfo.SlaveID),
                                        ModuleName = subModuleRule.SubModuleName
                                    }
                                });
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Check new EtherCAT mode
        /// </summary>
        private Boolean EtherCAT_Mode()
        {
            // Clear bus tree list
            _CSeriesBusChildList.Clear();
            _CSeriesBusChildList_Backup.Clear();

            // m_SlaveInfoList is not refilled for EtherCAT; the tree is built straight from the
            // library's slave count.
            m_SlaveInfoList?.Clear();

            // Create a collection from module info
            try
            {
                int sn = SOEM.soem_slave_count(EtherCAThandle);
                // Slave numbers run from 1 to the reported count inclusive, so a count of zero or
                // less leaves the list empty and still returns true.
                for (int num = 1; num <= sn; num++)
                {
                    String CurrentModuleGUID = Guid.NewGuid().ToString("N");

                    // The ASCII block read for each slave is kept on the node as AsciiInfo and is
                    // also used for the name lookup.
                    String moduleInfo = SOEM.ReadAsciiBlock(EtherCAThandle, num, 128, 128);
                    String newModuleName = GetEtherCATModuleNameFromASCIIInfo(moduleInfo);
                    // Every EtherCAT slave becomes a top-level node under EditBusGuid with a
                    // Coupler_Model, and both ModbusID and SlotID hold its slave number.
                    _CSeriesBusChildList.Add(new CSeriesBusChild()
                    {
                        ID = CurrentModuleGUID,
                        ParentID = EditBusGuid,
                        Name = newModuleName,
                        ModbusID = num.ToString(),
                        CurrentCouplerModel = new Fentavex.idesigner.Models.Modules.Coupler_Model()
                        {
                            SlotID = num.ToString(),
                            ModuleName = newModuleName,
                            AsciiInfo = moduleInfo,
                        }
                    });
                }

                return true;
            }
            catch (Exception)
            {
                // Any exception from the native calls or the name lookup, including a null ASCII
                // block, turns into false; nodes added before the failure stay in the list.
                return false;
            }
        }

        /// <summary>
        /// Use ECAT category 50 to check ECAT module name
        /// </summary>
        public String GetEtherCATModuleNameFromASCIIInfo(String asciiInfo)
        {
            // The first substring found wins, so a name that extends another must be tested before
            // it: the variant with the extra suffix comes before the shorter name it contains, and
            // each name ending in D comes before the same name without it. A new name belongs
            // above any name it contains.
            if (asciiInfo.Contains(@"GF2-C002T")) return "GF2-C002T";
            else if (asciiInfo.Contains(@"GX-CL120-S")) return "GX-CL120-S";
            else if (asciiInfo.Contains(@"GX-CL120")) return "GX-CL120";
            else if (asciiInfo.Contains(@"GFNC-1A3AD")) return "GFNC-1A3AD";
            else if (asciiInfo.Contains(@"GFNC-2A4AD")) return "GFNC-2A4AD";
            else if (asciiInfo.Contains(@"GFNC-1A1AD")) return "GFNC-1A1AD";
            else if (asciiInfo.Contains(@"GFNC-2A2AD")) return "GFNC-2A2AD";
            else if (asciiInfo.Contains(@"GFNC-3A3AD")) return "GFNC-3A3AD";
            else if (asciiInfo.Contains(@"GFNC-4A4AD")) return "GFNC-4A4AD";
            else if (asciiInfo.Contains(@"GFNC-1A3A")) return "GFNC-1A3A";
            else if (asciiInfo.Contains(@"GFNC-2A4A")) return "GFNC-2A4A";
            else if (asciiInfo.Contains(@"GFNC-1A1A")) return "GFNC-1A1A";
            else if (asciiInfo.Contains(@"GFNC-2A2A")) return "GFNC-2A2A";
            else if (asciiInfo.Contains(@"GFNC-3A3A")) return "GFNC-3A3A";
            else if (asciiInfo.Contains(@"GFNC-4A4A")) return "GFNC-4A4A";
            // Text containing none of the names still produces a node, with this fixed label as
            // its Name.
            return "Unknown EtherCAT Module";
        }

        /// <summary>
        /// Calculate all module's Byte
        /// </summary>
        public (int byteCount, int byteOut) CalByteTotal(List<CSeriesBusChild> busTreeChildList)
        {
            // Each entry adds at most once to each total, from the first branch its Name matches,
            // and a name matching no branch adds zero.
            int byteCount = 0;  // count input Byte number
            int byteOut = 0;    // count output Byte number

            // 目前數計算規則以C1固件為基礎進行計算(17/07/23)，
            // 現狀C2之固件，數位模塊兩端進出都是一個Byte，所以暫時就先用Byte數量計算，
            // 但未來參數計算及固件都定案後，判斷方式要重新計算。
            // 類比模塊兩端進出都是2個Byte，可以於下方進行修正。
            // 數位模塊兩端進出都是1Byte則所有模塊都會是一Byte。
            // 設備輸入跟輸出是分開來計算。

            #region Input Byte
            for (int i = 0; i < busTreeChildList.Count; i++)
            {
                // A list with two entries matching the digital-input prefix and one matching the
                // eight-channel analog prefix gives 2 + 2 + 16 = 20 input bytes; output entries
                // add nothing here and are counted in the second loop.
                if (busTreeChildList[i].Name.Contains("GF2-DI"))     // Digital
                {
                    byteCount += 2;
                }
                else if (busTreeChildList[i].Name.Contains("GF2-AI0") || busTreeChildList[i].Name.Contains("GF2-RT") || busTreeChildList[i].Name.Contains("GF2-TC"))      // ANalog ch4
                {
                    byteCount += 8;
                }
                else if (busTreeChildList[i].Name.Contains("GF2-AI1") || busTreeChildList[i].Name.Contains("GF2-AI2"))      // Analog ch8
                {
                    byteCount += 16;
                }
                else if (busTreeChildList[i].Name == "GF2-HC01T")      // HC01T
                {
                    // The two names matched exactly here add to both totals: the first adds 28
                    // input bytes here and 20 output bytes below, the second adds 14 and 10.
                    byteCount += 28;
                }
                else if (busTreeChildList[i].Name == "GF2-HC02T")      // HC02T
                {
                    byteCount += 14;
                }
                else if (busTreeChildList[i].Name.Contains("SubM_Status")
                      || busTreeChildList[i].Name.Contains("SubM_Polling_Time") 
                      || busTreeChildList[i].Name.Contains("SubM_ErrorInfo")
                      || busTreeChildList[i].Name.Contains("Read")
                      )      // (In) SubModule
                {
                    // Sub-module sizes come from the rules table. Enum.Parse is case-sensitive
                    // here and throws ArgumentException when the Name is not exactly a member of
                    // SubModuleCombineName, which ends the whole calculation with that exception.
                    SubModuleRules_Model subModuleRule = SubModuleRules_Info.GetSubModuleRulesInfo(
                        (ENUMS.Rules.SubModuleCombineName)Enum.Parse(typeof(ENUMS.Rules.SubModuleCombineName), busTreeChildList[i].Name, false), FmMain.CurrentFeature);
                    byteCount += subModuleRule.ByteCount;
                }
                else if (busTreeChildList[i].Name.Contains("SubF_Control_Status"))
                {
                    byteCount += 12;
                }
            }
            #endregion

            #region Output Byte
            // This pass does not depend on the input pass, so one entry can add to both totals:
            // SubF_Control_Status adds 12 input and 4 output bytes, and SubM_Status is looked up
            // in both loops.
            for (int i = 0; i < busTreeChildList.Count; i++)
            {
                if (busTreeChildList[i].Name.Contains("GF2-DQ"))     // Digital
                {
                    byteOut += 2;
                }
                else if (busTreeChildList[i].Name.Contains("GF2-AQ0"))      // ANalog ch4
                {
                    byteOut += 8;
                }
                else if (busTreeChildList[i].Name.Contains("GF2-AQ1") || busTreeChildList[i].Name.Contains("GF2-AQ2"))      // Analog ch8
                {
                    byteOut += 16;
                }
                else if (busTreeChildList[i].Name == "GF2-HC01T")      // HC01T
                {
                    byteOut += 20;
                }
                else if (busTreeChildList[i].Name == "GF2-HC02T")      // HC02T
                {
                    byteOut += 10;
                }
                else if (busTreeChildList[i].Name.Contains("SubM_Control_Output") 
                      || busTreeChildList[i].Name.Contains("SubM_Status") 
                      || busTreeChildList[i].Name.Contains("Write")
                      )      // (Out) SubModule
                {
                    // The same lookup as for inputs, so a SubM_Status entry adds the same
                    // ByteCount to both totals.
                    SubModuleRules_Model subModuleRule = SubModuleRules_Info.GetSubModuleRulesInfo(
                        (ENUMS.Rules.SubModuleCombineName)Enum.Parse(typeof(ENUMS.Rules.SubModuleCombineName), busTreeChildList[i].Name, false), FmMain.CurrentFeature);
                    byteOut += subModuleRule.ByteCount;
                }
                else if (busTreeChildList[i].Name.Contains("SubF_Control_Status"))
                {
                    byteOut += 4;
                }
                
            }
            #endregion

            // Returned as a tuple with named items, so callers can read byteCount and byteOut by
            // name.
            return (byteCount, byteOut);
        }

        /// <summary>
        /// Device Disconnect
        /// </summary>
        /// <param name="isShowLog">When switching from online to offline mode, it shows print log.</param>
        public void DeviceDisConnect(Boolean isShowLog = true)
        {
            try
            {
                // Disposing the timer also stops it.
                timer1.Dispose();           // Stop timer

                CurSystemStatus = SystemStatus.Communication_Error;

                // 重新連線需要的參數初始化
                IsReadCouplerSettings = false;      // 讀取Module設定// 讀取Coupler RTU                
                IsReadSlaveSettings = false;        // User Signal Cancel為True，User Signal繼續          
                IsModuleNull = true;                // Online Diagram建立、Slave位置歸零

                // Close Setting Window
                SwitchSettingLayout(null);

                // Clear module tree list
                FmMain.m_CSeriesOnlineBus[0].CSeriesBusChildList.Clear();
                // The shared online bus at index 0 was emptied just above, so it must already
                // exist. Any exception in this method is swallowed by the empty catch, and the
                // remaining steps, including releasing the link, then do not run.
                _CSeriesBusChildList.Clear();
                _CSeriesBusChildList_Backup.Clear();
                moduleTreeList.RefreshDataSource();
                moduleTreeList.ExpandAll();     // tree list expand all node


                // Free resources
                if (FmMain.currentOnlineMode == 
                    ENUMS.OnlineMode.ETHERCAT_MODE)             //EtherCAT Mode
                {
                    // 關閉EtherCAT連線
                    SOEM.soem_destroy(EtherCAThandle);
                }
                else if (FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)      //RTU Mode                
                {
                    // The link released depends on FmMain.currentOnlineMode at the moment of the
                    // call. RTU closes both the RTU context and the serial port, EtherCAT destroys
                    // the handle, and for any other mode neither branch runs.
                    m_ModbusCtx.GenDisConnCtxByRTU();                                     // Disconnect port
                    m_ModbusCtx.GenDisConnCtxBySerialPort();
                }

                // The ribbon, tree, diagram and settings group are re-enabled and the progress and
                // status bar items hidden, which puts the window back in its offline state.
                m_RibbonControl.Enabled = true;                 // Search online is unlocked here.
                moduleTreeList.Enabled = true;                  // Assemble Plan is unlocked here.
                dc_ModulePlan.Enabled = true;
                gpModuleSetting.Enabled = true;                 // Setting container is unlocked here.
                IniNavEnable();
                m_BarProgress.EditValue = 0;                          // Reset Progress Bar
                m_BarStatus.Visibility = BarItemVisibility.Never;     // Return to Close
                m_BarProgress.Visibility = BarItemVisibility.Never;   // Return to Close

                gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle;

                // The same disconnect message is logged either way; isShowLog only picks INFO, or
                // ERROR when a failed connect calls this with false.
                if (isShowLog) PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_8);
                else PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_8);

                DeleteModuleList();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Tags Information
        /// </summary>
        public void TagInfomation()
        {
            // Tag info is rebuilt from the current bus list each time, so the modal dialog shows
            // the modules found by the latest connect; it receives this control through
            // IniArticlePlus.
            _CSeriesBus.TagInfo = Service.TagInfoService.ViewModels.Tag_Info.TagInfoGet(_CSeriesBusChildList, m_CurrentLanguage);
            FmTagInfo FmTagInfo = new FmTagInfo();
            FmTagInfo.IniLanguage(m_CurrentLanguage);
            FmTagInfo.IniArticlePlus(this);
            FmTagInfo.ShowDialog();
        }

    }
}
