/*
 * Writes imported module settings to live modules on the Modbus bus, decodes firmware-update
 * status bits and checks whether the gateway answers ping. Import runs in a fixed order: a JSON
 * string becomes a list of MSeriesBusChild, an FmModuleImport dialog shows it, ModuleSettingImport
 * validates it and stores it in shared fields, and then the background worker starts.
 * SLAVE_BUS_SaveProcess takes such a list and sends each module a sequence of calls on
 * m_MSeriesMSGeneral that starts with SetDataProtect and ends with SetDataEffective. When a
 * module's sequence fully succeeds, its new Modbus ID is also written into m_SlaveInfoList and
 * _MSeriesBusChildList. Failed IDs come back as one message string.
 */
using Fentavex.idesigner;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        //整合所有資訊流程
        private string SLAVE_BUS_SaveProcess(List<MSeriesBusChild> busChildList)
        {
            // This is the caller's list itself, not a copy, and the loop never adds or removes
            // items.
            List<MSeriesBusChild> tempBusChildList = busChildList;

            // Each failed module appends its current ID followed by ", ", so this holds text like
            // "5, 3, " until it is trimmed after the loop.
            string resultMessage = string.Empty;
            try
            {

                // The list is walked from last to first, so failed IDs appear in the message in
                // reverse list order.
                for (int i = tempBusChildList.Count - 1; i >= 0; i--)
                {
                    // The flag is reset for every module, so one module's failure never marks the
                    // next one.
                    bool tempResult = true;
                    if (tempBusChildList[i].Name == "GFDI-RM01N" || tempBusChildList[i].Name == "GFDO-RM01N" || tempBusChildList[i].Name == "GFDO-RM02N")
                    {
                        // Convert.ToByte throws on text that is not a number or is outside 0–255.
                        // The outer catch then returns the exception text and no later module is
                        // processed.
                        byte CurrentModbusID = Convert.ToByte(tempBusChildList[i].ModbusID);
                        // The alive check and the type check both run, so either failure alone
                        // marks the module.
                        if (m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }
                        // The type read from the device, after ModuleNameConvert, must equal the
                        // configured name. A module of another model at this ID is reported and
                        // not written.
                        if (this.ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID, 3)) != tempBusChildList[i].Name)
                        {
                            tempResult = false;
                        }
                        if (tempResult == false)
                        {
                            // This exit comes before SetDataProtect, so a module that fails here
                            // receives no writes.
                            resultMessage = resultMessage + CurrentModbusID + ", ";
                            continue;
                        }

                        // Later steps are not skipped when this one fails. Every write still runs,
                        // and only the combined flag decides whether the ID is reported.
                        if (m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        // Reading Value on a null ModbusID throws InvalidOperationException, which
                        // ends the whole run through the catch block.
                        byte NewModbusID = tempBusChildList[i].CurrentDigitalModel.ModbusID.Value;
                        // The new ID is written before SetDataEffective. Every call in the
                        // sequence, including SetDataEffective, still addresses CurrentModbusID.
                        if (m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, NewModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        if (m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        // If any write failed, the ID is reported and both local lists keep the
                        // old address.
                        if (tempResult == false)
                        {
                            resultMessage = resultMessage + CurrentModbusID + ", ";
                            continue;
                        }
                        else
                        {
                            // Local bookkeeping is updated only after every step succeeded. If no
                            // entry has this SlaveID, Find returns null, the next line throws, and
                            // the catch returns that message.
                            SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => { return m.SlaveID == CurrentModbusID; });
                            // The bus child is looked up by the old ID string, so this lookup has
                            // to come before SlaveID is overwritten on the next line.
                            MSeriesBusChild tempMHBusChild = _MSeriesBusChildList.Find((MSeriesBusChild m) => { return m.ModbusID == tempSlaveInfo.SlaveID.ToString(); });

                            tempSlaveInfo.SlaveID = NewModbusID;

                            // After this, the local bus-child entry holds the same address as the
                            // module it now describes.
                            tempMHBusChild.ModbusID = NewModbusID.ToString();
                        }
                    }
                    else if (tempBusChildList[i].Name == "GFDI-RM02N")
                    {
                        // This model follows the same pattern as the one above. It also writes
                        // filter enable and filter time between SetDataProtect and the ID change.
                        byte CurrentModbusID = Convert.ToByte(tempBusChildList[i].ModbusID);
                        if (m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }
                        if (this.ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID, 3)) != tempBusChildList[i].Name)
                        {
                            tempResult = false;
                        }
                        if (tempResult == false)
                        {
                            resultMessage = resultMessage + CurrentModbusID + ", ";
                            continue;
                        }

                        if (m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        FeatureState FilterEnable = tempBusChildList[i].CurrentDigitalModel.FilterEnable;
                        if (m_MSeriesMSGeneral.SetFilterEnable(CurrentModbusID, FilterEnable, 3) == false)
                        {
                            tempResult = false;
                        }

                        // FilterTime is passed on as a nullable value, unlike ModbusID, whose
                        // Value is read directly.
                        ushort? FilterTime = tempBusChildList[i].CurrentDigitalModel.FilterTime;
                        if (m_MSeriesMSGeneral.SetFilterTime(CurrentModbusID, FilterTime, 3) == false)
                        {
                            tempResult = false;
                        }

                        byte NewModbusID = tempBusChildList[i].CurrentDigitalModel.ModbusID.Value;
                        if (m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, NewModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        if (m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        if (tempResult == false)
                        {
                            resultMessage = resultMessage + CurrentModbusID + ", ";
                            continue;
                        }
                        else
                        {
                            SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => { return m.SlaveID == CurrentModbusID; });
                            MSeriesBusChild tempMHBusChild = _MSeriesBusChildList.Find((MSeriesBusChild m) => { return m.ModbusID == tempSlaveInfo.SlaveID.ToString(); });

                            tempSlaveInfo.SlaveID = NewModbusID;

                            tempMHBusChild.ModbusID = NewModbusID.ToString();
                        }
                    }
                    else if (tempBusChildList[i].Name == "GFAI-RM10" || tempBusChildList[i].Name == "GFAO-RM10" || tempBusChildList[i].Name == "GFAX-RM10" || tempBusChildList[i].Name == "GFAI-RM10N")
                    {
                        // This analog group gets voltage mode, offsets and limits, all written
                        // before the ID change.
                        byte CurrentModbusID = Convert.ToByte(tempBusChildList[i].ModbusID);
                        if (m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }
                        if (this.ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID, 3)) != tempBusChildList[i].Name)
                        {
                            tempResult = false;
                        }
                        if (tempResult == false)
                        {
                            resultMessage = resultMessage + CurrentModbusID + ", ";
                            continue;
                        }


                        if (m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        // Only this group writes AnalogVoltageMode. The RM11, RM20 and RM21 group
                        // below skips it.
                        List<byte?> AnalogVoltageMode = tempBusChildList[i].CurrentAnalogModel.AnalogVoltageMode;
                        if (m_MSeriesMSGeneral.SetAnalogVoltageMode(CurrentModbusID, AnalogVoltageMode, 3) == false)
                        {
                            tempResult = false;
                        }

                        List<short?> Offset = tempBusChildList[i].CurrentAnalogModel.Offset;
                        if (m_MSeriesMSGeneral.SetOffset(CurrentModbusID, Offset, 3) == false)
                        {
                            tempResult = false;
                        }

                        // The whole analog model is passed, so SetLimit reads the limit values it
                        // needs from it.
                        Analog_Model aIModel = tempBusChildList[i].CurrentAnalogModel;
                        if (m_MSeriesMSGeneral.SetLimit(CurrentModbusID, aIModel, 3) == false)
                        {
                            tempResult = false;
                        }

                        byte NewModbusID = tempBusChildList[i].CurrentAnalogModel.ModbusID.Value;
                        if (m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, NewModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        if (m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        if (tempResult == false)
                        {
                            resultMessage = resultMessage + CurrentModbusID + ", ";
                            continue;
                        }
                        else
                        {
                            SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => { return m.SlaveID == CurrentModbusID; });
                            MSeriesBusChild tempMHBusChild = _MSeriesBusChildList.Find((MSeriesBusChild m) => { return m.ModbusID == tempSlaveInfo.SlaveID.ToString(); });

                            tempSlaveInfo.SlaveID = NewModbusID;

                            tempMHBusChild.ModbusID = NewModbusID.ToString();
                        }
                    }
                    else if (tempBusChildList[i].Name == "GFAI-RM11" || tempBusChildList[i].Name == "GFAO-RM11" || tempBusChildList[i].Name == "GFAX-RM11" || tempBusChildList[i].Name == "GFAI-RM11N" || tempBusChildList[i].Name == "GFAI-RM20" || tempBusChildList[i].Name == "GFAO-RM20" || tempBusChildList[i].Name == "GFAX-RM20" || tempBusChildList[i].Name == "GFAI-RM20N" || tempBusChildList[i].Name == "GFAI-RM21" || tempBusChildList[i].Name == "GFAO-RM21" || tempBusChildList[i].Name == "GFAX-RM21" || tempBusChildList[i].Name == "GFAI-RM21N")
                    {
                        // These models use the same analog sequence without the voltage-mode
                        // write: offsets, then limits, then the ID.
                        byte CurrentModbusID = Convert.ToByte(tempBusChildList[i].ModbusID);
                        if (m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }
                        if (this.ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID, 3)) != tempBusChildList[i].Name)
                        {
                            tempResult = false;
                        }
                        if (tempResult == false)
                        {
                            resultMessage = resultMessage + CurrentModbusID + ", ";
                            continue;
                        }

                        if (m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        List<short?> Offset = tempBusChildList[i].CurrentAnalogModel.Offset;
                        if (m_MSeriesMSGeneral.SetOffset(CurrentModbusID, Offset, 3) == false)
                        {
                            tempResult = false;
                        }


                        // The model object is the same one used for offsets, named here only for
                        // the limit call.
                        Analog_Model Limit = tempBusChildList[i].CurrentAnalogModel;
                        if (m_MSeriesMSGeneral.SetLimit(CurrentModbusID, Limit, 3) == false)
                        {
                            tempResult = false;
                        }

                        byte NewModbusID = tempBusChildList[i].CurrentAnalogModel.ModbusID.Value;
                        if (m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, NewModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        if (m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        if (tempResult == false)
                        {
                            resultMessage = resultMessage + CurrentModbusID + ", ";
                            continue;
                        }
                        else
                        {
                            SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => { return m.SlaveID == CurrentModbusID; });
                            MSeriesBusChild tempMHBusChild = _MSeriesBusChildList.Find((MSeriesBusChild m) => { return m.ModbusID == tempSlaveInfo.SlaveID.ToString(); });

                            tempSlaveInfo.SlaveID = NewModbusID;

                            tempMHBusChild.ModbusID = NewModbusID.ToString();
                        }
                    }
                    else if (tempBusChildList[i].Name == "GFRT-RM01")
                    {
                        // The RTD module gets its sensor parameters, then its offsets, then the ID
                        // change.
                        byte CurrentModbusID = Convert.ToByte(tempBusChildList[i].ModbusID);
                        if (m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }
                        if (this.ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID, 3)) != tempBusChildList[i].Name)
                        {
                            tempResult = false;
                        }
                        if (tempResult == false)
                        {
                            resultMessage = resultMessage + CurrentModbusID + ", ";
                            continue;
                        }

                        if (m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        // A new RT_Model is built with only resistance mode, wiring mode and
                        // temperature unit copied. Offsets go in a separate call below.
                        RT_Model rTModel = new RT_Model
                        {
                            ResistanceMode = tempBusChildList[i].CurrentRTModel.ResistanceMode,
                            WiringMode = tempBusChildList[i].CurrentRTModel.WiringMode,
                            TemperatureUnit = tempBusChildList[i].CurrentRTModel.TemperatureUnit
                        };
                        if (m_MSeriesMSGeneral.SetRTDParam(CurrentModbusID, rTModel, 3) == false)
                        {
                            tempResult = false;
                        }

                        // The offset list comes from the RT model, not the analog model used by
                        // the other groups.
                        List<short?> Offset = tempBusChildList[i].CurrentRTModel.Offset;
                        if (m_MSeriesMSGeneral.SetOffset(CurrentModbusID, Offset, 3) == false)
                        {
                            tempResult = false;
                        }

                        byte NewModbusID = tempBusChildList[i].CurrentRTModel.ModbusID.Value;
                        if (m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, NewModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        if (m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        if (tempResult == false)
                        {
                            resultMessage = resultMessage + CurrentModbusID + ", ";
                            continue;
                        }
                        else
                        {
                            SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => { return m.SlaveID == CurrentModbusID; });
                            MSeriesBusChild tempMHBusChild = _MSeriesBusChildList.Find((MSeriesBusChild m) => { return m.ModbusID == tempSlaveInfo.SlaveID.ToString(); });

                            tempSlaveInfo.SlaveID = NewModbusID;

                            tempMHBusChild.ModbusID = NewModbusID.ToString();
                        }
                    }
                    else if (tempBusChildList[i].Name == "GFAR-RM10" || tempBusChildList[i].Name == "GFAR-RM11" || tempBusChildList[i].Name == "GFAR-RM20" || tempBusChildList[i].Name == "GFAR-RM21")
                    {
                        // Relay modules only have their Modbus ID rewritten between SetDataProtect
                        // and SetDataEffective.
                        byte CurrentModbusID = Convert.ToByte(tempBusChildList[i].ModbusID);
                        if (m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }
                        if (this.ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID, 3)) != tempBusChildList[i].Name)
                        {
                            tempResult = false;
                        }
                        if (tempResult == false)
                        {
                            resultMessage = resultMessage + CurrentModbusID + ", ";
                            continue;
                        }

                        if (m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        byte NewModbusID = tempBusChildList[i].CurrentRelayModel.ModbusID.Value;
                        if (m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, NewModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        if (m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID, 3) == false)
                        {
                            tempResult = false;
                        }

                        if (tempResult == false)
                        {
                            resultMessage = resultMessage + CurrentModbusID + ", ";
                            continue;
                        }
                        else
                        {
                            SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => { return m.SlaveID == CurrentModbusID; });
                            MSeriesBusChild tempMHBusChild = _MSeriesBusChildList.Find((MSeriesBusChild m) => { return m.ModbusID == tempSlaveInfo.SlaveID.ToString(); });

                            tempSlaveInfo.SlaveID = NewModbusID;

                            tempMHBusChild.ModbusID = NewModbusID.ToString();
                        }
                    }
                }

                string modified = string.Empty;
                if (resultMessage != string.Empty)
                {
                    // This drops the final ", ". For example, failures at IDs 5 and 3 give "5, 3,
                    // ", which becomes "5, 3".
                    resultMessage = resultMessage.Remove((resultMessage.Length - 2), 2);
                    // The ID list sits between MessageInfo_22 and a parenthesised MessageInfo_17,
                    // followed by the literal "))/".
                    modified = modified + (m_LocalMessage_Model.MessageInfo_22 + resultMessage + "(" + m_LocalMessage_Model.MessageInfo_17 + "))/");
                }

                // An empty result means no module was reported. That also happens for an empty
                // list or a list whose names match no branch.
                if (modified != string.Empty)
                {
                    return modified;
                }

                return string.Empty;
            }
            catch (Exception ex)
            {

                // Exception text comes back through the same string as the failure list, so a
                // caller sees both the same way.
                return ex.Message;
            }
        }


        /// <summary>
        /// Single-module import shows a dialog that compares the parsed list with the current
        /// module list, and on confirmation runs the import with isSingle set.
        /// </summary>
        public void SingleModuleSettingsImport(string readData)
        {
            // The JSON text must deserialize to a list of MSeriesBusChild. Malformed text makes
            // JsonConvert throw here, before any dialog opens.
            List<MSeriesBusChild> MSeriesBusChildList = JsonConvert.DeserializeObject<List<MSeriesBusChild>>(readData);

            using (FmModuleImport moduleImport = new FmModuleImport())
            {
                moduleImport.IniLanguage(m_CurrentLanguage);
                moduleImport.InitializeModuleSettingPage();
                // The simple-module flag and the full original list are given to the dialog only
                // on this single-module path.
                moduleImport.IniIsSimpleModule(true);

                moduleImport.IniOriginalAllBusChildList(_MSeriesBusChildList);
                // The dialog's comparison list is narrowed to entries whose ID equals
                // FmMain.CurrentOnlineGUID.
                moduleImport.IniOriginalBusChildList(_MSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID));
                moduleImport.IniUpdateBusChildList(MSeriesBusChildList);

                // The import runs only when the dialog closes with OK. The using block disposes
                // the dialog either way.
                if (moduleImport.ShowDialog() == DialogResult.OK)
                {
                    this.ModuleSettingImport(MSeriesBusChildList, true);
                }
            }
        }

        /// <summary>
        /// Whole-bus import uses the same flow but gives the dialog only the full current list and
        /// runs the import with isSingle false.
        /// </summary>
        public void AllModuleSettingsImport(string readData)
        {
            List<MSeriesBusChild> MSeriesBusChildList = JsonConvert.DeserializeObject<List<MSeriesBusChild>>(readData);
            using (FmModuleImport moduleImport = new FmModuleImport())
            {
                moduleImport.IniLanguage(m_CurrentLanguage);
                moduleImport.InitializeModuleSettingPage();

                moduleImport.IniOriginalBusChildList(_MSeriesBusChildList);
                moduleImport.IniUpdateBusChildList(MSeriesBusChildList);

                if (moduleImport.ShowDialog() == DialogResult.OK)
                {
                    this.ModuleSettingImport(MSeriesBusChildList, false);
                }
            }
        }

        /// <summary>
        /// Returns false when validation rejects the data. Returns true once the background worker
        /// has been started, not when the writes finish.
        /// </summary>
        public bool ModuleSettingImport(List<MSeriesBusChild> mSeriesBusChildList, bool isSingle)
        {
            // The list is kept in a field so the background work can read it after this method
            // returns.
            UpdateMSeriesBusChildList = mSeriesBusChildList;

            IsModuleNull = true;

            if (isSingle)
            {
                #region Top Layer Validate
                // Only the first element is validated on this path. An empty list throws
                // ArgumentOutOfRangeException here.
                if (!this.ValidateData(UpdateMSeriesBusChildList[0], false))
                {
                    return false;
                }
                #endregion

                m_CurrentProcessTag = "SingleModuleImport";
            }
            else
            {
                #region Top Layer Validate

                // Every module is validated before any work starts, and the first rejection stops
                // the whole import.
                foreach (MSeriesBusChild mSeriesBusChild in UpdateMSeriesBusChildList)
                {
                    if (!this.ValidateData(mSeriesBusChild, false))
                    {
                        return false; ;
                    }
                }

                #endregion

                // The tag is set before RunWorkerAsync, so it is already in place when the worker
                // starts.
                m_CurrentProcessTag = "AllModuleImport";
            }

            // Controls are disabled and the splash screen is shown only after validation passes.
            DisableAllControl();
            ShowSplashScreen(tempLangModel.Uploading);

            // Thread 開始
            m_BackgroundWorker.RunWorkerAsync();

            // RunWorkerAsync throws InvalidOperationException if the worker is still busy from an
            // earlier run, so this line is reached only when it started.
            return true;
        }

        /// <summary>
        /// Turns a firmware-update status word into one text per set bit, in order of bit value.
        /// </summary>
        private List<string> GetIAPStatusList(ushort? tempIAPStatus)
        {
            List<string> resultStatusList = new List<string>();
            // A null status gives an empty list. A non-null status always gives at least one
            // entry, because bit 15 picks one of two mode texts.
            if (tempIAPStatus != null)
            {
                // Each bit is tested on its own, so several texts can come back together. For
                // example, 0x8041 gives the 0x0001 text, the 0x0040 text and "BootLoader Mode".
                if ((tempIAPStatus & 0x0001) == 0x0001)
                {
                    resultStatusList.Add("更新模式");
                }
                if ((tempIAPStatus & 0x0002) == 0x0002)
                {
                    resultStatusList.Add("Image Code 正在燒錄中");
                }
                if ((tempIAPStatus & 0x0004) == 0x0004)
                {
                    resultStatusList.Add("Image Code 燒錄完成");
                }
                if ((tempIAPStatus & 0x0008) == 0x0008)
                {
                    resultStatusList.Add("Image CodeChksum 有 Error 狀態");
                }
                // Bit 0x0010 and bits 0x0100 through 0x4000 add no text.
                if ((tempIAPStatus & 0x0020) == 0x0020)
                {
                    resultStatusList.Add("AP Code 正在燒錄中");
                }
                if ((tempIAPStatus & 0x0040) == 0x0040)
                {
                    resultStatusList.Add("AP Code 燒錄完成");
                }
                if ((tempIAPStatus & 0x0080) == 0x0080)
                {
                    resultStatusList.Add("AP Code Chksum 有 Error 狀態");
                }
                // Bit 15 set adds "BootLoader Mode". Clear adds "AP Mode", so exactly one of the
                // two always appears last.
                if ((tempIAPStatus & 0x8000) == 0x8000)
                {
                    resultStatusList.Add("BootLoader Mode");
                }
                else
                {
                    resultStatusList.Add("AP Mode");
                }
            }
            return resultStatusList;
        }

        /// <summary>
        /// Pings the address in the MSeriesDeviceIPAddress setting until one reply succeeds or the
        /// retry limit passes, blocking the calling thread the whole time.
        /// </summary>
        public bool PingDetect(int times)
        {
            using (System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping())
            {
            bool onLine = false;
            int failCount = 0;

            failCount = 0;
            for (; ;)
            {
                // Send waits up to 1000 ms per attempt. An invalid address or a network error
                // raises PingException, which this method does not catch.
                System.Net.NetworkInformation.PingReply reply = pingSender.Send(Properties.Settings.Default.MSeriesDeviceIPAddress, 1000);

                if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    onLine = true;
                    break;
                }
                // The post-increment compares before counting, so times + 2 attempts are made in
                // all. For example, times = 2 stops after the fourth failure (3 > 2). Any negative
                // value gives a single attempt.
                if (failCount++ > times)
                {
                    onLine = false;
                    break;
                }
                // The short pause comes only after a failed attempt, on top of the timeout that
                // attempt already used.
                System.Threading.Thread.Sleep(10);
            }

            // True means at least one reply came back with IPStatus.Success.
            return onLine;
            }
        }
    }
}
