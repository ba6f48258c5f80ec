/*
 * Builds device-specific command frames for a slot-based module and its sub-modules, sends each
 * through the shared ModbusRTUCtx, and turns the replies into models or success flags. Every
 * request starts with five bytes: a target ID, 0x10 for writes or 0x03 for reads, a sub-command
 * between 0xC1 and 0xC7, a byte count, then 0x00. Exactly that many content bytes follow. Each
 * method makes up to Math.Max(tryTimes, 1) attempts, and on replies of at least seven bytes it
 * mostly strips five leading and two trailing bytes to get the payload. Setters succeed only when
 * the payload starts with 0x81, and most readers demand an exact payload length and return null
 * once the attempts run out. The 0xC1 and 0xC6 writers and readers use mirrored byte layouts, so a
 * change to one side must be made to its counterpart.
 */
using System;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using HslCommunication;
using System.Collections.Generic;

namespace Fentavex.idesigner.FENTAVEXLib
{
    /// <summary>
    /// No method here writes to any field, so the calls may come in any order. Each one builds its
    /// own frame, retries on its own and parses its own reply.
    /// </summary>
    public abstract class IModbusRTU : IGeneral
    {
        /// <summary>
        /// The same context goes to the base class and is kept in m_Modbus. Every method below
        /// sends its frame through m_Modbus.FentavexDefine2.
        /// </summary>
        public IModbusRTU(ModbusRTUCtx modbus) : base(modbus) { m_Modbus = modbus; }

