/*
 * Writes the configuration held in the screen's bus model to the physical devices over Modbus TCP
 * and returns any failures as message text, with an empty string meaning success. One routine
 * configures a gateway alone: its Ethernet settings and four RS485 ports. The other walks a mixed
 * list of a gateway and I/O modules, checking each module's presence and reported type before
 * writing its parameters and, outside import mode, its new Modbus ID. Every device call goes
 * through m_MSeriesGWGeneral after InitModbus_TCP has opened a connection to the address stored in
 * Settings. Both routines store the gateway's new IP back into Settings, so the next connection
 * uses it. Module ID changes are mirrored into the shared m_SlaveInfoList and
 * _MSeriesBusChildList, and the gateway's baud-rate step later reads from m_SlaveInfoList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Fentavex.idesigner.Models.Modules;
using Fentavex.idesigner.Models;
using Newtonsoft.Json;
using System.IO.Compression;
using i_Designer.Service.LanguageSwitchService.ViewModels;
using System.Threading;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using System.Management;
using HslCommunication.ModBus;
using static HslCommunication.StringResources;
using i_Designer.Properties;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    /// <summary>
    /// XtraUserControl M系列 线上文章
    /// </summary>
    internal partial class UcMSeriesOnlineArticle : XtraUserControl
    {
        #region GWRM01N 保存&导入 
        /// <summary>
        /// GWRM01N 保存操作
        /// </summary>
        /// <param name="busChildList">子设备集合</param>
        /// <returns>错误信息</returns>
        private string GWRM01N_SaveProcess(List<MSeriesBusChild> busChildList)
        {
            // The alias points at the caller's list and is not a copy; entries are only read here,
            // and nothing in the list is replaced.
            List<MSeriesBusChild> mSeriesBusChildList = busChildList;
            // A single failure flag: no setter stops the sequence, so every value is still written
            // after one write fails, and only the final message shows that something failed.
            bool IsAllSuccess = true;
            //保存网关设备
            try
            {
                //先通过2502连接设备
                if (!InitModbus_TCP(Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
                {
                    // A failed connection returns the connection message before any write, so the
                    // device is untouched and Settings keeps the old address.
                    return m_LocalMessage_Model.MessageInfo_12;
                }
                //设置IP
                string CurrentEthernetIP = mSeriesBusChildList[0].CurrentGatewayModel.EthernetIP;
                // Each setter returns false on failure instead of throwing. The flag is cleared,
                // but the next setter is still attempted.
                if (!m_MSeriesGWGeneral.SetIP(CurrentEthernetIP))
                {
                    IsAllSuccess = false;
                }
                //设置子网掩码
                string CurrentEthernetMask = mSeriesBusChildList[0].CurrentGatewayModel.EthernetMask;
                if (!m_MSeriesGWGeneral.SetMask(CurrentEthernetMask))
                {
                    IsAllSuccess = false;
                }
                //设置网关
                string CurrentEthernetGateway = mSeriesBusChildList[0].CurrentGatewayModel.EthernetGateway;
                if (!m_MSeriesGWGeneral.SetGateway(CurrentEthernetGateway))
                {
                    IsAllSuccess = false;
                }
                //设置RS485串口即相关属性
                for (int i = 0; i < 4; i++)
                {
                    // The loop index 0–3 is passed to every setter as the port number. Each of the
                    // seven per-port lists read in this loop must hold at least four elements; a
                    // shorter list throws ArgumentOutOfRangeException partway through, leaving
                    // earlier ports already written, and the catch turns it into the returned
                    // message.
                    ushort? CurrentRS485Mode = mSeriesBusChildList[0].CurrentGatewayModel.RS485Mode[i];
                    ushort? CurrentRS485Timeout = mSeriesBusChildList[0].CurrentGatewayModel.RS485Timeout[i];
                    // The values are nullable and are handed to the setter as they are. Whatever a
                    // null means is decided inside m_MSeriesGWGeneral, not here.
                    if (!m_MSeriesGWGeneral.SetRS485ModeAndTimeout((byte)i, CurrentRS485Mode, CurrentRS485Timeout))
                    {
                        IsAllSuccess = false;
                    }
                    ushort? CurrentRS485BaudRate = mSeriesBusChildList[0].CurrentGatewayModel.RS485BaudRate[i];
                    if (!m_MSeriesGWGeneral.SetRS485BaudRate((byte)i, CurrentRS485BaudRate))
                    {
                        IsAllSuccess = false;
                    }
                    ushort? CurrentRS485Parity = mSeriesBusChildList[0].CurrentGatewayModel.RS485Parity[i];
                    if (!m_MSeriesGWGeneral.SetRS485Parity((byte)i, CurrentRS485Parity))
                    {
                        IsAllSuccess = false;
                    }
                    ushort? CurrentRS485StopBits = mSeriesBusChildList[0].CurrentGatewayModel.RS485StopBits[i];
                    if (!m_MSeriesGWGeneral.SetRS485StopBits((byte)i, CurrentRS485StopBits))
                    {
                        IsAllSuccess = false;
                    }
                    string CurrentRS485IP = mSeriesBusChildList[0].CurrentGatewayModel.RS485IP[i];
                    if (!m_MSeriesGWGeneral.SetRS485IP((byte)i, CurrentRS485IP))
                    {
                        IsAllSuccess = false;
                    }
                    // Start and end IDs are read together because SetRS485IDRange takes them as
                    // one pair for the port.
                    byte? CurrentRS485MappingStartID = mSeriesBusChildList[0].CurrentGatewayModel.RS485MappingStartID[i];
                    byte? CurrentRS485MappingEndID = mSeriesBusChildList[0].CurrentGatewayModel.RS485MappingEndID[i];
                    if (!m_MSeriesGWGeneral.SetRS485IDRange((byte)i, CurrentRS485MappingStartID, CurrentRS485MappingEndID))
                    {
                        IsAllSuccess = false;
                    }
                }
                //运行上述各种设置
                if (!m_MSeriesGWGeneral.SetFlash())
                {
                    IsAllSuccess = false;
                }
                // SetFlash and SetNetwork are called only after every individual setter above, so
                // they run on the complete set of values written in this call. A failure in either
                // only clears the flag.
                if (!m_MSeriesGWGeneral.SetNetwork())
                {
                    IsAllSuccess = false;
                }
                //IP延时处理
                Thread.Sleep(12000);//等待落盘完成
                // The 12-second block holds the calling thread before the new address is recorded.
                // If this runs on the UI thread, the screen does not respond for that time.
                string errorMessage = string.Empty;
                if (!IsAllSuccess)
                {
                    // The device name and MessageInfo_17 are joined with no separator, for example
                    // Name "X" plus text "Y" gives "XY".
                    errorMessage = errorMessage + mSeriesBusChildList[0].Name + m_LocalMessage_Model.MessageInfo_17;
                    return errorMessage;
                }
                // The new address is saved only when every write succeeded. Every later
                // InitModbus_TCP call connects to this value, so a wrong IP here points later
                // saves at that wrong address.
                Settings.Default.MSeriesDeviceIPAddress = mSeriesBusChildList[0].CurrentGatewayModel.EthernetIP;
                Settings.Default.Save();

                // Both branches end the same way: the error text when something failed, otherwise
                // an empty string, which callers treat as success.
                if (errorMessage != string.Empty) return errorMessage;
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Any exception, including bad indexes in the model lists, becomes the return
                // value. Writes already sent before the exception stay on the device, and Settings
                // is not updated.
                return ex.Message;
            }
        }
        #endregion

        #region GWRM02 保存&导入 

        /// <summary>
        /// GWRM02 保存操作
        /// </summary>
        /// <param name="busChildList">子设备集合</param>
        /// <param name="isImportMode">导入模式（跳过修改ModbusID）</param>
        /// <returns>错误信息</returns>
        private string GWRM02N_SaveProcess(List<MSeriesBusChild> busChildList, bool isImportMode = false)
        {
            List<MSeriesBusChild> mSeriesBusChildList = busChildList;
            // Collects the Modbus IDs of modules that were missing, of the wrong type or failed a
            // write, each followed by ", ", for example "3, 7, ". The trailing separator is cut
            // off when the message is built.
            string CommunitionErrorID = string.Empty;
            // Collects, in the same "id, " format, the module IDs whose baud-rate write sequence
            // failed during the gateway step.
            string BuadRateModeErrorID = string.Empty;
            // Cleared only inside the gateway branch, which itself returns as soon as the flag is
            // false.
            bool IsAllSuccess = true;
            //保存网关设备
            try
            {
                //先通过502连接设备
                if (!InitModbus_TCP(Settings.Default.MSeriesDeviceIPAddress, 502, 300, 1000))
                {
                    // Module writes go over this port-502 connection. If it cannot be opened,
                    // nothing at all is written.
                    return m_LocalMessage_Model.MessageInfo_12;
                }
                // Walks the list from the end. When the gateway entry sits at index 0, as the
                // reads of index 0 below assume, every module is written over the 502 connection
                // first. The gateway branch then runs last, applies the module baud rates,
                // reconnects on 2502 and changes the network settings.
                for (int i = mSeriesBusChildList.Count - 1; i >= 0; i--)
                {
                    // Per-entry flag. A failure here records this module's ID in a list but does
                    // not stop the loop, so the remaining entries are still processed.
                    bool TempSuccess = true;//用于处理临时个人验证，动作结果成功与否
                    // Names are compared exactly and case-sensitively. An entry whose name matches
                    // no branch is skipped without any error being recorded.
                    if (mSeriesBusChildList[i].Name == "GFGW-RM02N")
                    {
                        // The module baud-rate step only runs when the list holds more than the
                        // gateway entry itself.
                        if (mSeriesBusChildList.Count > 1)
                        {
                            // Only port 0's baud code is looked at. Codes 11 and 13 skip the
                            // module baud-rate step entirely, while every other code goes on to
                            // the switch below.
                            if (mSeriesBusChildList[i].CurrentGatewayModel.RS485BaudRate[0] != 11
                                && mSeriesBusChildList[i].CurrentGatewayModel.RS485BaudRate[0] != 13)
                            {
                                // Uses m_SlaveInfoList rather than the parameter list. Because the
                                // gateway is usually reached last, its SlaveID values have already
                                // been rewritten to any new IDs by the module branches, so the
                                // writes address modules by their new IDs.
                                for (int SlaveIDIndex = 0; SlaveIDIndex < m_SlaveInfoList.Count; SlaveIDIndex++)
                                {
                                    TempSuccess = true;
                                    // Convert.ToByte throws OverflowException for an ID above 255.
                                    // The catch then ends the whole save with that message.
                                    byte CurrentModbusID = Convert.ToByte(m_SlaveInfoList[SlaveIDIndex].SlaveID);
                                    // Each module's write sequence starts with SetDataProtect and
                                    // ends with SetDataEffective for the same ID. The module
                                    // branches below follow the same bracket.
                                    if (!m_MSeriesGWGeneral.SetDataProtect(CurrentModbusID))
                                    {
                                        TempSuccess = false;
                                    }
                                    // Starts at 8, and any code not listed leaves it at 8. The
                                    // cases shift the code down by one, so code 5 gives 4 and code
                                    // 10 gives 9, except code 12, which gives 10.
                                    ushort? buadRateMode = 8;
                                    switch (mSeriesBusChildList[i].CurrentGatewayModel.RS485BaudRate[0])
                                    {
                                        case 1:
                                            buadRateMode = 0;
                                            break;
                                        case 2:
                                            buadRateMode = 1;
                                            break;
                                        case 3:
                                            buadRateMode = 2;
                                            break;
                                        case 4:
                                            buadRateMode = 3;
                                            break;
                                        case 5:
                                            buadRateMode = 4;
                                            break;
                                        case 6:
                                            buadRateMode = 5;
                                            break;
                                        case 7:
                                            buadRateMode = 6;
                                            break;
                                        case 8:
                                            buadRateMode = 7;
                                            break;
                                        case 9:
                                            buadRateMode = 8;
                                            break;
                                        case 10:
                                            buadRateMode = 9;
                                            break;
                                        case 12:
                                            buadRateMode = 10;
                                            break;
                                        default:
                                            break;
                                    }
                                    // Sends the mapped baud value together with port 0's
                                    // communication mode, cast to ushort?, to the module with this
                                    // ID in one call.
                                    if (!m_MSeriesGWGeneral.SetBuadRateAndMode(CurrentModbusID, buadRateMode, (ushort?)mSeriesBusChildList[i].CurrentGatewayModel.RS485CommunicationMode[0]))
                                    {
                                        TempSuccess = false;
                                    }
                                    if (!m_MSeriesGWGeneral.SetDataEffective(CurrentModbusID))
                                    {
                                        TempSuccess = false;
                                    }
                                    if (!TempSuccess)
                                    {
                                        // Only the ID is recorded. The message later shows it with
                                        // MessageInfo_42 in brackets to tell baud failures apart
                                        // from communication failures.
                                        BuadRateModeErrorID = BuadRateModeErrorID + CurrentModbusID.ToString() + ", ";//记录当前设备的Modbus ID
                                    }
                                }
                            }
                        }

                        //通过2502连接设备
                        if (!InitModbus_TCP(Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
                        {
                            // Modules written before this point keep their new settings even when
                            // this reconnect fails. Only the connection message is returned, and
                            // the collected IDs are dropped.
                            return m_LocalMessage_Model.MessageInfo_12;
                        }

                        //通过2502连接设备，修改GWRM02的一些参数
                        //设置IP
                        string CurrentEthernetIP = mSeriesBusChildList[i].CurrentGatewayModel.EthernetIP;
                        // The same address setters as the single-gateway routine, here applied to
                        // the current entry's gateway model over the 2502 connection.
                        if (!m_MSeriesGWGeneral.SetIP(CurrentEthernetIP))
                        {
                            IsAllSuccess = false;
                        }
                        //设置子网掩码
                        string CurrentEthernetMask = mSeriesBusChildList[i].CurrentGatewayModel.EthernetMask;
                        if (!m_MSeriesGWGeneral.SetMask(CurrentEthernetMask))
                        {
                            IsAllSuccess = false;
                        }
                        //设置网关
                        string CurrentEthernetGateway = mSeriesBusChildList[i].CurrentGatewayModel.EthernetGateway;
                        if (!m_MSeriesGWGeneral.SetGateway(CurrentEthernetGateway))
                        {
                            IsAllSuccess = false;
                        }
                        //设置RS485串口即相关属性，但是只有单个应用RS485
                        for (int j = 0; j < 1; j++)
                        {
                            // The loop runs for j = 0 only, so only port 0 is configured. The
                            // per-port lists therefore only need one element here.
                            ushort? CurrentRS485Mode = mSeriesBusChildList[i].CurrentGatewayModel.RS485Mode[j];
                            ushort? CurrentRS485Timeout = mSeriesBusChildList[i].CurrentGatewayModel.RS485Timeout[j];
                            if (!m_MSeriesGWGeneral.SetRS485ModeAndTimeout((byte)j, CurrentRS485Mode, CurrentRS485Timeout))
                            {
                                IsAllSuccess = false;
                            }
                            ushort? CurrentRS485BaudRate = mSeriesBusChildList[i].CurrentGatewayModel.RS485BaudRate[j];
                            if (!m_MSeriesGWGeneral.SetRS485BaudRate((byte)j, CurrentRS485BaudRate))
                            {
                                IsAllSuccess = false;
                            }
                            ushort? CurrentRS485Parity = mSeriesBusChildList[i].CurrentGatewayModel.RS485Parity[j];
                            if (!m_MSeriesGWGeneral.SetRS485Parity((byte)j, CurrentRS485Parity))
                            {
                                IsAllSuccess = false;
                            }
                            ushort? CurrentRS485StopBits = mSeriesBusChildList[i].CurrentGatewayModel.RS485StopBits[j];
                            if (!m_MSeriesGWGeneral.SetRS485StopBits((byte)j, CurrentRS485StopBits))
                            {
                                IsAllSuccess = false;
                            }
                            string CurrentRS485IP = mSeriesBusChildList[i].CurrentGatewayModel.RS485IP[j];
                            if (!m_MSeriesGWGeneral.SetRS485IP((byte)j, CurrentRS485IP))
                            {
                                IsAllSuccess = false;
                            }
                            byte? CurrentRS485MappingStartID = mSeriesBusChildList[i].CurrentGatewayModel.RS485MappingStartID[j];
                            byte? CurrentRS485MappingEndID = mSeriesBusChildList[i].CurrentGatewayModel.RS485MappingEndID[j];
                            if (!m_MSeriesGWGeneral.SetRS485IDRange((byte)j, CurrentRS485MappingStartID, CurrentRS485MappingEndID))
                            {
                                IsAllSuccess = false;
                            }
                        }
                        //运行上述各种设置
                        if (!m_MSeriesGWGeneral.SetFlash())
                        {
                            IsAllSuccess = false;
                        }
                        if (!m_MSeriesGWGeneral.SetNetwork())
                        {
                            IsAllSuccess = false;
                        }
                        //IP延时处理
                        Thread.Sleep(12000);//等待落盘完成
                        // After the 12-second block, a gateway failure returns at once. Any module
                        // IDs already collected in CommunitionErrorID or BuadRateModeErrorID are
                        // not part of this message.
                        if (!IsAllSuccess)
                        {
                            return mSeriesBusChildList[i].Name + m_LocalMessage_Model.MessageInfo_17;
                        }
                        // The stored address is read from the first list entry's gateway model,
                        // and the next save connects to it.
                        Settings.Default.MSeriesDeviceIPAddress = mSeriesBusChildList[0].CurrentGatewayModel.EthernetIP;
                        Settings.Default.Save();
                    }
                    else if (mSeriesBusChildList[i].Name == "GFDI-RM01N" || mSeriesBusChildList[i].Name == "GFDO-RM01N" || mSeriesBusChildList[i].Name == "GFDO-RM02N")
                    {
                        // ModbusID is a string and is parsed here. Non-numeric text or a value
                        // above 255 throws, and the outer catch ends the whole save with that
                        // message.
                        byte CurrentModbusID = Convert.ToByte(mSeriesBusChildList[i].ModbusID);
                        // The presence check and the type check both run even when the first
                        // fails. These calls pass 0 or omit the trailing argument, whereas the
                        // other module branches pass 3; the argument is kept as each branch has
                        // it.
                        if (!m_MSeriesGWGeneral.GetSlaveIDAlive(CurrentModbusID, 0))
                        {
                            TempSuccess = false;
                        }
                        // ModuleNameConvert turns the reported type into a name. A mismatch with
                        // the configured name counts as a communication error, just like an absent
                        // module.
                        string CurrentModuleName = ModuleNameConvert(m_MSeriesGWGeneral.GetModuleType(CurrentModbusID));
                        if (CurrentModuleName != mSeriesBusChildList[i].Name)
                        {
                            TempSuccess = false;
                        }
                        //连接错误汇总
                        if (!TempSuccess)
                        {
                            // The ID recorded is the module's current ID, and no parameters are
                            // written to a module that failed either check.
                            CommunitionErrorID = CommunitionErrorID + CurrentModbusID.ToString() + ", ";//记录当前设备的Modbus ID
                        }
                        else
                        {
                            if (!m_MSeriesGWGeneral.SetDataProtect(CurrentModbusID))
                            {
                                TempSuccess = false;
                            }
                            //modbusID需要特殊处理，当用户模拟导入时候，需要跳过这个环节
                            byte newModbusID = ((IModule_Model)mSeriesBusChildList[i].CurrentDigitalModel).ModbusID.Value;
                            // In import mode the ID write is skipped, so the device keeps its ID
                            // and the lists below are not remapped.
                            if (!isImportMode)
                            {
                                if (!m_MSeriesGWGeneral.SetModbusID(CurrentModbusID, newModbusID))
                                {
                                    TempSuccess = false;
                                }
                            }
                            // Sent after the ID change and still addressed to the old ID. The
                            // entry only counts as successful if this call succeeds too.
                            if (!m_MSeriesGWGeneral.SetDataEffective(CurrentModbusID))
                            {
                                TempSuccess = false;
                            }

                            if (!TempSuccess)
                            {
                                CommunitionErrorID = CommunitionErrorID + CurrentModbusID.ToString() + ", ";//记录当前设备的Modbus ID
                            }
                            else if (!isImportMode)
                            {
                                //自由转移ID处理
                                SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                // Finds the slave entry by the old ID, then the bus entry with the
                                // same ID text. If either lookup finds nothing, the next lines
                                // throw NullReferenceException and the catch stops the save,
                                // leaving the remaining entries unwritten.
                                MSeriesBusChild tempBusChild = _MSeriesBusChildList.Find(m => m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                // Both shared lists are changed to the new ID, so the gateway's
                                // baud-rate step and later reads of _MSeriesBusChildList address
                                // the module under its new ID.
                                tempSlaveInfo.SlaveID = newModbusID;
                                tempBusChild.ModbusID = newModbusID.ToString();
                            }
                        }
                    }
                    else if (mSeriesBusChildList[i].Name == "GFDI-RM02N")
                    {
                        byte CurrentModbusID = Convert.ToByte(mSeriesBusChildList[i].ModbusID);
                        // From here on, the presence and type checks and all later writes pass 3
                        // as the trailing argument.
                        if (!m_MSeriesGWGeneral.GetSlaveIDAlive(CurrentModbusID, 3))
                        {
                            TempSuccess = false;
                        }
                        string CurrentModuleName = ModuleNameConvert(m_MSeriesGWGeneral.GetModuleType(CurrentModbusID, 3));
                        if (CurrentModuleName != mSeriesBusChildList[i].Name)
                        {
                            TempSuccess = false;
                        }
                        //连接错误汇总
                        if (!TempSuccess)
                        {
                            CommunitionErrorID = CommunitionErrorID + CurrentModbusID.ToString() + ", ";//记录当前设备的Modbus ID
                        }
                        else
                        {
                            if (!m_MSeriesGWGeneral.SetDataProtect(CurrentModbusID, 3))
                            {
                                TempSuccess = false;
                            }
                            // This branch writes both filter settings from the digital model,
                            // enable first and then time, before the ID change.
                            if (!m_MSeriesGWGeneral.SetFilterEnable(CurrentModbusID, mSeriesBusChildList[i].CurrentDigitalModel.FilterEnable, 3))
                            {
                                TempSuccess = false;
                            }
                            if (!m_MSeriesGWGeneral.SetFilterTime(CurrentModbusID, mSeriesBusChildList[i].CurrentDigitalModel.FilterTime, 3))
                            {
                                TempSuccess = false;
                            }
                            //modbusID需要特殊处理，当用户模拟导入时候，需要跳过这个环节
                            byte newModbusID = ((IModule_Model)mSeriesBusChildList[i].CurrentDigitalModel).ModbusID.Value;
                            if (!isImportMode)
                            {
                                if (!m_MSeriesGWGeneral.SetModbusID(CurrentModbusID, newModbusID))
                                {
                                    TempSuccess = false;
                                }
                            }
                            if (!m_MSeriesGWGeneral.SetDataEffective(CurrentModbusID))
                            {
                                TempSuccess = false;
                            }
                            if (!TempSuccess)
                            {
                                CommunitionErrorID = CommunitionErrorID + CurrentModbusID.ToString() + ", ";//记录当前设备的Modbus ID
                            }
                            else if (!isImportMode)
                            {
                                //自由转移ID处理
                                SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                // Same remap as in the digital branch: the old ID is looked up,
                                // and both shared lists take the new ID.
                                MSeriesBusChild tempBusChild = _MSeriesBusChildList.Find(m => m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = newModbusID;
                                tempBusChild.ModbusID = newModbusID.ToString();
                            }
                        }
                    }
                    else if (mSeriesBusChildList[i].Name == "GFAI-RM10" || mSeriesBusChildList[i].Name == "GFAO-RM10"
                       || mSeriesBusChildList[i].Name == "GFAX-RM10" || mSeriesBusChildList[i].Name == "GFAI-RM10N")
                    {
                        // Analog modules of the RM10 group. This is the only analog branch that
                        // also writes the voltage mode.
                        byte CurrentModbusID = Convert.ToByte(mSeriesBusChildList[i].ModbusID);
                        if (!m_MSeriesGWGeneral.GetSlaveIDAlive(CurrentModbusID, 3))
                        {
                            TempSuccess = false;
                        }
                        string CurrentModuleName = ModuleNameConvert(m_MSeriesGWGeneral.GetModuleType(CurrentModbusID, 3));
                        if (CurrentModuleName != mSeriesBusChildList[i].Name)
                        {
                            TempSuccess = false;
                        }
                        //连接错误汇总
                        if (!TempSuccess)
                        {
                            CommunitionErrorID = CommunitionErrorID + CurrentModbusID.ToString() + ", ";//记录当前设备的Modbus ID
                        }
                        else
                        {
                            if (!m_MSeriesGWGeneral.SetDataProtect(CurrentModbusID, 3))
                            {
                                TempSuccess = false;
                            }
                            //GFAX-RM10，GFAO-RM10，GFAI-RM10
                            List<byte?> CurrentAnalogVoltageMode = mSeriesBusChildList[i].CurrentAnalogModel.AnalogVoltageMode;
                            // The voltage-mode list is sent whole. The setter receives the
                            // nullable entries as they are, with no filtering here.
                            if (!m_MSeriesGWGeneral.SetAnalogVoltageMode(CurrentModbusID, CurrentAnalogVoltageMode, 3))
                            {
                                TempSuccess = false;
                            }
                            List<short?> CurrentOffSet = mSeriesBusChildList[i].CurrentAnalogModel.Offset;
                            // Offsets are a list of nullable shorts sent in one call.
                            if (!m_MSeriesGWGeneral.SetOffset(CurrentModbusID, CurrentOffSet, 3))
                            {
                                TempSuccess = false;
                            }
                            Analog_Model temp_Analog_Model = mSeriesBusChildList[i].CurrentAnalogModel;
                            // SetLimit receives the whole analog model, not single fields, so it
                            // can read whatever limit values it needs.
                            if (!m_MSeriesGWGeneral.SetLimit(CurrentModbusID, temp_Analog_Model, 3))
                            {
                                TempSuccess = false;
                            }

                            //modbusID需要特殊处理，当用户模拟导入时候，需要跳过这个环节
                            byte newModbusID = ((IModule_Model)mSeriesBusChildList[i].CurrentAnalogModel).ModbusID.Value;
                            if (!isImportMode)
                            {
                                if (!m_MSeriesGWGeneral.SetModbusID(CurrentModbusID, newModbusID, 3))
                                {
                                    TempSuccess = false;
                                }
                            }
                            if (!m_MSeriesGWGeneral.SetDataEffective(CurrentModbusID, 3))
                            {
                                TempSuccess = false;
                            }
                            if (!TempSuccess)
                            {
                                CommunitionErrorID = CommunitionErrorID + CurrentModbusID.ToString() + ", ";//记录当前设备的Modbus ID
                            }
                            else if (!isImportMode)
                            {
                                //自由转移ID处理
                                SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                MSeriesBusChild tempBusChild = _MSeriesBusChildList.Find(m => m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = newModbusID;
                                tempBusChild.ModbusID = newModbusID.ToString();
                            }
                        }
                    }
                    else if (mSeriesBusChildList[i].Name == "GFAI-RM11" || mSeriesBusChildList[i].Name == "GFAO-RM11"
                      || mSeriesBusChildList[i].Name == "GFAX-RM11" || mSeriesBusChildList[i].Name == "GFAI-RM11N"
                      || mSeriesBusChildList[i].Name == "GFAI-RM20" || mSeriesBusChildList[i].Name == "GFAO-RM20"
                      || mSeriesBusChildList[i].Name == "GFAX-RM20" || mSeriesBusChildList[i].Name == "GFAI-RM20N"
                      || mSeriesBusChildList[i].Name == "GFAI-RM21" || mSeriesBusChildList[i].Name == "GFAO-RM21"
                      || mSeriesBusChildList[i].Name == "GFAX-RM21" || mSeriesBusChildList[i].Name == "GFAI-RM21N")
                    {
                        // Analog modules of the RM11, RM20 and RM21 groups. Compared with the RM10
                        // branch, the voltage-mode write is left out.
                        byte CurrentModbusID = Convert.ToByte(mSeriesBusChildList[i].ModbusID);
                        if (!m_MSeriesGWGeneral.GetSlaveIDAlive(CurrentModbusID, 3))
                        {
                            TempSuccess = false;
                        }
                        string CurrentModuleName = ModuleNameConvert(m_MSeriesGWGeneral.GetModuleType(CurrentModbusID, 3));
                        if (CurrentModuleName != mSeriesBusChildList[i].Name)
                        {
                            TempSuccess = false;
                        }
                        //连接错误汇总
                        if (!TempSuccess)
                        {
                            CommunitionErrorID = CommunitionErrorID + CurrentModbusID.ToString() + ", ";//记录当前设备的Modbus ID
                        }
                        else
                        {
                            if (!m_MSeriesGWGeneral.SetDataProtect(CurrentModbusID, 3))
                            {
                                TempSuccess = false;
                            }
                            List<short?> CurrentOffSet = mSeriesBusChildList[i].CurrentAnalogModel.Offset;
                            // The same offset and limit writes as the RM10 branch, both addressed
                            // to the current ID with trailing argument 3.
                            if (!m_MSeriesGWGeneral.SetOffset(CurrentModbusID, CurrentOffSet, 3))
                            {
                                TempSuccess = false;
                            }
                            Analog_Model temp_Analog_Model = mSeriesBusChildList[i].CurrentAnalogModel;
                            if (!m_MSeriesGWGeneral.SetLimit(CurrentModbusID, temp_Analog_Model, 3))
                            {
                                TempSuccess = false;
                            }
                            //modbusID需要特殊处理，当用户模拟导入时候，需要跳过这个环节
                            byte newModbusID = ((IModule_Model)mSeriesBusChildList[i].CurrentAnalogModel).ModbusID.Value;
                            if (!isImportMode)
                            {
                                if (!m_MSeriesGWGeneral.SetModbusID(CurrentModbusID, newModbusID, 3))
                                {
                                    TempSuccess = false;
                                }
                            }
                            //修改后进行实时生效
                            if (!m_MSeriesGWGeneral.SetDataEffective(CurrentModbusID, 3))
                            {
                                TempSuccess = false;
                            }
                            if (!TempSuccess)
                            {
                                CommunitionErrorID = CommunitionErrorID + CurrentModbusID.ToString() + ", ";//记录当前设备的Modbus ID
                            }
                            else if (!isImportMode)
                            {
                                //自由转移ID处理
                                SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                MSeriesBusChild tempBusChild = _MSeriesBusChildList.Find(m => m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = newModbusID;
                                tempBusChild.ModbusID = newModbusID.ToString();
                            }
                        }
                    }
                    else if (mSeriesBusChildList[i].Name == "GFRT-RM01")
                    {
                        // Temperature module. It gets its own model, with a parameter block and
                        // offsets but no limits.
                        byte CurrentModbusID = Convert.ToByte(mSeriesBusChildList[i].ModbusID);
                        if (!m_MSeriesGWGeneral.GetSlaveIDAlive(CurrentModbusID, 3))
                        {
                            TempSuccess = false;
                        }
                        string CurrentModuleName = ModuleNameConvert(m_MSeriesGWGeneral.GetModuleType(CurrentModbusID, 3));
                        if (CurrentModuleName != mSeriesBusChildList[i].Name)
                        {
                            TempSuccess = false;
                        }
                        //连接错误汇总
                        if (!TempSuccess)
                        {
                            CommunitionErrorID = CommunitionErrorID + CurrentModbusID.ToString() + ", ";//记录当前设备的Modbus ID
                        }
                        else
                        {
                            if (!m_MSeriesGWGeneral.SetDataProtect(CurrentModbusID, 3))
                            {
                                TempSuccess = false;
                            }
                            // A new RT_Model is built carrying only the ID and the three RTD
                            // fields, so SetRTDParam gets those four values and none of the
                            // model's other properties.
                            RT_Model temp_RT_Model = new RT_Model()
                            {
                                ModbusID = ((IModule_Model)mSeriesBusChildList[i].CurrentRTModel).ModbusID,
                                ResistanceMode = mSeriesBusChildList[i].CurrentRTModel.ResistanceMode,
                                WiringMode = mSeriesBusChildList[i].CurrentRTModel.WiringMode,
                                TemperatureUnit = mSeriesBusChildList[i].CurrentRTModel.TemperatureUnit
                            };
                            if (!m_MSeriesGWGeneral.SetRTDParam(CurrentModbusID, temp_RT_Model))
                            {
                                TempSuccess = false;
                            }
                            List<short?> CurrentOffSet = mSeriesBusChildList[i].CurrentRTModel.Offset;
                            // This offset write omits the trailing 3 that the presence check, ID
                            // change and SetDataEffective in this branch pass.
                            if (!m_MSeriesGWGeneral.SetOffset(CurrentModbusID, CurrentOffSet))
                            {
                                TempSuccess = false;
                            }
                            //modbusID需要特殊处理，当用户模拟导入时候，需要跳过这个环节
                            byte newModbusID = ((IModule_Model)mSeriesBusChildList[i].CurrentRTModel).ModbusID.Value;
                            if (!isImportMode)
                            {
                                if (!m_MSeriesGWGeneral.SetModbusID(CurrentModbusID, newModbusID, 3))
                                {
                                    TempSuccess = false;
                                }
                            }
                            if (!m_MSeriesGWGeneral.SetDataEffective(CurrentModbusID, 3))
                            {
                                TempSuccess = false;
                            }
                            if (!TempSuccess)
                            {
                                CommunitionErrorID = CommunitionErrorID + CurrentModbusID.ToString() + ", ";//记录当前设备的Modbus ID
                            }
                            else if (!isImportMode)
                            {
                                //自由转移ID处理
                                SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                MSeriesBusChild tempBusChild = _MSeriesBusChildList.Find(m => m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = newModbusID;
                                tempBusChild.ModbusID = newModbusID.ToString();
                            }
                        }
                    }
                    else if (mSeriesBusChildList[i].Name == "GFAR-RM10" || mSeriesBusChildList[i].Name == "GFAR-RM11"
                      || mSeriesBusChildList[i].Name == "GFAR-RM20" || mSeriesBusChildList[i].Name == "GFAR-RM21")
                    {
                        // Relay modules. Only the ID change is written between protect and
                        // effective, with no other parameters.
                        byte CurrentModbusID = Convert.ToByte(mSeriesBusChildList[i].ModbusID);
                        if (!m_MSeriesGWGeneral.GetSlaveIDAlive(CurrentModbusID, 3))
                        {
                            TempSuccess = false;
                        }
                        string CurrentModuleName = ModuleNameConvert(m_MSeriesGWGeneral.GetModuleType(CurrentModbusID, 3));
                        if (CurrentModuleName != mSeriesBusChildList[i].Name)
                        {
                            TempSuccess = false;
                        }
                        //连接错误汇总
                        if (!TempSuccess)
                        {
                            CommunitionErrorID = CommunitionErrorID + CurrentModbusID.ToString() + ", ";//记录当前设备的Modbus ID
                        }
                        else
                        {
                            if (!m_MSeriesGWGeneral.SetDataProtect(CurrentModbusID, 3))
                            {
                                TempSuccess = false;
                            }
                            //modbusID需要特殊处理，当用户模拟导入时候，需要跳过这个环节
                            byte newModbusID = ((IModule_Model)mSeriesBusChildList[i].CurrentRelayModel).ModbusID.Value;
                            if (!isImportMode)
                            {
                                if (!m_MSeriesGWGeneral.SetModbusID(CurrentModbusID, newModbusID, 3))
                                {
                                    TempSuccess = false;
                                }
                            }
                            if (!m_MSeriesGWGeneral.SetDataEffective(CurrentModbusID, 3))
                            {
                                TempSuccess = false;
                            }
                            if (!TempSuccess)
                            {
                                CommunitionErrorID = CommunitionErrorID + CurrentModbusID.ToString() + ", ";//记录当前设备的Modbus ID
                            }
                            else if (!isImportMode)
                            {
                                //自由转移ID处理
                                SlaveModuleInfo_Model tempSlaveInfo = m_SlaveInfoList.Find(m => m.SlaveID == CurrentModbusID);
                                MSeriesBusChild tempBusChild = _MSeriesBusChildList.Find(m => m.ModbusID == tempSlaveInfo.SlaveID.ToString());
                                tempSlaveInfo.SlaveID = newModbusID;
                                tempBusChild.ModbusID = newModbusID.ToString();
                            }
                        }
                    }
                }
                //统一把ID提示出来
                string errorMessage = string.Empty;
                // Message parts are joined with "/" after each part, so a message with both ID
                // groups ends with "/".
                if (!IsAllSuccess)
                {
                    errorMessage = errorMessage + mSeriesBusChildList[0].Name + m_LocalMessage_Model.MessageInfo_17 + "/";
                }
                if (BuadRateModeErrorID != string.Empty)
                {
                    // Removes the last two characters, the trailing ", ", so "3, 7, " becomes "3,
                    // 7". The string is known to be non-empty here.
                    BuadRateModeErrorID = BuadRateModeErrorID.Remove(BuadRateModeErrorID.Length - 2, 2);
                    // With IDs 3 and 7 the part reads MessageInfo_22 + "3, 7" + "(" +
                    // MessageInfo_42 + ")/".
                    errorMessage = errorMessage + m_LocalMessage_Model.MessageInfo_22 + BuadRateModeErrorID + "(" + m_LocalMessage_Model.MessageInfo_42 + ")/";
                }
                if (CommunitionErrorID != string.Empty)
                {
                    CommunitionErrorID = CommunitionErrorID.Remove(CommunitionErrorID.Length - 2, 2);
                    // Communication failures use the same layout with MessageInfo_17 in the
                    // brackets, and they follow the baud-rate part when both are present.
                    errorMessage = errorMessage + m_LocalMessage_Model.MessageInfo_22 + CommunitionErrorID + "(" + m_LocalMessage_Model.MessageInfo_17 + ")/";
                }
                if (errorMessage != string.Empty)
                {
                    // A non-empty message may list both groups together. The gateway and modules
                    // not listed were still written.
                    return errorMessage;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Any exception ends the walk at the current entry. Entries already processed keep
                // their device writes and any list remapping, while later entries are left
                // untouched.
                return ex.Message;
            }
        }
        #endregion
    }
}
