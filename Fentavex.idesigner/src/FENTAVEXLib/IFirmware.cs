/*
 * Builds the request frames for a multi-step firmware update of one slave station and sends them
 * through the inherited m_Modbus context. There are two families of calls. The plain ones go
 * through FentavexDefine2 and read an OperateResult, while the _SerialPort ones go through
 * FentavexDefine3/4/7/8SerialPort. Every frame starts with the target ID, a function byte (0x10 or
 * 0x03), a command byte (0x70 to 0x75 or 0x97) and two count bytes. The image's first 32 bytes are
 * a header that step 3 draws fields from, and the rest goes out as numbered 32-byte blocks.
 * Nothing here keeps state between calls or enforces step order; the caller drives the sequence
 * and the block loop.
 */
using HslCommunication;
using System;

namespace Fentavex.idesigner.FENTAVEXLib
{
  //此基类仅提供固件升级实现
  public abstract class IFirmware : IGeneral
  {
    /// <summary>
    /// The same context is handed to the base constructor and also stored in the inherited m_Modbus
    /// field, which every send method below uses.
    /// </summary>
    public IFirmware(ModbusRTUCtx modbus) : base(modbus)
    {
      m_Modbus = modbus;
    }



    /// <summary>
    /// 第一步升级命令
    /// </summary>
    /// <param name="TargetID">目标从站ID</param> 
    /// <returns></returns>
    public bool SetUpdateStep1(byte TargetID, int tryTimes = 3)
    {
      // Command 0x70 with function 0x10 and no payload. In every frame here, byte 3 equals the
      // number of payload bytes after the five-byte head, and byte 4 is zero.
      Byte[] SendData = new byte[5];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x10;
      SendData[nIndex++] = 0x70;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = 0x00;


      // A tryTimes of zero or less still makes one attempt. With the default of 3, at most three
      // frames go out, 100 ms apart.
      for (int i = 0; i < Math.Max(tryTimes, 1); i++)
      {
        OperateResult<Byte[]> result = m_Modbus.FentavexDefine2(SendData);
        // A reply of at least 8 bytes is needed so that at least one status byte is left after
        // dropping 5 leading and 2 trailing bytes.
        if (result.IsSuccess && result.Content.Length >= 8)
        {
          // The status byte is the first byte after the five-byte reply head, at offset 5 of the
          // raw reply.
          byte[] resultdata = result.Content.RemoveBegin(5).RemoveLast(2);
          // Any reply long enough ends the loop at once. Status 0x81 gives true and any other
          // status gives false without a retry. Only missing or short replies are retried.
          if (resultdata[0] == 0x81)
          {
            return true;
          }
          else
          {
            return false;
          }
        }

        System.Threading.Thread.Sleep(100);
      }

      // Reached only when every attempt had no usable reply.
      return false;
    }


    /// <summary>
    /// 第二步升级命令
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <returns></returns>
    public bool SetUpdateStep2(byte TargetID)
    {
      // Same command byte 0x70 as step 1, but with function 0x03. It always makes three attempts,
      // and unlike SetUpdateStep1 it also retries when the status is not 0x81.
      ushort len = 5;
      byte[] SendData = new byte[len];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x03;
      SendData[nIndex++] = 0x70;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = 0x00;

      for (int i = 0; i < 3; i++)
      {
        OperateResult<Byte[]> result = m_Modbus.FentavexDefine2(SendData);
        if (result.IsSuccess && result.Content.Length >= 8)
        {
          byte[] resultdata = result.Content.RemoveBegin(5).RemoveLast(2);
          if (resultdata[0] == 0x81)
          {
            return true;
          }
          else
          {
            // The 500 ms pause also follows the third failed attempt, so a failing call blocks for
            // at least 1.5 s before returning false.
            System.Threading.Thread.Sleep(500);
          }
        }
        else
        {
          System.Threading.Thread.Sleep(500);
        }
      }
      return false;
    }

