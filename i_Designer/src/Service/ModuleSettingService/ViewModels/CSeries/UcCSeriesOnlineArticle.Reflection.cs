/*
 * Adds message-box, wait-form and size-check helpers to the control. Each message-box helper first
 * calls CloseSplashScreen, so an open wait form is closed before any dialog appears. The two "do
 * not show again" helpers keep the checkbox state under a caller-supplied registry key and report
 * whether the box is suppressed through the caller's setFlag callback. ShowExceptionErrorMessgeBox
 * builds on ShowMessageBox to offer an error report. TotalByteCheck returns the text of any limit
 * warnings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using i_Designer.Properties;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.LanguageSwitchService.Models.General;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Shows an OK-only info box whose checkbox text comes from MessageInfo_77; once the user
        /// ticks it, later calls with the same registryKey stay hidden.
        /// </summary>
        private void ShowOkMsgWithDontShowAgain(string registryKey, Func<bool> getFlag, Action<bool> setFlag, string caption, string message)
        {
            XtraMessageBoxArgs xtraMessageBoxArgs = new XtraMessageBoxArgs
            {
                Caption = caption,
                Text = message,
                Buttons = new DialogResult[1]
                {
                    DialogResult.OK
                },
                Icon = Resources.info,
                DoNotShowAgainCheckBoxVisible = true,
                DoNotShowAgainCheckBoxText = m_LocalMessage_Model.MessageInfo_77,
                RegistryKey = registryKey
            };
            xtraMessageBoxArgs.Load += delegate (object s, XtraMessageBoxLoadArgs e)
            {
                // RestoreFromRegistry reads the saved state before display, so e.Visible is false
                // when the user suppressed this box earlier; setFlag then receives true.
                e.RestoreFromRegistry();
                setFlag(!e.Visible);
            };
            xtraMessageBoxArgs.Closed += delegate (object s, XtraMessageBoxClosedArgs e)
            {
                // Persists the checkbox state under registryKey so the next Load can restore it,
                // then passes the same suppression state to setFlag.
                e.SaveToRegistry();
                setFlag(!e.Visible);
            };
            XtraMessageBoxArgs args = xtraMessageBoxArgs;
            CloseSplashScreen();
            XtraMessageBox.Show(args);
        }

        /// <summary>
        /// Behaves like ShowOkMsgWithDontShowAgain but offers Yes and No and returns the chosen
        /// answer.
        /// </summary>
        private DialogResult ShowYesNoMsgWithDontShowAgain(string registryKey, Func<bool> getFlag, Action<bool> setFlag, string caption, string message)
        {
            XtraMessageBoxArgs xtraMessageBoxArgs = new XtraMessageBoxArgs
            {
                Caption = caption,
                Text = message,
                Buttons = new DialogResult[2]
                {
                    DialogResult.Yes,
                    DialogResult.No
                },
                Icon = Resources.info,
                DoNotShowAgainCheckBoxVisible = true,
                DoNotShowAgainCheckBoxText = m_LocalMessage_Model.MessageInfo_77,
                RegistryKey = registryKey
            };
            xtraMessageBoxArgs.Load += delegate (object s, XtraMessageBoxLoadArgs e)
            {
                e.RestoreFromRegistry();
                setFlag(!e.Visible);
                // A suppressed box returns the answer saved with it, or No when no Yes was saved.
                if (!e.Visible && e.DialogResult != DialogResult.Yes)
                {
                    e.DialogResult = DialogResult.No;
                }
            };
            xtraMessageBoxArgs.Closed += delegate (object s, XtraMessageBoxClosedArgs e)
            {
                e.SaveToRegistry();
                setFlag(!e.Visible);
            };
            XtraMessageBoxArgs args = xtraMessageBoxArgs;
            CloseSplashScreen();
            // The result is either the user's click or, when suppressed, the value set during
            // Load.
            return XtraMessageBox.Show(args);
        }

        private DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            CloseSplashScreen();
            return XtraMessageBox.Show(text, caption, buttons, icon);
        }
        private void ShowExceptionErrorMessgeBox(string errorTitle, string errorFeature, int errorCode, string otherErrorReason)
        {
            // Only a Yes answer builds the report and sends it; No or closing the box does nothing
            // further.
            if (ShowMessageBox(errorTitle + "，是否自動傳送錯誤報告給開發者？\n（只會傳錯誤報告，不含任何個人資料）", m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
            {
                TryCatchResult_Model tryCatchResult_Model = new TryCatchResult_Model
                {
                    Feature = errorFeature,
                    ErrorCode = errorCode,
                    ErrorReason = otherErrorReason
                };
                // The model carries the caller's feature name, numeric code and free-text reason
                // unchanged.
                AutoSendErrorToDiscord(tryCatchResult_Model);
                ShowMessageBox("錯誤報告已自動傳送給開發者！\n謝謝您的協助", "已傳送", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void ShowSplashScreen(string description)
        {
            // Opens the wait form only when none is visible, so repeated calls reuse one form and
            // just update its caption and description.
            if (!splashScreenManager1.IsSplashFormVisible)
            {
                splashScreenManager1.ShowWaitForm();
            }
            splashScreenManager1.SetWaitFormCaption(tempLangModel.PleaseWait);
            splashScreenManager1.SetWaitFormDescription(description);
        }

        private void CloseSplashScreen()
        {
            // The visibility check makes this call harmless when no wait form is open, which lets
            // every message-box helper call it unconditionally.
            if (splashScreenManager1.IsSplashFormVisible)
            {
                splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// Returns an empty string when all limits hold; otherwise returns warning lines the caller
        /// can show.
        /// </summary>
        private string TotalByteCheck()
        {
            string result = string.Empty;
            // CalByteTotal yields two byte totals for _CSeriesBusChildList, each checked below
            // against a 1024-byte limit.
            var (item, item2) = SubModuleRules_Info.CalByteTotal(_CSeriesBusChildList);
            // One entry is left out of the count, so 65 entries give 64 and pass, while 66 give 65
            // and add a warning showing 66.
            if (_CSeriesBusChildList.Count - 1 > 64)
            {
                result = result + m_LocalMessage_Model.MessageInfo_83 + _CSeriesBusChildList.Count + "\n";
            }
            int num = item;
            int num2 = item2;
            // Each total gets its own status text: for example, totals of 1100 and 900 give
            // MessageInfo_87 and MessageInfo_86.
            string text = ((num > 1024) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86);
            string text2 = ((num2 > 1024) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86);
            // When either total exceeds 1024, both totals are listed, followed by MessageInfo_88.
            if (num > 1024 || num2 > 1024)
            {
                result += m_LocalMessage_Model.MessageInfo_84 + num + "/1024 Bytes " + text + "\n" + m_LocalMessage_Model.MessageInfo_85 + num2 + "/1024 Bytes " + text2 + "\n" + m_LocalMessage_Model.MessageInfo_88;
            }
            return result;
        }

        /// <summary>
        /// Disposes the designer component container only on an explicit dispose, then lets the
        /// base control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
