/*
 * Reads EtherCAT slave identity data into the online bus model, switches the toolbar and panels on
 * or off by online mode and run/stop status, and sends start, stop and save commands to the
 * coupler. SystemStart compares the online coupler model with a backup copy. If they differ and
 * the user agrees, it reloads the settings before asking the device to RUN. SystemStop asks for
 * STOP and reloads the settings when IsReadCouplerSettings is false; EtherCAT_ModuleSettingsLoad
 * sets or clears that flag. The save paths first validate the selected child, or every child, then
 * disable the controls, set m_CurrentProcessTag and start m_BackgroundWorker.
 */
using System;
using System.Collections.Generic;
using Fentavex.idesigner.Models.Modules;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.FENTAVEXLib;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraDiagram;
using System.Windows.Forms;
using i_Designer.Service.ModuleSettingService.ViewModels;
using i_Designer.Service;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using DevExpress.XtraBars;
using i_Designer.Service.TagInfoService.ViewModels;
using i_Designer.ViewModels;
using HslCommunication.Profinet.Omron;
using System.Management;

using Newtonsoft.Json;


namespace i_Designer.ViewModels.OnlineModuleSetting {
    public partial class UcNemoSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl {
        #region Cross Communication

        /// <summary>
        /// For the All or Single reload types, queries each slave of the bus matching EditBusGuid
        /// by its ModbusID. It stores a Coupler_Model and a firmware string on each child. It
        /// returns an empty string when no slave is listed, or the MessageInfo_106 text otherwise.
        /// On an exception it returns PrintLogInfo_5. Other reload types skip the loop but still
        /// set both read flags.
        /// </summary>
        public string EtherCAT_ModuleSettingsLoad(ENUMS.ENUM_RelodType _RelodType) {
            // The [0] index throws when no bus has EditBusGuid, and because this line sits outside
            // the try block, that exception reaches the caller instead of the catch below.
            var m_NemoSeriesBusChildList = FmMain.m_NemoSeriesOnlineBus.FindAll(m => m.BusGUID == EditBusGuid)[0].NemoSeriesBusChildList;

            string errorInfo = m_LocalMessage_Model.MessageInfo_106;
            string slaveList = string.Empty;

            try {
                if (_RelodType == ENUMS.ENUM_RelodType.All || _RelodType == ENUMS.ENUM_RelodType.Single) {
                    List<SlaveModuleInfo_Model> m_SlaveModulesInfo = new List<SlaveModuleInfo_Model>();

                    if (_RelodType == ENUMS.ENUM_RelodType.Single) {
                        // Reassigning the local narrows only what this loop visits, leaving the
                        // bus's own list untouched. If no child's ID equals CurrentOnlineGUID, the
                        // loop runs zero times.
                        m_NemoSeriesBusChildList = m_NemoSeriesBusChildList.FindAll(
                                                           m => m.ID == FmMain.CurrentOnlineGUID);
                    }

                    foreach (var nemoSeriesBus_Slave in m_NemoSeriesBusChildList) {
                        var successful = true;
                        // The ModbusID text is used directly as the slave index for every query
                        // below, so "3" reads slave 3. A non-numeric ID makes int.Parse throw,
                        // which lands in the catch and clears both read flags.
                        int id = int.Parse(nemoSeriesBus_Slave.ModbusID);

                        // Marshal.PtrToStringAnsi returns null for a zero pointer, so ModuleName
                        // can be null when no name is reported.
                        var slaveModuleName = Marshal.PtrToStringAnsi(
                            SOEM.soem_slave_name(EtherCAThandle, id));

                        uint slaveModuleVendorId = SOEM.soem_slave_vendor_Id(EtherCAThandle, id);
                        uint slaveModuleProductCode = SOEM.soem_get_slave_product_code(EtherCAThandle, id);
                        uint slaveModuleRevision = SOEM.soem_get_slave_revision(EtherCAThandle, id);
                        uint slaveModuleSerialNumber = SOEM.soem_get_slave_serial(EtherCAThandle, id);
                        ushort slaveModuleAliasAddress = SOEM.soem_get_slave_alias_address(EtherCAThandle, id);
                        ushort slaveModuleEtherCATAddress = SOEM.soem_get_slave_station_address(EtherCAThandle, id);

                        // SerialNumber is formatted as eight upper-case, zero-padded hex digits,
                        // so a serial of 0x1A2B is stored as "00001A2B".
                        var ModuleInfo = new Coupler_Model {
                            SlotID = nemoSeriesBus_Slave.ModbusID,
                            ModuleName = slaveModuleName,
                            VendorID = (int)slaveModuleVendorId,
                            ProductCode = (int)slaveModuleProductCode,
                            Revision = (int)slaveModuleRevision,
                            SerialNumber = slaveModuleSerialNumber.ToString("X8"),
                            AliasAddress = slaveModuleAliasAddress,
                            EtherCATAddress = slaveModuleEtherCATAddress
                        };

                        nemoSeriesBus_Slave.CurrentNemoModel = ModuleInfo;
                        // The revision carries the firmware version, major in the high word and
                        // minor in the low word, kept in the "x.y.z.r" form the RTU load stores.
                        nemoSeriesBus_Slave.CurrentFirmVer = (slaveModuleRevision >> 16) + "." + (slaveModuleRevision & 0xFFFF) + ".0.r";

                        if (!successful) {
                            slaveList += nemoSeriesBus_Slave.ModbusID + ", ";
                        }
                    }
                }

                // Both flags are set even when the reload type skipped the loop and nothing was
                // read.
                IsReadCouplerSettings = true;
                IsReadSlaveSettings = true;

                if (slaveList != string.Empty) {
                    // Strips the trailing ", " left by the loop, so "3, 5, " becomes "3, 5" before
                    // it is framed by MessageInfo_106 and MessageInfo_43.
                    slaveList = slaveList.Remove(slaveList.Length - 2, 2);
                    errorInfo = errorInfo + slaveList + m_LocalMessage_Model.MessageInfo_43;
                    return errorInfo;
                }

                return string.Empty;
            }
            catch (Exception) {
                // Clearing both flags makes the next SystemStop reload the settings through
                // RTU_ModuleSettingsLoad. The error text is returned instead of rethrown, so
                // callers must check the string.
                IsReadCouplerSettings = false;
                IsReadSlaveSettings = false;
                CloseSplashScreen();
                return m_LocalLog_Model.PrintLogInfo_5;
            }
        }

