/*
 * Brings a GX series bus online over Modbus RTU or EtherCAT, builds the module tree from what the
 * hardware reports, and tears the session down again. DeviceConnect calls CheckOnlineMode, which
 * opens the link through TryConnect or the SOEM master. RTU_Mode or EtherCAT_Mode then fills
 * _GXSeriesBusChildList, after which settings are loaded, the diagram and tree are redrawn and
 * byte totals are checked. The chosen mode is kept in FmMain.currentOnlineMode and the EtherCAT
 * master in EtherCAThandle, and DeviceDisConnect reads both to decide what to release. A change of
 * tree focus selects the matching diagram item and refreshes the settings panel for the focused
 * module.
 */
using i_Designer.Entity.TreeModels;
using i_Designer.ENUMS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using DevExpress.XtraDiagram;
using DevExpress.XtraLayout;
using i_Designer.Resources;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.Models.General;
using Fentavex.idesigner.Models.Modules;
using Fentavex.idesigner.FENTAVEXLib;
using i_Designer.ViewModels.ModuleSetting;
using Fentavex.idesigner.Tools;
using Fentavex.idesigner.Models;
using i_Designer.ViewModels.SchemeOperate;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using i_Designer.ENUMS.ModuleSetting;
using i_Designer.ENUMS.Rules;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.NetworkConnectService.ViewModels;
using i_Designer.ViewModels.SearchDevice;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.MessageService.ViewModels;
using System.Drawing.Imaging;
using System.Windows;
using i_Designer.ViewModels.FirmwareUpdateOnline;
using i_Designer.ViewModels.ModuleSettingCollectionManage.GXSeries;
using DevExpress.XtraBars;
using Newtonsoft.Json;
using System.IO.Ports;
using i_Designer.Service.TagInfoService.ModelConvert;
using i_Designer.Service.TagInfoService.ViewModels;
using i_Designer.Service.SubModuleManagerSerivce.Models;
using System.Reflection;
using System.Resources;
using System.Text.Json;
using LogLevel = i_Designer.ENUMS.PrintLog.LogLevel;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    partial class UcGXSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// 检查连接方式
        /// </summary>
        /// <returns></returns>
        private OnlineMode CheckOnlineMode()
        {
            // 检查是否使用自动勾选模式
            if (m_CheckItemCommAuto.Checked)
            {
                // 遍历该类设备字符串再搜索线缆
                List<string> comPortList = IdentifyUSBDevice.Get(USBDevice.Coupler);
                // Ports are tried in the order IdentifyUSBDevice returns them, and the first one
                // that answers with a known product wins; later ports are not opened.
                foreach (var com in comPortList)
                {
                    if (TryConnect(com))
                    {
                        // The working port is saved to user settings, so manual mode, which reads
                        // GXSeriesDeviceComName, reuses it next time.
                        Properties.Settings.Default.GXSeriesDeviceComName = com;
                        Properties.Settings.Default.Save();
                        return OnlineMode.COUPLER_RTU_MODE;
                    }
                }
                // 如果所有尝试都失败，返回 NONE
                return OnlineMode.NONE;
            }
            else
            {
                // Manual mode relies on the stored settings: the mode string picks the transport,
                // and only "ModbusRTU" and "EtherCAT" are handled; any other value falls through
                // to NONE.
                if (Properties.Settings.Default.GXSeriesCommMode == "ModbusRTU")
                {
                    if (!TryConnect(Properties.Settings.Default.GXSeriesDeviceComName))
                    {
                        return OnlineMode.NONE;
                    }
                    else
                    {
                        return OnlineMode.COUPLER_RTU_MODE;
                    }
                }
                else if (Properties.Settings.Default.GXSeriesCommMode == "EtherCAT")
                {
                    string networkAdapter = Properties.Settings.Default.GXSeriesNetworkAdapter;
                    // Keeps the adapter text up to and including the first closing brace, e.g.
                    // "\Device\NPF_{ABC}suffix" becomes "\Device\NPF_{ABC}". With no brace, the
                    // whole string gets a brace appended and passes the test below only if it
                    // already contains the prefix.
                    string[] parts = networkAdapter.Split('}');
                    string result = parts[0] + "}";
                    // Only names carrying the \Device\NPF_{ prefix are handed to soem_create;
                    // other values skip EtherCAT and end in NONE.
                    if (result.Contains(@"\Device\NPF_{"))
                    {
                        // 创建ethercat一拖一
                        EtherCAThandle = SOEM.soem_create(result);
                        // The master counts as online only if the handle was created and configure
                        // reported more than zero. Otherwise a created handle is destroyed and the
                        // method returns NONE.
                        if (EtherCAThandle != IntPtr.Zero && SOEM.soem_configure(EtherCAThandle) > 0)
                        {
                            return OnlineMode.ETHERCAT_MODE;
                        }
                        // After a failed configure the handle is released here, but EtherCAThandle
                        // still holds the released pointer afterwards.
                        if (EtherCAThandle != IntPtr.Zero)
                            SOEM.soem_destroy(EtherCAThandle);
                    }
                }
            }

            // Reached for EtherCAT failures and for mode strings that match neither branch.
            return OnlineMode.NONE;
        }

        /// <summary>
        /// 尝试连接到指定硬件(modbus RTU)
        /// </summary>
        /// <param name="comPort"></param>
        /// <returns></returns>

        private bool TryConnect(string comPort)
        {
            // Success here only means the port opened; the product query that follows decides
            // whether a supported coupler answers on it.
            bool rtu = InitModbus_RTU(comPort);
            if (rtu)
            {
                ProductInfo_Model couplerInfo = m_General.GetProductInfo();
                // A type that ModuleNameConvert turns into an empty string counts as an unknown
                // device, the same as getting no product info at all.
                string moduleName = couplerInfo != null ? ModuleNameConvert(couplerInfo.Type) : string.Empty;

                if (!string.IsNullOrEmpty(moduleName))
                {
                    // RTU_Mode later uses this name for the root coupler node, so this call has to
                    // run before it.
                    FmMain.CurrentOnlineCouplerName = moduleName; // 设置当前连接的硬件名称
                    return true;
                }
            }

            // 断开连接
            m_ModbusCtx.GenDisConnCtxByRTU();
            // The disconnect just above runs both for a failed open and for an unknown product, so
            // a false result always leaves the RTU context closed before the next port is tried.
            return false;
        }


        /// <summary>
        /// 初始化模块RTU通信连接
        /// </summary>
        /// <param name="COMName"></param>
        /// <returns></returns>
        private bool InitModbus_RTU(string COMName)
        {
            bool res;
            // Serial settings are fixed here: 115200, 8 data bits, one stop bit, no parity and the
            // value 300; only the port name varies between attempts.
            res = m_ModbusCtx.GenConnCtxByRTU(COMName, 115200, 8, StopBits.One, Parity.None, 300);
            return res;
        }

        /// <summary>
        /// 此方法确保了正确地处理不同的在线模式，并更新了模块的序列化树、分析仪、数字组件和系统状态
        /// </summary>
        /// 
        public void DeviceConnect()
        {
            // Early exits inside the try close the splash screen and, on failure, reset
            // currentOnlineMode to NONE so other code sees the device as offline; the catch only
            // resets the mode and logs.
            try
            {
                ShowSplashScreen(tempLangModel.Connecting);
                // CheckOnlineMode both picks the mode and opens the link, so for RTU or EtherCAT
                // the connection is already live when the branches below run.
                FmMain.currentOnlineMode = CheckOnlineMode();
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    // Cleared only on the declined licence path, which returns before the firmware
                    // check; on every other successful path the online firmware check runs at the
                    // end.
                    bool tempFirmUpdate = true;

                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_26);
                    //从站点读取配置信息
                    //读耦合器配置
                    if (!RTU_Mode())
                    {
                        // A null slave list from ReadPair lands here; the RTU link is closed
                        // directly because the mode is reset on the next line.
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_25);
                        m_ModbusCtx.GenDisConnCtxByRTU();
                        FmMain.currentOnlineMode = OnlineMode.NONE;
                        CloseSplashScreen();
                        return;
                    }

                    //十字图画出来
                    DiagramPaint();
                    // The tree is refreshed after RTU_Mode has rebuilt _GXSeriesBusChildList, so
                    // it shows the coupler and slave nodes before any settings are read.
                    moduleTreeList.RefreshDataSource();
                    moduleTreeList.ExpandAll();

                    string err = string.Empty;
                    string errByte = string.Empty;
                    //读系统状态
                    CurSystemStatus = m_General.GetSystemStatus();
                    // The status read decides the path: NoLicense asks the user,
                    // CommunicationError disconnects, and any other status goes straight to the
                    // full settings load.
                    if (CurSystemStatus == SystemStatus.NoLicense)
                    {
                        CloseSplashScreen();
                        // The getter and setter lambdas let the helper read and update
                        // _hideFirmareUpdateMsg for the don't-show-again choice.
                        var res = ShowYesNoMsgWithDontShowAgain(nameof(AppMessage.AppMsg_FirmUpdateNotice), () => _hideFirmareUpdateMsg, (v) => _hideFirmareUpdateMsg = v,
                            m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_36);
                        if (res == DialogResult.Yes)
                        {
                            // Accepting tries to switch the device to Normal; if that write fails,
                            // the session is torn down with an error log.
                            if (!m_General.SetSystemStatus(SystemStatus.Normal))
                            {
                                FmMain.currentOnlineMode = OnlineMode.NONE;
                                PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);
                                DeviceDisConnect(false);
                                CloseSplashScreen();
                                return;
                            }
                            CurSystemStatus = SystemStatus.Normal;
                            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_7);
                        }
                        else
                        {
                            // Declining keeps the device in NoLicense and loads only the coupler
                            // settings, then ends the connection sequence here without the full
                            // load or the firmware check below.
                            tempFirmUpdate = false;

                            err = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                            //计算字节数
                            errByte = TotalByteCheck();
                            if (!string.IsNullOrEmpty(errByte))
                            {
                                PrintLog(LogLevel.WARNING, errByte);
                            }

                            // Tag info is rebuilt from the current child list before the settings
                            // view refreshes.
                            _GXSeriesBus.TagInfo = Tag_Info.TagInfoGet(_GXSeriesBusChildList, m_CurrentLanguage);

                            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                            ModuleSettingsRefresh();
                            CloseSplashScreen();

                            EnableAllControl();

                            // CurSystemStatus is not changed on this path, so the trial notice is
                            // offered whenever the user declines, subject only to its own
                            // don't-show-again flag.
                            if (CurSystemStatus == SystemStatus.NoLicense)
                            {
                                ShowOkMsgWithDontShowAgain(nameof(AppMessage.AppMsg_TrialNotice), () => _hideTrialMsg, (v) => _hideTrialMsg = v,
                                    m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_125);
                            }

                            return;
                        }
                    }
                    else if (CurSystemStatus == SystemStatus.CommunicationError)
                    {
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_27);
                        // DeviceDisConnect runs while currentOnlineMode is still COUPLER_RTU_MODE,
                        // which lets it close the RTU context; the mode is cleared only
                        // afterwards.
                        DeviceDisConnect(false);
                        FmMain.currentOnlineMode = OnlineMode.NONE;
                        CloseSplashScreen();
                        return;
                    }

                    // Reached after a Yes on the licence prompt, or with any status other than
                    // NoLicense and CommunicationError.
                    ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                    // A non-empty return is treated as warning text; the connection still
                    // proceeds.
                    err = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                    if (!string.IsNullOrEmpty(err))
                    {
                        PrintLog(LogLevel.WARNING, err);
                    }
                    else
                    {
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                    }
                    //计算字节数
                    errByte = string.Empty;
                    // A non-empty result is logged as a warning and does not stop the connection.
                    errByte = TotalByteCheck();
                    if (!string.IsNullOrEmpty(errByte))
                    {
                        PrintLog(LogLevel.WARNING, errByte);
                    }

                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                    ModuleSettingsRefresh();

                    if (tempFirmUpdate)
                    {
                        // Checks online for newer firmware after the settings have been loaded and
                        // refreshed.
                        FirmwareVerDetect(); //联网检查固件更新并提示
                    }

                    CloseSplashScreen();
                    EnableAllControl();
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    // EtherCAT_Mode reads the slaves through the handle opened in CheckOnlineMode;
                    // on failure, that handle is destroyed here.
                    if (!EtherCAT_Mode())
                    {
                        FmMain.currentOnlineMode = OnlineMode.NONE;
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_23);
                        SOEM.soem_destroy(EtherCAThandle);
                        CloseSplashScreen();
                        return;
                    }

                    ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                    string err = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);
                    // Unlike the RTU path, the diagram and tree are drawn after the settings load
                    // rather than before it.
                    DiagramPaint();
                    moduleTreeList.RefreshDataSource();
                    moduleTreeList.ExpandAll();
                    if (!string.IsNullOrEmpty(err))
                    {
                        PrintLog(LogLevel.WARNING, err);
                    }
                    else
                    {
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                    }
                    ModuleSettingsRefresh();

                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                    CloseSplashScreen();
                    EnableAllControl();
                }
                else
                {
                    // NONE means no port or adapter answered; the splash is closed and an error is
                    // logged, with nothing else changed.
                    CloseSplashScreen();
                    PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_1);
                }
            }
            catch (Exception es)
            {
                // Any exception in the steps above ends the attempt with the mode set to NONE and
                // an error log.
                FmMain.currentOnlineMode = OnlineMode.NONE;
                PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_23);
            }
        }

        /// <summary>
        /// 下载子站模块配置信息
        /// </summary>
        /// <returns></returns>
        private bool RTU_Mode()
        {

            // Both read flags are reset because the tree is about to be rebuilt and no settings
            // have been read for it yet.
            IsReadCouplerSettings = false;//读完耦合器配置信息
            IsReadSlaveSettings = false;//读完站点模块配置信息

            // The live list and its backup are both emptied, so nodes from an earlier session
            // cannot mix with the new scan.
            _GXSeriesBusChildList.Clear();
            _GXSeriesBusChildList_Backup.Clear();

            m_SlaveInfoList = new List<SlaveModuleInfo_Model>();

            //耦合器子树
            string groupID = Guid.NewGuid().ToString("N");
            // The root node's ID is published as the current online GUID, so the coupler is the
            // focused module until the tree focus changes.
            FmMain.CurrentOnlineGUID = groupID;
            // The root node hangs under EditBusGuid with ModbusID and SlotID "0"; every slave node
            // below uses this node's ID as its ParentID.
            _GXSeriesBusChildList.Add(new GXSeriesBusChild
            {
                ID = groupID,
                ParentID = EditBusGuid,
                Name = FmMain.CurrentOnlineCouplerName,
                ModbusID = "0",
                CurrentCouplerModel = new Coupler_Model
                {
                    SlotID = "0",
                    ModuleName = FmMain.CurrentOnlineCouplerName
                }
            });

            //读取站点信息并添加到gXSeriesBusChildList
            m_SlaveInfoList = m_General.ReadPair();
            // A null list from ReadPair is the only failure this method reports, and the root node
            // added above stays in the list.
            if (m_SlaveInfoList == null)
            {
                return false;
            }
            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_17);

            // An empty slave list is accepted and yields a tree holding only the coupler.
            if (m_SlaveInfoList.Count > 0)
            {
                foreach (SlaveModuleInfo_Model m in m_SlaveInfoList)
                {
                    string groupIDslave = Guid.NewGuid().ToString("N");
                    // The node type is chosen from substrings of the converted name, tested in the
                    // order below; a name that is empty or matches none of the patterns produces
                    // no node.
                    string nameBySlave = ModuleNameConvert(m.Type);
                    if (nameBySlave != string.Empty)
                    {
                        // Any name containing "GX-D" is taken here, before the later tests are
                        // reached.
                        if (nameBySlave.Contains("GX-D"))
                        {
                            _GXSeriesBusChildList.Add(new GXSeriesBusChild
                            {
                                ID = groupIDslave,
                                ParentID = groupID,
                                Name = nameBySlave,
                                ModbusID = Convert.ToString(m.SlaveID),
                                CurrentDigitalModel = new Digital_Model
                                {
                                    SlotID = Convert.ToString(m.SlaveID),
                                    ModuleName = nameBySlave
                                }
                            });

                        }
                        else if (nameBySlave.Contains("GX-A"))
                        {
                            _GXSeriesBusChildList.Add(new GXSeriesBusChild
                            {
                                ID = groupIDslave,
                                ParentID = groupID,
                                Name = nameBySlave,
                                ModbusID = Convert.ToString(m.SlaveID),
                                CurrentAnalogModel = new Analog_Model
                                {
                                    SlotID = Convert.ToString(m.SlaveID),
                                    ModuleName = nameBySlave
                                }
                            });
                        }
                        else if (nameBySlave.Contains("GX-RT200") || nameBySlave.Contains("GX-TC200"))
                        {
                            // "GX-RT200" and "GX-TC200" share the RT_Model node type.
                            _GXSeriesBusChildList.Add(new GXSeriesBusChild
                            {
                                ID = groupIDslave,
                                ParentID = groupID,
                                Name = nameBySlave,
                                ModbusID = Convert.ToString(m.SlaveID),
                                CurrentRTModel = new RT_Model
                                {
                                    SlotID = Convert.ToString(m.SlaveID),
                                    ModuleName = nameBySlave
                                }
                            });
                        }
                        else if (nameBySlave.Contains("GX-PL100"))
                        {
                            _GXSeriesBusChildList.Add(new GXSeriesBusChild
                            {
                                ID = groupIDslave,
                                ParentID = groupID,
                                Name = nameBySlave,
                                ModbusID = Convert.ToString(m.SlaveID),
                                CurrentPLModel = new PL_Model
                                {
                                    SlotID = Convert.ToString(m.SlaveID),
                                    ModuleName = nameBySlave
                                }
                            });

                        }
                        else if (nameBySlave.Contains("GX-HC"))
                        {
                            _GXSeriesBusChildList.Add(new GXSeriesBusChild
                            {
                                ID = groupIDslave,
                                ParentID = groupID,
                                Name = nameBySlave,
                                ModbusID = Convert.ToString(m.SlaveID),
                                CurrentHCModel = new HC_Model
                                {
                                    SlotID = Convert.ToString(m.SlaveID),
                                    ModuleName = nameBySlave
                                }
                            });

                        }
                        else if (nameBySlave.Contains("GX-CM111"))
                        {
                            // GX-CM111 is the only slave whose sub-modules are read from the
                            // device, costing one more bus request per such slave.
                            List<SubModule_Model> subModule = m_CM111.GetSubModuleNumType(m.SlaveID);
                            _GXSeriesBusChildList.Add(new GXSeriesBusChild
                            {
                                ID = groupIDslave,
                                ParentID = groupID,
                                Name = nameBySlave,
                                ModbusID = Convert.ToString(m.SlaveID),
                                CurrentModbusRTUModel = new ModbusRTU_Model
                                {
                                    SlotID = Convert.ToString(m.SlaveID),
                                    ModuleName = nameBySlave,
                                    ModbusRTUSubModuleList = subModule
                                }
                            });
                            // A null or empty sub-module list leaves the GX-CM111 node without
                            // children.
                            if (subModule != null && subModule.Count > 0)
                            {
                                for (int ii = 0; ii < subModule.Count; ii++)
                                {
                                    // The rules lookup supplies the display name. Each child's
                                    // ModbusID is its 1-based position, so the third entry gets
                                    // "3", while SlotID repeats the parent slave's ID.
                                    SubModuleRules_Model subRules = SubModuleRules_Info.GetSubModuleRulesInfo(subModule[ii].SubModuleType, subModule[ii].SubModuleFunctionCode, FmMain.CurrentFeature);
                                    _GXSeriesBusChildList.Add(new GXSeriesBusChild
                                    {
                                        ID = Guid.NewGuid().ToString("N"),
                                        ParentID = groupIDslave,
                                        Name = subRules.SubModuleName,
                                        ModbusID = (ii + 1).ToString(),
                                        CurrentSubModuleModel = new SubModule_Model
                                        {
                                            SlotID = Convert.ToString(m.SlaveID),
                                            ModuleName = subRules.SubModuleName,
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
        /// Rebuilds the child list from the slaves the SOEM master found: one Coupler_Model node
        /// per slave, placed directly under EditBusGuid, with no separate root node as in RTU_Mode.
        /// </summary>
        private bool EtherCAT_Mode()
        {
            _GXSeriesBusChildList.Clear();
            _GXSeriesBusChildList_Backup.Clear();
            // m_SlaveInfoList is cleared here and not refilled by this method, since EtherCAT
            // slaves are read straight from the master.
            m_SlaveInfoList.Clear();
            try
            {
                //获取从站总数
                int count1 = SOEM.soem_slave_count(EtherCAThandle);
                // Slaves are numbered from 1 to the count inclusive, and that index becomes both
                // ModbusID and SlotID; a count of zero leaves the list empty and still returns
                // true.
                for (int i = 1; i <= count1; i++)
                {
                    string groupIDslave = Guid.NewGuid().ToString("N");
                    // The text block read from each slave is kept in AsciiInfo and also matched to
                    // find the module name below.
                    string ascii = SOEM.ReadAsciiBlock(EtherCAThandle, i, 0x0080, 0x80);
                    string fname1 = GetEtherCATModuleNameFromASCIIInfo(ascii);
                    _GXSeriesBusChildList.Add(new GXSeriesBusChild
                    {
                        ID = groupIDslave,
                        ParentID = EditBusGuid,
                        Name = fname1,
                        ModbusID = i.ToString(),
                        CurrentCouplerModel = new Coupler_Model
                        {
                            SlotID = i.ToString(),
                            ModuleName = fname1,
                            AsciiInfo = ascii
                        }
                    });
                }
                return true;
            }
            catch (Exception es)
            {
                // Any exception from the SOEM calls turns into false, and nodes added before the
                // failure stay in the list.
                return false;
            }
        }

        /// <summary>
        /// Returns the first known model name found as a substring of the slave text. Order matters
        /// where one name contains another: "GX-CL120-S" is tested before "GX-CL120", and each "AD"
        /// name before its shorter form, so text containing "GFNC-1A3AD" returns that name and not
        /// "GFNC-1A3A".
        /// </summary>
        public string GetEtherCATModuleNameFromASCIIInfo(string asciiInfo)
        {
            if (asciiInfo.Contains("GF2-C002T"))
            {
                return "GF2-C002T";
            }
            else if (asciiInfo.Contains("GX-CL120-S"))
            {
                return "GX-CL120-S";
            }
            else if (asciiInfo.Contains("GX-CL120"))
            {
                return "GX-CL120";
            }
            else if (asciiInfo.Contains("GFNC-1A3AD"))
            {
                return "GFNC-1A3AD";
            }
            else if (asciiInfo.Contains("GFNC-2A4AD"))
            {
                return "GFNC-2A4AD";
            }
            else if (asciiInfo.Contains("GFNC-1A1AD"))
            {
                return "GFNC-1A1AD";
            }
            else if (asciiInfo.Contains("GFNC-2A2AD"))
            {
                return "GFNC-2A2AD";
            }
            else if (asciiInfo.Contains("GFNC-3A3AD"))
            {
                return "GFNC-3A3AD";
            }
            else if (asciiInfo.Contains("GFNC-4A4AD"))
            {
                return "GFNC-4A4AD";
            }
            else if (asciiInfo.Contains("GFNC-1A3A"))
            {
                return "GFNC-1A3A";
            }
            else if (asciiInfo.Contains("GFNC-2A4A"))
            {
                return "GFNC-2A4A";
            }
            else if (asciiInfo.Contains("GFNC-1A1A"))
            {
                return "GFNC-1A1A";
            }
            else if (asciiInfo.Contains("GFNC-2A2A"))
            {
                return "GFNC-2A2A";
            }
            else if (asciiInfo.Contains("GFNC-3A3A"))
            {
                return "GFNC-3A3A";
            }
            else if (asciiInfo.Contains("GFNC-4A4A"))
            {
                return "GFNC-4A4A";
            }
            // A null argument throws at the first Contains call rather than reaching this
            // fallback.
            return "Unknown EtherCAT Module";
        }

        /// <summary>
        /// 计算总字节数，上限为200+200
        /// </summary>
        /// <param name="busTreeChildList"></param>
        /// <returns></returns>
        public (int InByte, int OutByte) CalByteTotal(List<GXSeriesBusChild> busTreeChildList)
        {
            // Sums per-module byte sizes in two passes over the list, one for inputs and one for
            // outputs; within each pass a node adds at most once, through its first matching name
            // test. For example, nodes named GX-DI4, GX-AI2 and GX-HC100 give inputs of 2 + 8 + 36
            // = 46 and outputs of 20 from the HC100 alone.
            int CalTotalInByte = 0;
            int CalTotalOutByte = 0;
            for (int i = 0; i < busTreeChildList.Count; i++)
            {
                if (busTreeChildList[i].Name.Contains("GX-DI4"))
                {
                    CalTotalInByte += 2;
                }
                else if (busTreeChildList[i].Name.Contains("GX-DI5"))
                {
                    CalTotalInByte += 4;
                }
                else if (busTreeChildList[i].Name.Contains("GX-AI2"))
                {
                    CalTotalInByte += 8;
                }
                else if (busTreeChildList[i].Name.Contains("GX-RT200") || busTreeChildList[i].Name.Contains("GX-TC200"))
                {
                    // GX-RT200 and GX-TC200 both count 4 * 2 = 8 input bytes.
                    CalTotalInByte += 4 * 2;
                }
                else if (busTreeChildList[i].Name.Contains("GX-AI3"))
                {
                    CalTotalInByte += 16;
                }
                else if (busTreeChildList[i].Name.Contains("GX-HC100"))
                {
                    CalTotalInByte += 36;
                }
                else if (busTreeChildList[i].Name.Contains("GX-HC110"))
                {
                    CalTotalInByte += 14;
                }
                else if (busTreeChildList[i].Name.Contains("GX-PL100"))
                {
                    CalTotalInByte += 24;
                }
                else if (busTreeChildList[i].Name.Contains("SubMS_Status") || busTreeChildList[i].Name.Contains("SubM_Polling_Time") || busTreeChildList[i].Name.Contains("SubMS_ErrorInfo") || busTreeChildList[i].Name.Contains("Read"))
                {
                    // Names are parsed as SubModuleCombineName members, so the whole name has to
                    // be a member name or Enum.Parse throws; any name containing "Read" also takes
                    // this branch. The byte count comes from the rules table for the current
                    // feature.
                    SubModuleRules_Model subRules = SubModuleRules_Info.GetSubModuleRulesInfo((SubModuleCombineName)Enum.Parse(typeof(SubModuleCombineName), busTreeChildList[i].Name), FmMain.CurrentFeature);
                    CalTotalInByte += subRules.ByteCount;
                }

                else if (busTreeChildList[i].Name.Contains("SubF_Control_Status"))
                {
                    // SubF_Control_Status adds 12 input bytes here and 4 output bytes in the
                    // second pass.
                    CalTotalInByte += 12;
                }
            }

            // Output pass: GX-HC100, GX-HC110 and GX-PL100 are matched again with their output
            // sizes, so these modules count toward both totals.
            for (int i = 0; i < busTreeChildList.Count; i++)
            {
                if (busTreeChildList[i].Name.Contains("GX-DQ4"))
                {
                    CalTotalOutByte += 2;
                }
                else if (busTreeChildList[i].Name.Contains("GX-DQ5"))
                {
                    CalTotalOutByte += 4;
                }
                else if (busTreeChildList[i].Name.Contains("GX-AQ2"))
                {
                    CalTotalOutByte += 8;
                }
                else if (busTreeChildList[i].Name.Contains("GX-AQ3"))
                {
                    CalTotalOutByte += 16;
                }
                else if (busTreeChildList[i].Name.Contains("GX-HC100"))
                {
                    CalTotalOutByte += 20;
                }
                else if (busTreeChildList[i].Name.Contains("GX-HC110"))
                {
                    CalTotalOutByte += 10;
                }
                else if (busTreeChildList[i].Name.Contains("GX-PL100"))
                {
                    CalTotalOutByte += 28;
                }
                else if (busTreeChildList[i].Name.Contains("SubM_Control_Output") || busTreeChildList[i].Name.Contains("Write"))
                {
                    // Same parse rule as in the input pass, here applied to names containing
                    // SubM_Control_Output or Write.
                    SubModuleRules_Model subRules = SubModuleRules_Info.GetSubModuleRulesInfo((SubModuleCombineName)Enum.Parse(typeof(SubModuleCombineName), busTreeChildList[i].Name), FmMain.CurrentFeature);
                    CalTotalOutByte += subRules.ByteCount;
                }
                else if (busTreeChildList[i].Name.Contains("SubF_Control_Status"))
                {
                    CalTotalOutByte += 4;
                }

            }
            // Nodes whose names match no test add nothing to either total.
            return (CalTotalInByte, CalTotalOutByte);
        }

        /// <summary>
        /// 设备断开连接
        /// </summary>
        public void DeviceDisConnect(bool isShowLog = true)
        {
            // Releases the link for whatever mode is still recorded in currentOnlineMode, so the
            // mode has to hold the live value when this is called for the transport to be closed.
            try
            {
                // Disposing the timer first stops it from firing while the tree and link are torn
                // down.
                timer1.Dispose();
                // Status is forced to CommunicationError to mark the session as ended; the next
                // connect reads a fresh status from the device.
                CurSystemStatus = SystemStatus.CommunicationError;

                IsReadCouplerSettings = false;
                IsReadSlaveSettings = false;
                IsModuleNull = true;

                // Every settings layout group is hidden, so no module panel stays visible after
                // the tree is emptied.
                lyCoupler.HideToCustomization();
                lyAnalog.HideToCustomization();
                lyDigital.HideToCustomization();
                lyCM111.HideToCustomization();
                lySubModule.HideToCustomization();
                lyRT.HideToCustomization();
                lyHC.HideToCustomization();
                lyPL.HideToCustomization();

                // The shared online bus entry in FmMain is cleared along with the local list and
                // its backup; index 0 has to exist for this line to succeed.
                FmMain.m_GXSeriesOnlineBus[0].GXSeriesBusChildList.Clear();
                _GXSeriesBusChildList.Clear();
                _GXSeriesBusChildList_Backup.Clear();
                moduleTreeList.RefreshDataSource();
                moduleTreeList.ExpandAll();
                // Depending on the recorded mode, the EtherCAT master is destroyed or the RTU and
                // serial contexts are closed; with NONE, no transport call is made.
                if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    SOEM.soem_destroy(EtherCAThandle);
                }
                else if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    m_ModbusCtx.GenDisConnCtxByRTU();
                    m_ModbusCtx.GenDisConnCtxBySerialPort();
                }

                // Ribbon, tree, diagram and settings panel are re-enabled, and the progress and
                // status bar items are hidden and reset.
                m_RibbonControl.Enabled = true;
                moduleTreeList.Enabled = true;
                dc_ModulePlan.Enabled = true;
                gpModuleSetting.Enabled = true;
                IniNavEnable();
                m_BarProgress.EditValue = 0;
                m_BarStatus.Visibility = BarItemVisibility.Never;
                m_BarProgress.Visibility = BarItemVisibility.Never;

                gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle;

                // isShowLog only switches the level of the same message: INFO by default, and
                // ERROR when DeviceConnect's failure paths pass false.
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
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Rebuilds _GXSeriesBus.TagInfo from the current child list, then shows the tag dialog
        /// modally with this control passed to it; the call returns only after the dialog closes.
        /// </summary>
        public void TagInfomation()
        {
            _GXSeriesBus.TagInfo = Tag_Info.TagInfoGet(_GXSeriesBusChildList, m_CurrentLanguage);
            FmTagInfo m_FmTagInfo = new FmTagInfo();
            m_FmTagInfo.IniLanguage(m_CurrentLanguage);
            m_FmTagInfo.IniArticlePlus(this);
            m_FmTagInfo.ShowDialog();
        }


        private void moduleTreeList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // The timer is stopped on every focus change, even when the handler then returns
            // early.
            timer1.Stop();
            // Focus changes during background work are ignored, leaving the current module
            // selection unchanged.
            if (IsBackgroundWorking) return;
            GXSeriesBusChild gXSeriesBusChild = (GXSeriesBusChild)moduleTreeList.GetDataRecordByNode(e.Node);
            if (gXSeriesBusChild == null)
            {
                return;
            }
            CurFocusChild = gXSeriesBusChild;
            FmMain.CurrentOnlineModuleName = gXSeriesBusChild.Name;
            // Convert.ToByte throws for non-numeric ModbusID text or values outside 0 to 255; the
            // IDs built in this file are "0", slave IDs, sub-module positions or EtherCAT slave
            // indexes.
            FmMain.CurrentModbusID = Convert.ToByte(gXSeriesBusChild.ModbusID);
            FmMain.CurrentOnlineGUID = gXSeriesBusChild.ID;

            string IDtoUse = gXSeriesBusChild.ID;
            // For nodes whose name contains "Sub", the diagram lookup uses the parent node's ID
            // and the parent is expanded, while CurrentOnlineGUID keeps the sub-node's own ID.
            if (gXSeriesBusChild.Name.Contains("Sub") && e.Node.ParentNode != null)
            {
                GXSeriesBusChild gXSeriesBusChild2 = (GXSeriesBusChild)moduleTreeList.GetDataRecordByNode(e.Node.ParentNode);
                if (gXSeriesBusChild2 != null)
                {
                    IDtoUse = gXSeriesBusChild2.ID;
                    e.Node.ParentNode.Expanded = true;
                }
            }

            // Only the first diagram item is read, and it must be a DiagramList; with no items,
            // the handler returns before the settings refresh and leaves IsModuleNull as it was.
            DiagramList diagramList = (DiagramList)dc_ModulePlan.Items[0];
            if (diagramList.Items.Count == 0)
            {
                return;
            }

            // 查找对应的图形项
            DiagramItem targetItem = null;
            foreach (DiagramItem item in diagramList.Items)
            {
                var modulePicInfo = (i_Designer.Service.ModuleSettingService.Models.General.ModulePictureInfo_Model)item.Tag;
                // Items are matched by the ID stored in their Tag; a null Tag simply fails the
                // comparison.
                if (modulePicInfo?.ID == IDtoUse)
                {
                    targetItem = item;
                    break;
                }
            }

            // 如果找到对应图形项，高亮显示
            if (targetItem != null)
            {
                try
                {
                    // The flag is true only while SelectItem runs and is reset in finally even if
                    // selection throws, so handlers that check it see the selection as coming from
                    // the tree.
                    _isUpdatingFromTreeList = true;
                    dc_ModulePlan.SelectItem(targetItem, DevExpress.Diagram.Core.ModifySelectionMode.ReplaceSelection);
                }
                finally
                {
                    _isUpdatingFromTreeList = false;
                }
            }


            // Reached even when no diagram item matched; the settings panel still refreshes for
            // the focused node.
            IsModuleNull = false;
            ModuleSettingsRefresh();
        }

    }
}
