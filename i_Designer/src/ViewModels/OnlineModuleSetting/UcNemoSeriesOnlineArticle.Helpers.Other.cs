/*
 * Holds the helper methods of an online module settings panel: a check that compares each bus
 * child's coupler model with its backup and names the changed modules, IPv4 address, mask and
 * gateway validation, and wrappers for message boxes, wait screens and device call retries. The
 * message helpers close the wait form before any dialog opens, so callers can show progress and
 * then report without closing it themselves. The change check reads the live and backup lists
 * together and reloads the module settings when their layout no longer matches. TrySet and TryGet
 * repeat a device call until it succeeds or the attempt limit is spent.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using Fentavex.idesigner;
using DevExpress.XtraSplashScreen;
using HslCommunication.Profinet.Beckhoff;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.Device;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.Models.MainPage;
using i_Designer.Service.ModuleSettingService.Models;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using i_Designer.Service.OtherService.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static i_Designer.Service.ModuleSettingService.Models.NemoSeries.NemoSeriesBusChild;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using static i_Designer.ViewModels.OnlineModuleSetting.NemoSeriesFunctionPane;

namespace i_Designer.ViewModels.OnlineModuleSetting
{
    public partial class UcNemoSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Returns the warning text listing changed modules, or an empty string when nothing needs
        /// reporting; an empty result also covers the case where the module list was reloaded
        /// instead of compared.
        /// </summary>
        private string CheckSettingsIsChanged()
        {
            // Both lists are indexed by position below, so the live and backup entries must stay
            // in the same slot order.
            var listA = _NemoSeriesBusChildList;
            var listB = _NemoSeriesBusChildList_Backup;
            string message = m_LocalMessage_Model.MessageInfo_22;
            string moduleString = string.Empty;
            // A different count means the live list no longer matches the backup layout, so the
            // module settings are reloaded under a wait screen and no change message is produced.
            if (listA.Count != listB.Count)
            {
                //數量不對可能是被拔掉了
                ShowSplashScreen(tempLangModel.Reloading);
                this.RTU_ModuleSettingsLoad(true);
                CloseSplashScreen();
                return string.Empty;
            }
            // Each slot is checked by position, so a module moved to another slot counts as a
            // mismatch even if the same set of names is present.
            bool nameMatch = true;
            // 假設兩個 List 的長度相同
            for (int i = 0; i < listA.Count; i++)
            {
                // 檢查兩個 List 的對應名稱是否相同
                if (listA[i].Name != listB[i].Name)
                {
                    nameMatch = false;
                    break; // 找到名稱不匹配，直接跳出循環
                }
            }
            // A name mismatch is handled like a count mismatch: the module settings are reloaded
            // and an empty string is returned.
            if (!nameMatch)
            {
                ShowSplashScreen(tempLangModel.Reloading);
                this.RTU_ModuleSettingsLoad(true);
                CloseSplashScreen();
                return string.Empty;
            }
            // Fields left out of every comparison; the diff below gets this list plus the extra
            // names for each model.
            string[] ignoreCommon = new string[] {
                "MonitorModeSlaveDataMode_16bit",
                "MonitorModeSlaveDataMode_32bit",
                "ModbusID",
                "isModuleAlive",
                "IsModuleTypeCorrect",
                "SlotID",
                "ModuleName",
                "FirmwareVersion",
                "HardwareVersion",
                "SerialNumber"
            };
            for (int i = 0; i < listA.Count; i++)
            {
                bool isChanged = false;
                string temp = string.Empty;
                var a = listA[i];
                var b = listB[i];
                string name = a.Name;
                // Only modules whose name contains "GFN" are diffed, so every other module is
                // never reported as changed.
                if (name.Contains("GFN"))
                {
                    List<string> ignore = new List<string>(ignoreCommon);
                    ignore.AddRange(new string[] { "DataMode_16bits", "DataMode_32bits", "FilterLevel", "NetID", "EDSMode", "IsDeviceNameSuccess", "RecoverEnable",
                        "EthernetMAC", "VendorID", "ProductCode", "Revision", "AliasAddress", "EtherCATAddress", "AsciiInfo" });
                    // Each branch adds model-specific fields to skip; GX-CL120 also skips the
                    // Ethernet IP, gateway and mask, so edits to those never mark that module as
                    // changed.
                    if (name.Contains("GX-CL140"))
                    {
                        ignore.Add("DeviceName");
                    }
                    else if (name.Contains("GX-CL120"))
                    {
                        ignore.Add("DeviceName");
                        ignore.Add("EthernetIP");
                        ignore.Add("EthernetGateway");
                        ignore.Add("EthernetMask");
                    }
                    else if (name.Contains("GX-CL130"))
                    {
                        ignore.Add("DeviceName");
                    }
                    else if (name.Contains("GX-CL110"))
                    {
                    }
                    else if (name.Contains("GX-CL150"))
                    {
                        ignore.Add("DeviceName");
                    }
                    //設定過程中會改變
                    var changes = JsonDiffUtil.Diff(a?.CurrentCouplerModel, b?.CurrentCouplerModel, ignoreFields: ignore.ToArray());
                    if (changes.Count > 0)
                    {
                        isChanged = true;
                        temp = string.Join("\n", changes.Select(d => d.ToString()));
                    }
                }
                if (isChanged)
                {
                    // Changed modules are collected by ModbusID, each followed by a comma and a
                    // space.
                    moduleString += $"{a.ModbusID}, ";
                }
            }
            if (moduleString != string.Empty)
            {
                // Strips the trailing ", " from the list: "3, 5, " becomes "3, 5", and the result
                // is MessageInfo_22 + "3, 5" + MessageInfo_128.
                moduleString = moduleString.Remove(moduleString.Length - 2, 2);
                message += moduleString + m_LocalMessage_Model.MessageInfo_128;
                return message;
            }
            return string.Empty;
        }
        /// <summary>
        /// 驗證 IPv4 設定是否有效的函式
        /// </summary>
        /// <param name="ip">IP 地址</param>
        /// <param name="mask">遮罩</param>
        /// <param name="gateway">Gateway 地址</param>
        /// <returns>設定有效性的布林值</returns>
        private bool ValidateEthernetSettings(string ip, string mask, string gateway)
        {
            // 驗證 IP 地址的正確性
            if (!Regex.IsMatch(ip, IPPattern))
            {
                // Each failed check shows its own warning and stops at once, so the user sees only
                // the first problem found.
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_27, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // 驗證遮罩的正確性
            if (!Regex.IsMatch(mask, MaskPattern))
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_28, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // 驗證 Gateway 地址的正確性
            if (!Regex.IsMatch(gateway, IPPattern))
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_29, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (gateway != "0.0.0.0")
            {
                // Runs only after ip and gateway have both matched IPPattern.
                string[] ipParts = ip.Split('.');
                string[] gatewayParts = gateway.Split('.');
                string[] maskParts = mask.Split('.');
                for (int i = 0; i < 4; i++)
                {
                    int maskOctet = int.Parse(maskParts[i]);
                    if ((int.Parse(ipParts[i]) & maskOctet) != (int.Parse(gatewayParts[i]) & maskOctet))
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_66, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// 顯示OK Msg含Flag
        /// </summary>
        /// <param name="registryKey"></param>
        /// <param name="getFlag"></param>
        /// <param name="setFlag"></param>
        /// <param name="caption"></param>
        /// <param name="message"></param>
        private void ShowOkMsgWithDontShowAgain(
            string registryKey,
            Func<bool> getFlag,
            Action<bool> setFlag,
            string caption,
            string message)
        {
            // The registry key is where the "don't show again" choice is stored, so messages given
            // the same key share one setting.
            var xmb = new XtraMessageBoxArgs
            {
                Caption = caption,
                Text = message,
                Buttons = new[] { DialogResult.OK },
                Icon = Resources.info,
                DoNotShowAgainCheckBoxVisible = true,
                DoNotShowAgainCheckBoxText = m_LocalMessage_Model.MessageInfo_77,
                RegistryKey = registryKey
            };

            // On load, the saved choice is read back; if the user ticked the box earlier,
            // e.Visible is false, the dialog is not shown, and setFlag receives true.
            xmb.Load += (s, e) =>
            {
                e.RestoreFromRegistry();
                setFlag(!e.Visible);
            };

            // On close, the checkbox state is written back to the registry and the caller's flag
            // is updated to match.
            xmb.Closed += (s, e) =>
            {
                e.SaveToRegistry();
                setFlag(!e.Visible);
                // 不必再依照按了何種按鈕，因為只有一個 "OK" 按鈕
            };

            // The wait form is closed first, so it is gone before the modal dialog appears.
            CloseSplashScreen();
            var xmr = XtraMessageBox.Show(xmb);
        }
        /// <summary>
        /// 顯示YN Msg含Flag
        /// </summary>
        /// <param name="registryKey"></param>
        /// <param name="getFlag"></param>
        /// <param name="setFlag"></param>
        /// <param name="caption"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private DialogResult ShowYesNoMsgWithDontShowAgain(
            string registryKey,
            Func<bool> getFlag,
            Action<bool> setFlag,
            string caption,
            string message)
        {
            var xmb = new XtraMessageBoxArgs
            {
                Caption = caption,
                Text = message,
                Buttons = new[] { DialogResult.Yes, DialogResult.No },
                Icon = Resources.info,
                DoNotShowAgainCheckBoxVisible = true,
                DoNotShowAgainCheckBoxText = m_LocalMessage_Model.MessageInfo_77,
                RegistryKey = registryKey
            };

            // Behaves like the OK version, but when the dialog is suppressed the caller gets the
            // answer saved with it, or No when no Yes answer was saved, without any prompt.
            xmb.Load += (s, e) =>
            {
                e.RestoreFromRegistry();
                setFlag(!e.Visible);
                if (!e.Visible && e.DialogResult != DialogResult.Yes)
                {
                    e.DialogResult = DialogResult.No;
                }
            };

            xmb.Closed += (s, e) =>
            {
                e.SaveToRegistry();
                setFlag(!e.Visible);
            };

            CloseSplashScreen();
            return XtraMessageBox.Show(xmb);
        }
        /// <summary>
        /// 顯示信息框
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        private DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Every plain message box goes through here, so a wait form is always closed before
            // the dialog appears.
            CloseSplashScreen();
            return XtraMessageBox.Show(text, caption, buttons, icon);
        }
        /// <summary>
        /// 捕獲例外時回傳錯誤報告信息
        /// </summary>
        /// <param name="errorTitle"></param>
        /// <param name="errorFeature"></param>
        /// <param name="errorCode"></param>
        /// <param name="otherErrorReason"></param>
        private void ShowExceptionErrorMessgeBox(string errorTitle, string errorFeature, int errorCode, string otherErrorReason)
        {
            // The prompt lets the user choose to send an error report; choosing No only closes the
            // dialog and sends nothing.
            DialogResult dialogResult_2 = ShowMessageBox($"{errorTitle}，是否自動傳送錯誤報告給開發者？\n（只會傳錯誤報告，不含任何個人資料）",
                                                         m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Error);
            if (dialogResult_2 == DialogResult.Yes)
            {
                // The report carries only the feature name, error code and reason given by the
                // caller.
                TryCatchResult_Model errorModel = new TryCatchResult_Model()
                {
                    Feature = errorFeature,
                    ErrorCode = errorCode,
                    ErrorReason = otherErrorReason
                };
                AutoSendErrorToDiscord(errorModel); //傳送錯誤報告給開發者
                // This confirmation appears after the send call returns, without checking any
                // result from it.
                ShowMessageBox("錯誤報告已自動傳送給開發者！\n謝謝您的協助～", "已傳送", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 顯示進度
        /// </summary>
        /// <param name="description"></param>
        private void ShowSplashScreen(string description)
        {
            // The wait form is opened only if none is showing, so calling this again while it is
            // visible only updates the caption and description.
            if (!splashScreenManager1.IsSplashFormVisible)
            {
                splashScreenManager1.ShowWaitForm();
            }
            splashScreenManager1.SetWaitFormCaption(tempLangModel.PleaseWait);
            splashScreenManager1.SetWaitFormDescription(description);
        }
        /// <summary>
        /// 關閉進度
        /// </summary>

        private void CloseSplashScreen()
        {
            // The visibility check makes this a no-op when no wait form is open, so it can be
            // called freely before every dialog.
            if (splashScreenManager1.IsSplashFormVisible)
            {
                splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// 通用的重試包裝器，用於 “設定類” 呼叫（如 SetPPL、SetOpenAngleLimit_Low）
        /// </summary>
        /// <param name="action">實際要呼叫的無參數方法，回傳 bool</param>
        /// <param name="successLog">若 action() 回傳 true，則執行此 log (可為 null)</param>
        /// <param name="failLog">若 action() 回傳 false，則執行此 log (可為 null)</param>
        /// <param name="maxRetries">重試次數上限，預設 3 次</param>
        private bool TrySet(Func<bool> action, Action successLog = null, Action failLog = null, int maxRetries = 3)
        {
            // Makes at most maxRetries calls, 3 by default; with a value of 0 or less the action
            // is never called and false is returned.
            for (int attempt = 1; attempt <= maxRetries; attempt++)
            {
                // An exception thrown by the action is not caught here and ends all retries at
                // once.
                if (action() == true)
                {
                    // 成功：寫一行「成功」的 log
                    successLog?.Invoke();
                    return true;
                }
                else
                {
                    // 失敗：寫「失敗」的 log 後重試
                    failLog?.Invoke();
                }
            }
            return false;
        }

        /// <summary>
        /// 通用的重試包裝器，用於 “Get 類” 呼叫（如 GetPPL、GetOpenAngleLimit_Low）
        /// </summary>
        /// <typeparam name="T">回傳型別</typeparam>
        /// <param name="getter">呼叫 GetXXX 的委派</param>
        /// <param name="failLog">每次呼叫失敗時要寫的 fail log (可為 null)</param>
        /// <param name="maxRetries">重試次數上限，預設 3 次</param>
        private T TryGet<T>(Func<T> getter, Action failLog = null, int maxRetries = 3)
        {
            // Only an exception causes a retry; whatever the getter returns, even null or 0, is
            // returned at once.
            for (int attempt = 1; attempt <= maxRetries; attempt++)
            {
                try
                {
                    return getter();
                }
                catch
                {
                    failLog?.Invoke();
                    // 繼續下一次迴圈重試
                }
            }
            // 到這裡表示所有重試都失敗，回傳預設值
            return default(T);
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the components container only on an explicit dispose, then lets the base
            // control release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
