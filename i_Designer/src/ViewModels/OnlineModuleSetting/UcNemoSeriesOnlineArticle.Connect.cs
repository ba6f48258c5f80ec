/*
 * Connects the online Nemo-series view to a device over Modbus RTU on a serial port or over
 * EtherCAT through SOEM, reads its settings, and disconnects again. DeviceConnect is the entry
 * point: CheckOnlineMode opens a link, RTU_Mode or EtherCAT_Mode rebuilds _NemoSeriesBusChildList
 * behind the tree and diagram, and the settings loaders fill those entries. FmMain statics such as
 * currentOnlineMode and CurrentOnlineGUID are shared with the rest of the program. Flags such as
 * CurSystemStatus and IsReadCouplerSettings steer ModuleSettingsRefresh, and the open link lives
 * in m_ModbusCtx or EtherCAThandle until a mode-matched close.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using Fentavex.idesigner;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using i_Designer.ENUMS;
using i_Designer.Service;
using HslCommunication;
using System.Net.NetworkInformation;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using i_Designer.Service.ModuleSettingService.Models;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService;
using System.IO.Ports;
using i_Designer.ViewModels.SearchDevice;
using DevExpress.XtraDiagram;
using System.Runtime.InteropServices;

namespace i_Designer.ViewModels.OnlineModuleSetting
{
    public partial class UcNemoSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Chooses and opens a link, returning which mode succeeded; the link is left open on
        /// success for DeviceConnect to use, and NONE means nothing is open.
        /// </summary>
        OnlineMode CheckOnlineMode()
        {
            Properties.Settings settings = Properties.Settings.Default;
            // In automatic mode the saved comm-mode setting is ignored and only serial ports are
            // scanned, so EtherCAT is never chosen from here.
            if (m_CheckItemCommAuto.Checked)
            {
                // Ports are tried in the order this list returns them; the first one whose coupler
                // answers with a known type wins and the rest are not tried.
                List<string> allComList = IdentifyUSBDevice.Get(USBDevice.Nemo);

                foreach (String itemCom in allComList)
                {
                    if (TryConnect(itemCom))
                    {
                        // The winning port is persisted so that a later manual ModbusRTU connect
                        // in CheckOnlineMode uses the same port name.
                        settings.NemoSeriesDeviceComName = itemCom;
                        settings.Save();
                        return OnlineMode.COUPLER_RTU_MODE;
                    }
                }

                // An empty port list or a list where every port failed both end here; TryConnect
                // has already closed each failed port.
                return OnlineMode.NONE;
            }

            //switch comm mode
            if (settings.NemoSeriesCommMode == "ModbusRTU")
            {
                // Manual RTU mode tries only the single port stored in settings, with the same
                // product-type check as the automatic scan.
                if (TryConnect(settings.NemoSeriesDeviceComName))
                {
                    return OnlineMode.COUPLER_RTU_MODE;
                }

            }
            else if (settings.NemoSeriesCommMode == "EtherCAT")
            {

                // The stored adapter string is cut after the first closing brace and the brace is
                // put back, e.g. "\Device\NPF_{ABC}extra" becomes "\Device\NPF_{ABC}"; a string
                // with no brace comes back whole plus a trailing "}".
                string[] components = settings.NemoSeriesNetworkAdapter.Split('}');
                string adapterName = components[0] + "}";
                // Only names in the \Device\NPF_{ form reach soem_create; anything else falls
                // through to NONE without touching EtherCAThandle.
                if (adapterName.Contains(@"\Device\NPF_{"))
                {
                    // The handle is stored in the field, not a local, because DeviceConnect,
                    // EtherCAT_Mode and DeviceDisConnect all use it after this method returns.
                    EtherCAThandle = SOEM.soem_create(adapterName);
                    if (EtherCAThandle != IntPtr.Zero)
                    {
                        int ret = SOEM.soem_configure(EtherCAThandle);
                        // A result of zero or below is treated as failure and the handle is
                        // destroyed at once so no half-configured master stays open.
                        if (ret > 0)
                        {
                            return OnlineMode.ETHERCAT_MODE;
                        }
                        SOEM.soem_destroy(EtherCAThandle);
                    }
                }
            }
            return OnlineMode.NONE;
        }
        /// <summary>
        /// Opens the port and accepts it only if slot 0 reports a product type that
        /// ModuleNameConvert knows; on success the port stays open and CurrentOnlineCouplerName is
        /// set for RTU_Mode to use as the coupler's name.
        /// </summary>
        bool TryConnect(string comPort)
        {
            if (InitModbus_RTU(comPort))
            {
                var productInfo = m_General.GetProductInfo(slotID: 0, tryTimes);
                // A null reply and an unknown type both give an empty name, so both count as
                // failure.
                string moduleName = productInfo != null ? ModuleNameConvert(productInfo.Type) : string.Empty;

                if (!string.IsNullOrEmpty(moduleName))
                {
                    FmMain.CurrentOnlineCouplerName = moduleName;
                    return true;
                }
            }
            // Reached on every failure, including a failed open, so the next port in the scan
            // starts from a closed context.
            m_ModbusCtx.GenDisConnCtxByRTU();
            return false;
        }

        bool InitModbus_RTU(string COMName)
        {
            // Fixed serial framing: 115200 baud, 8 data bits, one stop bit, no parity; the last
            // argument is passed through as given.
            return m_ModbusCtx.GenConnCtxByRTU(COMName, 115200, 8, StopBits.One, Parity.None, 300);
        }
        /// <summary>
        /// Connect to Device 
        /// </summary>
        public void DeviceConnect()
        {
            // Orders the whole connect: pick a mode, build the child list, draw the diagram, then
            // load settings; each failure branch resets currentOnlineMode to NONE and closes the
            // splash screen before returning, so the UI is never left showing the busy screen.
            try
            {
                ShowSplashScreen(tempLangModel.Connecting);
                FmMain.currentOnlineMode = CheckOnlineMode();
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {           //for RTU
                    bool isPromptResult = true;
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_26);
                    // RTU_Mode only rebuilds the local list and always returns true, so this
                    // branch is reached only if that changes.
                    if (RTU_Mode() == false)
                    {//modbus connect failed
                        FmMain.currentOnlineMode = OnlineMode.NONE;
                        PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_23);
                        m_ModbusCtx.GenDisConnCtxByRTU();
                        CloseSplashScreen();
                        return;
                    }
                    // The diagram and tree are drawn from the child list before settings are read,
                    // so the coupler is visible even if the later reads fail.
                    DiagramPaint();
                    moduleTreeList.RefreshDataSource();
                    moduleTreeList.ExpandAll();
                    string loadSettingsResult = string.Empty;
                    // The status read decides the branch below: Boot asks the user, the value 255
                    // aborts, and every other value goes straight to the full settings load.
                    CurSystemStatus = m_General.GetSystemStatus(3);
                    if (CurSystemStatus == SystemStatus.Boot)
                    {
                        CloseSplashScreen();
                        // The "don't show again" choice is read and written through the two
                        // delegates on _hideFirmareUpdateMsg.
                        var btn = ShowYesNoMsgWithDontShowAgain("AppMsg_FirmUpdateNotice", () => _hideFirmareUpdateMsg, v => _hideFirmareUpdateMsg = v, m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_36);
                        if (btn == DialogResult.Yes)
                        {
                            // Moving the device to Normal must succeed before a full load; on
                            // failure DeviceDisConnect(false) logs at error level and the link is
                            // closed.
                            if (!m_General.SetSystemStatus(SystemStatus.Normal, tryTimes))
                            {
                                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);
                                DeviceDisConnect(false);
                                FmMain.currentOnlineMode = OnlineMode.NONE;
                                CloseSplashScreen();
                                return;
                            }
                            // Updated locally only after the device accepted the change, so
                            // ModuleSettingsRefresh takes the Normal path afterwards.
                            CurSystemStatus = SystemStatus.Normal;
                            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_7);
                        }
                        else
                        {
                            // When the user declines, the device stays in Boot: the false argument
                            // makes RTU_ModuleSettingsLoad read only product info, and
                            // ModuleSettingsRefresh then takes its Boot path, showing polling
                            // status and starting timer1.
                            isPromptResult = false;
                            //Do not update , load common modules info only
                            loadSettingsResult = RTU_ModuleSettingsLoad(false);

                            // The Boot-path refresh hands _NemoSeriesBus.TagInfo to the detail
                            // control, so it is built from the freshly rebuilt child list before
                            // the refresh.
                            _NemoSeriesBus.TagInfo = i_Designer.Service.TagInfoService.ViewModels.Tag_Info.TagInfoGet(_NemoSeriesBusChildList, m_CurrentLanguage);
                            PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                            ModuleSettingsRefresh();
                            CloseSplashScreen();
                            return;
                        }
                    }
                    else if (CurSystemStatus == (SystemStatus)255)        //Exception Mode
                    {
                        // Same teardown as a failed status change: disconnect with error-level
                        // log, then mark offline.
                        PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_27);
                        DeviceDisConnect(false);
                        FmMain.currentOnlineMode = OnlineMode.NONE;
                        CloseSplashScreen();
                        return;
                    }

                    ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                    // The default argument requests the full read, which sets
                    // IsReadCouplerSettings; a non-empty result means partial failure and is
                    // logged as a warning, not an error, so the session stays connected.
                    loadSettingsResult = RTU_ModuleSettingsLoad();
                    if (!string.IsNullOrEmpty(loadSettingsResult))
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.WARNING, loadSettingsResult);
                    }
                    else
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                    }

                    ModuleSettingsRefresh();
                    if (isPromptResult)
                    {
                        FirmwareVerDetect();
                    }
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                    CloseSplashScreen();
                    EnableAllControl();
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    // EtherCAT_Mode returns false only when a SOEM call throws while scanning
                    // slaves; the handle opened in CheckOnlineMode is then destroyed here.
                    if (EtherCAT_Mode() == false)
                    {//Ethercat connect failed
                        FmMain.currentOnlineMode = OnlineMode.NONE;
                        PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_23);
                        SOEM.soem_destroy(EtherCAThandle);
                        CloseSplashScreen();
                        return;
                    }
                    ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
                    // Unlike the RTU path, settings for all slaves are loaded before the diagram
                    // is drawn.
                    string loadSettingsResult = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);
                    DiagramPaint();
                    moduleTreeList.RefreshDataSource();
                    moduleTreeList.ExpandAll();
                    if (!string.IsNullOrEmpty(loadSettingsResult))
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.WARNING, loadSettingsResult);
                    }
                    else
                    {
                        PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
                    }

                    ModuleSettingsRefresh();
                    PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                    CloseSplashScreen();
                    EnableAllControl();
                }
                else
                {
                    // CheckOnlineMode returned NONE; no link is open, so only the splash screen
                    // needs closing.
                    CloseSplashScreen();
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_1);
                }

            }
            catch (Exception ex)
            {
                // Any exception leaves the control offline, so later actions do not treat it as
                // connected; the link of the current mode is closed first.
                if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                    SOEM.soem_destroy(EtherCAThandle);
                else if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                    m_ModbusCtx.GenDisConnCtxByRTU();
                // Set after the mode-specific close above, because that close reads the mode to
                // decide which link to shut.
                FmMain.currentOnlineMode = OnlineMode.NONE;
                CloseSplashScreen();
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_23 + " ,Exception: " + ex.ToString());
            }
        }
        /// <summary>
        /// Replaces the child list with a single coupler entry for RTU mode; its SlotID and
        /// ModbusID "0" match the slot 0 reads in TryConnect and RTU_ModuleSettingsLoad.
        /// </summary>
        private bool RTU_Mode()
        {
            // The backup and slave-info lists are cleared with the main list so none holds entries
            // from an earlier session.
            _NemoSeriesBusChildList.Clear();
            _NemoSeriesBusChildList_Backup.Clear();
            m_SlaveInfoList.Clear();
            // The "N" format gives 32 hex digits with no hyphens; a new ID each connect means old
            // diagram items cannot match the new node.
            string coupleID = Guid.NewGuid().ToString("N");
            // ModuleSettingsRefresh looks up the current module by this GUID, so the coupler is
            // the selected entry right after connect.
            FmMain.CurrentOnlineGUID = coupleID;
            _NemoSeriesBusChildList.Add(new NemoSeriesBusChild()
            {

                ID = coupleID,
                ParentID = EditBusGuid,
                Name = FmMain.CurrentOnlineCouplerName,
                ModbusID = "0",
                CurrentNemoModel = new Coupler_Model()
                {
                    SlotID = "0",
                    ModuleName = FmMain.CurrentOnlineCouplerName
                }
            });
            // Always succeeds; no device call is made here.
            return true;
        }
        /// <summary>
        /// Builds one child entry per slave found by the configured SOEM master; an empty bus still
        /// returns true with an empty list.
        /// </summary>
        private bool EtherCAT_Mode()
        {
            _NemoSeriesBusChildList.Clear();
            _NemoSeriesBusChildList_Backup.Clear();
            m_SlaveInfoList.Clear();
            try
            {
                int slaveCount = SOEM.soem_slave_count(EtherCAThandle);
                // Slaves are numbered from 1, and that number becomes both ModbusID and SlotID,
                // e.g. the third slave gets "3" for both.
                for (int i = 1; i <= slaveCount; i++)
                {
                    string slaveID = Guid.NewGuid().ToString("N");
                    // The 128, 128 arguments are fixed; the text read here is kept in AsciiInfo
                    // and used to pick the display name.
                    string asciiInfo = SOEM.ReadAsciiBlock(EtherCAThandle, i, 128, 128);
                    string moduleName = GetEtherCATModuleNameFromASCIIInfo(asciiInfo);
                    _NemoSeriesBusChildList.Add(new NemoSeriesBusChild()
                    {
                        ID = slaveID,
                        ParentID = EditBusGuid,
                        Name = moduleName,
                        ModbusID = i.ToString(),
                        CurrentNemoModel = new Coupler_Model()
                        {
                            SlotID = i.ToString(),
                            ModuleName = moduleName,
                            AsciiInfo= asciiInfo,
                        }
                    });
                }
                return true;
            }
            catch (Exception)
            {

                // Entries added before the exception stay in the list; DeviceConnect treats false
                // as a failed connect.
                return false;
            }
        }
        /// <summary>
        /// Picks a module name by substring search in the slave's text; order matters because
        /// several names contain shorter ones, so each longer name is tested before any shorter
        /// name it contains, otherwise Contains would return the shorter one. Text matching none of
        /// them gives the fixed fallback name.
        /// </summary>
        public string GetEtherCATModuleNameFromASCIIInfo(string asciiInfo)
        {
            if (asciiInfo.Contains("GF2-C002T"))
                return "GF2-C002T";
            else if (asciiInfo.Contains("GX-CL120-S"))
                return "GX-CL120-S";
            else if (asciiInfo.Contains("GX-CL120"))
                return "GX-CL120";
            else if (asciiInfo.Contains("GFNC-1A3AD"))
                return "GFNC-1A3AD";
            else if (asciiInfo.Contains("GFNC-2A4AD"))
                return "GFNC-2A4AD";
            else if (asciiInfo.Contains("GFNC-1A1AD"))
                return "GFNC-1A1AD";
            else if (asciiInfo.Contains("GFNC-2A2AD"))
                return "GFNC-2A2AD";
            else if (asciiInfo.Contains("GFNC-3A3AD"))
                return "GFNC-3A3AD";
            else if (asciiInfo.Contains("GFNC-4A4AD"))
                return "GFNC-4A4AD";
            else if (asciiInfo.Contains("GFNC-1A3A"))
                return "GFNC-1A3A";
            else if (asciiInfo.Contains("GFNC-2A4A"))
                return "GFNC-2A4A";
            else if (asciiInfo.Contains("GFNC-1A1A"))
                return "GFNC-1A1A";
            else if (asciiInfo.Contains("GFNC-2A2A"))
                return "GFNC-2A2A";
            else if (asciiInfo.Contains("GFNC-3A3A"))
                return "GFNC-3A3A";
            else if (asciiInfo.Contains("GFNC-4A4A"))
                return "GFNC-4A4A";
            else
                return "Unknown EtherCAT Module";
        }
        /// <summary>
        /// Resets the online session: flags, lists, tree, link and UI state; it does not change
        /// FmMain.currentOnlineMode, so callers that need it offline set NONE themselves, as
        /// DeviceConnect does after calling this.
        /// </summary>
        public void DeviceDisConnect(bool isShowLog = true)
        {
            timer1.Dispose();

            // The same value that DeviceConnect treats as the exception status, so neither the
            // Boot nor the Normal branch of ModuleSettingsRefresh matches after a disconnect.
            CurSystemStatus = (SystemStatus)255;
            IsReadCouplerSettings = false;
            IsReadSlaveSettings = false;
            IsModuleNull = true;
            lyDetailNemoDigital.HideToCustomization();

            // Only the first online bus is cleared, so this assumes m_NemoSeriesOnlineBus has at
            // least one entry.
            FmMain.m_NemoSeriesOnlineBus[0].NemoSeriesBusChildList.Clear();
            _NemoSeriesBusChildList.Clear();
            _NemoSeriesBusChildList_Backup.Clear();

            moduleTreeList.RefreshDataSource();
            moduleTreeList.ExpandAll();

            // The link to close is chosen from the still-unchanged current mode; with NONE neither
            // link is touched.
            if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                SOEM.soem_destroy(EtherCAThandle);
            }
            else if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                m_ModbusCtx.GenDisConnCtxByRTU();
                m_ModbusCtx.GenDisConnCtxBySerialPort();
            }

            // Controls are re-enabled here, so a user can start a new connect from the restored
            // UI.
            m_RibbonControl.Enabled = true;
            moduleTreeList.Enabled = true;
            dc_ModulePlan.Enabled = true;
            gpModuleSetting.Enabled = true;

            IniNavEnable();
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            m_BarProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle;

            // The same disconnect message is logged at INFO for a user disconnect and at ERROR
            // when called from a failure path with false.
            if (isShowLog)
            {
                PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_8);
            }
            else
            {
                PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_8);
            }
            DeleteModuleList();
        }
        /// <summary>
        /// Syncs the focused tree node into the FmMain statics, selects the matching diagram item
        /// and refreshes the detail panel.
        /// </summary>
        private void moduleTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // The timer started by the Boot-path refresh is stopped on every focus change and
            // restarted only if the new refresh takes that path again.
            timer1.Stop();

            // Focus changes during background work are ignored entirely, so CurFocusChild and the
            // FmMain statics keep their previous values.
            if (IsBackgroundWorking)
            {
                return;
            }

            NemoSeriesBusChild curModel = (NemoSeriesBusChild)moduleTreeList.GetDataRecordByNode(e.Node);
            if (curModel == null)
            {
                return;
            }
            CurFocusChild = curModel;
            FmMain.CurrentOnlineModuleName = curModel.Name;
            // ModbusID is "0" for the RTU coupler or the 1-based slave number, and Convert.ToByte
            // needs it to parse into 0–255.
            FmMain.CurrentModbusID = Convert.ToByte(curModel.ModbusID);
            FmMain.CurrentOnlineGUID = curModel.ID;
            string guid = curModel.ID;
            DiagramList diagramList = (DiagramList)dc_ModulePlan.Items[0];
            // With an empty diagram the method returns before the refresh, so IsModuleNull is not
            // cleared.
            if (diagramList.Items.Count == 0) return;           //no module

            DiagramItem matchItem = null;
            foreach (DiagramItem item in diagramList.Items)
            {
                // Items are matched by the ID in their Tag against the node ID; items with a null
                // Tag are skipped by the null-conditional.
                if (((ModulePictureInfo_Model)item.Tag)?.ID == guid)
                {
                    matchItem = item;
                    break;
                }
            }

            if (matchItem != null)
            {
                try
                {
                    // The flag is raised only while SelectItem runs and is reset in finally even
                    // if selection throws.
                    _isUpdatingFromTreeList = true;
                    dc_ModulePlan.SelectItem(matchItem, DevExpress.Diagram.Core.ModifySelectionMode.ReplaceSelection);
                }
                finally
                {
                    _isUpdatingFromTreeList = false;
                }
            }


            IsModuleNull = false;
            ModuleSettingsRefresh();

        }
        /// <summary>
        /// Shows the detail panel for the module whose ID equals FmMain.CurrentOnlineGUID; if none
        /// matches, the panel is left as it was and controls are not re-enabled here.
        /// </summary>
        public void ModuleSettingsRefresh()
        {

            NemoSeriesBusChild module = _NemoSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
            if (module == null)
            {
                return;
            }

            // The panel is hidden first so that every early return below leaves it hidden rather
            // than showing a previous module.
            lyDetailNemoDigital.HideToCustomization();

            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                // In Boot the panel shows tag info and polling status instead of model data, and
                // timer1 is started for that view.
                if (CurSystemStatus == SystemStatus.Boot)
                {
                    lyDetailNemoDigital.RestoreFromCustomization(gpModuleSetting);
                    ucNemoSeries_Digital.InitializeInfo(module.CurrentNemoModel);
                    ucNemoSeries_Digital.InitializeTagInfo(_NemoSeriesBus.TagInfo);
                    ucNemoSeries_Digital.LoadPollingStatusToGridView();
                    timer1.Start();
                }
                else if (CurSystemStatus == SystemStatus.Normal)
                {
                    // In Normal the panel waits until a full settings read has set
                    // IsReadCouplerSettings; before that the refresh returns with the panel
                    // hidden.
                    if (!IsReadCouplerSettings)
                    {
                        return;
                    }
                    lyDetailNemoDigital.RestoreFromCustomization(gpModuleSetting);
                    ucNemoSeries_Digital.InitializeInfo(module.CurrentNemoModel);
                    ucNemoSeries_Digital.LoadModelDataToGridView();
                }
            }
            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                // In EtherCAT mode the refresh stops only when slave settings are read but coupler
                // settings are not; every other combination shows the panel.
                if (!IsReadCouplerSettings && IsReadSlaveSettings)
                {
                    return;
                }
                lyDetailNemoDigital.RestoreFromCustomization(gpModuleSetting);
                ucNemoSeries_Digital.InitializeInfo(module.CurrentNemoModel);
                ucNemoSeries_Digital.LoadModelDataToGridView();
            }
            EnableAllControl();
        }
        /// <summary>
        /// Re-reads settings for the current mode: the full coupler read in RTU mode, or the Single
        /// reload in EtherCAT mode; a non-empty result is logged as a warning, and with no mode the
        /// result stays empty and the success message is logged.
        /// </summary>
        public void Reload()
        {
            string result = string.Empty;
            ShowSplashScreen(tempLangModel.Reloading);
            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                result = RTU_ModuleSettingsLoad();
            }
            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                result = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.Single);
            }
            if (!string.IsNullOrEmpty(result))
            {
                PrintLog(ENUMS.PrintLog.LogLevel.WARNING, result);
            }
            else
            {
                PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
            }
            CloseSplashScreen();
            // Refreshed after the splash closes so the panel shows the values just read.
            ModuleSettingsRefresh();
        }

        /// <summary>
        /// Maps a product type code to a module name through a fixed table; a null code or any code
        /// not in the table yields an empty string, which TryConnect and RTU_ModuleSettingsLoad
        /// treat as an unknown device.
        /// </summary>
        private string ModuleNameConvert(ushort? moduleSN)
        {
            string moduleName = string.Empty;
            if (moduleSN != null)
            {
                // Within most families codes with low byte 01–06 give names ending in D and codes
                // with low byte 81–86 give the same names without it.
                switch (moduleSN.Value)
                {
                    //GFNB
                    case 0xD201: moduleName = "GFNB-1A3AD"; break;
                    case 0xD202: moduleName = "GFNB-2A4AD"; break;
                    case 0xD203: moduleName = "GFNB-1A1AD"; break;
                    case 0xD204: moduleName = "GFNB-2A2AD"; break;
                    case 0xD205: moduleName = "GFNB-3A3AD"; break;
                    case 0xD206: moduleName = "GFNB-4A4AD"; break;
                    //GFNC
                    case 0xD301: moduleName = "GFNC-1A3AD"; break;
                    case 0xD302: moduleName = "GFNC-2A4AD"; break;
                    case 0xD303: moduleName = "GFNC-1A1AD"; break;
                    case 0xD304: moduleName = "GFNC-2A2AD"; break;
                    case 0xD305: moduleName = "GFNC-3A3AD"; break;
                    case 0xD306: moduleName = "GFNC-4A4AD"; break;
                    //GFNF
                    case 0xD401: moduleName = "GFNF-1A3AD"; break;
                    case 0xD402: moduleName = "GFNF-2A4AD"; break;
                    case 0xD403: moduleName = "GFNF-1A1AD"; break;
                    case 0xD404: moduleName = "GFNF-2A2AD"; break;
                    case 0xD405: moduleName = "GFNF-3A3AD"; break;
                    case 0xD406: moduleName = "GFNF-4A4AD"; break;

                    //GFND
                    case 0xD501: moduleName = "GFND-1A3AD"; break;
                    case 0xD502: moduleName = "GFND-2A4AD"; break;
                    case 0xD503: moduleName = "GFND-1A1AD"; break;
                    case 0xD504: moduleName = "GFND-2A2AD"; break;
                    case 0xD505: moduleName = "GFND-3A3AD"; break;
                    case 0xD506: moduleName = "GFND-4A4AD"; break;

                    //GFNB
                    case 0xD281: moduleName = "GFNB-1A3A"; break;
                    case 0xD282: moduleName = "GFNB-2A4A"; break;
                    case 0xD283: moduleName = "GFNB-1A1A"; break;
                    case 0xD284: moduleName = "GFNB-2A2A"; break;
                    case 0xD285: moduleName = "GFNB-3A3A"; break;
                    case 0xD286: moduleName = "GFNB-4A4A"; break;
                    //GFNC
                    case 0xD381: moduleName = "GFNC-1A3A"; break;
                    case 0xD382: moduleName = "GFNC-2A4A"; break;
                    case 0xD383: moduleName = "GFNC-1A1A"; break;
                    case 0xD384: moduleName = "GFNC-2A2A"; break;
                    case 0xD385: moduleName = "GFNC-3A3A"; break;
                    case 0xD386: moduleName = "GFNC-4A4A"; break;
                    //GFNF
                    case 0xD481: moduleName = "GFNF-1A3A"; break;
                    case 0xD482: moduleName = "GFNF-2A4A"; break;
                    case 0xD483: moduleName = "GFNF-1A1A"; break;
                    case 0xD484: moduleName = "GFNF-2A2A"; break;
                    case 0xD485: moduleName = "GFNF-3A3A"; break;
                    case 0xD486: moduleName = "GFNF-4A4A"; break;

                    //GFND
                    case 0xD581: moduleName = "GFND-1A3A"; break;
                    case 0xD582: moduleName = "GFND-2A4A"; break;
                    case 0xD583: moduleName = "GFND-1A1A"; break;
                    case 0xD584: moduleName = "GFND-2A2A"; break;
                    case 0xD585: moduleName = "GFND-3A3A"; break;
                    case 0xD586: moduleName = "GFND-4A4A"; break;

                    //GFNH
                    case 0xD681: moduleName = "GFNH-1A3A"; break;
                    case 0xD682: moduleName = "GFNH-2A4A"; break;
                    case 0xD683: moduleName = "GFNH-1A1A"; break;
                    case 0xD684: moduleName = "GFNH-2A2A"; break;
                    case 0xD685: moduleName = "GFNH-3A3A"; break;
                    case 0xD686: moduleName = "GFNH-4A4A"; break;

                    //GFNK
                    case 0xD781: moduleName = "GFNK-1A3A"; break;
                    case 0xD782: moduleName = "GFNK-2A4A"; break;
                    case 0xD783: moduleName = "GFNK-1A1A"; break;
                    case 0xD784: moduleName = "GFNK-2A2A"; break;
                    case 0xD785: moduleName = "GFNK-3A3A"; break;
                    case 0xD786: moduleName = "GFNK-4A4A"; break;
                    case 0xD787: moduleName = "GFNK-183C"; break;
                    case 0xD788: moduleName = "GFNK-1C38"; break;

                    //GFNA
                    case 0xD101: moduleName = "GFNA-1862D"; break;
                    case 0xD102: moduleName = "GFNA-1862N"; break;
                    case 0xD103: moduleName = "GFNA-1834D"; break;
                    case 0xD104: moduleName = "GFNA-1834N"; break;
                    case 0xD105: moduleName = "GFNA-2844D"; break;
                    case 0xD106: moduleName = "GFNA-2844N"; break;
                    case 0xD107: moduleName = "GFNA-1852D"; break;
                    case 0xD108: moduleName = "GFNA-1852N"; break;

                    //GFNC
                    case 0xD109: moduleName = "GFNC-1838D"; break;
                    case 0xD110: moduleName = "GFNC-2848D"; break;

                    default: moduleName = string.Empty; break;
                }
            }
            else
            {
                moduleName = string.Empty;
            }

            return moduleName;


        }
        /// <summary>
        /// Module Settings Loading
        /// </summary>
        public string RTU_ModuleSettingsLoad(bool onlyGetInfo = true)
        {
            // Reads product info for slot 0 into a new Coupler_Model and, when the flag is true,
            // also the device name, stay times and Ethernet settings; returns an empty string on
            // full success, a composed warning text when any read failed, or a fixed log text on
            // an exception. Requires the child list built by RTU_Mode, since entry 0 is used as
            // the coupler.
            string result = m_LocalMessage_Model.MessageInfo_106;
            string errCode = string.Empty;
            string hardwareVer = string.Empty;
            string firmVer = string.Empty;
            string serialNumber = string.Empty;
            try
            {
                bool isSuccess = true;

                // Entry 0 is the coupler that RTU_Mode added; an empty list throws and ends in the
                // catch below.
                NemoSeriesBusChild couplerModule = _NemoSeriesBusChildList[0];
                Coupler_Model module = new Coupler_Model() { SlotID = "0", ModuleName = FmMain.CurrentOnlineCouplerName };

                // SlotID is "0", so this always reads slot 0, the same slot TryConnect checked.
                var productInfo = m_General.GetProductInfo((byte)int.Parse(module.SlotID), tryTimes);
                // Missing product info marks the load as failed but the method goes on, so the
                // versions and serial number are stored as null.
                if (productInfo == null)
                {
                    isSuccess = false;
                    hardwareVer = null;
                    firmVer = null;
                    serialNumber = null;
                }
                else
                {
                    hardwareVer = productInfo.HardwareVersion;
                    firmVer = productInfo.FirmwareVersion;

                    string moduleName = ModuleNameConvert(productInfo.Type);
                    if (moduleName == string.Empty)
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_72, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        DeviceDisConnect();
                    }

                    // The stored coupler name is refreshed from the device's type, and the later
                    // family and channel checks all test this name.
                    FmMain.CurrentOnlineCouplerName = moduleName;
                    string str1 = moduleName.Substring(0, 4);
                    string str2 = productInfo.Type.ToString("X4");
                    string str3 = Convert.ToString(productInfo.YearOfTest).PadLeft(2, '0');
                    string str4 = Convert.ToString(productInfo.WeekOfTest).PadLeft(2, '0');
                    string str5 = Convert.ToString(productInfo.SerialNumber).PadLeft(5, '0');
                    // The serial is the first four characters of the name, the type as four
                    // upper-case hex digits, and year, week and serial number zero-padded to 2, 2
                    // and 5 digits; e.g. type 0xD301, year 5, week 12, serial 42 gives prefix +
                    // "D301" + "05" + "12" + "00042".
                    serialNumber = str1 + str2 + str3 + str4 + str5;
                }
                module.FirmwareVersion = firmVer;
                module.HardwareVersion = hardwareVer;
                module.SerialNumber = serialNumber;


                // Only the true case reads the extra settings and sets IsReadCouplerSettings;
                // DeviceConnect passes false when the device stays in Boot.
                if (onlyGetInfo)
                {
                    // The first three families need no device-name read and skip straight to the
                    // stay times.
                    if (FmMain.CurrentOnlineCouplerName.Contains("GFNB") || FmMain.CurrentOnlineCouplerName.Contains("GFNC") || FmMain.CurrentOnlineCouplerName.Contains("GFNF"))
                    {
                    }
                    else if (FmMain.CurrentOnlineCouplerName.Contains("GFND"))
                    {
                        // Only the GFND family reads a device name; a failed read marks the load
                        // failed but the returned name is still stored.
                        module.IsDeviceNameSuccess = m_General.GetDeviceName(out string deviceName, tryTimes);
                        if (!module.IsDeviceNameSuccess)
                        {
                            isSuccess = false;
                        }
                        module.DeviceName = deviceName;
                    }

                    int count = 0;
                    // The stay-time count follows the channel pattern in the name: 16, 32, 24 or 8
                    // reads; a name matching none of these, such as one containing "1A1A", gives 0
                    // reads and an empty list. Names ending in D also match, since they contain
                    // the shorter pattern.
                    if (FmMain.CurrentOnlineCouplerName.Contains("1A3A") || FmMain.CurrentOnlineCouplerName.Contains("2A4A"))
                    {
                        count = 16;
                    }
                    else if (FmMain.CurrentOnlineCouplerName.Contains("3A3A") || FmMain.CurrentOnlineCouplerName.Contains("4A4A"))
                    {
                        count = 32;
                    }
                    else if (FmMain.CurrentOnlineCouplerName.Contains("183C"))
                    {
                        count = 24;
                    }
                    else if (FmMain.CurrentOnlineCouplerName.Contains("1C38"))
                    {
                        count = 8;
                    }
                    List<ushort?> _systemStayTimeList = new List<ushort?>(count);
                    // Indices run from 1 to count, so a name containing "3A3A" reads indices 1
                    // through 32; a null reply is kept in the list at its index and marks the load
                    // failed.
                    for (int i = 1; i <= count; i++)
                    {
                        ushort? _systemStayTime = m_General.GetSystemStayTime((byte)i, tryTimes);
                        if (_systemStayTime == null)
                        {
                            isSuccess = false;
                        }
                        _systemStayTimeList.Add(_systemStayTime);
                    }
                    module.SystemStayTimeList = _systemStayTimeList;

                    // Ethernet settings are read for every family except GFNC, each with the same
                    // type argument; any null marks the load failed while the others are still
                    // stored.
                    if (!FmMain.CurrentOnlineCouplerName.Contains("GFNC"))
                    {
                        ushort type = 3;
                        string ip = m_General.GetIP(type);
                        if (ip == null)
                        {
                            isSuccess = false;
                        }
                        string subnetMask = m_General.GetMask(type);
                        if (subnetMask == null)
                        {
                            isSuccess = false;
                        }
                        string gateway = m_General.GetGateway(type);
                        if (gateway == null)
                        {
                            isSuccess = false;
                        }
                        string macAddress = m_General.GetMAC(type);
                        if (macAddress == null)
                        {
                            isSuccess = false;
                        }
                        module.EthernetIP = ip;
                        module.EthernetMask = subnetMask;
                        module.EthernetGateway = gateway;
                        module.EthernetMAC = macAddress;
                    }

                    // Set even when some reads failed, so ModuleSettingsRefresh shows the panel
                    // with whatever values were read.
                    IsReadCouplerSettings = true;
                }
                // The new model replaces the coupler's previous model object rather than updating
                // it.
                couplerModule.CurrentFirmVer = firmVer;
                couplerModule.CurrentNemoModel = module;
                // Replace makes deserialised collections overwrite defaults set by constructors
                // instead of appending to them, and Ignore skips reference loops so serialising
                // cannot fail on them.
                Newtonsoft.Json.JsonSerializerSettings josSerSettings = new JsonSerializerSettings
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace,
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                };
                string serializeStr = JsonConvert.SerializeObject(_NemoSeriesBusChildList, josSerSettings);
                // The JSON round trip leaves the backup as separate objects, so later edits to the
                // live list do not change it.
                _NemoSeriesBusChildList_Backup = JsonConvert.DeserializeObject<List<NemoSeriesBusChild>>(serializeStr, josSerSettings);

                if (!isSuccess)
                {
                    // A single failure flag becomes the code "0": errCode is "0, " here, the
                    // trailing ", " is cut below, and the result is MessageInfo_106 + "0" +
                    // MessageInfo_43.
                    errCode = errCode + 0 + ", ";

                }

                if (errCode != string.Empty)
                {
                    errCode = errCode.Remove(errCode.Length - 2, 2);
                    result = result + errCode + m_LocalMessage_Model.MessageInfo_43;
                    return result;
                }
                else
                {
                    // An empty string is the success signal that DeviceConnect and Reload test
                    // with IsNullOrEmpty.
                    return string.Empty;
                }
            }
            catch (Exception)
            {
                // The flag is cleared so ModuleSettingsRefresh keeps the Normal-mode panel hidden
                // after a failed load, and the splash is closed here because callers log the
                // returned text as a warning and continue.
                IsReadCouplerSettings = false;
                CloseSplashScreen();
                return m_LocalLog_Model.PrintLogInfo_5;
            }
        }
    }
}