        #endregion

        /// <summary>
        ///     ModuleSetting介面關閉/打開時，設定Toolbar按鈕事件，
        ///     如Start、Stop、命令模式、加入記錄模組...等等按鈕之啟動/關閉設定。
        /// </summary>
        private void DisableAllControl() {
            // Every control that EnableAllControl later restores is switched off here, and both
            // save paths call this just before starting the background worker.
            m_RibbonControl.Enabled = false;
            moduleTreeList.Enabled = false;
            dc_ModulePlan.Enabled = false;
            gpModuleSetting.Enabled = false;

            m_BtnCommMode.Enabled = false;
            m_BtnCommInfo.Enabled = false;
            m_BtnConnect.Enabled = false;
            m_BtnDisConnect.Enabled = false;
            m_BtnSystemON.Enabled = false;
            m_BtnSystemOFF.Enabled = false;
            m_BtnUpload.Enabled = false;
            m_BtnUploadAll.Enabled = false;
            m_BtnReload.Enabled = false;

            m_BtnOnlineCheck.Enabled = false;
            m_BtnFactory_Reset.Enabled = false;
            m_BtnFirmwareDetect.Enabled = false;
            m_BtnFirmwareUpdate.Enabled = false;

            m_BtnConfigurationFileDownload.Enabled = false;

            m_BtnModuleSettingImport.Enabled = false;
            m_BtnModuleSettingExport.Enabled = false;

        }

