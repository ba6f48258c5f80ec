/*
 * Sends and reads one vendor-defined configuration block for four temperature channels on the card
 * in a given slot. Every exchange goes through m_Modbus.FentavexDefine2, which appends a CRC and
 * exchanges the frame over the Modbus RTU link. The two setters build the same 13-byte request and
 * differ only in whether the payload carries resistance modes and wiring mode or sensor types. The
 * two getters send the same 5-byte read and decode the reply in those two layouts. All four
 * methods retry with a 100 ms pause and report a failed exchange as false or null.
 */
using System;
using Fentavex.idesigner.Models.Modules;
using HslCommunication;
using System.Collections.Generic;

namespace Fentavex.idesigner.FENTAVEXLib {
    /// <summary>
    /// Base for modules that store a four-channel temperature input configuration in one vendor
    /// block, read and written through FentavexDefine2.
    /// </summary>
    public abstract class IRT : IGeneral {

        /// <summary>
        /// Keeps the shared context so every exchange below goes through the same connection
        /// object.
        /// </summary>
        public IRT(ModbusRTUCtx modbus) : base(modbus) {
            m_Modbus = modbus;
        }

        /// <summary>
        /// Writes the resistance mode of each of the four channels, the wiring mode and the
        /// temperature unit. Returns true as soon as a reply's first payload byte is 0x81;
        /// otherwise it makes three attempts in all and then returns false.
        /// </summary>
        public bool SetRTConfig(byte slotID, RT_Model RTDInfo) {

            // Five header bytes are followed by eight payload bytes, and the last two payload
            // bytes are sent as zero. Each .Value throws InvalidOperationException if that field
            // is null, and the list needs at least four entries.
            byte[] DefineCommand = new byte[] { slotID, 0x10, 0xAB, 0x08, 0x00 ,
                RTDInfo.ResistanceModeList[0].Value,
                RTDInfo.ResistanceModeList[1].Value,
                RTDInfo.ResistanceModeList[2].Value,
                RTDInfo.ResistanceModeList[3].Value,
                RTDInfo.WiringMode.Value,
                RTDInfo.TemperatureUnit.Value,
                0x00,//sampling_filter_time
                0x00 };//Reserved


            for (int i = 0; i < 3; i++) {
                OperateResult<byte[]> brResult = m_Modbus.FentavexDefine2(DefineCommand);
                if (brResult.IsSuccess) {
                    if (brResult.Content.Length >= 7) {
                        // Strips the five header bytes and the two trailing CRC bytes. A 7-byte
                        // reply leaves nothing, so the next check moves on to a retry instead of
                        // indexing an empty array.
                        byte[] resq = brResult.Content.RemoveBegin(5).RemoveLast(2);
                        if (resq.Length > 0) {
                            if (resq[0] == 0x81) {
                                return true;
                            }
                        }
                    }
                }
                // The pause also follows the last failed attempt, so a complete failure costs
                // about 300 ms of sleeping on top of three exchanges.
                System.Threading.Thread.Sleep(100);
            }

            return false;
        }

