/*
 * Reads the current settings of connected M-Series modules through m_MSeriesMSGeneral and writes
 * them into the matching entries of _MSeriesBusChildList. In SLAVES_IO_MODE only the first bus
 * child is read, as a simple slave queried with ID 1. Otherwise the reload type decides whether
 * the coupler, the slaves or both are read. Each slave gets three flags (answered, type matched,
 * all reads succeeded), and the IDs that fail are gathered into comma-separated strings.
 * Afterwards the splash screen is closed, a JSON round trip stores a copy of the list as the
 * backup, and a message built from the failed IDs is returned, or an empty string when nothing
 * failed.
 */
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using i_Designer.ENUMS;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Returns string.Empty when every read succeeded, a localized message listing the failing
        /// IDs otherwise, ResponseError when the bus switch fails, or the exception message.
        /// Exceptions are never thrown to the caller.
        /// </summary>
        public string RTU_ModuleSettingsLoad(ENUM_RelodType _RelodType)
        {
            string text = m_LocalMessage_Model.MessageInfo_106;
            // Holds IDs whose reads returned null or no value. Each ID is followed by ", ", and
            // that trailing separator is cut off when the message is built.
            string text2 = string.Empty;
            string text3 = string.Empty;
            // Holds the firmware version of the module being read. Each slave iteration resets it
            // so that values from one slave never carry over to the next.
            string text4 = string.Empty;
            // Holds the composed serial text. In coupler mode it can instead hold the
            // ResponseError text when the product info could not be read.
            string text5 = string.Empty;
            // Holds IDs of slaves that did not answer the alive check.
            string text6 = string.Empty;
            // Holds IDs of slaves whose name could not be resolved or whose reported type differs
            // from the configured one.
            string text7 = string.Empty;
            try
            {
                // In slave IO mode the tool talks to a single module, so only the first bus child
                // is updated and the coupler and slave branches are skipped.
                if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)
                {
                    // Starts true and is cleared by any failed read. Later reads still run, so one
                    // failure does not hide the others.
                    bool flag = true;
                    MSeriesBusChild mSeriesBusChild = _MSeriesBusChildList[0];
                    // When the module does not answer, the firmware and serial texts stay empty.
                    if (m_MSeriesMSGeneral.GetSlaveIDAlive(1, 0))
                    {
                        text4 = m_MSeriesMSGeneral.GetFirmwareVer(1, 0);
                        if (text4 == null)
                        {
                            flag = false;
                        }
                        string series = m_MSeriesMSGeneral.GetSeries(1, 0);
                        if (series == null)
                        {
                            flag = false;
                        }
                        ushort? moduleType = m_MSeriesMSGeneral.GetModuleType(1, 0);
                        if (!moduleType.HasValue)
                        {
                            flag = false;
                        }
                        string serialNumber = m_MSeriesMSGeneral.GetSerialNumber(1, 0);
                        if (serialNumber == null)
                        {
                            flag = false;
                        }
                        ushort? num = moduleType;
                        // A missing module type only clears the flag; the serial text then uses
                        // zero as the type.
                        ushort num2 = num.GetValueOrDefault();
                        // The type is zero-padded to four decimal digits. For example, series "X",
                        // type 25 and serial "123" give "X0025123".
                        text5 = series + num2.ToString().PadLeft(4, '0') + serialNumber;
                    }
                    // This read runs even when GetSlaveIDAlive returned false; a null result
                    // clears the flag and an empty model stands in for it.
                    SimpleSlave_Model simpleSlaveInfo = m_MSeriesMSGeneral.GetSimpleSlaveInfo(1, 0);
                    if (simpleSlaveInfo == null)
                    {
                        flag = false;
                        simpleSlaveInfo = new SimpleSlave_Model();
                    }
                    // Builds a new model that takes ModbusID, baud rate and mode from the device
                    // and adds the firmware and serial text read above.
                    SimpleSlave_Model simpleSlave_Model = new SimpleSlave_Model
                    {
                        ModbusID = simpleSlaveInfo.ModbusID,
                        BaudRate = simpleSlaveInfo.BaudRate,
                        CommunicationMode = simpleSlaveInfo.CommunicationMode,
                        FirmwareVersion = text4,
                        SerialNumber = text5
                    };
                    // The ID is written into the current model before that model is replaced on
                    // the next lines, so anything still holding the old model reference also sees
                    // the new ID.
                    mSeriesBusChild.CurrentSimpleSlaveModel.ModbusID = simpleSlave_Model.ModbusID;
                    mSeriesBusChild.CurrentFirmVer = text4;
                    mSeriesBusChild.CurrentSimpleSlaveModel = simpleSlave_Model;
                    byte? modbusID = simpleSlave_Model.ModbusID;
                    // A null byte? turns into an empty string, so the bus child shows no ID when
                    // the read failed.
                    mSeriesBusChild.ModbusID = modbusID.ToString();
                    // Refreshes the tree so that the updated ID and firmware appear at once.
                    moduleTreeList.RefreshDataSource();
                    if (!flag)
                    {
                        // In this mode failures are reported under ID 1, the ID that was queried.
                        text2 = text2 + 1 + ", ";
                    }
                }
                else
                {
                    // && binds tighter than ||, so All and SingleCoupler always read the coupler,
                    // while Single reads it only when the currently selected entry is the first
                    // bus child.
                    if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.SingleCoupler || _RelodType == ENUM_RelodType.Single && FmMain.CurrentOnlineGUID == _MSeriesBusChildList[0].ID)
                    {
                        // Set before any read, so it stays true even if the reads below fail.
                        IsReadCouplerSettings = true;
                        bool flag2 = true;
                        // The coupler entry is found by its name, which must be one of the two
                        // coupler names.
                        MSeriesBusChild mSeriesBusChild2 = _MSeriesBusChildList.Find((MSeriesBusChild m) => m.Name == "GFMS-RM01N" || m.Name == "GFMS-RM01S");
                        // A failed USB switch only clears the flag. The reads below still run, and
                        // their own results decide what is stored.
                        if (!m_MSeriesMSGeneral.UseUsb(0))
                        {
                            flag2 = false;
                        }
                        Master_Model master_Model = m_MSeriesMSGeneral.WhoIsIt(0);
                        if (master_Model == null)
                        {
                            flag2 = false;
                            master_Model = new Master_Model();
                        }
                        // When WhoIsIt returned null, an empty model stands in so that the flag
                        // is still reported.
                        FmMain.CurrentOnlineCouplerName = master_Model.ModuleName;
                        // Product info supplies the serial number and the firmware and hardware
                        // versions. When it is null, the serial text becomes the localized
                        // ResponseError text.
                        ProductInfo_Model productInfo = m_MSeriesMSGeneral.GetProductInfo(0, 0);
                        if (productInfo == null)
                        {
                            flag2 = false;
                            text5 = tempLangModel.ResponseError;
                        }
                        else
                        {
                            byte yearOfTest = productInfo.YearOfTest;
                            // Year and week are padded to two digits and the serial number to
                            // five, so the composed serial has a fixed width after the series
                            // prefix.
                            string text8 = yearOfTest.ToString().PadLeft(2, '0');
                            yearOfTest = productInfo.WeekOfTest;
                            string text9 = yearOfTest.ToString().PadLeft(2, '0');
                            ushort serialNumber2 = productInfo.SerialNumber;
                            string text10 = serialNumber2.ToString().PadLeft(5, '0');
                            // The type is written as four uppercase hex digits. For example, type
                            // 26, year 3, week 12 and serial 42 give series + "001A" + "03" + "12"
                            // + "00042".
                            text5 = productInfo.Series + productInfo.Type.ToString("X4") + text8 + text9 + text10;
                        }

                        // FirmwareVersion and HardwareVersion come from productInfo; when it is
                        // null, the values from master_Model are kept.
                        var masterInfo = new Master_Model
                        {
                            ModbusID = master_Model.ModbusID,
                            ModuleName = master_Model.ModuleName,
                            FirmwareVersion = productInfo != null ? productInfo.FirmwareVersion : master_Model.FirmwareVersion,
                            HardwareVersion = productInfo != null ? productInfo.HardwareVersion : master_Model.HardwareVersion,
                            SerialNumber = text5,
                            Port1BaudRate = master_Model.Port1BaudRate,
                            Port1CommunicationMode = master_Model.Port1CommunicationMode,
                            LocalPortTimeOut = master_Model.LocalPortTimeOut,
                            LocalPortReSendCount = master_Model.LocalPortReSendCount,
                            LocalPortBaudRate = master_Model.LocalPortBaudRate,
                            LocalPortCommunicationMode = master_Model.LocalPortCommunicationMode,
                            LocalPortErrorProcess = master_Model.LocalPortErrorProcess,
                            Port2BaudRate = master_Model.Port2BaudRate,
                            Port2CommunicationMode = master_Model.Port2CommunicationMode,
                            Port1TimeOut = master_Model.Port1TimeOut,
                            Port2TimeOut = master_Model.Port2TimeOut,
                            FirmVerUpto140r = master_Model.FirmVerUpto140r,
                            LocalPortErrorFeedback = master_Model.LocalPortErrorFeedback
                        };
                        // The coupler entry takes the ModbusID reported by WhoIsIt, or the empty
                        // model's default when WhoIsIt returned null.
                        mSeriesBusChild2.ModbusID = Convert.ToString(master_Model.ModbusID);
                        mSeriesBusChild2.CurrentFirmVer = text4;
                        // The rebuilt Master_Model replaces the previous one, so every port and
                        // timeout setting now reflects what the device reported.
                        mSeriesBusChild2.CurrentMasterModel = masterInfo;
                        if (!flag2)
                        {
                            // Coupler failures are reported under ID 0 in the same list as slave
                            // read failures.
                            text2 = text2 + 0 + ", ";
                        }
                    }
                    // Single appears in both conditions, so a single reload of the first bus child
                    // reads the coupler and also runs the slave pass for that entry.
                    if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Slave || _RelodType == ENUM_RelodType.Single)
                    {
                        // Like the coupler flag, this is set before any slave is read.
                        IsReadSlaveSettings = true;
                        List<SlaveModuleInfo_Model> list = new List<SlaveModuleInfo_Model>();
                        if (_RelodType == ENUM_RelodType.Single)
                        {
                            // Looks up the selected bus child by GUID and keeps only the slave
                            // entries whose SlaveID equals its parsed ModbusID. A ModbusID that is
                            // not a valid byte makes byte.Parse throw, and the catch then returns
                            // the exception message.
                            MSeriesBusChild busChild = _MSeriesBusChildList.Find((MSeriesBusChild m) => m.ID == FmMain.CurrentOnlineGUID);
                            list = m_SlaveInfoList.FindAll((SlaveModuleInfo_Model m) => m.SlaveID == byte.Parse(busChild.ModbusID));
                        }
                        else
                        {
                            // Other reload types walk every configured slave.
                            list = m_SlaveInfoList;
                        }

                        // In MS mode the bus must be switched to before any slave is read; if that
                        // fails the splash screen is closed and an error text is returned, and no
                        // backup is taken.
                        if (FmMain.currentOnlineMode == OnlineMode.MS_MODE && !m_MSeriesMSGeneral.UseBus(0))
                        {
                            CloseSplashScreen();
                            return tempLangModel.ResponseError;
                        }
                        // Each slave is handled on its own, and its failures are added to the
                        // three ID lists at the end of the iteration.
                        foreach (SlaveModuleInfo_Model slave in list)
                        {
                            // flag3 means the slave answered, flag4 that every read returned data,
                            // and flag5 that the module name is known and the reported type
                            // matches the configured type.
                            bool flag3 = false;
                            bool flag4 = true;
                            bool flag5 = true;
                            text4 = string.Empty;
                            text5 = string.Empty;
                            // Matches by ModbusID text and skips entries whose name contains
                            // "GFMS", so the coupler entry is never picked even if it shares the
                            // ID.
                            MSeriesBusChild arg = _MSeriesBusChildList.Find((MSeriesBusChild m) => m.ModbusID == slave.SlaveID.ToString() && !m.Name.Contains("GFMS"));
                            string moduleNameConvert = ModuleNameConvert(slave.Type);
                            // An unknown type yields an empty name. The slave is then listed as a
                            // type mismatch, and no model branch below matches it.
                            if (moduleNameConvert == string.Empty)
                            {
                                flag5 = false;
                            }
                            // The other reads depend on this check. A slave that does not answer
                            // is only listed as not alive, and its read flag stays true.
                            flag3 = m_MSeriesMSGeneral.GetSlaveIDAlive(Convert.ToByte(slave.SlaveID), 0);
                            if (flag3)
                            {
                                flag3 = true;
                                // text4 and text5 are cleared at the start of each iteration, so
                                // a slave that does not answer stores no firmware or serial.
                                text4 = m_MSeriesMSGeneral.GetFirmwareVer(slave.SlaveID, 0);
                                if (text4 == null)
                                {
                                    flag4 = false;
                                }
                                string series2 = m_MSeriesMSGeneral.GetSeries(slave.SlaveID, 0);
                                if (series2 == null)
                                {
                                    flag4 = false;
                                }
                                ushort? moduleType2 = m_MSeriesMSGeneral.GetModuleType(slave.SlaveID, 0);
                                if (!moduleType2.HasValue)
                                {
                                    flag4 = false;
                                }
                                ushort? num = moduleType2;
                                // Widens the nullable ushort to a nullable int so it can be
                                // compared with the configured int type.
                                int? num2 = ((!num.HasValue) ? null : new int?(num.GetValueOrDefault()));
                                int type = slave.Type;
                                // Either a missing value or a different type clears flag5. For
                                // example, a reported type of 3 against a configured 4 is a
                                // mismatch, and so is a failed read even though GetValueOrDefault
                                // gives 0.
                                if ((!(num2.GetValueOrDefault() == type)) | (!num2.HasValue))
                                {
                                    flag5 = false;
                                }
                                string serialNumber2 = m_MSeriesMSGeneral.GetSerialNumber(slave.SlaveID, 0);
                                if (serialNumber2 == null)
                                {
                                    flag4 = false;
                                }
                                ushort? num3 = moduleType2;
                                // As in slave mode, a failed type read gives zero as the type.
                                ushort num4 = num3.GetValueOrDefault();
                                text5 = series2 + num4.ToString().PadLeft(4, '0') + serialNumber2;
                            }
                            // Digital I/O and relay models store only identity, liveness, type
                            // check, firmware and serial, with no extra settings to read.
                            if (moduleNameConvert == "GFDI-RM01N" || moduleNameConvert == "GFDO-RM01N" || moduleNameConvert == "GFDO-RM02N")
                            {
                                Digital_Model digital_Model = new Digital_Model
                                {
                                    ModbusID = slave.SlaveID,
                                    isModuleAlive = flag3,
                                    IsModuleTypeCorrect = flag5,
                                    ModuleName = moduleNameConvert,
                                    FirmwareVersion = text4,
                                    SerialNumber = text5
                                };
                                // The bus child ID is rewritten from the slave entry, so the shown
                                // ID stays in step with the configured one.
                                arg.ModbusID = slave.SlaveID.ToString();
                                arg.CurrentFirmVer = text4;
                                arg.CurrentDigitalModel = digital_Model;
                            }
                            else if (moduleNameConvert == "GFDI-RM02N")
                            {
                                // NOT_EXSIT and null are the defaults stored when the slave is
                                // dead or has the wrong type. The extra reads only run on a live
                                // module of the right type.
                                FeatureState filterEnable = FeatureState.NOT_EXSIT;
                                ushort? filterTime = null;
                                if (flag3 && flag5)
                                {
                                    filterEnable = m_MSeriesMSGeneral.GetFilterEnable(slave.SlaveID, 0);
                                    // The device returns NOT_EXSIT when the read fails, so that
                                    // value counts as a failure.
                                    if (filterEnable == FeatureState.NOT_EXSIT)
                                    {
                                        flag4 = false;
                                    }
                                    filterTime = m_MSeriesMSGeneral.GetFilterTime(slave.SlaveID, 0);
                                    if (!filterTime.HasValue)
                                    {
                                        flag4 = false;
                                    }
                                }
                                Digital_Model digital_Model2 = new Digital_Model
                                {
                                    ModbusID = slave.SlaveID,
                                    isModuleAlive = flag3,
                                    IsModuleTypeCorrect = flag5,
                                    ModuleName = moduleNameConvert,
                                    FilterEnable = filterEnable,
                                    FilterTime = filterTime,
                                    FirmwareVersion = text4,
                                    SerialNumber = text5
                                };
                                arg.ModbusID = slave.SlaveID.ToString();
                                arg.CurrentFirmVer = text4;
                                arg.CurrentDigitalModel = digital_Model2;
                            }
                            else if (moduleNameConvert == "GFAI-RM10" || moduleNameConvert == "GFAO-RM10" || moduleNameConvert == "GFAX-RM10" || moduleNameConvert == "GFAI-RM10N")
                            {
                                // Four null entries keep the voltage mode list at the same size as
                                // the offset and limit lists when the module is not read.
                                List<byte?> list2 = new List<byte?>();
                                list2.Add(null);
                                list2.Add(null);
                                list2.Add(null);
                                list2.Add(null);
                                List<byte?> analogVoltageMode = list2;
                                Analog_Model limit;
                                // An array of four nullable shorts starts with all four entries
                                // null.
                                List<short?> list3 = new List<short?>(new short?[4]);
                                // Placeholder limits hold four nulls each. They are replaced only
                                // when the module is alive and has the right type.
                                limit = new Analog_Model
                                {
                                    UpperLimit = new List<short?>(new short?[4]),
                                    LowerLimit = new List<short?>(new short?[4])
                                };
                                if (flag3 && flag5)
                                {
                                    // These reads run only on a live module of the matching type,
                                    // so a wrong module is never queried for settings it may not
                                    // have.
                                    analogVoltageMode = m_MSeriesMSGeneral.GetAnalogVoltageMode(slave.SlaveID, 0);
                                    if (analogVoltageMode == null)
                                    {
                                        flag4 = false;
                                    }
                                    // A null offset list replaces the placeholder, so the stored
                                    // Offset is null rather than four nulls.
                                    list3 = m_MSeriesMSGeneral.GetOffset(slave.SlaveID, 0);
                                    if (list3 == null)
                                    {
                                        flag4 = false;
                                    }
                                    // If GetLimit returns null, the flag reports it and the limits
                                    // below are left null.
                                    limit = m_MSeriesMSGeneral.GetLimit(slave.SlaveID, 0);
                                    if (limit == null)
                                    {
                                        flag4 = false;
                                    }
                                }

                                // Only this module group stores AnalogVoltageMode. The group below
                                // stores offsets and limits only.
                                Analog_Model analog_Model = new Analog_Model
                                {
                                    ModbusID = slave.SlaveID,
                                    isModuleAlive = flag3,
                                    IsModuleTypeCorrect = flag5,
                                    ModuleName = moduleNameConvert,
                                    AnalogVoltageMode = analogVoltageMode,
                                    Offset = list3,
                                    LowerLimit = limit?.LowerLimit,
                                    UpperLimit = limit?.UpperLimit,
                                    FirmwareVersion = text4,
                                    SerialNumber = text5
                                };
                                arg.ModbusID = slave.SlaveID.ToString();
                                arg.CurrentFirmVer = text4;
                                arg.CurrentAnalogModel = analog_Model;
                            }
                            else if (moduleNameConvert == "GFAI-RM11" || moduleNameConvert == "GFAO-RM11" || moduleNameConvert == "GFAX-RM11" || moduleNameConvert == "GFAI-RM11N" || moduleNameConvert == "GFAI-RM20" || moduleNameConvert == "GFAO-RM20" || moduleNameConvert == "GFAX-RM20" || moduleNameConvert == "GFAI-RM20N" || moduleNameConvert == "GFAI-RM21" || moduleNameConvert == "GFAO-RM21" || moduleNameConvert == "GFAX-RM21" || moduleNameConvert == "GFAI-RM21N")
                            {
                                // Same pattern as above without the voltage mode: four-null
                                // placeholders that are replaced only by reads from a live module
                                // of the right type.
                                List<short?> list4 = new List<short?>(new short?[4]);
                                Analog_Model limit2;
                                limit2 = new Analog_Model
                                {
                                    UpperLimit = new List<short?>(new short?[4]),
                                    LowerLimit = new List<short?>(new short?[4])
                                };
                                if (flag3 && flag5)
                                {
                                    // Each null result clears flag4 and is stored as it is, as
                                    // with the analog group above.
                                    list4 = m_MSeriesMSGeneral.GetOffset(slave.SlaveID, 0);
                                    if (list4 == null)
                                    {
                                        flag4 = false;
                                    }
                                    limit2 = m_MSeriesMSGeneral.GetLimit(slave.SlaveID, 0);
                                    if (limit2 == null)
                                    {
                                        flag4 = false;
                                    }
                                }

                                // The null-conditional access keeps the limit fields null when
                                // GetLimit failed, and avoids an exception.
                                Analog_Model analog_Model2 = new Analog_Model
                                {
                                    ModbusID = slave.SlaveID,
                                    isModuleAlive = flag3,
                                    IsModuleTypeCorrect = flag5,
                                    ModuleName = moduleNameConvert,
                                    Offset = list4,
                                    LowerLimit = limit2?.LowerLimit,
                                    UpperLimit = limit2?.UpperLimit,
                                    FirmwareVersion = text4,
                                    SerialNumber = text5
                                };
                                arg.ModbusID = slave.SlaveID.ToString();
                                arg.CurrentFirmVer = text4;
                                arg.CurrentAnalogModel = analog_Model2;
                            }
                            else if (moduleNameConvert == "GFRT-RM01")
                            {
                                // The RTD placeholders are null, so a slave that was not read
                                // shows no resistance, wiring or unit setting.
                                List<short?> list5 = new List<short?>(new short?[4]);
                                RT_Model rT_Model = new RT_Model
                                {
                                    ResistanceMode = null,
                                    WiringMode = null,
                                    TemperatureUnit = null
                                };
                                if (flag3 && flag5)
                                {
                                    // A null offset result clears flag4 and is then stored as a
                                    // null Offset.
                                    list5 = m_MSeriesMSGeneral.GetOffset(slave.SlaveID, 0);
                                    if (list5 == null)
                                    {
                                        flag4 = false;
                                    }
                                    // A null result is reported through flag4 and leaves the RTD
                                    // settings below null.
                                    rT_Model = m_MSeriesMSGeneral.GetRTDParam(slave.SlaveID, 0);
                                    if (rT_Model == null)
                                    {
                                        flag4 = false;
                                    }
                                }

                                // The resistance, wiring and unit values are copied from the read
                                // or placeholder model, and the identity fields come from this
                                // slave.
                                RT_Model rT_Model2 = new RT_Model
                                {
                                    ModbusID = slave.SlaveID,
                                    isModuleAlive = flag3,
                                    IsModuleTypeCorrect = flag5,
                                    ModuleName = moduleNameConvert,
                                    ResistanceMode = rT_Model?.ResistanceMode,
                                    WiringMode = rT_Model?.WiringMode,
                                    TemperatureUnit = rT_Model?.TemperatureUnit,
                                    Offset = list5,
                                    FirmwareVersion = text4,
                                    SerialNumber = text5
                                };
                                arg.ModbusID = slave.SlaveID.ToString();
                                arg.CurrentFirmVer = text4;
                                arg.CurrentRTModel = rT_Model2;
                            }
                            else if (moduleNameConvert == "GFAR-RM10" || moduleNameConvert == "GFAR-RM11" || moduleNameConvert == "GFAR-RM20" || moduleNameConvert == "GFAR-RM21")
                            {
                                // Relay modules carry no settings beyond identity, so no extra
                                // reads are made.
                                Relay_Model relay_Model = new Relay_Model
                                {
                                    ModbusID = slave.SlaveID,
                                    isModuleAlive = flag3,
                                    IsModuleTypeCorrect = flag5,
                                    ModuleName = moduleNameConvert,
                                    FirmwareVersion = text4,
                                    SerialNumber = text5
                                };
                                arg.ModbusID = slave.SlaveID.ToString();
                                arg.CurrentFirmVer = text4;
                                arg.CurrentRelayModel = relay_Model;
                            }

                            // Each ID can appear in several lists. For example, a dead slave with
                            // an unknown name appears in both the not-alive and the type-mismatch
                            // lists.
                            if (!flag3)
                            {
                                text6 = text6 + slave.SlaveID + ", ";
                            }
                            if (!flag5)
                            {
                                text7 = text7 + slave.SlaveID + ", ";
                            }
                            // flag4 only drops after a read that actually ran, so a dead or
                            // mismatched slave is never listed here.
                            if (!flag4)
                            {
                                text2 = text2 + slave.SlaveID + ", ";
                            }
                        }
                    }
                }

                // On success the splash screen is closed here. The failure paths close it before
                // they return.
                CloseSplashScreen();
                // Replace makes the deserializer swap collections instead of adding to ones
                // created by constructors, and Ignore skips reference loops while serializing.
                JsonSerializerSettings settings = new JsonSerializerSettings
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace,
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                };
                // The serialize and deserialize round trip builds new objects, so later edits to
                // the live list do not change the backup.
                string value = JsonConvert.SerializeObject(_MSeriesBusChildList, settings);
                // The backup reflects the state just read and is taken even when some slaves
                // failed.
                _MSeriesBusChildList_Backup = JsonConvert.DeserializeObject<List<MSeriesBusChild>>(value, settings);
                // Any non-empty ID list turns the result into a message. An empty string means
                // every read succeeded.
                if (text6 != string.Empty || text7 != string.Empty || text2 != string.Empty)
                {
                    string text11 = string.Empty;
                    // The not-alive and type-mismatch lists share one section, which opens with
                    // MessageInfo_106 and closes with MessageInfo_120.
                    if (text6 != string.Empty || text7 != string.Empty)
                    {
                        text11 += m_LocalMessage_Model.MessageInfo_106;
                        if (text6 != string.Empty)
                        {
                            // Remove cuts the last ", ". For example, "3, 5, " becomes "3, 5",
                            // followed by the not-alive suffix.
                            text11 = text11 + text6.Remove(text6.Length - 2, 2) + m_LocalMessage_Model.MessageInfo_121;
                        }
                        if (text7 != string.Empty)
                        {
                            // The type-mismatch IDs are formatted the same way and followed by
                            // their own suffix.
                            text11 = text11 + text7.Remove(text7.Length - 2, 2) + m_LocalMessage_Model.MessageInfo_122;
                        }
                        text11 += m_LocalMessage_Model.MessageInfo_120;
                    }
                    if (text2 != string.Empty)
                    {
                        // Read failures get a separate section with its own prefix, so both
                        // sections can appear in one message.
                        text11 += m_LocalMessage_Model.MessageInfo_106;
                        if (text2 != string.Empty)
                        {
                            // This list can hold 0 for the coupler or 1 for the slave-mode module,
                            // together with slave IDs.
                            text11 = text11 + text2.Remove(text2.Length - 2, 2) + m_LocalMessage_Model.MessageInfo_123;
                        }
                        text11 += m_LocalMessage_Model.MessageInfo_124;
                    }
                    return text11;
                }
                // An empty return tells the caller that all reads succeeded.
                return string.Empty;
            }
            catch (Exception ex)
            {
                // The splash screen is closed here too, so it never stays open after an exception.
                CloseSplashScreen();
                // Returning the exception text lets the caller show it like any other error
                // message, and the backup is not updated.
                return ex.Message;
            }
        }
    }
}
