/*
 * Updates the firmware of the module currently online, over Modbus TCP for gateway modules and
 * over a serial port for simple slave I/O modules and the master station. FirmwareUpdate runs on
 * the UI thread: it loads the image into the shared buffers binFileDate1 to binFileDate3 or
 * readBinData, opens the serial link where needed, shows the progress bar, sets
 * m_CurrentProcessTag and starts m_BackgroundWorker. BackgroundWorker_DoWork then picks a process
 * method from that tag and FmMain.currentOnlineMode, so the buffers must be filled and the mode
 * unchanged before the worker runs. The same dispatcher routes search, save and import tasks.
 */
using DevExpress.Diagram.Core;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Fentavex.idesigner.FENTAVEXLib;
using i_Designer.ENUMS.PrintLog;
using i_Designer.ENUMS;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleService.ViewModels.MSeries;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.MSeries.Bus;
using i_Designer.Service.ModuleSettingService.ViewModels.MSeries.IO;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.TagInfoService.ViewModels;
using i_Designer.ViewModels.OnlineDebugger;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Resources;
using System.Windows.Forms;
using static i_Designer.ViewModels.UcDiagram.CustomShapes.Standard.MSeries.MSeries;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        #region Method 韌體更新

        /// <summary>
        /// Entry point from the UI. The optional path is used only in the master station branch,
        /// where a non-empty value skips the file dialog; the other branches ignore it. A mode
        /// outside the three branches does nothing. Each branch that succeeds ends the same way:
        /// disable controls, show the bar at 0, log, set the tag to "FirmwareUpdate" and start the
        /// worker, which must not already be busy or RunWorkerAsync throws.
        /// </summary>
        public void FirmwareUpdate(string path = "")
        {
            // Gateway modules: the current version decides between a fixed three-file package
            // under the startup folder and a single .bin picked by the user.
            if (FmMain.currentOnlineMode == OnlineMode.GWRM_MODE || FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
            {
                // Expects a child whose ID equals the online GUID in text form; its gateway model
                // supplies the version string.
                var targetChild = _MSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID.ToString());

                var fVersion = targetChild.CurrentGatewayModel.FirmwareVersion;

                string[] parts = fVersion.Split('.');
                // The version is read as at least three dot-separated numeric parts packed into
                // one integer: "2.1.2" gives 2*100 + 1*10 + 2 = 212, and "2.0.9" gives 209, which
                // takes the first branch.
                int currentVersion = int.Parse(parts[0]) * 100 + int.Parse(parts[1]) * 10 + int.Parse(parts[2]);

                if (currentVersion < 212)
                {
                    // The .fentavex list file holds one relative path per line; its folder becomes
                    // the prefix for each of those paths.
                    string baseDirectory = Path.GetDirectoryName(Application.StartupPath + "/firm/GWupdatefile/GWUpdate_v212r.fentavex");
                    List<string> fileLines = ReadFileLines(Application.StartupPath + "/firm/GWupdatefile/GWUpdate_v212r.fentavex");

                    // The worker later chooses among binFileDate1 to binFileDate3 from the version
                    // it reads off the device, so this branch loads all three, in list order. The
                    // list needs at least three lines, otherwise the index throws inside the
                    // matching try and its message is shown.
                    GWBinPathList = AddPrefixToList(fileLines, baseDirectory);
                    try
                    {
                        m_FS1 = new FileStream(GWBinPathList[0], FileMode.Open, FileAccess.Read, FileShare.None);
                        binFileDate1 = null;
                        // The buffer is 18 bytes longer than the file, so its last 18 bytes stay
                        // zero; GW_FirmwareUpdateProcess reads byte pairs up to the buffer end.
                        // Any failure to open or read shows the exception text and returns before
                        // controls are disabled.
                        binFileDate1 = new byte[18 + m_FS1.Length];
                        m_FS1.Read(binFileDate1, 0, (int)m_FS1.Length);
                        m_FS1.Close();
                    }
                    catch (Exception ex)
                    {
                        ShowMessageBox(ex.Message, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    try
                    {
                        m_FS2 = new FileStream(GWBinPathList[1], FileMode.Open, FileAccess.Read, FileShare.None);
                        binFileDate2 = null;
                        binFileDate2 = new byte[18 + m_FS2.Length];
                        m_FS2.Read(binFileDate2, 0, (int)m_FS2.Length);
                        m_FS2.Close();
                    }
                    catch (Exception ex)
                    {
                        ShowMessageBox(ex.Message, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    try
                    {
                        m_FS3 = new FileStream(GWBinPathList[2], FileMode.Open, FileAccess.Read, FileShare.None);
                        binFileDate3 = null;
                        binFileDate3 = new byte[18 + m_FS3.Length];
                        m_FS3.Read(binFileDate3, 0, (int)m_FS3.Length);
                        m_FS3.Close();
                    }
                    catch (Exception ex)
                    {
                        ShowMessageBox(ex.Message, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    // Controls are disabled only after all three files loaded, so an early return
                    // above leaves the form usable.
                    DisableAllControl();
                    m_BarStatus.Visibility = BarItemVisibility.Always;
                    m_BarProgress.Visibility = BarItemVisibility.Always;
                    m_BarProgress.EditValue = 0;
                    ProgressPercentage = 0;

                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_18);

                    // BackgroundWorker_DoWork uses this tag together with the online mode to reach
                    // GW_FirmwareUpdateProcess.
                    m_CurrentProcessTag = "FirmwareUpdate";
                    m_BackgroundWorker.RunWorkerAsync();
                }
                else if (currentVersion >= 212)
                {
                    // Version 212 and above: only binFileDate3 is loaded, which the worker sends
                    // alone unless the device reports 1.1.2.A or 2.0.1.b. Cancelling the dialog
                    // returns with nothing changed.
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.Title = m_LocalMessage_Model.MessageInfo_34 + "(" + FmMain.CurrentOnlineModuleName + ")";
                    openFileDialog.Filter = "Binary File (*.bin)|*.bin";
                    openFileDialog.InitialDirectory = "\\";

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        m_FS3 = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.None);
                        binFileDate3 = null;
                        binFileDate3 = new byte[18 + m_FS3.Length];
                        m_FS3.Read(binFileDate3, 0, (int)m_FS3.Length);
                        m_FS3.Close();

                        DisableAllControl();
                        m_BarStatus.Visibility = BarItemVisibility.Always;
                        m_BarProgress.Visibility = BarItemVisibility.Always;
                        m_BarProgress.EditValue = 0;
                        ProgressPercentage = 0;

                        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_18);

                        m_CurrentProcessTag = "FirmwareUpdate";
                        m_BackgroundWorker.RunWorkerAsync();
                    }
                }
            }
            else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)
            {
                // Simple slave I/O modules: the chosen .bin goes into binFileDate2, which
                // SLAVE_IO_FirmwareUpdateProcess hands to the module.
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Title = m_LocalMessage_Model.MessageInfo_34 + "(" + FmMain.CurrentOnlineModuleName + ")";
                openFileDialog.Filter = "BIN File (*.bin)|*.bin";
                openFileDialog.InitialDirectory = "\\";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    FileStream FS = File.Open(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.None);

                    // As in the gateway branch, the buffer carries 18 zero bytes after the file
                    // contents, and VerifyFirmwareFile sees that padded length.
                    binFileDate2 = new byte[18 + FS.Length];
                    FS.Read(binFileDate2, 0, (int)FS.Length);
                    FS.Close();

                    var MSeriesBus = FmMain.m_MSeriesOnlineBus.FindAll(m => m.BusGUID == EditBusGuid)[0];
                    // Takes the major part of the first child's simple slave firmware version, so
                    // "2.3.1" gives "2"; the child list must hold at least one entry.
                    var FirValue = _MSeriesBusChildList[0].CurrentSimpleSlaveModel.FirmwareVersion.Split('.')[0];

                    if (FirValue == "1" && binFileDate2[5] != 'I'/*M+I+O I模組需要等於'I'*/)
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_44, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    else if (FirValue == "2" && binFileDate2[5] != 'J'/*M+I+O I模組需要等於'J'*/)
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_44, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    else if (FirValue == "3" && binFileDate2[5] != 'K'/*M+I+O I模組需要等於'K'*/)
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_44, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    // 驗證韌體
                    string errorMsg;
                    // Header, encoded size and checksum checks follow the letter check; errorMsg
                    // carries the reason into the message box.
                    if (!VerifyFirmwareFile(binFileDate2, out errorMsg))
                    {
                        ShowMessageBox(errorMsg, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    // Drops any existing RTU context before opening the slave port at 115200 baud,
                    // 8 data bits, no parity and one stop bit, using the port name stored in
                    // settings.
                    m_ModbusCtx.GenDisConnCtxByRTU();
                    // On a failed connection the bar is hidden and the method returns; controls
                    // were not disabled yet, so nothing needs re-enabling.
                    if (!m_ModbusCtx.GenConnCtxBySerialPort(Settings.Default.MSeriesSimpleSlaveComName, 115200, 8, StopBits.One, Parity.None))
                    {
                        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35);
                        m_BarStatus.Visibility = BarItemVisibility.Never;
                        m_BarProgress.Visibility = BarItemVisibility.Never;
                        m_BarProgress.EditValue = 0;
                        ProgressPercentage = 0;
                        return;
                    }

                    DisableAllControl();
                    m_BarStatus.Visibility = BarItemVisibility.Always;
                    m_BarProgress.Visibility = BarItemVisibility.Always;
                    m_BarProgress.EditValue = 0;
                    ProgressPercentage = 0;

                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_18);

                    m_CurrentProcessTag = "FirmwareUpdate";
                    m_BackgroundWorker.RunWorkerAsync();
                }
            }
            else if (FmMain.currentOnlineMode == OnlineMode.MS_MODE || FmMain.currentOnlineMode == OnlineMode.MS_UPDATE_MODE)
            {
                // Master station: a caller-supplied path skips the .dff dialog; with an empty path
                // the dialog opens and cancelling returns.
                if (path != "")
                {
                    m_FS = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None);
                }
                else
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.Title = m_LocalMessage_Model.MessageInfo_34 + "(" + FmMain.CurrentOnlineModuleName + ")";
                    openFileDialog.Filter = "Dff File (*.dff)|*.dff";
                    openFileDialog.InitialDirectory = "\\";

                    if (openFileDialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    m_FS = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.None);
                }

                // Unlike the other branches this buffer is exactly the file length.
                // MS_FirmwareUpdateProcess reads up to index 40969, so the file needs at least
                // 40970 bytes for the write phase to finish without an exception.
                readBinData = new byte[m_FS.Length];

                m_FS.Read(readBinData, 0, (int)m_FS.Length);
                // Bytes 6 to 9 are combined little-endian and XORed with a fixed constant to give
                // fileChecksum, kept in a field.
                fileChecksum = ((uint)readBinData[6] + ((uint)readBinData[7] << 8) + ((uint)readBinData[8] << 16) + ((uint)readBinData[9] << 24)) ^ 2021161080u;

                m_FS.Close();

                // Connects first so CheckIAP can query the station; if it reports an "APPBlock"
                // state, UseIAP(0) is sent and a modal message waits for the user before the
                // second connect attempt.
                m_ModbusCtx.GenDisConnCtxByRTU();
                m_ModbusCtx.GenConnCtxBySerialPort(Settings.Default.MSeriesMSComName, 115200, 8, StopBits.One, Parity.None);
                if (m_MSeriesMSGeneral.CheckIAP(0).Contains("APPBlock"))
                {
                    m_MSeriesMSGeneral.UseIAP(0);
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_3, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                // This second connect decides whether the update starts; failure logs, informs the
                // user, disconnects the device and hides the bar.
                if (!m_ModbusCtx.GenConnCtxBySerialPort(Settings.Default.MSeriesMSComName, 115200, 8, StopBits.One, Parity.None))
                {
                    PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35);
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_35, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    DeviceDisConnect();
                    m_BarStatus.Visibility = BarItemVisibility.Never;
                    m_BarProgress.Visibility = BarItemVisibility.Never;
                    m_BarProgress.EditValue = 0;
                    return;
                }


                // ProgressPercentage is not reset here because MS_FirmwareUpdateProcess reports
                // values computed from its loop index instead.
                DisableAllControl();
                m_BarStatus.Visibility = BarItemVisibility.Always;
                m_BarProgress.Visibility = BarItemVisibility.Always;
                m_BarProgress.EditValue = 0;

                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_18);

                m_CurrentProcessTag = "FirmwareUpdate";
                m_BackgroundWorker.RunWorkerAsync();
            }
        }
        // 將 fentavex 檔案的每一行儲存到清單中
        private List<string> ReadFileLines(string filePath)
        {
            // Reads the file line by line. Any exception is swallowed and the lines read so far,
            // possibly none, are returned, so a missing or unreadable file reaches the caller as a
            // short list.
            List<string> fileLines = new List<string>();
            try
            {
                using (StreamReader reader = new StreamReader(filePath))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        fileLines.Add(line);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return fileLines;
        }
        // 為清單中的每一個項目添加指定的前綴並轉換為 Linux 格式
        private List<string> AddPrefixToList(List<string> dataList, string prefix)
        {
            // Joins prefix and item with a backslash, then turns each pair of backslashes and each
            // remaining single backslash into a forward slash; "C:\app\firm" and "a.bin" give
            // "C:/app/firm/a.bin". An empty list returns an empty list.
            List<string> modifiedList = new List<string>();
            foreach (string item in dataList)
            {
                string modifiedItem = prefix + "\\" + item;
                modifiedItem = modifiedItem.Replace("\\\\", "/").Replace("\\", "/");
                modifiedList.Add(modifiedItem);
            }
            return modifiedList;
        }
        // 韌體檔案驗證函數
        private bool VerifyFirmwareFile(byte[] binData, out string errorMsg)
        {
            // Checks run in order and the first failure sets errorMsg and returns false; on
            // success errorMsg stays empty. The 32-byte minimum applies to the padded buffer from
            // FirmwareUpdate, which is 18 bytes longer than the file.
            errorMsg = "";

            // 1. 檢查檔案大小
            if (binData == null || binData.Length < 32)
            {
                errorMsg = "韌體檔案無效或太小！";
                return false;
            }

            // 2. 檢查文件頭 "hx\n" (0x68 0x78 0x0A)
            if (binData[0] != 0x68 || binData[1] != 0x78 || binData[2] != 0x0A)
            {
                errorMsg = "這不是 Slave 模組的更新檔！";
                return false;
            }

            // 3. 檢查韌體大小（第 6-9 byte 有XOR加密）
            uint encryptedSize = binData[6] ^ 0x78u;
            uint encryptedSizeHigh = binData[7] ^ 0x78u;
            uint encryptedSizeLow = binData[8] ^ 0x78u;
            uint encryptedSizeTop = binData[9] ^ 0x78u;
            // Each of bytes 6 to 9 is XORed with 0x78 and the results are combined little-endian.
            // For bytes 0x78, 0x24, 0x78, 0x78 the values are 0x00, 0x5C, 0x00, 0x00, giving
            // 0x5C00 = 23552, the only size accepted.
            uint firmwareSize = encryptedSize +
                               (encryptedSizeHigh << 8) +
                               (encryptedSizeLow << 16) +
                               (encryptedSizeTop << 24);

            // 期望 23K = 23552 bytes
            if (firmwareSize != 0x5C00)
            {
                errorMsg = $"韌體大小錯誤！\n預期 23552 bytes，實際 {firmwareSize} bytes";
                return false;
            }

            // 4. 檢查 checksum 是否為 0（表示檔案無效）
            uint checksum1 = BitConverter.ToUInt32(binData, 10);
            // Both values are read as 32-bit numbers from bytes 10 to 13 and 14 to 17 in the
            // platform's byte order; only a zero is rejected, and neither is compared with the
            // data.
            uint checksum2 = BitConverter.ToUInt32(binData, 14);

            if (checksum1 == 0 || checksum2 == 0)
            {
                errorMsg = "韌體 checksum 異常！檔案可能已損壞。";
                return false;
            }

            return true;
        }
        #endregion

        #region Method 背景工作
        /// <summary>
        /// FirmwareUpdate統一處理函式，一定要帶入參數
        /// </summary>
        private void MS_FirmwareUpdateProcess(DoWorkEventArgs e)
        {
            // Runs on the worker thread. Phase one reads 2560 blocks of 16 words at addresses 0,
            // 16, 32 and so on, reporting 0 to 49 percent; i = 2559 gives 2559*100/5120 = 49.
            // After Check_Erase, phase two writes the same 2560 addresses from readBinData. Any
            // exception, including the one thrown for a failed erase check, becomes ErrorCode 254
            // with message and stack trace.
            int ErrorCode = 0;
            string ErrorReason = string.Empty;
            try
            {
                for (int i = 0; i < 2560; i++)
                {

                    m_BackgroundWorker.ReportProgress(i * 100 / 5120);
                    m_MSeriesMSGeneral.Read_Master_Source_Code(1, i * 16, 40);
                }
                System.Threading.Thread.Sleep(1000);

                // The write phase runs only when Check_Erase returns 1. With any other value
                // nothing is written and the method finishes with ErrorCode 254.
                byte eraseResult = (m_MSeriesMSGeneral.Check_Erase(1, 0));

                if (eraseResult == 1)
                {
                    for (int i = 0; i < 2560; i++)
                    {
                        // i = 0 reports 2560*100/5120 = 50 and i = 2559 reports 99; 100 is not
                        // reported by this method.
                        m_BackgroundWorker.ReportProgress((i + 2560) * 100 / 5120);

                        int[] binIntDate = new int[8];
                        for (int j = 0; j < 8; j++)
                        {
                            // Each word is built big-endian from a byte pair starting at offset 10
                            // of the file; block i covers bytes 10 + 16i to 25 + 16i, so block 1
                            // uses bytes 26 to 41.
                            binIntDate[j] = (readBinData[(i * 2 * 8) + (j * 2) + 10] << 8) + readBinData[(i * 2 * 8) + (j * 2) + 11];
                        }

                        m_MSeriesMSGeneral.Master_Firmware_Update(1, i * 16, binIntDate, 40);

                    }
                    System.Threading.Thread.Sleep(1000);

                }
                else
                {
                    throw new Exception("Check_Erase returned " + eraseResult);
                }
            }
            catch (Exception ex)
            {
                ErrorCode = 254;
                ErrorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }

            // Success is true only when ErrorCode stayed 0, that is when every read, erase check
            // and write returned without throwing.
            e.Result = new TryCatchResult_Model()
            {
                Feature = "Process_FirmwareUpdate_1",
                Success = ErrorCode == 0 ? true : false,
                ErrorCode = ErrorCode,
                ErrorReason = ErrorReason ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };
        }

        /// <summary>
        /// FirmwareUpdate統一處理函式，一定要帶入參數
        /// </summary>
        private void GW_FirmwareUpdateProcess(DoWorkEventArgs e)
        {
            // Runs on the worker thread for both gateway modes. It connects, reads the firmware
            // version that fixes how many buffers to send, moves the device into BootLoader mode,
            // uploads and burns each buffer with a version check after each, then leaves IAP mode
            // and waits for the restart. Progress covers 0 to 5 for the mode switch, 5 to 85 for
            // the files and 85 to 95 for the restart.
            int ErrorCode = 0;
            string ErrorReason = string.Empty;
            // ErrorCode is set only for a failed ping (1), a failed Modbus connect (2) and an
            // exception (254); every other early return leaves it 0.
            int retryCount = 0;
            bool completed = false;

            // Every early return inside the try still passes through finally, so e.Result is
            // always set. Its Success value needs ErrorCode 0 and the try to reach its end.
            try
            {
                // 1. 檢查網路
                if (!PingDetect(6))
                {
                    ErrorCode = 1; return;
                }
                // Port 2502 on the configured address; each connect here passes 300 and 1000 as
                // the last two arguments, except the one before each file, which passes 5000 as
                // the third.
                if (!InitModbus_TCP(Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
                {
                    ErrorCode = 2; return;
                }

                // This version string fixes the file count and buffer mapping below; it is read
                // again after each file burns.
                string firmwareVersion = m_MSeriesGWGeneral.GetFirmwareVer(250, 0);

                // ★ 根據韌體版本決定要上傳幾個檔案
                int fileCount = 0;

                // "1.1.2.A" sends binFileDate1, 2 and 3; "2.0.1.b" sends binFileDate2 and 3; any
                // other string sends only binFileDate3.
                if (firmwareVersion == "1.1.2.A")
                    fileCount = 3;  // 舊版3檔案
                else if (firmwareVersion == "2.0.1.b")
                    fileCount = 2;  // 這個版本跳過檔案0
                else
                    fileCount = 1;  // 新版或其他版本1檔案
                // 2. 檢查 IAP 狀態，如果不是 BootLoader 模式，切換過去
                while (true)
                {
                    // 檢查網路連線
                    if (!PingDetect(6))
                    {
                        ErrorCode = 1;
                        return;
                    }
                    if (!InitModbus_TCP(Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000))
                    {
                        ErrorCode = 2;
                        return;
                    }

                    List<string> StateList = GetIAPStatusList(m_MSeriesGWGeneral.GetIAPStatus_TCP(0));

                    // 版本是 2.0.1.b，跳過 BootLoader 模式切換
                    if (firmwareVersion == "2.0.1.b")
                    {
                        // The status list is still read on every pass, but 2.0.1.b leaves the loop
                        // here without any mode switch.
                        break;
                    }

                    // BootLoader mode is recognised only when the status list holds both entries,
                    // each compared as an exact string.
                    bool isBootLoader = StateList.Contains("更新模式") &&
                                        StateList.Contains("BootLoader Mode");

                    // A failed IAP, flash or network write returns at once with ErrorCode 0.
                    if (!isBootLoader)
                    {
                        // 執行 IAP 模式切換
                        if (!m_MSeriesGWGeneral.SetIAPStatus_TCP(1, 0)) return;
                        if (!m_MSeriesGWGeneral.SetFlash_TCP(0)) return;
                        if (!m_MSeriesGWGeneral.SetNetwork_TCP(0)) return;
                    }

                    retryCount++;
                    if (isBootLoader)
                    {
                        break;
                    }
                    // The count rises after each switch attempt, so six attempts are made; after
                    // the sixth the method returns without reading the status again.
                    if (retryCount >= 6)
                    {
                        return;
                    }
                    // Starting from 0, failed passes raise progress 1, 2 and so on, and Math.Min
                    // holds it at 5.
                    ProgressPercentage = Math.Min(5, ProgressPercentage + 1);
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                }

                // 進度百分比 5%
                ProgressPercentage = 5;
                m_BackgroundWorker.ReportProgress(ProgressPercentage);

                // 計算每個檔案實際需要更新的百分比（80%平均分配到各檔案）
                int progressPerFile = 80 / fileCount;

                // progressPerFile uses integer division: 80/3 = 26, 80/2 = 40, 80/1 = 80. With
                // three files the last one ends at 5 + 78 = 83, and progress jumps to 85 after the
                // loop.
                for (int fileIndex = 0; fileIndex < fileCount; fileIndex++)
                {
                    // ★ 計算當前檔案的進度範圍
                    int fileStartProgress = 5 + (fileIndex * progressPerFile);

                    // ★ 根據版本和索引決定使用哪個韌體檔案
                    byte[] currentFirmware;

                    if (fileCount == 3)
                    {
                        // 舊版：3個檔案
                        if (fileIndex == 0)
                            currentFirmware = binFileDate1;
                        else if (fileIndex == 1)
                            currentFirmware = binFileDate2;
                        else
                            currentFirmware = binFileDate3;
                    }
                    else if (fileCount == 2)
                    {
                        // 版本是2.0.1.b，只需要2個檔案
                        if (fileIndex == 0)
                            currentFirmware = binFileDate2;      // 第一個更新 binFileDate2
                        else
                            currentFirmware = binFileDate3;      // 第二個更新 binFileDate3
                    }
                    else
                    {
                        // 新版：1個檔案
                        currentFirmware = binFileDate3;
                    }

                    // 檢查網路連線
                    if (!PingDetect(6)) return;
                    if (!InitModbus_TCP(Settings.Default.MSeriesDeviceIPAddress, 2502, 5000, 1000)) return;

                    // ★ 封包 0：更新資訊
                    ushort[] updateInfoData = new ushort[6];
                    for (int i = 0; i < 6; i++)
                    {
                        // The first 12 bytes of the buffer form six little-endian words sent as
                        // update info; bytes 0x34, 0x12 give 0x1234.
                        updateInfoData[i] = (ushort)(currentFirmware[i * 2] + (currentFirmware[i * 2 + 1] << 8));
                    }

                    // Up to eight attempts, 300 ms apart; the eighth failure returns. After
                    // success the device gets 3000 ms for 2.0.1.b and 100 ms otherwise before data
                    // starts.
                    for (int retry = 0; retry < 8; retry++)
                    {
                        if (m_MSeriesGWGeneral.SetUpdateInfo_TCP(updateInfoData, 0))
                        {
                            // 版本是 2.0.1.b 需要等待更久的時間
                            if (firmwareVersion == "2.0.1.b")
                            {
                                System.Threading.Thread.Sleep(3000); // 等待更久且不回應的網路控制器
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(100);
                            }
                            break;
                        }
                        if (retry == 7) return;
                        System.Threading.Thread.Sleep(300);
                    }

                    // ★ 上傳韌體資料（3072 個封包）
                    //內部百分比
                    int dataUploadProgress = (int)(progressPerFile * 0.85); // 數據上傳佔用的進度範圍
                    // Data starts at byte 12, right after the update info, in packets of 64
                    // big-endian words (128 bytes); word i of packet p uses bytes p*128 + 2i + 12
                    // and the next one. 3072 packets cover 393216 bytes, so a shorter buffer ends
                    // the upload through exceedBounds without sending the partial packet, and the
                    // burn wait still runs.
                    for (int packetCount = 0; packetCount < 3072; packetCount++)
                    {
                        // 準備 64 個 ushort 的數據
                        ushort[] firmwareData = new ushort[64];
                        bool exceedBounds = false;

                        for (int i = 0; i < 64; i++)
                        {
                            int byteIndex = packetCount * 128 + i * 2 + 12;

                            if (byteIndex + 1 >= currentFirmware.Length)
                            {
                                exceedBounds = true;
                                break;
                            }

                            firmwareData[i] = (ushort)((currentFirmware[byteIndex] << 8) + currentFirmware[byteIndex + 1]);
                        }

                        if (exceedBounds) break;

                        // A failed data write returns at once with ErrorCode 0.
                        if (m_MSeriesGWGeneral.SetUpdateData_TCP(firmwareData, 0))
                        {
                            // 每50个封包更新一次百分比，减少报告频率
                            if (packetCount % 50 == 0 || packetCount == 3071)
                            {
                                // ★ 進度同步：fileStartProgress ~ fileStartProgress+dataUploadProgress
                                ProgressPercentage = fileStartProgress + (int)(((double)packetCount / 3072.0) * dataUploadProgress);
                                // Reports every 50th packet and the last. With two files
                                // dataUploadProgress is (int)(40*0.85) = 34, and packet 1500 of
                                // the second file gives 45 + (int)(1500/3072.0*34) = 45 + 16 = 61.
                                m_BackgroundWorker.ReportProgress(ProgressPercentage);
                            }
                        }
                        else return;
                    }

                    // ★ 執行更新的進度範圍
                    int burnProgressStart = fileStartProgress + dataUploadProgress;
                    // The leftover share covers the burn wait; with two files it is 40 - 34 = 6
                    // points, so the first file burns from 39 to 45.
                    int remainingProgress = progressPerFile - dataUploadProgress; // 剩餘進度
                    //燒入韌體
                    int burnSteps = firmwareVersion == "2.0.1.b" ? 10 : 10;
                    // Both choices give 10 steps; the wait is 1200 ms for 2.0.1.b and 600 ms
                    // otherwise, so a burn takes 12 s or 6 s. firmwareVersion is re-read after
                    // each file, so a later file uses the wait for the version reached by then.
                    int burnWaitTime = firmwareVersion == "2.0.1.b" ? 1200 : 600;

                    for (int burnStep = 0; burnStep < burnSteps; burnStep++)
                    {
                        // Step s reports burnProgressStart plus (s+1)/10 of the leftover share, so
                        // the last step lands on the next file's start point.
                        ProgressPercentage = burnProgressStart + (int)((double)(burnStep + 1) / (double)burnSteps * remainingProgress);
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        System.Threading.Thread.Sleep(burnWaitTime);
                    }

                    // 重新連接檢查
                    if (!PingDetect(6)) return;
                    if (!InitModbus_TCP(Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000)) return;

                    // The re-read version must match the expected result for this file or the
                    // method returns with ErrorCode 0; with one file no version check is made.
                    firmwareVersion = m_MSeriesGWGeneral.GetFirmwareVer(250, 0);

                    // ★ 版本檢查
                    if (fileCount == 3)
                    {
                        // 舊版：3個檔案的版本檢查
                        if (fileIndex == 0)
                        {
                            if (firmwareVersion != "2.0.1.b")
                                return;   // 檔案0必須升級為 2.0.1.b
                        }
                        else if (fileIndex == 1)
                        {
                            if (firmwareVersion != "2.1.1.r")
                                return;   // 檔案1必須升級為 2.1.1.r
                        }
                        else
                        {
                            if (firmwareVersion != "2.1.1.r")
                                return;   // 檔案2必須升級為 2.1.1.r
                        }
                    }
                    else if (fileCount == 2)
                    {
                        //版本是 2.0.1.b，檢查2個檔案
                        if (fileIndex == 0)
                        {
                            if (firmwareVersion != "2.1.1.r")
                                return;   // 檔案0必須升級為 2.1.1.r
                        }
                        else if (fileIndex == 1)
                        {
                            if (firmwareVersion != "2.1.1.r")
                                return;   // 檔案1必須升級為 2.1.1.r
                        }
                    }
                }
                // 進度百分比 85%
                ProgressPercentage = 85;
                // Leaving the file loop sets 85 whatever point the last file reached.
                m_BackgroundWorker.ReportProgress(ProgressPercentage);

                // ★ 所有檔案更新完成後，關閉 BootLoader 模式
                m_MSeriesGWGeneral.SetIAPStatus_TCP(0, 0);
                // The result of turning IAP off is not checked; the flash and network writes are.
                if (!m_MSeriesGWGeneral.SetFlash_TCP(0)) return;
                if (!m_MSeriesGWGeneral.SetNetwork_TCP(0)) return;

                // 等待網路控制器重啟
                for (int i = 0; i < 10; i++)
                {

                    // Ten one-second waits move progress from 86 to 90.
                    ProgressPercentage = 85 + (int)(5.0 * (i + 1) / 10.0);
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    System.Threading.Thread.Sleep(1000);
                }

                // A failed reconnect after the restart wait returns with ErrorCode 0.
                if (!InitModbus_TCP(Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000)) return;

                // ★ GWRM02N 特殊處理
                if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                {
                    // For GWRM02N the module type, flash and network writes are sent without
                    // checking results, then ten more seconds take progress from 91 to 95.
                    m_MSeriesGWGeneral.SetModuleType_GWRM02N(0);
                    m_MSeriesGWGeneral.SetFlash_TCP(0);
                    m_MSeriesGWGeneral.SetNetwork_TCP(0);

                    // 等待網路控制器重啟
                    for (int i = 0; i < 10; i++)
                    {
                        ProgressPercentage = 90 + (int)(5.0 * (i + 1) / 10.0);
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                // ★ 最後進度推進
                while (ProgressPercentage < 95)
                {
                    // For GWRM_MODE progress is 90 here, so this loop steps it to 95 in 50 ms
                    // increments; after GWRM02N it is already 95 and the loop does not run.
                    ProgressPercentage++;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    System.Threading.Thread.Sleep(50);
                }
                completed = true;
            }
            catch (Exception ex)
            {
                ErrorCode = 254;
                ErrorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
            finally
            {
                // 所有分支結束後回傳結果
                e.Result = new TryCatchResult_Model()
                {
                    Feature = "Process_FirmwareUpdate_1",
                    Success = ErrorCode == 0 && completed,
                    ErrorCode = ErrorCode,
                    ErrorReason = ErrorReason ?? "",
                    ModuleName = FmMain.CurrentOnlineModuleName
                };
            }
        }

        /// <summary>
        /// FirmwareUpdate統一處理函式，一定要帶入參數
        /// </summary>
        private void SLAVE_IO_FirmwareUpdateProcess(DoWorkEventArgs e)
        {
            // Runs on the worker thread. Failure is signalled only through e.Cancel, and e.Result
            // is not set. The value SlaveFirmwareUpdate returns for binFileDate2 is passed to
            // every later feedback call.
            byte updateState = 255;
            byte blockState = 255;

            updateState = m_MSeriesMSGeneral.SlaveFirmwareUpdate(binFileDate2);

            // A return of 255 from any of these calls cancels.
            if (updateState == 255)
            {
                e.Cancel = true;
                return;
            }

            blockState = m_MSeriesMSGeneral.GetBlockFeedBack(updateState);
            if (blockState == 255)
            {
                e.Cancel = true;
                return;
            }

            // Status must be 3 before polling. Polling ends on 4 and cancels on 1, 5 to 9 or 255.
            blockState = m_MSeriesMSGeneral.GetUpdateStatus2FeedBack(updateState);
            if (blockState != 3)
            {
                e.Cancel = true;
                return;
            }

            // Progress is count / 4 in integer division, so polls 4 to 7 report 1 and 40 polls
            // report 10.
            int count = 0;
            // Other status values keep polling.
            while (blockState != 4)
            {
                blockState = m_MSeriesMSGeneral.GetUpdateStatus3FeedBack(updateState);

                switch (blockState)
                {
                    case 1: e.Cancel = true; return;
                    case 5: e.Cancel = true; return;
                    case 6: e.Cancel = true; return;
                    case 7: e.Cancel = true; return;
                    case 8: e.Cancel = true; return;
                    case 9: e.Cancel = true; return;
                    case 255: e.Cancel = true; return;
                }
                count++;
                ProgressPercentage = count / 4;
                m_BackgroundWorker.ReportProgress(ProgressPercentage);
            }
            // After status 4, six steps of 500 ms add 6 points before the serial link is closed.
            for (int i = 0; i < 6; i++)
            {
                ProgressPercentage++;
                m_BackgroundWorker.ReportProgress(ProgressPercentage);
                System.Threading.Thread.Sleep(500);
            }

            m_ModbusCtx.GenDisConnCtxBySerialPort();

            // The rest of the way to 100 runs in 300 ms steps; from 56 that is 44 steps, about 13
            // seconds.
            if (ProgressPercentage < 100)
            {
                int remaining = 100 - ProgressPercentage;
                for (int i = 0; i < remaining; i++)
                {
                    ProgressPercentage++;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    System.Threading.Thread.Sleep(300);
                }
            }
        }

        /// <summary>
        /// 在線檢測
        /// </summary>
        public void OnlineCheck()
        {
            //保存當前Module狀態
            _MSeriesBus.TagInfo = Tag_Info.TagInfoGet(_MSeriesBusChildList, m_CurrentLanguage);
            // The bus TagInfo is refreshed from the child list in the current language before the
            // debugger opens, and the dialog receives this control; ShowDialog blocks until it
            // closes.
            FmOnlineDebug fmOnlineDebug = new FmOnlineDebug();
            fmOnlineDebug.IniLanguage(m_CurrentLanguage);
            fmOnlineDebug.IniFeature(Feature_ENUM.MSeriesOnlineSetting);
            fmOnlineDebug.IniucMSeriesOnlineArticlePlus(this);
            fmOnlineDebug.ShowDialog();
        }

        /// <summary>
        /// 背景工作(Bus)
        /// </summary>
        public void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so the process methods report progress through
            // ReportProgress rather than touching controls. IsBackgroundWorking is set here and
            // not cleared in this method. A tag and mode pair with no matching case does nothing
            // and leaves e.Result unset.
            IsBackgroundWorking = true;
            switch (m_CurrentProcessTag)
            {
                case "FirmwareUpdate":
                    if (FmMain.currentOnlineMode == OnlineMode.MS_MODE || FmMain.currentOnlineMode == OnlineMode.MS_UPDATE_MODE)
                    {
                        MS_FirmwareUpdateProcess(e);
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.GWRM_MODE || FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                    {
                        GW_FirmwareUpdateProcess(e);
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)
                    {
                        SLAVE_IO_FirmwareUpdateProcess(e);
                    }
                    break;
                case "Search":
                    // Search covers MS_MODE, GWRM02N_MODE and SLAVES_BUS_MODE only; other modes do
                    // nothing here.
                    if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
                    {
                        MS_SearchProcess(e);
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                    {
                        GW_SearchProcess(e);
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)
                    {
                        SLAVE_BUS_SearchProcess(e);
                    }
                    break;
                case "Save":
                    // Save sends only the children whose ID matches the current online GUID; each
                    // save method returns the text kept in SaveErrorReason. The MS and GWRM02N
                    // calls pass false here and true on import.
                    var currentBus = _MSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID);
                    if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
                    {
                        SaveErrorReason = MS_SaveProcess(currentBus,false);
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.GWRM_MODE)
                    {
                        SaveErrorReason = GWRM01N_SaveProcess(currentBus);
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                    {
                        SaveErrorReason = GWRM02N_SaveProcess(currentBus, false);
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)
                    {
                        SaveErrorReason = SLAVE_BUS_SaveProcess(currentBus);
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)
                    {
                        SaveErrorReason = SLAVE_IO_SaveProcess(currentBus);
                    }
                    break;
                case "SingleModuleImport":
                case "AllModuleImport":
                    // Both import tags share one path and send UpdateMSeriesBusChildList instead
                    // of the filtered current bus.
                    if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
                    {
                        SaveErrorReason = MS_SaveProcess(UpdateMSeriesBusChildList, true);
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.GWRM_MODE)
                    {
                        SaveErrorReason = GWRM01N_SaveProcess(UpdateMSeriesBusChildList);
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                    {
                        SaveErrorReason = GWRM02N_SaveProcess(UpdateMSeriesBusChildList, true);
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)
                    {
                        SaveErrorReason = SLAVE_BUS_SaveProcess(UpdateMSeriesBusChildList);
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)
                    {
                        SaveErrorReason = SLAVE_IO_SaveProcess(UpdateMSeriesBusChildList);
                    }
                    break;
            }
        }

        /// <summary>
        /// 背景工作BAR(Bus)
        /// </summary>
        public void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // BackgroundWorker raises this on the thread that called RunWorkerAsync when that
            // thread is the UI thread, so the bar can be set directly.
            m_BarProgress.EditValue = e.ProgressPercentage;
        }
        #endregion
    }
}
