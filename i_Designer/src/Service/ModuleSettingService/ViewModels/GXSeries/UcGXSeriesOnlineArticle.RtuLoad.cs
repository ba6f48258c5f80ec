/*
 * Reads the live settings of a connected coupler and its slave modules, one device at a time,
 * through the helper objects m_General, m_Analog, m_CM111, m_RT, m_PL and m_HC. For each device it
 * builds a typed configuration model and stores it on the matching entry of _GXSeriesBusChildList.
 * For a CM111 module it also rebuilds that entry's child rows. The coupler pass must run before
 * the slave pass, because it writes FmMain.CurrentOnlineCouplerName and the coupler firmware
 * version, and every slave feature lookup reads those values. After the reads, a JSON round trip
 * copies the refreshed entries into _GXSeriesBusChildList_Backup as a detached snapshot. The
 * method returns a notice naming the slots that had failed reads, an empty string when there were
 * none, or log text if an exception ends the run.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Fentavex.idesigner;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using DevExpress.XtraDiagram;
using DevExpress.XtraTreeList;
using HslCommunication;
using i_Designer.ENUMS;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleFeatureManagerService.ViewModels;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.SubModuleManagerSerivce.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
#pragma warning disable IDE0008, IDE0090
namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The _RelodType argument picks the work: All runs both passes, Coupler runs only the
        /// coupler pass, Slave runs only the slave pass, and Single runs the slave pass for the
        /// current online entry, plus the coupler pass when that entry is the coupler. Each device
        /// keeps its own success flag, so one bad read still leaves a model in place, with null in
        /// the fields that failed. Only the slot number is recorded as failed. The three phases
        /// share the local version strings and the list of IDs to snapshot.
        /// </summary>
        public string RTU_ModuleSettingsLoad(ENUM_RelodType _RelodType)
        {
            // The MessageInfo_106 text is only a prefix. It reaches the caller only when at least
            // one slot failed, with the slot list and MessageInfo_43 appended after it.
            string notice = m_LocalMessage_Model.MessageInfo_106;
            // Holds failed slot numbers, each followed by ", ". For example, a coupler failure
            // followed by a failure on slave 3 gives "0, 3, ". The trailing separator is trimmed
            // just before the method returns.
            string failedSlaveIDs = string.Empty;
            // These three strings are shared by the coupler and by every slave in the loop. Each
            // product-info read overwrites them, so each model receives the values from its own
            // device's read. They are set to null when that device's product info could not be
            // read, so stale values from the previous device are not carried over.
            string HardwareVersion = string.Empty;
            string FirmwareVersion = string.Empty;
            string SerialNumber = string.Empty;
            // Collects the IDs of tree entries refreshed during this call. The partial snapshot
            // update at the end copies exactly these entries into the backup list. CM111 child IDs
            // are added here as well, because those children are recreated with new IDs on every
            // read.
            var guidsToCheckConsistency = new List<string>();

            // Any exception from any step leaves the try block for the catch at the end. Models
            // already written to tree entries before the exception stay in place.
            try
            {
                #region 耦合器-讀取參數

                // The coupler is assumed to sit at index 0 of _GXSeriesBusChildList. A Single
                // reload reads the coupler only when the current online GUID equals that first
                // entry's ID. Otherwise the coupler is left untouched and its ID is not queued for
                // the snapshot.
                if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Coupler || (_RelodType == ENUM_RelodType.Single && FmMain.CurrentOnlineGUID == _GXSeriesBusChildList[0].ID))
                {
                    // Starts as true and is set to false by any failed read. Reading goes on after
                    // a failure, so every field that did come back still lands in the model.
                    var IsGetSuccess = true;

                    GXSeriesBusChild busCoupler = _GXSeriesBusChildList[0];

                    #region 讀取耦合器訊息

                    /*讀取ProductInfo*/
                    ProductInfo_Model CouplerProdouctInfo = m_General.GetProductInfo(0);
                    // A null product info counts as a failed read. Version and serial strings are
                    // then null, but the stay time, network and feature reads below still run.
                    if (CouplerProdouctInfo == null)
                    {
                        IsGetSuccess = false;
                        HardwareVersion = null;
                        FirmwareVersion = null;
                        SerialNumber = null;
                    }
                    else
                    {
                        HardwareVersion = CouplerProdouctInfo.HardwareVersion;
                        FirmwareVersion = CouplerProdouctInfo.FirmwareVersion;

                        // Maps the numeric product type to a module name. An empty result means
                        // the type was not recognised. The user then sees an error message box,
                        // the device is disconnected through DeviceDisConnect(true), and reading stops.
                        string strModuleName = ModuleNameConvert(CouplerProdouctInfo.Type);
                        if (strModuleName == string.Empty)
                        {
                            this.ShowMessageBox(m_LocalMessage_Model.MessageInfo_72, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            DeviceDisConnect(true);
                            return m_LocalLog_Model.PrintLogInfo_5;
                        }

                        // These static values are written here and read by GetCouplerSupport below
                        // and by GetFeatureSupport for every slave. A Slave-only reload skips this
                        // block, so it relies on the values left by an earlier coupler read.
                        FmMain.CurrentOnlineCouplerName = strModuleName;
                        FmMain.CurrentOnlineCouplerFirmwareVersion = FirmwareVersion;

                        // The serial number joins "GX-", the type as four uppercase hex digits,
                        // the year and week of test padded to two digits each, and the serial
                        // padded to five digits. For example, Type 0x1A2, YearOfTest 5, WeekOfTest
                        // 12 and SerialNumber 345 give "GX-" + "01A2" + "05" + "12" + "00345",
                        // which is "GX-01A2051200345".
                        string strCouplerType = CouplerProdouctInfo.Type.ToString("X4");
                        string yearOfTest = Convert.ToString(CouplerProdouctInfo.YearOfTest).PadLeft(2, '0');
                        string weekOfTest = Convert.ToString(CouplerProdouctInfo.WeekOfTest).PadLeft(2, '0');
                        string serialNumber = Convert.ToString(CouplerProdouctInfo.SerialNumber).PadLeft(5, '0');
                        SerialNumber = "GX-" + strCouplerType + yearOfTest + weekOfTest + serialNumber;
                    }


                    /*讀取系統額定運行時間*/
                    int? systemStayTime = m_General.GetSystemStayTime();
                    // This read and the IP, mask, gateway and MAC reads below all use the same
                    // rule. A null return marks the coupler as failed, and the null is stored in
                    // the model unchanged, so the model shows which values are missing.
                    if (systemStayTime == null)
                    {
                        IsGetSuccess = false;
                    }

                    /*讀取IP*/
                    string ethernetIP = m_General.GetIP();
                    if (ethernetIP == null)
                    {
                        IsGetSuccess = false;
                    }

                    /*讀取Mask*/
                    string ethernetMask = m_General.GetMask();
                    if (ethernetMask == null)
                    {
                        IsGetSuccess = false;
                    }

                    /*讀取Gateway*/
                    string ethernetGateway = m_General.GetGateway();
                    if (ethernetGateway == null)
                    {
                        IsGetSuccess = false;
                    }

                    /*讀取MAC*/
                    string ethernetMAC = m_General.GetMAC();
                    if (ethernetMAC == null)
                    {
                        IsGetSuccess = false;
                    }

                    #endregion

                    #region 讀取耦合器功能是否支持
                    // Feature support is looked up once for the coupler, from its converted name
                    // and firmware version. Every branch of the switch below stores the same
                    // result on the coupler entry.
                    FeatureSupportResult_Model CouplerFeatureSupportResult_Model = ModuleFeatureManager.Instance.GetCouplerSupport(FmMain.CurrentOnlineCouplerName, FmMain.CurrentOnlineCouplerFirmwareVersion);
                    // Each case tests whether the name contains a pattern, and the first case that
                    // matches wins. A name that matches no case leaves the coupler entry's model
                    // unchanged, yet the code after the switch still runs: it flags the pass as
                    // read and queues the ID.
                    switch (FmMain.CurrentOnlineCouplerName)
                    {
                        case string moduleNameStr when moduleNameStr.Contains("GX-CL140"):
                            {
                                // SlotID is "0" because the coupler holds slot 0 in every
                                // numbering used here. The 140, 120, 130 and 150 branches build
                                // identical models from the values read above. Only the 110 branch
                                // adds fields.
                                Coupler_Model couplerModel = new Coupler_Model()
                                {
                                    SystemStayTime = systemStayTime,
                                    EthernetIP = ethernetIP,
                                    EthernetMask = ethernetMask,
                                    EthernetGateway = ethernetGateway,
                                    EthernetMAC = ethernetMAC,
                                    SlotID = "0",
                                    ModuleName = FmMain.CurrentOnlineCouplerName,
                                    FirmwareVersion = FirmwareVersion,
                                    HardwareVersion = HardwareVersion,
                                    SerialNumber = SerialNumber
                                };

                                // The firmware version, the model and the feature result are
                                // written together. This way the tree entry reflects a single
                                // read, rather than mixing fields from different reloads.
                                busCoupler.CurrentFirmVer = FirmwareVersion;
                                busCoupler.CurrentCouplerModel = couplerModel;
                                busCoupler.featureSupportResult_Model = CouplerFeatureSupportResult_Model;
                                break;
                            }
                        case string moduleNameStr when moduleNameStr.Contains("GX-CL120"):
                            {
                                Coupler_Model couplerModel = new Coupler_Model()
                                {
                                    SystemStayTime = systemStayTime,
                                    EthernetIP = ethernetIP,
                                    EthernetMask = ethernetMask,
                                    EthernetGateway = ethernetGateway,
                                    EthernetMAC = ethernetMAC,
                                    SlotID = "0",
                                    ModuleName = FmMain.CurrentOnlineCouplerName,
                                    FirmwareVersion = FirmwareVersion,
                                    HardwareVersion = HardwareVersion,
                                    SerialNumber = SerialNumber
                                };

                                busCoupler.CurrentFirmVer = FirmwareVersion;
                                busCoupler.CurrentCouplerModel = couplerModel;
                                busCoupler.featureSupportResult_Model = CouplerFeatureSupportResult_Model;
                                break;
                            }
                        case string moduleNameStr when moduleNameStr.Contains("GX-CL130"):
                            {
                                Coupler_Model couplerModel = new Coupler_Model()
                                {
                                    SystemStayTime = systemStayTime,
                                    EthernetIP = ethernetIP,
                                    EthernetMask = ethernetMask,
                                    EthernetGateway = ethernetGateway,
                                    EthernetMAC = ethernetMAC,
                                    SlotID = "0",
                                    ModuleName = FmMain.CurrentOnlineCouplerName,
                                    FirmwareVersion = FirmwareVersion,
                                    HardwareVersion = HardwareVersion,
                                    SerialNumber = SerialNumber
                                };

                                busCoupler.CurrentFirmVer = FirmwareVersion;
                                busCoupler.CurrentCouplerModel = couplerModel;
                                busCoupler.featureSupportResult_Model = CouplerFeatureSupportResult_Model;
                                break;
                            }
                        // This branch also reads the device name through an out parameter. A
                        // failed read marks the coupler as failed, and the flag is stored in the
                        // model as IsDeviceNameSuccess next to whatever name came back.
                        case string moduleNameStr when moduleNameStr.Contains("GX-CL110"):
                            {
                                /*讀取DeviceName*/
                                bool isDeviceNameSuccess = m_General.GetDeviceName(out string _deviceName);

                                if (!isDeviceNameSuccess)
                                {
                                    IsGetSuccess = false;
                                }

                                Coupler_Model couplerModel = new Coupler_Model()
                                {
                                    IsDeviceNameSuccess = isDeviceNameSuccess,
                                    DeviceName = _deviceName,
                                    SystemStayTime = systemStayTime,
                                    EthernetIP = ethernetIP,
                                    EthernetMask = ethernetMask,
                                    EthernetGateway = ethernetGateway,
                                    EthernetMAC = ethernetMAC,
                                    SlotID = "0",
                                    ModuleName = FmMain.CurrentOnlineCouplerName,
                                    FirmwareVersion = FirmwareVersion,
                                    HardwareVersion = HardwareVersion,
                                    SerialNumber = SerialNumber
                                };

                                busCoupler.CurrentFirmVer = FirmwareVersion;
                                busCoupler.CurrentCouplerModel = couplerModel;
                                busCoupler.featureSupportResult_Model = CouplerFeatureSupportResult_Model;
                                break;
                            }
                        case string moduleNameStr when moduleNameStr.Contains("GX-CL150"):
                            {
                                Coupler_Model couplerModel = new Coupler_Model()
                                {
                                    SystemStayTime = systemStayTime,
                                    EthernetIP = ethernetIP,
                                    EthernetMask = ethernetMask,
                                    EthernetGateway = ethernetGateway,
                                    EthernetMAC = ethernetMAC,
                                    SlotID = "0",
                                    ModuleName = FmMain.CurrentOnlineCouplerName,
                                    FirmwareVersion = FirmwareVersion,
                                    HardwareVersion = HardwareVersion,
                                    SerialNumber = SerialNumber
                                };

                                busCoupler.CurrentFirmVer = FirmwareVersion;
                                busCoupler.CurrentCouplerModel = couplerModel;
                                busCoupler.featureSupportResult_Model = CouplerFeatureSupportResult_Model;
                                break;
                            }
                    }

                    #endregion

                    // The coupler is reported as slot "0" in the failure list, in the same ", "
                    // separated form used for slaves.
                    if (!IsGetSuccess)
                    {
                        failedSlaveIDs += "0" + ", ";
                    }

                    // Set to true once the pass has finished, even when some reads failed. Only
                    // the catch block sets it back to false.
                    IsReadCouplerSettings = true;

                    // Queues the coupler's ID for the partial snapshot update, whatever the result
                    // of its reads.
                    guidsToCheckConsistency.Add(busCoupler.ID);
                }

                #endregion

                #region 模塊-讀取參數

                // Single is included here, so a Single reload always runs the slave pass, in
                // addition to the coupler block when the online GUID is the coupler's.
                if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Slave || _RelodType == ENUM_RelodType.Single)
                {
                    List<SlaveModuleInfo_Model> temp = new List<SlaveModuleInfo_Model>();

                    // For Single, the online entry is found by GUID and its ModbusID text is
                    // parsed as a byte. The slave-info list is then filtered to that SlaveID.
                    // byte.Parse throws on text that is not a number from 0 to 255, and that
                    // exception ends the run in the catch block.
                    if (_RelodType == ENUM_RelodType.Single)
                    {
                        var comparisonBusChild = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
                        temp = m_SlaveInfoList.FindAll(m => m.SlaveID == byte.Parse(comparisonBusChild.ModbusID));
                    }
                    else
                    {
                        // temp refers to m_SlaveInfoList itself, not to a copy. The loop below
                        // only reads from it.
                        temp = m_SlaveInfoList;
                    }

                    // Each slave-info entry is handled in list order. Its reads, its model and its
                    // failure flag are independent of the other slaves, apart from the shared
                    // version strings.
                    foreach (var slave in temp)
                    {
                        var IsGetSuccess = true;

                        // The tree entry is matched by ModbusID text equal to the SlaveID. Names
                        // containing "GX-CL" are excluded so the coupler is never matched. Names
                        // containing "Sub" are excluded because CM111 child rows also carry small
                        // ModbusIDs ("1", "2", …) that could equal a slave ID. Find returns null
                        // when nothing matches.
                        GXSeriesBusChild busSlaveTreeChild = _GXSeriesBusChildList.Find(m => m.ModbusID == slave.SlaveID.ToString() && !m.Name.Contains("GX-CL") && !m.Name.Contains("Sub"));

                        string moduleName = ModuleNameConvert(slave.Type);
                        // An unrecognised type skips the slave completely: no reads, no failure
                        // entry and no snapshot update for it.
                        if (moduleName == string.Empty) { continue; }
                        if (busSlaveTreeChild == null) { continue; }

                        #region 讀取模塊版本
                        /*讀取ProductInfo*/
                        ProductInfo_Model ModuleProdouctInfo = m_General.GetProductInfo(slave.SlaveID);

                        if (ModuleProdouctInfo == null)
                        {
                            IsGetSuccess = false;
                            HardwareVersion = null;
                            FirmwareVersion = null;
                            SerialNumber = null;
                        }
                        else
                        {
                            HardwareVersion = ModuleProdouctInfo.HardwareVersion;
                            FirmwareVersion = ModuleProdouctInfo.FirmwareVersion;

                            string strModuleType = ModuleProdouctInfo.Type.ToString("X4");
                            string yearOfTest = Convert.ToString(ModuleProdouctInfo.YearOfTest).PadLeft(2, '0');
                            string weekOfTest = Convert.ToString(ModuleProdouctInfo.WeekOfTest).PadLeft(2, '0');
                            string serialNumber = Convert.ToString(ModuleProdouctInfo.SerialNumber).PadLeft(5, '0');
                            SerialNumber = "GX-" + strModuleType + yearOfTest + weekOfTest + serialNumber;
                        }

                        #endregion

                        // Feature support depends on the slave's name and firmware version, and on
                        // the coupler's name and firmware version set in the coupler pass.
                        // FirmwareVersion is null here when the product-info read just above
                        // failed.
                        FeatureSupportResult_Model featureSupportResult_Model = ModuleFeatureManager.Instance.GetFeatureSupport(moduleName, FirmwareVersion, FmMain.CurrentOnlineCouplerName, FmMain.CurrentOnlineCouplerFirmwareVersion);
                        // The cases test substrings, so the first case that matches wins. A name
                        // that matches no case leaves the tree entry's model unchanged, but the
                        // entry is still queued for the snapshot below.
                        switch (moduleName)
                        {
                            case string moduleNameStr when moduleNameStr.Contains("GX-DI"):
                                {
                                    // Channel count for DI: a name containing "40" gives 16
                                    // channels, and any other DI name gives 32. This count sizes
                                    // the all-null placeholder lists.
                                    var temp_ChannelNumber = moduleNameStr.Contains("40") ? byte.Parse("16") : byte.Parse("32");

                                    // This all-null model is the default. When the
                                    // DI_FilterStayTime feature is not supported, this default
                                    // stays in place and the slot is not counted as failed.
                                    Digital_Model digitalModel = new Digital_Model()
                                    {
                                        DI_FilterStayTimeMode = null,
                                        DI_FilterStayTime = Enumerable.Repeat<byte?>(null, temp_ChannelNumber).ToList()
                                    };

                                    if (featureSupportResult_Model.SupportedFeatures.Contains("DI_FilterStayTime"))
                                    {
                                        // When the feature is supported, the read replaces the
                                        // default model entirely. A null result counts as a
                                        // failure and brings back an all-null model of the same
                                        // channel count.
                                        digitalModel = m_General.GetDIFilterStayTime(slave.SlaveID);
                                        if (digitalModel == null)
                                        {
                                            IsGetSuccess = false;
                                            digitalModel = new Digital_Model()
                                            {
                                                DI_FilterStayTimeMode = null,
                                                DI_FilterStayTime = Enumerable.Repeat<byte?>(null, temp_ChannelNumber).ToList()
                                            };
                                        }
                                    }

                                    // A fresh model is built from only the two filter fields of
                                    // the read result, plus the slot number and version data. Any
                                    // other fields the read result may carry are not kept.
                                    Digital_Model temp_DiModel = new Digital_Model()
                                    {
                                        DI_FilterStayTimeMode = digitalModel.DI_FilterStayTimeMode,
                                        DI_FilterStayTime = digitalModel.DI_FilterStayTime,
                                        SlotID = Convert.ToString(slave.SlaveID),
                                        ModuleName = moduleName,
                                        FirmwareVersion = FirmwareVersion,
                                        HardwareVersion = HardwareVersion,
                                        SerialNumber = SerialNumber
                                    };

                                    busSlaveTreeChild.CurrentFirmVer = FirmwareVersion;
                                    busSlaveTreeChild.CurrentDigitalModel = temp_DiModel;
                                    busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;
                                    break;
                                }
                            case string moduleNameStr when moduleNameStr.Contains("GX-DQ"):
                                {
                                    //讀取Slave DO StayTime Mode
                                    var temp_ChannelNumber = moduleNameStr.Contains("4") ? byte.Parse("16") : byte.Parse("32");

                                    // Defaults to one null per channel. The list is read from the
                                    // module only when the DQ_StayMode feature is supported. A
                                    // failed read counts as a failure and restores the all-null
                                    // list.
                                    List<byte?> slavestayMode = Enumerable.Repeat<byte?>(null, temp_ChannelNumber).ToList();

                                    if (featureSupportResult_Model.SupportedFeatures.Contains("DQ_StayMode"))
                                    {
                                        slavestayMode = m_General.GetDOStayMode(slave.SlaveID);
                                        if (slavestayMode == null)
                                        {
                                            IsGetSuccess = false;
                                            slavestayMode = Enumerable.Repeat<byte?>(null, temp_ChannelNumber).ToList();
                                        }
                                    }

                                    //讀取Slave DO StayTime
                                    List<ushort?> slavestayTime = Enumerable.Repeat<ushort?>(null, temp_ChannelNumber).ToList();
                                    // Stay times are read one channel at a time, from channel 0 up
                                    // to the channel count minus one. For example, a 16-channel
                                    // module makes 16 calls. A null on one channel marks the slot
                                    // as failed, stores null at that index and moves on to the
                                    // next channel.
                                    if (featureSupportResult_Model.SupportedFeatures.Contains("DQ_StayTime"))
                                    {
                                        for (byte channelN = 0; channelN < temp_ChannelNumber; channelN++)
                                        {
                                            ushort? getstayTime = m_General.GetDOStayTime(slave.SlaveID, channelN);
                                            if (getstayTime == null)
                                            {
                                                IsGetSuccess = false;
                                            }
                                            slavestayTime[channelN] = getstayTime;
                                        }
                                    }


                                    Digital_Model digitalModel = new Digital_Model()
                                    {
                                        DO_StayMode = slavestayMode,
                                        DO_StayTime = slavestayTime,
                                        SlotID = Convert.ToString(slave.SlaveID),
                                        ModuleName = moduleName,
                                        FirmwareVersion = FirmwareVersion,
                                        HardwareVersion = HardwareVersion,
                                        SerialNumber = SerialNumber
                                    };


                                    busSlaveTreeChild.CurrentFirmVer = FirmwareVersion;
                                    busSlaveTreeChild.CurrentDigitalModel = digitalModel;
                                    busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;
                                    break;
                                }
                            // Three flags come from the name. "AI" chooses whether the inhibit
                            // frequency is read. "V" chooses voltage mode over current mode. A "3"
                            // anywhere gives 8 channels, and any other name gives 4; the text "08"
                            // and "04" parse to 8 and 4.
                            case string moduleNameStr when moduleNameStr.Contains("GX-A"):
                                {
                                    var temp_Ai = moduleNameStr.Contains("AI");
                                    var temp_Voltage = moduleNameStr.Contains("V");
                                    var temp_ChannelNumber = moduleNameStr.Contains("3") ? byte.Parse("08") : byte.Parse("04");

                                    //讀取Slave 通道啟用
                                    List<byte?> SlaveChannelEnable = m_General.GetSlaveChannelEnable(slave.SlaveID);
                                    if (SlaveChannelEnable == null)
                                    {
                                        IsGetSuccess = false;
                                        SlaveChannelEnable = Enumerable.Repeat<byte?>(null, temp_ChannelNumber).ToList();
                                    }

                                    //讀取Slave 資料類型
                                    IModule_Model ModuleModel = m_General.GetSlaveDataMode(slave.SlaveID);
                                    if (ModuleModel == null)
                                    {
                                        IsGetSuccess = false;
                                        ModuleModel = new IModule_Model()
                                        {
                                            DataMode_16bits = null,
                                            FilterLevel = null
                                        };
                                    }

                                    //讀取Slave 使活頻率(只有電流模塊)
                                    byte? AI_InhibitFrequency = null;
                                    // The inhibit frequency is read only for names containing "AI"
                                    // when the feature is supported. In every other case it stays
                                    // null, and that does not count as a failure.
                                    if (temp_Ai && featureSupportResult_Model.SupportedFeatures.Contains("AI_Inhibit_Frequency"))
                                    {
                                        AI_InhibitFrequency = m_Analog.GetAIInhibitFrequency(slave.SlaveID);
                                        if (AI_InhibitFrequency == null)
                                        {
                                            IsGetSuccess = false;
                                        }
                                    }

                                    //讀取Slave 電流模式(只適用電流模塊)
                                    byte? m_AnalogCurrentMode = null;
                                    List<byte?> m_AnalogVoltageMode = null;
                                    // Voltage mode and current mode are exclusive. A "V" in the
                                    // name reads a per-channel voltage-mode list, and the current
                                    // mode stays null. Any other name reads a single current-mode
                                    // byte, and the voltage-mode list stays null.
                                    if (temp_Voltage)
                                    {
                                        //讀取Slave 電壓模式(只適用電壓模塊)
                                        m_AnalogVoltageMode = m_Analog.GetAnalogVoltageMode(slave.SlaveID);
                                        if (m_AnalogVoltageMode == null)
                                        {
                                            IsGetSuccess = false;
                                            m_AnalogVoltageMode = Enumerable.Repeat<byte?>(null, temp_ChannelNumber).ToList();
                                        }
                                    }
                                    else
                                    {
                                        m_AnalogCurrentMode = m_Analog.GetAnalogCurrentMode(slave.SlaveID);
                                        if (m_AnalogCurrentMode == null)
                                        {
                                            IsGetSuccess = false;
                                        }
                                    }

                                    #region 讀取Slave Channel零點偏移

                                    // Zero offsets are read as one signed value per channel. A
                                    // failed read gives one null per channel, sized by the channel
                                    // count computed above.
                                    List<short?> offset = m_Analog.GetOffset(slave.SlaveID);
                                    if (offset == null)
                                    {
                                        IsGetSuccess = false;
                                        offset = Enumerable.Repeat<short?>(null, temp_ChannelNumber).ToList();
                                    }
                                    #endregion

                                    #region 讀取Slave Channel上下限告警
                                    // Upper and lower limits come back together in an
                                    // Analog_Model. Only those two lists are taken from it. A
                                    // failed read builds a placeholder with both lists full of
                                    // nulls.
                                    var limitInfo = m_Analog.GetLimit(slave.SlaveID);
                                    if (limitInfo == null)
                                    {
                                        IsGetSuccess = false;

                                        limitInfo = new Analog_Model()
                                        {
                                            UpperLimit = Enumerable.Repeat<short?>(null, temp_ChannelNumber).ToList(),
                                            LowerLimit = Enumerable.Repeat<short?>(null, temp_ChannelNumber).ToList()
                                        };
                                    }
                                    #endregion

                                    //添加到模塊類型裡面
                                    Analog_Model analog = new Analog_Model()
                                    {
                                        SlaveChannelEnable = SlaveChannelEnable,
                                        DataMode_16bits = ModuleModel.DataMode_16bits,
                                        FilterLevel = ModuleModel.FilterLevel,
                                        AI_InhibitFrequency = AI_InhibitFrequency,
                                        AnalogCurrentMode = m_AnalogCurrentMode,
                                        AnalogVoltageMode = m_AnalogVoltageMode,
                                        Offset = offset,
                                        UpperLimit = limitInfo.UpperLimit,
                                        LowerLimit = limitInfo.LowerLimit,
                                        SlotID = Convert.ToString(slave.SlaveID),
                                        ModuleName = moduleName,
                                        FirmwareVersion = FirmwareVersion,
                                        HardwareVersion = HardwareVersion,
                                        SerialNumber = SerialNumber
                                    };

                                    // The analog model is stored with the same three assignments
                                    // used by every case: firmware version, model, and feature
                                    // result.
                                    busSlaveTreeChild.CurrentFirmVer = FirmwareVersion;
                                    busSlaveTreeChild.CurrentAnalogModel = analog;
                                    busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;
                                    break;
                                }
                            // This case reads the mode enable, the sizes, three port
                            // configurations and the sub-module list. It then rebuilds this
                            // module's child rows in _GXSeriesBusChildList and reads one
                            // configuration per child, so the shared list changes in place during
                            // the loop.
                            case string moduleNameStr when moduleNameStr.Contains("GX-CM111"):
                                {                                    
                                    //Sub Module子層處理
                                    string tempSubModuleParentID = busSlaveTreeChild.ID;
                                    // Child rows go directly after the parent row. FindIndex
                                    // returns -1 when the ID is absent, and adding 1 then gives
                                    // index 0.
                                    int insertModuleIndex = _GXSeriesBusChildList.FindIndex(m => m.ID == busSlaveTreeChild.ID) + 1;

                                    //讀取Slave CM111的Sub Module大小
                                    var couplerSubModuleSize = m_CM111.GetModbusRTUSubModuleSize(slave.SlaveID);
                                    if (couplerSubModuleSize == null)
                                    {
                                        IsGetSuccess = false;
                                        couplerSubModuleSize = new ModbusRTU_Model()
                                        {
                                            SubModuleInputCount = null,
                                            SubModuleOutputCount = null,
                                            SubModuleInputSize = null,
                                            SubModuleOutputSize = null
                                        };
                                    }

                                    //讀取Slave CM111的MODE啟用
                                    byte? couplerEnableMode = m_CM111.GetModeEnable(slave.SlaveID);
                                    if (couplerEnableMode == null)
                                    {
                                        IsGetSuccess = false;
                                    }

                                    var modbusRTUportConfigs = new List<ModbusRTUPortConfig_Model>();
                                    // Ports 1 to 3 are read, inclusive. A failed port read counts
                                    // as a failure and is replaced by a model holding only the
                                    // port number. The list therefore has exactly three entries,
                                    // in port order.
                                    for (byte modbusPortN = 1; modbusPortN <= 3; modbusPortN++)
                                    {
                                        var getSubPortConfig = m_CM111.GetModbusRTUPortConfig(slave.SlaveID, modbusPortN);
                                        if (getSubPortConfig == null)
                                        {
                                            IsGetSuccess = false;
                                            getSubPortConfig = new ModbusRTUPortConfig_Model()
                                            {
                                                Port = modbusPortN
                                            };
                                        }
                                        modbusRTUportConfigs.Add(getSubPortConfig);
                                    }

                                    //讀取Slave CM111的子模塊
                                    var cm111SubModuleConfigs = m_CM111.GetSubModuleNumType(slave.SlaveID);
                                    bool isSubModuleListRead = cm111SubModuleConfigs != null;
                                    if (cm111SubModuleConfigs == null)
                                    {
                                        IsGetSuccess = false;
                                        cm111SubModuleConfigs = new List<SubModule_Model>();
                                    }

                                    //移除舊Sub Module
                                    if (isSubModuleListRead)
                                    {
                                        _GXSeriesBusChildList.RemoveAll(x => x.ParentID == tempSubModuleParentID);
                                    }

                                    #region ADD Sub Module
                                    for (int s = 0; s < cm111SubModuleConfigs.Count; s++)
                                    {
                                        // The rules lookup turns a sub-module's type and function
                                        // code, together with FmMain.CurrentFeature, into the
                                        // display name given to the new row.
                                        SubModuleRules_Model subModuleRules_Model = SubModuleRules_Info.GetSubModuleRulesInfo(cm111SubModuleConfigs[s].SubModuleType, cm111SubModuleConfigs[s].SubModuleFunctionCode, FmMain.CurrentFeature);
                                        // The post-increment keeps the rows in read order.
                                        // ModbusID holds the 1-based position. For example, a
                                        // parent at index 4 with three sub-modules produces rows
                                        // at indexes 5, 6 and 7, with ModbusID "1", "2" and "3".
                                        _GXSeriesBusChildList.Insert(insertModuleIndex++, new GXSeriesBusChild
                                        {
                                            ID = Guid.NewGuid().ToString("N"),
                                            ParentID = tempSubModuleParentID,
                                            Name = subModuleRules_Model.SubModuleName,
                                            ModbusID = (s + 1).ToString()
                                        });
                                    }
                                    #endregion

                                    #region GET Sub Module
                                    // The child rows are fetched again from the live list in list
                                    // order. Each row's ModbusID text is converted to a byte and
                                    // used as the sub-module index for its own configuration read.
                                    var tempData = _GXSeriesBusChildList.FindAll(x => x.ParentID == tempSubModuleParentID);
                                    for (int s = 0; s < tempData.Count; s++)
                                    {
                                        var getModuleName = tempData[s].Name;
                                        var cm111SubModuleConfig = m_CM111.GetSubModuleConfig(slave.SlaveID, Convert.ToByte(tempData[s].ModbusID));
                                        // A failed child read does not mark the slot as failed.
                                        // Instead it stores a placeholder whose null fields depend
                                        // on the child's name. The exact names are tested before
                                        // the prefixes "SubM", "SubS" and "SubF". This order
                                        // matters because, for example, "SubMS_Status" also
                                        // contains "SubM".
                                        if (cm111SubModuleConfig == null)
                                        {
                                            // The placeholder's index is s + 1. It matches the
                                            // ModbusID given to the same row when the rows were
                                            // inserted.
                                            byte subModuleIndex = (byte)(s + 1);
                                            if (getModuleName.Contains("SubMS_Status") || getModuleName.Contains("SubM_Control_Output"))
                                            {
                                                tempData[s].CurrentSubModuleModel = new SubModule_Model()
                                                {
                                                    SubModuleIndex = subModuleIndex,
                                                    ModuleName = getModuleName
                                                };
                                            }
                                            else if (getModuleName.Contains("SubM_Polling_Time") || getModuleName.Contains("SubMS_ErrorInfo"))
                                            {
                                                tempData[s].CurrentSubModuleModel = new SubModule_Model()
                                                {
                                                    SubModuleIndex = subModuleIndex,
                                                    ModuleName = getModuleName,
                                                    SubModuleByteSwap = null
                                                };
                                            }
                                            else if (getModuleName.Contains("SubF_Control_Status"))
                                            {
                                                tempData[s].CurrentSubModuleModel = new SubModule_Model()
                                                {
                                                    SubModuleIndex = subModuleIndex,
                                                    ModuleName = getModuleName,
                                                    SubModulePort = null,
                                                    SubModuleByteSwap = null
                                                };
                                            }
                                            else if (getModuleName.Contains("SubM"))
                                            {
                                                tempData[s].CurrentSubModuleModel = new SubModule_Model()
                                                {
                                                    SubModuleIndex = subModuleIndex,
                                                    ModuleName = getModuleName,
                                                    SubModuleModbusID = null,
                                                    SubModuleFunctionCode = null,
                                                    SubModuleAddress = null,
                                                    SubModuleSize = null,
                                                    SubModulePort = null,
                                                    SubModuleByteSwap = null,
                                                    SubModuleDelayTime = null
                                                };
                                            }
                                            else if (getModuleName.Contains("SubS"))
                                            {
                                                tempData[s].CurrentSubModuleModel = new SubModule_Model()
                                                {
                                                    SubModuleIndex = subModuleIndex,
                                                    ModuleName = getModuleName,
                                                    SubModuleSize = null,
                                                    SubModulePort = null,
                                                    SubModuleByteSwap = null
                                                };
                                            }
                                            else if (getModuleName.Contains("SubF"))
                                            {
                                                tempData[s].CurrentSubModuleModel = new SubModule_Model()
                                                {
                                                    SubModuleIndex = subModuleIndex,
                                                    ModuleName = getModuleName,
                                                    SubModuleSize = null,
                                                    SubModulePort = null,
                                                    SubModuleByteSwap = null
                                                };
                                            }
                                            else
                                            {
                                                tempData[s].CurrentSubModuleModel = new SubModule_Model()
                                                {
                                                    SubModuleIndex = subModuleIndex,
                                                    ModuleName = getModuleName
                                                };
                                            }
                                        }
                                        else
                                        {
                                            ((IModule_Model)cm111SubModuleConfig).ModuleName = getModuleName;
                                            // As with the name written just above, the stored
                                            // configuration carries the tree row's display name
                                            // instead of whatever name the read returned.
                                            tempData[s].CurrentSubModuleModel = cm111SubModuleConfig;
                                        }
                                        // Waits 20 ms after each child's read. A module with 10
                                        // children therefore adds 200 ms to the reload.
                                        Thread.Sleep(20);
                                    }
                                    #endregion

                                    // The tree is rebound and expanded as soon as this parent's
                                    // child rows have been rebuilt. It happens once for each CM111
                                    // slave in the loop, not once at the end of the method.
                                    moduleTreeList.DataSource = _GXSeriesBusChildList;
                                    moduleTreeList.RefreshDataSource();
                                    moduleTreeList.ExpandAll();

                                    // The three port flags and the SubF flag start as true.
                                    // ModbusRTUSubModuleList is the list read from the device, not
                                    // the placeholders or configurations stored on the child rows.
                                    ModbusRTU_Model cm111Model = new ModbusRTU_Model()
                                    {
                                        IsPortSettingsCorrect = new List<bool> { true, true, true },
                                        IsSubFSettingsCorrect = true,
                                        ModbusRTUModeEnable = couplerEnableMode,
                                        ModbusRTUPortConfigList = modbusRTUportConfigs,
                                        ModbusRTUSubModuleList = cm111SubModuleConfigs,
                                        SubModuleInputCount = couplerSubModuleSize.SubModuleInputCount,
                                        SubModuleOutputCount = couplerSubModuleSize.SubModuleOutputCount,
                                        SubModuleInputSize = couplerSubModuleSize.SubModuleInputSize,
                                        SubModuleOutputSize = couplerSubModuleSize.SubModuleOutputSize,
                                        SlotID = Convert.ToString(slave.SlaveID),
                                        ModuleName = moduleName,
                                        FirmwareVersion = FirmwareVersion,
                                        HardwareVersion = HardwareVersion,
                                        SerialNumber = SerialNumber
                                    };

                                    busSlaveTreeChild.CurrentFirmVer = FirmwareVersion;
                                    busSlaveTreeChild.CurrentModbusRTUModel = cm111Model;
                                    busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;
                                    break;
                                }
                            // RT200 and TC200 modules share this case. temp_Rt decides whether the
                            // RTD settings or the TC settings are read. All fallback lists have
                            // four entries, one per channel.
                            case string moduleNameStr when moduleNameStr.Contains("GX-RT200") || moduleNameStr.Contains("GX-TC200"):
                                {
                                    bool temp_Rt = moduleName.Contains("GX-RT200");

                                    //讀取Slave 通道啟用
                                    List<byte?> SlaveChannelEnable = m_General.GetSlaveChannelEnable(slave.SlaveID);
                                    if (SlaveChannelEnable == null)
                                    {
                                        IsGetSuccess = false;
                                        // Unlike the analog case, the fallback here is a fixed
                                        // list of four nulls, matching the four channels assumed
                                        // for these modules.
                                        SlaveChannelEnable = new List<byte?> { null, null, null, null };
                                    }

                                    //讀取Slave 資料類型/濾波等級
                                    IModule_Model ModuleModel = m_General.GetSlaveDataMode(slave.SlaveID);
                                    if (ModuleModel == null)
                                    {
                                        IsGetSuccess = false;
                                        ModuleModel = new IModule_Model()
                                        {
                                            DataMode_16bits = null,
                                            FilterLevel = null
                                        };
                                    }


                                    RT_Model temp_RTconfig = null;
                                    // The RTD path reads the resistance modes, the wiring mode and
                                    // the temperature unit. The TC path reads the sensor types and
                                    // the temperature unit. Each path has its own all-null
                                    // fallback and counts a null as a failure.
                                    if (temp_Rt)
                                    {
                                        //讀取Slave RTD接線模式/電阻類型/溫度單位
                                        temp_RTconfig = m_RT.GetRTDConfig(slave.SlaveID);
                                        if (temp_RTconfig == null)
                                        {
                                            IsGetSuccess = false;
                                            temp_RTconfig = new RT_Model()
                                            {
                                                ResistanceModeList = Enumerable.Repeat<byte?>(null, 4).ToList(),
                                                WiringMode = null,
                                                TemperatureUnit = null
                                            };
                                        }
                                    }
                                    else
                                    {
                                        //讀取Slave TC電偶類型/溫度單位
                                        temp_RTconfig = m_RT.GetTCConfig(slave.SlaveID);
                                        if (temp_RTconfig == null)
                                        {
                                            IsGetSuccess = false;
                                            temp_RTconfig = new RT_Model()
                                            {
                                                SensorType = Enumerable.Repeat<byte?>(null, 4).ToList(),
                                                TemperatureUnit = null
                                            };
                                        }
                                    }

                                    #region 讀取Slave Channel零點偏移

                                    // Zero offsets are read the same way as for analog modules,
                                    // using the same m_Analog call. The fallback has four entries.
                                    List<short?> offset = m_Analog.GetOffset(slave.SlaveID);
                                    if (offset == null)
                                    {
                                        IsGetSuccess = false;
                                        offset = Enumerable.Repeat<short?>(null, 4).ToList();
                                    }
                                    #endregion

                                    //添加到模塊類型裡面
                                    RT_Model temp_rtModel = new RT_Model()
                                    {
                                        SlaveChannelEnable = SlaveChannelEnable,
                                        DataMode_16bits = ModuleModel.DataMode_16bits,
                                        FilterLevel = ModuleModel.FilterLevel,

                                        ResistanceModeList = temp_Rt ? temp_RTconfig.ResistanceModeList : null,
                                        WiringMode = temp_Rt ? temp_RTconfig.WiringMode : null,
                                        SensorType = temp_Rt ? null : temp_RTconfig.SensorType,
                                        TemperatureUnit = temp_RTconfig.TemperatureUnit,
                                        Offset = offset,

                                        SlotID = Convert.ToString(slave.SlaveID),
                                        ModuleName = moduleName,
                                        FirmwareVersion = FirmwareVersion,
                                        HardwareVersion = HardwareVersion,
                                        SerialNumber = SerialNumber
                                    };

                                    // The stored model carries only the fields of its own kind.
                                    // The resistance list and wiring mode are null for TC, and the
                                    // sensor types are null for RTD. The temperature unit is taken
                                    // from whichever path ran.
                                    busSlaveTreeChild.CurrentFirmVer = FirmwareVersion;
                                    busSlaveTreeChild.CurrentRTModel = temp_rtModel;
                                    busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;
                                    break;
                                }
                            // This case reads the module-level data modes, pulse mode and brake
                            // time. It then reads six settings that each return a CH0/CH1 pair,
                            // and spreads those pairs across two channel models.
                            case string moduleNameStr when moduleNameStr.Contains("GX-PL100"):
                                {
                                    //讀取Slave 資料類型
                                    IModule_Model ModuleModel = m_General.GetSlaveDataMode(slave.SlaveID);
                                    // Its fallback sets the 16-bit and 32-bit data modes to null.
                                    // Both are copied into the PL model below.
                                    if (ModuleModel == null)
                                    {
                                        IsGetSuccess = false;
                                        ModuleModel = new IModule_Model()
                                        {
                                            DataMode_16bits = null,
                                            DataMode_32bits = null
                                        };
                                    }

                                    //讀取Slave 上升訊號選項
                                    byte? pl_PulseMode = m_PL.GetPL_PulseMode(slave.SlaveID);
                                    if (pl_PulseMode == null)
                                    {
                                        IsGetSuccess = false;
                                    }

                                    //讀取Slave 煞車響應時間
                                    int? pl_BrakeTime = m_PL.GetPL_BrakeTime(slave.SlaveID);
                                    if (pl_BrakeTime == null)
                                    {
                                        IsGetSuccess = false;
                                    }

                                    // 讀取Slave 啟動速度
                                    var pl_StartupSpeed = m_PL.GetPL_StartupSpeed(slave.SlaveID);
                                    // A paired setting counts as failed only when both CH0 and CH1
                                    // are null. For example, CH0 = 100 with CH1 = null does not
                                    // mark the slot as failed, and the null is still stored for
                                    // channel 1. The next five pair checks use the same rule.
                                    if (pl_StartupSpeed.CH0 == null && pl_StartupSpeed.CH1 == null)
                                    {
                                        IsGetSuccess = false;
                                    }

                                    // 讀取Slave 歸零模式
                                    var pl_HomingMode = m_PL.GetPL_HomingMode(slave.SlaveID);
                                    if (pl_HomingMode.CH0 == null && pl_HomingMode.CH1 == null)
                                    {
                                        IsGetSuccess = false;
                                    }

                                    // 讀取Slave 歸零速度
                                    var pl_HomingSpeed = m_PL.GetPL_HomingSpeed(slave.SlaveID);
                                    if (pl_HomingSpeed.CH0 == null && pl_HomingSpeed.CH1 == null)
                                    {
                                        IsGetSuccess = false;
                                    }

                                    // 讀取Slave 歸零減速速度
                                    var pl_HomingApprochSpeed = m_PL.GetPL_HomingApprochSpeed(slave.SlaveID);
                                    if (pl_HomingApprochSpeed.CH0 == null && pl_HomingApprochSpeed.CH1 == null)
                                    {
                                        IsGetSuccess = false;
                                    }

                                    // 讀取Slave 輸入訊號邏輯
                                    var pl_InputLogic = m_PL.GetPL_InputLogic(slave.SlaveID);
                                    if (pl_InputLogic.CH0 == null && pl_InputLogic.CH1 == null)
                                    {
                                        IsGetSuccess = false;
                                    }

                                    // 讀取Slave 刻度值
                                    var pl_Scaling = m_PL.GetPL_Scaling(slave.SlaveID);
                                    if (pl_Scaling.CH0 == null && pl_Scaling.CH1 == null)
                                    {
                                        IsGetSuccess = false;
                                    }

                                    // Element 0 of ChannelSetting is built from every pair's CH0
                                    // value, and element 1 from every pair's CH1 value. The list
                                    // position therefore equals the channel number.
                                    PL_Model plModel = new PL_Model()
                                    {
                                        DataMode_16bits = ModuleModel.DataMode_16bits,
                                        DataMode_32bits = ModuleModel.DataMode_32bits,
                                        PulseMode = pl_PulseMode,
                                        BrakeTime = pl_BrakeTime,

                                        ChannelSetting = new List<PL_ChannelSetting_Model>()
                                    {
                                         new PL_ChannelSetting_Model()
                                         {
                                            StartupSpeed = pl_StartupSpeed.CH0,
                                            HomingMode = pl_HomingMode.CH0,
                                            HomingSpeed = pl_HomingSpeed.CH0,
                                            HomingApprochSpeed = pl_HomingApprochSpeed.CH0,
                                            InputLogic = pl_InputLogic.CH0,
                                            Scaling = pl_Scaling.CH0
                                         },
                                         new PL_ChannelSetting_Model()
                                         {
                                            StartupSpeed = pl_StartupSpeed.CH1,
                                            HomingMode = pl_HomingMode.CH1,
                                            HomingSpeed = pl_HomingSpeed.CH1,
                                            HomingApprochSpeed = pl_HomingApprochSpeed.CH1,
                                            InputLogic = pl_InputLogic.CH1,
                                            Scaling = pl_Scaling.CH1
                                         }
                                    },


                                        SlotID = Convert.ToString(slave.SlaveID),
                                        ModuleName = moduleName,
                                        FirmwareVersion = FirmwareVersion,
                                        HardwareVersion = HardwareVersion,
                                        SerialNumber = SerialNumber
                                    };


                                    busSlaveTreeChild.CurrentFirmVer = FirmwareVersion;
                                    busSlaveTreeChild.CurrentPLModel = plModel;
                                    busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;
                                    break;
                                }
                            // This case reads the data mode first. It then loops over channels 0
                            // and 1, reading six per-channel settings each time. Finally it reads
                            // two module-level values: the input sign type and the digital-input
                            // function.
                            case string moduleNameStr when moduleNameStr.Contains("GX-HC100"):
                                {
                                    // 讀取Slave 資料類型
                                    IModule_Model ModuleModel = m_General.GetSlaveDataMode(slave.SlaveID);
                                    if (ModuleModel == null)
                                    {
                                        IsGetSuccess = false;
                                        ModuleModel = new IModule_Model()
                                        {
                                            DataMode_32bits = null,
                                            FilterLevel = null
                                        };
                                    }

                                    // Channel settings are added in loop order, so index 0 holds
                                    // CH0 and index 1 holds CH1.
                                    List<HC_ChannelSetting_Model> hc_ChannelSetting = new List<HC_ChannelSetting_Model>();
                                    for (int n = 0; n < 2; n++)   // CH0/CH1
                                    {
                                        //讀取Slave計數模式
                                        byte? hc_CountMode = m_HC.GetHC_CountMode(slave.SlaveID, (byte)n);
                                        // Each of the channel reads in this loop uses the same
                                        // rule. A null marks the slot as failed, and the null is
                                        // stored in that channel's settings.
                                        if (hc_CountMode == null)
                                        {
                                            IsGetSuccess = false;
                                        }

                                        //讀取Slave自定義計數
                                        int? hc_DefaultCount = m_HC.GetHC_DefaultCount(slave.SlaveID, (byte)n);
                                        if (hc_DefaultCount == null)
                                        {
                                            IsGetSuccess = false;
                                        }

                                        //讀取Slave編碼器倍率
                                        byte? hc_EncoderMode = m_HC.GetHC_EncoderMul(slave.SlaveID, (byte)n);
                                        if (hc_EncoderMode == null)
                                        {
                                            IsGetSuccess = false;
                                        }

                                        //讀取Slave編碼器相關設置(分辨率+濾波器)
                                        var hc_EncoderProty = m_HC.GetHC_EncoderProty(slave.SlaveID, (byte)n);
                                        // Encoder properties count as failed only when both
                                        // resolution and filter level are null. A single null
                                        // value is stored without marking the slot as failed.
                                        if (hc_EncoderProty.encoderResolution == null && hc_EncoderProty.encoderFilterLevel == null)
                                        {
                                            IsGetSuccess = false;
                                        }

                                        var temp_hc_MeasureProty = m_HC.GetHC_MeasureProty(slave.SlaveID, (byte)n);
                                        // A failed measurement read counts as a failure. It is
                                        // replaced by a model with all eight measurement fields
                                        // null, so the channel model always holds a non-null
                                        // MeasureProty.
                                        if (temp_hc_MeasureProty == null)
                                        {
                                            IsGetSuccess = false;
                                            temp_hc_MeasureProty = new HC_MeasureProty_Model()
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

                                        //Channel個別mode
                                        byte? DI_Capture = m_HC.GetHC_DI_CaptureMode(slave.SlaveID, (byte)n);
                                        if (DI_Capture == null)
                                        {
                                            IsGetSuccess = false;
                                        }

                                        hc_ChannelSetting.Add(new HC_ChannelSetting_Model()
                                        {
                                            CountMode = hc_CountMode,
                                            DefaultCount = hc_DefaultCount,
                                            EncoderMul = hc_EncoderMode,

                                            EncoderResolution = hc_EncoderProty.encoderResolution,
                                            EncoderFilterLevel = hc_EncoderProty.encoderFilterLevel,

                                            MeasureProty = temp_hc_MeasureProty,
                                            DICaptureMode = DI_Capture
                                        });
                                    }

                                    //讀取Slave DI-Input Sign
                                    byte? hc_InputSignType = m_HC.GetHC_InputSignType(slave.SlaveID);
                                    if (hc_InputSignType == null)
                                    {
                                        IsGetSuccess = false;
                                    }

                                    //Digital Input Function
                                    byte? hc_DIFunc = m_HC.GetHC_DIFunc(slave.SlaveID);
                                    if (hc_DIFunc == null)
                                    {
                                        IsGetSuccess = false;
                                    }

                                    // The HC100 model uses a single DIFunc byte. DIFuncList,
                                    // DOMode and DOCompare are set to null explicitly, because
                                    // those are filled only by the HC110 case.
                                    HC_Model temp_HCmodel = new HC_Model()
                                    {
                                        DataMode_32bits = ModuleModel.DataMode_32bits,
                                        FilterLevel = ModuleModel.FilterLevel,
                                        ChannelSetting = hc_ChannelSetting,
                                        InputSignType = hc_InputSignType,
                                        DIFunc = hc_DIFunc,
                                        DIFuncList = null,
                                        DOMode = null,
                                        DOCompare = null,
                                        SlotID = Convert.ToString(slave.SlaveID),
                                        ModuleName = moduleName,
                                        SerialNumber = SerialNumber,
                                        FirmwareVersion = FirmwareVersion,
                                        HardwareVersion = HardwareVersion
                                    };


                                    busSlaveTreeChild.CurrentFirmVer = FirmwareVersion;
                                    busSlaveTreeChild.CurrentHCModel = temp_HCmodel;
                                    busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;
                                    break;
                                }
                            // This case reads channel 0 only, and stores the result as a
                            // one-element ChannelSetting list. It then reads four digital-input
                            // functions, four output modes, and ten compare entries for each of
                            // the four outputs.
                            case string moduleNameStr when moduleNameStr.Contains("GX-HC110"):
                                {
                                    // 讀取Slave 資料類型
                                    IModule_Model ModuleModel = m_General.GetSlaveDataMode(slave.SlaveID);
                                    if (ModuleModel == null)
                                    {
                                        IsGetSuccess = false;
                                        ModuleModel = new IModule_Model()
                                        {
                                            DataMode_32bits = null,
                                            FilterLevel = null
                                        };
                                    }

                                    //讀取Slave已經定義的計數器
                                    int? hc_DefaultCount = m_HC.GetHC_DefaultCount(slave.SlaveID, 0);
                                    // Count mode and capture mode are not read here, so the single
                                    // channel model below leaves them at their defaults.
                                    if (hc_DefaultCount == null)
                                    {
                                        IsGetSuccess = false;
                                    }


                                    //讀取Slave編碼器倍率
                                    byte? hc_EncoderMode = m_HC.GetHC_EncoderMul(slave.SlaveID, 0);
                                    if (hc_EncoderMode == null)
                                    {
                                        IsGetSuccess = false;
                                    }

                                    //讀取Slave編碼器相關設置(分辨率+濾波器)
                                    var hc_EncoderProty = m_HC.GetHC_EncoderProty(slave.SlaveID, 0);
                                    // The same both-null rule as HC100 applies: only when both
                                    // resolution and filter level are null is the slot marked as
                                    // failed.
                                    if (hc_EncoderProty.encoderResolution == null && hc_EncoderProty.encoderFilterLevel == null)
                                    {
                                        IsGetSuccess = false;
                                    }

                                    var temp_hc_MeasureProty = m_HC.GetHC_MeasureProty(slave.SlaveID, 0);
                                    if (temp_hc_MeasureProty == null)
                                    {
                                        IsGetSuccess = false;
                                        temp_hc_MeasureProty = new HC_MeasureProty_Model()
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


                                    //channel
                                    List<HC_ChannelSetting_Model> hc_ChannelSetting = new List<HC_ChannelSetting_Model>()
                                    {
                                        new HC_ChannelSetting_Model()
                                        {
                                            DefaultCount = hc_DefaultCount,
                                            EncoderMul = hc_EncoderMode,

                                            EncoderResolution = hc_EncoderProty.encoderResolution,
                                            EncoderFilterLevel = hc_EncoderProty.encoderFilterLevel,

                                            MeasureProty = temp_hc_MeasureProty
                                        }
                                    };


                                    // The DI function is read with a channel-index overload for
                                    // inputs 0 to 3. Nulls are kept in place, so list index n
                                    // always corresponds to input n.
                                    List<byte?> hc_DIFuncList = new List<byte?>();
                                    for (byte n = 0; n < 4; n++) // DI0~3             
                                    {
                                        byte? getData = m_HC.GetHC_DIFunc(slave.SlaveID, n);
                                        if (getData == null)
                                        {
                                            IsGetSuccess = false;
                                        }
                                        hc_DIFuncList.Add(getData);
                                    }


                                    List<HC_DOMode_Model> hc_DOModeList = new List<HC_DOMode_Model>();
                                    // Output modes are read for outputs 0 to 3. A failed read adds
                                    // an all-null mode model, so DOMode always has four entries in
                                    // output order.
                                    for (byte n = 0; n < 4; n++) // DO0~3
                                    {
                                        var temp_hc_DOMode = m_HC.GetHC_DO_Mode(slave.SlaveID, n);
                                        if (temp_hc_DOMode == null)
                                        {
                                            IsGetSuccess = false;
                                            temp_hc_DOMode = new HC_DOMode_Model()
                                            {
                                                ControlMode = null,
                                                DOIntSrc = null,
                                                DOIntStatus = null
                                            };
                                        }
                                        hc_DOModeList.Add(temp_hc_DOMode);
                                    }

                                    // The compare table makes 4 × 10 = 40 reads, producing
                                    // DOCompare[output][entry]. A failed entry marks the slot as
                                    // failed and adds an all-null compare model, so every inner
                                    // list has ten entries.
                                    List<List<HC_DOCompare_Model>> hc_DOCompareList = new List<List<HC_DOCompare_Model>>();
                                    for (byte DOn = 0; DOn < 4; DOn++) // DO0~3
                                    {
                                        List<HC_DOCompare_Model> DOnCompare = new List<HC_DOCompare_Model>();
                                        for (byte index = 0; index < 10; index++)
                                        {
                                            var temp_HC_DO_Compare = m_HC.GetHC_DO_Compare(slave.SlaveID, DOn, index);
                                            if (temp_HC_DO_Compare == null)
                                            {
                                                IsGetSuccess = false;
                                                temp_HC_DO_Compare = new HC_DOCompare_Model()
                                                {
                                                    CompareValue = null,
                                                    CompareCondition = null,
                                                    OutputState = null,
                                                    HoldingTime = null
                                                };
                                            }
                                            DOnCompare.Add(temp_HC_DO_Compare);
                                        }
                                        hc_DOCompareList.Add(DOnCompare);
                                    }


                                    // The HC110 model sets no InputSignType or DIFunc. Its
                                    // digital-input data is in DIFuncList and its output data in
                                    // DOMode and DOCompare.
                                    HC_Model temp_HCmodel = new HC_Model()
                                    {
                                        DataMode_32bits = ModuleModel.DataMode_32bits,
                                        FilterLevel = ModuleModel.FilterLevel,

                                        ChannelSetting = hc_ChannelSetting,  // DI
                                        DIFuncList = hc_DIFuncList,
                                        DOMode = hc_DOModeList,
                                        DOCompare = hc_DOCompareList,

                                        SlotID = Convert.ToString(slave.SlaveID),
                                        ModuleName = moduleName,
                                        SerialNumber = SerialNumber,
                                        FirmwareVersion = FirmwareVersion,
                                        HardwareVersion = HardwareVersion
                                    };


                                    busSlaveTreeChild.CurrentFirmVer = FirmwareVersion;
                                    busSlaveTreeChild.CurrentHCModel = temp_HCmodel;
                                    busSlaveTreeChild.featureSupportResult_Model = featureSupportResult_Model;
                                    break;
                                }
                        }

                        // A slave's ID is queued only when a tree entry matched it. For a CM111,
                        // the new child rows' IDs are queued too, so the partial snapshot update
                        // picks up the recreated children.
                        if (busSlaveTreeChild != null)
                        {
                            guidsToCheckConsistency.Add(busSlaveTreeChild.ID);
                            if (moduleName.Contains("GX-CM111"))
                            {
                                var guidsForCM111 = _GXSeriesBusChildList.FindAll(x => x.ParentID == busSlaveTreeChild.ID);
                                guidsToCheckConsistency.AddRange(guidsForCM111.Select(m => m.ID));
                            }
                        }

                        // The slave's number is added to the failure list in the same "id, " form
                        // used for the coupler's "0".
                        if (!IsGetSuccess)
                        {
                            failedSlaveIDs += slave.SlaveID.ToString() + ", ";
                        }
                    }

                    // Set to true once the loop has finished, whatever the individual reads
                    // returned. Only the catch block clears it.
                    IsReadSlaveSettings = true;
                }
                #endregion

                #region 儲存快照
                // The JSON round trip produces copies with no link to the live entries. Replace
                // makes deserialised collections overwrite any created by constructors instead of
                // being added onto them. Ignore skips reference loops during serialisation.
                JsonSerializerSettings settings = new JsonSerializerSettings()
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace,
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                };

                // A full reload replaces the whole backup with a copy of the whole live list. That
                // copy includes rows that were not read during this call.
                if (_RelodType == ENUM_RelodType.All)
                {
                    var newStringData = JsonConvert.SerializeObject(_GXSeriesBusChildList, settings);
                    _GXSeriesBusChildList_Backup = JsonConvert.DeserializeObject<List<GXSeriesBusChild>>(newStringData, settings);
                }
                else
                {
                    // A partial reload first drops the backup children of every CM111 refreshed
                    // here, because their IDs have changed. It then updates or adds a copy of each
                    // refreshed entry.
                    if (guidsToCheckConsistency.Count > 0)
                    {
                        // Keeps the queued IDs whose live entry's name contains "GX-CM111". ToList
                        // evaluates the filter once, before any removal runs.
                        foreach (string cm111Id in guidsToCheckConsistency.Where(guid =>
                        {
                            var currentItem = _GXSeriesBusChildList.FirstOrDefault(m => m.ID == guid);
                            return currentItem != null && currentItem.Name.Contains("GX-CM111");
                        }).ToList())
                        {
                            _GXSeriesBusChildList_Backup.RemoveAll(x => x.ParentID == cm111Id);
                        }
                        // Distinct ensures each ID is handled once, even if it was queued more
                        // than once.
                        foreach (string guid in guidsToCheckConsistency.Distinct())
                        {
                            GXSeriesBusChild readData = _GXSeriesBusChildList.FirstOrDefault(m => m.ID == guid);
                            if (readData != null)
                            {
                                // The index is -1 when there is no backup or when the ID is
                                // missing from it. That gives three outcomes: replace the entry in
                                // place, append it to the end, or build a full backup.
                                int index = _GXSeriesBusChildList_Backup?.FindIndex(m => m.ID == guid) ?? -1;
                                var newData = JsonConvert.SerializeObject(readData, settings);
                                if (index >= 0)
                                {
                                    _GXSeriesBusChildList_Backup[index] = JsonConvert.DeserializeObject<GXSeriesBusChild>(newData, settings);
                                }
                                else if (_GXSeriesBusChildList_Backup != null)
                                {
                                    // Entries that are new to the backup, such as recreated CM111
                                    // children, are appended at the end. The backup's order can
                                    // therefore differ from the live list's order.
                                    _GXSeriesBusChildList_Backup.Add(JsonConvert.DeserializeObject<GXSeriesBusChild>(newData, settings));
                                }
                                else
                                {
                                    // When no backup exists yet, the whole live list is copied.
                                    // Later IDs in this loop then find their entries in that copy
                                    // and replace them in place.
                                    var newStringData = JsonConvert.SerializeObject(_GXSeriesBusChildList, settings);
                                    _GXSeriesBusChildList_Backup = JsonConvert.DeserializeObject<List<GXSeriesBusChild>>(newStringData, settings);
                                }
                            }
                        }
                    }
                }
                #endregion

                if (failedSlaveIDs != string.Empty)
                {
                    // Removes the trailing ", ". For example, "0, 5, " has length 6, and Remove(4,
                    // 2) turns it into "0, 5". The notice then becomes the MessageInfo_106 text
                    // followed by "0, 5" and the MessageInfo_43 text.
                    failedSlaveIDs = failedSlaveIDs.Remove((failedSlaveIDs.Length - 2), 2);
                    notice += failedSlaveIDs + m_LocalMessage_Model.MessageInfo_43;
                    return notice;
                }
                else
                {
                    // An empty string means no read returned a failure. That includes a run where
                    // no slave matched or every slave type was skipped.
                    return string.Empty;
                }
            }
            catch (Exception)
            {
                // Both flags are cleared together, whichever pass was running when the exception
                // was thrown.
                IsReadCouplerSettings = false;
                IsReadSlaveSettings = false;

                // The log text takes the place of the failure notice, so the caller gets no slot
                // list. Changes already made to tree entries and child rows are not rolled back.
                return m_LocalLog_Model.PrintLogInfo_5;
            }
        }
    }
}
#pragma warning restore IDE0008, IDE0090
