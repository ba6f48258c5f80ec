/*
 * Builds Modbus TCP requests byte by byte for the gateway-to-master link and decodes the replies
 * at fixed offsets. Settings at 0x40NN are read with function 0x03 and their counterparts at
 * 0x60NN are written with function 0x10 at the same NN (0 to 9). The words at 0x5000 to 0x5002
 * hold protect, effective and system status, 0x7000 holds the slave count with two-register slave
 * entries from 0x7002 on, and 0x4000, 0x8002, 0xD000, 0xE000 and 0xF000 are read per slave ID.
 * Each HslCommunication OperateResult is checked with IsSuccess before decoding, and every getter
 * that returns a byte returns reply byte 10, the low half of the first register. Failed reads give
 * 0, an empty string, an empty or partial list, or an unfilled model, and every write that sends a
 * frame discards its reply.
 */
using Fentavex.idesigner.Models.MSeries;
using HslCommunication;
using System;
using System.Collections.Generic;

namespace Fentavex.idesigner.FENTAVEXLib.MSeries
{
    /// <summary>
    /// Wraps the gateway-to-master register map. Every request is built by hand as a Modbus TCP
    /// frame (the MBAP header followed by the PDU) and sent through QuaberelDefineTCP_GW_TO_MS.
    /// Each method uses a fresh or re-filled buffer, so the methods share no state beyond the link.
    /// </summary>
    public class M_GW_TO_MS_General//GW_TO_MS統合
    {
        /// <summary>
        /// Set only by the constructor and shared by every method of the instance; no method checks
        /// it for null.
        /// </summary>
        private ModbusRTUCtx m_Modbus = null;
         /// <summary>
         /// Keeps the given link; nothing is sent until one of the methods below is called.
         /// </summary>
         public M_GW_TO_MS_General(ModbusRTUCtx modbus)
        {
            m_Modbus = modbus;
        }
        /// <summary>
        /// 取得子站資料
        /// </summary>
        /// <param name="slavesCount"></param>
        /// <returns></returns>
        public List<MSeriesSimpleSlavePlus_Model> GW_TO_MS_GetSlavesInfo(int slavesCount)
        {
            // Entries are added in slave order, one per successful request, so after a failed
            // request the list holds only the slaves read before it.
            List<MSeriesSimpleSlavePlus_Model> slavesInfo = new List<MSeriesSimpleSlavePlus_Model>();

            // One 12-byte buffer serves every pass: all 12 bytes are rewritten before each send,
            // so nothing from the previous request carries over.
            byte[] data = new byte[12];
            for (int i = 0; i < slavesCount; i++)
            {
                int index = 0;
                // Bytes 0-3 are the transaction and protocol IDs, both 0; bytes 4-5 give the
                // length 6, which counts the unit ID, function code, two address bytes and two
                // quantity bytes that follow.
                data[index++] = 0x00;
                data[index++] = 0x00;
                data[index++] = 0x00;
                data[index++] = 0x00;
                data[index++] = 0;
                data[index++] = 6;//7byte 以後還有幾個byte
                // The unit ID is fixed at 1 here, unlike the getters further down that address a
                // masterID or slaveID.
                data[index++] = 0x01;//0  主站對應位置
                data[index++] = 0x03; //1 功能碼讀取
                data[index++] = 0x70; //2 暫存器位置
                // Slave entries take two registers each, starting at 0x7002: i = 0 reads 0x7002, i
                // = 1 reads 0x7004 and i = 4 reads 0x700A. From i = 127 the address reaches 256
                // and Convert.ToByte throws OverflowException.
                int addr = (i + 1) * 2;
                data[index++] = Convert.ToByte(addr);// 3 暫存器位置
                data[index++] = 0;
                // The quantity is slavesCount * 2 on every pass; for a slavesCount of 128 or more
                // it reaches 256, and Convert.ToByte throws OverflowException before the first
                // request is sent.
                int length = slavesCount * 2;
                data[index++] = Convert.ToByte(length);// 5 紀錄長度

                OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);                
                if (!result.IsSuccess)
                {
                    // A failed request ends the loop at once; the slaves not yet read are not
                    // retried and are absent from the result.
                    return slavesInfo;
                }
                // A read reply is 7 header bytes, the function code and the byte count, then the
                // register data, so dropping 10 bytes starts at the low byte of the entry's first
                // register (0x7002 when i = 0).
                byte[] Content = result.Content.RemoveBegin(10);              
                // Function3ReadSlaveMode
                int pointContent = 0;
                MSeriesSimpleSlavePlus_Model info = new MSeriesSimpleSlavePlus_Model();
                // Only three bytes are decoded: the low byte of the first register becomes
                // ModbusID and the whole second register becomes Type, the same layout
                // GW_TO_MS_WriteSlaveIDAndModuleName writes (flag byte, ID, then the two Type
                // bytes).
                info.ModbusID = Content[pointContent++];
                // Type is assembled big-endian: reply bytes 0x04 then 0x02 give 0x0402.
                info.Type = (UInt16)(Content[pointContent++] << 8);
                info.Type |= Content[pointContent++];
                slavesInfo.Add(info);
            }
            return slavesInfo;
        }

