/*
 * Pulls the coupler's and every attached slave module's settings over the device link and stores
 * them as typed models on the matching entries of _CSeriesBusChildList, the list bound to
 * moduleTreeList. The reload type sets the scope: the coupler at slot 0, all slaves, both, or only
 * the node whose ID equals FmMain.CurrentOnlineGUID. The coupler pass writes its name and firmware
 * into FmMain, and the slave pass passes those values to every feature lookup, so the coupler must
 * have been read at some point before any slave. A failed read never stops a pass; it leaves null
 * values and adds the slot to an error list returned as text. Afterwards the refreshed nodes are
 * deep-copied into _CSeriesBusChildList_Backup.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using i_Designer.Common.Addon.ModuleInformationExtension.ViewModels;
using i_Designer.ENUMS;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.ModuleFeatureManagerService.ViewModels;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using static System.ComponentModel.Design.ObjectSelectorEditor;
using static System.Net.Mime.MediaTypeNames;
using static System.Windows.Forms.DataFormats;
using System.Threading;
using HslCommunication;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Editors;
using i_Designer.Common.Addon.ModuleTemplateExtension.ViewModels;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.ModuleSettingService.ViewModels.Control;
using i_Designer.Service.ModuleSettingService.Models;
using i_Designer.Service.SubModuleManagerSerivce.Models;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesOnlineArticle : XtraUserControl
    {
        #region 

        /// <summary>
        /// Returns string.Empty when every read succeeded, a message naming the failing slot IDs
        /// when some read returned nothing, or a log text when any exception escapes.
        /// IsReadCouplerSettings and IsReadSlaveSettings are set as each pass finishes, and both
        /// are cleared on exception.
        /// </summary>
        public string RTU_ModuleSettingsLoad(ENUM_RelodType _RelodType)
        {
            // Prefix of the failure message; the slot list and a suffix are appended only at the
            // end, and the result is returned only when at least one slot failed.
            string _ErrorMessage = m_LocalMessage_Model.MessageInfo_106;
            // Accumulates failing slot IDs as "id, " pairs. For example, a failed coupler followed
            // by failed slave 3 gives "0, 3, ", which is trimmed to "0, 3" at the end.
            string _ErrorSlaveID = string.Empty;

            // These three are shared by the coupler pass and every slave iteration. Each iteration
            // overwrites all three in both its success and failure branches, so no value carries
            // over from one module to the next.
            string _ReadHardwareVersion = string.Empty;
            string _ReadFirmwareVersion = string.Empty;
            string _ReadSerialNumber = string.Empty;

            // IDs of every node refreshed by this call, including newly created gateway children.
            // On partial reloads only these entries are updated in the backup copy.
            List<string> _ListParentID = new List<string>();

            try
            {
                // The coupler pass runs on a full reload, on a coupler-only reload, or on a single
                // reload whose selected node is the first list entry, which this code treats as
                // the coupler at slot 0. An empty list throws here and lands in the catch.
                if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.CouplerModule || (_RelodType == ENUM_RelodType.Single && FmMain.CurrentOnlineGUID == _CSeriesBusChildList[0].ID))
                {
                    // Starts true for the pass. Any failed read below clears it, and a false value
                    // at the end of the pass adds slot 0 to the error list.
                    bool _CheakError = true;
                    CSeriesBusChild _BusChild = _CSeriesBusChildList[0];

                    #region 讀取模塊資訊

                    // Slot 0 addresses the coupler. A null result counts as a failure and leaves
                    // all three identity strings null, so no serial number is built.
                    ProductInfo_Model _productInfo_Model = m_General.GetProductInfo(0, 3);
                    if (_productInfo_Model == null)
                    {
                        _CheakError = false;
                        _ReadHardwareVersion = null;
                        _ReadFirmwareVersion = null;
                        _ReadSerialNumber = null;
                    }
                    else
                    {
                        _ReadHardwareVersion = _productInfo_Model.HardwareVersion;
                        _ReadFirmwareVersion = _productInfo_Model.FirmwareVersion;

                        // 模塊代碼轉為 Coupler 名稱
                        string _couplerName = ModuleNameConvert(_productInfo_Model.Type);
                        // An unknown type code maps to an empty name. The user is warned and the
                        // link is dropped, but execution continues: the empty name is still stored
                        // in FmMain, and none of the name branches below stores a coupler model.
                        if (_couplerName == string.Empty)
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_72, m_LocalMessage_Model.MessageInfo_8, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            DeviceDisConnect(true);
                        }

                        // These two static values are the coupler context for every later feature
                        // lookup, including the per-slave lookups below. A slave-only reload
                        // reuses whatever an earlier call stored here.
                        FmMain.CurrentOnlineCouplerName = _couplerName;
                        FmMain.CurrentOnlineCouplerFirmwareVersion = _ReadFirmwareVersion;

                        // Builds the identity string from four fixed-width parts. Example: Type
                        // 0x01A2 gives "01A2", year 5 gives "05", week 9 gives "09" and serial 42
                        // gives "00042", so the result is "GF2-01A2050900042". Values wider than
                        // the pad width are kept whole, which makes the string longer.
                        string cmd_FunctionCode = _productInfo_Model.Type.ToString("X4");
                        string cmd_YearOfTest = Convert.ToString(_productInfo_Model.YearOfTest).PadLeft(2, '0');
                        string cmd_WeekOfTest = Convert.ToString(_productInfo_Model.WeekOfTest).PadLeft(2, '0');
                        string cmd_SerialNumber = Convert.ToString(_productInfo_Model.SerialNumber).PadLeft(5, '0');

                        _ReadSerialNumber = "GF2-" + cmd_FunctionCode + cmd_YearOfTest + cmd_WeekOfTest + cmd_SerialNumber;
                    }

                    #endregion 讀取模塊資訊

                    #region 讀取模塊設定

                    // Stay時間
                    ushort? _systemStayTime = m_General.GetSystemStayTime(0);
                    // This read and the five after it are independent. A null result, or Invalid
                    // for the recover flag, only clears _CheakError. The raw value, null included,
                    // still goes into the model, and later reads still run after an earlier one
                    // has failed.
                    if (_systemStayTime == null)
                        _CheakError = false;

                    // Recover設定可用
                    FeatureState _recoverEnable = m_General.GetRecoverEnable(0);
                    if (_recoverEnable == FeatureState.Invalid)
                        _CheakError = false;

                    // 讀IP
                    string _ip = m_General.GetIP(0);
                    if (_ip == null)
                        _CheakError = false;

                    // 讀Mask
                    string _mask = m_General.GetMask(0);
                    if (_mask == null)
                        _CheakError = false;

                    // 讀GateWay
                    string _gateWay = m_General.GetGateway(0);
                    if (_gateWay == null)
                        _CheakError = false;

                    // 讀MAC
                    string _mac = m_General.GetMAC(0);
                    if (_mac == null)
                        _CheakError = false;

                    // 根據當前 Coupler 名稱和固件版本，獲取支持的功能集
                    FeatureSupportResult_Model featureSupportResult_Model = ModuleFeatureManager.Instance.GetCouplerSupport(FmMain.CurrentOnlineCouplerName, FmMain.CurrentOnlineCouplerFirmwareVersion);

                    // 確保讀取是否成功後再填入值
                    if (FmMain.CurrentOnlineCouplerName == "GF2-C001T")
                    {
                        // 造型用來抓取值
                        Coupler_Model Couple = new Coupler_Model()
                        {
                            SystemStayTime = _systemStayTime,
                            RecoverEnable = _recoverEnable,
                            EthernetIP = _ip,
                            EthernetMask = _mask,
                            EthernetGateway = _gateWay,
                            EthernetMAC = _mac,

                            SlotID = "0",
                            ModuleName = FmMain.CurrentOnlineCouplerName,
                            FirmwareVersion = _ReadFirmwareVersion,
                            HardwareVersion = _ReadHardwareVersion,
                            SerialNumber = _ReadSerialNumber
                        };

                        // The first three coupler names build identical models, with the name
                        // taken from FmMain. Firmware, model and feature result are always
                        // assigned together on the first list entry, so they stay consistent with
                        // one another.
                        _BusChild.CurrentFirmVer = _ReadFirmwareVersion;
                        _BusChild.CurrentCouplerModel = Couple;
                        _BusChild.featureSupportResult_Model = featureSupportResult_Model;
                    }
                    else if (FmMain.CurrentOnlineCouplerName == "GF2-C002T")
                    {
                        // 造型用來抓取值
                        Coupler_Model Couple = new Coupler_Model()
                        {
                            SystemStayTime = _systemStayTime,
                            RecoverEnable = _recoverEnable,
                            EthernetIP = _ip,
                            EthernetMask = _mask,
                            EthernetGateway = _gateWay,
                            EthernetMAC = _mac,

                            SlotID = "0",
                            ModuleName = FmMain.CurrentOnlineCouplerName,
                            FirmwareVersion = _ReadFirmwareVersion,
                            HardwareVersion = _ReadHardwareVersion,
                            SerialNumber = _ReadSerialNumber
                        };

                        _BusChild.CurrentFirmVer = _ReadFirmwareVersion;
                        _BusChild.CurrentCouplerModel = Couple;
                        _BusChild.featureSupportResult_Model = featureSupportResult_Model;
                    }
                    else if (FmMain.CurrentOnlineCouplerName == "GF2-C003T")
                    {
                        // 造型用來抓取值
                        Coupler_Model Couple = new Coupler_Model()
                        {
                            SystemStayTime = _systemStayTime,
                            RecoverEnable = _recoverEnable,
                            EthernetIP = _ip,
                            EthernetMask = _mask,
                            EthernetGateway = _gateWay,
                            EthernetMAC = _mac,

                            SlotID = "0",
                            ModuleName = FmMain.CurrentOnlineCouplerName,
                            FirmwareVersion = _ReadFirmwareVersion,
                            HardwareVersion = _ReadHardwareVersion,
                            SerialNumber = _ReadSerialNumber
                        };

                        _BusChild.CurrentFirmVer = _ReadFirmwareVersion;
                        _BusChild.CurrentCouplerModel = Couple;
                        _BusChild.featureSupportResult_Model = featureSupportResult_Model;
                    }
                    else if (FmMain.CurrentOnlineCouplerName == "GF2-C004T")
                    {
                        // Only this coupler name also reads a device name. The success flag is
                        // kept on the model beside the returned name, and a failure also marks
                        // slot 0 as failed.
                        bool _isDeviceNameSuccess = m_General.GetDeviceName(out string _deviceName, 0);
                        if (_isDeviceNameSuccess == false)
                            _CheakError = false;

                        // 造型用來抓取值
                        Coupler_Model Couple = new Coupler_Model()
                        {
                            IsDeviceNameSuccess = _isDeviceNameSuccess,
                            DeviceName = _deviceName,

                            SystemStayTime = _systemStayTime,
                            RecoverEnable = _recoverEnable,
                            EthernetIP = _ip,
                            EthernetMask = _mask,
                            EthernetGateway = _gateWay,
                            EthernetMAC = _mac,

                            SlotID = "0",
                            ModuleName = FmMain.CurrentOnlineCouplerName,
                            FirmwareVersion = _ReadFirmwareVersion,
                            HardwareVersion = _ReadHardwareVersion,
                            SerialNumber = _ReadSerialNumber
                        };

                        _BusChild.CurrentFirmVer = _ReadFirmwareVersion;
                        _BusChild.CurrentCouplerModel = Couple;
                        _BusChild.featureSupportResult_Model = featureSupportResult_Model;
                    }

                    // Slot 0 stands for the coupler in the error list, matching the address used
                    // for every coupler read above.
                    if (_CheakError == false)
                        _ErrorSlaveID = _ErrorSlaveID + 0.ToString() + ", ";

                    #endregion 讀取模塊設定

                    // Set even when some reads failed: the flag records that the pass ran, while
                    // failures travel through the error list. The coupler ID is recorded for the
                    // backup update.
                    IsReadCouplerSettings = true;
                    _ListParentID.Add(_BusChild.ID);
                }

                // The slave pass also runs for a single reload, whether or not the coupler pass
                // ran above.
                if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Slave || _RelodType == ENUM_RelodType.Single)
                {
                    List<SlaveModuleInfo_Model> listSlaveInfo = new List<SlaveModuleInfo_Model>();

                    // For a single reload, only slaves whose SlaveID equals the selected node's
                    // ModbusID are read. byte.Parse throws on a non-numeric or out-of-range
                    // ModbusID, which ends in the catch.
                    if (_RelodType == ENUM_RelodType.Single)
                    {
                        CSeriesBusChild busChild = _CSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
                        listSlaveInfo = m_SlaveInfoList.FindAll(m => m.SlaveID == byte.Parse(busChild.ModbusID));
                    }
                    else
                        listSlaveInfo = m_SlaveInfoList;

                    // Each entry's SlaveID addresses the device and locates the tree node, and its
                    // Type selects which settings are read.
                    foreach (SlaveModuleInfo_Model slave in listSlaveInfo)
                    {
                        // Per-module failure flag. Any read in the chosen branch may clear it, and
                        // it decides whether this SlaveID joins the error list.
                        bool _CheakError = true;
                        // Tree nodes are matched by ModbusID. Coupler nodes and gateway children
                        // are excluded by name because gateway children carry their own ModbusIDs
                        // (1, 2, 3 and so on), which would otherwise collide with slave IDs of the
                        // same value.
                        CSeriesBusChild busSlaveTreeChild = _CSeriesBusChildList.Find(m => m.ModbusID == slave.SlaveID.ToString() && !m.Name.Contains("GF2-C") && !m.Name.Contains("Sub"));

                        #region 讀取模塊資訊

                        // 模塊代碼轉為模塊名稱
                        string moduleName = ModuleNameConvert(slave.Type);
                        // A type code with no known name skips the module entirely. Nothing is
                        // read, the module is not added to the error list, and its node is not
                        // copied into the backup.
                        if (moduleName == string.Empty)
                            continue;

                        // Uses the same identity read and serial-number format as the coupler,
                        // addressed by this slave's ID instead of 0.
                        ProductInfo_Model productInfo_Model = m_General.GetProductInfo(slave.SlaveID, 3);
                        if (productInfo_Model == null)
                        {
                            _CheakError = false;
                            _ReadHardwareVersion = null;
                            _ReadFirmwareVersion = null;
                            _ReadSerialNumber = null;
                        }
                        else
                        {
                            _ReadHardwareVersion = productInfo_Model.HardwareVersion;
                            _ReadFirmwareVersion = productInfo_Model.FirmwareVersion;

                            string cmd_FunctionCode = productInfo_Model.Type.ToString("X4");
                            string cmd_YearOfTest = Convert.ToString(productInfo_Model.YearOfTest).PadLeft(2, '0');
                            string cmd_WeekOfTest = Convert.ToString(productInfo_Model.WeekOfTest).PadLeft(2, '0');
                            string cmd_SerialNumber = Convert.ToString(productInfo_Model.SerialNumber).PadLeft(5, '0');

                            _ReadSerialNumber = "GF2-" + cmd_FunctionCode + cmd_YearOfTest + cmd_WeekOfTest + cmd_SerialNumber;
                        }

                        // 根據當前模塊名稱、固件版本、Coupler 名稱和固件版本獲取支持的功能集
                        FeatureSupportResult_Model featureSupportResult_Model = ModuleFeatureManager.Instance.GetFeatureSupport(moduleName, _ReadFirmwareVersion, FmMain.CurrentOnlineCouplerName, FmMain.CurrentOnlineCouplerFirmwareVersion);

                        #endregion 讀取模塊資訊

                        #region 讀取模塊設定

                        // The feature lookup just above runs even when the identity read failed,
                        // in which case it receives a null firmware version. Digital input and
                        // output modules get identity fields only; no channel settings are read
                        // for them.
                        if (moduleName == "GF2-DI01T" || moduleName == "GF2-DI02T")
                        {
                            Digital_Model DI = new Digital_Model()
                            {
                                SlotID = Convert.ToString(slave.SlaveID),
                                ModuleName = moduleName,
                                FirmwareVersion = _ReadFirmwareVersion,
                                HardwareVersion = _ReadHardwareVersion,
                                SerialNumber = _ReadSerialNumber
                            };

                            busSlaveTreeChild.CurrentFirmVer = _ReadFirmwareVersion;
                            busSlaveTreeChild.CurrentDigitalModel = DI;
                            busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;
                        }
                        else if (moduleName == "GF2-DQ01T" || moduleName == "GF2-DQ02T")
                        {
                            Digital_Model DO = new Digital_Model()
                            {
                                SlotID = Convert.ToString(slave.SlaveID),
                                ModuleName = moduleName,
                                FirmwareVersion = _ReadFirmwareVersion,
                                HardwareVersion = _ReadHardwareVersion,
                                SerialNumber = _ReadSerialNumber
                            };

                            busSlaveTreeChild.CurrentFirmVer = _ReadFirmwareVersion;
                            busSlaveTreeChild.CurrentDigitalModel = DO;
                            busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;
                        }
                        else if (moduleName.Contains("GF2-A"))
                        {
                            // 根據型號判斷是電流型還是電壓型
                            bool isVoltageType = moduleName.Contains("1T");

                            // 初始化變數
                            byte? currentMode = null;
                            // Names containing "1T" are treated as voltage types, and all others
                            // in this family as current types. Voltage mode is read as a
                            // per-channel list while current mode is a single value. Only the
                            // matching one is filled, and the other stays null in the model.
                            List<byte?> voltageMode = null;

                            // 讀取模式
                            if (isVoltageType)
                            {
                                // A failed list read is replaced by four null entries, so the
                                // model holds a four-entry list whether or not the read succeeded.
                                // The offset read below is handled the same way.
                                voltageMode = m_Analog.GetAnalogVoltageMode(slave.SlaveID, 0);
                                if (voltageMode == null)
                                {
                                    _CheakError = false;
                                    voltageMode = Enumerable.Repeat<byte?>(null, 4).ToList();
                                }
                            }
                            else
                            {
                                currentMode = m_Analog.GetAnalogCurrentMode(slave.SlaveID, 0);
                                if (currentMode == null)
                                    _CheakError = false;
                            }

                            // 讀取偏移量和限制
                            List<short?> offset = m_Analog.GetOffset(slave.SlaveID, 0);
                            if (offset == null)
                            {
                                _CheakError = false;
                                offset = Enumerable.Repeat<short?>(null, 4).ToList();
                            }

                            // Upper and lower limits come from a single read. On failure, both
                            // lists become four nulls, and only these two lists are copied into
                            // the final model.
                            Analog_Model couplerLimit = m_Analog.GetLimit(slave.SlaveID, 0);
                            if (couplerLimit == null)
                            {
                                _CheakError = false;
                                couplerLimit = new Analog_Model()
                                {
                                    UpperLimit = Enumerable.Repeat<short?>(null, 4).ToList(),
                                    LowerLimit = Enumerable.Repeat<short?>(null, 4).ToList(),
                                };
                            }

                            // 創建模型並填充數據
                            Analog_Model AI = new Analog_Model()
                            {
                                AnalogCurrentMode = currentMode,
                                AnalogVoltageMode = voltageMode,
                                Offset = offset,
                                UpperLimit = couplerLimit.UpperLimit,
                                LowerLimit = couplerLimit.LowerLimit,
                                SlotID = Convert.ToString(slave.SlaveID),
                                ModuleName = moduleName,
                                FirmwareVersion = _ReadFirmwareVersion,
                                HardwareVersion = _ReadHardwareVersion,
                                SerialNumber = _ReadSerialNumber
                            };

                            // 更新 busSlaveTreeChild 的屬性
                            busSlaveTreeChild.CurrentFirmVer = _ReadFirmwareVersion;
                            busSlaveTreeChild.CurrentAnalogModel = AI;
                            busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;
                        }
                        else if (moduleName == "GF2-SP01T")
                        {
                            #region 構型

                            // The gateway node's ID is captured once and used as the ParentID for
                            // every child removed and inserted below.
                            string tempSubModuleParentID = busSlaveTreeChild.ID;

                            // Insert position of the first child, one past the gateway's index,
                            // computed before the old children are removed. Example: a gateway at
                            // index 4 with three sub-modules in its table gets them inserted at
                            // indexes 5, 6 and 7.
                            int _CommunicationModuleIndex = _CSeriesBusChildList.FindIndex(m => m.ID == busSlaveTreeChild.ID) + 1;

                            // 讀取GF2_SP01T填入Tree Node
                            ModbusRTU_Model CouplerModbusRTUSubModuleSize = m_SP01T.GetModbusRTUSubModuleSize(slave.SlaveID, 0);
                            // A failed size read leaves all four counts and sizes null in the
                            // model and marks the module as failed.
                            if (CouplerModbusRTUSubModuleSize == null)
                            {
                                _CheakError = false;
                                CouplerModbusRTUSubModuleSize = new ModbusRTU_Model()
                                {
                                    SubModuleInputCount = null,
                                    SubModuleOutputCount = null,
                                    SubModuleInputSize = null,
                                    SubModuleOutputSize = null,
                                };
                            }

                            // 讀取GF2_SP01T Port Setting
                            List<ModbusRTUPortConfig_Model> CouplerModbusRTUPortConfigList = new List<ModbusRTUPortConfig_Model>();
                            // Ports are numbered 1 to 3. A failed port read still adds an entry
                            // carrying only its port number, so the list always has three entries
                            // in port order.
                            for (byte i = 1; i <= 3; i++)
                            {
                                ModbusRTUPortConfig_Model CouplerModbusRTUPortConfig = m_SP01T.GetModbusRTUPortConfig(slave.SlaveID, i, 0);
                                if (CouplerModbusRTUPortConfig == null)
                                {
                                    _CheakError = false;
                                    CouplerModbusRTUPortConfig = new ModbusRTUPortConfig_Model()
                                    {
                                        Port = i
                                    };
                                }

                                CouplerModbusRTUPortConfigList.Add(CouplerModbusRTUPortConfig);
                            }

                            // 讀取子模塊類型表
                            List<SubModule_Model> subModuleList = m_SP01T.GetSubModuleNumType(slave.SlaveID, 0);
                            // A failed type-table read becomes an empty list and clears
                            // _CheakError. The existing children are then removed and none are
                            // added, which leaves the gateway without children.
                            if (subModuleList == null)
                            {
                                _CheakError = false;
                                subModuleList = new List<SubModule_Model>();
                            }

                            // 移除原本的子模塊節點
                            _CSeriesBusChildList.RemoveAll(x => x.ParentID == tempSubModuleParentID);

                            // 根據讀取的子模塊類型表添加子模塊
                            for (int i = 0; i < subModuleList.Count; i++)
                            {
                                // 取得子模塊類型
                                SubModuleRules_Model subModuleRules_Model = SubModuleRules_Info.GetSubModuleRulesInfo(subModuleList[i].SubModuleType, subModuleList[i].SubModuleFunctionCode, FmMain.CurrentFeature);
                                // Each table entry becomes a new child with a fresh GUID. Its name
                                // comes from the sub-module rules for its type, function code and
                                // FmMain.CurrentFeature, and its ModbusID is its one-based table
                                // position, the index later used to read its configuration. The
                                // post-increment keeps children in table order.
                                _CSeriesBusChildList.Insert(_CommunicationModuleIndex++, new CSeriesBusChild
                                {
                                    ID = Guid.NewGuid().ToString("N"),
                                    ParentID = tempSubModuleParentID,
                                    Name = subModuleRules_Model.SubModuleName,
                                    ModbusID = (i + 1).ToString()
                                });
                            }

                            // 找到所有 ParentID 是此模塊的子節點
                            var subCSeriesBusChildList = _CSeriesBusChildList.FindAll(x => x.ParentID == tempSubModuleParentID);
                            // Children are collected again from the whole list so that each one's
                            // configuration can be read by the index in its ModbusID. Collection
                            // follows insertion order, so child i has ModbusID i + 1.
                            for (int i = 0; i < subCSeriesBusChildList.Count; i++)
                            {
                                string subModuleName = subCSeriesBusChildList[i].Name;
                                SubModule_Model subModule_Model = m_SP01T.GetSubModuleConfig(slave.SlaveID, Convert.ToByte(subCSeriesBusChildList[i].ModbusID), 0);
                                // A failed sub-module read does not clear _CheakError. Instead,
                                // the node gets a default model whose null fields depend on the
                                // name pattern.
                                if (subModule_Model == null)
                                {
                                    #region 如果讀取GF2_SP01T Sub Module失敗則使用預設填入Tree Node

                                    byte subModuleIndex = (byte)(i + 1);
                                    // Name checks run from specific to general. The status,
                                    // control-output and control-status names must be tested
                                    // before the plain "SubM" and "SubF" checks, which would also
                                    // match them and assign the wider default field set. Names
                                    // matching no pattern get only an index and a name.
                                    if (subModuleName.Contains("SubM_Status") || subModuleName.Contains("SubM_Control_Output"))
                                    {
                                        subCSeriesBusChildList[i].CurrentSubModuleModel = new SubModule_Model()
                                        {
                                            SubModuleIndex = subModuleIndex,
                                            ModuleName = subModuleName
                                        };
                                    }
                                    else if (subModuleName.Contains("SubM_Polling_Time") || subModuleName.Contains("SubM_ErrorInfo"))
                                    {
                                        subCSeriesBusChildList[i].CurrentSubModuleModel = new SubModule_Model()
                                        {
                                            SubModuleIndex = subModuleIndex,
                                            ModuleName = subModuleName,
                                            SubModuleByteSwap = null
                                        };
                                    }
                                    else if (subModuleName.Contains("SubF_Control_Status"))
                                    {
                                        subCSeriesBusChildList[i].CurrentSubModuleModel = new SubModule_Model()
                                        {
                                            SubModuleIndex = subModuleIndex,
                                            ModuleName = subModuleName,
                                            SubModulePort = null,
                                            SubModuleByteSwap = null
                                        };
                                    }
                                    else if (subModuleName.Contains("SubM"))
                                    {
                                        subCSeriesBusChildList[i].CurrentSubModuleModel = new SubModule_Model()
                                        {
                                            SubModuleIndex = subModuleIndex,
                                            ModuleName = subModuleName,
                                            SubModuleModbusID = null,
                                            SubModuleFunctionCode = null,
                                            SubModuleAddress = null,
                                            SubModuleSize = null,
                                            SubModulePort = null,
                                            SubModuleByteSwap = null,
                                            SubModuleDelayTime = null
                                        };
                                    }
                                    else if (subModuleName.Contains("SubS"))
                                    {
                                        subCSeriesBusChildList[i].CurrentSubModuleModel = new SubModule_Model()
                                        {
                                            SubModuleIndex = subModuleIndex,
                                            ModuleName = subModuleName,
                                            SubModuleSize = null,
                                            SubModulePort = null,
                                            SubModuleByteSwap = null,
                                        };
                                    }
                                    else if (subModuleName.Contains("SubF"))
                                    {
                                        subCSeriesBusChildList[i].CurrentSubModuleModel = new SubModule_Model()
                                        {
                                            SubModuleIndex = subModuleIndex,
                                            ModuleName = subModuleName,
                                            SubModuleSize = null,
                                            SubModulePort = null,
                                            SubModuleByteSwap = null
                                        };
                                    }
                                    else
                                    {
                                        subCSeriesBusChildList[i].CurrentSubModuleModel = new SubModule_Model()
                                        {
                                            SubModuleIndex = subModuleIndex,
                                            ModuleName = subModuleName
                                        };
                                    }

                                    #endregion 如果讀取GF2_SP01T Sub Module失敗則使用預設填入Tree Node
                                }
                                else
                                {
                                    // The name read back from the device is overwritten with the
                                    // tree node's name, so the node and its model always agree on
                                    // the name.
                                    subModule_Model.ModuleName = subModuleName;
                                    subCSeriesBusChildList[i].CurrentSubModuleModel = subModule_Model;
                                }

                                // Pauses 20 ms after each sub-module read, whether it succeeded or
                                // failed. A gateway with ten children therefore spends at least
                                // 200 ms in this loop.
                                Thread.Sleep(20);
                            }

                            // 重新綁定數據並刷新Tree
                            moduleTreeList.DataSource = _CSeriesBusChildList;
                            // The list is rebound and refreshed because children were removed and
                            // inserted in place. ExpandAll shows the new children under their
                            // gateway.
                            moduleTreeList.RefreshDataSource();
                            moduleTreeList.ExpandAll();

                            // The validity flags start true for all three ports and for the
                            // sub-function settings, since the values come straight from the
                            // device. The sub-module list stored here is the raw type table, not
                            // the child nodes created from it.
                            ModbusRTU_Model couplerModel = new ModbusRTU_Model()
                            {
                                IsPortSettingsCorrect = new List<bool> { true, true, true },
                                IsSubFSettingsCorrect = true,
                                ModbusRTUPortConfigList = CouplerModbusRTUPortConfigList,
                                ModbusRTUSubModuleList = subModuleList,
                                SubModuleInputCount = CouplerModbusRTUSubModuleSize.SubModuleInputCount,
                                SubModuleOutputCount = CouplerModbusRTUSubModuleSize.SubModuleOutputCount,
                                SubModuleInputSize = CouplerModbusRTUSubModuleSize.SubModuleInputSize,
                                SubModuleOutputSize = CouplerModbusRTUSubModuleSize.SubModuleOutputSize,
                                SlotID = Convert.ToString(slave.SlaveID),
                                ModuleName = moduleName,
                                FirmwareVersion = _ReadFirmwareVersion,
                                HardwareVersion = _ReadHardwareVersion,
                                SerialNumber = _ReadSerialNumber
                            };

                            busSlaveTreeChild.CurrentFirmVer = _ReadFirmwareVersion;
                            busSlaveTreeChild.CurrentModbusRTUModel = couplerModel;
                            busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;

                            #endregion 構型
                        }
                        else if (moduleName == "GF2-RT01T" || moduleName == "GF2-TC01T")
                        {
                            // One branch serves both temperature module kinds. isRT chooses
                            // between the resistance configuration read and the thermocouple
                            // configuration read. On failure, each gets four null per-channel
                            // entries and a null unit.
                            bool isRT = moduleName == "GF2-RT01T";

                            // 讀取factor
                            RT_Model couplerTR = null;
                            if (isRT)
                            {
                                couplerTR = m_RT.GetRTDConfig(slave.SlaveID, 0);
                                if (couplerTR == null)
                                {
                                    _CheakError = false;
                                    couplerTR = new RT_Model()
                                    {
                                        ResistanceModeList = Enumerable.Repeat<byte?>(null, 4).ToList(),
                                        WiringMode = null,
                                        TemperatureUnit = null
                                    };
                                }
                            }
                            else
                            {
                                couplerTR = m_RT.GetTCConfig(slave.SlaveID, 0);
                                if (couplerTR == null)
                                {
                                    _CheakError = false;
                                    couplerTR = new RT_Model()
                                    {
                                        SensorType = Enumerable.Repeat<byte?>(null, 4).ToList(),
                                        TemperatureUnit = null
                                    };
                                }
                            }

                            // 讀取Offset
                            List<short?> offset = m_Analog.GetOffset(slave.SlaveID, 0);
                            if (offset == null)
                            {
                                _CheakError = false;
                                offset = Enumerable.Repeat<short?>(null, 4).ToList();
                            }

                            // Only TemperatureUnit and Offset are common to both kinds; the fields
                            // of the other kind are set null. Offsets come from the analog reader,
                            // the same call used for analog modules.
                            RT_Model RT = new RT_Model
                            {
                                ResistanceModeList = isRT ? couplerTR.ResistanceModeList : null,
                                WiringMode = isRT ? couplerTR.WiringMode : null,
                                SensorType = isRT ? null : couplerTR.SensorType,
                                TemperatureUnit = couplerTR.TemperatureUnit,
                                Offset = offset,

                                SlotID = Convert.ToString(slave.SlaveID),
                                ModuleName = moduleName,
                                FirmwareVersion = _ReadFirmwareVersion,
                                HardwareVersion = _ReadHardwareVersion,
                                SerialNumber = _ReadSerialNumber
                            };

                            busSlaveTreeChild.CurrentFirmVer = _ReadFirmwareVersion;
                            busSlaveTreeChild.CurrentRTModel = RT;
                            busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;
                        }
                        else if (moduleName == "GF2-HC01T")
                        {
                            // 讀取構型
                            List<HC_ChannelSetting_Model> hcChannelSetting = new List<HC_ChannelSetting_Model>();
                            // Two channels, indexed 0 and 1, each needing five reads. A failed
                            // scalar read leaves null in the channel entry, and a failed
                            // measurement read is replaced by an all-null measurement model, so
                            // each channel always has a full entry.
                            for (int i = 0; i < 2; i++)
                            {
                                byte? countMode = m_HC.GetHC_CountMode(slave.SlaveID, (byte)i, 0);
                                if (countMode == null)
                                    _CheakError = false;

                                int? defaultCount = m_HC.GetHC_DefaultCount(slave.SlaveID, (byte)i, 0);
                                if (defaultCount == null)
                                    _CheakError = false;

                                byte? encoderMul = m_HC.GetHC_EncoderMul(slave.SlaveID, (byte)i, 0);
                                if (encoderMul == null)
                                    _CheakError = false;

                                (ushort? encoderResolution, byte? encoderFilterLevel) = m_HC.GetHC_EncoderProty(slave.SlaveID, (byte)i, 0);
                                // The encoder property read returns two values and counts as
                                // failed only when both are null. One null alongside a value is
                                // stored as is.
                                if (encoderResolution == null && encoderFilterLevel == null)
                                    _CheakError = false;

                                HC_MeasureProty_Model measureProty = m_HC.GetHC_MeasureProty(slave.SlaveID, (byte)i, 0);
                                if (measureProty == null)
                                {
                                    _CheakError = false;
                                    measureProty = new HC_MeasureProty_Model()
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

                                hcChannelSetting.Add(new HC_ChannelSetting_Model()
                                {
                                    CountMode = countMode,
                                    DefaultCount = defaultCount,
                                    EncoderMul = encoderMul,
                                    EncoderResolution = encoderResolution,
                                    EncoderFilterLevel = encoderFilterLevel,
                                    MeasureProty = measureProty,
                                });
                            }

                            // Input sign type is a single module-wide read after the channel loop.
                            // This counter model has no digital input functions, output modes or
                            // compare tables, so those three are set null.
                            byte? inputSignType = m_HC.GetHC_InputSignType(slave.SlaveID, 0);
                            if (inputSignType == null)
                                _CheakError = false;

                            HC_Model hc_Model = new HC_Model()
                            {
                                ChannelSetting = hcChannelSetting,
                                InputSignType = inputSignType,
                                DIFuncList = null,
                                DOMode = null,
                                DOCompare = null,

                                SlotID = Convert.ToString(slave.SlaveID),
                                ModuleName = moduleName,
                                FirmwareVersion = _ReadFirmwareVersion,
                                HardwareVersion = _ReadHardwareVersion,
                                SerialNumber = _ReadSerialNumber
                            };

                            busSlaveTreeChild.CurrentFirmVer = _ReadFirmwareVersion;
                            busSlaveTreeChild.CurrentHCModel = hc_Model;
                            busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;
                        }
                        else if (moduleName == "GF2-HC02T")
                        {
                            // 讀取構型
                            int? defaultCount = m_HC.GetHC_DefaultCount(slave.SlaveID, 0, 0);
                            // This counter model has one channel, read at index 0, and no
                            // count-mode or input-sign reads, so those fields remain unset in its
                            // model.
                            if (defaultCount == null)
                                _CheakError = false;

                            byte? encoderMul = m_HC.GetHC_EncoderMul(slave.SlaveID, 0, 0);
                            if (encoderMul == null)
                                _CheakError = false;

                            (ushort? encoderResolution, byte? encoderFilterLevel) = m_HC.GetHC_EncoderProty(slave.SlaveID, 0, 0);
                            if (encoderResolution == null && encoderFilterLevel == null)
                                _CheakError = false;

                            HC_MeasureProty_Model measureProty = m_HC.GetHC_MeasureProty(slave.SlaveID, 0, 0);
                            if (measureProty == null)
                            {
                                _CheakError = false;
                                measureProty = new HC_MeasureProty_Model()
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

                            List<HC_ChannelSetting_Model> hcChannelSetting = new List<HC_ChannelSetting_Model>()
                            {
                                new HC_ChannelSetting_Model()
                                {
                                    DefaultCount = defaultCount,
                                    EncoderMul = encoderMul,
                                    EncoderResolution = encoderResolution,
                                    EncoderFilterLevel = encoderFilterLevel,
                                    MeasureProty = measureProty,
                                }
                            };

                            // Two digital input functions, at indexes 0 and 1. Failed reads are
                            // stored as null, so the list always has two entries.
                            List<byte?> diFunc = new List<byte?>();
                            for (int i = 0; i < 2; i++)
                            {
                                byte? dIFunc = m_HC.GetHC_DIFunc(slave.SlaveID, (byte)i, 0);
                                if (dIFunc == null)
                                    _CheakError = false;

                                diFunc.Add(dIFunc);
                            }

                            List<HC_DOMode_Model> dOMode = new List<HC_DOMode_Model>();
                            // Four outputs. A failed mode read is replaced by an all-null mode, so
                            // each output keeps an entry.
                            for (int i = 0; i < 4; i++)
                            {
                                HC_DOMode_Model hC_DOMode = m_HC.GetHC_DO_Mode(slave.SlaveID, (byte)i, 0);
                                if (hC_DOMode == null)
                                {
                                    _CheakError = false;
                                    hC_DOMode = new HC_DOMode_Model()
                                    {
                                        ControlMode = null,
                                        DOIntSrc = null,
                                        DOIntStatus = null
                                    };
                                }
                                dOMode.Add(hC_DOMode);
                            }

                            List<List<HC_DOCompare_Model>> dOCompare = new List<List<HC_DOCompare_Model>>();
                            // The compare table is 4 outputs by 10 entries, read one entry at a
                            // time: 40 reads. Each failure leaves an all-null entry, so
                            // dOCompare[i][j] exists for every i below 4 and j below 10. With the
                            // other reads, this branch issues 50 device requests.
                            for (int i = 0; i < 4; i++)
                            {
                                List<HC_DOCompare_Model> hCDOGroup = new List<HC_DOCompare_Model>();
                                for (int j = 0; j < 10; j++)
                                {
                                    HC_DOCompare_Model hCDO = m_HC.GetHC_DO_Compare(slave.SlaveID, (byte)i, (byte)j, 0);
                                    if (hCDO == null)
                                    {
                                        _CheakError = false;
                                        hCDO = new HC_DOCompare_Model()
                                        {
                                            CompareValue = null,
                                            CompareCondition = null,
                                            OutputState = null,
                                            HoldingTime = null
                                        };
                                    }
                                    hCDOGroup.Add(hCDO);
                                }
                                dOCompare.Add(hCDOGroup);
                            }

                            HC_Model hc_Model = new HC_Model()
                            {
                                ChannelSetting = hcChannelSetting,
                                DIFuncList = diFunc,
                                DOMode = dOMode,
                                DOCompare = dOCompare,

                                SlotID = Convert.ToString(slave.SlaveID),
                                ModuleName = moduleName,
                                FirmwareVersion = _ReadFirmwareVersion,
                                HardwareVersion = _ReadHardwareVersion,
                                SerialNumber = _ReadSerialNumber
                            };

                            busSlaveTreeChild.CurrentFirmVer = _ReadFirmwareVersion;
                            busSlaveTreeChild.CurrentHCModel = hc_Model;
                            busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;
                        }

                        #endregion 讀取模塊設定

                        // Records the node for the backup update. For the gateway, the IDs of its
                        // newly created children are added too, because their GUIDs are new and
                        // the backup has no entries for them yet.
                        if (busSlaveTreeChild != null)
                        {
                            _ListParentID.Add(busSlaveTreeChild.ID);
                            if (moduleName.Contains("GF2-SP01T"))
                            {
                                var subModleList = _CSeriesBusChildList.FindAll(x => x.ParentID == busSlaveTreeChild.ID);
                                _ListParentID.AddRange(subModleList.Select(m => m.ID));
                            }
                        }

                        // A module is listed once per pass, however many of its reads failed.
                        if (_CheakError == false)
                            _ErrorSlaveID = _ErrorSlaveID + slave.SlaveID.ToString() + ", ";
                    }

                    // Like the coupler flag, this is set once the loop finishes, even if every
                    // slave failed or no slave was listed.
                    IsReadSlaveSettings = true;
                }

                // The JSON round trips below act as a deep copy. Replace makes deserialization
                // overwrite collections that a constructor may have pre-filled instead of adding
                // to them. Ignore skips object references that would loop back during
                // serialization.
                JsonSerializerSettings settings = new JsonSerializerSettings
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace,
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                };
                // A full reload replaces the whole backup with a copy of the current list, so
                // stale entries, including removed gateway children, disappear.
                if (_RelodType == ENUM_RelodType.All)
                {
                    // 將新的配置序列化為 JSON 字串
                    string serializedString = JsonConvert.SerializeObject(_CSeriesBusChildList, settings);
                    // 反序列化為備份列表
                    _CSeriesBusChildList_Backup = JsonConvert.DeserializeObject<List<CSeriesBusChild>>(serializedString, settings);
                }
                else if (_ListParentID.Count > 0)
                {
                    // Partial reloads first drop the backup's old children of every refreshed
                    // gateway, matched by ParentID; a gateway is recognized by its node name in
                    // the live list. Without this step, child entries with obsolete GUIDs would
                    // stay in the backup.
                    foreach (string Cm111Id in _ListParentID.Where(guid => _CSeriesBusChildList.FirstOrDefault(k => k.ID == guid)?.Name == "GF2-SP01T").ToList())
                    {
                        _CSeriesBusChildList_Backup?.RemoveAll(x => x.ParentID == Cm111Id);
                    }

                    // Distinct avoids copying the same node twice. A backup entry with the same ID
                    // is replaced in place, a new ID such as a fresh gateway child is appended at
                    // the end of the backup, and a missing backup (the ?? -1 path) is rebuilt
                    // below.
                    foreach (string guid in _ListParentID.Distinct())
                    {
                        // 根據 GUID 查找父節點
                        CSeriesBusChild parent = _CSeriesBusChildList.FirstOrDefault(m => m.ID == guid);
                        if (parent != null)
                        {
                            // 更新 _CSeriesBusChildList_Backup 中對應的節點
                            int backupIndex = _CSeriesBusChildList_Backup?.FindIndex(m => m.ID == guid) ?? -1;
                            string serializedString = JsonConvert.SerializeObject(parent, settings);
                            if (backupIndex >= 0)
                                _CSeriesBusChildList_Backup[backupIndex] = JsonConvert.DeserializeObject<CSeriesBusChild>(serializedString, settings);
                            else if (_CSeriesBusChildList_Backup != null)
                                _CSeriesBusChildList_Backup.Add(JsonConvert.DeserializeObject<CSeriesBusChild>(serializedString, settings));
                            else
                            {
                                // With no backup yet, the whole live list is copied. Later
                                // iterations then find their IDs in it and replace them with equal
                                // copies.
                                string serializedString2 = JsonConvert.SerializeObject(_CSeriesBusChildList, settings);
                                _CSeriesBusChildList_Backup = JsonConvert.DeserializeObject<List<CSeriesBusChild>>(serializedString2, settings);
                            }
                        }
                    }
                }

                // Removes the trailing ", " and places the slot list between the prefix and suffix
                // texts. Example: "0, 3, " becomes "0, 3".
                if (_ErrorSlaveID != string.Empty)
                {
                    _ErrorSlaveID = _ErrorSlaveID.Remove(_ErrorSlaveID.Length - 2, 2);
                    _ErrorMessage = _ErrorMessage + _ErrorSlaveID + m_LocalMessage_Model.MessageInfo_43;
                    return _ErrorMessage;
                }
                else
                    return string.Empty;
            }
            catch (Exception)
            {
                // Any exception, whether from a device call, a parse, a missing node or
                // serialization, aborts the whole reload. Both read flags are cleared even if one
                // pass had completed, and the returned text carries no exception details.
                IsReadCouplerSettings = false;
                IsReadSlaveSettings = false;

                return m_LocalLog_Model.PrintLogInfo_5;
            }
        }

        #endregion
    }
}
