/*
 * Helpers for this part of the GX series online panel: message and yes/no dialogs, a wait form, an
 * optional error report, and a check of the attached module list against the current coupler's
 * limits. Every dialog helper closes the wait form held in splashScreenManager1 before showing its
 * box, so the modal box is not left behind it. TotalByteCheck reads _GXSeriesBusChildList and
 * FmMain.CurrentOnlineCouplerName and returns the warning text, or an empty string when nothing is
 * over its limit.
 */
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Windows.Forms;
using static i_Designer.GlobalUtilities;
using static i_Designer.Service.FileManageService.ViewModels.FileManageRules_Info;
using static i_Designer.Service.SubModuleManagerSerivce.Models.SubModuleManageEnum_Model;
using Fentavex.idesigner;
using i_Designer.Service.ModuleSettingService.Rules.GSKA;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LogService.ViewModels;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using DevExpress.XtraBars;
using System.Security.Cryptography;
using DevExpress.XtraEditors.Customization;
using i_Designer.Service.ModuleSettingService.ViewModels.GSExCL;
using i_Designer.Service.ModuleSettingService.Rules.GSExCL;
using System.Drawing.Drawing2D;
using i_Designer.Service.ModuleSettingService.Rlues.GSK;
using DevExpress.Utils.DirectXPaint;
using i_Designer.Service.OtherService.Models;
using i_Designer.Properties;
using System.Text.Json;
using HslCommunication.LogNet;
using static System.Net.WebRequestMethods;
using i_Designer.Service.ModuleSettingService.Rules.GXSeries;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using System.Drawing;
using static System.Resources.ResXFileRef;
using static i_Designer.Service.SubModuleManagerSerivce.ViewModels.SubModuleRules_Info;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.Diagram.Core;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        #region 子程序

        /// <summary>
        /// 顯示是或否對話方塊（有不再顯示此對話方塊勾選項）。<br/>
        /// 用法如下：
        /// <code>
        /// var result = ShowYesNoMsgWithDontShowAgain(
        ///     registryKey: "./Software/MyApp/Temp/QuestionAnswered",
        ///     getFlag: () => (bool)flagManager.GetFlag("./Software/MyApp/Temp/QuestionAnswered"),
        ///     setFlag: (value) => flagManager.SetFlag("./Software/MyApp/Temp/QuestionAnswered", value),
        ///     caption: "Hi",
        ///     message: "Q: How are you?");
        /// if (result == DialogResult.Yes)
        /// { }
        /// </code>
        /// </summary>
        /// <param name="registryKey">Registry識別號</param>
        /// <param name="getFlag"></param>
        /// <param name="setFlag"></param>
        /// <param name="caption">標題欄文字</param>
        /// <param name="message">訊息文字</param>
        /// <returns></returns>
        DialogResult ShowYesNoMsgWithDontShowAgain(string registryKey, Func<bool> getFlag, Action<bool> setFlag, string caption, string message)
        {
            var dlg = new XtraMessageBoxArgs
            {
                Caption = caption,
                Text = message,
                Buttons = new[] { DialogResult.Yes, DialogResult.No },
                Icon = Resources.info,
                DoNotShowAgainCheckBoxVisible = true,
                DoNotShowAgainCheckBoxText = m_LocalMessage_Model.MessageInfo_77,
                //防止同一支程式有用到此函數，在不同的情況下cache信息，記錄相同註冊檔
                RegistryKey = registryKey,
            };
            // When the box loads, the state saved under RegistryKey is restored; e.Visible is
            // false if the user earlier ticked the don't-show-again box, so setFlag receives true
            // in that case.
            dlg.Load += (s, e) =>
            {
                //註冊檔設定
                e.RestoreFromRegistry();
                //傳入引數，記錄後續的動作
                setFlag.Invoke(!e.Visible);
                if (!e.Visible && e.DialogResult != DialogResult.Yes)
                {
                    // A suppressed box never appears, so the caller gets the answer given the last
                    // time, or No when no Yes answer was saved.
                    e.DialogResult = DialogResult.No;
                }
            };
            // On close the checkbox state is saved under the same key and passed through setFlag
            // again, so the flag matches what the user left ticked.
            dlg.Closed += (s, e) =>
            {
                //寫入註冊檔
                e.SaveToRegistry();
                //傳入引數，記錄後續的動作
                setFlag.Invoke(!e.Visible);
            };

            // The wait form is closed first so it does not stay over the modal box.
            CloseSplashScreen();
            return XtraMessageBox.Show(dlg);
        }

        DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            CloseSplashScreen();
            return XtraMessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>
        /// Asks whether to send a report, using errorTitle as the start of the question; nothing is
        /// built or sent unless the user answers Yes.
        /// </summary>
        void ShowExceptionErrorMessgeBox(string errorTitle, string errorFeature, int errorCode, string otherErrorReason)
        {
            if (ShowMessageBox($"{errorTitle}，是否自動傳送錯誤報告給開發者？\n（只會傳錯誤報告，不含任何個人資料）", m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                TryCatchResult_Model Result_Info = new TryCatchResult_Model
                {
                    Feature = errorFeature,
                    ErrorCode = errorCode,
                    ErrorReason = otherErrorReason
                };
                // After sending, a confirmation box is shown, which also closes any wait form
                // through ShowMessageBox.
                AutoSendErrorToDiscord(Result_Info);
                ShowMessageBox("錯誤報告已自動傳送給開發者！\n謝謝您的協助～", "已傳送", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Shows the wait form only when none is visible, so repeated calls just update the caption
        /// and description of the form already open.
        /// </summary>
        void ShowSplashScreen(string description)
        {
            if (!splashScreenManager1.IsSplashFormVisible)
            {
                splashScreenManager1.ShowWaitForm();
            }

            splashScreenManager1.SetWaitFormCaption(tempLangModel.PleaseWait);
            splashScreenManager1.SetWaitFormDescription(description);
        }

        /// <summary>
        /// The visibility check lets every dialog helper call this whether or not a wait form is
        /// open.
        /// </summary>
        void CloseSplashScreen()
        {
            if (splashScreenManager1.IsSplashFormVisible)
            {
                splashScreenManager1.CloseWaitForm();
            }
        }

        string TotalByteCheck()
        {
            string result = string.Empty;
            // CalByteTotal returns a pair; Item1 becomes R_int and Item2 becomes T_int, and each
            // is compared with the coupler's byte limit below.
            var R_result = CalByteTotal(_GXSeriesBusChildList);

            // One list entry is left out of the count, so 66 entries give 65 > 64 and add the
            // warning, while 65 entries give 64 and add nothing; the message shows the full Count.
            if (_GXSeriesBusChildList.Count-1 > 64)
            {
                result += $"{m_LocalMessage_Model.MessageInfo_83}{_GXSeriesBusChildList.Count}\n";
            }

            var R_int = R_result.Item1;
            var T_int = R_result.Item2;

            // The first matching branch wins: GF2 names must match exactly, GX-CL names only need
            // to be contained. A coupler that matches no branch gets no byte check, only the
            // module count check above.
            if (FmMain.CurrentOnlineCouplerName == "GF2-C003T" || FmMain.CurrentOnlineCouplerName.Contains("GX-CL130"))
            {
                // Each side gets its own status text, MessageInfo_87 when over and MessageInfo_86
                // otherwise, but both lines are added once either side is over. For example, R_int
                // 500 and T_int 300 add both lines, the first with MessageInfo_87 and the second
                // with MessageInfo_86.
                string R_msg = (R_int > 496) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                string T_msg = (T_int > 496) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                if ((R_int > 496) || (T_int > 496))
                {
                    // The byte lines are added after any module count warning, so one string can
                    // hold both.
                    result += $"{m_LocalMessage_Model.MessageInfo_84}{R_int}/496 Bytes {R_msg}\n" +
                              $"{m_LocalMessage_Model.MessageInfo_85}{T_int}/496 Bytes {T_msg}\n" +
                              $"{m_LocalMessage_Model.MessageInfo_88}";
                }
            }
            else if (FmMain.CurrentOnlineCouplerName == "GF2-C002T" || FmMain.CurrentOnlineCouplerName.Contains("GX-CL120"))
            {
                // Same rule with a limit of 512 bytes; exactly 512 on a side is still within the
                // limit because the test is strictly greater.
                string R_msg = (R_int > 512) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                string T_msg = (T_int > 512) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                if ((R_int > 512) || (T_int > 512))
                {
                    result += $"{m_LocalMessage_Model.MessageInfo_84}{R_int}/512 Bytes {R_msg}\n" +
                              $"{m_LocalMessage_Model.MessageInfo_85}{T_int}/512 Bytes {T_msg}\n" +
                              $"{m_LocalMessage_Model.MessageInfo_88}";
                }
            }
            else if (FmMain.CurrentOnlineCouplerName == "GF2-C001T" || FmMain.CurrentOnlineCouplerName.Contains("GX-CL140") || FmMain.CurrentOnlineCouplerName == "GF2-C004T" || FmMain.CurrentOnlineCouplerName.Contains("GX-CL110"))
            {
                // Four couplers share the 1024 byte limit; for example, R_int 1025 with T_int 800
                // reports both lines, only the first marked as over.
                string R_msg = (R_int > 1024) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                string T_msg = (T_int > 1024) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                if ((R_int > 1024) || (T_int > 1024))
                {
                    result += $"{m_LocalMessage_Model.MessageInfo_84}{R_int}/1024 Bytes {R_msg}\n" +
                              $"{m_LocalMessage_Model.MessageInfo_85}{T_int}/1024 Bytes {T_msg}\n" +
                              $"{m_LocalMessage_Model.MessageInfo_88}";
                }
            }
            else if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL150"))
            {
                // Only names containing GX-CL150 reach this 288 byte limit.
                string R_msg = (R_int > 288) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                string T_msg = (T_int > 288) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                if ((R_int > 288) || (T_int > 288))
                {
                    result += $"{m_LocalMessage_Model.MessageInfo_84}{R_int}/288 Bytes {R_msg}\n" +
                              $"{m_LocalMessage_Model.MessageInfo_85}{T_int}/288 Bytes {T_msg}\n" +
                              $"{m_LocalMessage_Model.MessageInfo_88}";
                }
            }

            // An empty result means every check passed; otherwise the text holds the warnings in
            // the order they were found.
            return result;
        }


        #endregion
    }
}
