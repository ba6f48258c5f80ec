/*
 * Reads the gateway's settings and each listed slave module's settings over Modbus TCP, and scans
 * the bus for attached modules. TCP_ModuleSettingsLoad fills per-module models on the entries of
 * _MSeriesBusChildList and saves a deep copy into _MSeriesBusChildList_Backup. It returns an empty
 * string when everything answered, or otherwise a message built from localized fragments and
 * module IDs. Its slave section walks m_SlaveInfoList, which MS_SearchProcess replaces on each
 * scan. SearchModule checks preconditions for the current online mode, resets the progress bar and
 * starts m_BackgroundWorker. MS_SearchProcess polls the bus through m_MSeriesMSGeneral, reports
 * progress through that worker, and writes the found list back.
 */
#region Using directives

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using i_Designer.ENUMS.PrintLog;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using DevExpress.XtraTreeList;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using System.Linq;
using i_Designer.ENUMS;

#endregion

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : XtraUserControl
    {
        #region 讀取模組資訊

        /// <summary>
        /// _RelodType selects the sections to run: All runs the gateway and slave sections; Master
        /// runs only the gateway; Slave runs only the slaves; Single runs only the module selected
        /// by FmMain.CurrentOnlineGUID. Each failed read clears a success flag and the method
        /// carries on, so one bad register does not stop the rest. Failures are collected into
        /// three comma-separated ID strings that become the returned message.
        /// </summary>
        public string TCP_ModuleSettingsLoad(i_Designer.ENUMS.ENUM_RelodType _RelodType)
        {
            // Each error string collects entries as "ID, " with a trailing separator. Before
            // display, the last two characters are cut off, so offline IDs 3 and 5 become "3, 5, "
            // and are shown as "3, 5".
            string returnStr = string.Empty, error_SlaveOffline = string.Empty, error_TypeInvalid = string.Empty, error_Response = string.Empty;
            try
            {
                if (_RelodType == i_Designer.ENUMS.ENUM_RelodType.All || _RelodType == i_Designer.ENUMS.ENUM_RelodType.Master)
                {
                    // The flag is set as soon as the gateway section starts, whether or not the
                    // reads that follow succeed.
                    IsReadCouplerSettings = true;
                    bool isSuccess = true;

                    string firmwareVersion = string.Empty, hardwareVersion = string.Empty, serialNumber_GW = string.Empty;

                    // The first bus entry is taken as the gateway. An empty list throws here, and
                    // the catch below returns that exception's message.
                    MSeriesBusChild master = _MSeriesBusChildList[0];
                    // The gateway section connects on port 2502 and the slave section on port 502.
                    // If the connection fails, these early returns give MessageInfo_12 and skip
                    // the splash close, the tree refresh and the backup copy at the end.
                    if (!InitModbus_TCP(Properties.Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
                    {
                        return m_LocalMessage_Model.MessageInfo_12;
                    }

                    // A null address, mask, gateway or MAC only marks the gateway read as failed.
                    // The null value is still stored in the model.
                    string ip = m_MSeriesGWGeneral.GetIP(3);
                    if (ip == null)
                    {
                        isSuccess = false;
                    }
                    string mask = m_MSeriesGWGeneral.GetMask(3);
                    if (mask == null)
                    {
                        isSuccess = false;
                    }
                    string gateway = m_MSeriesGWGeneral.GetGateway(3);
                    if (gateway == null)
                    {
                        isSuccess = false;
                    }
                    string mac = m_MSeriesGWGeneral.GetMAC(3);
                    if (mac == null)
                    {
                        isSuccess = false;
                    }

                    // These are parallel lists indexed by RS-485 channel. Every loop pass adds
                    // exactly one entry to each list, null when a read failed, so all of them keep
                    // a length equal to rS485ChannelCount.
                    List<ushort?> rS485_Mode = new List<ushort?>();
                    List<ushort?> rS485_Timeout = new List<ushort?>();
                    List<ushort?> rS485_BaudRate = new List<ushort?>();
                    List<byte?> rS485_CommunicationMode = new List<byte?>();
                    List<ushort?> rS485_Parity = new List<ushort?>();
                    List<ushort?> rS485_DataBits = new List<ushort?>();
                    List<ushort?> rS485_StopBits = new List<ushort?>();
                    List<string> rS485_IP = new List<string>();
                    List<byte?> rS485_MappingStartID = new List<byte?>();
                    List<byte?> rS485_MappingEndID = new List<byte?>();

                    string series = string.Empty;
                    int rS485ChannelCount = 0;
                    // MS_MODE has four RS-485 channels and GWRM02N_MODE has one. In any other mode
                    // the count stays 0, so the channel loop is skipped and the model name stays
                    // empty.
                    if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
                    {
                        rS485ChannelCount = 4;
                        series = "GFGW-RM01N";
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                    {
                        rS485ChannelCount = 1;
                        series = "GFGW-RM02N";
                    }

                    for (int i = 0; i < rS485ChannelCount; i++)
                    {
                        // Mode and timeout arrive together as one tuple. If either is null, the
                        // channel counts as failed, and both values are still added.
                        var (mode, timeout) = m_MSeriesGWGeneral.GetRS485ModeAndTimeout((byte)i, 3);
                        if (mode == null || timeout == null)
                        {
                            isSuccess = false;
                        }
                        rS485_Mode.Add(mode);
                        rS485_Timeout.Add(timeout);

                        var baudrate = m_MSeriesGWGeneral.GetRS485BaudRate((byte)i, 3);
                        if (baudrate == null)
                        {
                            isSuccess = false;
                        }
                        rS485_BaudRate.Add(baudrate);

                        var parity = m_MSeriesGWGeneral.GetRS485Parity((byte)i, 3);
                        if (parity == null)
                        {
                            isSuccess = false;
                        }
                        rS485_Parity.Add(parity);

                        var databits = m_MSeriesGWGeneral.GetRS485DataBits((byte)i, 3);
                        if (databits == null)
                        {
                            isSuccess = false;
                        }
                        rS485_DataBits.Add(databits);

                        var stopbits = m_MSeriesGWGeneral.GetRS485StopBits((byte)i, 3);
                        if (stopbits == null)
                        {
                            isSuccess = false;
                        }
                        rS485_StopBits.Add(stopbits);

                        // The communication mode is derived from the parity, data-bits and
                        // stop-bits values just read. (0,0,1) gives 0, (0,0,0) gives 1, (1,0,0)
                        // gives 2, and (2,0,0) gives 3. The conditions exclude one another, so at
                        // most one of them matches. Any other combination, including one with a
                        // null, leaves the mode null. For example, parity 1, data bits 0 and stop
                        // bits 0 give mode 2.
                        byte? communicationmode = null;
                        if (rS485_Parity[i] == 0 && rS485_DataBits[i] == 0 && rS485_StopBits[i] == 1)
                        {
                            communicationmode = 0;
                        }
                        if (rS485_Parity[i] == 0 && rS485_DataBits[i] == 0 && rS485_StopBits[i] == 0)
                        {
                            communicationmode = 1;
                        }
                        if (rS485_Parity[i] == 1 && rS485_DataBits[i] == 0 && rS485_StopBits[i] == 0)
                        {
                            communicationmode = 2;
                        }
                        if (rS485_Parity[i] == 2 && rS485_DataBits[i] == 0 && rS485_StopBits[i] == 0)
                        {
                            communicationmode = 3;
                        }
                        rS485_CommunicationMode.Add(communicationmode);

                        // Unlike the other channel reads, this one is judged failed by an empty
                        // string, not by null.
                        string Ip = m_MSeriesGWGeneral.GetRS485IP((byte)i, 3);
                        if (Ip == "")
                        {
                            isSuccess = false;
                        }
                        rS485_IP.Add(Ip);

                        var (startID, endID) = m_MSeriesGWGeneral.GetRS485IDRange((byte)i, 3);
                        if (startID == null || endID == null)
                        {
                            isSuccess = false;
                        }
                        rS485_MappingStartID.Add(startID);
                        rS485_MappingEndID.Add(endID);
                    }

                    // Version, series, type and serial number are read from Modbus ID 250, the
                    // same ID stored as the gateway model's ModbusID. A failure is detected here
                    // by an empty string.
                    firmwareVersion = m_MSeriesGWGeneral.GetFirmwareVer(250, 3);
                    if (firmwareVersion == string.Empty)
                    {
                        isSuccess = false;
                    }
                    hardwareVersion = m_MSeriesGWGeneral.GetHardwareVer(250, 3);
                    if (hardwareVersion == string.Empty)
                    {
                        isSuccess = false;
                    }
                    var seriesStr = m_MSeriesGWGeneral.GetSeries(250, 3);
                    if (seriesStr == string.Empty)
                    {
                        isSuccess = false;
                    }

                    ushort? moduleType = m_MSeriesGWGeneral.GetModuleType(250, 3);
                    // The module type is zero-padded to four digits, so type 12 becomes "0012". A
                    // null type gives an empty string, which marks the read as failed.
                    var type = moduleType.HasValue ? moduleType.Value.ToString().PadLeft(4, '0') : string.Empty;
                    if (type == string.Empty)
                    {
                        isSuccess = false;
                    }
                    string serialNumber = m_MSeriesGWGeneral.GetSerialNumber(250, 3);
                    if (serialNumber == string.Empty)
                    {
                        isSuccess = false;
                    }
                    // The displayed serial number joins series, padded type and raw serial number.
                    // For example, series "AB", type 12 and serial "345" give "AB0012345".
                    serialNumber_GW = seriesStr + type + serialNumber;

                    Gateway_Model gateway_Model = new Gateway_Model
                    {
                        ModbusID = 250,
                        ModuleName = series,
                        EthernetIP = ip,
                        EthernetMask = mask,
                        EthernetGateway = gateway,
                        EthernetMAC = mac,
                        RS485Mode = rS485_Mode,
                        RS485Timeout = rS485_Timeout,
                        RS485BaudRate = rS485_BaudRate,
                        RS485CommunicationMode = rS485_CommunicationMode,
                        RS485Parity = rS485_Parity,
                        RS485DataBits = rS485_DataBits,
                        RS485StopBits = rS485_StopBits,
                        RS485IP = rS485_IP,
                        RS485MappingStartID = rS485_MappingStartID,
                        RS485MappingEndID = rS485_MappingEndID,
                        FirmwareVersion = firmwareVersion,
                        HardwareVersion = hardwareVersion,
                        SerialNumber = serialNumber_GW
                    };

                    // The model is replaced on the existing gateway entry instead of adding a new
                    // entry, so the tree list keeps the same nodes.
                    master.CurrentFirmVer = firmwareVersion;
                    master.CurrentGatewayModel = gateway_Model;
                    if (!isSuccess)
                    {
                        // A gateway failure is added to the same list as slave IDs that gave no
                        // answer, so both appear in one message section.
                        error_Response += "Gateway模組, ";
                    }
                }

                if (_RelodType == i_Designer.ENUMS.ENUM_RelodType.All || _RelodType == i_Designer.ENUMS.ENUM_RelodType.Slave || _RelodType == i_Designer.ENUMS.ENUM_RelodType.Single)
                {
                    // As with the gateway flag, this is set when the slave section starts,
                    // regardless of the outcome.
                    IsReadSlaveSettings = true;
                    List<SlaveModuleInfo_Model> slaveList = new List<SlaveModuleInfo_Model>();

                    if (_RelodType == i_Designer.ENUMS.ENUM_RelodType.Single)
                    {
                        // For a single reload, the selected bus entry's ModbusID text is parsed to
                        // a byte. Only entries in m_SlaveInfoList with that SlaveID are kept, so
                        // normally one module is read.
                        MSeriesBusChild busChild = _MSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
                        slaveList = m_SlaveInfoList.FindAll(m => m.SlaveID == byte.Parse(busChild.ModbusID));
                    }
                    else
                    {
                        // Here the scan list itself is iterated, not a copy. Its contents come
                        // from the last MS_SearchProcess run.
                        slaveList = m_SlaveInfoList;
                    }

                    if (!InitModbus_TCP(Properties.Settings.Default.MSeriesDeviceIPAddress, 502, 300, 1000))
                    {
                        return m_LocalMessage_Model.MessageInfo_12;
                    }

                    foreach (var item in slaveList)  //找出子模組
                    {
                        // The flags are per module: alive comes from the bus, type-correct from
                        // the name lookup, and success from the register reads. Each flag later
                        // feeds its own error list.
                        bool isModuleAlive = false, isSuccess = true, isModuleTypeCorrect = true;
                        string firmwareVersion = null, serialNumber = null, series = null, type = null, serialNumber_M = null;
                        ushort? moduleType = null;

                        // The bus entry is matched by comparing its ModbusID string with the slave
                        // ID turned into text.
                        MSeriesBusChild busChild = _MSeriesBusChildList.Find(m => m.ModbusID == item.SlaveID.ToString());
                        // The numeric type reported by the scan is turned into a model name. An
                        // empty name marks the type as unknown, so no model branch below matches,
                        // and the ID is only listed as an invalid type.
                        string moduleName = ModuleNameConvert(item.Type);
                        if (moduleName == string.Empty)
                        {
                            isModuleTypeCorrect = false;
                        }

                        // Version data is read only from modules that answer. For an offline
                        // module, the firmware version and serial number stay null in the model
                        // built below.
                        isModuleAlive = m_MSeriesGWGeneral.GetSlaveIDAlive(Convert.ToByte(item.SlaveID), 3);
                        if (isModuleAlive)
                        {
                            isModuleAlive = true;

                            firmwareVersion = m_MSeriesGWGeneral.GetFirmwareVer(item.SlaveID, 3);
                            if (firmwareVersion == null)
                            {
                                isSuccess = false;
                            }

                            series = m_MSeriesGWGeneral.GetSeries(item.SlaveID, 3);
                            if (series == null)
                            {
                                isSuccess = false;
                            }

                            moduleType = m_MSeriesGWGeneral.GetModuleType(item.SlaveID, 3);
                            if (moduleType == null)
                            {
                                isSuccess = false;
                            }
                            else
                            {
                                type = moduleType.Value.ToString().PadLeft(4, '0');
                            }

                            serialNumber = m_MSeriesGWGeneral.GetSerialNumber(item.SlaveID, 3);
                            if (serialNumber == null)
                            {
                                isSuccess = false;
                            }

                            // String concatenation treats null parts as empty. If the series read
                            // fails and type is 12 with serial "345", the result is "0012345".
                            serialNumber_M = series + type + serialNumber;
                        }

                        // Plain digital and relay modules store only identity data. The other
                        // branches also read configuration registers.
                        if (moduleName == "GFDI-RM01N" || moduleName == "GFDO-RM01N" || moduleName == "GFDO-RM02N")
                        {
                            Digital_Model digital_Model = new Digital_Model
                            {
                                ModbusID = item.SlaveID,
                                ModuleName = moduleName,
                                isModuleAlive = isModuleAlive,
                                IsModuleTypeCorrect = isModuleTypeCorrect,
                                FirmwareVersion = firmwareVersion,
                                SerialNumber = serialNumber_M

                            };
                            busChild.CurrentFirmVer = firmwareVersion;
                            busChild.CurrentDigitalModel = digital_Model;
                        }
                        else if (moduleName == "GFDI-RM02N")
                        {
                            // A filter state equal to FeatureState.DEFAULT is counted as a failed
                            // read. This read and the filter-time read run even when the module
                            // did not answer the alive check.
                            var filterEnable = m_MSeriesGWGeneral.GetFilterEnable(item.SlaveID, 3);
                            if (filterEnable == FeatureState.DEFAULT)
                            {
                                isSuccess = false;
                            }

                            var lowPassFilterTime = m_MSeriesGWGeneral.GetFilterTime(item.SlaveID, 3);
                            if (lowPassFilterTime == null)
                            {
                                isSuccess = false;
                            }

                            Digital_Model digital_Model = new Digital_Model
                            {
                                ModbusID = item.SlaveID,
                                ModuleName = moduleName,
                                isModuleAlive = isModuleAlive,
                                IsModuleTypeCorrect = isModuleTypeCorrect,
                                FilterEnable = filterEnable,
                                FilterTime = lowPassFilterTime,
                                FirmwareVersion = firmwareVersion,
                                SerialNumber = serialNumber_M
                            };
                            busChild.CurrentFirmVer = firmwareVersion;
                            busChild.CurrentDigitalModel = digital_Model;
                        }
                        else if (moduleName == "GFAI-RM10" || moduleName == "GFAO-RM10" || moduleName == "GFAX-RM10" || moduleName == "GFAI-RM10N")
                        {
                            // On a failed read, each list is replaced with four default entries.
                            // For nullable element types these are four nulls, so the model always
                            // holds four-channel lists.
                            var AD_VoltageMode1 = m_MSeriesGWGeneral.GetAnalogVoltageMode(item.SlaveID, 3);
                            if (AD_VoltageMode1 == null)
                            {
                                isSuccess = false;
                                AD_VoltageMode1 = new List<byte?> { default, default, default, default };
                            }

                            var Offset = m_MSeriesGWGeneral.GetOffset(item.SlaveID, 3);
                            if (Offset == null)
                            {
                                isSuccess = false;
                                Offset = new List<short?> { default, default, default, default };
                            }

                            // GetLimit returns both limit lists in one Analog_Model. Only its
                            // UpperLimit and LowerLimit are copied into the model that is stored.
                            Analog_Model _AitAoLimit_Model = m_MSeriesGWGeneral.GetLimit(item.SlaveID, 3);
                            if (_AitAoLimit_Model == null)
                            {
                                isSuccess = false;
                                _AitAoLimit_Model = new Analog_Model
                                {
                                    UpperLimit = new List<short?> { default, default, default, default },
                                    LowerLimit = new List<short?> { default, default, default, default }
                                };
                            }

                            Analog_Model analog_Model = new Analog_Model
                            {
                                ModbusID = item.SlaveID,
                                ModuleName = moduleName,
                                isModuleAlive = isModuleAlive,
                                IsModuleTypeCorrect = isModuleTypeCorrect,
                                AnalogVoltageMode = AD_VoltageMode1,
                                Offset = Offset,
                                LowerLimit = _AitAoLimit_Model.LowerLimit,
                                UpperLimit = _AitAoLimit_Model.UpperLimit,
                                FirmwareVersion = firmwareVersion,
                                SerialNumber = serialNumber_M
                            };
                            busChild.CurrentFirmVer = firmwareVersion;
                            busChild.CurrentAnalogModel = analog_Model;
                        }
                        else if (moduleName == "GFAI-RM11" || moduleName == "GFAO-RM11" || moduleName == "GFAX-RM11" || moduleName == "GFAI-RM11N"
                            || moduleName == "GFAI-RM20" || moduleName == "GFAO-RM20" || moduleName == "GFAX-RM20" || moduleName == "GFAI-RM20N"
                            || moduleName == "GFAI-RM21" || moduleName == "GFAO-RM21" || moduleName == "GFAX-RM21" || moduleName == "GFAI-RM21N")
                        {
                            // This group has no voltage-mode register. Only offset and limits are
                            // read, with the same four-entry fallback as above.
                            var Offset = m_MSeriesGWGeneral.GetOffset(item.SlaveID, 3);
                            if (Offset == null)
                            {
                                isSuccess = false;
                                Offset = new List<short?> { default, default, default, default };
                            }

                            Analog_Model _AitAoLimit_Model = m_MSeriesGWGeneral.GetLimit(item.SlaveID, 3);
                            if (_AitAoLimit_Model == null)
                            {
                                isSuccess = false;
                                _AitAoLimit_Model = new Analog_Model
                                {
                                    UpperLimit = new List<short?> { default, default, default, default },
                                    LowerLimit = new List<short?> { default, default, default, default }
                                };
                            }

                            Analog_Model analog_Model = new Analog_Model
                            {
                                ModbusID = item.SlaveID,
                                ModuleName = moduleName,
                                isModuleAlive = isModuleAlive,
                                IsModuleTypeCorrect = isModuleTypeCorrect,
                                Offset = Offset,
                                LowerLimit = _AitAoLimit_Model.LowerLimit,
                                UpperLimit = _AitAoLimit_Model.UpperLimit,
                                FirmwareVersion = firmwareVersion,
                                SerialNumber = serialNumber_M
                            };
                            busChild.CurrentFirmVer = firmwareVersion;
                            busChild.CurrentAnalogModel = analog_Model;
                        }
                        else if (moduleName == "GFRT-RM01")
                        {
                            var Offset = m_MSeriesGWGeneral.GetOffset(item.SlaveID, 3);
                            if (Offset == null)
                            {
                                isSuccess = false;
                                Offset = new List<short?> { default, default, default, default };
                            }

                            RT_Model RTParam = m_MSeriesGWGeneral.GetRTDParam(item.SlaveID, 3);
                            if (RTParam == null)
                            {
                                isSuccess = false;
                                RTParam = new RT_Model
                                {
                                    ResistanceMode = default,
                                    WiringMode = default,
                                    TemperatureUnit = default
                                };
                            }

                            RT_Model rT_Model = new RT_Model
                            {
                                ModbusID = item.SlaveID,
                                ModuleName = moduleName,
                                isModuleAlive = isModuleAlive,
                                IsModuleTypeCorrect = isModuleTypeCorrect,
                                ResistanceMode = RTParam.ResistanceMode,
                                WiringMode = RTParam.WiringMode,
                                TemperatureUnit = RTParam.TemperatureUnit,
                                Offset = Offset,
                                FirmwareVersion = firmwareVersion,
                                SerialNumber = serialNumber_M
                            };
                            busChild.CurrentFirmVer = firmwareVersion;
                            busChild.CurrentRTModel = rT_Model;
                        }
                        else if (moduleName == "GFAR-RM10" || moduleName == "GFAR-RM11" || moduleName == "GFAR-RM20" || moduleName == "GFAR-RM21")
                        {
                            // Relay modules, like the first digital group, store only identity
                            // data and never clear isSuccess beyond the alive-check reads.
                            Relay_Model relay_Model = new Relay_Model
                            {
                                ModbusID = item.SlaveID,
                                ModuleName = moduleName,
                                isModuleAlive = isModuleAlive,
                                IsModuleTypeCorrect = isModuleTypeCorrect,
                                FirmwareVersion = firmwareVersion,
                                SerialNumber = serialNumber_M
                            };
                            busChild.CurrentFirmVer = firmwareVersion;
                            busChild.CurrentRelayModel = relay_Model;
                        }

                        // All three lists are checked for every module, so one ID can show up in
                        // several of them. The offline and no-response overlap is removed below.
                        if (!isModuleAlive)
                        {
                            error_SlaveOffline = error_SlaveOffline + item.SlaveID.ToString() + ", ";
                        }

                        if (!isModuleTypeCorrect)
                        {
                            error_TypeInvalid = error_TypeInvalid + item.SlaveID.ToString() + ", ";
                        }

                        if (!isSuccess)
                        {
                            error_Response = error_Response + item.SlaveID.ToString() + ", ";
                        }
                    }
                }

                // The splash screen is closed before the tree is refreshed and before any message
                // is returned.
                CloseSplashScreen();

                // The tree list is refreshed so it shows the models just assigned to the bus
                // entries.
                moduleTreeList.RefreshDataSource();

                // Replace makes deserialization overwrite collections that constructors create,
                // instead of appending to them. Ignore skips references that loop back, which
                // would otherwise stop serialization.
                var jsonSerializerSettings = new JsonSerializerSettings
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace,
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                };

                // The JSON round trip produces a deep copy. Later edits to the live bus entries
                // therefore do not change _MSeriesBusChildList_Backup.
                string result = JsonConvert.SerializeObject(_MSeriesBusChildList, jsonSerializerSettings);
                _MSeriesBusChildList_Backup = JsonConvert.DeserializeObject<List<MSeriesBusChild>>(result, jsonSerializerSettings);

                if (error_SlaveOffline != string.Empty || error_TypeInvalid != string.Empty || error_Response != string.Empty)
                {
                    //去重
                    HashSet<string> defSlaveOfflineSet = new HashSet<string>(error_SlaveOffline.Split(',').Select(x => x.Trim()).Where(x => !string.IsNullOrWhiteSpace(x)));
                    // IDs that are already listed as offline are removed from the no-response
                    // list. A trailing ", " is then appended again so the Remove below cuts the
                    // same two characters. For example, offline "3, " and response "3, 7, " leave
                    // the response as "7, ", shown as "7".
                    error_Response = string.Concat(error_Response.Split(',').Select(x => x.Trim()).Where(x => !string.IsNullOrWhiteSpace(x) && !defSlaveOfflineSet.Contains(x)).Select(x => x + ", "));

                    string message = string.Empty;
                    // The offline and invalid-type IDs share one section, which opens with
                    // MessageInfo_106 and closes with MessageInfo_120. Each list that is present
                    // is followed by its own fragment.
                    if (error_SlaveOffline != string.Empty || error_TypeInvalid != string.Empty)
                    {
                        message += m_LocalMessage_Model.MessageInfo_106;
                        if (error_SlaveOffline != string.Empty)
                        {
                            message = message + error_SlaveOffline.Remove(error_SlaveOffline.Length - 2, 2) + m_LocalMessage_Model.MessageInfo_121;
                        }
                        if (error_TypeInvalid != string.Empty)
                        {
                            message = message + error_TypeInvalid.Remove(error_TypeInvalid.Length - 2, 2) + m_LocalMessage_Model.MessageInfo_122;
                        }
                        message += m_LocalMessage_Model.MessageInfo_120;
                    }
                    // The no-response section is added after the first section and starts with
                    // MessageInfo_106 again, so both sections can appear in the same message.
                    if (error_Response != string.Empty)
                    {
                        message += m_LocalMessage_Model.MessageInfo_106;
                        if (error_Response != string.Empty)
                        {
                            message = message + error_Response.Remove(error_Response.Length - 2, 2) + m_LocalMessage_Model.MessageInfo_123;
                        }
                        message += m_LocalMessage_Model.MessageInfo_124;
                    }
                    return message;
                }

                // An empty return means every section read completely, with no offline, unknown or
                // silent module.
                returnStr = string.Empty;
            }
            catch (Exception e)
            {
                CloseSplashScreen();
                // On any exception, the message text is returned in place of the localized report,
                // and no backup copy is made.
                returnStr = e.Message;
            }

            return returnStr;
        }
        #endregion

        #region 掃描模組
        /// <summary>
        /// Only prepares the scan and starts the background worker. The polling itself runs later
        /// in MS_SearchProcess, so the method returns before any module is found.
        /// </summary>
        public void SearchModule()
        {
            // The tag is set and IsModuleNull is raised before any precondition check. They stay
            // set even when the scan is aborted below.
            m_CurrentProcessTag = "Search";
            IsModuleNull = true;

            //發送前檢查模組是否存在
            if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
            {
                // In MS_MODE, the scan is abandoned without a message when switching to the bus
                // fails.
                if (m_MSeriesMSGeneral.UseBus(3) == false)
                {
                    return;
                }
            }
            else if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
            {
                if (!InitModbus_TCP(Properties.Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
                {
                    return;
                }

                // Channel 0's mode is read first. A mode of 0x4000 shows MessageInfo_23 and
                // cancels the scan.
                var value = m_MSeriesGWGeneral.GetRS485ModeAndTimeout(0, 3);
                if (value.Item1 == 0x4000)
                {
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_23, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The channel timeout read here is kept in GWRM02N_Ch1Timeout before the user
                // confirms.
                GWRM02N_Ch1Timeout = value.Item2;

                // The notice can be suppressed through _hideTrialMsg3, which the getter and setter
                // lambdas read and write. Any result other than OK cancels the scan before the
                // list is cleared.
                if (ShowOkMsgWithDontShowAgain("AppMsg_SearchNotice", () => _hideTrialMsg3, v => _hideTrialMsg3 = v, m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_13) != DialogResult.OK)
                {
                    return;
                }
            }

            // The existing list is cleared and the progress bar reset only after every check has
            // passed, so an aborted scan leaves the current modules in place.
            DeleteModuleList();
            ProgressPercentage = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;
            m_BarProgress.EditValue = 0;

            // Controls are disabled before the worker starts, so they stay disabled for the whole
            // asynchronous scan. RunWorkerAsync throws if the worker is already busy.
            DisableAllControl();
            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_29);
            m_BackgroundWorker.RunWorkerAsync();
        }

        /// <summary> Coupler搜尋流程 </summary>
        private void MS_SearchProcess(DoWorkEventArgs e)
        {
            // A new list replaces the old one, so modules from an earlier scan never carry over
            // into TCP_ModuleSettingsLoad.
            m_SlaveInfoList = new List<SlaveModuleInfo_Model>();

            m_MSeriesMSGeneral.UseBus(3);
            // IDs 1 to 247 are the unicast slave address range in Modbus. Progress uses integer
            // division: ID 1 reports 0, ID 124 reports 50 and ID 247 reports 100.
            for (int i = 1; i <= 247; i++)
            {
                m_BackgroundWorker.ReportProgress((i * 100) / 247);


                // Only IDs that answer the alive check are queried for a type and added, in
                // ascending ID order.
                if (m_MSeriesMSGeneral.GetSlaveIDAlive(Convert.ToByte(i), 0))
                {
                    ushort? moduleType = m_MSeriesMSGeneral.GetModuleType(Convert.ToByte(i), 0);
                    if (!moduleType.HasValue)
                    {
                        continue;
                    }
                    SlaveModuleInfo_Model slave = new SlaveModuleInfo_Model
                    {
                        SlaveID = Convert.ToByte(i),
                        Type = moduleType.Value
                    };
                    m_SlaveInfoList.Add(slave);
                }
            }

            // After polling, the master switches back to USB to write the scan result.
            m_MSeriesMSGeneral.UseUsb(3);

            // The write sequence sets data protection to 0, writes the slave count, then one
            // ID/type entry per index, and finally makes the master data effective. Each result is
            // ignored.
            m_MSeriesMSGeneral.SetDataProtect(0, 3);
            m_MSeriesMSGeneral.SetSlaveCount(Convert.ToByte(m_SlaveInfoList.Count), 3);
            for (int i = 0; i < m_SlaveInfoList.Count; i++)
            {
                // Entries are written by list index, not by Modbus ID, so index 0 holds the lowest
                // responding ID.
                m_MSeriesMSGeneral.SetSlaveModbusIDAndType(i, m_SlaveInfoList[i], 3);
            }
            m_MSeriesMSGeneral.SetMasterDataEffective(3);
        }
        #endregion
    }
}
