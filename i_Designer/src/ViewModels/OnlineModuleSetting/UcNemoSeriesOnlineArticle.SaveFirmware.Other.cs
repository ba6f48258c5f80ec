/*
 * Saves edited module settings over a serial RTU link or over EtherCAT, imports one module's
 * settings from JSON text, and checks and rewrites module firmware from a .bin file over a serial
 * port. The public entry methods run on the UI thread. They validate input, disable the controls,
 * set m_CurrentProcessTag and then start m_BackgroundWorker. The worker-side methods take the
 * DoWorkEventArgs, report progress through the shared ProgressPercentage field, and always end by
 * putting a TryCatchResult_Model in e.Result, where a zero ErrorCode means success. Firmware
 * update relies on GetOpenFile having filled readBinData and readBinLength.
 * Process_FirmwareUpdate_1 opens the 115200-baud serial link and puts the module into update mode,
 * and Process_FirmwareUpdate_2 sends the image over that link and closes it again; the two share
 * CurrentUpdatingID and CurrentCMD14State.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraSplashScreen;

using Newtonsoft.Json;

using i_Designer.ViewModels.FirmwareUpdate;
using Fentavex.idesigner.FENTAVEXLib;
using System;
using System.Net.Http;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using i_Designer.ENUMS.LanguageSwitch;
using System.ComponentModel;
using i_Designer.Service.LanguageSwitchService.Models.General;
using System.Reflection.Emit;
using DevExpress.Utils.Menu;
using DevExpress.Utils;
using Fentavex.idesigner.FENTAVEXLib.NemoSeries;
using i_Designer.ENUMS.PrintLog;
using i_Designer.Service;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.ENUMS;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using HslCommunication.WebSocket;
using i_Designer.Service.ModuleSettingService.ViewModels.General;


namespace i_Designer.ViewModels.OnlineModuleSetting
{
    /// <summary>
    /// N2K 模組線上編輯區域
    /// </summary>
    public partial class UcNemoSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {

        #region 功能程式(EtherCAT)

        /// <summary>
        /// EtherCAT 儲存功能
        /// </summary>
        bool EtherCAT_Mode_SaveAll()
        {
            // Every child must have a model before anything else runs, because the duplicate query
            // below reads CurrentNemoModel without a null test. A single null entry makes the
            // method return false without showing a message.
            foreach (NemoSeriesBusChild busTreeChild in _NemoSeriesBusChildList)
            {
                if (busTreeChild == null || busTreeChild.CurrentNemoModel == null)
                {
                    return false;
                }
            }

            // 1. 先檢查重複並警告
            var duplicates = _NemoSeriesBusChildList
                            .Where(c => c.CurrentNemoModel.AliasAddress != null && c.CurrentNemoModel.AliasAddress != 0)
                            .GroupBy(c => c.CurrentNemoModel.AliasAddress.Value)
                            .Where(g => g.Count() > 1)
                            .Select(g => g.Key)
                            .ToList();
            // duplicates holds each alias that more than one child uses, ignoring null and zero.
            // For aliases 5, 5, 0, 0 and 7 it is [5], so the two zeros never trigger the warning.
            if (duplicates.Any())
            {
                // The duplicated aliases are joined with ", " between two localized texts, so
                // duplicates 5 and 9 appear as "5, 9" inside the message.
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_111 + string.Join(", ", duplicates) + m_LocalMessage_Model.MessageInfo_112,
                               m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Returning false here means no EtherCAT write was attempted and the background
                // worker was not started.
                return false;
            }

            // The splash screen and the control lock are put up before RunWorkerAsync, so they are
            // already in place when the background work begins.
            ShowSplashScreen(tempLangModel.Uploading);

            DisableAllControl();

            // m_CurrentProcessTag is assigned before RunWorkerAsync, so it already names this job
            // when the worker starts.
            m_CurrentProcessTag = "SaveAll";
            m_BackgroundWorker.RunWorkerAsync();
            // true only means the save was started; the real outcome arrives later through the
            // worker's e.Result.
            return true;
        }

        /// <summary>
        /// RTU 儲存功能
        /// </summary>
        /// <param name="busTreeChildList"></param>
        void RTU_SaveProcess(List<NemoSeriesBusChild> busTreeChildList, DoWorkEventArgs e)
        {
            // The progress counter starts from zero and is reset again for each child.
            ProgressPercentage = 0;

            // errorCode stays 0 unless a step fails. Each failing step stores its own code and
            // jumps to the Error label, which skips every remaining step and child.
            int errorCode = 0;
            string errorMessage = string.Empty;

            try
            {
                ProgressPercentage = 0;

                // Children are written one after another through m_General. When one fails, the
                // loop stops, so the earlier children have already been written and the later ones
                // have not.
                foreach (NemoSeriesBusChild busTreeChild in busTreeChildList)
                {
                    ProgressPercentage = 0;

                    // 1-1、Device Name (GFND only)
                    if (busTreeChild.Name.Contains("GFND"))
                    {
                        // The device name is written only when the child's name contains GFND. A
                        // failure is reported as 4229.
                        if (!m_General.SetDeviceName(busTreeChild.CurrentNemoModel.DeviceName, tryTimes))
                        {
                            errorCode = 4229;
                            goto Error;
                        }
                    }

                    // 1-2、System Stay Timer
                    if (busTreeChild.Name.Contains("1A3A") || busTreeChild.Name.Contains("2A4A"))
                    {
                        var busNemoList = busTreeChild.CurrentNemoModel.SystemStayTimeList;
                        // Stay timers are numbered from 1 in the SetSystemStayTime call but
                        // indexed from 0 in the list, so timer i takes busNemoList[i - 1]. A list
                        // with fewer than 16 entries throws ArgumentOutOfRangeException, which the
                        // catch below turns into 246.
                        for (int i = 1; i <= 16; i++)
                        {
                            if (!m_General.SetSystemStayTime((byte)i, busNemoList[i - 1], tryTimes))
                            {
                                errorCode = 4196;
                                goto Error;
                            }
                        }
                    }
                    else if (busTreeChild.Name.Contains("3A3A") || busTreeChild.Name.Contains("4A4A"))
                    {
                        var busNemoList = busTreeChild.CurrentNemoModel.SystemStayTimeList;
                        // This has the same pattern with 32 timers, so the list needs at least 32
                        // entries.
                        for (int i = 1; i <= 32; i++)
                        {
                            if (!m_General.SetSystemStayTime((byte)i, busNemoList[i - 1], tryTimes))
                            {
                                errorCode = 4196;
                                goto Error;
                            }
                        }
                    }
                    else if (busTreeChild.Name.Contains("183C"))
                    {
                        var busNemoList = busTreeChild.CurrentNemoModel.SystemStayTimeList;
                        // This has the same pattern with 24 timers. The name tests run in order
                        // and the first match decides the count.
                        for (int i = 1; i <= 24; i++)
                        {
                            if (!m_General.SetSystemStayTime((byte)i, busNemoList[i - 1], tryTimes))
                            {
                                errorCode = 4196;
                                goto Error;
                            }
                        }
                    }
                    else if (busTreeChild.Name.Contains("1C38"))
                    {
                        var busNemoList = busTreeChild.CurrentNemoModel.SystemStayTimeList;
                        // This has the same pattern with 8 timers. A name that matches none of the
                        // tests writes no stay timers at all.
                        for (int i = 1; i <= 8; i++)
                        {
                            if (!m_General.SetSystemStayTime((byte)i, busNemoList[i - 1], tryTimes))
                            {
                                errorCode = 4196;
                                goto Error;
                            }
                        }
                    }

                    // 1-3、IP、Mask、Gateway
                    // 只針對非 GFNC系列模組進行設定
                    if (busTreeChild.Name.Contains("GFNC") == false)
                    {
                        //Network IP
                        string ip = busTreeChild.CurrentNemoModel.EthernetIP;
                        // The network settings are skipped for names containing GFNC. Otherwise
                        // IP, mask and gateway are written in that order, and the codes 4225, 4226
                        // and 4227 tell which of the three failed.
                        if (!m_General.SetIP(ip, tryTimes))
                        {
                            errorCode = 4225;
                            goto Error;
                        }

                        //Network Mask
                        string mask = busTreeChild.CurrentNemoModel.EthernetMask;
                        if (!m_General.SetMask(mask, tryTimes))
                        {
                            errorCode = 4226;
                            goto Error;
                        }

                        //Network Gateway
                        string gateway = busTreeChild.CurrentNemoModel.EthernetGateway;
                        if (!m_General.SetGateway(gateway, tryTimes))
                        {
                            errorCode = 4227;
                            goto Error;
                        }
                    }


                    // 1-4、Flash Save
                    if (!m_General.SetFlashReload(0, tryTimes))
                    {
                        // 4245 marks a failed flash save. The software reset below is never
                        // reached in that case.
                        errorCode = 4245;
                        goto Error;
                    }

                    // Two one-second pauses after the flash save each add 10, so for the first
                    // child progress goes from 0 to 20.
                    for (int i = 0; i < 2; i++)
                    {
                        m_BackgroundWorker.ReportProgress(ProgressPercentage += 10);
                        Thread.Sleep(1000);
                    }

                    // 1-5、Software Reset
                    m_General.SoftwareReset(0);

                    // The wait after the reset depends on the coupler name and not on the child's
                    // name. It is six steps of 10, each 1.5 s when the coupler name contains GFND
                    // and 1 s otherwise, which takes progress from 20 to 80.
                    if (FmMain.CurrentOnlineCouplerName.Contains("GFND"))
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            m_BackgroundWorker.ReportProgress(ProgressPercentage += 10);
                            Thread.Sleep(1500);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            m_BackgroundWorker.ReportProgress(ProgressPercentage += 10);
                            Thread.Sleep(1000);
                        }
                    }

                    // The RTU link is opened again after the software reset, on the COM port name
                    // stored in the application settings.
                    InitModbus_RTU(i_Designer.Properties.Settings.Default.NemoSeriesDeviceComName);

                    // A Proto status is switched to Normal and CurSystemStatus is updated to
                    // match. Fail ends the run with 867, and any other status is accepted as it
                    // is.
                    CurSystemStatus = m_General.GetSystemStatus(3);
                    if (CurSystemStatus == SystemStatus.Proto)
                    {
                        if (!m_General.SetSystemStatus(SystemStatus.Normal, tryTimes))
                        {
                            errorCode = 4195;
                            goto Error;
                        }
                        CurSystemStatus = SystemStatus.Normal;
                    }
                    else if (CurSystemStatus == SystemStatus.Fail)
                    {
                        errorCode = 867;
                        goto Error;
                    }

                    // The remaining progress is filled in one step at a time, 100 ms apart. From
                    // 80, remainingSteps is 16; the post-increment reports 80 through 95 and
                    // leaves ProgressPercentage at 96.
                    if (ProgressPercentage < 95)
                    {
                        int remainingSteps = 96 - ProgressPercentage;
                        for (int i = 0; i < remainingSteps; i++)
                        {
                            m_BackgroundWorker.ReportProgress(ProgressPercentage++);
                            Thread.Sleep(100);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including index errors from short stay-timer lists, ends the run
                // with 246. The message and stack trace are kept as the reason.
                errorCode = 246;
                errorMessage = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }

        // Both the goto jumps and the normal end of the loop arrive here, so e.Result is always
        // set, and Success depends only on errorCode being 0.
        Error:;

            e.Result = new TryCatchResult_Model
            {
                Feature = nameof(RTU_SaveProcess),
                Success = errorCode == 0,
                ErrorCode = errorCode,
                ErrorReason = errorMessage ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };
        }

        /// <summary>
        /// EtherCAT 儲存功能
        /// </summary>
        void EtherCAT_SaveProcess(List<NemoSeriesBusChild> busTreeChildList, DoWorkEventArgs e)
        {
            // This method follows the same result pattern as the RTU save, and exceptions are
            // reported as 247.
            int errorCode = 0;
            string errorMessage = string.Empty;

            try
            {
                // Each node's ModbusID must parse as an integer slave position. Text that doesn't
                // parse throws FormatException, which ends the run with 247.
                ProgressPercentage = 0;

                // 迴圈處理每顆 slave
                foreach (var node in busTreeChildList)
                {
                    // 1. 把 string 轉成 int slave position
                    int slave_pos = int.Parse(node.ModbusID);

                    // 2. 算 physical address
                    UInt16 phys_adr = SOEM.soem_get_slave_station_address(EtherCAThandle, slave_pos);

                    // 3. 寫 0x120: AL Control
                    SOEM.soem_fpwr_write(EtherCAThandle, phys_adr, 0x120, 2, new byte[] { 0x01, 0x00 });
                    // A pause follows the AL Control write at 0x120. Then the EEPROM configuration
                    // register at 0x500 is cleared with two zero bytes before the EEPROM is read.
                    Thread.Sleep(50);

                    // 4. 寫 0x500: EEPROM Configuration
                    SOEM.soem_fpwr_write(EtherCAThandle, phys_adr, 0x500, 2, new byte[2]);
                    // The cast to UInt16 below needs a non-null AliasAddress. A null alias throws
                    // InvalidOperationException, which is caught as 247.
                    Thread.Sleep(10);

                    // 5. Read + Write + CRC + EEPROM Write + Reload
                    UInt16 altAddr = (UInt16)node.CurrentNemoModel.AliasAddress; // from UI or userself setting

                    // 5.1 Read first 8 words
                    ushort[] workbuf = SOEM.ReadEepromBlock(EtherCAThandle, slave_pos, 0, 8);

                    // 5.2 patch word4
                    workbuf[4] = altAddr;

                    // 5.3 calc CRC over first 7 words (14 bytes)
                    byte[] tmp = new byte[7 * 2];
                    // Each word is packed low byte first, so 0x1234 becomes 0x34 followed by 0x12.
                    // Words 0 to 6 give 14 bytes, and word 4 already holds the new alias, so the
                    // checksum covers the value about to be written.
                    for (int k = 0; k < 7; ++k)
                    {
                        tmp[k * 2 + 0] = (byte)(workbuf[k] & 0xFF);
                        tmp[k * 2 + 1] = (byte)((workbuf[k] >> 8) & 0xFF);
                    }
                    // SIIcrc returns a single byte. It is written into word 7 as a ushort, so the
                    // high byte of that word becomes zero.
                    byte crc = SOEM.SIIcrc(tmp);

                    // 5.4 write word4
                    if (!SOEM.soem_write_eeprom(EtherCAThandle, slave_pos, 4, altAddr))
                    {
                        // The codes 0xEE04 and 0xEE07 carry the number of the EEPROM word whose
                        // write failed. The alias word is written before its checksum word.
                        errorCode = 0xEE04;
                        goto Error;
                    }

                    // 5.5 write word7 CRC
                    if (!SOEM.soem_write_eeprom(EtherCAThandle, slave_pos, 7, (ushort)crc))
                    {
                        errorCode = 0xEE07;
                        goto Error;
                    }

                    // 5.6 EEPROM reload
                    System.Threading.Thread.Sleep(500);
                    // After a 500 ms pause, writing 0x0400 to 0x0502 starts the EEPROM reload,
                    // which the loop below waits on.
                    SOEM.soem_fpwr_write(EtherCAThandle, phys_adr, 0x0502, 2, new byte[] { 0x00, 0x04 });

                    // 5.7 wait for reload done
                    const int RELOAD_TIMEOUT_MS = 2000;
                    const int POLL_INTERVAL_MS = 10;

                    // The register is polled at most 2000 / 10 = 200 times. Polling stops when the
                    // busy bit clears, when a read fails, or when the error bit is set; the error
                    // case only writes to the console.
                    for (int elapsed = 0; elapsed < RELOAD_TIMEOUT_MS; elapsed += POLL_INTERVAL_MS)
                    {

                        byte[] statb = new byte[2];
                        if (!SOEM.soem_fprd_read(EtherCAThandle, phys_adr, 0x0502, 2, statb))
                            break;                          // Read failed → bail out
                        // BitConverter reads the two status bytes in the machine's byte order,
                        // which is little-endian on x86 and x64, matching the order of the
                        // register bytes.
                        ushort stat = BitConverter.ToUInt16(statb, 0);

                        if ((stat & 0x8000) == 0)           // busy == 0 → done
                            break;

                        if ((stat & 0x2000) != 0)           // Error bit
                        {
                            Console.WriteLine("EEPROM reload 錯誤！");
                            break;
                        }

                        System.Threading.Thread.Sleep(POLL_INTERVAL_MS); // wait
                    }
                    // After the reload, AL Control is written with 2 and then 1, with 50 ms
                    // between writes.
                    System.Threading.Thread.Sleep(100);    // small grace period

                    SOEM.soem_fpwr_write(EtherCAThandle, phys_adr, 0x0120, 2, new byte[] { 0x02, 0x00 });
                    Thread.Sleep(50);
                    SOEM.soem_fpwr_write(EtherCAThandle, phys_adr, 0x0120, 2, new byte[] { 0x01, 0x00 });
                    Thread.Sleep(50);


                    // A short pause separates this slave from the next one in the list.
                    System.Threading.Thread.Sleep(100);
                }
            }

            catch (Exception ex)
            {
                // Exceptions from parsing, from the null alias cast or from the SOEM calls all end
                // here with 247.
                errorCode = 247;
                errorMessage = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }

        // Both the failed EEPROM writes and the normal end arrive here, so e.Result is always set.
        Error:;

            e.Result = new TryCatchResult_Model
            {
                Feature = nameof(EtherCAT_SaveProcess),
                Success = errorCode == 0,
                ErrorCode = errorCode,
                ErrorReason = errorMessage ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };
        }
        #endregion
        #region 功能程式(模組)
        /// <summary>
        /// 匯入單一模組的設定
        /// </summary>
        public void SingleModuleSettingsImport(string readData)
        {
            List<NemoSeriesBusChild> updateNemoSeriesBusChildList;

            // readData must be a JSON array of NemoSeriesBusChild. Malformed text makes
            // JsonConvert throw here, and this method does not catch it.
            updateNemoSeriesBusChildList = JsonConvert.DeserializeObject<List<NemoSeriesBusChild>>(readData);

            // The using block disposes the import dialog whether or not the user accepts it.
            using (FmModuleImport fmModuleImport = new FmModuleImport())
            {
                // All the Ini calls run before ShowDialog. They give the dialog every child of the
                // bus, only the child whose ID equals the current online GUID, and the imported
                // list.
                fmModuleImport.IniLanguage(m_CurrentLanguage);
                fmModuleImport.InitializeModuleSettingPage();


                fmModuleImport.IniIsSimpleModule(true);
                fmModuleImport.IniOriginalAllBusChildList(_NemoSeriesBusChildList);
                fmModuleImport.IniOriginalBusChildList(_NemoSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID));
                fmModuleImport.IniUpdateBusChildList(updateNemoSeriesBusChildList);

                // Only OK starts the import. A false return from ModuleSettingImport leads to no
                // further action in this method.
                if (fmModuleImport.ShowDialog() == DialogResult.OK)
                {
                    ModuleSettingImport(updateNemoSeriesBusChildList);
                }
            }
        }

        /// <summary>
        /// 匯入模組設定
        /// </summary>
        /// <param name="NemoSeriesBusChildList"></param>
        public bool ModuleSettingImport(List<NemoSeriesBusChild> NemoSeriesBusChildList)
        {
            // The list is stored before any check, so UpdateNemoSeriesBusChildList is replaced
            // even when the method then returns false.
            UpdateNemoSeriesBusChildList = NemoSeriesBusChildList;

            // Only the first entry is validated. An empty list throws ArgumentOutOfRangeException
            // here.
            NemoSeriesBusChild updateDataChild = UpdateNemoSeriesBusChildList[0];

            if (updateDataChild.CurrentNemoModel == null)
            {
                return false;
            }

            // The expected stay-timer count comes from the current module name, for example 1A3A
            // gives 16. Names that match no test keep 0, the same as 1A1A and 2A2A.
            int busTreeCount = 0;

            if (FmMain.CurrentOnlineModuleName.Contains("1A3A") || FmMain.CurrentOnlineModuleName.Contains("2A4A"))
            {
                busTreeCount = 16;
            }
            else if (FmMain.CurrentOnlineModuleName.Contains("1A1A") || FmMain.CurrentOnlineModuleName.Contains("2A2A"))
            {
                busTreeCount = 0;
            }
            else if (FmMain.CurrentOnlineModuleName.Contains("3A3A") || FmMain.CurrentOnlineModuleName.Contains("4A4A"))
            {
                busTreeCount = 32;
            }
            else if (FmMain.CurrentOnlineModuleName.Contains("183C"))
            {
                busTreeCount = 24;
            }
            else if (FmMain.CurrentOnlineModuleName.Contains("1C38"))
            {
                busTreeCount = 8;
            }

            // The imported stay-timer list must have exactly the expected length. With a count of
            // 0 it must be empty, or the import is refused.
            if (updateDataChild.CurrentNemoModel.SystemStayTimeList.Count != busTreeCount)
            {
                return false;
            }

            // The Ethernet settings are validated only for names without GFNC, which mirrors the
            // RTU save that writes IP, mask and gateway only for those modules.
            if (!updateDataChild.Name.Contains("GFNC"))
            {
                var ipText = updateDataChild.CurrentNemoModel.EthernetIP;
                var maskText = updateDataChild.CurrentNemoModel.EthernetMask;
                var gatewayText = updateDataChild.CurrentNemoModel.EthernetGateway;

                if (!ValidateEthernetSettings(ipText, maskText, gatewayText))
                {
                    return false;
                }
            }

            // The tag is set only after every check has passed, so a refused import never starts
            // the worker.
            m_CurrentProcessTag = "SingleModuleImport";

            // 啟動全部子項目進度條相關控制項
            m_BarProgress.EditValue = 0;
            // Unlike the EtherCAT save, this path uses the status bar's progress item instead of a
            // splash screen, and resets it to 0 first.
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;

            DisableAllControl();

            // The worker takes its data from UpdateNemoSeriesBusChildList, which was assigned at
            // the top of this method.
            m_BackgroundWorker.RunWorkerAsync();
            return true;
        }

        /// <summary>
        /// 韌體版本檢查
        /// </summary>
        public void FirmwareVerDetect()
        {
            // The checking splash screen is shown first, and its manager is passed to the firmware
            // form so that the form can work with it.
            ShowSplashScreen(tempLangModel.Checking);

            fmFirmwareUpdate fmFirmwareUpdate = new fmFirmwareUpdate();
            fmFirmwareUpdate.InisplashScreenManager(splashScreenManager1);

            fmFirmwareUpdate.IniLanguage(m_CurrentLanguage);
            fmFirmwareUpdate.IniSeries(this);

            // The dialog appears only when ModuleFirmwareDetect returns true for the bus children.
            // Otherwise the form is disposed right away without being shown.
            if (fmFirmwareUpdate.ModuleFirmwareDetect(_NemoSeriesBusChildList))
            {
                fmFirmwareUpdate.ShowDialog();
                fmFirmwareUpdate.Dispose();
            }
            else
            {
                fmFirmwareUpdate.Dispose();
            }
        }

        /// <summary>
        /// 韌體更新
        /// </summary>
        public void FirmwareUpdate()
        {
            // Nothing is locked or started unless a .bin file was chosen and passed the version
            // check.
            if (!GetOpenFile()) return;

            DisableAllControl();

            // ProgressPercentage and CurrentCMD14State are reset, and the target ID is fixed in
            // CurrentUpdatingID. The two firmware steps use that ID for every command, even if the
            // selection changes later.
            ProgressPercentage = 0;
            CurrentCMD14State = 0;
            CurrentUpdatingID = FmMain.CurrentModbusID;

            // The tag names the first firmware stage. Process_FirmwareUpdate_1 reports progress
            // from 0 to 25, and the second stage continues from there.
            m_CurrentProcessTag = "FirmwareUpdate_1";

            // 啟動進度條相關控制項
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;

            // 設置進度條，從串口連線開始
            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_18);

            m_BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 取得檔案
        /// </summary>
        public bool GetOpenFile()
        {
            // The dialog offers only .bin files, and its title includes the current module name.
            OpenFileDialog open = new OpenFileDialog();

            open.Title = m_LocalMessage_Model.MessageInfo_34 + "(" + FmMain.CurrentOnlineModuleName + ")";
            open.Filter = "Binary File (*.bin)|*.bin";
            // @"\" opens the dialog at the root of the current drive.
            open.InitialDirectory = @"\";

            if (open.ShowDialog() == DialogResult.OK)
            {
                // The whole file is read into readBinData. readBinLength is the file length minus
                // 32, because the last 32 bytes are sent in a separate final step. For example, a
                // 4128-byte file gives 4096, which is 128 blocks of 32 bytes.
                m_FS = new FileStream(open.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                m_BR = new BinaryReader(m_FS);
                readBinLength = Convert.ToInt32(m_FS.Length);
                readBinData = m_BR.ReadBytes(readBinLength);
                readBinLength -= 32;

                // Both the stream and the reader are closed before the version check runs, so the
                // file is not held open during the update.
                m_FS.Close();
                m_BR.Close();

                // A file that fails FirmCrossVerDetect has already been loaded into readBinData,
                // but the method returns false and the update is not started.
                if (!FirmCrossVerDetect(readBinData)) return false;

                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_19);

                return true;
            }

            return false;
        }

        /// <summary>
        /// 韌體跨版本檢查
        /// </summary>
        private bool FirmCrossVerDetect(byte[] readBinData)
        {
            ASCIIEncoding AsciiDecoder = new ASCIIEncoding();

            byte[] aryswdAscii = new byte[4];

            // The file needs more than 8 bytes. Only bytes 4 to 7 are used, and any shorter file
            // is rejected with the same message.
            if (readBinData.Length > 8)
            {
                aryswdAscii[0] = readBinData[4];
                aryswdAscii[1] = readBinData[5];
                aryswdAscii[2] = readBinData[6];
                aryswdAscii[3] = readBinData[7];

                // Bytes 5 to 7 are turned into decimal text in reverse order, and byte 4 is added
                // as one ASCII character. For bytes 'r', 2, 0, 1 this gives "102r", and the first
                // digit compared below is "1".
                string tempFirmVer = aryswdAscii[3].ToString() + aryswdAscii[2].ToString() + aryswdAscii[1].ToString() + AsciiDecoder.GetString(aryswdAscii, 0, 1);
                string tempFirmPoint = AsciiDecoder.GetString(aryswdAscii, 0, 1);

                // Byte 4, read as a character, must be r, a, b or c. Any other value rejects the
                // file.
                if (tempFirmPoint != "r" && tempFirmPoint != "a" && tempFirmPoint != "b" && tempFirmPoint != "c")
                {
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_45, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The lookup expects the edited bus to contain the current online child. Each
                // FindAll(...)[0] throws ArgumentOutOfRangeException when it finds no match.
                NemoSeriesBusChild updateDataChild = FmMain.m_NemoSeriesOnlineBus.FindAll(m => m.BusGUID == EditBusGuid)[0].NemoSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID.ToString())[0];

                // The result of TryParse is not checked, so if the first character is not a digit,
                // firmVer1 stays 0.
                int.TryParse(tempFirmVer.Substring(0, 1), out int firmVer1);

                // Only the first character of each version is compared. For "102r" against an
                // installed "1.5" they match; against "2.0" the file is rejected as crossing
                // versions.
                if (int.TryParse(updateDataChild.CurrentFirmVer.Substring(0, 1), out int firmVer2))
                {
                    if (firmVer1 != firmVer2)
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_44, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    return true;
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
        /// This method opens the serial update session that Process_FirmwareUpdate_2 later uses and
        /// finally closes.
        /// </summary>
        private void Process_FirmwareUpdate_1(DoWorkEventArgs e)
        {
            int errorCode = 0;
            string errorMessage = string.Empty;

            try
            {
                // 設定背景值
                m_Firmware.SetUpdateStep1(0, 0);

                // 等待1000ms用來切換鮑率到115200
                for (int i = 0; i < 5; i++)
                {
                    // Five one-second waits each add 5, taking progress from 0 to 25 while the
                    // module changes its baud rate.
                    m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
                    Thread.Sleep(1000);
                }

                //Disconnect RTU and Connnect Modbus ctx by Serial Port
                m_ModbusCtx.GenDisConnCtxByRTU();

                // The RTU context is closed first, and the serial context is then opened at 115200
                // baud, 8N1, on the COM port from the settings. If that fails, the run ends with
                // 170.
                if (!m_ModbusCtx.GenConnCtxBySerialPort(i_Designer.Properties.Settings.Default.NemoSeriesDeviceComName, 115200, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Parity.None))
                {
                    errorCode = 170;
                    goto Error;
                }

                // 檢查是否可以更新
                //Set Update Mode (AA 01 02 02 02)
                for (int i = 0; i < 3; i++)
                {
                    // Up to three tries are made, 100 ms apart. A status of 129 accepts the
                    // request at once, and 128 or 0 are treated as final only on the third try.
                    byte statusCode = m_Firmware.SetUpdateStep2_SerialPort(CurrentUpdatingID);
                    if (statusCode == 129)
                    {
                        break;
                    }

                    if (statusCode == 128 && i == 2)
                    {
                        FirmwareUpdateErrorCode = 2;
                        errorCode = 2;
                        goto Error;
                    }

                    if (statusCode == 0 && i == 2)
                    {
                        // (0) 沒有接收到值
                        FirmwareUpdateErrorCode = 18;
                        errorCode = 18;
                        goto Error;
                    }

                    Thread.Sleep(100);
                }

                //Get First 128 Byte Header Info
                //Set & Check First 24 Byte Header Info (each 8 Byte) Update (AA 02 xx xx xx xx)
                for (int i = 0; i < 3; i++)
                {
                    // The header is sent from readBinData with the same three-try pattern. The
                    // last status is kept in CurrentCMD14State.
                    CurrentCMD14State = m_Firmware.SetUpdateStep3_SerialPort(CurrentUpdatingID, readBinData);
                    if (CurrentCMD14State == 129)
                    {
                        goto Error;
                    }

                    if (CurrentCMD14State == 128 && i == 2)
                    {
                        FirmwareUpdateErrorCode = 3;
                        errorCode = 3;
                        goto Error;
                    }
                    else if (CurrentCMD14State == 131)
                    {
                        goto Error;
                    }
                    else if (CurrentCMD14State == 132)
                    {
                        goto Error;
                    }
                    else if (CurrentCMD14State == 0 && i == 2)
                    {
                        // (0) 沒有接收到值
                        errorCode = 19;
                        goto Error;
                    }

                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                // Exceptions in this stage are reported as 254.
                errorCode = 254;
                errorMessage = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
        Error:;

            e.Result = new TryCatchResult_Model
            {
                Feature = nameof(Process_FirmwareUpdate_1),
                Success = errorCode == 0,
                ErrorCode = errorCode,
                ErrorReason = errorMessage ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };
        }

        /// <summary>
        /// This stage expects the serial link from the first stage to be open, and at the end it
        /// closes that link and opens the RTU link again.
        /// </summary>
        private void Process_FirmwareUpdate_2(DoWorkEventArgs e)
        {
            int errorCode = 0;
            string errorMessage = string.Empty;

            try
            {
                // When m_UnlockFirmwareVer is set, a separate update-mode request and the header
                // are sent again before the image. This uses the same retry and status scheme as
                // the first stage.
                if (m_UnlockFirmwareVer)
                {
                    // 檢查是否可以更新
                    //Set Update Mode (AA 01 0D 0D 0D)
                    for (int i = 0; i < 3; i++)
                    {
                        // 129 accepts the request. Otherwise, after the third try, 128 ends the
                        // run with 4 and 0 ends it with 20.
                        byte statusCode = m_Firmware.SetUpdateStepDLC_SerialPort(CurrentUpdatingID);

                        if (statusCode == 129)
                        {
                            break;
                        }

                        if (i == 2)
                        {
                            if (statusCode == 128)
                            {
                                // (128) 不接收更新 
                                errorCode = 4;
                                goto Error;
                            }

                            if (statusCode == 0)
                            {
                                // (0) 沒有接收到值
                                errorCode = 20;
                                goto Error;
                            }
                        }
                        else
                        {
                            Thread.Sleep(100);
                        }
                    }

                    //Get First 128 Byte Header Info
                    //Set & Check First 24 Byte Header Info (each 8 Byte) Update (AA 02 xx xx xx xx)
                    for (int i = 0; i < 3; i++)
                    {
                        // After the third try, 128, 131 and 132 all end the run with 3, and 0 ends
                        // it with 19.
                        CurrentCMD14State = m_Firmware.SetUpdateStep3_SerialPort(CurrentUpdatingID, readBinData);
                        if (CurrentCMD14State == 129)
                        {
                            break;
                        }

                        if (i == 2)
                        {
                            if (CurrentCMD14State == 128)
                            {
                                // (128) 不接收更新 
                                errorCode = 3;
                                goto Error;
                            }
                            else if (CurrentCMD14State == 131)
                            {
                                // (131) 區域是否與 MCU 是否符合
                                errorCode = 3;
                                goto Error;
                            }
                            else if (CurrentCMD14State == 132)
                            {
                                // (132) 超出記憶體空間範圍
                                errorCode = 3;
                                goto Error;
                            }
                            else if (CurrentCMD14State == 0)
                            {
                                // (0) 沒有接收到值
                                errorCode = 19;
                                goto Error;
                            }
                        }
                        else
                        {
                            Thread.Sleep(100);
                        }
                    }
                }

                //Set & Check 0x100-0x200 Header Info Update (AA 03 xx xx xx xx)
                for (int bytePtr = 1; bytePtr <= readBinLength / 32; bytePtr++)
                {
                    // One call is made for each 32-byte block, numbered from 1 to readBinLength /
                    // 32, followed by a 10 ms pause.
                    m_Firmware.SetUpdateStep4_SerialPort_Original(CurrentUpdatingID, readBinData, bytePtr);

                    // Progress runs from 25 to 50 in proportion to the blocks sent. With
                    // readBinLength 1024, block 16 gives 25 + (int)(512 / 1024 * 25) = 25 + 12 =
                    // 37, and block 32 gives 50.
                    var tmpProgressPercentage = 25 + (int)((float)(bytePtr * 32) / (float)readBinLength * 25);

                    // A progress report is sent only when the whole-number percentage changes, so
                    // large images don't flood the UI with identical reports.
                    if (tmpProgressPercentage != ProgressPercentage)
                    {
                        m_BackgroundWorker.ReportProgress(ProgressPercentage = tmpProgressPercentage);
                    }

                    Thread.Sleep(10);
                }


                // Set Last 32 Byte (AA 04)
                m_Firmware.SetUpdateStep5_SerialPort_Original(CurrentUpdatingID, readBinData, readBinLength);

                //Check Firmware Update Complete (AA 05)
                for (int i = 0; i < 3; i++)
                {
                    // Completion is checked up to three times. After the third try, 128 gives 8
                    // and 0 gives 24.
                    byte statusCode = m_Firmware.SetUpdateStep6_SerialPort(CurrentUpdatingID);
                    if (statusCode == 129)
                    {
                        break;
                    }

                    if (i == 2)
                    {
                        if (statusCode == 128)
                        {
                            // (128) 檢查失敗
                            errorCode = 8;
                            goto Error;
                        }
                        if (statusCode == 0)
                        {
                            // (0) 沒有接收到值
                            errorCode = 24;
                            goto Error;
                        }
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }

                // 切換鮑率到115200
                if (FmMain.CurrentOnlineModuleName.Contains("GFND"))
                {
                    // Four steps of 5 take progress from 50 to 70. Each step lasts 2 s when the
                    // module name contains GFND and 1.5 s otherwise.
                    for (int i = 0; i < 4; i++)
                    {
                        m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
                        Thread.Sleep(2000);
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
                        Thread.Sleep(1500);
                    }
                }

                //Set Deinit Mode (AA 01 08 08 08)
                for (int i = 0; i < 3; i++)
                {
                    // The deinit request follows the same three-try pattern. After the third try,
                    // 128 gives 9 and 0 gives 25.
                    byte statusCode = m_Firmware.SetUpdateStep7_SerialPort(CurrentUpdatingID);
                    if (statusCode == 129)
                    {
                        break;
                    }

                    if (i == 2)
                    {
                        if (statusCode == 128)
                        {
                            // (128) 更新不對
                            errorCode = 9;
                            goto Error;
                        }
                        if (statusCode == 0)
                        {
                            // (0) 沒有接收到值
                            errorCode = 25;
                            goto Error;
                        }
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }

                //AA 04 00 00 00; 01 04 00 00 00
                // 重啟 -> Modbus_Init
                m_Firmware.SetUpdateStep8_SerialPort(CurrentUpdatingID);

                // 切換鮑率到115200
                if (FmMain.CurrentOnlineCouplerName.Contains("GFND"))
                {
                    // The restart command's result is not checked. Five steps of 5 then take
                    // progress to 95, each lasting 2 s for a GFND coupler name and 1.2 s
                    // otherwise.
                    for (int i = 0; i < 5; i++)
                    {
                        m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
                        Thread.Sleep(2000);
                    }
                }
                else
                {
                    for (int i = 0; i < 5; i++)
                    {
                        m_BackgroundWorker.ReportProgress(ProgressPercentage += 5);
                        Thread.Sleep(1200);
                    }
                }

                //Disconnect by Serial Port
                m_ModbusCtx.GenDisConnCtxBySerialPort();

                // The serial context has just been closed, and the RTU link is opened again on the
                // same COM port.
                InitModbus_RTU(i_Designer.Properties.Settings.Default.NemoSeriesDeviceComName);

                // Proto is switched to Normal. Fail sets 867 without jumping, and it still reaches
                // the result below.
                CurSystemStatus = m_General.GetSystemStatus(3);
                if (CurSystemStatus == SystemStatus.Proto)
                {
                    if (!m_General.SetSystemStatus(SystemStatus.Normal, tryTimes))
                    {
                        errorCode = 4195;
                        goto Error;
                    }
                    CurSystemStatus = SystemStatus.Normal;
                }
                else if (CurSystemStatus == SystemStatus.Fail)
                {
                    errorCode = 867;
                }
            }
            catch (Exception ex)
            {
                // Exceptions in this stage are reported as 255.
                errorCode = 255;
                errorMessage = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }
        // Every path reaches this label, so e.Result always carries the outcome of this stage.
        Error:;

            e.Result = new TryCatchResult_Model
            {
                Feature = nameof(Process_FirmwareUpdate_2),
                Success = errorCode == 0,
                ErrorCode = errorCode,
                ErrorReason = errorMessage ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };
        }
        #endregion


    }
}
