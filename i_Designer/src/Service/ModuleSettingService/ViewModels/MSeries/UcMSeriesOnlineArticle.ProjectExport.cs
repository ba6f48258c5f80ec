/*
 * Part of the M-Series online settings control: it passes module data to and from a project and
 * handles the device link, canvas labels, change detection and user dialogs. CheckConsistent and
 * ExportToProject both work from _MSeriesBusChildList, the live module list. The first compares a
 * project's module names against it and keeps a copy in mSeriesProjectBus; the second builds a
 * project copy of it. ProjectDeviceConnect opens a Modbus RTU link over the coupler's USB port,
 * and the system status methods then read or write through m_MSeriesMSGeneral.
 * CheckSettingsIsChanged compares the live list with _MSeriesBusChildList_Backup and may trigger a
 * full reload.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Net.Http;
using System.Management;
using DevExpress.XtraEditors;
using DevExpress.XtraDiagram;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using i_Designer.ViewModels.SearchDevice;
using i_Designer.ENUMS;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Fentavex.idesigner.Models.Modules;
using System.Xml.Linq;
using Newtonsoft.Json;
using System.Net.Mime;
using System.Text;
using System.Threading;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using HslCommunication;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.ModuleSettingService.Models.MSeries;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 檢查Bus列舉包含項目是否一致
        /// </summary>
        /// <param name="_busChildList"></param>
        /// <returns></returns>
        public bool CheckConsistent(List<MSeriesBusChild> _busChildList)
        {
            // The project list is copied into the field before the comparison, so
            // mSeriesProjectBus is replaced even when the check fails and returns false.
            mSeriesProjectBus = new List<MSeriesBusChild>(_busChildList);
            IEnumerable<string> A = mSeriesProjectBus.Select(x => x.Name);
            IEnumerable<string> B = _MSeriesBusChildList.Select(x => x.Name);
            // SequenceEqual compares order and count as well as the names. For example, a project
            // with [GFMS, GF2-D] against a live bus of [GF2-D, GFMS] fails, and so does a project
            // with one module fewer.
            if (!A.SequenceEqual(B))
            {
                ShowMessageBox(m_ProjectMessage_Model.MessageInfo_24, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 轉換成Project要使用的列表
        /// </summary>
        public List<MSeriesBusChild> ExportToProject()
        {
            // Each module is rebuilt from scratch, so the returned list shares no model objects
            // with the live list.
            List<MSeriesBusChild> busChildListForProject = new List<MSeriesBusChild>();
            foreach (var currentModule in _MSeriesBusChildList)
            {
                MSeriesBusChild module = new MSeriesBusChild()
                {
                    Name = currentModule.Name,
                    ModbusID = currentModule.ModbusID,
                    ID = currentModule.ID,
                    ParentID = currentModule.ParentID,
                };

                // The else-if chain keeps only the first non-null model in the order Master,
                // Digital, Analog, RT, Relay. A module carrying none of these gets only its name,
                // ModbusID, ID and ParentID.
                if (currentModule.CurrentMasterModel != null)
                {
                    // Master, Digital and Relay modules get fresh default models, so none of their
                    // live settings go into the project.
                    module.CurrentMasterModel = new Master_Model();
                }
                else if (currentModule.CurrentDigitalModel != null)
                {
                    module.CurrentDigitalModel = new Digital_Model();
                }
                else if (currentModule.CurrentAnalogModel != null)
                {
                    // For analog modules, the five settings copied here are the only analog
                    // settings that reach the project.
                    module.CurrentAnalogModel = new Analog_Model()
                    {
                        AnalogCurrentMode = currentModule.CurrentAnalogModel.AnalogCurrentMode,
                        AnalogVoltageMode = currentModule.CurrentAnalogModel.AnalogVoltageMode,
                        Offset = currentModule.CurrentAnalogModel.Offset,
                        UpperLimit = currentModule.CurrentAnalogModel.UpperLimit,
                        LowerLimit = currentModule.CurrentAnalogModel.LowerLimit,
                    };
                }
                else if (currentModule.CurrentRTModel != null)
                {
                    // For RT modules, the sensor, wiring, resistance mode, offset and unit are
                    // copied; every other RT field keeps its default.
                    module.CurrentRTModel = new RT_Model()
                    {
                        ResistanceMode = currentModule.CurrentRTModel.ResistanceMode,
                        SensorType = currentModule.CurrentRTModel.SensorType,
                        Offset = currentModule.CurrentRTModel.Offset,
                        WiringMode = currentModule.CurrentRTModel.WiringMode,
                        TemperatureUnit = currentModule.CurrentRTModel.TemperatureUnit,
                    };
                }
                else if (currentModule.CurrentRelayModel != null)
                {
                    module.CurrentRelayModel = new Relay_Model();
                }

                busChildListForProject.Add(module);
            }
            return busChildListForProject;
        }

        /// <summary>
        /// 連線裝置
        /// </summary>
        /// <returns></returns>
        public bool ProjectDeviceConnect()
        {
            // Each USB port found for the coupler is tried in turn, and the loop stops at the
            // first port where the RTU link opens and UseUsb(0) succeeds.
            foreach (string item in IdentifyUSBDevice.Get(USBDevice.Coupler))
            {
                //Stop bit = 1、Parity = None
                if (InitModbus_RTU(item, 115200, StopBits.One, Parity.None) && m_MSeriesMSGeneral.UseUsb(0))
                {
                    // The working port name is stored in the application settings so that later
                    // code can reuse it.
                    Properties.Settings.Default.MSeriesMSComName = item;
                    break;
                }
                else
                    m_ModbusCtx.GenDisConnCtxByRTU();
            }
            // The result does not depend on the loop: it is true only when the online mode is
            // COUPLER_RTU_MODE and MS_Mode() returns true. If the mode does not match, the &&
            // skips calling MS_Mode. When no port is found, the loop body never runs and this
            // check alone decides the result.
            return FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE && MS_Mode();
        }

        /// <summary>
        /// 取得系統是否停止
        /// </summary>
        /// <returns></returns>
        public bool ProjectGetSystemIsStop()
        {
            // The value read is kept in CurSystemStatus as a side effect, so other code sees the
            // last status fetched here.
            CurSystemStatus = m_MSeriesMSGeneral.ReadSystemStatus();
            return CurSystemStatus == SystemStatus.Stop;
        }

        /// <summary>
        /// 設定系統為停止
        /// </summary>
        /// <returns></returns>
        public bool ProjectSetSystemStop()
        {
            return m_MSeriesMSGeneral.WriteSystemStatus(SystemStatus.Stop);
        }

        /// <summary>
        /// 專案中讀取擁有的從站狀態
        /// </summary>
        /// <returns></returns>
        public bool ProjectGetSlaveInfo()
        {
            return true;
        }



        /// <summary>
        /// 更新畫布上的 ModbusID 顯示
        /// </summary>
        private void UpdateModbusIDLabelsOnCanvas()
        {
            // 遍歷 _MSeriesBusChildList，找到 ID 非空且 ModbusID 非空的項目
            foreach (var module in _MSeriesBusChildList)
            {
                // Modules with an empty ID or ModbusID are skipped, so the text of their shapes
                // stays unchanged.
                if (!string.IsNullOrEmpty(module.ID) && !string.IsNullOrEmpty(module.ModbusID))
                {
                    // 遍歷 dc_ModulePlan 的 Items，找到 DiagramShape，檢查 Tag 是否匹配 ID
                    foreach (DiagramItem item in dc_ModulePlan.Items)
                    {
                        // Only DiagramShape items carry the module ID in their Tag. Connectors and
                        // other items are passed over.
                        if (!(item is DiagramShape shape)) continue;

                        // 使用 is 檢查 Tag 是否為 string
                        if (shape.Tag is string shapeID && shapeID == module.ID)
                        {
                            shape.Content = module.ModbusID;
                            // Only the first shape whose Tag matches is updated. A second shape
                            // with the same ID keeps its old text.
                            break; // 找到匹配項後跳出內部迴圈
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 發送錯誤訊息至 Discord
        /// </summary>
        private void AutoSendErrorToDiscord(TryCatchResult_Model result)
        {
            // With no webhook URL configured, nothing is sent at all.
            if (string.IsNullOrWhiteSpace(DiscordWebhookUrl)) return;

            try
            {
                // A new HttpClient is created for each report and disposed afterwards. The
                // 10-second timeout limits how long the caller can be held up.
                using (var client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(10);

                    // 建立簡潔的錯誤訊息
                    string moduleName = result.ModuleName ?? "未知模組";
                    // X2 gives at least two upper-case hex digits for an integral code. For
                    // example, 10 gives 0x0A and 300 gives 0x12C.
                    string hexCode = $"0x{result.ErrorCode:X2}";

                    // 建立美觀的 Embed JSON
                    string safeReason = result.ErrorReason ?? "無詳細說明";
                    // The reason is cut to 900 characters so that the embed field value stays
                    // under the 1024-character field limit mentioned in the comment.
                    if (safeReason.Length > 900)   // 避免超過 Discord 1024 限制
                    {
                        safeReason = safeReason.Substring(0, 900) + "\\n...（已截斷）";
                    }
                    // 逸出雙引號
                    safeReason = safeReason.Replace("\\", "\\\\").Replace("\"", "\\\"")
                                          .Replace("\n", "\\n").Replace("\r", "\\n");

                    // The JSON is built by string interpolation, so every value placed into it
                    // must already be escaped. The timestamp uses the "o" round-trip format in
                    // UTC.
                    var content = new StringContent($@"{{
                      ""username"": ""i-Designer 韌體更新錯誤回報"",
                      ""embeds"": [
                        {{
                          ""title"": ""❌ 韌體更新失敗"",
                          ""color"": 16711680,
                          ""timestamp"": ""{DateTime.UtcNow:o}"",
                          ""fields"": [
                            {{ ""name"": ""模組名稱"", ""value"": ""{moduleName}"", ""inline"": true }},
                            {{ ""name"": ""錯誤碼"", ""value"": ""{hexCode}"", ""inline"": true }},
                            {{ ""name"": ""錯誤詳細"", ""value"": ""{safeReason}"" }}
                          ]
                        }}
                      ]
                    }}", Encoding.UTF8, "application/json");
                    // Reading .Result blocks the calling thread until the post finishes or times
                    // out. Any failure, including the timeout, ends up in the empty catch below.
                    _ = client.PostAsync(DiscordWebhookUrl, content).Result;
                }
            }
            catch (Exception)
            {
                // 回報失敗不影響主功能
            }
        }

        /// <summary>
        /// 檢查功能面板中的設定功能是否有再動
        /// </summary>
        private string CheckSettingsIsChanged()
        {
            // The current list is compared by index with the backup copy, so both lists must be in
            // the same module order.
            var list1 = _MSeriesBusChildList;
            var list2 = _MSeriesBusChildList_Backup;

            string mVal = m_LocalMessage_Model.MessageInfo_22;
            string temp = string.Empty;
            // 先檢查數量是否一致
            if (list1.Count != list2.Count)
            {
                ShowSplashScreen(tempLangModel.Reloading);
                RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                CloseSplashScreen();
                return string.Empty;
            }
            // 再檢查每個 Name 是否相同
            bool isNameSame = true;
            // Names are compared position by position. A reordered bus counts as a name mismatch
            // and takes the same reload path.
            for (int i = 0; i < list1.Count; i++)
            {
                if (list1[i].Name != list2[i].Name)
                {
                    isNameSame = false;
                    break;
                }
            }

            // 如果Name不一樣，則重新讀取
            if (!isNameSame)
            {
                ShowSplashScreen(tempLangModel.Reloading);
                RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                CloseSplashScreen();
                return string.Empty;
            }

            // 如果Name一樣=>檢查其中 Model 設定差異
            string[] condition1 =
            {
                "MonitorModeSlaveDataMode_16bit", //顯示從站 16位元監視模式，是否選中
                "MonitorModeSlaveDataMode_32bit", //顯示從站 32位元監視模式，是否選中
                "isModuleAlive", //線上狀態
                "IsModuleTypeCorrect", //型號
                "SlotID", //Pos位置
                "ModuleName", //韌體回傳型號
                "FirmwareVersion", //韌體版本
                "HardwareVersion", //硬體版本
                "SerialNumber", //序號
            };

            // Each module family extends the shared list with its own property names and passes
            // them to JsonDiffUtil.Diff. Any non-empty result marks the module as changed.
            for (int i = 0; i < list1.Count; i++)
            {
                // Despite its name, this flag becomes true when Diff reports differences, and a
                // true value adds the module's ModbusID to the report.
                bool isModelEqual = false;
                var item1 = list1[i];
                var item2 = list2[i];
                var currentModule = item1.Name;
                // Families are tested in the order GFMS, GF2-D, GF2-A, then an exact match on
                // GFRT-RM01. A name that matches none of them, such as a relay module, is never
                // reported.
                if (currentModule.Contains("GFMS")) // 耦合器
                {
                    var newCondition = new List<string>(condition1); //沿用
                    newCondition.AddRange(new[]
                    {
                        "DataMode_16bits",
                        "DataMode_32bits",
                        "FilterLevel",
                        "NetID",
                        "EDSMode",
                        "SystemStayTimeList",
                        "IsDeviceNameSuccess",
                        "EthernetMAC",
                        "VendorID",
                        "ProductCode",
                        "Revision",
                        "AliasAddress",
                        "EtherCATAddress",
                        "AsciiInfo",
                    });
                    var changeObjList = JsonDiffUtil.Diff(item1?.CurrentCouplerModel, item2?.CurrentCouplerModel, newCondition.ToArray());
                    if (changeObjList.Count > 0)
                    {
                        isModelEqual = true;
                    }
                }
                else if (currentModule.Contains("GF2-D")) // 數位模組
                {
                    var newCondition = new List<string>(condition1); //沿用
                    newCondition.AddRange(new[]
                    {
                        "DataMode_16bits",
                        "DataMode_32bits",
                        "FilterLevel",
                        "FilterEnable",
                        "FilterTime",
                        "DO_OCPTime",
                        "DO_OCPEnable",
                        "DI_FilterStayTimeMode",
                        "DI_FilterStayTime",
                        "DO_StayMode",
                        "DO_StayTime"
                    });
                    var changeObjList = JsonDiffUtil.Diff(item1?.CurrentDigitalModel, item2?.CurrentDigitalModel, newCondition.ToArray());
                    if (changeObjList.Count > 0)
                    {
                        isModelEqual = true;
                    }
                }
                else if (currentModule.Contains("GF2-A")) // 類比模組
                {
                    var newCondition = new List<string>(condition1); //沿用
                    newCondition.Add("DataMode_32bits");
                    if (currentModule.Contains("AI"))
                    {
                        newCondition.Add("DataMode_16bits");
                        newCondition.Add("FilterLevel");
                    }
                    else
                    {
                        newCondition.Add("DataMode_16bits");
                        newCondition.Add("FilterLevel");
                    }
                    // Every analog module also adds SlaveChannelEnable after the data-mode and
                    // filter entries.
                    newCondition.AddRange(new[]{
                        "SlaveChannelEnable"
                    });
                    var changeObjList =
                        JsonDiffUtil.Diff(item1?.CurrentAnalogModel, item2?.CurrentAnalogModel, newCondition.ToArray());
                    if (changeObjList.Count > 0)
                    {
                        isModelEqual = true;
                    }
                }
                else if (currentModule == "GFRT-RM01") // RT模組
                {
                    // The RT branch is entered only for the exact name GFRT-RM01.
                    var newCondition = new List<string>(condition1); //沿用
                    newCondition.AddRange(new[]{
                        "DataMode_16bits",
                        "DataMode_32bits",
                        "FilterLevel",
                        "SlaveChannelEnable"
                    });
                    if (currentModule.Contains("RT"))
                    {
                        newCondition.Add("SensorType");
                    }
                    else if (currentModule.Contains("TC"))
                    {
                        newCondition.Add("ResistanceModeList");
                        newCondition.Add("WiringMode");
                    }
                    var changeObjList =
                        JsonDiffUtil.Diff(item1?.CurrentRTModel, item2?.CurrentRTModel, newCondition.ToArray());
                    if (changeObjList.Count > 0)
                    {
                        isModelEqual = true;
                    }
                }

                if (isModelEqual)
                {
                    temp += item1.ModbusID + ", ";
                }
            }

            if (temp != string.Empty)
            {
                // The trailing ", " is removed. For example, modules with ModbusID 2 and 5 give
                // "2, 5, ", which becomes "2, 5" and is placed between MessageInfo_22 and
                // MessageInfo_128.
                temp = temp.Remove(temp.Length - 2, 2);
                mVal += temp + m_LocalMessage_Model.MessageInfo_128;
                return mVal;
            }

            // An empty result means no compared module differs from the backup.
            return string.Empty;
        }

        /// <summary>
        /// 顯示訊息(含不再顯示選項，僅 OK 按鍵)
        /// </summary>
        /// <param name="registryKey"> 註冊表路徑 </param>
        /// <param name="getFlag"> 取得旗標 </param>
        /// <param name="setFlag"> 設定旗標 </param>
        /// <param name="caption"> 標題 </param>
        /// <param name="message"> 訊息 </param>
        private DialogResult ShowOkMsgWithDontShowAgain(string registryKey, Func<bool> getFlag, Action<bool> setFlag, string caption, string message)
        {
            // 建立 XtraMessageBoxArgs（使用新版建立方式）
            var args = new XtraMessageBoxArgs()
            {
                Caption = caption,
                Text = message,
                Buttons = new[] { DialogResult.OK, DialogResult.Cancel },
                ButtonAlignment = HorzAlignment.Far,
                Icon = Properties.Resources.info,

                // 啟用不再顯示選項（註冊表功能）
                DoNotShowAgainCheckBoxVisible = true,
                DoNotShowAgainCheckBoxText = m_LocalMessage_Model.MessageInfo_77,
                RegistryKey = registryKey,
            };

            // 自動檢查註冊表設定是否要顯示
            args.Load += (s, e) =>
            {
                // The saved "do not show again" state is restored before display, and the caller's
                // flag is set to the inverse of visibility. A box that was hidden earlier
                // therefore sets the flag to true.
                e.RestoreFromRegistry();
                setFlag(!e.Visible);  // 反向邏輯
            };

            // Showing 事件（隱藏「取消」按鈕 + OK 按鈕靠右）
            args.Showing += (s, e) =>
            {
                var form = e.MessageBoxForm as XtraForm;
                if (form == null) return;

                // 隱藏「取消」按鈕
                var cancelButton = FindButton(form, DialogResult.Cancel);
                if (cancelButton != null)
                    cancelButton.Visible = false;

                // OK 按鈕靠右
                form.Shown += (sender, args2) =>
                {
                    var okButton = FindButton(form, DialogResult.OK);
                    if (okButton != null)
                    {
                        okButton.Left = form.ClientSize.Width - okButton.Width - 20;
                        okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                    }
                    form.PerformLayout();
                    form.Refresh();
                };
            };

            args.Closed += (s, e) =>
            {
                // 關閉訊息時
                e.SaveToRegistry();           // 強制儲存註冊表
                setFlag(!e.Visible);     // 直接設定
            };

            // 顯示 MessageBox
            CloseSplashScreen();
            return XtraMessageBox.Show(args);
        }

        #region Helper Functions
        // 輔助函數：遍歸找按鈕
        private SimpleButton FindButton(Control parent, DialogResult dialogResult)
        {
            // This is a depth-first search through nested controls. It returns the first
            // SimpleButton with the matching DialogResult, or null when none exists in the tree.
            if (parent is SimpleButton btn && btn.DialogResult == dialogResult)
                return btn;

            foreach (Control child in parent.Controls)
            {
                var result = FindButton(child, dialogResult);
                if (result != null) return result;
            }
            return null;
        }


        /// <summary>
        /// Works the same way as the OK variant, with Yes and No buttons and no layout changes. The
        /// registry key holds the "do not show again" choice between runs.
        /// </summary>
        DialogResult ShowYesNoMsgWithDontShowAgain(string registryKey, Func<bool> getFlag, Action<bool> setFlag, string caption, string message)
        {
            var args = new XtraMessageBoxArgs()
            {
                Caption = caption,
                Text = message,
                Buttons = new[] { DialogResult.Yes, DialogResult.No },              
                Icon = Properties.Resources.info,
                DoNotShowAgainCheckBoxVisible = true,
                DoNotShowAgainCheckBoxText = m_LocalMessage_Model.MessageInfo_77,
                RegistryKey = registryKey,
            };

            // The flag is set from the restored state before the box is shown, so the caller can
            // find out that this box is suppressed.
            args.Load += (s, e) =>
            {
                e.RestoreFromRegistry();
                setFlag(!e.Visible);
            };

            //顯示完消息 => 儲存是否再也不顯示的設置
            args.Closed += (s, e) =>
            {
                e.SaveToRegistry(); // 強制儲存註冊表
                setFlag(!e.Visible);           // 直接設定
            };

            CloseSplashScreen();
            return XtraMessageBox.Show(args);
        }
        #endregion

        /// <summary>
        /// 顯示一般訊息
        /// </summary>
        /// <param name="text">訊息</param>
        /// <param name="caption">標題</param>
        /// <param name="buttons">按鍵</param>
        /// <param name="icon">圖示</param>
        /// <returns></returns>
        private DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Any visible wait form is closed before the modal box is shown.
            CloseSplashScreen();
            return XtraMessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>
        /// 顯示進度條
        /// </summary>
        /// <param name="description">標題訊息</param>
        private void ShowSplashScreen(string description)
        {
            // ShowWaitForm is called only when no wait form is open, so repeated calls just update
            // the caption and description of the form already showing.
            if (!splashScreenManager1.IsSplashFormVisible)
            {
                splashScreenManager1.ShowWaitForm();
            }
            splashScreenManager1.SetWaitFormCaption(tempLangModel.PleaseWait);
            splashScreenManager1.SetWaitFormDescription(description);
        }

        /// <summary>
        /// 關閉進度條
        /// </summary>
        private void CloseSplashScreen()
        {
            // Checking visibility first makes this call harmless when no wait form is open, so the
            // dialog helpers can always call it.
            if (splashScreenManager1.IsSplashFormVisible)
            {
                splashScreenManager1.CloseWaitForm();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