        /// <summary>
        /// Uses the same frame and acceptance rule as SetRTConfig, but the four payload bytes carry
        /// sensor types and the wiring-mode position is sent as zero, matching the byte that
        /// GetTCConfig skips.
        /// </summary>
        public bool SetTCConfig(byte slotID, RT_Model RTDInfo) {

            byte[] DefineCommand = new byte[] { slotID, 0x10, 0xAB, 0x08, 0x00 ,
                RTDInfo.SensorType[0].Value,
                RTDInfo.SensorType[1].Value,
                RTDInfo.SensorType[2].Value,
                RTDInfo.SensorType[3].Value,
                0x00,
                RTDInfo.TemperatureUnit.Value,
                0x00,//sampling_filter_time
                0x00 };//Reserved

            for (int i = 0; i < 3; i++) {
                OperateResult<byte[]> brResult = m_Modbus.FentavexDefine2(DefineCommand);
                if (brResult.IsSuccess) {
                    if (brResult.Content.Length >= 7) {
                        byte[] resq = brResult.Content.RemoveBegin(5).RemoveLast(2);
                        if (resq.Length > 0) {
                            if (resq[0] == 0x81) {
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
        /// Reads the block back in the resistance layout: payload bytes 0 to 3 are the per-channel
        /// modes, byte 4 is the wiring mode and byte 5 is the unit. Returns null once all attempts
        /// fail.
        /// </summary>
        public RT_Model GetRTDConfig(byte slotID, int tryTimes = 3) {

            // A tryTimes of zero or below still gives one attempt, because the loop bound is
            // Math.Max(tryTimes, 1).
            byte[] DefineCommand = new byte[] { slotID, 0x03, 0xAB, 0x00, 0x00 };

            //WORD ResistanceMode[4];//0：關閉 1：PT385OHM 2：NI618OHM 3：PT392OHM 4：PT3851000OHM
            //WORD WiringMode;//0：3-wire 1：4-wire 3：2-wire
            //WORD u8TemperatureUnit;//0:C 1：K 2：F

            for (int i = 0; i < Math.Max(tryTimes, 1); i++) {
                OperateResult<byte[]> brResult = m_Modbus.FentavexDefine2(DefineCommand);
                if (brResult.IsSuccess) {
                    // The length check ensures the header, the six payload bytes read below and
                    // the CRC exist; a shorter reply is retried.
                    if (brResult.Content.Length >= 13) {
                        int startIndex = 0;

                        // Example: a 13-byte reply leaves resq with six bytes, indices 0 to 5,
                        // which is exactly what the reads below consume.
                        byte[] resq = brResult.Content.RemoveBegin(5).RemoveLast(2);

                        List<byte?> ResistanceMode = new List<byte?>(){
                        resq[startIndex++],
                        resq[startIndex++],
                        resq[startIndex++],
                        resq[startIndex++]
                    };

                        byte? WiringMode = resq[startIndex++];
                        byte? TemperatureUnit = resq[startIndex++];

                        RT_Model rtdModel = new RT_Model() {
                            ResistanceModeList = ResistanceMode,
                            WiringMode = WiringMode,
                            TemperatureUnit = TemperatureUnit
                        };

                        return rtdModel;
                    }
                }
                System.Threading.Thread.Sleep(100);
            }

            return null;
        }

        /// <summary>
        /// Reads the same block in the sensor layout; WiringMode and ResistanceModeList are left
        /// unset in the returned model.
        /// </summary>
        public RT_Model GetTCConfig(byte slotID, int tryTimes = 3) {
            byte[] DefineCommand = new byte[] { slotID, 0x03, 0xAB, 0x00, 0x00 };
            // WORD u8SensorType[4];
            // WORD Reserved;
            // WORD u8TemperatureUnit;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++) {
                OperateResult<byte[]> brResult = m_Modbus.FentavexDefine2(DefineCommand);
                if (brResult.IsSuccess) {
                    if (brResult.Content.Length >= 13) {

                        int startIndex = 0;

                        byte[] resq = brResult.Content.RemoveBegin(5).RemoveLast(2);

                        List<byte?> SensorType = new List<byte?>(){
                        resq[startIndex++],
                        resq[startIndex++],
                        resq[startIndex++],
                        resq[startIndex++]
                    };

                        // Steps over payload byte 4, which this layout does not use, so the unit
                        // comes from byte 5 as in the resistance layout.
                        startIndex++;
                        byte? TemperatureUnit = resq[startIndex++];

                        RT_Model TCModel = new RT_Model() {
                            SensorType = SensorType,
                            TemperatureUnit = TemperatureUnit
                        };

                        return TCModel;
                    }
                }
                System.Threading.Thread.Sleep(100);
            }

            return null;
        }
    }

}