    /// <summary>
    /// 设置升级（3）写入自定义FLASH
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <returns></returns>
    public byte SetUpdateStep3(byte TargetID, Byte[] ReadBinData)
    {
      // Only the first 32 bytes (the header block) are read. A ReadBinData shorter than 32 bytes
      // makes Array.Copy throw an ArgumentException.
      Byte[] VerData = new byte[32];
      Array.Copy(ReadBinData, 0, VerData, 0, 32);

      Byte[] SendData = new byte[19];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x10;
      SendData[nIndex++] = 0x71;
      // 0x0E = 14 payload bytes: 8 from header bytes 8-15, 4 from bytes 4-7 and 2 from bytes
      // 20-21. 5 + 14 gives the 19-byte frame.
      SendData[nIndex++] = 0x0E;
      SendData[nIndex++] = 0x00;
      // Header bytes are sent out of order: 8-15 first, then 4-7, then 20-21. Header bytes 0-3,
      // 16-19 and 22-31 are not sent.
      SendData[nIndex++] = VerData[8];
      SendData[nIndex++] = VerData[9];
      SendData[nIndex++] = VerData[10];
      SendData[nIndex++] = VerData[11];
      SendData[nIndex++] = VerData[12];
      SendData[nIndex++] = VerData[13];
      SendData[nIndex++] = VerData[14];
      SendData[nIndex++] = VerData[15];
      SendData[nIndex++] = VerData[4];
      SendData[nIndex++] = VerData[5];
      SendData[nIndex++] = VerData[6];
      SendData[nIndex++] = VerData[7];
      SendData[nIndex++] = VerData[20];
      SendData[nIndex++] = VerData[21];


      OperateResult<Byte[]> result = m_Modbus.FentavexDefine2(SendData);
      // Status stays 0x00 when the transport call fails. The value is returned unchecked, so
      // comparing it with 0x81 is up to the caller.
      byte status = 0x00;
      if (result.IsSuccess)
      {
        SendData = result.Content.RemoveBegin(5);
        status = SendData[0];
      }


      // The wait runs whether or not the call succeeded. It is 3000 ms for TargetID 0 and 1000 ms
      // for any other ID, so every call blocks at least one second.
      if (TargetID == 0)
      {
        System.Threading.Thread.Sleep(3000);
      }

      else
      {
        System.Threading.Thread.Sleep(1000);
      }

      return status;

    }


    /// <summary>
    /// 设置升级（4）写所有FLASH
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <param name="ReadBinData">读取升级的数据</param>
    /// <param name="ReadBinLength">数据的长度</param>
    /// <param name="CurrentIndex">后开始处理位置</param>
    /// <returns></returns>
    public int SetUpdateStep4(byte TargetID, Byte[] ReadBinData, int ReadBinLength, int CurrentIndex)
    {
      // Block n is ReadBinData[n*32 .. n*32+31], so ReadBinData must hold at least (CurrentIndex +
      // 1) * 32 bytes or Array.Copy throws. Index 0 would resend the header block.
      Byte[] VerData = new byte[32];
      Array.Copy(ReadBinData, CurrentIndex * 32, VerData, 0, 32);

      Byte[] SendData = new byte[39];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x10;
      SendData[nIndex++] = 0x72;
      // 0x22 = 34 payload bytes: a 2-byte block index plus 32 data bytes, giving the 39-byte
      // frame.
      SendData[nIndex++] = 0x22;
      SendData[nIndex++] = 0x00;
      // Block index goes low byte first, then high byte; only the low 16 bits are sent. Example:
      // index 300 becomes 0x2C, 0x01.
      SendData[nIndex++] = (byte)(CurrentIndex & 0xFF);
      SendData[nIndex++] = (byte)((CurrentIndex & 0xFF00) >> 8);
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;

      // The 32 data bytes land at SendData[7..38], right after the head and the two index bytes.
      Array.Copy(VerData, 0, SendData, 7, 32);

      OperateResult<Byte[]> result = m_Modbus.FentavexDefine2(SendData);
      byte status = 0x00;
      if (result.IsSuccess)
      {
        SendData = result.Content.RemoveBegin(5);
        status = SendData[0];
      }

      // Any status other than 0x81 returns 999, including the 0x00 left by a failed transport
      // call. 999 lies outside 0..100, so it can't be mistaken for progress.
      if (status != 0x81)
      {
        return 999;
      }

      // Progress counts the bytes up to the start of this block against ReadBinLength, with float
      // division and truncation. Example: CurrentIndex 16 and ReadBinLength 1024 give 512 / 1024 *
      // 100 = 50.
      int fPercent = (int)(((float)(CurrentIndex * 32) / (float)ReadBinLength) * 100);

      return fPercent;


    }


