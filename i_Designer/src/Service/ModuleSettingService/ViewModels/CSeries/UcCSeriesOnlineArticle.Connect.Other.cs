/*
 * Builds the module-setting panel and the upload log grid, creates the Modbus service objects, and
 * runs the connect and disconnect cycle for a C-series device over a serial Modbus RTU link or an
 * EtherCAT adapter through SOEM. CheckOnlineMode picks the transport and opens it. RTU_Mode or
 * EtherCAT_Mode then rebuilds _CSeriesBusChildList as an ID/ParentID tree, and DeviceConnect loads
 * settings, checks total I/O bytes and refreshes the UI. State is shared through fields and FmMain
 * statics: the online mode, the coupler name and GUID, the shared ModbusRTUCtx and the EtherCAT
 * handle. IniModuleSettingLayout and IniService must run before connecting, because DeviceConnect
 * and DeviceDisConnect use the layout items and service objects they create. PrintLog feeds every
 * step's outcome into m_Log, which the grid shows.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.CSeries;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.ENUMS.PrintLog;
using i_Designer.ENUMS.Rules;
using i_Designer.FramworkService.CommonService.ViewModels.General;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.CSeries;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.MainFormService.ViewModels.General;
using i_Designer.Service.MappingService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.ModuleSettingService.ViewModels.ModuleGroupControl;
using i_Designer.Service.SubModuleManagerSerivce.Models;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.TagInfoService.ViewModels;
using i_Designer.ViewModels.SearchDevice;
using i_Designer.ViewModels.Topology;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Creates the seven editor controls and adds each to gpModuleSetting as a captionless
        /// layout item. Each item is hidden to customization at once, so none shows until other
        /// code reveals it. DeviceDisConnect dereferences these ly* fields, so this must run before
        /// any disconnect.
        /// </summary>
        public void IniModuleSettingLayout()
        {
            ucCoupler_Plus = new Coupler_Plus();
            ucDigital_Plus = new Digital_Plus();
            ucAnalog_Plus = new Analog_Plus();
            ucSP01T_Plus = new ModbusRTU_Plus();
            ucSubModule_Plus = new SubModule_Plus();
            ucHC_Plus = new HC_Plus();
            ucRTD_Plus = new RTD_Plus();

            lyCoupler = gpModuleSetting.AddItem("couplerControler", ucCoupler_Plus);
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
        /// Every service object is built on the same ModbusRTUCtx instance. Opening or closing the
        /// RTU connection through m_ModbusCtx therefore affects all of them, and they must exist
        /// before TryConnect calls m_General.
        /// </summary>
        public void IniService()
        {
            m_ModbusCtx = new ModbusRTUCtx();
            m_Firmware = new C_Firmware(m_ModbusCtx);
            m_General = new C_General(m_ModbusCtx);
            m_Analog = new C_Analog(m_ModbusCtx);
            m_SP01T = new C_SP01(m_ModbusCtx);
            m_RT = new C_RT(m_ModbusCtx);
            m_HC = new C_HC(m_ModbusCtx);
        }


        /// <summary>
        /// Sets up the log grid's editors and binds it to m_Log. After this, PrintLog only has to
        /// append to m_Log and refresh.
        /// </summary>
        public void IniLogLayout()
        {
            // Maps each LogLevel to an image index in svgImageCollection1: INFO to 0, WARNING to
            // 1, ERROR to 2. The item descriptions are empty, so the column shows only the icon.
            RepositoryItemImageComboBox LevelImage = new RepositoryItemImageComboBox();
            uploadLog1.RepositoryItems.Add(LevelImage);
            LevelImage.Items.AddRange(new ImageComboBoxItem[] {
                new ImageComboBoxItem("", LogLevel.INFO, 0),
                new ImageComboBoxItem("", LogLevel.WARNING, 1),
                new ImageComboBoxItem("", LogLevel.ERROR, 2)});
            LevelImage.SmallImages = svgImageCollection1;
            LevelImage.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.Full;
            LevelImage.GlyphAlignment = HorzAlignment.Center;
            colicon1.ColumnEdit = LevelImage;

            // Word wrap lets long messages, such as exception text, span several lines in the
            // column bound to colLogLevel1.
            RepositoryItemMemoEdit repositoryItemMemoEdit = new RepositoryItemMemoEdit();
            repositoryItemMemoEdit.WordWrap = true;
            uploadLog1.RepositoryItems.Add(repositoryItemMemoEdit);
            colLogLevel1.ColumnEdit = repositoryItemMemoEdit;

            uploadLog1.DataSource = m_Log;
        }

        /// <summary>
        /// Appends one entry to the bound log list, then refreshes the grid and focuses the last
        /// row so the newest entry stays in view.
        /// </summary>
        public void PrintLog(LogLevel logLevel, string content)
        {
            // OID is the list count plus one, so entries are numbered 1, 2, 3 in insertion order
            // as long as m_Log is only appended to.
            m_Log.Add(new PrintLog_Model()
            {
                OID = m_Log.Count + 1,
                LogTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                LogLevel = logLevel,
                Content = content
            });
            uploadLog1.RefreshDataSource();
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }
        /// <summary>
        /// Re-translates existing log entries after a language change. It looks up each entry's
        /// text among the string properties of the log model for the language in
        /// m_CurrentLanguage_Original. On a match, it replaces the text with the same property from
        /// m_LocalLog_Model. Entries that match no property, such as exception messages or warning
        /// text built by the settings loaders, keep their text.
        /// </summary>
        private void LogLangSwitch()
        {
            object tempPrintLog = new LocalLog_Info().DoLanguage(m_CurrentLanguage_Original);
            LocalLog_Model tempPrintLogModel = tempPrintLog as LocalLog_Model;

            // The reflected property list is shared by both models, so a property found by its
            // old-language value reads the matching new-language value from m_LocalLog_Model.
            PropertyInfo[] tempLogInfo = typeof(LocalLog_Model).GetProperties();

            foreach (PrintLog_Model item in m_Log)
            {
                foreach (PropertyInfo tempInfo in tempLogInfo)
                {
                    string tempContent = tempInfo.GetValue(tempPrintLogModel) as string;

                    // Only an exact, whole-string match counts. The break means the first matching
                    // property in reflection order decides the translation, even if another
                    // property has the same text.
                    if (item.Content == tempContent)
                    {
                        string tempValue = tempInfo.GetValue(m_LocalLog_Model) as string;
                        item.Content = tempValue;
                        break;
                    }
                }
            }

            // The grid is refreshed, then the view's data, and then the last row is focused again,
            // so the newest entry stays in view after the texts change.
            uploadLog1.RefreshDataSource();
            this.LogView1.RefreshData();
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        /// <summary>
        /// Opens the communication info dialog in the current language and blocks until it is
        /// closed.
        /// </summary>
        public void ConnectCommInfo()
        {
            fmOnlineCommInfo fm = new fmOnlineCommInfo();
            fm.IniLanguage(m_CurrentLanguage);
            fm.ShowDialog();
        }

        /// <summary>
        /// Chooses and opens the transport. It returns COUPLER_RTU_MODE or ETHERCAT_MODE only when
        /// a device has actually answered, and NONE otherwise. On the RTU path the Modbus context
        /// is left open for the caller. On the EtherCAT path, EtherCAThandle holds a configured
        /// handle.
        /// </summary>
        private OnlineMode CheckOnlineMode()
        {
            Settings settings = Settings.Default;
            // In auto mode, each serial port identified as a coupler USB device is tried in turn.
            // The first one that answers wins and is saved to the settings, so later manual
            // connects reuse it. With no matching port, the loop does not run and the result is
            // NONE.
            if (m_CheckItemCommAuto.Checked)
            {
                foreach (string portName in IdentifyUSBDevice.Get(USBDevice.Coupler))
                {
                    if (TryConnect(portName))
                    {
                        settings.CSeriesDeviceComName = portName;
                        settings.Save();
                        return OnlineMode.COUPLER_RTU_MODE;
                    }
                }
                return OnlineMode.NONE;
            }
            else
            {
                // In manual mode, the stored comm mode string must be exactly "ModbusRTU" or
                // "EtherCAT". Any other value falls through to the final return NONE.
                if (settings.CSeriesCommMode == "ModbusRTU")
                {
                    if (TryConnect(settings.CSeriesDeviceComName))
                    {
                        return OnlineMode.COUPLER_RTU_MODE;
                    }
                    return OnlineMode.NONE;
                }
                else if (settings.CSeriesCommMode == "EtherCAT")
                {
                    // Keeps the adapter name up to and including the first '}', dropping anything
                    // after it. If there is no '}', the whole string is kept and a '}' is
                    // appended. Only names containing the NPF device prefix are passed to SOEM.
                    string ip = settings.CSeriesNetworkAdapter.Split('}')[0] + "}";
                    if (ip.Contains(@"\Device\NPF_{"))
                    {
                        EtherCAThandle = SOEM.soem_create(ip);
                        // Both a non-zero handle and a positive configure result are required.
                        // Otherwise the mode stays NONE, and a created handle is destroyed.
                        if (EtherCAThandle != IntPtr.Zero && SOEM.soem_configure(EtherCAThandle) > 0)
                        {
                            return OnlineMode.ETHERCAT_MODE;
                        }
                        if (EtherCAThandle != IntPtr.Zero)
                        {
                            SOEM.soem_destroy(EtherCAThandle);
                            EtherCAThandle = IntPtr.Zero;
                        }
                    }
                    return OnlineMode.NONE;
                }
            }
            return OnlineMode.NONE;
        }

        /// <summary>
        /// Opens the RTU context on the port and asks for product info at address 0. The port
        /// counts as a coupler only when ModuleNameConvert yields a non-empty name, which is then
        /// stored in FmMain.CurrentOnlineCouplerName for RTU_Mode to use as the root node's name.
        /// </summary>
        private bool TryConnect(string comPort)
        {
            if (InitModbus_RTU(comPort))
            {
                ProductInfo_Model ppm = m_General.GetProductInfo(0, 0);
                string slotName = ppm != null ? ModuleNameConvert(ppm.Type) : string.Empty;
                if (!string.IsNullOrEmpty(slotName))
                {
                    FmMain.CurrentOnlineCouplerName = slotName;
                    return true;
                }
            }

            // Any failure, including a null product info or an unknown type, closes the context,
            // so the next candidate port starts from a closed state.
            m_ModbusCtx.GenDisConnCtxByRTU();
            return false;
        }

        private bool InitModbus_RTU(string COMName)
        {
            // Fixed serial settings: 115200 baud, 8 data bits, one stop bit and no parity. The
            // final argument is passed through as it stands.
            return m_ModbusCtx.GenConnCtxByRTU(COMName, 115200, 8, StopBits.One, Parity.None, 300);
        }

        /// <summary>
        /// Runs the whole connect sequence under a splash screen: choose the transport, build the
        /// bus tree, load module settings, check byte totals, then re-enable controls. Every early
        /// exit closes the splash screen. Failures after a transport is open go through
        /// DeviceDisConnect before the mode is reset, so the transport that was opened is the one
        /// that gets closed.
        /// </summary>
        public void DeviceConnect()
        {
            try
            {
                ShowSplashScreen(tempLangModel.Connecting);

                // The mode is stored in FmMain before any branch, because DeviceDisConnect reads
                // FmMain.currentOnlineMode to decide which transport to close.
                FmMain.currentOnlineMode = CheckOnlineMode();

                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    bool isFirmwareVerDetect = true;

                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_26);

                    // RTU_Mode fails only when the slave list cannot be read. The Modbus context
                    // opened by CheckOnlineMode is then closed directly here, without the full
                    // DeviceDisConnect reset.
                    if (!RTU_Mode())
                    {
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_25);
                        m_ModbusCtx.GenDisConnCtxByRTU();
                        CloseSplashScreen();
                        return;
                    }

                    // The diagram and module tree are redrawn from the freshly built child list
                    // before any settings are read from the modules.
                    DiagramPaint();

                    moduleTreeList.RefreshDataSource();
                    moduleTreeList.ExpandAll();

                    string log = string.Empty;
                    string tatalBytelog = string.Empty;

                    // The system status read at address 0 decides the rest of the path. Booting
                    // asks the user first, Digital_None aborts, and any other status goes straight
                    // to the full settings load below.
                    CurSystemStatus = m_General.GetSystemStatus(0);

                    if (CurSystemStatus == SystemStatus.Booting)
                    {
                        // The splash screen is closed so the confirmation dialog is not hidden
                        // behind it. The splash screen is reopened with the loading text further
                        // down.
                        CloseSplashScreen();

                        // 确认配置更新
                        if (ShowYesNoMsgWithDontShowAgain("AppMsg_FirmUpdateNotice",
                                    () => _hideFirmareUpdateMsg, v => _hideFirmareUpdateMsg = v,
                                    m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_36) == DialogResult.Yes)
                        {
                            // If the status write fails, DeviceDisConnect closes the RTU context
                            // and logs at error level, then the mode is reset.
                            if (!m_General.SetSystemStatus(SystemStatus.Initialing, 0))
                            {
                                PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);
                                // DeviceDisConnect(false) is called while FmMain.currentOnlineMode
                                // still reads COUPLER_RTU_MODE, so it closes the RTU context. Only
                                // afterwards is the mode reset to NONE.
                                DeviceDisConnect(false);
                                FmMain.currentOnlineMode = OnlineMode.NONE;
                                CloseSplashScreen();
                                return;
                            }
                            CurSystemStatus = SystemStatus.Initialing;
                            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_7);
                        }
                        else
                        {
                            isFirmwareVerDetect = false;

                            // When the user declines, only the coupler's settings are loaded and
                            // the method returns early. The full load and the firmware version
                            // check are skipped.
                            log = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);//Coupler
                            if (!string.IsNullOrEmpty(log))
                            {
                                PrintLog(LogLevel.WARNING, log);
                            }
                            tatalBytelog = TotalByteCheck();

                            if (!string.IsNullOrEmpty(tatalBytelog))
                            {
                                PrintLog(LogLevel.WARNING, tatalBytelog);
                            }

                            //总线对象赋值TagInfo
                            _CSeriesBus.TagInfo = Tag_Info.TagInfoGet(_CSeriesBusChildList, m_CurrentLanguage);

                            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);

                            // Pushes the loaded settings into the editor controls before they are
                            // re-enabled.
                            ModuleSettingsRefresh();

                            CloseSplashScreen();

                            EnableAllControl();

                            return;
                        }
                    }
                    else if (CurSystemStatus == SystemStatus.Digital_None)
                    {
                        // Digital_None is treated as no usable device: it is logged as an error,
                        // the RTU connection is torn down and the mode is cleared.
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_27);
                        DeviceDisConnect(false);
                        FmMain.currentOnlineMode = OnlineMode.NONE;
                        CloseSplashScreen();
                        return;
                    }

                    // This point is reached for a Booting device whose status was switched to
                    // Initialing, or for any status other than Booting and Digital_None.
                    ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                    // Loads settings for every node in the bus tree. A non-empty return string is
                    // a warning to log; an empty one means success.
                    log = RTU_ModuleSettingsLoad(ENUM_RelodType.All);

                    if (!string.IsNullOrEmpty(log))
                    {
                        PrintLog(LogLevel.WARNING, log);
                    }
                    else
                    {
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                    }

                    // TotalByteCheck returns a warning text when the I/O byte totals need one. An
                    // empty string means no warning.
                    tatalBytelog = TotalByteCheck();
                    if (!string.IsNullOrEmpty(tatalBytelog))
                    {
                        PrintLog(LogLevel.WARNING, tatalBytelog);
                    }

                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);

                    ModuleSettingsRefresh();

                    // The firmware version check runs only on this full-load path.
                    if (isFirmwareVerDetect)
                    {
                        FirmwareVerDetect();
                    }

                    CloseSplashScreen();
                    EnableAllControl();
                    return;
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    // EtherCAT_Mode fails only when a SOEM call throws. The handle from
                    // CheckOnlineMode is then destroyed here, because DeviceDisConnect is not
                    // called on this path.
                    if (!EtherCAT_Mode())
                    {
                        FmMain.currentOnlineMode = OnlineMode.NONE;
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_23);
                        SOEM.soem_destroy(EtherCAThandle);
                        CloseSplashScreen();
                        return;
                    }
                    ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                    // On EtherCAT the settings are loaded before the diagram and tree are redrawn,
                    // unlike the RTU path.
                    string log = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);

                    DiagramPaint();

                    moduleTreeList.RefreshDataSource();
                    moduleTreeList.ExpandAll();

                    if (!string.IsNullOrEmpty(log))
                    {
                        PrintLog(LogLevel.WARNING, log);
                    }
                    else
                    {
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                    }

                    ModuleSettingsRefresh();
                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);

                    CloseSplashScreen();
                    EnableAllControl();
                    return;
                }

                // Reached only when CheckOnlineMode returned NONE, so no transport is open and
                // only the splash screen and an error entry remain to handle.
                CloseSplashScreen();

                PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_1);
            }
            catch (Exception ex)
            {
                // Any exception in the sequence is logged by its message. The connection is then
                // torn down with an error-level disconnect entry, and the mode is cleared after
                // the teardown, not before.
                PrintLog(LogLevel.ERROR, ex.Message);
                // 设备断开连接
                DeviceDisConnect(false);
                FmMain.currentOnlineMode = OnlineMode.NONE;
                CloseSplashScreen();
            }
        }

        /// <summary>
        /// Rebuilds _CSeriesBusChildList for a serial coupler as a tree linked by ID and ParentID:
        /// the bus (EditBusGuid), then the coupler, then each slave, then each SP01T sub-module. It
        /// returns false only when ReadPair yields null. In that case the list holds just the
        /// coupler node.
        /// </summary>
        private bool RTU_Mode()
        {
            IsReadCouplerSettings = false;
            IsReadSlaveSettings = false;

            _CSeriesBusChildList.Clear();
            _CSeriesBusChildList_Backup.Clear();

            // The GUID is published in FmMain.CurrentOnlineGUID so other code can find the coupler
            // node, which is the parent of every slave added below.
            m_SlaveInfoList = new List<SlaveModuleInfo_Model>();
            string guid = Guid.NewGuid().ToString("N");

            FmMain.CurrentOnlineGUID = guid;

            _CSeriesBusChildList.Add(new CSeriesBusChild()
            {
                ID = guid,
                ParentID = EditBusGuid,
                Name = FmMain.CurrentOnlineCouplerName,
                ModbusID = "0",
                CurrentCouplerModel = new Coupler_Model
                {
                    SlotID = "0",
                    ModuleName = FmMain.CurrentOnlineCouplerName
                }
            });

            // ReadPair(0) returns one entry per slave. An empty list is still a success and leaves
            // a tree with only the coupler.
            m_SlaveInfoList = m_General.ReadPair(0);

            if (m_SlaveInfoList == null)
            {
                return false;
            }

            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_17);

            if (m_SlaveInfoList.Count > 0)
            {
                foreach (SlaveModuleInfo_Model item in m_SlaveInfoList)
                {
                    string guid_01 = Guid.NewGuid().ToString("N");
                    // Slaves whose type converts to an empty name are skipped and get no node.
                    string moduleName = ModuleNameConvert(item.Type);

                    if (moduleName != String.Empty)
                    {
                        // Names are matched in this order: "GF2-D" and "GF2-A" by substring,
                        // RT01T/TC01T by exact name, "GF2-HC" by substring, and SP01T by exact
                        // name. A name that matches none of these is not added. Each node gets the
                        // slave ID as both ModbusID and SlotID.
                        if (moduleName.Contains("GF2-D"))
                        {
                            _CSeriesBusChildList.Add(new CSeriesBusChild()
                            {
                                ID = guid_01,
                                ParentID = guid,
                                Name = moduleName,
                                ModbusID = Convert.ToString(item.SlaveID),
                                CurrentDigitalModel = new Digital_Model
                                {
                                    SlotID = Convert.ToString(item.SlaveID),
                                    ModuleName = moduleName
                                }
                            });
                        }
                        else if (moduleName.Contains("GF2-A"))
                        {
                            _CSeriesBusChildList.Add(new CSeriesBusChild()
                            {
                                ID = guid_01,
                                ParentID = guid,
                                Name = moduleName,
                                ModbusID = Convert.ToString(item.SlaveID),
                                CurrentAnalogModel = new Analog_Model
                                {
                                    SlotID = Convert.ToString(item.SlaveID),
                                    ModuleName = moduleName
                                }
                            });
                        }
                        else if (moduleName == "GF2-RT01T" || moduleName == "GF2-TC01T")
                        {
                            _CSeriesBusChildList.Add(new CSeriesBusChild()
                            {
                                ID = guid_01,
                                ParentID = guid,
                                Name = moduleName,
                                ModbusID = Convert.ToString(item.SlaveID),
                                CurrentRTModel = new RT_Model
                                {
                                    SlotID = Convert.ToString(item.SlaveID),
                                    ModuleName = moduleName
                                }
                            });
                        }
                        else if (moduleName.Contains("GF2-HC"))
                        {
                            _CSeriesBusChildList.Add(new CSeriesBusChild()
                            {
                                ID = guid_01,
                                ParentID = guid,
                                Name = moduleName,
                                ModbusID = Convert.ToString(item.SlaveID),
                                CurrentHCModel = new HC_Model
                                {
                                    SlotID = Convert.ToString(item.SlaveID),
                                    ModuleName = moduleName
                                }
                            });
                        }
                        else if (moduleName == "GF2-SP01T")
                        {
                            // The SP01T node carries its sub-module list read from the device, and
                            // each sub-module also becomes a child node. For example, an SP01T at
                            // slave ID 3 with two sub-modules gives three nodes: the SP01T with
                            // ModbusID "3", and two children with ModbusID "1" and "2", both with
                            // SlotID "3".
                            List<SubModule_Model> sub_list = m_SP01T.GetSubModuleNumType(item.SlaveID, 0);
                            _CSeriesBusChildList.Add(new CSeriesBusChild()
                            {
                                ID = guid_01,
                                ParentID = guid,
                                Name = moduleName,
                                ModbusID = Convert.ToString(item.SlaveID),
                                CurrentModbusRTUModel = new ModbusRTU_Model
                                {
                                    SlotID = Convert.ToString(item.SlaveID),
                                    ModuleName = moduleName,
                                    ModbusRTUSubModuleList = sub_list
                                }
                            });

                            if (sub_list != null && sub_list.Count > 0)
                            {
                                for (int i = 0; i < sub_list.Count; i++)
                                {
                                    // Each sub-module's display name comes from the rules for its
                                    // type, function code and FmMain.CurrentFeature. CalByteTotal
                                    // later parses these names back into SubModuleCombineName
                                    // values.
                                    SubModuleRules_Model ruleModel = SubModuleRules_Info.GetSubModuleRulesInfo(sub_list[i].SubModuleType, sub_list[i].SubModuleFunctionCode, FmMain.CurrentFeature);
                                    _CSeriesBusChildList.Add(new CSeriesBusChild()
                                    {
                                        ID = Guid.NewGuid().ToString("N"),
                                        ParentID = guid_01,
                                        Name = ruleModel.SubModuleName,
                                        ModbusID = Convert.ToString(i + 1),
                                        CurrentSubModuleModel = new SubModule_Model
                                        {
                                            SlotID = Convert.ToString(item.SlaveID),
                                            ModuleName = ruleModel.SubModuleName
                                        }
                                    });
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Rebuilds the child list for an EtherCAT network as a flat list. Every slave is placed
        /// directly under the bus (EditBusGuid) as a coupler node, with its raw ASCII block kept in
        /// the model. Any exception from SOEM or the name lookup makes it return false.
        /// </summary>
        private bool EtherCAT_Mode()
        {
            _CSeriesBusChildList.Clear();
            _CSeriesBusChildList_Backup.Clear();
            // This clears the slave info list left by an earlier RTU session.
            m_SlaveInfoList.Clear();

            try
            {
                int count = SOEM.soem_slave_count(EtherCAThandle);

                // Slaves are numbered from 1 to the slave count, and that number is used as
                // ModbusID and SlotID. A count of zero leaves the list empty and still returns
                // true.
                for (int i = 1; i <= count; i++)
                {
                    string guid = Guid.NewGuid().ToString("N");
                    string asciiinfo = SOEM.ReadAsciiBlock(EtherCAThandle, i, 128, 128);
                    // A null block would throw inside Contains. The catch below turns that into a
                    // false return.
                    string moduleName = GetEtherCATModuleNameFromASCIIInfo(asciiinfo);
                    _CSeriesBusChildList.Add(new CSeriesBusChild()
                    {
                        ID = guid,
                        ParentID = EditBusGuid,
                        Name = moduleName,
                        ModbusID = i.ToString(),
                        CurrentCouplerModel = new Coupler_Model
                        {
                            SlotID = i.ToString(),
                            ModuleName = moduleName,
                            AsciiInfo = asciiinfo
                        }
                    });
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps a slave's ASCII info to a module name by substring search, with the first match
        /// winning. Longer names are tested before names that are their prefixes: "GX-CL120-S"
        /// before "GX-CL120", and each "...AD" variant before the same name without "AD".
        /// Otherwise, text containing "GFNC-1A3AD" would be reported as "GFNC-1A3A". Text matching
        /// none of the names gives "Unknown EtherCAT Module".
        /// </summary>
        public string GetEtherCATModuleNameFromASCIIInfo(string asciiInfo)
        {
            if (asciiInfo.Contains("GF2-C002T"))
            {
                return "GF2-C002T";
            }
            if (asciiInfo.Contains("GX-CL120-S"))
            {
                return "GX-CL120-S";
            }
            if (asciiInfo.Contains("GX-CL120"))
            {
                return "GX-CL120";
            }
            if (asciiInfo.Contains("GFNC-1A3AD"))
            {
                return "GFNC-1A3AD";
            }
            if (asciiInfo.Contains("GFNC-2A4AD"))
            {
                return "GFNC-2A4AD";
            }
            if (asciiInfo.Contains("GFNC-1A1AD"))
            {
                return "GFNC-1A1AD";
            }
            if (asciiInfo.Contains("GFNC-2A2AD"))
            {
                return "GFNC-2A2AD";
            }
            if (asciiInfo.Contains("GFNC-3A3AD"))
            {
                return "GFNC-3A3AD";
            }
            if (asciiInfo.Contains("GFNC-4A4AD"))
            {
                return "GFNC-4A4AD";
            }
            if (asciiInfo.Contains("GFNC-1A3A"))
            {
                return "GFNC-1A3A";
            }
            if (asciiInfo.Contains("GFNC-2A4A"))
            {
                return "GFNC-2A4A";
            }
            if (asciiInfo.Contains("GFNC-1A1A"))
            {
                return "GFNC-1A1A";
            }
            if (asciiInfo.Contains("GFNC-2A2A"))
            {
                return "GFNC-2A2A";
            }
            if (asciiInfo.Contains("GFNC-3A3A"))
            {
                return "GFNC-3A3A";
            }
            if (asciiInfo.Contains("GFNC-4A4A"))
            {
                return "GFNC-4A4A";
            }
            return "Unknown EtherCAT Module";
        }

        /// <summary>
        /// Sums input and output byte counts over the flat child list in two passes and returns
        /// them as (in, out). Each node adds at most one amount per pass, from the first branch it
        /// matches. Nodes matching no branch, such as the coupler, add nothing. For example, a
        /// "GF2-DI…" node plus a "GF2-HC01T" node gives 2 + 28 = 30 in and 0 + 20 = 20 out.
        /// </summary>
        public (int, int) CalByteTotal(List<CSeriesBusChild> busTreeChildList)
        {
            int byteCount_PortIn = 0;
            int byteCount_PortOut = 0;

            for (int i = 0; i < busTreeChildList.Count; i++)
            {
                // The AI0/RT/TC branch is tested before AI1/AI2, and the HC entries use exact
                // names. A name containing both a module prefix and a sub-module marker is counted
                // by whichever branch comes first.
                if (busTreeChildList[i].Name.Contains("GF2-DI"))
                {
                    byteCount_PortIn += 2;
                }
                else if (busTreeChildList[i].Name.Contains("GF2-AI0") || busTreeChildList[i].Name.Contains("GF2-RT") || busTreeChildList[i].Name.Contains("GF2-TC"))
                {
                    byteCount_PortIn += 8;
                }
                else if (busTreeChildList[i].Name.Contains("GF2-AI1") || busTreeChildList[i].Name.Contains("GF2-AI2"))
                {
                    byteCount_PortIn += 16;
                }
                else if (busTreeChildList[i].Name == "GF2-HC01T")
                {
                    byteCount_PortIn += 28;
                }
                else if (busTreeChildList[i].Name == "GF2-HC02T")
                {
                    byteCount_PortIn += 14;
                }
                else if (busTreeChildList[i].Name.Contains("SubM_Status") || busTreeChildList[i].Name.Contains("SubM_Polling_Time") || busTreeChildList[i].Name.Contains("SubM_ErrorInfo") || busTreeChildList[i].Name.Contains("Read"))
                {
                    // Sub-module names are matched by substring, including any name that contains
                    // "Read". The name must parse exactly as a SubModuleCombineName, because
                    // Enum.Parse throws for any other text. The byte count then comes from that
                    // sub-module's rules.
                    SubModuleRules_Model model = SubModuleRules_Info.GetSubModuleRulesInfo((SubModuleCombineName)Enum.Parse(typeof(SubModuleCombineName), busTreeChildList[i].Name), FmMain.CurrentFeature);
                    byteCount_PortIn += model.ByteCount;
                }
                else if (busTreeChildList[i].Name.Contains("SubF_Control_Status"))
                {
                    byteCount_PortIn += 12;
                }
            }

            for (int j = 0; j < busTreeChildList.Count; j++)
            {
                // Output pass. A node whose name contains "SubM_Status" is counted here too, so
                // its rule byte count is added to both totals.
                if (busTreeChildList[j].Name.Contains("GF2-DQ"))
                {
                    byteCount_PortOut += 2;
                }
                else if (busTreeChildList[j].Name.Contains("GF2-AQ0"))
                {
                    byteCount_PortOut += 8;
                }
                else if (busTreeChildList[j].Name.Contains("GF2-AQ1") || busTreeChildList[j].Name.Contains("GF2-AQ2"))
                {
                    byteCount_PortOut += 16;
                }
                else if (busTreeChildList[j].Name == "GF2-HC01T")
                {
                    byteCount_PortOut += 20;
                }
                else if (busTreeChildList[j].Name == "GF2-HC02T")
                {
                    byteCount_PortOut += 10;
                }
                else if (busTreeChildList[j].Name.Contains("SubM_Control_Output") || busTreeChildList[j].Name.Contains("SubM_Status") || busTreeChildList[j].Name.Contains("Write"))
                {
                    SubModuleRules_Model model = SubModuleRules_Info.GetSubModuleRulesInfo((SubModuleCombineName)Enum.Parse(typeof(SubModuleCombineName), busTreeChildList[j].Name), FmMain.CurrentFeature);
                    byteCount_PortOut += model.ByteCount;
                }
                else if (busTreeChildList[j].Name.Contains("SubF_Control_Status"))
                {
                    // "SubF_Control_Status" adds 12 bytes to the input total and 4 bytes to the
                    // output total.
                    byteCount_PortOut += 4;
                }
            }

            return (byteCount_PortIn, byteCount_PortOut);
        }

        /// <summary>
        /// Clears all online state and returns the panel to its offline layout. The transport
        /// closed depends on FmMain.currentOnlineMode, which this method does not change, so
        /// callers reset it afterwards. isShowLog only selects whether the disconnect entry is
        /// logged at info or error level. An exception at any step stops the remaining steps and is
        /// ignored without a log entry.
        /// </summary>
        public void DeviceDisConnect(bool isShowLog = true)
        {
            try
            {
                // The timer is disposed rather than stopped, so it cannot be restarted afterwards.
                timer1.Dispose();

                // Setting the status to Digital_None, and clearing the read flags and
                // IsModuleNull, marks that no device settings are loaded.
                CurSystemStatus = SystemStatus.Digital_None;
                IsReadCouplerSettings = false;
                IsReadSlaveSettings = false;

                IsModuleNull = true;

                lyCoupler.HideToCustomization();
                lyAnalog.HideToCustomization();
                lyDigital.HideToCustomization();
                lySP01T.HideToCustomization();
                lySubModule.HideToCustomization();
                lyRT.HideToCustomization();
                lyHC.HideToCustomization();


                // The first online bus entry in FmMain is emptied along with the local list and
                // its backup, so the tree refresh below shows nothing.
                FmMain.m_CSeriesOnlineBus[0].CSeriesBusChildList.Clear();
                _CSeriesBusChildList.Clear();
                _CSeriesBusChildList_Backup.Clear();

                moduleTreeList.RefreshDataSource();
                moduleTreeList.ExpandAll();

                // EtherCAT releases the SOEM handle. RTU closes both the RTU and serial-port
                // contexts on the shared Modbus context. With mode NONE, no transport call is
                // made.
                if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    SOEM.soem_destroy(EtherCAThandle);
                }
                else if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    m_ModbusCtx.GenDisConnCtxByRTU();
                    m_ModbusCtx.GenDisConnCtxBySerialPort();
                }

                // Re-enables the ribbon, tree, diagram and settings group, and restores the
                // navigation state through IniNavEnable.
                m_RibbonControl.Enabled = true;
                moduleTreeList.Enabled = true;
                dc_ModulePlan.Enabled = true;

                gpModuleSetting.Enabled = true;

                IniNavEnable();

                // Resets the progress bar to 0, hides the status and progress bar items, and
                // restores the settings group's title text.
                m_BarProgress.EditValue = 0;
                m_BarStatus.Visibility = BarItemVisibility.Never;
                m_BarProgress.Visibility = BarItemVisibility.Never;
                gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle;

                if (isShowLog)
                {
                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_8);
                }
                else
                {
                    PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_8);
                }

                DeleteModuleList();
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Recomputes the bus tag info from the current child list before opening the modal tag
        /// dialog. The dialog is handed this control through IniArticlePlus.
        /// </summary>
        public void TagInfomation()
        {
            //总线对象赋值TagInfo
            _CSeriesBus.TagInfo = Tag_Info.TagInfoGet(_CSeriesBusChildList, m_CurrentLanguage);

            FmTagInfo fm = new FmTagInfo();
            fm.IniLanguage(m_CurrentLanguage);
            fm.IniArticlePlus(this);
            fm.ShowDialog();
        }
    }
}
