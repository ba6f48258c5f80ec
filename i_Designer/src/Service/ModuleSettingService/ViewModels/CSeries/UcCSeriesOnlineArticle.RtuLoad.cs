using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using i_Designer.ENUMS;
using i_Designer.Service.ModuleSettingService.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using Newtonsoft.Json;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.Service.ModuleSettingService.ViewModels.CSeries;
using i_Designer.Service.SubModuleManagerSerivce.Models;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.ModuleFeatureManagerService.ViewModels;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    partial class UcCSeriesOnlineArticle : XtraUserControl
    {
        #region RTU讀取模組設定值
        /// <summary>
        /// RTU讀取模組設定值
        /// </summary>
        /// <returns>異常時，返回錯誤訊息。</returns>                
        public string RTU_ModuleSettingsLoad(i_Designer.ENUMS.ENUM_RelodType _RelodType)
        {
            // Falls back to this header only when a station fails; a full success returns an empty
            // string instead.
            string rtnMsg = m_LocalMessage_Model.MessageInfo_106;
            // Collects the number of every station whose reads did not all succeed, each followed
            // by ", ". It stays empty when every read station succeeded, and that emptiness alone
            // decides between the two normal return values at the end.
            string IDListMesg = string.Empty;
            // These three are declared once and shared by the coupler pass and every slave pass.
            // Each pass writes all three before it builds a model, so no value carries over from
            // one station to the next.
            string hardwareVersion = string.Empty;
            string firmwareVersion = string.Empty;
            string sn = string.Empty;
            // Holds the tree-node IDs whose models were refreshed in this call. Outside a full
            // reload, the backup update at the end copies only these nodes, so a node missing from
            // this list keeps its old backup entry.
            List<string> changeList = new List<string>();
            // A single try covers both passes and the backup update. Any exception, whether from a
            // device call, a parse or a node lookup, abandons the rest of the load and goes to the
            // catch below.
            try
            {
                //匯流排
                if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Coupler ||
                    (_RelodType == ENUM_RelodType.Single && FmMain.CurrentOnlineGUID == _CSeriesBusChildList[0].ID))
                {
                    // Starts true and is cleared by any read that returns null or an error state;
                    // the coupler is then listed as failed but still gets a model.
                    bool isReadSettingsSuccess = true;
                    // The coupler is taken to be the first entry of the live list, the same entry
                    // the Single test compares against. For an All or Coupler reload with an empty
                    // list, this index throws and the load ends in the catch.
                    CSeriesBusChild busChild = _CSeriesBusChildList[0];

                    // Slot 0 addresses the coupler; slaves use their own SlaveID.
                    ProductInfo_Model couplerProductInfo = m_General.GetProductInfo(0);
                    // A failed product read does not end the pass, so the remaining settings reads
                    // still run. CurrentOnlineCouplerName is not updated in this case, and the
                    // value from an earlier load then chooses the coupler branch below.
                    if (couplerProductInfo == null)
                    {
                        isReadSettingsSuccess = false;
                        // Nulls here, not empty strings, so the model shows the version and serial
                        // number as unread.
                        hardwareVersion = null;
                        firmwareVersion = null;
                        sn = null;
                    }
                    else
                    {
                        // Both versions are copied as the strings the product info holds. The
                        // firmware string also becomes busChild.CurrentFirmVer and feeds the
                        // coupler support lookup below.
                        hardwareVersion = couplerProductInfo.HardwareVersion;
                        firmwareVersion = couplerProductInfo.FirmwareVersion;
                        // ModuleNameConvert turns the numeric product type into a model name. The
                        // slave pass uses the same helper and treats an empty result as an unknown
                        // module.
                        string  tempCouplerName= ModuleNameConvert(couplerProductInfo.Type);
                        // An empty name means the coupler type is not recognized; the user is
                        // warned, the device disconnected and the load ends here.
                        if (tempCouplerName== string.Empty)
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_72, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            // The early return does not touch IsReadCouplerSettings or
                            // IsReadSlaveSettings, does not update the backup and skips the slave
                            // pass. The caller gets the same log text that the catch block
                            // returns.
                            DeviceDisConnect(true);
                            return m_LocalLog_Model.PrintLogInfo_5;
                        }
                        // Stored globally because the feature lookups for every slave below take
                        // the coupler name and firmware version.
                        FmMain.CurrentOnlineCouplerName = tempCouplerName ;                        
                        // The slave pass passes both stored values to GetFeatureSupport, and the
                        // coupler support lookup below reads them as well. They stay in FmMain
                        // after this call, so a later Slave-only reload uses them without reading
                        // the coupler again.
                        FmMain.CurrentOnlineCouplerFirmwareVersion = firmwareVersion;
                        // The serial number is built as "GF2-" + type in 4 hex digits + 2-digit
                        // test year + 2-digit test week + 5-digit serial; e.g. type 0x12, year 3,
                        // week 7, serial 45 gives "GF2-00120307" + "00045".
                        string tempType = couplerProductInfo.Type.ToString("X4");
                        // PadLeft only adds zeros and never shortens the string. A year or week
                        // above 99, or a serial number above 99999, therefore makes the serial
                        // string longer rather than cutting it off.
                        string tempYear = Convert.ToString(couplerProductInfo.YearOfTest).PadLeft(2, '0');
                        string tempWeek = Convert.ToString(couplerProductInfo.WeekOfTest).PadLeft(2, '0');
                        string tempSeral = Convert.ToString(couplerProductInfo.SerialNumber).PadLeft(5, '0');
                        // The slave pass builds each module's serial number with the same layout.
                        // The only difference there is that a failed product read sets it to null
                        // instead of leaving it at an earlier station's value.
                        sn = "GF2-" + tempType + tempYear + tempWeek + tempSeral;
                    }

                    #region 處理System
                    // A null return marks the read as failed. The null is still passed into the
                    // coupler model, and every read in this block and the next runs whatever
                    // happened to the earlier ones.
                    int? bs_SystemStayTime = m_General.GetSystemStayTime(0);
                    if (bs_SystemStayTime == null)
                    {
                        isReadSettingsSuccess = false;
                    }

                    // Only the ERROR state counts as a failed read. Any other FeatureState value
                    // is stored unchanged in RecoverEnable.
                    FeatureState bs_RecoverEnable = m_General.GetRecoverEnable(0);
                    if (bs_RecoverEnable == FeatureState.ERROR)
                    {
                        isReadSettingsSuccess = false;
                    }
                    #endregion
                    #region 處理Ethernet
                    // The IP, mask, gateway and MAC reads each return null on failure. That null
                    // goes into the matching model field, where it can be told apart from a value
                    // the device actually returned.
                    string cp_EthernetIP = m_General.GetIP(0);
                    if (cp_EthernetIP == null)
                    {
                        isReadSettingsSuccess = false;
                    }

                    // The mask read goes to the same slot 0 and follows the same pattern: null
                    // clears the success flag and is stored as read.
                    string cp_EthernetMask = m_General.GetMask(0);
                    if (cp_EthernetMask == null)
                    {
                        isReadSettingsSuccess = false;
                    }

                    // The gateway read also addresses slot 0 and is stored even when null.
                    string cp_EthernetGateway = m_General.GetGateway(0);
                    if (cp_EthernetGateway == null)
                    {
                        isReadSettingsSuccess = false;
                    }
                    // The MAC read completes the Ethernet group; it addresses slot 0 too and is
                    // kept as read.
                    string cp_EthernetMAC = m_General.GetMAC(0);
                    if (cp_EthernetMAC == null)
                    {
                        isReadSettingsSuccess = false;
                    }
                    #endregion

                    // Read before the name branches so every coupler model gets the same support
                    // result.
                    var coupleSupport = ModuleFeatureManager.Instance.GetCouplerSupport(FmMain.CurrentOnlineCouplerName, FmMain.CurrentOnlineCouplerFirmwareVersion);
                    #region 處理CM111

                    // The known coupler models differ only in that GF2-C004T also reads a device
                    // name; any other name leaves the bus child's coupler model unchanged.
                    if (FmMain.CurrentOnlineCouplerName == "GF2-C001T")
                    {
                        // The model gathers every value read above, including any nulls. SlotID is
                        // the string "0", matching the slot number used for every coupler read.
                        var cm111 = new Coupler_Model
                        {
                            SystemStayTime = bs_SystemStayTime,
                            RecoverEnable = bs_RecoverEnable,
                            EthernetIP = cp_EthernetIP,
                            EthernetMask = cp_EthernetMask,
                            EthernetGateway = cp_EthernetGateway,
                            EthernetMAC = cp_EthernetMAC,
                            SlotID = "0",
                            ModuleName = FmMain.CurrentOnlineCouplerName,
                            FirmwareVersion = firmwareVersion,
                            HardwareVersion = hardwareVersion,
                            SerialNumber = sn
                        };
                        // CSeriesBusChild is a reference type, since it is later compared with
                        // null. These assignments therefore change the node inside the live list
                        // that the tree displays.
                        busChild.CurrentFirmVer = firmwareVersion;
                        busChild.CurrentCouplerModel = cm111;
                        busChild.featureSupportResult_Model = coupleSupport;
                    }
                    else if (FmMain.CurrentOnlineCouplerName == "GF2-C002T")
                    {
                        // This branch builds the same fields as the GF2-C001T branch; only the
                        // stored coupler name it matches differs.
                        var cm112 = new Coupler_Model
                        {
                            SystemStayTime = bs_SystemStayTime,
                            RecoverEnable = bs_RecoverEnable,
                            EthernetIP = cp_EthernetIP,
                            EthernetMask = cp_EthernetMask,
                            EthernetGateway = cp_EthernetGateway,
                            EthernetMAC = cp_EthernetMAC,
                            SlotID = "0",
                            ModuleName = FmMain.CurrentOnlineCouplerName,
                            FirmwareVersion = firmwareVersion,
                            HardwareVersion = hardwareVersion,
                            SerialNumber = sn
                        };
                        // As in the first coupler branch, the node in the live list receives the
                        // firmware, the model and the coupler support result.
                        busChild.CurrentFirmVer = firmwareVersion;
                        busChild.CurrentCouplerModel = cm112;
                        busChild.featureSupportResult_Model = coupleSupport;
                    }
                    else if (FmMain.CurrentOnlineCouplerName == "GF2-C003T")
                    {
                        // This branch likewise sets the same set of fields; ModuleName takes the
                        // matched name from FmMain.
                        var cm115 = new Coupler_Model
                        {
                            SystemStayTime = bs_SystemStayTime,
                            RecoverEnable = bs_RecoverEnable,
                            EthernetIP = cp_EthernetIP,
                            EthernetMask = cp_EthernetMask,
                            EthernetGateway = cp_EthernetGateway,
                            EthernetMAC = cp_EthernetMAC,
                            SlotID = "0",
                            ModuleName = FmMain.CurrentOnlineCouplerName,
                            FirmwareVersion = firmwareVersion,
                            HardwareVersion = hardwareVersion,
                            SerialNumber = sn
                        };
                        // Same three node updates as the other coupler branches.
                        busChild.CurrentFirmVer = firmwareVersion;
                        busChild.CurrentCouplerModel = cm115;
                        busChild.featureSupportResult_Model = coupleSupport;
                    }
                    else if (FmMain.CurrentOnlineCouplerName == "GF2-C004T")
                    {
                        // A failed device-name read still builds the model, with
                        // IsDeviceNameSuccess recording the failure.
                        bool v_DeviceNameSuccess = m_General.GetDeviceName(out string v_DeviceName, 0);
                        // GetDeviceName reports success as its return value and hands back the
                        // name through the out parameter. This is the only coupler read here that
                        // uses that pattern instead of a null result.
                        if (!v_DeviceNameSuccess)
                        {
                            isReadSettingsSuccess = false;
                        }
                        // IsDeviceNameSuccess and DeviceName are set only for this model. In the
                        // other coupler branches they keep their default values.
                        var cm118 = new Coupler_Model
                        {
                            IsDeviceNameSuccess = v_DeviceNameSuccess,
                            DeviceName = v_DeviceName,
                            SystemStayTime = bs_SystemStayTime,
                            RecoverEnable = bs_RecoverEnable,
                            EthernetIP = cp_EthernetIP,
                            EthernetMask = cp_EthernetMask,
                            EthernetGateway = cp_EthernetGateway,
                            EthernetMAC = cp_EthernetMAC,
                            SlotID = "0",
                            ModuleName = FmMain.CurrentOnlineCouplerName,
                            FirmwareVersion = firmwareVersion,
                            HardwareVersion = hardwareVersion,
                            SerialNumber = sn
                        };
                        // The node updates match the other coupler branches; only the model object
                        // carries the extra device-name fields.
                        busChild.CurrentFirmVer = firmwareVersion;
                        busChild.CurrentCouplerModel = cm118;
                        busChild.featureSupportResult_Model = coupleSupport;
                    }

                    // The flag is tested after all the branches. A station whose name matched no
                    // branch is therefore still listed as failed when any of its reads failed.
                    if (!isReadSettingsSuccess)
                    {
                        // Station 0 is the coupler; its number goes into the failure list like any
                        // slave's.
                        IDListMesg += 0.ToString() + ", ";
                    }
                    #endregion

                    // The flag is set even when some reads failed; failures are only reported
                    // through the returned message.
                    IsReadCouplerSettings = true;
                    // The coupler ID is recorded even when no name branch matched and the node
                    // kept its earlier model. The backup then receives a fresh copy of that
                    // unchanged node.
                    changeList.Add(busChild.ID);
                }

                //從站
                if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Slave || _RelodType == ENUM_RelodType.Single)
                {
                    // Starts as an empty list that either branch below replaces. When a Single
                    // reload finds no matching slave, it stays empty, the loop does not run, and
                    // IsReadSlaveSettings is still set.
                    List<SlaveModuleInfo_Model> tempList = new List<SlaveModuleInfo_Model>();
                    // A single reload narrows the slaves to the one whose Modbus ID matches the
                    // selected node; byte.Parse throws if that ID is not a byte, which ends in the
                    // catch block.
                    if (_RelodType == ENUM_RelodType.Single)
                    {
                        // When the selected node is the coupler, its Modbus ID is used the same
                        // way.
                        CSeriesBusChild busChild = _CSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
                        // The lambda parses busChild.ModbusID for each slave it tests. If no node
                        // has the selected GUID, busChild is null and the first test throws, but
                        // only when m_SlaveInfoList has at least one entry.
                        tempList = m_SlaveInfoList.FindAll(m => m.SlaveID == byte.Parse(busChild.ModbusID));
                    }
                    else
                    {
                        // This shares the list itself, not a copy.
                        tempList = m_SlaveInfoList;
                    }

                    // Stations are visited in the order of m_SlaveInfoList. That order decides the
                    // order of the IDs in the failure message and in changeList.
                    foreach (SlaveModuleInfo_Model slave in tempList)
                    {
                        // Each station gets its own flag, so one station's failed read never marks
                        // the next one as failed.
                        bool isReadSettingsSuccess = true;
                        // The match excludes coupler nodes and gateway sub-modules, which can
                        // carry the same Modbus ID as a slave.
                        CSeriesBusChild busSlaveTreeChild = _CSeriesBusChildList.Find(m => m.ModbusID == (slave.SlaveID).ToString() && !m.Name.Contains("GF2-C") && !m.Name.Contains("Sub"));

                        // The module name is derived before any device read. The name alone
                        // decides which model branch runs and which feature support is looked up.
                        string tempModuleName = ModuleNameConvert(slave.Type);

                        // Unknown module types are skipped entirely: no read, no change entry and
                        // no failure report.
                        if (tempModuleName == string.Empty)
                        {
                            continue;
                        }

                        // Each slave's product read is addressed by its own SlaveID, in the same
                        // way slot 0 addresses the coupler.
                        ProductInfo_Model moduleProductInfo = m_General.GetProductInfo(slave.SlaveID);
                        if (moduleProductInfo == null)
                        {
                            isReadSettingsSuccess = false;
                            // These variables are shared across loop passes, so each slave resets
                            // them here rather than keeping the previous station's values.
                            hardwareVersion = null;
                            firmwareVersion = null;
                            sn = null;
                        }
                        else
                        {
                            // When the read succeeds, the versions and the serial number below
                            // replace the values left by the previous station.
                            hardwareVersion = moduleProductInfo.HardwareVersion;
                            firmwareVersion = moduleProductInfo.FirmwareVersion;
                            string tempType = moduleProductInfo.Type.ToString("X4");
                            string tempYear = Convert.ToString(moduleProductInfo.YearOfTest).PadLeft(2, '0');
                            string tempWeek = Convert.ToString(moduleProductInfo.WeekOfTest).PadLeft(2, '0');
                            string tempSeral = Convert.ToString(moduleProductInfo.SerialNumber).PadLeft(5, '0');
                            sn = "GF2-" + tempType + tempYear + tempWeek + tempSeral;
                        }

                        // Feature support depends on both the module's firmware and the coupler's,
                        // so it uses the globals set in the coupler pass.
                        var featureSupport = ModuleFeatureManager.Instance.GetFeatureSupport(tempModuleName, firmwareVersion, FmMain.CurrentOnlineCouplerName, FmMain.CurrentOnlineCouplerFirmwareVersion);
                        #region 數位模組
                        // Digital modules read nothing beyond product info. Their success flag
                        // therefore reflects only that read, and their model holds only identity
                        // fields.
                        if (tempModuleName == "GF2-DI01T" || tempModuleName == "GF2-DI02T")
                        {
                            var di201 = new Digital_Model
                            {
                                SlotID = Convert.ToString(slave.SlaveID),
                                ModuleName = tempModuleName,
                                FirmwareVersion = firmwareVersion,
                                HardwareVersion = hardwareVersion,
                                SerialNumber = sn
                            };
                            // This dereference is not checked; a slave with no matching tree node
                            // throws, and the whole load then returns the log message.
                            busSlaveTreeChild.CurrentFirmVer = firmwareVersion;
                            busSlaveTreeChild.CurrentDigitalModel = di201;
                            busSlaveTreeChild.featureSupportResult_Model = featureSupport;

                        }
                        else if (tempModuleName == "GF2-DQ01T" || tempModuleName == "GF2-DQ02T")
                        {
                            // Output digital modules build the same identity-only Digital_Model as
                            // the inputs; only the matched names differ.
                            var dq201 = new Digital_Model
                            {
                                SlotID = Convert.ToString(slave.SlaveID),
                                ModuleName = tempModuleName,
                                FirmwareVersion = firmwareVersion,
                                HardwareVersion = hardwareVersion,
                                SerialNumber = sn
                            };
                            // Input and output digital modules both store their model in
                            // CurrentDigitalModel.
                            busSlaveTreeChild.CurrentFirmVer = firmwareVersion;
                            busSlaveTreeChild.CurrentDigitalModel = dq201;
                            busSlaveTreeChild.featureSupportResult_Model = featureSupport;
                        }
                        #endregion
                        #region 類比模組
                        else if (tempModuleName.Contains("GF2-A"))
                        {
                            // Names containing "1T" are read as voltage modules with four
                            // per-channel modes; others as current modules with one mode byte.
                            bool isAnalogVoltage = tempModuleName.Contains("1T");
                            // new byte?() is null. A voltage module keeps this null current mode,
                            // and a current module keeps the null voltage list, so each model
                            // carries only the mode that fits its kind.
                            byte? ma101_ChannelType = new byte?();
                            List<byte?> AV101_ChannelType = null;
                            if (isAnalogVoltage)
                            {
                                // The voltage-mode read returns a list of nullable bytes; a null
                                // return means the whole read failed.
                                AV101_ChannelType = m_Analog.GetAnalogVoltageMode(slave.SlaveID);
                                if (AV101_ChannelType == null)
                                {
                                    isReadSettingsSuccess = false;
                                    // Four null placeholders keep the list the same length as a
                                    // successful read, so per-channel views can index it.
                                    AV101_ChannelType = Enumerable.Repeat((byte?)null, 4).ToList();
                                }
                            }
                            else
                            {
                                // A current module's mode is read as a single nullable byte, and
                                // null marks the read as failed.
                                ma101_ChannelType = m_Analog.GetAnalogCurrentMode(slave.SlaveID);
                                if (ma101_ChannelType == null)
                                {
                                    isReadSettingsSuccess = false;
                                }
                            }

                            // The offsets come back as a list of nullable shorts. Temperature
                            // modules use the same offset read further down.
                            List<short?> tempOffsetList = m_Analog.GetOffset(slave.SlaveID);
                            if (tempOffsetList == null)
                            {
                                isReadSettingsSuccess = false;
                                tempOffsetList = Enumerable.Repeat((short?)null, 4).ToList();
                            }

                            // GetLimit returns a whole Analog_Model. Only its UpperLimit and
                            // LowerLimit lists are copied into the model built below.
                            Analog_Model tempAnalog_Model = m_Analog.GetLimit(slave.SlaveID);
                            if (tempAnalog_Model == null)
                            {
                                isReadSettingsSuccess = false;
                                tempAnalog_Model = new Analog_Model
                                {
                                    UpperLimit = Enumerable.Repeat((short?)null, 4).ToList(),
                                    LowerLimit = Enumerable.Repeat((short?)null, 4).ToList()
                                };
                            }

                            // The limits are taken from the GetLimit result or its all-null
                            // placeholder, so the model always has both limit lists. Only one of
                            // the two mode fields is non-null.
                            Analog_Model am101 = new Analog_Model
                            {
                                AnalogCurrentMode = ma101_ChannelType,
                                AnalogVoltageMode = AV101_ChannelType,
                                Offset = tempOffsetList,
                                UpperLimit = tempAnalog_Model.UpperLimit,
                                LowerLimit = tempAnalog_Model.LowerLimit,
                                SlotID = Convert.ToString(slave.SlaveID),
                                ModuleName = tempModuleName,
                                FirmwareVersion = firmwareVersion,
                                HardwareVersion = hardwareVersion,
                                SerialNumber = sn
                            };
                            // All analog kinds, voltage and current alike, are stored in
                            // CurrentAnalogModel.
                            busSlaveTreeChild.CurrentFirmVer = firmwareVersion;
                            busSlaveTreeChild.CurrentAnalogModel = am101;
                            busSlaveTreeChild.featureSupportResult_Model = featureSupport;
                        }
                        #endregion
                        #region ModbusTCP網關GF2-SP01T
                        else if (tempModuleName == "GF2-SP01T")
                        {
                            // The gateway node's ID becomes the ParentID of every sub-module node.
                            // It is used both to remove the old children and to find the new ones.
                            string tempSubModuleParentID = busSlaveTreeChild.ID;
                            // Sub-modules are inserted right after the gateway node so the tree
                            // shows them as its children in order.
                            int insertIndex = _CSeriesBusChildList.FindIndex(m => m.ID == busSlaveTreeChild.ID) + 1;
                            //讀取Modbus RTU模組輸入輸出尺寸、子模組輸入輸出尺寸
                            Fentavex.idesigner.Models.Modules.ModbusRTU_Model tempRTUModuleSettings = m_SP01T.GetModbusRTUSubModuleSize(slave.SlaveID);
                            // On failure, the four count and size values are null in the
                            // placeholder and are passed through to the gateway model built later.
                            if (tempRTUModuleSettings == null)
                            {
                                isReadSettingsSuccess = false;
                                tempRTUModuleSettings = new Fentavex.idesigner.Models.Modules.ModbusRTU_Model
                                {
                                    SubModuleInputCount = null,
                                    SubModuleOutputCount = null,
                                    SubModuleInputSize = null,
                                    SubModuleOutputSize = null
                                };
                            }

                            //讀取Modbus RTU 的Port參數
                            List<ModbusRTUPortConfig_Model> tempPortConfigList = new List<ModbusRTUPortConfig_Model>();
                            // Ports are numbered 1 to 3; a failed port still gets an entry
                            // carrying its number so the list always has three items.
                            for (byte i = 1; i <= 3; i++)
                            {
                                // The port number is passed as a byte. A failed read leaves every
                                // field of the placeholder at its default except Port.
                                ModbusRTUPortConfig_Model config_Model = m_SP01T.GetModbusRTUPortConfig(slave.SlaveID, i);
                                if (config_Model == null)
                                {
                                    isReadSettingsSuccess = false;
                                    config_Model = new ModbusRTUPortConfig_Model
                                    {
                                        Port = i,
                                    };
                                }
                                // Ports are added in order 1, 2, 3, so position k in the list
                                // holds port k+1.
                                tempPortConfigList.Add(config_Model);
                            }

                            #region SP01T子模組設定                        
                            // A failed sub-module read counts as a failure and gives the gateway
                            // no sub-modules.
                            List<SubModule_Model> tempSubModuleList = m_SP01T.GetSubModuleNumType(slave.SlaveID);
                            if (tempSubModuleList == null)
                            {
                                isReadSettingsSuccess = false;
                                // With an empty list, the removal below still clears this
                                // gateway's old sub-module nodes, and the insert loop adds none.
                                tempSubModuleList = new List<SubModule_Model>();
                            }
                            //清除子模組

                            _CSeriesBusChildList.RemoveAll(x => x.ParentID == tempSubModuleParentID);

                            //子模組規則庫
                            for (int i = 0; i < tempSubModuleList.Count; i++)
                            {
                                // The rule lookup supplies the display name, and the name decides
                                // the defaults used below if a config read fails.
                                SubModuleRules_Model subModuleRules_Model = SubModuleRules_Info.GetSubModuleRulesInfo(tempSubModuleList[i].SubModuleType,
                                                                                                                        tempSubModuleList[i].SubModuleFunctionCode,
                                                                                                                        FmMain.CurrentFeature);
                                // Each sub-module node gets a new GUID on every load, so its ID
                                // differs from the one it had before. ModbusID is the 1-based
                                // position: three sub-modules become "1", "2" and "3", inserted
                                // right after the gateway node.
                                _CSeriesBusChildList.Insert(insertIndex++, new CSeriesBusChild()
                                {
                                    ID = System.Guid.NewGuid().ToString("N"),
                                    ParentID = tempSubModuleParentID,
                                    Name = subModuleRules_Model.SubModuleName,
                                    ModbusID = (i + 1).ToString()
                                });
                            }

                            // 讀取子模組參數
                            var tempCurrentSubModuleList = _CSeriesBusChildList.FindAll(x => x.ParentID == tempSubModuleParentID);
                            // FindAll keeps list order, and the new nodes were inserted next to
                            // each other, so i here lines up with the position i+1 used in the
                            // insert loop above.
                            for (int i = 0; i < tempCurrentSubModuleList.Count; i++)
                            {
                                // The name given by the rule lookup decides which placeholder is
                                // built when the config read fails.
                                string tempSubModuleName = tempCurrentSubModuleList[i].Name;
                                // Sub-modules are read back in tree order using the 1-based ID
                                // assigned above.
                                SubModule_Model subModuleConfig = m_SP01T.GetSubModuleConfig(slave.SlaveID, Convert.ToByte(tempCurrentSubModuleList[i].ModbusID));
                                if (subModuleConfig == null)
                                {
                                    // The placeholder index is 1-based, the same numbering as the
                                    // ModbusID passed to GetSubModuleConfig.
                                    byte index = (byte)(i + 1);
                                    // The specific names are tested before the general "SubM",
                                    // "SubS" and "SubF" prefixes; reordering would let a prefix
                                    // catch them first.
                                    if (tempSubModuleName.Contains("SubM_Status") || tempSubModuleName.Contains("SubM_Control_Output"))
                                    {
                                        // These two kinds get only an index and a name; every
                                        // other property keeps the model's default.
                                        tempCurrentSubModuleList[i].CurrentSubModuleModel = new SubModule_Model
                                        {
                                            SubModuleIndex = index,
                                            ModuleName = tempSubModuleName
                                        };
                                    }
                                    else if (tempSubModuleName.Contains("SubM_Polling_Time") || tempSubModuleName.Contains("SubM_ErrorInfo"))
                                    {
                                        // Polling-time and error-info entries explicitly null only
                                        // the byte-swap setting.
                                        tempCurrentSubModuleList[i].CurrentSubModuleModel = new SubModule_Model
                                        {
                                            SubModuleIndex = index,
                                            ModuleName = tempSubModuleName,
                                            SubModuleByteSwap = null
                                        };
                                    }
                                    else if (tempSubModuleName.Contains("SubF_Control_Status"))
                                    {
                                        // This kind nulls the port and byte-swap settings but not
                                        // the size.
                                        tempCurrentSubModuleList[i].CurrentSubModuleModel = new SubModule_Model
                                        {
                                            SubModuleIndex = index,
                                            ModuleName = tempSubModuleName,
                                            SubModulePort = null,
                                            SubModuleByteSwap = null
                                        };
                                    }
                                    else if (tempSubModuleName.Contains("SubM"))
                                    {
                                        // Any remaining "SubM" name nulls the full set of request
                                        // settings: Modbus ID, function code, address, size, port,
                                        // byte swap and delay.
                                        tempCurrentSubModuleList[i].CurrentSubModuleModel = new SubModule_Model
                                        {
                                            SubModuleIndex = index,
                                            ModuleName = tempSubModuleName,
                                            SubModuleModbusID = null,
                                            SubModuleFunctionCode = null,
                                            SubModuleAddress = null,
                                            SubModuleSize = null,
                                            SubModulePort = null,
                                            SubModuleByteSwap = null,
                                            SubModuleDelayTime = null
                                        };
                                    }
                                    else if (tempSubModuleName.Contains("SubS"))
                                    {
                                        // "SubS" names null size, port and byte swap.
                                        tempCurrentSubModuleList[i].CurrentSubModuleModel = new SubModule_Model
                                        {
                                            SubModuleIndex = index,
                                            ModuleName = tempSubModuleName,
                                            SubModuleSize = null,
                                            SubModulePort = null,
                                            SubModuleByteSwap = null
                                        };
                                    }
                                    else if (tempSubModuleName.Contains("SubF"))
                                    {
                                        // Remaining "SubF" names get the same three nulls as
                                        // "SubS".
                                        tempCurrentSubModuleList[i].CurrentSubModuleModel = new SubModule_Model
                                        {
                                            SubModuleIndex = index,
                                            ModuleName = tempSubModuleName,
                                            SubModuleSize = null,
                                            SubModulePort = null,
                                            SubModuleByteSwap = null
                                        };
                                    }
                                    else
                                    {
                                        // A name that matches no known prefix gets only an index
                                        // and a name.
                                        tempCurrentSubModuleList[i].CurrentSubModuleModel = new SubModule_Model
                                        {
                                            SubModuleIndex = index,
                                            ModuleName = tempSubModuleName
                                        };
                                    }
                                }
                                else
                                {
                                    // The device record keeps the tree name so the model and node
                                    // stay in step.
                                    subModuleConfig.ModuleName = tempSubModuleName;
                                    // On success, the object returned by the device call is stored
                                    // on the node as it is.
                                    tempCurrentSubModuleList[i].CurrentSubModuleModel = subModuleConfig;
                                }
                                // A short pause between consecutive sub-module reads keeps the
                                // requests on the bus spaced out.
                                Thread.Sleep(20);
                            }
                            // The tree is rebound here because nodes were removed and inserted in
                            // the bound list.
                            moduleTreeList.DataSource = _CSeriesBusChildList;
                            // This rebind runs once for each gateway found in the loop. Other
                            // stations' nodes are not rebuilt here; only the gateway's children
                            // were replaced in the list.
                            moduleTreeList.RefreshDataSource();
                            // ExpandAll opens every node, so the newly inserted sub-modules are
                            // visible under their gateway.
                            moduleTreeList.ExpandAll();
                            #endregion

                            // The correctness flags start as true for all three ports and for the
                            // SubF settings. ModbusRTUSubModuleList is the type list from
                            // GetSubModuleNumType, not the per-node configs read above.
                            Fentavex.idesigner.Models.Modules.ModbusRTU_Model tempModbusRTU_Model = new Fentavex.idesigner.Models.Modules.ModbusRTU_Model
                            {
                                IsPortSettingsCorrect = new List<bool> { true, true, true },
                                IsSubFSettingsCorrect = true,
                                ModbusRTUPortConfigList = tempPortConfigList,
                                ModbusRTUSubModuleList = tempSubModuleList,
                                SubModuleInputCount = tempRTUModuleSettings.SubModuleInputCount,
                                SubModuleOutputCount = tempRTUModuleSettings.SubModuleOutputCount,
                                SubModuleInputSize = tempRTUModuleSettings.SubModuleInputSize,
                                SubModuleOutputSize = tempRTUModuleSettings.SubModuleOutputSize,
                                SlotID = Convert.ToString(slave.SlaveID),
                                ModuleName = tempModuleName,
                                FirmwareVersion = firmwareVersion,
                                HardwareVersion = hardwareVersion,
                                SerialNumber = sn
                            };

                            // The gateway model is attached to the gateway node; its sub-modules
                            // hold their own models on their child nodes.
                            busSlaveTreeChild.CurrentFirmVer = firmwareVersion;
                            busSlaveTreeChild.CurrentModbusRTUModel = tempModbusRTU_Model;
                            busSlaveTreeChild.featureSupportResult_Model = featureSupport;

                        }
                        #endregion
                        #region 溫度模組
                        else if (tempModuleName == "GF2-RT01T" || tempModuleName == "GF2-TC01T")//RT和TC
                        {                                                       
                            // GF2-RT01T and GF2-TC01T share RT_Model; isRT chooses the config read
                            // and which fields are kept.
                            bool isRT = tempModuleName == "GF2-RT01T";
                            RT_Model RT201_or_TC101;
                            if (isRT)
                            {
                                // GetRTDConfig fills the resistance modes, the wiring mode and the
                                // temperature unit, which are the fields the placeholder nulls.
                                RT201_or_TC101 = m_RT.GetRTDConfig(slave.SlaveID);
                                if (RT201_or_TC101 == null)
                                {
                                    isReadSettingsSuccess = false;
                                    RT201_or_TC101 = new RT_Model
                                    {
                                        ResistanceModeList = Enumerable.Repeat((byte?)null, 4).ToList(),
                                        WiringMode = null,
                                        TemperatureUnit = null
                                    };
                                }
                            }
                            else
                            {
                                // GetTCConfig supplies the sensor types and the temperature unit;
                                // its placeholder nulls only those two.
                                RT201_or_TC101 = m_RT.GetTCConfig(slave.SlaveID);
                                if (RT201_or_TC101 == null)
                                {
                                    isReadSettingsSuccess = false;
                                    RT201_or_TC101 = new RT_Model
                                    {
                                        SensorType = Enumerable.Repeat((byte?)null, 4).ToList(),
                                        TemperatureUnit = null
                                    };
                                }
                            }

                            // Offsets use the same m_Analog read as the analog modules, with four
                            // null placeholders on failure.
                            List<short?> tempOffsetList = m_Analog.GetOffset(slave.SlaveID);
                            if (tempOffsetList == null)
                            {
                                isReadSettingsSuccess = false;
                                tempOffsetList = Enumerable.Repeat((short?)null, 4).ToList();
                            }

                            // Fields of the other module kind are forced to null even if the read
                            // object held values for them. TemperatureUnit and Offset are kept for
                            // both kinds.
                            RT_Model tempRT_Model = new RT_Model
                            {
                                ResistanceModeList = isRT ? RT201_or_TC101.ResistanceModeList : null,
                                WiringMode = isRT ? RT201_or_TC101.WiringMode : (byte?)null,
                                SensorType = isRT ? null : RT201_or_TC101.SensorType,
                                TemperatureUnit = RT201_or_TC101.TemperatureUnit,
                                Offset = tempOffsetList,
                                SlotID = Convert.ToString(slave.SlaveID),
                                ModuleName = tempModuleName,
                                FirmwareVersion = firmwareVersion,
                                HardwareVersion = hardwareVersion,
                                SerialNumber = sn
                            };

                            // Both temperature module kinds store their model in CurrentRTModel.
                            busSlaveTreeChild.CurrentFirmVer = firmwareVersion;
                            busSlaveTreeChild.CurrentRTModel = tempRT_Model;
                            busSlaveTreeChild.featureSupportResult_Model = featureSupport;
                        }
                        #endregion

                        #region 高速計數模組設定
                        else if (tempModuleName == "GF2-HC01T")
                        {

                            // GF2-HC01T reads two channels, numbered 0 and 1.
                            List<HC_ChannelSetting_Model> tempChannelSettingsList = new List<HC_ChannelSetting_Model>();
                            //通道設定陣列
                            for (int i = 0; i < 2; i++)
                            {
                                // Channels are addressed as bytes 0 and 1. A null count mode is
                                // stored as it is, with no placeholder.
                                byte? countMode = m_HC.GetHC_CountMode(slave.SlaveID, Convert.ToByte(i));
                                if (countMode == null)
                                {
                                    isReadSettingsSuccess = false;
                                }

                                // The default count is a nullable int, the only counter value here
                                // read at that width.
                                int? defaultCount = m_HC.GetHC_DefaultCount(slave.SlaveID, Convert.ToByte(i));
                                if (defaultCount == null)
                                {
                                    isReadSettingsSuccess = false;
                                }

                                // A failed encoder multiplier read leaves a null in the channel
                                // setting.
                                byte? encoderMul = m_HC.GetHC_EncoderMul(slave.SlaveID, Convert.ToByte(i));
                                if (encoderMul == null)
                                {
                                    isReadSettingsSuccess = false;
                                }

                                var encoderProty = m_HC.GetHC_EncoderProty(slave.SlaveID, Convert.ToByte(i));
                                // Treated as a failure only when both encoder values are missing;
                                // one missing value alone is not reported.
                                if (encoderProty.encoderResolution == null &&
                                    encoderProty.encoderFilterLevel == null)
                                {
                                    isReadSettingsSuccess = false;
                                }

                                // A failed measurement read gets a placeholder with all eight
                                // fields null, so MeasureProty is never null in the channel entry.
                                HC_MeasureProty_Model tempHC_MeasureProty_Model = m_HC.GetHC_MeasureProty(slave.SlaveID, Convert.ToByte(i));
                                if (tempHC_MeasureProty_Model == null)
                                {
                                    isReadSettingsSuccess = false;
                                    tempHC_MeasureProty_Model = new HC_MeasureProty_Model
                                    {
                                        Measurement1Type = null,
                                        Measurement2Type = null,
                                        SpeedMeasureUpdateInterval = null,
                                        Radius = null,
                                        Velocity = null,
                                        SinglePulseDistance = null,
                                        Measure1FloatingPointPrecision = null,
                                        Measure2FloatingPointPrecision = null
                                    };
                                }

                                // One entry is added on every pass whatever failed, so the list
                                // always holds exactly two channels.
                                tempChannelSettingsList.Add(new HC_ChannelSetting_Model
                                {
                                    CountMode = countMode,
                                    DefaultCount = defaultCount,
                                    EncoderMul = encoderMul,
                                    EncoderResolution = encoderProty.encoderResolution,
                                    EncoderFilterLevel = encoderProty.encoderFilterLevel,
                                    MeasureProty = tempHC_MeasureProty_Model
                                });
                            }

                            // 輸入脈衝訊號型式
                            byte? inputSignType = m_HC.GetHC_InputSignType(slave.SlaveID);
                            // The input signal type is read once per module, not per channel.
                            if (inputSignType == null)
                            {
                                isReadSettingsSuccess = false;
                            }

                            // DIFuncList, DOMode and DOCompare are set to null for this module;
                            // only the GF2-HC02T branch fills them.
                            HC_Model tempHC_Model = new HC_Model
                            {
                                ChannelSetting = tempChannelSettingsList,
                                InputSignType = inputSignType,
                                DIFuncList = null,
                                DOMode = null,
                                DOCompare = null,
                                SlotID = Convert.ToString(slave.SlaveID),
                                ModuleName = tempModuleName,
                                FirmwareVersion = firmwareVersion,
                                HardwareVersion = hardwareVersion,
                                SerialNumber = sn
                            };

                            // GF2-HC01T and GF2-HC02T both store their model in CurrentHCModel.
                            busSlaveTreeChild.CurrentFirmVer = firmwareVersion;
                            busSlaveTreeChild.CurrentHCModel = tempHC_Model;
                            busSlaveTreeChild.featureSupportResult_Model = featureSupport;
                        }
                        #endregion
                        #region 高速計數2.0
                        else if (tempModuleName == "GF2-HC02T")
                        {
                            // GF2-HC02T reads a single counting channel, index 0, and no count
                            // mode.
                            int? defaultCount = m_HC.GetHC_DefaultCount(slave.SlaveID, 0);
                            // Channel 0 is passed as a plain 0 here, where GF2-HC01T converts its
                            // loop index to a byte.
                            if (defaultCount == null)
                            {
                                isReadSettingsSuccess = false;
                            }

                            byte? encoderMul = m_HC.GetHC_EncoderMul(slave.SlaveID, 0);
                            if (encoderMul == null)
                            {
                                isReadSettingsSuccess = false;
                            }
                            var encoderProty = m_HC.GetHC_EncoderProty(slave.SlaveID, 0);
                            // The same rule as GF2-HC01T applies: the read counts as failed only
                            // when both encoder values are null.
                            if (encoderProty.encoderResolution == null &&
                                encoderProty.encoderFilterLevel == null)
                            {
                                isReadSettingsSuccess = false;
                            }

                            HC_MeasureProty_Model tempHC_MeasureProty_Model = m_HC.GetHC_MeasureProty(slave.SlaveID, 0);
                            // A failed read gets the same all-null measurement placeholder as
                            // GF2-HC01T.
                            if (tempHC_MeasureProty_Model == null)
                            {
                                isReadSettingsSuccess = false;
                                tempHC_MeasureProty_Model = new HC_MeasureProty_Model
                                {
                                    Measurement1Type = null,
                                    Measurement2Type = null,
                                    SpeedMeasureUpdateInterval = null,
                                    Radius = null,
                                    Velocity = null,
                                    SinglePulseDistance = null,
                                    Measure1FloatingPointPrecision = null,
                                    Measure2FloatingPointPrecision = null
                                };
                            }
                            // The single channel entry leaves CountMode at its default, since this
                            // module reads no count mode.
                            List<HC_ChannelSetting_Model> tempChannelSettingsList = new List<HC_ChannelSetting_Model>
                            {
                                new HC_ChannelSetting_Model
                                {
                                    DefaultCount = defaultCount,
                                    EncoderMul = encoderMul,
                                    EncoderResolution = encoderProty.encoderResolution,
                                    EncoderFilterLevel = encoderProty.encoderFilterLevel,
                                    MeasureProty = tempHC_MeasureProty_Model
                                }
                            };

                            // DI functions are kept as nullable bytes in index order: entry 0 is
                            // DI 0 and entry 1 is DI 1.
                            List<byte?> diFuncList = new List<byte?>();
                            // Two DI function entries, indices 0 and 1; a null stays in the list
                            // so positions remain fixed.
                            for (int i = 0; i < 2; i++)
                            {
                                var diFuncListbyte = m_HC.GetHC_DIFunc(slave.SlaveID, Convert.ToByte(i));
                                if (diFuncListbyte == null)
                                {
                                    isReadSettingsSuccess = false;
                                }
                                // The value is added even when it is null, so the list always has
                                // two entries.
                                diFuncList.Add(diFuncListbyte);
                            }

                            #region 輸出模式陣列
                            // One DO mode entry per output, in output order.
                            List<HC_DOMode_Model> tempDOCountModeList = new List<HC_DOMode_Model>();
                            // Four DO outputs, indices 0 to 3, each with a mode entry even when
                            // the read fails.
                            for (int i = 0; i < 4; i++)
                            {
                                // A null mode read is replaced by a placeholder with ControlMode,
                                // DOIntSrc and DOIntStatus all null.
                                HC_DOMode_Model hC_DOMode_Model = m_HC.GetHC_DO_Mode(slave.SlaveID, Convert.ToByte(i));
                                if (hC_DOMode_Model == null)
                                {
                                    isReadSettingsSuccess = false;
                                    hC_DOMode_Model = new HC_DOMode_Model
                                    {
                                        ControlMode = null,
                                        DOIntSrc = null,
                                        DOIntStatus = null,
                                    };
                                }
                                tempDOCountModeList.Add(hC_DOMode_Model);
                            }
                            #endregion

                            #region 輸出比較陣列
                            // The outer list is indexed by output and the inner list by compare
                            // slot. For example, output 2, slot 7 is read with
                            // GetHC_DO_Compare(id, 2, 7) and stored at tempChannelList[2][7].
                            List<List<HC_DOCompare_Model>> tempChannelList = new List<List<HC_DOCompare_Model>>();
                            // Four outputs, each with ten compare slots, so forty reads; failed
                            // slots hold all-null placeholders to keep the 4 by 10 shape.
                            for (int j = 0; j < 4; j++)
                            {
                                List<HC_DOCompare_Model> tempDOCompareList = new List<HC_DOCompare_Model>();
                                for (int n = 0; n < 10; n++)
                                {
                                    // Both indexes are converted to bytes for the call; j runs
                                    // from 0 to 3 and n from 0 to 9.
                                    HC_DOCompare_Model hC_DOCompare_Model = m_HC.GetHC_DO_Compare(slave.SlaveID, Convert.ToByte(j), Convert.ToByte(n));
                                    if (hC_DOCompare_Model == null)
                                    {
                                        isReadSettingsSuccess = false;
                                        hC_DOCompare_Model = new HC_DOCompare_Model
                                        {
                                            CompareValue = null,
                                            CompareCondition = null,
                                            OutputState = null,
                                            HoldingTime = null
                                        };
                                    }
                                    // The placeholder is added in place of a failed slot, so later
                                    // slots keep their positions.
                                    tempDOCompareList.Add(hC_DOCompare_Model);
                                }
                                // Each output's ten compare slots are added as one inner list.
                                tempChannelList.Add(tempDOCompareList);
                            }
                            #endregion

                            // InputSignType is not set here; this module reads no input signal
                            // type.
                            HC_Model tempHC_Model = new HC_Model
                            {
                                ChannelSetting = tempChannelSettingsList,
                                DIFuncList = diFuncList,
                                DOMode = tempDOCountModeList,
                                DOCompare = tempChannelList,
                                SlotID = Convert.ToString(slave.SlaveID),
                                ModuleName = tempModuleName,
                                FirmwareVersion = firmwareVersion,
                                HardwareVersion = hardwareVersion,
                                SerialNumber = sn
                            };

                            // The node gets the firmware, the model and the feature support, as in
                            // every other branch.
                            busSlaveTreeChild.CurrentFirmVer = firmwareVersion;
                            busSlaveTreeChild.CurrentHCModel = tempHC_Model;
                            busSlaveTreeChild.featureSupportResult_Model = featureSupport;
                        }
                        #endregion
                        

                        // Only stations matched in the tree are recorded as changed; a gateway's
                        // fresh sub-modules are added too so the backup takes them.
                        if (busSlaveTreeChild != null)
                        {
                            // The node is recorded even when its name matched no branch and its
                            // model was left as before.
                            changeList.Add(busSlaveTreeChild.ID);
                            if (tempModuleName.Contains("GF2-SP01T"))
                            {
                                // These are the newly inserted sub-module nodes with their new
                                // GUIDs, found again by the gateway's ID.
                                var subModules = _CSeriesBusChildList.FindAll(x => x.ParentID == busSlaveTreeChild.ID);
                                changeList.AddRange(subModules.Select(m => m.ID));
                            }
                        }
                        // Failed stations are listed by their Slave ID.
                        if (!isReadSettingsSuccess)
                        {
                            // The station is listed by its SlaveID, not its tree position; for
                            // example, SlaveID 3 adds "3, ".
                            IDListMesg = IDListMesg + (slave.SlaveID).ToString() + ", ";
                        }
                    }
                    // Set even when some stations failed; those are reported only through the
                    // return message.
                    IsReadSlaveSettings = true;

                }

                // Replace makes deserialization build new collections instead of appending into
                // ones a constructor already filled; loop handling skips back-references so the
                // tree can be serialized.
                JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace, // 再反序列化時建立新物件（覆蓋已存在物件）
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore     // 忽略reference這類型的屬性
                };
                // Only a full reload copies the whole list. Every other reload type updates the
                // backup per node from changeList.
                if (_RelodType == ENUM_RelodType.All)
                {
                    // A full reload replaces the whole backup with a deep copy of the live list,
                    // so no per-node merge is needed.
                    string jsonCSeriesBusChildList = JsonConvert.SerializeObject(_CSeriesBusChildList, jsonSerializerSettings);
                    _CSeriesBusChildList_Backup = JsonConvert.DeserializeObject<List<CSeriesBusChild>>(jsonCSeriesBusChildList, jsonSerializerSettings);
                }
                else if (changeList.Count > 0)
                {
                    //移除原有的物件
                    foreach (var guid in changeList.Where(guid => _CSeriesBusChildList.FirstOrDefault(m => m.ID == guid)?.Name == "GF2-SP01T").ToList())
                        _CSeriesBusChildList_Backup?.RemoveAll(x => x.ParentID == guid);
                    // Distinct guards against the same ID being copied twice into the backup when
                    // a station appears in more than one pass.
                    foreach (var guid in changeList.Distinct())
                    {
                        // The node is looked up again in the live list so its current state,
                        // including models set above, is what gets copied.
                        var cSeriesBusChild = _CSeriesBusChildList.FirstOrDefault(m => m.ID == guid);
                        if (cSeriesBusChild is null)
                        {
                            continue;
                        }
                        // The ?? turns a missing backup into -1, so that case falls through to the
                        // two else branches. Because the old sub-modules of each changed gateway
                        // were just removed from the backup, the new sub-module IDs are never
                        // found and take the Add branch.
                        var tempIndex = _CSeriesBusChildList_Backup?.FindIndex(m => m.ID == guid) ?? -1;
                        // Each changed node is copied through JSON so the backup holds its own
                        // object and later edits to the live list do not reach it.
                        string tempJsonCSeriesBusChildList = JsonConvert.SerializeObject(cSeriesBusChild, jsonSerializerSettings); 
                        // 存在原有物件，反序列化替換
                        if (tempIndex >= 0)
                            _CSeriesBusChildList_Backup[tempIndex] = JsonConvert.DeserializeObject<CSeriesBusChild>(tempJsonCSeriesBusChildList, jsonSerializerSettings);
                        // 因為有新插入的物件，故需重新添加
                        else if (_CSeriesBusChildList_Backup != null)
                            _CSeriesBusChildList_Backup.Add(JsonConvert.DeserializeObject<CSeriesBusChild>(tempJsonCSeriesBusChildList, jsonSerializerSettings));
                        // null情況則是第一次啟動
                        else
                        {
                            // With no backup yet, the whole live list is copied once; later loop
                            // passes then find their IDs in it and replace them by index.
                            string jsonCSeriesBusChildList = JsonConvert.SerializeObject(_CSeriesBusChildList, jsonSerializerSettings);
                            _CSeriesBusChildList_Backup = JsonConvert.DeserializeObject<List<CSeriesBusChild>>(jsonCSeriesBusChildList, jsonSerializerSettings);
                        }
                    }
                }

                // An empty collector means no station reported a failure, whichever passes ran.
                if (IDListMesg != string.Empty)
                {
                    // Strips the trailing ", " added after every failed station, e.g. "0, 3, "
                    // becomes "0, 3".
                    IDListMesg = IDListMesg.Remove(IDListMesg.Length - 2, 2);
                    // The failure message is MessageInfo_106, then the ID list, then
                    // MessageInfo_43.
                    rtnMsg = m_LocalMessage_Model.MessageInfo_106 + IDListMesg + m_LocalMessage_Model.MessageInfo_43;
                    return rtnMsg;
                }
                else
                {
                    // An empty string tells the caller every read station succeeded.
                    return string.Empty;
                }
            }
            catch (Exception)
            {
                // Any exception clears both read flags, so the settings count as unread and the
                // caller gets the log text instead of a station list.
                IsReadCouplerSettings = false;
                IsReadSlaveSettings = false;
                // This is the same log text as the unknown-coupler return, so the caller cannot
                // tell the two apart by the text alone. In this path, however, both read flags
                // have been cleared.
                return m_LocalLog_Model.PrintLogInfo_5;
            }
        }
        #endregion
    }
}
