/*
 * Runs the long device jobs of the online Nemo-series settings control on its BackgroundWorker:
 * saving module settings over Modbus RTU or EtherCAT, importing one module's settings from JSON, a
 * two-stage serial firmware update, and a software reset. Methods that run on the calling thread
 * load and check input, set m_CurrentProcessTag, show the progress bar, disable controls and call
 * RunWorkerAsync; BackgroundWorker_DoWork then picks the job from that tag. Each job routine stops
 * at its first failing step with a numeric code via goto Label and leaves a TryCatchResult_Model
 * in e.Result. The firmware routines share readBinData, readBinLength and CurrentUpdatingID, which
 * are set before the worker starts.
 */
using DevExpress.XtraEditors;
using Fentavex.idesigner.FENTAVEXLib;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using i_Designer.ENUMS;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.ModuleSettingService.Models;
using Newtonsoft.Json;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using System.ComponentModel;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.ViewModels.FirmwareUpdate;

namespace i_Designer.ViewModels.OnlineModuleSetting
{
    public partial class UcNemoSeriesOnlineArticle: DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Status bytes of the serial firmware-update steps (0 = no reply).
        /// </summary>
        private enum recvStatus : byte { CHKRESPONSE = 0, MODE_FIRMUPDATE_CHK = 128, MODE_FIRMUPDATE_OVER = 129, MODE_FIRMUPDATE_ERR = 131, MODE_FIRMUPDATE_NOT_FIND = 132 }
        /// <summary>
        /// Writes each child's edited settings to its device over Modbus RTU, then resets it and
        /// returns it to normal mode. For each child the order is: device name (GFND only),
        /// stay-time entries, Ethernet address, mask and gateway (all but GFNC), flash reload,
        /// software reset, reconnect and status check. The first failing setter jumps to Label with
        /// its own code, so the remaining steps and children are skipped. Any exception gives code
        /// 246. Progress restarts at 0 for each child.
        /// </summary>
        private void RTU_SaveProcess(
            System.Collections.Generic.List<i_Designer.Service.ModuleSettingService.Models.NemoSeries.NemoSeriesBusChild> busTreeChildList,
            System.ComponentModel.DoWorkEventArgs e)
        {
            this.ProgressPercentage = 0;                                                     // Set progress percentage
            int errorCode = 0;                                                               // Set an initial ErrorCode
            string ErrorReason = string.Empty;                                               // Set an empty ErrorReason
            try
            {
                this.ProgressPercentage = 0;                                                     // Set progress percentage
                // For a plain save this list holds the current coupler's children; for a
                // single-module import it is the list stored by ModuleSettingImport.
                foreach (var item in busTreeChildList)                                               // Set new values for modules.
                {
                    this.ProgressPercentage = 0;                                                 // Set progress percentage per child
                    // GFND children get their device name written first; a refused name stops the
                    // save with 4229.
                    if (item.Name.Contains("GFND"))
                    {
                        if (m_General.SetDeviceName(item.CurrentNemoModel.DeviceName, tryTimes) == false)
                        {
                            errorCode = 4229; goto Label;
                        }
                    }
                    // The number of stay-time entries written depends on the child's name: 16
                    // here, then 32, 24 or 8 in the branches below. Names that match none of these
                    // write no entries. Each entry is sent with a one-based index, so entry u
                    // comes from list position u - 1. The list must hold at least that many items,
                    // or indexing throws and the save ends with 246.
                    if (item.Name.Contains("1A3A") || item.Name.Contains("2A4A"))                     // 1A3A, 2A4A : SystemStayTime --> One set per 16 byte
                    {
                        List<System.Nullable<ushort>> SystemStayTimeNList = item.CurrentNemoModel.SystemStayTimeList;
                        for (int u = 1; u <= 16; u++)
                        {
                            // Example: a 1A3A child sends indices 1 to 16 with list items 0 to 15;
                            // the first refused index ends the whole save with 4196.
                            if (m_General.SetSystemStayTime((byte)(u), SystemStayTimeNList[u - 1], tryTimes) == false)
                            {
                                errorCode = 4196; goto Label;
                            }
                        }
                    }
                    else if (item.Name.Contains("3A3A") || item.Name.Contains("4A4A"))                // 3A3A, 4A4A : SystemStayTime --> One set per 32 byte
                    {
                        List<System.Nullable<ushort>> SystemStayTimeNList = item.CurrentNemoModel.SystemStayTimeList;
                        for (int u = 1; u <= 32; u++)
                        {
                            if (m_General.SetSystemStayTime((byte)(u), SystemStayTimeNList[u - 1], tryTimes) == false)
                            {
                                errorCode = 4196; goto Label;
                            }
                        }
                    }
                    else if (item.Name.Contains("183C"))                                             // 183C : SystemStayTime --> One set per 24 byte
                    {
                        List<System.Nullable<ushort>> SystemStayTimeNList = item.CurrentNemoModel.SystemStayTimeList;
                        for (int u = 1; u <= 24; u++)
                        {
                            if (m_General.SetSystemStayTime((byte)(u), SystemStayTimeNList[u - 1], tryTimes) == false)
                            {
                                errorCode = 4196; goto Label;
                            }
                        }
                    }
                    else if (item.Name.Contains("1C38"))                                             // 1C38 : SystemStayTime --> One set per 8 byte
                    {
                        List<System.Nullable<ushort>> SystemStayTimeNList = item.CurrentNemoModel.SystemStayTimeList;
                        for (int u = 1; u <= 8; u++)
                        {
                            if (m_General.SetSystemStayTime((byte)(u), SystemStayTimeNList[u - 1], tryTimes) == false)
                            {
                                errorCode = 4196; goto Label;
                            }
                        }
                    }

                    // GFNC children skip the Ethernet settings. The three setters run in the order
                    // address, mask, gateway, and each reports its own failure code.
                    if (item.Name.Contains("GFNC") == false)
                    {
                        string IPAdress = item.CurrentNemoModel.EthernetIP;
                        if (m_General.SetIP(IPAdress, tryTimes) == false)
                        {
                            errorCode = 4225; goto Label;
                        }

                        string Mask = item.CurrentNemoModel.EthernetMask;
                        if (m_General.SetMask(Mask, tryTimes) == false)
                        {
                            errorCode = 4226; goto Label;
                        }

                        string Gateway = item.CurrentNemoModel.EthernetGateway;
                        if (m_General.SetGateway(Gateway, tryTimes) == false)
                        {
                            errorCode = 4227; goto Label;
                        }
                    }
                    // This runs for every child, after whichever of the name, stay-time and
                    // Ethernet writes applied; failure gives 4245.
                    if (m_General.SetFlashReload(0, tryTimes) == false)
                    {
                        errorCode = 4245; goto Label;
                    }

                    // Two one-second pauses add 20 points of progress before the software reset
                    // below.
                    for (int i = 0; i < 2; i++)                                                      // ProgressBar 20%
                    {
                        this.ProgressPercentage += 10;
                        this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
                        System.Threading.Thread.Sleep(1000);
                    }
                    // (<<<<<) Set new values for modules.

                    // (>>>>>) Update Nemo system status / force update EEPROM.
                    m_General.SoftwareReset(0);

                    // The wait after the reset is six 10-point steps either way. Each step lasts
                    // 1.5 s for a GFND coupler (9 s in total) and 1 s otherwise (6 s), taking
                    // progress from 20 to 80. The test reads the online coupler's name, not the
                    // child's.
                    if (i_Designer.FmMain.CurrentOnlineCouplerName.Contains("GFND"))
                    {
                        for (int i = 0; i < 6; i++)                                                  // ProgressBar 60%
                        {
                            this.ProgressPercentage += 10;
                            this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
                            System.Threading.Thread.Sleep(1500);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 6; i++)                                                  // ProgressBar 60%
                        {
                            this.ProgressPercentage += 10;
                            this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
                            System.Threading.Thread.Sleep(1000);
                        }
                    }

                    // Modbus RTU is initialised again on the configured COM port after the reset
                    // wait, so the status query below goes out on a fresh RTU context.
                    InitModbus_RTU(i_Designer.Properties.Settings.Default.NemoSeriesDeviceComName);
                    // GetSystemStatus receives 3 while the setters receive tryTimes. A device in
                    // MODE_CONFIG is switched to MODE_NORMAL, with 4195 if that fails, and
                    // CurSystemStatus is updated to match. MODE_NULL ends the save with 867. Any
                    // other status is accepted as it is.
                    this.CurSystemStatus = m_General.GetSystemStatus(3);
                    if (CurSystemStatus == SystemStatus.MODE_CONFIG)
                    {
                        if (m_General.SetSystemStatus(SystemStatus.MODE_NORMAL, tryTimes) == false)
                        {
                            errorCode = 4195; goto Label;
                        }
                        this.CurSystemStatus = SystemStatus.MODE_NORMAL;
                    }
                    else if (this.CurSystemStatus == SystemStatus.MODE_NULL)
                    {
                        errorCode = 867; goto Label;
                    }

                    // Worked example: after the 20- and 60-point steps, progress is 80, so
                    // fillLength = 96 - 80 = 16. The post-increment then reports 80, 81 and so on
                    // up to 95, 100 ms apart, and leaves ProgressPercentage at 96. A child that
                    // already reached 95 or more gets no filler.
                    if (this.ProgressPercentage < 95)                                                // Final ProgressBar 100% 
                    {
                        // Progress is reset at the start of each child, so the total stays
                        // within 100.
                        int fillLength = 96 - this.ProgressPercentage;
                        for (int t = 0; t < fillLength; t++)
                        {
                            this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage++);
                            System.Threading.Thread.Sleep(100);
                        }
                    }

                    // (<<<<<) Update Nemo system status / force update EEPROM.             
                }
            }
            catch (Exception ex)                                                                 // Catch Error CUI101(246)
            {
                // Any exception lands here, including an index past the end of a stay-time list.
                // It gets code 246, with the message and stack trace as the reason, and the
                // remaining children are not processed.
                errorCode = 246; ErrorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
        // Every path reaches this label, whether it succeeded, hit a setter failure or threw, so
        // the worker always receives a result object from this method.
        Label:
            e.Result = new TryCatchResult_Model()                                                // Insert result infornmations.
            {
                Feature = nameof(RTU_SaveProcess),                                               // Set feature name to current function's name.
                Success = (errorCode == 0),                                                      // If no error, set Success to true.
                ErrorCode = errorCode,                                                           // If error, set ErrorCode to appropriate TryCatch number.
                ErrorReason = ErrorReason ?? "",                                                 // Insert original exception message.
                ModuleName = FmMain.CurrentOnlineModuleName                                      // Set ModuelName to current coupler article name.
            };
        }

