/*
 * Runs the module-side work of the online GX-series control: importing module settings from JSON,
 * checking and writing firmware images, resetting a module, and rewriting EtherCAT alias addresses
 * in slave EEPROM. The public entry points validate input or show a dialog, set
 * m_CurrentProcessTag, reset the progress bar, disable the controls and start m_BackgroundWorker.
 * The private Process_ methods and EtherCAT_SaveProcess run on that worker, report progress
 * through ReportProgress and return their outcome only as a TryCatchResult_Model in e.Result, with
 * Success true just when returnCode stays 0. GetOpenFile fills readBinData and readBinLength,
 * which both firmware stages send. ProgressPercentage carries over between stages: stage 1 ends at
 * 25, where the stage 2 transfer formula starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.XtraBars.Utils;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.BarCodeGenerator;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.FlyoutScreen;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Localization;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList.Blending;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using i_Designer.ENUMS;
using i_Designer.ENUMS.General;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.PrintLog;
using i_Designer.Extension;
using i_Designer.Models.DiagramBox;
using i_Designer.Service.DiagramBoxSerivce.Models;
using i_Designer.Service.DiagramBoxSerivce.Models.General;
using i_Designer.Service.DiagramBoxSerivce.Models.GXSeries;
using i_Designer.Service.JsonBackupService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingExportService.Models;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.OtherService.ViewModels;
using i_Designer.Service.OtherService.ViewModels.Crypto;
using i_Designer.Service.LanguageSwitchService.ViewModels;
using i_Designer.Service.LanguageSwitchService.ViewModels.ArticleModuleSetting.GXSeries;
using i_Designer.Service.ModuleRTUVisualizationService.ViewModels.General;
using i_Designer.Service.OtherService.ViewModels.ModuleMonitorManagementService;
using i_Designer.Service.SubModuleManagerSerivce.Models;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Services;
using i_Designer.Utils;
using i_Designer.ViewModels.FirmwareUpdate;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Rewrites the alias address of every given EtherCAT slave in its EEPROM and then asks the
        /// slave to reload it. For each child it requests INIT, reads the first 8 EEPROM words and
        /// sets word 4 to the coupler's AliasAddress. It then recomputes the CRC over words 0–6,
        /// writes alias and CRC back, issues the reload and polls until it is done. The first
        /// failed EEPROM write ends the whole run, so later children keep their old alias.
        /// </summary>
        private void EtherCAT_SaveProcess(List<GXSeriesBusChild> busTreeChildList, DoWorkEventArgs e)
        {
            // 0 means success; any other value is copied to ErrorCode at FuncExit.
            int returnCode = 0;
            string errorReason = string.Empty;

            try
            {
                foreach (var child in busTreeChildList)
                {
                    // ModbusID holds the slave position as text; a non-numeric value makes
                    // int.Parse throw, and the run ends with code 247.
                    int modID = int.Parse(child.ModbusID);
                    // The station address is used by the register reads and writes below, while
                    // the EEPROM helpers take the position modID.
                    ushort stationAddr = SOEM.soem_get_slave_station_address(EtherCAThandle, modID);
                    // 1. === 解除PRE-OP、Enter INIT ===
                    SOEM.soem_fpwr_write(EtherCAThandle, stationAddr, 0x0120, 2, new byte[] { 0x01, 0x00 }); // 0x01: INIT狀態
                    Thread.Sleep(50);

                    // 3. 清除 INIT 狀態 (回到 Idle)
                    SOEM.soem_fpwr_write(EtherCAThandle, stationAddr, 0x0500, 2, new byte[] { 0x00, 0x00 });

                    Thread.Sleep(10);

                    // modify Alias data
                    //   - alias address: 0x0004
                    //   - CRC: 0x000E

                    ushort aliasAddr = child.CurrentCouplerModel.AliasAddress.Value;

                    // Step 1: 讀原始 EEPROM 8 words
                    ushort[] words = SOEM.ReadEepromBlock(EtherCAThandle, modID, 0, 8);

                    // Step 2: 修改alias地址
                    words[0x04] = aliasAddr;

                    // Step 3: 把 words 轉換回 byte[]
                    byte[] eepromData = new byte[14];
                    // Packs words 0–6 low byte first into 14 bytes, the span the CRC is computed
                    // over; word 7, where the CRC is written, is left out. Example: words[4] =
                    // 0x1234 becomes eepromData[8] = 0x34 and eepromData[9] = 0x12. Because
                    // words[4] was replaced with the new alias just before, the CRC matches the
                    // alias about to be written. A null CurrentCouplerModel or AliasAddress throws
                    // before this point and is reported as 247.
                    for (int i = 0; i < 7; i++)
                    {
                        eepromData[2 * i] = (byte)(words[i] & 0xFF);          // Low byte
                        eepromData[2 * i + 1] = (byte)((words[i] >> 8) & 0xFF); // High byte
                    }

                    // Step 4: 重新計算 SII CRC
                    byte newCRC = SOEM.SIIcrc(eepromData);

                    // Step 5: 寫入 EEPROM

                    // 寫入 Alias Address（Word address = 0x0004）
                    if (!SOEM.soem_write_eeprom(EtherCAThandle, modID, 0x004, aliasAddr))
                    {
                        // The alias write failed; the remaining children are skipped and no reload
                        // is issued for this one.
                        returnCode = 60932;
                        goto FuncExit;
                    }

                    // 寫入 CRC（Word address = 0x0007）
                    if (!SOEM.soem_write_eeprom(EtherCAThandle, modID, 0x0007, newCRC))
                    {
                        // The CRC write failed after the alias was already written, so this
                        // slave's EEPROM keeps the new alias with the old CRC until it is written
                        // again.
                        returnCode = 60935;
                        goto FuncExit;
                    }

                    // Waits 500 ms after both EEPROM writes before the reload command goes to
                    // register 0x0502.
                    Thread.Sleep(500);
                    // 5. === 下 Reload EEPROM 指令 (寫入 reload 命令) ===
                    SOEM.soem_fpwr_write(EtherCAThandle, stationAddr, 0x0502, 0x02, new byte[] { 0x00, 0x04 }); // 0x04: Reload命令

                    // 6. === 等待 Reload 完成 ===
                    for (int retry = 0, maxRetries = 2000; retry < maxRetries; retry += 10)
                    {
                        // retry advances by 10 up to 2000, so this polls at most 200 times, about
                        // 2 seconds of 10 ms sleeps. The loop stops on a failed read, when bit
                        // 0x8000 of the status word clears, or when bit 0x2000 is set. None of
                        // these exits sets returnCode, so a timeout or reload error still lets the
                        // run go on to the next child.
                        byte[] statusBuf = new byte[2];
                        if (!SOEM.soem_fprd_read(EtherCAThandle, stationAddr, 0x0502, 0x02, statusBuf))
                        {
                            break; // 讀取失敗跳出
                        }

                        // BitConverter uses the host byte order; on little-endian hosts this
                        // matches the low-byte-first layout used for the writes.
                        ushort status = BitConverter.ToUInt16(statusBuf, 0);

                        if ((status & 0x8000) == 0)
                        {
                            break; // 載入中位元已清除，載入完成
                        }

                        if ((status & 0x2000) != 0)
                        {
                            Console.WriteLine("EEPROM reload 錯誤！");
                            break;
                        }
                        // 等一下再試
                        Thread.Sleep(10);
                    }
                    Thread.Sleep(100);

                    // 清除 Reload命令
                    SOEM.soem_fpwr_write(EtherCAThandle, stationAddr, 0x0120, 2, new byte[] { 0x02, 0x00 });
                    // Together with the write below, the control register ends on 0x01, the INIT
                    // request per the comment above, before the next child starts.
                    Thread.Sleep(50);
                    // 清除 Reload命令
                    SOEM.soem_fpwr_write(EtherCAThandle, stationAddr, 0x0120, 2, new byte[] { 0x01, 0x00 }); // 0x01: INIT狀態
                    Thread.Sleep(50);

                    Thread.Sleep(100);

                    // Note : 如果 MCU powr_up 不是 INIT State(0x01) Alias 才會被應用，
                    //        EEPROM 內容 alias 地址、CRC 兩個的內容才會更新到內建的 EEPROM 內
                    //          要變成 INIT State 要 SW 切換重開
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a parse error or a null model, ends the loop with code
                // 247, and the message and stack trace become ErrorReason.
                returnCode = 247;
                errorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }

                // Every exit path, whether normal, goto or catch, lands here, so each run produces
                // exactly one result object.
                FuncExit:
            e.Result = new TryCatchResult_Model()
            {
                Feature = "EtherCAT_SaveProcess",
                Success = returnCode == 0,
                ErrorCode = returnCode,
                ErrorReason = errorReason ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };
        }

        /// <summary>
        /// Deserializes an exported list and shows the import preview in single-module mode; only
        /// if the user confirms with OK does it start a single-module import with that list. The
        /// preview compares against the online module only. For a GX-CM111 its children (entries
        /// whose ParentID is the online GUID) are included as well, and ModuleSettingImport checks
        /// those children's sub-module rules for that type.
        /// </summary>
        public void SingleModuleSettingsImport(string readData)
        {
            List<GXSeriesBusChild> updateGXSeriesBusChildList = JsonConvert.DeserializeObject<List<GXSeriesBusChild>>(readData);
            using (FmModuleImport fm = new FmModuleImport())
            {
                fm.IniLanguage(m_CurrentLanguage);
                fm.InitializeModuleSettingPage();
                fm.IniIsSimpleModule(true);
                fm.IniOriginalAllBusChildList<GXSeriesBusChild>(_GXSeriesBusChildList);

                if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                {
                    fm.IniOriginalBusChildList<GXSeriesBusChild>(_GXSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID || m.ParentID == FmMain.CurrentOnlineGUID));
                }
                else
                {
                    fm.IniOriginalBusChildList<GXSeriesBusChild>(_GXSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID));
                }

                fm.IniUpdateBusChildList<GXSeriesBusChild>(updateGXSeriesBusChildList);

                // A false return from ModuleSettingImport leaves the controls enabled and starts
                // no background run.
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    ModuleSettingImport(updateGXSeriesBusChildList, true);
                }
            }
        }

        /// <summary>
        /// Follows the same flow as the single-module import, but the dialog compares the whole bus
        /// list with the imported one. The import then runs in all-module mode, which skips the
        /// per-device validation in ModuleSettingImport.
        /// </summary>
        public void AllModuleSettingsImport(string readData)
        {
            List<GXSeriesBusChild> updateGXSeriesBusChildList = JsonConvert.DeserializeObject<List<GXSeriesBusChild>>(readData);
            using (FmModuleImport fm = new FmModuleImport())
            {
                fm.IniLanguage(m_CurrentLanguage);
                fm.InitializeModuleSettingPage();
                fm.IniOriginalBusChildList<GXSeriesBusChild>(_GXSeriesBusChildList);
                fm.IniUpdateBusChildList<GXSeriesBusChild>(updateGXSeriesBusChildList);

                if (fm.ShowDialog() == DialogResult.OK)
                {
                    ModuleSettingImport(updateGXSeriesBusChildList, false);
                }
            }
        }

        /// <summary>
        /// Stores the list for the background run, validates the first entry when isSingle is set,
        /// then starts m_BackgroundWorker. The return value only says whether the run was started.
        /// False means a validation failed; true means the import is now running asynchronously,
        /// not that it finished.
        /// </summary>
        public bool ModuleSettingImport(List<GXSeriesBusChild> gxSeriesBusChildList, bool isSingle)
        {
            // Assigned before validation, so even a rejected list replaces the previous
            // UpdateGXSeriesBusChildList.
            UpdateGXSeriesBusChildList = gxSeriesBusChildList;

            if (isSingle)
            {
                // In single mode only the first element is checked; an empty list makes the List
                // indexer throw ArgumentOutOfRangeException here.
                GXSeriesBusChild device = UpdateGXSeriesBusChildList[0];
                // ethernet setting check
                if (device.Name.Contains("GX-CL"))
                {
                    // The chain matches names by substring and the first branch that matches wins,
                    // so a name containing "GX-CL" is never tested against the later families.
                    // Each branch requires that family's model object, and a missing one rejects
                    // the import without a message.
                    if (device.CurrentCouplerModel == null)
                        return false;

                    string ethernetIP = device.CurrentCouplerModel.EthernetIP;
                    string ethernetMask = device.CurrentCouplerModel.EthernetMask;
                    string ethernetGateway = device.CurrentCouplerModel.EthernetGateway;

                    // For every other GX-CL name, an address combination that
                    // ValidateEthernetSettings refuses rejects the import before any background
                    // run starts.
                    if (!device.Name.Contains("GX-CL120"))  // GX-CL120 can set DHCP On/off property
                    {
                        if (!ValidateEthernetSettings(ethernetIP, ethernetMask, ethernetGateway))
                        {
                            return false;
                        }
                    }

                }
                else if (device.Name.Contains("GX-DI"))
                {
                    if (device.CurrentDigitalModel == null)
                        return false;
                }
                else if (device.Name.Contains("GX-DQ"))
                {
                    if (device.CurrentDigitalModel == null)
                        return false;
                }
                else if (device.Name.Contains("GX-A"))
                {
                    if (device.CurrentAnalogModel == null)
                        return false;

                    int maxNum;

                    // Sets the channel count by name: any name containing "21" or "22" gets 4
                    // channels, all others 8. Example: a name containing "22" checks indices 0–3
                    // of UpperLimit and LowerLimit. Both lists must hold at least maxNum entries,
                    // or the indexer throws.
                    if (device.Name.Contains("21") || device.Name.Contains("22"))
                        maxNum = 4;
                    else
                        maxNum = 8;

                    for (int i = 0; i < maxNum; i++)
                    {
                        int? upper = device.CurrentAnalogModel.UpperLimit[i];
                        int? lower = device.CurrentAnalogModel.LowerLimit[i];

                        // This is a lifted comparison on int?: if either limit is null the result
                        // is false, so only two present values with upper below lower stop the
                        // import. The message numbers channels from 1, e.g. i = 2 is shown as
                        // channel 3.
                        if (upper < lower)
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_7 + (i + 1).ToString() + m_LocalMessage_Model.MessageInfo_8,
                                m_LocalMessage_Model.MessageInfo_6,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
                else if (device.Name.Contains("GX-CM111"))
                {
                    if (device.CurrentModbusRTUModel == null)
                        return false;
                    // A GX-CM111 import needs exactly three port configurations; any other count
                    // returns false without a message.
                    if (UpdateGXSeriesBusChildList[0].CurrentModbusRTUModel.ModbusRTUPortConfigList.Count != 3)
                        return false;

                    // check sub module rules
                    if (_GXSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID).Count > 0)
                    {
                        // Every child of the online module must have sub-module rules for its
                        // type, its function code and the current feature; the first child without
                        // rules rejects the import. The children are taken from the local
                        // _GXSeriesBusChildList, not from the imported list.
                        for (int i = 0; i < _GXSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID).Count; i++)
                        {
                            Fentavex.idesigner.Models.Modules.SubModule_Model subModule_Model = _GXSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentOnlineGUID)[i].CurrentSubModuleModel;

                            if (SubModuleRules_Info.GetSubModuleRulesInfo(subModule_Model.SubModuleType, subModule_Model.SubModuleFunctionCode, FmMain.CurrentFeature) == null)
                            {
                                return false;
                            }
                        }
                    }
                }
                else if (device.Name.Contains("GX-RT200") || device.Name.Contains("GX-TC200"))
                {
                    if (device.CurrentRTModel == null)
                        return false;
                }
                else if (device.Name.Contains("GX-PL100"))
                {
                    if (device.CurrentPLModel == null)
                        return false;
                }
                else if (device.Name.Contains("GX-HC"))
                {
                    if (device.CurrentHCModel == null)
                        return false;
                }


                // m_CurrentProcessTag records which job this background run is for; single and
                // all-module imports differ only in this tag from here on.
                m_CurrentProcessTag = "SingleModuleImport";



            }
            else
            {
                m_CurrentProcessTag = "AllModuleImport";
            }


            // The progress bar is reset to 0 and shown before the controls are disabled and the
            // worker starts.
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;



            DisableAllControl();
            // RunWorkerAsync throws InvalidOperationException if the worker is already busy.
            m_BackgroundWorker.RunWorkerAsync();

            return true;
        }

        /// <summary>
        /// Shows a splash while the firmware dialog checks every module in _GXSeriesBusChildList.
        /// The dialog opens only when ModuleFirmwareDetect returns true, and the form is disposed
        /// on both paths.
        /// </summary>
        public void FirmwareVerDetect()
        {
            ShowSplashScreen(tempLangModel.Checking);
            fmFirmwareUpdate fm = new fmFirmwareUpdate();
            fm.InisplashScreenManager(splashScreenManager1);
            fm.IniLanguage(m_CurrentLanguage);
            fm.IniSeries(this);
            if (fm.ModuleFirmwareDetect(_GXSeriesBusChildList))
            {
                fm.ShowDialog();
                fm.Dispose();
            }
            else
            {
                fm.Dispose();
            }
        }
        /// <summary>
        /// Starts a firmware update of the module at FmMain.CurrentModbusID. Nothing happens unless
        /// GetOpenFile loaded a file that passed the version check. Then the state the worker steps
        /// use is reset (CMD14 state 0, progress 0), and the worker runs with tag FirmwareUpdate_1.
        /// </summary>
        public void FirmwareUpdate()
        {
            if (!GetOpenFile())
            {
                return;
            }

            m_CurrentProcessTag = "FirmwareUpdate_1";
            CurrentCMD14State = 0;
            // The target ID is copied once here, so the worker steps keep addressing this module
            // even if FmMain.CurrentModbusID changes during the update.
            CurrentUpdatingID = FmMain.CurrentModbusID;
            ProgressPercentage = 0;

            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;

            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_18);

            DisableAllControl();
            m_BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Lets the user pick a .bin file, reads it completely into readBinData and keeps
        /// readBinLength as the file length minus 32. Returns true only when a file was chosen and
        /// FirmCrossVerDetect accepted it. A cancelled dialog or a failed version check returns
        /// false, but after a failed check readBinData still holds the rejected file.
        /// </summary>
        public bool GetOpenFile()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            //載入韌體bin檔
            openFileDialog1.Title = m_LocalMessage_Model.MessageInfo_34 + "(" + FmMain.CurrentOnlineModuleName + ")";
            openFileDialog1.Filter = "Binary File (*.bin)|*.bin";
            // A lone backslash starts the dialog at the root of the current drive.
            openFileDialog1.InitialDirectory = "\\";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)//檔案有輸入資料
            {
                m_FS = new FileStream(openFileDialog1.FileName, FileMode.Open, FileAccess.Read);
                m_BR = new BinaryReader(m_FS);
                // Convert.ToInt32 throws OverflowException for files larger than int.MaxValue
                // bytes, and any exception from opening or reading the file propagates to the
                // caller.
                readBinLength = Convert.ToInt32(m_FS.Length);
                readBinData = m_BR.ReadBytes(readBinLength);
                // The length used for the transfer excludes 32 bytes; Process_FirmwareUpdate_2
                // derives its block count and remainder from this value. Example: a 1,056-byte
                // file gives readBinLength 1,024, which is 32 full 32-byte blocks.
                readBinLength = readBinLength - 32;
                m_FS.Close();
                m_BR.Close();

                if (!FirmCrossVerDetect(readBinData))
                {
                    return false;
                }

                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_19);//提供使用者輸入資料
                return true;
            }
            return false;
        }



        /// <summary>
        /// Accepts an image only if byte 4 is a recognised letter and the leading version digit
        /// taken from bytes 5–7 equals the first digit of the online module's CurrentFirmVer. Each
        /// rejection shows an error box and returns false.
        /// </summary>
        private bool FirmCrossVerDetect(byte[] readBinData)
        {
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            byte[] firmCroVerData = new byte[4];
            // The length must exceed 8 even though only indices 4–7 are read; an image of 8 bytes
            // or fewer is rejected with MessageInfo_45.
            if (readBinData.Length > 8)
            {
                firmCroVerData[0] = readBinData[4];
                firmCroVerData[1] = readBinData[5];
                firmCroVerData[2] = readBinData[6];
                firmCroVerData[3] = readBinData[7];
                // The version string is built from bytes 7, 6 and 5 as decimal numbers, followed
                // by byte 4 as one ASCII character. Example: bytes 4–7 = 0x72, 0, 3, 1 give
                // "130r". Only its first character is compared later, so the leading decimal digit
                // of byte 7 decides the major version.
                string inputVersion = firmCroVerData[3].ToString() + firmCroVerData[2].ToString() + firmCroVerData[1].ToString() + asciiEncoding.GetString(firmCroVerData, 0, 1);
                string inputVersion_alpha = asciiEncoding.GetString(firmCroVerData, 0, 1);
                // check the version is correct or wrong
                if (inputVersion_alpha != "r" && inputVersion_alpha != "a" && inputVersion_alpha != "b" && inputVersion_alpha != "c")
                {
                    // Byte 4 must be one of "r", "a", "b" or "c"; any other value is rejected with
                    // MessageInfo_45.
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_45, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // The image is compared against the online module. Its CurrentFirmVer must start
                // with a digit, otherwise the image is rejected with MessageInfo_45.
                GXSeriesBusChild selectedChild = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
                int inputVersionNum, historyVersionNum;
                // If the first character is not a digit, TryParse leaves inputVersionNum at 0, and
                // the comparison below uses 0.
                int.TryParse(inputVersion.Substring(0, 1), out inputVersionNum);
                if (int.TryParse(selectedChild.CurrentFirmVer.Substring(0, 1), out historyVersionNum))
                {
                    // Example: image "130r" against a CurrentFirmVer starting with "1" gives 1 ==
                    // 1 and is accepted, while "230r" is refused with MessageInfo_44.
                    if (inputVersionNum != historyVersionNum)
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_44, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_45, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_45, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// First firmware stage: tells the application firmware to enter boot mode, waits, reopens
        /// the serial port at 115200 8N1, unlocks the bootloader and sends CMD14 with the image.
        /// Progress moves from 0 to 25. A reply of 0x81, 0x83 or 0x84 to CMD14 ends the stage with
        /// code 0 and leaves that reply in CurrentCMD14State.
        /// </summary>
        private void Process_FirmwareUpdate_1(DoWorkEventArgs e)
        {
            int returnCode = 0;
            string errorReason = string.Empty;

            try
            {
                //2. 進入Boot mode
                if (CurrentUpdatingID == 0)
                {
                    // For ID 0 a single request is sent and its result is ignored. Any other ID
                    // gets up to three attempts 100 ms apart, and three failures end the stage
                    // with code 1.
                    m_Firmware.SetUpdateStep1(CurrentUpdatingID, 0);
                }
                else
                {
                    // Retry 3 times
                    for (int i = 0; i < 3; i++)
                    {
                        // 2-1-1. 軟體切換通知韌體 modbus，告知準備跳進入 Boot mode
                        if (m_Firmware.SetUpdateStep1(CurrentUpdatingID, 0))
                        {
                            break;
                        }
                        else
                        {
                            if (i == 2)
                            {
                                returnCode = 1;
                                goto FuncExit;
                            }
                            else
                            {
                                Thread.Sleep(100);
                            }
                        }
                    }
                }
                // Five 1-second pauses each add 5, taking progress from 0 to 25. The full 5 s wait
                // comes before the RTU context is closed and the serial port is reopened.
                for (int i = 0; i < 5; i++)
                {
                    ProgressPercentage = ProgressPercentage + 5;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    Thread.Sleep(1000);
                }

                // 先 Disconnect by Modbus Serial
                m_ModbusCtx.GenDisConnCtxByRTU();

                // 3. 連線至Boot mode
                if (!m_ModbusCtx.GenConnCtxBySerialPort(i_Designer.Properties.Settings.Default.GXSeriesDeviceComName, 115200, 8, StopBits.One, Parity.None))
                {
                    // If the configured COM port cannot be opened, the stage ends with 170 before
                    // anything is sent to the bootloader.
                    returnCode = 170;
                    goto FuncExit;
                }

                // Retry 3 times
                for (int i = 0; i < 3; i++)
                {
                    // 4. Send Unlock
                    byte status = m_Firmware.SetUpdateStep2_SerialPort(CurrentUpdatingID);
                    // 0x81 means unlocked. 0x80 or 0x00 on the third attempt end the stage with 2
                    // or 18. Any other reply, or 0x80/0x00 on an earlier attempt, waits 100 ms and
                    // retries. After a third reply of some other value the loop simply ends and
                    // CMD14 is sent anyway.
                    if (status == 0x81)
                    {
                        break;
                    }
                    else if (status == 0x80 && i == 2)
                    {
                        returnCode = 2;
                        goto FuncExit;
                    }
                    else if (status == 0x00 && i == 2)
                    {
                        returnCode = 18;
                        goto FuncExit;
                    }
                    else
                    {
                        Thread.Sleep(100);



                    }
                }

                // Retry 3 times
                for (int i = 0; i < 3; i++)
                {
                    // 5. Send CMD14
                    CurrentCMD14State = m_Firmware.SetUpdateStep3_SerialPort(CurrentUpdatingID, readBinData);
                    // 0x83 and 0x84 are accepted like 0x81 and end the stage with code 0, while
                    // 0x80 or 0x00 on the third attempt end it with 3 or 19.
                    if (CurrentCMD14State == 0x81)
                    {
                        goto FuncExit;
                    }
                    else if (CurrentCMD14State == 0x80 && i == 2)//eprom写入时返回80代表写入失败。
                    {
                        returnCode = 3;
                        goto FuncExit;
                    }
                    else if (CurrentCMD14State == 0x83)
                    {
                        goto FuncExit;
                    }
                    else if (CurrentCMD14State == 0x84)
                    {
                        goto FuncExit;
                    }
                    else if (CurrentCMD14State == 0x00 && i == 2)
                    {
                        returnCode = 19;
                        goto FuncExit;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }

                }
                // Reached only when the third CMD14 reply matched none of the handled values.
                returnCode = 3;
            }
            catch (Exception ex)
            {
                // Any exception ends the stage with 254 and keeps the message and stack trace.
                returnCode = 254;
                errorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }

            FuncExit:
            e.Result = new TryCatchResult_Model()
            {
                Feature = "Process_FirmwareUpdate_1",
                Success = returnCode == 0,
                ErrorCode = returnCode,
                ErrorReason = errorReason ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };

        }

        /// <summary>
        /// Second firmware stage: optionally repeats unlock and CMD14, streams the image in 32-byte
        /// blocks plus the remainder, and sends two jump commands and the reset. It then waits,
        /// reconnects over Modbus RTU, puts GX-CL modules into RUN and pairs again. Progress runs
        /// from 25 to about 50 after the data, about 70 and 90 after the two waits, and about 100
        /// after the final 2 s.
        /// </summary>
        private void Process_FirmwareUpdate_2(DoWorkEventArgs e)
        {
            int readLength;
            int returnCode = 0;
            string errorReason = string.Empty;

            try
            {
                // 解鎖韌體進行switch操作，從appl switch to boot
                if (m_UnlockFirmwareVer == true)//1.010后在上位机进行比对使用的
                {
                    // Retry 3 times
                    for (int i = 0; i < 3; i++)
                    {
                        // Runs only when m_UnlockFirmwareVer is set: unlock via DLC with up to
                        // three tries. 0x80 or 0x00 on the third try end the stage with 4 or 20,
                        // and any other third reply falls through to CMD14.
                        byte status = m_Firmware.SetUpdateStepDLC_SerialPort(CurrentUpdatingID);
                        if (status == 0x81)
                            break;
                        else if (status == 0x80 && i == 2)
                        {
                            returnCode = 4;
                            goto FuncExit;
                        }
                        else if (status == 0x00 && i == 2)
                        {
                            returnCode = 20;
                            goto FuncExit;
                        }
                        else if (i != 2)
                        {
                            Thread.Sleep(100);
                        }
                    }

                    for (int i = 0; i < 3; i++)
                    {
                        CurrentCMD14State = m_Firmware.SetUpdateStep3_SerialPort(CurrentUpdatingID, readBinData);
                        // Unlike stage 1, 0x83 and 0x84 count as failures here and end with 3 on
                        // the third attempt; only 0x81 continues.
                        if (CurrentCMD14State == 0x81)
                        {
                            break;
                        }
                        else if ((CurrentCMD14State == 0x80 || CurrentCMD14State == 0x83 || CurrentCMD14State == 0x84) && i == 2)
                        {
                            returnCode = 3;
                            goto FuncExit;
                        }
                        else if (CurrentCMD14State == 0x00 && i == 2)
                        {
                            returnCode = 19;
                            goto FuncExit;
                        }
                        else if (i != 2)
                        {
                            Thread.Sleep(100);
                        }
                    }
                }

                // 6. Send 32 bytes (Begin at data index 127)
                for (readLength = 1; readLength <= readBinLength / 32; readLength++)
                {
                    // Sends blocks 1 through readBinLength/32; each call passes the whole image
                    // and the 1-based block number readLength.
                    m_Firmware.SetUpdateStep4_SerialPort_Original(CurrentUpdatingID, readBinData, readLength);
                    // Transfer progress fills 25 to 50 in proportion to the bytes sent, and
                    // ReportProgress is called only when the integer value changes. Example:
                    // readBinLength 1,024 and readLength 16 give 25 + (int)(0.5 × 25) = 25 +
                    // (int)12.5 = 37.
                    int ProgressNumber = 25 + (int)(((float)(readLength * 32) / (float)readBinLength) * 25);
                    if (ProgressNumber != ProgressPercentage)
                    {
                        ProgressPercentage = ProgressNumber;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    }

                }

                // 7. Send Remains of data
                m_Firmware.SetUpdateStep5_SerialPort_Original(CurrentUpdatingID, readBinData, readBinLength);

                // Retry 3 times
                for (int i = 0; i < 3; i++)
                {
                    // 8. Send Jump
                    byte status = m_Firmware.SetUpdateStep6_SerialPort(CurrentUpdatingID);
                    // First jump: 0x81 continues. On the third attempt, 0x80 or any unhandled
                    // reply ends the stage with 8, and 0x00 ends it with 24.
                    if (status == 0x81)
                    {
                        break;
                    }
                    else if (status == 0x80 && i == 2)
                    {
                        returnCode = 8;
                        goto FuncExit;
                    }
                    else if (status == 0x00 && i == 2)
                    {
                        returnCode = 24;
                        goto FuncExit;
                    }
                    else if (i != 2)
                    {
                        Thread.Sleep(100);
                    }
                    else
                    {
                        returnCode = 8;
                        goto FuncExit;
                    }

                }

                // Fixed waits after the jump, 4 steps of 5 each: 2 s per step for names containing
                // "CL110", 1.5 s for other GX-CL names and 1 s otherwise. CL110 is tested first,
                // so a name that matches both gets the longer wait.
                if (FmMain.CurrentOnlineModuleName.Contains("CL110"))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage = ProgressPercentage + 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(2000);
                    }

                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GX-CL"))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage = ProgressPercentage + 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1500);
                    }

                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage = ProgressPercentage + 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1000);
                    }

                }
                // Retry 3 times
                for (int i = 0; i < 3; i++)
                {
                    // Jump
                    byte status = m_Firmware.SetUpdateStep7_SerialPort(CurrentUpdatingID);
                    // Second jump: unlike the first, an unhandled reply on the third attempt does
                    // not fail; the loop ends and the reset is still sent. 0x80 or 0x00 on the
                    // third attempt end the stage with 9 or 25.
                    if (status == 0x81)
                    {
                        break;
                    }
                    else if (status == 0x80 && i == 2)
                    {
                        returnCode = 9;
                        goto FuncExit;
                    }
                    else if (status == 0x00 && i == 2)
                    {
                        returnCode = 25;
                        goto FuncExit;
                    }
                    else if (i != 2)
                    {
                        Thread.Sleep(100);
                    }

                }

                // Rest Cmd - 切換韌體app0 or app1 + software Reset
                m_Firmware.SetUpdateStep8_SerialPort(CurrentUpdatingID);

                // Same module-dependent wait as above, adding another 20 to progress after the
                // reset command.
                if (FmMain.CurrentOnlineModuleName.Contains("CL110"))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage = ProgressPercentage + 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(2000);
                    }

                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GX-CL"))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage = ProgressPercentage + 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1500);
                    }

                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage = ProgressPercentage + 5;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1000);
                    }

                }

                // 先 Disconnect by Modbus Serial
                m_ModbusCtx.GenDisConnCtxBySerialPort();
                // The serial bootloader context is closed and the Modbus RTU connection is
                // reopened on the same COM port setting, so the following status and pair calls go
                // to the restarted module.
                InitModbus_RTU(i_Designer.Properties.Settings.Default.GXSeriesDeviceComName);

                // 3. 如果為固態, 設定系統狀態為RUN
                if (FmMain.CurrentOnlineModuleName.Contains("GX-CL"))
                {
                    // Get System Status
                    CurSystemStatus = m_General.GetSystemStatus(0);

                    // Set System Status
                    if (CurSystemStatus == SystemStatus.STOP)
                    {
                        // Only GX-CL names check the system state. STOP is switched to RUN (4195
                        // on failure), InvalidValue ends the stage with 867, and any other state
                        // is left as it is.
                        if (!m_General.SetSystemStatus(SystemStatus.RUN, 0))
                        {
                            returnCode = 4195;
                            goto FuncExit;
                        }
                        else
                        {
                            CurSystemStatus = SystemStatus.RUN;
                        }
                    }
                    else if (CurSystemStatus == SystemStatus.InvalidValue)
                    {
                        returnCode = 867;
                        goto FuncExit;
                    }
                }
                // Pairing in WriteRTU mode is done for every module; a refusal ends the stage with
                // 4192 before the last progress steps.
                if (!m_General.Pair(((int)PairMode.WriteRTU).ToByte(), 0))
                {
                    returnCode = 4192;
                    goto FuncExit;
                }

                // Two 1 s steps bring progress to its final value before the pairing state is read
                // back; a failed read ends the stage with 864.
                for (int i = 0; i < 2; i++)
                {
                    ProgressPercentage = ProgressPercentage + 5;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    Thread.Sleep(1000);
                }

                if (!m_General.ReadLightPairPlus(0))
                {
                    returnCode = 864;
                    goto FuncExit;
                }
            }
            catch (Exception ex)
            {
                returnCode = 255;
                errorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }

            FuncExit:
            e.Result = new TryCatchResult_Model()
            {
                Feature = "Process_FirmwareUpdate_2",
                Success = returnCode == 0,
                ErrorCode = returnCode,
                ErrorReason = errorReason ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };
        }

        /// <summary>
        /// Restarts the online module without new firmware. It reopens the port at 115200 8N1,
        /// sends the same reset command as stage 2, waits, reconnects over Modbus RTU, ensures RUN
        /// and pairs again. No progress is reported. The wait length comes from
        /// FmMain.CurrentOnlineCouplerName, not from the module name the firmware stages use.
        /// </summary>
        private void Process_Reset(DoWorkEventArgs e)
        {
            int returnCode = 0;
            string errorReason = string.Empty;

            try
            {

                // 先 Disconnect by Modbus Serial
                m_ModbusCtx.GenDisConnCtxByRTU();


                // 3. 連線至Appl模式
                if (!m_ModbusCtx.GenConnCtxBySerialPort(i_Designer.Properties.Settings.Default.GXSeriesDeviceComName, 115200, 8, StopBits.One, Parity.None))
                {
                    returnCode = 171;
                    goto FuncExit;
                }

                // 5. Send Reset
                m_Firmware.SetUpdateStep8_SerialPort(FmMain.CurrentModbusID);
                // Six equal pauses: 9 s in total for "CL110", 7.5 s for other GX-CL couplers and 6
                // s otherwise; CL110 is tested first.
                if (FmMain.CurrentOnlineCouplerName.Contains("CL110"))
                {
                    for (int i = 0; i < 6; i++)
                    {
                        Thread.Sleep(1500);
                    }
                }
                else if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL"))
                {
                    for (int i = 0; i < 6; i++)
                    {
                        Thread.Sleep(1250);
                    }
                }
                else
                {
                    for (int i = 0; i < 6; i++)
                    {
                        Thread.Sleep(1000);
                    }
                }
                // 先 Disconnect by Modbus Serial
                m_ModbusCtx.GenDisConnCtxBySerialPort();
                InitModbus_RTU(i_Designer.Properties.Settings.Default.GXSeriesDeviceComName);

                // 設定系統狀態為RUN
                // Get System Status
                CurSystemStatus = m_General.GetSystemStatus(0);

                // Set System Status
                if (CurSystemStatus == SystemStatus.STOP)
                {
                    // Unlike stage 2, the RUN check here applies to every module: STOP becomes RUN
                    // (4195 on failure), and InvalidValue ends the reset with 867.
                    if (!m_General.SetSystemStatus(SystemStatus.RUN, 0))
                    {
                        returnCode = 4195;
                        goto FuncExit;
                    }
                    else
                    {
                        CurSystemStatus = SystemStatus.RUN;
                    }
                }
                else if (CurSystemStatus == SystemStatus.InvalidValue)
                {
                    returnCode = 867;
                    goto FuncExit;
                }

                if (!m_General.Pair(((int)PairMode.WriteRTU).ToByte(), 0))
                {
                    returnCode = 4192;
                    goto FuncExit;
                }

                // A single 1 s pause between pairing and reading the pairing state back.
                for (int i = 0; i < 1; i++)
                {
                    Thread.Sleep(1000);
                }

                if (!m_General.ReadLightPairPlus(0))
                {
                    returnCode = 864;
                    goto FuncExit;
                }
            }
            catch (Exception ex)
            {
                // Exceptions end the reset with 252, and FuncExit then records the outcome in
                // e.Result.
                returnCode = 252;
                errorReason = ex.Message + "\nStackTrace: " + ex.StackTrace;
            }

            FuncExit:
            e.Result = new TryCatchResult_Model()
            {
                Feature = "Process_Reset",
                Success = returnCode == 0,
                ErrorCode = returnCode,
                ErrorReason = errorReason ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };

        }
    }
}
