/*
 * Pushes the stored settings of every top-level module in a station over the serial link, then
 * restarts, returns the station to normal mode and re-pairs it, all inside one BackgroundWorker
 * job. RTU_SaveProcess walks the entries whose names lack "Sub", picks a write sequence by
 * substrings of each name, and reaches a GX-CM111's sub-module entries through ParentID in the
 * full list. Each module ends with SetFlashReload, and couplers and GX-CM111 units also get
 * SoftwareReset, before the link is reopened to leave maintenance mode, call Pair and read device
 * information. Progress lives in the shared ProgressPercentage field: 1 to 30 during writes, then
 * climbing toward 96. Every exit, including any exception, reaches one label that stores the
 * result in e.Result.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Runs on the worker thread and puts its outcome in the Result of the given
        /// DoWorkEventArgs. ModbusID, when non-empty, overrides the stored address, but only when
        /// exactly one top-level module is being written. Each device call returns false on
        /// failure. That sets a distinct status and jumps to JumpOut, so every write after the
        /// failing one is skipped, while writes already done stay on the device. Status 0 means
        /// success; 246 means an exception was caught.
        /// </summary>
        private void RTU_SaveProcess(List<GXSeriesBusChild> busChildList, DoWorkEventArgs e, string ModbusID = "")
        {
            /*******************************取得系列設定資料*******************************/
            ProgressPercentage = 0;

            // Stays 0 unless a step fails. Each failing step stores its own code here before
            // jumping to the result, so the code identifies which write stopped the run.
            int status = 0;
            // Filled only by the catch block. When a device call returns false it stays empty, and
            // the error code alone describes the failure.
            string errorReason = string.Empty;

            // Every goto JumpOut leaves this try block directly, so the catch runs only for thrown
            // exceptions. Examples are a module address that does not parse as a byte, or an index
            // past the end of a settings list.
            try
            {
                /*******************************寫入設定資料至裝置*******************************/
                List<GXSeriesBusChild> busChildList_Temp = busChildList.FindAll(m => m.Name.Contains("Sub") == false);
                // Entries whose names contain "Sub" have already been dropped from
                // busChildList_Temp; they are written only from inside their GX-CM111 parent. This
                // count drives the progress math. A count of exactly 1 also enables the address
                // override and selects the single-module restart path.
                int cnt_BusChid = busChildList_Temp.Count;
                // Counts finished modules as a double, so the division in the progress formula is
                // fractional rather than integer.
                double percent = 0;
                // Progress is reported as 1 before the first write. The loop only reports values
                // above the current one, so the bar never goes back during the write phase.
                ProgressPercentage = 1;
                // ReportProgress raises the worker's progress event. The value is shared through
                // the ProgressPercentage field, which the restart phase keeps adding to.
                m_BackgroundWorker.ReportProgress(ProgressPercentage);
                // Walks from the last entry to the first, so the entry at index 0 is written last.
                // A SoftwareReset triggered by a GX-CL or GX-CM111 entry therefore happens before
                // the entries at lower indexes are written.
                for (int i = busChildList_Temp.Count - 1; i >= 0; i--)
                {
                    GXSeriesBusChild busChild = busChildList_Temp[i];
                    byte CurModbusID = 0;

                    // The ModbusID argument replaces the entry's own address only when the list
                    // holds one top-level module and the argument is non-empty. Convert.ToByte
                    // parses decimal text: "300" overflows and a non-numeric string fails to
                    // parse. Either case throws and ends the run with status 246.
                    if (busChildList_Temp.Count == 1 && ModbusID != string.Empty)
                        CurModbusID = Convert.ToByte(ModbusID);
                    else
                        CurModbusID = Convert.ToByte(busChild.ModbusID);

                    // Branches are tested in order, and the first name substring that matches
                    // wins. A name that matches none writes nothing here, but it still gets
                    // SetFlashReload after the branches.
                    if (busChild.Name.Contains("GX-DI"))
                    {
                        Fentavex.idesigner.Models.Modules.Digital_Model digitalModel = new Fentavex.idesigner.Models.Modules.Digital_Model
                        {
                            DI_FilterStayTimeMode = busChild.CurrentDigitalModel.DI_FilterStayTimeMode,
                            DI_FilterStayTime = busChild.CurrentDigitalModel.DI_FilterStayTime
                        };

                        // The filter is written only when the mode is set and no channel time is
                        // null; a single blank channel skips the whole write without an error.
                        // DI_FilterStayTime itself must be a list, since FindAll is called on it.
                        if (digitalModel.DI_FilterStayTimeMode != null &&
                            digitalModel.DI_FilterStayTime.FindAll(m => m == null).Count == 0)
                        {
                            // A false return counts as a failed device write. The code is stored
                            // and control leaves the loop, so no later module is written and no
                            // restart or pairing takes place.
                            if (m_General.SetDIFilterStayTime(CurModbusID, digitalModel) == false)
                            {
                                status = 4268;
                                goto JumpOut;
                            }
                        }
                    }
                    else if (busChild.Name.Contains("GX-DQ"))
                    {
                        // Stay mode and stay time are checked and written independently. A
                        // complete mode list is still written when the time list has a blank
                        // entry, and the other way round.
                        List<byte?> DO_StayMode = busChild.CurrentDigitalModel.DO_StayMode;
                        if (DO_StayMode != null)
                        {
                            if (DO_StayMode.FindAll(m => m == null).Count == 0)
                            {
                                if (m_General.SetDOStayMode(CurModbusID, DO_StayMode) == false)
                                {
                                    status = 4269;
                                    goto JumpOut;
                                }
                            }
                        }

                        List<ushort?> DO_StayTime = busChild.CurrentDigitalModel.DO_StayTime;
                        if (DO_StayTime != null)
                        {
                            if (DO_StayTime.FindAll(m => m == null).Count == 0)
                            {
                                // Stay times go out one channel per call, with the list index as
                                // the channel number. A failure on a later channel leaves the
                                // earlier channels already written.
                                for (int j = 0; j < DO_StayTime.Count; j++)
                                {
                                    if (m_General.SetDOStayTime(CurModbusID, (byte)j, DO_StayTime[j]) == false)
                                    {
                                        status = 4270;
                                        goto JumpOut;
                                    }

                                }
                            }
                        }
                    }
                    else if (busChild.Name.Contains("GX-A"))
                    {
                        // 先處理特殊的 SlaveChannelEnable
                        List<byte?> slaveChannelEnableList = busChild.CurrentAnalogModel.SlaveChannelEnable;
                        // Any "3" anywhere in the name gives 8 channels, otherwise 4. This count
                        // bounds the null checks on the voltage mode, offset and limit lists
                        // below.
                        int channelCount = busChild.Name.Contains("3") ? 8 : 4;
                        // A name containing "V" takes the per-channel voltage-mode write. Every
                        // other analog name takes the single current-mode write instead.
                        bool isVoltageMode = busChild.Name.Contains("V");
                        bool isAI = busChild.Name.Contains("AI");
                        // A null at channel 0 means the enable list is unused, and no mask is
                        // written. When it is set, all 8 entries are read whatever the channel
                        // count, so the list must hold at least 8 items.
                        if (slaveChannelEnableList[0] != null) // 代表有使用 可以寫入
                        {
                            byte SlaveChannelEnableValue = 0x00;
                            for (int j = 0; j < 8; j++)
                            {
                                // Each non-zero entry sets its bit: entries 1,0,1,1,0,0,0,0 give
                                // bits 0, 2 and 3, which is 0x0D. A null entry past channel 0 also
                                // compares as not equal to 0, so it sets its bit too.
                                if (slaveChannelEnableList[j] != 0)
                                    SlaveChannelEnableValue |= (byte)(1 << j);
                            }

                            // The temperature modules use the same code, 4261, for their enable
                            // write.
                            if (m_General.SetSlaveChannelEnable(CurModbusID, SlaveChannelEnableValue) == false)
                            {
                                status = 4261;
                                goto JumpOut;
                            }
                        }

                        // 一般處理
                        Fentavex.idesigner.Models.IModule_Model iModuleModel = new Fentavex.idesigner.Models.IModule_Model
                        {
                            DataMode_16bits = busChild.CurrentAnalogModel.DataMode_16bits,
                            DataMode_32bits = 0,
                            FilterLevel = busChild.CurrentAnalogModel.FilterLevel
                        };

                        // DataMode_32bits is fixed at 0 for analog modules. The data mode is
                        // written only when both the 16-bit mode and the filter level are set.
                        if (iModuleModel.DataMode_16bits != null && iModuleModel.FilterLevel != null)
                        {
                            // 4249 is shared by the data-mode write of every module type, so the
                            // code alone does not say which module failed.
                            if (m_General.SetSlaveDataMode(CurModbusID, iModuleModel) == false)
                            {
                                status = 4249;
                                goto JumpOut;
                            }
                        }

                        // Analog Input Inhibit Frequency
                        if (isAI == true)
                        {
                            // The inhibit frequency is written only for names containing "AI", and
                            // only when a value is set.
                            byte? AI_InhibitFrequency = busChild.CurrentAnalogModel.AI_InhibitFrequency;
                            if (AI_InhibitFrequency != null)
                            {
                                if (m_Analog.SetAIInhibitFrequency(CurModbusID, AI_InhibitFrequency) == false)
                                {
                                    status = 4266;
                                    goto JumpOut;
                                }
                            }
                        }

                        // AnalogVoltageMode or AnalogCurrentMode
                        if (isVoltageMode == true)
                        {
                            List<byte?> AnalogVoltageModeList = busChild.CurrentAnalogModel.AnalogVoltageMode;
                            // Only the first channelCount entries must be non-null. The whole list
                            // is still passed to SetAnalogVoltageMode, so any entries beyond that
                            // count go along unchecked.
                            bool flag = true;
                            // 因為不是所有一定都全部都要設，所以先檢查
                            for (int j = 0; j < channelCount; j++)
                            {
                                if (AnalogVoltageModeList[j] == null)
                                {
                                    flag = false;
                                    break;
                                }
                            }

                            if (flag == true)
                            {
                                if (m_Analog.SetAnalogVoltageMode(CurModbusID, AnalogVoltageModeList) == false)
                                {
                                    status = 4259;
                                    goto JumpOut;
                                }
                            }
                        }
                        else
                        {
                            // The current mode is one value for the whole module, unlike the
                            // per-channel voltage list.
                            byte? AnalogCurrentMode = busChild.CurrentAnalogModel.AnalogCurrentMode;
                            if (AnalogCurrentMode != null)
                            {
                                if (m_Analog.SetAnalogCurrentMode(CurModbusID, AnalogCurrentMode) == false)
                                {
                                    status = 4260;
                                    goto JumpOut;
                                }
                            }
                        }

                        // Offset Adjustment
                        List<short?> OffsetList = busChild.CurrentAnalogModel.Offset;
                        // Offsets are all-or-nothing over channelCount channels, checked the same
                        // way as the voltage modes. This runs for both voltage and current
                        // modules.
                        bool flag2 = true;
                        // 因為不是所有一定都全部都要設，所以先檢查
                        for (int j = 0; j < channelCount; j++)
                        {
                            if (OffsetList[j] == null)
                            {
                                flag2 = false;
                                break;
                            }
                        }

                        if (flag2 == true)
                        {
                            if (m_Analog.SetOffset(CurModbusID, OffsetList) == false)
                            {
                                status = 4257;
                                goto JumpOut;
                            }
                        }

                        // 依照 LowerLimit 跟 UpperLimit 是否有值，決定要傳入的值
                        Fentavex.idesigner.Models.Modules.Analog_Model tempModel = new Fentavex.idesigner.Models.Modules.Analog_Model
                        {
                            UpperLimit = busChild.CurrentAnalogModel.UpperLimit,
                            LowerLimit = busChild.CurrentAnalogModel.LowerLimit
                        };

                        // Limits go out together in one model, so every channel needs both an
                        // upper and a lower limit. One missing value on either side skips the
                        // limit write for all channels.
                        bool flag3 = true;
                        for (int j = 0; j < channelCount; j++)
                        {
                            if (tempModel.UpperLimit[j] != null && tempModel.LowerLimit[j] != null)
                                continue;
                            else
                            {
                                flag3 = false;
                                break;
                            }
                        }

                        if (flag3 == true)
                        {
                            if (m_Analog.SetLimit(CurModbusID, tempModel) == false)
                            {
                                status = 4258;
                                goto JumpOut;
                            }
                        }
                    }
                    else if (busChild.Name.Contains("GX-RT200") || busChild.Name.Contains("GX-TC200"))
                    {
                        // 先處理特殊的 SlaveChannelEnable
                        bool IsRTDModel = busChild.Name.Contains("GX-RT200");
                        List<byte?> slaveChannelEnableList = busChild.CurrentRTModel.SlaveChannelEnable;


                        // Same rule as the analog enable mask, but only 4 entries are read, giving
                        // bits 0 to 3. For example, 1,1,0,1 gives 0x0B.
                        if (slaveChannelEnableList[0] != null) // 代表有使用 可以寫入
                        {
                            byte SlaveChannelEnableValue = 0x00;
                            for (int j = 0; j < 4; j++)
                            {
                                if (slaveChannelEnableList[j] != 0)
                                    SlaveChannelEnableValue |= (byte)(1 << j);
                            }

                            if (m_General.SetSlaveChannelEnable(CurModbusID, SlaveChannelEnableValue) == false)
                            {
                                status = 4261;
                                goto JumpOut;
                            }
                        }

                        // 一般處理
                        Fentavex.idesigner.Models.IModule_Model iModuleModel = new Fentavex.idesigner.Models.IModule_Model
                        {
                            DataMode_16bits = busChild.CurrentRTModel.DataMode_16bits,
                            DataMode_32bits = 0,
                            FilterLevel = busChild.CurrentRTModel.FilterLevel
                        };

                        // As with analog modules, DataMode_32bits is fixed at 0, and the write
                        // needs both the 16-bit mode and the filter level.
                        if (iModuleModel.DataMode_16bits != null && iModuleModel.FilterLevel != null)
                        {
                            if (m_General.SetSlaveDataMode(CurModbusID, iModuleModel) == false)
                            {
                                status = 4249;
                                goto JumpOut;
                            }
                        }

                        // Names containing "GX-RT200" take the resistance path; names matching
                        // only "GX-TC200" take the sensor-type path. Both paths report a failed
                        // configuration write as 4267.
                        if (IsRTDModel == true)
                        {
                            Fentavex.idesigner.Models.Modules.RT_Model rTDModel = new Fentavex.idesigner.Models.Modules.RT_Model
                            {
                                ResistanceModeList = busChild.CurrentRTModel.ResistanceModeList,
                                WiringMode = busChild.CurrentRTModel.WiringMode,
                                TemperatureUnit = busChild.CurrentRTModel.TemperatureUnit
                            };

                            // All four resistance modes, the wiring mode and the temperature unit
                            // must be set. Any gap jumps to JumpOut2, which skips only the
                            // configuration write; the offsets are still written.
                            bool flag = true;
                            for (int j = 0; j < 4; j++)
                            {
                                if (rTDModel.ResistanceModeList[j] == null)
                                {
                                    flag = false;
                                    break;
                                }
                            }
                            if (flag == false)
                                goto JumpOut2;
                            if (rTDModel.WiringMode == null)
                                goto JumpOut2;
                            if (rTDModel.TemperatureUnit == null)
                                goto JumpOut2;
                            // SetRTConfig receives a model that holds only the resistance modes,
                            // wiring mode and unit.
                            if (m_RT.SetRTConfig(CurModbusID, rTDModel) == false)
                            {
                                status = 4267;
                                goto JumpOut;
                            }
                        }
                        else
                        {
                            Fentavex.idesigner.Models.Modules.RT_Model rTDModel = new Fentavex.idesigner.Models.Modules.RT_Model
                            {
                                SensorType = busChild.CurrentRTModel.SensorType,
                                TemperatureUnit = busChild.CurrentRTModel.TemperatureUnit
                            };

                            // The sensor-type path needs four sensor types and a unit. When either
                            // check fails, it falls through to the offsets without an error, just
                            // like the jump taken in the resistance path.
                            bool flag = true;
                            for (int j = 0; j < 4; j++)
                            {
                                if (rTDModel.SensorType[j] == null)
                                {
                                    flag = false;
                                    break;
                                }
                            }

                            if (flag == true)
                            {
                                if (rTDModel.TemperatureUnit != null)
                                {
                                    // SetTCConfig receives a model that holds only the sensor
                                    // types and the unit.
                                    if (m_RT.SetTCConfig(CurModbusID, rTDModel) == false)
                                    {
                                        status = 4267;
                                        goto JumpOut;
                                    }
                                }
                            }
                        }

                    // Both temperature paths meet here, so the offset write never depends on
                    // whether the configuration was written.
                    JumpOut2:
                        // Offset Adjustment
                        List<short?> OffsetList = busChild.CurrentRTModel.Offset;
                        // Offsets use the analog SetOffset call with a fixed count of 4 channels.
                        bool flag2 = true;
                        // 因為不是所有一定都全部都要設，所以先檢查
                        for (int j = 0; j < 4; j++)
                        {
                            if (OffsetList[j] == null)
                            {
                                flag2 = false;
                                break;
                            }
                        }

                        if (flag2 == true)
                        {
                            if (m_Analog.SetOffset(CurModbusID, OffsetList) == false)
                            {
                                status = 4257;
                                goto JumpOut;
                            }
                        }
                    }
                    else if (busChild.Name.Contains("GX-PL100"))
                    {
                        // Pulse modules send both the 16-bit and 32-bit data modes with
                        // FilterLevel 0, and only when both modes are set.
                        Fentavex.idesigner.Models.IModule_Model iModuleModel = new Fentavex.idesigner.Models.IModule_Model
                        {
                            DataMode_16bits = busChild.CurrentPLModel.DataMode_16bits,
                            DataMode_32bits = busChild.CurrentPLModel.DataMode_32bits,
                            FilterLevel = 0
                        };

                        if (iModuleModel.DataMode_16bits != null && iModuleModel.DataMode_32bits != null)
                        {
                            if (m_General.SetSlaveDataMode(CurModbusID, iModuleModel) == false)
                            {
                                status = 4249;
                                goto JumpOut;
                            }
                        }


                        // Pulse settings are written in a fixed order, and each is skipped when
                        // unset. The first failing call stops all later ones, with its own code
                        // from 4320 to 4327.
                        byte? PulseMode = busChild.CurrentPLModel.PulseMode;

                        if (PulseMode != null)
                        {
                            if (m_PL.SetPL_PulseMode(CurModbusID, PulseMode) == false)
                            {
                                status = 4320;
                                goto JumpOut;
                            }
                        }

                        int? BrakeTime = busChild.CurrentPLModel.BrakeTime;

                        if (BrakeTime != null)
                        {
                            if (m_PL.SetPL_BrakeTime(CurModbusID, BrakeTime) == false)
                            {
                                status = 4321;
                                goto JumpOut;
                            }
                        }

                        // Per-channel values go out in pairs in a single call, so both channels
                        // must be set. ChannelSetting must hold at least two items; otherwise the
                        // index throws and the run ends with 246.
                        int? CH1_StartupSpeed = busChild.CurrentPLModel.ChannelSetting[0].StartupSpeed;
                        int? CH2_StartupSpeed = busChild.CurrentPLModel.ChannelSetting[1].StartupSpeed;

                        if (CH1_StartupSpeed != null && CH2_StartupSpeed != null)
                        {
                            if (m_PL.SetPL_StartupSpeed(CurModbusID, CH1_StartupSpeed, CH2_StartupSpeed) == false)
                            {
                                status = 4322;
                                goto JumpOut;
                            }
                        }

                        byte? CH1_HomingMode = busChild.CurrentPLModel.ChannelSetting[0].HomingMode;
                        byte? CH2_HomingMode = busChild.CurrentPLModel.ChannelSetting[1].HomingMode;

                        if (CH1_HomingMode != null && CH2_HomingMode != null)
                        {
                            if (m_PL.SetPL_HomingMode(CurModbusID, CH1_HomingMode, CH2_HomingMode) == false)
                            {
                                status = 4323;
                                goto JumpOut;
                            }
                        }

                        int? CH1_HomingSpeed = busChild.CurrentPLModel.ChannelSetting[0].HomingSpeed;
                        int? CH2_HomingSpeed = busChild.CurrentPLModel.ChannelSetting[1].HomingSpeed;

                        if (CH1_HomingSpeed != null && CH2_HomingSpeed != null)
                        {
                            if (m_PL.SetPL_HomingSpeed(CurModbusID, CH1_HomingSpeed, CH2_HomingSpeed) == false)
                            {
                                status = 4324;
                                goto JumpOut;
                            }
                        }

                        int? CH1_HomingApprochSpeed = busChild.CurrentPLModel.ChannelSetting[0].HomingApprochSpeed;
                        int? CH2_HomingApprochSpeed = busChild.CurrentPLModel.ChannelSetting[1].HomingApprochSpeed;

                        if (CH1_HomingApprochSpeed != null && CH2_HomingApprochSpeed != null)
                        {
                            if (m_PL.SetPL_HomingApprochSpeed(CurModbusID, CH1_HomingApprochSpeed, CH2_HomingApprochSpeed) == false)
                            {
                                status = 4325;
                                goto JumpOut;
                            }
                        }

                        byte? CH1_InputLogic = busChild.CurrentPLModel.ChannelSetting[0].InputLogic;
                        byte? CH2_InputLogic = busChild.CurrentPLModel.ChannelSetting[1].InputLogic;

                        if (CH1_InputLogic != null && CH2_InputLogic != null)
                        {
                            if (m_PL.SetPL_InputLogic(CurModbusID, CH1_InputLogic, CH2_InputLogic) == false)
                            {
                                status = 4326;
                                goto JumpOut;
                            }
                        }

                        int? CH1_Scaling = busChild.CurrentPLModel.ChannelSetting[0].Scaling;
                        int? CH2_Scaling = busChild.CurrentPLModel.ChannelSetting[1].Scaling;

                        if (CH1_Scaling != null && CH2_Scaling != null)
                        {
                            if (m_PL.SetPL_Scaling(CurModbusID, CH1_Scaling, CH2_Scaling) == false)
                            {
                                status = 4327;
                                goto JumpOut;
                            }
                        }
                    }
                    else if (busChild.Name.Contains("GX-HC100"))
                    {
                        // The 100 counter writes only a 32-bit data mode; the 16-bit mode and the
                        // filter level are fixed at 0.
                        Fentavex.idesigner.Models.IModule_Model iModuleModel = new Fentavex.idesigner.Models.IModule_Model
                        {
                            DataMode_16bits = 0,
                            DataMode_32bits = busChild.CurrentHCModel.DataMode_32bits,
                            FilterLevel = 0
                        };

                        if (iModuleModel.DataMode_32bits != null)
                        {
                            if (m_General.SetSlaveDataMode(CurModbusID, iModuleModel) == false)
                            {
                                status = 4249;
                                goto JumpOut;
                            }
                        }

                        // The loop counter is a byte so it can be passed straight in as the
                        // channel number. Channels 0 and 1 run the same sequence, so a failure on
                        // channel 1 leaves channel 0 already written.
                        for (byte j = 0; j < 2; j++)
                        {
                            byte? CountMode = busChild.CurrentHCModel.ChannelSetting[j].CountMode;
                            if (CountMode != null)
                            {
                                if (m_HC.SetHC_CountMode(CurModbusID, j, CountMode) == false)
                                {
                                    status = 4304;
                                    goto JumpOut;
                                }
                            }

                            // Default count, encoder multiplier and capture mode are each optional
                            // per channel. Encoder resolution and filter level go out in one call
                            // and need both values.
                            int? CountDefault = busChild.CurrentHCModel.ChannelSetting[j].DefaultCount;
                            if (CountDefault != null)
                            {
                                if (m_HC.SetHC_DefaultCount(CurModbusID, j, CountDefault) == false)
                                {
                                    status = 4305;
                                    goto JumpOut;
                                }
                            }

                            byte? EncoderMul = busChild.CurrentHCModel.ChannelSetting[j].EncoderMul;
                            if (EncoderMul != null)
                            {
                                if (m_HC.SetHC_EncoderMul(CurModbusID, j, EncoderMul) == false)
                                {
                                    status = 4307;
                                    goto JumpOut;
                                }
                            }
                            ushort? EncoderResolution = busChild.CurrentHCModel.ChannelSetting[j].EncoderResolution;
                            byte? EncoderFilterLevel = busChild.CurrentHCModel.ChannelSetting[j].EncoderFilterLevel;

                            if (EncoderResolution != null && EncoderFilterLevel != null)
                            {
                                if (m_HC.SetHC_EncoderProty(CurModbusID, j, EncoderResolution, EncoderFilterLevel) == false)
                                {
                                    status = 4309;
                                    goto JumpOut;
                                }
                            }

                            // The eight measurement properties are copied into a new model. It is
                            // written in one call, and only when none of the eight is null.
                            Fentavex.idesigner.Models.Modules.HC_MeasureProty_Model Measure = new Fentavex.idesigner.Models.Modules.HC_MeasureProty_Model
                            {
                                Measurement1Type = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty.Measurement1Type,
                                Measurement2Type = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty.Measurement2Type,
                                SpeedMeasureUpdateInterval = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty.SpeedMeasureUpdateInterval,
                                Radius = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty.Radius,
                                Velocity = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty.Velocity,
                                SinglePulseDistance = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty.SinglePulseDistance,
                                Measure1FloatingPointPrecision = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty.Measure1FloatingPointPrecision,
                                Measure2FloatingPointPrecision = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty.Measure2FloatingPointPrecision,
                            };

                            if (Measure.Measurement1Type != null &&
                                Measure.Measurement2Type != null &&
                                Measure.SpeedMeasureUpdateInterval != null &&
                                Measure.Radius != null &&
                                Measure.Velocity != null &&
                                Measure.SinglePulseDistance != null &&
                                Measure.Measure1FloatingPointPrecision != null &&
                                Measure.Measure2FloatingPointPrecision != null
                                )
                            {
                                if (m_HC.SetHC_MeasureProty(CurModbusID, j, Measure) == false)
                                {
                                    status = 4310;
                                    goto JumpOut;
                                }
                            }

                            // The DI capture mode is the last write for each channel.
                            byte? CaptureMode = busChild.CurrentHCModel.ChannelSetting[j].DICaptureMode;
                            if (CaptureMode != null)
                            {
                                if (m_HC.SetHC_DI_CaptureMode(CurModbusID, j, CaptureMode) == false)
                                {
                                    status = 4313;
                                    goto JumpOut;
                                }
                            }
                        }

                        // Input sign type and DI function apply to the whole module, so they are
                        // written once, after both channels.
                        byte? InputSignType = busChild.CurrentHCModel.InputSignType;
                        if (InputSignType != null)
                        {
                            if (m_HC.SetHC_InputSignType(CurModbusID, InputSignType) == false)
                            {
                                status = 4311;
                                goto JumpOut;
                            }
                        }

                        byte? DIFunc = busChild.CurrentHCModel.DIFunc;
                        if (DIFunc != null)
                        {
                            if (m_HC.SetHC_DIFunc(CurModbusID, DIFunc) == false)
                            {
                                status = 4312;
                                goto JumpOut;
                            }
                        }
                    }
                    else if (busChild.Name.Contains("GX-HC110"))
                    {
                        // The 110 counter uses only channel 0 and has no count-mode or
                        // capture-mode write. It adds per-input DI functions, DO modes and DO
                        // compare tables.
                        Fentavex.idesigner.Models.IModule_Model iModuleModel = new Fentavex.idesigner.Models.IModule_Model
                        {
                            DataMode_16bits = 0,
                            DataMode_32bits = busChild.CurrentHCModel.DataMode_32bits,
                            FilterLevel = 0
                        };

                        // Same data-mode rule as the 100 counter: only the 32-bit mode is checked.
                        if (iModuleModel.DataMode_32bits != null)
                        {
                            if (m_General.SetSlaveDataMode(CurModbusID, iModuleModel) == false)
                            {
                                status = 4249;
                                goto JumpOut;
                            }
                        }

                        int? CountDefault = busChild.CurrentHCModel.ChannelSetting[0].DefaultCount;
                        if (CountDefault != null)
                        {
                            if (m_HC.SetHC_DefaultCount(CurModbusID, 0, CountDefault) == false)
                            {
                                status = 4305;
                                goto JumpOut;
                            }
                        }

                        byte? EncoderMul = busChild.CurrentHCModel.ChannelSetting[0].EncoderMul;
                        if (EncoderMul != null)
                        {
                            if (m_HC.SetHC_EncoderMul(CurModbusID, 0, EncoderMul) == false)
                            {
                                status = 4307;
                                goto JumpOut;
                            }
                        }
                        ushort? EncoderResolution = busChild.CurrentHCModel.ChannelSetting[0].EncoderResolution;
                        byte? EncoderFilterLevel = busChild.CurrentHCModel.ChannelSetting[0].EncoderFilterLevel;

                        if (EncoderResolution != null && EncoderFilterLevel != null)
                        {
                            if (m_HC.SetHC_EncoderProty(CurModbusID, 0, EncoderResolution, EncoderFilterLevel) == false)
                            {
                                status = 4309;
                                goto JumpOut;
                            }
                        }

                        Fentavex.idesigner.Models.Modules.HC_MeasureProty_Model Measure = new Fentavex.idesigner.Models.Modules.HC_MeasureProty_Model
                        {
                            Measurement1Type = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Measurement1Type,
                            Measurement2Type = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Measurement2Type,
                            SpeedMeasureUpdateInterval = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.SpeedMeasureUpdateInterval,
                            Radius = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Radius,
                            Velocity = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Velocity,
                            SinglePulseDistance = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.SinglePulseDistance,
                            Measure1FloatingPointPrecision = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Measure1FloatingPointPrecision,
                            Measure2FloatingPointPrecision = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Measure2FloatingPointPrecision,
                        };

                        if (Measure.Measurement1Type != null &&
                            Measure.Measurement2Type != null &&
                            Measure.SpeedMeasureUpdateInterval != null &&
                            Measure.Radius != null &&
                            Measure.Velocity != null &&
                            Measure.SinglePulseDistance != null &&
                            Measure.Measure1FloatingPointPrecision != null &&
                            Measure.Measure2FloatingPointPrecision != null
                            )
                        {
                            if (m_HC.SetHC_MeasureProty(CurModbusID, 0, Measure) == false)
                            {
                                status = 4310;
                                goto JumpOut;
                            }
                        }

                        List<byte?> DIFuncList = busChild.CurrentHCModel.DIFuncList;
                        // All four DI functions must be set before any is written. They then go
                        // out one per call with the input index, unlike the single module-wide
                        // DIFunc of the 100 counter.
                        bool flag = true;
                        for (int j = 0; j < 4; j++)
                        {
                            if (DIFuncList[j] == null)
                            {
                                flag = false;
                                break;
                            }
                        }

                        if (flag == true)
                        {
                            for (int j = 0; j < 4; j++)
                            {
                                if (m_HC.SetHC_DIFunc(CurModbusID, (byte)j, DIFuncList[j]) == false)
                                {
                                    status = 4312;
                                    goto JumpOut;
                                }
                            }
                        }

                        List<Fentavex.idesigner.Models.Modules.HC_DOMode_Model> DOMode = busChild.CurrentHCModel.DOMode;
                        // Each DO mode needs its control mode, interrupt source and interrupt
                        // status. One incomplete output skips the DO mode writes for all four
                        // outputs.
                        bool flag2 = true;
                        for (int j = 0; j < 4; j++)
                        {
                            if (DOMode[j].ControlMode == null ||
                                DOMode[j].DOIntSrc == null ||
                                DOMode[j].DOIntStatus == null)
                            {
                                flag2 = false;
                                break;
                            }
                        }

                        if (flag2 == true)
                        {
                            // Outputs are written one at a time with their index, so a failure
                            // partway leaves the lower outputs already set.
                            for (int j = 0; j < 4; j++)
                            {
                                if (m_HC.SetHC_DO_Mode(CurModbusID, (byte)j, DOMode[j]) == false)
                                {
                                    status = 4314;
                                    goto JumpOut;
                                }
                            }
                        }

                        // Compare entries form a 4-by-10 grid: four outputs with ten slots each.
                        // Unlike the DO modes, each slot is checked and written on its own, so
                        // blank slots are skipped and filled ones still go out. DOCompare must
                        // hold 4 rows of 10 entries.
                        for (int j = 0; j < 4; j++)
                        {
                            for (int k = 0; k < 10; k++)
                            {
                                Fentavex.idesigner.Models.Modules.HC_DOCompare_Model CompareModel = new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model
                                {
                                    CompareValue = busChild.CurrentHCModel.DOCompare[j][k].CompareValue,
                                    CompareCondition = busChild.CurrentHCModel.DOCompare[j][k].CompareCondition,
                                    OutputState = busChild.CurrentHCModel.DOCompare[j][k].OutputState,
                                    HoldingTime = busChild.CurrentHCModel.DOCompare[j][k].HoldingTime,
                                };

                                if (
                                    CompareModel.CompareValue != null &&
                                    CompareModel.CompareCondition != null &&
                                    CompareModel.OutputState != null &&
                                    CompareModel.HoldingTime != null
                                    )
                                {
                                    // The output index and the slot index are both passed as
                                    // bytes, output first.
                                    if (m_HC.SetHC_DO_Compare(CurModbusID, (byte)j, (byte)k, CompareModel) == false)
                                    {
                                        status = 4315;
                                        goto JumpOut;
                                    }
                                }
                            }
                        }
                    }
                    else if (busChild.Name.Contains("GX-CM111"))
                    {
                        // Clearing runs unconditionally, before any gateway setting. If it fails,
                        // with 4290, no other setting of this module is written.
                        if (m_CM111.ClearSubModuleConfig(CurModbusID) == false)
                        {
                            status = 4290;
                            goto JumpOut;
                        }

                        // The RTU mode flag is optional; when it is null, no mode write is sent.
                        byte? ModbusRTUModeEnable = busChild.CurrentModbusRTUModel.ModbusRTUModeEnable;
                        if (ModbusRTUModeEnable != null)
                        {
                            if (m_CM111.SetModeEnable(CurModbusID, ModbusRTUModeEnable) == false)
                            {
                                status = 4288;
                                goto JumpOut;
                            }
                        }

                        // Every port configuration in the list is written in order. The list must
                        // exist, because the foreach has no null check.
                        List<Fentavex.idesigner.Models.Modules.ModbusRTUPortConfig_Model> ConfigList = busChild.CurrentModbusRTUModel.ModbusRTUPortConfigList;
                        foreach (Fentavex.idesigner.Models.Modules.ModbusRTUPortConfig_Model item in ConfigList)
                        {
                            if (m_CM111.SetModbusRTUPortConfig(CurModbusID, item) == false)
                            {
                                status = 4294;
                                goto JumpOut;
                            }

                            // The 50 ms pause between port writes applies only when the online
                            // coupler's name contains "CL110".
                            if (FmMain.CurrentOnlineCouplerName.Contains("CL110"))
                            {
                                Thread.Sleep(50);
                            }
                        }


                        // Sub-module entries are found in the full busChildList, not the filtered
                        // one, by matching ParentID to this gateway's ID. They are all written to
                        // the gateway's own address.
                        List<GXSeriesBusChild> SubBusChildList = busChildList.FindAll(x => x.ParentID == busChild.ID);
                        if (SubBusChildList.Count != 0)
                        {
                            foreach (GXSeriesBusChild subBudChild in SubBusChildList)
                            {
                                // The status, polling, control-output and error-info names are
                                // tested before the plain "SubM" test, because each of them also
                                // contains "SubM" and would otherwise go to SetSubM_ModuleConfig.
                                // A name that matches none of the tests is not written, but it
                                // still gets the pause.
                                if (subBudChild.Name.Contains("SubMS_Status") || subBudChild.Name.Contains("SubM_Polling_Time")
                                    || subBudChild.Name.Contains("SubM_Control_Output") || subBudChild.Name.Contains("SubMS_ErrorInfo"))
                                {
                                    // All four sub-module write calls report failure with the same
                                    // code, 4289.
                                    if (m_CM111.SetOther_ModuleConfig(CurModbusID, subBudChild.CurrentSubModuleModel) == false)
                                    {
                                        status = 4289;
                                        goto JumpOut;
                                    }
                                }
                                else if (subBudChild.Name.Contains("SubM"))
                                {
                                    if (m_CM111.SetSubM_ModuleConfig(CurModbusID, subBudChild.CurrentSubModuleModel) == false)
                                    {
                                        status = 4289;
                                        goto JumpOut;
                                    }
                                }
                                else if (subBudChild.Name.Contains("SubS"))
                                {
                                    if (m_CM111.SetSubS_ModuleConfig(CurModbusID, subBudChild.CurrentSubModuleModel) == false)
                                    {
                                        status = 4289;
                                        goto JumpOut;
                                    }
                                }
                                else if (subBudChild.Name.Contains("SubF"))
                                {
                                    if (m_CM111.SetSubF_ModuleConfig(CurModbusID, subBudChild.CurrentSubModuleModel) == false)
                                    {
                                        status = 4289;
                                        goto JumpOut;
                                    }
                                }

                                // Every sub-module is followed by a pause: 50 ms when the coupler
                                // name contains "CL110", 20 ms otherwise. Ten sub-modules
                                // therefore add 0.5 s or 0.2 s.
                                if (FmMain.CurrentOnlineCouplerName.Contains("CL110"))
                                {
                                    Thread.Sleep(50);
                                }
                                else
                                {
                                    Thread.Sleep(20);
                                }
                            }
                        }
                    }
                    else if (busChild.Name.Contains("GX-CL"))
                    {
                        // 裝置名稱
                        if (busChild.Name.Contains("GX-CL110"))
                        {
                            // The device name is written only for names containing "GX-CL110", and
                            // only when it is set.
                            string deviceName = busChild.CurrentCouplerModel.DeviceName;
                            if (deviceName != null)
                            {
                                if (m_General.SetDeviceName(deviceName) == false)
                                {
                                    status = 4229;
                                    goto JumpOut;
                                }
                            }
                        }

                        // 系統響應等待 原版沒有此功能
                        int? SystemStayTime = busChild.CurrentCouplerModel.SystemStayTime;
                        // The coupler calls here take no address argument, unlike the module calls
                        // in the other branches.
                        if (SystemStayTime != null)
                        {
                            if (m_General.SetSystemStayTime(SystemStayTime) == false)
                            {
                                status = 4196;
                                goto JumpOut;
                            }
                        }

                        // IP
                        if (busChild.Name.Contains("GX-CL120") == false)
                        {
                            // Every coupler except names containing "GX-CL120" gets its IP, mask
                            // and gateway written in that order, with no null check on the values.
                            // A failure on one skips the rest.
                            string ip = busChild.CurrentCouplerModel.EthernetIP;
                            if (m_General.SetIP(ip) == false)
                            {
                                status = 4225;
                                goto JumpOut;
                            }

                            string mask = busChild.CurrentCouplerModel.EthernetMask;
                            if (m_General.SetMask(mask) == false)
                            {
                                status = 4226;
                                goto JumpOut;
                            }

                            string gateway = busChild.CurrentCouplerModel.EthernetGateway;
                            if (m_General.SetGateway(gateway) == false)
                            {
                                status = 4227;
                                goto JumpOut;
                            }
                        }

                    }
                    // Runs for every top-level entry, even one that matched no branch or had all
                    // its writes skipped. The return value is not checked, so the loop continues
                    // either way.
                    m_General.SetFlashReload(CurModbusID);
                    // Couplers and GX-CM111 gateways are reset after a 2 s wait, and the reset
                    // result is not checked either. The restart phase after the loop waits for
                    // them to come back.
                    if (busChildList_Temp[i].Name.Contains("GX-CL") || busChildList_Temp[i].Name.Contains("GX-CM111"))
                    {
                        // 等待耦合器參數寫入完成
                        for (int j = 0; j < 2; j++)
                        {
                            Thread.Sleep(1 * 1000);
                        }

                        // The reset goes to the address chosen for this entry, so when the
                        // override is in use it targets the override address.
                        m_General.SoftwareReset(CurModbusID);
                    }

                    // The write phase moves progress from 1 to 30. With 4 modules: after the
                    // first, 1/4*29+1 = 8.25, floored to 8. After the second, 15.5 floors to 15,
                    // and after the third, 22.75 floors to 22. The last module reaches the count
                    // and gets exactly 30.
                    percent = percent + 1;

                    int nextPercentage;
                    if (percent >= cnt_BusChid)
                    {
                        nextPercentage = 30;
                    }
                    else
                    {
                        nextPercentage = (int)System.Math.Floor((double)(percent / cnt_BusChid) * 29 + 1);
                        // While modules remain, percent/cnt is below 1, so the value stays under
                        // 30. The cap at 29 keeps 30 for the final module.
                        nextPercentage = System.Math.Min(nextPercentage, 29);
                    }

                    // Only increases are reported. With many modules, several in a row can floor
                    // to the same value and report nothing.
                    if (nextPercentage > ProgressPercentage)
                    {
                        //更換進度標籤
                        ProgressPercentage = nextPercentage;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    }
                }

                // An empty list skips the loop entirely, so progress is raised to 30 here. With
                // zero modules, the Count check below then takes the multi-module restart path.
                if (ProgressPercentage < 30)
                {
                    ProgressPercentage = 30;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                }
                /*******************************套用設定*******************************/
                if (busChildList_Temp.Count == 1)
                {
                    // For a single module, whether the restart phase runs depends on the online
                    // module name rather than the entry's own name. Any other module type ends
                    // with progress steps only.
                    if (FmMain.CurrentOnlineModuleName.Contains("GX-CL") || FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                    {
                        // 等待重開機完成
                        if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL110"))
                        {
                            // Waits 8 s for a GX-CL110 coupler and 6 s (8 × 750 ms) otherwise,
                            // adding 5 points per step. Starting from 30, this reaches 70.
                            for (int j = 0; j < 8; j++)
                            {
                                // ReportProgress is passed the value after the 5 has been added.
                                m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
                                Thread.Sleep(1 * 1000);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
                                Thread.Sleep(750);
                            }
                        }


                        // Opens the serial link again on the port name stored in the application
                        // settings, so the status and pair calls below reach the restarted device.
                        InitModbus_RTU(Properties.Settings.Default.GXSeriesDeviceComName);

                        // 結束系統維護模式
                        CurSystemStatus = m_General.GetSystemStatus(3);
                        // Maintain is switched to Normal, and the shared CurSystemStatus field is
                        // updated to match. Unknown ends the run with 867. Any other status goes
                        // straight on to pairing.
                        if (CurSystemStatus == ENUMS.SystemStatus.Maintain)
                        {
                            // A failed switch to Normal ends the run with 4195, before pairing.
                            if (m_General.SetSystemStatus(ENUMS.SystemStatus.Normal) == false)
                            {
                                status = 4195;
                                goto JumpOut;
                            }
                            CurSystemStatus = ENUMS.SystemStatus.Normal;
                        }
                        else if (CurSystemStatus == ENUMS.SystemStatus.Unknown)
                        {
                            status = 867;
                            goto JumpOut;
                        }

                        // X80 Pair
                        if (m_General.Pair(1) == false)
                        {
                            status = 4192;
                            goto JumpOut;
                        }

                        //等待 Pair 完成
                        for (int j = 0; j < 2; j++)
                        {
                            // Two 1 s waits follow the pair call, each adding 5 points, so
                            // progress goes from 70 to 80.
                            ProgressPercentage += 5;
                            m_BackgroundWorker.ReportProgress(ProgressPercentage);
                            Thread.Sleep(1 * 1000);
                        }

                        // 取得裝置資訊
                        if (m_General.ReadLightPairPlus() == false)
                        {
                            // A failed device-information read after pairing ends the run with
                            // 864, although the settings and the pairing are already done.
                            status = 864;
                            goto JumpOut;
                        }

                        int loop2cnt;
                        // Fills the bar to 96 in single-point steps. From 80 there are 16 steps,
                        // reporting 80 through 95 because the increment happens after the value is
                        // passed, which leaves ProgressPercentage at 96. At 95 or above, no steps
                        // run.
                        if (ProgressPercentage < 95)
                        {
                            loop2cnt = 96 - ProgressPercentage;
                            for (int j = 0; j < loop2cnt; j++)
                            {
                                m_BackgroundWorker.ReportProgress(ProgressPercentage++);
                                Thread.Sleep(100);
                            }
                        }
                    }
                    else
                    {
                        // A single non-coupler module skips the restart and pairing. 10 points are
                        // added without a report, then ten 200 ms steps of 5 follow, so from 30
                        // the reports run from 45 to 90.
                        ProgressPercentage += 10;
                        for (int j = 0; j < 10; j++)
                        {
                            m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
                            Thread.Sleep(200);
                        }
                    }
                }
                else
                {
                    // 等待重開機完成
                    if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL110"))
                    {
                        // With several modules, the restart wait, reconnect, status check and
                        // pairing always run, whatever types were written. The wait length again
                        // depends on whether the online coupler name contains "GX-CL110".
                        for (int j = 0; j < 8; j++)
                        {
                            m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
                            Thread.Sleep(1 * 1000);
                        }
                    }
                    else
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
                            Thread.Sleep(750);
                        }
                    }

                    // Same reconnect as the single-module path. The status codes 4195, 867, 4192
                    // and 864 below mean the same steps as they do there.
                    InitModbus_RTU(Properties.Settings.Default.GXSeriesDeviceComName);

                    // 結束系統維護模式
                    CurSystemStatus = m_General.GetSystemStatus(3);
                    if (CurSystemStatus == ENUMS.SystemStatus.Maintain)
                    {
                        if (m_General.SetSystemStatus(ENUMS.SystemStatus.Normal) == false)
                        {
                            status = 4195;
                            goto JumpOut;
                        }
                        CurSystemStatus = ENUMS.SystemStatus.Normal;
                    }
                    else if (CurSystemStatus == ENUMS.SystemStatus.Unknown)
                    {
                        status = 867;
                        goto JumpOut;
                    }

                    // X80 Pair
                    if (m_General.Pair(1) == false)
                    {
                        status = 4192;
                        goto JumpOut;
                    }

                    //等待 Pair 完成
                    for (int j = 0; j < 2; j++)
                    {
                        // Same two 1 s pairing waits as the single-module path, taking progress
                        // from 70 to 80.
                        ProgressPercentage += 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1 * 1000);
                    }

                    // 取得裝置資訊
                    if (m_General.ReadLightPairPlus() == false)
                    {
                        status = 864;
                        goto JumpOut;
                    }

                    int loop2cnt;
                    if (ProgressPercentage < 95)
                    {
                        // The final fill uses 50 ms steps instead of 100 ms, so the 16 steps from
                        // 80 take 0.8 s rather than 1.6 s.
                        loop2cnt = 96 - ProgressPercentage;
                        for (int j = 0; j < loop2cnt; j++)
                        {
                            m_BackgroundWorker.ReportProgress(ProgressPercentage++);
                            Thread.Sleep(50);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the writes or the restart phase ends here with 246 and then
                // reaches the same result as a failed call; the device may already hold part of
                // the new settings. In the result, Success is true only for status 0, and
                // ModuleName comes from FmMain.CurrentOnlineModuleName rather than from the
                // entries written.
                status = 246;
                // The exception message and stack trace are the only failure text the result
                // carries. Failures reported by a false return leave it empty.
                errorReason = $"{ex.Message}\nStackTrace: {ex.StackTrace}";
            }

        // 跳出
        JumpOut:
            e.Result = new Service.OtherService.Models.TryCatchResult_Model
            {
                Feature = "RTU_SaveProcess",
                Success = status == 0,
                ErrorCode = status,
                ErrorReason = errorReason ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName,
            };
        }
    }
}