    /// <summary>
    /// 设置升级（5）将最后32字节的不足部分 以0xFF补充数据
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <param name="ReadBinData">读取升级的数据</param>
    /// <param name="ReadBinLength">数据的长度</param>
    /// <returns></returns>
    public void SetUpdateStep5(byte TargetID, Byte[] ReadBinData, int ReadBinLength)
    {

      Byte[] VerData = new byte[32];
      int AddLen = ReadBinLength % 32;
      // When ReadBinLength is a multiple of 32 there is no partial block, and no frame is sent.
      if (AddLen > 0)
      {
        for (int i = 0; i < 32; i++)
        {
          VerData[i] = 0xFF;
        }

        // The leftover bytes sit at the front of the block and the rest stays 0xFF. ReadBinLength
        // leaves out the 32-byte header (block 0), so the leftover bytes end ReadBinData.
        Array.Copy(ReadBinData, ReadBinLength + 32 - AddLen, VerData, 0, AddLen);


        // This is the same 39-byte block-write layout as SetUpdateStep4 (command 0x72, count
        // 0x22), filled from the padded VerData.
        Byte[] SendData = new byte[39];
        int nIndex = 0;
        SendData[nIndex++] = TargetID;
        SendData[nIndex++] = 0x10;
        SendData[nIndex++] = 0x72;
        SendData[nIndex++] = 0x22;
        SendData[nIndex++] = 0x00;
        // The padded block is numbered one past the full blocks. Example: 1000 bytes after the
        // header give 31 full blocks (1..31) and 8 leftover bytes, which are sent as block 32 with
        // 24 bytes of 0xFF after them.
        SendData[nIndex++] = (byte)((ReadBinLength / 32 + 1) & 0xFF);
        SendData[nIndex++] = (byte)((((ReadBinLength / 32 + 1)) & 0xFF00) >> 8);
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;

        Array.Copy(VerData, 0, SendData, 7, 32);

        // The reply is discarded and the method returns nothing, so whether the device took the
        // last block can't be seen from this call.
        m_Modbus.FentavexDefine2(SendData);

      }
    }


    /// <summary>
    /// 设置升级（6）将固件数据写入FLASH的开始地址--将CRC校验码写入FLASH的最后一个字（4bytes）
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <returns></returns>
    public byte SetUpdateStep6(byte TargetID)
    {
      // Command 0x73 with function 0x10 and no payload. The status rules are as in SetUpdateStep3:
      // 0x00 on transport failure, and the raw byte is returned otherwise. There is no retry and
      // no wait.
      Byte[] SendData = new byte[5];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x10;
      SendData[nIndex++] = 0x73;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = 0x00;

      OperateResult<Byte[]> result = m_Modbus.FentavexDefine2(SendData);
      byte status = 0x00;
      if (result.IsSuccess)
      {
        SendData = result.Content.RemoveBegin(5);
        status = SendData[0];
      }

      return status;
    }