        /// <summary>
        ///     ModuleSetting介面關閉/打開時，設定Toolbar按鈕事件，
        ///     如Start、Stop、命令模式、加入記錄模組...等等按鈕之啟動/關閉設定。
        /// </summary>
        private void EnableAllControl() {
            m_RibbonControl.Enabled = true;
            moduleTreeList.Enabled = true;
            dc_ModulePlan.Enabled = true;
            gpModuleSetting.Enabled = true;

            // In RTU mode, STOP opens editing, upload, reload, firmware and import/export. RUN
            // leaves only disconnect, system off and configuration download. For any other status,
            // and in any mode other than RTU or EtherCAT, only the four containers above are
            // re-enabled and each button keeps its previous state.
            if (FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE) {
                if (CurSystemStatus == ENUMS.SystemStatus.STOP) {
                    m_BtnCommMode.Enabled = false;
                    m_BtnCommInfo.Enabled = false;
                    m_BtnConnect.Enabled = false;
                    m_BtnDisConnect.Enabled = true;
                    m_BtnSystemON.Enabled = true;
                    m_BtnSystemOFF.Enabled = false;
                    m_BtnUpload.Enabled = true;
                    m_BtnUploadAll.Enabled = false;
                    m_BtnReload.Enabled = true;

                    m_BtnOnlineCheck.Enabled = true;
                    m_BtnFactory_Reset.Enabled = true;
                    m_BtnFirmwareDetect.Enabled = true;
                    m_BtnFirmwareUpdate.Enabled = true;

                    // Configuration download depends only on whether the module name contains
                    // "GFNB", and the same test repeats in every branch.
                    if (!FmMain.CurrentOnlineModuleName.Contains("GFNB")) {
                        m_BtnConfigurationFileDownload.Enabled = true;
                    }
                    else {
                        m_BtnConfigurationFileDownload.Enabled = false;
                    }

                    m_BtnModuleSettingImport.Enabled = true;
                    m_BtnModuleSettingExport.Enabled = true;

                }
                else if (CurSystemStatus == ENUMS.SystemStatus.RUN) {
                    m_BtnCommMode.Enabled = false;
                    m_BtnCommInfo.Enabled = false;
                    m_BtnConnect.Enabled = false;
                    m_BtnDisConnect.Enabled = true;
                    m_BtnSystemON.Enabled = false;
                    m_BtnSystemOFF.Enabled = true;
                    m_BtnUpload.Enabled = false;
                    m_BtnUploadAll.Enabled = false;
                    m_BtnReload.Enabled = false;

                    m_BtnOnlineCheck.Enabled = false;
                    m_BtnFactory_Reset.Enabled = false;
                    m_BtnFirmwareDetect.Enabled = false;
                    m_BtnFirmwareUpdate.Enabled = false;

                    if (!FmMain.CurrentOnlineModuleName.Contains("GFNB")) {
                        m_BtnConfigurationFileDownload.Enabled = true;
                    }
                    else {
                        m_BtnConfigurationFileDownload.Enabled = false;
                    }

                    m_BtnModuleSettingImport.Enabled = false;
                    m_BtnModuleSettingExport.Enabled = false;
                }

                // The RTU title depends on run status and is built in ModuleNameChange. The
                // EtherCAT branch below writes its title directly, without a status distinction.
                ModuleNameChange();

            }
            else if (FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE) {
                gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle + " - " + FmMain.CurrentOnlineModuleName;

                m_BtnCommMode.Enabled = false;
                m_BtnCommInfo.Enabled = false;
                m_BtnConnect.Enabled = false;
                m_BtnDisConnect.Enabled = true;
                // In EtherCAT mode the enabled buttons are always disconnect, upload, upload-all
                // and reload, plus configuration download when the name allows it, whatever
                // CurSystemStatus is.
                m_BtnSystemON.Enabled = false;
                m_BtnSystemOFF.Enabled = false;
                m_BtnUpload.Enabled = true;
                m_BtnUploadAll.Enabled = true;
                m_BtnReload.Enabled = true;

                m_BtnOnlineCheck.Enabled = false;
                m_BtnFactory_Reset.Enabled = false;
                m_BtnFirmwareDetect.Enabled = false;
                m_BtnFirmwareUpdate.Enabled = false;

                if (!FmMain.CurrentOnlineModuleName.Contains("GFNB")) {
                    m_BtnConfigurationFileDownload.Enabled = true;
                }
                else {
                    m_BtnConfigurationFileDownload.Enabled = false;
                }

                m_BtnModuleSettingImport.Enabled = false;
                m_BtnModuleSettingExport.Enabled = false;
            }
        }

