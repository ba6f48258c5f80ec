/*
 * Writes the edited settings of GX-series bus modules to the devices over Modbus RTU, then resets,
 * reconnects and re-pairs them while driving a background worker's progress bar. RTU_SaveProcess
 * is the worker-side entry: it zeroes the shared ProgressPercentage, calls RTU_SaveModules and
 * wraps the returned integer code in a TryCatchResult_Model placed in e.Result. RTU_SaveModules
 * walks the top-level module entries from last to first and picks a parameter block by substrings
 * of each entry's Name. It stops at the first write that reports false and returns that ERROR_CODE
 * value. It relies on the m_General, m_Analog, m_RT, m_PL, m_HC, m_CM111 and m_BackgroundWorker
 * fields and on static FmMain state being set up beforehand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Compression;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using HslCommunication.LogNet;
using i_Designer.Common.Comm;
using i_Designer.FENTAVEXLib;
using i_Designer.Library.Class;
using i_Designer.Models;
using i_Designer.Properties;
using i_Designer.Service.LanguageService;
using i_Designer.Service.ModuleSettingService.Models;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.Models.IFSeries;
using i_Designer.Service.ModuleSettingService.Services;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.OtherService.ViewModels;
using Newtonsoft.Json;
using HslCommunication.ModBus;
using HslCommunication.Profinet.Omron;
using i_Designer.ENUMS;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : XtraUserControl
    {
		/// <summary>
		/// Meant to run as a DoWork handler. Every outcome goes into e.Result: 0 on success, an
		/// ERROR_CODE value when a write fails, or 246 when an exception escapes. Nothing is thrown
		/// back to the worker. ModbusID is passed through to RTU_SaveModules unchanged.
		/// </summary>
		private void RTU_SaveProcess(List<GXSeriesBusChild> busChildList, DoWorkEventArgs e, string ModbusID = "")
		{
			// Progress is shared state that RTU_SaveModules advances in many steps, so it is
			// zeroed here so that each save starts its bar from the beginning.
			ProgressPercentage = 0;
			var num = 0;
			var str = string.Empty;
			try
			{
				num = RTU_SaveModules(busChildList, ModbusID);
			}
			catch (Exception ex)
			{
				// Any exception is turned into the fixed code 246. This includes a non-numeric or
				// out-of-range station number that Convert.ToByte rejects. The message and stack
				// trace are kept in ErrorReason.
				num = 246;
				str = ex.Message + "\nStackTrace: " + ex.StackTrace;
			}

			// Success is derived only from the code being 0. The module name is read from FmMain
			// when the result is built, not when the save started.
			e.Result = new TryCatchResult_Model
			{
				Feature = "RTU_SaveProcess",
				Success = num == 0,
				ErrorCode = num,
				ErrorReason = str ?? "",
				ModuleName = FmMain.CurrentOnlineModuleName
			};
		}

		/// <summary>
		/// Returns 0 when every step succeeds, otherwise the ERROR_CODE of the first failing write.
		/// An early return skips the flash reload, the reset and the re-pair for this module and
		/// for every module not yet visited.
		/// </summary>
		private int RTU_SaveModules(List<GXSeriesBusChild> busChildList, string ModbusID)
		{
			// Entries whose Name contains "Sub" anywhere are CM111 sub-module records. They are
			// left out of the main loop and are written later, inside the GX-CM111 branch, where
			// they are found through ParentID in the full list.
			var busChildList2 = busChildList.FindAll(m => !m.Name.Contains("Sub"));
			// Visits the highest index first. If a module fails partway, the entries with lower
			// indices are never written.
			for (var i = busChildList2.Count - 1; i >= 0; i--) //针对子设备下载
			{
				var busChild = busChildList2[i];
				byte num10 = 0;
				// The caller's ModbusID replaces the entry's own address only when exactly one
				// top-level entry exists and the argument is non-empty. For example, a single DI
				// module with busChild.ModbusID "3" and ModbusID "5" is written at station 5.
				// Values above 255 or non-numeric text throw here.
				if (busChildList2.Count == 1 && ModbusID != string.Empty) num10 = Convert.ToByte(ModbusID);
				else num10 = Convert.ToByte(busChild.ModbusID);

				// Branches are tested in order on substrings of Name, so the order of these tests
				// decides which branch wins when a name could match more than one. A name that
				// matches no branch still gets the flash reload and the progress step at the end
				// of the loop.
				if (busChild.Name.Contains("GX-DI"))
				{
					#region DI-Update

					var digital_Model = new Digital_Model
					{
						DI_FilterStayTimeMode = busChild.CurrentDigitalModel.DI_FilterStayTimeMode,
						DI_FilterStayTime = busChild.CurrentDigitalModel.DI_FilterStayTime
					};
					// The filter settings are sent only when a mode is present and no entry in the
					// time list is null. Otherwise the write is skipped without error.
					if (digital_Model.DI_FilterStayTimeMode != null &&
					    digital_Model.DI_FilterStayTime.FindAll(m => m == null).Count == 0 &&
					    !m_General.SetDIFilterStayTime(num10, digital_Model)) //DI消抖滤波参数設定
					{
						return (int) ERROR_CODE.ERR_SET_DI_FILTER_STAY_TIME_PARA_FAILURE;
					}

					#endregion
				}
				else if (busChild.Name.Contains("GX-DQ"))
				{
					#region DQ-Update

					var dO_StayMode = busChild.CurrentDigitalModel.DO_StayMode;
					// The stay modes are written as one block, and only when no entry in the list
					// is null.
					if (dO_StayMode != null && dO_StayMode.FindAll(m => m == null).Count == 0 &&
					    !m_General.SetDOStayMode(num10, dO_StayMode)) //DO维持模式参数设定
					{
						return (int) ERROR_CODE.ERR_SET_DO_STAY_MODE_PARA_FAILURE;
					}

					var dO_StayTime = busChild.CurrentDigitalModel.DO_StayTime;
					// Stay times go out one call per channel, with the list index used as the
					// channel byte. A failure on channel j leaves the channels after j unwritten.
					if (dO_StayTime != null && dO_StayTime.FindAll(m => m == null).Count == 0)
						for (var j = 0; j < dO_StayTime.Count; j++)
							if (!m_General.SetDOStayTime(num10, (byte) j, dO_StayTime[j]))
							{
								return (int) ERROR_CODE.ERR_SET_DO_STAY_TIME_PARA_FAILURE;
							}

					#endregion
				}
				else if (busChild.Name.Contains("GX-A"))
				{
					#region Analog-Update

					var inputName = busChild.Name;
					// The channel count comes from the name: a name containing "3" gives 8
					// channels, any other name gives 4. A name containing "V" takes the voltage
					// path below. For example, a name with both "3" and "V" checks 8 voltage-mode
					// entries.
					var num2 = inputName.Contains("3") ? 8 : 4;
					var flag = inputName.Contains("V");
					var slaveChannelEnable = busChild.CurrentAnalogModel.SlaveChannelEnable;
					// Enable flags are packed as one bit per channel, with bit j set when entry j
					// is non-zero. For example, entries {1,0,1,0,0,0,0,0} give b6 = 5. Only entry
					// 0 is null-checked, and all 8 entries are read whatever the channel count.
					if (slaveChannelEnable[0] != null)
					{
						byte b6 = 0;
						for (var j = 0; j < 8; j++)
							if (slaveChannelEnable[j] != 0)
								b6 |= (byte) (1 << j);
						if (!m_General.SetSlaveChannelEnable(num10, b6))
						{
							return (int) ERROR_CODE.ERR_SET_SELECT_CHANNEL_PARA_FAILURE;
						}
					}

					// The 32-bit data mode is always sent as 0 for analog modules. The write
					// happens only when both the 16-bit mode and the filter level are present.
					var iModule_Model = new IModule_Model
					{
						DataMode_16bits = busChild.CurrentAnalogModel.DataMode_16bits,
						DataMode_32bits = 0,
						FilterLevel = busChild.CurrentAnalogModel.FilterLevel
					};
					if (iModule_Model.DataMode_16bits != null && iModule_Model.FilterLevel != null &&
					    !m_General.SetSlaveDataMode(num10, iModule_Model))
					{
						return (int) ERROR_CODE.ERR_SET_DATA_MODE_PARA_FAILURE;
					}

					if (flag)
					{
						var analogVoltageMode = busChild.CurrentAnalogModel.AnalogVoltageMode;
						var flag2 = true;
						// Only the first num2 entries must be non-null. A 4-channel module ignores
						// whatever sits in entries 4 to 7.
						for (var j = 0; j < num2; j++)
							if (analogVoltageMode[j] == null)
							{
								flag2 = false;
								break;
							}

						if (flag2 && !m_Analog.SetAnalogVoltageMode(num10, analogVoltageMode))
						{
							return (int) ERROR_CODE.ERR_SET_ANALOG_VOLTAGE_MODE_PARA_FAILURE;
						}
					}
					else
					{
						var analogCurrentMode = busChild.CurrentAnalogModel.AnalogCurrentMode;
						// For the current path, only the list itself is null-checked, not its
						// individual entries.
						if (analogCurrentMode != null && !m_Analog.SetAnalogCurrentMode(num10, analogCurrentMode))
						{
							return (int) ERROR_CODE.ERR_SET_ANALOG_CURRENT_MODE_PARA_FAILURE;
						}
					}

					// Offsets are sent as a whole list, and only if every active channel has a
					// value.
					var offset = busChild.CurrentAnalogModel.Offset;
					var flag3 = true;
					for (var j = 0; j < num2; j++)
						if (offset[j] == null)
						{
							flag3 = false;
							break;
						}

					if (flag3 && !m_Analog.SetOffset(num10, offset))
					{
						return (int) ERROR_CODE.ERR_SET_SCALE_OFFSET_PARA_FAILURE;
					}

					var analog_Model = new Analog_Model
					{
						UpperLimit = busChild.CurrentAnalogModel.UpperLimit,
						LowerLimit = busChild.CurrentAnalogModel.LowerLimit
					};
					// Limits are written only when both the upper and the lower value exist for
					// every active channel. A single gap skips both lists.
					var flag4 = true;
					for (var j = 0; j < num2; j++)
						if (analog_Model.UpperLimit[j] == null || analog_Model.LowerLimit[j] == null)
						{
							flag4 = false;
							break;
						}

					if (flag4 && !m_Analog.SetLimit(num10, analog_Model))
					{
						return (int) ERROR_CODE.ERR_SET_SIGNAL_LIMIT_PARA_FAILURE;
					}

					#endregion
				}
				else if (busChild.Name.Contains("GX-RT200") || busChild.Name.Contains("GX-TC200"))
				{
					#region RT-Update

					// The RT200 and TC200 share the channel-enable, data-mode and offset steps.
					// They differ only in the sensor configuration call chosen by flag5.
					var flag5 = busChild.Name.Contains("GX-RT200");
					var slaveChannelEnable2 = busChild.CurrentRTModel.SlaveChannelEnable;
					if (slaveChannelEnable2[0] != null)
					{
						byte b7 = 0;
						// These modules have 4 channels, so only bits 0 to 3 can be set. For
						// example, entries {0,1,1,0} give b7 = 6.
						for (var j = 0; j < 4; j++)
							if (slaveChannelEnable2[j] != 0)
								b7 |= (byte) (1 << j);
						if (!m_General.SetSlaveChannelEnable(num10, b7))
						{
							return (int) ERROR_CODE.ERR_SET_SELECT_CHANNEL_PARA_FAILURE;
						}
					}

					var iModule_Model2 = new IModule_Model
					{
						DataMode_16bits = busChild.CurrentRTModel.DataMode_16bits,
						DataMode_32bits = 0,
						FilterLevel = busChild.CurrentRTModel.FilterLevel
					};
					if (iModule_Model2.DataMode_16bits != null && iModule_Model2.FilterLevel != null &&
					    !m_General.SetSlaveDataMode(num10, iModule_Model2))
					{
						return (int) ERROR_CODE.ERR_SET_DATA_MODE_PARA_FAILURE;
					}

					if (flag5)
					{
						var rT_Model = new RT_Model
						{
							ResistanceModeList = busChild.CurrentRTModel.ResistanceModeList,
							WiringMode = busChild.CurrentRTModel.WiringMode,
							TemperatureUnit = busChild.CurrentRTModel.TemperatureUnit
						};
						// The RT configuration needs all four resistance modes plus the wiring
						// mode and temperature unit. If any one is missing, nothing is sent.
						var flag6 = true;
						for (var j = 0; j < 4; j++)
							if (rT_Model.ResistanceModeList[j] == null)
							{
								flag6 = false;
								break;
							}

						if (flag6 && rT_Model.WiringMode != null && rT_Model.TemperatureUnit != null &&
						    !m_RT.SetRTConfig(num10, rT_Model))
						{
							return (int) ERROR_CODE.ERR_SET_RT_CONFIG_PARA_FAILURE;
						}
					}
					else
					{
						// The thermocouple path sends sensor types and unit through SetTCConfig
						// but reports the same RT error code on failure.
						var rT_Model2 = new RT_Model
						{
							SensorType = busChild.CurrentRTModel.SensorType,
							TemperatureUnit = busChild.CurrentRTModel.TemperatureUnit
						};
						var flag7 = true;
						for (var j = 0; j < 4; j++)
							if (rT_Model2.SensorType[j] == null)
							{
								flag7 = false;
								break;
							}

						if (flag7 && rT_Model2.TemperatureUnit != null && !m_RT.SetTCConfig(num10, rT_Model2))
						{
							return (int) ERROR_CODE.ERR_SET_RT_CONFIG_PARA_FAILURE;
						}
					}

					var offset2 = busChild.CurrentRTModel.Offset;
					var flag8 = true;
					for (var j = 0; j < 4; j++)
						if (offset2[j] == null)
						{
							flag8 = false;
							break;
						}

					// Offsets for RT and TC modules go through the analog helper with 4 entries.
					if (flag8 && !m_Analog.SetOffset(num10, offset2))
					{
						return (int) ERROR_CODE.ERR_SET_SCALE_OFFSET_PARA_FAILURE;
					}

					#endregion
				}
				else if (busChild.Name.Contains("GX-PL100"))
				{
					#region PL-Update

					// The pulse module sends both the 16-bit and 32-bit data modes, with the
					// filter level fixed at 0. Both modes must be present.
					var iModule_Model3 = new IModule_Model
					{
						DataMode_16bits = busChild.CurrentPLModel.DataMode_16bits,
						DataMode_32bits = busChild.CurrentPLModel.DataMode_32bits,
						FilterLevel = 0
					};
					if (iModule_Model3.DataMode_16bits != null && iModule_Model3.DataMode_32bits != null &&
					    !m_General.SetSlaveDataMode(num10, iModule_Model3))
					{
						return (int) ERROR_CODE.ERR_SET_DATA_MODE_PARA_FAILURE;
					}

					var pulseMode = busChild.CurrentPLModel.PulseMode;
					if (pulseMode != null && !m_PL.SetPL_PulseMode(num10, pulseMode))
					{
						return (int) ERROR_CODE.ERR_SET_PL_PULSE_MODE_PARA_FAILURE;
					}

					var brakeTime = busChild.CurrentPLModel.BrakeTime;
					if (brakeTime != null && !m_PL.SetPL_BrakeTime(num10, brakeTime))
					{
						return (int) ERROR_CODE.ERR_SET_PL_BRAKE_TIME_PARA_FAILURE;
					}

					// Per-channel pulse settings are written as pairs for channels 0 and 1 in one
					// call. Each pair is skipped unless both channels have a value. ChannelSetting
					// must hold at least two entries.
					var startupSpeed = busChild.CurrentPLModel.ChannelSetting[0].StartupSpeed;
					var startupSpeed2 = busChild.CurrentPLModel.ChannelSetting[1].StartupSpeed;
					if (startupSpeed != null && startupSpeed2 != null &&
					    !m_PL.SetPL_StartupSpeed(num10, startupSpeed, startupSpeed2))
					{
						return (int) ERROR_CODE.ERR_SET_PL_STARTUP_SPEED_PARA_FAILURE;
					}

					var homingMode = busChild.CurrentPLModel.ChannelSetting[0].HomingMode;
					var homingMode2 = busChild.CurrentPLModel.ChannelSetting[1].HomingMode;
					if (homingMode != null && homingMode2 != null && !m_PL.SetPL_HomingMode(num10, homingMode, homingMode2))
					{
						return (int) ERROR_CODE.ERR_SET_PL_HOMING_MODE_PARA_FAILURE;
					}

					var homingSpeed = busChild.CurrentPLModel.ChannelSetting[0].HomingSpeed;
					var homingSpeed2 = busChild.CurrentPLModel.ChannelSetting[1].HomingSpeed;
					if (homingSpeed != null && homingSpeed2 != null &&
					    !m_PL.SetPL_HomingSpeed(num10, homingSpeed, homingSpeed2))
					{
						return (int) ERROR_CODE.ERR_SET_PL_HOMING_SPEED_PARA_FAILURE;
					}

					var homingApprochSpeed = busChild.CurrentPLModel.ChannelSetting[0].HomingApprochSpeed;
					var homingApprochSpeed2 = busChild.CurrentPLModel.ChannelSetting[1].HomingApprochSpeed;
					if (homingApprochSpeed != null && homingApprochSpeed2 != null &&
					    !m_PL.SetPL_HomingApprochSpeed(num10, homingApprochSpeed, homingApprochSpeed2))
					{
						return (int) ERROR_CODE.ERR_SET_PL_HOMING_APPROCH_SPEED_PARA_FAILURE;
					}

					var inputLogic = busChild.CurrentPLModel.ChannelSetting[0].InputLogic;
					var inputLogic2 = busChild.CurrentPLModel.ChannelSetting[1].InputLogic;
					if (inputLogic != null && inputLogic2 != null && !m_PL.SetPL_InputLogic(num10, inputLogic, inputLogic2))
					{
						return (int) ERROR_CODE.ERR_SET_PL_INPUT_LOGIC_PARA_FAILURE;
					}

					var scaling = busChild.CurrentPLModel.ChannelSetting[0].Scaling;
					var scaling2 = busChild.CurrentPLModel.ChannelSetting[1].Scaling;
					if (scaling != null && scaling2 != null && !m_PL.SetPL_Scaling(num10, scaling, scaling2))
					{
						return (int) ERROR_CODE.ERR_SET_PL_SCALING_PARA_FAILURE;
					}

					#endregion
				}
				else if (busChild.Name.Contains("GX-HC100"))
				{
					#region HC-Update

					// The HC100 uses only the 32-bit data mode. The 16-bit mode and the filter are
					// sent as 0.
					var iModule_Model4 = new IModule_Model
					{
						DataMode_16bits = 0,
						DataMode_32bits = busChild.CurrentHCModel.DataMode_32bits,
						FilterLevel = 0
					};
					if (iModule_Model4.DataMode_32bits != null && !m_General.SetSlaveDataMode(num10, iModule_Model4))
					{
						return (int) ERROR_CODE.ERR_SET_DATA_MODE_PARA_FAILURE;
					}

					// The two counter channels are configured in turn, each in this order: count
					// mode, default count, encoder multiplier, encoder property, measurement, DI
					// capture. A failure on channel 0 leaves channel 1 untouched.
					for (var j = 0; j < 2; j++)
					{
						var countMode = busChild.CurrentHCModel.ChannelSetting[j].CountMode;
						if (countMode != null && !m_HC.SetHC_CountMode(num10, (byte) j, countMode))
						{
							return (int) ERROR_CODE.ERR_SET_HC_COUNT_MODE_PARA_FAILURE;
						}

						var defaultCount = busChild.CurrentHCModel.ChannelSetting[j].DefaultCount;
						if (defaultCount != null && !m_HC.SetHC_DefaultCount(num10, (byte) j, defaultCount))
						{
							return (int) ERROR_CODE.ERR_SET_HC_DEFAULT_COUNT_PARA_FAILURE;
						}

						var encoderMul = busChild.CurrentHCModel.ChannelSetting[j].EncoderMul;
						if (encoderMul != null && !m_HC.SetHC_EncoderMul(num10, (byte) j, encoderMul))
						{
							return (int) ERROR_CODE.ERR_SET_HC_ENCODER_MULTI_PARA_FAILURE;
						}

						var encoderResolution = busChild.CurrentHCModel.ChannelSetting[j].EncoderResolution;
						var encoderFilterLevel = busChild.CurrentHCModel.ChannelSetting[j].EncoderFilterLevel;
						if (encoderResolution != null && encoderFilterLevel != null && !m_HC.SetHC_EncoderProty(
							    num10, (byte) j, encoderResolution,
							    encoderFilterLevel))
						{
							return (int) ERROR_CODE.ERR_SET_HC_ENCODER_PROPERTY_PARA_FAILURE;
						}

						// The measurement properties are copied into a new model and sent only
						// when all eight fields are non-null.
						var hC_MeasureProty_Model = new HC_MeasureProty_Model
						{
							Measurement1Type = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty.Measurement1Type,
							Measurement2Type = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty.Measurement2Type,
							SpeedMeasureUpdateInterval = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty
								.SpeedMeasureUpdateInterval,
							Radius = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty.Radius,
							Velocity = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty.Velocity,
							SinglePulseDistance =
								busChild.CurrentHCModel.ChannelSetting[j].MeasureProty.SinglePulseDistance,
							Measure1FloatingPointPrecision = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty
								.Measure1FloatingPointPrecision,
							Measure2FloatingPointPrecision = busChild.CurrentHCModel.ChannelSetting[j].MeasureProty
								.Measure2FloatingPointPrecision
						};
						if (hC_MeasureProty_Model.Measurement1Type != null &&
						    hC_MeasureProty_Model.Measurement2Type != null &&
						    hC_MeasureProty_Model.SpeedMeasureUpdateInterval != null &&
						    hC_MeasureProty_Model.Radius != null && hC_MeasureProty_Model.Velocity != null &&
						    hC_MeasureProty_Model.SinglePulseDistance != null &&
						    hC_MeasureProty_Model.Measure1FloatingPointPrecision != null &&
						    hC_MeasureProty_Model.Measure2FloatingPointPrecision != null &&
						    !m_HC.SetHC_MeasureProty(num10, (byte) j, hC_MeasureProty_Model))
						{
							return (int) ERROR_CODE.ERR_SET_HC_MEASURE_PROPERTY_PARA_FAILURE;
						}

						var dICaptureMode = busChild.CurrentHCModel.ChannelSetting[j].DICaptureMode;
						if (dICaptureMode != null && !m_HC.SetHC_DI_CaptureMode(num10, (byte) j, dICaptureMode))
						{
							return (int) ERROR_CODE.ERR_SET_HC_DI_CAPTURE_COMMAND_FAILURE;
						}
					}

					// The input sign type and DI function are module-wide, so they are written
					// once after both channels.
					var inputSignType = busChild.CurrentHCModel.InputSignType;
					if (inputSignType != null && !m_HC.SetHC_InputSignType(num10, inputSignType))
					{
						return (int) ERROR_CODE.ERR_SET_HC_INPUT_SIGN_TYPE_PARA_FAILURE;
					}

					var dIFunc = busChild.CurrentHCModel.DIFunc;
					if (dIFunc != null && !m_HC.SetHC_DIFunc(num10, dIFunc))
					{
						return (int) ERROR_CODE.ERR_SET_DI_FUNC_PARA_FAILURE;
					}

					#endregion
				}
				else if (busChild.Name.Contains("GX-HC110"))
				{
					#region HC110-Update

					// The HC110 path configures only channel 0 and has no count-mode or DI-capture
					// step. It adds per-input DI functions, DO modes and DO compare tables.
					var iModule_Model5 = new IModule_Model
					{
						DataMode_16bits = 0,
						DataMode_32bits = busChild.CurrentHCModel.DataMode_32bits,
						FilterLevel = 0
					};
					if (iModule_Model5.DataMode_32bits != null && !m_General.SetSlaveDataMode(num10, iModule_Model5))
					{
						return (int) ERROR_CODE.ERR_SET_DATA_MODE_PARA_FAILURE;
					}

					var defaultCount2 = busChild.CurrentHCModel.ChannelSetting[0].DefaultCount;
					if (defaultCount2 != null && !m_HC.SetHC_DefaultCount(num10, 0, defaultCount2))
					{
						return (int) ERROR_CODE.ERR_SET_HC_DEFAULT_COUNT_PARA_FAILURE;
					}

					var encoderMul2 = busChild.CurrentHCModel.ChannelSetting[0].EncoderMul;
					if (encoderMul2 != null && !m_HC.SetHC_EncoderMul(num10, 0, encoderMul2))
					{
						return (int) ERROR_CODE.ERR_SET_HC_ENCODER_MULTI_PARA_FAILURE;
					}

					var encoderResolution2 = busChild.CurrentHCModel.ChannelSetting[0].EncoderResolution;
					var encoderFilterLevel2 = busChild.CurrentHCModel.ChannelSetting[0].EncoderFilterLevel;
					if (encoderResolution2 != null && encoderFilterLevel2 != null &&
					    !m_HC.SetHC_EncoderProty(num10, 0, encoderResolution2, encoderFilterLevel2))
					{
						return (int) ERROR_CODE.ERR_SET_HC_ENCODER_PROPERTY_PARA_FAILURE;
					}

					var hC_MeasureProty_Model2 = new HC_MeasureProty_Model
					{
						Measurement1Type = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Measurement1Type,
						Measurement2Type = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Measurement2Type,
						SpeedMeasureUpdateInterval = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty
							.SpeedMeasureUpdateInterval,
						Radius = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Radius,
						Velocity = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.Velocity,
						SinglePulseDistance =
							busChild.CurrentHCModel.ChannelSetting[0].MeasureProty.SinglePulseDistance,
						Measure1FloatingPointPrecision = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty
							.Measure1FloatingPointPrecision,
						Measure2FloatingPointPrecision = busChild.CurrentHCModel.ChannelSetting[0].MeasureProty
							.Measure2FloatingPointPrecision
					};
					if (hC_MeasureProty_Model2.Measurement1Type != null &&
					    hC_MeasureProty_Model2.Measurement2Type != null &&
					    hC_MeasureProty_Model2.SpeedMeasureUpdateInterval != null &&
					    hC_MeasureProty_Model2.Radius != null && hC_MeasureProty_Model2.Velocity != null &&
					    hC_MeasureProty_Model2.SinglePulseDistance != null &&
					    hC_MeasureProty_Model2.Measure1FloatingPointPrecision != null &&
					    hC_MeasureProty_Model2.Measure2FloatingPointPrecision != null &&
					    !m_HC.SetHC_MeasureProty(num10, 0, hC_MeasureProty_Model2))
					{
						return (int) ERROR_CODE.ERR_SET_HC_MEASURE_PROPERTY_PARA_FAILURE;
					}

					// The four DI functions are all-or-nothing. If any entry is null, none is
					// written. Otherwise each goes out with its index as the input number.
					var dIFuncList = busChild.CurrentHCModel.DIFuncList;
					var flag11 = true;
					for (var j = 0; j < 4; j++)
						if (dIFuncList[j] == null)
						{
							flag11 = false;
							break;
						}

					if (flag11)
						for (var j = 0; j < 4; j++)
							if (!m_HC.SetHC_DIFunc(num10, (byte) j, dIFuncList[j]))
							{
								return (int) ERROR_CODE.ERR_SET_DI_FUNC_PARA_FAILURE;
							}

					// Each of the four outputs needs its control mode, interrupt source and
					// interrupt status before any DO mode is written.
					var dOMode = busChild.CurrentHCModel.DOMode;
					var flag12 = true;
					for (var j = 0; j < 4; j++)
						if (dOMode[j].ControlMode == null || dOMode[j].DOIntSrc == null ||
						    dOMode[j].DOIntStatus == null)
						{
							flag12 = false;
							break;
						}

					if (flag12)
						for (var j = 0; j < 4; j++)
							if (!m_HC.SetHC_DO_Mode(num10, (byte) j, dOMode[j]))
							{
								return (int) ERROR_CODE.ERR_SET_DO_MODE_PARA_FAILURE;
							}

					// The compare table has 4 outputs by 10 entries, so up to 40 writes, addressed
					// by the output byte j and the entry byte k. Each entry is skipped on its own
					// when any of its four fields is null.
					for (var j = 0; j < 4; j++)
					for (var k = 0; k < 10; k++)
					{
						var hC_DOCompare_Model = new HC_DOCompare_Model
						{
							CompareValue = busChild.CurrentHCModel.DOCompare[j][k].CompareValue,
							CompareCondition = busChild.CurrentHCModel.DOCompare[j][k].CompareCondition,
							OutputState = busChild.CurrentHCModel.DOCompare[j][k].OutputState,
							HoldingTime = busChild.CurrentHCModel.DOCompare[j][k].HoldingTime
						};
						if (hC_DOCompare_Model.CompareValue != null && hC_DOCompare_Model.CompareCondition != null &&
						    hC_DOCompare_Model.OutputState != null && hC_DOCompare_Model.HoldingTime != null &&
						    !m_HC.SetHC_DO_Compare(num10, (byte) j, (byte) k, hC_DOCompare_Model))
						{
							return (int) ERROR_CODE.ERR_SET_DO_COMPARE_PARA_FAILURE;
						}
					}

					#endregion
				}
				else if (busChild.Name.Contains("GX-CM111"))
				{
					#region CM111-Update

					// The clear is unconditional and comes before every other CM111 write. If it
					// fails, nothing else is sent to this module.
					if (!m_CM111.ClearSubModuleConfig(num10))
					{
						return (int) ERROR_CODE.ERR_SET_MODBUS_RTU_CLEAR_SUB_MODULE_FAILURE;
					}

					var modbusRTUModeEnable = busChild.CurrentModbusRTUModel.ModbusRTUModeEnable;
					if (modbusRTUModeEnable != null && !m_CM111.SetModeEnable(num10, modbusRTUModeEnable))
					{
						return (int) ERROR_CODE.ERR_SET_MODBUS_RTU_MODE_ENABLE_FAILURE;
					}

					// Port configurations are written in list order. When the coupler name
					// contains "CL110", a 50 ms pause follows each write.
					foreach (var modbusRTUPortConfig_Model in busChild.CurrentModbusRTUModel.ModbusRTUPortConfigList)
					{
						if (!m_CM111.SetModbusRTUPortConfig(num10, modbusRTUPortConfig_Model))
						{
							return (int) ERROR_CODE.ERR_SET_MODBUS_RTU_PORT_CONFIG_FAILURE;
						}

						if (FmMain.CurrentOnlineCouplerName.Contains("CL110")) Thread.Sleep(50);
					}

					// Sub-module records are taken from the unfiltered list by ParentID, so
					// entries removed from the main loop are reached here. An empty result skips
					// this step.
					var list = busChildList.FindAll(x => x.ParentID == busChild.ID);
					if (list.Count != 0)
					{
						foreach (var busChild2 in list)
						{
							// The four named kinds are tested first because names like
							// "SubMS_Status" also contain "SubM" and would otherwise fall into the
							// SubM branch.
							if (busChild2.Name.Contains("SubMS_Status") ||
							    busChild2.Name.Contains("SubM_Polling_Time") ||
							    busChild2.Name.Contains("SubM_Control_Output") ||
							    busChild2.Name.Contains("SubMS_ErrorInfo"))
							{
								if (!m_CM111.SetOther_ModuleConfig(num10, busChild2.CurrentSubModuleModel))
								{
									return (int)ERROR_CODE.ERR_SET_MODBUS_RTU_MODULE_CONFIG_FAILURE;
								}
							}
							else if (busChild2.Name.Contains("SubM"))
							{
								if (!m_CM111.SetSubM_ModuleConfig(num10, busChild2.CurrentSubModuleModel))
								{
									return (int)ERROR_CODE.ERR_SET_MODBUS_RTU_MODULE_CONFIG_FAILURE;
								}
							}
							else if (busChild2.Name.Contains("SubS"))
							{
								if (!m_CM111.SetSubS_ModuleConfig(num10, busChild2.CurrentSubModuleModel))
								{
									return (int)ERROR_CODE.ERR_SET_MODBUS_RTU_MODULE_CONFIG_FAILURE;
								}
							}
							else if (busChild2.Name.Contains("SubF") &&
								     !m_CM111.SetSubF_ModuleConfig(num10, busChild2.CurrentSubModuleModel))
							{
								return (int)ERROR_CODE.ERR_SET_MODBUS_RTU_MODULE_CONFIG_FAILURE;
							}

							// The pause after each sub-module follows every entry, including names
							// that match no branch. It is 50 ms for a CL110 coupler and 20 ms
							// otherwise.
							if (FmMain.CurrentOnlineCouplerName.Contains("CL110"))
								Thread.Sleep(50);
							else
								Thread.Sleep(20);
						}
					}

					#endregion
				}
				else if (busChild.Name.Contains("GX-CL"))
				{
					#region 耦合器-Update

					// The device name is written only for the CL110 and only when present. The
					// coupler calls take no station address.
					if (busChild.Name.Contains("GX-CL110") && busChild.CurrentCouplerModel.DeviceName != null &&
					    !m_General.SetDeviceName(busChild.CurrentCouplerModel.DeviceName))
					{
						return (int) ERROR_CODE.ERR_SET_DEVICE_NAME_FAILURE;
					}

					var systemStayTime = busChild.CurrentCouplerModel.SystemStayTime;
					if (systemStayTime != null && !m_General.SetSystemStayTime(systemStayTime))
					{
						return (int) ERROR_CODE.ERR_SET_SYSTEM_STAY_TIME_FAILURE;
					}

					// IP, mask and gateway are written for every coupler except the CL120, with no
					// null check on the values.
					if (!busChild.Name.Contains("GX-CL120"))
					{
						var ethernetIP = busChild.CurrentCouplerModel.EthernetIP;
						if (!m_General.SetIP(ethernetIP))
						{
							return (int) ERROR_CODE.ERR_SET_IP_FAILURE;
						}

						var ethernetMask = busChild.CurrentCouplerModel.EthernetMask;
						if (!m_General.SetMask(ethernetMask))
						{
							return (int) ERROR_CODE.ERR_SET_MASK_FAILURE;
						}

						var ethernetGateway = busChild.CurrentCouplerModel.EthernetGateway;
						if (!m_General.SetGateway(ethernetGateway))
						{
							return (int) ERROR_CODE.ERR_SET_GATEWAY_FAILURE;
						}
					}

					#endregion
				}

				// Every visited module gets a flash reload at its own station, whether or not any
				// parameter was sent. The reload's result is ignored, and progress rises by one
				// per module.
				m_General.SetFlashReload(num10);
				Thread.Sleep(100);
				m_BackgroundWorker.ReportProgress(ProgressPercentage++);
			}

			// Progress is floored at 30 after the write loop. For example, three modules leave it
			// at 3, which is raised to 30.
			if (ProgressPercentage < 30)
			{
				ProgressPercentage = 30;
				m_BackgroundWorker.ReportProgress(ProgressPercentage);
			}

			// With one top-level module, only the coupler and CM111 cases go through reset and
			// re-pair. Other single modules only advance the bar.
			if (busChildList2.Count == 1)
			{
				// The test uses FmMain.CurrentOnlineModuleName, not the name of the entry just
				// written.
				if (FmMain.CurrentOnlineModuleName.Contains("GX-CL") ||
				    FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
				{
					for (var i = 0; i < 2; i++)
					{
						m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
						Thread.Sleep(1000);
					}

					// A CM111 is first reset at FmMain.CurrentModbusID. The parameterless reset
					// then always follows.
					if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111")) m_General.SoftwareReset(FmMain.CurrentModbusID);

					m_General.SoftwareReset();
					// The wait after reset is 8 steps of 1 s for a CL110 coupler and 8 steps of
					// 750 ms otherwise. Each step adds 5 to progress.
					if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL110"))
					{
						for (var i = 0; i < 8; i++)
						{
							m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
							Thread.Sleep(1000);
						}
					}
					else
					{
						for (var i = 0; i < 8; i++)
						{
							m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
							Thread.Sleep(750);
						}
					}

					// The serial link is reopened on the saved port before the status is read.
					// ACCESS is switched to STOP, READY is treated as a failure, and any other
					// status goes straight on to pairing.
					InitModbus_RTU(Settings.Default.GXSeriesDeviceComName);
					CurSystemStatus = m_General.GetSystemStatus();
					if (CurSystemStatus == SystemStatus.ACCESS)
					{
						if (!m_General.SetSystemStatus(SystemStatus.STOP))
						{
							return (int) ERROR_CODE.ERR_SET_SYSTEM_STATUS_FAILURE;
						}

						CurSystemStatus = SystemStatus.STOP;
					}
					else if (CurSystemStatus == SystemStatus.READY)
					{
						return (int) ERROR_CODE.ERR_GET_SYSTEM_STATUS_FAILURE;
					}

					// Pairing is followed by a 2-second wait before ReadLightPairPlus.
					if (!m_General.Pair(1))
					{
						return (int) ERROR_CODE.ERR_MODULE_PAIR_FAILURE;
					}

					for (var i = 0; i < 2; i++)
					{
						ProgressPercentage += 5;
						m_BackgroundWorker.ReportProgress(ProgressPercentage);
						Thread.Sleep(1000);
					}

					if (!m_General.ReadLightPairPlus())
					{
						return (int) ERROR_CODE.ERR_MODULE_PAIR_PLUS_FAILURE;
					}

					// Tops the bar up in single steps to just under 96. For a single coupler,
					// progress reaches 30, then 40, 80 and 90, so num11 = 6 and it reports 90 to
					// 95, ending with ProgressPercentage at 96.
					if (ProgressPercentage < 95)
					{
						var num11 = 96 - ProgressPercentage;
						for (var j = 0; j < num11; j++)
						{
							m_BackgroundWorker.ReportProgress(ProgressPercentage++);
							Thread.Sleep(100);
						}
					}
				}
				else
				{
					// A single non-coupler module jumps by 10 and then reports ten steps of 5.
					// Starting from 30, it reports 45 through 90 over about 2 seconds, with no
					// reset or re-pair.
					ProgressPercentage += 10;
					for (var i = 0; i < 10; i++)
					{
						m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
						Thread.Sleep(200);
					}
				}
			}
			else
			{
				// With several modules, each is reset and the coupler is then re-paired, as in the
				// single-coupler case.
				for (var i = 0; i < 2; i++)
				{
					m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
					Thread.Sleep(1000);
				}

				// Stations Count-1 down to 1 are reset by loop index, not by the entries' ModbusID
				// values. Index 0 gets no reset call here.
				for (var i = busChildList2.Count - 1; i > 0; i--) m_General.SoftwareReset((byte)i);

				if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL110"))
				{
					for (var i = 0; i < 8; i++)
					{
						m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
						Thread.Sleep(1000);
					}
				}
				else
				{
					for (var i = 0; i < 8; i++)
					{
						m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
						Thread.Sleep(750);
					}
				}

				// As in the single-module path, the link is reopened, the status is forced from
				// ACCESS to STOP, and READY ends the save with an error.
				InitModbus_RTU(Settings.Default.GXSeriesDeviceComName);
				CurSystemStatus = m_General.GetSystemStatus();
				if (CurSystemStatus == SystemStatus.ACCESS)
				{
					if (!m_General.SetSystemStatus(SystemStatus.STOP))
					{
						return (int) ERROR_CODE.ERR_SET_SYSTEM_STATUS_FAILURE;
					}

					CurSystemStatus = SystemStatus.STOP;
				}
				else if (CurSystemStatus == SystemStatus.READY)
				{
					return (int) ERROR_CODE.ERR_GET_SYSTEM_STATUS_FAILURE;
				}

				if (!m_General.Pair(1))
				{
					return (int) ERROR_CODE.ERR_MODULE_PAIR_FAILURE;
				}

				for (var i = 0; i < 2; i++)
				{
					m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
					Thread.Sleep(1000);
				}

				if (!m_General.ReadLightPairPlus())
				{
					return (int) ERROR_CODE.ERR_MODULE_PAIR_PLUS_FAILURE;
				}

				// Same top-up as the single-coupler case but with 50 ms steps. For example, four
				// modules give 4, then 30, 40, 80 and 90, and six steps end at 96.
				if (ProgressPercentage < 95)
				{
					var num12 = 96 - ProgressPercentage;
					for (var j = 0; j < num12; j++)
					{
						m_BackgroundWorker.ReportProgress(ProgressPercentage++);
						Thread.Sleep(50);
					}
				}
			}

			return 0;
		}
	}
}
