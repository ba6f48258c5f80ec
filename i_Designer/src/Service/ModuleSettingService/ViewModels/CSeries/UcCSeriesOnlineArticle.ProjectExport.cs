/*
 * Lets a maintainer compare, export and save settings for the online coupler's module bus. The
 * main shared state is _CSeriesBusChildList, the modules read from the device. Its top-level
 * entries are told apart by names without "Sub", and sub-entries point to their parent through
 * ParentID. CheckConsistent and ExportToProject compare that list against a project or copy it
 * into one, and CheckSettingsIsChanged diffs it against _CSeriesBusChildList_Backup. The Project*
 * methods connect over Modbus RTU and read or set system status, in the order connect, stop, then
 * load. The remaining helpers package a bundled configuration zip, validate Ethernet fields and
 * post firmware-update errors to a webhook.
 */
using DevExpress.XtraEditors;
using Fentavex.idesigner;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.Properties;
using i_Designer.Service.ConfigurationFileService;
using i_Designer.Service.ConfigurationFileService.Models;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.OtherService.Models;
using i_Designer.ViewModels.SearchDevice;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Picks the bundled configuration zip matching the online coupler's firmware and saves it,
        /// wrapped as the single entry of a new zip, at a path the user chooses. It returns
        /// silently when the coupler is not in the online list, no entry qualifies or the dialog is
        /// cancelled. Only the archive step is inside the try, so errors reading the index or
        /// parsing versions reach the caller.
        /// </summary>
        public void ConfigurationFileDownload()
        {
            // The index lists every bundled configuration file by ProductName and Version, and the
            // zip names below are built from those two fields.
            List<LocalConfigurationFileInfo_Model> locList = System.Text.Json.JsonSerializer.Deserialize<List<LocalConfigurationFileInfo_Model>>( File.ReadAllText(Application.StartupPath + @"\xml\localconfigurationfile\NewestConfigurationFileInfo.json"));
            // The coupler is found by exact name match against the currently connected coupler
            // name.
            CSeriesBusChild CurBus = _CSeriesBusChildList.Find(m => m.Name == FmMain.CurrentOnlineCouplerName);
            if (CurBus == null) return;

            // The last two characters of the firmware string are dropped before parsing, so the
            // rest must be dot-separated integers or int.Parse throws.
            var targetTuple = ToVersionTuple(CurBus.CurrentFirmVer.Substring(0, CurBus.CurrentFirmVer.Length - 2));
            // Takes the highest version that is not newer than the device's. For a device at 2.1.0
            // with entries 1.9.5, 2.0.3 and 2.2.0, 2.2.0 is filtered out and ordering picks 2.0.3.
            // Tuple comparison goes field by field, so 1.10.0 ranks above 1.9.5.
            var newestFile = locList.Where(a => a.ProductName == FmMain.CurrentOnlineCouplerName && ToVersionTuple(a.Version).CompareTo(targetTuple) <= 0)
                           .OrderByDescending(p => ToVersionTuple(p.Version))
                           .FirstOrDefault();
            if (newestFile == null) return;

            // m_SourcePath must be set before GetDownloadPath, which builds its default file name
            // from it.
            m_SourcePath = Application.StartupPath + $@"\xml\localconfigurationfile\CSeries\{newestFile.ProductName}_{newestFile.Version}.zip";
            // A null path means the user cancelled the dialog.
            m_DownloadPath = GetDownloadPath();
            if (m_DownloadPath == null) return;
            try
            {
                // FileMode.Create overwrites an existing file at the chosen path.
                using (FileStream zipToOpen = new FileStream(m_DownloadPath, FileMode.Create))
                {
                    using (ZipArchive archive = new ZipArchive(zipToOpen, ZipArchiveMode.Create))
                    {
                        // The source zip is stored unchanged under its own file name, so the
                        // output is a zip holding one zip.
                        archive.CreateEntryFromFile(m_SourcePath, Path.GetFileName(m_SourcePath));
                    }
                }
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_67, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Any error from opening, writing or reading the files is shown to the user rather
                // than rethrown.
                ShowMessageBox(ex.Message, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

        }
        /// <summary>
        /// Parses up to three dot-separated integers and pads missing parts with zero, so "1.4"
        /// gives (1, 4, 0) and "3" gives (3, 0, 0). Parts past the third are parsed but ignored. An
        /// empty or non-numeric part makes int.Parse throw.
        /// </summary>
        static (int Major, int Minor, int Patch) ToVersionTuple(string version)
        {
            var parts = version.Split('.').Select(int.Parse).ToArray();
            return (parts.Length > 0 ? parts[0] : 0,
                    parts.Length > 1 ? parts[1] : 0,
                    parts.Length > 2 ? parts[2] : 0);
        }
        /// <summary>
        /// Asks for a save location and returns the chosen full path, or null when the dialog is
        /// not confirmed with OK.
        /// </summary>
        private string GetDownloadPath()
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "ZIP (*.zip)|*.zip";
                sfd.RestoreDirectory = true;
                // Suggests the source zip's own base name, for example "<product>_<version>.zip".
                sfd.FileName = Path.GetFileNameWithoutExtension(m_SourcePath) + ".zip";
                return sfd.ShowDialog() == DialogResult.OK ? sfd.FileName : null;
            }
        }

        /// <summary>
        /// Stores a copy of the project list in cSeriesProjectBus and returns true only when the
        /// project's top-level module names match the online list in the same order and no
        /// ModbusRTU module in the project has any of the three port flags or the SubF flag set.
        /// The list itself is new, but its elements are the caller's objects.
        /// </summary>
        public bool CheckConsistent(List<CSeriesBusChild> _busChildList)
        {
            cSeriesProjectBus = new List<CSeriesBusChild>(_busChildList);

            // Entries whose names contain "Sub" are excluded on both sides, so only top-level
            // modules take part in the order check. Both queries are lazy and run inside
            // SequenceEqual.
            var projectModbusIds = cSeriesProjectBus.Where(x => !x.Name.Contains("Sub")).Select(x => x.Name);
            var onlineModbusIds = _CSeriesBusChildList.Where(x => !x.Name.Contains("Sub")).Select(x => x.Name);
            
            // 比對資料夾中的模組ID items與online模組ID item是否順序一致
            if (!projectModbusIds.SequenceEqual(onlineModbusIds))
            {
                return false;
            }

            // 比對串口MODBUS protocol slaves 是否存在地址衝突重複
            if (cSeriesProjectBus.Where(x => x.CurrentModbusRTUModel != null).Any(x => x.CurrentModbusRTUModel.IsPortSettingsCorrect[0] || x.CurrentModbusRTUModel.IsPortSettingsCorrect[1] || x.CurrentModbusRTUModel.IsPortSettingsCorrect[2] ||
            x.CurrentModbusRTUModel.IsSubFSettingsCorrect))
            {
                // Reached when any project module with a ModbusRTU model has
                // IsPortSettingsCorrect[0], [1] or [2] or IsSubFSettingsCorrect true. The indexing
                // assumes that array has at least three elements.
                return false;
            }


            return true;
        }

        /// <summary>
        /// Builds a new project list from the online modules in the same order, sub-module entries
        /// included. Each copy keeps Name, ModbusID, ID and ParentID, so parent links still resolve
        /// within the new list.
        /// </summary>
        public List<CSeriesBusChild> ExportToProject()
        {
            List<CSeriesBusChild> projectBusChildList = new List<CSeriesBusChild> ();
            foreach (var moduleInfo in _CSeriesBusChildList)
            {
                CSeriesBusChild modulechild = new CSeriesBusChild();
                modulechild.Name = moduleInfo.Name;
                modulechild.ModbusID = moduleInfo.ModbusID;
                modulechild.ID = moduleInfo.ID;
                modulechild.ParentID = moduleInfo.ParentID;

                // Only the first non-null model in this order is cloned (coupler, digital, analog,
                // RT, HC, ModbusRTU, sub-module). An entry with none of them is still added with
                // just its identity fields.
                if (moduleInfo.CurrentCouplerModel != null)
                {
                    // The copy goes through IModule_Model.Clone, and the "as" cast yields null if
                    // the clone is not of the expected concrete type.
                    modulechild.CurrentCouplerModel = ((IModule_Model)moduleInfo.CurrentCouplerModel)?.Clone() as Coupler_Model;
                }
                else if (moduleInfo.CurrentDigitalModel != null)
                {
                    modulechild.CurrentDigitalModel = ((IModule_Model)moduleInfo.CurrentDigitalModel)?.Clone() as Digital_Model;
                }
                else if (moduleInfo.CurrentAnalogModel != null)
                {
                    modulechild.CurrentAnalogModel = ((IModule_Model)moduleInfo.CurrentAnalogModel)?.Clone() as Analog_Model;
                }
                else if (moduleInfo.CurrentRTModel != null)
                {
                    modulechild.CurrentRTModel = ((IModule_Model)moduleInfo.CurrentRTModel)?.Clone() as RT_Model;
                }
                else if (moduleInfo.CurrentHCModel != null)
                {
                    modulechild.CurrentHCModel = ((IModule_Model)moduleInfo.CurrentHCModel)?.Clone() as HC_Model;
                }
                else if (moduleInfo.CurrentModbusRTUModel != null)
                {
                    modulechild.CurrentModbusRTUModel = ((IModule_Model)moduleInfo.CurrentModbusRTUModel)?.Clone() as ModbusRTU_Model;
                }
                else if (moduleInfo.CurrentSubModuleModel != null)
                {
                    modulechild.CurrentSubModuleModel = ((IModule_Model)moduleInfo.CurrentSubModuleModel)?.Clone() as SubModule_Model;
                }
                projectBusChildList.Add(modulechild);
            }

            return projectBusChildList;
        }

        /// <summary>
        /// Tries each COM port reported for a coupler until one both opens Modbus RTU and answers
        /// ReadLightPairPlus. The result always comes from RTU_Mode, even when no port passed.
        /// </summary>
        public bool ProjectDeviceConnect()
        {

            foreach (var com in IdentifyUSBDevice.Get(USBDevice.Coupler))
            {                               
                // The && short-circuits, so ReadLightPairPlus is only attempted on a port whose
                // Modbus RTU init succeeded.
                if (InitModbus_RTU(com) && ((IGeneral)m_General).ReadLightPairPlus(0) )

                {
                    // The working port name is kept in the user settings, and the loop stops at
                    // the first match.
                    Settings.Default.CSeriesDeviceComName = com;
                    break;
                }
                else
                {
                    // A failed port's context is disconnected before the next port is tried.
                    m_ModbusCtx.GenDisConnCtxByRTU();
                }
            }

            return RTU_Mode();
        }

        public bool ProjectGetSystemIsStop()
        {
            // The read status is also kept in CurSystemStatus for other members of the class.
            CurSystemStatus = ((IGeneral)m_General).GetSystemStatus(0);
            if (CurSystemStatus == SystemStatus.STOP) return true;
            return false;
        }
        public bool ProjectSetSystemStop()
        {
            return ((IGeneral)m_General).SetSystemStatus(SystemStatus.STOP, 0);
        }


        /// <summary>
        /// Loads all module settings from the device, and any non-empty error message from the load
        /// counts as failure.
        /// </summary>
        public bool ProjectGetSlaveInfo()
        {
            string errMsg = RTU_ModuleSettingsLoad(ENUM_RelodType.All);

            return errMsg == string.Empty ? true : false;
        }

        /// <summary>
        /// Posts one firmware-update failure as a Discord-style embed to DiscordWebhookUrl. It does
        /// nothing when that URL is blank, and any exception, a timeout included, is caught and
        /// ignored.
        /// </summary>
        private void AutoSendErrorToDiscord(TryCatchResult_Model result)
        {
            if (string.IsNullOrWhiteSpace(DiscordWebhookUrl))
                return;

            try
            {
                // A fresh client is created and disposed for each report, with a 10-second timeout
                // on the request.
                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(10);

                    // Null module name and reason fall back to fixed placeholder texts.
                    string ModuleName = result.ModuleName ?? "未知模組";
                    // The code is formatted as uppercase hex with at least two digits, so 10
                    // becomes "0x0A" and 300 becomes "0x12C".
                    string ErrorCode = $"0x{result.ErrorCode:X2}";
                    string ErrorReason = result.ErrorReason ?? "無詳細說明";

                    // 截斷過長內容
                    if (ErrorReason.Length > 900)
                        ErrorReason = ErrorReason.Substring(0, 900) + "\\n...（已截斷）";

                    // JSON Escape
                    ErrorReason = ErrorReason
                        .Replace("\\", "\\\\")
                        .Replace("\"", "\\\"")
                        .Replace("\n", "\\n")
                        .Replace("\r", "\\n");

                    // The JSON is built by string concatenation, so only ErrorReason goes through
                    // the escaping above. The timestamp uses the round-trip "o" format in UTC.
                    var json = @"{
                      ""username"": ""i-Designer 韌體更新錯誤回報"",
                      ""embeds"": [
                        {
                          ""title"": ""❌ 韌體更新失敗"",
                          ""color"": 16711680,
                          ""timestamp"": """ + DateTime.UtcNow.ToString("o") + @""",
                          ""fields"": [
                            { ""name"": ""模組名稱"", ""value"": """ + ModuleName + @""", ""inline"": true },
                            { ""name"": ""錯誤碼"", ""value"": """ + ErrorCode + @""", ""inline"": true },
                            { ""name"": ""錯誤詳細"", ""value"": """ + ErrorReason + @""" }
                          ]
                        }
                      ]
                    }";

                    var content = new StringContent(json, System.Text.Encoding.UTF8, "application/json");

                    // .Result waits on the calling thread until the post completes or times out.
                    var response = client.PostAsync(DiscordWebhookUrl, content).Result;

                    // 不關心是否成功，只要不阻塞主流程
                    bool success = response.IsSuccessStatusCode;
                }
            }
            catch (Exception)
            {
                // 發送 Discord 失敗不影響主流程
            }
        }

        /// <summary>
        /// Compares the online modules with the backup taken earlier. It returns a message naming
        /// the ModbusIDs of changed modules, or an empty string when nothing changed. It also
        /// returns empty when modules were added, removed or reordered, because in that case it
        /// reloads everything from the device instead of listing changes.
        /// </summary>
        private string CheckSettingsIsChanged()
        {
            // Top-level modules only; sub-modules are compared later under their SP01T parent.
            var locList = _CSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub"));
            var backList = _CSeriesBusChildList_Backup.FindAll(m => !m.Name.Contains("Sub"));
            string meg = m_LocalMessage_Model.MessageInfo_22;
            string listStr = string.Empty;

            // 判斷是否有新增或減少模組
            if (locList.Count != backList.Count)
            {
                // A different module count makes a per-index comparison meaningless, so all
                // settings are reloaded behind a splash screen.
                ShowSplashScreen(tempLangModel.Reloading);
                RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                CloseSplashScreen();
                return string.Empty;
            }
            // 判斷模組排列順序是否有變化
            bool sameIdentifier = true;
            // Modules are matched by position, so a swap of two modules counts as a reorder even
            // if the set is the same.
            for (int i = 0; i < locList.Count; i++)
            {
                if (locList[i].Name != backList[i].Name)
                {
                    sameIdentifier = false;
                    break;
                }
            }
            if (!sameIdentifier)
            {
                ShowSplashScreen(tempLangModel.Reloading);
                RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                CloseSplashScreen();
                return string.Empty;
            }

            // 判斷各模組內容是否有變化
            var filterProperties = new[] { "MonitorModeSlaveDataMode_16bit", "MonitorModeSlaveDataMode_32bit", "ModbusID", "isModuleAlive", "IsModuleTypeCorrect", "SlotID", "ModuleName", "FirmwareVersion", "HardwareVersion", "SerialNumber" };
            // Each family adds its own property names to the shared list before calling
            // JsonDiffUtil.Diff on that family's model, and a non-empty diff marks the module as
            // changed. Name checks use Contains, so their order decides which branch a name falls
            // into.
            for (int i = 0; i < locList.Count; i++)
            {
                bool isChanged = false;
                string changedNow = string.Empty;
                var curModule = locList[i];
                var backModule = backList[i];
                var ModuleName = curModule.Name;

                if (ModuleName.Contains("GF2-C"))
                {
                    var filter = new List<string>(filterProperties);
                    filter.AddRange(new[] { "DataMode_16bits", "DataMode_32bits", "FilterLevel", "NetID", "EDSMode", "SystemStayTimeList", "IsDeviceNameSuccess", "EthernetMAC", "VendorID", "ProductCode", "Revision", "AliasAddress", "EtherCATAddress", "AsciiInfo" });
                    if (ModuleName.Contains("GF2-C001T")) filter.Add("DeviceName");
                    else if (ModuleName.Contains("GF2-C002T"))
                    {
                        filter.Add("DeviceName"); filter.Add("EthernetIP");
                        filter.Add("EthernetGateway"); filter.Add("EthernetMask");
                    }
                    else if (ModuleName.Contains("GF2-C003T")) filter.Add("DeviceName");
                    var diffList = JsonDiffUtil.Diff(curModule?.CurrentCouplerModel, backModule?.CurrentCouplerModel, filter.ToArray());
                    if (diffList.Count > 0)
                    {
                        isChanged = true;
                        changedNow = string.Join("\n", diffList.Select(d => d.ToString()));
                    }
                }
                else if (ModuleName.Contains("GF2-D"))
                {
                    var filter = new List<string>(filterProperties);
                    filter.AddRange(new[] { "DataMode_16bits", "DataMode_32bits", "FilterLevel", "FilterEnable", "FilterTime", "DO_OCPTime", "DO_OCPEnable", "DI_FilterStayTimeMode", "DI_FilterStayTime", "DO_StayMode", "DO_StayTime" });
                    var diffList = JsonDiffUtil.Diff(curModule?.CurrentDigitalModel, backModule?.CurrentDigitalModel, filter.ToArray());
                    if (diffList.Count > 0)
                    {
                        isChanged = true;
                        changedNow = string.Join("\n", diffList.Select(d => d.ToString()));
                    }

                }
                else if (ModuleName.Contains("GF2-A"))
                {
                    var filter = new List<string>(filterProperties);
                    filter.Add("DataMode_32bits");
                    if (ModuleName.Contains("AI")) { filter.Add("DataMode_16bits"); filter.Add("FilterLevel"); }
                    else { filter.Add("DataMode_16bits"); filter.Add("FilterLevel"); }
                    filter.AddRange(new[] { "SlaveChannelEnable" });
                    var diffList = JsonDiffUtil.Diff(curModule?.CurrentAnalogModel, backModule?.CurrentAnalogModel, filter.ToArray());
                    if (diffList.Count > 0)
                    {
                        isChanged = true;
                        changedNow = string.Join("\n", diffList.Select(d => d.ToString()));
                    }

                }
                else if (ModuleName.Contains("GF2-SP01T"))
                {
                    var filter = new List<string>(filterProperties);
                    filter.AddRange(new[] { "DataMode_16bits", "DataMode_32bits", "FilterLevel", "ModbusRTUModeEnable", "ModbusRTUSubModuleList", "SubModuleInputCount", "SubModuleOutputCount", "SubModuleInputSize", "SubModuleOutputSize", "IsPortSettingsCorrect", "IsSubFSettingsCorrect", "CurrentPortMode", "m_CurrentPortIndex" });
                    var diffList = JsonDiffUtil.Diff(curModule?.CurrentModbusRTUModel, backModule?.CurrentModbusRTUModel, filter.ToArray());
                    if (diffList.Count > 0)
                    {
                        isChanged = true;
                        changedNow = string.Join("\n", diffList.Select(d => d.ToString()));
                    }
                    else
                    {
                        // The sub-module tree is only examined when the SP01T's own model shows no
                        // difference.
                        string SP01TID = curModule.ID;
                        string SP01TID_backup = backModule.ID;
                        // 當無參數變動時，再就對該SP01T模組底下的子模組進行比對是否有所異動
                        var curSubModules = _CSeriesBusChildList.FindAll(m => m.ParentID == SP01TID);
                        var backSubModules = _CSeriesBusChildList_Backup.FindAll(m => m.ParentID == SP01TID_backup);

                        // A different sub-module count marks the parent changed without any
                        // per-item diff.
                        if (curSubModules.Count != backSubModules.Count)
                        {
                            isChanged = true;
                            changedNow = $"SubModule count mismatch: {curSubModules.Count} vs {backSubModules.Count}";
                        }
                        else
                        {
                            bool sameIdentifiers = true;
                            // When names differ at some position, the parent is marked changed,
                            // but the per-item diff below still runs.
                            for (int j = 0; j < curSubModules.Count; j++)
                            {
                                if (curSubModules[j].Name != backSubModules[j].Name)
                                {
                                    sameIdentifiers = false;
                                    break;
                                }
                            }
                            if (!sameIdentifiers)
                            {
                                isChanged = true;
                                changedNow = "SubModule mismatch";
                            }

                            // 比對子模組參數設置是否異動
                            for (int j = 0; j < curSubModules.Count; j++)
                            {
                                var curSubModule = curSubModules[j];
                                var backSubModule = backSubModules[j];

                                var filterSub = new List<string>(filterProperties);
                                filterSub.AddRange(new[] { "DataMode_16bits", "DataMode_32bits", "FilterLevel", "SubModuleIndex", "SubModuleType", "SubModuleFunctionCode", "SubModuleMode"});

                                var subName = curSubModule.Name;
                                // Which extra property names are added depends on substrings of
                                // the sub-module name, checked from most to least specific. Any
                                // name not recognised gets the full set.
                                if (subName.Contains("SubM_Status") || subName.Contains("SubM_Control_Output"))
                                {
                                    filterSub.AddRange(new[] { "SubModuleModbusID", "SubModuleAddress", "SubModuleSize", "SubModulePort", "SubModuleDelayTime", "SubModuleByteSwap" });
                                }
                                else if (subName.Contains("SubM_Polling_Time") || subName.Contains("SubM_ErrorInfo"))
                                {
                                    filterSub.AddRange(new[] { "SubModuleModbusID", "SubModuleAddress", "SubModuleSize", "SubModulePort", "SubModuleDelayTime" });
                                }
                                else if (subName.Contains("SubF_Control_Status"))
                                {
                                    // SubF_Control_Status 無 SubModulePort 設定關聯到該功能項目
                                    filterSub.AddRange(new[] { "SubModuleModbusID", "SubModuleAddress", "SubModuleSize", "SubModuleDelayTime" });
                                }
                                else if (subName.Contains("SubM"))
                                {
                                    if (subName.Contains("Bits"))
                                    {
                                        // SubM_Write_016Bits_05 功能碼無 ByteSwap 設定
                                        if(subName== "SubM_Write_016Bits_05")
                                            filterSub.AddRange(new[] { "SubModuleSize", "SubModuleByteSwap" });
                                        else
                                            filterSub.AddRange(new[] { "SubModuleSize", "SubModuleByteSwap" });
                                    }
                                    else
                                        filterSub.AddRange(new[] { "SubModuleSize" });
                                }
                                else if (subName.Contains("SubS"))
                                {
                                    if (subName.Contains("Bytes"))
                                        filterSub.AddRange(new[] { "SubModuleModbusID", "SubModuleSize", "SubModuleDelayTime", "SubModuleByteSwap" });
                                    else
                                        filterSub.AddRange(new[] { "SubModuleModbusID", "SubModuleSize", "SubModuleDelayTime" });
                                }
                                else if (subName.Contains("SubF"))
                                {
                                    filterSub.AddRange(new[] { "SubModuleModbusID", "SubModuleAddress", "SubModuleSize", "SubModuleDelayTime" });
                                }
                                else
                                {
                                    // 如果有新設置尚未辨認到，則都比對所有參數內容
                                    filterSub.AddRange(new[] { "SubModuleModbusID", "SubModuleAddress", "SubModuleSize", "SubModulePort", "SubModuleDelayTime", "SubModuleByteSwap" });
                                }

                                // Sub-modules are paired by index, so the counts must already be
                                // equal here.
                                var subDiffList = JsonDiffUtil.Diff(curSubModule?.CurrentSubModuleModel, backSubModule?.CurrentSubModuleModel, filterSub.ToArray());
                                if (subDiffList.Count > 0)
                                {
                                    isChanged = true;
                                    changedNow += $"SubModule {curSubModule.CurrentSubModuleModel.SubModuleIndex}: " + string.Join("\n", subDiffList.Select(d => d.ToString())) + "\n";
                                    // The first differing sub-module is enough to mark the parent,
                                    // so the rest are skipped.
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (ModuleName.Contains("GF2-RT01T") || ModuleName.Contains("GF2-TC01T"))
                {
                    var filter = new List<string>(filterProperties);
                    filter.AddRange(new[] { "DataMode_16bits", "DataMode_32bits","FilterLevel", "ResistanceMode", "SlaveChannelEnable" });
                    if (ModuleName.Contains("RT")) { filter.Add("SensorType"); }
                    else if (ModuleName.Contains("TC")) { filter.Add("ResistanceModeList"); filter.Add("WiringMode"); }

                    var diffList = JsonDiffUtil.Diff(curModule?.CurrentRTModel, backModule?.CurrentRTModel, filter.ToArray());

                    if (diffList.Count > 0)
                    {
                        isChanged = true;
                        changedNow = string.Join("\n", diffList.Select(d => d.ToString()));
                    }


                }
                else if (ModuleName.Contains("GF2-HC"))
                {
                    var filter = new List<string>(filterProperties);
                    filter.AddRange(new[] { "DataMode_16bits", "DataMode_32bits","FilterLevel", "DIIndex", "DOIndex" });

                    if (ModuleName.Contains("HC01T"))
                    {
                        filter.Add("DIFuncList"); filter.Add("DOMode"); filter.Add("DOCompare");
                    }
                    else if (ModuleName.Contains("HC02T"))
                    {
                        filter.Add("InputSignType"); filter.Add("DIFunc");
                    }

                    var diffList = JsonDiffUtil.Diff(curModule?.CurrentHCModel, backModule?.CurrentHCModel, filter.ToArray());
                    if (diffList.Count > 0)
                    {
                        isChanged = true;
                        changedNow = string.Join("\n", diffList.Select(d => d.ToString()));
                    }

               
                }

                // Each changed module adds its ModbusID followed by ", ". For example, changes in
                // modules 2 and 5 give "2, 5, ".
                if (isChanged)
                    listStr += $"{curModule.ModbusID}, ";
            }


            if (listStr != string.Empty)
            {
                // The trailing ", " is removed, turning "2, 5, " into "2, 5" before the message
                // prefix and suffix are added around it.
                listStr = listStr.Remove(listStr.Length - 2, 2);
                meg += listStr + m_LocalMessage_Model.MessageInfo_128;
                return meg;
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Checks the IP, then the mask, then the gateway against their patterns. It stops at the
        /// first failure with a warning specific to that field and returns false.
        /// </summary>
        private bool ValidateEthernetSettings(string ip, string mask, string gateway)
        {
            if (!Regex.IsMatch(ip, IPPattern))
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_27, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!Regex.IsMatch(mask, MaskPattern))
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_28, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!Regex.IsMatch(gateway, IPPattern))
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_29, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (gateway != "0.0.0.0")
            {
                string[] ipSegments = ip.Split('.');
                string[] gwSegments = gateway.Split('.');
                string[] maskSegments = mask.Split('.');

                // Each octet of IP and gateway, masked by the matching mask octet, must be equal,
                // so both addresses must lie in the same subnet.
                for (int i = 0; i < 4; i++)
                {
                    int maskOctet = int.Parse(maskSegments[i]);
                    if ((int.Parse(ipSegments[i]) & maskOctet) != (int.Parse(gwSegments[i]) & maskOctet))
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_66, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
