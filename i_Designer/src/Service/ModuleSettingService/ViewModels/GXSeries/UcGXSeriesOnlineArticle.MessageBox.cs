/*
 * Wraps the control's modal message boxes and its wait form, and builds a bus-size warning text.
 * Every box here is shown through a path that first closes the wait form opened by
 * ShowSplashScreen, so the two never overlap; splashScreenManager1 is the state they share. The
 * yes/no prompt can be suppressed through a registry-stored checkbox, and it reports that state
 * through a setter the caller supplies. TotalByteCheck only returns text for the caller to show,
 * and an empty string means nothing exceeded a limit.
 */
namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
	using global::i_Designer.Properties;
	using System;
	using System.Linq;
	using global::i_Designer.Service.LanguageSwitchService.Models.General;
	using global::i_Designer.Service.OtherService.Models;
	using global::i_Designer.Service.ModuleSettingService.Models.GXSeries;
	using global::i_Designer.Service.SubModuleManagerSerivce.ViewModels;
	using DevExpress.XtraEditors;

	internal partial class UcGXSeriesOnlineArticle : XtraUserControl
	{
		/// <summary>
		/// Shows a Yes/No box with a don't-show-again checkbox whose state is kept under
		/// registryKey. setFlag receives true while the prompt is suppressed, both when the box
		/// loads and when it closes, so the caller's flag follows the checkbox.
		/// </summary>
		private System.Windows.Forms.DialogResult ShowYesNoMsgWithDontShowAgain(string registryKey, Func<bool> getFlag, Action<bool> setFlag, string caption, string message)
		{
			var args = new DevExpress.XtraEditors.XtraMessageBoxArgs()
			{
				Caption = caption,
				Text = message,
				Buttons = new System.Windows.Forms.DialogResult[]
				{
					System.Windows.Forms.DialogResult.Yes, System.Windows.Forms.DialogResult.No
				},
				Icon = Resources.info,
				DoNotShowAgainCheckBoxVisible = true,
				DoNotShowAgainCheckBoxText = m_LocalMessage_Model.MessageInfo_77,
				RegistryKey = registryKey
			};

			args.Load += (s, e) =>
			{
				// Restoring first reads the saved checkbox state and answer, so Visible reflects
				// whether the prompt should appear at all.
				e.RestoreFromRegistry();
				setFlag(!e.Visible);
				if (!e.Visible && e.DialogResult != System.Windows.Forms.DialogResult.Yes)
				{
					// A suppressed prompt gives the answer saved with it, or No when no Yes
					// answer was saved.
					e.DialogResult = System.Windows.Forms.DialogResult.No;
				}
			};

			args.Closed += (s, e) =>
			{
				// Saving on close records the checkbox and the chosen button under registryKey for
				// the next call's Load.
				e.SaveToRegistry();
				setFlag(!e.Visible);
			};
			CloseSplashScreen();
			return DevExpress.XtraEditors.XtraMessageBox.Show(args);
		}

		/// <summary>
		/// Plain boxes pass through here so the wait form is closed before the box appears; returns
		/// the button the user pressed.
		/// </summary>
		private System.Windows.Forms.DialogResult ShowMessageBox(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
		{
			CloseSplashScreen();
			return DevExpress.XtraEditors.XtraMessageBox.Show(text, caption, buttons, icon);
		}

		private void ShowExceptionErrorMessgeBox(string errorTitle, string errorFeature, int errorCode, string otherErrorReason)
		{
			// Only a Yes answer builds and sends the report, and No ends the method with nothing
			// sent; errorTitle is placed before a fixed question about sending an error report.
			if (ShowMessageBox(errorTitle + "，是否自動傳送錯誤報告給開發者？\n（只會傳錯誤報告，不含任何個人資料）", m_LocalMessage_Model.MessageInfo_8, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.Yes)
			{
				var errorResultModel = new TryCatchResult_Model()
				{
					Feature = errorFeature,
					ErrorCode = errorCode,
					ErrorReason = otherErrorReason
				};

				AutoSendErrorToDiscord(errorResultModel);
				ShowMessageBox("錯誤報告已自動傳送給開發者！\n謝謝您的協助～", "已傳送", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
		}

		private void ShowSplashScreen(string description)
		{
			// The visibility guard lets repeated calls reuse one wait form and only replace its
			// caption and description.
			if (!splashScreenManager1.IsSplashFormVisible)
			{
				splashScreenManager1.ShowWaitForm();
			}

			splashScreenManager1.SetWaitFormCaption(tempLangModel.PleaseWait);
			splashScreenManager1.SetWaitFormDescription(description);
		}

		private void CloseSplashScreen()
		{
			// The visibility check makes closing harmless when no wait form is open, since
			// ShowMessageBox calls this before every box.
			if (splashScreenManager1.IsSplashFormVisible)
			{
				splashScreenManager1.CloseWaitForm();
			}
		}

		/// <summary>
		/// Collects warning lines into one string. Device bytes come from Item1 and stack bytes
		/// from Item2 of CalByteTotal's result.
		/// </summary>
		string TotalByteCheck()
		{
			string msgstr = string.Empty;
			var result = SubModuleRules_Info.CalByteTotal(_GXSeriesBusChildList);
			//顯示子網數為65的警示訊息
			if ((_GXSeriesBusChildList.Count - 1) > 64)
			{
				// Count − 1 > 64 holds from 66 entries up: with 66 entries this line shows 66, and
				// with 65 no line is added.
				msgstr += $"{m_LocalMessage_Model.MessageInfo_83}{_GXSeriesBusChildList.Count}\n";
			}
			//計算子網總bytes數量
			int totalStackBytes = result.Item2;
			int totalDeviceBytes = result.Item1;

			//gf2-c003t和gx-cl130最大佈線長度是496 bytes, 超過496 Bytes顯示警示
			if (FmMain.CurrentOnlineCouplerName == "GF2-C003T" || FmMain.CurrentOnlineCouplerName.Contains("GX-CL130"))
			{
				// Example: device 500 and stack 300 bytes tag the first line with MessageInfo_87
				// and the second with MessageInfo_86, since only 500 > 496.
				string sendAlertMsg = totalDeviceBytes > 496 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
				string getAlertMsg = totalStackBytes > 496 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;

				if (totalDeviceBytes > 496 || totalStackBytes > 496)
				{
					msgstr += $"{m_LocalMessage_Model.MessageInfo_84}{totalDeviceBytes}/496 Bytes {sendAlertMsg}\n" +
						$"{m_LocalMessage_Model.MessageInfo_85}{totalStackBytes}/496 Bytes {getAlertMsg}\n" +
						m_LocalMessage_Model.MessageInfo_88;
				}
			}//gf2-c002t和gx-cl120最大佈線長度是512 bytes, 超過512顯示警示
			else if (FmMain.CurrentOnlineCouplerName == "GF2-C002T" || FmMain.CurrentOnlineCouplerName.Contains("GX-CL120"))
			{
				string sendAlertMsg = totalDeviceBytes > 512 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
				string getAlertMsg = totalStackBytes > 512 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;

				if (totalDeviceBytes > 512 || totalStackBytes > 512)
				{
					msgstr += $"{m_LocalMessage_Model.MessageInfo_84}{totalDeviceBytes}/512 Bytes {sendAlertMsg}\n" +
						$"{m_LocalMessage_Model.MessageInfo_85}{totalStackBytes}/512 Bytes {getAlertMsg}\n" +
						m_LocalMessage_Model.MessageInfo_88;
				}
			}//gf2-c001t/gf2-c004t和gx-cl140/gx-cl110最大佈線長度是1024 bytes, 超過1024顯示警示
			else if (FmMain.CurrentOnlineCouplerName == "GF2-C001T" || FmMain.CurrentOnlineCouplerName.Contains("GX-CL140") ||
						FmMain.CurrentOnlineCouplerName == "GF2-C004T" || FmMain.CurrentOnlineCouplerName.Contains("GX-CL110"))
			{
				string sendAlertMsg = totalDeviceBytes > 1024 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
				string getAlertMsg = totalStackBytes > 1024 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;

				if (totalDeviceBytes > 1024 || totalStackBytes > 1024)
				{
					msgstr += $"{m_LocalMessage_Model.MessageInfo_84}{totalDeviceBytes}/1024 Bytes {sendAlertMsg}\n" +
						$"{m_LocalMessage_Model.MessageInfo_85}{totalStackBytes}/1024 Bytes {getAlertMsg}\n" +
						m_LocalMessage_Model.MessageInfo_88;
				}
			}//gx-cl150最大佈線長度是72 bytes, 超過72顯示警示
			else if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL150"))
			{
				// With the 72-byte limit, device 80 and stack 40 bytes still produce both lines,
				// with only the device line tagged as over.
				string sendAlertMsg = totalDeviceBytes > 72 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
				string getAlertMsg = totalStackBytes > 72 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;

				if (totalDeviceBytes > 72 || totalStackBytes > 72)
				{
					msgstr += $"{m_LocalMessage_Model.MessageInfo_84}{totalDeviceBytes}/72 Bytes {sendAlertMsg}\n" +
						$"{m_LocalMessage_Model.MessageInfo_85}{totalStackBytes}/72 Bytes {getAlertMsg}\n" +
						m_LocalMessage_Model.MessageInfo_88;
				}
			}

			// Any count warning comes before the byte lines in the returned text.
			return msgstr;
		}
	}
}