    /// <summary>
    ///  设置升级（7）解锁容器，执行程序等操作
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <returns></returns>
    public byte SetUpdateStep7(byte TargetID)
    {
      // Same command byte 0x73 as step 6, but with function 0x03. This mirrors the 0x10/0x03
      // pairing on 0x70 in steps 1 and 2. The status is returned unchecked.
      Byte[] SendData = new byte[5];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x03;
      SendData[nIndex++] = 0x73;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = 0x00;

      OperateResult<Byte[]> result = m_Modbus.FentavexDefine2(SendData);
      byte status = 0x00;
      if (result.IsSuccess)
      {
        SendData = result.Content.RemoveBegin(5);
        status = SendData[0];
      }

      return status;
    }



    /// <summary>
    /// 设置升级（8）运行新固件
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    public void SetUpdateStep8(byte TargetID)
    {
      // Command 0x97 with function 0x10 and no payload. The reply is not read and nothing is
      // returned.
      ushort len = 5;
      byte[] SendData = new byte[len];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x10;
      SendData[nIndex++] = 0x97;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = 0x00;

      m_Modbus.FentavexDefine2(SendData);
    }




    /// <summary>
    /// 设置升级（9）写入设备容量
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <returns></returns>
    public byte SetUpdateStepDLC(byte TargetID)
    {
      // Command 0x75 with a one-byte payload of 0x01, so byte 3 is 1 and the frame is six bytes.
      // The status rules are as in SetUpdateStep6.
      Byte[] SendData = new byte[6];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x10;
      SendData[nIndex++] = 0x75;
      SendData[nIndex++] = 0x01;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = 0x01;

      OperateResult<Byte[]> result = m_Modbus.FentavexDefine2(SendData);
      byte status = 0x00;
      if (result.IsSuccess)
      {
        SendData = result.Content.RemoveBegin(5);
        status = SendData[0];
      }


      return status;
    }


    /// <summary>
    /// 第一步升级命令
    /// </summary>
    /// <param name="TargetID">目标从站ID</param> 
    public void SetUpdateSlaveStep1_SerialPort(byte TargetID)
    {
      // Same frame as SetUpdateStep1, sent once through FentavexDefine3SerialPort. There is no
      // retry, no reply parsing and no return value.
      Byte[] SendData = new byte[5];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x10;
      SendData[nIndex++] = 0x70;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = 0x00;
      m_Modbus.FentavexDefine3SerialPort(SendData);
    }


    /// <summary>
    /// 第二步升级命令
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <returns></returns>
    public byte SetUpdateStep2_SerialPort(byte TargetID)
    {
      // Same frame as SetUpdateStep2, sent once through FentavexDefine4SerialPort with no retry.
      // It returns the raw status rather than a bool.
      ushort len = 5;
      byte[] SendData = new byte[len];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x03;
      SendData[nIndex++] = 0x70;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = 0x00;

      byte[] mbdata = m_Modbus.FentavexDefine4SerialPort(SendData);
      byte status = 0x00;
      // A reply counts only if it is non-empty and its bytes 1 and 2 echo the function byte 0x03
      // and command 0x70 that were sent. Otherwise the status stays 0x00.
      if (mbdata.Length != 0 && mbdata[1] == 0x03 && mbdata[2] == 0x70)
      {
        // As in the FentavexDefine2 family, the status is the byte at offset 5 of the reply.
        SendData = mbdata.RemoveBegin(5);
        status = SendData[0];

      }
      return status;
    }