        /// <summary>
        /// Writes each child's alias address into its EtherCAT slave's EEPROM and then reloads it.
        /// For each child: look up the station address, write registers 0x0120 and 0x0500, update
        /// EEPROM words 4 and 7 with the alias and a recomputed checksum, start a reload through
        /// 0x0502 and poll it, then write 0x0120 twice more. A failed EEPROM write stops with 60932
        /// or 60935. Any exception, such as a non-numeric ModbusID or a null AliasAddress, gives
        /// 247. No progress is reported here.
        /// </summary>
        private void EtherCAT_SaveProcess(
            System.Collections.Generic.List<i_Designer.Service.ModuleSettingService.Models.NemoSeries.NemoSeriesBusChild> busTreeChildList,
            System.ComponentModel.DoWorkEventArgs e)
        {
            int errorCode = 0;
            string ErrorReason = string.Empty;
            try
            {
                this.ProgressPercentage = 0;
                foreach (var item in busTreeChildList)
                {
                    // ModbusID is used as the slave index. int.Parse throws on a non-numeric
                    // value, and the catch turns that into 247.
                    int slaveIndex = int.Parse(item.ModbusID);
                    // Register reads and writes below address the slave by this station address,
                    // while the EEPROM helpers take the index.
                    ushort stationAddress = i_Designer.Service.SOEM.soem_get_slave_station_address(EtherCAThandle, slaveIndex);
                    // Payloads are two bytes, low byte first, so { 1, 0 } writes the value 1 and
                    // new byte[2] writes 0 to 0x0500. The writes are separated by pauses of 50 ms
                    // and 10 ms.
                    i_Designer.Service.SOEM.soem_fpwr_write(EtherCAThandle, stationAddress, 0x0120, 2, new byte[] { 1, 0 });
                    System.Threading.Thread.Sleep(50);
                    i_Designer.Service.SOEM.soem_fpwr_write(EtherCAThandle, stationAddress, 0x0500, 2, new byte[2]);
                    System.Threading.Thread.Sleep(10);

                    // Write the new alias address and the recalculated checksum to the EEPROM.
                    ushort aliasAddress = item.CurrentNemoModel.AliasAddress.Value;
                    // The first eight EEPROM words are read so the checksum can be rebuilt from
                    // the current contents. Only word 4 is replaced before hashing.
                    ushort[] eepromWords = i_Designer.Service.SOEM.ReadEepromBlock(EtherCAThandle, slaveIndex, 0, 8);
                    eepromWords[4] = aliasAddress;
                    // Words 0 to 6 are split into 14 bytes, low byte first. Example: if word 4
                    // becomes alias 0x1234, crcBuffer[8] = 0x34 and crcBuffer[9] = 0x12. Word 7,
                    // which receives the checksum, is not part of the input. SIIcrc reduces these
                    // bytes to a single byte.
                    byte[] crcBuffer = new byte[14];
                    for (int t = 0; t < 7; t++)
                    {
                        crcBuffer[2 * t] = (byte)(eepromWords[t] & 0xFF);
                        crcBuffer[2 * t + 1] = (byte)((eepromWords[t] >> 8) & 0xFF);
                    }
                    byte crc = i_Designer.Service.SOEM.SIIcrc(crcBuffer);
                    // The alias goes to word 4 before the checksum goes to word 7, so both words
                    // come from the same alias value. A 500 ms pause follows before the reload.
                    if (i_Designer.Service.SOEM.soem_write_eeprom(EtherCAThandle, slaveIndex, 4, aliasAddress) == false)
                    {
                        errorCode = 60932; goto Label;
                    }
                    if (i_Designer.Service.SOEM.soem_write_eeprom(EtherCAThandle, slaveIndex, 7, crc) == false)
                    {
                        errorCode = 60935; goto Label;
                    }
                    System.Threading.Thread.Sleep(500);

                    // Reload the EEPROM and wait until it is no longer busy.
                    i_Designer.Service.SOEM.soem_fpwr_write(EtherCAThandle, stationAddress, 0x0502, 2, new byte[] { 0, 4 });
                    // Polls register 0x0502 every 10 ms for at most 2000 ms, which is about 200
                    // reads. The loop ends early when a read fails, when bit 0x8000 is clear, or
                    // when bit 0x2000 is set; that last case also writes a console message. None
                    // of these outcomes sets errorCode, so the job goes on to the next step in
                    // every case.
                    for (int elapsed = 0, timeout = 2000; elapsed < timeout; elapsed += 10)
                    {
                        byte[] statusBuffer = new byte[2];
                        if (i_Designer.Service.SOEM.soem_fprd_read(EtherCAThandle, stationAddress, 0x0502, 2, statusBuffer) == false)
                        {
                            break;
                        }
                        // BitConverter uses the machine's byte order. On little-endian hardware
                        // the buffer { 0x00, 0x80 } gives 0x8000, so the loop keeps waiting.
                        ushort eepromStatus = System.BitConverter.ToUInt16(statusBuffer, 0);
                        if ((eepromStatus & 0x8000) == 0)
                        {
                            break;
                        }
                        if ((eepromStatus & 0x2000) != 0)
                        {
                            System.Console.WriteLine("EEPROM reload 錯誤！");
                            break;
                        }
                        System.Threading.Thread.Sleep(10);
                    }
                    // This further 100 ms pause runs however the poll ended.
                    System.Threading.Thread.Sleep(100);

                    // After the reload, 0x0120 receives the value 2 and then the value 1, each
                    // followed by 50 ms, with another 100 ms before the next child.
                    i_Designer.Service.SOEM.soem_fpwr_write(EtherCAThandle, stationAddress, 0x0120, 2, new byte[] { 2, 0 });
                    System.Threading.Thread.Sleep(50);
                    i_Designer.Service.SOEM.soem_fpwr_write(EtherCAThandle, stationAddress, 0x0120, 2, new byte[] { 1, 0 });
                    System.Threading.Thread.Sleep(50);
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (Exception ex)                                                                 // Catch Error CUI101(247)
            {
                // Any exception ends the loop with code 247, and later slaves are left untouched.
                errorCode = 247; ErrorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
        Label:
            e.Result = new TryCatchResult_Model()                                                // Insert result infornmations.
            {
                Feature = nameof(EtherCAT_SaveProcess),                                          // Set feature name to current function's name.
                Success = (errorCode == 0),                                                      // If no error, set Success to true.
                ErrorCode = errorCode,                                                           // If error, set ErrorCode to appropriate TryCatch number.
                ErrorReason = ErrorReason ?? "",                                                 // Insert original exception message.
                ModuleName = FmMain.CurrentOnlineModuleName                                      // Set ModuelName to current coupler article name.
            };
        }

        /// <summary>
        /// Shows the import preview for a JSON settings file. readData becomes a list of bus
        /// children and is passed to FmModuleImport together with the full current list and the
        /// entries whose ID matches the online GUID. Only if the dialog closes with OK is the
        /// imported list passed to ModuleSettingImport, which checks it and starts the worker. The
        /// using block disposes the dialog either way.
        /// </summary>
        public void SingleModuleSettingsImport(string readData)
        {
            // The JSON is read as an array of NemoSeriesBusChild objects; malformed JSON makes
            // JsonConvert throw.
            System.Collections.Generic.List<i_Designer.Service.ModuleSettingService.Models.NemoSeries.NemoSeriesBusChild> exportData =
                JsonConvert.DeserializeObject<System.Collections.Generic.List<i_Designer.Service.ModuleSettingService.Models.NemoSeries.NemoSeriesBusChild>>(readData);

            using (i_Designer.Service.ModuleSettingService.ViewModels.General.FmModuleImport fmModuleImport =
                new i_Designer.Service.ModuleSettingService.ViewModels.General.FmModuleImport())
            {
                fmModuleImport.IniLanguage(m_CurrentLanguage);
                fmModuleImport.InitializeModuleSettingPage();
                fmModuleImport.IniIsSimpleModule(true);

                fmModuleImport.IniOriginalAllBusChildList(_NemoSeriesBusChildList);
                fmModuleImport.IniOriginalBusChildList(_NemoSeriesBusChildList.FindAll(m => m.ID == i_Designer.FmMain.CurrentOnlineGUID));
                fmModuleImport.IniUpdateBusChildList(exportData);

                if (fmModuleImport.ShowDialog() == DialogResult.OK)
                {
                    ModuleSettingImport(exportData);
                }
            }
        }

        /// <summary>
        /// Checks an imported list and, if it passes, starts the SingleModuleImport job on the
        /// worker. It returns true once the worker is started and false when a check fails. Only
        /// the first element is checked, and indexing [0] throws on an empty list. The list is
        /// stored in UpdateNemoSeriesBusChildList before any check; BackgroundWorker_DoWork later
        /// saves it through RTU_SaveProcess in RTU mode.
        /// </summary>
        public bool ModuleSettingImport(
            System.Collections.Generic.List<i_Designer.Service.ModuleSettingService.Models.NemoSeries.NemoSeriesBusChild> NemoSeriesBusChildList)
        {
            this.UpdateNemoSeriesBusChildList = NemoSeriesBusChildList;
            Service.ModuleSettingService.Models.NemoSeries.NemoSeriesBusChild exportData =
                    UpdateNemoSeriesBusChildList[0];
            if (exportData.CurrentNemoModel == null)
            {
                return false;
            }
            // The expected stay-time count comes from the online module name: 16 for 1A3A or 2A4A,
            // 0 for 1A1A or 2A2A, 32 for 3A3A or 4A4A, 24 for 183C, 8 for 1C38, and 0 for any
            // other name. Example: a 3A3A module with 32 entries passes, while one with 16 entries
            // makes the import return false.
            int userAreaCount = 0;
            if (i_Designer.FmMain.CurrentOnlineModuleName.Contains("1A3A") || i_Designer.FmMain.CurrentOnlineModuleName.Contains("2A4A"))
            {
                userAreaCount = 16;
            }
            else if (i_Designer.FmMain.CurrentOnlineModuleName.Contains("1A1A") || i_Designer.FmMain.CurrentOnlineModuleName.Contains("2A2A"))
            {
                userAreaCount = 0;
            }
            else if (i_Designer.FmMain.CurrentOnlineModuleName.Contains("3A3A") || i_Designer.FmMain.CurrentOnlineModuleName.Contains("4A4A"))
            {
                userAreaCount = 32;
            }
            else if (i_Designer.FmMain.CurrentOnlineModuleName.Contains("183C"))
            {
                userAreaCount = 24;
            }
            else if (i_Designer.FmMain.CurrentOnlineModuleName.Contains("1C38"))
            {
                userAreaCount = 8;
            }

            // Requiring the exact count matches the fixed loop lengths in RTU_SaveProcess, which
            // uses the same name patterns, there applied to each child's name.
            if (exportData.CurrentNemoModel.SystemStayTimeList.Count != userAreaCount)
            {
                return false;
            }

            // The Ethernet values are checked only for non-GFNC modules, matching RTU_SaveProcess,
            // which writes them only for those modules.
            if (exportData.Name.Contains("GFNC") == false)
            {
                string ethernetIP = exportData.CurrentNemoModel.EthernetIP;
                string ethernetMask = exportData.CurrentNemoModel.EthernetMask;
                string ethernetGateway = exportData.CurrentNemoModel.EthernetGateway;
                if (ValidateEthernetSettings(ethernetIP, ethernetMask, ethernetGateway) != true)
                {
                    return false;
                }
            }
            // The tag must be set before RunWorkerAsync, because BackgroundWorker_DoWork reads it
            // to choose the job.
            m_CurrentProcessTag = "SingleModuleImport";
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            m_BarProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            DisableAllControl();
            // RunWorkerAsync throws InvalidOperationException if the worker is already busy, so in
            // that case this method throws instead of returning.
            m_BackgroundWorker.RunWorkerAsync();
            return true;
        }

        /// <summary>
        /// Shows a checking splash screen and runs fmFirmwareUpdate.ModuleFirmwareDetect over
        /// _NemoSeriesBusChildList. The update dialog opens only when that check returns true, and
        /// the form is disposed on both paths.
        /// </summary>
        public void FirmwareVerDetect()
        {
            ShowSplashScreen(tempLangModel.Checking);
            fmFirmwareUpdate _fmFirmwareUpdate = new fmFirmwareUpdate();
            _fmFirmwareUpdate.InisplashScreenManager(this.splashScreenManager1);
            _fmFirmwareUpdate.IniLanguage(m_CurrentLanguage);
            _fmFirmwareUpdate.IniSeries(this);
            if (_fmFirmwareUpdate.ModuleFirmwareDetect(_NemoSeriesBusChildList))
            {
                _fmFirmwareUpdate.ShowDialog();
                _fmFirmwareUpdate.Dispose();
            }
            else
            {
                _fmFirmwareUpdate.Dispose();
            }
        }

        /// <summary>
        /// Starts the first firmware stage. A .bin file must be chosen and pass FirmCrossVerDetect;
        /// otherwise the method returns with only the file fields changed. Progress is set to zero,
        /// the CMD14 state is cleared and the target ID is copied from the current Modbus ID, and
        /// then the worker starts with tag FirmwareUpdate_1.
        /// </summary>
        public void FirmwareUpdate()
        {
            if (GetOpenFile() == false)
            {
                return;
            }

            DisableAllControl();
            this.ProgressPercentage = 0;                                                         // Set progress percentage
            this.CurrentCMD14State = 0;                                                          // 0:Not Updated, 1:Updated without error, 2:Updated with error
            this.CurrentUpdatingID = FmMain.CurrentModbusID;                                     // Sync modulebus's updating id.

            // Process_FirmwareUpdate_1 starts from the 0 set above and raises progress to 25. It
            // also overwrites CurrentCMD14State with the raw step-3 reply byte.
            this.m_CurrentProcessTag = "FirmwareUpdate_1";
            m_BarProgress.EditValue = 0;                                                         // Set Progress (Work Bar)
            m_BarStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;               // Show Status and Progress
            m_BarProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_18);
            m_BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Lets the user choose a .bin firmware file and reads all of it into readBinData.
        /// readBinLength is set to the file length minus a 32-byte footer, and then the
        /// cross-version check runs. Returns false on cancel or on a failed check; in the second
        /// case the data fields have already been replaced. Example: a 65,568-byte file gives
        /// readBinLength 65,536, which the update sends as 2,048 segments of 32 bytes.
        /// </summary>
        public bool GetOpenFile()
        {
            System.Windows.Forms.OpenFileDialog objfrm_FirmUpdate = new System.Windows.Forms.OpenFileDialog();
            objfrm_FirmUpdate.Title = m_LocalMessage_Model.MessageInfo_34 + "(" + FmMain.CurrentOnlineModuleName + ")";
            objfrm_FirmUpdate.Filter = "Binary File (*.bin)|*.bin";
            objfrm_FirmUpdate.InitialDirectory = @"\";
            if (objfrm_FirmUpdate.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Read *.bin File
                m_FS = new System.IO.FileStream(objfrm_FirmUpdate.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                m_BR = new System.IO.BinaryReader(m_FS);
                this.readBinLength = System.Convert.ToInt32(m_FS.Length);
                this.readBinData = m_BR.ReadBytes(this.readBinLength);
                this.readBinLength -= 32;                                                               // Exclude bin's footer content. (max: 32byte)
                m_FS.Close();
                m_BR.Close();
                if (FirmCrossVerDetect(this.readBinData) == false)
                {
                    return false;
                }
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_19);
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Checks the firmware file's header against the online coupler before an update. Bytes 4
        /// to 7 are read. Byte 4, read as an ASCII letter, must be r, a, b or c, and the first
        /// digit of byte 7's decimal value must equal the first character of the coupler child's
        /// CurrentFirmVer. Each failure shows an error message box and returns false. Example:
        /// bytes 4 to 7 of 'a', 3, 2, 1 build BackData "123a", whose first digit 1 matches a
        /// CurrentFirmVer starting with "1".
        /// </summary>
        private bool FirmCrossVerDetect(byte[] readBinData)
        {
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            byte[] intBuffer = new byte[4];
            // At least nine bytes are needed; shorter data gets the same message as a wrong
            // architecture letter.
            if (readBinData.Length > 8)
            {
                intBuffer[0] = readBinData[4];
                intBuffer[1] = readBinData[5];
                intBuffer[2] = readBinData[6];
                intBuffer[3] = readBinData[7];
                // BackData joins the decimal strings of bytes 7, 6 and 5 and then the letter, so
                // multi-digit bytes make it longer. Only its first character is used below, so a
                // byte 7 of 12 still gives the digit 1.
                string BackData = intBuffer[3].ToString() + intBuffer[2].ToString() + intBuffer[1].ToString() + asciiEncoding.GetString(intBuffer, 0, 1);
                string AfterData = asciiEncoding.GetString(intBuffer, 0, 1);
                if ((AfterData != "r") && (AfterData != "a") && (AfterData != "b") && (AfterData != "c"))             // Architecture Check.
                {
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_45, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Both lookups take the first match with [0]. If the edited bus or the online
                // child is not found, an ArgumentOutOfRangeException leaves this method.
                var ModuleBus = FmMain.m_NemoSeriesOnlineBus.FindAll(m => m.BusGUID == this.EditBusGuid)[0];
                var CoupleBusChild = ModuleBus.NemoSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID.ToString())[0];
                var BackDataFirstNum = 0;
                // If parsing fails, BackDataFirstNum is 0, because TryParse writes 0 on failure.
                int.TryParse(BackData.Substring(0, 1), out BackDataFirstNum);
                var AfterDataFirstNum = 0;
                // A CurrentFirmVer whose first character is not a digit rejects the file with the
                // architecture message. An empty CurrentFirmVer makes Substring throw.
                if (int.TryParse(CoupleBusChild.CurrentFirmVer.Substring(0, 1), out AfterDataFirstNum))
                {
                    if (BackDataFirstNum != AfterDataFirstNum)                                   // Data Format Check.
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

        /// <summary>
        /// First firmware stage, run on the worker. It requests update mode, waits five seconds
        /// while progress rises to 25, and reopens the port as a 115200-baud 8N1 serial link. It
        /// then runs step 2 and step 3, each with up to three tries. FirmwareUpdateErrorCode is set
        /// for codes 2, 3 and 18 only, and exceptions give 254.
        /// </summary>
        private void Process_FirmwareUpdate_1(System.ComponentModel.DoWorkEventArgs e)
        {
            int errorCode = 0; string ErrorReason = string.Empty;
            try
            {
                // CMD_11 - Green update
                // Error Code (2) => 논리적으로 펌웨어 업데이트가 어려운 경우
                m_Firmware.SetUpdateStep1(0, 0);

                // Five one-second steps of 5 points each run before the switch to the serial link
                // below.
                for (int i = 0; i < 5; i++)                      // ProgressBar 25%
                {
                    this.ProgressPercentage += 5;
                    this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
                    System.Threading.Thread.Sleep(1000);
                }

                // Only succeed in CMD_14 status, try SerialPort connection
                m_ModbusCtx.GenDisConnCtxByRTU();
                // The RTU context is closed before the serial context opens on the configured COM
                // port name; if the port does not open, the code is 170.
                if (m_ModbusCtx.GenConnCtxBySerialPort(i_Designer.Properties.Settings.Default.NemoSeriesDeviceComName, 115200, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Parity.None) == false)
                {
                    errorCode = 170; goto Label;
                }

                // CMD_12 - Green Readiness (After CMD_11) - (Command and Control only, 3 times try)
                for (int t = 0; t < 3; t++)
                {
                    // Retry rule for these loops: reply 129 ends the loop as a success, and 128 or
                    // 0 on the third try is a failure (2 or 18 here). Earlier replies of 128 or 0,
                    // and any other value, wait 100 ms and try again. After three replies of any
                    // other value the loop ends without an error.
                    byte response = m_Firmware.SetUpdateStep2_SerialPort(this.CurrentUpdatingID);
                    if (response == (byte)recvStatus.MODE_FIRMUPDATE_OVER)
                    {
                        break;
                    }
                    else if (response == (byte)recvStatus.MODE_FIRMUPDATE_CHK && t == 2)
                    {
                        this.FirmwareUpdateErrorCode = 2; errorCode = 2; goto Label;
                    }
                    else if (response == (byte)recvStatus.CHKRESPONSE && t == 2)
                    {
                        this.FirmwareUpdateErrorCode = 18; errorCode = 18; goto Label;
                    }
                    System.Threading.Thread.Sleep(100);
                }

                // CMD_14 - Green Ready (CMD transimission and reception -> Automatically process for reception to be performed.)
                // CMD_14 must always be executed to confirm if update is available. (step 'MODE_FIRMUPDATE_CHK')
                for (int t = 0; t < 3; t++)
                {
                    // Step 3 sends readBinData and keeps the raw reply byte in CurrentCMD14State.
                    // Replies 131 and 132 leave the loop at once with errorCode still 0, so the
                    // method reports success and CurrentCMD14State keeps that value. A reply of
                    // 128 on the third try gives 3, and 0 on the third try gives 19.
                    this.CurrentCMD14State = m_Firmware.SetUpdateStep3_SerialPort(this.CurrentUpdatingID, this.readBinData);
                    if (this.CurrentCMD14State == (byte)recvStatus.MODE_FIRMUPDATE_OVER)
                    {
                        break;
                    }
                    else if (this.CurrentCMD14State == (byte)recvStatus.MODE_FIRMUPDATE_CHK && t == 2)
                    {
                        this.FirmwareUpdateErrorCode = 3; errorCode = 3; goto Label;          // 업데이트 포트가 펌웨어 다운로드 모드 상태가 아닐 때
                    }
                    else if (this.CurrentCMD14State == (byte)recvStatus.MODE_FIRMUPDATE_ERR)
                    {
                        break;                                                 // 해당 펌웨어 파일이 허용된 파일이 아닐 경우(Cross Version Check)
                    }
                    else if (this.CurrentCMD14State == (byte)recvStatus.MODE_FIRMUPDATE_NOT_FIND)
                    {
                        break;                                                 // 해당 펌웨어 파일이 이전 버전일 경우(Cross Version Check)
                    }
                    else if (this.CurrentCMD14State == (byte)recvStatus.CHKRESPONSE && t == 2)
                    {
                        errorCode = 19; goto Label;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (Exception ex)                                                     // Catch Error CUI101 (254)
            {
                errorCode = 254;
                ErrorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
        Label:
            e.Result = new TryCatchResult_Model()                                    // Insert result infornmations.
            {
                Feature = nameof(Process_FirmwareUpdate_1),                          // Set feature name to current function's name.
                Success = (errorCode == 0),                                          // If no error, set Success to true.
                ErrorCode = errorCode,                                               // If error, set ErrorCode to appropriate TryCatch number.
                ErrorReason = ErrorReason ?? "",                                     // Insert original exception message.
                ModuleName = FmMain.CurrentOnlineModuleName                          // Set ModuelName to current coupler article name.
            };
        }
        /// <summary>
        /// Second firmware stage. If m_UnlockFirmwareVer is set, it first runs the downgrade check
        /// and step 3 again. It then sends the file in 32-byte segments, finishes the transfer,
        /// waits, runs the readiness check and the software reset, and returns to Modbus RTU with
        /// the device in normal mode. It opens no serial link itself, closes the serial context
        /// near the end, and continues progress from its current value. Exceptions give 255.
        /// </summary>
        private void Process_FirmwareUpdate_2(System.ComponentModel.DoWorkEventArgs e)
        {
            int errorCode = 0;
            string ErrorReason = string.Empty;
            try
            {
                // In the unlock path, any step-3 reply other than 129 counts as a failure on the
                // third try. This differs from stage one, where 131 and 132 end the loop at once.
                // Replies 128, 131 and 132 all map to code 3. Pauses come only between tries, not
                // after the last one.
                if (this.m_UnlockFirmwareVer)
                {
                    // DLC
                    for (int t = 0; t < 3; t++)
                    {
                        byte response = m_Firmware.SetUpdateStepDLC_SerialPort(this.CurrentUpdatingID);     // Downgrade Checked
                        if (response == (byte)recvStatus.MODE_FIRMUPDATE_OVER)
                        {
                            break;
                        }
                        else if (response == (byte)recvStatus.MODE_FIRMUPDATE_CHK && t == 2)
                        {
                            errorCode = 4; goto Label;         // 업데이트 포트가 펌웨어 다운로드 모드 상태가 아닐 때
                        }
                        else if (response == (byte)recvStatus.CHKRESPONSE && t == 2)
                        {
                            errorCode = 20; goto Label;
                        }
                        if (t < 2)
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                    }

                    // Erase and Ready for Unlock Version
                    for (int t = 0; t < 3; t++)
                    {
                        this.CurrentCMD14State = m_Firmware.SetUpdateStep3_SerialPort(this.CurrentUpdatingID, this.readBinData);
                        if (this.CurrentCMD14State == (byte)recvStatus.MODE_FIRMUPDATE_OVER)
                        {
                            break;
                        }
                        else if (this.CurrentCMD14State == (byte)recvStatus.MODE_FIRMUPDATE_CHK && t == 2)
                        {
                            errorCode = 3; goto Label;         // 업데이트 포트가 펌웨어 다운로드 모드 상태가 아닐 때
                        }
                        else if (this.CurrentCMD14State == (byte)recvStatus.MODE_FIRMUPDATE_ERR && t == 2)
                        {
                            errorCode = 3; goto Label;         // 해당 펌웨어 파일이 허용된 파일이 아닐 경우(Cross Version Check)
                        }
                        else if (this.CurrentCMD14State == (byte)recvStatus.MODE_FIRMUPDATE_NOT_FIND && t == 2)
                        {
                            errorCode = 3; goto Label;         // 해당 펌웨어 파일이 이전 버전일 경우(Cross Version Check)
                        }
                        else if (this.CurrentCMD14State == (byte)recvStatus.CHKRESPONSE && t == 2)
                        {
                            errorCode = 19; goto Label;
                        }
                        if (t < 2)
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                }

                // Update Firmware segment process
                for (int t = 1; t <= this.readBinLength / 32; t++)
                {
                    // Segments are numbered from 1, and the loop runs readBinLength / 32 times
                    // using integer division. A remainder under 32 bytes is not sent by this loop;
                    // step 5 then receives the full readBinLength.
                    m_Firmware.SetUpdateStep4_SerialPort_Original(this.CurrentUpdatingID, this.readBinData, t);
                    // Maps the segment count onto the range 25 to 50 percent. Example:
                    // readBinLength 3200 gives 100 segments. At t = 50, 1600 / 3200 * 25 = 12.5,
                    // which truncates to 12, giving 37; at t = 100 it gives 50. Progress is
                    // reported only when this whole-number value changes.
                    int currentPercentage = 25 + ((int)((float)(t * 32) / this.readBinLength * 25));             // 25% scale : 25~50% range
                    if (currentPercentage != this.ProgressPercentage)
                    {
                        this.ProgressPercentage = currentPercentage;
                        m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
                    }
                }
                m_Firmware.SetUpdateStep5_SerialPort_Original(this.CurrentUpdatingID, this.readBinData, this.readBinLength);
                // Step 6 here and step 7 below follow the same three-try rule. A 128 or 0 reply on
                // the final try gives 8 or 24 here, and 9 or 25 in step 7.
                for (int t = 0; t < 3; t++)
                {
                    byte response = m_Firmware.SetUpdateStep6_SerialPort(this.CurrentUpdatingID);
                    if (response == (byte)recvStatus.MODE_FIRMUPDATE_OVER)
                    {
                        break;
                    }
                    else if (response == (byte)recvStatus.MODE_FIRMUPDATE_CHK && t == 2)
                    {
                        errorCode = 8; goto Label;         // 업데이트 포트가 펌웨어 다운로드 모드 상태가 아닐 때
                    }
                    else if (response == (byte)recvStatus.CHKRESPONSE && t == 2)
                    {
                        errorCode = 24; goto Label;
                    }
                    if (t < 2)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }

                // Four 5-point steps raise progress from 50 to 70. They are 2 s apart for a GFND
                // module (8 s) and 1.5 s otherwise (6 s). This test reads the module name, while
                // the wait after the reset reads the coupler name.
                if (i_Designer.FmMain.CurrentOnlineModuleName.Contains("GFND"))
                {
                    for (int i = 0; i < 4; i++)                      // ProgressBar +20%
                    {
                        this.ProgressPercentage += 5;
                        this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
                        System.Threading.Thread.Sleep(2000);
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)                      // ProgressBar +20%
                    {
                        this.ProgressPercentage += 5;
                        this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
                        System.Threading.Thread.Sleep(1500);
                    }
                }

                // CMD_17 - Download Readiness
                for (int t = 0; t < 3; t++)
                {
                    byte response = m_Firmware.SetUpdateStep7_SerialPort(this.CurrentUpdatingID);
                    if (response == (byte)recvStatus.MODE_FIRMUPDATE_OVER)
                    {
                        break;
                    }
                    else if (response == (byte)recvStatus.MODE_FIRMUPDATE_CHK && t == 2)
                    {
                        errorCode = 9; goto Label;         // 업데이트 포트가 펌웨어 다운로드 모드 상태가 아닐 때
                    }
                    else if (response == (byte)recvStatus.CHKRESPONSE && t == 2)
                    {
                        errorCode = 25; goto Label;
                    }
                    if (t < 2)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }

                // CMD_16 - Software Reset                
                m_Firmware.SetUpdateStep8_SerialPort(this.CurrentUpdatingID);

                // After the reset request, five steps bring progress from 70 to 95. The total wait
                // is 10 s for a GFND coupler and 6 s otherwise.
                if (i_Designer.FmMain.CurrentOnlineCouplerName.Contains("GFND"))
                {
                    for (int i = 0; i < 5; i++)                      // ProgressBar +25%
                    {
                        this.ProgressPercentage += 5;
                        this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
                        System.Threading.Thread.Sleep(2000);
                    }
                }
                else
                {
                    for (int i = 0; i < 5; i++)                      // ProgressBar +25%
                    {
                        this.ProgressPercentage += 5;
                        this.m_BackgroundWorker.ReportProgress(this.ProgressPercentage);
                        System.Threading.Thread.Sleep(1200);
                    }
                }

                // The serial context is closed before Modbus RTU is initialised again on the same
                // port. The status check that follows switches MODE_CONFIG to MODE_NORMAL (4195 on
                // failure), fails MODE_NULL with 867, and accepts any other status.
                m_ModbusCtx.GenDisConnCtxBySerialPort();

                InitModbus_RTU(i_Designer.Properties.Settings.Default.NemoSeriesDeviceComName);
                this.CurSystemStatus = m_General.GetSystemStatus(3);
                if (CurSystemStatus == SystemStatus.MODE_CONFIG)
                {
                    if (m_General.SetSystemStatus(SystemStatus.MODE_NORMAL, tryTimes) == false)
                    {
                        errorCode = 4195; goto Label;
                    }
                    this.CurSystemStatus = SystemStatus.MODE_NORMAL;
                }
                else if (this.CurSystemStatus == SystemStatus.MODE_NULL)
                {
                    errorCode = 867; goto Label;
                }
            }
            catch (Exception ex)                                                     // Catch Error CUI101 (255)
            {
                errorCode = 255;
                ErrorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
        Label:
            e.Result = new TryCatchResult_Model()                                    // Insert result infornmations.
            {
                Feature = nameof(Process_FirmwareUpdate_2),                          // Set feature name to current function's name.
                Success = (errorCode == 0),                                          // If no error, set Success to true.
                ErrorCode = errorCode,                                               // If error, set ErrorCode to appropriate TryCatch number.
                ErrorReason = ErrorReason ?? "",                                     // Insert original exception message.
                ModuleName = FmMain.CurrentOnlineModuleName                          // Set ModuelName to current coupler article name.
            };
        }

        /// <summary>
        /// Resets the online device with the serial reset command and brings it back under Modbus
        /// RTU in normal mode. The RTU link is replaced by a 115200-baud serial link, with 171 if
        /// it does not open. The reset goes to FmMain.CurrentModbusID rather than
        /// CurrentUpdatingID. Exceptions give 252, and no progress is reported.
        /// </summary>
        private void Process_Reset(System.ComponentModel.DoWorkEventArgs e)
        {
            int errorCode = 0;
            string ErrorReason = string.Empty;
            try
            {
                m_ModbusCtx.GenDisConnCtxByRTU();
                if (m_ModbusCtx.GenConnCtxBySerialPort(i_Designer.Properties.Settings.Default.NemoSeriesDeviceComName, 115200, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Parity.None) == false)
                {
                    errorCode = 171; goto Label;
                }

                m_Firmware.SetUpdateStep8_SerialPort(i_Designer.FmMain.CurrentModbusID);

                // The six pauses add up to 9 s for a GFND coupler and 7.5 s otherwise, before the
                // serial link is closed.
                if (i_Designer.FmMain.CurrentOnlineCouplerName.Contains("GFND"))
                {
                    for (int i = 0; i < 6; i++)
                    {
                        System.Threading.Thread.Sleep(1500);
                    }
                }
                else
                {
                    for (int i = 0; i < 6; i++)
                    {
                        System.Threading.Thread.Sleep(1250);
                    }
                }

                m_ModbusCtx.GenDisConnCtxBySerialPort();
                InitModbus_RTU(i_Designer.Properties.Settings.Default.NemoSeriesDeviceComName);
                // As after a firmware update, a device in configuration mode is switched to
                // normal, and a null status fails with 867.
                this.CurSystemStatus = m_General.GetSystemStatus(3);
                if (CurSystemStatus == SystemStatus.MODE_CONFIG)
                {
                    if (m_General.SetSystemStatus(SystemStatus.MODE_NORMAL, tryTimes) == false)
                    {
                        errorCode = 4195; goto Label;
                    }
                    this.CurSystemStatus = SystemStatus.MODE_NORMAL;
                }
                else if (this.CurSystemStatus == SystemStatus.MODE_NULL)
                {
                    errorCode = 867; goto Label;
                }
            }
            catch (Exception ex)                                                     // Catch Error CUI101 (252)
            {
                errorCode = 252;
                ErrorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
        Label:
            e.Result = new TryCatchResult_Model()                                    // Insert result infornmations.
            {
                Feature = nameof(Process_Reset),                                     // Set feature name to current function's name.
                Success = (errorCode == 0),                                          // If no error, set Success to true.
                ErrorCode = errorCode,                                               // If error, set ErrorCode to appropriate TryCatch number.
                ErrorReason = ErrorReason ?? "",                                     // Insert original exception message.
                ModuleName = FmMain.CurrentOnlineModuleName                          // Set ModuelName to current coupler article name.
            };
        }

        /***************************************** BackgroundWorker *****************************************/
        public void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker thread and chooses the job from m_CurrentProcessTag, which the
            // starting methods set just before RunWorkerAsync. Tags are compared as exact strings.
            // An unknown tag, or a Save, SaveAll or SingleModuleImport tag in an online mode its
            // branch does not handle, leaves e.Result unset. IsBackgroundWorking is set here but
            // not cleared in this method.
            this.IsBackgroundWorking = true;

            if (this.m_CurrentProcessTag == "FirmwareUpdate_1")
            {
                Process_FirmwareUpdate_1(e);
            }
            else if (this.m_CurrentProcessTag == "FirmwareUpdate_2")
            {
                Process_FirmwareUpdate_2(e);
            }
            else if (this.m_CurrentProcessTag == "Save")
            {
                // A plain save covers only the children whose ID equals the online GUID, using the
                // RTU or EtherCAT routine depending on the mode.
                if(i_Designer.FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    System.Collections.Generic.List<i_Designer.Service.ModuleSettingService.Models.NemoSeries.NemoSeriesBusChild> busTreeChildList =
                        _NemoSeriesBusChildList.FindAll(m => m.ID == i_Designer.FmMain.CurrentOnlineGUID);
                    RTU_SaveProcess(busTreeChildList, e);
                }
                else if (i_Designer.FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    System.Collections.Generic.List<i_Designer.Service.ModuleSettingService.Models.NemoSeries.NemoSeriesBusChild> busTreeChildList =
                        _NemoSeriesBusChildList.FindAll(m => m.ID == i_Designer.FmMain.CurrentOnlineGUID);
                    EtherCAT_SaveProcess(busTreeChildList, e);
                }
            }
            else if (this.m_CurrentProcessTag == "SaveAll")
            {
                // SaveAll writes every child in _NemoSeriesBusChildList, and only in EtherCAT
                // mode; in other modes nothing runs.
                if (i_Designer.FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    EtherCAT_SaveProcess(_NemoSeriesBusChildList, e);
                }
            }
            else if (this.m_CurrentProcessTag == "SingleModuleImport")
            {
                // An import saves the checked list stored by ModuleSettingImport, and only in RTU
                // mode.
                if (i_Designer.FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    RTU_SaveProcess(UpdateNemoSeriesBusChildList, e);
                }
            }
            else if (this.m_CurrentProcessTag == "Reset")
            {
                Process_Reset(e);
            }
        }
        

        /// <summary>
        /// BackgroundWorker raises this event on the synchronization context of the thread that
        /// called RunWorkerAsync. When the worker is started from the UI thread, the bar can
        /// therefore be set directly.
        /// </summary>
        public void BackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            m_BarProgress.EditValue = e.ProgressPercentage;
        }
        /***************************************** BackgroundWorker *****************************************/
    }
}
