/*
 * Connects the engineering view to live hardware and turns what it finds into the flat
 * parent/child list `_GXSeriesBusChildList`, which feeds the module tree, the diagram, the byte
 * totals and the tag dialog. `DeviceConnect` drives the sequence. `CheckOnlineMode` opens either a
 * Modbus RTU context or a SOEM EtherCAT handle, and on the RTU path it sets
 * `FmMain.CurrentOnlineCouplerName`. Then `RTU_Mode` or `EtherCAT_Mode` rebuilds the list, after
 * which settings are loaded and checked. `DeviceDisConnect` undoes this by clearing the lists and
 * closing whichever transport `FmMain.currentOnlineMode` names. The focused-node handler keeps the
 * diagram selection and the `FmMain` "current module" fields in step with the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Diagram.Core;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using i_Designer.ENUMS;
using i_Designer.ENUMS.Rules;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.SubModuleManagerSerivce.Models;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.TagInfoService.ViewModels;
using i_Designer.ViewModels.SearchDevice;
using Newtonsoft.Json;
using LogLevel = i_Designer.ENUMS.PrintLog.LogLevel;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Picks and opens a transport and returns which one worked. In auto mode it tries each
        /// coupler serial port reported by `IdentifyUSBDevice` in order; the first one that answers
        /// with a recognizable product name wins and is saved to settings. Otherwise it uses the
        /// saved comm mode. On success a Modbus context or `EtherCAThandle` is left open, and the
        /// caller is responsible for closing it.
        /// </summary>
        private OnlineMode CheckOnlineMode()
        {
            Settings settings = Properties.Settings.Default;
            if (m_CheckItemCommAuto.Checked)
            {
                // An empty port list skips the loop and yields `OnlineMode.NONE`.
                List<string> comPortNames = IdentifyUSBDevice.Get(USBDevice.Coupler);
                foreach (string comPortName in comPortNames)
                {
                    if (TryConnect(comPortName))
                    {
                        // Persisting the winning port lets a later manual ModbusRTU connection
                        // reuse it without scanning again.
                        settings.GXSeriesDeviceComName = comPortName;
                        settings.Save();
                        return OnlineMode.COUPLER_RTU_MODE;
                    }
                }
                return OnlineMode.NONE;
            }
            else
            {
                // The mode string is compared exactly; any value other than "ModbusRTU" or
                // "EtherCAT" falls through to `NONE`.
                if (settings.GXSeriesCommMode == "ModbusRTU")
                {
                    if (!TryConnect(settings.GXSeriesDeviceComName))
                        return OnlineMode.NONE;
                    return OnlineMode.COUPLER_RTU_MODE;
                }
                else if (settings.GXSeriesCommMode == "EtherCAT")
                {
                    // Cuts the adapter setting after its first closing brace and restores the
                    // brace. For example, "\Device\NPF_{ABC}xyz" becomes "\Device\NPF_{ABC}". The
                    // `Contains` check then rejects any value without the NPF prefix.
                    string pcapName = settings.GXSeriesNetworkAdapter.Split('}')[0] + '}';
                    if (pcapName.Contains("\\Device\\NPF_{"))
                    {
                        // The handle is kept in a field because `EtherCAT_Mode`, `DeviceConnect`'s
                        // failure path and `DeviceDisConnect` all use or destroy it later.
                        EtherCAThandle = SOEM.soem_create(pcapName);
                        if (EtherCAThandle != IntPtr.Zero)
                        {
                            // Only a positive result from `soem_configure` counts as success; zero
                            // or a negative value leaves the mode as `NONE`.
                            if (SOEM.soem_configure(EtherCAThandle) > 0)
                                return OnlineMode.ETHERCAT_MODE;
                            SOEM.soem_destroy(EtherCAThandle);
                        }
                    }
                }
                return OnlineMode.NONE;
            }
        }

        /// <summary>
        /// Treats a port as a coupler only if the RTU context opens and the product info at address
        /// 0 converts to a non-empty module name. That name is stored in
        /// `FmMain.CurrentOnlineCouplerName`, which `RTU_Mode` later uses for the root node.
        /// </summary>
        private bool TryConnect(string comPort)
        {
            if (InitModbus_RTU(comPort))
            {
                Fentavex.idesigner.Models.ProductInfo_Model productInfo_Model = m_General.GetProductInfo(0);
                // A null product info is handled the same way as an unrecognized type: the name is
                // empty and the port is rejected.
                string name = productInfo_Model != null ? ModuleNameConvert(productInfo_Model.Type) : string.Empty;
                if (!string.IsNullOrEmpty(name))
                {
                    FmMain.CurrentOnlineCouplerName = name;
                    return true;
                }
            }
            // Reached both when the port fails to open and when it opens but gives no name, so
            // each auto-scan candidate starts from a closed context.
            m_ModbusCtx.GenDisConnCtxByRTU();
            return false;
        }

        private bool InitModbus_RTU(string COMName)
        {
            // Fixed serial framing: 115200 baud, 8 data bits, one stop bit and no parity. Both
            // auto and manual RTU connections go through here.
            return m_ModbusCtx.GenConnCtxByRTU(COMName, 115200, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Parity.None, 300);
        }

        /// <summary>
        /// Runs the whole connect sequence behind a splash screen and stores the chosen mode in
        /// `FmMain.currentOnlineMode` for the rest of the application. In RTU mode it builds the
        /// tree and draws it, reads the system status, then either handles the Trail prompt or
        /// loads all settings. In EtherCAT mode it enumerates slaves and loads their settings.
        /// Every return path closes the splash screen.
        /// </summary>
        public void DeviceConnect()
        {
            try
            {
                ShowSplashScreen(tempLangModel.Connecting);
                FmMain.currentOnlineMode = CheckOnlineMode();
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    bool isShowYesNoMsg = true;
                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_26);
                    // `RTU_Mode` fails only when `ReadPair` returns null. The context opened by
                    // `CheckOnlineMode` is closed here because no disconnect routine runs on this
                    // path.
                    if (!RTU_Mode())
                    {
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_25);
                        m_ModbusCtx.GenDisConnCtxByRTU();
                        FmMain.currentOnlineMode = OnlineMode.NONE;
                        CloseSplashScreen();
                        return;
                    }
                    else
                    {
                        // The tree and diagram are drawn right after the list is built, before the
                        // status read, so the modules are already shown when the later steps abort
                        // or prompt.
                        DiagramPaint();
                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();
                        string errorInformation1 = string.Empty;
                        string errorInformation2 = string.Empty;
                        CurSystemStatus = m_General.GetSystemStatus(3);
                        // A Trail status asks the user, with a "don't show again" flag kept in
                        // `_hideFirmareUpdateMsg` through the getter and setter lambdas. Yes tries
                        // to switch the device to Normal and then falls through to the full load
                        // below. No loads only the coupler settings and returns early.
                        if (CurSystemStatus == SystemStatus.Trail)
                        {
                            CloseSplashScreen();
                            var dr = ShowYesNoMsgWithDontShowAgain("AppMsg_FirmUpdateNotice", () => _hideFirmareUpdateMsg, v => _hideFirmareUpdateMsg = v, m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_36);
                            if (dr == DialogResult.Yes)
                            {
                                bool flag = m_General.SetSystemStatus(SystemStatus.Normal);
                                // If the status switch fails, the device is dropped. Passing false
                                // makes `DeviceDisConnect` log its message at error level.
                                if (!flag)
                                {
                                    PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);
                                    DeviceDisConnect(false);
                                    FmMain.currentOnlineMode = OnlineMode.NONE;
                                    CloseSplashScreen();
                                    return;
                                }
                                else
                                {
                                    CurSystemStatus = SystemStatus.Normal;
                                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_7);
                                }
                            }
                            else
                            {
                                // The No answer loads a reduced setting set. It also finishes the
                                // whole refresh and enable sequence itself, because it returns
                                // before the shared code below.
                                isShowYesNoMsg = false;
                                errorInformation1 = RTU_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                                errorInformation2 = TotalByteCheck();
                                if (!string.IsNullOrEmpty(errorInformation2))
                                {
                                    PrintLog(LogLevel.WARNING, errorInformation2);
                                }
                                // Tag info is rebuilt here because this early-return path never
                                // reaches the later steps.
                                _GXSeriesBus.TagInfo = Tag_Info.TagInfoGet(_GXSeriesBusChildList, m_CurrentLanguage);
                                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                                ModuleSettingsRefresh();
                                CloseSplashScreen();
                                EnableAllControl();
                                if (CurSystemStatus == SystemStatus.Trail)
                                {
                                    // Shows the trial notice, which the user can suppress through
                                    // `_hideTrialMsg`.
                                    ShowOkMsgWithDontShowAgain("AppMsg_TrialNotice", () => _hideTrialMsg, v => _hideTrialMsg = v, m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_125);
                                }
                                return;
                            }
                        }
                        else if (CurSystemStatus == SystemStatus.NoConnect)
                        {
                            // A NoConnect status after a successful pair read is treated as a lost
                            // device, and the control is reset to offline.
                            PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_27);
                            DeviceDisConnect(false);
                            FmMain.currentOnlineMode = OnlineMode.NONE;
                            CloseSplashScreen();
                            return;
                        }
                        // Reached when the status is neither Trail nor NoConnect, or after a Trail
                        // device was switched to Normal.
                        ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                        errorInformation1 = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                        if (!string.IsNullOrEmpty(errorInformation1))
                        {
                            PrintLog(LogLevel.WARNING, errorInformation1);
                        }
                        else
                        {
                            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                        }
                        errorInformation2 = string.Empty;
                        // Byte-total problems are logged as warnings only; the connection still
                        // completes.
                        errorInformation2 = TotalByteCheck();
                        if (!string.IsNullOrEmpty(errorInformation2))
                        {
                            PrintLog(LogLevel.WARNING, errorInformation2);
                        }
                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                        ModuleSettingsRefresh();
                        if (isShowYesNoMsg)
                        {
                            // Firmware version detection runs only on this full-load path.
                            FirmwareVerDetect();
                        }
                        CloseSplashScreen();
                        EnableAllControl();
                        return;
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    if (!EtherCAT_Mode())
                    {
                        FmMain.currentOnlineMode = OnlineMode.NONE;
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_23);
                        // The SOEM handle is destroyed here directly because `DeviceDisConnect` is
                        // not called on this path.
                        SOEM.soem_destroy(EtherCAThandle);
                        CloseSplashScreen();
                        return;
                    }
                    ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                    // Unlike the RTU path, EtherCAT loads settings before drawing the diagram and
                    // tree.
                    string errorInformation = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);
                    DiagramPaint();
                    moduleTreeList.RefreshDataSource();
                    moduleTreeList.ExpandAll();
                    if (!string.IsNullOrEmpty(errorInformation))
                    {
                        PrintLog(LogLevel.WARNING, errorInformation);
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
                // Reached when `CheckOnlineMode` returned `NONE`, so no branch above ran.
                CloseSplashScreen();
                PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_1);
            }
            catch (Exception ex)
            {
                // Any exception marks the control offline so other code stops treating the device
                // as connected.
                PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_23);
                DeviceDisConnect(false);
                FmMain.currentOnlineMode = OnlineMode.NONE;
                CloseSplashScreen();
            }
        }

        /// <summary>
        /// Rebuilds the RTU tree from scratch. It resets the read flags and lists, then adds a root
        /// coupler node under `EditBusGuid` with a fresh GUID, which is also published as
        /// `FmMain.CurrentOnlineGUID`. It then adds one child per recognized module read by
        /// `ReadPair(0)`. Only a null result is a failure; an empty list leaves a tree containing
        /// just the coupler.
        /// </summary>
        private bool RTU_Mode()
        {
            IsReadCouplerSettings = false;
            IsReadSlaveSettings = false;
            _GXSeriesBusChildList.Clear();
            _GXSeriesBusChildList_Backup.Clear();
            m_SlaveInfoList = new List<Fentavex.idesigner.Models.SlaveModuleInfo_Model>();
            string GUID = Guid.NewGuid().ToString("N");
            FmMain.CurrentOnlineGUID = GUID;
            // The root uses ModbusID and SlotID "0", the same address used by `GetProductInfo(0)`
            // and `ReadPair(0)`.
            _GXSeriesBusChildList.Add(new GXSeriesBusChild
            {
                ID = GUID,
                ParentID = EditBusGuid,
                Name = FmMain.CurrentOnlineCouplerName,
                ModbusID = "0",
                CurrentCouplerModel = new Fentavex.idesigner.Models.Modules.Coupler_Model
                {
                    SlotID = "0",
                    ModuleName = FmMain.CurrentOnlineCouplerName,
                }
            });
            m_SlaveInfoList = m_General.ReadPair(0);
            if (m_SlaveInfoList == null)
            {
                return false;
            }

            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_17);

            if (m_SlaveInfoList.Count > 0)
            {
                foreach (var slaveInfo in m_SlaveInfoList)
                {
                    string GUID_Child = Guid.NewGuid().ToString("N");
                    string module = ModuleNameConvert(slaveInfo.Type);
                    // Types that `ModuleNameConvert` maps to an empty string are left out of the
                    // tree.
                    if (module == string.Empty) continue;

                    // The branches test substrings in order, and the first match decides the model
                    // type. A name matching none of the branches is not added at all.
                    if (module.Contains("GX-D"))
                    {
                        _GXSeriesBusChildList.Add(new GXSeriesBusChild
                        {
                            ID = GUID_Child,
                            ParentID = GUID,
                            Name = module,
                            ModbusID = Convert.ToString(slaveInfo.SlaveID),
                            CurrentDigitalModel = new Fentavex.idesigner.Models.Modules.Digital_Model
                            {
                                SlotID = Convert.ToString(slaveInfo.SlaveID),
                                ModuleName = module,
                            }
                        });
                    }
                    else if (module.Contains("GX-A"))
                    {
                        _GXSeriesBusChildList.Add(new GXSeriesBusChild
                        {
                            ID = GUID_Child,
                            ParentID = GUID,
                            Name = module,
                            ModbusID = System.Convert.ToString(slaveInfo.SlaveID),
                            CurrentAnalogModel = new Fentavex.idesigner.Models.Modules.Analog_Model
                            {
                                SlotID = Convert.ToString(slaveInfo.SlaveID),
                                ModuleName = module,
                            }
                        });
                    }
                    else if (module.Contains("GX-RT200") || module.Contains("GX-TC200"))
                    {
                        _GXSeriesBusChildList.Add(new GXSeriesBusChild
                        {
                            ID = GUID_Child,
                            ParentID = GUID,
                            Name = module,
                            ModbusID = Convert.ToString(slaveInfo.SlaveID),
                            CurrentRTModel = new Fentavex.idesigner.Models.Modules.RT_Model
                            {
                                SlotID = Convert.ToString(slaveInfo.SlaveID),
                                ModuleName = module,
                            }
                        });
                    }
                    else if (module.Contains("GX-PL100"))
                    {
                        _GXSeriesBusChildList.Add(new GXSeriesBusChild
                        {
                            ID = GUID_Child,
                            ParentID = GUID,
                            Name = module,
                            ModbusID = Convert.ToString(slaveInfo.SlaveID),
                            CurrentPLModel = new Fentavex.idesigner.Models.Modules.PL_Model
                            {
                                SlotID = Convert.ToString(slaveInfo.SlaveID),
                                ModuleName = module,
                            }
                        });
                    }
                    else if (module.Contains("GX-HC"))
                    {
                        _GXSeriesBusChildList.Add(new GXSeriesBusChild
                        {
                            ID = GUID_Child,
                            ParentID = GUID,
                            Name = module,
                            ModbusID = Convert.ToString(slaveInfo.SlaveID),
                            CurrentHCModel = new Fentavex.idesigner.Models.Modules.HC_Model
                            {
                                SlotID = Convert.ToString(slaveInfo.SlaveID),
                                ModuleName = module,
                            }
                        });
                    }
                    else if (module.Contains("GX-CM111"))
                    {
                        // A GX-CM111 also gets its sub-module list from the device. Each entry
                        // becomes a grandchild whose ModbusID is its 1-based slot and whose SlotID
                        // is the parent's slave ID. For example, two sub-modules under slave 3 get
                        // ModbusIDs "1" and "2", both with SlotID "3".
                        var subModuleModelList = m_CM111.GetSubModuleNumType(slaveInfo.SlaveID);
                        _GXSeriesBusChildList.Add(new GXSeriesBusChild
                        {
                            ID = GUID_Child,
                            ParentID = GUID,
                            Name = module,
                            ModbusID = Convert.ToString(slaveInfo.SlaveID),
                            CurrentModbusRTUModel = new Fentavex.idesigner.Models.Modules.ModbusRTU_Model
                            {
                                SlotID = Convert.ToString(slaveInfo.SlaveID),
                                ModuleName = module,
                                ModbusRTUSubModuleList = subModuleModelList,
                            }
                        });
                        if (subModuleModelList != null && subModuleModelList.Count > 0)
                        {
                            for (int slot = 0; slot < subModuleModelList.Count; slot++)
                            {
                                // The node name comes from the rules table, keyed by type,
                                // function code and `CurrentFeature`. `CalByteTotal` later parses
                                // this same name back into `SubModuleCombineName`.
                                var rules = SubModuleRules_Info.GetSubModuleRulesInfo(subModuleModelList[slot].SubModuleType, subModuleModelList[slot].SubModuleFunctionCode, FmMain.CurrentFeature);
                                _GXSeriesBusChildList.Add(new GXSeriesBusChild
                                {
                                    ID = Guid.NewGuid().ToString("N"),
                                    ParentID = GUID_Child,
                                    Name = rules.SubModuleName,
                                    ModbusID = (slot + 1).ToString(),
                                    CurrentSubModuleModel = new Fentavex.idesigner.Models.Modules.SubModule_Model
                                    {
                                        SlotID = Convert.ToString(slaveInfo.SlaveID),
                                        ModuleName = rules.SubModuleName,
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
        /// Builds the EtherCAT list by reading an ASCII block from each slave, numbered from 1 to
        /// the count SOEM reports. Every slave becomes a flat node directly under `EditBusGuid`,
        /// with a `Coupler_Model` that keeps the raw ASCII text. Any exception during enumeration
        /// returns false, and the caller then destroys the handle.
        /// </summary>
        private bool EtherCAT_Mode()
        {
            _GXSeriesBusChildList.Clear();
            _GXSeriesBusChildList_Backup.Clear();
            m_SlaveInfoList = new List<Fentavex.idesigner.Models.SlaveModuleInfo_Model>();
            try
            {
                int count = SOEM.soem_slave_count(EtherCAThandle);
                // A count of zero leaves the list empty but still returns true.
                for (int i = 1; i <= count; i++)
                {
                    string GUID_Child = Guid.NewGuid().ToString("N");
                    string asciiInfo = SOEM.ReadAsciiBlock(EtherCAThandle, i, 0x0080, 0x0080);
                    string module = GetEtherCATModuleNameFromASCIIInfo(asciiInfo);
                    _GXSeriesBusChildList.Add(new GXSeriesBusChild
                    {
                        ID = GUID_Child,
                        ParentID = EditBusGuid,
                        Name = module,
                        ModbusID = i.ToString(),
                        CurrentCouplerModel = new Fentavex.idesigner.Models.Modules.Coupler_Model
                        {
                            SlotID = i.ToString(),
                            ModuleName = module,
                            AsciiInfo = asciiInfo,
                        }
                    }); 
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps the slave's ASCII text to a module name by substring search. Longer names are
        /// tested before the shorter names they contain, so text holding "GFNC-1A3AD" returns
        /// "GFNC-1A3AD" rather than "GFNC-1A3A", and "GX-CL120-S" wins over "GX-CL120". A null
        /// argument throws `NullReferenceException`.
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
            else
            {
                // Unmatched text still yields a node, labeled with this fixed name.
                return "Unknown EtherCAT Module";
            }
        }

        /// <summary>
        /// Sums per-module byte counts over the flat list in two passes and returns (return bytes,
        /// change bytes). In each pass a node adds at most once, through the first branch whose
        /// substring it contains; couplers and unmatched names add nothing. For example, nodes
        /// named GX-DI4…, GX-DQ5… and GX-HC100… give (2+36, 4+20) = (38, 24).
        /// </summary>
        public (int, int) CalByteTotal(List<GXSeriesBusChild> busTreeChildList)
        {
            int returnByteCount = 0;
            int changeByteCount = 0;
            for (int index = 0; index < busTreeChildList.Count; index++)
            {
                if (busTreeChildList[index].Name.Contains("GX-DI4"))
                {
                    returnByteCount += 2;
                }
                else if (busTreeChildList[index].Name.Contains("GX-DI5"))
                {
                    returnByteCount += 4;
                }
                else if (busTreeChildList[index].Name.Contains("GX-AI2") || busTreeChildList[index].Name.Contains("GX-RT200") || busTreeChildList[index].Name.Contains("GX-TC200"))
                {
                    returnByteCount += 8;
                }
                else if (busTreeChildList[index].Name.Contains("GX-AI3"))
                {
                    returnByteCount += 16;
                }
                else if (busTreeChildList[index].Name.Contains("GX-HC100"))
                {
                    returnByteCount += 36;
                }
                else if (busTreeChildList[index].Name.Contains("GX-HC110"))
                {
                    returnByteCount += 14;
                }
                else if (busTreeChildList[index].Name.Contains("GX-PL100"))
                {
                    returnByteCount += 24;
                }
                else if (busTreeChildList[index].Name.Contains("SubMS_Status")
                    || busTreeChildList[index].Name.Contains("SubM_Polling_Time")
                    || busTreeChildList[index].Name.Contains("SubMS_ErrorInfo")
                    || busTreeChildList[index].Name.Contains("Read"))
                {
                    SubModuleRules_Model SubmoduleModel = SubModuleRules_Info.GetSubModuleRulesInfo((SubModuleCombineName)Enum.Parse(typeof(SubModuleCombineName), busTreeChildList[index].Name), FmMain.CurrentFeature);
                    returnByteCount += SubmoduleModel.ByteCount;
                }
                else if (busTreeChildList[index].Name.Contains("SubF_Control_Status"))
                {
                    returnByteCount += 12;
                }
            }

            // The second pass uses its own table, so a module such as GX-HC100 contributes to both
            // totals with different sizes.
            for (int index = 0; index < busTreeChildList.Count; index++)
            {
                if (busTreeChildList[index].Name.Contains("GX-DQ4"))
                {
                    changeByteCount += 2;
                }
                else if (busTreeChildList[index].Name.Contains("GX-DQ5"))
                {
                    changeByteCount += 4;
                }
                else if (busTreeChildList[index].Name.Contains("GX-AQ2"))
                {
                    changeByteCount += 8;
                }
                else if (busTreeChildList[index].Name.Contains("GX-AQ3"))
                {
                    changeByteCount += 16;
                }
                else if (busTreeChildList[index].Name.Contains("GX-HC100"))
                {
                    changeByteCount += 20;
                }
                else if (busTreeChildList[index].Name.Contains("GX-HC110"))
                {
                    changeByteCount += 10;
                }
                else if (busTreeChildList[index].Name.Contains("GX-PL100"))
                {
                    changeByteCount += 28;
                }
                else if (busTreeChildList[index].Name.Contains("SubM_Control_Output")
                    || busTreeChildList[index].Name.Contains("Write"))
                {
                    SubModuleRules_Model SubmoduleModel = SubModuleRules_Info.GetSubModuleRulesInfo((SubModuleCombineName)Enum.Parse(typeof(SubModuleCombineName), busTreeChildList[index].Name), FmMain.CurrentFeature);
                    changeByteCount += SubmoduleModel.ByteCount;
                }
                else if (busTreeChildList[index].Name.Contains("SubF_Control_Status"))
                {
                    changeByteCount += 4;
                }
            }
            return (returnByteCount, changeByteCount);
        }

        /// <summary>
        /// Returns the control to offline. It disposes `timer1`, resets the status and read flags,
        /// and clears both the shared online bus list and the local lists. It closes the transport
        /// named by `FmMain.currentOnlineMode`, re-enables the UI and hides the progress bar.
        /// `isShowLog` selects only the log level of the same message: INFO when true, ERROR when
        /// false, which `DeviceConnect`'s failure paths pass.
        /// </summary>
        public void DeviceDisConnect(bool isShowLog = true)
        {
            try
            {
                timer1.Dispose();
                CurSystemStatus = SystemStatus.NoConnect;
                IsReadCouplerSettings = false;
                IsReadSlaveSettings = false;
                IsModuleNull = true;
                SwitchSettingLayout(null);
                // Assumes `FmMain.m_GXSeriesOnlineBus` already has an element at index 0.
                FmMain.m_GXSeriesOnlineBus[0].GXSeriesBusChildList.Clear();
                _GXSeriesBusChildList.Clear();
                _GXSeriesBusChildList_Backup.Clear();
                moduleTreeList.RefreshDataSource();
                moduleTreeList.ExpandAll();

                if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    SOEM.soem_destroy(EtherCAThandle);
                }
                else if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    // RTU mode closes both the Modbus RTU context and the serial-port context.
                    m_ModbusCtx.GenDisConnCtxByRTU();
                    m_ModbusCtx.GenDisConnCtxBySerialPort();
                }
                m_RibbonControl.Enabled = true;
                moduleTreeList.Enabled = true;
                dc_ModulePlan.Enabled = true;
                gpModuleSetting.Enabled = true;
                IniNavEnable();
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

                // Runs last, after the UI and lists have been reset.
                DeleteModuleList();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Recomputes the tag info from the current list on every call, so the modal dialog always
        /// reflects the latest tree. The dialog is given this control as its source.
        /// </summary>
        public void TagInfomation()
        {
            _GXSeriesBus.TagInfo = Tag_Info.TagInfoGet(_GXSeriesBusChildList, m_CurrentLanguage);
            FmTagInfo fmTagInfo = new FmTagInfo();
            fmTagInfo.IniLanguage(m_CurrentLanguage);
            fmTagInfo.IniArticlePlus(this);
            fmTagInfo.ShowDialog();
            fmTagInfo.Dispose();
        }

        /// <summary>
        /// Synchronizes the tree focus with the rest of the UI. It stops `timer1`, publishes the
        /// focused node's name, ModbusID and GUID through `FmMain`, selects the matching diagram
        /// item and refreshes the settings panel. The timer is stopped before the
        /// `IsBackgroundWorking` check, so it stays stopped even when the handler bails out.
        /// </summary>
        private void moduleTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {

            if (e.Node == null || e.Node == e.OldNode) return;
            timer1.Stop();
            if (IsBackgroundWorking) return;
            // 避免觸發時循環。
            _isSwitchingModule = true;
            try
            {
                //取得點選的物件型別
                GXSeriesBusChild CurFocusTreeNodeRecord = (GXSeriesBusChild)moduleTreeList.GetDataRecordByNode(e.Node);
                if (CurFocusTreeNodeRecord == null) { return; }

                //Module Setting選取物件
                CurFocusChild = CurFocusTreeNodeRecord;

                FmMain.CurrentOnlineModuleName = CurFocusTreeNodeRecord.Name;
                // ModbusID must parse to 0–255, for example "2" for a sub-module in slot 2. A
                // value out of range throws `OverflowException`, which is not caught here; the
                // finally block only resets `_isSwitchingModule`.
                FmMain.CurrentModbusID = System.Convert.ToByte(CurFocusTreeNodeRecord.ModbusID);
                FmMain.CurrentOnlineGUID = CurFocusTreeNodeRecord.ID;
                string selectedChildID = CurFocusTreeNodeRecord.ID;

                // Diagram items carry module IDs only, so a node whose name contains "Sub" is
                // mapped to its parent's ID, and the parent is expanded to keep the selection
                // visible.
                if (CurFocusTreeNodeRecord.Name.Contains("Sub") && e.Node.ParentNode != null)
                {
                    GXSeriesBusChild ParentFocusNode = moduleTreeList.GetDataRecordByNode(e.Node.ParentNode) as GXSeriesBusChild;
                    if (ParentFocusNode != null)
                    {
                        // 使用父節點的業務 ID
                        selectedChildID = ParentFocusNode.ID; 
                        e.Node.ParentNode.Expanded = true; 
                    }
                }

                // Only the first diagram item is searched, and only when it is a non-empty
                // `DiagramList`.
                if (dc_ModulePlan.Items.Count > 0 && dc_ModulePlan.Items[0] is DiagramList dl && dl.Items.Count > 0)
                {
                    DiagramItem itemToSelect = null;
                    foreach (DiagramItem item in dl.Items)
                    {
                        if ((item.Tag as Service.ModuleSettingService.Models.General.ModulePictureInfo_Model)?.ID == selectedChildID)
                        {
                            itemToSelect = item;
                            break;
                        }
                    }
                    if (itemToSelect != null)
                    {
                        // Skips the call when the target is already the primary selection, so no
                        // redundant diagram selection event is raised.
                        if ((dc_ModulePlan.PrimarySelection?.Tag as Service.ModuleSettingService.Models.General.ModulePictureInfo_Model)?.ID != selectedChildID)
                        {
                            try
                            {
                                // Lets the diagram's selection handler tell that this change came
                                // from the tree and avoid pushing it back.
                                _isUpdatingFromTreeList = true;
                                dc_ModulePlan.SelectItem(itemToSelect, DevExpress.Diagram.Core.ModifySelectionMode.ReplaceSelection);
                            }
                            finally
                            {
                                // The finally block clears the flag even if `SelectItem` throws,
                                // so later user clicks in the diagram are not mistaken for
                                // tree-driven updates.
                                _isUpdatingFromTreeList = false;
                            }
                        }
                    }
                }
                // Cleared before the refresh because `DeviceDisConnect` sets it to true, and this
                // handler always has a real module record at this point.
                IsModuleNull = false;
                ModuleSettingsRefresh();
            }
            finally
            {
                _isSwitchingModule = false;
            }
        }
    }
}
