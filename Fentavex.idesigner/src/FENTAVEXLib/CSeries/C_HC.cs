/*
 * Sets and reads the function assigned to digital input 0 or 1 of a slot through the
 * FentavexDefine2 call of the context that the constructor stores in m_Modbus. Both methods send a
 * raw frame made of the slot, a function code, address byte 0xD8, a count of the bytes that follow
 * the next zero, that zero, and then the input index. A reply is judged on what remains after its
 * first five and last two bytes are dropped, and each failed attempt is followed by a 100 ms
 * pause.
 */
using System;
using HslCommunication;
using System.Threading;

namespace Fentavex.idesigner.FENTAVEXLib.CSeries
{
    public class C_HC : IHC
    {
        public C_HC(ModbusRTUCtx modbus) : base(modbus)
        {
            m_Modbus = modbus;
        }

        /// <summary>
        /// 連續寫入; 設定HC模式-DIO功能
        /// </summary>
        /// <param name="slotID"></param>
        /// <param name="DIIndex">DI0=0; DI1=1</param>
        /// <param name="DIFunction">DI0同步=1,非同步=0;DI1倍頻=0</param>
        /// <returns></returns>
        public bool SetHC_DIFunc(byte slotID, byte DIIndex, byte? DIFunction)
        {
            // Only indexes 0 and 1 pass; any other index throws before a frame is sent.
            if (DIIndex > 1)
            {
                throw new System.ArgumentOutOfRangeException(nameof(DIIndex), DIIndex, "DIIndex 必須在 0~1 之間");
            }

            byte[] sendbuffer = new byte[9];
            int m = 0;
            //讀取-寫入-確認
            sendbuffer[m++] = slotID;
            sendbuffer[m++] = 0x10;
            //DI設定
            sendbuffer[m++] = 0xD8;
            sendbuffer[m++] = 4; //位置
            sendbuffer[m++] = 0; //0
            sendbuffer[m++] = DIIndex; //index
            // DIFunction.Value throws InvalidOperationException when DIFunction is null, so
            // nothing is sent in that case.
            sendbuffer[m++] = DIFunction.Value; //設定值
            sendbuffer[m++] = 0;
            sendbuffer[m++] = 0;

            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendbuffer); //送出指令
                if (result.IsSuccess && result.Content.Length >= 7)
                {
                    byte[] result_iResult = HslExtension.RemoveLast((result.Content.RemoveBegin(5)), 2);
                    // A 7-byte reply trims to nothing, which is why the length is checked before
                    // the 0x81 test.
                    if (result_iResult.Length > 0 && result_iResult[0] == 0x81) return true;
                }
                Thread.Sleep(100);
            }
            return false;

        }

        /// <summary>
        /// 取得HC模式-DIO的模式
        /// </summary>
        /// <param name="slotID"></param>
        /// <param name="DIIndex">DI0=0,DI1=1</param>
        public byte? GetHC_DIFunc(byte slotID, byte DIIndex, int tryTimes = 3)
        {
            if (DIIndex > 1)
            {
                throw new System.ArgumentOutOfRangeException(nameof(DIIndex), DIIndex, "DIIndex 必須在 0~1 之間");
            }
            byte[] sendbuffer = new byte[6];
            int m = 0;
            //讀取-寫入-確認
            sendbuffer[m++] = slotID;
            sendbuffer[m++] = 0x03; //read command
                                    //DI設定
            sendbuffer[m++] = 0xD8;
            sendbuffer[m++] = 1; //位置
            sendbuffer[m++] = 0; //0
            sendbuffer[m++] = DIIndex; //index

            // Math.Max still sends once when tryTimes is zero or below.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendbuffer); //送出指令
                if (result.IsSuccess && result.Content.Length >= 7)
                {
                    byte[] result_sResult = HslExtension.RemoveLast((result.Content.RemoveBegin(5)), 2);
                    int len = result_sResult.Length;

                    // A 10-byte reply trims to three bytes and the first of them is returned; any
                    // other trimmed length counts as a failed try.
                    if (len == 3)
                    {
                        return result_sResult[0];
                    }
                    else Thread.Sleep(100);
                }
                else
                    Thread.Sleep(100);

            }
            return null;

        }
    }
}
