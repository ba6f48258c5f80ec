/*
 * Wraps the control's message boxes and wait form in small helpers. Each dialog helper first
 * closes a visible wait form, so it is gone before a box appears. The two don't-show-again helpers
 * keep the checkbox state under the given registry key: on Load the saved state is restored and
 * reported through setFlag, and on Closed it is saved and reported again. The error helper asks
 * through ShowMessageBox and, on Yes, hands a result model to AutoSendErrorToDiscord. TrySet and
 * TryGet repeat a call up to a retry count.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace i_Designer.ViewModels.OnlineModuleSetting
{
    public partial class UcNemoSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        private void ShowOkMsgWithDontShowAgain(string registryKey, Func<bool> getFlag, Action<bool> setFlag, string caption, string message)
        {
            var msgBoxArgs = new XtraMessageBoxArgs
            {
                Caption = caption,
                Text = message,
                Buttons = new[] { DialogResult.OK },
                Icon = Properties.Resources.info,
                DoNotShowAgainCheckBoxVisible = true,
                DoNotShowAgainCheckBoxText = m_LocalMessage_Model.MessageInfo_77,
                RegistryKey = registryKey
            };

            // On Load the saved choice is read back first; a suppressed box has e.Visible false,
            // so setFlag receives true.
            msgBoxArgs.Load += (s, e) =>
            {
                e.RestoreFromRegistry();
                setFlag(!e.Visible); // 根據有沒被勾選，更新旗標
            };

            // Saving on Closed lets the next call with the same registry key restore the checked
            // box and skip the dialog.
            msgBoxArgs.Closed += (s, e) =>
            {
                e.SaveToRegistry();
                setFlag(!e.Visible); // 根據有沒被勾選，更新旗標
            };

            CloseSplashScreen();
            XtraMessageBox.Show(msgBoxArgs);
        }
        /// <summary>
        /// Yes/No variant; a suppressed box returns the Yes saved with it, else No.
        /// </summary>
        private DialogResult ShowYesNoMsgWithDontShowAgain(string registryKey, Func<bool> getFlag, Action<bool> setFlag, string caption, string message)
        {
            var msgBoxArgs = new XtraMessageBoxArgs
            {
                Caption = caption,
                Text = message,
                Buttons = new[] { DialogResult.Yes, DialogResult.No },
                Icon = Properties.Resources.info,
                DoNotShowAgainCheckBoxVisible = true,
                DoNotShowAgainCheckBoxText = m_LocalMessage_Model.MessageInfo_77,
                RegistryKey = registryKey
            };

            // Same restore-then-report step as the OK variant, with an extra check of the result a
            // suppressed box will return.
            msgBoxArgs.Load += (s, e) =>
            {
                e.RestoreFromRegistry();
                setFlag(!e.Visible);

                if (e.Visible == false && e.DialogResult != DialogResult.Yes)
                {
                    // A hidden box returns the Yes saved with it, else No.
                    e.DialogResult = DialogResult.No;
                }
            };

            msgBoxArgs.Closed += (s, e) =>
            {
                e.SaveToRegistry();
                setFlag(!e.Visible);
            };

            CloseSplashScreen();
            return XtraMessageBox.Show(msgBoxArgs);
        }
        /// <summary>
        /// Closes a visible wait form before showing the standard box, the same check
        /// CloseSplashScreen makes.
        /// </summary>
        private DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (splashScreenManager1.IsSplashFormVisible)
            {
                splashScreenManager1.CloseWaitForm();
            }
            return XtraMessageBox.Show(text, caption, buttons, icon);
        }
        private void ShowExceptionErrorMessgeBox(string errorTitle, string errorFeature, int errorCode, string otherErrorReason)
        {
            DialogResult MsgResult = ShowMessageBox(errorTitle + "，是否自動傳送錯誤報告給開發者？\n（只會傳錯誤報告，不含任何個人資料）", m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            // Only a Yes reply builds and sends the report; on No the method just returns.
            if (MsgResult == DialogResult.Yes)
            {
                var onlineError = new i_Designer.Service.OtherService.Models.TryCatchResult_Model() { Feature = errorFeature, ErrorCode = errorCode, ErrorReason = otherErrorReason };
                AutoSendErrorToDiscord(onlineError);
                // 顯示訊息
                MsgResult = ShowMessageBox("錯誤報告已自動傳送給開發者！\n謝謝您的協助～", "已傳送", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// The wait form is shown only when not already visible, so repeated calls only update the
        /// caption and description of the same form.
        /// </summary>
        private void ShowSplashScreen(string description)
        {
            // 確保 WaitForm 顯示
            if (!splashScreenManager1.IsSplashFormVisible)
            {
                splashScreenManager1.ShowWaitForm();
            }

            // 設定標題與描述
            splashScreenManager1.SetWaitFormCaption(tempLangModel.PleaseWait);
            splashScreenManager1.SetWaitFormDescription(description);
        }
        private void CloseSplashScreen()
        {
            if (splashScreenManager1.IsSplashFormVisible)
            {
                splashScreenManager1.CloseWaitForm();
            }
        }
        /// <summary>
        /// Calls action until it returns true or maxRetries attempts are used, running failLog
        /// after each false. With the default 3, results false, false, true run failLog twice and
        /// successLog once, and return true. A maxRetries of zero or less returns false without
        /// calling action. Exceptions from action are not caught here.
        /// </summary>
        private bool TrySet(Func<bool> action, Action successLog = null, Action failLog = null, int maxRetries = 3)
        {
            for (int attempt = 1; attempt <= maxRetries; attempt++)
            {
                bool result = action();

                if (result)
                {
                    successLog?.Invoke();
                    return true;
                }
                else
                {
                    failLog?.Invoke();
                }
            }
            return false;
        }
        /// <summary>
        /// Unlike TrySet, a thrown exception counts as a failure: failLog runs and the getter is
        /// called again. After maxRetries throws, default(T) is returned, such as null for
        /// reference types or 0 for int, so that value may also mean every attempt failed.
        /// </summary>
        private T TryGet<T>(Func<T> getter, Action failLog = null, int maxRetries = 3)
        {
            for (int attempt = 1; attempt <= maxRetries; attempt++)
            {
                try
                {
                    return getter();
                }
                catch
                {
                    failLog?.Invoke();
                }
            }
            return default(T);
        }
    }
}
