/*
 * Writes edited module settings from the configuration list to connected hardware and returns
 * either an empty string for success or a text listing what failed. MS_SaveProcess handles a
 * master with bus slaves. It writes each slave over the bus, checking first that the module is
 * online and of the expected type. It then switches to USB and writes the master its own settings
 * and the final table of slave IDs and types. SLAVE_IO_SaveProcess writes a single simple slave at
 * address 1. Each write is bracketed by SetDataProtect and SetDataEffective. Every step's failure
 * is gathered into result strings instead of stopping the save, except a failed channel switch or
 * slave count, which returns at once.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.Service.LanguageSwitchService.Models.General;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.idesigner.Commons;
using Fentavex.idesigner.FENTAVEXLib.MSeries;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Save主要流程
        /// </summary>
        /// <param name="isImportMode">if set to <c>true</c> [is import mode].</param>
        /// <returns>System.String.</returns>
        private string MS_SaveProcess(List<MSeriesBusChild> mSeriesBusChildList, bool isImportMode = false)
        {
            List<MSeriesBusChild> busChildList = mSeriesBusChildList;
            // Collects "ID, " pairs for slaves that were offline, of the wrong type, or had a
            // write fail. Each entry adds at most one pair, and the trailing separator is trimmed
            // when the message is built.
            string notNormalModules = string.Empty;
            // Filled only by the master branch, when pushing the master's port settings to every
            // known slave fails for a given slave ID.
            string notAliveModules = string.Empty;

            // Becomes false if any USB-side write to the master fails. It is never reset, so one
            // failure anywhere marks the master in the final message.
            bool masterFlag = true;

            try
            {
                // All slave writes in the loop go over the bus, so the bus channel must be
                // selected before the first entry. If the switch fails, the whole save is
                // abandoned with the generic message.
                if (!m_MSeriesMSGeneral.UseBus(3))
                {
                    return m_LocalMessage_Model.MessageInfo_11;
                }
                // Walks the list backwards. The error report treats busChildList[0] as the master,
                // so the master entry, if present there, is reached last, after every slave was
                // written while the bus was still selected. Its switch to USB therefore does not
                // affect the slave writes.
                for (int i = busChildList.Count - 1; i >= 0; i--)
                {
                    // Reset for every entry, so a failure on one module never marks another. It
                    // gathers the result of every check and write of the current module.
                    bool IsEffectiveMode = true;

                    //設定Master模組時，需同時判斷是否有Slave在線
                    if (busChildList[i].Name == "GFMS-RM01N" || busChildList[i].Name == "GFMS-RM01S")
                    {
                        #region Save GFMS-RM01N
                        // Copies every communication field from the edited master model into a new
                        // Master_Model. The same object is sent to the slaves for their baud rate
                        // and mode, and to the master itself.
                        Master_Model msgf = new Master_Model();

                        msgf.ModbusID = ((IModule_Model)busChildList[i].CurrentMasterModel).ModbusID;
                        msgf.Port1BaudRate = busChildList[i].CurrentMasterModel.Port1BaudRate;
                        msgf.Port1CommunicationMode = busChildList[i].CurrentMasterModel.Port1CommunicationMode;
                        msgf.Port1TimeOut = busChildList[i].CurrentMasterModel.Port1TimeOut;
                        msgf.Port2BaudRate = busChildList[i].CurrentMasterModel.Port2BaudRate;
                        msgf.Port2CommunicationMode = busChildList[i].CurrentMasterModel.Port2CommunicationMode;
                        msgf.Port2TimeOut = busChildList[i].CurrentMasterModel.Port2TimeOut;
                        msgf.LocalPortTimeOut = busChildList[i].CurrentMasterModel.LocalPortTimeOut;
                        msgf.LocalPortReSendCount = busChildList[i].CurrentMasterModel.LocalPortReSendCount;
                        msgf.LocalPortBaudRate = busChildList[i].CurrentMasterModel.LocalPortBaudRate;
                        msgf.LocalPortCommunicationMode = busChildList[i].CurrentMasterModel.LocalPortCommunicationMode;
                        msgf.LocalPortErrorProcess = busChildList[i].CurrentMasterModel.LocalPortErrorProcess;
                        msgf.LocalPortErrorFeedback = busChildList[i].CurrentMasterModel.LocalPortErrorFeedback;
                        msgf.FirmVerUpto140r = busChildList[i].CurrentMasterModel.FirmVerUpto140r;

                        // The slave loop runs only when at least one slave is known. With no
                        // entry, the master is updated without pushing port settings to the
                        // slaves.
                        if (m_SlaveInfoList.Count > 0)
                        {
                            //UPDATE Bus Slave部份:
                            bool DataIsCorrect = true;
                            if (!m_MSeriesMSGeneral.UseBus(3))
                            {
                                return m_LocalMessage_Model.MessageInfo_11;
                            }
                            // Every step runs for each slave even after an earlier one failed.
                            // Failing slaves are recorded by ID in notAliveModules, not in
                            // notNormalModules.
                            for (int k = 0; k < m_SlaveInfoList.Count; k++)
                            {
                                DataIsCorrect = true;
                                if (!m_MSeriesMSGeneral.GetSlaveIDAlive(m_SlaveInfoList[k].SlaveID, 3))
                                {
                                    DataIsCorrect = false;
                                }
                                if (!m_MSeriesMSGeneral.SetDataProtect(m_SlaveInfoList[k].SlaveID, 3))
                                {
                                    DataIsCorrect = false;
                                }
                                // The slaves receive the master's new baud rate and mode here,
                                // over the bus and before the master is changed over USB.
                                if (!m_MSeriesMSGeneral.SetBuadRateAndMode(m_SlaveInfoList[k].SlaveID, msgf, 3))
                                {
                                    DataIsCorrect = false;
                                }
                                if (!m_MSeriesMSGeneral.SetDataEffective(m_SlaveInfoList[k].SlaveID, 3))
                                {
                                    DataIsCorrect = false;
                                }
                                if (!DataIsCorrect)
                                {
                                    notAliveModules += (m_SlaveInfoList[k].SlaveID).ToString() + ", ";
                                }
                            }
                        }
                        //UPDATE USB Master部份
                        if (!m_MSeriesMSGeneral.UseUsb(3))
                        {
                            return m_LocalMessage_Model.MessageInfo_11;
                        }
                        // Address 0 is used for the master's protect and effective commands. The
                        // order is protect, then write, then effective, as in the slave branches.
                        // A failure only clears masterFlag, so the remaining steps still run.
                        if (!m_MSeriesMSGeneral.SetDataProtect((byte)0, 3))
                        {
                            masterFlag = false;
                        }
                        if (!m_MSeriesMSGeneral.SetMasterInfo(msgf, 3))
                        {
                            masterFlag = false;
                        }
                        if (!m_MSeriesMSGeneral.SetDataEffective((byte)0, 3))
                        {
                            masterFlag = false;
                        }

                        #endregion
                    }
                    else if (busChildList[i].Name == "GFDI-RM01N" || busChildList[i].Name == "GFDO-RM01N" || busChildList[i].Name == "GFDO-RM02N")
                    {
                        // The list stores the module's current ID as a string. Convert.ToByte
                        // throws on text that is not a number from 0 to 255, and the outer catch
                        // then returns that exception's message.
                        byte CurrentModbusID = Convert.ToByte(busChildList[i].ModbusID);
                        #region Save GFDI-RM01N... 

                        // Both the online check and the type check run, and either one failing
                        // marks the module. For example, an entry named GFDI-RM01N whose hardware
                        // reports a type that ModuleNameConvert maps to another name is treated as
                        // not normal.
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID, 3))
                        {
                            IsEffectiveMode = false;
                        }
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID, 3)) != busChildList[i].Name)
                        {
                            IsEffectiveMode = false;
                        }

                        // A module that is offline or of the wrong type gets no writes at all. It
                        // is only listed in notNormalModules.
                        if (!IsEffectiveMode)
                        {
                            notNormalModules = notNormalModules + CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Modbus ID
                            byte newModbusID = (byte)((IModule_Model)busChildList[i].CurrentDigitalModel).ModbusID;
                            // In import mode the Modbus ID is not written, so the module keeps its
                            // current address. The local lists are also left unchanged further
                            // below.
                            if (isImportMode == false && !m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, newModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Slave收到此位控制命令後，需與主機設定資料一致
                            if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            // Only a module whose every write succeeded gets its stored ID
                            // updated. A partial failure leaves both lists still holding the old
                            // ID.
                            if (!IsEffectiveMode)
                            {
                                notNormalModules = notNormalModules + CurrentModbusID.ToString() + ", ";
                            }
                            else if (isImportMode == false)
                            {
                                // Order matters here. The bus child is found by
                                // currentItem.SlaveID while it still holds the old ID, and only
                                // then is SlaveID overwritten. If either Find returns null, the
                                // next line throws and the catch returns that message.
                                SlaveModuleInfo_Model currentItem = m_SlaveInfoList.Find(x => x.SlaveID == CurrentModbusID);
                                MSeriesBusChild _MSeriesBusChild = _MSeriesBusChildList.Find(x => x.ModbusID == currentItem.SlaveID.ToString() && x.Name.Contains("GFD"));
                                currentItem.SlaveID = (byte)newModbusID;
                                _MSeriesBusChild.ModbusID = newModbusID.ToString();
                            }
                            #endregion
                        }
                    }
                    else if (busChildList[i].Name == "GFDI-RM02N")
                    {
                        // Follows the same sequence as the GFDI-RM01N group, with the digital
                        // input filter enable and filter time written before the Modbus ID.
                        byte CurrentModbusID = Convert.ToByte(busChildList[i].ModbusID);
                        #region Save GFDI-RM02N
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID, 3))
                        {
                            IsEffectiveMode = false;
                        }
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID, 3)) != busChildList[i].Name)
                        {
                            IsEffectiveMode = false;
                        }

                        if (!IsEffectiveMode)
                        {
                            notNormalModules = notNormalModules + CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //FilterEnable
                            if (!m_MSeriesMSGeneral.SetFilterEnable(CurrentModbusID, busChildList[i].CurrentDigitalModel.FilterEnable, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //FilterTime
                            if (!m_MSeriesMSGeneral.SetFilterTime(CurrentModbusID, busChildList[i].CurrentDigitalModel.FilterTime, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Modbus ID
                            byte newModbusID = (byte)((IModule_Model)busChildList[i].CurrentDigitalModel).ModbusID;
                            if (isImportMode == false && !m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, newModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Slave收到此位控制命令後，需與主機設定資料一致
                            if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            if (!IsEffectiveMode)
                            {
                                notNormalModules = notNormalModules + CurrentModbusID.ToString() + ", ";
                            }
                            else if (isImportMode == false)
                            {
                                SlaveModuleInfo_Model currentItem = m_SlaveInfoList.Find(x => x.SlaveID == CurrentModbusID);
                                MSeriesBusChild _MSeriesBusChild = _MSeriesBusChildList.Find(x => x.ModbusID == currentItem.SlaveID.ToString() && x.Name.Contains("GFD"));
                                currentItem.SlaveID = (byte)newModbusID;
                                _MSeriesBusChild.ModbusID = newModbusID.ToString();
                            }
                        }
                        #endregion
                    }
                    else if (busChildList[i].Name == "GFAI-RM10" || busChildList[i].Name == "GFAO-RM10" || busChildList[i].Name == "GFAX-RM10" || busChildList[i].Name == "GFAI-RM10N")
                    {
                        // Analog modules of the RM10 family are the only analog branch that also
                        // writes the voltage mode list. After that, the offset, limits, Modbus ID
                        // and effective command follow.
                        byte CurrentModbusID = Convert.ToByte(busChildList[i].ModbusID);
                        #region Save GFAI-RM10...

                        //判斷Slave是否在線
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID, 3))
                        {
                            IsEffectiveMode = false;
                        }
                        //判斷TreeView與Slave的模組是否一致
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID, 3)) != busChildList[i].Name)
                        {
                            IsEffectiveMode = false;
                        }

                        if (!IsEffectiveMode)
                        {
                            notNormalModules = notNormalModules + CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            //Set protect
                            if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Analog Voltage Mode
                            List<byte?> currentAnalogVoltageMode = busChildList[i].CurrentAnalogModel.AnalogVoltageMode;
                            if (!m_MSeriesMSGeneral.SetAnalogVoltageMode(CurrentModbusID, currentAnalogVoltageMode, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Offset
                            List<short?> currentOffset = busChildList[i].CurrentAnalogModel.Offset;
                            if (!m_MSeriesMSGeneral.SetOffset(CurrentModbusID, currentOffset, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Limit
                            Analog_Model tempAnalogModel = busChildList[i].CurrentAnalogModel;
                            if (!m_MSeriesMSGeneral.SetLimit(CurrentModbusID, tempAnalogModel, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Modbus ID
                            byte newModbusID = ((IModule_Model)busChildList[i].CurrentAnalogModel).ModbusID.Value;
                            if (isImportMode == false && !m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, newModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }

                            //Slave收到此位控制命令後，需與主機設定資料一致
                            if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }

                            if (!IsEffectiveMode)
                            {
                                notNormalModules = notNormalModules + CurrentModbusID.ToString() + ", ";
                            }
                            else if (isImportMode == false)
                            {
                                SlaveModuleInfo_Model currentItem = m_SlaveInfoList.Find(x => x.SlaveID == CurrentModbusID);
                                // Matches the list entry by old ID among analog input, output and
                                // mixed names. The name filter keeps a module of another family
                                // that shares the same ID string from being changed.
                                MSeriesBusChild _MSeriesBusChild = _MSeriesBusChildList.Find(x => x.ModbusID == currentItem.SlaveID.ToString() && (x.Name.Contains("GFAI") || x.Name.Contains("GFAO") || x.Name.Contains("GFAX")));
                                currentItem.SlaveID = (byte)newModbusID;
                                _MSeriesBusChild.ModbusID = newModbusID.ToString();
                            }
                        }
                        #endregion
                    }
                    else if (busChildList[i].Name == "GFAI-RM11" || busChildList[i].Name == "GFAO-RM11" || busChildList[i].Name == "GFAX-RM11" || busChildList[i].Name == "GFAI-RM11N" ||
                             busChildList[i].Name == "GFAI-RM20" || busChildList[i].Name == "GFAO-RM20" || busChildList[i].Name == "GFAX-RM20" || busChildList[i].Name == "GFAI-RM20N" ||
                             busChildList[i].Name == "GFAI-RM21" || busChildList[i].Name == "GFAO-RM21" || busChildList[i].Name == "GFAX-RM21" || busChildList[i].Name == "GFAI-RM21N")
                    {
                        // The RM11, RM20 and RM21 analog families follow the RM10 sequence without
                        // writing the voltage mode. Only the offset and limits are sent before the
                        // ID.
                        byte CurrentModbusID = Convert.ToByte(busChildList[i].ModbusID);
                        #region Save GFAI-RM11...

                        //判斷Slave是否在線
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID, 3))
                        {
                            IsEffectiveMode = false;
                        }
                        //判斷TreeView與Slave的模組是否一致
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID, 3)) != busChildList[i].Name)
                        {
                            IsEffectiveMode = false;
                        }

                        if (!IsEffectiveMode)
                        {
                            notNormalModules = notNormalModules + CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            //Set protect
                            if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Offset
                            List<short?> currentOffset = busChildList[i].CurrentAnalogModel.Offset;
                            if (!m_MSeriesMSGeneral.SetOffset(CurrentModbusID, currentOffset, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Limit
                            Analog_Model tempAnalogModel = busChildList[i].CurrentAnalogModel;
                            if (!m_MSeriesMSGeneral.SetLimit(CurrentModbusID, tempAnalogModel, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Modbus ID
                            byte newModbusID = ((IModule_Model)busChildList[i].CurrentAnalogModel).ModbusID.Value;
                            if (isImportMode == false && !m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, newModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Slave收到此位控制命令後，需與主機設定資料一致
                            if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }

                            if (!IsEffectiveMode)
                            {
                                notNormalModules = notNormalModules + CurrentModbusID.ToString() + ", ";
                            }
                            else if (isImportMode == false)
                            {
                                SlaveModuleInfo_Model currentItem = m_SlaveInfoList.Find(x => x.SlaveID == CurrentModbusID);
                                MSeriesBusChild _MSeriesBusChild = _MSeriesBusChildList.Find(x => x.ModbusID == currentItem.SlaveID.ToString() && (x.Name.Contains("GFAI") || x.Name.Contains("GFAO") || x.Name.Contains("GFAX")));
                                currentItem.SlaveID = (byte)newModbusID;
                                _MSeriesBusChild.ModbusID = newModbusID.ToString();
                            }
                        }
                        #endregion
                    }
                    else if (busChildList[i].Name == "GFRT-RM01")
                    {
                        // Temperature modules get a resistance and wiring configuration plus
                        // per-channel offsets before the ID change.
                        byte CurrentModbusID = Convert.ToByte(busChildList[i].ModbusID);
                        #region Save GFRT-RM01...
                        //判斷Slave是否在線
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID, 3))
                        {
                            IsEffectiveMode = false;
                        }
                        //判斷TreeView與Slave的模組是否一致
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID, 3)) != busChildList[i].Name)
                        {
                            IsEffectiveMode = false;
                        }

                        if (!IsEffectiveMode)
                        {
                            notNormalModules = notNormalModules + CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            //Set protect
                            if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            // RTD param
                            RT_Model RTModel = new RT_Model();
                            // Only ResistanceMode, WiringMode and TemperatureUnit are copied into
                            // a fresh RT_Model for SetRTDParam. The offsets are sent in a separate
                            // call from the edited model itself.
                            RTModel.ResistanceMode = busChildList[i].CurrentRTModel.ResistanceMode;
                            RTModel.WiringMode = busChildList[i].CurrentRTModel.WiringMode;
                            RTModel.TemperatureUnit = busChildList[i].CurrentRTModel.TemperatureUnit;
                            if (!m_MSeriesMSGeneral.SetRTDParam(CurrentModbusID, RTModel, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Offset
                            if (!m_MSeriesMSGeneral.SetOffset(CurrentModbusID, busChildList[i].CurrentRTModel.Offset, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Modbus ID
                            byte newModbusID = (byte)((IModule_Model)busChildList[i].CurrentRTModel).ModbusID;
                            if (isImportMode == false && !m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, newModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Slave收到此位控制命令後，需與主機設定資料一致
                            if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            if (!IsEffectiveMode)
                            {
                                notNormalModules = notNormalModules + CurrentModbusID.ToString() + ", ";
                            }
                            else if (isImportMode == false)
                            {
                                SlaveModuleInfo_Model currentItem = m_SlaveInfoList.Find(x => x.SlaveID == CurrentModbusID);
                                MSeriesBusChild _MSeriesBusChild = _MSeriesBusChildList.Find(x => x.ModbusID == currentItem.SlaveID.ToString() && x.Name.Contains("GFRT"));
                                currentItem.SlaveID = (byte)newModbusID;
                                _MSeriesBusChild.ModbusID = newModbusID.ToString();
                            }

                        }
                        #endregion
                    }

                    else if (busChildList[i].Name == "GFAR-RM10" || busChildList[i].Name == "GFAR-RM11" || busChildList[i].Name == "GFAR-RM20" || busChildList[i].Name == "GFAR-RM21")
                    {
                        // Relay modules of the GFAR family have no settings written here beyond
                        // the Modbus ID. The sequence is protect, ID unless importing, then
                        // effective.
                        byte CurrentModbusID = Convert.ToByte(busChildList[i].ModbusID);
                        #region Save GFAR-RM10... 

                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID, 3))
                        {
                            IsEffectiveMode = false;
                        }
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID, 3)) != busChildList[i].Name)
                        {
                            IsEffectiveMode = false;
                        }

                        if (!IsEffectiveMode)
                        {
                            notNormalModules = notNormalModules + CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Modbus ID
                            byte newModbusID = (byte)((IModule_Model)busChildList[i].CurrentRelayModel).ModbusID;
                            if (isImportMode == false && !m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, newModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            //Slave收到此位控制命令後，需與主機設定資料一致
                            if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID, 3))
                            {
                                IsEffectiveMode = false;
                            }
                            if (!IsEffectiveMode)
                            {
                                notNormalModules = notNormalModules + CurrentModbusID.ToString() + ", ";
                            }
                            else if (isImportMode == false)
                            {
                                SlaveModuleInfo_Model currentItem = m_SlaveInfoList.Find(x => x.SlaveID == CurrentModbusID);
                                MSeriesBusChild _MSeriesBusChild = _MSeriesBusChildList.Find(x => x.ModbusID == currentItem.SlaveID.ToString() && x.Name.Contains("GFAR"));
                                currentItem.SlaveID = (byte)newModbusID;
                                _MSeriesBusChild.ModbusID = newModbusID.ToString();
                            }
                        }
                        #endregion
                    }
                }

                #region 將Bus上的SlaveNO，Type，總數都寫進USB的Master
                //UPDATE USB Master部份
                if (!m_MSeriesMSGeneral.UseUsb(3))
                {
                    return m_LocalMessage_Model.MessageInfo_11;
                }
                // The master's slave table is rewritten after the loop whether or not the list
                // held a master entry. The switch to USB must come first, because the master is
                // configured over USB and not over the bus.
                if (!m_MSeriesMSGeneral.SetDataProtect((byte)0, 3))
                {
                    masterFlag = false;
                }

                //1_設定 Master SlaveCount
                if (!m_MSeriesMSGeneral.SetSlaveCount((byte)m_SlaveInfoList.Count, 3))
                {
                    // A failed slave count ends the save with the generic message. Any module
                    // failures gathered so far are not reported.
                    return m_LocalMessage_Model.MessageInfo_11;
                }
                //2_設定 Master SlaveAddress TypeCode
                for (int i = 0; i < m_SlaveInfoList.Count; i++)
                {
                    // Each table slot i gets the ID and type of m_SlaveInfoList[i]. Because the
                    // loop above already replaced the IDs of successfully saved slaves, the master
                    // receives the new addresses.
                    if (!m_MSeriesMSGeneral.SetSlaveModbusIDAndType(i, m_SlaveInfoList[i], 3))
                    {
                        masterFlag = false;
                    }
                }

                // Commits the master's table. A failure here, like any other USB-side failure, is
                // only reported through masterFlag.
                if (!m_MSeriesMSGeneral.SetMasterDataEffective(3))
                {
                    masterFlag = false;
                }
                #endregion

                // Builds one message from up to three parts, each ending in "/". The parts are the
                // master failure, then slaves that could not take the port settings, then modules
                // that were offline, mismatched or failed a write.
                string errorMsg = string.Empty;
                if (!masterFlag)
                {
                    // The master is named by the first list entry, since the list is expected to
                    // start with the master.
                    errorMsg = errorMsg + busChildList[0].Name + m_LocalMessage_Model.MessageInfo_17 + "/";
                }
                if (notAliveModules != string.Empty)
                {
                    // Drops the trailing ", " left by the last appended ID. For example, "3, 5, "
                    // becomes "3, 5", which is then wrapped between MessageInfo_22 and
                    // "(MessageInfo_42)/".
                    notAliveModules = notAliveModules.Remove(notAliveModules.Length - 2, 2);
                    errorMsg = errorMsg + m_LocalMessage_Model.MessageInfo_22 + notAliveModules + "(" + m_LocalMessage_Model.MessageInfo_42 + ")/";
                }
                if (notNormalModules != string.Empty)
                {
                    notNormalModules = notNormalModules.Remove(notNormalModules.Length - 2, 2);
                    errorMsg = errorMsg + m_LocalMessage_Model.MessageInfo_22 + notNormalModules + "(" + m_LocalMessage_Model.MessageInfo_17 + ")/";
                }
                // An empty result means every step succeeded, and callers can test for that. Any
                // other text is the failure report.
                if (errorMsg != string.Empty)
                {
                    return errorMsg;
                }
                return string.Empty;

            }
            catch (Exception ex)
            {
                // Any exception is turned into its message text, so the caller gets the same
                // string result type and nothing is thrown. Writes that were sent before the
                // exception stay on the modules.
                return ex.Message;
            }

        }

        /// <summary>
        /// Writes one simple slave addressed as ID 1, using only the first list entry. It selects
        /// neither bus nor USB, so it works on whichever channel is already open. Unlike the bus
        /// slaves, a failed online check does not stop the writes, and every step is still
        /// attempted.
        /// </summary>
        private string SLAVE_IO_SaveProcess(List<MSeriesBusChild> busChildList)
		{
            // Collects the result of every step. Any failure produces a single generic failure
            // entry in the result.
            bool masterFlag = true;

            try
            {
                //GetIDAlive
                if (!m_MSeriesMSGeneral.GetSlaveIDAlive((byte)1, 3))
                {
                    masterFlag = false;
                }

                //SetProtect
                if (!m_MSeriesMSGeneral.SetDataProtect((byte)1, 3))
                {
                    masterFlag = false;
                }

                SimpleSlave_Model ssm = new SimpleSlave_Model();
                // Both the ID and the baud rate pass through Convert.ToByte, so a value above 255
                // throws and ends in the catch. The communication mode is copied as it is.
                ssm.ModbusID = Convert.ToByte(((IModule_Model)busChildList[0].CurrentSimpleSlaveModel).ModbusID);
                ssm.BaudRate = Convert.ToByte(busChildList[0].CurrentSimpleSlaveModel.BaudRate);
                ssm.CommunicationMode = busChildList[0].CurrentSimpleSlaveModel.CommunicationMode;
                if (!m_MSeriesMSGeneral.SetSimpleSlaveInfo(ssm, 3))
                {
                    masterFlag = false;
                }

                //SetEffective
                if (!m_MSeriesMSGeneral.SetDataEffective((byte)1, 3))
                {
                    masterFlag = false;
                }
                // The first entry of the field list is given the new ID even if earlier steps
                // failed. This differs from the bus slaves, which are updated only on full
                // success.
                _MSeriesBusChildList[0].ModbusID = ((IModule_Model)ssm).ModbusID.ToString();

                string errorMsg = string.Empty;
                // Only the shared failure text is returned for this module. No ID is listed, since
                // only one module is written.
                if (!masterFlag)
                {
                    errorMsg = errorMsg + m_LocalMessage_Model.MessageInfo_17 + "/";
                }
                if (errorMsg != string.Empty)
                {
                    return errorMsg;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Turns any exception, such as an empty list or a non-numeric ID, into its message
                // text.
                return ex.Message;
            }
        }
    }
}
