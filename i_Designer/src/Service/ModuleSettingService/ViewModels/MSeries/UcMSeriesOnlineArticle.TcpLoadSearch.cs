/*
 * Reads gateway and slave-module settings from an online device into the bus child nodes, and runs
 * a scan that finds which slave IDs answer. TCP_ModuleSettingsLoad connects through InitModbus_TCP
 * and fills the first entry of _MSeriesBusChildList with a Gateway_Model. It then gives each
 * listed slave's node a Digital, Analog, RT or Relay model, chosen by module name. After that it
 * refreshes the tree, stores a deep copy of the list in _MSeriesBusChildList_Backup, and returns a
 * combined warning text or an empty string. SearchModule checks the current online mode, prepares
 * the progress UI and starts m_BackgroundWorker. MS_SearchProcess rebuilds m_SlaveInfoList, the
 * slave source that TCP_ModuleSettingsLoad reads, and writes it back through m_MSeriesMSGeneral.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.ENUMS;
using Fentavex.idesigner.Models.MSeries;
using Fentavex.idesigner.Models.Modules;
using System.Windows.Forms;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using System.ComponentModel;
using DevExpress.XtraBars;
using i_Designer.Service.LanguageSwitchService.Models.General;
using Newtonsoft.Json;
using Fentavex.idesigner.Models;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : XtraUserControl
    {
        #region() //抓取模組資訊
        /// <summary>
        /// Returns MessageInfo_12 when a connection cannot be opened, the exception message when
        /// anything throws, a built warning text when any module failed, and otherwise an empty
        /// string. All reads both parts, Coupler reads only the gateway, and Slave or Single reads
        /// only the slaves.
        /// </summary>
        public string TCP_ModuleSettingsLoad(ENUM_RelodType _RelodType)
        {
            // These three accumulators collect entries of the form "ID, " with a trailing comma
            // and space, which is cut off later by Remove(Length - 2, 2).
            string strMsgModuleNotFind = string.Empty;
            string strMsgModuleNotAlive = string.Empty;
            string strMsgModuleTypeErr = string.Empty;
            try
            {
                #region() //抓取閘道器或耦合器資訊
                if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Coupler)
                {
                    // The flag is set before the connection attempt, so it stays true even when
                    // the method returns early on a failed connect.
                    IsReadCouplerSettings = true;
                    // Although it is named like a string, this is a bool; any failed read sets it
                    // to false and nothing sets it back, so one failure anywhere in the gateway
                    // reads is enough to add the gateway entry to the not-found list.
                    bool strIsCommOkay = true;
                    string strHardwareVersion = string.Empty;
                    string strFirmwareVersion = string.Empty;
                    string strSerialNumber = string.Empty;

                    // The first bus child is treated as the coupler, so the list must not be
                    // empty; on an empty list the indexer throws ArgumentOutOfRangeException,
                    // which the outer catch turns into the returned message.
                    MSeriesBusChild CouplerNode = _MSeriesBusChildList[0];
                    //抓取IP
                    if (!InitModbus_TCP(i_Designer.Properties.Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
                    {
                        // Returning here leaves the method before CloseSplashScreen, the tree
                        // refresh and the backup copy at its end.
                        return m_LocalMessage_Model.MessageInfo_12;
                    }
                    // A null result only marks the failure; the null value is still stored in the
                    // Gateway_Model below.
                    string? iP = m_MSeriesGWGeneral.GetIPAddress(0);
                    if (iP == null)
                    {
                        strIsCommOkay = false;
                    }
                    string? mask = m_MSeriesGWGeneral.GetMask(0);
                    if (mask == null)
                    {
                        strIsCommOkay = false;
                    }
                    string? gateway = m_MSeriesGWGeneral.GetGateway(0);
                    if (gateway == null)
                    {
                        strIsCommOkay = false;
                    }
                    string? mAC = m_MSeriesGWGeneral.GetMAC(0);
                    if (mAC == null)
                    {
                        strIsCommOkay = false;
                    }

                    //抓取RS485 參數
                    List<ushort?> RS485Mode = new List<ushort?>();
                    List<ushort?> RS485Timeout = new List<ushort?>();
                    List<ushort?> RS485BaudRate = new List<ushort?>();
                    List<byte?> RS485CommunicationMode = new List<byte?>();
                    List<ushort?> RS485Parity = new List<ushort?>();
                    List<ushort?> RS485DataBits = new List<ushort?>();
                    List<ushort?> RS485StopBits = new List<ushort?>();
                    List<string> RS485IP = new List<string>();
                    List<byte?> RS485MappingStartID = new List<byte?>();
                    List<byte?> RS485MappingEndID = new List<byte?>();
                    string gatewayModelID = string.Empty;
                    // significntCount is the number of RS485 channels read: 4 for GWRM01N mode and
                    // 1 for GWRM02N mode. In any other mode it stays 0, so the loop never runs,
                    // every RS485 list stays empty and gatewayModelID stays empty.
                    int significntCount = 0;
                    if (FmMain.currentOnlineMode == OnlineMode.GWRM01N_MODE)
                    {
                        significntCount = 4;
                        gatewayModelID = "GFGW-RM01N";
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                    {
                        significntCount = 1;
                        gatewayModelID = "GFGW-RM02N";
                    }

                    // Each iteration adds exactly one entry to every RS485 list, even when a read
                    // fails, so index i refers to the same channel in all of them.
                    for (int i = 0; i < significntCount; i++)
                    {
                        // Item1 is stored as the mode and Item2 as the timeout; a missing half of
                        // the pair marks the failure but both halves are still added.
                        var item1 = m_MSeriesGWGeneral.GetRS485ModeAndTimeout((byte)i);
                        if (!item1.Item1.HasValue || !item1.Item2.HasValue)
                        {
                            strIsCommOkay = false;
                        }
                        RS485Mode.Add(item1.Item1);
                        RS485Timeout.Add(item1.Item2);

                        ushort? baudRate = m_MSeriesGWGeneral.GetRS485BaudRate((byte)i);
                        if (!baudRate.HasValue)
                        {
                            strIsCommOkay = false;
                        }
                        RS485BaudRate.Add(baudRate);

                        ushort? parity = m_MSeriesGWGeneral.GetRS485Parity((byte)i);
                        if (!parity.HasValue)
                        {
                            strIsCommOkay = false;
                        }
                        RS485Parity.Add(parity);

                        ushort? dataBits = m_MSeriesGWGeneral.GetRS485DataBits((byte)i);
                        if (!dataBits.HasValue)
                        {
                            strIsCommOkay = false;
                        }
                        RS485DataBits.Add(dataBits);

                        ushort? stopBits = m_MSeriesGWGeneral.GetRS485StopBits((byte)i);
                        if (!stopBits.HasValue)
                        {
                            strIsCommOkay = false;
                        }
                        RS485StopBits.Add(stopBits);

                        // comMode is derived from the three codes just read and stays null when no
                        // combination matches, including when any code is null, because comparing
                        // a null ushort? to a number is false. The four combinations are distinct,
                        // so at most one assignment happens; for example parity 1, data bits 0 and
                        // stop bits 0 give 2.
                        byte? comMode = null;

                        // RS485Parity[i] and the other lists are indexed by i here, which holds
                        // only because one entry per list was just added in this same iteration.
                        if (RS485Parity[i] == 0 && RS485DataBits[i] == 0 && RS485StopBits[i] == 1)
                        {
                            comMode = (byte)0; // 8-N-1 ASCII模式
                        }
                        if (RS485Parity[i] == 0 && RS485DataBits[i] == 0 && RS485StopBits[i] == 0)
                        {
                            comMode = (byte)1; // 8-N-2 ASCII模式
                        }
                        if (RS485Parity[i] == 1 && RS485DataBits[i] == 0 && RS485StopBits[i] == 0)
                        {
                            comMode = (byte)2; // 8-E-1 ASCII模式
                        }
                        if (RS485Parity[i] == 2 && RS485DataBits[i] == 0 && RS485StopBits[i] == 0)
                        {
                            comMode = (byte)3; // 8-O-1 ASCII模式
                        }
                        RS485CommunicationMode.Add(comMode);

                        // This getter signals failure with an empty string rather than null; the
                        // empty value is still added to RS485IP.
                        string iPvalue = m_MSeriesGWGeneral.GetRS485IP((byte)i);
                        if (iPvalue == string.Empty)
                        {
                            strIsCommOkay = false;
                        }
                        RS485IP.Add(iPvalue);

                        // Item1 becomes the mapping start ID and Item2 the end ID; as above, both
                        // are added even when either is missing.
                        var item2 = m_MSeriesGWGeneral.GetRS485IDRange((byte)i);
                        if (!item2.Item1.HasValue || !item2.Item2.HasValue)
                        {
                            strIsCommOkay = false;
                        }
                        RS485MappingStartID.Add(item2.Item1);
                        RS485MappingEndID.Add(item2.Item2);
                    }

                    //抓取韌體版本號
                    strFirmwareVersion = m_MSeriesGWGeneral.GetFirmwareVer((byte)250, 0);
                    if (strFirmwareVersion == string.Empty)
                    {
                        strIsCommOkay = false;
                    }

                    //抓取硬體版本號
                    strHardwareVersion = m_MSeriesGWGeneral.GetHardwareVer((byte)250, 0);
                    if (strHardwareVersion == string.Empty)
                    {
                        strIsCommOkay = false;
                    }

                    //抓取序號
                    string series = m_MSeriesGWGeneral.GetSeries((byte)250, 0);
                    if (series == string.Empty)
                    {
                        strIsCommOkay = false;
                    }

                    // If GetModuleType returns null, the cast to ushort throws
                    // InvalidOperationException; the outer catch then returns that message for the
                    // whole call. Otherwise the value is zero-padded to four digits, so 12 becomes
                    // "0012".
                    ushort? gatewayModuleType = m_MSeriesGWGeneral.GetModuleType((byte)250, 0);
                    string strModuleType = ((ushort)gatewayModuleType!).ToString().PadLeft(4, '0');
                    if (strModuleType == string.Empty)
                    {
                        strIsCommOkay = false;
                    }
                    string serialNumber = m_MSeriesGWGeneral.GetSerialNumber((byte)250, 0);
                    if (serialNumber == string.Empty)
                    {
                        strIsCommOkay = false;
                    }
                    // The full serial number is series, then the four-digit type, then the serial.
                    // For example, "AB" + "0012" + "345" gives "AB0012345".
                    strSerialNumber = series + strModuleType + serialNumber;

                    // ModuleName comes from gatewayModelID, so it is empty when the online mode is
                    // neither GWRM01N nor GWRM02N.
                    Gateway_Model gateway_Model = new Gateway_Model
                    {
                        ModbusID = 250,
                        ModuleName = gatewayModelID,
                        EthernetIP = iP,
                        EthernetMask = mask,
                        EthernetGateway = gateway,
                        EthernetMAC = mAC,
                        RS485Mode = RS485Mode,
                        RS485Timeout = RS485Timeout,
                        RS485BaudRate = RS485BaudRate,
                        RS485CommunicationMode = RS485CommunicationMode,
                        RS485Parity = RS485Parity,
                        RS485DataBits = RS485DataBits,
                        RS485StopBits = RS485StopBits,
                        RS485IP = RS485IP,
                        RS485MappingStartID = RS485MappingStartID,
                        RS485MappingEndID = RS485MappingEndID,

                        FirmwareVersion = strFirmwareVersion,
                        HardwareVersion = strHardwareVersion,
                        SerialNumber = strSerialNumber,
                    };
                    // The coupler node receives the model even when some reads failed, so failed
                    // fields appear there as null or empty values.
                    CouplerNode.CurrentFirmVer = strFirmwareVersion;
                    CouplerNode.CurrentGatewayModel = gateway_Model;


                    if (!strIsCommOkay)
                    {
                        strMsgModuleNotFind += "Gateway模組, ";
                    }
                }
                #endregion() //抓取閘道器或耦合器資訊

                #region() //抓取從站元件資訊
                // Single limits the read to the slave whose ID matches the bus child currently
                // selected through FmMain.CurrentOnlineGUID.
                if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Slave || _RelodType == ENUM_RelodType.Single)
                {
                    IsReadSlaveSettings = true;
                    List<SlaveModuleInfo_Model> searchSource = new List<SlaveModuleInfo_Model>();
                    //如果是單模組則抓符合條件之 模組
                    if (_RelodType == ENUM_RelodType.Single)
                    {
                        //目前渟留的總線項目
                        MSeriesBusChild busChild = _MSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);

                        //透過抓到的模組資訊產生 定位樹狀圖
                        searchSource = m_SlaveInfoList.FindAll(m => m.SlaveID == byte.Parse(busChild.ModbusID));
                    }
                    else
                    {
                        // searchSource refers to the same list object as m_SlaveInfoList, not a
                        // copy; the loop below only reads it.
                        searchSource = m_SlaveInfoList;
                    }

                    // Slaves are read over a fresh connection to the same configured address, but
                    // with a port argument that differs from the gateway part's.
                    if (!InitModbus_TCP(i_Designer.Properties.Settings.Default.MSeriesDeviceIPAddress, 502, 300, 1000))
                    {
                        return m_LocalMessage_Model.MessageInfo_12;
                    }

                    foreach (var slave in searchSource)
                    {
                        // Every per-slave flag and value is reset for each slave, so one slave's
                        // failure never carries over to the next.
                        bool isModuleAlive = false;
                        bool strIsCommOkay = true;
                        bool isModuleTypeCorrect = true;
                        string strFirmwareVersion = null;
                        string strSerialNumber = null;

                        // The bus child is matched by comparing its ModbusID string with the slave
                        // ID's text. When none matches, subNode is null and the first assignment
                        // in a matching switch case throws, which ends the whole call through the
                        // catch.
                        MSeriesBusChild subNode = _MSeriesBusChildList.Find(m => m.ModbusID == slave.SlaveID.ToString());
                        string moduleName = string.Empty;

                        // An empty name means the type was not recognized. The slave is then
                        // reported as a type error, and the switch falls to default, leaving its
                        // node unchanged.
                        moduleName = ModuleNameConvert((ushort?)slave.Type);
                        if (moduleName == string.Empty)
                        {
                            isModuleTypeCorrect = false;
                        }

                        // When the slave is not alive, the identity reads below are skipped and
                        // the firmware version and serial stay null. The switch still builds a
                        // model, and for some types it still tries the configuration reads.
                        isModuleAlive = m_MSeriesGWGeneral.GetSlaveIDAlive(Convert.ToByte(slave.SlaveID), 0);

                        if (isModuleAlive)
                        {
                            //抓取韌體版本號

                            strFirmwareVersion = m_MSeriesGWGeneral.GetFirmwareVer(slave.SlaveID, 0);
                            // Unlike the gateway part, slave reads signal failure with null rather
                            // than with an empty string.
                            if (strFirmwareVersion == null)
                            {
                                strIsCommOkay = false;
                            }

                            string series = m_MSeriesGWGeneral.GetSeries(slave.SlaveID, 0);
                            if (series == null)
                            {
                                strIsCommOkay = false;
                            }
                            ushort? moduleType = m_MSeriesGWGeneral.GetModuleType(slave.SlaveID, 0);
                            if (moduleType == null)
                            {
                                strIsCommOkay = false;
                            }
                            string serialNumber = m_MSeriesGWGeneral.GetSerialNumber(slave.SlaveID, 0);
                            if (serialNumber == null)
                            {
                                strIsCommOkay = false;
                            }
                            // A null moduleType makes this cast throw, which ends the call through
                            // the catch. A value such as 7 is padded to "0007" between series and
                            // serial.
                            strSerialNumber = series + ((ushort)moduleType!).ToString().PadLeft(4, '0') + serialNumber;

                        }

                        // Each recognized name selects one model type. Every case writes both
                        // CurrentFirmVer and its type-specific model on subNode, and a slave that
                        // was not alive gets null firmware and serial.
                        switch (moduleName)
                        {
                            case "GFDI-RM01N":
                            case "GFDO-RM01N":
                            case "GFDO-RM02N":
                                Digital_Model GFD1RM01N_Node = new Digital_Model
                                {

                                    ModbusID = slave.SlaveID,
                                    ModuleName = moduleName,

                                    isModuleAlive = isModuleAlive,
                                    IsModuleTypeCorrect = isModuleTypeCorrect,

                                    FirmwareVersion = strFirmwareVersion,
                                    SerialNumber = strSerialNumber,
                                };

                                subNode.CurrentFirmVer = strFirmwareVersion;
                                subNode.CurrentDigitalModel = GFD1RM01N_Node;
                                break;

                            case "GFDI-RM02N":
                                FeatureState filterEnable = m_MSeriesGWGeneral.GetFilterEnable(slave.SlaveID, 0);
                                // A result equal to FeatureState 255 is taken as a failed read,
                                // yet that value is still stored in FilterEnable.
                                if (filterEnable == (FeatureState)255)
                                {
                                    strIsCommOkay = false;
                                }
                                //讀取DI濾波時間
                                ushort? filterTime = m_MSeriesGWGeneral.GetFilterTime(slave.SlaveID, 0);
                                if (filterTime == null)
                                {
                                    strIsCommOkay = false;
                                }
                                Digital_Model GFD1RM02N_Node = new Digital_Model
                                {
                                    ModbusID = slave.SlaveID,
                                    ModuleName = moduleName,

                                    isModuleAlive = isModuleAlive,
                                    IsModuleTypeCorrect = isModuleTypeCorrect,

                                    FilterEnable = filterEnable,
                                    FilterTime = filterTime,

                                    FirmwareVersion = strFirmwareVersion,
                                    SerialNumber = strSerialNumber,
                                };
                                subNode.CurrentFirmVer = strFirmwareVersion;
                                subNode.CurrentDigitalModel = GFD1RM02N_Node;
                                break;
                            // Only this group also reads the analog voltage mode; the RM11, RM20
                            // and RM21 group below builds its model without it.
                            case "GFAI-RM10":
                            case "GFAO-RM10":
                            case "GFAX-RM10":
                            case "GFAI-RM10N":
                                //抓取 類比量輸入格式
                                List<byte?> voltageMode = m_MSeriesGWGeneral.GetAnalogVoltageMode(slave.SlaveID, 0);
                                if (voltageMode == null)
                                {
                                    strIsCommOkay = false;
                                    // A failed read is replaced by a four-entry list of nulls, so
                                    // the model never holds a null list.
                                    voltageMode = new List<byte?> { null, null, null, null };
                                }
                                //抓取 類比量輸入 Offset
                                List<short?> Offset = m_MSeriesGWGeneral.GetOffset(slave.SlaveID, 0);
                                if (Offset == null)
                                {
                                    strIsCommOkay = false;
                                    Offset = new List<short?> { null, null, null, null };
                                }

                                // GetLimit returns an Analog_Model, but only its UpperLimit and
                                // LowerLimit lists are copied into the node's model.
                                Analog_Model limitData = m_MSeriesGWGeneral.GetLimit(slave.SlaveID, 0);
                                if (limitData == null)
                                {
                                    strIsCommOkay = false;
                                    limitData = new Analog_Model
                                    {
                                        UpperLimit = new List<short?> { null, null, null, null },
                                        LowerLimit = new List<short?> { null, null, null, null },
                                    };
                                }

                                Analog_Model GFA10_Node = new Analog_Model
                                {
                                    ModbusID = slave.SlaveID,
                                    ModuleName = moduleName,

                                    isModuleAlive = isModuleAlive,
                                    IsModuleTypeCorrect = isModuleTypeCorrect,

                                    AnalogVoltageMode = voltageMode,
                                    Offset = Offset,
                                    LowerLimit = limitData.LowerLimit,
                                    UpperLimit = limitData.UpperLimit,

                                    FirmwareVersion = strFirmwareVersion,
                                    SerialNumber = strSerialNumber,
                                };

                                subNode.CurrentFirmVer = strFirmwareVersion;
                                subNode.CurrentAnalogModel = GFA10_Node;
                                break;
                            case "GFAI-RM11":
                            case "GFAO-RM11":
                            case "GFAX-RM11":
                            case "GFAI-RM11N":
                            case "GFAI-RM20":
                            case "GFAO-RM20":
                            case "GFAX-RM20":
                            case "GFAI-RM20N":
                            case "GFAI-RM21":
                            case "GFAO-RM21":
                            case "GFAX-RM21":
                            case "GFAI-RM21N":
                                //抓取 類比量輸入 Offset
                                List<short?> Offset2 = m_MSeriesGWGeneral.GetOffset(slave.SlaveID, 0);
                                if (Offset2 == null)
                                {
                                    strIsCommOkay = false;
                                    Offset2 = new List<short?> { null, null, null, null };
                                }

                                Analog_Model limitData2 = m_MSeriesGWGeneral.GetLimit(slave.SlaveID, 0);
                                if (limitData2 == null)
                                {
                                    strIsCommOkay = false;
                                    limitData2 = new Analog_Model
                                    {
                                        UpperLimit = new List<short?> { null, null, null, null },
                                        LowerLimit = new List<short?> { null, null, null, null },
                                    };
                                }
                                Analog_Model GFA1xRM_Node = new Analog_Model
                                {
                                    ModbusID = slave.SlaveID,
                                    ModuleName = moduleName,

                                    isModuleAlive = isModuleAlive,
                                    IsModuleTypeCorrect = isModuleTypeCorrect,

                                    Offset = Offset2,
                                    LowerLimit = limitData2.LowerLimit,
                                    UpperLimit = limitData2.UpperLimit,

                                    FirmwareVersion = strFirmwareVersion,
                                    SerialNumber = strSerialNumber,
                                };

                                subNode.CurrentFirmVer = strFirmwareVersion;
                                subNode.CurrentAnalogModel = GFA1xRM_Node;
                                break;
                            case "GFRT-RM01":
                                //抓取 類比量輸入 Offset
                                List<short?> Offset3 = m_MSeriesGWGeneral.GetOffset(slave.SlaveID, 0);
                                if (Offset3 == null)
                                {
                                    strIsCommOkay = false;
                                    Offset3 = new List<short?> { null, null, null, null };
                                }

                                RT_Model RTParam = m_MSeriesGWGeneral.GetRTDParam(slave.SlaveID, 0);
                                if (RTParam == null)
                                {
                                    strIsCommOkay = false;
                                    // On a failed read, a placeholder with all three settings null
                                    // keeps the property copies below from dereferencing null.
                                    RTParam = new RT_Model
                                    {
                                        ResistanceMode = null,
                                        WiringMode = null,
                                        TemperatureUnit = null,
                                    };
                                }

                                RT_Model GFRTRM01_Node = new RT_Model
                                {
                                    ModbusID = slave.SlaveID,
                                    ModuleName = moduleName,

                                    isModuleAlive = isModuleAlive,
                                    IsModuleTypeCorrect = isModuleTypeCorrect,

                                    ResistanceMode = RTParam.ResistanceMode,
                                    WiringMode = RTParam.WiringMode,
                                    TemperatureUnit = RTParam.TemperatureUnit,
                                    Offset = Offset3,

                                    FirmwareVersion = strFirmwareVersion,
                                    SerialNumber = strSerialNumber,
                                };

                                subNode.CurrentFirmVer = strFirmwareVersion;
                                subNode.CurrentRTModel = GFRTRM01_Node;

                                break;

                            case "GFAR-RM10":
                            case "GFAR-RM11":
                            case "GFAR-RM20":
                            case "GFAR-RM21":
                                // Relay modules get no settings beyond identity, so their model
                                // carries only name, status flags, firmware and serial.
                                Relay_Model GFAR_RM_Node = new Relay_Model
                                {

                                    ModbusID = slave.SlaveID,
                                    ModuleName = moduleName,

                                    isModuleAlive = isModuleAlive,
                                    IsModuleTypeCorrect = isModuleTypeCorrect,

                                    FirmwareVersion = strFirmwareVersion,
                                    SerialNumber = strSerialNumber,
                                };

                                subNode.CurrentFirmVer = strFirmwareVersion;
                                subNode.CurrentRelayModel = GFAR_RM_Node;
                                break;
                            // An unrecognized or empty name leaves the node untouched, and the
                            // slave appears only in the message lists below.
                            default:
                                break;
                        }

                        // One slave can land in several lists; for example, a slave that is not
                        // alive can also be listed as not found. Duplicates between those two
                        // lists are removed further down.
                        if (!isModuleAlive)
                        {
                            strMsgModuleNotAlive += slave.SlaveID.ToString() + ", ";
                        }

                        if (!isModuleTypeCorrect)
                        {
                            strMsgModuleTypeErr += slave.SlaveID.ToString() + ", ";
                        }

                        if (!strIsCommOkay)
                        {
                            strMsgModuleNotFind += slave.SlaveID.ToString() + ", ";
                        }
                    }
                }
                #endregion() //抓取從站元件資訊
                // The splash screen is closed here on success and in the catch on an exception,
                // but not on the two early connection-failure returns.
                CloseSplashScreen();
                //初始化 退回、重作
                moduleTreeList.RefreshDataSource();
                // The serialize-then-deserialize round trip makes an independent deep copy, so
                // later edits to _MSeriesBusChildList do not change the backup. Replace makes
                // collections hold only the deserialized items rather than being appended to
                // defaults, and Ignore skips self-referencing properties instead of throwing.
                var jsonSetting = new JsonSerializerSettings
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace,
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                };
                string json = JsonConvert.SerializeObject(_MSeriesBusChildList, jsonSetting);

                _MSeriesBusChildList_Backup = JsonConvert.DeserializeObject<List<MSeriesBusChild>>(json, jsonSetting);

                if (strMsgModuleNotAlive != string.Empty || strMsgModuleTypeErr != string.Empty || strMsgModuleNotFind != string.Empty)
                {
                    // IDs already reported as not alive are dropped from the not-found list. For
                    // example, not-alive "3, 5, " and not-found "3, 7, " give "7, ". When every
                    // entry is dropped, the result is ", ", which the check further down treats as
                    // empty.
                    var setA = new HashSet<string>(strMsgModuleNotAlive.Split(',').Select(x => x.Trim()).Where(x => !string.IsNullOrWhiteSpace(x)));
                    strMsgModuleNotFind = String.Join(", ", strMsgModuleNotFind.Split(',').Select(x => x.Trim()).Where(x => !string.IsNullOrWhiteSpace(x) && !setA.Contains(x))) + ", ";


                    // The text is assembled from localized fragments, and each ID list has its
                    // trailing ", " removed before a fragment is appended.
                    string strMsg3 = string.Empty;
                    {
                        if (strMsgModuleNotAlive != string.Empty || strMsgModuleTypeErr != string.Empty)
                        {
                            strMsg3 += m_LocalMessage_Model.MessageInfo_106;

                            if (strMsgModuleNotAlive != string.Empty)
                            {
                                // Removing the last two characters turns "3, 5, " into "3, 5".
                                strMsg3 += strMsgModuleNotAlive.Remove(strMsgModuleNotAlive.Length - 2, 2) + m_LocalMessage_Model.MessageInfo_121;
                            }
                            if (strMsgModuleTypeErr != string.Empty)
                            {
                                strMsg3 += strMsgModuleTypeErr.Remove(strMsgModuleTypeErr.Length - 2, 2) + m_LocalMessage_Model.MessageInfo_122;
                            }
                            strMsg3 += m_LocalMessage_Model.MessageInfo_120;
                        }
                        // This second section is added only when the filtered not-found list still
                        // has an entry, so ", " on its own does not count.
                        if (strMsgModuleNotFind != string.Empty && strMsgModuleNotFind != ", ")
                        {
                            strMsg3 += m_LocalMessage_Model.MessageInfo_106;
                            if (strMsgModuleNotAlive != string.Empty)
                            {
                                strMsg3 += strMsgModuleNotAlive.Remove(strMsgModuleNotAlive.Length - 2, 2) + m_LocalMessage_Model.MessageInfo_123;
                            }

                            strMsg3 += m_LocalMessage_Model.MessageInfo_124;
                        }
                    }
                    // Only warning text is returned; the nodes and the backup have already been
                    // updated at this point.
                    return strMsg3;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception e)
            {
                // On an exception, no backup copy is made, and any nodes already updated before
                // the throw keep their new models.
                CloseSplashScreen();
                return e.Message;
            }
        }

        #endregion() //抓取模組資訊

        #region //搜尋所有在線模組 
        /// <summary>
        /// Sets the process tag to "Search", then checks the online mode before the scan. MS_MODE
        /// needs UseBus(0) to succeed, GWRM02N mode needs a connection plus user confirmation, and
        /// other modes start without a check.
        /// </summary>
        public void SearchModule()
        {
            m_CurrentProcessTag = "Search";
            IsModuleNull = true;

            if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
            {
                if (!m_MSeriesMSGeneral.UseBus(0))
                {
                    return;
                }
            }
            else if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
            {
                if (!InitModbus_TCP(i_Designer.Properties.Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
                {
                    return;
                }

                var ch0 = m_MSeriesGWGeneral.GetRS485ModeAndTimeout(0);
                // When channel 0's mode reads 16384, MessageInfo_23 is shown and the search does
                // not start.
                if (ch0.Item1 == 16384)
                {
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_23, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The timeout read from channel 0 is kept in GWRM02N_Ch1Timeout.
                GWRM02N_Ch1Timeout = ch0.Item2;


                // The dialog's "don't show again" choice is read and written through the two
                // lambdas bound to _hideTrialMsg3. Any result other than OK cancels the search.
                if (ShowOkMsgWithDontShowAgain("AppMsg_SearchNotice", () => _hideTrialMsg3, v => _hideTrialMsg3 = v, m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_13) != DialogResult.OK)
                {
                    return;
                }

            }
            //刪除主控模組，保留其他模組連線
            DeleteModuleList();
            // Progress and status bars are reset and shown before the worker starts, so progress
            // reports begin from 0.
            ProgressPercentage = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;
            m_BarProgress.EditValue = 0;
            DisableAllControl();
            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_29);
            // BackgroundWorker.RunWorkerAsync throws InvalidOperationException when the worker is
            // already busy, so a second search cannot overlap a running one.
            m_BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Replaces m_SlaveInfoList with a new list, so results from an earlier search are
        /// discarded before the scan begins.
        /// </summary>
        private void MS_SearchProcess(DoWorkEventArgs e) {
             m_SlaveInfoList = new List<SlaveModuleInfo_Model>();
            // The scan runs while the bus is selected; UseUsb is called only after every ID has
            // been tried, and the writes below follow it.
            m_MSeriesMSGeneral.UseBus(0);
            // IDs 1 to 247 are tried in order. Progress uses integer division: i = 1 reports 0, i
            // = 124 reports 50, and i = 247 reports 100.
            for (int i = 1; i <= 247; i++)
            {
                m_BackgroundWorker.ReportProgress(i * 100 / 247);
                if (m_MSeriesMSGeneral.GetSlaveIDAlive((byte)i, 0))
                {
                    var resultGetModuleType = m_MSeriesMSGeneral.GetModuleType((byte)i, 0);//判斷模組類型
                    // A slave that answers but whose type cannot be read is skipped and left out
                    // of the list.
                    if (!resultGetModuleType.HasValue) continue;
                    SlaveModuleInfo_Model slave = new SlaveModuleInfo_Model
                    {
                        SlaveID = (byte)i,
                        Type = resultGetModuleType!.Value,
                    };
                    m_SlaveInfoList.Add(slave);
                }
            }
            m_MSeriesMSGeneral.UseUsb(0);

            // 先解除模組資料保護狀態
            m_MSeriesMSGeneral.SetDataProtect(0, 0);

            // 設定共同參數
            m_MSeriesMSGeneral.WriteSlaveCount(Convert.ToByte(m_SlaveInfoList.Count));
            // Slaves are written by list position in scan order, which is ascending slave ID.
            for (int i = 0; i < m_SlaveInfoList.Count; i++)
            {
                m_MSeriesMSGeneral.SetSlaveModbusIDAndType(i, m_SlaveInfoList[i], 0);
            }

            // 設定主控台有效數據
            m_MSeriesMSGeneral.WriteDataEffective2(0);
        }
        #endregion //搜尋所有在線模組  
    }
}
