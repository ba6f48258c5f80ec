/*
 * Checks the configured bus stations before their settings are written to the device and, if the
 * checks pass, starts the shared background worker. SaveAll chooses the path from
 * FmMain.currentOnlineMode. In RTU mode it first checks the port and sub-function flags of
 * "GF2-SP01T" stations and then runs the checks in RTU_Mode_SaveAll. In EtherCAT mode it calls
 * EtherCAT_Mode_SaveAll, which rejects duplicate nonzero alias addresses, and EtherCAT_Mode_Save
 * runs the same alias check for a single save. Each path sets m_CurrentProcessTag to "Save" or
 * "SaveAll" before calling RunWorkerAsync, and a false return means the worker was not started.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using HslCommunication.ModBus;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using i_Designer.ENUMS;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using Fentavex.idesigner.Models.Modules;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
	internal partial class UcCSeriesOnlineArticle : XtraUserControl
	{
		private bool EtherCAT_Mode_Save()
		{
			// Only the station whose ID equals FmMain.CurrentOnlineGUID must have a coupler model
			// here. Other stations without one are filtered out of the alias check below instead
			// of failing it.
			if (_CSeriesBusChildList.Find((CSeriesBusChild m) => m.ID == FmMain.CurrentOnlineGUID).CurrentCouplerModel == null)
			{
				return false;
			}
			// Stations without a coupler model are skipped when collecting aliases.
			// Alias 0 and unset aliases are ignored, so several stations may share them. Example:
			// aliases 5, 5, 0, 7 give the list [5].
			List<ushort> list = (from g in (from c in _CSeriesBusChildList
											where c.CurrentCouplerModel != null && c.CurrentCouplerModel.AliasAddress.HasValue && c.CurrentCouplerModel.AliasAddress != 0
											select c).GroupBy((CSeriesBusChild c) => c.CurrentCouplerModel.AliasAddress.Value)
						 where g.Count() > 1
						 select g.Key).ToList();
			if (list.Any())
			{
				ShowMessageBox(m_LocalMessage_Model.MessageInfo_111 + string.Join(", ", list) + m_LocalMessage_Model.MessageInfo_112, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			// The tag is set before RunWorkerAsync so that the worker's handlers can tell a single
			// save from a full save.
			m_CurrentProcessTag = "Save";
			ShowSplashScreen(tempLangModel.Uploading);
			DisableAllControl();
			m_BackgroundWorker.RunWorkerAsync();
			return true;
		}

		public void SaveAll()
		{
			if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
			{
				// Stations whose name contains "Sub" are left out here and in RTU_Mode_SaveAll.
				foreach (CSeriesBusChild item2 in _CSeriesBusChildList.FindAll((CSeriesBusChild m) => !m.Name.Contains("Sub")))
				{
					if (!(item2.Name == "GF2-SP01T"))
					{
						continue;
					}
					// Each "GF2-SP01T" station has three port flags, at indices 0 to 2. The first
					// false flag shows a message and stops the save.
					for (int i = 0; i < 3; i++)
					{
						if (!item2.CurrentModbusRTUModel.IsPortSettingsCorrect[i])
						{
							ShowMessageBox(m_LocalMessage_Model.MessageInfo_60, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							// These early returns show only the message box. The error log below
							// is written only when RTU_Mode_SaveAll fails.
							return;
						}
					}

					if (!item2.CurrentModbusRTUModel.IsSubFSettingsCorrect)
					{
						ShowMessageBox(m_LocalMessage_Model.MessageInfo_75, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
				}
				if (!RTU_Mode_SaveAll())
				{
					PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
				}
			}

			else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE && !EtherCAT_Mode_SaveAll())
			{
				PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
			}
		}

		private bool RTU_Mode_SaveAll()
		{
			// Substring tests come before exact-name tests, so a name is handled by the first
			// branch it matches. For example, "GF2-C002T" goes to the "GF2-C" branch, and there
			// its Ethernet settings are not validated.
			foreach (CSeriesBusChild busChild in _CSeriesBusChildList.FindAll((CSeriesBusChild m) => !m.Name.Contains("Sub")))
			{
				if (busChild.Name.Contains("GF2-C"))
				{
					if (busChild.CurrentCouplerModel == null)
					{
						return false;
					}
					string ip = busChild.CurrentCouplerModel.EthernetIP;
					string mask = busChild.CurrentCouplerModel.EthernetMask;
					string gateway = busChild.CurrentCouplerModel.EthernetGateway;
					if (busChild.Name == "GF2-C002T" || ValidateEthernetSettings(ip, mask, gateway))
					{
						continue;
					}
					return false;
				}

				if (busChild.Name.Contains("GF2-DI"))
				{
					if (busChild.CurrentDigitalModel != null)
					{
						continue;
					}
					return false;
				}

				if (busChild.Name.Contains("GF2-DQ"))
				{
					if (busChild.CurrentDigitalModel != null)
					{
						continue;
					}
					return false;
				}

				if (busChild.Name.Contains("GF2-A"))
				{
					if (busChild.CurrentAnalogModel == null)
					{
						return false;
					}
					// Four channels are compared, and a channel with either limit unset is
					// skipped. Example: upper 10 and lower 20 at index 1 shows the message with
					// channel number 2.
					for (int j = 0; j < 4; j++)
					{
						int? upperLimit = busChild.CurrentAnalogModel.UpperLimit[j];
						int? lowerLimit = busChild.CurrentAnalogModel.LowerLimit[j];
						if (upperLimit.HasValue && lowerLimit.HasValue && upperLimit.Value < lowerLimit.Value)
						{
							ShowMessageBox(m_LocalMessage_Model.MessageInfo_7 + (j + 1) + m_LocalMessage_Model.MessageInfo_8, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
					}

					continue;
				}

				else if (busChild.Name == "GF2-SP01T")
				{
					// The station needs exactly three port configurations. Any other count fails
					// the save without a message.
					if (busChild.CurrentModbusRTUModel.ModbusRTUPortConfigList.Count != 3)
					{
						return false;
					}
					// Child sub-modules are linked by ParentID. Each child needs a rule for its
					// type, function code and FmMain.CurrentFeature, or the save fails. A station
					// with no children passes this check.
					List<CSeriesBusChild> subModuleInfoList = _CSeriesBusChildList.FindAll((CSeriesBusChild x) => x.ParentID == busChild.ID);
					if (subModuleInfoList.Count > 0)
					{
						for (int i = 0; i < subModuleInfoList.Count; i++)

						{
							SubModule_Model subModel = subModuleInfoList[i].CurrentSubModuleModel;
							if (SubModuleRules_Info.GetSubModuleRulesInfo(subModel.SubModuleType, subModel.SubModuleFunctionCode, FmMain.CurrentFeature) == null)
							{
								return false;
							}
						}
					}
				}

				else
				{
					// A name matched by no branch passes without any check.
					if (busChild.Name == "GF2-RT01T")
					{
						if (busChild.CurrentRTModel != null)
						{
							continue;
						}
						return false;
					}
					if (busChild.Name == "GF2-TC01T")
					{
						if (busChild.CurrentRTModel != null)
						{
							continue;
						}
						return false;
					}
					if (busChild.Name == "GF2-HC01T")
					{
						if (busChild.CurrentHCModel != null)
						{
							continue;
						}
						return false;
					}
					if (busChild.Name == "GF2-HC02T")
					{
						if (busChild.CurrentHCModel == null)
						{
							return false;
						}
						continue;
					}
				}
			}
			// This path resets the progress bar to 0 and shows it, while the EtherCAT paths show a
			// splash screen instead.
			m_CurrentProcessTag = "SaveAll";
			m_BarProgress.EditValue = 0;
			m_BarStatus.Visibility = BarItemVisibility.Always;
			m_BarProgress.Visibility = BarItemVisibility.Always;
			DisableAllControl();
			m_BackgroundWorker.RunWorkerAsync();
			return true;
		}

		private bool EtherCAT_Mode_SaveAll()
		{
			// Here every station, not only the current one, must have a coupler model. This lets
			// the alias query below read CurrentCouplerModel without a null filter.
			foreach (CSeriesBusChild busChild2 in _CSeriesBusChildList)
			{
				if (busChild2.CurrentCouplerModel == null)
				{
					return false;
				}
			}
			List<ushort> list = (from g in (from c in _CSeriesBusChildList
											where c.CurrentCouplerModel.AliasAddress.HasValue && c.CurrentCouplerModel.AliasAddress != 0
											select c).GroupBy((CSeriesBusChild c) => c.CurrentCouplerModel.AliasAddress.Value)
						 where g.Count() > 1
						 select g.Key).ToList();
			if (list.Any())
			{
				ShowMessageBox(m_LocalMessage_Model.MessageInfo_111 + string.Join(", ", list) + m_LocalMessage_Model.MessageInfo_112, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			m_CurrentProcessTag = "SaveAll";
			ShowSplashScreen(tempLangModel.Uploading);
			DisableAllControl();
			m_BackgroundWorker.RunWorkerAsync();
			return true;
		}
	}
}
