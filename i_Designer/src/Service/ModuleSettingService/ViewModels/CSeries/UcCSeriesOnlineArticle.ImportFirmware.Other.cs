/*
 * Handles the online-module jobs of the C-series settings control. These jobs are: checking
 * imported module settings before the background worker starts, choosing and checking a firmware
 * image, and the worker bodies for firmware update, device restart and EtherCAT alias writing. The
 * public entry points run on the UI thread; they set m_CurrentProcessTag, reset the status-bar
 * progress, disable the controls and start m_BackgroundWorker. The private Process_* methods and
 * EtherCAT_SaveProcess run inside the worker and report back only through ReportProgress and
 * e.Result. Firmware update has two phases: GetOpenFile must first fill readBinData and
 * readBinLength, phase 1 moves progress from 0 to 25, and phase 2 continues from that value to
 * 100. Every worker body ends by storing a TryCatchResult_Model whose Feature names the routine
 * and whose ErrorCode is 0 on success.
 */
using DevExpress.XtraBars;
using i_Designer.ENUMS;
using i_Designer.ENUMS.PrintLog;
using i_Designer.Properties;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.ViewModels.FirmwareUpdate;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        #region 匯入系統設定檔

        /// <summary>
        /// 寫入EtherCAT裝置站別名
        /// </summary>
        private void EtherCAT_SaveProcess(List<CSeriesBusChild> busTreeChildList, DoWorkEventArgs e)
        {
            // Walks busTreeChildList in order and rewrites each entry's station alias in EEPROM.
            // It stops at the first failed EEPROM write, so entries after that one are left
            // untouched. iErrorCode stays 0 unless a write fails (0xEE04 for word 4, 0xEE07 for
            // word 7) or anything throws (0xF7, with message and stack trace).
            int iErrorCode = 0;
            string sErrorMessage = string.Empty;
            try
            {
                foreach (var item in busTreeChildList)
                {
                    // ModbusID holds the slave position. The EEPROM helpers take this position,
                    // while the raw register reads and writes use the station address looked up
                    // from it. A non-numeric ModbusID makes int.Parse throw, which ends in the
                    // catch with 0xF7.
                    int addr = int.Parse(item.ModbusID);
                    ushort station = SOEM.soem_get_slave_station_address(EtherCAThandle, addr);

                    // Requests INIT by writing value 1, low byte first, to register 0x0120 before
                    // any EEPROM access, then pauses 50 ms before the next write.
                    SOEM.soem_fpwr_write(EtherCAThandle, station, 0x0120, 2, new byte[] { (byte)0x01, (byte)0x00 }); //INIT
                    Thread.Sleep(50);

                    // Clears register 0x0500 ahead of the EEPROM read and writes; the 10 ms pause
                    // spaces this write from the read.
                    SOEM.soem_fpwr_write(EtherCAThandle, station, 0x0500, 2, new byte[] { (byte)0x00, (byte)0x00 });
                    Thread.Sleep(10);

                    // The alias is patched into a copy of the device's current EEPROM words
                    // instead of being written alone. This way the checksum below covers the
                    // device's own words 0–3 and 5–6 together with the new alias.
                    ushort newAlias = (ushort)item.CurrentCouplerModel.AliasAddress;
                    ushort[] wordBuffer = SOEM.ReadEepromBlock(EtherCAThandle, addr, 0, 8);
                    wordBuffer[0x04] = newAlias;
                    // Packs words 0 to 6 into 14 bytes, low byte first: a word 0x1234 becomes
                    // bytes 0x34, 0x12. SIIcrc computes the checksum over exactly these bytes, so
                    // word 7, where the result goes, is never part of its own input.
                    byte[] twelveBytes = new byte[14];
                    for (int i = 0; i < 7; i++)
                    {
                        twelveBytes[i * 2] = (byte)(wordBuffer[i] & 0xFF);
                        twelveBytes[i * 2 + 1] = (byte)((wordBuffer[i] >> 8) & 0xFF);
                    }
                    byte crcVal = SOEM.SIIcrc(twelveBytes);

                    // The alias goes in before the checksum. If the alias write fails, the method
                    // jumps to the result and the checksum is not touched. If only the checksum
                    // write fails, the EEPROM holds the new alias next to the previous checksum.
                    if (!SOEM.soem_write_eeprom(EtherCAThandle, addr, 4, newAlias))
                    {
                        iErrorCode = 0xEE04; goto PROCESS_ERROR;
                    }

                    if (!SOEM.soem_write_eeprom(EtherCAThandle, addr, 7, crcVal))
                    {
                        iErrorCode = 0xEE07; goto PROCESS_ERROR;
                    }

                    // Half-second pause after both EEPROM writes before the reload is requested.
                    Thread.Sleep(500);

                    // Writes 0x0400 to register 0x0502 (labelled Reload), then polls that register
                    // every 10 ms for at most 200 reads, about 2 s. A cleared 0x8000 bit means
                    // done, and a set 0x2000 bit is logged as a reload error. A failed read, the
                    // error bit or running out of reads all just end the wait; none of them sets
                    // iErrorCode, so the module still counts as written.
                    SOEM.soem_fpwr_write(EtherCAThandle, station, 0x0502, 2, new byte[] { (byte)0x00, (byte)0x04 }); //Reload
                    for (int i = 0, loop = 2000; i < loop; i += 10)
                    {
                        var busyBuf = new byte[2];
                        if (!SOEM.soem_fprd_read(EtherCAThandle, station, 0x0502, 2, busyBuf)) break;
                        ushort stateReg = BitConverter.ToUInt16(busyBuf, 0);
                        if ((stateReg & 0x8000) == 0) break; // Busy=0 → reload 完成
                        if ((stateReg & 0x2000) != 0)
                        {
                            Console.WriteLine("EEPROM reload 錯誤！");
                            break;
                        }
                        Thread.Sleep(10);
                    }
                    Thread.Sleep(100);

                    // Steps the slave to PRE-OP and back to INIT, 50 ms apart, then waits 150 ms
                    // in total before the next entry.
                    SOEM.soem_fpwr_write(EtherCAThandle, station, 0x0120, 2, new byte[] { (byte)0x02, (byte)0x00 }); //PRE-OP
                    Thread.Sleep(50);
                    SOEM.soem_fpwr_write(EtherCAThandle, station, 0x0120, 2, new byte[] { (byte)0x01, (byte)0x00 }); //INIT
                    Thread.Sleep(50);
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                // 0xF7 is used only by this routine's catch among the catch codes in this file, so
                // ErrorCode alone tells where the exception came from.
                iErrorCode = 0xF7;
                sErrorMessage = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
            // Reached by goto from a failed write and by falling through after the loop or the
            // catch; Success depends only on iErrorCode being 0.
            PROCESS_ERROR:
            e.Result = new TryCatchResult_Model() { Feature = "EtherCAT_SaveProcess", Success = iErrorCode == 0, ErrorCode = iErrorCode, ErrorReason = sErrorMessage ?? "", ModuleName = FmMain.CurrentOnlineModuleName };
        }
        #endregion

        #region 單模組設定資料匯入
        public void SingleModuleSettingsImport(string readData)
        {
            // Parses readData as a JSON list of bus children and lets FmModuleImport compare it
            // against the current online module. Nothing is applied unless the dialog returns OK,
            // in which case ModuleSettingImport runs in single mode. The using block disposes the
            // dialog on every path.
            List<CSeriesBusChild> cSeriesbusTreeChildList = JsonConvert.DeserializeObject<List<CSeriesBusChild>>(readData);

            using (var importForm = new Service.ModuleSettingService.ViewModels.General.FmModuleImport())
            {
                importForm.IniLanguage(m_CurrentLanguage);
                importForm.InitializeModuleSettingPage();
                importForm.IniIsSimpleModule(true);
                importForm.IniOriginalAllBusChildList(_CSeriesBusChildList);

                //Original
                if (FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                {
                    // A GF2-SP01T entry is shown together with the entries whose ParentID is its
                    // GUID; every other module is compared on its own entry only.
                    importForm.IniOriginalBusChildList(_CSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID || m.ParentID == FmMain.CurrentOnlineGUID));
                }
                else
                {
                    importForm.IniOriginalBusChildList(_CSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID));
                }

                //Update
                importForm.IniUpdateBusChildList(cSeriesbusTreeChildList);

                if (importForm.ShowDialog() == DialogResult.OK)
                {
                    ModuleSettingImport(cSeriesbusTreeChildList, true);
                }
            }
        }
        #endregion

        #region 同架構全模組設定資料匯入
        public void AllModuleSettingsImport(string readData)
        {
            // Same flow as the single import, with these differences: the dialog compares the
            // whole _CSeriesBusChildList with the file contents, it gets neither IniIsSimpleModule
            // nor the full-list initializer, and OK runs ModuleSettingImport in all-modules mode,
            // which has no per-module checks.
            List<CSeriesBusChild> cSeriesbusTreeChildList = JsonConvert.DeserializeObject<List<CSeriesBusChild>>(readData);

            using (var importForm = new Service.ModuleSettingService.ViewModels.General.FmModuleImport())
            {
                importForm.IniLanguage(m_CurrentLanguage);
                importForm.InitializeModuleSettingPage();
                //Original
                importForm.IniOriginalBusChildList(_CSeriesBusChildList);
                //Update
                importForm.IniUpdateBusChildList(cSeriesbusTreeChildList);
                if (importForm.ShowDialog() == DialogResult.OK)
                {
                    ModuleSettingImport(cSeriesbusTreeChildList, false);
                }
            }
        }
        #endregion

        #region 模組設定匯入
        ///<summary>
        /// 模組設定匯入
        ///</summary>
        ///<param name="cSeriesBusChildList">CSeries系列匯模組設定</param>
        ///<param name="isSingle">是否為單一模組匯入</param>
        public bool ModuleSettingImport(List<CSeriesBusChild> cSeriesBusChildList, bool isSingle)
        {
            // The incoming list is stored before any check, even when a check below then returns
            // false. In single mode only element 0 is checked, chosen by its Name; an empty list
            // makes the [0] index throw ArgumentOutOfRangeException. Every false return happens
            // before any UI change, so false means no control was disabled and the worker was not
            // started.
            UpdateCSeriesBusChildList = cSeriesBusChildList;
            if (isSingle)
            {
                CSeriesBusChild targetChild = UpdateCSeriesBusChildList[0];

                // Coupler GF2-C001T needs a coupler model, and its Ethernet address, mask and
                // gateway must pass ValidateEthernetSettings.
                if (targetChild.Name == "GF2-C001T")
                {
                    if (targetChild.CurrentCouplerModel == null)
                    {
                        return false;
                    }
                    var EthernetIP = targetChild.CurrentCouplerModel.EthernetIP;
                    var EthernetMask = targetChild.CurrentCouplerModel.EthernetMask;
                    var EthernetGateway = targetChild.CurrentCouplerModel.EthernetGateway;

                    if (targetChild.Name != "GF2-C002T" && !ValidateEthernetSettings(EthernetIP, EthernetMask, EthernetGateway))
                    {
                        return false;
                    }
                }
                else if (targetChild.Name.Contains("GF2-DI"))
                {
                    // Digital input and output modules, whose names contain GF2-DI or GF2-DQ, only
                    // need a digital model present.
                    if (targetChild.CurrentDigitalModel == null)
                    {
                        return false;
                    }
                }
                else if (targetChild.Name.Contains("GF2-DQ"))
                {
                    if (targetChild.CurrentDigitalModel == null)
                    {
                        return false;
                    }
                }
                else if (targetChild.Name.Contains("GF2-A"))
                {
                    // Analog modules are checked on four channels, and each UpperLimit[i] must not
                    // be below LowerLimit[i]. Both arrays must hold at least four entries, or the
                    // indexing throws. With upper 10 and lower 20 at index 2, the warning names
                    // channel 3 (i + 1) and the import stops.
                    if (targetChild.CurrentAnalogModel == null)
                    {
                        return false;
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        if (targetChild.CurrentAnalogModel.UpperLimit[i] < targetChild.CurrentAnalogModel.LowerLimit[i])
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_7 + (i + 1) + m_LocalMessage_Model.MessageInfo_8, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
                else if (targetChild.Name == "GF2-SP01T")
                {
                    // GF2-SP01T needs exactly three ModbusRTU port configurations in the imported
                    // entry. Every child of the current online module already in
                    // _CSeriesBusChildList must also have a sub-module rule for its type, function
                    // code and the current feature. One missing rule rejects the whole import.
                    if (UpdateCSeriesBusChildList[0].CurrentModbusRTUModel.ModbusRTUPortConfigList.Count != 3)
                    {
                        return false;
                    }
                    if (_CSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID).Count > 0)
                    {
                        for (int i = 0; i < _CSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID).Count; i++)
                        {
                            var subModule = _CSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID)[i].CurrentSubModuleModel;
                            if (SubModuleRules_Info.GetSubModuleRulesInfo(subModule.SubModuleType, subModule.SubModuleFunctionCode, FmMain.CurrentFeature) == null)
                            {
                                return false;
                            }
                        }
                    }
                }
                else if (targetChild.Name == "GF2-RT01T" || targetChild.Name == "GF2-TC01T")
                {
                    // RT01T and TC01T share the RT model check, and GF2-HC names need an HC model.
                    // Names that match none of the branches pass with no check.
                    if (targetChild.CurrentRTModel == null)
                    {
                        return false;
                    }
                }
                else if (targetChild.Name.Contains("GF2-HC"))
                {
                    if (targetChild.CurrentHCModel == null)
                    {
                        return false;
                    }
                }
                // The tag is set only after every check has passed, right before the worker is
                // started below.
                m_CurrentProcessTag = "SingleModuleImport";
            }
            else
            {
                m_CurrentProcessTag = "AllModuleImport";
            }

            // Progress is reset and the bar is shown before DisableAllControl and RunWorkerAsync,
            // so the UI stays locked for the whole background run. RunWorkerAsync throws
            // InvalidOperationException if the worker is already busy.
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;
            DisableAllControl();
            m_BackgroundWorker.RunWorkerAsync();
            return true;
        }
        #endregion

        #region 線上模組韌體更新
        public void FirmwareVerDetect()
        {
            // Shows the splash screen, then hands the firmware form this control's splash manager,
            // language and the control itself. ModuleFirmwareDetect then compares the online
            // modules with the local firmware files; the dialog opens only when that returns true,
            // and otherwise the form is disposed right away.
            ShowSplashScreen(tempLangModel.Checking);
            var frmFirmwareUpdate = new fmFirmwareUpdate();
            frmFirmwareUpdate.InisplashScreenManager(splashScreenManager1);
            frmFirmwareUpdate.IniLanguage(m_CurrentLanguage);
            frmFirmwareUpdate.IniSeries(this);

            if (frmFirmwareUpdate.ModuleFirmwareDetect(_CSeriesBusChildList)) //判斷線上韌體，是否與本機新版本檔案有差異
            {
                frmFirmwareUpdate.ShowDialog();
                frmFirmwareUpdate.Dispose();
            }
            else
            {
                frmFirmwareUpdate.Dispose();
            }
        }

        public void FirmwareUpdate()
        {
            // Nothing happens if no file is chosen or the image fails the version check. Otherwise
            // the job is tagged as phase 1 and CurrentCMD14State is cleared. The target ID is
            // taken from FmMain.CurrentModbusID at this moment, so both phases keep addressing
            // that device whatever is selected later.
            if (GetOpenFile())
            {
                m_CurrentProcessTag = "FirmwareUpdate_1";
                CurrentCMD14State = 0x00;
                CurrentUpdatingID = FmMain.CurrentModbusID;

                //執行單線上模組韌體更新

                ProgressPercentage = 0;
                m_BarProgress.EditValue = 0;
                m_BarStatus.Visibility = BarItemVisibility.Always;
                m_BarProgress.Visibility = BarItemVisibility.Always;
                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_18);
                DisableAllControl();
                m_BackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 開啟韌體檔案
        /// </summary>
        /// <returns></returns>
        public bool GetOpenFile()
        {
            // Reads the whole chosen .bin into readBinData, header included, and sets
            // readBinLength to the size without the 32-byte header: a 1056-byte file gives
            // readBinLength 1024. Both fields are overwritten before the version check, so a
            // rejected file still replaces the previous image data. The initial folder "\\" is the
            // root of the current drive.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = m_LocalMessage_Model.MessageInfo_34 + "(" + FmMain.CurrentOnlineModuleName + ")";
            openFileDialog.Filter = "Binary File (*.bin)|*.bin";
            openFileDialog.InitialDirectory = "\\";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                //之後如果要開啟txt的文件就要引用此路徑
                m_FS = new FileStream(openFileDialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                m_BR = new BinaryReader(m_FS);
                readBinLength = Convert.ToInt32(m_FS.Length); //檔案長度
                readBinData = m_BR.ReadBytes(readBinLength); // 使用串流讀取二進制數據
                readBinLength -= 32; //扣掉Header的32個Byte檔頭
                m_FS.Close();
                m_BR.Close();

                if (!FirmCrossVerDetect(readBinData))
                {
                    return false;
                }

                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_19);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 韌體跨大版本控管
        /// </summary>
        /// <param name="readBinData">韌體檔資料</param>
        /// <returns></returns>
        private bool FirmCrossVerDetect(byte[] readBinData)
        {
            ASCIIEncoding ASCII_Encoding = new ASCIIEncoding();
            // Reads four version bytes at offsets 4 to 7 of the image. The file's version string
            // is built from the decimal values of bytes 7, 6 and 5, followed by byte 4 as an ASCII
            // character. Bytes 4–7 holding 'r', 1, 2, 3 give "321r". Byte 4 must be one of the
            // letters r, a, b or c.
            byte[] readVerion = new byte[4];
            if (readBinData.Length > 8)
            {
                readVerion[0] = readBinData[4];
                readVerion[1] = readBinData[5];
                readVerion[2] = readBinData[6];
                readVerion[3] = readBinData[7];
                string bin_InternalFirmwareVer = readVerion[3].ToString() + readVerion[2].ToString() + readVerion[1].ToString() + ASCII_Encoding.GetString(readVerion, 0, 1);
                string sShortVersion = ASCII_Encoding.GetString(readVerion, 0, 1);
                if (sShortVersion != "r" && sShortVersion != "a" && sShortVersion != "b" && sShortVersion != "c")
                {
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_45, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    // Only the leading number is compared: the first character of the file string,
                    // which is the first decimal digit of byte 7, must equal the first character
                    // of the online module's CurrentFirmVer. Byte 7 of 3 against "3..." passes,
                    // while against "2..." it shows MessageInfo_44. A byte 7 of 12 compares as 1.
                    // A non-digit on either side, or an image of 8 bytes or fewer, shows
                    // MessageInfo_45 instead.
                    CSeriesBusChild CurrentOnlineModule = _CSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
                    if (int.TryParse(bin_InternalFirmwareVer.Substring(0, 1), out int binInternalIntVer))
                    {
                        if (int.TryParse(CurrentOnlineModule.CurrentFirmVer.Substring(0, 1), out int currentIntVer))
                        {
                            if (binInternalIntVer != currentIntVer)
                            {
                                ShowMessageBox(m_LocalMessage_Model.MessageInfo_44, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }
                        else
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_45, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_45, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            else
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_45, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// 韌體更新程序1(進度0%~50%)
        /// </summary>
        /// <param name="e"></param>
        private void Process_FirmwareUpdate_1(DoWorkEventArgs e)
        {
            int iErrorCode = 0;
            string sErrorMessage = string.Empty;
            try
            {
                // Step 1 goes to CurrentUpdatingID. For ID 0 it is sent once and its result is
                // ignored. For any other ID it is retried up to three times, 100 ms apart, and a
                // third failure ends the method with 0x01.
                if (CurrentUpdatingID == 0)
                {
                    m_Firmware.SetUpdateStep1(CurrentUpdatingID, 0);
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (m_Firmware.SetUpdateStep1(CurrentUpdatingID, 0))
                        {
                            break;
                        }
                        else
                        {
                            if (i == 2)
                            {
                                iErrorCode = 0x01;
                                goto PROCESS_ERROR;
                            }
                            Thread.Sleep(100);
                        }
                    }
                }

                //進度0%~25%
                for (int i = 0; i < 5; i++)
                {
                    // Five steps of 5 percent, one second each, move the bar from 0 to 25 and take
                    // about 5 s.
                    ProgressPercentage = ProgressPercentage + 5;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    Thread.Sleep(1000);
                }

                // Drops the RTU context and opens the serial port named in settings at 115200
                // baud, 8 data bits, no parity and one stop bit. This method does not close the
                // port; phase 2 does. Failure to open gives 0xAA.
                m_ModbusCtx.GenDisConnCtxByRTU();
                if (!m_ModbusCtx.GenConnCtxBySerialPort(Settings.Default.CSeriesDeviceComName, 115200, 8, StopBits.One, Parity.None))
                {
                    iErrorCode = 0xAA;
                    goto PROCESS_ERROR;
                }
                // Steps 2 and 3 use a three-try pattern in which 0x81 ends the loop as success.
                // For step 2, a last answer of 0x80 gives 0x02 and a last answer of 0 gives 0x12.
                // Any other value, even on the third try, ends the loop with no error code.
                for (int i = 0; i < 3; i++)
                {
                    byte CMD11State = m_Firmware.SetUpdateStep2_SerialPort(CurrentUpdatingID);
                    if (CMD11State == 0x81)
                    {
                        break;
                    }
                    else
                    {
                        if (CMD11State == 128)
                        {
                            if (i == 2)
                            {
                                iErrorCode = 0x02;
                                goto PROCESS_ERROR;
                            }
                        }
                        else if (CMD11State == 0)
                        {
                            if (i == 2)
                            {
                                iErrorCode = 0x12;
                                goto PROCESS_ERROR;
                            }
                        }

                        Thread.Sleep(100);
                    }
                }

                //進度25%~50% (100台to9秒)
                for (int i = 0; i < 3; i++)
                {
                    // CurrentCMD14State is a field, so the last answer stays readable after the
                    // method returns. Here 0x83 and 0x84 end the loop without error, just like
                    // 0x81. A last answer of 0x80 gives 0x03, and 0 gives 0x13.
                    CurrentCMD14State = m_Firmware.SetUpdateStep3_SerialPort(CurrentUpdatingID, readBinData);
                    if (CurrentCMD14State == 0x81)
                    {
                        break;
                    }
                    else
                    {
                        if (CurrentCMD14State == 0x80)
                        {
                            if (i == 2)
                            {
                                iErrorCode = 0x03;
                                goto PROCESS_ERROR;
                            }
                        }
                        else if (CurrentCMD14State == 0x83)
                        {
                            break;
                        }
                        else if (CurrentCMD14State == 0x84)
                        {
                            break;
                        }
                        else if (CurrentCMD14State == 0)
                        {
                            if (i == 2)
                            {
                                iErrorCode = 0x13;
                                goto PROCESS_ERROR;
                            }
                        }
                        Thread.Sleep(100);
                    }
                }
            }
            catch (Exception ex)
            {
                // 0xFE marks an exception thrown anywhere in phase 1, including during the image
                // transfer.
                iErrorCode = 0xFE;
                sErrorMessage = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
            // Both goto exits and normal completion store the result here; after a full run,
            // progress stands at 25 for phase 2 to continue from.
            PROCESS_ERROR:
            e.Result = new TryCatchResult_Model() { Feature = "Process_FirmwareUpdate_1", Success = iErrorCode == 0, ErrorCode = iErrorCode, ErrorReason = sErrorMessage ?? "", ModuleName = FmMain.CurrentOnlineModuleName };
        }

        /// <summary>
        /// 韌體更新程序2(進度50%~100%)
        /// </summary>
        /// <param name="e"></param>
        private void Process_FirmwareUpdate_2(DoWorkEventArgs e)
        {
            int iErrorCode = 0;
            string sErrorMessage = string.Empty;
            try
            {
                // The unlock block runs only when m_UnlockFirmwareVer is set; it sends the DLC
                // step and then repeats step 3 with the image. Unlike in phase 1, last-try answers
                // 0x83 and 0x84 count as failure here (0x03), and no pause follows the third try.
                if (m_UnlockFirmwareVer)
                {
                    //進度50%~52% + 等待20s (3次)
                    for (int i = 0; i < 3; i++)
                    {
                        byte CMD11State = m_Firmware.SetUpdateStepDLC_SerialPort(CurrentUpdatingID);
                        if (CMD11State == 0x81)
                        {
                            break;
                        }
                        else
                        {
                            if (i == 2)
                            {
                                if (CMD11State == 0x80)
                                {
                                    iErrorCode = 0x04;
                                    goto PROCESS_ERROR;
                                }
                                else if (CMD11State == 0)
                                {
                                    iErrorCode = 0x14;
                                    goto PROCESS_ERROR;
                                }
                            }
                            else
                            {
                                Thread.Sleep(100);
                            }
                        }
                    }

                    //進度50%~52%
                    for (int i = 0; i < 3; i++)
                    {
                        CurrentCMD14State = m_Firmware.SetUpdateStep3_SerialPort(CurrentUpdatingID, readBinData);
                        if (CurrentCMD14State == 0x81)
                        {
                            break;
                        }
                        else
                        {
                            if (i == 2)
                            {
                                if (CurrentCMD14State == 0x80 || CurrentCMD14State == 0x83 || CurrentCMD14State == 0x84)
                                {
                                    iErrorCode = 0x03;
                                    goto PROCESS_ERROR;
                                }
                                else if (CurrentCMD14State == 0)
                                {
                                    iErrorCode = 0x13;
                                    goto PROCESS_ERROR;
                                }
                            }
                            else
                            {
                                Thread.Sleep(100);
                            }
                        }
                    }
                }

                //進度55%~80%
                for (int i = 1; i <= (readBinLength / 32); i++)
                {
                    // Sends the image in 32-byte blocks numbered from 1. The block count is
                    // readBinLength / 32 with integer division, so this loop never sends a partial
                    // tail block; step 5 receives the full readBinLength. The return values of
                    // step 4 and step 5 are not checked here.
                    m_Firmware.SetUpdateStep4_SerialPort_Original(CurrentUpdatingID, readBinData, i);
                    // Progress maps the blocks onto 25 to 50. With readBinLength 1024 there are 32
                    // blocks: block 16 gives 25 + 0.5 × 25 = 37.5, truncated to 37, and block 32
                    // gives 50. ReportProgress is called only when this whole-number value
                    // changes.
                    int _ProgressPercentage = 25 + (int)((float)((i * 32) / (float)readBinLength) * (25));
                    if (_ProgressPercentage != ProgressPercentage)
                    {
                        ProgressPercentage = _ProgressPercentage;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    }
                }

                m_Firmware.SetUpdateStep5_SerialPort_Original(CurrentUpdatingID, readBinData, readBinLength);

                //進度80%~90%
                for (int i = 0; i < 3; i++)
                {
                    // Step 6 (0x08 or 0x18 for a last answer of 0x80 or 0) and step 7 (0x09 or
                    // 0x19) use the same three-try pattern. Any other last answer passes without
                    // an error.
                    byte CMD17State = m_Firmware.SetUpdateStep6_SerialPort(CurrentUpdatingID);
                    if (CMD17State == 0x81)
                    {
                        break;
                    }
                    else
                    {
                        if (i == 2)
                        {
                            if (CMD17State == 0x80)
                            {
                                iErrorCode = 0x08;
                                goto PROCESS_ERROR;
                            }
                            else if (CMD17State == 0)
                            {
                                iErrorCode = 0x18;
                                goto PROCESS_ERROR;
                            }
                        }
                        else
                        {
                            Thread.Sleep(100);
                        }
                    }
                }

                //進度90~95
                if (FmMain.CurrentOnlineModuleName.Contains("C004T")) //C004T設備等待時間
                {
                    // Four steps of 5 percent take the bar from 50 to 70. The pause per step is 2
                    // s when the module name contains C004T, 1.5 s for other GF2-C names and 1 s
                    // otherwise. The C004T test must stay first, because a name such as GF2-C004T
                    // also contains GF2-C.
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage = ProgressPercentage + 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(2000);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GF2-C")) //CN系列設備等待時間
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage = ProgressPercentage + 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1500);
                    }
                }
                else //其他設備
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage = ProgressPercentage + 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1000);
                    }
                }

                //進度95~100
                for (int i = 0; i < 3; i++)
                {
                    byte CMD19State = m_Firmware.SetUpdateStep7_SerialPort(CurrentUpdatingID);
                    if (CMD19State == 0x81)
                    {
                        break;
                    }
                    else
                    {
                        if (i == 2)
                        {
                            if (CMD19State == 0x80)
                            {
                                iErrorCode = 0x09;
                                goto PROCESS_ERROR;
                            }
                            else if (CMD19State == 0)
                            {
                                iErrorCode = 0x19;
                                goto PROCESS_ERROR;
                            }
                        }
                        else
                        {
                            Thread.Sleep(100);
                        }
                    }
                }

                //重新啟動設備
                m_Firmware.SetUpdateStep8_SerialPort(CurrentUpdatingID);
                if (FmMain.CurrentOnlineModuleName.Contains("C004T")) //C004T設備等待時間
                {
                    // The same timed wait follows the restart command and moves the bar from 70 to
                    // 90. Step 8's result is not checked, so this fixed delay is all the device
                    // gets before the port is reopened.
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage = ProgressPercentage + 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(2000);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GF2-C")) //CN系列設備等待時間
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage = ProgressPercentage + 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1500);
                    }
                }
                else //其他設備
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage = ProgressPercentage + 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1000);
                    }
                }

                // Closes the firmware serial context and, after 100 ms, reopens the normal RTU
                // connection on the same port name before any further device call.
                m_ModbusCtx.GenDisConnCtxBySerialPort();
                Thread.Sleep(100);
                InitModbus_RTU(Settings.Default.CSeriesDeviceComName);

                if (FmMain.CurrentOnlineModuleName.Contains("GF2-C"))
                {
                    // Only GF2-C names get the status check here. IDLE is switched to NORMAL, with
                    // 0x1063 if that fails; DataError stops with 0x0363; any other status goes on
                    // to pairing.
                    CurSystemStatus = m_General.GetSystemStatus(3);
                    if (CurSystemStatus == SystemStatus.IDLE)
                    {
                        if (!m_General.SetSystemStatus(SystemStatus.NORMAL, 0))
                        {
                            iErrorCode = 0x1063;
                            goto PROCESS_ERROR;
                        }
                        CurSystemStatus = SystemStatus.NORMAL;
                    }
                    else if (CurSystemStatus == SystemStatus.DataError)
                    {
                        iErrorCode = 0x0363;
                        goto PROCESS_ERROR;
                    }
                }

                // A pairing failure gives 0x1060. After that, two 1-second steps of 5 percent
                // bring the bar from 90 to 100 before ReadLightPairPlus, whose failure gives
                // 0x360. Over a full run the bar reads 25 after phase 1, 50 after the blocks, then
                // 70, 90 and 100.
                if (!m_General.Pair(1, 0))
                {
                    iErrorCode = 0x1060;
                    goto PROCESS_ERROR;
                }

                //進度95~100
                for (int i = 0; i < 2; i++) //2秒
                {
                    ProgressPercentage = ProgressPercentage + 5;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    Thread.Sleep(1000);
                }

                if (!m_General.ReadLightPairPlus(0))
                {
                    iErrorCode = 0x360;
                    goto PROCESS_ERROR;
                }
            }
            catch (Exception ex)
            {
                // 0xFF marks an exception from anywhere in phase 2, including the status and
                // pairing calls.
                iErrorCode = 0xFF;
                sErrorMessage = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
            PROCESS_ERROR:
            e.Result = new TryCatchResult_Model() { Feature = "Process_FirmwareUpdate_2", Success = iErrorCode == 0, ErrorCode = iErrorCode, ErrorReason = sErrorMessage ?? "", ModuleName = FmMain.CurrentOnlineModuleName };
        }
        #endregion


        /// <summary>
        /// TW216準備重啟
        /// CN智慧指撥設定重啟
        /// </summary>
        /// <param name="e"></param>
        private void Process_Reset(DoWorkEventArgs e)
        {
            // Restarts the device into its application without sending an image. The serial link
            // opens as in phase 1 (0xAB on failure), step 8 goes to FmMain.CurrentModbusID, and
            // six fixed intervals follow: 9 s for coupler names with C004T, 7.5 s for other GF2-C
            // couplers and 6 s otherwise. Unlike phase 2, it picks the wait by
            // CurrentOnlineCouplerName, reports no progress, and checks system status for every
            // module.
            int iErrorCode = 0;
            string sErrorMessage = string.Empty;

            try
            {
                m_ModbusCtx.GenDisConnCtxByRTU();
                if (!m_ModbusCtx.GenConnCtxBySerialPort(Settings.Default.CSeriesDeviceComName, 115200, 8, StopBits.One, Parity.None))
                {
                    iErrorCode = 0xAB;
                    goto PROCESS_ERROR;
                }


                m_Firmware.SetUpdateStep8_SerialPort(FmMain.CurrentModbusID); //跳轉到APP

                if (FmMain.CurrentOnlineCouplerName.Contains("C004T")) //C004T設備等待時間
                {
                    for (int i = 0; i < 6; i++)
                    {
                        Thread.Sleep(1500);
                    }
                }
                else if (FmMain.CurrentOnlineCouplerName.Contains("GF2-C")) //CN系列設備等待時間
                {
                    for (int i = 0; i < 6; i++)
                    {
                        Thread.Sleep(1250);
                    }
                }
                else //其他設備
                {
                    for (int i = 0; i < 6; i++)
                    {
                        Thread.Sleep(1000);
                    }
                }

                m_ModbusCtx.GenDisConnCtxBySerialPort();
                Thread.Sleep(100);
                // Reconnects as phase 2 does. The status, pairing and light checks that follow use
                // the same codes: 0x1063, 0x0363, 0x1060 and 0x360, with a 1 s pause before
                // ReadLightPairPlus.
                InitModbus_RTU(Settings.Default.CSeriesDeviceComName);

                CurSystemStatus = m_General.GetSystemStatus(3);
                if (CurSystemStatus == SystemStatus.IDLE)
                {
                    if (!m_General.SetSystemStatus(SystemStatus.NORMAL, 0))
                    {
                        iErrorCode = 0x1063;
                        goto PROCESS_ERROR;
                    }
                    CurSystemStatus = SystemStatus.NORMAL;
                }
                else if (CurSystemStatus == SystemStatus.DataError)
                {
                    iErrorCode = 0x0363;
                    goto PROCESS_ERROR;
                }

                if (!m_General.Pair(1, 0))
                {
                    iErrorCode = 0x1060;
                    goto PROCESS_ERROR;
                }

                for (int i = 0; i < 1; i++) //1秒
                {
                    Thread.Sleep(1000);
                }

                if (!m_General.ReadLightPairPlus(0))
                {
                    iErrorCode = 0x360;
                    goto PROCESS_ERROR;
                }
            }
            catch (Exception ex)
            {
                // 0xFC marks an exception in the reset routine. The result carries
                // CurrentOnlineModuleName even though the wait was chosen by the coupler name.
                iErrorCode = 0xFC;
                sErrorMessage = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
            PROCESS_ERROR:
            e.Result = new TryCatchResult_Model() { Feature = "Process_Reset", Success = iErrorCode == 0, ErrorCode = iErrorCode, ErrorReason = sErrorMessage ?? "", ModuleName = FmMain.CurrentOnlineModuleName };
        }
    }
}