    /// <summary>
    /// 设置升级（3）写入自定义FLASH
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <param name="ReadBinData">固件升级数据</param>
    /// <returns></returns>
    public byte SetUpdateStep3_SerialPort(byte TargetID, Byte[] ReadBinData)
    {
      // Builds the same 19-byte frame as SetUpdateStep3 from the same header fields. Unlike that
      // method, it returns as soon as the reply is parsed, with no fixed wait.
      Byte[] VerData = new byte[32];
      Array.Copy(ReadBinData, 0, VerData, 0, 32);

      Byte[] SendData = new byte[19];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x10;
      SendData[nIndex++] = 0x71;
      SendData[nIndex++] = 0x0E;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = VerData[8];
      SendData[nIndex++] = VerData[9];
      SendData[nIndex++] = VerData[10];
      SendData[nIndex++] = VerData[11];
      SendData[nIndex++] = VerData[12];
      SendData[nIndex++] = VerData[13];
      SendData[nIndex++] = VerData[14];
      SendData[nIndex++] = VerData[15];
      SendData[nIndex++] = VerData[4];
      SendData[nIndex++] = VerData[5];
      SendData[nIndex++] = VerData[6];
      SendData[nIndex++] = VerData[7];
      SendData[nIndex++] = VerData[20];
      SendData[nIndex++] = VerData[21];



      byte[] mbdata = m_Modbus.FentavexDefine4SerialPort(SendData);
      byte status = 0x00;
      // The echo check here expects function 0x10 and command 0x71.
      if (mbdata.Length != 0 && mbdata[1] == 0x10 && mbdata[2] == 0x71)
      {
        SendData = mbdata.RemoveBegin(5);
        status = SendData[0];

      }

      return status;
    }


    /// <summary>
    /// 设置升级（4）写所有FLASH
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <param name="ReadBinData">读取升级的数据</param>
    /// <param name="CurrentIndex">后开始处理位置</param>
    /// <returns></returns>
    public byte SetUpdateStep4_SerialPort(byte TargetID, Byte[] ReadBinData, int CurrentIndex)
    {
      // Same block frame as SetUpdateStep4 and the same bounds rule on ReadBinData. It returns the
      // raw status (0x00 on a missing or mismatched reply) instead of a progress percentage.
      Byte[] VerData = new byte[32];
      Array.Copy(ReadBinData, CurrentIndex * 32, VerData, 0, 32);


      Byte[] SendData = new byte[39];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x10;
      SendData[nIndex++] = 0x72;
      SendData[nIndex++] = 0x22;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = (byte)(CurrentIndex & 0xFF);
      SendData[nIndex++] = (byte)((CurrentIndex & 0xFF00) >> 8);
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;

      Array.Copy(VerData, 0, SendData, 7, 32);


      byte[] mbdata = m_Modbus.FentavexDefine4SerialPort(SendData);
      byte status = 0x00;
      // Only a reply that echoes 0x10 and 0x72 yields a status.
      if (mbdata.Length != 0 && mbdata[1] == 0x10 && mbdata[2] == 0x72)
      {
        SendData = mbdata.RemoveBegin(5);
        status = SendData[0];

      }

      return status;

    }
    /// <summary>
    /// 设置升级（4）写所有FLASH
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <param name="ReadBinData">读取升级的数据</param>
    /// <param name="CurrentIndex">后开始处理位置</param>
    /// <returns></returns>
    public bool SetUpdateStep4_SerialPort_2(byte TargetID, Byte[] ReadBinData, int CurrentIndex)
    {
      // Same block frame as SetUpdateStep4_SerialPort. The result is exactly the bool from
      // FentavexDefine7SerialPort; no status byte is parsed here.
      Byte[] VerData = new byte[32];
      Array.Copy(ReadBinData, CurrentIndex * 32, VerData, 0, 32);


      Byte[] SendData = new byte[39];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x10;
      SendData[nIndex++] = 0x72;
      SendData[nIndex++] = 0x22;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = (byte)(CurrentIndex & 0xFF);
      SendData[nIndex++] = (byte)((CurrentIndex & 0xFF00) >> 8);
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;

      Array.Copy(VerData, 0, SendData, 7, 32);


      if (m_Modbus.FentavexDefine7SerialPort(SendData))
      {
        return true;
      }
      else
      {
        return false;
      }
    }
    /// <summary>
    /// Same block frame as the other block writers. It is sent through FentavexDefine8SerialPort,
    /// followed by a call to BinRespdata_0. Nothing is returned and no reply is read in this
    /// method.
    /// </summary>
    public void SetUpdateStep4_SerialPort_Original(byte TargetID, Byte[] ReadBinData, int CurrentIndex)
    {
      Byte[] VerData = new byte[32];
      Array.Copy(ReadBinData, CurrentIndex * 32, VerData, 0, 32);


      Byte[] SendData = new byte[39];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x10;
      SendData[nIndex++] = 0x72;
      SendData[nIndex++] = 0x22;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = (byte)(CurrentIndex & 0xFF);
      SendData[nIndex++] = (byte)((CurrentIndex & 0xFF00) >> 8);
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;
      SendData[nIndex++] = 0xFF;

      Array.Copy(VerData, 0, SendData, 7, 32);


       m_Modbus.FentavexDefine8SerialPort(SendData);
       m_Modbus.BinRespdata_0();
     
    }





