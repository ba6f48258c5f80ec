/*
 * Runs C-series module maintenance from the online view: saving EtherCAT alias addresses,
 * importing module settings from JSON, checking firmware versions, updating firmware in two
 * background stages, and resetting a module. Public entry points validate input or show a dialog,
 * set m_CurrentProcessTag, show the progress bar, disable the controls and start
 * m_BackgroundWorker. GetOpenFile fills readBinData and readBinLength, and both update stages read
 * them along with CurrentUpdatingID, CurrentCMD14State and ProgressPercentage. Each background
 * routine stores a TryCatchResult_Model in e.Result, where code 0 means success and any other
 * value is the first failing step's code.
 */
namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    using Fentavex.idesigner.FENTAVEXLib;
    using Fentavex.idesigner.FENTAVEXLib.CSeries;
    using Fentavex.idesigner.Models.Modules;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraSplashScreen;
    using i_Designer.ENUMS;
    using i_Designer.Properties;
    using i_Designer.Service.LanguageSwitchService.Models.General;
    using i_Designer.Service.ModuleSettingService.Models.CSeries;
    using i_Designer.Service.ModuleSettingService.ViewModels.General;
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

    internal partial class UcCSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Writes each child's alias into its EEPROM, rewrites the checksum word, reloads the
        /// EEPROM and cycles the AL state. A failed EEPROM write stops the loop, so modules after
        /// it in the list are not touched.
        /// </summary>
        private void EtherCAT_SaveProcess(List<CSeriesBusChild> busTreeChildList, DoWorkEventArgs e)
        {
            int code = 0;
            string msg = "";

            try
            {
                foreach (var module in busTreeChildList)
                {
                    // int.Parse throws on a non-numeric ModbusID, which the catch below turns into
                    // code 247.
                    ushort stationAddress = SOEM.soem_get_slave_station_address(EtherCAThandle, int.Parse(module.ModbusID));

                    // 1) 先把狀態切到 INIT（有些模組在 OP 不吃 EEPROM 重載）
                    SOEM.soem_fpwr_write(EtherCAThandle, stationAddress, 0x0120, 2, new byte[] { 0x01, 0x00 });
                    // The sleeps give the slave time to act on each register write before the next
                    // access.
                    Thread.Sleep(50);

                    // 2) 先清掉可能存在的 EEPROM 錯誤
                    SOEM.soem_fpwr_write(EtherCAThandle, stationAddress, 0x0500, 2, new byte[] { 0x00, 0x00 });
                    Thread.Sleep(10);

                    // 3) 寫 Alias (0x0004) 與 重算 CRC (0x0007)
                    ushort alias = module.CurrentCouplerModel.AliasAddress.Value;

                    // 讀舊的前 8 個 word
                    var old = SOEM.ReadEepromBlock(EtherCAThandle, int.Parse(module.ModbusID), 0x00, 8);

                    // 覆蓋 alias（word index 4）
                    old[0x04] = alias;

                    // 轉成 bytes 計算 CRC
                    byte[] block = new byte[7 * 2];
                    // Packs words 0 to 6 little-endian into 14 bytes for the checksum, leaving out
                    // word 7, which receives the result. For example, alias 0x1234 in word 4 gives
                    // block[8] = 0x34 and block[9] = 0x12.
                    for (int j = 0; j < 7; j++)
                    {
                        block[2 * j] = (byte)(old[j] & 0xFF);
                        block[2 * j + 1] = (byte)((old[j] >> 8) & 0xFF);
                    }
                    byte crc = SOEM.SIIcrc(block);

                    // 寫回 Alias
                    if (!SOEM.soem_write_eeprom(EtherCAThandle, int.Parse(module.ModbusID), 0x04, alias))
                    {
                        // 0xEE04 is 60932; the break skips the checksum write and every later
                        // module.
                        code = 0xEE04; // 238*256+4 的概念
                        break;
                    }

                    // 寫回 CRC word（word 地址 0x0007）
                    if (!SOEM.soem_write_eeprom(EtherCAThandle, int.Parse(module.ModbusID), 0x07, crc))
                    {
                        code = 0xEE07;
                        break;
                    }

                    // 4) 觸發從站重載 EEPROM
                    Thread.Sleep(500); // 給 ESC 一點時間

                    // Starts the reload only after the alias and checksum writes have both
                    // succeeded and the 500 ms pause has passed.
                    SOEM.soem_fpwr_write(EtherCAThandle, stationAddress, 0x0502, 2, new byte[] { 0x00, 0x04 });


                    // 等 reload 完成：輪詢 0x0502 的 reload busy
                    for (int t = 0, limit = 2000; t < limit; t += 10)
                    {
                        // Polls at most 200 times (limit 2000 in steps of 10), with a 10 ms sleep
                        // after each poll, so the wait lasts about 2 s plus read time. A failed
                        // read ends the wait early.
                        var st = new byte[2];
                        if (!SOEM.soem_fprd_read(EtherCAThandle, stationAddress, 0x0502, 2, st)) break;
                        ushort reg = BitConverter.ToUInt16(st, 0);
                        // A clear busy bit ends the wait. An error bit is only written to the
                        // console, and the loop then goes on to the state changes.
                        if ((reg & 0x8000) == 0) break;          // busy 旗標清掉就算完成
                        if ((reg & 0x2000) != 0)
                        {
                            Console.WriteLine("EEPROM reload 錯誤！");
                            break;
                        }
                        Thread.Sleep(10);
                    }
                    // Settling pause between the reload and the state changes below.
                    Thread.Sleep(100);

                    // 5) 用 AL Control 做一次狀態切換（reload 後再跑一次狀態機）
                    SOEM.soem_fpwr_write(EtherCAThandle, stationAddress, 0x0120, 2, new byte[] { 0x02, 0x00 }); // PRE-OP
                    Thread.Sleep(50);
                    SOEM.soem_fpwr_write(EtherCAThandle, stationAddress, 0x0120, 2, new byte[] { 0x01, 0x00 }); // INIT
                    Thread.Sleep(50);

                    // Extra pause before the next module is processed.
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                // Any exception, from parsing or from the SOEM calls, ends all remaining modules
                // and puts the message and stack trace into ErrorReason.
                code = 247;
                msg = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }

            // Sits after the try/catch, so a result is set both after a break and after an
            // exception.
            e.Result = new TryCatchResult_Model
            {
                Feature = "EtherCAT_SaveProcess",
                Success = code == 0,
                ErrorCode = code,
                ErrorReason = msg ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };
        }

        /// <summary>
        /// Deserializes the JSON and shows a comparison dialog against only the current online
        /// module. Settings are applied in single mode only when the user confirms. Exceptions
        /// thrown by JsonConvert are not caught here.
        /// </summary>
        public void SingleModuleSettingsImport(string readData)
        {
            List<CSeriesBusChild> readCSeriesBusChild = JsonConvert.DeserializeObject<List<CSeriesBusChild>>(readData);

            using (FmModuleImport fmModuleImport = new FmModuleImport())
            {
                fmModuleImport.IniLanguage(m_CurrentLanguage);
                fmModuleImport.InitializeModuleSettingPage();
                fmModuleImport.IniIsSimpleModule(true);
                fmModuleImport.IniOriginalAllBusChildList(_CSeriesBusChildList);
                // For GF2-SP01T, the children whose ParentID is the online GUID are included, so
                // sub-modules appear in the comparison next to their parent.
                if (FmMain.CurrentOnlineModuleName == "GF2-SP01T")
                {
                    fmModuleImport.IniOriginalBusChildList(_CSeriesBusChildList.FindAll((CSeriesBusChild m) => m.ID == FmMain.CurrentOnlineGUID || m.ParentID == FmMain.CurrentOnlineGUID));
                }
                else
                {
                    fmModuleImport.IniOriginalBusChildList(_CSeriesBusChildList.FindAll((CSeriesBusChild m) => m.ID == FmMain.CurrentOnlineGUID));
                }

                fmModuleImport.IniUpdateBusChildList(readCSeriesBusChild);
                if (fmModuleImport.ShowDialog() == DialogResult.OK)
                {
                    ModuleSettingImport(readCSeriesBusChild, isSingle: true);
                }
            }
        }

        /// <summary>
        /// Same flow as the single import, but the whole bus list is the original side of the
        /// comparison and the simple-module flag is not set.
        /// </summary>
        public void AllModuleSettingsImport(string readData)
        {
            List<CSeriesBusChild> readCSeriesBusChild = JsonConvert.DeserializeObject<List<CSeriesBusChild>>(readData);

            using (FmModuleImport fmModuleImport = new FmModuleImport())
            {
                fmModuleImport.IniLanguage(m_CurrentLanguage);
                fmModuleImport.InitializeModuleSettingPage();
                fmModuleImport.IniOriginalBusChildList(_CSeriesBusChildList);
                fmModuleImport.IniUpdateBusChildList(readCSeriesBusChild);
                if (fmModuleImport.ShowDialog() == DialogResult.OK)
                {
                    ModuleSettingImport(readCSeriesBusChild, isSingle: false);
                }
            }
        }

        /// <summary>
        /// Checks the first imported module in single mode, sets the process tag and starts the
        /// background worker. UpdateCSeriesBusChildList is assigned before any check, so it keeps
        /// the new list even when false is returned. Single mode reads element [0], so an empty
        /// list throws ArgumentOutOfRangeException. Checks run in branch order: the exact GF2-C001T
        /// match comes first and the Contains tests after it, and a name that matches no branch
        /// passes with no checks.
        /// </summary>
        public bool ModuleSettingImport(List<CSeriesBusChild> cSeriesBusChildList, bool isSingle)
        {
            UpdateCSeriesBusChildList = cSeriesBusChildList;
            if (isSingle)
            {
                CSeriesBusChild curCSeriesBusChild = UpdateCSeriesBusChildList[0];
                if (curCSeriesBusChild.Name == "GF2-C001T")
                {
                    if (curCSeriesBusChild.CurrentCouplerModel == null)
                    {
                        return false;
                    }

                    string ethernetIP = curCSeriesBusChild.CurrentCouplerModel.EthernetIP;
                    string ethernetMask = curCSeriesBusChild.CurrentCouplerModel.EthernetMask;
                    string ethernetGateway = curCSeriesBusChild.CurrentCouplerModel.EthernetGateway;
                    // The ethernet address, mask and gateway must pass ValidateEthernetSettings,
                    // or the import is abandoned before the worker starts.
                    if (curCSeriesBusChild.Name != "GF2-C002T" && !ValidateEthernetSettings(ethernetIP, ethernetMask, ethernetGateway))
                    {
                        return false;
                    }
                }
                else if (curCSeriesBusChild.Name.Contains("GF2-DI"))
                {
                    if (curCSeriesBusChild.CurrentDigitalModel == null)
                    {
                        return false;
                    }
                }
                else if (curCSeriesBusChild.Name.Contains("GF2-DQ"))
                {
                    if (curCSeriesBusChild.CurrentDigitalModel == null)
                    {
                        return false;
                    }
                }
                else if (curCSeriesBusChild.Name.Contains("GF2-A"))
                {
                    if (curCSeriesBusChild.CurrentAnalogModel == null)
                    {
                        return false;
                    }

                    // Checks four channels. A pair fails only when both limits are present and
                    // upper < lower; equal limits, or a missing limit, pass. For example, upper
                    // 100 and lower 200 at index 2 show a message built with channel number 3.
                    for (int i = 0; i < 4; i++)
                    {
                        int? num = curCSeriesBusChild.CurrentAnalogModel.UpperLimit[i];
                        int? num3 = (num.HasValue) ? new int?((int)num.GetValueOrDefault()) : ((int?)null);
                        num = curCSeriesBusChild.CurrentAnalogModel.LowerLimit[i];
                        int? num5 = (num.HasValue) ? new int?((int)num.GetValueOrDefault()) : ((int?)null);
                        if ((num3.GetValueOrDefault() < num5.GetValueOrDefault()) & (num3.HasValue & num5.HasValue))
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_7 + (i + 1) + m_LocalMessage_Model.MessageInfo_8, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                }
                else if (curCSeriesBusChild.Name == "GF2-SP01T")
                {
                    // Exactly three Modbus RTU port configurations are required. Any other count
                    // returns false with no message.
                    if (UpdateCSeriesBusChildList[0].CurrentModbusRTUModel.ModbusRTUPortConfigList.Count != 3)
                    {
                        return false;
                    }

                    // Every child under the online GUID must have sub-module rules for its type,
                    // its function code and FmMain.CurrentFeature. The first lookup that returns
                    // null aborts the import. FindAll is run again on each pass and yields the
                    // same list each time.
                    if (_CSeriesBusChildList.FindAll((CSeriesBusChild x) => x.ParentID == FmMain.CurrentOnlineGUID).Count > 0)
                    {
                        for (int j = 0; j < _CSeriesBusChildList.FindAll((CSeriesBusChild x) => x.ParentID == FmMain.CurrentOnlineGUID).Count; j++)
                        {
                            SubModule_Model curSubModuleModel = _CSeriesBusChildList.FindAll((CSeriesBusChild x) => x.ParentID == FmMain.CurrentOnlineGUID)[j].CurrentSubModuleModel;
                            SubModuleManagerSerivce.Models.SubModuleRules_Model subModuleRulesInfo = SubModuleRules_Info.GetSubModuleRulesInfo(curSubModuleModel.SubModuleType, curSubModuleModel.SubModuleFunctionCode, FmMain.CurrentFeature);
                            if (subModuleRulesInfo == null)
                            {
                                return false;
                            }
                        }
                    }
                }
                else if (curCSeriesBusChild.Name == "GF2-RT01T" || curCSeriesBusChild.Name == "GF2-TC01T")
                {
                    if (curCSeriesBusChild.CurrentRTModel == null)
                    {
                        return false;
                    }
                }
                else if (curCSeriesBusChild.Name.Contains("GF2-HC") && curCSeriesBusChild.CurrentHCModel == null)
                {
                    return false;
                }

                // The background worker reads this tag to tell single from full import.
                m_CurrentProcessTag = "SingleModuleImport";
            }
            else
            {
                m_CurrentProcessTag = "AllModuleImport";
            }

            // The progress bar is reset and the controls are disabled before the worker starts.
            // RunWorkerAsync throws InvalidOperationException if the worker is already busy.
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;
            DisableAllControl();
            m_BackgroundWorker.RunWorkerAsync();
            return true;
        }

        /// <summary>
        /// Shows a checking splash, then gives the firmware form the splash manager, language and
        /// this control. The dialog is shown only when ModuleFirmwareDetect reports true, and the
        /// form is disposed on both paths.
        /// </summary>
        public void FirmwareVerDetect()
        {
            ShowSplashScreen(tempLangModel.Checking);
            fmFirmwareUpdate FmFirmwareUpdate = new fmFirmwareUpdate();
            FmFirmwareUpdate.InisplashScreenManager(splashScreenManager1);
            FmFirmwareUpdate.IniLanguage(m_CurrentLanguage);
            FmFirmwareUpdate.IniSeries(this);
            if (FmFirmwareUpdate.ModuleFirmwareDetect(_CSeriesBusChildList))
            {
                FmFirmwareUpdate.ShowDialog();
                FmFirmwareUpdate.Dispose();
            }
            else
            {
                FmFirmwareUpdate.Dispose();
            }
        }

        /// <summary>
        /// Runs only when a file has been chosen and has passed the version check. Resets the
        /// command-14 state and the progress, and takes the target ID from FmMain.CurrentModbusID
        /// before starting stage 1 in the background.
        /// </summary>
        public void FirmwareUpdate()
        {
            if (GetOpenFile())
            {
                m_CurrentProcessTag = "FirmwareUpdate_1";
                CurrentCMD14State = 0;
                CurrentUpdatingID = FmMain.CurrentModbusID;
                ProgressPercentage = 0;
                m_BarProgress.EditValue = 0;
                m_BarStatus.Visibility = BarItemVisibility.Always;
                m_BarProgress.Visibility = BarItemVisibility.Always;
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_18);
                DisableAllControl();
                m_BackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Reads the whole chosen file into readBinData and sets readBinLength to its size minus
        /// 32. A 1056-byte file, for example, gives readBinLength 1024. Both fields keep these
        /// values even when the version check fails. Convert.ToInt32 throws OverflowException for a
        /// file longer than int.MaxValue bytes.
        /// </summary>
        public bool GetOpenFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = m_LocalMessage_Model.MessageInfo_34 + "(" + FmMain.CurrentOnlineModuleName + ")";
            openFileDialog.Filter = "Binary File (*.bin)|*.bin";
            openFileDialog.InitialDirectory = "\\";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                m_FS = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read);
                m_BR = new BinaryReader(m_FS);
                readBinLength = Convert.ToInt32(m_FS.Length);
                readBinData = m_BR.ReadBytes(readBinLength);
                readBinLength -= 32;
                m_FS.Close();
                m_BR.Close();
                if (!FirmCrossVerDetect(readBinData))
                {
                    return false;
                }

                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_19);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a version string from bytes 7, 6 and 5 as decimal numbers, followed by byte 4 as
        /// an ASCII character. Byte 4 must be r, a, b or c. The first character of that string must
        /// match the first character of the online module's CurrentFirmVer. For example, bytes 4..7
        /// = 'r', 1, 2, 3 give "321r", and major digit 3 must equal the digit that starts
        /// CurrentFirmVer. A file of 8 bytes or fewer is rejected.
        /// </summary>
        private bool FirmCrossVerDetect(byte[] readBinData)
        {
            ASCIIEncoding aSCIIEncoding = new ASCIIEncoding();
            byte[] array = new byte[4];
            if (readBinData.Length > 8)
            {
                array[0] = readBinData[4];
                array[1] = readBinData[5];
                array[2] = readBinData[6];
                array[3] = readBinData[7];
                string text = array[3].ToString() + array[2].ToString() + array[1].ToString() + aSCIIEncoding.GetString(array, 0, 1);
                string @string = aSCIIEncoding.GetString(array, 0, 1);
                if (@string != "r" && @string != "a" && @string != "b" && @string != "c")
                {
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_45, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                CSeriesBusChild cSeriesBusChild = _CSeriesBusChildList.Find((CSeriesBusChild m) => m.ID == FmMain.CurrentOnlineGUID);
                // If the first character is not a digit, TryParse leaves result at 0. An empty or
                // null CurrentFirmVer, or no module with the online GUID, throws here, and nothing
                // in this method catches it.
                int.TryParse(text.Substring(0, 1), out int result);
                if (int.TryParse(cSeriesBusChild.CurrentFirmVer.Substring(0, 1), out var result2))
                {
                    if (result != result2)
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_44, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    return true;
                }

                ShowMessageBox(m_LocalMessage_Model.MessageInfo_45, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            ShowMessageBox(m_LocalMessage_Model.MessageInfo_45, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }

        /// <summary>
        /// Stage 1: sends step 1, waits about 5 s, switches to a serial-port context at 115200 8N1,
        /// then sends step 2 and step 3 with the firmware image. Each return inside the try still
        /// runs the finally block, so e.Result is always set.
        /// </summary>
        private void Process_FirmwareUpdate_1(DoWorkEventArgs e)
        {
            int code = 0;
            string msg = "";
            try
            {
                // For ID 0, step 1 is sent once and its result is not checked. Any other ID gets
                // up to three tries 100 ms apart, and a third failure gives code 1.
                if (CurrentUpdatingID == 0)
                {
                    m_Firmware.SetUpdateStep1(CurrentUpdatingID);
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (m_Firmware.SetUpdateStep1(CurrentUpdatingID))
                        {
                            break;
                        }

                        if (i != 2)
                        {
                            Thread.Sleep(100);
                            continue;
                        }

                        code = 1;
                        return;
                    }
                }

                // Five 1 s steps of 5% each bring the progress to 25%.
                for (int i = 0; i < 5; i++)
                {
                    ProgressPercentage += 5;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    Thread.Sleep(1000);
                }

                // The RTU context is closed before the serial-port context opens. A failed open
                // gives code 170.
                m_ModbusCtx.GenDisConnCtxByRTU();
                if (!m_ModbusCtx.GenConnCtxBySerialPort(Settings.Default.CSeriesDeviceComName, 115200, 8, StopBits.One, Parity.None))
                {
                    code = 170;
                    return;
                }

                // 129 ends the retries. On the third try, 128 gives code 2 and 0 gives code 18.
                // Any other value on the third try leaves code at 0, and step 3 runs.
                for (int i = 0; i < 3; i++)
                {
                    byte result = m_Firmware.SetUpdateStep2_SerialPort(CurrentUpdatingID);
                    if (result == 129)
                    {
                        break;
                    }

                    if (result == 128 && i == 2)
                    {
                        code = 2;
                        return;
                    }

                    if (result == 0 && i == 2)
                    {
                        code = 18;
                        return;
                    }

                    Thread.Sleep(100);
                }

                for (int i = 0; i < 3; i++)
                {
                    // The state is stored in a field so later stages can read it. 131 and 132 end
                    // the retries here without an error, whereas the unlock path in stage 2 fails
                    // on them at the third try.
                    CurrentCMD14State = m_Firmware.SetUpdateStep3_SerialPort(CurrentUpdatingID, readBinData);
                    if (CurrentCMD14State == 129)
                    {
                        break;
                    }

                    if (CurrentCMD14State == 128 && i == 2)
                    {
                        code = 3;
                        return;
                    }

                    if (CurrentCMD14State == 131 || CurrentCMD14State == 132)
                    {
                        break;
                    }

                    if (CurrentCMD14State == 0 && i == 2)
                    {
                        code = 19;
                        return;
                    }

                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                code = 254;
                msg = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
            finally
            {
                e.Result = new TryCatchResult_Model
                {
                    Feature = "Process_FirmwareUpdate_1",
                    Success = code == 0,
                    ErrorCode = code,
                    ErrorReason = msg ?? "",
                    ModuleName = FmMain.CurrentOnlineModuleName
                };
            }
        }

        /// <summary>
        /// Stage 2: unlocks first when m_UnlockFirmwareVer is set, then sends the image in 32-byte
        /// blocks, sends the final step with the length, and checks steps 6 and 7. It then sends
        /// step 8, waits for the module, reopens Modbus RTU, brings coupler status back to normal,
        /// and pairs. Progress goes from 25 to 100 if every step runs.
        /// </summary>
        private void Process_FirmwareUpdate_2(DoWorkEventArgs e)
        {
            int code = 0;
            string msg = "";
            try
            {
                if (m_UnlockFirmwareVer)
                {
                    for (int num = 0; num < 3; num++)
                    {
                        byte result = m_Firmware.SetUpdateStepDLC_SerialPort(CurrentUpdatingID);
                        if (result == 129)
                        {
                            break;
                        }

                        if (num == 2)
                        {
                            if (result == 128)
                            {
                                code = 4;
                                return;
                            }

                            if (result != 0)
                            {
                                continue;
                            }

                            code = 20;
                            return;
                        }

                        Thread.Sleep(100);
                    }

                    // On the unlock path, a third try returning 128, 131 or 132 gives code 3.
                    for (int num = 0; num < 3; num++)
                    {
                        CurrentCMD14State = m_Firmware.SetUpdateStep3_SerialPort(CurrentUpdatingID, readBinData);
                        if (CurrentCMD14State == 129)
                        {
                            break;
                        }

                        if (num == 2)
                        {
                            switch (CurrentCMD14State)
                            {
                                case 128:
                                case 131:
                                case 132:
                                    code = 3;
                                    return;
                            }

                            if (CurrentCMD14State != 0)
                            {
                                continue;
                            }

                            code = 19;
                            return;
                        }

                        Thread.Sleep(100);
                    }
                }

                // Block numbers run from 1 to readBinLength / 32 using integer division; a
                // 1000-byte payload, for example, gives 31 blocks. Progress is 25 +
                // num*32/readBinLength*25, truncated to an int, so with 1024 bytes block 16 gives
                // 25 + 12.5, which becomes 37. A progress report is sent only when that value
                // changes.
                for (int num = 1; num <= readBinLength / 32; num++)
                {
                    m_Firmware.SetUpdateStep4_SerialPort_Original(CurrentUpdatingID, readBinData, num);
                    int num2 = 25 + (int)((float)(num * 32) / (float)readBinLength * 25f);
                    if (num2 != ProgressPercentage)
                    {
                        ProgressPercentage = num2;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    }
                }

                m_Firmware.SetUpdateStep5_SerialPort_Original(CurrentUpdatingID, readBinData, readBinLength);
                for (int num = 0; num < 3; num++)
                {
                    byte result = m_Firmware.SetUpdateStep6_SerialPort(CurrentUpdatingID);
                    if (result == 129)
                    {
                        break;
                    }

                    if (num == 2)
                    {
                        if (result == 128)
                        {
                            code = 8;
                            return;
                        }

                        if (result != 0)
                        {
                            continue;
                        }

                        code = 24;
                        return;
                    }

                    Thread.Sleep(100);
                }

                // The C004T test comes before the GF2-C test, so a name that contains both waits 2
                // s per step. The three paths wait 8 s, 6 s or 4 s in total, and each adds 20%.
                if (FmMain.CurrentOnlineModuleName.Contains("C004T"))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage += 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(2000);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GF2-C"))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage += 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1500);
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage += 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1000);
                    }
                }

                // Same retry rule as step 6: 129 passes, and on the third try 128 gives code 9 and
                // 0 gives code 25.
                for (int num = 0; num < 3; num++) // 檢查當前狀態
                {
                    byte result = m_Firmware.SetUpdateStep7_SerialPort(CurrentUpdatingID);
                    if (result == 129)
                    {
                        break;
                    }

                    if (num == 2)
                    {
                        if (result == 128)
                        {
                            code = 9;
                            return;
                        }

                        if (result != 0)
                        {
                            continue;
                        }

                        code = 25;
                        return;
                    }

                    Thread.Sleep(100);
                }

                // The wait after step 8 adds another 20%, which brings the total to 90% before the
                // final 10%.
                m_Firmware.SetUpdateStep8_SerialPort(CurrentUpdatingID);
                if (FmMain.CurrentOnlineModuleName.Contains("C004T"))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage += 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(2000);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GF2-C"))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage += 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1500);
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage += 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1000);
                    }
                }

                // The serial-port context is closed and Modbus RTU is reopened on the same COM
                // name, so the status and pairing calls below use the RTU link.
                m_ModbusCtx.GenDisConnCtxBySerialPort();
                Thread.Sleep(100);
                InitModbus_RTU(Settings.Default.CSeriesDeviceComName);
                // Only names containing GF2-C are checked here. An EtherCAT event status is set
                // back to Normal, and a failure gives code 4195. Unknown gives code 867, and other
                // statuses pass.
                if (FmMain.CurrentOnlineModuleName.Contains("GF2-C"))
                {
                    CurSystemStatus = m_General.GetSystemStatus();
                    if (CurSystemStatus == SystemStatus.EtherCatEvent)
                    {
                        if (!m_General.SetSystemStatus(SystemStatus.Normal))
                        {
                            code = 4195;
                            return;
                        }

                        CurSystemStatus = SystemStatus.Normal;
                    }
                    else if (CurSystemStatus == SystemStatus.Unknown)
                    {
                        code = 867;
                        return;
                    }
                }

                // Pair(1) failing gives code 4192.
                if (!m_General.Pair(1))
                {
                    code = 4192;
                    return;
                }

                // Two 1 s steps add the last 10%, reaching 100% when all earlier steps have run.
                for (int i = 0; i < 2; i++)
                {
                    ProgressPercentage += 5;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    Thread.Sleep(1000);
                }

                // Code 864 is set without a return, because this is the last step.
                if (!m_General.ReadLightPairPlus())
                {
                    code = 864;
                }
            }
            catch (Exception ex)
            {
                code = 255;
                msg = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
            finally
            {
                e.Result = new TryCatchResult_Model
                {
                    Feature = "Process_FirmwareUpdate_2",
                    Success = code == 0,
                    ErrorCode = code,
                    ErrorReason = msg ?? "",
                    ModuleName = FmMain.CurrentOnlineModuleName
                };
            }
        }

        /// <summary>
        /// Reconnects over the serial port, sends step 8 to FmMain.CurrentModbusID, waits for the
        /// module, reopens Modbus RTU, brings the status back to normal and pairs. No progress is
        /// reported. The wait is chosen from CurrentOnlineCouplerName, not the module name: 6 × 1.5
        /// s = 9 s, 6 × 1.25 s = 7.5 s, or 6 s. The status check runs for every module, not just
        /// couplers. The failure codes are 171, 4195, 867, 4192, 864, and 252 for exceptions.
        /// </summary>
        private void Process_Reset(DoWorkEventArgs e)
        {
            int code = 0;
            string msg = "";
            try
            {
                m_ModbusCtx.GenDisConnCtxByRTU();
                if (!m_ModbusCtx.GenConnCtxBySerialPort(Settings.Default.CSeriesDeviceComName, 115200, 8, StopBits.One, Parity.None))
                {
                    code = 171;
                    return;
                }

                m_Firmware.SetUpdateStep8_SerialPort(FmMain.CurrentModbusID);
                if (FmMain.CurrentOnlineCouplerName.Contains("C004T"))
                {
                    for (int j = 0; j < 6; j++)
                    {
                        Thread.Sleep(1500);
                    }
                }
                else if (FmMain.CurrentOnlineCouplerName.Contains("GF2-C"))
                {
                    for (int j = 0; j < 6; j++)
                    {
                        Thread.Sleep(1250);
                    }
                }
                else
                {
                    for (int j = 0; j < 6; j++)
                    {
                        Thread.Sleep(1000);
                    }
                }

                m_ModbusCtx.GenDisConnCtxBySerialPort();
                Thread.Sleep(100);
                InitModbus_RTU(Settings.Default.CSeriesDeviceComName);
                CurSystemStatus = m_General.GetSystemStatus();
                if (CurSystemStatus == SystemStatus.EtherCatEvent)
                {
                    if (!m_General.SetSystemStatus(SystemStatus.Normal))
                    {
                        code = 4195;
                        return;
                    }

                    CurSystemStatus = SystemStatus.Normal;
                }
                else if (CurSystemStatus == SystemStatus.Unknown)
                {
                    code = 867;
                    return;
                }

                if (!m_General.Pair(1))
                {
                    code = 4192;
                    return;
                }

                for (int j = 0; j < 1; j++)
                {
                    Thread.Sleep(1000);
                }

                // Code 864 is set without a return, because this is the last step and the finally
                // block then reports it.
                if (!m_General.ReadLightPairPlus())
                {
                    code = 864;
                }
            }
            catch (Exception ex)
            {
                code = 252;
                msg = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
            finally
            {
                e.Result = new TryCatchResult_Model
                {
                    Feature = "Process_Reset",
                    Success = code == 0,
                    ErrorCode = code,
                    ErrorReason = msg ?? "",
                    ModuleName = FmMain.CurrentOnlineModuleName
                };
            }
        }
    }
}
