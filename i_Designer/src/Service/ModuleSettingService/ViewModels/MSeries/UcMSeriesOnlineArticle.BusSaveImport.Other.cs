/*
 * Writes edited parameters from a list of M-Series bus child modules to the live slave devices
 * through m_MSeriesMSGeneral. It also loads offline JSON settings files into that same flow. The
 * import entry points deserialize a file and let the user compare it with the current modules in
 * an FmModuleImport dialog. They then hand the list to ModuleSettingImport, which validates it,
 * records a process tag and starts m_BackgroundWorker. SLAVE_BUS_SaveProcess checks each slave and
 * writes its settings between a SetDataProtect and a SetDataEffective call; on success it rewrites
 * the cached IDs in m_SlaveInfoList and _MSeriesBusChildList. Helpers decode an IAP status word
 * and poll the device IP with ping.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Serializing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.IO.Ports;
using System.Linq.Expressions;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Schema;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.LanguageSwitchService.Models.General;
using Fentavex.idesigner;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.ModuleSettingService.Models.AnalogOut;
using i_Designer.Service.ModuleSettingService.Models.Power;
using i_Designer.Service.ModuleSettingService.Models.ADA;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using System.Threading;
using Fentavex.idesigner.Models;
using System.Text.Json;
using Fentavex.idesigner.Models.Modules;
using Fentavex.idesigner.ModuleInfo;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle: XtraUserControl
    {
        # region private member

        /// <summary>
        /// M-Series 子模組設定存取檔(SLAVE-BUS) 進程
        /// </summary>
        private string SLAVE_BUS_SaveProcess(List<MSeriesBusChild> busChildList)
        {
            // The parameter is aliased rather than copied; the loop reads names, current IDs and
            // models from it, while cached ID changes go to the fields m_SlaveInfoList and
            // _MSeriesBusChildList.
            List<MSeriesBusChild> _BusChildList = busChildList;
            // Collects the current ID of every slave that failed, each followed by ", ", e.g. "3,
            // 5, " after slaves 3 and 5 fail; it is trimmed and wrapped in a message after the
            // loop.
            string _ErrorInfo = string.Empty;
            // Any exception in the loop stops processing of the remaining slaves and returns only
            // the exception message. Examples are a ModbusID string that Convert.ToByte rejects as
            // non-numeric or above 255, or a model with no ModbusID.
            try
            {
                #region 執行動作

                //由下往上設定各子模組參數(預防一開始就更動到Modbus ID 導致找不到對應裝置)
                for (int i = _BusChildList.Count - 1; i >= 0; i--)
                {
                    // Reset for each slave, so one failed module does not mark the next as failed;
                    // a name matching no branch below leaves it true, and that slave is skipped
                    // without being reported.
                    bool tmpResult = true;

                    #region 邏輯部分,根據各模組執行不同的參數設定動作
                    #region GFDI
                    // Modules in this digital group only get their Modbus ID rewritten. Every
                    // branch follows the same pattern: check that the slave answers at its current
                    // ID and reports the expected type, then call SetDataProtect, write the
                    // settings, write the new ID, and call SetDataEffective. All of these calls
                    // address the old ID.
                    if (_BusChildList[i].Name == "GFDI-RM01N" || _BusChildList[i].Name == "GFDO-RM01N" || _BusChildList[i].Name == "GFDO-RM02N")
                    {
                        //預存當前子模組指派的位置
                        byte CurrentModbusID = Convert.ToByte(_BusChildList[i].ModbusID);

                        #region 判斷當前子模組是否存活與是否與原本一致
                        //判斷當前子模組是否存活
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID))
                            tmpResult = false;

                        //判斷當前子模組是否與原本的一致
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID)) != _BusChildList[i].Name)
                            tmpResult = false;
                        #endregion

                        // A slave that is not alive, or whose reported type after
                        // ModuleNameConvert differs from the list name, gets no writes at all;
                        // only its current ID is logged.
                        if (!tmpResult)
                            _ErrorInfo += $"{CurrentModbusID.ToString()}, ";
                        else
                        {
                            #region 設定參數
                            //設定DataProtect
                            if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID))
                            {
                                // A failed step does not stop the sequence: the remaining writes,
                                // including the ID change and SetDataEffective, are still
                                // attempted, and the slave is reported as failed afterwards.
                                tmpResult = false;
                            }

                            //設定ModbusID
                            byte ModbusID = ((IModule_Model)_BusChildList[i].CurrentDigitalModel).ModbusID.Value;
                            // ModbusID.Value throws when the model's nullable ID is empty, which
                            // ends the whole loop through the outer catch. The new ID is sent to
                            // the slave at CurrentModbusID, and SetDataEffective below still
                            // addresses that old ID.
                            if (!m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, ModbusID))
                            {
                                tmpResult = false;
                            }

                            //設定DataEffective
                            if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID))
                            {
                                tmpResult = false;
                            }

                            #endregion

                            // The caches change only when every write succeeded; a partial failure
                            // leaves the cached IDs at the old value even if SetModbusID itself
                            // returned true.
                            if (!tmpResult)
                                _ErrorInfo += $"{CurrentModbusID.ToString()}, ";
                            else
                            {
                                #region 修改緩存數據
                                // The slave entry is found by its current numeric ID, and the bus
                                // child is matched by comparing its string ModbusID with that same
                                // ID as text. For example, slave 3 matches a child whose ModbusID
                                // is "3"; both are then moved to the new ID, e.g. from 3 to 7.
                                SlaveModuleInfo_Model? tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                // List.Find returns the first child whose ModbusID text matches,
                                // across every entry held in _MSeriesBusChildList.
                                MSeriesBusChild? tempChildInfo = _MSeriesBusChildList.Find(m =>
                                m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                // These assignments change the shared objects inside the field
                                // lists, so any code reading m_SlaveInfoList or
                                // _MSeriesBusChildList afterwards sees the new ID.
                                tempSlaveInfo.SlaveID = ModbusID;
                                tempChildInfo.ModbusID = ModbusID.ToString();
                                #endregion
                            }
                        }


                    }
                    #endregion

                    #region GFDI-RM02
                    else if (_BusChildList[i].Name == "GFDI-RM02N")
                    {

                        //預存當前子模組指派的位置
                        byte CurrentModbusID = Convert.ToByte(_BusChildList[i].ModbusID);

                        #region 判斷當前子模組是否存活與是否與原本一致
                        //判斷當前子模組是否存活
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID))
                            tmpResult = false;

                        //判斷當前子模組是否與原本的一致
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID)) != _BusChildList[i].Name)
                            tmpResult = false;
                        #endregion

                        // Same liveness and type checks as the first group; GFDI-RM02N
                        // additionally has its input filter written before the ID change.
                        if (!tmpResult)
                            _ErrorInfo += $"{CurrentModbusID.ToString()}, ";
                        else
                        {
                            #region 設定參數

                            //設定DataProtect
                            if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID))
                            {
                                // As in every branch, a failed SetDataProtect only marks the
                                // slave; the filter and ID writes below are still sent.
                                tmpResult = false;
                            }

                            //設定filter
                            var FilterEnable = _BusChildList[i].CurrentDigitalModel.FilterEnable;
                            // The filter enable flag and the filter time both come from
                            // CurrentDigitalModel and are written by two separate calls, each able
                            // to mark the slave as failed on its own.
                            if (!m_MSeriesMSGeneral.SetFilterEnable(CurrentModbusID, FilterEnable))
                            {
                                tmpResult = false;
                            }

                            var FilterTime = _BusChildList[i].CurrentDigitalModel.FilterTime;
                            // FilterTime is passed exactly as stored in the model; no range check
                            // happens here.
                            if (!m_MSeriesMSGeneral.SetFilterTime(CurrentModbusID, FilterTime))
                            {
                                tmpResult = false;
                            }

                            //設定ModbusID
                            byte ModbusID = ((IModule_Model)_BusChildList[i].CurrentDigitalModel).ModbusID.Value;
                            // As in each group, the ID is written after the module's own settings
                            // and before SetDataEffective.
                            if (!m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, ModbusID))
                            {
                                tmpResult = false;
                            }

                            //設定DataEffective
                            if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID))
                            {
                                tmpResult = false;
                            }

                            #endregion

                            if (!tmpResult)
                                _ErrorInfo += $"{CurrentModbusID.ToString()}, ";
                            else
                            {
                                #region 修改緩存數據
                                SlaveModuleInfo_Model? tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                MSeriesBusChild? tempChildInfo = _MSeriesBusChildList.Find(m =>
                                m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = ModbusID;
                                tempChildInfo.ModbusID = ModbusID.ToString();
                                #endregion
                            }
                        }

                    }
                    #endregion

                    #region GFAI/GFAO/GFAX-RM10, GFAI/GFAO/GFAX-RM10N
                    else if (
                        _BusChildList[i].Name == "GFAI-RM10" ||
                        _BusChildList[i].Name == "GFAO-RM10" ||
                        _BusChildList[i].Name == "GFAX-RM10" ||
                        _BusChildList[i].Name == "GFAI-RM10N")
                    {
                        //預存當前子模組指派的位置
                        byte CurrentModbusID = Convert.ToByte(_BusChildList[i].ModbusID);

                        #region 判斷當前子模組是否存活與是否與原本一致
                        //判斷當前子模組是否存活
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID))
                            tmpResult = false;

                        //判斷當前子模組是否與原本的一致
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID)) != _BusChildList[i].Name)
                            tmpResult = false;
                        #endregion

                        // Analog modules in the RM10 group get voltage mode, offset and limits
                        // written before the new ID.
                        if (!tmpResult)
                            _ErrorInfo += $"{CurrentModbusID.ToString()}, ";
                        else
                        {
                            #region 設定參數
                            //設定DataProtect
                            if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID))
                            {
                                tmpResult = false;
                            }

                            //設定電壓類型
                            var voltageEnable = _BusChildList[i].CurrentAnalogModel.AnalogVoltageMode;
                            // Only this group writes AnalogVoltageMode; the RM11, RM20 and RM21
                            // group below skips it.
                            if (!m_MSeriesMSGeneral.SetAnalogVoltageMode(CurrentModbusID, voltageEnable))
                            {
                                tmpResult = false;
                            }

                            //設定Offset
                            var Offset = _BusChildList[i].CurrentAnalogModel.Offset;
                            // The offset is taken from the same CurrentAnalogModel that SetLimit
                            // receives next.
                            if (!m_MSeriesMSGeneral.SetOffset(CurrentModbusID, Offset))
                            {
                                tmpResult = false;
                            }

                            //設定Limit
                            Analog_Model modelList = _BusChildList[i].CurrentAnalogModel;
                            // SetLimit receives the whole analog model rather than single values.
                            if (!m_MSeriesMSGeneral.SetLimit(CurrentModbusID, modelList))
                            {
                                tmpResult = false;
                            }

                            //設定ModbusID
                            byte ModbusID = ((IModule_Model)_BusChildList[i].CurrentAnalogModel).ModbusID.Value;
                            // The ID comes from CurrentAnalogModel here, whereas the digital, RT
                            // and relay groups take it from their own model properties.
                            if (!m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, ModbusID))
                            {
                                tmpResult = false;
                            }

                            //設定DataEffective
                            if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID))
                            {
                                tmpResult = false;
                            }
                            #endregion

                            if (!tmpResult)
                                _ErrorInfo += $"{CurrentModbusID.ToString()}, ";
                            else
                            {
                                #region 修改緩存數據
                                SlaveModuleInfo_Model? tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                MSeriesBusChild? tempChildInfo = _MSeriesBusChildList.Find(m =>
                                m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = ModbusID;
                                tempChildInfo.ModbusID = ModbusID.ToString();
                                #endregion
                            }
                        }

                    }
                    #endregion

                    #region GFAI/GFAO/GFAX-RM11,GFAI/GFAO/GFAX-RM11N
                    else if (
                        _BusChildList[i].Name == "GFAI-RM11" ||
                        _BusChildList[i].Name == "GFAO-RM11" ||
                        _BusChildList[i].Name == "GFAX-RM11" ||
                        _BusChildList[i].Name == "GFAI-RM11N" ||
                        _BusChildList[i].Name == "GFAI-RM20" ||
                        _BusChildList[i].Name == "GFAO-RM20" ||
                        _BusChildList[i].Name == "GFAX-RM20" ||
                        _BusChildList[i].Name == "GFAI-RM20N" ||
                        _BusChildList[i].Name == "GFAI-RM21" ||
                        _BusChildList[i].Name == "GFAO-RM21" ||
                        _BusChildList[i].Name == "GFAX-RM21" ||
                        _BusChildList[i].Name == "GFAI-RM21N")
                    {
                        //預存當前子模組指派的位置
                        byte CurrentModbusID = Convert.ToByte(_BusChildList[i].ModbusID);

                        #region 判斷當前子模組是否存活與是否與原本一致
                        //判斷當前子模組是否存活
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID))
                            tmpResult = false;

                        //判斷當前子模組是否與原本的一致
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID)) != _BusChildList[i].Name)
                            tmpResult = false;
                        #endregion

                        // This branch also covers the RM20 and RM21 names and writes offset and
                        // limits but no voltage mode.
                        if (!tmpResult)
                            _ErrorInfo += $"{CurrentModbusID.ToString()}, ";
                        else
                        {
                            #region 設定參數

                            //設定DataProtect
                            if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID))
                            {
                                tmpResult = false;
                            }

                            //設定Offset
                            var Offset = _BusChildList[i].CurrentAnalogModel.Offset;
                            // Offset and limits are written in the same order as in the RM10
                            // group.
                            if (!m_MSeriesMSGeneral.SetOffset(CurrentModbusID, Offset))
                            {
                                tmpResult = false;
                            }

                            //設定Limit
                            Analog_Model modelList = _BusChildList[i].CurrentAnalogModel;
                            if (!m_MSeriesMSGeneral.SetLimit(CurrentModbusID, modelList))
                            {
                                tmpResult = false;
                            }

                            //設定ModbusID
                            byte ModbusID = ((IModule_Model)_BusChildList[i].CurrentAnalogModel).ModbusID.Value;
                            if (!m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, ModbusID))
                            {
                                tmpResult = false;
                            }

                            //設定DataEffective
                            if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID))
                            {
                                tmpResult = false;
                            }
                            #endregion

                            if (!tmpResult)
                                _ErrorInfo += $"{CurrentModbusID.ToString()}, ";
                            else
                            {
                                #region 修改緩存數據
                                SlaveModuleInfo_Model? tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                MSeriesBusChild? tempChildInfo = _MSeriesBusChildList.Find(m =>
                                m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = ModbusID;
                                tempChildInfo.ModbusID = ModbusID.ToString();
                                #endregion
                            }
                        }

                    }
                    #endregion

                    #region GFRT-RM01
                    else if (_BusChildList[i].Name == "GFRT-RM01")
                    {
                        //預存當前子模組指派的位置
                        byte CurrentModbusID = Convert.ToByte(_BusChildList[i].ModbusID);

                        #region 判斷當前子模組是否存活與是否與原本一致
                        //判斷當前子模組是否存活
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID))
                            tmpResult = false;

                        //判斷當前子模組是否與原本的一致
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID)) != _BusChildList[i].Name)
                            tmpResult = false;
                        #endregion

                        // The RTD module gets its resistance, wiring and temperature-unit
                        // settings, then an offset, before the ID.
                        if (!tmpResult)
                            _ErrorInfo += $"{CurrentModbusID.ToString()}, ";
                        else
                        {
                            #region 設定參數
                            //設定DataProtect
                            if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID))
                            {
                                tmpResult = false;
                            }

                            //設定RTD參數
                            RT_Model modelList = new RT_Model
                            {
                                ResistanceMode = _BusChildList[i].CurrentRTModel.ResistanceMode,
                                WiringMode = _BusChildList[i].CurrentRTModel.WiringMode,
                                TemperatureUnit = _BusChildList[i].CurrentRTModel.TemperatureUnit,
                            };
                            // A new RT_Model carrying only ResistanceMode, WiringMode and
                            // TemperatureUnit is sent, so any other field of it holds what a fresh
                            // RT_Model starts with; the offset is written separately from
                            // CurrentRTModel.
                            if (!m_MSeriesMSGeneral.SetRTDParam(CurrentModbusID, modelList))
                            {
                                tmpResult = false;
                            }

                            //設定Offset
                            var Offset = _BusChildList[i].CurrentRTModel.Offset;
                            if (!m_MSeriesMSGeneral.SetOffset(CurrentModbusID, Offset))
                            {
                                tmpResult = false;
                            }

                            //設定ModbusID
                            byte ModbusID = ((IModule_Model)_BusChildList[i].CurrentRTModel).ModbusID.Value;
                            if (!m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, ModbusID))
                            {
                                tmpResult = false;
                            }

                            //設定DataEffective
                            if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID))
                            {
                                tmpResult = false;
                            }
                            #endregion

                            if (!tmpResult)
                                _ErrorInfo += $"{CurrentModbusID.ToString()}, ";
                            else
                            {
                                #region 修改緩存數據
                                SlaveModuleInfo_Model? tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                MSeriesBusChild? tempChildInfo = _MSeriesBusChildList.Find(m =>
                                m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = ModbusID;
                                tempChildInfo.ModbusID = ModbusID.ToString();
                                #endregion
                            }
                        }

                    }
                    #endregion

                    #region GFAR-RM10,GFAR-RM11,GFAR-RM20,GFAR-RM21

                    else if (
                        _BusChildList[i].Name == "GFAR-RM10" ||
                        _BusChildList[i].Name == "GFAR-RM11" ||
                        _BusChildList[i].Name == "GFAR-RM20" ||
                        _BusChildList[i].Name == "GFAR-RM21")
                    {
                        //預存當前子模組指派的位置
                        byte CurrentModbusID = Convert.ToByte(_BusChildList[i].ModbusID);

                        #region 判斷當前子模組是否存活與是否與原本一致
                        //判斷當前子模組是否存活
                        if (!m_MSeriesMSGeneral.GetSlaveIDAlive(CurrentModbusID))
                            tmpResult = false;

                        //判斷當前子模組是否與原本的一致
                        if (ModuleNameConvert(m_MSeriesMSGeneral.GetModuleType(CurrentModbusID)) != _BusChildList[i].Name)
                            tmpResult = false;
                        #endregion

                        // Relay modules, like the first digital group, only get the Modbus ID
                        // change, taken from CurrentRelayModel.
                        if (!tmpResult)
                            _ErrorInfo += $"{CurrentModbusID.ToString()}, ";
                        else
                        {
                            #region 設定參數

                            //設定DataProtect
                            if (!m_MSeriesMSGeneral.SetDataProtect(CurrentModbusID))
                            {
                                tmpResult = false;
                            }

                            //設定ModbusID
                            byte ModbusID = ((IModule_Model)_BusChildList[i].CurrentRelayModel).ModbusID.Value;
                            if (!m_MSeriesMSGeneral.SetModbusID(CurrentModbusID, ModbusID))
                            {
                                tmpResult = false;
                            }

                            //設定DataEffective
                            if (!m_MSeriesMSGeneral.SetDataEffective(CurrentModbusID))
                            {
                                tmpResult = false;
                            }

                            #endregion

                            // Same reporting rule as the other groups: the old ID is logged when
                            // any of the three writes failed.
                            if (!tmpResult)
                                _ErrorInfo += $"{CurrentModbusID.ToString()}, ";
                            else
                            {
                                #region 修改緩存數據
                                SlaveModuleInfo_Model? tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                MSeriesBusChild? tempChildInfo = _MSeriesBusChildList.Find(m =>
                                m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = ModbusID;
                                tempChildInfo.ModbusID = ModbusID.ToString();
                                #endregion
                            }
                        }

                    }
                    #endregion

                    #endregion

                }

                // Built only after every slave has been processed, so one message lists all
                // failures together.
                string _ResultInfo = string.Empty;
                if (_ErrorInfo != string.Empty)
                {
                    // Drops the final ", ", so "3, 5, " becomes "3, 5"; the list is non-empty
                    // here, so at least those two characters exist.
                    _ErrorInfo = _ErrorInfo.Remove(_ErrorInfo.Length - 2, 2);
                    // The result joins MessageInfo_22, the ID list, and MessageInfo_17 in
                    // parentheses, ending with "/".
                    _ResultInfo += m_LocalMessage_Model.MessageInfo_22 + _ErrorInfo + $"({m_LocalMessage_Model.MessageInfo_17}))/";
                }

                // An empty string is returned when every listed slave was either saved or skipped
                // because its name matched no group.
                if (_ResultInfo != string.Empty)
                {
                    return _ResultInfo;
                }
                else
                    return string.Empty;

                #endregion
            }
            catch (Exception ex)
            {


                // Returns the raw exception text instead of the formatted ID list; slaves handled
                // before the exception keep their new settings and cache entries.
                return ex.Message;
            }
        }
        #endregion

        #region 設備離線操作

        #region 單一子模組設定管理
        /// <summary>
        /// M-Series 離線單一模組參數設定讀取
        /// </summary>
        public void SingleModuleSettingsImport(string readData)
        {
            // The file text must be a JSON array of MSeriesBusChild; malformed JSON throws from
            // JsonConvert and is not caught here.
            List<MSeriesBusChild> _mSeriesBusChildList = JsonConvert.DeserializeObject<List<MSeriesBusChild>>(readData);
            // The using block disposes the dialog once it closes, whichever button ended it.
            using (FmModuleImport frm = new FmModuleImport())
            {

                frm.IniLanguage(m_CurrentLanguage);
                frm.InitializeModuleSettingPage();
                // Marks the dialog as a single-module import; AllModuleSettingsImport does not
                // make this call.
                frm.IniIsSimpleModule(true);
                // The lowercase local holds the imported data, while the capitalised
                // _MSeriesBusChildList field holds the current modules. The full current list, and
                // below the subset whose ID equals FmMain.CurrentOnlineGUID, are passed as the
                // original side.
                frm.IniOriginalAllBusChildList(_MSeriesBusChildList);
                frm.IniOriginalBusChildList<MSeriesBusChild>(_MSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID));
                // The imported list is the same object later handed to ModuleSettingImport, so any
                // changes the dialog makes to its entries carry into the import.
                frm.IniUpdateBusChildList(_mSeriesBusChildList);

                // The import runs only on OK; any other result discards the deserialized list.
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Passing true makes ModuleSettingImport validate only the first entry of the
                    // file and set the single-module tag.
                    ModuleSettingImport(_mSeriesBusChildList, true);
                }
            }
        }


        #endregion

        #region 設備全部子模組設定管理
        /// <summary>
        /// 離線全部模組參數設定讀取
        /// </summary>
        /// <param name="readData"></param>
        public void AllModuleSettingsImport(string readData)
        {
            // Same parsing as the single-module import, but the whole current list is the original
            // side and no single-module flag is set.
            List<MSeriesBusChild> _mSeriesBusChildList = JsonConvert.DeserializeObject<List<MSeriesBusChild>>(readData);
            using (FmModuleImport frm = new FmModuleImport())
            {
                frm.IniLanguage(m_CurrentLanguage);
                frm.InitializeModuleSettingPage();
                frm.IniOriginalBusChildList(_MSeriesBusChildList);
                frm.IniUpdateBusChildList(_mSeriesBusChildList);

                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Passing false makes ModuleSettingImport validate every entry before starting
                    // the background work.
                    ModuleSettingImport(_mSeriesBusChildList, false);
                }
            }
        }

        #endregion
        #endregion


        #region 供外部調用的方法(暫時)

        /// <summary>
        /// 設定參數導入
        /// </summary>
        /// <param name="mSeriesBusChildList"></param>
        /// <returns></returns>
        public bool ModuleSettingImport(List<MSeriesBusChild> mSeriesBusChildList, bool isSingle)
        {
            // The list is stored before validation, so it is replaced even when validation fails
            // and false is returned.
            UpdateMSeriesBusChildList = mSeriesBusChildList;

            IsModuleNull = true;
            // Controls are disabled and the uploading splash is shown on entry, before any
            // validation runs.
            this.DisableAllControl();
            this.ShowSplashScreen(tempLangModel.Uploading);

            // 判斷將執行的部分
            if (isSingle)
            {
                // Only element 0 is validated in single mode; an empty list throws
                // ArgumentOutOfRangeException here.
                if (!ValidateData(UpdateMSeriesBusChildList[0]))
                    return false;

                // The tag is set before the worker starts, so anything reading m_CurrentProcessTag
                // during the run sees which import was requested.
                m_CurrentProcessTag = "SingleModuleImport";
            }
            else
            {
                // Stops at the first entry that fails ValidateData and returns false without
                // starting the worker.
                foreach (var modelItem in UpdateMSeriesBusChildList)
                {
                    if (!ValidateData(modelItem))
                        return false;
                }

                m_CurrentProcessTag = "AllModuleImport";
            }

            // BackgroundWorker.RunWorkerAsync throws InvalidOperationException if the worker is
            // still busy from an earlier run.
            m_BackgroundWorker.RunWorkerAsync();

            // True only means the work was started; its outcome is not known at this point.
            return true;
        }

        /// <summary>
        ///IAP狀態集
        /// </summary>
        /// <param name="tempIAPStatus"></param>
        /// <returns></returns>
        private List<string> GetIAPStatusList(ushort? tempIAPStatus)
        {
            // A null status returns this empty list.
            List<string> IAPStatus_List = new List<string>();
            if (tempIAPStatus != null)
            {

                // Each tested bit adds one text on its own, so several can appear together. For
                // example, 0x0044 gives "Image Code 燒錄完成", "AP Code 燒錄完成" and "AP Mode". Bit
                // 0x0010 and bits 0x0100 to 0x4000 add nothing.
                if ((tempIAPStatus & 0x0001) == 0x0001)
                {
                    IAPStatus_List.Add("更新模式");
                }
                if ((tempIAPStatus & 0x0002) == 0x0002)
                {
                    IAPStatus_List.Add("Image Code 正在燒錄中");
                }
                if ((tempIAPStatus & 0x0004) == 0x0004)
                {
                    IAPStatus_List.Add("Image Code 燒錄完成");
                }
                if ((tempIAPStatus & 0x0008) == 0x0008)
                {
                    IAPStatus_List.Add("Image CodeChksum 有 Error 狀態");
                }
                if ((tempIAPStatus & 0x0020) == 0x0020)
                {
                    IAPStatus_List.Add("AP Code 正在燒錄中");
                }
                if ((tempIAPStatus & 0x0040) == 0x0040)
                {
                    IAPStatus_List.Add("AP Code 燒錄完成");
                }
                if ((tempIAPStatus & 0x0080) == 0x0080)
                {
                    IAPStatus_List.Add("AP Code Chksum 有 Error 狀態");
                }
                // The top bit picks exactly one of two mode texts, so any non-null status yields
                // at least one entry; e.g. 0x0000 gives only "AP Mode".
                if ((tempIAPStatus & 0x8000) == 0x8000)
                {
                    IAPStatus_List.Add("BootLoader Mode");
                }
                else
                {
                    IAPStatus_List.Add("AP Mode");
                }
            }
            return IAPStatus_List;
        }

        /// <summary>
        /// 以Ping方式偵測主機連線狀態
        /// </summary>
        /// <param name="times">持續偵測次數</param>
        /// <returns></returns>
        public bool PingDetect(int times)
        {
            using Ping pingSnder = new Ping();
            bool Status = false;
            int i = 0;
            i = 0;
            // Loops until a ping succeeds or the failure count passes times; the whole wait blocks
            // the calling thread.
            while (true)
            {
                // Each attempt pings Properties.Settings.Default.MSeriesDeviceIPAddress with a
                // 1000 ms timeout. Ping.Send throws PingException for some errors instead of
                // returning a status, and that exception is not caught here.
                if (pingSnder.Send(Properties.Settings.Default.MSeriesDeviceIPAddress, 1000).Status == IPStatus.Success)
                {
                    Status = true;
                    break;
                }
                else
                {
                    // Post-increment compares the old count, so times = 2 allows failures at i =
                    // 0, 1, 2 and 3, i.e. four pings (times + 2) before false. With every ping
                    // timing out, that takes about four seconds plus 30 ms of sleep. A times of -1
                    // or less gives a single ping.
                    if (i++ > times)
                    {
                        Status = false;
                        break;
                    }
                    else
                    {
                        // The 10 ms pause happens only after a failed ping that still leaves
                        // attempts.
                        Thread.Sleep(10);
                    }
                }
            }
            // True as soon as any single ping succeeds; false only after the retry count is used
            // up.
            return Status;

        }

        #endregion
    }
}