        /// <summary>
        /// Picks the settings title for STOP and the register title for RUN. Any other status keeps
        /// the settings title.
        /// </summary>
        private void ModuleNameChange() {
            string check = string.Empty;
            string FriendlyName = tempLangModel.ModuleSettingsTitle;

            if (CurSystemStatus == ENUMS.SystemStatus.STOP) {
                FriendlyName = tempLangModel.ModuleSettingsTitle;
            }
            else if (CurSystemStatus == ENUMS.SystemStatus.RUN) {
                FriendlyName = tempLangModel.ModuleRegisterTitle;
            }

            // For example, RUN with module name "X" gives ModuleRegisterTitle + " - X". An empty
            // or null name shows the settings title alone, whatever the status.
            if (!string.IsNullOrEmpty(FmMain.CurrentOnlineModuleName)) {
                gpModuleSetting.Text = FriendlyName + " - " + FmMain.CurrentOnlineModuleName + check;
            }
            else {
                gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle;
            }
        }

        /// <summary>
        ///     對Coupler下Start
        /// </summary>
        public void SystemStart() {
            // The coupler is taken as the first child of the first online bus, paired with the
            // first backup entry. Empty lists make these indexers throw before any check runs.
            var nemoSeriesBus_Coupler_OnlineData = FmMain.m_NemoSeriesOnlineBus[0].NemoSeriesBusChildList[0];
            var nemoSeriesBus_Coupler_BackupData = _NemoSeriesBusChildList_Backup[0];

            var message = string.Empty;
            var isCouplerChanged = false;


            // Here message acts only as a changed flag. The dialog shows MessageInfo_126, not the
            // collected ModbusID.
            if (nemoSeriesBus_Coupler_OnlineData != null && nemoSeriesBus_Coupler_BackupData != null) {
                //=== 1. 取得由上而下之差異項目清單
                var differences = JsonDiffUtil.Diff(nemoSeriesBus_Coupler_OnlineData.CurrentNemoModel, nemoSeriesBus_Coupler_BackupData.CurrentNemoModel);

                //=== 2. 轉換格式以得知差異內容之結果呈現
                if (differences.Count > 0) {
                    // Any difference reported by JsonDiffUtil.Diff between the two
                    // CurrentNemoModel objects counts as a change, whatever the difference is.
                    isCouplerChanged = true;
                }

                if (isCouplerChanged) {
                    message = message + nemoSeriesBus_Coupler_OnlineData.ModbusID + ", ";
                }
            }

            // Answering Yes reloads the settings from the device and then continues to start.
            // Answering No returns before any RUN command is sent, and the status stays as it was.
            if (message != string.Empty) {
                if (ShowMessageBox(m_LocalMessage_Model.MessageInfo_126, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes) {
                    ShowSplashScreen(tempLangModel.Reloading);
                    RTU_ModuleSettingsLoad(true);
                    CloseSplashScreen();
                }
                else {
                    return;
                }
            }

            // Tag info is rebuilt from _NemoSeriesBusChildList in the current language on every
            // start, after the optional reload above.
            _NemoSeriesBus.TagInfo = Tag_Info.TagInfoGet(_NemoSeriesBusChildList, m_CurrentLanguage);

            // On failure the error is logged and CurSystemStatus, the timer and the panels are
            // left as they were.
            if (!m_General.SetSystemStatus(ENUMS.SystemStatus.RUN, tryTimes)) {
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_9);
                return;
            }

            // The status changes only after SetSystemStatus succeeds, so ModuleSettingsRefresh
            // sees RUN only when the device accepted it.
            CurSystemStatus = ENUMS.SystemStatus.RUN;

            ModuleSettingsRefresh();

            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_6);
        }

