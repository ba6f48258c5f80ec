/*
 * Connects the online module-setting view to a coupler and tears the connection down again.
 * DeviceConnect asks CheckOnlineMode to pick a link: in auto mode it tries each detected USB
 * serial port with TryConnect; otherwise it uses the saved ModbusRTU port or opens an EtherCAT
 * master on the saved adapter. RTU_Mode or EtherCAT_Mode then rebuilds _NemoSeriesBusChildList,
 * the shared list behind the tree and the diagram, and settings are loaded into it.
 * ModuleSettingsRefresh shows the entry whose ID equals FmMain.CurrentOnlineGUID, tree focus
 * changes update those FmMain globals, and DeviceDisConnect clears the lists and closes whichever
 * link FmMain.currentOnlineMode names.
 */
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram;
using DevExpress.XtraLayout;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.NemoSeries;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.ViewModels;
using static i_Designer.Service.SOEM;
using i_Designer.Service.TagInfoService.ViewModels;
using i_Designer.ViewModels.SearchDevice;
using Newtonsoft.Json;
using System.Linq;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Management;

namespace i_Designer.ViewModels.OnlineModuleSetting
{
    public partial class UcNemoSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// 檢查並偵測連線方式
        /// </summary>
        /// <returns></returns>
        private OnlineMode CheckOnlineMode()
        {
            // The settings object is kept because a successful auto scan writes the found port
            // back and saves it, so the next fixed-port connect reuses it.
            Settings sysSetting = Settings.Default;
            // When auto detection is checked, the saved NemoSeriesCommMode is never consulted and
            // only serial ports are tried, so EtherCAT can only be reached with auto detection
            // off.
            if (this.m_CheckItemCommAuto.Checked)
            {
                // Ports are tried in the order this list returns them, and the first port whose
                // coupler answers with a known type wins; an empty list falls straight through to
                // NONE.
                List<string> comPorts = IdentifyUSBDevice.Get(USBDevice.Nemo);

                // 如果是自動判斷機能，則依序Try每一個Tty的USB，如果找到對應的模組就直接連線進行下動作
                foreach (string port in comPorts)
                {
                    // TryConnect leaves the Modbus context open on success and closes it on
                    // failure, so after this loop at most one port is connected.
                    if (this.TryConnect(port))
                    {
                        sysSetting.NemoSeriesDeviceComName = port;
                        sysSetting.Save();
                        return OnlineMode.COUPLER_RTU_MODE;
                    }
                }

                // Reached when no port answered, or none returned a type that ModuleNameConvert
                // knows.
                return OnlineMode.NONE;
            }

            // The saved mode is compared as an exact, case-sensitive string, so any other value
            // skips both branches and ends at NONE.
            if (sysSetting.NemoSeriesCommMode == "ModbusRTU")
            {
                // No scanning here: a single attempt on the saved port decides the result.
                if (!this.TryConnect(sysSetting.NemoSeriesDeviceComName))
                    return OnlineMode.NONE;

                return OnlineMode.COUPLER_RTU_MODE;
            }
            
            // ! 驗證 EtherCAT 是否上線
            if (sysSetting.NemoSeriesCommMode == "EtherCAT")
            {
                // ↪ 從 sysSetting.NemoSeriesNetworkAdapter 擷取從字串開頭到第一個 '}' 的部分
                string adapterSubstringAdapter = sysSetting.NemoSeriesNetworkAdapter.Split('}')[0] + "}";
                // Only adapter names carrying this device prefix are handed to the EtherCAT
                // master. For example, a saved value of "\Device\NPF_{ABC}extra" becomes
                // "\Device\NPF_{ABC}" after the split. A value with no '}' is kept whole with a
                // brace appended, and it still has to pass this check.
                if (adapterSubstringAdapter.Contains("\\Device\\NPF_{"))
                {
                    // ↪ 建立 EtherCAT Master 的控制器
                    EtherCAThandle = soem_create(adapterSubstringAdapter);
                    // ↪ 如果有找到網卡，且掃描到slave 
                    if (EtherCAThandle != IntPtr.Zero && soem_configure(EtherCAThandle) > 0)
                    {
                        // The handle stored in EtherCAThandle is shared state: EtherCAT_Mode reads
                        // slaves through it, and DeviceDisConnect or the failure path in
                        // DeviceConnect destroys it.
                        return OnlineMode.ETHERCAT_MODE;
                    }
                    if (EtherCAThandle != IntPtr.Zero)
                        soem_destroy(EtherCAThandle);
                }
            }

            // 若都不是，回傳NONE
            return OnlineMode.NONE;
        }

