/*
 * Starts firmware updates for the connected module and runs them, along with searches, saves and
 * imports, on a BackgroundWorker. FirmwareUpdate picks a path from FmMain.currentOnlineMode and
 * loads the update file into shared byte arrays (readBinData, binFileDate1 to binFileDate3). It
 * then opens the link, disables the controls, sets m_CurrentProcessTag and starts the worker.
 * BackgroundWorker_DoWork reads the same tag and mode to choose a process method, which streams
 * the buffered bytes to the device and reports progress that BackgroundWorker_ProgressChanged
 * copies into the status bar. The buffers and the tag must be set before RunWorkerAsync, and the
 * mode must stay unchanged while the worker runs, because both sides branch on it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Fentavex.idesigner.FENTAVEXLib;
using ENUMS = i_Designer.ENUMS;
using Math = System.Math;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using i_Designer.Service.OtherService.Models;
using i_Designer.ViewModels.OnlineDebugger;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
	internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Only the master branch uses path, and only when it is non-empty. The gateway and slave
		/// branches always read from a dialog or from the bundled list file. Cancelling any dialog
		/// returns before the link or the controls are touched.
		/// </summary>
		public void FirmwareUpdate(string path = "")
		{
			if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.MS_MODE || FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.MS_UPDATE_MODE)
			{
				if (path != "")
				{
					this.m_FS = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None);
				}
				else
				{
					OpenFileDialog openFileDialog = new OpenFileDialog();
					openFileDialog.Title = this.m_LocalMessage_Model.MessageInfo_34 + "(" + FmMain.CurrentOnlineModuleName + ")";
					openFileDialog.Filter = "Dff File (*.dff)|*.dff";
					openFileDialog.InitialDirectory = "\\";
					if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
					{
						return;
					}
					this.m_FS = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.None);
				}
				// The whole file is buffered here so MS_FirmwareUpdateProcess can read it on the
				// worker thread after the stream has been closed.
				this.readBinData = new byte[this.m_FS.Length];
				this.m_FS.Read(this.readBinData, 0, (int)this.m_FS.Length);
				// Bytes 6 to 9 are combined little-endian and then XORed with a fixed mask. For
				// example, bytes 01 02 03 04 give 0x04030201 before the mask is applied. Addition
				// binds tighter than ^, so the mask applies to the whole word.
				this.fileChecksum = (uint)(this.readBinData[6] + (this.readBinData[7] << 8) + (this.readBinData[8] << 16) + (this.readBinData[9] << 24) ^ 0x78787878U);
				this.m_FS.Close();
				// Drops any current RTU context before opening the master COM port from settings
				// at 115200 baud, 8 data bits, no parity and one stop bit.
				this.m_ModbusCtx.GenDisConnCtxByRTU();
				this.m_ModbusCtx.GenConnCtxBySerialPort(i_Designer.Properties.Settings.Default.MSeriesMSComName, 115200, 8, StopBits.One, Parity.None);
				// When the IAP check reports the application block, UseIAP is called and the user
				// is told. The second GenConnCtxBySerialPort call below is the one whose result
				// decides whether the update runs.
				if (this.m_MSeriesMSGeneral.CheckIAP(0).Contains("APPBlock"))
				{
					this.m_MSeriesMSGeneral.UseIAP(0);
					this.ShowMessageBox(this.m_LocalMessage_Model.MessageInfo_3, this.m_LocalMessage_Model.MessageInfo_9, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
				// On failure the device is disconnected and the status and progress items are
				// hidden and reset, so the screen goes back to idle.
				if (!this.m_ModbusCtx.GenConnCtxBySerialPort(i_Designer.Properties.Settings.Default.MSeriesMSComName, 115200, 8, StopBits.One, Parity.None))
				{
					this.PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, this.m_LocalLog_Model.PrintLogInfo_35);
					this.ShowMessageBox(this.m_LocalMessage_Model.MessageInfo_35, this.m_LocalMessage_Model.MessageInfo_8, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					this.DeviceDisConnect();
					this.m_BarStatus.Visibility = BarItemVisibility.Never;
					this.m_BarProgress.Visibility = BarItemVisibility.Never;
					this.m_BarProgress.EditValue = 0;
					return;
				}
				// Controls are disabled only once the link is up. The tag must be set before
				// RunWorkerAsync because DoWork dispatches on it.
				this.DisableAllControl();
				this.m_BarStatus.Visibility = BarItemVisibility.Always;
				this.m_BarProgress.Visibility = BarItemVisibility.Always;
				this.m_BarProgress.EditValue = 0;
				this.PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, this.m_LocalLog_Model.PrintLogInfo_18);
				this.m_CurrentProcessTag = "FirmwareUpdate";
				this.m_BackgroundWorker.RunWorkerAsync();
				return;
			}
			else if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.GWRM01N_MODE || FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.GWRM02N_MODE)
			{
				string[] array = ((IModule_Model)this._MSeriesBusChildList.Find((MSeriesBusChild m) => m.ID == FmMain.CurrentOnlineGUID.ToString()).CurrentGatewayModel).FirmwareVersion.Split(new char[]
				{
					'.'
				});
				// Weights the first three version parts as hundreds, tens and units. For example,
				// "2.1.1" gives 200 + 10 + 1 = 211, which is below 212 and takes the bundled
				// multi-image path, while "2.1.2" gives 212 and asks for a single file.
				int num = int.Parse(array[0]) * 100 + int.Parse(array[1]) * 10 + int.Parse(array[2]);
				if (num < 212)
				{
					// The list file holds one file name per line, taken relative to its own
					// folder. Entries 0, 1 and 2 are loaded into binFileDate1, binFileDate2 and
					// binFileDate3, the images GW_FirmwareUpdateSteps applies in order for the
					// oldest gateway version.
					string directoryName = Path.GetDirectoryName(Application.StartupPath + "/firm/GWupdatefile/GWUpdate_v212r.fentavex");
					List<string> list = this.ReadFileLines(Application.StartupPath + "/firm/GWupdatefile/GWUpdate_v212r.fentavex");
					this.GWBinPathList = this.AddPrefixToList(list, directoryName);
					try
					{
						this.m_FS1 = new FileStream(this.GWBinPathList[0] ?? "", FileMode.Open, FileAccess.Read, FileShare.None);
						this.binFileDate1 = null;
						// Each buffer is 18 bytes longer than its file, and those trailing bytes
						// stay zero. The worker reads a 12-byte header and then packet data from
						// offset 12.
						this.binFileDate1 = new byte[18L + this.m_FS1.Length];
						this.m_FS1.Read(this.binFileDate1, 0, (int)this.m_FS1.Length);
						this.m_FS1.Close();
					}
					catch (Exception ex)
					{
						// A missing or unreadable image, or a list with fewer than three entries,
						// is shown and returns here before any control is disabled, so no update
						// starts.
						this.ShowMessageBox(ex.Message, this.m_LocalMessage_Model.MessageInfo_8, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						return;
					}
					try
					{
						this.m_FS2 = new FileStream(this.GWBinPathList[1] ?? "", FileMode.Open, FileAccess.Read, FileShare.None);
						this.binFileDate2 = null;
						this.binFileDate2 = new byte[18L + this.m_FS2.Length];
						this.m_FS2.Read(this.binFileDate2, 0, (int)this.m_FS2.Length);
						this.m_FS2.Close();
					}
					catch (Exception ex)
					{
						this.ShowMessageBox(ex.Message, this.m_LocalMessage_Model.MessageInfo_8, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						return;
					}
					try
					{
						this.m_FS3 = new FileStream(this.GWBinPathList[2] ?? "", FileMode.Open, FileAccess.Read, FileShare.None);
						this.binFileDate3 = null;
						this.binFileDate3 = new byte[18L + this.m_FS3.Length];
						this.m_FS3.Read(this.binFileDate3, 0, (int)this.m_FS3.Length);
						this.m_FS3.Close();
					}
					catch (Exception ex)
					{
						this.ShowMessageBox(ex.Message, this.m_LocalMessage_Model.MessageInfo_8, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						return;
					}
					this.DisableAllControl();
					this.m_BarStatus.Visibility = BarItemVisibility.Always;
					this.m_BarProgress.Visibility = BarItemVisibility.Always;
					this.m_BarProgress.EditValue = 0;
					// ProgressPercentage is reset because GW_FirmwareUpdateSteps builds on its
					// current value with increments and Math.Min.
					this.ProgressPercentage = 0;
					this.PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, this.m_LocalLog_Model.PrintLogInfo_18);
					this.m_CurrentProcessTag = "FirmwareUpdate";
					this.m_BackgroundWorker.RunWorkerAsync();
					return;
				}
				else if (num >= 212)
				{
					// Gateways at 212 or above take one user-chosen .bin into binFileDate3, which
					// is the only buffer the single-stage path reads.
					OpenFileDialog openFileDialog2 = new OpenFileDialog();
					openFileDialog2.Title = this.m_LocalMessage_Model.MessageInfo_34 + "(" + FmMain.CurrentOnlineModuleName + ")";
					openFileDialog2.Filter = "Binary File (*.bin)|*.bin";
					openFileDialog2.InitialDirectory = "\\";
					if (openFileDialog2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						this.m_FS3 = new FileStream(openFileDialog2.FileName, FileMode.Open, FileAccess.Read, FileShare.None);
						this.binFileDate3 = null;
						this.binFileDate3 = new byte[18L + this.m_FS3.Length];
						this.m_FS3.Read(this.binFileDate3, 0, (int)this.m_FS3.Length);
						this.m_FS3.Close();
						this.DisableAllControl();
						this.m_BarStatus.Visibility = BarItemVisibility.Always;
						this.m_BarProgress.Visibility = BarItemVisibility.Always;
						this.m_BarProgress.EditValue = 0;
						this.ProgressPercentage = 0;
						this.PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, this.m_LocalLog_Model.PrintLogInfo_18);
						this.m_CurrentProcessTag = "FirmwareUpdate";
						this.m_BackgroundWorker.RunWorkerAsync();
						return;
					}
				}
			}
			else if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.SLAVES_IO_MODE)
			{
				OpenFileDialog openFileDialog3 = new OpenFileDialog();
				openFileDialog3.Title = this.m_LocalMessage_Model.MessageInfo_34 + "(" + FmMain.CurrentOnlineModuleName + ")";
				openFileDialog3.Filter = "BIN File (*.bin)|*.bin";
				openFileDialog3.InitialDirectory = "\\";
				if (openFileDialog3.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					FileStream fileStream = System.IO.File.Open(openFileDialog3.FileName, FileMode.Open, FileAccess.Read, FileShare.None);
					this.binFileDate2 = new byte[18L + fileStream.Length];
					fileStream.Read(this.binFileDate2, 0, (int)fileStream.Length);
					fileStream.Close();
					MSeriesBus mseriesBus = FmMain.m_MSeriesOnlineBus.FindAll((MSeriesBus m) => m.BusGUID == this.EditBusGuid)[0];
					// The major version of the first child's slave firmware sets the value byte 5
					// of the file must hold: 73 for major 1, 74 for major 2 and 75 for major 3.
					// Any other major skips this check.
					string s = ((IModule_Model)this._MSeriesBusChildList[0].CurrentSimpleSlaveModel).FirmwareVersion.Split(new char[]
					{
						'.'
					})[0];
					if (s == "1" && this.binFileDate2[5] != 73)
					{
						this.ShowMessageBox(this.m_LocalMessage_Model.MessageInfo_44, this.m_LocalMessage_Model.MessageInfo_6, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						return;
					}
					if (s == "2" && this.binFileDate2[5] != 74)
					{
						this.ShowMessageBox(this.m_LocalMessage_Model.MessageInfo_44, this.m_LocalMessage_Model.MessageInfo_6, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						return;
					}
					if (s == "3" && this.binFileDate2[5] != 75)
					{
						this.ShowMessageBox(this.m_LocalMessage_Model.MessageInfo_44, this.m_LocalMessage_Model.MessageInfo_6, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						return;
					}
					string errorMsg;
					// Header, size and checksum words are checked before the serial port is
					// touched, so a rejected file leaves the current connection as it was.
					if (!this.VerifyFirmwareFile(this.binFileDate2, out errorMsg))
					{
						this.ShowMessageBox(errorMsg, this.m_LocalMessage_Model.MessageInfo_8, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						return;
					}
					// Slaves use their own COM port setting. If the port does not open, only the
					// bar is hidden, because the controls have not been disabled yet.
					this.m_ModbusCtx.GenDisConnCtxByRTU();
					if (!this.m_ModbusCtx.GenConnCtxBySerialPort(i_Designer.Properties.Settings.Default.MSeriesSimpleSlaveComName, 115200, 8, StopBits.One, Parity.None))
					{
						this.PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, this.m_LocalLog_Model.PrintLogInfo_35);
						this.m_BarStatus.Visibility = BarItemVisibility.Never;
						this.m_BarProgress.Visibility = BarItemVisibility.Never;
						this.m_BarProgress.EditValue = 0;
						this.ProgressPercentage = 0;
						return;
					}
					this.DisableAllControl();
					this.m_BarStatus.Visibility = BarItemVisibility.Always;
					this.m_BarProgress.Visibility = BarItemVisibility.Always;
					this.m_BarProgress.EditValue = 0;
					this.ProgressPercentage = 0;
					this.PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, this.m_LocalLog_Model.PrintLogInfo_18);
					this.m_CurrentProcessTag = "FirmwareUpdate";
					this.m_BackgroundWorker.RunWorkerAsync();
				}
			}
		}

		/// <summary>
		/// Returns the file's lines in order. Any read error is swallowed and yields only the lines
		/// read so far, possibly none. An empty result makes the list lookups in FirmwareUpdate
		/// throw inside their try blocks, so the update does not start.
		/// </summary>
		private List<string> ReadFileLines(string filePath)
		{
			List<string> list = new List<string>();
			try
			{
				using (StreamReader streamReader = new StreamReader(filePath))
				{
					string item;
					while ((item = streamReader.ReadLine()) != null)
					{
						list.Add(item);
					}
				}
			}
			catch (Exception)
			{
			}
			return list;
		}

		/// <summary>
		/// Joins the prefix and each entry with a backslash, then turns double and single
		/// backslashes into forward slashes. For example, prefix C:\app\firm\GWupdatefile and entry
		/// a.bin give C:/app/firm/GWupdatefile/a.bin.
		/// </summary>
		private List<string> AddPrefixToList(List<string> dataList, string prefix)
		{
			List<string> list = new List<string>();
			foreach (string text in dataList)
			{
				string text2 = prefix + "\\" + text;
				list.Add(text2.Replace("\\\\", "/").Replace("\\", "/"));
			}
			return list;
		}

		/// <summary>
		/// Runs four checks in order: a length of at least 32 bytes, a fixed three-byte header, the
		/// size field, and two non-zero checksum words. The first check that fails sets the
		/// user-facing errorMsg and returns false.
		/// </summary>
		private bool VerifyFirmwareFile(byte[] binData, out string errorMsg)
		{
			errorMsg = "";
			if (binData == null || binData.Length < 32)
			{
				errorMsg = "韌體檔案無效或太小！";
				return false;
			}
			if (binData[0] != 104 || binData[1] != 120 || binData[2] != 10)
			{
				errorMsg = "這不是 Slave 模組的更新檔！";
				return false;
			}
			// Each of bytes 6 to 9 is XORed with 0x78 before the bytes are combined. Because the
			// bytes do not overlap, this equals the whole-word XOR with 0x78787878 used in
			// FirmwareUpdate. The decoded size must be exactly 23552.
			uint num = (uint)(((int)binData[6] ^ 0x78) + (((int)binData[7] ^ 0x78) << 8) + (((int)binData[8] ^ 0x78) << 16) + (((int)binData[9] ^ 0x78) << 24));
			if (num != 23552U)
			{
				errorMsg = string.Format("韌體大小錯誤！\n預期 23552 bytes，實際 {0} bytes", num);
				return false;
			}
			// The little-endian words at offsets 10 and 14 only have to be non-zero. Their values
			// are not compared against the file data.
			uint num2 = BitConverter.ToUInt32(binData, 10);
			uint num3 = BitConverter.ToUInt32(binData, 14);
			if (num2 == 0U || num3 == 0U)
			{
				errorMsg = "韌體 checksum 異常！檔案可能已損壞。";
				return false;
			}
			return true;
		}

		/// <summary>
		/// First reads 2560 blocks of 16 words at address i*16, reporting 0 to 49 percent (for
		/// example, i = 1280 gives 1280*100/5120 = 25). It then asks Check_Erase and writes 2560
		/// blocks, reporting 50 to 99 percent. The 10 ms pause after each call spaces the requests
		/// out.
		/// </summary>
		private void MS_FirmwareUpdateProcess(DoWorkEventArgs e)
		{
			int num = 0;
			string text = string.Empty;
			try
			{
				for (int i = 0; i < 2560; i++)
				{
					this.m_BackgroundWorker.ReportProgress(i * 100 / 5120);
					this.m_MSeriesMSGeneral.Read_Master_Source_Code(1, i * 16, 40);
					Thread.Sleep(10);
				}
				Thread.Sleep(1000);
				// The write loop runs only when Check_Erase returns 1. Otherwise nothing is
				// written and the result carries error code 254.
				if (this.m_MSeriesMSGeneral.Check_Erase(1, 3) == 1)
				{
					Thread.Sleep(1000);
					for (int j = 0; j < 2560; j++)
					{
						this.m_BackgroundWorker.ReportProgress((j + 2560) * 100 / 5120);
						int[] array = new int[8];
						for (int k = 0; k < 8; k++)
						{
							// Each block packs 8 big-endian words starting at byte 10 + j*16 +
							// k*2. For example, j = 1 and k = 2 reads bytes 30 and 31 as (b30 <<
							// 8) + b31. The whole pass reads up to byte 10 + 2560*16 - 1 = 40969.
							array[k] = ((int)this.readBinData[(j << 4) + (k << 1) + 10] << 8) + (int)this.readBinData[(j << 4) + (k << 1) + 11];
						}
						this.m_MSeriesMSGeneral.Master_Firmware_Update(1, j * 16, array, 40);
						Thread.Sleep(10);
					}
					Thread.Sleep(1000);
				}
				else
				{
					num = 254;
				}
			}
			catch (Exception ex)
			{
				// Any exception becomes error code 254, with the message and stack trace in
				// ErrorReason. e.Result is always assigned, so the completion side always receives
				// a result.
				num = 254;
				text = ex.Message + "\nStackTrace: " + ex.StackTrace;
			}
			TryCatchResult_Model tryCatchResult_Model = new TryCatchResult_Model();
			tryCatchResult_Model.Feature = "Process_FirmwareUpdate_1";
			tryCatchResult_Model.Success = num == 0;
			tryCatchResult_Model.ErrorCode = num;
			tryCatchResult_Model.ErrorReason = (text ?? "");
			tryCatchResult_Model.ModuleName = FmMain.CurrentOnlineModuleName;
			e.Result = tryCatchResult_Model;
		}

		/// <summary>
		/// Wraps GW_FirmwareUpdateSteps in the same way: its return value becomes ErrorCode,
		/// Success is true only for 0, and exceptions become 254.
		/// </summary>
		private void GW_FirmwareUpdateProcess(DoWorkEventArgs e)
		{
			int num = 0;
			string text = string.Empty;
			try
			{
				num = this.GW_FirmwareUpdateSteps();
			}
			catch (Exception ex)
			{
				num = 254;
				text = ex.Message + "\nStackTrace: " + ex.StackTrace;
			}
			TryCatchResult_Model tryCatchResult_Model = new TryCatchResult_Model();
			tryCatchResult_Model.Feature = "Process_FirmwareUpdate_1";
			tryCatchResult_Model.Success = num == 0;
			tryCatchResult_Model.ErrorCode = num;
			tryCatchResult_Model.ErrorReason = (text ?? "");
			tryCatchResult_Model.ModuleName = FmMain.CurrentOnlineModuleName;
			e.Result = tryCatchResult_Model;
		}

		/// <summary>
		/// Returns 1 when the device does not answer a ping, 2 when the Modbus TCP connection on
		/// port 2502 cannot be opened, and 0 on every other exit.
		/// </summary>
		private int GW_FirmwareUpdateSteps()
		{
			int num2 = 0;
			if (!this.PingDetect(6))
			{
				return 1;
			}
			if (!this.InitModbus_TCP(i_Designer.Properties.Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
			{
				return 2;
			}
			string text2 = this.m_MSeriesGWGeneral.GetFirmwareVer(250, 0);
			int num3 = 0;
			// The version read before updating sets the stage count: "1.1.2.A" gives 3 stages,
			// "2.0.1.b" gives 2, and anything else gives 1. This matches which buffers
			// FirmwareUpdate filled for that version.
			if (text2 == "1.1.2.A")
			{
				num3 = 3;
			}
			else if (text2 == "2.0.1.b")
			{
				num3 = 2;
			}
			else
			{
				num3 = 1;
			}
			// Each round pings, reconnects and reads the IAP status list. If the list lacks either
			// required status entry, the loop requests IAP, saves flash and restarts the network,
			// then tries again. It allows up to six rounds and adds at most 5 percent of progress.
			// A device reporting "2.0.1.b" leaves the loop at once without this switch.
			while (true)
			{
				if (!this.PingDetect(6))
				{
					return 1;
				}
				if (!this.InitModbus_TCP(i_Designer.Properties.Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
				{
					return 2;
				}
				List<string> iapstatusList = this.GetIAPStatusList(this.m_MSeriesGWGeneral.GetIAPStatus_TCP(0));
				if (text2 == "2.0.1.b")
				{
					break;
				}
				bool flag = iapstatusList.Contains("更新模式") && iapstatusList.Contains("BootLoader Mode");
				if (!flag)
				{
					if (!this.m_MSeriesGWGeneral.GatewayUpdateStep1())
					{
						return 0;
					}
					if (!this.m_MSeriesGWGeneral.SetFlash_TCP(0))
					{
						return 0;
					}
					if (!this.m_MSeriesGWGeneral.SetNetwork_TCP(0))
					{
						return 0;
					}
				}
				num2++;
				if (flag)
				{
					break;
				}
				if (num2 >= 6)
				{
					return 0;
				}
				this.ProgressPercentage = Math.Min(5, this.ProgressPercentage + 1);
				this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
			}
			this.ProgressPercentage = 5;
			this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
			// Splits 80 progress points evenly across the stages. For example, 3 stages get 26
			// points each and start at 5, 31 and 57; a single stage gets 80 and starts at 5.
			int num4 = 80 / num3;
			for (int i = 0; i < num3; i++)
			{
				int progressPercentage = 5 + i * num4;
				byte[] binFileDate;
				if (num3 == 3)
				{
					if (i == 0)
					{
						binFileDate = this.binFileDate1;
					}
					else if (i == 1)
					{
						binFileDate = this.binFileDate2;
					}
					else
					{
						binFileDate = this.binFileDate3;
					}
				}
				else if (num3 == 2)
				{
					if (i == 0)
					{
						binFileDate = this.binFileDate2;
					}
					else
					{
						binFileDate = this.binFileDate3;
					}
				}
				else
				{
					binFileDate = this.binFileDate3;
				}
				if (!this.PingDetect(6))
				{
					return 0;
				}
				// The reconnect before each stage uses a longer first timeout value (5000 instead
				// of 300) than the other connects.
				if (!this.InitModbus_TCP(i_Designer.Properties.Settings.Default.MSeriesDeviceIPAddress, 2502, 5000, 1000))
				{
					return 0;
				}
				// The first 12 bytes of the image form six little-endian header words. They are
				// sent with GatewayUpdateStep4, retried up to 8 times 300 ms apart, and the eighth
				// failure ends the steps.
				int[] array = new int[6];
				for (int j = 0; j < 6; j++)
				{
					array[j] = (ushort)((int)binFileDate[j * 2] + ((int)binFileDate[j * 2 + 1] << 8));
				}
				for (int k = 0; k < 8; k++)
				{
					if (this.m_MSeriesGWGeneral.GatewayUpdateStep4(array))
					{
						break;
					}
					if (k == 7)
					{
						return 0;
					}
					Thread.Sleep(300);
				}
				// text2 holds the version last read, so a stage entered while the device reports
				// "2.0.1.b" waits 3 s after the header instead of 100 ms.
				if (text2 == "2.0.1.b")
				{
					Thread.Sleep(3000);
				}
				else
				{
					Thread.Sleep(100);
				}
				// Gives 85 percent of the stage budget to data transfer. For example, 26 points
				// give (int)22.1 = 22.
				int num5 = (int)((double)num4 * 0.85);
				// Sends up to 3072 packets of 64 big-endian words (128 bytes) starting at offset
				// 12. For example, l = 2 and m = 0 reads offsets 268 and 269. The loop stops at
				// the first packet that would run past the buffer, so a final partial packet is
				// not sent.
				for (int l = 0; l < 3072; l++)
				{
					int[] array2 = new int[64];
					bool flag2 = false;
					for (int m = 0; m < 64; m++)
					{
						int num6 = l * 128 + (m << 1) + 12;
						if (num6 + 1 >= binFileDate.Length)
						{
							flag2 = true;
							break;
						}
						array2[m] = (ushort)((int)binFileDate[num6] << 8 | (int)binFileDate[num6 + 1]);
					}
					if (flag2)
					{
						break;
					}
					if (!this.m_MSeriesGWGeneral.GatewayUpdateStep5(array2))
					{
						return 0;
					}
					// Progress is reported every 50 packets and on the last index, so the UI is
					// not flooded with 3072 updates.
					if (l % 50 == 0 || l == 3071)
					{
						this.ProgressPercentage = progressPercentage + (int)((double)l / 3072.0 * (double)num5);
						this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
					}
				}
				// The remaining 15 percent of the stage budget is filled over ten waits while the
				// device applies the image. Each wait is 1200 ms if the last read version is
				// "2.0.1.b" and 600 ms otherwise.
				int num7 = progressPercentage + num5;
				int num8 = num4 - num5;
				int num9 = (text2 == "2.0.1.b") ? 10 : 10;
				int num10 = (text2 == "2.0.1.b") ? 1200 : 600;
				for (int n = 0; n < num9; n++)
				{
					this.ProgressPercentage = num7 + (int)((double)(n + 1) / (double)num9 * (double)num8);
					this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
					Thread.Sleep(num10);
				}
				if (!this.PingDetect(6))
				{
					return 0;
				}
				if (!this.InitModbus_TCP(i_Designer.Properties.Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
				{
					return 0;
				}
				// The version is read again after each stage and must match what that stage should
				// produce. In the 3-stage path, the first stage must yield "2.0.1.b" and later
				// stages "2.1.1.r"; in the 2-stage path every stage must yield "2.1.1.r". Since
				// text2 is reassigned here, the next stage's waits follow this new value.
				text2 = this.m_MSeriesGWGeneral.GetFirmwareVer(250, 0);
				if (num3 == 3)
				{
					if (i == 0)
					{
						if (text2 != "2.0.1.b")
						{
							return 0;
						}
					}
					else if (i == 1)
					{
						if (text2 != "2.1.1.r")
						{
							return 0;
						}
					}
					else if (i == 2 && text2 != "2.1.1.r")
					{
						return 0;
					}
				}
				else if (num3 == 2)
				{
					if (i == 0)
					{
						if (text2 != "2.1.1.r")
						{
							return 0;
						}
					}
					else if (i == 1 && text2 != "2.1.1.r")
					{
						return 0;
					}
				}
			}
			// After all stages, IAP mode is cleared, flash is saved and the network restarted,
			// followed by ten one-second waits that move progress from 85 to 90.
			this.ProgressPercentage = 85;
			this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
			this.m_MSeriesGWGeneral.SetIAPStatus_TCP(0, 0);
			if (!this.m_MSeriesGWGeneral.SetFlash_TCP(0))
			{
				return 0;
			}
			if (!this.m_MSeriesGWGeneral.SetNetwork_TCP(0))
			{
				return 0;
			}
			for (int num11 = 0; num11 < 10; num11++)
			{
				this.ProgressPercentage = 85 + (int)(5.0 * (double)(num11 + 1) / 10.0);
				this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
				Thread.Sleep(1000);
			}
			if (!this.InitModbus_TCP(i_Designer.Properties.Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
			{
				return 0;
			}
			// GWRM02N gateways also get their module type written, saved and the network restarted
			// again, with progress moving from 90 to 95.
			if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.GWRM02N_MODE)
			{
				this.m_MSeriesGWGeneral.SetModuleType_GWRM02N(0);
				this.m_MSeriesGWGeneral.SetFlash_TCP(0);
				this.m_MSeriesGWGeneral.SetNetwork_TCP(0);
				for (int num12 = 0; num12 < 10; num12++)
				{
					this.ProgressPercentage = 90 + (int)(5.0 * (double)(num12 + 1) / 10.0);
					this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
					Thread.Sleep(1000);
				}
			}
			// Tops progress up to 95 in 50 ms steps. This method does not report 100.
			while (this.ProgressPercentage < 95)
			{
				this.ProgressPercentage++;
				this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
				Thread.Sleep(50);
			}
			return 0;
		}

		/// <summary>
		/// SlaveFirmwareUpdate returns a value b that every later feedback query takes as its
		/// argument, and 255 from the first two steps sets e.Cancel. Status2 must then be 3.
		/// Status3 is polled until it returns 4, and values 1, 5 to 9 and 255 cancel. Progress is
		/// polls/4, so 200 polls show 50.
		/// </summary>
		private void SLAVE_IO_FirmwareUpdateProcess(DoWorkEventArgs e)
		{
			byte b = byte.MaxValue;
			byte b2 = byte.MaxValue;
			b = this.m_MSeriesMSGeneral.SlaveFirmwareUpdate(this.binFileDate2);
			if (b == byte.MaxValue)
			{
				e.Cancel = true;
				return;
			}
			b2 = this.m_MSeriesMSGeneral.GetBlockFeedBack(b);
			if (b2 == byte.MaxValue)
			{
				e.Cancel = true;
				return;
			}
			b2 = this.m_MSeriesMSGeneral.GetUpdateStatus2FeedBack(b);
			if (b2 != 3)
			{
				e.Cancel = true;
				return;
			}
			int num = 0;
			while (b2 != 4)
			{
				b2 = this.m_MSeriesMSGeneral.GetUpdateStatus3FeedBack(b);
				if (b2 == 1 || b2 == 5 || b2 == 6 || b2 == 7 || b2 == 8 || b2 == 9 || b2 == byte.MaxValue)
				{
					e.Cancel = true;
					return;
				}
				num++;
				this.ProgressPercentage = num / 4;
				this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
			}
			// After completion there are six steps of 500 ms, then the serial port is closed.
			// Progress is then filled to 100 at 300 ms per point; for example, from 56 that is 44
			// steps, about 13 s.
			for (int i = 0; i < 6; i++)
			{
				this.ProgressPercentage++;
				this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
				Thread.Sleep(500);
			}
			this.m_ModbusCtx.GenDisConnCtxBySerialPort();
			if (this.ProgressPercentage < 100)
			{
				int num2 = 100 - this.ProgressPercentage;
				for (int j = 0; j < num2; j++)
				{
					this.ProgressPercentage++;
					this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
					Thread.Sleep(300);
				}
			}
		}

		/// <summary>
		/// Rebuilds _MSeriesBus.TagInfo from the current child list in the current language before
		/// opening the debug form modally with this control passed in, so the form sees up-to-date
		/// tags.
		/// </summary>
		public void OnlineCheck()
		{
			this._MSeriesBus.TagInfo = i_Designer.Service.TagInfoService.ViewModels.Tag_Info.TagInfoGet(this._MSeriesBusChildList, this.m_CurrentLanguage);
			FmOnlineDebug fmOnlineDebug = new FmOnlineDebug();
			fmOnlineDebug.IniLanguage(this.m_CurrentLanguage);
			fmOnlineDebug.IniFeature(i_Designer.ENUMS.Feature_ENUM.MSeriesOnlineSetting);
			fmOnlineDebug.IniucMSeriesOnlineArticlePlus(this);
			fmOnlineDebug.ShowDialog();
		}

		/// <summary>
		/// Sets IsBackgroundWorking, then dispatches on m_CurrentProcessTag and the online mode.
		/// Search runs only in MS, GWRM02N and SLAVES_BUS modes, and any other tag and mode pair
		/// does nothing. Saves use the children matching the online GUID, while both import tags
		/// use UpdateMSeriesBusChildList. MS and GWRM02N imports pass true. Each save's return
		/// value goes to SaveErrorReason.
		/// </summary>
		public void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			this.IsBackgroundWorking = true;
			if (this.m_CurrentProcessTag == "FirmwareUpdate")
			{
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.MS_MODE || FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.MS_UPDATE_MODE)
				{
					this.MS_FirmwareUpdateProcess(e);
					return;
				}
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.GWRM01N_MODE || FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.GWRM02N_MODE)
				{
					this.GW_FirmwareUpdateProcess(e);
					return;
				}
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.SLAVES_IO_MODE)
				{
					this.SLAVE_IO_FirmwareUpdateProcess(e);
				}
			}
			else if (this.m_CurrentProcessTag == "Search")
			{
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.MS_MODE)
				{
					this.MS_SearchProcess(e);
					return;
				}
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.GWRM02N_MODE)
				{
					this.GW_SearchProcess(e);
					return;
				}
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.SLAVES_BUS_MODE)
				{
					this.SLAVE_BUS_SearchProcess(e);
					return;
				}
			}
			else if (this.m_CurrentProcessTag == "Save")
			{
				List<MSeriesBusChild> myEditMSeriesBusChild = this._MSeriesBusChildList.FindAll((MSeriesBusChild m) => m.ID == FmMain.CurrentOnlineGUID);
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.MS_MODE)
				{
					this.SaveErrorReason = this.MS_SaveProcess(myEditMSeriesBusChild, false);
					return;
				}
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.GWRM01N_MODE)
				{
					this.SaveErrorReason = this.GWRM01N_SaveProcess(myEditMSeriesBusChild);
					return;
				}
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.GWRM02N_MODE)
				{
					this.SaveErrorReason = this.GWRM02N_SaveProcess(myEditMSeriesBusChild, false);
					return;
				}
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.SLAVES_BUS_MODE)
				{
					this.SaveErrorReason = this.SLAVE_BUS_SaveProcess(myEditMSeriesBusChild);
					return;
				}
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.SLAVES_IO_MODE)
				{
					this.SaveErrorReason = this.SLAVE_IO_SaveProcess(myEditMSeriesBusChild);
					return;
				}
			}
			else if (this.m_CurrentProcessTag == "SingleModuleImport" || this.m_CurrentProcessTag == "AllModuleImport")
			{
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.MS_MODE)
				{
					this.SaveErrorReason = this.MS_SaveProcess(this.UpdateMSeriesBusChildList, true);
					return;
				}
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.GWRM01N_MODE)
				{
					this.SaveErrorReason = this.GWRM01N_SaveProcess(this.UpdateMSeriesBusChildList);
					return;
				}
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.GWRM02N_MODE)
				{
					this.SaveErrorReason = this.GWRM02N_SaveProcess(this.UpdateMSeriesBusChildList, true);
					return;
				}
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.SLAVES_BUS_MODE)
				{
					this.SaveErrorReason = this.SLAVE_BUS_SaveProcess(this.UpdateMSeriesBusChildList);
					return;
				}
				if (FmMain.currentOnlineMode == i_Designer.ENUMS.OnlineMode.SLAVES_IO_MODE)
				{
					this.SaveErrorReason = this.SLAVE_IO_SaveProcess(this.UpdateMSeriesBusChildList);
				}
			}
		}

		/// <summary>
		/// BackgroundWorker raises ProgressChanged on the thread that started it, so the bar item
		/// can be set directly. The reported value is shown as is, with no clamping.
		/// </summary>
		public void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			this.m_BarProgress.EditValue = e.ProgressPercentage;
		}
	}
}