        /// <summary>
        /// 設定系統狀態
        /// </summary>
        /// <param name="systemType"></param>
        public void GW_TO_MS_WriteSystemStatus(byte systemType)
        {
            // 15 bytes: the 6-byte header plus a function-0x10 PDU that writes one register at
            // 0x5002 with high byte 0 and low byte systemType; GW_TO_MS_ReadSystemStatus reads the
            // same register back.
            byte[] data = new byte[15];
            // 設定系統狀態
            int index = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 0;
            // The length 9 counts unit ID, function code, two address bytes, two quantity bytes,
            // the byte count and the two value bytes.
            data[index++] = 9;//7byte 以後還有幾個byte
            data[index++] = 0x01;//0  主站對應位置
            data[index++] = 0x10; //1 功能碼寫入
            data[index++] = 0x50; //2 暫存器位置
            data[index++] = 0x02; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 1;// 5 紀錄長度
            data[index++] = 2;// 6 byte
            data[index++] = 0;
            data[index++] = systemType;
            // The reply is discarded, so the caller cannot see whether the write failed.
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
        }
        /// <summary>
        /// 解除數值的保護機制
        /// </summary>
        public void GW_TO_MS_WriteDataProtect()
        {
            // Writes the value 0 to the single register at 0x5000 on unit 1, using the same
            // 15-byte layout as GW_TO_MS_WriteSystemStatus.
            byte[] data = new byte[15];
            int index = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 9;//7byte 以後還有幾個byte
            data[index++] = 0x01;//0  主站對應位置
            data[index++] = 0x10; //1 功能碼寫入
            data[index++] = 0x50; //2 暫存器位置
            data[index++] = 0x00; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            data[index++] = 2;// 6 byte
            data[index++] = 0;
            data[index++] = 0;
            // The reply is not inspected; the method returns the same way whether the write
            // succeeded or not.
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
        }
        /// <summary>
        /// 將數值恢復為可被讀取狀態
        /// </summary>
        public void GW_TO_MS_WriteDataEffective()
        {
            // Writes the value 1 to 0x5001, the register after the one GW_TO_MS_WriteDataProtect
            // clears; nothing in this class enforces an order between the two calls.
            byte[] data = new byte[15];
            int index = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 9;//7byte 以後還有幾個byte
            data[index++] = 0x01;//0  主站對應位置
            data[index++] = 0x10; //1 功能碼寫入
            data[index++] = 0x50; //2 暫存器位置
            data[index++] = 0x01; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            data[index++] = 2;// 6 byte
            data[index++] = 0;
            // Low byte 1 with high byte 0 gives the register value 0x0001.
            data[index++] = 0x01;
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
        }
        /// <summary>
        /// 寫入子站數量
        /// </summary>
        /// <param name="slaveCount"></param>
        public void GW_TO_MS_WriteSlaveCount(byte slaveCount)
        {

            // 17 bytes: a header with length 11 and a function-0x10 PDU writing two registers from
            // 0x7000, four data bytes in all.
            byte[] data = new byte[17];
            int index = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 0;
            data[index++] = 11;//7byte 以後還有幾個byte
            data[index++] = 0x01;//0  主站對應位置
            data[index++] = 0x10; //1 功能碼寫入
            data[index++] = 0x70; //2 暫存器位置
            data[index++] = 0x00; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x02;// 5 紀錄長度
            // Byte count 4 covers both registers: 0x7000 gets 0x00 and slaveCount, so a count of 3
            // is stored as 0x0003, and 0x7001 is written as 0.
            data[index++] = 0x04;
            data[index++] = 0x00;
            data[index++] = slaveCount;
            data[index++] = 0x00;
            data[index++] = 0x00;
            // GW_TO_MS_ReadSlavesCount2 and GW_TO_MS_ReadMasterIDAlive read back the low byte of
            // 0x7000; the reply to this write is ignored.
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);

        }
        /// <summary>
        /// 寫入子站Modbus ID與模塊名稱
        /// </summary>
        /// <param name="slaveInfos"></param>
        public void GW_TO_MS_WriteSlaveIDAndModuleName(List<MSeriesSimpleSlavePlus_Model> slaveInfos)
        {
            // The 17-byte buffer is reused for every entry; all 17 bytes are rewritten on each
            // pass.
            byte[] data = new byte[17];
            // One request per entry, sent in list order; an empty list sends nothing, and since
            // replies are not checked a failed entry does not stop the later ones.
            for (int i = 0; i < slaveInfos.Count; i++)
            {
                int index = 0;
                data[index++] = 0;
                data[index++] = 0;
                data[index++] = 0;
                data[index++] = 0;
                data[index++] = 0;
                data[index++] = 11;//7byte 以後還有幾個byte
                data[index++] = 0x01;//0  主站對應位置
                data[index++] = 0x10; //1 功能碼寫入
                data[index++] = 0x70; //2 暫存器位置
                // Entry i goes to 0x7002 + 2i, the addresses GW_TO_MS_GetSlavesInfo reads: the
                // third item (i = 2) lands at 0x7006. At i = 127 the address would be 256 and
                // Convert.ToByte throws OverflowException after the first 127 entries have already
                // been sent.
                int addr = (i + 1) * 2;
                data[index++] = Convert.ToByte(addr);// 3 暫存器位置
                data[index++] = 0;
                data[index++] = 0x02;// 5 紀錄長度
                data[index++] = 0x04;// 6 byte
                // The entry's first register holds 1 in its high byte and the slave ID in its low
                // byte, so ID 5 is written as 0x0105.
                data[index++] = 1;// 7 bute  設定1為寫入
                data[index++] = (byte)slaveInfos[i].ModbusID;// 8 slave ID
                // The second register carries Type big-endian: Type 0x0402 is sent as 0x04 and
                // then 0x02.
                data[index++] = (byte)(slaveInfos[i].Type >> 8);//模塊編號
                data[index++] = (byte)(slaveInfos[i].Type & 0xff);//模塊編號
                m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            }
           
        }

        /// <summary>
        /// 系統狀態
        /// </summary>
        /// <returns></returns>
        public byte GW_TO_MS_ReadSystemStatus()
        {
            // Reads the one register at 0x5002 on unit 1 that GW_TO_MS_WriteSystemStatus writes.
            byte[] data = new byte[12];
            // 讀系統狀態
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = 0x01;//0  Slave ID 主機對應位置 副機也是
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x50; //2 暫存器位置
            data[index++] = 0x02; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                // After RemoveBegin(6), index 0 is the unit ID, 1 the function code, 2 the byte
                // count and 3 the register's high byte, so index 4 is its low byte; the high byte
                // is not returned.
                byte[] Content = result.Content.RemoveBegin(6);
                return Content[4];
            }
            else
            {
                // A failed request also returns 0, so a caller cannot tell a failure from a status
                // of 0.
                return 0;
            }
           
        }
        /// <summary>
        /// 主站存活狀態
        /// </summary>
        /// <param name="masterID"></param>
        /// <returns></returns>
        public byte GW_TO_MS_ReadMasterIDAlive(byte masterID)
        {
            // Sends the same request as GW_TO_MS_ReadSlavesCount2, one register at 0x7000 on unit
            // masterID; only the reply length check differs.
            byte[] data = new byte[12];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = masterID;//0  Slave ID 主機對應位置 副機也是
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x70; //2 暫存器位置
            data[index++] = 0x00; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            // The reply must be longer than 10 bytes so that byte 10 exists; a shorter reply, such
            // as a 9-byte Modbus exception reply, returns 0 just like a failed request.
            if (result.IsSuccess && result.Content.Length > 10)
            {
                // Reply byte 10: the low byte of the register, as in the sibling reads.
                byte[] Content = result.Content.RemoveBegin(6);
                return Content[4];
            }
            else
            {
                return 0;
            }

        }

     


        /// <summary>
        /// 系統讀取冗餘目前啟動子站數量
        /// </summary>
        /// <param name="masterID"></param>
        /// <returns></returns>
        public byte GW_TO_MS_ReadSlavesCount2(byte masterID)
        {
            // Reads the low byte of 0x7000, where GW_TO_MS_WriteSlaveCount stores the count, from
            // the unit given by masterID.
            byte[] data = new byte[12];
            // 讀系統啟動子站
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = masterID;//0  Slave ID 主機對應位置 副機也是
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x70; //2 暫存器位置
            data[index++] = 0x00; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                byte[] Content = result.Content.RemoveBegin(6);
                return Content[4];
            }
            else
            {
                // 0 is returned on failure, the same value as a reported count of zero.
                return 0;
            }

        }
        /// <summary>
        /// 寫入模擬通道限制(此功能後端不用管)
        /// </summary>
        /// <param name="mSeriesSlaveInfo"></param>
        public void GW_TO_MS_WriteAnalogLimit(MSeriesSimpleSlavePlus_Model mSeriesSlaveInfo)
        {
        }
        /// <summary>
        /// 寫入模擬輸入型態(此功能後端不用管)
        /// </summary>
        /// <param name="mSeriesSlaveInfo"></param>
        public void GW_TO_MS_WriteAnalogModeType(MSeriesSimpleSlavePlus_Model mSeriesSlaveInfo)
        {
        }


        /// <summary>
        /// 讀取子站型態
        /// </summary>
        /// <param name="slavesCount"></param>
        /// <returns></returns>
        public List<MSeriesSimpleSlavePlus_Model> GW_TO_MS_ReadSlavesInfo(int slavesCount)
        {
            // Sends the same requests and decodes the replies exactly as GW_TO_MS_GetSlavesInfo,
            // including the early return with a partial list and the OverflowException from 128
            // slaves on.
            List<MSeriesSimpleSlavePlus_Model> slavesInfo = new List<MSeriesSimpleSlavePlus_Model>();

            byte[] data = new byte[12];
            for (int i = 0; i < slavesCount; i++)
            {
                int index = 0;
                data[index++] = 0x00;
                data[index++] = 0x00;
                data[index++] = 0x00;
                data[index++] = 0x00;
                data[index++] = 0;
                data[index++] = 6;//7byte 以後還有幾個byte
                data[index++] = 0x01;//0  主站對應位置
                data[index++] = 0x03; //1 功能碼讀取
                data[index++] = 0x70; //2 暫存器位置
                int addr = (i + 1) * 2;
                data[index++] = Convert.ToByte(addr);// 3 暫存器位置
                data[index++] = 0;
                int length = slavesCount * 2;
                data[index++] = Convert.ToByte(length);// 5 紀錄長度

                OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                if (!result.IsSuccess)
                {
                    return slavesInfo;
                }
                // ModbusID comes from reply byte 10 and Type from reply bytes 11 and 12.
                byte[] Content = result.Content.RemoveBegin(10);
                // Function3ReadSlaveMode
                int pointContent = 0;
                MSeriesSimpleSlavePlus_Model info = new MSeriesSimpleSlavePlus_Model();
                info.ModbusID = Content[pointContent++];
                info.Type = (UInt16)(Content[pointContent++] << 8);
                info.Type |= Content[pointContent++];
                slavesInfo.Add(info);
            }
            return slavesInfo;
        }

        /// <summary>
        /// 模擬輸入偏移值
        /// </summary>
        /// <param name="slaveID"></param>
        /// <returns></returns>
        public MSeriesAnalogPlus_Model GW_TO_MS_ReadAnalogOffset(byte slaveID)
        {
            // Starts unfilled and is returned as is when the request fails or the reply carries
            // fewer than two data bytes.
            MSeriesAnalogPlus_Model analogOffset = new MSeriesAnalogPlus_Model();
            byte[] data = new byte[12];
            // Function3ReadSlaveMode
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = slaveID;//0
            data[index++] = 0x03; //1 功能碼讀取
            // Four registers from 0xD000 on unit slaveID, one per channel.
            data[index++] = 0xD0; //2 暫存器位置
            data[index++] = 0x00; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x04;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                int pointContent = 0;
                // Dropping 9 bytes leaves only the register data, two bytes per channel in channel
                // order.
                byte[] Content = result.Content.RemoveBegin(9);
                if (Content.Length > 1)
                {
                    // Each offset is a signed big-endian 16-bit value: bytes 0xFF and 0x38 give
                    // (Int16)0xFF00 = -256, and OR with 0x38 gives -200.
                    analogOffset.Ch1_Offset = (Int16)(Content[pointContent++] << 8);
                    analogOffset.Ch1_Offset |= Content[pointContent++];

                    // Channel 2 comes from data bytes 2 and 3, channel 3 from 4 and 5, channel 4
                    // from 6 and 7.
                    analogOffset.Ch2_Offset = (Int16)(Content[pointContent++] << 8);
                    analogOffset.Ch2_Offset |= Content[pointContent++];

                    analogOffset.Ch3_Offset = (Int16)(Content[pointContent++] << 8);
                    analogOffset.Ch3_Offset |= Content[pointContent++];

                    analogOffset.Ch4_Offset = (Int16)(Content[pointContent++] << 8);
                    analogOffset.Ch4_Offset |= Content[pointContent++];
                }
                
            }
            return analogOffset;
        }
        /// <summary>
        /// 模擬輸入偏限制暫存器(此功能後端不用管)
        /// </summary>
        /// <param name="slaveID"></param>
        /// <returns></returns>
        public MSeriesAnalogPlus_Model GW_TO_MS_ReadAnalogLimit(byte slaveID)
        {
            // Eight registers from 0xF000 on unit slaveID: an upper and a lower limit for each of
            // four channels.
            MSeriesAnalogPlus_Model analogOffset = new MSeriesAnalogPlus_Model();
            byte[] data = new byte[12];
            // Function3ReadSlaveMode
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = slaveID;//0
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0xF0; //2 暫存器位置
            data[index++] = 0x00; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x08;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                int pointContent = 0;
                byte[] Content = result.Content.RemoveBegin(9);
                if (Content.Length > 1)
                {
                    // Reply order is Ch1 up, Ch1 down, Ch2 up, Ch2 down and so on, each a signed
                    // big-endian 16-bit value decoded the same way as the offsets.
                    analogOffset.Ch1_UpLimit = (Int16)(Content[pointContent++] << 8);
                    analogOffset.Ch1_UpLimit |= Content[pointContent++];

                    analogOffset.Ch1_DownLimit = (Int16)(Content[pointContent++] << 8);
                    analogOffset.Ch1_DownLimit |= Content[pointContent++];

                    analogOffset.Ch2_UpLimit = (Int16)(Content[pointContent++] << 8);
                    analogOffset.Ch2_UpLimit |= Content[pointContent++];

                    analogOffset.Ch2_DownLimit = (Int16)(Content[pointContent++] << 8);
                    analogOffset.Ch2_DownLimit |= Content[pointContent++];


                    analogOffset.Ch3_UpLimit = (Int16)(Content[pointContent++] << 8);
                    analogOffset.Ch3_UpLimit |= Content[pointContent++];

                    analogOffset.Ch3_DownLimit = (Int16)(Content[pointContent++] << 8);
                    analogOffset.Ch3_DownLimit |= Content[pointContent++];


                    analogOffset.Ch4_UpLimit = (Int16)(Content[pointContent++] << 8);
                    analogOffset.Ch4_UpLimit |= Content[pointContent++];

                    analogOffset.Ch4_DownLimit = (Int16)(Content[pointContent++] << 8);
                    analogOffset.Ch4_DownLimit |= Content[pointContent++];
                }

            }
            // On a failed request the fresh model comes back with no limits set.
            return analogOffset;
        }
        /// <summary>
        /// 模擬輸入型態(此功能後端不用管)
        /// </summary>
        /// <param name="slaveID"></param>
        /// <returns></returns>
        public byte GW_TO_MS_ReadAnalogModeType(byte slaveID)
        {
            // Requests four registers from 0xE000 on unit slaveID but returns only reply byte 10,
            // the low byte of the first one; 0 on failure.
            byte[] data = new byte[12];
            // Function3ReadSlaveMode
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = slaveID;//0
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0xE0; //2 暫存器位置
            data[index++] = 0x00; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x04;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                byte[] Content = result.Content.RemoveBegin(6);
                return Content[4];
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 讀取模塊編號
        /// </summary>
        /// <param name="slaveID"></param>
        /// <returns></returns>
        public byte GW_TO_MS_ReadModuleID(byte slaveID)
        {
            // Reads the one register at 0x4000 on unit slaveID and returns its low byte;
            // GW_TO_MS_ReadSlaveIDAlive and GW_TO_MS_GetModbusID send the same request shape and
            // pick the same reply byte.
            byte[] data = new byte[12];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = slaveID;
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x40; //2 暫存器位置
            data[index++] = 0x00; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                byte[] Content = result.Content.RemoveBegin(6);
                return Content[4];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 讀取子站ID的子站狀態
        /// </summary>
        /// <param name="slaveID"></param>
        /// <returns></returns>
        public List<byte> GW_TO_MS_ReadSlaveIDAlive(byte slaveID)
        {
            // The list holds at most one byte. It is empty when the read fails or the reply holds
            // no register (an exception reply), so an empty list means no answer.
            List<byte> IDAlive = new List<byte>();
            // Same request as GW_TO_MS_ReadModuleID: one register at 0x4000 on unit slaveID.
            byte[] data = new byte[12];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = slaveID;//0
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x40; //2 暫存器位置
            data[index++] = 0x00; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                // Index 4 after dropping 6 bytes is reply byte 10, the register's low byte.
                int pointContent = 4; //通道1
                byte[] Content = result.Content.RemoveBegin(6);
                // A length above 4 means reply byte 10 exists; a 9-byte exception reply fails this
                // test and leaves the list empty.
                if (Content.Length > 4)
                {
                    IDAlive.Add(Content[pointContent++]);//byte 4
                }
                             
            }
            return IDAlive;
        }
        /// <summary>
        /// 取子站已選擇通訊
        /// </summary>
        /// <param name="slaveID"></param>
        /// <returns></returns>
        public string GW_TO_MS_ReadSlaveModuleType(byte slaveID)
        {
            // Stays 0 unless the read succeeds; a failed read skips the table and falls through to
            // the empty string.
            UInt16 ModuleType = 0;
            byte[] data = new byte[12];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = slaveID;//0
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x80; //2 暫存器位置
            // One register at 0x8002 on unit slaveID.
            data[index++] = 0x02; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                int pointContent = 0;
             
                // Dropping 9 bytes puts the register's high byte at index 0 and its low byte at
                // index 1.
                byte[] Content = result.Content.RemoveBegin(9);
                // Big-endian: bytes 0x05 and 0x12 give 0x0512.
                ModuleType = (UInt16)(Content[pointContent++] << 8);
                ModuleType |= Content[pointContent++];

                // Each check formats the code as four upper-case hex digits, padded with zeros,
                // and compares it to one entry: 0x100 becomes "0100" and 0x0512 becomes "0512".
                // The codes are all different, so the order of the checks does not change the
                // result.
                if (ModuleType.ToString("X4") == "0100") return "GFMSRM01N";
                if (ModuleType.ToString("X4") == "0200") return "GFMSRM01S";
                if (ModuleType.ToString("X4") == "0104") return "GFGWRM01N";
                if (ModuleType.ToString("X4") == "0101") return "GFGWRM02N";
                if (ModuleType.ToString("X4") == "0201") return "GFDIRM01N";
                if (ModuleType.ToString("X4") == "0202") return "GFDIRM02N";
                if (ModuleType.ToString("X4") == "0301") return "GFDORM01N";
                if (ModuleType.ToString("X4") == "0302") return "GFDORM02N";
                if (ModuleType.ToString("X4") == "0401") return "GFARRM02";
                if (ModuleType.ToString("X4") == "0402") return "GFARRM02S";
                if (ModuleType.ToString("X4") == "0410") return "GFARRM10";
                if (ModuleType.ToString("X4") == "0420") return "GFARRM20";
                if (ModuleType.ToString("X4") == "0403") return "GFARRM01";
                if (ModuleType.ToString("X4") == "0404") return "GFARRM01S";
                if (ModuleType.ToString("X4") == "0511") return "GFAIRM10";
                if (ModuleType.ToString("X4") == "0512") return "GFAIRM11";
                if (ModuleType.ToString("X4") == "0521") return "GFAIRM20";
                if (ModuleType.ToString("X4") == "0522") return "GFAIRM21";
                if (ModuleType.ToString("X4") == "0611") return "GFAORM10";
                if (ModuleType.ToString("X4") == "0612") return "GFAORM11";
                if (ModuleType.ToString("X4") == "0621") return "GFAORM20";
                if (ModuleType.ToString("X4") == "0622") return "GFAORM21";
                if (ModuleType.ToString("X4") == "0710") return "GFAXRM10";
                if (ModuleType.ToString("X4") == "0711") return "GFAXRM11";
                if (ModuleType.ToString("X4") == "0720") return "GFAXRM20";
                if (ModuleType.ToString("X4") == "0721") return "GFAXRM21";


            }

            // Any code not in the table, as well as a failed read, ends here with the empty
            // string.
            return "";
        }

        /// <summary>
        /// 取主站連線異常模式
        /// </summary>
        /// <param name="masterID"></param>
        /// <returns></returns>
        public byte GW_TO_MS_GetErrorMode(byte masterID)
        {
            // Reads register 0x4007, paired with the write at 0x6007.
            byte[] data = new byte[12];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x40; //2 暫存器位置
            data[index++] = 0x07; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                // Dropping 10 bytes leaves the register's low byte at index 0, the same reply byte
                // that RemoveBegin(6) followed by index 4 picks in the reads above.
                byte[] Content = result.Content.RemoveBegin(10);
                return Content[0];
            }
            else
            {
                // 0 doubles as the failure value, so a stored error mode of 0 and a failed read
                // look the same.
                return 0;
            }
        }

        /// <summary>
        /// 取外部傳輸口1傳輸速率
        /// </summary>
        /// <param name="masterID"></param>
        /// <returns></returns>
        public byte GW_TO_MS_GetExternal1BaudRate(byte masterID)
        {
            // Reads the low byte of 0x4001 on unit masterID; GW_TO_MS_WriteExternal1BaudRate
            // writes its counterpart at 0x6001.
            byte[] data = new byte[12];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x40; //2 暫存器位置
            data[index++] = 0x01; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                byte[] Content = result.Content.RemoveBegin(10);
                return Content[0];
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 取外部傳輸口1傳輸模式
        /// </summary>
        /// <param name="masterID"></param>
        /// <returns></returns>
        public byte GW_TO_MS_GetExternal1Mode(byte masterID)
        {
            // Reads 0x4002, paired with the write at 0x6002.
            byte[] data = new byte[12];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x40; //2 暫存器位置
            data[index++] = 0x02; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                byte[] Content = result.Content.RemoveBegin(10);
                return Content[0];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 取外部傳輸口2傳輸速率
        /// </summary>
        /// <param name="masterID"></param>
        /// <returns></returns>
        public byte GW_TO_MS_GetExternal2BaudRate(byte masterID)
        {
            // Reads 0x4008 on unit masterID, the read side of the 0x6008 write in
            // GW_TO_MS_WriteExternal2BaudRate; only the low byte is returned, 0 on failure.
            byte[] data = new byte[12];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x40; //2 暫存器位置
            data[index++] = 0x08; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                byte[] Content = result.Content.RemoveBegin(10);
                return Content[0];
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        ///  取外部傳輸口2傳輸模式
        /// </summary>
        /// <param name="masterID"></param>
        /// <returns></returns>
        public byte GW_TO_MS_GetExternal2Mode(byte masterID)
        {
            // Reads 0x4009, paired with the 0x6009 write in GW_TO_MS_WriteExternal2Mode; the port
            // 2 settings sit at offsets 8 and 9, after the settings at 5 to 7.
            byte[] data = new byte[12];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x40; //2 暫存器位置
            data[index++] = 0x09; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                byte[] Content = result.Content.RemoveBegin(10);
                return Content[0];
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 取冗餘內部傳輸速率
        /// </summary>
        /// <param name="masterID"></param>
        /// <returns></returns>
        public byte GW_TO_MS_GetInternalBaudRate(byte masterID)
        {
            // Reads 0x4005, paired with the 0x6005 write in GW_TO_MS_WriteInternalBaudRate.
            byte[] data = new byte[12];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x40; //2 暫存器位置
            data[index++] = 0x05; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                byte[] Content = result.Content.RemoveBegin(10);
                return Content[0];
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 取冗餘內部傳輸模式
        /// </summary>
        /// <param name="masterID"></param>
        /// <returns></returns>
        public byte GW_TO_MS_GetInternalMode(byte masterID)
        {
            // Reads 0x4006, paired with the write at 0x6006.
            byte[] data = new byte[12];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x40; //2 暫存器位置
            data[index++] = 0x06; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                byte[] Content = result.Content.RemoveBegin(10);
                return Content[0];
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 取主站ID
        /// </summary>
        /// <param name="masterID"></param>
        /// <returns></returns>
        public byte GW_TO_MS_GetModbusID(byte masterID)
        {
            // Reads 0x4000 on unit masterID, the same register GW_TO_MS_ReadModuleID reads per
            // slave; GW_TO_MS_WriteModbusID writes its counterpart at 0x6000.
            byte[] data = new byte[12];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x40; //2 暫存器位置
            data[index++] = 0x00; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                byte[] Content = result.Content.RemoveBegin(10);
                return Content[0];
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 取重傳時間
        /// </summary>
        /// <param name="masterID"></param>
        /// <returns></returns>
        public byte GW_TO_MS_GetResend(byte masterID)
        {
            // Reads 0x4004, the counterpart of the 0x6004 write in GW_TO_MS_WriteResend.
            byte[] data = new byte[12];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x40; //2 暫存器位置
            data[index++] = 0x04; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                byte[] Content = result.Content.RemoveBegin(10);
                return Content[0];
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 取逾時時間
        /// </summary>
        /// <param name="masterID"></param>
        /// <returns></returns>
        public byte GW_TO_MS_GetTimeout(byte masterID)
        {
            // Reads 0x4003, the counterpart of the 0x6003 write in GW_TO_MS_WriteTimeout.
            byte[] data = new byte[12];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x06;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x03; //1 功能碼讀取
            data[index++] = 0x40; //2 暫存器位置
            data[index++] = 0x03; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            OperateResult<byte[]> result = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (result.IsSuccess)
            {
                byte[] Content = result.Content.RemoveBegin(10);
                return Content[0];
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 主站狀態寫入
        /// </summary>
        /// <param name="masterID"></param>
        /// <param name="errorMode"></param>
        public void GW_TO_MS_WriteErrorMode(byte masterID,byte errorMode)
        {
            // Writes one register at 0x6007 on unit masterID with high byte 0 and low byte
            // errorMode, so an errorMode of 2 is stored as 0x0002; the reply is not checked.
            byte[] data = new byte[15];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            // Every single-register write from here down uses this 15-byte frame and changes only
            // the unit ID, the address low byte and the value; with the high byte fixed at 0, only
            // 0 to 255 can be stored.
            data[index++] = 0x09;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x10; //1 功能碼寫入
            data[index++] = 0x60; //2 暫存器位置
            data[index++] = 0x07; // 3 暫存器位置
            data[index++] = 0;
            data[index++] = 0x01;// 5 紀錄長度
            data[index++] = 0x02;//6 byte
            data[index++] = 0x00;
            data[index++] = errorMode;
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
        }
        /// <summary>
        /// 外部傳輸口1傳輸速率
        /// </summary>
        /// <param name="masterID"></param>
        /// <param name="baudRate"></param>
        public void GW_TO_MS_WriteExternal1BaudRate(byte masterID, byte baudRate)
        {
            // Writes baudRate as the low byte of 0x6001; it is read back through
            // GW_TO_MS_GetExternal1BaudRate at 0x4001.
            byte[] data = new byte[15];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x09;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x10; //1 功能碼寫入
            data[index++] = 0x60; //2 暫存器位置
            data[index++] = 0x01; // 3 暫存器位置
            data[index++] = 0x00;
            data[index++] = 0x01;// 5 紀錄長度
            data[index++] = 0x02;//6 byte
            data[index++] = 0x00;
            data[index++] = baudRate;
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
        }

        /// <summary>
        /// 外部傳輸口1傳輸模式
        /// </summary>
        /// <param name="masterID"></param>
        /// <param name="externalMode"></param>
        public void GW_TO_MS_WriteExternal1Mode(byte masterID, byte externalMode)
        {
            // Writes externalMode to 0x6002 on unit masterID; the reply is discarded.
            byte[] data = new byte[15];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x09;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x10; //1 功能碼寫入
            data[index++] = 0x60; //2 暫存器位置
            data[index++] = 0x02; // 3 暫存器位置
            data[index++] = 0x00;
            data[index++] = 0x01;// 5 紀錄長度
            data[index++] = 0x02;//6 byte
            data[index++] = 0x00;
            data[index++] = externalMode;
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
        }

        /// <summary>
        /// 外部傳輸口2傳輸速率
        /// </summary>
        /// <param name="masterID"></param>
        /// <param name="baudRate"></param>
        public void GW_TO_MS_WriteExternal2BaudRate(byte masterID, byte baudRate)
        {
            // Writes baudRate to 0x6008 for port 2; GW_TO_MS_GetExternal2BaudRate reads 0x4008.
            byte[] data = new byte[15];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x09;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x10; //1 功能碼寫入
            data[index++] = 0x60; //2 暫存器位置
            data[index++] = 0x08; // 3 暫存器位置
            data[index++] = 0x00;
            data[index++] = 0x01;// 5 紀錄長度
            data[index++] = 0x02;//6 byte
            data[index++] = 0x00;
            data[index++] = baudRate;
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
        }
        /// <summary>
        /// 外部傳輸口2傳輸模式
        /// </summary>
        /// <param name="masterID"></param>
        /// <param name="externalMode"></param>
        public void GW_TO_MS_WriteExternal2Mode(byte masterID, byte externalMode)
        {
            // Writes externalMode to 0x6009; the read side is 0x4009.
            byte[] data = new byte[15];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x09;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x10; //1 功能碼寫入
            data[index++] = 0x60; //2 暫存器位置
            data[index++] = 0x09; // 3 暫存器位置
            data[index++] = 0x00;
            data[index++] = 0x01;// 5 紀錄長度
            data[index++] = 0x02;//6 byte
            data[index++] = 0x00;
            data[index++] = externalMode;
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
        }
        /// <summary>
        /// 主站冗餘傳輸速率
        /// </summary>
        /// <param name="masterID"></param>
        /// <param name="baudRate"></param>
        public void GW_TO_MS_WriteInternalBaudRate(byte masterID, byte baudRate)
        {
            // Writes baudRate to 0x6005; GW_TO_MS_GetInternalBaudRate reads 0x4005.
            byte[] data = new byte[15];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x09;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x10; //1 功能碼寫入
            data[index++] = 0x60; //2 暫存器位置
            data[index++] = 0x05; // 3 暫存器位置
            data[index++] = 0x00;
            data[index++] = 0x01;// 5 紀錄長度
            data[index++] = 0x02;//6 byte
            data[index++] = 0x00;
            data[index++] = baudRate;
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
        }
        /// <summary>
        /// 主站冗餘傳輸模式
        /// </summary>
        /// <param name="masterID"></param>
        /// <param name="externalMode"></param>
        public void GW_TO_MS_WriteInternalMode(byte masterID, byte externalMode)
        {
            // Writes 0x6006. It is read back through 0x4006.
            byte[] data = new byte[15];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x09;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x10; //1 功能碼寫入
            data[index++] = 0x60; //2 暫存器位置
            data[index++] = 0x06; // 3 暫存器位置
            data[index++] = 0x00;
            data[index++] = 0x01;// 5 紀錄長度
            data[index++] = 0x02;//6 byte
            data[index++] = 0x00;
            data[index++] = externalMode;
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
        }
        /// <summary>
        /// GW ID
        /// </summary>
        /// <param name="masterID"></param>
        /// <param name="modbusID"></param>
        public void GW_TO_MS_WriteModbusID(byte masterID, byte modbusID)
        {
            // Writes modbusID to 0x6000 on the unit addressed by masterID; GW_TO_MS_GetModbusID
            // reads it back from 0x4000.
            byte[] data = new byte[15];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x09;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x10; //1 功能碼寫入
            data[index++] = 0x60; //2 暫存器位置
            data[index++] = 0x00; // 3 暫存器位置
            data[index++] = 0x00;
            data[index++] = 0x01;// 5 紀錄長度
            data[index++] = 0x02;//6 byte
            data[index++] = 0x00;
            data[index++] = modbusID;
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
        }
        /// <summary>
        /// 主站重新傳的時間
        /// </summary>
        /// <param name="masterID"></param>
        /// <param name="reSend"></param>
        public void GW_TO_MS_WriteResend(byte masterID, byte reSend)
        {
            // Writes reSend to 0x6004; GW_TO_MS_GetResend reads 0x4004.
            byte[] data = new byte[15];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x09;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x10; //1 功能碼寫入
            data[index++] = 0x60; //2 暫存器位置
            data[index++] = 0x04; // 3 暫存器位置
            data[index++] = 0x00;
            data[index++] = 0x01;// 5 紀錄長度
            data[index++] = 0x02;//6 byte
            data[index++] = 0x00;
            data[index++] = reSend;
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
        }

        /// <summary>
        /// 主站逾時時間
        /// </summary>
        /// <param name="masterID"></param>
        /// <param name="modbusID"></param>
        public void GW_TO_MS_WriteTimeout(byte masterID, byte modbusID)
        {
            // The argument named modbusID is the value placed in 0x6003, the register that
            // GW_TO_MS_GetTimeout reads back through 0x4003.
            byte[] data = new byte[15];
            int index = 0;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0x00;
            data[index++] = 0;
            data[index++] = 0x09;//7byte 以後還有幾個byte
            data[index++] = masterID;//0
            data[index++] = 0x10; //1 功能碼寫入
            data[index++] = 0x60; //2 暫存器位置
            data[index++] = 0x03; // 3 暫存器位置
            data[index++] = 0x00;
            data[index++] = 0x01;// 5 紀錄長度
            data[index++] = 0x02;//6 byte
            data[index++] = 0x00;
            data[index++] = modbusID;
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
        }
    }
}
