/*
 * Provides the completion side of this control's background firmware, save, import and reset jobs,
 * plus project-exchange helpers, factory reset, configuration file export and settings validation.
 * BackgroundWorker_RunWorkerCompleted acts as a state machine keyed on m_CurrentProcessTag: each
 * branch reads the TryCatchResult_Model from the finished run and then shows messages, reloads
 * module settings, or sets a new tag and restarts the same worker. Firmware stage one can lead to
 * stage two or to a reset, and any failed stage ends in a reset run. Reloads always follow the
 * pattern of showing a splash screen, loading settings, logging the outcome, closing the splash
 * screen and refreshing the view.
 */
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.Models;
using DevExpress.XtraBars;
using HslCommunication.ModBus;
using i_Designer.ENUMS;
using i_Designer.Properties;
using i_Designer.Service;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.TagInfoService.Models;
using i_Designer.Service.TagInfoService.ViewModels;
using i_Designer.ViewModels.SearchDevice;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Policy;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using i_Designer.ViewModels.OnlineDebugger;
using i_Designer.Service.ConfigurationFileService.Models;
using static i_Designer.FmMain;

namespace i_Designer.ViewModels.OnlineModuleSetting
{
    public partial class UcNemoSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        #region 通知

        /// <summary>
        /// _BackgroundWorker_RunWorkerCompleted - BackgroundWorker_RunWorkerCompleted事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //Worker作業完成通知下更改狀態值
            IsBackgroundWorking = false;
            // These two flags are updated before any branching, so they hold on every completion
            // path, including an unmatched tag.
            IsModuleNull = true;
            //取得CMD14狀態。 129表示 進入更新 132表示 韌體版本不允許更新 131表示 檔案驗證失敗
            TryCatchResult_Model result = e.Result as TryCatchResult_Model;