        /// <summary>
        /// 透過參數中的 com port 進行連線測試，如果連線成功則會回傳 true，失敗的話則會回傳 false
        /// </summary>
        /// <param name="comPort"></param>
        /// <returns></returns>
        private bool TryConnect(string comPort)
        {
            // A true result only means the port opened; the device still has to answer the
            // product-info request below.
            if (this.InitModbus_RTU(comPort))
            {
                // Asks unit 0, the coupler itself, for its product info, retrying tryTimes times.
                ProductInfo_Model productInfo = ((IGeneral)this.m_General).GetProductInfo(0, tryTimes);
                // A null reply or an unknown type both end as an empty name, which counts as
                // failure.
                string moduleName = productInfo != null ? this.ModuleNameConvert(productInfo.Type) : string.Empty;

                if (!string.IsNullOrEmpty(moduleName))
                {
                    // The name is published before returning, because RTU_Mode later uses
                    // FmMain.CurrentOnlineCouplerName to build the coupler's tree entry.
                    FmMain.CurrentOnlineCouplerName = moduleName;
                    return true;
                }
            }

            // Every failure path closes the RTU context here, so the next port in an auto scan
            // starts from a closed state.
            this.m_ModbusCtx.GenDisConnCtxByRTU();
            return false;
        }

        /// <summary>
        /// 初始化 COMPort設定
        /// </summary>
        /// <returns></returns>
        private bool InitModbus_RTU(string COMName)
        {
            // Serial settings are fixed: 115200 baud, 8 data bits, one stop bit and no parity. The
            // final argument is passed through unchanged.
            return this.m_ModbusCtx.GenConnCtxByRTU(COMName, 115200, 8, StopBits.One, Parity.None, 300);
        }

        /// <summary>
        /// 設備連線(使用 Modbus RTU 連接)
        /// </summary>
        public void DeviceConnect()
        {
            // Every return inside this block closes the splash screen first, and the catch also
            // closes it, so a new exit path must do the same or the progress alert stays on
            // screen.
            try
            {
                // ↪ 線程設定
                ShowSplashScreen(tempLangModel.Connecting);

                // ↪ 偵測目前的連線模式
                FmMain.currentOnlineMode = this.CheckOnlineMode();

                // ↪ 如果是 Modbus RTU 模式
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    // Cleared only by the boot-loader "No" branch, and that branch returns before
                    // the flag is read, so on every path that reaches the check below it is still
                    // true.
                    bool isGetFirmwareVersion = true;

                    // ↪ 打印log => 偵測耦合器
                    PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_26);

                    // ↪ 進入Modbus RTU 模式，並送出 0x73 請求，偵測當前系統狀態
                    if (!RTU_Mode())
                    {
                        // ↪ 重製 Online Mode
                        FmMain.currentOnlineMode = OnlineMode.NONE;

                        // ↪ 打印log => 連線失敗
                        PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_23);

                        // ☑ 關閉連線
                        this.m_ModbusCtx.GenDisConnCtxByRTU();
                        // The port is closed directly here instead of through DeviceDisConnect,
                        // because no tree or settings state has been built yet.
                        CloseSplashScreen();
                        return;
                    }
                    // ↪ 畫示意圖
                    this.DiagramPaint();

                    // ↪ 將設備的資訊加載到 Tree List 中
                    moduleTreeList.RefreshDataSource();
                    // At this point the list holds only the coupler entry that RTU_Mode added, so
                    // the tree and diagram show just the coupler until settings are loaded.
                    moduleTreeList.ExpandAll();

                    // Collects warning text from the settings load; an empty string later means
                    // the load succeeded and a success entry is logged instead.
                    string message = string.Empty;
                    // ↪ 發送 61H 指令，讀取當前系統狀態
                    this.CurSystemStatus = ((IGeneral)this.m_General).GetSystemStatus(3);