        /// <summary>
        /// 设置指定插槽模组的子模组配置
        /// </summary>
        /// <param name="slotID">指定的插槽ID</param>
        /// <param name="tempSubModuleConfig">子模组配置参数</param>
        /// <returns>执行是否成功</returns>
        public bool SetSubM_ModuleConfig(byte moduleModbusID, SubModule_Model subM_Status_ModuleModel, int tryTimes = 3)
        {
            //下发配置信息:SlotID(1)+CMD(1)+F_CMD(1)+长度(1)+地址(2)+指令内容
            byte[] configCmd = new byte[21];
            // Builds a 21-byte write frame: the five header bytes plus a 16-byte sub-module
            // record. The record's field order matches the one GetSubModuleConfig decodes, so the
            // two methods must change together.
            int index = 0;
            // The first byte addresses the target module and here carries the caller's
            // moduleModbusID. GetSubModuleNumType, GetModbusRTUSubModuleSize and
            // GetSubModulePollingRegisterData instead send 0x00 and put the slot in the content.
            configCmd[index++] = moduleModbusID;            // SlotID
            configCmd[index++] = 0x10;              // CMD
            configCmd[index++] = 0xC1;              // F_CMD
            // 0x10 is 16, the count of bytes after the fifth frame byte, which are offsets 5 to 20
            // of the 21-byte array. Every frame in this class keeps that rule: count = array
            // length - 5.
            configCmd[index++] = 0x10;              // 长度
            // Offset 4 is 0x00 in every frame built here. The sub-slot index that follows is the
            // first of the 16 counted bytes.
            configCmd[index++] = 0x00;              // 子插槽地址(2byte)
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleIndex;
            // 16-bit fields go out low byte first: a SubModuleType of 0x0102 is sent as 0x02 then
            // 0x01. GetSubModuleConfig puts that pair back together with |= (hi << 8).
            configCmd[index++] = (byte)(subM_Status_ModuleModel.SubModuleType & 0xFF);
            configCmd[index++] = (byte)((subM_Status_ModuleModel.SubModuleType >> 8) & 0xFF);
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleModbusID;
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleFunctionCode;
            // Address and size use the same low-then-high order, so an address of 300 (0x012C)
            // becomes 0x2C, 0x01 at offsets 10 and 11, and the size goes to offsets 12 and 13.
            configCmd[index++] = (byte)(subM_Status_ModuleModel.SubModuleAddress & 0xFF);
            configCmd[index++] = (byte)((subM_Status_ModuleModel.SubModuleAddress >> 8) & 0xFF);
            configCmd[index++] = (byte)(subM_Status_ModuleModel.SubModuleSize & 0xFF);
            configCmd[index++] = (byte)((subM_Status_ModuleModel.SubModuleSize >> 8) & 0xFF);
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModulePort;
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleByteSwap;
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleMode;
            // The delay time fills offsets 17 and 18, again low byte first.
            configCmd[index++] = (byte)(subM_Status_ModuleModel.SubModuleDelayTime & 0xFF);
            configCmd[index++] = (byte)((subM_Status_ModuleModel.SubModuleDelayTime >> 8) & 0xFF);
            // Two zero bytes bring the record to 16 bytes. GetSubModuleConfig reads the record
            // back but never uses these last two bytes.
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;

            // Math.Max guarantees at least one attempt even when tryTimes is 0 or negative. With
            // the default of 3, the same frame is sent up to three times.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                //发送数据
                OperateResult<byte[]> resultRefrash = m_Modbus.FentavexDefine2(configCmd);
                if (resultRefrash.IsSuccess == true)
                {
                    // Seven is the smallest reply the trim below can handle: 5 leading plus 2
                    // trailing bytes. A 7-byte reply therefore leaves an empty payload, which the
                    // next check rejects.
                    if (resultRefrash.Content.Length >= 7)
                    {
                        // RemoveBegin(5) then RemoveLast(2) drop the five leading and two trailing
                        // reply bytes, leaving the payload.
                        var buffer = resultRefrash.Content.RemoveBegin(5).RemoveLast(2);
                        if (buffer.Length > 0)
                        {
                            // Only a first payload byte of 0x81 counts as acceptance. Any other
                            // value gets the same treatment as a failed or short reply: a pause
                            // and another attempt.
                            if (buffer[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }

                // The 100 ms pause follows every unaccepted attempt, including the last. Three
                // refused attempts therefore block the calling thread for about 300 ms before
                // false comes back.
                System.Threading.Thread.Sleep(100);
            }

            // False only after every attempt failed or was refused. The result does not tell the
            // caller which of the two happened.
            return false;
        }

        /// <summary>
        /// 设置指定插槽模组的子模组配置
        /// </summary>
        /// <param name="slotID">指定的插槽ID</param>
        /// <param name="tempSubModuleConfig">子模组配置参数</param>
        /// <returns>执行是否成功</returns>
        public bool SetSubS_ModuleConfig(byte moduleModbusID, SubModule_Model subM_Status_ModuleModel, int tryTimes = 3)
        {
            //下发配置信息:SlotID(1)+CMD(1)+F_CMD(1)+长度(1)+地址(2)+指令内容
            byte[] configCmd = new byte[21];
            // Builds the same 21-byte 0xC1 frame as SetSubM_ModuleConfig, with the same field
            // offsets and little-endian 16-bit fields.
            int index = 0;
            configCmd[index++] = moduleModbusID;            // SlotID
            configCmd[index++] = 0x10;              // CMD
            configCmd[index++] = 0xC1;              // F_CMD
            configCmd[index++] = 0x10;              // 长度
            configCmd[index++] = 0x00;              // 子插槽地址(2byte)
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleIndex;
            configCmd[index++] = (byte)(subM_Status_ModuleModel.SubModuleType & 0xFF);
            configCmd[index++] = (byte)((subM_Status_ModuleModel.SubModuleType >> 8) & 0xFF);
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleModbusID;
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleFunctionCode;
            configCmd[index++] = (byte)(subM_Status_ModuleModel.SubModuleAddress & 0xFF);
            configCmd[index++] = (byte)((subM_Status_ModuleModel.SubModuleAddress >> 8) & 0xFF);
            configCmd[index++] = (byte)(subM_Status_ModuleModel.SubModuleSize & 0xFF);
            configCmd[index++] = (byte)((subM_Status_ModuleModel.SubModuleSize >> 8) & 0xFF);
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModulePort;
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleByteSwap;
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleMode;
            configCmd[index++] = (byte)(subM_Status_ModuleModel.SubModuleDelayTime & 0xFF);
            configCmd[index++] = (byte)((subM_Status_ModuleModel.SubModuleDelayTime >> 8) & 0xFF);
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;

            // Retry and acknowledgement handling match SetSubM_ModuleConfig: at least one attempt,
            // acceptance on a 0x81 first payload byte, and a 100 ms pause after each unaccepted
            // attempt.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                //发送数据
                OperateResult<byte[]> resultRefrash = m_Modbus.FentavexDefine2(configCmd);
                if (resultRefrash.IsSuccess == true)
                {
                    if (resultRefrash.Content.Length >= 7)
                    {
                        var buffer = resultRefrash.Content.RemoveBegin(5).RemoveLast(2);
                        if (buffer.Length > 0)
                        {
                            if (buffer[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }

                System.Threading.Thread.Sleep(100);
            }

            return false;
        }

        /// <summary>
        /// 设置指定插槽模组的子模组配置
        /// </summary>
        /// <param name="slotID">指定的插槽ID</param>
        /// <param name="tempSubModuleConfig">子模组配置参数</param>
        /// <returns>执行是否成功</returns>
        public bool SetSubF_ModuleConfig(byte moduleModbusID, SubModule_Model subM_Status_ModuleModel, int tryTimes = 3)
        {
            //下发配置信息:SlotID(1)+CMD(1)+F_CMD(1)+长度(1)+地址(2)+指令内容
            byte[] configCmd = new byte[21];
            // Same 0xC1 frame and count of 16 as SetSubM_ModuleConfig, except that the delay-time
            // bytes at offsets 17 and 18 are sent as zero. Whatever SubModuleDelayTime holds is
            // not transmitted.
            int index = 0;
            configCmd[index++] = moduleModbusID;            // SlotID
            configCmd[index++] = 0x10;              // CMD
            configCmd[index++] = 0xC1;              // F_CMD
            configCmd[index++] = 0x10;              // 长度
            configCmd[index++] = 0x00;              // 子插槽地址(2byte)
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleIndex;
            configCmd[index++] = (byte)(subM_Status_ModuleModel.SubModuleType & 0xFF);
            configCmd[index++] = (byte)((subM_Status_ModuleModel.SubModuleType >> 8) & 0xFF);
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleModbusID;
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleFunctionCode;
            configCmd[index++] = (byte)(subM_Status_ModuleModel.SubModuleAddress & 0xFF);
            configCmd[index++] = (byte)((subM_Status_ModuleModel.SubModuleAddress >> 8) & 0xFF);
            configCmd[index++] = (byte)(subM_Status_ModuleModel.SubModuleSize & 0xFF);
            configCmd[index++] = (byte)((subM_Status_ModuleModel.SubModuleSize >> 8) & 0xFF);
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModulePort;
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleByteSwap;
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleMode;
            // The other full setters put the delay time at offsets 17 and 18. Here those two bytes
            // and the two padding bytes are all zero.
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;

            // A refused or failed attempt waits 100 ms and resends the identical frame. After the
            // last attempt the method returns false.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                //发送数据
                OperateResult<byte[]> resultRefrash = m_Modbus.FentavexDefine2(configCmd);
                if (resultRefrash.IsSuccess == true)
                {
                    if (resultRefrash.Content.Length >= 7)
                    {
                        var buffer = resultRefrash.Content.RemoveBegin(5).RemoveLast(2);
                        if (buffer.Length > 0)
                        {
                            if (buffer[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }

                System.Threading.Thread.Sleep(100);
            }

            return false;
        }

        /// <summary>
        /// 设置指定插槽模组的子模组配置
        /// </summary>
        /// <param name="slotID">指定的插槽ID</param>
        /// <param name="tempSubModuleConfig">子模组配置参数</param>
        /// <returns>执行是否成功</returns>
        public bool SetOther_ModuleConfig(byte moduleModbusID, SubModule_Model subM_Status_ModuleModel, int tryTimes = 3)
        {
            //下发配置信息:SlotID(1)+CMD(1)+F_CMD(1)+长度(1)+地址(2)+指令内容
            byte[] configCmd = new byte[21];
            // Keeps the 21-byte 0xC1 layout but fills in only the sub-slot index, the 16-bit type
            // and the byte-swap flag. Every other record byte is sent as zero.
            int index = 0;
            configCmd[index++] = moduleModbusID;            // SlotID
            configCmd[index++] = 0x10;              // CMD
            configCmd[index++] = 0xC1;              // F_CMD
            configCmd[index++] = 0x10;              // 长度
            configCmd[index++] = 0x00;              // 子插槽地址(2byte)
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleIndex;
            configCmd[index++] = (byte)(subM_Status_ModuleModel.SubModuleType & 0xFF);
            configCmd[index++] = (byte)((subM_Status_ModuleModel.SubModuleType >> 8) & 0xFF);
            // Offsets 8 to 14, where the other setters put the Modbus ID, function code, address,
            // size and port, are zeroed.
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;
            // Byte swap sits at offset 15, the same position as in the other three 0xC1 setters.
            configCmd[index++] = (byte)subM_Status_ModuleModel.SubModuleByteSwap;
            // Offsets 16 to 20, which hold the mode, delay time and padding in
            // SetSubM_ModuleConfig, are zero.
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;


            // Same retry loop as the other setters: Math.Max(tryTimes, 1) attempts, each
            // unaccepted one followed by a 100 ms pause.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                //发送数据
                OperateResult<byte[]> resultRefrash = m_Modbus.FentavexDefine2(configCmd);
                if (resultRefrash.IsSuccess == true)
                {
                    if (resultRefrash.Content.Length >= 7)
                    {
                        var buffer = resultRefrash.Content.RemoveBegin(5).RemoveLast(2);
                        if (buffer.Length > 0)
                        {
                            if (buffer[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }

                System.Threading.Thread.Sleep(100);
            }

            return false;
        }

        /// <summary>
        /// 获取指定插槽模组指定编号子模组的配置
        /// </summary>
        /// <param name="slotID">指定的插槽ID</param>
        /// <param name="subSlotID">指定的子模组插槽ID</param>
        /// <returns></returns>
        public SubModule_Model GetSubModuleConfig(byte slotID, byte subSlotID, int tryTimes = 3)
        {
            // 获取插槽子模组配置信息:SlotID(1)+CMD(1)+F_CMD(1)+长度(1)+地址(2)+指令内容
            byte[] getInfoCmd = new byte[6];
            // Read request for one sub-module record: 0x03 with sub-command 0xC1 and a count of 1.
            // The single content byte is therefore subSlotID.
            int index = 0;
            getInfoCmd[index++] = slotID;
            getInfoCmd[index++] = 0x03;
            getInfoCmd[index++] = 0xC1;
            getInfoCmd[index++] = 0x01;
            getInfoCmd[index++] = 0x00;
            getInfoCmd[index++] = subSlotID;

            // Each pass sends the six-byte request again. A reply counts only if it succeeds, is
            // at least seven bytes long and carries exactly 16 payload bytes.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                //发送数据
                OperateResult<byte[]> resultRefrash = m_Modbus.FentavexDefine2(getInfoCmd);
                if (resultRefrash.IsSuccess == true)
                {
                    if (resultRefrash.Content.Length >= 7)
                    {
                        // index1 walks the payload from its first byte. Each ++ takes exactly one
                        // byte, in the order the 0xC1 setters write them.
                        int index1 = 0;
                        var buffer = resultRefrash.Content.RemoveBegin(5).RemoveLast(2);
                        int length = buffer.Length;
                        // The record must be exactly 16 bytes, and any other size counts as a bad
                        // reply. The pause sits here because continue skips the one at the bottom
                        // of the loop, so each attempt still waits 100 ms once.
                        if (length != 16)
                        {
                            System.Threading.Thread.Sleep(100);
                            continue;
                        }

                        // The object initializer sets the index from payload offset 0 and only the
                        // low byte of the type from offset 1. The high byte is merged on the next
                        // line.
                        SubModule_Model tempSubModule = new SubModule_Model()
                        {
                            SubModuleIndex = buffer[index1++],
                            SubModuleType = buffer[index1++],
                        };
                        // Rebuilds the little-endian pair: payload bytes 0x02, 0x01 at offsets 1
                        // and 2 give a type of 0x0102.
                        tempSubModule.SubModuleType |= (ushort)(buffer[index1++] << 8);
                        tempSubModule.SubModuleModbusID = buffer[index1++];
                        tempSubModule.SubModuleFunctionCode = buffer[index1++];
                        // Address and size are rebuilt the same way, from offsets 5–6 and 7–8. The
                        // Modbus ID and function code come from offsets 3 and 4.
                        tempSubModule.SubModuleAddress = buffer[index1++];
                        tempSubModule.SubModuleAddress |= (ushort)(buffer[index1++] << 8);
                        tempSubModule.SubModuleSize = buffer[index1++];
                        tempSubModule.SubModuleSize |= (ushort)(buffer[index1++] << 8);
                        tempSubModule.SubModulePort = buffer[index1++];
                        tempSubModule.SubModuleByteSwap = buffer[index1++];
                        tempSubModule.SubModuleMode = buffer[index1++];
                        // The delay time comes from offsets 12 and 13. Offsets 14 and 15, the
                        // setters' zero padding, are left unread.
                        tempSubModule.SubModuleDelayTime = buffer[index1++];
                        tempSubModule.SubModuleDelayTime |= (ushort)(buffer[index1++] << 8);

                        return tempSubModule;
                    }
                }

                System.Threading.Thread.Sleep(100);
            }

            // Null means no attempt produced a successful reply with a 16-byte payload. Callers
            // must check for null before reading any field.
            return null;
        }

        /// <summary>
        /// 清除指定插槽的子模组配置
        /// </summary>
        /// <param name="slotID">插槽号</param>
        /// <returns></returns>
        public bool ClearSubModuleConfig(byte slotID, int tryTimes = 3)
        {
            // 获取插槽子模组配置信息:SlotID(1)+CMD(1)+F_CMD(1)+长度(1)+地址(2)+指令内容
            byte[] getInfoCmd = new byte[5];
            // Clear request: 0x10 with sub-command 0xC2 and a count of 0. The frame is only the
            // five header bytes, with slotID as the first byte and no content.
            int index = 0;
            getInfoCmd[index++] = slotID;
            getInfoCmd[index++] = 0x10;
            getInfoCmd[index++] = 0xC2;
            getInfoCmd[index++] = 0x00;
            getInfoCmd[index++] = 0x00;

            // Up to Math.Max(tryTimes, 1) attempts, each unaccepted one followed by a 100 ms
            // pause.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                //发送数据
                OperateResult<byte[]> resultRefrash = m_Modbus.FentavexDefine2(getInfoCmd);
                if (resultRefrash.IsSuccess == true)
                {
                    if (resultRefrash.Content.Length >= 7)
                    {
                        var buffer = resultRefrash.Content.RemoveBegin(5).RemoveLast(2);
                        if (buffer.Length > 0)
                        {
                            // Acceptance uses the same rule as the setters: the first payload byte
                            // must be 0x81.
                            if (buffer[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }

                System.Threading.Thread.Sleep(100);
            }

            return false;
        }

        /// <summary>
        /// 获取插槽所有子模组的类型与功能码
        /// </summary>
        /// <param name="slotID">插槽ID</param>
        /// <returns></returns>
        public List<SubModule_Model> GetSubModuleNumType(byte slotID, int tryTimes = 3)
        {
            // 获取插槽子模组的类型与功能码指令:SlotID(1)+CMD(1)+F_CMD(1)+长度(1)+地址(2)+指令内容
            byte[] getInfoCmd = new byte[6];
            // Unlike GetSubModuleConfig, the first byte is 0x00. The slot travels as the single
            // content byte after sub-command 0xC4.
            int index = 0;
            getInfoCmd[index++] = 0x00;
            getInfoCmd[index++] = 0x03;
            getInfoCmd[index++] = 0xC4;
            getInfoCmd[index++] = 0x01;
            getInfoCmd[index++] = 0x00;
            getInfoCmd[index++] = slotID;

            // Any successful reply of seven or more bytes ends the loop with a list. Only failed
            // or shorter replies lead to a pause and a retry.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                //发送数据
                OperateResult<byte[]> resultRefrash = m_Modbus.FentavexDefine2(getInfoCmd);
                if (resultRefrash.IsSuccess == true)
                {
                    if (resultRefrash.Content.Length >= 7)
                    {
                        int index1 = 0;
                        // This reply is trimmed differently from the others: six leading bytes are
                        // dropped and the last two are kept. The loop bound below, not RemoveLast,
                        // keeps those two out of the records.
                        var buffer = resultRefrash.Content.RemoveBegin(6);
                        List<SubModule_Model> temp = new List<SubModule_Model>();
                        // Each record is three bytes: a 16-bit type, low byte first, and a
                        // one-byte function code.
                        while (true)
                        {
                            // A record is read while its start index is below Length - 2. With 3n
                            // record bytes plus 2 trailing bytes this yields exactly n records:
                            // for Length 11, records start at 0, 3 and 6, and index 9 stops the
                            // loop.
                            if (index1 < buffer.Length - 2)
                            {
                                ushort moduleType = buffer[index1++];
                                moduleType |= (ushort)(buffer[index1++] << 8);
                                byte moduleFunction = buffer[index1++];
                                // Only the type and function code are set on these models. Every
                                // other SubModule_Model property keeps the model's default.
                                temp.Add(new SubModule_Model()
                                {
                                    SubModuleType = moduleType,
                                    SubModuleFunctionCode = moduleFunction
                                });
                            }
                            else
                                break;
                        }

                        // A successful reply that leaves two or fewer bytes after the trim gives
                        // an empty list, not null. Null is returned only when every attempt failed
                        // or came back shorter than seven bytes.
                        return temp;
                    }
                }

                System.Threading.Thread.Sleep(100);
            }

            return null;
        }

        /// <summary>
        /// 获取指定子模组内外端输入输出数据大小
        /// </summary>
        public ModbusRTU_Model GetModbusRTUSubModuleSize(byte slotID, int tryTimes = 3)
        {
            // 获取插槽子模组配置信息:SlotID(1)+CMD(1)+F_CMD(1)+长度(1)+地址(2)+指令内容
            byte[] getInfoCmd = new byte[6];
            // Size query: first byte 0x00, sub-command 0xC5 and the slot as the one content byte,
            // the same request shape as GetSubModuleNumType.
            int index = 0;
            getInfoCmd[index++] = 0x00;
            getInfoCmd[index++] = 0x03;
            getInfoCmd[index++] = 0xC5;
            getInfoCmd[index++] = 0x01;
            getInfoCmd[index++] = 0x00;
            getInfoCmd[index++] = slotID;

            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                //发送数据
                OperateResult<byte[]> resultRefrash = m_Modbus.FentavexDefine2(getInfoCmd);
                if (resultRefrash.IsSuccess == true)
                {
                    if (resultRefrash.Content.Length >= 7)
                    {
                        int index1 = 0;
                        var buffer = resultRefrash.Content.RemoveBegin(5).RemoveLast(2);
                        int length = buffer.Length;
                        // The payload must be exactly 6 bytes: two one-byte counts followed by two
                        // 16-bit sizes. Other lengths pause once for 100 ms and go to the next
                        // attempt.
                        if (length != 6)
                        {
                            System.Threading.Thread.Sleep(100);
                            continue;
                        }

                        // Example: payload 02 01 10 00 08 00 gives an input count of 2, an output
                        // count of 1, an input size of 0x0010 = 16 and an output size of 0x0008 =
                        // 8.
                        var tempMudule = new ModbusRTU_Model()
                        {
                            SubModuleInputCount = buffer[index1++],
                            SubModuleOutputCount = buffer[index1++],
                            SubModuleInputSize = buffer[index1++],
                        };
                        // Each size is rebuilt low byte first, with the high byte shifted by 8 and
                        // OR-ed in as a short.
                        tempMudule.SubModuleInputSize |= (short)(buffer[index1++] << 8);
                        tempMudule.SubModuleOutputSize = buffer[index1++];
                        tempMudule.SubModuleOutputSize |= (short)(buffer[index1++] << 8);

                        return tempMudule;
                    }
                }

                System.Threading.Thread.Sleep(100);
            }

            // Null after the last unsuccessful attempt, whether the send failed, the reply was
            // short or the payload was not 6 bytes.
            return null;
        }

        /// <summary>
        /// 设置Modbus RTU端口配置信息
        /// </summary>
        /// <returns></returns>
        public bool SetModbusRTUPortConfig(byte slotID, ModbusRTUPortConfig_Model tempModbusRTUPortConfig, int tryTimes = 3)
        {
            //下发配置信息:SlotID(1)+CMD(1)+F_CMD(1)+长度(1)+地址(2)+指令内容
            byte[] configCmd = new byte[29];
            // Builds a 29-byte frame: five header bytes plus a 24-byte port record.
            // GetModbusRTUPortConfig decodes that record in the same order.
            int index = 0;
            configCmd[index++] = slotID;            // SlotID
            configCmd[index++] = 0x10;              // CMD
            configCmd[index++] = 0xC6;              // F_CMD
            // 0x18 = 24, the bytes from offset 5 through offset 28.
            configCmd[index++] = 0x18;              // 长度
            configCmd[index++] = 0x00;              // 地址
            // The port number is the first record byte. GetModbusRTUPortConfig reads it back from
            // payload offset 0.
            configCmd[index++] = tempModbusRTUPortConfig.Port;
            configCmd[index++] = (byte)tempModbusRTUPortConfig.Mode;
            configCmd[index++] = (byte)tempModbusRTUPortConfig.SerialMode;
            configCmd[index++] = (byte)tempModbusRTUPortConfig.Format;
            // BaudRate is carried in a single byte at offset 9.
            configCmd[index++] = (byte)tempModbusRTUPortConfig.BaudRate;
            // Offsets 10 to 12 are sent as zero. GetModbusRTUPortConfig skips the matching three
            // payload bytes.
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;
            configCmd[index++] = 0x00;
            configCmd[index++] = (byte)tempModbusRTUPortConfig.DataInputHandleMode;
            configCmd[index++] = (byte)tempModbusRTUPortConfig.DataOutputMode;
            configCmd[index++] = (byte)tempModbusRTUPortConfig.CharPitch;
            // CMDDelayTime, OutputModuleReturnTime, ResponseTime and CMDResponseTimeout are 16-bit
            // values written low byte first. A CMDDelayTime of 500 (0x01F4), for example, becomes
            // 0xF4, 0x01.
            configCmd[index++] = (byte)(tempModbusRTUPortConfig.CMDDelayTime & 0xFF);
            configCmd[index++] = (byte)((tempModbusRTUPortConfig.CMDDelayTime >> 8) & 0xFF);
            configCmd[index++] = (byte)(tempModbusRTUPortConfig.OutputModuleReturnTime & 0xFF);
            configCmd[index++] = (byte)((tempModbusRTUPortConfig.OutputModuleReturnTime >> 8) & 0xFF);
            configCmd[index++] = (byte)tempModbusRTUPortConfig.OutputModuleControlEnable;
            configCmd[index++] = (byte)tempModbusRTUPortConfig.OutputModuleControlMode;
            configCmd[index++] = (byte)tempModbusRTUPortConfig.PowerOnOutputModuleControlMode;
            // SlaveID takes one byte at offset 23, between the three output-control bytes and the
            // response time.
            configCmd[index++] = (byte)tempModbusRTUPortConfig.SlaveID;
            configCmd[index++] = (byte)(tempModbusRTUPortConfig.ResponseTime & 0xFF);
            configCmd[index++] = (byte)((tempModbusRTUPortConfig.ResponseTime >> 8) & 0xFF);
            configCmd[index++] = (byte)(tempModbusRTUPortConfig.CMDResponseTimeout & 0xFF);
            configCmd[index++] = (byte)((tempModbusRTUPortConfig.CMDResponseTimeout >> 8) & 0xFF);
            // The return mode fills offset 28, the last byte, which brings index to 29, the array
            // length.
            configCmd[index++] = (byte)tempModbusRTUPortConfig.CommunicationReturnMode;

            // Acceptance and retry follow the setters above: a 0x81 first payload byte returns
            // true, anything else waits 100 ms before the next attempt.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                //发送数据
                OperateResult<byte[]> resultRefrash = m_Modbus.FentavexDefine2(configCmd);
                if (resultRefrash.IsSuccess == true)
                {
                    if (resultRefrash.Content.Length >= 7)
                    {
                        var buffer = resultRefrash.Content.RemoveBegin(5).RemoveLast(2);
                        if (buffer.Length > 0)
                        {
                            if (buffer[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }

                System.Threading.Thread.Sleep(100);
            }

            return false;
        }

        /// <summary>
        /// 获取指定端口的配置信息
        /// </summary>
        /// <param name="PortIndex"></param>
        /// <returns></returns>
        public ModbusRTUPortConfig_Model GetModbusRTUPortConfig(byte slotID, byte PortIndex, int tryTimes = 3)
        {
            // The model is created once before the loop. It is returned only after a 24-byte
            // payload has filled every field; otherwise the method returns null.
            ModbusRTUPortConfig_Model ModbusRTUPortConfig = new ModbusRTUPortConfig_Model();

            // 获取插槽子模组配置信息:SlotID(1)+CMD(1)+F_CMD(1)+长度(1)+地址(2)+指令内容
            byte[] getInfoCmd = new byte[6];
            // Request for one port's record: slotID first, read command 0x03, the setter's
            // sub-command 0xC6 and PortIndex as the one content byte.
            int index = 0;
            getInfoCmd[index++] = slotID;
            getInfoCmd[index++] = 0x03;
            getInfoCmd[index++] = 0xC6;
            getInfoCmd[index++] = 0x01;
            getInfoCmd[index++] = 0x00;
            getInfoCmd[index++] = PortIndex;

            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                //发送数据
                OperateResult<byte[]> resultRefrash = m_Modbus.FentavexDefine2(getInfoCmd);
                if (resultRefrash.IsSuccess == true)
                {
                    if (resultRefrash.Content.Length >= 7)
                    {
                        int index1 = 0;
                        var buffer = resultRefrash.Content.RemoveBegin(5).RemoveLast(2);
                        int length = buffer.Length;
                        // The payload must be exactly 24 bytes, the record size
                        // SetModbusRTUPortConfig writes. A different size gets one pause and
                        // another attempt.
                        if (length != 24)
                        {
                            System.Threading.Thread.Sleep(100);
                            continue;
                        }

                        ModbusRTUPortConfig.Port = buffer[index1++];
                        ModbusRTUPortConfig.Mode = (byte)buffer[index1++];
                        ModbusRTUPortConfig.SerialMode = (byte)buffer[index1++];
                        ModbusRTUPortConfig.Format = buffer[index1++];
                        ModbusRTUPortConfig.BaudRate = buffer[index1++];
                        // Payload offsets 5 to 7 are skipped; the setter sends these three bytes
                        // as zero.
                        index1++;
                        index1++;
                        index1++;

                        ModbusRTUPortConfig.DataInputHandleMode = buffer[index1++];
                        ModbusRTUPortConfig.DataOutputMode = buffer[index1++];

                        ModbusRTUPortConfig.CharPitch = buffer[index1++];

                        // The 16-bit fields are rebuilt low byte first, mirroring the setter's
                        // split. Bytes F4 01 give 0x01F4 = 500.
                        ModbusRTUPortConfig.CMDDelayTime = buffer[index1++];
                        ModbusRTUPortConfig.CMDDelayTime |= (ushort)(buffer[index1++] << 8);
                        ModbusRTUPortConfig.OutputModuleReturnTime = buffer[index1++];
                        ModbusRTUPortConfig.OutputModuleReturnTime |= (ushort)(buffer[index1++] << 8);

                        ModbusRTUPortConfig.OutputModuleControlEnable= buffer[index1++];
                        ModbusRTUPortConfig.OutputModuleControlMode = buffer[index1++];
                        ModbusRTUPortConfig.PowerOnOutputModuleControlMode = buffer[index1++];

                        // SlaveID comes from payload offset 18, and the response time from offsets
                        // 19 and 20.
                        ModbusRTUPortConfig.SlaveID = buffer[index1++];
                        ModbusRTUPortConfig.ResponseTime = buffer[index1++];
                        ModbusRTUPortConfig.ResponseTime |= (ushort)(buffer[index1++] << 8);
                        ModbusRTUPortConfig.CMDResponseTimeout = buffer[index1++];
                        ModbusRTUPortConfig.CMDResponseTimeout |= (ushort)(buffer[index1++] << 8);


                        // The last record byte, offset 23, is the return mode, so all 24 bytes are
                        // used.
                        ModbusRTUPortConfig.CommunicationReturnMode = buffer[index1++];

                        return ModbusRTUPortConfig;
                    }
                }

                System.Threading.Thread.Sleep(100);
            }

            // Null when no attempt produced a successful 24-byte payload.
            return null;
        }

        /// <summary>
        /// 获取指定子模组对应轮询寄存器数据
        /// </summary>
        public PollingInfo_Model GetSubModulePollingRegisterData(byte slotID, byte subModuleSlotID, string subModuleName, int tryTimes = 3)
        {
            // 获取插槽子模组配置信息:SlotID(1)+CMD(1)+F_CMD(1)+长度(1)+地址(2)+指令内容
            byte[] getInfoCmd = new byte[7];
            // Polling request: first byte 0x00, sub-command 0xC7 and a count of 2, covering the
            // slot and the sub-module slot as the two content bytes.
            uint index = 0;
            getInfoCmd[index++] = 0x00;
            getInfoCmd[index++] = 0x03;
            getInfoCmd[index++] = 0xC7;
            getInfoCmd[index++] = 0x02;
            getInfoCmd[index++] = 0x00;
            getInfoCmd[index++] = slotID;
            getInfoCmd[index++] = subModuleSlotID;

            // The request is resent on each pass until a payload of the size expected for
            // subModuleName arrives or the attempts run out.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                //发送数据
                OperateResult<byte[]> resultRefrash = m_Modbus.FentavexDefine2(getInfoCmd);
                if (resultRefrash.IsSuccess == true)
                {
                    if (resultRefrash.Content.Length >= 7)
                    {
                        // status is the read cursor into the payload and starts at the
                        // polling-status byte.
                        int status = 0;
                        var buffer = resultRefrash.Content.RemoveBegin(5).RemoveLast(2);
                        // length counts the data bytes after that status byte: a 17-byte payload
                        // gives 16.
                        int length = buffer.Length - 1;

                        PollingInfo_Model tempInfo = new PollingInfo_Model();
                        // The first payload byte is stored as the polling status before any size
                        // check. If the size below does not match, this object is dropped and the
                        // next attempt builds a new one.
                        tempInfo.PollingStatus = buffer[status++];
                        tempInfo.ModbusRTURegisterData = new List<byte>();

                        // subModuleName selects the expected data size by substring match.
                        // Branches are tested top to bottom and the first hit wins, so a name
                        // containing tokens from two groups gets the earlier group's size. Bit
                        // names need one byte per 8 bits, word names two bytes per word, and byte
                        // names their own count.
                        if (subModuleName.Contains("SubM_Read_008Bit")
                            || subModuleName.Contains("SubM_Write_008Bit")
                            || subModuleName.Contains("SubS_Read_001Bytes")
                            || subModuleName.Contains("SubS_Write_001Bytes")
                            || subModuleName.Contains("SubM_Status_08Dev")
                            || subModuleName.Contains("SubMS_Status_08Dev")
                            || subModuleName.Contains("SubM_Control_Output_08Dev"))          // 1B
                        {
                            // A size mismatch pauses 100 ms and starts the next attempt with a
                            // fresh request.
                            if(length != 1)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            // For example, SubM_Read_008Bit is 8 bits, so exactly one data byte is
                            // copied after the status byte.
                            tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                        }
                        else if (subModuleName.Contains("SubM_Read_01Words")
                            || subModuleName.Contains("SubM_Read_016Bit")
                            || subModuleName.Contains("SubM_Write_01Words")
                            || subModuleName.Contains("SubM_Write_016Bit")
                            || subModuleName.Contains("SubS_Read_001Words")
                            || subModuleName.Contains("SubS_Read_002Bytes")
                            || subModuleName.Contains("SubS_Write_001Words")
                            || subModuleName.Contains("SubS_Write_002Bytes")
                            || subModuleName.Contains("SubF_Read_001Words")
                            || subModuleName.Contains("SubF_Write_001Words")
                            || subModuleName.Contains("SubM_Status_16Dev")
                            || subModuleName.Contains("SubMS_Status_16Dev")
                            || subModuleName.Contains("SubM_Control_Output_16Dev"))          // 1W/2B
                        {
                            // Two bytes: 16 bits, one word or two bytes, so SubM_Read_016Bit and
                            // SubS_Read_002Bytes both expect 2. The 16-device status and
                            // output-control names count one bit per device.
                            if (length != 2)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 2; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Read_024Bit")
                            || subModuleName.Contains("SubM_Write_024Bit")
                            || subModuleName.Contains("SubM_Status_24Dev")
                            || subModuleName.Contains("SubMS_Status_24Dev")
                            || subModuleName.Contains("SubM_Control_Output_24Dev")
                            || subModuleName.Contains("SubS_ErrorInfo_3Port"))       // 3B
                        {
                            // Three bytes: 24 bits, or 24 devices at one bit each for the status
                            // and output-control names. SubS_ErrorInfo_3Port also expects 3.
                            if (length != 3)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 3; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Read_02Words")
                            || subModuleName.Contains("SubM_Read_032Bit")
                            || subModuleName.Contains("SubM_Write_02Words")
                            || subModuleName.Contains("SubM_Write_032Bit")
                            || subModuleName.Contains("SubS_Read_002Words")
                            || subModuleName.Contains("SubS_Read_004Bytes")
                            || subModuleName.Contains("SubS_Write_002Words")
                            || subModuleName.Contains("SubS_Write_004Bytes")
                            || subModuleName.Contains("SubF_Read_002Words")
                            || subModuleName.Contains("SubF_Write_002Words")
                            || subModuleName.Contains("SubM_Status_32Dev")
                            || subModuleName.Contains("SubMS_Status_32Dev")
                            || subModuleName.Contains("SubM_Control_Output_32Dev"))          // 2W/4B
                        {
                            // Four bytes: 32 bits, 2 words or 4 bytes. The 32-device status and
                            // output-control names follow the same one-bit-per-device count.
                            if (length != 4)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 4; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Read_040Bit")
                            || subModuleName.Contains("SubM_Write_040Bit"))           // 5B
                        {
                            // 40 bits / 8 = 5 data bytes.
                            if (length != 5)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 5; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Write_048Bit")
                            || subModuleName.Contains("SubM_Polling_Time")
                            || subModuleName.Contains("SubM_Read_03Words")
                            || subModuleName.Contains("SubM_Read_048Bit")
                            || subModuleName.Contains("SubM_Write_03Words"))      // 3W/6B
                        {
                            // Six bytes: 48 bits or 3 words. SubM_Polling_Time also expects 6.
                            if (length != 6)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 6; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Write_056Bit")
                            || subModuleName.Contains("SubM_Read_056Bit"))            // 7B
                        {
                            // 56 bits / 8 = 7 data bytes.
                            if (length != 7)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 7; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Read_064Bit")
                            || subModuleName.Contains("SubM_Read_04Words")
                            || subModuleName.Contains("SubM_Write_04Words")
                            || subModuleName.Contains("SubM_Write_064Bit")
                            || subModuleName.Contains("SubS_Read_004Words")
                            || subModuleName.Contains("SubS_Read_008Bytes")
                            || subModuleName.Contains("SubS_Write_004Words")
                            || subModuleName.Contains("SubS_Write_008Bytes")
                            || subModuleName.Contains("SubF_Read_004Words")
                            || subModuleName.Contains("SubF_Write_004Words"))          // 4W/8B
                        {
                            // Eight bytes: 64 bits, 4 words or 8 bytes.
                            if (length != 8)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 8; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Read_072Bit")
                            || subModuleName.Contains("SubM_Write_072Bit"))           // 9B
                        {
                            // 72 bits / 8 = 9 data bytes.
                            if (length != 9)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 9; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Write_080Bit")
                            || subModuleName.Contains("SubM_Read_05Words")
                            || subModuleName.Contains("SubM_Read_080Bit")
                            || subModuleName.Contains("SubM_Write_05Words"))      // 5W/10B
                        {
                            // Ten bytes: 80 bits or 5 words × 2.
                            if (length != 10)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 10; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Write_088Bit")
                            || subModuleName.Contains("SubM_Read_088Bit"))          //11B
                        {
                            // 88 bits / 8 = 11 data bytes.
                            if (length != 11)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 11; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Read_096Bit")
                            || subModuleName.Contains("SubM_Write_06Words")
                            || subModuleName.Contains("SubM_Write_096Bit")
                            || subModuleName.Contains("SubM_Read_06Words"))      // 6W/12B
                        {
                            // Twelve bytes: 96 bits or 6 words × 2.
                            if (length != 12)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 12; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Read_104Bit")
                            || subModuleName.Contains("SubM_Write_104Bit"))       //13B
                        {
                            // 104 bits / 8 = 13 data bytes.
                            if (length != 13)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 13; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Write_112Bit")
                            || subModuleName.Contains("SubM_Read_07Words")
                            || subModuleName.Contains("SubM_Read_112Bit")
                            || subModuleName.Contains("SubM_Write_07Words"))      // 7W/14B
                        {
                            // Fourteen bytes: 112 bits or 7 words × 2.
                            if (length != 14)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 14; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Write_120Bit")
                            || subModuleName.Contains("SubM_Read_120Bit"))         //15B
                        {
                            // 120 bits / 8 = 15 data bytes.
                            if (length != 15)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 15; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Read_08Words")
                            || subModuleName.Contains("SubM_Read_128Bit")
                            || subModuleName.Contains("SubM_Write_08Words")
                            || subModuleName.Contains("SubM_Write_128Bit")
                            || subModuleName.Contains("SubS_Read_008Words")
                            || subModuleName.Contains("SubS_Read_016Bytes")
                            || subModuleName.Contains("SubS_Write_008Words")
                            || subModuleName.Contains("SubS_Write_016Bytes")
                            || subModuleName.Contains("SubF_Read_008Words")
                            || subModuleName.Contains("SubF_Write_008Words")
                            || subModuleName.Contains("SubM_ErrorInfo_08Dev")
                            || subModuleName.Contains("SubMS_ErrorInfo_08Dev")
                            || subModuleName.Contains("SubF_Control_Status"))          // 8W/16B
                        {
                            // Sixteen bytes: 128 bits, 8 words or 16 bytes. The 8-device
                            // error-info names expect two bytes per device, and
                            // SubF_Control_Status also expects 16.
                            if (length != 16)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 16; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Write_09Words")
                            || subModuleName.Contains("SubM_Read_09Words"))        // 9W
                        {
                            // Nine words at two bytes each give 18 data bytes, which is a 19-byte
                            // payload including the status byte.
                            if (length != 18)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 18; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Read_10Words")
                            || subModuleName.Contains("SubM_Write_10Words"))       // 10W
                        {
                            // 10 words × 2 = 20 data bytes.
                            if (length != 20)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 20; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Write_11Words")
                            || subModuleName.Contains("SubM_Read_11Words"))        // 11W
                        {
                            // 11 words × 2 = 22 data bytes.
                            if (length != 22)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 22; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Read_12Words")
                            || subModuleName.Contains("SubM_Write_12Words"))          // 12W
                        {
                            // 12 words × 2 = 24 data bytes.
                            if (length != 24)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 24; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Write_13Words")
                            || subModuleName.Contains("SubM_Read_13Words"))           // 13W
                        {
                            // 13 words × 2 = 26 data bytes.
                            if (length != 26)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 26; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Read_14Words")
                            || subModuleName.Contains("SubM_Write_14Words"))          // 14W
                        {
                            // 14 words × 2 = 28 data bytes.
                            if (length != 28)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 28; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Write_15Words")
                            || subModuleName.Contains("SubM_Read_15Words"))         // 15W
                        {
                            // 15 words × 2 = 30 data bytes.
                            if (length != 30)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 30; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_Read_16Words")
                            || subModuleName.Contains("SubM_Write_16Words")
                            || subModuleName.Contains("SubS_Read_016Words")
                            || subModuleName.Contains("SubS_Read_032Bytes")
                            || subModuleName.Contains("SubS_Write_016Words")
                            || subModuleName.Contains("SubS_Write_032Bytes")
                            || subModuleName.Contains("SubF_Read_016Words")
                            || subModuleName.Contains("SubF_Write_016Words")
                            || subModuleName.Contains("SubM_ErrorInfo_16Dev")
                            || subModuleName.Contains("SubMS_ErrorInfo_16Dev"))         // 16W
                        {
                            // Thirty-two bytes: 16 words, 32 bytes, or 16 devices of error info at
                            // two bytes each.
                            if (length != 32)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 32; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubM_ErrorInfo_24Dev")
                            || subModuleName.Contains("SubMS_ErrorInfo_24Dev"))         // 48B
                        {
                            // 24 devices × 2 bytes of error info = 48 data bytes.
                            if (length != 48)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 48; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubS_Read_032Words")
                            || subModuleName.Contains("SubS_Read_064Bytes")
                            || subModuleName.Contains("SubS_Write_032Words")
                            || subModuleName.Contains("SubS_Write_064Bytes")
                            || subModuleName.Contains("SubF_Read_032Words")
                            || subModuleName.Contains("SubF_Write_032Words")
                            || subModuleName.Contains("SubM_ErrorInfo_32Dev")
                            || subModuleName.Contains("SubMS_ErrorInfo_32Dev"))        // 64B
                        {
                            // Sixty-four bytes: 32 words, 64 bytes, or 32 devices × 2 bytes of
                            // error info.
                            if (length != 64)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 64; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubS_Read_064Words")
                            || subModuleName.Contains("SubS_Read_128Bytes")
                            || subModuleName.Contains("SubS_Write_064Words")
                            || subModuleName.Contains("SubS_Write_128Bytes")
                            || subModuleName.Contains("SubF_Read_064Words")
                            || subModuleName.Contains("SubF_Write_064Words"))        // 128B
                        {
                            // 128 data bytes: 64 words × 2 or 128 bytes.
                            if (length != 128)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 128; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubF_Write_128Words")
                            || subModuleName.Contains("SubS_Read_128Words")
                            || subModuleName.Contains("SubS_Read_256Bytes")
                            || subModuleName.Contains("SubS_Write_128Words")
                            || subModuleName.Contains("SubS_Write_256Bytes")
                            || subModuleName.Contains("SubF_Read_128Words"))      // 256B
                        {
                            // 256 data bytes: 128 words × 2 or 256 bytes. Both SubF_Read_128Words
                            // and SubF_Write_128Words land here.
                            if (length != 256)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 256; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }
                        else if (subModuleName.Contains("SubF_Read_256Words")
                            || subModuleName.Contains("SubF_Write_256Words")
                            || subModuleName.Contains("SubS_Read_256Words")
                            || subModuleName.Contains("SubS_Read_512Bytes")
                            || subModuleName.Contains("SubS_Write_256Words")
                            || subModuleName.Contains("SubS_Write_512Bytes"))         // 512B
                        {
                            // 512 data bytes: 256 words × 2 or 512 bytes, the largest size
                            // checked. The bytes are copied one at a time into
                            // ModbusRTURegisterData.
                            if (length != 512)
                            {
                                System.Threading.Thread.Sleep(100);
                                continue;
                            }

                            for (int j = 0; j < 512; j++)
                            {
                                tempInfo.ModbusRTURegisterData.Add(buffer[status++]);
                            }
                        }

                        // Reached after a matching size check, or when no group matched. In the
                        // second case the status byte comes back with an empty data list, and the
                        // payload length is never checked.
                        return tempInfo;
                    }
                }
            }

            // Null when every attempt failed, came back shorter than seven bytes, or carried a
            // data size that did not fit the name's group.
            return null;
        }
    }
}
