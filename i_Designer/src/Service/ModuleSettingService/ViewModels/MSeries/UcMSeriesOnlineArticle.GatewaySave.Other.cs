/*
 * Writes the configuration held in M-series bus child models to the hardware over Modbus TCP.
 * There is one routine per gateway type, and each returns an empty string on success or a
 * user-facing error text. GWRM01N_SaveProcess writes one gateway's Ethernet settings and four
 * RS485 ports. GWRM02N_SaveProcess walks a mixed list of gateway and I/O module entries, pushing
 * per-module parameters and new Modbus IDs, and updates the shared m_SlaveInfoList and
 * _MSeriesBusChildList to match. Both routines reach the device through the IP stored in
 * Properties.Settings.Default.MSeriesDeviceIPAddress and write the gateway's new Ethernet IP back
 * there after a network write.
 */
using System;
using System.Collections.Generic;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.BusInfo;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ViewModels.InstalCommon.HelpLine;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.LanguageSwitchService.Models.General;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraBars.Docking;
using System.Threading;
using i_Designer.Service.GeneralService;
using i_Designer.Service.Bus_Control.ViewModels.ModuleStatus_Block;


namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {

        #region GW-RM01N寫入流程
        /// <summary>
        /// Saves a GW-RM01N gateway from the first list entry. It opens a connection, writes the
        /// IP, mask and gateway, writes six parameter groups for each of four RS485 ports, commits
        /// with SetFlash and SetNetwork, waits, and then persists the new IP. Individual write
        /// failures do not stop the sequence; they only turn the result into an error text. An
        /// empty return means every write reported success.
        /// </summary>
        private string GWRM01N_SaveProcess(List<MSeriesBusChild> busChildList)
        {
            // This only copies the reference, so the caller's list and this variable are the same
            // object.
            List<MSeriesBusChild> tempBusChildList = busChildList;
            // Starts true and is only ever cleared. One failed write anywhere below is enough to
            // produce the error text, while the remaining writes still run.
            bool saveOK = true;
            try
            {
                // Connects to the currently stored device IP on port 2502 with timeouts of 300 and
                // 1000. This routine uses only port 2502, while GWRM02N_SaveProcess starts on port
                // 502.
                if (!InitModbus_TCP(Properties.Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
                {
                    // If the connection fails, nothing has been written yet and the settings are
                    // left untouched. The caller receives only this localized message.
                    return m_LocalMessage_Model.MessageInfo_12;
                }
                string EthernetIP;
                string EthernetMask;
                string EthernetGateway;
                // Only index 0 is read. An empty list makes this indexer throw, and the catch at
                // the end turns that into the returned exception message.
                EthernetIP = tempBusChildList[0].CurrentGatewayModel.EthernetIP;
                // Each setter returns false on failure. The value is written even if an earlier
                // setter failed, so a partial update is possible.
                if (!m_MSeriesGWGeneral.SetIP(EthernetIP))
                {
                    saveOK = false;
                }
                EthernetMask = tempBusChildList[0].CurrentGatewayModel.EthernetMask;
                if (!m_MSeriesGWGeneral.SetMask(EthernetMask))
                {
                    saveOK = false;
                }
                EthernetGateway = tempBusChildList[0].CurrentGatewayModel.EthernetGateway;
                if (!m_MSeriesGWGeneral.SetGateway(EthernetGateway))
                {
                    saveOK = false;
                }
                //RS485
                for (int i = 0; i < 4; i++)
                {
                    // Ports 0 to 3 are written in turn, so every RS485 list in the gateway model
                    // needs at least four entries. A shorter list throws on the indexer and aborts
                    // the save through the catch below, after some ports have already been
                    // written.
                    var currentMode = tempBusChildList[0].CurrentGatewayModel.RS485Mode[i];
                    var currentTimeout = tempBusChildList[0].CurrentGatewayModel.RS485Timeout[i];
                    // The loop counter doubles as the port number sent to the device. For example,
                    // i = 2 configures port 2 from element 2 of each list.
                    if (!m_MSeriesGWGeneral.SetRS485ModeAndTimeout((byte)i, currentMode, currentTimeout))
                    {
                        saveOK = false;
                    }
                    var currentBaudRate = tempBusChildList[0].CurrentGatewayModel.RS485BaudRate[i];
                    if (!m_MSeriesGWGeneral.SetRS485BaudRate((byte)i, currentBaudRate))
                    {
                        saveOK = false;
                    }
                    var currentParity = tempBusChildList[0].CurrentGatewayModel.RS485Parity[i];
                    if (!m_MSeriesGWGeneral.SetRS485Parity((byte)i, currentParity))
                    {
                        saveOK = false;
                    }
                    var currentStopBits = tempBusChildList[0].CurrentGatewayModel.RS485StopBits[i];
                    if (!m_MSeriesGWGeneral.SetRS485StopBits((byte)i, currentStopBits))
                    {
                        saveOK = false;
                    }
                    var currentIP = tempBusChildList[0].CurrentGatewayModel.RS485IP[i];
                    if (!m_MSeriesGWGeneral.SetRS485IP((byte)i, currentIP))
                    {
                        saveOK = false;
                    }
                    var currentMappingStartID = tempBusChildList[0].CurrentGatewayModel.RS485MappingStartID[i];
                    var currentMappingEndID = tempBusChildList[0].CurrentGatewayModel.RS485MappingEndID[i];
                    // Start and end IDs are sent together in a single call, so they succeed or
                    // fail as a pair.
                    if (!m_MSeriesGWGeneral.SetRS485IDRange((byte)i, currentMappingStartID, currentMappingEndID))
                    {
                        saveOK = false;
                    }
                }
                // Both commits run after all parameter writes, even when some of those writes
                // failed. Both are attempted regardless of each other's result.
                if (!m_MSeriesGWGeneral.SetFlash())
                {
                    saveOK = false;
                }
                if (!m_MSeriesGWGeneral.SetNetwork())
                {
                    saveOK = false;
                }
                // Blocks the calling thread for 12 seconds before reporting or saving the IP. If
                // this runs on the UI thread, the control does not respond during that time.
                Thread.Sleep(12000);
                string errMsg = string.Empty;
                if (!saveOK)
                {
                    // The error text is the gateway's name followed by the localized
                    // MessageInfo_17 text. No detail is kept about which write failed.
                    errMsg += tempBusChildList[0].Name + m_LocalMessage_Model.MessageInfo_17;
                }
                // The new Ethernet IP is stored and saved even when saveOK is false. The next
                // InitModbus_TCP call in either routine will therefore target this address.
                Properties.Settings.Default.MSeriesDeviceIPAddress = tempBusChildList[0].CurrentGatewayModel.EthernetIP;
                Properties.Settings.Default.Save();
                // The result is either the single error line or an empty string.
                if (errMsg != string.Empty)
                {
                    return errMsg;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an index error from short lists or one raised inside the
                // gateway calls, becomes the return value. The stored IP is then left unchanged
                // unless the exception came after the write above.
                return ex.Message;
            }

        }
        #endregion
        #region GW-RM02N寫入流程
        /// <summary>
        /// Saves a list that holds a GW-RM02N gateway and its I/O modules. Each entry is dispatched
        /// by its exact Name. For modules, the routine checks the device, writes type-specific
        /// parameters between SetDataProtect and SetDataEffective, and optionally moves the module
        /// to a new Modbus ID. Failing module IDs are collected and reported together at the end.
        /// With isImportMode true, device IDs and the in-memory ID lists are left unchanged, and
        /// only parameters are written.
        /// </summary>
        private string GWRM02N_SaveProcess(List<MSeriesBusChild> busChildList, bool isImportMode = false)
        {
            // This is an alias of the caller's list, not a copy.
            List<MSeriesBusChild> allBusChildList = busChildList;
            // Comma-separated lists of IDs that failed. busIDErrMsg holds slave IDs from the
            // gateway's baud/mode broadcast; modbusIDErrMsg holds module IDs from the per-module
            // writes. Each gets its own segment in the final text.
            string modbusIDErrMsg = string.Empty;
            string busIDErrMsg = string.Empty;
            // Only the gateway branch clears this flag.
            bool saveOK = true;
            try
            {
                // Module traffic starts on port 502. The gateway branch later reconnects on port
                // 2502.
                if (!InitModbus_TCP(Properties.Settings.Default.MSeriesDeviceIPAddress, 502, 300, 1000))
                {
                    return m_LocalMessage_Model.MessageInfo_12;
                }
                // The list is walked from the last index to the first, so index 0 is handled last.
                // When the gateway sits at index 0, every module is written over port 502 before
                // the connection moves to 2502 and the network settings change.
                for (int i = allBusChildList.Count - 1; i >= 0; i--)
                {
                    // Reset for every entry so that one module's failure does not mark the next
                    // one.
                    bool itemSaveOK = true;
                    // Names are compared with ordinal, case-sensitive equality. An entry whose
                    // name matches no branch below is skipped without any message.
                    if (allBusChildList[i].Name == "GFGW-RM02N")
                    {
                        // The slave broadcast runs only when the list holds more than the gateway
                        // itself.
                        if (allBusChildList.Count > 1)
                        {

                            // Baud values 11 and 13 skip the per-slave baud/mode update entirely.
                            // The gateway's own RS485 settings below are still written.
                            if (allBusChildList[i].CurrentGatewayModel.RS485BaudRate[0] != 11 && allBusChildList[i].CurrentGatewayModel.RS485BaudRate[0] != 13)
                            {
                                bool isDataProtect = true;
                                // Every slave in m_SlaveInfoList receives the gateway's port-0
                                // baud rate and mode. If modules at higher indexes were already
                                // renumbered, their entries here already hold the new IDs.
                                for (int j = 0; j < m_SlaveInfoList.Count; j++)
                                {
                                    // Reset for each slave, so every failing slave ID is listed
                                    // exactly once.
                                    isDataProtect = true;
                                    // Convert.ToByte throws for values above 255. The outer catch
                                    // then ends the whole save with that exception message.
                                    byte currentSlaveID = Convert.ToByte(m_SlaveInfoList[j].SlaveID);
                                    if (!m_MSeriesGWGeneral.SetDataProtect(currentSlaveID))
                                    {
                                        isDataProtect = false;
                                    }

                                    ushort? currentBaudRate;

                                    // Translates the gateway's baud enum into the code sent to
                                    // each slave. For example, EnBuadRate_9600 gives 2,
                                    // EnBuadRate_115200 gives 9 and EnBuadRate_57600D gives 10.
                                    // Any value not listed falls to the default of 8.
                                    switch (allBusChildList[i].CurrentGatewayModel.RS485BaudRate[0])
                                    {
                                        default:
                                            currentBaudRate = 8;
                                            break;
                                        case (int)SupportBaudRateEnum.EnBuadRate_2400:
                                            currentBaudRate = 0;
                                            break;
                                        case (int)SupportBaudRateEnum.EnBuadRate_4800:
                                            currentBaudRate = 1;
                                            break;
                                        case (int)SupportBaudRateEnum.EnBuadRate_9600:
                                            currentBaudRate = 2;
                                            break;
                                        case (int)SupportBaudRateEnum.EnBuadRate_19200:
                                            currentBaudRate = 3;
                                            break;
                                        case (int)SupportBaudRateEnum.EnBuadRate_28800:
                                            currentBaudRate = 4;
                                            break;
                                        case (int)SupportBaudRateEnum.EnBuadRate_38400:
                                            currentBaudRate = 5;
                                            break;
                                        case (int)SupportBaudRateEnum.EnBuadRate_57600:
                                            currentBaudRate = 6;
                                            break;
                                        case (int)SupportBaudRateEnum.EnBuadRate_76800:
                                            currentBaudRate = 7;
                                            break;
                                        case (int)SupportBaudRateEnum.EnBuadRate_115200:
                                            currentBaudRate = 9;
                                            break;
                                        case (int)SupportBaudRateEnum.EnBuadRate_57600D:
                                            currentBaudRate = 10;
                                            break;
                                    }
                                    // The mode also comes from port 0 of the gateway model, and it
                                    // is sent in the same call as the baud code.
                                    ushort? currentMode = allBusChildList[i].CurrentGatewayModel.RS485CommunicationMode[0];
                                    if (!m_MSeriesGWGeneral.SetBuadRateAndMode(currentSlaveID,
                                        currentBaudRate, currentMode))
                                    {
                                        isDataProtect = false;
                                    }

                                    // SetDataEffective is attempted even if the protect or
                                    // baud/mode write failed. The three calls always run as a
                                    // group for each slave.
                                    if (!m_MSeriesGWGeneral.SetDataEffective(currentSlaveID))
                                    {
                                        isDataProtect = false;
                                    }

                                    // A slave failing any of the three calls is listed once,
                                    // followed by ", ". The trailing separator is trimmed when the
                                    // message is built.
                                    if (!isDataProtect)
                                    {
                                        busIDErrMsg += currentSlaveID.ToString() + ", ";
                                    }
                                }
                            }
                        }

                        // Reconnects to the same stored IP on port 2502 for the gateway's own
                        // settings. Entries at lower indexes that are handled after this one also
                        // go through this connection, because nothing switches back to port 502.
                        if (!InitModbus_TCP(Properties.Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
                        {
                            return m_LocalMessage_Model.MessageInfo_12;
                        }
                        string EthernetIP;
                        string EthernetMask;
                        string EthernetGateway;
                        // The Ethernet settings come from the current entry i.
                        EthernetIP = allBusChildList[i].CurrentGatewayModel.EthernetIP;
                        if (!m_MSeriesGWGeneral.SetIP(EthernetIP))
                        {
                            saveOK = false;
                        }
                        EthernetMask = allBusChildList[i].CurrentGatewayModel.EthernetMask;
                        if (!m_MSeriesGWGeneral.SetMask(EthernetMask))
                        {
                            saveOK = false;
                        }
                        EthernetGateway = allBusChildList[i].CurrentGatewayModel.EthernetGateway;
                        if (!m_MSeriesGWGeneral.SetGateway(EthernetGateway))
                        {
                            saveOK = false;
                        }
                        //RS485
                        for (int j = 0; j < 1; j++)
                        {
                            // Unlike GWRM01N_SaveProcess, only port 0 is written here, since the
                            // loop runs once with j = 0.
                            var currentMode = allBusChildList[i].CurrentGatewayModel.RS485Mode[j];
                            var currentTimeout = allBusChildList[i].CurrentGatewayModel.RS485Timeout[j];
                            if (!m_MSeriesGWGeneral.SetRS485ModeAndTimeout((byte)j, currentMode, currentTimeout))
                            {
                                saveOK = false;
                            }
                            var currentBaudRate = allBusChildList[i].CurrentGatewayModel.RS485BaudRate[j];
                            if (!m_MSeriesGWGeneral.SetRS485BaudRate((byte)j, currentBaudRate))
                            {
                                saveOK = false;
                            }
                            var currentParity = allBusChildList[i].CurrentGatewayModel.RS485Parity[j];
                            if (!m_MSeriesGWGeneral.SetRS485Parity((byte)j, currentParity))
                            {
                                saveOK = false;
                            }
                            var currentStopBits = allBusChildList[i].CurrentGatewayModel.RS485StopBits[j];
                            if (!m_MSeriesGWGeneral.SetRS485StopBits((byte)j, currentStopBits))
                            {
                                saveOK = false;
                            }
                            var currentIP = allBusChildList[i].CurrentGatewayModel.RS485IP[j];
                            if (!m_MSeriesGWGeneral.SetRS485IP((byte)j, currentIP))
                            {
                                saveOK = false;
                            }
                            var currentMappingStartID = allBusChildList[i].CurrentGatewayModel.RS485MappingStartID[j];
                            var currentMappingEndID = allBusChildList[i].CurrentGatewayModel.RS485MappingEndID[j];
                            if (!m_MSeriesGWGeneral.SetRS485IDRange((byte)j, currentMappingStartID, currentMappingEndID))
                            {
                                saveOK = false;
                            }
                        }
                        // Commits run after all gateway writes, whether or not those writes
                        // succeeded.
                        if (!m_MSeriesGWGeneral.SetFlash())
                        {
                            saveOK = false;
                        }
                        if (!m_MSeriesGWGeneral.SetNetwork())
                        {
                            saveOK = false;
                        }
                        // Blocks the calling thread for 12 seconds after the network commit.
                        Thread.Sleep(12000);
                        if (!saveOK)
                        {
                            // A gateway failure returns at once. Any busIDErrMsg or modbusIDErrMsg
                            // gathered so far is dropped, entries at lower indexes are not
                            // processed, and the stored IP is not updated.
                            return allBusChildList[i].Name + m_LocalMessage_Model.MessageInfo_17;
                        }
                        // The stored IP comes from index 0, not from the current entry i. It
                        // matches the gateway's new IP only when the gateway is the first entry.
                        Properties.Settings.Default.MSeriesDeviceIPAddress = allBusChildList[0].CurrentGatewayModel.EthernetIP;
                        Properties.Settings.Default.Save();
                    }

                    else if (allBusChildList[i].Name == "GFDI-RM01N" || allBusChildList[i].Name == "GFDO-RM01N" ||
                             allBusChildList[i].Name =="GFDO-RM02N")
                    {
                        // Digital modules in this group receive only a new ID. The old ID is read
                        // from the entry's ModbusID string, and the new one from the digital
                        // model.
                        byte CurrentModbusID = Convert.ToByte(allBusChildList[i].ModbusID);
                        // Even when the alive check fails, the type query below still runs. Both
                        // checks feed the same flag.
                        if (!m_MSeriesGWGeneral.GetSlaveIDAlive(CurrentModbusID))
                        {
                            itemSaveOK = false;
                        }
                        string ModuleName = m_MSeriesGWGeneral.GetModuleType(CurrentModbusID);
                        // The device-reported type is mapped by ModuleNameConvert and must equal
                        // the entry's Name exactly. For example, a DO module sitting at the ID of
                        // a DI entry is rejected here and nothing is written to it.
                        if (ModuleNameConvert(ModuleName) != allBusChildList[i].Name)
                        {
                            itemSaveOK = false;
                        }
                        // A module failing either check is listed once and receives no writes at
                        // all.
                        if (!itemSaveOK)
                        {
                            modbusIDErrMsg += CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            // The data-protect call opens the write sequence, and SetDataEffective
                            // closes it. Both use the old ID.
                            if (!m_MSeriesGWGeneral.SetDataProtect(CurrentModbusID))
                            {
                                itemSaveOK = false;
                            }
                            // The new ID is taken from the model through the IModule_Model
                            // interface. Reading .Value throws if that ID is null, and the outer
                            // catch then ends the save.
                            byte newID = ((IModule_Model)allBusChildList[i].CurrentDigitalModel).ModbusID.Value;
                            // In import mode the device keeps its current ID, and only the
                            // surrounding protect/effective calls are sent.
                            if (!isImportMode)
                            {
                                if (!m_MSeriesGWGeneral.SetModbusID(CurrentModbusID, (byte)newID))
                                {
                                    itemSaveOK = false;
                                }
                            }

                            // This call is still addressed to CurrentModbusID, the ID used before
                            // SetModbusID.
                            if (!m_MSeriesGWGeneral.SetDataEffective(CurrentModbusID))
                            {
                                itemSaveOK = false;
                            }
                            // A failing write after the checks adds the ID to the same list, so a
                            // module appears once whether it failed the checks or the writes.
                            if (!itemSaveOK)
                            {
                                modbusIDErrMsg += CurrentModbusID.ToString() + ", ";
                            }
                            else if (!isImportMode)
                            {
                                //改變目前的slaveID值
                                var tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                // Both lookups must run before SlaveID is reassigned, because the
                                // bus child is found by the slave's old ID. Each list must contain
                                // that old ID; a missing match throws on the assignments below,
                                // and the outer catch ends the save.
                                var tempBusChild = _MSeriesBusChildList.Find(m => m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                // The in-memory ID lists are updated only when the device accepted
                                // every write and import mode is off. They then match the new ID
                                // on the device.
                                tempSlaveInfo.SlaveID = (Byte)newID;
                                tempBusChild.ModbusID = newID.ToString();
                            }

                        }
                    }
                    else if (allBusChildList[i].Name == "GFDI-RM02N")
                    {
                        // This module follows the same check, write and renumber flow, and
                        // additionally writes its input filter settings.
                        byte CurrentModbusID = Convert.ToByte(allBusChildList[i].ModbusID);
                        if (!m_MSeriesGWGeneral.GetSlaveIDAlive(CurrentModbusID))
                        {
                            itemSaveOK = false;
                        }
                        string ModuleName = m_MSeriesGWGeneral.GetModuleType(CurrentModbusID);
                        if (ModuleNameConvert(ModuleName) != allBusChildList[i].Name)
                        {
                            itemSaveOK = false;
                        }
                        if (!itemSaveOK)
                        {
                            modbusIDErrMsg += CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            if (!m_MSeriesGWGeneral.SetDataProtect(CurrentModbusID))
                            {
                                itemSaveOK = false;
                            }
                            // FilterEnable and FilterTime are sent as two separate calls. Either
                            // one failing marks the module, but the other is still sent.
                            int filterEnable = allBusChildList[i].CurrentDigitalModel.FilterEnable;
                            if (!m_MSeriesGWGeneral.SetFilterEnable(CurrentModbusID, filterEnable))
                            {
                                itemSaveOK = false;
                            }
                            int filterTime = allBusChildList[i].CurrentDigitalModel.FilterTime;
                            if (!m_MSeriesGWGeneral.SetFilterTime(CurrentModbusID, filterTime))
                            {
                                itemSaveOK = false;
                            }
                            // The new ID comes from the digital model, as in the group above.
                            byte newID = ((IModule_Model)allBusChildList[i].CurrentDigitalModel).ModbusID.Value;
                            if (!isImportMode)
                            {
                                // SetModbusID runs after the filter writes, so those writes go to
                                // the old ID.
                                if (!m_MSeriesGWGeneral.SetModbusID(CurrentModbusID, (byte)newID))
                                {
                                    itemSaveOK = false;
                                }
                            }

                            if (!m_MSeriesGWGeneral.SetDataEffective(CurrentModbusID))
                            {
                                itemSaveOK = false;
                            }
                            if (!itemSaveOK)
                            {
                                modbusIDErrMsg += CurrentModbusID.ToString() + ", ";
                            }
                            else if (!isImportMode)
                            {
                                //改變目前的slaveID值
                                var tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                // The bus child is located by the slave's ID before that ID
                                // changes.
                                var tempBusChild = _MSeriesBusChildList.Find(m => m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = (Byte)newID;
                                tempBusChild.ModbusID = newID.ToString();
                            }
                        }
                    }
                    else if (allBusChildList[i].Name == "GFAI-RM10" || allBusChildList[i].Name == "GFAO-RM10" ||
                             allBusChildList[i].Name == "GFAX-RM10" || allBusChildList[i].Name == "GFAI-RM10N")
                    {
                        // Analog modules in this group receive the voltage mode, offsets and
                        // limits, in that order, before any ID change.
                        byte CurrentModbusID = Convert.ToByte(allBusChildList[i].ModbusID);
                        if (!m_MSeriesGWGeneral.GetSlaveIDAlive(CurrentModbusID))
                        {
                            itemSaveOK = false;
                        }
                        string ModuleName = m_MSeriesGWGeneral.GetModuleType(CurrentModbusID);
                        if (ModuleNameConvert(ModuleName) != allBusChildList[i].Name)
                        {
                            itemSaveOK = false;
                        }
                        if (!itemSaveOK)
                        {
                            modbusIDErrMsg += CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            if (!m_MSeriesGWGeneral.SetDataProtect(CurrentModbusID))
                            {
                                itemSaveOK = false;
                            }
                            // The per-channel voltage modes are sent as a single list. Null
                            // elements are allowed by the list type.
                            List<byte?> analogVoltageMode = allBusChildList[i].CurrentAnalogModel.AnalogVoltageMode;
                            if (!m_MSeriesGWGeneral.SetAnalogVoltageMode(CurrentModbusID, analogVoltageMode))
                            {
                                itemSaveOK = false;
                            }
                            // The offsets are one list of nullable shorts, sent in a single call.
                            List<short?> analogOffset = allBusChildList[i].CurrentAnalogModel.Offset;
                            if (!m_MSeriesGWGeneral.SetOffset(CurrentModbusID, analogOffset))
                            {
                                itemSaveOK = false;
                            }
                            // The analog model is cast to the concrete Analog_Model because
                            // SetLimit takes that type. The cast throws if the model is a
                            // different implementation.
                            Analog_Model analog = (Analog_Model)allBusChildList[i].CurrentAnalogModel;
                            if (!m_MSeriesGWGeneral.SetLimit(CurrentModbusID, analog))
                            {
                                itemSaveOK = false;
                            }
                            // The new ID is read from the analog model.
                            byte newID = ((IModule_Model)allBusChildList[i].CurrentAnalogModel).ModbusID.Value;
                            if (!isImportMode)
                            {
                                if (!m_MSeriesGWGeneral.SetModbusID(CurrentModbusID, (byte)newID))
                                {
                                    itemSaveOK = false;
                                }
                            }

                            if (!m_MSeriesGWGeneral.SetDataEffective(CurrentModbusID))
                            {
                                itemSaveOK = false;
                            }
                            if (!itemSaveOK)
                            {
                                modbusIDErrMsg += CurrentModbusID.ToString() + ", ";
                            }
                            else if (!isImportMode)
                            {
                                //改變目前的slaveID值
                                var tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                // The bus child is located by the old ID, before the reassignment.
                                var tempBusChild = _MSeriesBusChildList.Find(m => m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = (Byte)newID;
                                tempBusChild.ModbusID = newID.ToString();
                            }

                        }
                    }
                    else if (allBusChildList[i].Name == "GFAI-RM11" || allBusChildList[i].Name == "GFAO-RM11" ||
                             allBusChildList[i].Name == "GFAX-RM11" || allBusChildList[i].Name == "GFAI-RM11N" ||
                             allBusChildList[i].Name == "GFAI-RM20" || allBusChildList[i].Name == "GFAO-RM20" ||
                             allBusChildList[i].Name == "GFAX-RM20" || allBusChildList[i].Name == "GFAI-RM20N" ||
                             allBusChildList[i].Name == "GFAI-RM21" || allBusChildList[i].Name == "GFAO-RM21" ||
                             allBusChildList[i].Name == "GFAX-RM21" || allBusChildList[i].Name == "GFAI-RM21N")
                    {
                        // This second analog group skips the voltage mode write and sends only
                        // offsets and limits before the ID step.
                        byte CurrentModbusID = Convert.ToByte(allBusChildList[i].ModbusID);
                        if (!m_MSeriesGWGeneral.GetSlaveIDAlive(CurrentModbusID))
                        {
                            itemSaveOK = false;
                        }
                        string ModuleName = m_MSeriesGWGeneral.GetModuleType(CurrentModbusID);
                        if (ModuleNameConvert(ModuleName) != allBusChildList[i].Name)
                        {
                            itemSaveOK = false;
                        }
                        if (!itemSaveOK)
                        {
                            modbusIDErrMsg += CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            if (!m_MSeriesGWGeneral.SetDataProtect(CurrentModbusID))
                            {
                                itemSaveOK = false;
                            }
                            // Same offset list and call as in the group above.
                            List<short?> analogOffset = allBusChildList[i].CurrentAnalogModel.Offset;
                            if (!m_MSeriesGWGeneral.SetOffset(CurrentModbusID, analogOffset))
                            {
                                itemSaveOK = false;
                            }
                            // The concrete cast is needed for SetLimit.
                            Analog_Model analog = (Analog_Model)allBusChildList[i].CurrentAnalogModel;
                            if (!m_MSeriesGWGeneral.SetLimit(CurrentModbusID, analog))
                            {
                                itemSaveOK = false;
                            }
                            // The new ID comes from the analog model.
                            byte newID = ((IModule_Model)allBusChildList[i].CurrentAnalogModel).ModbusID.Value;
                            if (!isImportMode)
                            {
                                if (!m_MSeriesGWGeneral.SetModbusID(CurrentModbusID, (byte)newID))
                                {
                                    itemSaveOK = false;
                                }
                            }

                            if (!m_MSeriesGWGeneral.SetDataEffective(CurrentModbusID))
                            {
                                itemSaveOK = false;
                            }
                            if (!itemSaveOK)
                            {
                                modbusIDErrMsg += CurrentModbusID.ToString() + ", ";
                            }
                            else if (!isImportMode)
                            {
                                //改變目前的slaveID值
                                var tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                // The bus child is located by the old ID.
                                var tempBusChild = _MSeriesBusChildList.Find(m => m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = (Byte)newID;
                                tempBusChild.ModbusID = newID.ToString();
                            }
                            
                        }
                    }
                    else if (allBusChildList[i].Name == "GFRT-RM01")
                    {
                        // The RTD module receives its sensor parameters and offsets, then the ID
                        // step.
                        byte CurrentModbusID = Convert.ToByte(allBusChildList[i].ModbusID);
                        if (!m_MSeriesGWGeneral.GetSlaveIDAlive(CurrentModbusID))
                        {
                            itemSaveOK = false;
                        }
                        string ModuleName = m_MSeriesGWGeneral.GetModuleType(CurrentModbusID);
                        if (ModuleNameConvert(ModuleName) != allBusChildList[i].Name)
                        {
                            itemSaveOK = false;
                        }
                        if (!itemSaveOK)
                        {
                            modbusIDErrMsg += CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            if (!m_MSeriesGWGeneral.SetDataProtect(CurrentModbusID))
                            {
                                itemSaveOK = false;
                            }
                            // A fresh RT_Model carrying only ModbusID, ResistanceMode, WiringMode
                            // and TemperatureUnit is passed to SetRTDParam. Other fields of the
                            // stored model are not part of this call.
                            RT_Model tRTParam = new RT_Model
                            {
                                ModbusID = ((IModule_Model)allBusChildList[i].CurrentRTModel).ModbusID,
                                ResistanceMode = allBusChildList[i].CurrentRTModel.ResistanceMode,
                                WiringMode = allBusChildList[i].CurrentRTModel.WiringMode,
                                TemperatureUnit = allBusChildList[i].CurrentRTModel.TemperatureUnit
                            };
                            // Addressed by the old ID, even though tRTParam already carries the
                            // target ID.
                            if (!m_MSeriesGWGeneral.SetRTDParam(CurrentModbusID, tRTParam))
                            {
                                itemSaveOK = false;
                            }
                            // The offsets are sent straight from the stored RT model.
                            if (!m_MSeriesGWGeneral.SetOffset(CurrentModbusID, allBusChildList[i].CurrentRTModel.Offset))
                            {
                                itemSaveOK = false;
                            }
                            // The new ID is read from the RT model.
                            byte newID = ((IModule_Model)allBusChildList[i].CurrentRTModel).ModbusID.Value;
                            if (!isImportMode)
                            {
                                if (!m_MSeriesGWGeneral.SetModbusID(CurrentModbusID, (byte)newID))
                                {
                                    itemSaveOK = false;
                                }
                            }

                            if (!m_MSeriesGWGeneral.SetDataEffective(CurrentModbusID))
                            {
                                itemSaveOK = false;
                            }
                            if (!itemSaveOK)
                            {
                                modbusIDErrMsg += CurrentModbusID.ToString() + ", ";
                            }
                            else if (!isImportMode)
                            {
                                //改變目前的slaveID值
                                var tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                // The bus child is located by the old ID, before the reassignment.
                                var tempBusChild = _MSeriesBusChildList.Find(m => m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = (Byte)newID;
                                tempBusChild.ModbusID = newID.ToString();
                            }
                        }
                    }
                    else if (allBusChildList[i].Name == "GFAR-RM10" || allBusChildList[i].Name == "GFAR-RM11" ||
                             allBusChildList[i].Name == "GFAR-RM20" || allBusChildList[i].Name == "GFAR-RM21" )
                    {
                        // Relay modules have no parameter writes. Only protect, the optional ID
                        // change and effective are sent.
                        byte CurrentModbusID = Convert.ToByte(allBusChildList[i].ModbusID);
                        if (!m_MSeriesGWGeneral.GetSlaveIDAlive(CurrentModbusID))
                        {
                            itemSaveOK = false;
                        }
                        string ModuleName = m_MSeriesGWGeneral.GetModuleType(CurrentModbusID);
                        if (ModuleNameConvert(ModuleName) != allBusChildList[i].Name)
                        {
                            itemSaveOK = false;
                        }
                        if (!itemSaveOK)
                        {
                            modbusIDErrMsg += CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {

                            if (!m_MSeriesGWGeneral.SetDataProtect(CurrentModbusID))
                            {
                                itemSaveOK = false;
                            }
                            // The new ID comes from the relay model.
                            byte newID = ((IModule_Model)allBusChildList[i].CurrentRelayModel).ModbusID.Value;
                            if (!isImportMode)
                            {
                                if (!m_MSeriesGWGeneral.SetModbusID(CurrentModbusID, (byte)newID))
                                {
                                    itemSaveOK = false;
                                }
                            }

                            if (!m_MSeriesGWGeneral.SetDataEffective(CurrentModbusID))
                            {
                                itemSaveOK = false;
                            }
                            if (!itemSaveOK)
                            {
                                modbusIDErrMsg += CurrentModbusID.ToString() + ", ";
                            }
                            else if (!isImportMode)
                            {
                                //改變目前的slaveID值
                                var tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                // The bus child is located by the old ID.
                                var tempBusChild = _MSeriesBusChildList.Find(m => m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = (Byte)newID;
                                tempBusChild.ModbusID = newID.ToString();
                            }
                            
                        }
                    }


                }
                // Builds the final text from up to three segments, each ending with "/".
                string errMsg = string.Empty;
                if (!saveOK)
                {
                    errMsg += busChildList[0].Name + m_LocalMessage_Model.MessageInfo_17 + "/";
                }
                // For example, a busIDErrMsg of "3, 5, " has its last two characters removed and
                // becomes "3, 5".
                if (busIDErrMsg != string.Empty)
                {
                    busIDErrMsg = busIDErrMsg.Remove(busIDErrMsg.Length - 2, 2);
                    // This segment has the form MessageInfo_22, the slave IDs, then MessageInfo_42
                    // in parentheses.
                    errMsg += m_LocalMessage_Model.MessageInfo_22 + busIDErrMsg + "(" + m_LocalMessage_Model.MessageInfo_42 + ")" + "/";
                }

                if (modbusIDErrMsg != string.Empty)
                {
                    // The trimming is the same as above. A module that failed only once appears
                    // only once.
                    modbusIDErrMsg = modbusIDErrMsg.Remove(modbusIDErrMsg.Length - 2, 2);
                    // Module failures use MessageInfo_17 in parentheses, which sets them apart
                    // from the slave broadcast segment.
                    errMsg += m_LocalMessage_Model.MessageInfo_22 + modbusIDErrMsg + "(" + m_LocalMessage_Model.MessageInfo_17 + ")" + "/";
                }
                // An empty result means no module, slave or gateway write reported a failure.
                if (errMsg != string.Empty)
                {
                    return errMsg;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes the return value. Items already written before it stay
                // written on the device, and renumbered entries stay changed in the lists.
                return ex.Message;
            }
        }

        #endregion
    }
}
