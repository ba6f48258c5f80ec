/*
 * Writes module settings from the designer to M-series hardware and reports the outcome as text:
 * an empty string on success, otherwise localized messages each ending in "/", or an exception's
 * text. MS_SaveProcess walks a list of bus entries. A master entry sends its port settings to
 * every known slave over the bus, then to the master over USB. Each I/O module entry is checked,
 * configured and, unless importing, readdressed. Changed addresses go into m_SlaveInfoList and
 * _MSeriesBusChildList so the slave table later written to the master uses them.
 * SLAVE_IO_SaveProcess configures one standalone slave.
 */
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Fentavex.idesigner.Models.Modules;
using DevExpress.XtraEditors;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using System;
using System.Collections.Generic;
using Fentavex.idesigner.Models;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : XtraUserControl
    {

        #region MS ModuleSetting 存檔程序
        /// <summary>
        /// The method returns MessageInfo_11 at once if a port cannot be opened or the slave count
        /// cannot be written. Otherwise it returns a message built from up to three parts: a master
        /// failure, slaves that rejected the master's port settings, and modules that were not
        /// found or not fully written. With isImportMode true, each module keeps its current Modbus
        /// ID: SetModbusID is skipped and neither in-memory list is changed.
        /// </summary>
        private string MS_SaveProcess(List<MSeriesBusChild> mSeriesBusChildList, bool isImportMode = false)
        {
            // Collects the IDs of I/O modules that were missing, reported another model or failed
            // a write, each followed by ", ". The trailing separator is trimmed when the message
            // is built.
            string dontFindModuleMessage = string.Empty;
            // Collects, in the same "ID, " form, the IDs of slaves that failed while receiving the
            // master's port settings.
            string errorModbusID = string.Empty;
            // Shared by the master branch inside the loop and by the USB writes after it. Any
            // failing step in either place clears it, and nothing sets it back to true.
            Boolean isMasterParamSuccess = true;
            try
            {
                // The bus must open before any module is addressed. If it does not, the method
                // returns here and nothing has been written.
                if (!m_MSeriesMSGeneral.UseBus())
                {
                    return m_LocalMessage_Model.MessageInfo_11; // “無法開啟Port”
                }

                // The loop runs from the last entry down to mSeriesBusChildList[0], so every later entry is
                // written before mSeriesBusChildList[0]. The failure message at the end names mSeriesBusChildList[0] for master
                // errors. Keep this order: slave IDs are changed over the bus before the master's
                // own settings and slave list are written over USB.
                for (int i = mSeriesBusChildList.Count - 1; i >= 0; i--)
                {
                    // Per-entry flag used by the I/O module branches; the master branch reports
                    // through isMasterParamSuccess instead.
                    Boolean isParamSuccess = true;
                    // Entries named GFMS-RM01N or GFMS-RM01S are treated as the master. An entry
                    // whose name matches none of the branches below gets no writes and no message.
                    if (mSeriesBusChildList[i].Name == "GFMS-RM01N" || mSeriesBusChildList[i].Name == "GFMS-RM01S")
                    {
                        // Copies only the port, timeout, resend, error-handling and firmware
                        // fields of CurrentMasterModel into a new model. That one model is then
                        // used for both the slave writes and the master write.
                        Master_Model curMaster = new Master_Model
                        {
                            ModbusID = mSeriesBusChildList[i].CurrentMasterModel.ModbusID,

                            Port1BaudRate = mSeriesBusChildList[i].CurrentMasterModel.Port1BaudRate,
                            Port1CommunicationMode = mSeriesBusChildList[i].CurrentMasterModel.Port1CommunicationMode,
                            Port1TimeOut = mSeriesBusChildList[i].CurrentMasterModel.Port1TimeOut,

                            Port2BaudRate = mSeriesBusChildList[i].CurrentMasterModel.Port2BaudRate,
                            Port2CommunicationMode = mSeriesBusChildList[i].CurrentMasterModel.Port2CommunicationMode,
                            Port2TimeOut = mSeriesBusChildList[i].CurrentMasterModel.Port2TimeOut,

                            LocalPortTimeOut = mSeriesBusChildList[i].CurrentMasterModel.LocalPortTimeOut,
                            LocalPortReSendCount = mSeriesBusChildList[i].CurrentMasterModel.LocalPortReSendCount,
                            LocalPortBaudRate = mSeriesBusChildList[i].CurrentMasterModel.LocalPortBaudRate,
                            LocalPortCommunicationMode = mSeriesBusChildList[i].CurrentMasterModel.LocalPortCommunicationMode,
                            LocalPortErrorProcess = mSeriesBusChildList[i].CurrentMasterModel.LocalPortErrorProcess,
                            LocalPortErrorFeedback = mSeriesBusChildList[i].CurrentMasterModel.LocalPortErrorFeedback,
                            FirmVerUpto140r = mSeriesBusChildList[i].CurrentMasterModel.FirmVerUpto140r
                        };

                        // The master's port settings are first pushed to every slave over the bus,
                        // and only then to the master over USB. This runs only when
                        // m_SlaveInfoList has at least one entry.
                        if (m_SlaveInfoList.Count > 0)
                        {
                            // The bus is opened again right before the slave writes. If this
                            // fails, the method returns MessageInfo_11 and the master's USB write
                            // below never runs.
                            if (!m_MSeriesMSGeneral.UseBus())
                            {
                                return m_LocalMessage_Model.MessageInfo_11; // “無法開啟Port”
                            }

                            // From modbus bus to modbus slave
                            for (int i1 = 0; i1 < m_SlaveInfoList.Count; i1++)
                            {
                                // Each of the four steps below runs even if an earlier one failed,
                                // because a failure only clears this flag. So a slave's ID is
                                // listed once, however many of its steps failed.
                                Boolean isSourceParamSuccess = true;

                                // GM500_GetModularModbusID
                                if (!m_MSeriesMSGeneral.GetSlaveIDAlive(m_SlaveInfoList[i1].SlaveID))
                                {
                                    isSourceParamSuccess = false;
                                }

                                // GM500_ModularDataProtect
                                if (!m_MSeriesMSGeneral.SetDataProtect(m_SlaveInfoList[i1].SlaveID))
                                {
                                    isSourceParamSuccess = false;
                                }

                                // GM500_SetMasterBuadRateAndMode
                                if (!m_MSeriesMSGeneral.WriteSlaveBuadRateAndMode(curMaster, m_SlaveInfoList[i1].SlaveID))
                                {
                                    isSourceParamSuccess = false;
                                }

                                // GM500_DataEffectiveProcessActived
                                if (!m_MSeriesMSGeneral.SetDataEffective(m_SlaveInfoList[i1].SlaveID))
                                {
                                    isSourceParamSuccess = false;
                                }

                                if (!isSourceParamSuccess)
                                {
                                    // For example, if slaves 3 and 5 fail, errorModbusID becomes
                                    // "3, 5, ".
                                    errorModbusID = errorModbusID + m_SlaveInfoList[i1].SlaveID.ToString() + ", ";
                                }
                            }
                        }

                        // From Computer to modbus master
                        if (!m_MSeriesMSGeneral.UseUsb())
                        {
                            // If switching to USB fails, the whole save returns MessageInfo_11,
                            // even though slave writes made above may already be in effect.
                            return m_LocalMessage_Model.MessageInfo_11; // “無法開啟Port”
                        }

                        // GM500_ModularDataProtect
                        if (!m_MSeriesMSGeneral.SetDataProtect())
                        {
                            // The master goes through the same order as the slaves: protect,
                            // write, make effective. A failure is only flagged, so the remaining
                            // steps still run.
                            isMasterParamSuccess = false;
                        }

                        // GM500_SetMasterInfo
                        if (!m_MSeriesMSGeneral.WriteMasterAllInfo(0, curMaster))
                        {
                            isMasterParamSuccess = false;
                        }

                        // GM500_DataEffectiveProcessActived
                        if (!m_MSeriesMSGeneral.SetDataEffective())
                        {
                            isMasterParamSuccess = false;
                        }
                    }

                    else if (mSeriesBusChildList[i].Name == "GFDI-RM01N" || mSeriesBusChildList[i].Name == "GFDO-RM01N" || mSeriesBusChildList[i].Name == "GFDO-RM02N")
                    {
                        // Parses the address the module answers on now from the entry's ModbusID
                        // string. A value that is not a whole number from 0 to 255 makes
                        // Convert.ToByte throw, and the catch then returns that exception's text,
                        // ending the whole save.
                        byte CurrentModbusID = Convert.ToByte(mSeriesBusChildList[i].ModbusID);

                        // GM500_GetModularModbusID
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID))
                        {
                            // Both presence and model are checked before anything is written.
                            // Failing either check skips only this entry, not the rest of the
                            // loop.
                            isParamSuccess = false;
                        }

                        // 查回來的型號target與 此項mst型號不吻合
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID)) != mSeriesBusChildList[i].Name)
                        {
                            // ModuleNameConvert turns the type read back from the device into a
                            // model name so it can be compared with the entry's Name. For example,
                            // an entry named GFDO-RM01N at an address where another model answers
                            // is treated as not found.
                            isParamSuccess = false;

                        }

                        // A missing or mismatched module is listed and skipped with continue, so
                        // it receives neither the protect command nor the effective command.
                        if (!isParamSuccess)
                        {
                            dontFindModuleMessage = dontFindModuleMessage + CurrentModbusID.ToString() + ", ";
                            continue;
                        }

                        // GM500_ModularDataProtect
                        if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID))
                        {
                            // Protect comes first and SetDataEffective last. The writes in between
                            // only flag failures, so every one of them is attempted.
                            isParamSuccess = false;
                        }

                        // The new address comes from CurrentDigitalModel, while CurrentModbusID is
                        // the current one. When the two are equal, SetModbusID is still sent
                        // unless importing.
                        byte TargetModbusID = (byte)mSeriesBusChildList[i].CurrentDigitalModel.ModbusID;

                        // GM500_SlaveModbusIDModify
                        if (!isImportMode && !m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, TargetModbusID))
                        {
                            isParamSuccess = false;
                        }

                        // GM500_DataEffectiveProcessActived
                        if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID))
                        {
                            // Like every other command in this branch, the effective command is
                            // sent to CurrentModbusID.
                            isParamSuccess = false;
                        }

                        if (!isParamSuccess)
                        {
                            // A module that answered but failed a write is reported in the same
                            // list as one that was not found.
                            dontFindModuleMessage = dontFindModuleMessage + CurrentModbusID.ToString() + ", ";
                        }
                        else if (!isImportMode)
                        {
                            // Finds this slave's table entry by its old ID, and the matching
                            // designer entry in _MSeriesBusChildList by that same ID and a name
                            // containing GFD. Both must exist: Find returns null otherwise, and
                            // the lines below would throw into the catch.
                            SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                            MSeriesBusChild MsModuleChild = _MSeriesBusChildList.Find(m => m.ModbusID == (tempSlaveInfo.SlaveID.ToString()) && m.Name.Contains("GFD"));
                            // Updating m_SlaveInfoList here makes the slave table written to the
                            // master after the loop carry the new address. For example, a module
                            // moved from 4 to 7 is registered as 7.
                            tempSlaveInfo.SlaveID = TargetModbusID;
                            MsModuleChild.ModbusID = TargetModbusID.ToString();

                        }
                    }

                    else if (mSeriesBusChildList[i].Name == "GFDI-RM02N")
                    {
                        // Same sequence as the GFDI-RM01N/GFDO branch, except that the input
                        // filter enable flag and filter time are written between protect and the
                        // ID change.
                        byte CurrentModbusID = Convert.ToByte(mSeriesBusChildList[i].ModbusID);

                        // GM500_GetModularModbusID
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }

                        // 查回來的型號target與 此項mst型號不吻合
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID)) != mSeriesBusChildList[i].Name)
                        {
                            isParamSuccess = false;

                        }

                        if (!isParamSuccess)
                        {
                            dontFindModuleMessage = dontFindModuleMessage + CurrentModbusID.ToString() + ", ";
                            continue;
                        }

                        // GM500_ModularDataProtect
                        if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }

                        // GM500_D_InputFilterEnable
                        if (!m_MSeriesMSGeneral.SetFilterEnable(CurrentModbusID, mSeriesBusChildList[i].CurrentDigitalModel.FilterEnable))
                        {
                            isParamSuccess = false;
                        }

                        // GM500_D_InputFilterTime
                        if (!m_MSeriesMSGeneral.SetFilterTime(CurrentModbusID, mSeriesBusChildList[i].CurrentDigitalModel.FilterTime))
                        {
                            // Filter time is written after the enable flag; both come from
                            // CurrentDigitalModel.
                            isParamSuccess = false;
                        }

                        byte TargetModbusID = (byte)mSeriesBusChildList[i].CurrentDigitalModel.ModbusID;

                        // GM500_SlaveModbusIDModify
                        if (!isImportMode && !m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, TargetModbusID))
                        {
                            isParamSuccess = false;
                        }

                        // GM500_DataEffectiveProcessActived
                        if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }

                        if (!isParamSuccess)
                        {
                            dontFindModuleMessage = dontFindModuleMessage + CurrentModbusID.ToString() + ", ";
                        }
                        else if (!isImportMode)
                        {
                            SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                            // The designer entry is matched by old ID and a name containing GFD,
                            // the same rule as in the other digital branch.
                            MSeriesBusChild MsModuleChild = _MSeriesBusChildList.Find(m => m.ModbusID == (tempSlaveInfo.SlaveID.ToString()) && m.Name.Contains("GFD"));
                            tempSlaveInfo.SlaveID = TargetModbusID;
                            MsModuleChild.ModbusID = TargetModbusID.ToString();

                        }
                    }

                    else if (mSeriesBusChildList[i].Name == "GFAI-RM10" || mSeriesBusChildList[i].Name == "GFAO-RM10" || mSeriesBusChildList[i].Name == "GFAX-RM10" || mSeriesBusChildList[i].Name == "GFAI-RM10N")
                    {
                        // The RM10 analog models follow the digital sequence, but write voltage
                        // mode, offsets and limits from CurrentAnalogModel between protect and the
                        // ID change.
                        byte CurrentModbusID = Convert.ToByte(mSeriesBusChildList[i].ModbusID);

                        // GM500_GetModularModbusID
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }

                        // 查回來的型號target與 此項mst型號不吻合
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID)) != mSeriesBusChildList[i].Name)
                        {
                            isParamSuccess = false;

                        }

                        if (!isParamSuccess)
                        {
                            dontFindModuleMessage = dontFindModuleMessage + CurrentModbusID.ToString() + ", ";
                            continue;
                        }

                        // GM500_ModularDataProtect
                        if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }


                        // Voltage mode is written only for this RM10 group; the RM11, RM20 and
                        // RM21 branch below does not write it.
                        List<byte?> TargetAnalogVoltageMode = mSeriesBusChildList[i].CurrentAnalogModel.AnalogVoltageMode;
                        // GM500_AnalogVoltageMode
                        if (!m_MSeriesMSGeneral.SetAnalogVoltageMode(CurrentModbusID, TargetAnalogVoltageMode))
                        {
                            isParamSuccess = false;
                        }


                        // The whole list of nullable offsets from the analog model is passed to
                        // SetOffset in one call.
                        List<short?> TargetOffset = mSeriesBusChildList[i].CurrentAnalogModel.Offset;
                        // GM500_AnalogOffset
                        if (!m_MSeriesMSGeneral.SetOffset(CurrentModbusID, TargetOffset))
                        {
                            isParamSuccess = false;
                        }

                        // GM500_AnalogAlarmValue
                        Analog_Model model = mSeriesBusChildList[i].CurrentAnalogModel;

                        // SetLimit receives the whole analog model, not single limit values.
                        if (!m_MSeriesMSGeneral.SetLimit(CurrentModbusID, model))
                        {
                            isParamSuccess = false;
                        }



                        // The new address is read from CurrentAnalogModel, not from the entry's
                        // ModbusID.
                        byte TargetModbusID = (byte)mSeriesBusChildList[i].CurrentAnalogModel.ModbusID;

                        if (!isImportMode && !m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, TargetModbusID))
                        {
                            isParamSuccess = false;
                        }

                        // GM500_DataEffectiveProcessActived
                        if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }

                        if (!isParamSuccess)
                        {
                            dontFindModuleMessage = dontFindModuleMessage + CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            if (!isImportMode)
                            {
                                SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                // The designer entry is matched by old ID and a name containing
                                // GFAI, GFAO or GFAX. This keeps an analog entry apart from an
                                // entry of another family that has the same ID.
                                MSeriesBusChild MsModuleChild = _MSeriesBusChildList.Find(m => m.ModbusID == (tempSlaveInfo.SlaveID.ToString()) && (m.Name.Contains("GFAI") || m.Name.Contains("GFAO") || m.Name.Contains("GFAX")));
                                tempSlaveInfo.SlaveID = TargetModbusID;
                                MsModuleChild.ModbusID = TargetModbusID.ToString();

                            }

                        }

                    }
                    else if (mSeriesBusChildList[i].Name == "GFAI-RM11" || mSeriesBusChildList[i].Name == "GFAO-RM11" || mSeriesBusChildList[i].Name == "GFAX-RM11" || mSeriesBusChildList[i].Name == "GFAI-RM11N" ||
                             mSeriesBusChildList[i].Name == "GFAI-RM20" || mSeriesBusChildList[i].Name == "GFAO-RM20" || mSeriesBusChildList[i].Name == "GFAX-RM20" || mSeriesBusChildList[i].Name == "GFAI-RM20N" ||
                             mSeriesBusChildList[i].Name == "GFAI-RM21" || mSeriesBusChildList[i].Name == "GFAO-RM21" || mSeriesBusChildList[i].Name == "GFAX-RM21" || mSeriesBusChildList[i].Name == "GFAI-RM21N")
                    {
                        // This group differs from the RM10 branch only in that AnalogVoltageMode
                        // is not written. Offsets, limits, the ID change and the effective command
                        // are the same.
                        byte CurrentModbusID = Convert.ToByte(mSeriesBusChildList[i].ModbusID);

                        // GM500_GetModularModbusID
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }

                        // 查回來的型號target與 此項mst型號不吻合
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID)) != mSeriesBusChildList[i].Name)
                        {
                            isParamSuccess = false;

                        }

                        if (!isParamSuccess)
                        {
                            dontFindModuleMessage = dontFindModuleMessage + CurrentModbusID.ToString() + ", ";
                            continue;
                        }

                        // GM500_ModularDataProtect
                        if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }


                        List<short?> TargetOffset = mSeriesBusChildList[i].CurrentAnalogModel.Offset;
                        // GM500_AnalogOffset
                        if (!m_MSeriesMSGeneral.SetOffset(CurrentModbusID, TargetOffset))
                        {
                            isParamSuccess = false;
                        }

                        // GM500_AnalogAlarmValue
                        Analog_Model model = mSeriesBusChildList[i].CurrentAnalogModel;

                        if (!m_MSeriesMSGeneral.SetLimit(CurrentModbusID, model))
                        {
                            isParamSuccess = false;
                        }



                        // As in the RM10 branch, the target ID comes from CurrentAnalogModel and
                        // is applied only outside import mode.
                        byte TargetModbusID = (byte)mSeriesBusChildList[i].CurrentAnalogModel.ModbusID;

                        if (!isImportMode && !m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, TargetModbusID))
                        {
                            isParamSuccess = false;
                        }

                        // GM500_DataEffectiveProcessActived
                        if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }

                        if (!isParamSuccess)
                        {
                            dontFindModuleMessage = dontFindModuleMessage + CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            if (!isImportMode)
                            {
                                SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                MSeriesBusChild MsModuleChild = _MSeriesBusChildList.Find(m => m.ModbusID == (tempSlaveInfo.SlaveID.ToString()) && (m.Name.Contains("GFAI") || m.Name.Contains("GFAO") || m.Name.Contains("GFAX")));
                                tempSlaveInfo.SlaveID = TargetModbusID;
                                MsModuleChild.ModbusID = TargetModbusID.ToString();

                            }

                        }

                    }
                    else if (mSeriesBusChildList[i].Name == "GFRT-RM01")
                    {
                        // Temperature module branch: RTD parameters and offsets come from
                        // CurrentRTModel and are written between protect and the ID change.
                        byte CurrentModbusID = Convert.ToByte(mSeriesBusChildList[i].ModbusID);

                        // GM500_GetModularModbusID
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }

                        // 查回來的型號target與 此項mst型號不吻合
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID)) != mSeriesBusChildList[i].Name)
                        {
                            isParamSuccess = false;

                        }

                        if (!isParamSuccess)
                        {
                            dontFindModuleMessage = dontFindModuleMessage + CurrentModbusID.ToString() + ", ";
                            continue;
                        }

                        // GM500_ModularDataProtect
                        if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }


                        // GM500_RTDParameter
                        RT_Model rt_Model = new RT_Model()
                        {
                            ResistanceMode = mSeriesBusChildList[i].CurrentRTModel.ResistanceMode,
                            WiringMode = mSeriesBusChildList[i].CurrentRTModel.WiringMode,
                            TemperatureUnit = mSeriesBusChildList[i].CurrentRTModel.TemperatureUnit
                        };

                        // Only resistance mode, wiring mode and temperature unit are copied into
                        // the RT_Model sent here; the offset is written separately below.
                        if (!m_MSeriesMSGeneral.SetRTDParam(CurrentModbusID, rt_Model))
                        {
                            isParamSuccess = false;
                        }


                        // GM500_RTDOffset
                        if (!m_MSeriesMSGeneral.SetOffset(CurrentModbusID, mSeriesBusChildList[i].CurrentRTModel.Offset))
                        {
                            isParamSuccess = false;
                        }



                        // The new address comes from CurrentRTModel.
                        byte TargetModbusID = (byte)mSeriesBusChildList[i].CurrentRTModel.ModbusID;

                        if (!isImportMode && !m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, TargetModbusID))
                        {
                            isParamSuccess = false;
                        }

                        // GM500_DataEffectiveProcessActived
                        if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }

                        if (!isParamSuccess)
                        {
                            dontFindModuleMessage = dontFindModuleMessage + CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            if (!isImportMode)
                            {
                                SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                // The designer entry is matched by old ID and a name containing
                                // GFRT.
                                MSeriesBusChild MsModuleChild = _MSeriesBusChildList.Find(m => m.ModbusID == (tempSlaveInfo.SlaveID.ToString()) && m.Name.Contains("GFRT"));
                                tempSlaveInfo.SlaveID = TargetModbusID;
                                MsModuleChild.ModbusID = TargetModbusID.ToString();
                            }

                        }

                    }
                    else if (mSeriesBusChildList[i].Name == "GFAR-RM10" || mSeriesBusChildList[i].Name == "GFAR-RM11" || mSeriesBusChildList[i].Name == "GFAR-RM20" || mSeriesBusChildList[i].Name == "GFAR-RM21")
                    {
                        // For these models the only setting written is the address. With
                        // isImportMode true, only protect and effective are sent after the checks.
                        byte CurrentModbusID = Convert.ToByte(mSeriesBusChildList[i].ModbusID);

                        // GM500_GetModularModbusID
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }

                        // 查回來的型號target與 此項mst型號不吻合
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID)) != mSeriesBusChildList[i].Name)
                        {
                            isParamSuccess = false;

                        }

                        if (!isParamSuccess)
                        {
                            dontFindModuleMessage = dontFindModuleMessage + CurrentModbusID.ToString() + ", ";
                            continue;
                        }

                        // GM500_ModularDataProtect
                        if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }


                        // The new address comes from CurrentRelayModel.
                        byte TargetModbusID = (byte)mSeriesBusChildList[i].CurrentRelayModel.ModbusID;

                        if (!isImportMode && !m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, TargetModbusID))
                        {
                            isParamSuccess = false;
                        }

                        // GM500_DataEffectiveProcessActived
                        if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID))
                        {
                            isParamSuccess = false;
                        }

                        if (!isParamSuccess)
                        {
                            dontFindModuleMessage = dontFindModuleMessage + CurrentModbusID.ToString() + ", ";
                        }
                        else
                        {
                            if (!isImportMode)
                            {
                                SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                // The designer entry is matched by old ID and a name containing
                                // GFAR.
                                MSeriesBusChild MsModuleChild = _MSeriesBusChildList.Find(m => m.ModbusID == (tempSlaveInfo.SlaveID.ToString()) && m.Name.Contains("GFAR"));
                                tempSlaveInfo.SlaveID = TargetModbusID;
                                MsModuleChild.ModbusID = TargetModbusID.ToString();

                            }
                        }
                    }
                }

                // From Computer to modbus master
                if (!m_MSeriesMSGeneral.UseUsb())
                {
                    // After the loop the connection switches to USB to rewrite the master's slave
                    // table. This happens whether or not the list held a master entry.
                    return m_LocalMessage_Model.MessageInfo_11; // “無法開啟Port”
                }

                // GM500_ModularDataProtect
                if (!m_MSeriesMSGeneral.SetDataProtect())
                {
                    // Failures here clear the same flag as failures in the master branch above, so
                    // both are reported in one message part.
                    isMasterParamSuccess = false;
                }

                // GM500_SetSlaveCount
                if (!m_MSeriesMSGeneral.WriteSlaveCount((byte)m_SlaveInfoList.Count))
                {
                    // Unlike the other master steps, a failed slave-count write ends the save at
                    // once with MessageInfo_11.
                    return m_LocalMessage_Model.MessageInfo_11; // “無法開啟Port”
                }

                // Writes each slave's ID and type at its index. The IDs are those left in
                // m_SlaveInfoList after the loop, so successful address changes are included.
                for (int i = 0; i < m_SlaveInfoList.Count; i++)
                {
                    // GM500_SetSlaveModbusIDAndType
                    if (!m_MSeriesMSGeneral.SetSlaveModbusIDAndType(i, m_SlaveInfoList[i]))
                    {
                        isMasterParamSuccess = false;
                    }
                }

                // GM500_DataEffectiveProcessActived
                if (!m_MSeriesMSGeneral.WriteDataEffective2(0))
                {
                    // WriteDataEffective2(0) ends the master sequence; it is called here instead
                    // of SetDataEffective().
                    isMasterParamSuccess = false;
                }

                // The parts are added in a fixed order: master failure, then slaves that rejected
                // port settings, then modules not found or not written.
                string message = string.Empty;

                if (!isMasterParamSuccess)
                {
                    message = message + mSeriesBusChildList[0].Name + m_LocalMessage_Model.MessageInfo_17 + "/";
                }

                if (errorModbusID != string.Empty)
                {
                    // Drops the trailing ", ", so "3, 5, " becomes "3, 5".
                    errorModbusID = errorModbusID.Remove(errorModbusID.Length - 2, 2);

                    // If MessageInfo_22 is A and MessageInfo_42 is B, slaves 3 and 5 produce "A3,
                    // 5(B)/".
                    message = message + m_LocalMessage_Model.MessageInfo_22 + errorModbusID + "(" + m_LocalMessage_Model.MessageInfo_42 + ")/";
                }

                if (dontFindModuleMessage != string.Empty)
                {
                    dontFindModuleMessage = dontFindModuleMessage.Remove(dontFindModuleMessage.Length - 2, 2);

                    // This part puts MessageInfo_17 in the brackets, the same text used for a
                    // master failure, where the slave part uses MessageInfo_42.
                    message = message + m_LocalMessage_Model.MessageInfo_22 + dontFindModuleMessage + "(" + m_LocalMessage_Model.MessageInfo_17 + ")/";
                }

                if (message != string.Empty)
                {
                    return message;
                }

                // An empty string is what callers read as success.
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Exceptions from parsing IDs, failed lookups or the device layer all end here.
                // Nothing in this method undoes writes that were already made.
                return ex.Message;
            }
        }
        #endregion

        #region 單機Slave_IO 存檔程序
        /// <summary>
        /// Writes the standalone slave's ID, baud rate and mode. It returns an empty string on
        /// success, otherwise a failure message or the exception text. Only mSeriesBusChildList[0] is read.
        /// </summary>
        private string SLAVE_IO_SaveProcess(List<MSeriesBusChild> busChildList)
        {
            // Collects failures of the device steps; each step runs even after an earlier one has
            // failed.
            Boolean isParamSuccess = true;

            try
            {
                // GM500_GetModularModbusID
                if (!m_MSeriesMSGeneral.GetSlaveIDAlive(1))
                {
                    isParamSuccess = false;
                }

                // GM500_ModularDataProtect
                if (!m_MSeriesMSGeneral.SetDataProtect(1))
                {
                    isParamSuccess = false;
                }

                // ID and baud rate are converted to bytes, so values that do not fit a byte throw
                // and end in the catch. CommunicationMode is copied as it is.
                SimpleSlave_Model simpleSlave_Model = new SimpleSlave_Model
                {
                    ModbusID = Convert.ToByte(busChildList[0].CurrentSimpleSlaveModel.ModbusID),

                    BaudRate = Convert.ToByte(busChildList[0].CurrentSimpleSlaveModel.BaudRate),
                    CommunicationMode = busChildList[0].CurrentSimpleSlaveModel.CommunicationMode
                };

                // M500_SetSimpleSlaveInfo
                if (!m_MSeriesMSGeneral.SetSimpleSlaveInfo(simpleSlave_Model))
                {
                    // SetSimpleSlaveInfo sends ID, baud rate and mode together in one call.
                    isParamSuccess = false;
                }

                // GM500_DataEffectiveProcessActived
                if (!m_MSeriesMSGeneral.SetDataEffective(1))
                {
                    // This make-effective step goes to ID 1, like the protect step above, even
                    // though a new ID was just written.
                    isParamSuccess = false;
                }

                // 顯示新的ModbusID
                _MSeriesBusChildList[0].ModbusID = simpleSlave_Model.ModbusID.ToString();

                // The new ModbusID set just above stays in the list even when a failure text is
                // returned below.
                string message = string.Empty;

                if (!isParamSuccess)
                {
                    // Only one failure text is possible here: MessageInfo_17 followed by "/".
                    message = message + m_LocalMessage_Model.MessageInfo_17 + "/";
                }

                if (message != string.Empty)
                {
                    return message;
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                // An empty busChildList also ends here, because indexing [0] throws.
                return ex.Message;
            }
        }
        #endregion
    }
}