            //韌體更新流程。
            //第一次進來。
            if (m_CurrentProcessTag== "FirmwareUpdate_1")
            {
                // The null-conditional comparison treats a missing result, or one of another type
                // that the "as" cast turned into null, as a failure.
                if (result?.Success == true)
                {
                    // Only the three listed CMD14 values have a case. Any other value ends this
                    // handler with no message and no further worker run.
                    switch (CurrentCMD14State)
                    {
                        // Setting the tag before restarting routes the next completion to the
                        // FirmwareUpdate_2 branch. RunWorkerAsync is called from this completion
                        // handler, when the worker is no longer busy, so the restart does not
                        // throw.
                        case 129: //繼續韌體更新。
                            m_CurrentProcessTag = "FirmwareUpdate_2";
                            m_BackgroundWorker.RunWorkerAsync();
                            break;
                        case 132: //韌體版本不允許更新。
                            // The user decides whether to override the refusal. Yes retries stage
                            // two with the version lock lifted, and No reboots through the Reset
                            // stage.
                            DialogResult dlgResult2 = ShowMessageBox(m_LocalMessage_Model.MessageInfo_2, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dlgResult2 == DialogResult.Yes)
                            {
                                // This flag stays set only for the single stage-two attempt,
                                // because the FirmwareUpdate_2 branch clears it again on
                                // completion.
                                m_UnlockFirmwareVer = true;
                                m_CurrentProcessTag = "FirmwareUpdate_2";
                                m_BackgroundWorker.RunWorkerAsync();
                            }
                            else
                            {
                                //Reset
                                m_CurrentProcessTag = "Reset";
                                // Each path that falls back to Reset logs the same message and
                                // shows the rebooting splash screen before the worker runs again.
                                // The Reset branch later either closes that splash screen through
                                // the reload sequence or closes it directly on failure.
                                PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                                ShowSplashScreen(tempLangModel.Rebooting);
                                m_BackgroundWorker.RunWorkerAsync();
                            }
                            break;
                        case 131:  //檔案驗證失敗。
                            // On a file check failure the user sees an error, and the module is
                            // then rebooted rather than left in update mode.
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_33, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_10);
                            //Reset
                            m_CurrentProcessTag = "Reset";
                            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                            ShowSplashScreen(tempLangModel.Rebooting);
                            m_BackgroundWorker.RunWorkerAsync();
                            break;
                    }
                }
                else
                {
                    //更新失敗。
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_108 + m_LocalMessage_Model.MessageInfo_110 + "0x" + FirmwareUpdateErrorCode.ToString("X2"), m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // The log line uses the error code from the worker result, while the message
                    // box above shows FirmwareUpdateErrorCode, so the two can differ.
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));
                    //Reset
                    m_CurrentProcessTag = "Reset";
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                    ShowSplashScreen(tempLangModel.Rebooting);
                    // A failed first stage always ends in a Reset run.
                    m_BackgroundWorker.RunWorkerAsync();
                }
            }
            //嘗試做第二次更新
            else if(m_CurrentProcessTag == "FirmwareUpdate_2")
            {
                //強制寫一次自動重整結果。因為前頭的更新會將運作中狀態強制改變。
                m_BarProgress.EditValue = 0;
                // The progress bar is zeroed and the status items are forced visible again,
                // because the update run changed the running state, as the comment above notes.
                m_BarStatus.Visibility = BarItemVisibility.Always;
                m_BarProgress.Visibility = BarItemVisibility.Always;
                // The version unlock is cleared whether stage two succeeded or not, so a later
                // update starts locked again.
                m_UnlockFirmwareVer = false;
                if (result?.Success == true)
                {
                    //更新成功。
                    ShowSplashScreen(tempLangModel.Reloading);
                    // Passing true asks for a full reload of the module settings. A non-empty
                    // return string is treated as a warning text and logged as is, while an empty
                    // string counts as a clean reload.
                    string errotMessage = RTU_ModuleSettingsLoad(true);
                    if (!string.IsNullOrEmpty(errotMessage))
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.WARNING, errotMessage);
                    }
                    else
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                    }
                    CloseSplashScreen();
                    // The refresh comes after the splash screen is closed, so the view is rebuilt
                    // from the freshly loaded settings.
                    ModuleSettingsRefresh();
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_12);
                    ShowMessageBox(m_LocalLog_Model.PrintLogInfo_12, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    //更新失敗。
                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_108 + m_LocalMessage_Model.MessageInfo_110 + "0x" + FirmwareUpdateErrorCode.ToString("X2"), m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // A failed second stage is handled the same way as a failed first stage:
                    // report, log, then reboot through a Reset run.
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2"));

                    //Reset
                    m_CurrentProcessTag = "Reset";
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
                    ShowSplashScreen(tempLangModel.Rebooting);
                    m_BackgroundWorker.RunWorkerAsync();
                }


            }
            else if (m_CurrentProcessTag == "Save" || m_CurrentProcessTag == "SaveAll" || m_CurrentProcessTag == "SingleModuleImport")
            {
                //NEMO-GFN儲存設定值。
                if (currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    // In coupler RTU mode, a successful save reloads every module from the device
                    // so the view shows what was written. A failed save only refreshes the view
                    // from the data already held and logs an error.
                    if (result?.Success == true)
                    {
                        ShowSplashScreen(tempLangModel.Reloading);
                        string errotMessage = RTU_ModuleSettingsLoad(true);
                        if (!string.IsNullOrEmpty(errotMessage))
                        {
                            PrintLog(ENUMS.PrintLog.LogLevel.WARNING, errotMessage);
                        }
                        else
                        {
                            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }
                        CloseSplashScreen();
                        // Progress is reset only on success. The failure branch shows the status
                        // items but leaves the progress value as it was.
                        m_BarProgress.EditValue = 0;
                        m_BarStatus.Visibility = BarItemVisibility.Always;
                        m_BarProgress.Visibility = BarItemVisibility.Always;
                        ModuleSettingsRefresh();
                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                    }
                    else
                    {
                        m_BarStatus.Visibility = BarItemVisibility.Always;
                        m_BarProgress.Visibility = BarItemVisibility.Always;
                        ModuleSettingsRefresh();
                        PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                    }
                }
                else if (currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    //ETHERCAT-EasyConnect儲存設定值。
                    if (result?.Success == true)
                    {
                        CloseSplashScreen();
                        // After a successful EtherCAT save the bus is brought back up before
                        // reloading. The adapter setting is cut at its first '}' and that brace is
                        // put back, so "{X}rest" becomes "{X}". Because of the && short-circuit,
                        // configure runs only when reinit succeeds, and configure must return a
                        // value above zero.
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_113, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ///建立連線成功後，把狀態復歸。
                        if (SOEM.soem_reinit(EtherCAThandle, Settings.Default.NemoSeriesNetworkAdapter.Split('}')[0] + '}')
                            && SOEM.soem_configure(EtherCAThandle) > 0) //匯入後，自動復歸
                        {
                            ShowSplashScreen(tempLangModel.Reloading);
                            // ENUM_RelodType.All requests a reload of all EtherCAT settings rather
                            // than a partial reload.
                            string errotMessage = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);
                            if (!string.IsNullOrEmpty(errotMessage))
                            {
                                PrintLog(ENUMS.PrintLog.LogLevel.WARNING, errotMessage);
                            }
                            else
                            {
                                PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                            }
                            CloseSplashScreen();
                            ModuleSettingsRefresh();
                            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                        }
                        else
                        {
                            // If the bus cannot be re-established, the user is warned and the
                            // device is disconnected instead of being left half-configured.
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_103, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.DeviceDisConnect(true);
                        }
                    }
                    else
                    {
                        // Only error code 0xF7 gets the detailed exception dialog, with feature
                        // and reason. Every other failure is only logged, with its code, after the
                        // reload below.
                        if (result?.ErrorCode == 0xF7)
                        {
                            ShowExceptionErrorMessgeBox(m_LocalLog_Model.PrintLogInfo_30, result.Feature, result.ErrorCode, result.ErrorReason);
                        }
                        //儲存EtherCAT設定值失敗，仍須重掃EtherCAT以確保設定值可以被使用。
                        ShowSplashScreen(tempLangModel.Reloading);
                        // The reload runs even after a failed save, so the view matches the
                        // device's current state.
                        string errotMessage = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);
                        if (!string.IsNullOrEmpty(errotMessage))
                        {
                            PrintLog(ENUMS.PrintLog.LogLevel.WARNING, errotMessage);
                        }
                        else
                        {
                            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }
                        CloseSplashScreen();
                        // The ?? 0 fallback keeps this log line from throwing when the result is
                        // null, in which case it shows 0x00.
                        PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30 + m_LocalMessage_Model.MessageInfo_110 + "0x" + (result?.ErrorCode ?? 0).ToString("X2"));
                        ModuleSettingsRefresh();
                    }
                }
            }
            else if (m_CurrentProcessTag == "Reset")
            {
                // The status items are made visible before either outcome, since the reset path
                // reaches this branch from several places.
                m_BarStatus.Visibility = BarItemVisibility.Always;
                m_BarProgress.Visibility = BarItemVisibility.Always;
                if (result?.Success == true)
                {
                    // A successful reboot reloads every module, refreshes the view, and then
                    // confirms to the user in both the log and a dialog.
                    ShowSplashScreen(tempLangModel.Reloading);
                    string errotMessage = RTU_ModuleSettingsLoad(true);
                    if (!string.IsNullOrEmpty(errotMessage))
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.WARNING, errotMessage);
                    }
                    else
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                    }
                    CloseSplashScreen();
                    ModuleSettingsRefresh();
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_36);
                    ShowMessageBox(m_LocalLog_Model.PrintLogInfo_36, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The splash screen opened by whichever branch started the reset is closed
                    // here, before any error dialog appears.
                    CloseSplashScreen();
                    // Error code 0xFC gets the detailed exception dialog. Other codes get a plain
                    // error dialog with the hex code and an extra hint line.
                    if (result.ErrorCode==0xFC)
                    {
                        ShowExceptionErrorMessgeBox(m_LocalMessage_Model.MessageInfo_109, result.Feature, result.ErrorCode, result.ErrorReason);
                    }
                    else
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_109 + m_LocalMessage_Model.MessageInfo_110 + "0x" + result.ErrorCode.ToString("X2") + "\r\n" + m_LocalMessage_Model.MessageInfo_107, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_38);
                    // A failed reset ends the session: the device is disconnected after the error
                    // is logged.
                    DeviceDisConnect(true);
                }
            }
        }
        /// <summary>
        /// The polling tick does work only in coupler RTU mode. It reads system status from station
        /// 0, and reads polling registers only while the status reports the stopped state.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                PollingInfo_Model pollingInfoModle = new PollingInfo_Model();
                // A null status reply skips the whole tick, so the digital view keeps its last
                // data.
                SystemStatus_Model systemStatus = ((IGeneral)m_General).GetSystemStatusAndError2(0, 0);
                // The shift and mask take bits 24 to 31 of StatusBits. For example, 0x40123456
                // gives 0x40, which is 64, so the branch runs.
                if (systemStatus != null && (systemStatus.StatusBits >> 24 & 0xFF) == 64) //在讀取時，仍為STOP狀態。
                {
                    // If the register read returns null, the tick returns early and the digital
                    // view is not updated with an empty model.
                    List<Byte> digitalRegisterData = ((IGeneral)m_General).GetAllPollingRegisterData(4, 0);
                    if (digitalRegisterData != null)
                    {
                        pollingInfoModle.DigitalRegisterData = digitalRegisterData;
                    }
                    else
                    {
                        return;
                    }
                    // The model passed on holds only the digital register bytes. Its other members
                    // stay at their defaults.
                    ucNemoSeries_Digital.LoadPollingStatusInfo(pollingInfoModle);
                }
            }
        }
        #endregion

        #region 公開函數
        /// <summary>
        /// _OnlineCheck - 自診斷檢查
        /// </summary>
        public void OnlineCheck()
        {
            // Tag information is rebuilt from the current child list before the dialog opens, so
            // the debugger sees the latest modules.
            _NemoSeriesBus.TagInfo = Tag_Info.TagInfoGet(_NemoSeriesBusChildList, m_CurrentLanguage);
            FmOnlineDebug fmOnlineDebug = new FmOnlineDebug();
            fmOnlineDebug.IniLanguage(m_CurrentLanguage);
            fmOnlineDebug.IniFeature(Feature_ENUM.NemoSeriesOnlineSetting);
            // The dialog receives this control as a reference, and ShowDialog blocks until the
            // user closes it.
            fmOnlineDebug.IniucNemoSeriesOnlineArticlePlus(this);
            fmOnlineDebug.ShowDialog();
        }

        /// <summary>
        /// _Factory_Reset - 出廠設定
        /// </summary>
        public void Factory_Reset()
        {
            // The confirmation text embeds the current Modbus station ID, so the user sees which
            // device will be reset.
            DialogResult dlgResult = ShowMessageBox($"{m_LocalMessage_Model.MessageInfo_63}{CurrentModbusID}{m_LocalMessage_Model.MessageInfo_64}", m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlgResult == DialogResult.Yes)
            {
                // A failed factory reset is logged and the method returns at once, with no splash
                // screen and no reload.
                if (!((IGeneral)m_General).FactoryReset(CurrentModbusID, tryTimes))
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_39);
                    return;
                }
                // After a successful reset, every station is rescanned, because the reset changes
                // the device settings.
                ShowSplashScreen(tempLangModel.Reloading);
                //重掃所有站號上模組資訊。
                string errotMessage = RTU_ModuleSettingsLoad(true);
                if (!string.IsNullOrEmpty(errotMessage))
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.WARNING, errotMessage);
                }
                else
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                }
                CloseSplashScreen();
                ModuleSettingsRefresh();
                return;
            }
        }
        /// <summary>
        /// 組態檔下載由下面函數執行
        /// </summary>
        public void ConfigurationFileDownload()
        {
            // 讀檔： 讀取NewestConfigurationFileInfo。
            string json = File.ReadAllText(Application.StartupPath + "\\xml\\\\localconfigurationfile\\NewestConfigurationFileInfo.json");
            // The file is expected to hold a JSON array of file-info entries. A missing file or
            // invalid JSON throws here, outside the try block below.
            List<LocalConfigurationFileInfo_Model> localConfigurationFileInfo_Models = System.Text.Json.JsonSerializer.Deserialize<List<LocalConfigurationFileInfo_Model>>(json);

            // The module shown online is found by matching its ID with CurrentOnlineGUID.
            NemoSeriesBusChild nemoSeriesBusChild = _NemoSeriesBusChildList.Find((NemoSeriesBusChild m) => m.ID == CurrentOnlineGUID);
            (int, int, int) currentVer = ToVersionTuple(nemoSeriesBusChild.CurrentFirmVer.Substring(0, nemoSeriesBusChild.CurrentFirmVer.Length - 2));

            // The file chosen is the newest version that is not newer than the firmware. The
            // firmware string loses its last two characters before parsing. With firmware (1,2,0)
            // and files 1.1.0, 1.2.0 and 1.3.0 for the same product, 1.3.0 is filtered out and
            // 1.2.0 wins by ordering. Tuples compare element by element, left to right.
            LocalConfigurationFileInfo_Model fileInfo = localConfigurationFileInfo_Models
            .Where(a => a.ProductName == CurrentOnlineModuleName && ToVersionTuple(a.Version).CompareTo(currentVer) <= 0)
            .OrderByDescending(a => ToVersionTuple(a.Version))
            .FirstOrDefault();
            // No matching product or version gives the same error dialog as a failed copy.
            if (fileInfo == null)
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_69, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The source file name is built from the chosen entry's product name and version, so
            // the entry must match an XML file on disk.
            m_SourcePath = Application.StartupPath + $"\\xml\\\\localconfigurationfile\\NemoSeries\\{fileInfo.ProductName}_{fileInfo.Version}.xml";
            // A cancelled save dialog returns null, and the method stops without a message.
            m_DownloadPath = GetDownloadPath();
            if (m_DownloadPath == null) return;
            try
            {
                // The copy overwrites an existing file at the destination. Any exception, such as
                // a missing source or a denied write, shows the generic failure dialog.
                File.Copy(m_SourcePath, m_DownloadPath, true);
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_67, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_69, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

        }

        /// <summary>
        /// Splits a dotted version and fills missing parts with zero, so "2" becomes (2,0,0) and
        /// "1.4" becomes (1,4,0). Parts after the third are ignored. int.Parse throws on any part
        /// that is not an integer, including an empty part from a string like "1..2".
        /// </summary>
        private static (int, int, int) ToVersionTuple(string version)
        {
            var parts = version.Split('.').Select(int.Parse).ToArray();
            return (
            parts.Length > 0 ? parts[0] : 0,
            parts.Length > 1 ? parts[1] : 0,
            parts.Length > 2 ? parts[2] : 0
            );
        }

        /// <summary>
        /// Asks the user where to save. The suggested name is the source file's base name with a
        /// .zip extension. Returns null when the dialog is not confirmed with OK.
        /// </summary>
        private string GetDownloadPath()
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "ZIP (*.zip)|*.zip";
                // RestoreDirectory makes the dialog restore the process's current directory after
                // it closes.
                sfd.RestoreDirectory = true;
                sfd.FileName = Path.GetFileNameWithoutExtension(m_SourcePath) + ".zip";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    return sfd.FileName;
                }
            }
            return null;
        }
        /// <summary>
        /// _CheckConsistent - 導入一致性確認
        /// </summary>
        /// <param name="projectBus"></param>
        /// <returns></returns>
        public bool CheckConsistent(List<NemoSeriesBusChild> projectBus)
        {
            // The project list is copied into a new list, so later adds or removes on the caller's
            // list do not affect this field. The elements themselves are shared. The field is
            // assigned even when the check fails.
            nemoSeriesProjectBus = new List<NemoSeriesBusChild>(projectBus);    //project裡的Bus.
            // Consistency here means only that the first project entry, the coupler, has the same
            // name as the coupler online. Later entries are not compared.
            if (nemoSeriesProjectBus[0].Name != CurrentOnlineCouplerName)
            {
                ShowMessageBox(m_ProjectMessage_Model.MessageInfo_24, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }
        /// <summary>
        /// 匯入專案簡單整理。
        /// </summary>
        /// <returns></returns>

        public NemoSeriesBus ExportToProject()
        {
            // The export takes only the first child, the coupler. The projects bus built below
            // therefore holds exactly one child, whatever is attached online.
            NemoSeriesBusChild ori = _NemoSeriesBusChildList[0];
            // Only station ID, device name and Ethernet settings are carried over into a new
            // coupler model. Other members of the live model keep their defaults.
            Fentavex.idesigner.Models.Modules.Coupler_Model coupler_Model = new Fentavex.idesigner.Models.Modules.Coupler_Model()
            {
                ModbusID = ori.CurrentNemoModel.ModbusID,
                DeviceName = ori.CurrentNemoModel.DeviceName,
                EthernetIP = ori.CurrentNemoModel.EthernetIP,
                EthernetGateway = ori.CurrentNemoModel.EthernetGateway,
                EthernetMask = ori.CurrentNemoModel.EthernetMask,
                SystemStayTimeList = new List<ushort?>(ori.CurrentNemoModel.SystemStayTimeList),
            };

            NemoSeriesBusChild nemoSeriesBusChild = new NemoSeriesBusChild()
            {
                Name = ori.Name,
                ID = ori.ID,
                ModbusID = ori.ModbusID,
                CurrentNemoModel = coupler_Model
            };

            NemoSeriesBus nemoSeriesBus = new NemoSeriesBus()
            {
                NemoSeriesBusChildList = new List<NemoSeriesBusChild> { nemoSeriesBusChild },
            };
            return nemoSeriesBus;
        }
        /// <summary>
        /// _projectDeviceConnect - 導入裝置與主機的連線
        /// </summary>
        public bool ProjectDeviceConnect()
        {
            // Each port reported for this USB device type is tried in order. The first port where
            // Modbus RTU opens and the product info read answers stops the loop. Failing ports are
            // disconnected before the next one is tried.
            List<string> portList = IdentifyUSBDevice.Get(USBDevice.Nemo);
            for (int port = 0; port < portList.Count; port++)
            {
                // The setting is written before the attempt. If no port succeeds, it is left
                // holding the last port tried.
                Settings.Default.NemoSeriesDeviceComName = portList[port];
                if (InitModbus_RTU(Settings.Default.NemoSeriesDeviceComName) && ((IGeneral)m_General).GetProductInfo(0, 0) != null)
                {
                    break;
                }
                else
                {
                    m_ModbusCtx.GenDisConnCtxByRTU();
                }
            }
            // RTU_Mode is called whether or not any port matched, and its result becomes the
            // return value.
            return RTU_Mode();
        }
        /// <summary>
        /// _projectGetSystemIsStop - 只確認裝置目前是否為停機狀態。
        /// </summary>
        public bool ProjectGetSystemIsStop()
        {
            bool systemIsStop;
            // The status read is also stored in CurSystemStatus, so other code sees it. Only IDLE
            // counts as stopped, and every other status returns false.
            CurSystemStatus = ((IGeneral)m_General).GetSystemStatus(0);
            if (CurSystemStatus == SystemStatus.IDLE)
            {
                systemIsStop = true;
            }
            else
            {
                systemIsStop = false;
            }
            return systemIsStop;
        }
        /// <summary>
        /// 改狀態為停機
        /// </summary>
        /// <returns></returns>
        public bool ProjectSetSystemStop()
        {
            // Requests the IDLE state on station 0 and passes the device's success flag straight
            // back.
            return ((IGeneral)m_General).SetSystemStatus(SystemStatus.IDLE, 0);
        }
        /// <summary>
        /// _projectGetSlaveInfo - 重掃設備上全部Module資訊。
        /// </summary>
        public bool ProjectGetSlaveInfo()
        {
            // Any warning text from the reload is discarded, so this always reports true.
            RTU_ModuleSettingsLoad(true);
            return true;
        }

        /// <summary>
        /// 自動發送韌體更新錯誤到 Discord 頻道
        /// </summary>
        /// <param name="result">韌體更新結果</param>
        private void AutoSendErrorToDiscord(TryCatchResult_Model result)
        {
            // A blank or missing webhook URL turns error reporting off entirely.
            if (string.IsNullOrWhiteSpace(DiscordWebhookUrl))
            {
                return;
            }
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // The post below waits synchronously through .Result, so the 10-second timeout
                    // limits how long the calling thread can block.
                    httpClient.Timeout = TimeSpan.FromSeconds(10);
                    string moduleName = result.ModuleName ?? "未知模組";
                    string errorCode = $"0x{result.ErrorCode:X2}";
                    string errorReason = result.ErrorReason ?? "無詳細說明";
                    // The reason is cut to 900 characters to leave room for the other fields in
                    // the Discord message.
                    if (errorReason.Length > 900) //留些空間給其他欄位的長度
                    {
                        errorReason = errorReason.Substring(0, 900) + "\\n...（已截斷）";
                    }

                    // The reason is embedded in a hand-built JSON string, so backslashes are
                    // escaped first, then quotes and line breaks. Doing backslashes last would
                    // double the escapes just added. Both \n and \r become the two characters \n.
                    errorReason = errorReason.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\n");

                    // The interpolated verbatim string uses doubled braces for literal JSON braces
                    // and doubled quotes for literal quotes. The timestamp uses the round-trip "o"
                    // format in UTC.
                    var body = new StringContent($@"{{
                      ""username"": ""i-Designer 韌體更新錯誤回報"",
                      ""embeds"": [
                        {{
                          ""title"": ""❌ 韌體更新失敗"",
                          ""color"": 16711680,
                          ""timestamp"": ""{DateTime.UtcNow:o}"",
                          ""fields"": [
                            {{ ""name"": ""模組名稱"", ""value"": ""{moduleName}"", ""inline"": true }},
                            {{ ""name"": ""錯誤碼"", ""value"": ""{errorCode}"", ""inline"": true }},
                            {{ ""name"": ""錯誤詳細"", ""value"": ""{errorReason}"" }}
                          ]
                        }}
                      ]
                    }}", Encoding.UTF8, "application/json");

                    // Any exception, including a timeout or a failure of .Result, is caught below
                    // and ignored, so reporting cannot interrupt the update flow.
                    var r = httpClient.PostAsync(DiscordWebhookUrl, body).Result;
                }
            }
            catch (Exception)
            {
                // 靜默失敗，不影響主要更新流程
            }
        }
        /// <summary>
        /// _checkSettingsIsChanged - 確認設定值是否變更 -- 如果有，跳出訊息視窗。
        /// </summary>
        /// <returns></returns>
        private string CheckSettingsIsChanged()
        {
            // The live list is compared with the backup list index by index. A change is checked
            // only when both lists have the same length and the same module name at every
            // position. Otherwise every station is reloaded and an empty string is returned.
            List<NemoSeriesBusChild> nemoSeriesBusChildBefore = _NemoSeriesBusChildList;        //更新後NemoSeriesBusChildList.
            List<NemoSeriesBusChild> nemoSeriesBusChildAfter = _NemoSeriesBusChildList_Backup;  //更新前NemoSeriesBusChild_Backup.
            // The result is this message prefix, a comma-separated list of changed station IDs,
            // and a closing text. An empty string means nothing relevant changed.
            string _message = m_LocalMessage_Model.MessageInfo_22;
            string emergencyStayList = string.Empty;
            if (nemoSeriesBusChildBefore.Count == nemoSeriesBusChildAfter.Count)
            {

                bool nameIsCorrect = true;
                for (int i = 0; i < nemoSeriesBusChildBefore.Count; i++)
                {
                    if (nemoSeriesBusChildBefore[i].Name != nemoSeriesBusChildAfter[i].Name)
                    {
                        nameIsCorrect = false;
                        break;
                    }
                }
                if (nameIsCorrect)
                {
                    //需要比較的項目
                    string[] m_GFNCompareItems = { "MonitorModeSlaveDataMode_16bit", "MonitorModeSlaveDataMode_32bit","ModbusID", "isModuleAlive","IsModuleTypeCorrect", "SlotID", "ModuleName", "FirmwareVersion", "HardwareVersion", "SerialNumber" };
                    for (int i = 0; i < nemoSeriesBusChildBefore.Count; i++)
                    {
                        bool differentFlag = false;
                        string differentMessage = string.Empty;
                        NemoSeriesBusChild sonBefore = nemoSeriesBusChildBefore[i];
                        NemoSeriesBusChild sonAfter = nemoSeriesBusChildAfter[i];
                        string moduleName = sonBefore.Name;
                        if (moduleName.Contains("GFN"))
                        {
                            List<string> GFN_500N1_CompareItems_List = new List<string>(m_GFNCompareItems);
                            GFN_500N1_CompareItems_List.AddRange(new string[] { "DataMode_16bits", "DataMode_32bits", "FilterLevel", "NetID", "EDSMode", "IsDeviceNameSuccess", "RecoverEnable", "EthernetMAC","VendorID","ProductCode","Revision","AliasAddress","EtherCATAddress","AsciiInfo" });
                            // Extra fields depend on the first model match in this order. Some
                            // models add the device name, one also adds the Ethernet address
                            // fields, and one adds nothing.
                            if (moduleName.Contains("GX-CL140"))
                            {
                                GFN_500N1_CompareItems_List.Add("DeviceName");
                            }
                            else if (moduleName.Contains("GX-CL120"))
                            {
                                GFN_500N1_CompareItems_List.Add("DeviceName");
                                GFN_500N1_CompareItems_List.Add("EthernetIP");
                                GFN_500N1_CompareItems_List.Add("EthernetGateway");
                                GFN_500N1_CompareItems_List.Add("EthernetMask");
                            }
                            else if (moduleName.Contains("GX-CL130"))
                            {
                                GFN_500N1_CompareItems_List.Add("DeviceName");
                            }
                            else if (moduleName.Contains("GX-CL110"))
                            {
                            }
                            else if (moduleName.Contains("GX-CL150"))
                            {
                                GFN_500N1_CompareItems_List.Add("DeviceName");
                            }
                            // The two CurrentCouplerModel objects are compared only on the named
                            // fields. Any reported change marks this module as changed.
                            List<JsonDiffUtil.Change> GFN_500N1_Change = JsonDiffUtil.Diff(sonBefore?.CurrentCouplerModel, sonAfter?.CurrentCouplerModel, GFN_500N1_CompareItems_List.ToArray());
                            if (GFN_500N1_Change.Count > 0)
                            {
                                differentFlag = true;
                                string str = string.Join("\n", GFN_500N1_Change.Select(d => d.ToString()));
                            }
                        }

                        if (differentFlag)
                        {
                            // Each changed module adds its station ID and ", ". For IDs 2 and 5
                            // this builds "2, 5, ".
                            emergencyStayList += sonBefore.ModbusID + ", ";
                        }
                    }
                    if (emergencyStayList != string.Empty)
                    {
                        // The trailing ", " is removed, so "2, 5, " becomes "2, 5" before it is
                        // placed between the prefix and the closing text.
                        emergencyStayList = emergencyStayList.Remove(emergencyStayList.Length - 2, 2);
                        _message = _message + emergencyStayList + m_LocalMessage_Model.MessageInfo_128;
                        return _message;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    //更新
                    ShowSplashScreen(tempLangModel.Reloading);
                    // When the module names differ, the lists describe different layouts and field
                    // comparison would be meaningless, so the device is reloaded instead.
                    RTU_ModuleSettingsLoad(true);
                    CloseSplashScreen();
                    return string.Empty;
                }
            }
            else
            {
                //更新
                ShowSplashScreen(tempLangModel.Reloading);
                // When the module counts differ, the device is also reloaded and no change message
                // is produced.
                RTU_ModuleSettingsLoad(true);
                CloseSplashScreen();
                return string.Empty;
            }
        }

        /// <summary>
        /// ValidateEthernetSettings - 網路參數IP Mask Gateway的驗證函數
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="mask"></param>
        /// <param name="gateway"></param>
        /// <returns></returns>
        private bool ValidateEthernetSettings(string ip, string mask, string gateway)
        {
            // IP 格式驗證
            if (!Regex.IsMatch(ip, IPPattern))
            {
                // The checks run in order IP, mask, gateway. Only the first failing field is
                // reported, and the method returns false.
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_27, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (!Regex.IsMatch(mask, MaskPattern))
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_28, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (!Regex.IsMatch(gateway, IPPattern))
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_29, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Gateway 預設為 0.0.0.0 時跳過同網段檢查
            if (gateway != "0.0.0.0")
            {
                // This point is reached only after all three strings matched their patterns, so
                // each is expected to split into four numeric octets.
                string[] ipParts = ip.Split('.');
                string[] gwParts = gateway.Split('.');
                string[] maskParts = mask.Split('.');
                // Each octet of IP and gateway, masked by the matching mask octet, must be equal.
                for (int i = 0; i < 4; i++)
                {
                    int maskOctet = int.Parse(maskParts[i]);
                    if ((int.Parse(ipParts[i]) & maskOctet) != (int.Parse(gwParts[i]) & maskOctet))
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_66, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
