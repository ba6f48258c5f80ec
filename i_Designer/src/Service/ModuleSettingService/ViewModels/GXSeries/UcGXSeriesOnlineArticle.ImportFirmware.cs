/*
 * Handles three online jobs for the connected module: rewriting EtherCAT station aliases in slave
 * EEPROM, importing module settings from JSON after a review dialog and per-type checks, and
 * checking and flashing a firmware .bin over a serial port. The public entry points run on the UI
 * thread. They validate input, set m_CurrentProcessTag, reset the progress bar, disable controls
 * and start m_BackgroundWorker. The methods that take DoWorkEventArgs do the slow device work and
 * report back only through a TryCatchResult_Model placed in e.Result. Shared fields carry data
 * between steps: GetOpenFile fills readBinData and readBinLength, FirmCrossVerDetect may set
 * m_FactoryReset, and FirmwareUpdate seeds CurrentUpdatingID and CurrentCMD14State before the
 * worker reads them.
 */
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSplashScreen;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.PrintLog;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.SubModuleManagerSerivce.Models;
using i_Designer.ViewModels;
using i_Designer.ViewModels.FirmwareUpdate;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using Fentavex.idesigner.Models.Modules;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : XtraUserControl
    {
        #region---Save Process---
        /// <summary>
        /// Rewrites the station alias in each listed slave's EEPROM, one slave at a time. For each
        /// slave it requests Init, opens the EEPROM, writes the alias and a new checksum, triggers
        /// a reload, then cycles the state. The outcome is reported only through e.Result.
        /// </summary>
        private void EtherCAT_SaveProcess(List<GXSeriesBusChild> busTreeChildList, DoWorkEventArgs e)
        {
            // Zero means success. Every failure path sets a nonzero code, and the first failing
            // slave ends the loop, so slaves later in the list are left unchanged.
            int ErrorCode = 0;
            string ErrorReason = string.Empty;

            try
            {
                foreach (var targetBusChild in busTreeChildList)
                {

                    // The ModbusID string is parsed as the slave position. Text that is not a
                    // number throws here and ends up in the catch as code 247.
                    int modbusID = int.Parse(targetBusChild.ModbusID);               // ESC        
                    // The station address is used for the raw register reads and writes below,
                    // while the EEPROM helpers take the position instead.
                    ushort slaveStationAddress = SOEM.soem_get_slave_station_address(EtherCAThandle, modbusID);
                    //  1. 禁用所有 Sync Manager
                    byte[] smDisable = new byte[] { 0x01, 0x00 };                    // Register 0x0120 = 1  
                    // Register 0x0120 is AL Control in the EtherCAT register map, and value 1
                    // requests the Init state. Values are written as two bytes, low byte first.
                    SOEM.soem_fpwr_write(EtherCAThandle, slaveStationAddress, 0x0120, 2, smDisable);
                    System.Threading.Thread.Sleep(50);                               // 等 PDI 解鎖更新的 EEPROM 值

                    //  2. 暫時釋放 EEPROM 寫入保護
                    SOEM.soem_fpwr_write(EtherCAThandle, slaveStationAddress, 0x0500, 2, new byte[2]); // 0x0000 = 0
                    // The write above clears register 0x0500 to zero before any EEPROM access. The
                    // short pause gives that change time to apply.
                    System.Threading.Thread.Sleep(10);

                    //  3. 取得新的 Alias（Word 4）
                    ushort newAlias = targetBusChild.CurrentCouplerModel.AliasAddress.Value;

                    //  4. 讀 EEPROM Word0-7（16 bytes）算 CRC 
                    ushort[] words = SOEM.ReadEepromBlock(EtherCAThandle, modbusID, 0, 8);
                    // Words 0–7 are read so that the checksum is computed over what will actually
                    // be stored. The new alias goes into word 4 before the checksum is computed.
                    words[4] = newAlias; // Word 4：StationAlias
                    // Holds words 0–6 as 14 little-endian bytes; word 7 is left out because it
                    // receives the checksum. For example, word 0x1234 becomes raw bytes 0x34,
                    // 0x12.
                    byte[] raw = new byte[14];
                    for (int i = 0; i < 7; i++)
                    {
                        raw[i * 2] = (byte)(words[i] & 0xFF);
                        raw[i * 2 + 1] = (byte)((words[i] >> 8) & 0xFF);
                    }
                    // The checksum is computed before any write and is stored only after the alias
                    // write succeeds.
                    byte newCrc = SOEM.SIIcrc(raw);
                    //  寫入新的 StationAlias（Word4）
                    if (!SOEM.soem_write_eeprom(EtherCAThandle, modbusID, 0x0004, newAlias))
                    {
                        // If the alias write fails, the jump skips the checksum write, the reload
                        // and every remaining slave.
                        ErrorCode = 60932;
                        goto EXIT;
                    }

                    //  5. 寫 CRC（Word 7, addr 0x0007）
                    if (!SOEM.soem_write_eeprom(EtherCAThandle, modbusID, 0x0007, newCrc))
                    {
                        // At this point the alias word has already been written, while word 7
                        // still holds the checksum that was there before.
                        ErrorCode = 60935;
                        goto EXIT;
                    }

                    //  6. 發送 EEPROM reload 指令（0x0502）
                    System.Threading.Thread.Sleep(500);
                    // After a 500 ms pause, the value 0x0400 is written to register 0x0502, low
                    // byte first.
                    SOEM.soem_fpwr_write(EtherCAThandle, slaveStationAddress, 0x0502, 2, new byte[] { 0x00, 0x04 });

                    //  7. 輪詢等待 EEPROM reload 完成（讀取 0x0502 bit15）
                    int timeoutMs = 2000;
                    int intervalMs = 10;
                    // The loop allows at most 2000 / 10 = 200 polls, and real time runs longer
                    // because each read adds its own duration. It stops on a failed read, when bit
                    // 15 clears, or when bit 13 is set. None of these outcomes, nor running out of
                    // time, sets ErrorCode, so the reload result does not affect Success.
                    for (int elapsed = 0; elapsed < timeoutMs; elapsed += intervalMs)
                    {
                        byte[] buf = new byte[2];
                        bool readOk = SOEM.soem_fprd_read(EtherCAThandle, slaveStationAddress, 0x0502, 2, buf);
                        if (!readOk) break;

                        ushort valReload = BitConverter.ToUInt16(buf, 0);
                        if ((valReload & 0x8000) == 0) break;    // bit15 清掉後 reload 完成

                        if ((valReload & 0x2000) != 0)           // bit13 表示錯誤
                        {
                            Console.WriteLine("EEPROM reload 錯誤！");
                            break;
                        }

                        System.Threading.Thread.Sleep(intervalMs);
                    }

                    // 額外等硬體更新 alias（必要時）
                    System.Threading.Thread.Sleep(100);

                    //  8. 寫 0x0120 = 2
                    SOEM.soem_fpwr_write(EtherCAThandle, slaveStationAddress, 0x0120, 2, new byte[] { 0x02, 0x00 });
                    System.Threading.Thread.Sleep(50);

                    //  9. 寫 0x0120 = 1
                    SOEM.soem_fpwr_write(EtherCAThandle, slaveStationAddress, 0x0120, 2, new byte[] { 0x01, 0x00 });
                    System.Threading.Thread.Sleep(50);

                    // Writing 2 and then 1 to AL Control moves the slave to Pre-Op and back to
                    // Init. The extra 100 ms spaces it from the next slave's first write.
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a parse error, a null alias or a failing SOEM call, is
                // recorded as 247 with its stack trace, and the remaining slaves are skipped.
                ErrorCode = 247;
                ErrorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }

            // Normal completion and both goto paths all meet here, so e.Result is always set.
            // Success depends only on ErrorCode.
            EXIT:
            e.Result = new TryCatchResult_Model()
            {
                Feature = "EtherCAT_SaveProcess",
                Success = ErrorCode == 0,
                ErrorCode = ErrorCode,
                ErrorReason = ErrorReason ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };
        }

        #endregion

        #region---Import Process---
        /// <summary>
        /// Lets the user review one module's imported settings against the current project, then
        /// validates them and starts the import.
        /// </summary>
        public void SingleModuleSettingsImport(string readData)
        {
            // The JSON must hold a list. Only its first element is validated later in
            // ModuleSettingImport.
            List<GXSeriesBusChild> busChildList = JsonConvert.DeserializeObject<List<GXSeriesBusChild>>(readData);

            using (FmModuleImport fModuleImport = new FmModuleImport())
            {
                fModuleImport.IniLanguage(m_CurrentLanguage);
                fModuleImport.InitializeModuleSettingPage();
                fModuleImport.IniIsSimpleModule(true);
                fModuleImport.IniOriginalAllBusChildList(_GXSeriesBusChildList);

                // For GX-CM111, the comparison set also contains its child submodules, whose
                // ParentID equals the online GUID. Any other module is compared only with itself.
                if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                {
                    fModuleImport.IniOriginalBusChildList(_GXSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID || m.ParentID == FmMain.CurrentOnlineGUID));
                }
                else
                {
                    fModuleImport.IniOriginalBusChildList(_GXSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID));
                }

                fModuleImport.IniUpdateBusChildList(busChildList);

                // The using block disposes the dialog. The import runs only on OK, and the bool it
                // returns is ignored here.
                if (fModuleImport.ShowDialog() == DialogResult.OK)
                {
                    ModuleSettingImport(busChildList, true);
                }
            }
        }

        /// <summary>
        /// Drops every entry whose name contains "GX-PS" before the review, then compares the rest
        /// against the full current module list.
        /// </summary>
        public void AllModuleSettingsImport(string readData)
        {
            List<GXSeriesBusChild> busChildList = JsonConvert.DeserializeObject<List<GXSeriesBusChild>>(readData).FindAll(m => m.Name.Contains("GX-PS") == false);

            using (FmModuleImport fModuleImport = new FmModuleImport())
            {
                fModuleImport.IniLanguage(m_CurrentLanguage);
                fModuleImport.InitializeModuleSettingPage();
                fModuleImport.IniOriginalBusChildList(_GXSeriesBusChildList);
                fModuleImport.IniUpdateBusChildList(busChildList);

                if (fModuleImport.ShowDialog() == DialogResult.OK)
                {
                    ModuleSettingImport(busChildList, false);
                }

            }
        }


        /// <summary>
        /// Validates the first module of a single import according to its type, then queues the
        /// work. Returns false when a check fails and true once the worker has started.
        /// </summary>
        public bool ModuleSettingImport(List<GXSeriesBusChild> gxSeriesBusChildList, Boolean isSingle)
        {
            // The list is stored before any check, so this field holds the new list even when the
            // method returns false.
            UpdateGXSeriesBusChildList = gxSeriesBusChildList;

            if (isSingle == true)
            {
                // Only element 0 is checked. The type is chosen by name substring in the order
                // below, so the first match wins, and a name that matches none passes without any
                // check.
                GXSeriesBusChild item = UpdateGXSeriesBusChildList[0];

                //CheckData
                if (item.Name.Contains("GX-CL") == true)
                {
                    if (item.CurrentCouplerModel == null)
                        return false;

                    // GX-CL120 skips the Ethernet check. Every other coupler needs
                    // ValidateEthernetSettings to return an empty string.
                    if (item.Name.Contains("GX-CL120") == false)
                    {
                        if (ValidateEthernetSettings(item.CurrentCouplerModel) != string.Empty)
                            return false;
                    }
                }
                else if (item.Name.Contains("GX-DI") == true)
                {
                    if (item.CurrentDigitalModel == null)
                        return false;
                }
                else if (item.Name.Contains("GX-DQ") == true)
                {
                    if (item.CurrentDigitalModel == null)
                        return false;
                }
                else if (item.Name.Contains("GX-A") == true)
                {
                    if (item.CurrentAnalogModel == null)
                        return false;

                    // Names containing "21" or "22" check 4 channels and all others check 8. For
                    // example, a name with "21" checks indices 0–3. Both limit arrays must be at
                    // least that long.
                    int checkRange = (item.Name.Contains("21") || item.Name.Contains("22")) ? 4 : 8;
                    for (int i = 0; i < checkRange; i++)
                    {
                        int? upper = item.CurrentAnalogModel.UpperLimit[i];
                        int? lower = item.CurrentAnalogModel.LowerLimit[i];
                        // The lifted comparison is false when either limit is null, so an unset
                        // limit passes. The first failing channel is reported 1-based; for
                        // example, i = 2 is shown as channel 3.
                        if (upper < lower)
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_7 + (i + 1).ToString() + m_LocalMessage_Model.MessageInfo_8, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
                else if (item.Name.Contains("GX-CM111") == true)
                {
                    // The Modbus RTU model must hold exactly three port configurations.
                    if (item.CurrentModbusRTUModel == null)
                        return false;
                    if (UpdateGXSeriesBusChildList[0].CurrentModbusRTUModel.ModbusRTUPortConfigList.Count != 3)
                        return false;

                    // Every child of the online module must have a rules entry for its submodule
                    // type, function code and current feature. The child list is filtered again on
                    // each pass.
                    if (_GXSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID).Count > 0)
                    {
                        for (int i = 0; i < _GXSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID).Count; i++)
                        {
                            SubModule_Model subModuleModel = _GXSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID)[i].CurrentSubModuleModel;
                            if (SubModuleRules_Info.GetSubModuleRulesInfo(subModuleModel.SubModuleType, subModuleModel.SubModuleFunctionCode, FmMain.CurrentFeature) == null)
                            {
                                return false;
                            }
                        }
                    }
                }
                else if (item.Name.Contains("GX-RT200") == true || item.Name.Contains("GX-TC200") == true)
                {
                    if (item.CurrentRTModel == null)
                        return false;
                }
                else if (item.Name.Contains("GX-PL100") == true)
                {
                    if (item.CurrentPLModel == null)
                        return false;
                }
                else if (item.Name.Contains("GX-HC") == true)
                {
                    if (item.CurrentHCModel == null)
                        return false;
                }

                // The tag tells the background work which job to run.
                m_CurrentProcessTag = "SingleModuleImport";
            }
            else
            {
                m_CurrentProcessTag = "AllModuleImport";
            }

            // Progress is reset and shown before the worker starts. Controls are disabled so no
            // other job can start. RunWorkerAsync throws InvalidOperationException if the worker
            // is still busy.
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;

            DisableAllControl();
            m_BackgroundWorker.RunWorkerAsync();
            return true;


        }

        #endregion


        /// <summary>
        /// Shows a checking splash, then opens the firmware update dialog only if detection over
        /// the current module list succeeds.
        /// </summary>
        public void FirmwareVerDetect()
        {
            ShowSplashScreen(tempLangModel.Checking);
            fmFirmwareUpdate fmFirmwareUpdate = new fmFirmwareUpdate();
            fmFirmwareUpdate.InisplashScreenManager(splashScreenManager1);
            fmFirmwareUpdate.IniLanguage(m_CurrentLanguage);
            fmFirmwareUpdate.IniSeries(this);

            // The dialog opens only when detection returns true. Otherwise the form is disposed
            // without being shown.
            if (fmFirmwareUpdate.ModuleFirmwareDetect(_GXSeriesBusChildList))
            {
                fmFirmwareUpdate.ShowDialog();
                fmFirmwareUpdate.Dispose();
                return;
            }

            fmFirmwareUpdate.Dispose();
        }

        /// <summary>
        /// Loads and checks a firmware file, then prepares the state that Process_FirmwareUpdate_1
        /// needs and starts the worker.
        /// </summary>
        public void FirmwareUpdate()
        {
            if (GetOpenFile() == false)
                return;

            m_CurrentProcessTag = "FirmwareUpdate_1";

            // The state is cleared so a reply from an earlier run is not read again.
            // ProgressPercentage restarts at zero because the worker adds to it.
            CurrentCMD14State = 0x00;
            CurrentUpdatingID = FmMain.CurrentModbusID; //第一階段透過目前的ID進行更新
            ProgressPercentage = 0;
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;

            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_18);

            DisableAllControl();
            m_BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Asks for a .bin file, reads it fully into readBinData and returns true only if the
        /// header check passes.
        /// </summary>
        public Boolean GetOpenFile()
        {
            OpenFileDialog m_DialogLoadBin = new OpenFileDialog();
            m_DialogLoadBin.Title = m_LocalMessage_Model.MessageInfo_34 + "(" + FmMain.CurrentOnlineModuleName + ")";
            m_DialogLoadBin.Filter = "Binary File (*.bin)|*.bin";
            m_DialogLoadBin.InitialDirectory = @"\";

            if (m_DialogLoadBin.ShowDialog() == DialogResult.OK)
            {
                // The whole file goes into readBinData, and readBinLength ends up 32 below the
                // file size. For example, a 65,568-byte file gives 65,536, while the array keeps
                // all bytes.
                m_FS = new System.IO.FileStream(m_DialogLoadBin.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                m_BR = new System.IO.BinaryReader(m_FS);
                readBinLength = Convert.ToInt32(m_FS.Length);
                readBinData = m_BR.ReadBytes(readBinLength);
                readBinLength = readBinLength - 32;
                m_FS.Close();
                m_BR.Close();

                // firmware cross version detect
                if (FirmCrossVerDetect(readBinData) == false)
                    return false;

                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_19);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Checks the file header against the online module's version and may set m_FactoryReset
        /// for GX-CM111 and GX-DQ40.
        /// </summary>
        private bool FirmCrossVerDetect(byte[] readBinData)
        {
            // At least 9 bytes are required, because the header reads indices 4 to 7.
            if (readBinData == null || readBinData.Length <= 8)
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_45, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //Firmware target version
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            // The version is stored byte-reversed: byte 7 is major, 6 is minor and 5 is revision.
            // For example, bytes 5–7 = 10, 0, 1 give 1.0.10.
            int fwVerMajor = Convert.ToInt32(readBinData[7]);
            int fwVerMinor = Convert.ToInt32(readBinData[6]);
            int fwVerRevise = Convert.ToInt32(readBinData[5]);
            string branchTag = asciiEncoding.GetString(readBinData, 4, 1);
            // Byte 4 is a single ASCII tag and must be r, a, b or c.
            if (branchTag != "r" && branchTag != "a" && branchTag != "b" && branchTag != "c")
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_91, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //Target device version
            GXSeriesBusChild gXSeriesBusChild = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
            // The device version comes from the list entry for the online module and must not be
            // empty.
            if (gXSeriesBusChild == null || String.IsNullOrEmpty(gXSeriesBusChild.CurrentFirmVer))
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_91, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            string[] targetDevVerParts = gXSeriesBusChild.CurrentFirmVer.Split('.');
            // The version needs at least three numeric dot-separated parts, and any extra parts
            // are ignored. For example, "1.0.9" gives 1, 0, 9.
            if (targetDevVerParts.Length < 3 ||
                !int.TryParse(targetDevVerParts[0], out int targetDevFWVerMajor) ||
                !int.TryParse(targetDevVerParts[1], out int targetDevFWVerMinor) ||
                !int.TryParse(targetDevVerParts[2], out int targetDevFWVerRevise))
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_91, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Only the major number must match. Minor or revision may be higher or lower, so
            // flashing an older build is allowed.
            if (fwVerMajor != targetDevFWVerMajor)
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_44, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            // Despite its name, this returns true at exactly 1.0.10, since it tests revision >=
            // 10. So 1.0.10 gives true and 1.0.9 gives false.
            bool IsGreaterThan_1_0_10(int ver_major, int ver_minor, int ver_revise)
            {
                if (ver_major > 1) return true;
                if (ver_major < 1) return false;
                if (ver_minor > 0) return true;
                if (ver_minor < 0) return false;
                return ver_revise >= 10;
            }

            if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
            {
                bool useFwConfig = IsGreaterThan_1_0_10(fwVerMajor, fwVerMinor, fwVerRevise);
                bool useCurConfig = IsGreaterThan_1_0_10(targetDevFWVerMajor, targetDevFWVerMinor, targetDevFWVerRevise);

                // A reset is flagged only when the file and device fall on different sides of
                // 1.0.10; for example, file 1.0.12 and device 1.0.9 set it. Otherwise
                // m_FactoryReset keeps whatever value it already had.
                if (useFwConfig != useCurConfig)
                    m_FactoryReset = true;
            }
            else if (FmMain.CurrentOnlineModuleName.Contains("GX-DQ40"))
            {
                bool IsNewerThanSpecified(int major, int minor, int rev)
                {
                    // The boundary is 1.1.7, inclusive. For example, 1.1.7 gives true and 1.1.6
                    // gives false.
                    return (major > 1) || (major == 1 && minor > 1) || (major == 1 && minor == 1 && rev >= 7);
                }

                bool isLeft = IsNewerThanSpecified(fwVerMajor, fwVerMinor, fwVerRevise);
                bool isRight = IsNewerThanSpecified(targetDevFWVerMajor, targetDevFWVerMinor, targetDevFWVerRevise);

                // Files below 1.1.1 never request a reset. For example, a 1.1.0 file sets false
                // whatever the device runs.
                bool isEqualOrAfter_01 = (fwVerMajor > 1) || (fwVerMajor == 1 && fwVerMinor > 1) || (fwVerMajor == 1 && fwVerMinor == 1 && fwVerRevise > 0);

                if (!isEqualOrAfter_01)
                {
                    m_FactoryReset = false;
                }
                else
                {
                    // For example, file 1.1.8 and device 1.1.5 give true versus false, so a reset
                    // is flagged.
                    m_FactoryReset = (isLeft != isRight);
                }
            }

            // For other modules, m_FactoryReset is left untouched.
            return true;
        }

        /// <summary>
        /// Runs the first flashing phase on the worker. It requests step 1 on the current bus,
        /// waits, reopens the serial port, then performs steps 2 and 3 with retries, and reports
        /// through e.Result.
        /// </summary>
        private void Process_FirmwareUpdate_1(DoWorkEventArgs e)
        {
            int ErrorCode = 0;
            String ErrorReason = String.Empty;

            try
            {
                // With ID 0, step 1 is sent once and its result is ignored.
                if (CurrentUpdatingID == 0x00)
                {
                    m_Firmware.SetUpdateStep1(CurrentUpdatingID, 0x00);
                }
                else
                {

                    //PC tool 最多三次
                    for (int i = 0; i < 3; i++)
                    {
                        if (m_Firmware.SetUpdateStep1(CurrentUpdatingID, 0x00))
                            break;

                        // Up to three attempts, 100 ms apart, are made. The third failure sets
                        // code 1.
                        if (i != (3 - 1))
                        {
                            System.Threading.Thread.Sleep(100);
                            continue;
                        }
                        else
                        {
                            ErrorCode = 1;
                            goto done;
                        }
                    }
                }

                // Waits 5 s in 1 s steps, adding 5 each time, so progress goes from 0 to 25.
                for (int i = 0; i < 5; i++)
                {
                    ProgressPercentage = ProgressPercentage + 5;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    System.Threading.Thread.Sleep(1000);
                }

                // The port is reopened at 115200 baud, 8 data bits, no parity and one stop bit on
                // the configured port name. Failure sets code 170.
                m_ModbusCtx.GenDisConnCtxByRTU();
                if (m_ModbusCtx.GenConnCtxBySerialPort(Settings.Default.GXSeriesDeviceComName, 115200, 8, StopBits.One, Parity.None) == false)
                {
                    ErrorCode = 170;
                    goto done;
                }

                //Module 最多三次
                for (int i = 0; i < 3; i++)
                {
                    // 0x81 counts as success. On the third attempt, 0x80 sets 2 and 0x00 sets 18.
                    // Any other value after three attempts leaves the loop with no error and goes
                    // on to step 3.
                    byte result = m_Firmware.SetUpdateStep2_SerialPort(CurrentUpdatingID);
                    if (result == 0x81)
                    {
                        break;
                    }
                    else if (result == 0x80 && i == 2)
                    {
                        ErrorCode = 2;
                        goto done;
                    }
                    else if (result == 0x00 && i == 2)
                    {
                        ErrorCode = 18;
                        goto done;
                    }

                    System.Threading.Thread.Sleep(100);
                }

                //Module 最多三次
                for (int i = 0; i < 3; i++)
                {
                    // The reply stays in CurrentCMD14State after this method. 0x81, 0x83 and 0x84
                    // end with no error code. On the third attempt, 0x80 sets 3 and 0x00 sets 19.
                    // Any other value after three attempts also sets 3.
                    CurrentCMD14State = m_Firmware.SetUpdateStep3_SerialPort(CurrentUpdatingID, readBinData);
                    if (CurrentCMD14State == 0x81)
                    {
                        goto done;
                    }
                    else if (CurrentCMD14State == 0x80 && i == 2)
                    {
                        ErrorCode = 3;
                        goto done;
                    }
                    else if (CurrentCMD14State == 0x83)
                    {
                        goto done;
                    }
                    else if (CurrentCMD14State == 0x84)
                    {
                        goto done;
                    }
                    else if (CurrentCMD14State == 0x00 && i == 2)
                    {
                        ErrorCode = 19;
                        goto done;
                    }

                    System.Threading.Thread.Sleep(100);
                }
                ErrorCode = 3;
            }
            catch (Exception ex)
            {
                // Any exception sets code 254 and keeps the message and stack trace.
                ErrorCode = 254;
                ErrorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }

            // Every path, including the early jumps, ends here so e.Result is always set.
            done:
            e.Result = new TryCatchResult_Model()
            {
                Feature = "Process_FirmwareUpdate_1",
                Success = ErrorCode == 0,
                ErrorCode = ErrorCode,
                ErrorReason = ErrorReason ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };
        }
    }
}
