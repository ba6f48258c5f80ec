/*
 * Reads the current settings back from the connected devices and writes them into the entries of
 * the module tree. In the slaves-only online mode it reads one slave at ID 1. Otherwise, depending
 * on the reload type, it reads the coupler first and then each configured slave. For each slave it
 * checks that the slave answers and that its reported type matches the configured one, then reads
 * the parameters for that module group. Slave IDs that are offline, of the wrong type or not fully
 * read are collected as separate lists. Afterwards the whole tree list is deep-copied into a
 * backup through a JSON round trip, and a localized message is built from the lists.
 */
using DevExpress.XtraEditors;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Fentavex.idesigner.Models;
using i_Designer.ENUMS;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
  internal partial class UcMSeriesOnlineArticle : XtraUserControl
  {
    /// <summary>
    /// Returns an empty string when every module was read correctly. Otherwise it returns a
    /// localized message listing the problem IDs, the response-error text when switching to the
    /// bus fails, or the text of any exception thrown along the way.
    /// </summary>
    public string RTU_ModuleSettingsLoad(ENUM_RelodType _RelodType)
    {
      string message = this.m_LocalMessage_Model.MessageInfo_106;
      // Each of the three ID lists grows as "id, " entries, so it ends with a trailing separator
      // that is trimmed when the message is built; an empty list means no problem of that kind.
      string readErrorIds = string.Empty;
      // The firmware and serial strings are declared once for the whole method and are cleared at
      // the start of each slave, so a slave that does not answer stores neither.
      string firmVer = string.Empty;
      string serialNumberText = string.Empty;
      string typeErrorIds = string.Empty;
      string offlineIds = string.Empty;
      try
      {
        // In this mode only the first entry of the tree list is updated, and all reads address
        // slave ID 1.
        if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)
        {
          // Every read runs even after an earlier one has failed; a failed read only clears this
          // flag, so one bad answer marks the module without stopping the others.
          bool readOk = true;
          MSeriesBusChild slaveChild = this._MSeriesBusChildList[0];
          // Firmware, series, type and serial are read only when the slave answers. Otherwise the
          // firmware and serial strings keep their empty initial values.
          if (m_MSeriesMSGeneral.GetSlaveIDAlive((byte)1, 3))
          {
            firmVer = this.m_MSeriesMSGeneral.GetFirmwareVer((byte)1, 3);
            if (firmVer == null)
              readOk = false;
            string series = this.m_MSeriesMSGeneral.GetSeries((byte)1, 3);
            if (series == null)
              readOk = false;
            ushort? moduleType = this.m_MSeriesMSGeneral.GetModuleType((byte)1, 3);
            if (!moduleType.HasValue)
              readOk = false;
            string serialNumber = this.m_MSeriesMSGeneral.GetSerialNumber((byte)1, 3);
            if (serialNumber == null)
              readOk = false;
            // A missing module type only clears the flag; the serial text then uses zero as the type.
            ushort num = moduleType.GetValueOrDefault();
            // The serial text joins the series, the type zero-padded to four decimal digits and
            // the serial number; for example, type 42 becomes "0042" between the two strings.
            serialNumberText = series + num.ToString().PadLeft(4, '0') + serialNumber;
          }
          // The communication settings are requested whether or not the alive check succeeded.
          Fentavex.idesigner.Models.Modules.SimpleSlave_Model simpleSlaveInfo = this.m_MSeriesMSGeneral.GetSimpleSlaveInfo((byte)1, 3);
          if (simpleSlaveInfo == null)
          {
            readOk = false;
            simpleSlaveInfo = new Fentavex.idesigner.Models.Modules.SimpleSlave_Model();
          }
          // The model is created fresh and then assigned to the tree entry, so the entry holds
          // this object rather than an edited copy of its old one.
          Fentavex.idesigner.Models.Modules.SimpleSlave_Model simpleSlaveModel = new Fentavex.idesigner.Models.Modules.SimpleSlave_Model()
          {
            ModbusID = simpleSlaveInfo.ModbusID,
            BaudRate = simpleSlaveInfo.BaudRate,
            CommunicationMode = simpleSlaveInfo.CommunicationMode,
            FirmwareVersion = firmVer,
            SerialNumber = serialNumberText
          };
          slaveChild.CurrentSimpleSlaveModel.ModbusID = simpleSlaveModel.ModbusID;
          slaveChild.CurrentFirmVer = firmVer;
          slaveChild.CurrentSimpleSlaveModel = simpleSlaveModel;
          byte? modbusId = simpleSlaveModel.ModbusID;
          // The nullable byte is stored as text; a null ID becomes the empty string, because
          // Nullable.ToString returns an empty string when there is no value.
          slaveChild.ModbusID = modbusId.ToString();
          // The DevExpress tree list must be told to refresh from its data source before it shows
          // the replaced models.
          this.moduleTreeList.RefreshDataSource();
          // In this mode a read failure is reported against ID 1.
          if (!readOk)
            readErrorIds = readErrorIds + 1.ToString() + ", ";
        }
        else
        {
          // Because && binds tighter than ||, Single reloads the coupler only in MS_MODE, while
          // All and Coupler always do.
          if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Coupler || _RelodType == ENUM_RelodType.Single && FmMain.currentOnlineMode == OnlineMode.MS_MODE)
          {
            this.IsReadCouplerSettings = true;
            bool readOk = true;
            // The coupler entry is the first tree entry carrying either of the two coupler names.
            MSeriesBusChild couplerChild = this._MSeriesBusChildList.Find((Predicate<MSeriesBusChild>)(m =>
            {
              if (!(m.Name == "GFMS-RM01N"))
                return m.Name == "GFMS-RM01S";
              return true;
            }));
            // A failed switch to the USB link only marks the coupler as not fully read; the
            // coupler queries below still run.
            if (!m_MSeriesMSGeneral.UseUsb(3))
              readOk = false;
            // The identity answer supplies the coupler's ID, name and port settings that are
            // copied into the master model below.
            Fentavex.idesigner.Models.Modules.Master_Model modbusCoupler = this.m_MSeriesMSGeneral.WhoIsIt(3);
            if ((object)modbusCoupler == null)
            {
              readOk = false;
              modbusCoupler = new Fentavex.idesigner.Models.Modules.Master_Model();
            }
            // The coupler name reported by the device is published globally as the current online
            // coupler.
            FmMain.CurrentOnlineCouplerName = modbusCoupler.ModuleName;
            ProductInfo_Model productInfo = this.m_MSeriesMSGeneral.GetProductInfo((byte)0, 3);
            if ((object)productInfo == null)
            {
              readOk = false;
              // Without product information the serial field shows the localized response-error
              // text instead of a composed number.
              serialNumberText = this.tempLangModel.ResponseError;
            }
            else
            {
              string yearText = productInfo.YearOfTest.ToString().PadLeft(2, '0');
              string weekText = productInfo.WeekOfTest.ToString().PadLeft(2, '0');
              string serialText = productInfo.SerialNumber.ToString().PadLeft(5, '0');
              // Year and week are padded to two digits, the serial to five, and the type is
              // written as four uppercase hex digits. For example, year 7, week 3, serial 123 and
              // type 26 give series + "001A" + "07" + "03" + "00123".
              serialNumberText = productInfo.Series + productInfo.Type.ToString("X4") + yearText + weekText + serialText;
            }
            // Port and timeout settings come from the identity answer, while firmware and hardware
            // versions come from the product information.
            Fentavex.idesigner.Models.Modules.Master_Model masterModel = new Fentavex.idesigner.Models.Modules.Master_Model()
            {
              ModbusID = modbusCoupler.ModbusID,
              ModuleName = modbusCoupler.ModuleName,
              FirmwareVersion = productInfo != null ? productInfo.FirmwareVersion : modbusCoupler.FirmwareVersion,
              HardwareVersion = productInfo != null ? productInfo.HardwareVersion : modbusCoupler.HardwareVersion,
              SerialNumber = serialNumberText,
              Port1BaudRate = modbusCoupler.Port1BaudRate,
              Port1CommunicationMode = modbusCoupler.Port1CommunicationMode,
              LocalPortTimeOut = modbusCoupler.LocalPortTimeOut,
              LocalPortReSendCount = modbusCoupler.LocalPortReSendCount,
              LocalPortBaudRate = modbusCoupler.LocalPortBaudRate,
              LocalPortCommunicationMode = modbusCoupler.LocalPortCommunicationMode,
              LocalPortErrorProcess = modbusCoupler.LocalPortErrorProcess,
              Port2BaudRate = modbusCoupler.Port2BaudRate,
              Port2CommunicationMode = modbusCoupler.Port2CommunicationMode,
              Port1TimeOut = modbusCoupler.Port1TimeOut,
              Port2TimeOut = modbusCoupler.Port2TimeOut,
              FirmVerUpto140r = modbusCoupler.FirmVerUpto140r,
              LocalPortErrorFeedback = modbusCoupler.LocalPortErrorFeedback
            };
            couplerChild.ModbusID = Convert.ToString(modbusCoupler.ModbusID);
            // The firmware string has not been assigned on this path, so this stores its empty
            // initial value; the coupler's firmware is held in the master model instead.
            couplerChild.CurrentFirmVer = firmVer;
            couplerChild.CurrentMasterModel = masterModel;
            // Read failures of the coupler are reported under ID 0.
            if (!readOk)
              readErrorIds = readErrorIds + 0.ToString() + ", ";
          }
          // Default reloads only the coupler, so it is absent here; All, Slave and Single read
          // slaves.
          if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Slave || _RelodType == ENUM_RelodType.Single)
          {
            // This flag records that slave settings were read during this load.
            this.IsReadSlaveSettings = true;
            List<SlaveModuleInfo_Model> targetSlaves = new List<SlaveModuleInfo_Model>();
            if (_RelodType == ENUM_RelodType.Single)
            {
              // For a single reload, the tree entry matching the current online GUID is located,
              // and its textual Modbus ID is parsed to select the configured slaves with that ID.
              // A non-numeric ID throws, and the exception ends up in the catch below.
              MSeriesBusChild busChild = this._MSeriesBusChildList.Find((Predicate<MSeriesBusChild>)(m => m.ID == FmMain.CurrentOnlineGUID));
              targetSlaves = this.m_SlaveInfoList.FindAll((Predicate<SlaveModuleInfo_Model>)(m => m.SlaveID == byte.Parse(busChild.ModbusID)));
            }
            else
              targetSlaves = this.m_SlaveInfoList;
            // If switching to the bus fails in MS_MODE, the method closes the splash screen and
            // returns the response-error text at once, skipping the backup copy.
            if (FmMain.currentOnlineMode == OnlineMode.MS_MODE && !this.m_MSeriesMSGeneral.UseBus(3))
            {
              this.CloseSplashScreen();
              return this.tempLangModel.ResponseError;
            }
            using (List<SlaveModuleInfo_Model>.Enumerator enumerator = targetSlaves.GetEnumerator())
            {
              while (enumerator.MoveNext())
              {
                // The three flags start fresh for each slave, so each slave's problems are judged
                // on their own.
                SlaveModuleInfo_Model slave = enumerator.Current;
                bool slaveIdAlive = false;
                bool readOk = true;
                bool typeCorrect = true;
                firmVer = string.Empty;
                serialNumberText = string.Empty;
                // The tree entry is matched by its textual Modbus ID. Names containing "GFMS" are
                // excluded so a coupler entry with the same ID is never chosen.
                MSeriesBusChild moduleSearch = this._MSeriesBusChildList.Find((Predicate<MSeriesBusChild>)(m => m.ModbusID == slave.SlaveID.ToString() && !m.Name.Contains("GFMS")));
                // An empty name means the configured type is not known. The slave then counts as a
                // type error, and because no branch below matches that name, its tree entry is
                // left unchanged.
                string moduleName = this.ModuleNameConvert(new ushort?(slave.Type));
                if (moduleName == string.Empty)
                  typeCorrect = false;
                // The alive result decides both the offline list and whether any further reads are
                // attempted.
                slaveIdAlive = this.m_MSeriesMSGeneral.GetSlaveIDAlive(Convert.ToByte(slave.SlaveID), 3);
                if (slaveIdAlive)
                {
                  slaveIdAlive = true;
                  firmVer = this.m_MSeriesMSGeneral.GetFirmwareVer(slave.SlaveID, 3);
                  if (firmVer == null)
                    readOk = false;
                  string series = this.m_MSeriesMSGeneral.GetSeries(slave.SlaveID, 3);
                  if (series == null)
                    readOk = false;
                  ushort? moduleType = this.m_MSeriesMSGeneral.GetModuleType(slave.SlaveID, 3);
                  if (!moduleType.HasValue)
                    readOk = false;
                  // The type reported by the device must equal the configured type; a missing
                  // answer also counts as a mismatch, besides being a read failure.
                  if (!(moduleType.HasValue && (int)moduleType.Value == (int)slave.Type))
                    typeCorrect = false;
                  string serialNumber = this.m_MSeriesMSGeneral.GetSerialNumber(slave.SlaveID, 3);
                  if (serialNumber == null)
                    readOk = false;
                  ushort num = moduleType.GetValueOrDefault();
                  serialNumberText = series + num.ToString().PadLeft(4, '0') + serialNumber;
                }
                // Modules in this group carry only identity data, so nothing beyond the common
                // reads is requested.
                if (moduleName == "GFDI-RM01N" || moduleName == "GFDO-RM01N" || moduleName == "GFDO-RM02N")
                {
                  Fentavex.idesigner.Models.Modules.Digital_Model digitalModel = new Fentavex.idesigner.Models.Modules.Digital_Model()
                  {
                    ModbusID = new byte?(slave.SlaveID),
                    isModuleAlive = slaveIdAlive,
                    IsModuleTypeCorrect = typeCorrect,
                    ModuleName = moduleName,
                    FirmwareVersion = firmVer,
                    SerialNumber = serialNumberText
                  };
                  // The ID text, firmware and new model are written into the matching tree entry,
                  // replacing its previous digital model.
                  MSeriesBusChild mseriesBusChild = moduleSearch;
                  byte num = slave.SlaveID;
                  string slaveIdText = num.ToString();
                  mseriesBusChild.ModbusID = slaveIdText;
                  moduleSearch.CurrentFirmVer = firmVer;
                  moduleSearch.CurrentDigitalModel = digitalModel;
                }
                else if (moduleName == "GFDI-RM02N")
                {
                  // These placeholders stay Unknown and null when the slave is offline or of the
                  // wrong type, and in that case they do not count as read failures.
                  FeatureState filterEnable = FeatureState.Unknown;
                  ushort? filterTime = new ushort?();
                  // Module-specific parameters are read only from a slave that answers and has the
                  // configured type, so a wrong module is never queried for settings it may not
                  // have.
                  if (slaveIdAlive && typeCorrect)
                  {
                    filterEnable = this.m_MSeriesMSGeneral.GetFilterEnable(slave.SlaveID, 3);
                    // An Unknown answer counts as a failed read, just as a null value does.
                    if (filterEnable == FeatureState.Unknown)
                      readOk = false;
                    filterTime = this.m_MSeriesMSGeneral.GetFilterTime(slave.SlaveID, 3);
                    if (!filterTime.HasValue)
                      readOk = false;
                  }
                  Fentavex.idesigner.Models.Modules.Digital_Model digitalModel = new Fentavex.idesigner.Models.Modules.Digital_Model()
                  {
                    ModbusID = new byte?(slave.SlaveID),
                    isModuleAlive = slaveIdAlive,
                    IsModuleTypeCorrect = typeCorrect,
                    ModuleName = moduleName,
                    FilterEnable = filterEnable,
                    FilterTime = filterTime,
                    FirmwareVersion = firmVer,
                    SerialNumber = serialNumberText
                  };
                  MSeriesBusChild mseriesBusChild = moduleSearch;
                  byte num = slave.SlaveID;
                  string slaveIdText = num.ToString();
                  mseriesBusChild.ModbusID = slaveIdText;
                  moduleSearch.CurrentFirmVer = firmVer;
                  moduleSearch.CurrentDigitalModel = digitalModel;
                }
                else if (moduleName == "GFAI-RM10" || moduleName == "GFAO-RM10" || moduleName == "GFAX-RM10" || moduleName == "GFAI-RM10N")
                {
                  // Each list holds four entries, one per channel; a null entry means the value
                  // was not read.
                  List<byte?> byteList = new List<byte?>()
                  {
                    new byte?(),
                    new byte?(),
                    new byte?(),
                    new byte?()
                  };
                  List<short?> offsetList = new List<short?>()
                  {
                    new short?(),
                    new short?(),
                    new short?(),
                    new short?()
                  };
                  Fentavex.idesigner.Models.Modules.Analog_Model analogModel = new Fentavex.idesigner.Models.Modules.Analog_Model()
                  {
                    UpperLimit = new List<short?>()
                    {
                      new short?(),
                      new short?(),
                      new short?(),
                      new short?()
                    },
                    LowerLimit = new List<short?>()
                    {
                      new short?(),
                      new short?(),
                      new short?(),
                      new short?()
                    }
                  };
                  // Voltage mode, offsets and limits are read in this order, and each failure is
                  // handled on its own.
                  if (slaveIdAlive && typeCorrect)
                  {
                    byteList = this.m_MSeriesMSGeneral.GetAnalogVoltageMode(slave.SlaveID, 3);
                    // A null answer is replaced by four nulls, so the stored model always has four
                    // channel entries.
                    if (byteList == null)
                    {
                      readOk = false;
                      byteList = new List<byte?>()
                      {
                        new byte?(),
                        new byte?(),
                        new byte?(),
                        new byte?()
                      };
                    }
                    offsetList = this.m_MSeriesMSGeneral.GetOffset(slave.SlaveID, 3);
                    if (offsetList == null)
                    {
                      readOk = false;
                      offsetList = new List<short?>()
                      {
                        new short?(),
                        new short?(),
                        new short?(),
                        new short?()
                      };
                    }
                    // The limit read returns an analog model from which only the upper and lower
                    // limit lists are used.
                    analogModel = this.m_MSeriesMSGeneral.GetLimit(slave.SlaveID, 3);
                    if (analogModel == null)
                    {
                      readOk = false;
                      analogModel = new Fentavex.idesigner.Models.Modules.Analog_Model()
                      {
                        UpperLimit = new List<short?>()
                        {
                          new short?(),
                          new short?(),
                          new short?(),
                          new short?()
                        },
                        LowerLimit = new List<short?>()
                        {
                          new short?(),
                          new short?(),
                          new short?(),
                          new short?()
                        }
                      };
                    }
                  }
                  // A new model combines the identity data with the lists read above, or with the
                  // placeholders when nothing was read.
                  Fentavex.idesigner.Models.Modules.Analog_Model analogModel1 = new Fentavex.idesigner.Models.Modules.Analog_Model()
                  {
                    ModbusID = new byte?(slave.SlaveID),
                    isModuleAlive = slaveIdAlive,
                    IsModuleTypeCorrect = typeCorrect,
                    ModuleName = moduleName,
                    AnalogVoltageMode = byteList,
                    Offset = offsetList,
                    LowerLimit = analogModel.LowerLimit,
                    UpperLimit = analogModel.UpperLimit,
                    FirmwareVersion = firmVer,
                    SerialNumber = serialNumberText
                  };
                  MSeriesBusChild mseriesBusChild = moduleSearch;
                  byte num = slave.SlaveID;
                  string slaveIdText = num.ToString();
                  mseriesBusChild.ModbusID = slaveIdText;
                  moduleSearch.CurrentFirmVer = firmVer;
                  moduleSearch.CurrentAnalogModel = analogModel1;
                }
                else if (moduleName == "GFAI-RM11" || moduleName == "GFAO-RM11" || moduleName == "GFAX-RM11" || moduleName == "GFAI-RM11N" || moduleName == "GFAI-RM20" || moduleName == "GFAO-RM20" || moduleName == "GFAX-RM20" || moduleName == "GFAI-RM20N" || moduleName == "GFAI-RM21" || moduleName == "GFAO-RM21" || moduleName == "GFAX-RM21" || moduleName == "GFAI-RM21N")
                {
                  // For these module names no voltage mode is read, so the new model leaves that
                  // property unset; only offsets and limits are requested.
                  List<short?> nullableList = new List<short?>()
                  {
                    new short?(),
                    new short?(),
                    new short?(),
                    new short?()
                  };
                  Fentavex.idesigner.Models.Modules.Analog_Model analogModel = new Fentavex.idesigner.Models.Modules.Analog_Model()
                  {
                    UpperLimit = new List<short?>()
                    {
                      new short?(),
                      new short?(),
                      new short?(),
                      new short?()
                    },
                    LowerLimit = new List<short?>()
                    {
                      new short?(),
                      new short?(),
                      new short?(),
                      new short?()
                    }
                  };
                  if (slaveIdAlive && typeCorrect)
                  {
                    nullableList = this.m_MSeriesMSGeneral.GetOffset(slave.SlaveID, 3);
                    if (nullableList == null)
                    {
                      readOk = false;
                      nullableList = new List<short?>()
                      {
                        new short?(),
                        new short?(),
                        new short?(),
                        new short?()
                      };
                    }
                    analogModel = this.m_MSeriesMSGeneral.GetLimit(slave.SlaveID, 3);
                    if (analogModel == null)
                    {
                      readOk = false;
                      analogModel = new Fentavex.idesigner.Models.Modules.Analog_Model()
                      {
                        UpperLimit = new List<short?>()
                        {
                          new short?(),
                          new short?(),
                          new short?(),
                          new short?()
                        },
                        LowerLimit = new List<short?>()
                        {
                          new short?(),
                          new short?(),
                          new short?(),
                          new short?()
                        }
                      };
                    }
                  }
                  // As in the group above, the limit lists are copied out of the model returned by
                  // the limit read.
                  Fentavex.idesigner.Models.Modules.Analog_Model analogModel1 = new Fentavex.idesigner.Models.Modules.Analog_Model()
                  {
                    ModbusID = new byte?(slave.SlaveID),
                    isModuleAlive = slaveIdAlive,
                    IsModuleTypeCorrect = typeCorrect,
                    ModuleName = moduleName,
                    Offset = nullableList,
                    LowerLimit = analogModel.LowerLimit,
                    UpperLimit = analogModel.UpperLimit,
                    FirmwareVersion = firmVer,
                    SerialNumber = serialNumberText
                  };
                  MSeriesBusChild mseriesBusChild = moduleSearch;
                  byte num = slave.SlaveID;
                  string slaveIdText = num.ToString();
                  mseriesBusChild.ModbusID = slaveIdText;
                  moduleSearch.CurrentFirmVer = firmVer;
                  moduleSearch.CurrentAnalogModel = analogModel1;
                }
                else if (moduleName == "GFRT-RM01")
                {
                  // The temperature module reads four channel offsets plus one set of resistance,
                  // wiring and unit parameters.
                  List<short?> nullableList = new List<short?>()
                  {
                    new short?(),
                    new short?(),
                    new short?(),
                    new short?()
                  };
                  Fentavex.idesigner.Models.Modules.RT_Model rtModel = new Fentavex.idesigner.Models.Modules.RT_Model()
                  {
                    ResistanceMode = new short?(),
                    WiringMode = new byte?(),
                    TemperatureUnit = new byte?()
                  };
                  if (slaveIdAlive && typeCorrect)
                  {
                    nullableList = this.m_MSeriesMSGeneral.GetOffset(slave.SlaveID, 3);
                    if (nullableList == null)
                    {
                      readOk = false;
                      nullableList = new List<short?>()
                      {
                        new short?(),
                        new short?(),
                        new short?(),
                        new short?()
                      };
                    }
                    // A null parameter answer is replaced by an all-null model, so the fields
                    // copied below are never taken from a missing object.
                    rtModel = this.m_MSeriesMSGeneral.GetRTDParam(slave.SlaveID, 3);
                    if (rtModel == null)
                    {
                      readOk = false;
                      rtModel = new Fentavex.idesigner.Models.Modules.RT_Model()
                      {
                        ResistanceMode = new short?(),
                        WiringMode = new byte?(),
                        TemperatureUnit = new byte?()
                      };
                    }
                  }
                  // The resistance, wiring and unit values are copied field by field into the
                  // model stored on the tree entry.
                  Fentavex.idesigner.Models.Modules.RT_Model rtModel1 = new Fentavex.idesigner.Models.Modules.RT_Model()
                  {
                    ModbusID = new byte?(slave.SlaveID),
                    isModuleAlive = slaveIdAlive,
                    IsModuleTypeCorrect = typeCorrect,
                    ModuleName = moduleName,
                    ResistanceMode = rtModel.ResistanceMode,
                    WiringMode = rtModel.WiringMode,
                    TemperatureUnit = rtModel.TemperatureUnit,
                    Offset = nullableList,
                    FirmwareVersion = firmVer,
                    SerialNumber = serialNumberText
                  };
                  MSeriesBusChild mseriesBusChild = moduleSearch;
                  byte num = slave.SlaveID;
                  string slaveIdText = num.ToString();
                  mseriesBusChild.ModbusID = slaveIdText;
                  moduleSearch.CurrentFirmVer = firmVer;
                  moduleSearch.CurrentRTModel = rtModel1;
                }
                else if (moduleName == "GFAR-RM10" || moduleName == "GFAR-RM11" || moduleName == "GFAR-RM20" || moduleName == "GFAR-RM21")
                {
                  // Relay modules, like the first digital group, store only identity data.
                  Fentavex.idesigner.Models.Modules.Relay_Model relayModel = new Fentavex.idesigner.Models.Modules.Relay_Model()
                  {
                    ModbusID = new byte?(slave.SlaveID),
                    isModuleAlive = slaveIdAlive,
                    IsModuleTypeCorrect = typeCorrect,
                    ModuleName = moduleName,
                    FirmwareVersion = firmVer,
                    SerialNumber = serialNumberText
                  };
                  MSeriesBusChild mseriesBusChild = moduleSearch;
                  byte num = slave.SlaveID;
                  string slaveIdText = num.ToString();
                  mseriesBusChild.ModbusID = slaveIdText;
                  moduleSearch.CurrentFirmVer = firmVer;
                  moduleSearch.CurrentRelayModel = relayModel;
                }
                // The three checks below are independent, so one slave can appear in more than one
                // list.
                if (!slaveIdAlive)
                {
                  string previous = offlineIds;
                  byte num = slave.SlaveID;
                  string slaveIdText = num.ToString();
                  offlineIds = previous + slaveIdText + ", ";
                }
                // This list holds both slaves whose configured type has no known name and slaves
                // whose reported type differs from the configured one.
                if (!typeCorrect)
                {
                  string previous = typeErrorIds;
                  byte num = slave.SlaveID;
                  string slaveIdText = num.ToString();
                  typeErrorIds = previous + slaveIdText + ", ";
                }
                if (!readOk)
                {
                  string previous = readErrorIds;
                  byte num = slave.SlaveID;
                  string slaveIdText = num.ToString();
                  readErrorIds = previous + slaveIdText + ", ";
                }
              }
            }
          }
        }
        // The splash screen is closed before the backup is taken and the message is built; the
        // catch below closes it as well.
        this.CloseSplashScreen();
        // Replace makes deserialization create new collections instead of appending to ones a
        // constructor may have filled, and Ignore skips properties that would loop back to an
        // object already being written.
        JsonSerializerSettings settings = new JsonSerializerSettings()
        {
          ObjectCreationHandling = ObjectCreationHandling.Replace,
          ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        };
        string json = JsonConvert.SerializeObject((object)this._MSeriesBusChildList, settings);
        // The serialize-and-deserialize round trip yields a separate copy, so later edits to the
        // live entries do not change the backup of the serialized members.
        this._MSeriesBusChildList_Backup = JsonConvert.DeserializeObject<List<MSeriesBusChild>>(json, settings);
        // With no offline, type or read problems, the caller receives an empty string.
        if (!(offlineIds != string.Empty) && !(typeErrorIds != string.Empty) && !(readErrorIds != string.Empty))
          return string.Empty;
        string result = string.Empty;
        // Offline and type-error IDs share one section that starts and ends with fixed localized
        // texts, each list followed by its own explanation.
        if (offlineIds != string.Empty || typeErrorIds != string.Empty)
        {
          string section = result + this.m_LocalMessage_Model.MessageInfo_106;
          // Removing the last two characters drops the trailing separator; for example, "3, 5, "
          // becomes "3, 5".
          if (offlineIds != string.Empty)
            section = section + offlineIds.Remove(offlineIds.Length - 2, 2) + this.m_LocalMessage_Model.MessageInfo_121;
          if (typeErrorIds != string.Empty)
            section = section + typeErrorIds.Remove(typeErrorIds.Length - 2, 2) + this.m_LocalMessage_Model.MessageInfo_122;
          result = section + this.m_LocalMessage_Model.MessageInfo_120;
        }
        // The read-error section is appended after the other section, so both can appear in one
        // message.
        if (readErrorIds != string.Empty)
        {
          string section = result + this.m_LocalMessage_Model.MessageInfo_106;
          if (readErrorIds != string.Empty)
            section = section + readErrorIds.Remove(readErrorIds.Length - 2, 2) + this.m_LocalMessage_Model.MessageInfo_123;
          result = section + this.m_LocalMessage_Model.MessageInfo_124;
        }
        return result;
      }
      catch (Exception ex)
      {
        this.CloseSplashScreen();
        // Any exception, such as a failed parse of an ID or an empty search result, is returned as
        // its message text in place of the localized summary.
        return ex.Message;
      }
    }
  }
}