        /// <summary>
        ///     對Coupler下Stop
        /// </summary>
        public void SystemStop() {
            // The same pattern as start applies here: a failed STOP is logged and nothing else
            // changes.
            if (!m_General.SetSystemStatus(ENUMS.SystemStatus.STOP, tryTimes)) {
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);
                return;
            }
            
            CurSystemStatus = ENUMS.SystemStatus.STOP;

            // timer1 is disposed only after a confirmed STOP. A failed stop returns above and
            // leaves it untouched.
            timer1.Dispose();

            // Reloads when the coupler settings are not marked as read, for example after
            // EtherCAT_ModuleSettingsLoad caught an exception. Returned error text is logged as a
            // warning, and an empty result logs PrintLogInfo_3.
            if (!IsReadCouplerSettings) {
                ShowSplashScreen(tempLangModel.ModuleSettingsLoading);

                string ErrorMSG = RTU_ModuleSettingsLoad(true);

                //判斷CouplerSetting是否有成功將硬體的資訊存回Online
                if (!string.IsNullOrEmpty(ErrorMSG)) {
                    PrintLog(ENUMS.PrintLog.LogLevel.WARNING, ErrorMSG);
                }
                else {
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                }

                CloseSplashScreen();
            }
            ModuleSettingsRefresh();

            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_7);
        }

        /// <summary>
        ///     對Coupler下Save
        /// </summary>
        public void Save() {
            // Dispatches on the online mode. A false result from either validator logs
            // PrintLogInfo_30, and any other mode does nothing.
            if (FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
                if (!RTU_Mode_Save()) {
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                }
            if (FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE)
                if (!EtherCAT_Mode_Save())
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
        }

        #region RTU 模式存檔

        public bool RTU_Mode_Save() {
            NemoSeriesBusChild nemoSeriesBus_Slave = _NemoSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
            //初始檢查
            if (nemoSeriesBus_Slave.CurrentNemoModel == null) {
                return false; // 提前返回，避免在 null 對象上操作
            }

            int checkSystemCount = 0;

            // Sets the SystemStayTimeList length each module name must have. The first matching
            // substring wins, so a name containing "1A3A" expects 16 entries. A name matching none
            // of these expects 0.
            if (FmMain.CurrentOnlineModuleName.Contains("1A3A") || FmMain.CurrentOnlineModuleName.Contains("2A4A")) {
                checkSystemCount = 16;
            }
            else if (FmMain.CurrentOnlineModuleName.Contains("1A1A") || FmMain.CurrentOnlineModuleName.Contains("2A2A")) {
                checkSystemCount = 0;
            }
            else if (FmMain.CurrentOnlineModuleName.Contains("3A3A") || FmMain.CurrentOnlineModuleName.Contains("4A4A")) {
                checkSystemCount = 32;
            }
            else if (FmMain.CurrentOnlineModuleName.Contains("183C")) {
                checkSystemCount = 24;
            }
            else if (FmMain.CurrentOnlineModuleName.Contains("1C38")) {
                checkSystemCount = 8;
            }

            // A length mismatch refuses the save. Save then logs the generic failure, not the
            // reason.
            if (nemoSeriesBus_Slave.CurrentNemoModel.SystemStayTimeList.Count != checkSystemCount) {
                return false;
            }

            // GFNC不驗證IP
            if (!nemoSeriesBus_Slave.Name.Contains("GFNC")) {
                // The skip is decided by the child's Name, while the length check above uses
                // FmMain.CurrentOnlineModuleName.
                string ip = nemoSeriesBus_Slave.CurrentNemoModel.EthernetIP;
                string mask = nemoSeriesBus_Slave.CurrentNemoModel.EthernetMask;
                string gateway = nemoSeriesBus_Slave.CurrentNemoModel.EthernetGateway;

                // 檢查 IP 可用性
                if (!ValidateEthernetSettings(ip, mask, gateway)) {
                    return false;
                }
            }

            // RTU saves show the status bar and a progress bar reset to 0. The EtherCAT saves show
            // a splash screen instead.
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;

            DisableAllControl();
            // The tag is set before RunWorkerAsync starts. RunWorkerAsync throws
            // InvalidOperationException if the worker is still busy.
            m_CurrentProcessTag = "Save";
            m_BackgroundWorker.RunWorkerAsync();

            return true;
        }

        #endregion

        #region EtherCAT 模式存檔

        private bool EtherCAT_Mode_Save() {
            NemoSeriesBusChild nemoSeriesBus_Slave = _NemoSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
            if (nemoSeriesBus_Slave.CurrentNemoModel == null) {
                return false; // 提前返回，避免在 null 對象上操作
            }

            // Collects alias addresses shared by more than one child. Null children, children
            // without a model and a zero alias are ignored, so any number of children may hold 0.
            // For example, aliases 5, 5, 0, 0, 7 give [5].
            List<ushort> duplicateAliasAddresses = _NemoSeriesBusChildList
                .Where(c => c != null && c.CurrentNemoModel != null && (c .CurrentNemoModel.AliasAddress.HasValue) && c.CurrentNemoModel.AliasAddress.Value != 0)
                .GroupBy(c => c.CurrentNemoModel.AliasAddress.Value)
                .Where(g => g.Count() > 1)
                .Select(g => g.Key)
                .ToList();

            // The duplicates are joined with ", " between MessageInfo_111 and MessageInfo_112, and
            // the save is abandoned before any control is disabled.
            if (duplicateAliasAddresses.Any()) {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_111 + string.Join(", ", duplicateAliasAddresses) + m_LocalMessage_Model.MessageInfo_112,
                    m_LocalMessage_Model.MessageInfo_6,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            // The Uploading splash opened here is not closed by this method.
            ShowSplashScreen(tempLangModel.Uploading);

            DisableAllControl();
            m_CurrentProcessTag = "Save";
            m_BackgroundWorker.RunWorkerAsync();

            return true;
        }

        #endregion

        #region Save All 模式存檔

        /// <summary>
        /// SaveAll acts only in EtherCAT mode. In RTU mode it does nothing and logs nothing.
        /// </summary>
        public void SaveAll() {
            if (FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE)
                if (!EtherCAT_Mode_SaveAll())
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
        }

        private bool EtherCAT_Mode_SaveAll() {
            // A single null child or missing model aborts the whole save. Because this check runs
            // first, the duplicate query below needs no null guards.
            foreach (NemoSeriesBusChild n in _NemoSeriesBusChildList) {
                if (n == null || (n.CurrentNemoModel == null)) {
                    return false; // 若資料錯誤則提前返回
                }
            }

            // The same duplicate rule as the single save, applied across all children, with zero
            // aliases excluded.
            List<ushort> duplicateAliasAddresses = _NemoSeriesBusChildList
                .Where(c => (c.CurrentNemoModel.AliasAddress.HasValue) && c.CurrentNemoModel.AliasAddress.Value != 0)
                .GroupBy(c => c.CurrentNemoModel.AliasAddress.Value)
                .Where(g => g.Count() > 1)
                .Select(g => g.Key)
                .ToList();

            if (duplicateAliasAddresses.Any()) {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_111 + string.Join(", ", duplicateAliasAddresses) + m_LocalMessage_Model.MessageInfo_112,
                    m_LocalMessage_Model.MessageInfo_6,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            ShowSplashScreen(tempLangModel.Uploading);

            DisableAllControl();
            // "SaveAll" is the only difference from the single-save start sequence.
            m_CurrentProcessTag = "SaveAll";
            m_BackgroundWorker.RunWorkerAsync();

            return true;
        }

        #endregion
    }
}