                    // ↪ 如果是 Boot-Loader 模式，則代表設備正在等待更新 Firmware
                    if (this.CurSystemStatus == SystemStatus.BOOT_LOADER)
                    {
                        // The splash is closed before the dialog so that it does not cover the
                        // question.
                        this.CloseSplashScreen();

                        // ↪ 提示用戶是否進行 Boot-Loader Jump，如果不跳出Boot模式就無法使用軟體。
                        if (this.ShowYesNoMsgWithDontShowAgain(
                            "AppMsg_FirmUpdateNotice",
                            () => this._hideFirmareUpdateMsg,
                            v => this._hideFirmareUpdateMsg = v,
                            m_LocalMessage_Model.MessageInfo_9,
                            m_LocalMessage_Model.MessageInfo_36) == DialogResult.Yes)
                        {
                            // ↪ 發送 62H 指令，切斷主程式
                            bool isJumpSuccessful = ((IGeneral)this.m_General).SetSystemStatus(SystemStatus.APPLICATION_RUNNING, tryTimes);

                            // DeviceDisConnect chooses what to close from
                            // FmMain.currentOnlineMode, and the mode is set to NONE just after it
                            // is called here, so its mode-specific close step still runs.
                            if (!isJumpSuccessful)
                            {
                                // ↪ Log打印失敗
                                PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_11);

                                // ☑ 關閉連線
                                this.DeviceDisConnect(false);
                                // 重設模式
                                FmMain.currentOnlineMode = OnlineMode.NONE;
                                // DeviceDisConnect does not close the splash itself, so it is
                                // closed here before returning.
                                CloseSplashScreen();
                                return;
                            }
                            else
                            {
                                // ↪ 變更系統狀態
                                this.CurSystemStatus = SystemStatus.APPLICATION_RUNNING;

                                // ↪ 打印LOG => Jump到主程式
                                PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_7);
                            }
                        }
                        else
                        {
                            // ↪ 設定不要拿韌體版本
                            isGetFirmwareVersion = false;

                            // ====== ↩ 讀取 Couplers Module 的組態檔 (無法寫入耦合器配置功能參數，只會讀取Slave Module組態檔) ====
                            message = this.RTU_ModuleSettingsLoad(false);
                            // ↪ 初始化 TagInfo
                            this._NemoSeriesBus.TagInfo =
                                    Tag_Info.TagInfoGet(
                                        this._NemoSeriesBusChildList,
                                        this.m_CurrentLanguage);
                            // ↪ 打印log => 結束執行線程。
                            PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);

                            // ↪ 更新視圖顯示
                            this.ModuleSettingsRefresh();

                            // This branch stays in the boot-loader state and only reads slave
                            // settings. It returns before firmware detection and before
                            // EnableAllControl runs, and ModuleSettingsRefresh then takes its
                            // boot-loader path with polling.
                            CloseSplashScreen();
                            return;
                        }
                    }
                    else if (this.CurSystemStatus == SystemStatus.COM_MB_ERROR)
                    {
                        // ↪ 打印log => 錯誤：無法透過COM協議進行網路連線。
                        PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_27);

                        // ☑ 關閉連線
                        this.DeviceDisConnect(false);
                        // ↪ 重設模式
                        FmMain.currentOnlineMode = OnlineMode.NONE;
                        // A Modbus communication error from the status read counts as a failed
                        // connection, handled the same way as a failed jump.
                        CloseSplashScreen();
                        return;
                    }

                    // ↪ 更換 ProcessAlert
                    this.ShowSplashScreen(tempLangModel.ModuleSettingsLoading);

                    // ====== ↩ 讀取 Couplers Module 與 Slave Module 的組態檔 ====
                    message = this.RTU_ModuleSettingsLoad(true);

                    // Only reached when the device is running its application, either from the
                    // start or after a successful jump, so both coupler and slave settings are
                    // read.
                    if (!string.IsNullOrEmpty(message))
                        PrintLog(PrintLog.LogLevel.WARNING, message);
                    else
                        PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);

                    // ↪ 更新視圖顯示
                    this.ModuleSettingsRefresh();

                    // ****以上的動作都確認沒有問題，代表已經確認是否設備在Modbus RTU模式，以及是否需要過Boot-Loader，非Boot-Loader狀態才會執行韌體取得動作****
                    if (isGetFirmwareVersion)
                    {
                        // ↪ 進行Firmware版本取得，並打印進行偵測韌體版本動作的Log。
                        FirmwareVerDetect();
                    }

                    // ↪ 打印log => 結束執行線程。
                    PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                    // Closed before EnableAllControl so that the controls are enabled with no
                    // splash over them.
                    this.CloseSplashScreen();

                    // ↪ 啟用所有輸入框
                    this.EnableAllControl();
                    // The explicit return keeps the RTU path from falling through to the
                    // unknown-error log below.
                    return;
                }
                // ↪ 如果是 EtherCAT 模式
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    // ↪ 進入EtherCAT 模式
                    if (!EtherCAT_Mode())
                    {
                        // ↪ 重製Online Mode
                        FmMain.currentOnlineMode = OnlineMode.NONE;

                        // ↪ 打印log => 連線失敗
                        PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_23);

                        // Only the EtherCAT handle is released on this path; no Modbus context was
                        // opened in this mode.
                        soem_destroy(EtherCAThandle);
                        CloseSplashScreen();
                        return;
                    }

                    // ↪ 更換 ProcessAlert
                    this.ShowSplashScreen(tempLangModel.ModuleSettingsLoading);

                    // ====== ↩ 讀取所有的Module的組態檔 funtion ====
                    string message = this.EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);

                    // ↪ 畫示意圖
                    this.DiagramPaint();

                    // ↪ 將設備的資訊加載到 Tree List 中
                    this.moduleTreeList.RefreshDataSource();
                    // Unlike the RTU path, the settings load runs before the diagram and tree
                    // refresh, so they are drawn with whatever that load put into the list.
                    this.moduleTreeList.ExpandAll();

                    if (!string.IsNullOrEmpty(message))
                        PrintLog(PrintLog.LogLevel.WARNING, message);
                    else
                        PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);

                    // ↪ 更新視圖顯示
                    this.ModuleSettingsRefresh();

                    // ↪ 打印log => 結束執行線程。
                    PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_22);
                    // Same end sequence as the RTU path: log, close the splash, then enable the
                    // inputs.
                    this.CloseSplashScreen();

                    // ↪ 啟用所有輸入框
                    this.EnableAllControl();
                    // Returns so that a successful EtherCAT connection never reaches the
                    // unknown-error log.
                    return;
                }

                // 上述選項均不符合就顯示未知的錯誤
                this.CloseSplashScreen();

                // ↪ 打印log => 失敗
                PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_1);
            }
            catch (Exception ex)
            {
                // Any exception during detection or loading leaves the application offline. The
                // link named by the current mode is closed before the mode is reset.
                if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    soem_destroy(EtherCAThandle);
                }
                else if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    this.m_ModbusCtx.GenDisConnCtxByRTU();
                    this.m_ModbusCtx.GenDisConnCtxBySerialPort();
                }
                FmMain.currentOnlineMode = OnlineMode.NONE;
                this.CloseSplashScreen();

                // ↪ 打印log => 發生未知的錯誤。
                PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_23 + " ,Exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the device list for a serial connection with just the coupler; slave entries
        /// come from the settings load that follows. It always returns true.
        /// </summary>
        private bool RTU_Mode()
        {
            // The backup list and slave info are cleared together with the live list, so no entry
            // from an earlier connection survives a reconnect.
            _NemoSeriesBusChildList.Clear();
            _NemoSeriesBusChildList_Backup.Clear();
            this.m_SlaveInfoList.Clear();

            Guid uid = Guid.NewGuid();
            // The "N" format gives 32 hex digits with no hyphens; this is the ID the tree, the
            // diagram tags and FmMain.CurrentOnlineGUID are matched on.
            string GUID_STR = uid.ToString("N");
            // Setting the current GUID to the coupler makes ModuleSettingsRefresh show the coupler
            // by default after the connect.
            FmMain.CurrentOnlineGUID = GUID_STR;
            // ↪ 獲取耦合器名稱，並添加到設備列表
            _NemoSeriesBusChildList.Add(
                new NemoSeriesBusChild()
                {
                    ID = GUID_STR,
                    ParentID = EditBusGuid,
                    Name = FmMain.CurrentOnlineCouplerName,
                    ModbusID = "0",
                    CurrentNemoModel = new Coupler_Model()
                    {
                        SlotID = "0",
                        ModuleName = FmMain.CurrentOnlineCouplerName,
                    },
                });

            // The caller's failure branch for a false result cannot be reached from this method as
            // written.
            return true;
        }

        /// <summary>
        /// Builds one list entry per EtherCAT slave. Slaves are numbered from 1, and that number is
        /// used as both ModbusID and SlotID.
        /// </summary>
        private bool EtherCAT_Mode()
        {
            _NemoSeriesBusChildList.Clear();
            _NemoSeriesBusChildList_Backup.Clear();
            this.m_SlaveInfoList.Clear();


            try
            {
                // Zero slaves gives an empty list and still returns true.
                int count = soem_slave_count(EtherCAThandle);


                // Numbering starts at 1 and includes count. Each ModbusID is later turned into a
                // byte in the focus handler, so a slave number above 255 would throw there.
                for (int i = 1; i <= count; i++)
                {


                    Guid uid = Guid.NewGuid();
                    string GUID_STR = uid.ToString("N");


                    // The text read from slave i is stored on the model as AsciiInfo and also used
                    // to look up the display name.
                    string Asciiinfo = ReadAsciiBlock(EtherCAThandle, i, 128, 128);

                    // A module with no known name is still added, labelled "Unknown EtherCAT
                    // Module".
                    string DeviceName = GetEtherCATModuleNameFromASCIIInfo(Asciiinfo);




                    // ↪ 獲取耦合器名稱，並添加到設備列表
                    _NemoSeriesBusChildList.Add(
                        new NemoSeriesBusChild()
                        {
                            ID = GUID_STR,
                            ParentID = EditBusGuid,
                            Name = DeviceName,
                            ModbusID = i.ToString(),
                            CurrentNemoModel = new Coupler_Model()
                            {
                                SlotID = i.ToString(),
                                ModuleName = DeviceName,
                                AsciiInfo = Asciiinfo,
                            },
                        });



                }

                // Returns true once every slave has been added; any exception while reading,
                // including a null text reaching the name lookup, is turned into false instead.
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }


        }


        /// <summary>
        /// 取得EtherCAT模組名稱
        /// </summary>
        /// <param name="asciiInfo"></param>
        /// <returns></returns>
        public string GetEtherCATModuleNameFromASCIIInfo(string asciiInfo)
        {
            // 這裡根據不同的ASCII信息返回相應的模組名稱



            if (asciiInfo.Contains("GF2-C002T"))
            {
                // Checks are substring matches taken in order, so a longer name must be tested
                // before any shorter name it contains.
                return "GF2-C002T";
            }
            else if (asciiInfo.Contains("GX-CL120-S"))
            {
                // "GX-CL120-S" is checked before "GX-CL120" because text containing "GX-CL120-S"
                // also contains "GX-CL120" and would otherwise be reported as the shorter model.
                return "GX-CL120-S";
            }
            else if (asciiInfo.Contains("GX-CL120"))
            {
                return "GX-CL120";
            }
            else if (asciiInfo.Contains("GFNC-1A3AD"))
            {
                // The six names ending in "AD" come before the matching names without "AD". For
                // example, text with "GFNC-1A3AD" also contains "GFNC-1A3A", so testing the
                // shorter name first would return the wrong model.
                return "GFNC-1A3AD";
            }
            else if (asciiInfo.Contains("GFNC-2A4AD"))
            {
                return "GFNC-2A4AD";
            }
            else if (asciiInfo.Contains("GFNC-1A1AD"))
            {
                return "GFNC-1A1AD";
            }
            else if (asciiInfo.Contains("GFNC-2A2AD"))
            {
                return "GFNC-2A2AD";
            }
            else if (asciiInfo.Contains("GFNC-3A3AD"))
            {
                return "GFNC-3A3AD";
            }
            else if (asciiInfo.Contains("GFNC-4A4AD"))
            {
                return "GFNC-4A4AD";
            }
            else if (asciiInfo.Contains("GFNC-1A3A"))
            {
                return "GFNC-1A3A";
            }
            else if (asciiInfo.Contains("GFNC-2A4A"))
            {
                return "GFNC-2A4A";
            }
            else if (asciiInfo.Contains("GFNC-1A1A"))
            {
                return "GFNC-1A1A";
            }
            else if (asciiInfo.Contains("GFNC-2A2A"))
            {
                return "GFNC-2A2A";
            }
            else if (asciiInfo.Contains("GFNC-3A3A"))
            {
                return "GFNC-3A3A";
            }
            else if (asciiInfo.Contains("GFNC-4A4A"))
            {
                return "GFNC-4A4A";
            }


            else
            {
                // Returned for any text that matches no known name. A null argument throws on the
                // first Contains call.
                return "Unknown EtherCAT Module";
            }
        }

        /// <summary>
        /// 與設備斷開連線
        /// </summary>
        public void DeviceDisConnect(bool isShowLog = true)
        {
            // ↪ 停用 GetMataCoupler60H 定期查詢
            this.timer1.Dispose();

            // ↪ 重設連線狀態
            this.CurSystemStatus = SystemStatus.NULL;

            // 模組設定參數取得狀態
            this.IsReadCouplerSettings = false;
            // Both flags are cleared so that the next connect starts with no settings marked as
            // read, which ModuleSettingsRefresh uses to decide whether to show the digital layout.
            this.IsReadSlaveSettings = false;


            // ↪ 模組選擇 Null
            this.IsModuleNull = true;
            // Hides the digital-coupler settings area; the cached visibility flag keeps this a
            // no-op when it is already hidden.
            this.SwitchNemoDigitalLayout(false);

            // ↪ 清空裝置列表
            FmMain.m_NemoSeriesOnlineBus[0].NemoSeriesBusChildList.Clear();
            // Index 0 of the shared online bus list has to exist, or this line throws before any
            // link is closed.
            _NemoSeriesBusChildList.Clear();
            _NemoSeriesBusChildList_Backup.Clear();

            // ↪ 將設備的資訊加載到 Tree List 中
            moduleTreeList.RefreshDataSource();
            // Refreshing after the lists are cleared empties the tree before the link is closed.
            moduleTreeList.ExpandAll();

            // ↪ step. 依模式關閉 Modbus / SOEM
            if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)  // EtherCAT
            {
                // ↪ 停止 Cycle 交互
                soem_destroy(EtherCAThandle);
            }
            else if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)  //  RTU
            {
                // Both the RTU context and the underlying serial port are closed so that the COM
                // port can be reopened by the next connect.
                this.m_ModbusCtx.GenDisConnCtxByRTU();

                // ↪ 確保關閉端口鏈接
                this.m_ModbusCtx.GenDisConnCtxBySerialPort();
            }


            // ↪ 啟用遠端輸入框與Ribbon
            this.m_RibbonControl.Enabled = true;
            // The ribbon and inputs are enabled again whatever state the connection ended in.
            this.moduleTreeList.Enabled = true;
            this.dc_ModulePlan.Enabled = true;
            this.gpModuleSetting.Enabled = true;

            // ↪ 初始化NavBar選項
            this.IniNavEnable();

            // ↪ 重製進度條
            this.m_BarProgress.EditValue = 0;
            // The progress bar is reset to 0 before it is hidden, so the next operation starts
            // from empty.
            this.m_BarStatus.Visibility = BarItemVisibility.Never;
            this.m_BarProgress.Visibility = BarItemVisibility.Never;
            // Restores the default group title in the current language.
            this.gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle;

            // The same disconnect message is logged either way; only the level changes. Callers on
            // failure paths pass false so that it is logged as an error.
            if (isShowLog)
                PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_8);
            else
                PrintLog(PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_8);
            
            // Runs last, after the lists and links have been cleared.
            this.DeleteModuleList();
        }

        /// <summary>
        /// Keeps the FmMain globals, the diagram selection and the settings panel in step with the
        /// focused tree node.
        /// </summary>
        private void moduleTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // A null node or refocusing the same node does nothing, and timer1 keeps running in
            // that case.
            if (e.Node == null || e.Node == e.OldNode) return;

            // Polling stops before the background check, so a focus change always halts timer1,
            // even when it is ignored; ModuleSettingsRefresh restarts it only in the boot-loader
            // case.
            timer1.Stop();
            // If a drag/download operation is currently running, ignore focus changes
            // to prevent tearing down or rebinding UI while the background thread is
            // actively reading/writing device and progress properties.
            if (this.IsBackgroundWorking)
            {
                return;
            }
            // Set for the whole switch and cleared in finally, so an early return or an exception
            // cannot leave it set.
            _isSwitchingModule = true;
            try
            {
                NemoSeriesBusChild bus = this.moduleTreeList.GetDataRecordByNode(e.Node) as NemoSeriesBusChild;
                // Nodes whose record is not a NemoSeriesBusChild are ignored, and CurFocusChild
                // keeps its previous value.
                if (bus == null) return;
                CurFocusChild = bus;

                // ✅ 取得目前選中的模組名稱
                string currentModuleName = bus.Name;

                // ✅ 儲存目前模組資訊到全局變數（用於 EtherCAT 等模式）
                FmMain.CurrentOnlineModuleName = currentModuleName;
                // ModbusID holds "0" for the serial coupler and the slave number for EtherCAT. A
                // value that is not a number, or is above 255, throws here.
                FmMain.CurrentModbusID = Convert.ToByte(bus.ModbusID);
                // Updating the current GUID is what makes ModuleSettingsRefresh below show this
                // module.
                FmMain.CurrentOnlineGUID = bus.ID;

                string selectedModuleID = bus.ID;

                // Efficiently focus the diagram item by iterating items and comparing stored module GUIDs
                if (this.dc_ModulePlan.Items.Count > 0)
                {

                    // The diagram's first item is expected to be a list whose children carry a
                    // ModulePictureInfo_Model in Tag, with the same ID as the tree record.
                    var container = this.dc_ModulePlan.Items[0] as DevExpress.XtraDiagram.DiagramList;
                    if (container != null && container.Items.Count > 0)
                    {
                        DiagramItem foundItem = null;
                        foreach (var item in container.Items)
                        {
                            var info = item.Tag as i_Designer.Service.ModuleSettingService.Models.General.ModulePictureInfo_Model;
                            if (info != null && info.ID == selectedModuleID)
                            {
                                // Stops at the first match; IDs are fresh GUIDs per entry, so only
                                // one item is expected to match.
                                foundItem = item; break;
                            }
                        }

                        if (foundItem != null)
                        {
                            var primary = (this.dc_ModulePlan.PrimarySelection as DevExpress.XtraDiagram.DiagramItem)?.Tag
                                as i_Designer.Service.ModuleSettingService.Models.General.ModulePictureInfo_Model;
                            // The item is selected only when the primary selection is a different
                            // module, which avoids a redundant selection when the diagram already
                            // shows this one.
                            if (primary?.ID != selectedModuleID)
                            {
                                try
                                {
                                    // Raised during SelectItem so that code reacting to the
                                    // diagram selection can tell the change came from the tree;
                                    // the finally block clears it even if selection throws.
                                    this._isUpdatingFromTreeList = true;
                                    this.dc_ModulePlan.SelectItem(foundItem);
                                }
                                finally
                                {
                                    this._isUpdatingFromTreeList = false;
                                }
                            }
                        }
                    }
                }

                // Marks that a module is selected before the panel is refreshed.
                IsModuleNull = false;
                ModuleSettingsRefresh();

            }
            finally
            {
                _isSwitchingModule = false;
            }
        }

        /// <summary>
        /// 刷新參數設定介面為目前選擇Module
        /// </summary>
        public void ModuleSettingsRefresh()
        {
            // Looks up the module by FmMain.CurrentOnlineGUID, which RTU_Mode and the focus
            // handler set. If no entry has that ID, the panel is left as it is.
            NemoSeriesBusChild busChild = this._NemoSeriesBusChildList.Find(chlid => chlid.ID == FmMain.CurrentOnlineGUID);

            if (busChild == null)
                return;


            // * ↪ 判斷是否需要顯示数位耦合器設定區域


            // * ↪ 設定上方標頭是否切換隱藏值
            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE && this.CurSystemStatus == SystemStatus.APPLICATION_RUNNING && !this.IsReadCouplerSettings)
            {
                // On a serial link whose application is running but whose coupler settings have
                // not been read, there is nothing to show yet, so the area stays hidden and the
                // controls are not re-enabled.
                this.SwitchNemoDigitalLayout(false);
                return;
            }
            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE && this.IsReadCouplerSettings == false && this.IsReadSlaveSettings == true)
            {
                // On EtherCAT the area is hidden when slave settings were read but coupler
                // settings were not.
                this.SwitchNemoDigitalLayout(false);
                return;
            }
            else
            {
                // Every other case shows the area, including the serial boot-loader state, where
                // the coupler settings flag is not checked.
                this.SwitchNemoDigitalLayout(true);
            }

            // ↪ 調整 數位 I/O 耦合器 介面
            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                if (this.CurSystemStatus == SystemStatus.BOOT_LOADER)
                {
                    // The boot-loader view loads tag info and the polling grid, and starts timer1
                    // for periodic status polling.
                    this.ucNemoSeries_Digital.InitializeInfo(busChild.CurrentNemoModel);
                    this.ucNemoSeries_Digital.InitializeTagInfo(this._NemoSeriesBus.TagInfo);
                    this.ucNemoSeries_Digital.LoadPollingStatusToGridView();
                    this.timer1.Start();
                }
                else if (this.CurSystemStatus == SystemStatus.APPLICATION_RUNNING)
                {
                    // The application-running view shows the model's stored data and does not
                    // start polling.
                    this.ucNemoSeries_Digital.InitializeInfo(busChild.CurrentNemoModel);
                    this.ucNemoSeries_Digital.LoadModelDataToGridView();
                }
            }
            // ↪ 調整 EtherCAT 耦合器 介面
            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                this.ucNemoSeries_Digital.InitializeInfo(busChild.CurrentNemoModel);
                this.ucNemoSeries_Digital.LoadModelDataToGridView();
            }


            // Reached only when the layout is shown; the hidden-layout returns above skip it.
            this.EnableAllControl();
        }

        /// <summary>
        /// Shows or hides the digital-coupler group inside gpModuleSetting and caches the result in
        /// _isNemoDigitalLayoutVisible.
        /// </summary>
        private void SwitchNemoDigitalLayout(bool visible)
        {
            // The cached flag avoids hiding an item that is already hidden or restoring one that
            // is already shown.
            if (this._isNemoDigitalLayoutVisible == visible)
            {
                return;
            }

            // Batching between BeginUpdate and EndUpdate makes the hide or restore apply as one
            // layout pass; finally makes sure EndUpdate still runs if it throws.
            this.layoutControl1.BeginUpdate();
            try
            {
                if (visible)
                {
                    this.lyDetailNemoDigital.RestoreFromCustomization(this.gpModuleSetting);
                }
                else
                {
                    this.lyDetailNemoDigital.HideToCustomization();
                }

                // The flag is only updated after the layout call has succeeded, so a failed call
                // leaves the cache matching the old state.
                this._isNemoDigitalLayoutVisible = visible;
            }
            finally
            {
                this.layoutControl1.EndUpdate();
            }
        }

        /// <summary>
        /// 強制重讀參數類別
        /// </summary>
        public void Reload()
        {
            string message = string.Empty;

            // ↪ 更換 ProcessAlert
            this.ShowSplashScreen(tempLangModel.Reloading);

            // A serial reload reads both coupler and slave settings again, while an EtherCAT
            // reload passes Single.
            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
                message = this.RTU_ModuleSettingsLoad(true);
               
            }
            else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
                message = this.EtherCAT_ModuleSettingsLoad(ENUM_RelodType.Single);
            
            }


            // With no active mode, no load runs and message stays empty, so the success entry is
            // still logged.
            if (!string.IsNullOrEmpty(message))
                PrintLog(PrintLog.LogLevel.WARNING, message);
            else
                PrintLog(PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);

            // The splash is closed before the refresh so that the redrawn panel is not covered.
            this.CloseSplashScreen();

            // ↪ 更新視圖顯示
            this.ModuleSettingsRefresh();
        }

        /// <summary>
        /// Maps a coupler type code from the product-info reply to a model name; TryConnect counts
        /// only a non-empty result as a found coupler.
        /// </summary>
        private string ModuleNameConvert(ushort? moduleSN)
        {
            string moduleName = string.Empty;

            // A null code skips the switch and returns the empty string.
            if (moduleSN != null)
            {
                switch (moduleSN)
                {
                    //↩ 數位模組
                    case 0xD201: moduleName = "GFNB-1A3AD"; break; // 53761
                    case 0xD202: moduleName = "GFNB-2A4AD"; break; // 53762
                    case 0xD203: moduleName = "GFNB-1A1AD"; break; // 53763
                    case 0xD204: moduleName = "GFNB-2A2AD"; break; // 53764
                    case 0xD205: moduleName = "GFNB-3A3AD"; break; // 53765
                    case 0xD206: moduleName = "GFNB-4A4AD"; break; // 53766
                    case 0xD301: moduleName = "GFNC-1A3AD"; break; // 54017
                    case 0xD302: moduleName = "GFNC-2A4AD"; break; // 54018
                    case 0xD303: moduleName = "GFNC-1A1AD"; break; // 54019
                    case 0xD304: moduleName = "GFNC-2A2AD"; break; // 54020
                    case 0xD305: moduleName = "GFNC-3A3AD"; break; // 54021
                    case 0xD306: moduleName = "GFNC-4A4AD"; break; // 54022
                    case 0xD401: moduleName = "GFNF-1A3AD"; break; // 54273
                    case 0xD402: moduleName = "GFNF-2A4AD"; break; // 54274
                    case 0xD403: moduleName = "GFNF-1A1AD"; break; // 54275
                    case 0xD404: moduleName = "GFNF-2A2AD"; break; // 54276
                    case 0xD405: moduleName = "GFNF-3A3AD"; break; // 54277
                    case 0xD406: moduleName = "GFNF-4A4AD"; break; // 54278
                    case 0xD501: moduleName = "GFND-1A3AD"; break; // 54529
                    case 0xD502: moduleName = "GFND-2A4AD"; break; // 54530
                    case 0xD503: moduleName = "GFND-1A1AD"; break; // 54531
                    case 0xD504: moduleName = "GFND-2A2AD"; break; // 54532
                    case 0xD505: moduleName = "GFND-3A3AD"; break; // 54533
                    case 0xD506: moduleName = "GFND-4A4AD"; break; // 54534
                    //↪ 無拉弓
                    case 0xD281: moduleName = "GFNB-1A3A"; break; // 53889
                    case 0xD282: moduleName = "GFNB-2A4A"; break; // 53890
                    case 0xD283: moduleName = "GFNB-1A1A"; break; // 53891
                    case 0xD284: moduleName = "GFNB-2A2A"; break; // 53892
                    case 0xD285: moduleName = "GFNB-3A3A"; break; // 53893
                    case 0xD286: moduleName = "GFNB-4A4A"; break; // 53894
                    case 0xD381: moduleName = "GFNC-1A3A"; break; // 54145
                    case 0xD382: moduleName = "GFNC-2A4A"; break; // 54146
                    case 0xD383: moduleName = "GFNC-1A1A"; break; // 54147
                    case 0xD384: moduleName = "GFNC-2A2A"; break; // 54148
                    case 0xD385: moduleName = "GFNC-3A3A"; break; // 54149
                    case 0xD386: moduleName = "GFNC-4A4A"; break; // 54150
                    case 0xD481: moduleName = "GFNF-1A3A"; break; // 54401
                    case 0xD482: moduleName = "GFNF-2A4A"; break; // 54402
                    case 0xD483: moduleName = "GFNF-1A1A"; break; // 54403
                    case 0xD484: moduleName = "GFNF-2A2A"; break; // 54404
                    case 0xD485: moduleName = "GFNF-3A3A"; break; // 54405
                    case 0xD486: moduleName = "GFNF-4A4A"; break; // 54406
                    case 0xD581: moduleName = "GFND-1A3A"; break; // 54657
                    case 0xD582: moduleName = "GFND-2A4A"; break; // 54658
                    case 0xD583: moduleName = "GFND-1A1A"; break; // 54659
                    case 0xD584: moduleName = "GFND-2A2A"; break; // 54660
                    case 0xD585: moduleName = "GFND-3A3A"; break; // 54661
                    case 0xD586: moduleName = "GFND-4A4A"; break; // 54662
                    case 0xD681: moduleName = "GFNH-1A3A"; break; // 54913
                    case 0xD682: moduleName = "GFNH-2A4A"; break; // 54914
                    case 0xD683: moduleName = "GFNH-1A1A"; break; // 54915
                    case 0xD684: moduleName = "GFNH-2A2A"; break; // 54916
                    case 0xD685: moduleName = "GFNH-3A3A"; break; // 54917
                    case 0xD686: moduleName = "GFNH-4A4A"; break; // 54918
                    case 0xD781: moduleName = "GFNK-1A3A"; break; // 55169
                    case 0xD782: moduleName = "GFNK-2A4A"; break; // 55170
                    case 0xD783: moduleName = "GFNK-1A1A"; break; // 55171
                    case 0xD784: moduleName = "GFNK-2A2A"; break; // 55172
                    case 0xD785: moduleName = "GFNK-3A3A"; break; // 55173
                    case 0xD786: moduleName = "GFNK-4A4A"; break; // 55174
                    case 0xD787: moduleName = "GFNK-183C"; break; // 55175
                    case 0xD788: moduleName = "GFNK-1C38"; break; // 55176
                    //  ================== 混合型 數位模組
                    case 0xD101: moduleName = "GFNA-1862D"; break; // 53505
                    case 0xD102: moduleName = "GFNA-1862N"; break; // 53506
                    case 0xD103: moduleName = "GFNA-1834D"; break; // 53507
                    case 0xD104: moduleName = "GFNA-1834N"; break; // 53508
                    case 0xD105: moduleName = "GFNA-2844D"; break; // 53509
                    case 0xD106: moduleName = "GFNA-2844N"; break; // 53510
                    case 0xD107: moduleName = "GFNA-1852D"; break; // 53511
                    case 0xD108: moduleName = "GFNA-1852N"; break; // 53512
                    //↪ Slave耦合器
                    case 0xD109: moduleName = "GFNC-1838D"; break; // 53513
                    case 0xD110: moduleName = "GFNC-2848D"; break; // 53520

                    // Any code not listed gives an empty name, which TryConnect treats as no
                    // coupler on that port.
                    default: moduleName = string.Empty; break;
                }
            }

            return moduleName;
        }
    }
}
