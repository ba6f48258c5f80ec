/*
 * Manages the online session with a GX-series coupler and its bus modules over a USB serial Modbus
 * RTU link, and exports the live module list to a project. ProjectDeviceConnect must run first: it
 * picks the serial port, and the system-status and settings calls then use m_General and
 * m_ModbusCtx on that link. CheckSettingsIsChanged compares _GXSeriesBusChildList with
 * _GXSeriesBusChildList_Backup position by position and returns one localized message naming the
 * Modbus IDs of modules whose settings differ. The Validate methods each return the localized
 * problems they find joined by commas, or an empty string when there are none. Failure reports go
 * to a webhook, and any error in sending them is swallowed.
 */
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using i_Designer.ENUMS;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.OtherService.Models;
using i_Designer.ViewModels;
using i_Designer.ViewModels.SearchDevice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Net.Http.Headers;
using System.Linq.Expressions;
using System.Text.Json.Nodes;
using System.Windows.Forms.VisualStyles;
using System.Reflection.Emit;
using System.Threading;
using System.Drawing;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Builds a detached copy of the live bus list for the project. Each entry gets the
        /// identity fields copied and a clone of only one settings model, so later edits to the
        /// live list do not reach the exported one.
        /// </summary>
        public List<GXSeriesBusChild> ExportToProject()
        {
            List<GXSeriesBusChild> temp = new List<GXSeriesBusChild>();

            // Output order and length match _GXSeriesBusChildList exactly, submodules included, so
            // ParentID links between entries still resolve in the exported list.
            foreach (GXSeriesBusChild model in _GXSeriesBusChildList)
            {
                // A fresh child is created instead of cloning the whole entry, so only the fields
                // set below are carried over.
                GXSeriesBusChild gxSeriesBusChild = new GXSeriesBusChild();

                gxSeriesBusChild.Name = model.Name;
                gxSeriesBusChild.ModbusID = model.ModbusID;
                gxSeriesBusChild.ID = model.ID;
                gxSeriesBusChild.ParentID = model.ParentID;

                // The chain is checked in a fixed order: coupler, digital, analog, RT, HC, PL,
                // ModbusRTU, submodule. Only the first non-null model is cloned, and an entry
                // whose models are all null is exported with no model at all.
                if (model.CurrentCouplerModel != null)
                {
                    gxSeriesBusChild.CurrentCouplerModel = (Coupler_Model)model.CurrentCouplerModel?.Clone();
                }
                else if (model.CurrentDigitalModel != null)
                {
                    gxSeriesBusChild.CurrentDigitalModel = (Digital_Model)model.CurrentDigitalModel?.Clone();
                }
                else if (model.CurrentAnalogModel != null)
                {
                    gxSeriesBusChild.CurrentAnalogModel = (Analog_Model)model.CurrentAnalogModel?.Clone();
                }
                else if (model.CurrentRTModel != null)
                {
                    gxSeriesBusChild.CurrentRTModel = (RT_Model)model.CurrentRTModel?.Clone();
                }
                else if (model.CurrentHCModel != null)
                {
                    gxSeriesBusChild.CurrentHCModel = (HC_Model)model.CurrentHCModel?.Clone();
                }
                else if (model.CurrentPLModel != null)
                {
                    gxSeriesBusChild.CurrentPLModel = (PL_Model)model.CurrentPLModel?.Clone();
                }
                else if (model.CurrentModbusRTUModel != null)
                {
                    gxSeriesBusChild.CurrentModbusRTUModel = (ModbusRTU_Model)model.CurrentModbusRTUModel?.Clone();
                }
                else if (model.CurrentSubModuleModel != null)
                {
                    gxSeriesBusChild.CurrentSubModuleModel = (SubModule_Model)model.CurrentSubModuleModel?.Clone();
                }

                // Each entry is added whether or not a model was found, so the returned count
                // always equals the source count.
                temp.Add(gxSeriesBusChild);
            }

            return temp;
        }
        /// <summary>
        /// Tries each serial port that reports a coupler until one answers with a product type that
        /// ModuleNameConvert recognises. That port is saved as the GX-series port setting, and the
        /// converted name becomes FmMain.CurrentOnlineCouplerName.
        /// </summary>
        public bool ProjectDeviceConnect()
        {
            // Every port in this list is tried in turn. When the list is empty the loop is skipped
            // and the method goes straight to RTU_Mode.
            var keys = i_Designer.ViewModels.SearchDevice.IdentifyUSBDevice.Get(USBDevice.Coupler);

            // Try to initial modbus with coupler
            foreach (var comName in keys)
            {
                // A failed open still calls GenDisConnCtxByRTU, so no half-open context is left
                // before the next port is tried.
                if (InitModbus_RTU(comName))
                {
                    // Check module information
                    var productInfo = m_General.GetProductInfo(0);
                    // The port opened, but reading product info from address 0 returned nothing.
                    // The link is dropped and the next port is tried.
                    if (productInfo == null)
                    {
                        m_ModbusCtx.GenDisConnCtxByRTU();
                        continue;
                    }

                    // An empty name means the product type is not one this tool handles. Such a
                    // device is disconnected and skipped, like a silent one.
                    string moduleName = ModuleNameConvert(productInfo.Type);
                    if (moduleName == string.Empty)
                    {
                        m_ModbusCtx.GenDisConnCtxByRTU();
                        continue;
                    }

                    // The port name and the coupler name are written only on this path, and the
                    // break keeps the first matching port. An earlier successful port is never
                    // overwritten.
                    Properties.Settings.Default.GXSeriesDeviceComName = comName;
                    FmMain.CurrentOnlineCouplerName = moduleName;
                    break;
                }
                else
                {
                    m_ModbusCtx.GenDisConnCtxByRTU();
                }
            }

            // The result comes from RTU_Mode alone, even when every port was rejected and the loop
            // ended without a break.
            return RTU_Mode();
        }
        /// <summary>
        /// Reads the system status from address 0 and keeps it in CurSystemStatus, so callers of
        /// this check also refresh that shared field.
        /// </summary>
        public bool ProjectGetSystemIsStop()
        {
            CurSystemStatus = m_General.GetSystemStatus(0);
            return CurSystemStatus == SystemStatus.Stop;
        }
        /// <summary>
        /// Returns the bool from SetSystemStatus directly; this method does not read back or cache
        /// the new status.
        /// </summary>
        public bool ProjectSetSystemStop()
        {
            return m_General.SetSystemStatus(SystemStatus.Stop, 0);
        }
        /// <summary>
        /// RTU_ModuleSettingsLoad returns a message string. Only an empty result counts as success
        /// here, so any non-empty text means the slave info was not loaded.
        /// </summary>
        public bool ProjectGetSlaveInfo()
        {
            return RTU_ModuleSettingsLoad(ENUM_RelodType.All) == string.Empty;
        }


        // ============================================================
        // Discord Webhook 舉報函式
        // ============================================================

        /// <summary>
        /// 只在例外/錯誤時自動回報到 Discord。
        /// result：模組名稱、錯誤碼與詳細訊息。
        /// </summary>
        private void AutoSendErrorToDiscord(
            TryCatchResult_Model result)
        {
            // A blank or whitespace-only webhook setting turns reporting off, and the main flow
            // goes on unchanged.
            if (string.IsNullOrWhiteSpace(DiscordWebhookUrl))
            {
                // 未設定 Webhook，就算了吧（不影響主流程）
                return;
            }

            try
            {
                // A new HttpClient is created and disposed for each report. The using block also
                // disposes it if the post throws.
                using (var http = new HttpClient())
                {
                    // The 10-second limit caps how long a report can hold up the caller. A timeout
                    // raises an exception, which the catch below swallows.
                    http.Timeout = TimeSpan.FromSeconds(10);

                    // 組 Discord content，把內容塞進一段文字裡
                    string compName = result.ModuleName ?? "未知模組";
                    // X2 gives at least two uppercase hex digits: error code 5 becomes "0x05" and
                    // 300 becomes "0x12C".
                    string ecode = $"0x{result.ErrorCode:X2}";
                    string detail = result.ErrorReason ?? "無詳細說明";

                    // 避免太長，稍微截斷
                    if (detail.Length > 900)
                    {
                        // Cuts the detail to its first 900 characters and adds a truncation
                        // marker, which keeps the embed field a bounded size.
                        detail = detail.Substring(0, 900) + "\\n...（已截斷）";
                    }

                    // 轉義雙引號與換行，避免 JSON 格式被打爛
                    detail = detail
                        .Replace("\\", "\\\\")
                        .Replace("\"", "\\\"")
                        .Replace("\n", "\\n")
                        .Replace("\r", "\\n");

                    // The payload is built by string interpolation, so detail has to be escaped
                    // first. Backslashes are doubled before quotes and newlines are escaped, so
                    // the backslashes added for quotes and newlines are not doubled again; a lone
                    // CR also becomes an escaped newline. The timestamp uses the round-trip "o"
                    // format, which gives ISO 8601 UTC text.
                    var json = $@"{{
                      ""username"": ""i-Designer 韌體更新錯誤回報"",
                      ""embeds"": [
                        {{
                          ""title"": ""❌ 韌體更新失敗"",
                          ""color"": 16711680,
                          ""timestamp"": ""{DateTime.UtcNow:o}"",
                          ""fields"": [
                            {{ ""name"": ""模組名稱"", ""value"": ""{compName}"", ""inline"": true }},
                            {{ ""name"": ""錯誤碼"", ""value"": ""{ecode}"", ""inline"": true }},
                            {{ ""name"": ""錯誤詳細"", ""value"": ""{detail}"" }}
                          ]
                        }}
                      ]
                    }}";

                    // Sent as UTF-8 application/json, so the Chinese labels and field text reach
                    // the server unchanged.
                    var content = new StringContent(json, Encoding.UTF8, "application/json");

                    // .Result waits synchronously, so the caller does not continue until the post
                    // finishes or the 10-second timeout fires.
                    var resp = http.PostAsync(DiscordWebhookUrl, content).Result;
                    bool ok = resp.IsSuccessStatusCode;
                }
            }
            catch (Exception)
            {
                // 自動回報「絕不能」影響主程式流程
                // 任一例外直接吃掉就好
            }
        }

        /// <summary>
        /// Returns an empty string when nothing changed, or when the module layout differs. A
        /// layout difference reloads all settings and returns empty. Otherwise modules are paired
        /// by index, and the result is MessageInfo_22, then the changed Modbus IDs, then
        /// MessageInfo_128.
        /// </summary>
        private string CheckSettingsIsChanged()
        {
            // Filter out all submodules
            var locList = _GXSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub"));
            // Any entry whose Name contains "Sub" is dropped from both lists. Only top-level
            // modules are paired here; CM111 submodules are checked later by ParentID against the
            // full lists.
            var backList = _GXSeriesBusChildList_Backup.FindAll(m => !m.Name.Contains("Sub"));

            // This is the message prefix. It is returned only when at least one module differs.
            string messages = m_LocalMessage_Model.MessageInfo_22;
            string res = string.Empty;

            // Reload from module while count or name didnt match
            if (locList.Count != backList.Count)
            {
                // A different module count means index pairing is not possible. All settings are
                // reloaded from the modules while a splash screen shows, and no change report is
                // produced.
                ShowSplashScreen(tempLangModel.Reloading);
                RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                CloseSplashScreen();
                return string.Empty;
            }

            // Names are compared in order, so the same modules in a different slot order also
            // count as a layout change and trigger the reload below.
            bool status = true;
            for (int i = 0; i < locList.Count; i++)
            {
                if (locList[i].Name != backList[i].Name)
                {
                    status = false;
                    break;
                }
            }

            if (!status)
            {
                ShowSplashScreen(tempLangModel.Reloading);
                RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                CloseSplashScreen();
                return string.Empty;
            }

            // Is setting matched
            string[] module_baseSettings =
            {
                nameof(IModule_Model.MonitorModeSlaveDataMode_16bit),
                nameof(IModule_Model.MonitorModeSlaveDataMode_32bit),
                nameof(IModule_Model.ModbusID),
                nameof(IModule_Model.isModuleAlive),
                nameof(IModule_Model.IsModuleTypeCorrect),
                nameof(IModule_Model.SlotID),
                nameof(IModule_Model.ModuleName),
                nameof(IModule_Model.FirmwareVersion),
                nameof(IModule_Model.HardwareVersion),
                nameof(IModule_Model.SerialNumber)
            };

            // From here on both lists have the same length and the same names at each index, so
            // locList[i] and backList[i] are the same module.
            for (int i = 0; i < locList.Count; i++)
            {
                bool vaildBit = false;
                string detail = string.Empty;
                GXSeriesBusChild current = locList[i];
                GXSeriesBusChild backup = backList[i];

                string moduleName = current.Name;

                // The family is chosen by substring tests in this order. A name that matches no
                // branch is never diffed and is never reported.
                if (moduleName.Contains("GX-CL"))   // Coupler
                {
                    List<string> list = new List<string>(module_baseSettings)
                    {
                        nameof(Coupler_Model.DataMode_16bits),
                        nameof(Coupler_Model.DataMode_32bits),
                        nameof(Coupler_Model.FilterLevel),
                        nameof(Coupler_Model.NetID),
                        nameof(Coupler_Model.EDSMode),
                        nameof(Coupler_Model.SystemStayTimeList),
                        nameof(Coupler_Model.IsDeviceNameSuccess),
                        nameof(Coupler_Model.RecoverEnable),

                        nameof(Coupler_Model.EthernetMAC),

                        nameof(Coupler_Model.VendorID),
                        nameof(Coupler_Model.ProductCode),
                        nameof(Coupler_Model.Revision),
                        nameof(Coupler_Model.AliasAddress),

                        nameof(Coupler_Model.EtherCATAddress),
                        nameof(Coupler_Model.AsciiInfo),
                    };

                    // The coupler variant adds property names on top of the shared coupler list.
                    // GX-CL120 is the only variant that adds the Ethernet IP, gateway and mask.
                    if (moduleName.Contains("GX-CL140"))
                    {
                        list.Add(nameof(Coupler_Model.DeviceName));
                    }
                    else if (moduleName.Contains("GX-CL120"))
                    {
                        list.Add(nameof(Coupler_Model.DeviceName));
                        list.Add(nameof(Coupler_Model.EthernetIP));
                        list.Add(nameof(Coupler_Model.EthernetGateway));
                        list.Add(nameof(Coupler_Model.EthernetMask));
                    }
                    else if (moduleName.Contains("GX-CL130"))
                    {
                        list.Add(nameof(Coupler_Model.DeviceName));
                    }
                    else if (!moduleName.Contains("GX-CL110") && moduleName.Contains("GX-CL150"))
                    {
                        list.Add(nameof(Coupler_Model.DeviceName));
                    }

                    // The diff compares the two coupler models against the assembled property-name
                    // array. Any non-zero count marks this module, and each change's ToString goes
                    // on its own line in detail.
                    var changes = JsonDiffUtil.Diff(current?.CurrentCouplerModel, backup?.CurrentCouplerModel, list.ToArray());
                    if (changes.Count > 0)
                    {
                        vaildBit = true;
                        detail = string.Join("\n", changes.Select(d => d.ToString()));
                    }
                }
                else if (moduleName.Contains("GX-D"))    // Digital
                {
                    List<string> list = new List<string>(module_baseSettings)
                    {
                        nameof(Digital_Model.DataMode_16bits),
                        nameof(Digital_Model.DataMode_32bits),
                        nameof(Digital_Model.FilterLevel),

                        nameof(Digital_Model.FilterEnable),
                        nameof(Digital_Model.FilterTime),

                        nameof(Digital_Model.DO_OCPTime),
                        nameof(Digital_Model.DO_OCPEnable),
                    };

                    var changes = JsonDiffUtil.Diff(current?.CurrentDigitalModel, backup?.CurrentDigitalModel, list.ToArray());
                    if (changes.Count > 0)
                    {
                        vaildBit = true;
                        detail = string.Join("\n", changes.Select(d => d.ToString()));
                    }
                }
                else if (moduleName.Contains("GX-A"))    // Analog
                {
                    List<string> list = new List<string>(module_baseSettings)
                    {
                        nameof(Analog_Model.DataMode_32bits),
                    };

                    // Names containing "AI" do not add FilterLevel to the analog list; all other
                    // GX-A names do.
                    if (!moduleName.Contains("AI"))
                    {
                        list.AddRange(new string[]
                        {
                            nameof(Analog_Model.FilterLevel),
                        });
                    }

                    var changes = JsonDiffUtil.Diff(current?.CurrentAnalogModel, backup?.CurrentAnalogModel, list.ToArray());
                    if (changes.Count > 0)
                    {
                        vaildBit = true;
                        detail = string.Join("\n", changes.Select(d => d.ToString()));
                    }
                }
                else if (moduleName.Contains("GX-CM111"))    // ModbusRTU
                {
                    List<string> list = new List<string>(module_baseSettings)
                    {
                        nameof(ModbusRTU_Model.DataMode_16bits),
                        nameof(ModbusRTU_Model.DataMode_32bits),
                        nameof(ModbusRTU_Model.FilterLevel),

                        nameof(ModbusRTU_Model.ModbusRTUSubModuleList),
                        nameof(ModbusRTU_Model.SubModuleInputCount),
                        nameof(ModbusRTU_Model.SubModuleOutputCount),
                        nameof(ModbusRTU_Model.SubModuleInputSize),
                        nameof(ModbusRTU_Model.SubModuleOutputSize),
                        nameof(ModbusRTU_Model.IsPortSettingsCorrect),
                        nameof(ModbusRTU_Model.IsSubFSettingsCorrect),
                        nameof(ModbusRTU_Model.CurrentPortMode),
                        nameof(ModbusRTU_Model.m_CurrentPortIndex),
                    };

                    // The CM111 submodules are compared only when the CM111's own settings show no
                    // change. If the parent already differs, its submodules are not inspected.
                    var changes = JsonDiffUtil.Diff(current?.CurrentModbusRTUModel, backup?.CurrentModbusRTUModel, list.ToArray());
                    if (changes.Count > 0)
                    {
                        vaildBit = true;
                        detail = string.Join("\n", changes.Select(d => d.ToString()));
                    }
                    else
                    {
                        // Check submodule
                        string CM111ID = current.ID;
                        string CM111ID_backup = backup.ID;

                        // Submodules are gathered from the full, unfiltered lists by ParentID. The
                        // live and backup IDs are looked up separately, so the two entries need
                        // not share the same ID.
                        var cm111List = _GXSeriesBusChildList.FindAll(m => m.ParentID == CM111ID);
                        var cm111List_backup = _GXSeriesBusChildList_Backup.FindAll(m => m.ParentID == CM111ID_backup);

                        // A different submodule count marks the CM111 as changed. The
                        // per-submodule comparison is skipped, because index pairing would not
                        // line up.
                        if (cm111List.Count != cm111List_backup.Count)
                        {
                            vaildBit = true;
                            detail = $"SubModule count mismatch: {cm111List.Count} vs {cm111List_backup.Count}";
                        }
                        else
                        {
                            // A name difference at any position marks the module, but the property
                            // loop below still runs.
                            bool flag = true;
                            for (int j = 0; j < cm111List.Count; j++)
                            {
                                // Check name first
                                if (cm111List[j].Name != cm111List_backup[j].Name)
                                {
                                    flag = false;
                                    break;
                                }
                            }

                            if (!flag)
                            {
                                vaildBit = true;
                                detail = "SubModule mismatch";
                            }


                            // Submodules are paired by index within each parent's list, in list
                            // order. For example, if the live list holds X then Y, and the backup
                            // holds X then Z, position 1 compares Y with Z.
                            for (int j = 0; j < cm111List.Count; j++)
                            {
                                GXSeriesBusChild current_sub = cm111List[j];
                                GXSeriesBusChild backup_sub = cm111List_backup[j];

                                // Every submodule starts from the shared base names plus its own
                                // index, type, function code and mode. The branches below add
                                // fields based on substrings in the submodule name.
                                List<string> temp = new List<string>(module_baseSettings)
                                {
                                    nameof(SubModule_Model.DataMode_16bits),
                                    nameof(SubModule_Model.DataMode_32bits),
                                    nameof(SubModule_Model.FilterLevel),

                                    nameof(SubModule_Model.SubModuleIndex),
                                    nameof(SubModule_Model.SubModuleType),
                                    nameof(SubModule_Model.SubModuleFunctionCode),
                                    nameof(SubModule_Model.SubModuleMode),
                                };

                                var subName = current_sub.Name;

                                // The status and output-control sockets are checked before the
                                // generic "SubM" and "SubS" tests. Order matters here: these names
                                // also contain "SubM" or "SubS" and would otherwise get a smaller
                                // field set.
                                if (subName.Contains("SubMS_Status") ||   // Master, Slave read socket
                                    subName.Contains("SubM_Control_Output"))// Master write socket
                                {
                                    temp.AddRange(new string[]
                                    {
                                        nameof(SubModule_Model.SubModuleModbusID),
                                        nameof(SubModule_Model.SubModuleAddress),
                                        nameof(SubModule_Model.SubModuleSize),
                                        nameof(SubModule_Model.SubModulePort),
                                        nameof(SubModule_Model.SubModuleDelayTime),
                                        nameof(SubModule_Model.SubModuleByteSwap),
                                    });
                                }
                                else if (subName.Contains("SubM_Polling_Time") ||
                                         subName.Contains("SubMS_ErrorInfo"))
                                {
                                    temp.AddRange(new string[]
                                    {
                                        nameof(SubModule_Model.SubModuleModbusID),
                                        nameof(SubModule_Model.SubModuleAddress),
                                        nameof(SubModule_Model.SubModuleSize),
                                        nameof(SubModule_Model.SubModulePort),
                                        nameof(SubModule_Model.SubModuleDelayTime),
                                    });
                                }
                                else if (subName.Contains("SubF_Control_Status"))
                                {
                                    temp.AddRange(new string[]
                                    {
                                        nameof(SubModule_Model.SubModuleModbusID),
                                        nameof(SubModule_Model.SubModuleAddress),
                                        nameof(SubModule_Model.SubModuleSize),
                                        nameof(SubModule_Model.SubModuleDelayTime),
                                    });
                                }
                                else if (subName.Contains("SubM"))               // Master Read, Write no Socket
                                {
                                    if (subName.Contains("Bits"))
                                    {
                                        // Both paths for bit-sized master entries add
                                        // SubModuleSize and SubModuleByteSwap. Other master
                                        // entries add only SubModuleSize.
                                        if (subName == "SubM_Write_016Bits_05")
                                        {
                                            temp.AddRange(new string[]
                                            {
                                                nameof(SubModule_Model.SubModuleSize),
                                                nameof(SubModule_Model.SubModuleByteSwap),
                                            });
                                        }
                                        else
                                        {
                                            temp.AddRange(new string[]
                                            {
                                                nameof(SubModule_Model.SubModuleSize),
                                                nameof(SubModule_Model.SubModuleByteSwap),
                                            });
                                        }
                                    }
                                    else
                                    {
                                        temp.AddRange(new string[]
                                        {
                                            nameof(SubModule_Model.SubModuleSize),
                                        });
                                    }
                                }
                                else if (subName.Contains("SubS"))               // Slave Read, Write no Socket
                                {
                                    if (subName.Contains("Bytes"))
                                    {
                                        temp.AddRange(new string[]
                                        {
                                            nameof(SubModule_Model.SubModuleModbusID),
                                            nameof(SubModule_Model.SubModuleSize),
                                            nameof(SubModule_Model.SubModuleDelayTime),
                                            nameof(SubModule_Model.SubModuleByteSwap),
                                        });
                                    }
                                    else
                                    {
                                        temp.AddRange(new string[]
                                        {
                                            nameof(SubModule_Model.SubModuleModbusID),
                                            nameof(SubModule_Model.SubModuleSize),
                                            nameof(SubModule_Model.SubModuleDelayTime),
                                        });
                                    }
                                }
                                else if (subName.Contains("SubF"))   // Slave forward
                                {
                                    temp.AddRange(new string[]
                                    {
                                        nameof(SubModule_Model.SubModuleModbusID),
                                        nameof(SubModule_Model.SubModuleAddress),
                                        nameof(SubModule_Model.SubModuleSize),
                                        nameof(SubModule_Model.SubModuleDelayTime),
                                    });
                                }
                                else
                                {
                                    temp.AddRange(new string[]
                                    {
                                        nameof(SubModule_Model.SubModuleModbusID),
                                        nameof(SubModule_Model.SubModuleAddress),
                                        nameof(SubModule_Model.SubModuleSize),
                                        nameof(SubModule_Model.SubModulePort),
                                        nameof(SubModule_Model.SubModuleDelayTime),
                                        nameof(SubModule_Model.SubModuleByteSwap),
                                    });
                                }

                                // The diff compares each submodule pair against its assembled
                                // list.
                                var subChanges = JsonDiffUtil.Diff(
                                    current_sub?.CurrentSubModuleModel,
                                    backup_sub?.CurrentSubModuleModel,
                                    temp.ToArray());

                                if (subChanges.Count > 0)
                                {
                                    vaildBit = true;
                                    // Text is appended with += so any earlier "SubModule mismatch"
                                    // note stays. The break stops at the first changed submodule,
                                    // so at most one submodule's details are recorded per CM111.
                                    detail += $"SubModule {current_sub.CurrentSubModuleModel.SubModuleIndex}: " +
                                              string.Join("\n", subChanges.Select(d => d.ToString())) + "\n";
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (moduleName.Contains("GX-RT") ||    // RTD
                         moduleName.Contains("GX-TC"))      // TC
                {
                    List<string> list = new List<string>(module_baseSettings)
                    {
                        nameof(RT_Model.DataMode_32bits),
                        nameof(RT_Model.ResistanceMode),
                    };

                    // A name containing "RT" adds SensorType. Otherwise a name containing "TC"
                    // adds the resistance mode list and wiring mode. Both share the RT_Model diff.
                    if (moduleName.Contains("RT"))
                    {
                        list.Add(nameof(RT_Model.SensorType));
                    }
                    else if (moduleName.Contains("TC"))
                    {
                        list.Add(nameof(RT_Model.ResistanceModeList));
                        list.Add(nameof(RT_Model.WiringMode));
                    }

                    var changes = JsonDiffUtil.Diff(current?.CurrentRTModel, backup?.CurrentRTModel, list.ToArray());
                    if (changes.Count > 0)
                    {
                        vaildBit = true;
                        detail = string.Join("\n", changes.Select(d => d.ToString()));
                    }
                }
                else if (moduleName.Contains("GX-HC"))
                {
                    List<string> list = new List<string>(module_baseSettings)
                    {
                        nameof(HC_Model.DataMode_16bits),
                        nameof(HC_Model.FilterLevel),
                        nameof(HC_Model.DIIndex),
                        nameof(HC_Model.DOIndex),
                    };

                    // HC100 and HC110 each add their own DI/DO fields to the shared HC list. Other
                    // GX-HC names use only the shared list.
                    if (moduleName.Contains("HC100"))
                    {
                        list.Add(nameof(HC_Model.DIFuncList));
                        list.Add(nameof(HC_Model.DOMode));
                        list.Add(nameof(HC_Model.DOCompare));
                    }
                    else if (moduleName.Contains("HC110"))
                    {
                        list.Add(nameof(HC_Model.InputSignType));
                        list.Add(nameof(HC_Model.DIFunc));
                    }

                    var changes = JsonDiffUtil.Diff(current?.CurrentHCModel, backup?.CurrentHCModel, list.ToArray());
                    if (changes.Count > 0)
                    {
                        vaildBit = true;
                        detail = string.Join("\n", changes.Select(d => d.ToString()));
                    }
                }
                else if (moduleName.Contains("GX-PL"))  // PositionLoader
                {
                    List<string> list = new List<string>(module_baseSettings)
                    {
                        nameof(PL_Model.FilterLevel),
                    };

                    var changes = JsonDiffUtil.Diff(current?.CurrentPLModel, backup?.CurrentPLModel, list.ToArray());
                    if (changes.Count > 0)
                    {
                        vaildBit = true;
                        detail = string.Join("\n", changes.Select(d => d.ToString()));
                    }
                }

                // Each changed module adds its Modbus ID and a trailing ", ". For example, changes
                // on modules 3 and 5 give "3, 5, ".
                if (vaildBit)
                {
                    // Added error module
                    res += $"{current.ModbusID}, ";
                }
            }

            if (res != string.Empty)
            {
                // Removes the last ", ", so "3, 5, " becomes "3, 5" before it is placed between
                // the prefix and MessageInfo_128.
                res = res.Remove(res.Length - 2, 2);
                messages += res + m_LocalMessage_Model.MessageInfo_128;
                return messages;
            }
            return string.Empty;
        }
        /// <summary>
        /// Each failed check adds one localized message. An empty return means the IP, mask and
        /// gateway all passed.
        /// </summary>
        private string ValidateEthernetSettings(Coupler_Model coupler_Model)
        {
            List<string> msgList = new List<string>();

            // The IP and the gateway are both checked against IPPattern, and the mask against
            // MaskPattern. A failed match still lets the later checks run.
            if (!System.Text.RegularExpressions.Regex.IsMatch(coupler_Model.EthernetIP, IPPattern))
            {
                msgList.Add(m_LocalMessage_Model.MessageInfo_27);
            }

            if (!System.Text.RegularExpressions.Regex.IsMatch(coupler_Model.EthernetMask, MaskPattern))
            {
                msgList.Add(m_LocalMessage_Model.MessageInfo_28);
            }

            if (!System.Text.RegularExpressions.Regex.IsMatch(coupler_Model.EthernetGateway, IPPattern))
            {
                msgList.Add(m_LocalMessage_Model.MessageInfo_29);
            }

            if (coupler_Model.EthernetGateway != "0.0.0.0" && msgList.Count == 0)
            {
                var check1 = coupler_Model.EthernetIP.Split('.');
                var check2 = coupler_Model.EthernetGateway.Split('.');
                var check3 = coupler_Model.EthernetMask.Split('.');

                bool status = true;

                // With IP, mask and gateway well formed, each octet of IP and gateway, masked by
                // the matching mask octet, must be equal: both lie in the same subnet.
                for (int i = 0; i < 4; i++)
                {
                    int maskOctet = int.Parse(check3[i]);
                    if ((int.Parse(check1[i]) & maskOctet) != (int.Parse(check2[i]) & maskOctet))
                    {
                        status = false;
                        break;
                    }
                }

                if (!status)
                {
                    msgList.Add(m_LocalMessage_Model.MessageInfo_66);
                }
            }

            // Returns the messages joined by ", " in check order: IP, mask, gateway, then network.
            return string.Join(", ", msgList);
        }
        /// <summary>
        /// The module name decides which list is checked. Names containing "DQ" are checked first,
        /// then names containing "DI". A name with neither gets an empty result.
        /// </summary>
        private string ValidateDigitalSettings(string moduleName, Digital_Model digital_Model)
        {
            List<string> msgList = new List<string>();

            if (moduleName.Contains("DQ"))  // DO Module
            {
                List<string> temp = new List<string>();

                // Null entries in DO_StayMode are skipped. Only non-null values outside 0, 1 and 2
                // are reported.
                for (int i = 0; i < digital_Model.DO_StayMode.Count; i++)
                {
                    var item = digital_Model.DO_StayMode[i];

                    if (item != null)
                    {
                        if (item == 0 || item == 1 || item == 2)
                        {
                            continue;
                        }
                        else
                        {
                            // Channels are reported 1-based and padded to two digits, so index 4
                            // is listed as "05".
                            temp.Add((i + 1).ToString().PadLeft(2, '0'));
                        }
                    }
                }

                if (temp.Count > 0)
                {
                    msgList.Add(m_LocalMessage_Model.MessageInfo_61 +
                                string.Join(", ", temp) +
                                m_LocalMessage_Model.MessageInfo_62);
                }
            }
            else if (moduleName.Contains("DI"))     // DI Module
            {
                List<string> temp = new List<string>();

                for (int i = 0; i < digital_Model.DI_FilterStayTime.Count; i++)
                {
                    var item = digital_Model.DI_FilterStayTime[i];

                    if (item != null)
                    {
                        // A DI filter stay time above 20 is reported, and exactly 20 passes. Index
                        // 11 holding 25 is listed as "12".
                        if (item > 20)
                        {
                            temp.Add((i + 1).ToString().PadLeft(2, '0'));
                        }
                    }
                }

                if (temp.Count > 0)
                {
                    msgList.Add(m_LocalMessage_Model.MessageInfo_61 +
                                string.Join(", ", temp) +
                                m_LocalMessage_Model.MessageInfo_62);
                }
            }

            // Both branches use the same MessageInfo_61 and MessageInfo_62 wording, so the message
            // reads the same for DO and DI modules.
            return string.Join(", ", msgList);
        }
        /// <summary>
        /// Reports each channel whose upper limit is below its lower limit. Equal limits pass.
        /// </summary>
        private string ValidateAnalogSettings(string moduleName, Analog_Model analog_Model)
        {
            List<string> msgList = new List<string>();

            List<string> errorChannel = new List<string>();

            // A name containing "3" checks 8 channels; any other name checks 4. UpperLimit and
            // LowerLimit must hold at least that many entries.
            int x = moduleName.Contains("3") ? 8 : 4;

            for (int i = 0; i < x; i++)
            {
                // Channel numbers here are 1-based and not padded, unlike the digital check. Index
                // 2 is reported as "3".
                if (analog_Model.UpperLimit[i] < analog_Model.LowerLimit[i])
                {
                    errorChannel.Add((i + 1).ToString());
                }
            }

            // One message lists all failing channels between MessageInfo_61 and MessageInfo_54.
            if (errorChannel.Count > 0)
            {
                msgList.Add(m_LocalMessage_Model.MessageInfo_61 +
                            string.Join(", ", errorChannel) +
                            m_LocalMessage_Model.MessageInfo_54);
            }

            return string.Join(", ", msgList);
        }
        /// <summary>
        /// Checks the three serial ports' flags and the forward-submodule flag. All failures are
        /// joined into one string, and an empty string means both checks passed.
        /// </summary>
        private string ValidateCM111Settings(ModbusRTU_Model modbusRTU_Model)
        {
            List<string> msgList = new List<string>();

            List<string> errorPort = new List<string>();

            // PortSettingsCorrect
            for (int i = 0; i < 3; i++)
            {
                // IsPortSettingsCorrect is read at indexes 0 to 2 and must hold at least three
                // entries. A false at index 1 is reported as "Port 2".
                if (!modbusRTU_Model.IsPortSettingsCorrect[i])
                {
                    errorPort.Add((i + 1).ToString());
                }
            }

            if (errorPort.Count > 0)
            {
                msgList.Add("Port " +
                            string.Join(", ", errorPort) +
                            m_LocalMessage_Model.MessageInfo_60);
            }

            // SubFSettingsCorrect
            if (!modbusRTU_Model.IsSubFSettingsCorrect)
            {
                // The forward-submodule check gives one message whatever number of entries are
                // wrong, because IsSubFSettingsCorrect is a single flag.
                msgList.Add(m_LocalMessage_Model.MessageInfo_90);
            }

            return string.Join(", ", msgList);
        }
        /// <summary>
        /// Shows an OK-only info box with a "don't show again" box. XtraMessageBox stores that
        /// choice under registryKey. setFlag receives true whenever the box is marked not to show,
        /// both when the box loads and when it closes.
        /// </summary>
        private void ShowOkMsgWithDontShowAgain(
            string registryKey, Func<bool> getFlag, Action<bool> setFlag,
            string caption, string message)
        {
            // 1. 帶 RegistryKey，讓 XtraMessageBox 自己保存「不要再顯示」
            var xtraArgs = new XtraMessageBoxArgs
            {
                Caption = caption,
                Text = message,
                Buttons = new[] { DialogResult.OK },
                Icon = Resources.info,
                DoNotShowAgainCheckBoxVisible = true,
                DoNotShowAgainCheckBoxText = m_LocalMessage_Model.MessageInfo_77,
                RegistryKey = registryKey,
            };

            // 2. 每次彈窗前，把 registry 的值套到 Visible 上
            xtraArgs.Load += (s, e) =>
            {
                // Reads the stored choice. If the user ticked the box before, e.Visible comes back
                // false.
                e.RestoreFromRegistry();     // 之前勾過的話會特別記錄在 registry
                // Sets the caller's flag from the stored choice, inverting Visible so true means
                // "do not show".
                setFlag(!e.Visible);         // 用結果來同步畫面上的變數
            };

            // 3. 按 OK 關閉時，保存勾選狀態到 registry
            xtraArgs.Closed += (s, e) =>
            {
                // Saves the checkbox state when the box closes, then updates the caller's flag
                // from it, so the next call sees the new choice.
                e.SaveToRegistry();
                setFlag(!e.Visible);
            };

            var args = xtraArgs;
            
            // Any open splash screen is closed before the modal box is shown.
            CloseSplashScreen();
            XtraMessageBox.Show(args);
        }
    }
}