    /// <summary>
    /// 设置升级（5）将最后32字节的不足部分 以0xFF补充数据
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <param name="ReadBinData">固件升级数据</param>
    /// <param name="ReadBinLength">固件数据长度</param>
    /// <returns></returns>
    public byte SetUpdateStep5_SerialPort(byte TargetID, Byte[] ReadBinData, int ReadBinLength)
    {

      // Same padding and block numbering as SetUpdateStep5. The reply is checked for the 0x10/0x72
      // echo and its status returned.
      Byte[] VerData = new byte[32];
      int AddLen = ReadBinLength % 32;
      if (AddLen > 0)
      {
        for (int i = 0; i < 32; i++)
        {
          VerData[i] = 0xFF;
        }

        Array.Copy(ReadBinData, ReadBinLength + 32 - AddLen, VerData, 0, AddLen);


        Byte[] SendData = new byte[39];
        int nIndex = 0;
        SendData[nIndex++] = TargetID;
        SendData[nIndex++] = 0x10;
        SendData[nIndex++] = 0x72;
        SendData[nIndex++] = 0x22;
        SendData[nIndex++] = 0x00;
        SendData[nIndex++] = (byte)((ReadBinLength / 32 + 1) & 0xFF);
        SendData[nIndex++] = (byte)((((ReadBinLength / 32 + 1)) & 0xFF00) >> 8);
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;

        Array.Copy(VerData, 0, SendData, 7, 32);


        byte[] mbdata = m_Modbus.FentavexDefine4SerialPort(SendData);
        byte status = 0x00;
        if (mbdata.Length != 0 && mbdata[1] == 0x10 && mbdata[2] == 0x72)
        {
          SendData = mbdata.RemoveBegin(5);
          status = SendData[0];

        }


        // Returns 0x00 when the reply is missing or does not echo the frame; otherwise it returns
        // the device's status byte.
        return status ;

      }
      // With no partial block nothing is sent, and 0x81 is returned so the caller reads this case
      // the same as an accepted block.
      return 0x81;
     
    }


    /// <summary>
    /// Same padding and block numbering as SetUpdateStep5_SerialPort, and nothing is sent when
    /// ReadBinLength is a multiple of 32. The frame goes through FentavexDefine8SerialPort,
    /// followed by BinRespdata_0, and no status is returned.
    /// </summary>
    public void SetUpdateStep5_SerialPort_Original(byte TargetID, Byte[] ReadBinData, int ReadBinLength)
    {

      Byte[] VerData = new byte[32];
      int AddLen = ReadBinLength % 32;
      if (AddLen > 0)
      {
        for (int i = 0; i < 32; i++)
        {
          VerData[i] = 0xFF;
        }

        Array.Copy(ReadBinData, ReadBinLength + 32 - AddLen, VerData, 0, AddLen);


        Byte[] SendData = new byte[39];
        int nIndex = 0;
        SendData[nIndex++] = TargetID;
        SendData[nIndex++] = 0x10;
        SendData[nIndex++] = 0x72;
        SendData[nIndex++] = 0x22;
        SendData[nIndex++] = 0x00;
        SendData[nIndex++] = (byte)((ReadBinLength / 32 + 1) & 0xFF);
        SendData[nIndex++] = (byte)((((ReadBinLength / 32 + 1)) & 0xFF00) >> 8);
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;
        SendData[nIndex++] = 0xFF;

        Array.Copy(VerData, 0, SendData, 7, 32);


        m_Modbus.FentavexDefine8SerialPort(SendData);
        m_Modbus.BinRespdata_0();

      }


    }

