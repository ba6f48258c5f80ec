/*
 * Writes the configuration held in a list of bus child models to the connected modules over Modbus
 * RTU, as background-worker work whose outcome goes back through DoWorkEventArgs. Each top-level
 * module is visited once, and its name picks which group of device writes runs. A group is written
 * only when all its values are set, and the first write returning false stops the save with a
 * matching error code. Afterwards the devices are reset, the serial link is reopened, and the
 * system is set running and paired, with progress reported in fixed steps through shared fields.
 */
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.CSeries;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.Helper;
using i_Designer.Properties;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.OtherService.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesOnlineArticle
    {
        #region Write to Online Device

        /// <summary>
        /// Runs on the worker thread and reports through m_BackgroundWorker, so that worker must
        /// allow progress reports or ReportProgress throws, which ends as an Unknow error. ModbusID
        /// overrides the address only when exactly one top-level module is written; otherwise each
        /// module's own ModbusID is used. Every exit, including the early returns after a failed
        /// write, passes through the finally block, the only place e.Result is set.
        /// </summary>
        private void RTU_SaveProcess(List<CSeriesBusChild> busChildList, DoWorkEventArgs e, string ModbusID = "")
        {
            // Progress restarts from zero for each save. Later steps add to this shared field
            // rather than setting absolute values, except for the floor of 30 applied after the
            // module loop.
            ProgressPercentage = 0;

            // Error stays at Initial unless a step fails, and the final result treats only that
            // value as success.
            int Error = (int)ErrorCode.Initial;

            // ErrorReason is filled only by the catch block; a failed device write sets just the
            // error code and leaves this empty.
            string ErrorReason = string.Empty;

            try
            {
                // Entries whose name contains Sub are child configurations of another module. They
                // are left out here and written later through their parent, which looks them up in
                // the full busChildList.
                var tempList = busChildList.FindAll(m => m.Name.Contains("Sub") == false);

                // Walks the filtered list from last to first. Progress gains one per module, so
                // three modules report 0, 1 and 2 and leave the field at 3.
                for (var i = tempList.Count - 1; i >= 0; i--)
                {
                    var busChild = tempList[i];

                    byte ModbusID_Temp = 0;

                    // With one module and a non-empty ModbusID, the argument is the address; e.g.
                    // ModbusID "5" with a single analog module writes to address 5 whatever the
                    // model holds. Convert.ToByte throws for text that is not a whole number from
                    // 0 to 255, and that exception lands in the catch block as an Unknow error.
                    if (tempList.Count == 1 && ModbusID != string.Empty)
                        ModbusID_Temp = Convert.ToByte(ModbusID);
                    else
                        ModbusID_Temp = Convert.ToByte(busChild.ModbusID);

                    // Runs once so that break can jump to the shared post-module steps. Digital
                    // modules named GF2-DI or GF2-DQ take the first break with no writes, yet
                    // still get the flash reload and progress step. The name checks run in order
                    // and the first match wins; a name matching none of them also falls through
                    // with no writes.
                    do
                    {
                        // #1 數位模組
                        if (busChild.Name.Contains("GF2-DI") || busChild.Name.Contains("GF2-DQ"))
                        {
                            // No Action
                            break;
                        }

                        // #2 類比模組
                        if (busChild.Name.Contains("GF2-A"))
                        {
                            // Inside the analog branch (names containing GF2-A), a name that also
                            // contains 1T takes the voltage/current selection path and any other
                            // analog name takes the current-mode path. The mode write comes before
                            // offset and limit, and a failure at any of these three steps stops
                            // the whole save.
                            if (busChild.Name.Contains("1T"))
                            {
                                // XA121 類比電壓/電流 選擇
                                var tempVoltageMode = busChild.CurrentAnalogModel.AnalogVoltageMode;

                                // The voltage mode list is written only as a whole: one null among
                                // the first four entries skips the write without raising an error.
                                bool allVoltageModeNotNull = true;

                                for (int index = 0; index < 4; index++)
                                {
                                    if (tempVoltageMode[index] == null)
                                    {
                                        allVoltageModeNotNull = false;
                                        break;
                                    }
                                }

                                if (allVoltageModeNotNull)
                                {
                                    // The returned bool is the only failure signal checked; false
                                    // maps to WriteAnalogVoltageStatusFail.
                                    if (((IAnalog)m_Analog).SetAnalogVoltageMode(ModbusID_Temp, tempVoltageMode) == false)
                                    {
                                        // 寫入類比電壓/電流模式失敗
                                        Error = (int)ErrorCode.WriteAnalogVoltageStatusFail;
                                        // Returning here skips the flash reload, the remaining
                                        // modules and the whole reset phase; finally still builds
                                        // the result.
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // Unlike the voltage path, the current mode is checked as one
                                // object, with no per-channel null test.
                                var tempCurrentMode = busChild.CurrentAnalogModel.AnalogCurrentMode;

                                // A null current mode skips the write and the save goes on to the
                                // offset step.
                                if (tempCurrentMode != null)
                                {
                                    if (((IAnalog)m_Analog).SetAnalogCurrentMode(ModbusID_Temp, tempCurrentMode) == false)
                                    {
                                        // 寫入類比電流模式失敗
                                        Error = (int)ErrorCode.WriteAnalogCurrentStatusFail;
                                        return;
                                    }
                                }
                            }

                            // 類比 Offset
                            var tempOffset = busChild.CurrentAnalogModel.Offset;

                            // allNotNull is reused for the limit check below, so it is set back to
                            // true before that second scan.
                            bool allNotNull = true;
                            for (int index = 0; index < 4; index++)
                            {
                                if (tempOffset[index] == null)
                                {
                                    allNotNull = false;
                                    break;
                                }
                            }

                            // Offsets go out only when all four channel values are present; e.g.
                            // offsets {1, 2, null, 4} send nothing and the save carries on to the
                            // limits.
                            if (allNotNull)
                            {
                                if (((IAnalog)m_Analog).SetOffset(ModbusID_Temp, tempOffset) == false)
                                {
                                    // 寫入 Offset 失敗
                                    Error = (int)ErrorCode.WriteOffsetFail;
                                    return;
                                }
                            }

                            // 類比 Limit
                            Analog_Model Model = new()
                            {
                                UpperLimit = busChild.CurrentAnalogModel.UpperLimit,
                                LowerLimit = busChild.CurrentAnalogModel.LowerLimit
                            };

                            // Both the upper and lower bound of each of the four channels must be
                            // set; one missing bound on any channel skips the limit write for
                            // every channel.
                            allNotNull = true;
                            for (int index = 0; index < 4; index++)
                            {
                                if (Model.UpperLimit[index] == null || Model.LowerLimit[index] == null)
                                {
                                    allNotNull = false;
                                    break;
                                }
                            }

                            if (allNotNull)
                            {
                                if (((IAnalog)m_Analog).SetLimit(ModbusID_Temp, Model) == false)
                                {
                                    // 寫入 Limit 失敗
                                    Error = (int)ErrorCode.WriteLimitFail;
                                    return;
                                }
                            }

                            // Leaves the analog branch so the temperature and counter checks below
                            // are not evaluated for this module.
                            break;
                        }

                        // #3 溫度模組
                        if (busChild.Name == "GF2-RT01T" || busChild.Name == "GF2-TC01T")
                        {
                            // The outer test matches the two temperature names exactly, so this
                            // Contains check only separates GF2-RT01T from GF2-TC01T.
                            if (busChild.Name.Contains("GF2-RT01T"))
                            {
                                // The model copies only the resistance modes, wiring mode and
                                // unit; other RT_Model members stay at their defaults for this
                                // write.
                                var rtModel = new RT_Model()
                                {
                                    ResistanceModeList = busChild.CurrentRTModel.ResistanceModeList,
                                    WiringMode = busChild.CurrentRTModel.WiringMode,
                                    TemperatureUnit = busChild.CurrentRTModel.TemperatureUnit
                                };

                                // All four resistance modes plus wiring mode and unit must be set,
                                // or the RT config write is skipped without error.
                                if (
                                    (rtModel.ResistanceModeList[0] != null) &&
                                    (rtModel.ResistanceModeList[1] != null) &&
                                    (rtModel.ResistanceModeList[2] != null) &&
                                    (rtModel.ResistanceModeList[3] != null) &&
                                    (rtModel.WiringMode != null) &&
                                    (rtModel.TemperatureUnit != null)
                                )
                                {
                                    // false from SetRTConfig ends the save with WriteRTSettingFail
                                    // before the offset step is reached.
                                    if (((IRT)m_RT).SetRTConfig(ModbusID_Temp, rtModel) == false)
                                    {
                                        // 寫入 RT 参数設定 失敗
                                        Error = (int)ErrorCode.WriteRTSettingFail;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // The TC path reuses RT_Model but fills only the sensor types and
                                // unit, and its failure shares the WriteRTSettingFail code with
                                // the RT path.
                                var tcModel = new RT_Model()
                                {
                                    SensorType = busChild.CurrentRTModel.SensorType,
                                    TemperatureUnit = busChild.CurrentRTModel.TemperatureUnit
                                };

                                if (
                                    (tcModel.SensorType[0] != null) &&
                                    (tcModel.SensorType[1] != null) &&
                                    (tcModel.SensorType[2] != null) &&
                                    (tcModel.SensorType[3] != null) &&
                                    (tcModel.TemperatureUnit != null)
                                )
                                {
                                    if (((IRT)m_RT).SetTCConfig(ModbusID_Temp, tcModel) == false)
                                    {
                                        // 寫入 TC 参数設定 失敗
                                        Error = (int)ErrorCode.WriteRTSettingFail;
                                        return;
                                    }
                                }
                            }

                            // RT01T Offset
                            var tempOffset = busChild.CurrentRTModel.Offset;

                            // The offset here comes from the temperature model yet is sent through
                            // the same m_Analog SetOffset call used by analog modules, under the
                            // same all-four-present rule.
                            bool allNotNull = true;
                            for (int index = 0; index < 4; index++)
                            {
                                if (tempOffset[index] == null)
                                {
                                    allNotNull = false;
                                    break;
                                }
                            }

                            if (allNotNull)
                            {
                                if (((IAnalog)m_Analog).SetOffset(ModbusID_Temp, tempOffset) == false)
                                {
                                    // 寫入 Offset 失敗
                                    Error = (int)ErrorCode.WriteOffsetFail;
                                    return;
                                }
                            }
                            break;
                        }

                        // #4 計數器模組
                        if (busChild.Name == "GF2-HC01T")
                        {
                            // GF2-HC01T writes two channels, index 0 then 1; within each channel
                            // the order is count mode, default count, encoder multiplier, encoder
                            // properties, then measurement properties. A failure on channel 1
                            // leaves channel 0's values already written.
                            for (byte index = 0; index < 2; index++)
                            {
                                // 計數模式
                                var tempCountMode = busChild.CurrentHCModel.ChannelSetting[index].CountMode;

                                // Each channel setting is optional on its own: a null value skips
                                // just that write and the next setting is still tried.
                                if (tempCountMode != null)
                                {
                                    if (((IHC)m_HC).SetHC_CountMode(ModbusID_Temp, index, tempCountMode) == false)
                                    {
                                        // Counter 設定失敗
                                        Error = (int)ErrorCode.HCWriteCountModeFail;
                                        return;
                                    }
                                }

                                // 預設計數值
                                var tempCounterSetValue = busChild.CurrentHCModel.ChannelSetting[index].DefaultCount;

                                // The default count is sent by itself; a missing value skips only
                                // this write.
                                if (tempCounterSetValue != null)
                                {
                                    if (((IHC)m_HC).SetHC_DefaultCount(ModbusID_Temp, index, tempCounterSetValue) == false)
                                    {
                                        // Counter 設定失敗
                                        Error = (int)ErrorCode.HCWriteDefaultCountFail;
                                        return;
                                    }
                                }

                                // 編碼器倍率
                                var tempEncoderMul = busChild.CurrentHCModel.ChannelSetting[index].EncoderMul;

                                if (tempEncoderMul != null)
                                {
                                    if (((IHC)m_HC).SetHC_EncoderMul(ModbusID_Temp, index, tempEncoderMul) == false)
                                    {
                                        // Counter 設定失敗
                                        Error = (int)ErrorCode.HCWriteEncoderMulFail;
                                        return;
                                    }
                                }

                                // 編碼器解析度 與 濾波器
                                var tempEncoderResolution = busChild.CurrentHCModel.ChannelSetting[index].EncoderResolution;
                                var tempEncoderFilterLevel = busChild.CurrentHCModel.ChannelSetting[index].EncoderFilterLevel;

                                // Resolution and filter level go out in one call, so both must be
                                // set; either one null skips the pair.
                                if (tempEncoderResolution != null && tempEncoderFilterLevel != null)
                                {
                                    if (((IHC)m_HC).SetHC_EncoderProty(ModbusID_Temp, index, tempEncoderResolution, tempEncoderFilterLevel) == false)
                                    {
                                        // Counter 設定失敗
                                        Error = (int)ErrorCode.HCWriteEncoderPropertyFail;
                                        return;
                                    }
                                }

                                // 量測屬性
                                HC_MeasureProty_Model measureProty = new()
                                {
                                    Measurement1Type = busChild.CurrentHCModel.ChannelSetting[index].MeasureProty.Measurement1Type,
                                    Measurement2Type = busChild.CurrentHCModel.ChannelSetting[index].MeasureProty.Measurement2Type,
                                    SpeedMeasureUpdateInterval = busChild.CurrentHCModel.ChannelSetting[index].MeasureProty.SpeedMeasureUpdateInterval,
                                    Radius = busChild.CurrentHCModel.ChannelSetting[index].MeasureProty.Radius,
                                    Velocity = busChild.CurrentHCModel.ChannelSetting[index].MeasureProty.Velocity,
                                    SinglePulseDistance = busChild.CurrentHCModel.ChannelSetting[index].MeasureProty.SinglePulseDistance,
                                    Measure1FloatingPointPrecision = busChild.CurrentHCModel.ChannelSetting[index].MeasureProty.Measure1FloatingPointPrecision,
                                    Measure2FloatingPointPrecision = busChild.CurrentHCModel.ChannelSetting[index].MeasureProty.Measure2FloatingPointPrecision
                                };

                                // All eight measurement fields must be set for the channel's
                                // measurement write. The model is rebuilt per channel from that
                                // channel's settings.
                                if (
                                    (measureProty.Measurement1Type != null) &&
                                    (measureProty.Measurement2Type != null) &&
                                    (measureProty.SpeedMeasureUpdateInterval != null) &&
                                    (measureProty.Radius != null) &&
                                    (measureProty.Velocity != null) &&
                                    (measureProty.SinglePulseDistance != null) &&
                                    (measureProty.Measure1FloatingPointPrecision != null) &&
                                    (measureProty.Measure2FloatingPointPrecision != null)
                                )
                                {
                                    if (((IHC)m_HC).SetHC_MeasureProty(ModbusID_Temp, index, measureProty) == false)
                                    {
                                        // Counter 設定失敗
                                        Error = (int)ErrorCode.HCWriteMeasureTypeFail;
                                        return;
                                    }
                                }
                            }

                            // InputSignType
                            var tempInputSignType = busChild.CurrentHCModel.InputSignType;
                            // InputSignType applies to the module as a whole and is written once,
                            // after both channels.
                            if (tempInputSignType != null)
                            {
                                // Convert.ToByte throws when the value cannot be represented as a
                                // byte, and that ends in the catch block.
                                if (((IHC)m_HC).SetHC_InputSignType(ModbusID_Temp, Convert.ToByte(tempInputSignType)) == false)
                                {
                                    // InputSignType 設定失敗
                                    Error = (int)ErrorCode.HCWriteInputTypeFail;
                                    return;
                                }
                            }

                            // 切換實時模式，清除快閃參數
                            ((IGeneral)m_General).SetFlashReload(ModbusID_Temp);
                            // This module's flash reload has already been sent inside the branch;
                            // after break the shared step below sends it a second time to the same
                            // address.
                            break;
                        }

                        // GF2-HC02T writes channel 0 only for default count, encoder multiplier,
                        // encoder properties and measurement, then the DI functions, DO modes and
                        // DO compare table. This branch has no count-mode write.
                        if (busChild.Name == "GF2-HC02T")
                        {
                            // 預設計數值
                            var tempCounterSetValue = busChild.CurrentHCModel.ChannelSetting[0].DefaultCount;

                            // Each channel-0 value is optional on its own, as in the GF2-HC01T
                            // branch, with the channel index passed as (byte)0.
                            if (tempCounterSetValue != null)
                            {
                                if (((IHC)m_HC).SetHC_DefaultCount(ModbusID_Temp, (byte)0, tempCounterSetValue) == false)
                                {
                                    // Counter 設定失敗
                                    Error = (int)ErrorCode.HCWriteDefaultCountFail;
                                    return;
                                }
                            }

                            // 編碼器倍率
                            var tempEncoderMul = busChild.CurrentHCModel.ChannelSetting[0].EncoderMul;

                            if (tempEncoderMul != null)
                            {
                                if (((IHC)m_HC).SetHC_EncoderMul(ModbusID_Temp, (byte)0, tempEncoderMul) == false)
                                {
                                    // Counter 設定失敗
                                    Error = (int)ErrorCode.HCWriteEncoderMulFail;
                                    return;
                                }
                            }

                            // 編碼器解析度 與 濾波器
                            var tempEncoderResolution = busChild.CurrentHCModel.ChannelSetting[0].EncoderResolution;
                            var tempEncoderFilterLevel = busChild.CurrentHCModel.ChannelSetting[0].EncoderFilterLevel;

                            if (tempEncoderResolution != null && tempEncoderFilterLevel != null)
                            {
                                if (((IHC)m_HC).SetHC_EncoderProty(ModbusID_Temp, (byte)0, tempEncoderResolution, tempEncoderFilterLevel) == false)
                                {
                                    // Counter 設定失敗
                                    Error = (int)ErrorCode.HCWriteEncoderPropertyFail;
                                    return;
                                }
                            }

                            // 量測屬性
                            HC_MeasureProty_Model measureProty = new()
                            {
                                Measurement1Type = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Measurement1Type,
                                Measurement2Type = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Measurement2Type,
                                SpeedMeasureUpdateInterval = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.SpeedMeasureUpdateInterval,
                                Radius = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Radius,
                                Velocity = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Velocity,
                                SinglePulseDistance = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.SinglePulseDistance,
                                Measure1FloatingPointPrecision = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Measure1FloatingPointPrecision,
                                Measure2FloatingPointPrecision = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Measure2FloatingPointPrecision
                            };

                            if (
                                (measureProty.Measurement1Type != null) &&
                                (measureProty.Measurement2Type != null) &&
                                (measureProty.SpeedMeasureUpdateInterval != null) &&
                                (measureProty.Radius != null) &&
                                (measureProty.Velocity != null) &&
                                (measureProty.SinglePulseDistance != null) &&
                                (measureProty.Measure1FloatingPointPrecision != null) &&
                                (measureProty.Measure2FloatingPointPrecision != null)
                            )
                            {
                                if (((IHC)m_HC).SetHC_MeasureProty(ModbusID_Temp, (byte)0, measureProty) == false)
                                {
                                    // Counter 設定失敗
                                    Error = (int)ErrorCode.HCWriteMeasureTypeFail;
                                    return;
                                }
                            }

                            // DIFunc
                            var tempDIFunc = busChild.CurrentHCModel.DIFuncList;
                            // Both DI function entries must be set; they are then written as index
                            // 0 and 1, and a failure on the second leaves the first already
                            // written.
                            if (tempDIFunc[0] != null && tempDIFunc[1] != null)
                            {
                                for (int index = 0; index < 2; index++)
                                {
                                    // This call goes through m_HC directly rather than through the
                                    // IHC cast used by the neighbouring calls.
                                    if (m_HC.SetHC_DIFunc(ModbusID_Temp, (byte)index, tempDIFunc[index]) == false)
                                    {
                                        // Counter 設定失敗
                                        Error = (int)ErrorCode.HCWriteDIConfigFail;
                                        return;
                                    }
                                }
                            }

                            // DOMode
                            var tempDOMode = busChild.CurrentHCModel.DOMode;

                            // Each of the four DO entries needs ControlMode, DOIntSrc and
                            // DOIntStatus set; one null among these twelve values skips all four
                            // DO mode writes.
                            if (tempDOMode[0].ControlMode != null &&
                                tempDOMode[1].ControlMode != null &&
                                tempDOMode[2].ControlMode != null &&
                                tempDOMode[3].ControlMode != null &&
                                tempDOMode[0].DOIntSrc != null &&
                                tempDOMode[1].DOIntSrc != null &&
                                tempDOMode[2].DOIntSrc != null &&
                                tempDOMode[3].DOIntSrc != null &&
                                tempDOMode[0].DOIntStatus != null &&
                                tempDOMode[1].DOIntStatus != null &&
                                tempDOMode[2].DOIntStatus != null &&
                                tempDOMode[3].DOIntStatus != null
                            )
                            {
                                for (int index = 0; index < 4; index++)
                                {
                                    if (((IHC)m_HC).SetHC_DO_Mode(ModbusID_Temp, (byte)index, tempDOMode[index]) == false)
                                    {
                                        // Counter 設定失敗
                                        Error = (int)ErrorCode.HCWriteDOModeFail;
                                        return;
                                    }
                                }
                            }

                            // DOCompare
                            for (int indexCon = 0; indexCon < 4; indexCon++)
                            {
                                // The compare table is four groups of ten sets, so up to 40
                                // writes. Unlike the DO mode block, each set is checked and sent
                                // on its own, so an incomplete set is skipped while others still
                                // go out; e.g. indexCon 2, indexSet 7 is sent as bytes 2 and 7.
                                for (int indexSet = 0; indexSet < 10; indexSet++)
                                {
                                    var tempDOCompare = new HC_DOCompare_Model()
                                    {
                                        CompareValue = busChild.CurrentHCModel.DOCompare[indexCon][indexSet].CompareValue,
                                        CompareCondition = busChild.CurrentHCModel.DOCompare[indexCon][indexSet].CompareCondition,
                                        OutputState = busChild.CurrentHCModel.DOCompare[indexCon][indexSet].OutputState,
                                        HoldingTime = busChild.CurrentHCModel.DOCompare[indexCon][indexSet].HoldingTime
                                    };

                                    // All four fields of one compare set must be present for that
                                    // set to be sent.
                                    if (tempDOCompare.CompareValue != null &&
                                        tempDOCompare.CompareCondition != null &&
                                        tempDOCompare.OutputState != null &&
                                        tempDOCompare.HoldingTime != null
                                    )
                                    {
                                        if (((IHC)m_HC).SetHC_DO_Compare(ModbusID_Temp, (byte)indexCon, (byte)indexSet, tempDOCompare) == false)
                                        {
                                            // Counter 設定失敗
                                            Error = (int)ErrorCode.HCWriteDOCompareConfigFail;
                                            return;
                                        }
                                    }
                                }
                            }

                            break;
                        }

                        // #5 SP模組
                        if (busChild.Name == "GF2-SP01T")
                        {
                            // For GF2-SP01T the existing child configuration on the device is
                            // cleared first, so the later writes start from an empty set; a failed
                            // clear stops before any port is written.
                            if (((IModbusRTU)m_SP01T).ClearSubModuleConfig(ModbusID_Temp) == false)
                            {
                                // 清除協議曲線配置成功與失敗個數
                                Error = (int)ErrorCode.ClearProtocollCurveConfigFail;
                                return;
                            }

                            // Each port configuration in the model's list is written in list
                            // order; an empty list writes none.
                            foreach (var modbusRTUPortConfig in busChild.CurrentModbusRTUModel.ModbusRTUPortConfigList)
                            {
                                // A failed port write stops the save; ports earlier in the list
                                // stay written.
                                if (((IModbusRTU)m_SP01T).SetModbusRTUPortConfig(ModbusID_Temp, modbusRTUPortConfig) == false)
                                {
                                    // Port設定失敗
                                    Error = (int)ErrorCode.WriteModbusPortConfigFail;
                                    return;
                                }

                                // When the online coupler name contains C004T, a 50 ms pause
                                // follows each port write; other couplers get no pause here.
                                if (FmMain.CurrentOnlineCouplerName.Contains("C004T"))
                                    System.Threading.Thread.Sleep(50);
                            }

                            // Children are looked up in the unfiltered busChildList, since the
                            // filtered list dropped every name containing Sub. A child belongs
                            // here when its ParentID equals this module's ID.
                            var subSummodule = busChildList.FindAll(x => x.ParentID == busChild.ID);
                            if (subSummodule.Count != 0)
                            {
                                foreach (var subSub in subSummodule)
                                {
                                    // These four names are tested before the general SubM check
                                    // because each of them also contains SubM; moving that check
                                    // first would send them to SetSubM_ModuleConfig instead of
                                    // SetOther_ModuleConfig.
                                    if (subSub.Name.Contains("SubM_Status") || subSub.Name.Contains("SubM_Polling_Time") || subSub.Name.Contains("SubM_Control_Output") || subSub.Name.Contains("SubM_ErrorInfo"))
                                    {
                                        // All child writes share the WriteProtocollCurveConfigFail
                                        // code, so the code alone does not tell which child
                                        // failed.
                                        if (((IModbusRTU)m_SP01T).SetOther_ModuleConfig(ModbusID_Temp, subSub.CurrentSubModuleModel) == false)
                                        {
                                            // 協議曲線配置失敗
                                            Error = (int)ErrorCode.WriteProtocollCurveConfigFail;
                                            return;
                                        }
                                    }
                                    else if (subSub.Name.Contains("SubM"))
                                    {
                                        if (((IModbusRTU)m_SP01T).SetSubM_ModuleConfig(ModbusID_Temp, subSub.CurrentSubModuleModel) == false)
                                        {
                                            // 協議曲線配置失敗
                                            Error = (int)ErrorCode.WriteProtocollCurveConfigFail;
                                            return;
                                        }
                                    }
                                    else if (subSub.Name.Contains("SubS"))
                                    {
                                        // Names are checked in the order SubM, SubS, SubF; a child
                                        // whose name contains none of these is not written but
                                        // still gets the pause below.
                                        if (((IModbusRTU)m_SP01T).SetSubS_ModuleConfig(ModbusID_Temp, subSub.CurrentSubModuleModel) == false)
                                        {
                                            // 協議曲線配置失敗
                                            Error = (int)ErrorCode.WriteProtocollCurveConfigFail;
                                            return;
                                        }
                                    }
                                    else if (subSub.Name.Contains("SubF"))
                                    {
                                        if (((IModbusRTU)m_SP01T).SetSubF_ModuleConfig(ModbusID_Temp, subSub.CurrentSubModuleModel) == false)
                                        {
                                            // 協議曲線配置失敗
                                            Error = (int)ErrorCode.WriteProtocollCurveConfigFail;
                                            return;
                                        }
                                    }

                                    // A pause follows every child, matched or not: 50 ms when the
                                    // coupler name contains C004T and 20 ms otherwise; e.g. ten
                                    // children on another coupler add 200 ms.
                                    if (FmMain.CurrentOnlineCouplerName.Contains("C004T"))
                                        System.Threading.Thread.Sleep(50);
                                    else
                                        System.Threading.Thread.Sleep(20);
                                }
                            }
                            break;
                        }

                        // #6 C系列
                        if (busChild.Name.Contains("GF2-C"))
                        {
                            // 裝置名稱
                            if (busChild.Name == "GF2-C004T" && busChild.CurrentCouplerModel.DeviceName != null)
                            {
                                // In the coupler branch (names containing GF2-C), the device name
                                // is written only for GF2-C004T and only when set, and a failure
                                // is reported as WriteTokenFail. These coupler calls take no
                                // Modbus address.
                                if (((IGeneral)m_General).SetDeviceName(busChild.CurrentCouplerModel.DeviceName) == false)
                                {
                                    Error = (int)ErrorCode.WriteTokenFail;
                                    return;
                                }
                            }

                            // Update 停留時間
                            if (busChild.CurrentCouplerModel.SystemStayTime != null)
                            {
                                // Stay time and recover setting are optional: a null stay time or
                                // a RecoverEnable of FeatureState.Default leaves that device value
                                // untouched.
                                if (((IGeneral)m_General).SetSystemStayTime(busChild.CurrentCouplerModel.SystemStayTime) == false)
                                {
                                    // Update Lock Time 失敗
                                    Error = (int)ErrorCode.SetSystemStayTimeFail;
                                    return;
                                }
                            }

                            // Recover
                            if (busChild.CurrentCouplerModel.RecoverEnable != FeatureState.Default)
                            {
                                if (((IGeneral)m_General).SetRecoverEnable(busChild.CurrentCouplerModel.RecoverEnable) == false)
                                {
                                    // 設定斷線回歸功能失敗
                                    Error = (int)ErrorCode.SetRecoverEnableFail;
                                    return;
                                }
                            }

                            // Every coupler except names containing GF2-C002T gets IP, mask and
                            // gateway written in that order. These three values are passed without
                            // a null check.
                            if (busChild.Name.Contains("GF2-C002T") == false)
                            {
                                // 以太網 IP
                                string? ip = busChild.CurrentCouplerModel.EthernetIP;

                                // IP is written first; if it fails, mask and gateway are not
                                // attempted.
                                if (((IGeneral)m_General).SetIP(ip) == false)
                                {
                                    // 以太網 IP 寫入失敗
                                    Error = (int)ErrorCode.Write_EtherNet_IPFail;
                                    return;
                                }

                                // 以太網 Mask
                                string? mask = busChild.CurrentCouplerModel.EthernetMask;

                                if (((IGeneral)m_General).SetMask(mask) == false)
                                {
                                    // 以太網 Mask 寫入失敗
                                    Error = (int)ErrorCode.Write_EtherNet_MaskFail;
                                    return;
                                }

                                // 以太網 Gateway
                                string? gateway = busChild.CurrentCouplerModel.EthernetGateway;

                                if (((IGeneral)m_General).SetGateway(gateway) == false)
                                {
                                    // 以太網 Gateway 寫入失敗
                                    Error = (int)ErrorCode.Write_EtherNet_GatewayFail;
                                    return;
                                }
                            }
                        }

                    } while (false);

                    // 切換實時模式，清除快閃參數
                    ((IGeneral)m_General).SetFlashReload(ModbusID_Temp);

                    // After each module, including ones that wrote nothing, the flash reload above
                    // goes to its address and a 100 ms pause follows before the next module. The
                    // reload's return value is not checked.
                    System.Threading.Thread.Sleep(100);

                    // Post-increment reports the value before adding one; e.g. the first module
                    // reports 0 and leaves the field at 1.
                    m_BackgroundWorker.ReportProgress(ProgressPercentage++);
                }

                // With fewer than 30 modules the bar jumps to 30 here; with 30 or more it keeps
                // counting from the module total.
                if (ProgressPercentage < 30)
                {
                    ProgressPercentage = 30;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                }

                // No Stack
                if (tempList.Count == 1)
                {
                    // A single top-level module takes this path. Only when the currently online
                    // module is a coupler or GF2-SP01T does it reset and re-pair; any other single
                    // module just advances progress and returns success. These tests read the
                    // online module name, not the name in busChildList.
                    if (FmMain.CurrentOnlineModuleName.Contains("GF2-C") || FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                    {
                        // Two one-second waits of +5 each before the reset; e.g. from 30 this
                        // reports 35 and 40.
                        for (int index = 0; index < 2; index++)
                        {
                            m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);

                            System.Threading.Thread.Sleep(1000);
                        }

                        // For GF2-SP01T a reset addressed to FmMain.CurrentModbusID is sent before
                        // the unaddressed reset that every module on this path receives.
                        if (FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                            ((IGeneral)m_General).SoftwareReset(FmMain.CurrentModbusID);

                        ((IGeneral)m_General).SoftwareReset();

                        // The wait after reset is eight steps of +5, one second each when the
                        // coupler name equals GF2-C004T and 750 ms otherwise, taking progress from
                        // 40 to 80 either way.
                        if (FmMain.CurrentOnlineCouplerName == "GF2-C004T")
                        {
                            for (int index = 0; index < 8; index++)
                            {
                                m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);

                                System.Threading.Thread.Sleep(1000);
                            }
                        }
                        else
                        {
                            for (int index = 0; index < 8; index++)
                            {
                                m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);

                                System.Threading.Thread.Sleep(750);
                            }
                        }

                        // 切換新 ComPort
                        InitModbus_RTU(Settings.Default.CSeriesDeviceComName);

                        // 檢查系統狀態
                        CurSystemStatus = ((IGeneral)m_General).GetSystemStatus();

                        // After InitModbus_RTU reopens the connection on the saved port name, the
                        // read status decides the next step: Preparation is switched to Running,
                        // ErrorCode ends the save, and any other status goes straight on to
                        // pairing.
                        if (CurSystemStatus == SystemStatus.Preparation)
                        {
                            if (((IGeneral)m_General).SetSystemStatus(SystemStatus.Running) == false)
                            {
                                // 切換系統狀態異常
                                Error = (int)ErrorCode.Write_RunningFail;
                                return;
                            }
                            // The shared CurSystemStatus is updated only after the switch to
                            // Running succeeds.
                            CurSystemStatus = SystemStatus.Running;
                        }
                        else if (CurSystemStatus == SystemStatus.ErrorCode)
                        {
                            // 讀取模式狀態，失敗
                            Error = (int)ErrorCode.ReadModeStatusFail;
                            // An ErrorCode status ends the save before pairing, with
                            // ReadModeStatusFail.
                            return;
                        }

                        // Pair
                        if (((IGeneral)m_General).Pair(1) == false)
                        {
                            // 對頻失敗
                            Error = (int)ErrorCode.PairFail;
                            // Pair(1) returning false ends the save before the two-second wait and
                            // the light read.
                            return;
                        }

                        // Two more one-second steps of +5; on this path they take progress from 80
                        // to 90.
                        for (int index = 0; index < 2; index++)
                        {
                            ProgressPercentage += 5;
                            m_BackgroundWorker.ReportProgress(ProgressPercentage);
                            System.Threading.Thread.Sleep(1000);
                        }

                        // ReadLightPairPlus must succeed for the save to count; its failure maps
                        // to LightPlusFail.
                        if (((IGeneral)m_General).ReadLightPairPlus() == false)
                        {
                            // 讀取脈衝失敗
                            Error = (int)ErrorCode.LightPlusFail;
                            return;
                        }

                        // Fills progress up to 96: from 90, TotalNum is 6 and the loop reports 90
                        // through 95 at 100 ms each, leaving the field at 96. If progress has
                        // already reached 95, no fill runs.
                        if (ProgressPercentage < 95)
                        {
                            var TotalNum = 96 - ProgressPercentage;

                            for (int index = 0; index < TotalNum; index++)
                            {
                                m_BackgroundWorker.ReportProgress(ProgressPercentage++);
                                System.Threading.Thread.Sleep(100);
                            }
                        }
                    }
                    else
                    {
                        // A single module that is neither a coupler nor GF2-SP01T gets no reset or
                        // pairing: progress jumps by 10, then ten 200 ms steps of +5; from 30 this
                        // reports 45 to 90 and ends at 90.
                        ProgressPercentage += 10;
                        for (int index = 0; index < 10; index++)
                        {
                            m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
                            System.Threading.Thread.Sleep(200);
                        }
                    }
                }
                else
                {
                    // Two or more top-level modules take this path, and so does an empty filtered
                    // list, which still runs the waits, reconnect and pairing. Two one-second
                    // steps of +5 come first, e.g. 30 to 40.
                    for (int index = 0; index < 2; index++)
                    {
                        m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);

                        System.Threading.Thread.Sleep(1000);
                    }

                    // 重置模塊
                    for (var i = tempList.Count - 1; i > 0; i--)
                    {
                        ((IGeneral)m_General).SoftwareReset((byte)i);
                    }

                    // Before this, the reset loop sends SoftwareReset to addresses tempList.Count
                    // - 1 down to 1, taken from the loop counter rather than each module's
                    // ModbusID; e.g. four modules reset 3, 2 and 1, and an empty list resets none.
                    // The wait that follows matches the single-module path, 40 to 80.
                    if (FmMain.CurrentOnlineCouplerName == "GF2-C004T")
                    {
                        for (int index = 0; index < 8; index++)
                        {
                            m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);

                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                    else
                    {
                        for (int index = 0; index < 8; index++)
                        {
                            m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);

                            System.Threading.Thread.Sleep(750);
                        }
                    }

                    // 切換新 ComPort
                    InitModbus_RTU(Settings.Default.CSeriesDeviceComName);

                    // 檢查系統狀態
                    CurSystemStatus = ((IGeneral)m_General).GetSystemStatus();

                    // Same status handling as the single-module path: Preparation becomes Running,
                    // ErrorCode fails with ReadModeStatusFail, and other statuses continue.
                    if (CurSystemStatus == SystemStatus.Preparation)
                    {
                        if (((IGeneral)m_General).SetSystemStatus(SystemStatus.Running) == false)
                        {
                            // 切換系統狀態異常
                            Error = (int)ErrorCode.Write_RunningFail;
                            return;
                        }
                        CurSystemStatus = SystemStatus.Running;
                    }
                    else if (CurSystemStatus == SystemStatus.ErrorCode)
                    {
                        // 讀取模式狀態，失敗
                        Error = (int)ErrorCode.ReadModeStatusFail;
                        return;
                    }

                    // Pair
                    if (((IGeneral)m_General).Pair(1) == false)
                    {
                        // 對頻失敗
                        Error = (int)ErrorCode.PairFail;
                        return;
                    }

                    // Two one-second steps of +5 after pairing, taking progress from 80 to 90 when
                    // the module loop ended at the floor of 30.
                    for (int index = 0; index < 2; index++)
                    {
                        m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);

                        System.Threading.Thread.Sleep(1000);
                    }

                    if (((IGeneral)m_General).ReadLightPairPlus() == false)
                    {
                        // 讀取脈衝失敗
                        Error = (int)ErrorCode.LightPlusFail;
                        return;
                    }

                    // The fill here pauses 50 ms per step instead of 100 ms; e.g. from 90 it
                    // reports 90 to 95 and ends at 96.
                    if (ProgressPercentage < 95)
                    {
                        var TotalNum = 96 - ProgressPercentage;

                        for (int index = 0; index < TotalNum; index++)
                        {
                            m_BackgroundWorker.ReportProgress(ProgressPercentage++);
                            System.Threading.Thread.Sleep(50);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed byte conversion or a throw from a device call,
                // becomes the Unknow code, and whatever was written before it stays on the
                // devices.
                Error = (int)ErrorCode.Unknow;
                // The reason joins the exception message and stack trace with a newline and a
                // StackTrace label.
                ErrorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
            finally
            {
                // Built on every exit: normal completion, a return after a failed write, or an
                // exception. Success holds only when Error was never changed from Initial, and
                // ModuleName comes from the currently online module rather than from the list.
                e.Result = new TryCatchResult_Model()
                {
                    Feature = "RTU_SaveProcess",
                    Success = (Error == (int)ErrorCode.Initial),
                    ErrorCode = Error,
                    ErrorReason = ErrorReason ?? "",
                    ModuleName = FmMain.CurrentOnlineModuleName
                };
            }
        }

        #endregion
    }
}
