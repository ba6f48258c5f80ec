/*
 * Runs on a BackgroundWorker thread to push each module's edited settings to the station over
 * Modbus RTU, then restart the station and bring it back online. RTU_SaveProcess walks the modules
 * that are not sub-modules, from last to first, and picks a branch by module name. It sends only
 * settings that are fully filled in, because unedited values stay null. The shared helpers
 * m_Analog, m_RT, m_HC, m_SP01T and m_General perform the actual writes. Progress climbs to 30
 * while writing, then advances in fixed steps through the reset, reconnect, wake and pairing
 * waits. The first failing write jumps to one exit that stores a TryCatchResult_Model in the
 * worker's result.
 */
using DevExpress.XtraEditors;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.CSeries;
using Fentavex.idesigner.Models.Modules;
using i_Designer.Properties;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.OtherService.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Worker whose thread runs RTU_SaveProcess. Every ReportProgress call goes through it, so
        /// it must be assigned and allow progress reporting before a save starts; otherwise the
        /// call throws and the save ends with code 246.
        /// </summary>
        private BackgroundWorker m_BackgroundWorker = null;
        /// <summary>
        /// Helper for coupler-wide writes (name, scan time, recovery, IP settings), flash reload,
        /// software reset, system status and pairing. It is used by every module branch and by the
        /// whole restart phase.
        /// </summary>
        private C_General m_General = null;
        /// <summary>
        /// Helper for analog mode, offset and limit writes. The temperature branch also uses its
        /// SetOffset.
        /// </summary>
        private C_Analog m_Analog = null;
        /// <summary>
        /// Helper for the serial-port module: clearing its sub-module table, port settings and
        /// sub-module entries.
        /// </summary>
        private C_SP01 m_SP01T = null;
        /// <summary>
        /// Helper for resistance-temperature and thermocouple configuration writes.
        /// </summary>
        private C_RT m_RT = null;
        /// <summary>
        /// Helper for the counter modules' per-channel, DI function, DO mode and DO compare writes.
        /// </summary>
        private C_HC m_HC = null;

        /// <summary>
        /// Last value sent to ReportProgress. It is shared by every progress step in the method, so
        /// each step adds to whatever the previous phase left behind.
        /// </summary>
        private int ProgressPercentage = 0;
        /// <summary>
        /// System status read after the restart. It is set to RUN when the station was woken from
        /// IDLE, and otherwise keeps the value that was read.
        /// </summary>
        public ENUMS.SystemStatus CurSystemStatus;

        /// <summary>
        /// Worker body: writes the settings of every entry in busChildList, restarts and wakes the
        /// station, and always ends by placing a TryCatchResult_Model in e.Result. ModbusID, when
        /// non-empty, replaces the address only if exactly one module is being written. Nonzero
        /// error codes identify which write failed.
        /// </summary>
        private void RTU_SaveProcess(List<CSeriesBusChild> busChildList, DoWorkEventArgs e, string ModbusID = "")
        {
            // Reset at the start because the field keeps its value from the previous save.
            ProgressPercentage = 0;

            // Zero means success. Each failure path sets a nonzero code and then jumps straight to
            // the result label, skipping every remaining write and the restart.
            int retVal = 0;
            string errorReason = string.Empty;

            try
            {
                //sub-module筆數不該寫入
                List<CSeriesBusChild> newBusChildList = busChildList.FindAll(m => { return !m.Name.Contains("Sub"); });
                // The filtered count is the denominator for write progress. Sub-module entries are
                // written later through their parent serial-port module, which searches the
                // unfiltered busChildList.
                int allBusChildCount = newBusChildList.Count;
                // Kept as a double so the progress ratio below is not truncated by integer
                // division.
                double wroteCount = 0;
                // Shows movement right away, before the first write, which may take a while on a
                // slow serial link.
                ProgressPercentage = 1;
                m_BackgroundWorker.ReportProgress(ProgressPercentage);

                // Walks the list from last to first, so the module at index 0 is written last.
                for (int i = newBusChildList.Count - 1; i >= 0; i--)
                {
                    var busChildModule = newBusChildList[i];
                    //authority關閉但address還存在時，modbusID會為空
                    byte moduleModbusID = 0;
                    // The ModbusID argument is used only when a single module is being saved.
                    // Convert.ToByte throws on text that is not a number in 0–255, and that
                    // exception ends the save with code 246.
                    if (newBusChildList.Count == 1)
                    {
                        if (ModbusID != string.Empty)
                            moduleModbusID = Convert.ToByte(ModbusID);
                        else
                            moduleModbusID = Convert.ToByte(busChildModule.ModbusID);
                    }
                    else
                    {
                        moduleModbusID = Convert.ToByte(busChildModule.ModbusID);
                    }
                    // DI and DQ modules send no settings, but they still reach the flash reload
                    // and progress steps after this if/else chain.
                    if (busChildModule.Name.Contains("GF2-DI") || busChildModule.Name.Contains("GF2-DQ"))
                    {
                        //DI,DQ不需要保存
                    }

                    //Analog(寫入data--->要重load)
                    else if (busChildModule.Name.Contains("GF2-A"))
                    {
                        //Mode(Voltage)
                        if (busChildModule.Name.Contains("1T"))
                        {
                            //未編輯設定->null
                            List<byte?> voltageMode = busChildModule.CurrentAnalogModel.AnalogVoltageMode;
                            // The voltage mode list is written only when all four channels have a
                            // value. One null channel skips the whole write rather than sending a
                            // partial list.
                            bool isAnalogVoltate = true;
                            for (int channel = 0; channel < 4; channel++)
                            {
                                if (voltageMode[channel] is null)
                                {
                                    isAnalogVoltate = false;
                                }
                            }
                            // Short-circuit order means SetAnalogVoltageMode is called only when
                            // all channels are set, and a false return from that call is what
                            // raises code 4259.
                            if (isAnalogVoltate && !m_Analog.SetAnalogVoltageMode(moduleModbusID, voltageMode))
                            {
                                retVal = 4259;
                                goto CATCH_EXCEPTION;
                            }
                        }
                        else
                        {
                            //未編輯設定->null
                            byte? analogCurrentModel = busChildModule.CurrentAnalogModel.AnalogCurrentMode;
                            // The current mode is a single value per module, not per channel, so
                            // only one null check is needed before writing it.
                            if (analogCurrentModel is not null && !m_Analog.SetAnalogCurrentMode(moduleModbusID, analogCurrentModel))
                            {
                                retVal = 4260;
                                goto CATCH_EXCEPTION;
                            }
                        }

                        //SetOffset 
                        //未編輯設定->null
                        List<short?> offsets = busChildModule.CurrentAnalogModel.Offset;
                        // The same all-four-channels rule as the mode applies. A module with one
                        // unedited offset keeps all of its existing offsets.
                        bool isOffset = true;
                        for (int channel = 0; channel < 4; channel++)
                        {
                            if (offsets[channel] is null)
                            {
                                isOffset = false;
                            }
                        }
                        if (isOffset && !m_Analog.SetOffset(moduleModbusID, offsets))
                        {
                            retVal = 4257;
                            goto CATCH_EXCEPTION;
                        }

                        //launch config limit

                        //未編輯設定->null
                        Analog_Model limitLaunchConfig = new Analog_Model
                        {
                            UpperLimit = busChildModule.CurrentAnalogModel.UpperLimit,
                            LowerLimit = busChildModule.CurrentAnalogModel.LowerLimit
                        };
                        // Both limits of every channel must be present. For example, setting only
                        // channel 2's upper limit leaves isLimit false, and no limits are written.
                        bool isLimit = true;
                        for (int channel = 0; channel < 4; channel++)
                        {
                            if (limitLaunchConfig.UpperLimit[channel] is null ||
                                limitLaunchConfig.LowerLimit[channel] is null)
                            {
                                isLimit = false;
                            }
                        }
                        if (isLimit && !m_Analog.SetLimit(moduleModbusID, limitLaunchConfig))
                        {
                            retVal = 4258;
                            goto CATCH_EXCEPTION;
                        }
                    }

                    //RT(寫入data--->要重load)
                    else if (busChildModule.Name == "GF2-RT01T" || busChildModule.Name == "GF2-TC01T")
                    {
                        // Within this branch only "GF2-RT01T" takes the resistance path, because
                        // the outer test accepts exactly two names; "GF2-TC01T" falls to the
                        // thermocouple path.
                        if (busChildModule.Name.Contains("GF2-RT01T"))
                        {
                            // ( ResistanceModeList,WiringMode,TemperatureUnit )
                            //未編輯設定->null
                            RT_Model rTConfig = new RT_Model
                            {
                                ResistanceModeList = busChildModule.CurrentRTModel.ResistanceModeList,
                                WiringMode = busChildModule.CurrentRTModel.WiringMode,
                                TemperatureUnit = busChildModule.CurrentRTModel.TemperatureUnit,
                            };
                            // All four resistance modes, the wiring mode and the unit must be set
                            // together before SetRTConfig is called. Any null among them skips the
                            // configuration write.
                            if (rTConfig.ResistanceModeList[0] is not null &&
                                rTConfig.ResistanceModeList[1] is not null &&
                                rTConfig.ResistanceModeList[2] is not null &&
                                rTConfig.ResistanceModeList[3] is not null &&
                                rTConfig.WiringMode is not null &&
                                rTConfig.TemperatureUnit is not null &&
                                !m_RT.SetRTConfig(moduleModbusID, rTConfig))
                            {
                                retVal = 4267;
                                goto CATCH_EXCEPTION;
                            }
                        }
                        else
                        {
                            // ( SensorType,TemperatureUnit )
                            //未編輯設定->null
                            RT_Model tCConfig = new RT_Model
                            {
                                SensorType = busChildModule.CurrentRTModel.SensorType,
                                TemperatureUnit = busChildModule.CurrentRTModel.TemperatureUnit,
                            };
                            // The thermocouple path needs all four sensor types and the unit. Its
                            // failure code is the same 4267 as the resistance path.
                            if (tCConfig.SensorType[0] is not null &&
                                tCConfig.SensorType[1] is not null &&
                                tCConfig.SensorType[2] is not null &&
                                tCConfig.SensorType[3] is not null &&
                                tCConfig.TemperatureUnit is not null &&
                                !(m_RT.SetTCConfig(moduleModbusID, tCConfig)))
                            {
                                retVal = 4267;
                                goto CATCH_EXCEPTION;
                            }
                        }

                        //SetOffset 
                        //未編輯設定->null
                        List<short?> offsets = busChildModule.CurrentRTModel.Offset;
                        // Temperature offsets are sent through the analog helper's SetOffset with
                        // the same four-channel rule, and a failure reports the same code 4257 as
                        // an analog offset.
                        bool isOffset = true;
                        for (int channel = 0; channel < 4; channel++)
                        {
                            if (offsets[channel] is null)
                            {
                                isOffset = false;
                            }
                        }
                        if (isOffset && !(m_Analog.SetOffset(moduleModbusID, offsets)))
                        {
                            retVal = 4257;
                            goto CATCH_EXCEPTION;
                        }
                    }

                    //HC(寫入data--->要重load)
                    else if (busChildModule.Name == "GF2-HC01T")
                    {
                        // The module has two channels, handled in turn. A failure on channel 1
                        // happens after channel 0 has already been fully written.
                        for (int channel = 0; channel < 2; channel++)
                        {
                            // ( CountMode )
                            //未編輯設定->null
                            byte? countMode = busChildModule.CurrentHCModel.ChannelSetting[channel].CountMode;

                            // Each per-channel setting is checked and sent on its own, so an
                            // edited count mode is written even when that channel's other settings
                            // are null.
                            if (countMode is not null && !m_HC.SetHC_CountMode(moduleModbusID, (byte)channel, countMode))
                            {
                                retVal = 4304;
                                goto CATCH_EXCEPTION;
                            }

                            // ( DefaultCount )
                            //未編輯設定->null
                            int? defaultCount = busChildModule.CurrentHCModel.ChannelSetting[channel].DefaultCount;

                            //default count
                            if (defaultCount is not null && !m_HC.SetHC_DefaultCount(moduleModbusID, (byte)channel, defaultCount))
                            {
                                retVal = 4305;
                                goto CATCH_EXCEPTION;
                            }

                            // ( EncoderMul )
                            //未編輯設定->null
                            byte? encoderMul = busChildModule.CurrentHCModel.ChannelSetting[channel].EncoderMul;

                            //encoder mul
                            if (encoderMul is not null && !m_HC.SetHC_EncoderMul(moduleModbusID, (byte)channel, encoderMul))
                            {
                                retVal = 4307;
                                goto CATCH_EXCEPTION;
                            }

                            // ( EncoderResolution, EncoderFilterLevel )
                            //未編輯設定->null
                            ushort? encoderResolution = busChildModule.CurrentHCModel.ChannelSetting[channel].EncoderResolution;
                            // Resolution and filter level travel in one SetHC_EncoderProty call,
                            // so both must be set before either is sent.
                            byte? encoderFilterLevel = busChildModule.CurrentHCModel.ChannelSetting[channel].EncoderFilterLevel;

                            //Encoder Proty
                            if (encoderResolution is not null && encoderFilterLevel is not null &&
                                !m_HC.SetHC_EncoderProty(moduleModbusID, (byte)channel, encoderResolution, encoderFilterLevel))
                            {
                                retVal = 4309;
                                goto CATCH_EXCEPTION;
                            }

                            // ( Measurement1Type, Measurement2Type, SpeedMeasureUpdateInterval,
                            //  Radius, Velocity, SinglePulseDistance, Measure1FloatingPointPrecision, Measure2FloatingPointPrecision )
                            //未編輯設定->null
                            HC_MeasureProty_Model ChannelMeasureProty_Model = new HC_MeasureProty_Model
                            {
                                Measurement1Type = busChildModule.CurrentHCModel.ChannelSetting[channel].MeasureProty.Measurement1Type,
                                Measurement2Type = busChildModule.CurrentHCModel.ChannelSetting[channel].MeasureProty.Measurement2Type,
                                SpeedMeasureUpdateInterval = busChildModule.CurrentHCModel.ChannelSetting[channel].MeasureProty.SpeedMeasureUpdateInterval,
                                Radius = busChildModule.CurrentHCModel.ChannelSetting[channel].MeasureProty.Radius,
                                Velocity = busChildModule.CurrentHCModel.ChannelSetting[channel].MeasureProty.Velocity,
                                SinglePulseDistance = busChildModule.CurrentHCModel.ChannelSetting[channel].MeasureProty.SinglePulseDistance,
                                Measure1FloatingPointPrecision = busChildModule.CurrentHCModel.ChannelSetting[channel].MeasureProty.Measure1FloatingPointPrecision,
                                Measure2FloatingPointPrecision = busChildModule.CurrentHCModel.ChannelSetting[channel].MeasureProty.Measure2FloatingPointPrecision,
                            };

                            //Measure
                            if (ChannelMeasureProty_Model.Measurement1Type is not null && ChannelMeasureProty_Model.Measurement2Type is not null &&
                                ChannelMeasureProty_Model.SpeedMeasureUpdateInterval is not null && ChannelMeasureProty_Model.Radius is not null &&
                                ChannelMeasureProty_Model.Velocity is not null &&
                                ChannelMeasureProty_Model.SinglePulseDistance is not null &&
                                ChannelMeasureProty_Model.Measure1FloatingPointPrecision is not null &&
                                ChannelMeasureProty_Model.Measure2FloatingPointPrecision is not null &&
                                !m_HC.SetHC_MeasureProty(moduleModbusID, (byte)channel, ChannelMeasureProty_Model))
                            {
                                // Reached only when all eight measurement fields were present and
                                // the write itself returned false.
                                retVal = 4310;
                                goto CATCH_EXCEPTION;
                            }
                        }

                        // ( InputSignType )
                        //未編輯設定->null
                        byte? inputSignType = busChildModule.CurrentHCModel.InputSignType;

                        //Input Sin/Cos Type
                        if (inputSignType is not null && !m_HC.SetHC_InputSignType(moduleModbusID, Convert.ToByte(inputSignType)))
                        {
                            retVal = 4311;
                            goto CATCH_EXCEPTION;
                        }
                        //如果有開自動reload，且OnLine->Setting有寫入(可能會斷線)
                        m_General.SetFlashReload(moduleModbusID);
                    }

                    else if (busChildModule.Name == "GF2-HC02T")
                    {
                        // ( DefaultCount )
                        //未編輯設定->null
                        int? defaultCount = busChildModule.CurrentHCModel.ChannelSetting[0].DefaultCount;

                        //default count
                        if (defaultCount is not null && !m_HC.SetHC_DefaultCount(moduleModbusID, 0, defaultCount))
                        {
                            retVal = 4305;
                            goto CATCH_EXCEPTION;
                        }

                        // "GF2-HC02T" writes only channel 0 of the per-channel settings. It has no
                        // count-mode or input sign type write.
                        byte? encoderMul = busChildModule.CurrentHCModel.ChannelSetting[0].EncoderMul;

                        //encoder mul
                        if (encoderMul is not null && !m_HC.SetHC_EncoderMul(moduleModbusID, 0, encoderMul))
                        {
                            retVal = 4307;
                            goto CATCH_EXCEPTION;
                        }

                        ushort? encoderResolution = busChildModule.CurrentHCModel.ChannelSetting[0].EncoderResolution;
                        byte? encoderFilterLevel = busChildModule.CurrentHCModel.ChannelSetting[0].EncoderFilterLevel;

                        //Encoder Proty
                        if (encoderResolution is not null && encoderFilterLevel is not null &&
                            !m_HC.SetHC_EncoderProty(moduleModbusID, 0, encoderResolution, encoderFilterLevel))
                        {
                            retVal = 4309;
                            goto CATCH_EXCEPTION;
                        }

                        // ( Measurement1Type, Measurement2Type, SpeedMeasureUpdateInterval,
                        //  Radius, Velocity, SinglePulseDistance, Measure1FloatingPointPrecision, Measure2FloatingPointPrecision )
                        //未編輯設定->null
                        HC_MeasureProty_Model ChannelMeasureProty_Model = new HC_MeasureProty_Model
                        {
                            Measurement1Type = busChildModule.CurrentHCModel.ChannelSetting[0].MeasureProty.Measurement1Type,
                            Measurement2Type = busChildModule.CurrentHCModel.ChannelSetting[0].MeasureProty.Measurement2Type,
                            SpeedMeasureUpdateInterval = busChildModule.CurrentHCModel.ChannelSetting[0].MeasureProty.SpeedMeasureUpdateInterval,
                            Radius = busChildModule.CurrentHCModel.ChannelSetting[0].MeasureProty.Radius,
                            Velocity = busChildModule.CurrentHCModel.ChannelSetting[0].MeasureProty.Velocity,
                            SinglePulseDistance = busChildModule.CurrentHCModel.ChannelSetting[0].MeasureProty.SinglePulseDistance,
                            Measure1FloatingPointPrecision = busChildModule.CurrentHCModel.ChannelSetting[0].MeasureProty.Measure1FloatingPointPrecision,
                            Measure2FloatingPointPrecision = busChildModule.CurrentHCModel.ChannelSetting[0].MeasureProty.Measure2FloatingPointPrecision,
                        };

                        //Measure
                        if (ChannelMeasureProty_Model.Measurement1Type is not null && ChannelMeasureProty_Model.Measurement2Type is not null &&
                            ChannelMeasureProty_Model.SpeedMeasureUpdateInterval is not null && ChannelMeasureProty_Model.Radius is not null &&
                            ChannelMeasureProty_Model.Velocity is not null &&
                            ChannelMeasureProty_Model.SinglePulseDistance is not null &&
                            ChannelMeasureProty_Model.Measure1FloatingPointPrecision is not null &&
                            ChannelMeasureProty_Model.Measure2FloatingPointPrecision is not null &&
                            !m_HC.SetHC_MeasureProty(moduleModbusID, 0, ChannelMeasureProty_Model))
                        {
                            retVal = 4310;
                            goto CATCH_EXCEPTION;
                        }
                        // (DIFunc, DIFuncAssignList)
                        //未編輯設定->null
                        List<byte?> diFuncList = busChildModule.CurrentHCModel.DIFuncList;
                        // Both DI function entries must be set, and each is then written by
                        // channel index 0 and 1.
                        if (diFuncList[0] is not null && diFuncList[1] is not null)
                        {
                            for (int channel = 0; channel < 2; channel++)
                            {
                                if (!m_HC.SetHC_DIFunc(moduleModbusID, (byte)channel, diFuncList[channel]))
                                {
                                    retVal = 4312;
                                    goto CATCH_EXCEPTION;
                                }
                            }
                        }

                        // ( ControlMode, DOIntSrc, DOIntStatus, DOModeAssignList )
                        //未編輯設定->null
                        List<HC_DOMode_Model> DOMode = busChildModule.CurrentHCModel.DOMode;
                        // All twelve values (control mode, interrupt source and interrupt status
                        // for four DO channels) must be present, or none of the DO modes are
                        // written.
                        if (DOMode[0].ControlMode is not null && DOMode[1].ControlMode is not null &&
                            DOMode[2].ControlMode is not null && DOMode[3].ControlMode is not null &&
                            DOMode[0].DOIntSrc is not null && DOMode[1].DOIntSrc is not null &&
                            DOMode[2].DOIntSrc is not null && DOMode[3].DOIntSrc is not null &&
                            DOMode[0].DOIntStatus is not null && DOMode[1].DOIntStatus is not null &&
                            DOMode[2].DOIntStatus is not null && DOMode[3].DOIntStatus is not null)
                        {
                            for (int channel = 0; channel < 4; channel++)
                            {
                                if (!m_HC.SetHC_DO_Mode(moduleModbusID, (byte)channel, DOMode[channel]))
                                {
                                    retVal = 4314;
                                    goto CATCH_EXCEPTION;
                                }
                            }
                        }


                        // ( CompareValue, CompareCondition, OutputState, HoldingTime, CompareAssignList )
                        //未編輯設定->null
                        for (int channel = 0; channel < 4; channel++)
                        {
                            // Ten compare entries per DO channel give up to 40 separate
                            // SetHC_DO_Compare calls. Each entry is skipped on its own when any of
                            // its four fields is null.
                            for (int mode = 0; mode < 10; mode++)
                            {
                                HC_DOCompare_Model DOCompare = new HC_DOCompare_Model
                                {
                                    CompareValue = busChildModule.CurrentHCModel.DOCompare[channel][mode].CompareValue,
                                    CompareCondition = busChildModule.CurrentHCModel.DOCompare[channel][mode].CompareCondition,
                                    OutputState = busChildModule.CurrentHCModel.DOCompare[channel][mode].OutputState,
                                    HoldingTime = busChildModule.CurrentHCModel.DOCompare[channel][mode].HoldingTime,
                                };
                                if (DOCompare.CompareValue is not null && DOCompare.CompareCondition is not null &&
                                    DOCompare.OutputState is not null && DOCompare.HoldingTime is not null &&
                                    !m_HC.SetHC_DO_Compare(moduleModbusID, (byte)channel, (byte)mode, DOCompare))
                                {
                                    retVal = 4315;
                                    goto CATCH_EXCEPTION;
                                }
                            }
                        }
                    }

                    //SP01T
                    else if (busChildModule.Name == "GF2-SP01T")
                    {
                        // The serial-port module's sub-module table is cleared before anything is
                        // written, so entries not sent again below are not kept. If the clear
                        // fails, nothing else is written.
                        if (!m_SP01T.ClearSubModuleConfig(moduleModbusID))
                        {
                            retVal = 4290;
                            goto CATCH_EXCEPTION;
                        }

                        // ( PortMode, BaudRate )
                        var modbus_RTU_ModelCollection
                            = (List<ModbusRTUPortConfig_Model>)busChildModule.CurrentModbusRTUModel.ModbusRTUPortConfigList;
                        // Every port configuration in the list is sent in list order. The first
                        // failure stops the rest with code 4294.
                        foreach (var newModbusRTUPortConfig_Model in modbus_RTU_ModelCollection)
                        {
                            if (!m_SP01T.SetModbusRTUPortConfig(moduleModbusID, newModbusRTUPortConfig_Model))
                            {
                                retVal = 4294;
                                goto CATCH_EXCEPTION;
                            }
                            //! C004T太快下指令會No response
                            if (FmMain.CurrentOnlineCouplerName.Contains("C004T"))
                            {
                                // The pause is 50 ms per port write and applies only when the
                                // connected coupler's name contains "C004T".
                                Thread.Sleep(50);
                            }
                        }

                        // Children are looked up in the unfiltered busChildList by ParentID, so
                        // the "Sub" entries excluded from the main loop are written here, in list
                        // order.
                        var childList = busChildList.FindAll(x => x.ParentID == busChildModule.ID);
                        if (childList.Count != 0)
                        {
                            foreach (var child in childList)
                            {
                                // The four named status, polling, output and error-info entries
                                // are tested first because their names also contain "SubM" and
                                // would otherwise take the generic SubM path below.
                                if (child.Name.Contains("SubM_Status") || child.Name.Contains("SubM_Polling_Time") || child.Name.Contains("SubM_Control_Output") || child.Name.Contains("SubM_ErrorInfo"))
                                {
                                    var result = m_SP01T.SetOther_ModuleConfig(moduleModbusID: moduleModbusID, subM_Status_ModuleModel: child.CurrentSubModuleModel);
                                    if (!result)
                                    {
                                        retVal = 4289;
                                        goto CATCH_EXCEPTION;
                                    }
                                }
                                else if (child.Name.Contains("SubM"))
                                {
                                    var result = m_SP01T.SetSubM_ModuleConfig(moduleModbusID: moduleModbusID, subM_Status_ModuleModel: child.CurrentSubModuleModel);
                                    if (!result)
                                    {
                                        retVal = 4289;
                                        goto CATCH_EXCEPTION;
                                    }
                                }
                                else if (child.Name.Contains("SubS"))
                                {
                                    var result = m_SP01T.SetSubS_ModuleConfig(moduleModbusID: moduleModbusID, subM_Status_ModuleModel: child.CurrentSubModuleModel);
                                    if (!result)
                                    {
                                        retVal = 4289;
                                        goto CATCH_EXCEPTION;
                                    }
                                }
                                else if (child.Name.Contains("SubF"))
                                {
                                    var result = m_SP01T.SetSubF_ModuleConfig(moduleModbusID: moduleModbusID, subM_Status_ModuleModel: child.CurrentSubModuleModel);
                                    if (!result)
                                    {
                                        retVal = 4289;
                                        goto CATCH_EXCEPTION;
                                    }
                                }

                                //! C004T太快下指令會No response
                                if (FmMain.CurrentOnlineCouplerName.Contains("C004T"))
                                {
                                    // A pause follows every child, including those whose names
                                    // match none of the branches above: 50 ms after a "C004T"
                                    // coupler and 20 ms otherwise.
                                    Thread.Sleep(50);
                                }
                                else
                                {
                                    Thread.Sleep(20);
                                }
                            }
                        }
                    }

                    //C004T
                    else if (busChildModule.Name.Contains("GF2-C"))
                    {
                        //D.Name
                        if (busChildModule.Name == "GF2-C004T" && busChildModule.CurrentCouplerModel.DeviceName is not null &&
                            !m_General.SetDeviceName(busChildModule.CurrentCouplerModel.DeviceName))
                        {
                            // The device name is sent only to "GF2-C004T" couplers. The
                            // coupler-level setters take no address, unlike the module writes
                            // above.
                            retVal = 4229;
                            goto CATCH_EXCEPTION;
                        }

                        //IO Scan時間
                        ushort? IOScanTime = busChildModule.CurrentCouplerModel.SystemStayTime;
                        // A null scan time means unedited and is skipped.
                        if (IOScanTime is not null && !m_General.SetSystemStayTime(IOScanTime))
                        {
                            retVal = 4196;
                            goto CATCH_EXCEPTION;
                        }

                        //斷電
                        ENUMS.FeatureState recoverEnable = busChildModule.CurrentCouplerModel.RecoverEnable;
                        // UNKOWN is treated as unedited for the recovery setting, and nothing is
                        // written.
                        if (recoverEnable is not ENUMS.FeatureState.UNKOWN && !m_General.SetRecoverEnable(recoverEnable))
                        {
                            retVal = 4201;
                            goto CATCH_EXCEPTION;
                        }

                        // Couplers whose name contains "GF2-C002T" skip the network writes. All
                        // other couplers send IP, mask and gateway without a null check, in that
                        // order.
                        if (!busChildModule.Name.Contains("GF2-C002T"))
                        {
                            //IP
                            var curCouplerIP = busChildModule.CurrentCouplerModel.EthernetIP;
                            // A failure at any of these three steps leaves the earlier ones
                            // already written.
                            if (!m_General.SetIP(curCouplerIP))
                            {
                                retVal = 4225;
                                goto CATCH_EXCEPTION;
                            }

                            //Mask
                            var curCouplerMask = busChildModule.CurrentCouplerModel.EthernetMask;
                            if (!m_General.SetMask(curCouplerMask))
                            {
                                retVal = 4226;
                                goto CATCH_EXCEPTION;
                            }

                            //Gateway
                            var curCouplerGateway = busChildModule.CurrentCouplerModel.EthernetGateway;
                            if (!m_General.SetGateway(curCouplerGateway))
                            {
                                retVal = 4227;
                                goto CATCH_EXCEPTION;
                            }
                        }
                    }

                    //需要寫入data--->要重load
                    m_General.SetFlashReload(moduleModbusID);

                    // The flash reload just above runs for every module, DI and DQ included.
                    // Modules whose names contain "GX-CL" or "GX-CM111" match none of the setting
                    // branches, wait two seconds, and are then reset on their own address.
                    if (newBusChildList[i].Name.Contains("GX-CL") || newBusChildList[i].Name.Contains("GX-CM111"))
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            Thread.Sleep(1000);//等待啟動
                        }
                        m_General.SoftwareReset(moduleModbusID);//切換power
                    }

                    // Counts every processed module, including those that wrote nothing, so the
                    // bar advances evenly per module.
                    wroteCount++;

                    int progressPerTemp;
                    // The last module always lands exactly on 30, whatever rounding the formula
                    // below gives.
                    if (wroteCount >= allBusChildCount)
                    {
                        progressPerTemp = 30;
                    }
                    else
                    {
                        // Maps written/total into 1–29. For example, with 3 modules: after 1, 1 +
                        // floor(9.67) = 10; after 2, 1 + floor(19.33) = 20; the third hits the
                        // branch above and gives 30.
                        progressPerTemp = 1 + (int)Math.Floor((double)wroteCount / allBusChildCount * 29);
                        progressPerTemp = Math.Min(progressPerTemp, 29);
                    }

                    // Only increases are reported, so the bar never moves backwards and repeated
                    // values are not sent.
                    if (progressPerTemp > ProgressPercentage)
                    {
                        ProgressPercentage = progressPerTemp;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    }
                }

                // This catches the case where no module was processed, for example an empty
                // filtered list, so the restart phase always starts at 30.
                if (ProgressPercentage < 30)
                {
                    ProgressPercentage = 30;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                }

                //Reset
                if (newBusChildList.Count == 1)
                {
                    // A single coupler or serial-port module gets the full restart, reconnect and
                    // wake sequence. Any other single module only advances the bar.
                    if (FmMain.CurrentOnlineModuleName.Contains("GF2-C") ||
                        FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                    {
                        //等待啟動
                        for (int i = 0; i < 2; i++)
                        {
                            // Two steps of 5 over two seconds take the bar from 30 to 40.
                            ProgressPercentage += 5;
                            m_BackgroundWorker.ReportProgress(ProgressPercentage);
                            Thread.Sleep(1000);
                        }

                        //切換power
                        if (FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                        {
                            // The serial-port module is reset on FmMain.CurrentModbusID, not on
                            // the address used for the writes, and this happens before the address
                            // 0 reset below.
                            m_General.SoftwareReset(FmMain.CurrentModbusID);//切換power
                        }
                        m_General.SoftwareReset(0x00);//重啟查詢
                        // Eight steps of 5 take the bar from 40 to 80, waiting 8 s for "GF2-C004T"
                        // and 6 s for other couplers.
                        if (FmMain.CurrentOnlineCouplerName == "GF2-C004T")
                        {
                            for (int i = 0; i < 8; i++)
                            {
                                ProgressPercentage += 5;
                                m_BackgroundWorker.ReportProgress(ProgressPercentage);
                                Thread.Sleep(1000);
                            }
                        }
                        else
                        {
                            //等待重啟
                            for (int i = 0; i < 8; i++)
                            {
                                ProgressPercentage += 5;
                                m_BackgroundWorker.ReportProgress(ProgressPercentage);
                                Thread.Sleep(750);
                            }
                        }

                        // The link is reopened on the port name saved in the application settings
                        // after the restart.
                        InitModbus_RTU(Settings.Default.CSeriesDeviceComName);
                        //Wakeup
                        CurSystemStatus = m_General.GetSystemStatus();
                        // An IDLE station is switched to RUN. INVALID aborts with 867. Any other
                        // status is left as read and the sequence continues.
                        if (CurSystemStatus == ENUMS.SystemStatus.IDLE)
                        {
                            if (!m_General.SetSystemStatus(ENUMS.SystemStatus.RUN))
                            {
                                retVal = 4195;
                                goto CATCH_EXCEPTION;
                            }

                            CurSystemStatus = ENUMS.SystemStatus.RUN;
                        }
                        else if (CurSystemStatus == ENUMS.SystemStatus.INVALID)
                        {
                            retVal = 867;
                            goto CATCH_EXCEPTION;//GetSystemStatusFail
                        }

                        //點燈
                        if (!m_General.Pair(1))
                        {
                            // Reached when Pair(1) returns false; the reset wait and the light
                            // check below are then skipped.
                            retVal = 4192;//採取舊版
                            goto CATCH_EXCEPTION;
                        }

                        //等待reset
                        for (int i = 0; i < 2; i++)
                        {
                            ProgressPercentage += 5;
                            m_BackgroundWorker.ReportProgress(ProgressPercentage);
                            Thread.Sleep(1000);
                        }

                        //UI變色
                        if (!m_General.ReadLightPairPlus())
                        {
                            retVal = 864;
                            goto CATCH_EXCEPTION;//採取舊版
                        }

                        // At this point the bar is normally at 90 (30 + 10 + 40 + 10).
                        if (ProgressPercentage < 95)
                        {
                            // ReportProgress gets the value before the increment. From 90 this
                            // runs 6 times, reporting 90 through 95 and leaving the field at 96,
                            // with 100 ms between steps.
                            for (int i = 96 - ProgressPercentage; i > 0; i--)
                            {
                                m_BackgroundWorker.ReportProgress(ProgressPercentage++);
                                Thread.Sleep(100);
                            }
                        }
                    }
                    //Display/blockI/Analog 5%+10 次(2.4s)
                    else
                    {
                        // This 10 is added without being reported. Then ten steps of 5 over 2 s
                        // take the bar from 30 to 90, with 45 as the first value shown.
                        ProgressPercentage = ProgressPercentage + 10;

                        for (int i = 0; i < 10; i++)
                        {
                            ProgressPercentage += 5;
                            m_BackgroundWorker.ReportProgress(ProgressPercentage);
                            Thread.Sleep(200);
                        }
                    }
                }
                else
                {
                    //等待啟動
                    for (int i = 0; i < 2; i++)
                    {
                        // Same two-second wait and +10 as the single-module path, taking the bar
                        // from 30 to 40.
                        ProgressPercentage += 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1000);
                    }

                    //切換power
                    for (int i = newBusChildList.Count - 1; i > 0; i--)
                    {
                        // The loop index is used as the address. With 4 modules this resets
                        // addresses 3, 2 and 1 in that order; address 0 is not included.
                        m_General.SoftwareReset((byte)i);
                    }

                    // Eight more steps of 5 take the bar from 40 to 80, at 1 s each for
                    // "GF2-C004T" and 750 ms otherwise.
                    if (FmMain.CurrentOnlineCouplerName == "GF2-C004T")
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            ProgressPercentage += 5;
                            m_BackgroundWorker.ReportProgress(ProgressPercentage);
                            Thread.Sleep(1000);
                        }
                    }
                    else
                    {
                        //等待重啟
                        for (int i = 0; i < 8; i++)
                        {
                            ProgressPercentage += 5;
                            m_BackgroundWorker.ReportProgress(ProgressPercentage);
                            Thread.Sleep(750);
                        }
                    }

                    // From here the wake, pairing and light check match the single coupler path,
                    // with the same error codes.
                    InitModbus_RTU(Settings.Default.CSeriesDeviceComName);
                    //Wakeup
                    CurSystemStatus = m_General.GetSystemStatus();
                    if (CurSystemStatus == ENUMS.SystemStatus.IDLE)
                    {
                        if (!m_General.SetSystemStatus(ENUMS.SystemStatus.RUN))
                        {
                            retVal = 4195;
                            goto CATCH_EXCEPTION;
                        }

                        CurSystemStatus = ENUMS.SystemStatus.RUN;
                    }
                    else if (CurSystemStatus == ENUMS.SystemStatus.INVALID)
                    {
                        retVal = 867;
                        goto CATCH_EXCEPTION;//GetSystemStatusFail
                    }

                    //點燈
                    if (!m_General.Pair(1))
                    {
                        retVal = 4192;//採取舊版
                        goto CATCH_EXCEPTION;
                    }

                    //等待reset
                    for (int i = 0; i < 2; i++)
                    {
                        ProgressPercentage += 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1000);
                    }

                    //UI變色
                    if (!m_General.ReadLightPairPlus())
                    {
                        retVal = 864;
                        goto CATCH_EXCEPTION;//採取舊版
                    }

                    // This fill works like the single-module fill, but with 50 ms steps, so going
                    // from 90 to 96 takes about 0.3 s.
                    if (ProgressPercentage < 95)
                    {
                        for (int i = 96 - ProgressPercentage; i > 0; i--)
                        {
                            m_BackgroundWorker.ReportProgress(ProgressPercentage++);
                            Thread.Sleep(50);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the writes or the restart ends up here, including a bad address
                // conversion, an unassigned helper or a failed cast. The bar stays at its last
                // reported value.
                retVal = 246;//EX_RTU_SAVE
                errorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
        // Three paths reach this label: the gotos, with errorReason still empty; normal
        // completion, with retVal 0; and the catch. e.Result is then delivered to the worker's
        // completion handler, and Success is true only when no code was set.
        CATCH_EXCEPTION:
            e.Result = new TryCatchResult_Model
            {
                Feature = nameof(RTU_SaveProcess),
                Success = retVal == 0,//if there not error,return success.
                ErrorCode = retVal,
                ErrorReason = errorReason ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName,
            };
        }
    }
}