    /// <summary>
    /// 设置升级（6）将固件数据写入FLASH的开始地址--将CRC校验码写入FLASH的最后一个字（4bytes）
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <returns></returns>
    public byte SetUpdateStep6_SerialPort(byte TargetID)
    {
      // Same frame as SetUpdateStep6 (0x10, 0x73, no payload). It is sent once through
      // FentavexDefine4SerialPort, and a status is taken only from a reply echoing 0x10 and 0x73.
      Byte[] SendData = new byte[5];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x10;
      SendData[nIndex++] = 0x73;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = 0x00;

      byte[] mbdata = m_Modbus.FentavexDefine4SerialPort(SendData);
      byte status = 0x00;
      if (mbdata.Length != 0 && mbdata[1] == 0x10 && mbdata[2] == 0x73)
      {
        SendData = mbdata.RemoveBegin(5);
        status = SendData[0];

      }

      return status;
    }


    /// <summary>
    ///  设置升级（7）解锁容器，执行程序等操作
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <returns></returns>
    public byte SetUpdateStep7_SerialPort(byte TargetID)
    {
      // Same frame as SetUpdateStep7. A status is taken only from a reply echoing 0x03 and 0x73,
      // and is 0x00 otherwise.
      Byte[] SendData = new byte[5];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x03;
      SendData[nIndex++] = 0x73;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = 0x00;


      byte[] mbdata = m_Modbus.FentavexDefine4SerialPort(SendData);
      byte status = 0x00;
      if (mbdata.Length != 0 && mbdata[1] == 0x03 && mbdata[2] == 0x73)
      {
        SendData = mbdata.RemoveBegin(5);
        status = SendData[0];

      }

      return status;
    }



    /// <summary>
    /// 设置升级（8）运行新固件
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    public void SetUpdateStep8_SerialPort(byte TargetID)
    {
      // Same frame as SetUpdateStep8, sent through FentavexDefine3SerialPort. No reply is read.
      ushort len = 5;
      byte[] SendData = new byte[len];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x10;
      SendData[nIndex++] = 0x97;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = 0x00;

      m_Modbus.FentavexDefine3SerialPort(SendData);
    }


    /// <summary>
    /// 设置升级（10）写入设备容量
    /// </summary>
    /// <param name="TargetID">目标从站ID</param>
    /// <returns></returns>
    public byte SetUpdateStepDLC_SerialPort(byte TargetID)
    {
      // Same six-byte frame as SetUpdateStepDLC. A status is taken only from a reply echoing 0x10
      // and 0x75, and is 0x00 otherwise.
      Byte[] SendData = new byte[6];
      int nIndex = 0;
      SendData[nIndex++] = TargetID;
      SendData[nIndex++] = 0x10;
      SendData[nIndex++] = 0x75;
      SendData[nIndex++] = 0x01;
      SendData[nIndex++] = 0x00;
      SendData[nIndex++] = 0x01;


      byte[] mbdata = m_Modbus.FentavexDefine4SerialPort(SendData);
      byte status = 0x00;
      if (mbdata.Length != 0 && mbdata[1] == 0x10 && mbdata[2] == 0x75)
      {
        SendData = mbdata.RemoveBegin(5);
        status = SendData[0];

      }
      return status;
    }



  }
}
