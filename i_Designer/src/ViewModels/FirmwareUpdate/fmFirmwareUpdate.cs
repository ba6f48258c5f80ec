/*
 * Finds which connected bus modules report an older firmware than the per-module newest versions
 * in a local JSON table, lists them in a grid with a check column, and flashes the ticked ones one
 * at a time from local .bin files. The caller sets the dialog up with InisplashScreenManager, one
 * IniSeries overload and IniLanguage, then calls the matching ModuleFirmwareDetect, which reports
 * whether anything can be updated. Each module is flashed in three runs of one BackgroundWorker:
 * m_CurrentProcessTag names the stage, and RunWorkerCompleted moves from FirmwareUpdate_1 to _2 to
 * _3 and then on to the next module. The stages pass data through fields such as CurrentUpdateID,
 * readBinData, ProgressPercentage and the error fields, not through arguments. After the last
 * module, a failure or a cancel, SystemReset restarts and re-pairs the bus, and the owning
 * online-setting view reloads its module settings.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.CSeries;
using Fentavex.idesigner.FENTAVEXLib.NemoSeries;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.FirmwareUpdateService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.CSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.GXSeries;
using i_Designer.ViewModels.OnlineModuleSetting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Text.Json;
using System.IO;

namespace i_Designer.ViewModels.FirmwareUpdate
{
    internal partial class fmFirmwareUpdate : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /*宣告類別*/
        #region[Private]
        private SplashScreenManager _splashScreenManager;

        /// <summary>
        /// Rows shown in the grid, one per module with newer firmware. ModuleFirmwareDetect
        /// rebuilds it and the worker stages read it. When a run ends it is replaced by a filtered
        /// copy that holds only rows not yet marked completed, and the grid is bound to that copy.
        /// </summary>
        private List<OnlineFirmwareUpdate_Model> _OnlineUpdateSourceList = new List<OnlineFirmwareUpdate_Model>();

        /// <summary>
        /// Parsed contents of NewestFirmVerInfo.json. It is static, so every instance of the dialog
        /// shares it, and each ModuleFirmwareDetect call overwrites it before
        /// LocalFirmwareUpdateDetect looks modules up in it by exact name.
        /// </summary>
        private static List<LocalFirmwareUpdate_Model> LocalFirmwareInfo = new List<LocalFirmwareUpdate_Model>();

        /// <summary>
        /// Serial port name taken from the series-specific application setting in IniSeries. Every
        /// reconnect in the update and reset steps opens this port at 115200 baud, 8 data bits, no
        /// parity and one stop bit.
        /// </summary>
        private string ComName = string.Empty;

        /// <summary>
        /// Copied from the online view in IniSeries, then overwritten each time GetSystemStatus is
        /// read during factory-reset handling and in SystemReset.
        /// </summary>
        private SystemStatus CurSystemStatus;

        /// <summary>
        /// Modbus context taken from the online view. m_Firmware, m_General and m_CM111 are built
        /// on it, and the update switches it between its RTU connection and a serial-port
        /// connection.
        /// </summary>
        private ModbusRTUCtx m_ModbusCtx;

        /// <summary>
        /// Series-specific command sets chosen by whichever IniSeries overload ran. m_Firmware
        /// carries the numbered update steps; m_General carries the status, pairing and reset
        /// commands.
        /// </summary>
        private IFirmware m_Firmware;
        private IGeneral m_General;
        /// <summary>
        /// Created only by the GX overload of IniSeries, and used only when a GX-CM111 module must
        /// be reconfigured after a factory reset.
        /// </summary>
        private GX_CM111 m_CM111;

        /// <summary>
        /// Only the view passed to IniSeries is set. FmMain.CurrentFeature decides which view is
        /// reloaded, refreshed or disconnected after an update.
        /// </summary>
        private UcCSeriesOnlineArticle _CSeriesOnlineArticle;
        private UcNemoSeriesOnlineArticle _NemoSeriesOnlineArticle;
        private UcGXSeriesOnlineArticle _GXSeriesOnlineArticle;

        /// <summary>
        /// Localised texts loaded by IniLanguage. tempLangModel holds the dialog captions and
        /// button texts; m_LocalMessageLangModel holds the message-box texts.
        /// </summary>
        private FormFirmwareUpdate_Model tempLangModel;
        private LocalMessage_Model m_LocalMessageLangModel;

        /// <summary>
        /// Outcome flags shared by the worker stages and RunWorkerCompleted. isOpenFileSuccessed
        /// separates a file-read failure from a device failure, and isUpdateCanceled marks a user
        /// cancel. isUpdateing switches the button between start and stop and blocks grid editing.
        /// </summary>
        private bool isOpenFileSuccessed;
        private bool isUpdateCanceled;
        private bool isUpdateSuccess;
        private bool isUpdateing;

        /// <summary>
        /// FirmwareUpdate_1 reads the whole .bin file into readBinData. readBinLength is the file
        /// length minus 32; it sets the 32-byte block count and the length passed to the final
        /// transfer step in FirmwareUpdate_2.
        /// </summary>
        private int readBinLength;
        private byte[] readBinData;
        public FileStream m_FS;
        public BinaryReader m_BR;

        /// <summary>
        /// UpdateModuleCount is the number of ticked modules, and updateModuleIndex is the 1-based
        /// position shown as "(index/count)". ProgressPercentage is the running value reported to
        /// the progress bar; it restarts at 0 for each module.
        /// </summary>
        private int UpdateModuleCount;
        private int ProgressPercentage;
        private int updateModuleIndex;

        /// <summary>
        /// Details of the module being flashed, copied from its grid row by FirmwareUpdate_1. The
        /// later stages and SystemReset read them, and ID 0 takes separate branches in step 1, step
        /// 8 and SystemReset.
        /// </summary>
        private byte CurrentUpdateID;
        private string CurrentUpdateModule = string.Empty;
        private string CurrentUpdateModuleNewestFirmwareVersion = string.Empty;
        private bool CurrentUpdateModuleNeedFactoryReset;

        /// <summary>
        /// The stage that fails sets the code, and messages show it in hex: 18 appears as 0x12 and
        /// 4195 as 0x1063. FirmwareUpdateErrorReason keeps the exception message from the file read
        /// or from SystemReset.
        /// </summary>
        private ushort FirmwareUpdateErrorCode;
        private string FirmwareUpdateErrorReason;
        /// <summary>
        /// Set when SystemReset fails after a cancel or at the end of a run, so FormClosing closes
        /// the dialog without asking about remaining modules.
        /// </summary>
        private bool IsResetFail;

        /// <summary>
        /// Stage the next worker run executes: "FirmwareUpdate_1", "FirmwareUpdate_2" or
        /// "FirmwareUpdate_3". Any other value makes DoWork do nothing.
        /// </summary>
        private string m_CurrentProcessTag = string.Empty;
        #endregion

        public fmFirmwareUpdate()
        {
            InitializeComponent();
        }

        /*宣告方法*/
        #region[Private]
        //初始化
        public void InisplashScreenManager(SplashScreenManager splashScreenManager)
        {
            // ModuleFirmwareDetect, the update button and RunWorkerCompleted all use the wait-form
            // manager stored here, so this must be called before any of them.
            _splashScreenManager = splashScreenManager;
        }

        public void IniSeries(UcCSeriesOnlineArticle ucCSeriesOnlineArticle)
        {
            // Binds the dialog to a C-series view: its Modbus context and current system status,
            // the C-series firmware and general command sets, and the C-series port name. m_CM111
            // stays unset on this path.
            _CSeriesOnlineArticle = ucCSeriesOnlineArticle;
            m_ModbusCtx = _CSeriesOnlineArticle.m_ModbusCtx;
            CurSystemStatus = ucCSeriesOnlineArticle.CurSystemStatus;
            m_Firmware = new C_Firmware(m_ModbusCtx);
            m_General = new C_General(m_ModbusCtx);
            ComName = Properties.Settings.Default.CSeriesDeviceComName;
        }

        public void IniSeries(UcNemoSeriesOnlineArticle ucNemoSeriesOnlineArticle)
        {
            // Same binding as the C-series overload, with the Nemo command sets and the Nemo port
            // name.
            _NemoSeriesOnlineArticle = ucNemoSeriesOnlineArticle;
            m_ModbusCtx = _NemoSeriesOnlineArticle.m_ModbusCtx;
            CurSystemStatus = _NemoSeriesOnlineArticle.CurSystemStatus;
            m_Firmware = new Nemo_Firmware(m_ModbusCtx);
            m_General = new Nemo_General(m_ModbusCtx);
            ComName = Properties.Settings.Default.NemoSeriesDeviceComName;
        }

        public void IniSeries(UcGXSeriesOnlineArticle ucGXSeriesOnlineArticle)
        {
            // Same binding for the GX series. This overload also creates the GX-CM111 command set
            // that FirmwareUpdate_3 needs to restore a CM111's configuration.
            _GXSeriesOnlineArticle = ucGXSeriesOnlineArticle;
            m_ModbusCtx = _GXSeriesOnlineArticle.m_ModbusCtx;
            CurSystemStatus = _GXSeriesOnlineArticle.CurSystemStatus;
            m_Firmware = new GX_Firmware(m_ModbusCtx);
            m_General = new GX_General(m_ModbusCtx);
            m_CM111 = new GX_CM111(m_ModbusCtx);
            ComName = Properties.Settings.Default.GXSeriesDeviceComName;
        }

        public void IniLanguage(Language_ENUM ENUMlanguage)
        {
            // Loads the dialog and message texts for the language and applies the captions. Call
            // it before ModuleFirmwareDetect, which shows messages from m_LocalMessageLangModel,
            // and before the update button is used, since the button's text alternates between
            // Update and StopUpdate.
            tempLangModel = new FormFirmwareUpdate_Info().DoLanguage(ENUMlanguage) as FormFirmwareUpdate_Model;
            m_LocalMessageLangModel = new LocalMessage_Info().DoLanguage(ENUMlanguage) as LocalMessage_Model;

            this.Text = tempLangModel.FormText;
            colModbusStation.Caption = tempLangModel.ModbusStation;
            colModuleName.Caption = tempLangModel.ModbusName;
            colCurrentFirmwareVer.Caption = tempLangModel.CurrentFirmwareVer;
            colNewestFirmwareVer.Caption = tempLangModel.NewestFirmwareVer;
            btn_Update.Text = tempLangModel.Update;
        }

        //偵測模組是否需要更新韌體
        public bool ModuleFirmwareDetect(List<CSeriesBusChild> cSeriesBusChildList)
        {
            LocalFirmwareInfo = JsonSerializer.Deserialize<List<LocalFirmwareUpdate_Model>>(File.ReadAllText(Application.StartupPath + @"\firm\localupdatefile\NewestFirmVerInfo.json"));
            _OnlineUpdateSourceList.Clear();

            // Only listed modules are counted, so rows are numbered 1, 2, 3 without gaps even when
            // modules in between are skipped.
            int updateIndex = 1;
            for (int i = 0; i < cSeriesBusChildList.Count; i++)
            {
                if (cSeriesBusChildList[i] == null)
                {
                    this.DialogResult = DialogResult.No;
                    this.Close();
                    return false;
                }

                // Entries whose name contains "Sub" are never offered for update. On the GX
                // series, the child entries that FirmwareUpdate_3 rewrites carry such names.
                if (cSeriesBusChildList[i].Name.Contains("Sub"))
                    continue;

                // Only a HaveNewerFirmVer result adds a row; format errors and up-to-date modules
                // are dropped without notice. New rows start ticked and not completed.
                if (LocalFirmwareUpdateDetect(cSeriesBusChildList[i].Name, cSeriesBusChildList[i].CurrentFirmVer, out string tempNewestFirmwareVersion) == FirmVerUpdate_ENUM.HaveNewerFirmVer)
                {
                    _OnlineUpdateSourceList.Add(new OnlineFirmwareUpdate_Model
                    {
                        onlineUpdateIndex = updateIndex,
                        onlineUpdateID = cSeriesBusChildList[i].ModbusID,
                        onlineUpdateModuleName = cSeriesBusChildList[i].Name,
                        onlineUpdateCurrentFirmwareVer = cSeriesBusChildList[i].CurrentFirmVer,
                        onlineUpdateNewestFirmwareVer = tempNewestFirmwareVersion,
                        onlineUpdateModuleUpdateCompleted = false,
                        onlineUpdateSelected = true
                    });
                    updateIndex++;
                }
            }

            // The wait form is closed if it is showing, so the information message below is not
            // hidden behind it.
            if (_splashScreenManager.IsSplashFormVisible)
                _splashScreenManager.CloseWaitForm();

            // True means at least one module can be updated. False means nothing is newer and the
            // user has already been told.
            if (_OnlineUpdateSourceList.Count > 0)
                return true;

            XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_37, m_LocalMessageLangModel.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        public bool ModuleFirmwareDetect(List<NemoSeriesBusChild> nemoSeriesBusChildList)
        {
            // Nemo variant of the same flow as the C-series overload, except that no entries are
            // skipped by name.
            LocalFirmwareInfo = JsonSerializer.Deserialize<List<LocalFirmwareUpdate_Model>>(File.ReadAllText(Application.StartupPath + @"\firm\localupdatefile\NewestFirmVerInfo.json"));
            _OnlineUpdateSourceList.Clear();

            int updateIndex = 1;
            for (int i = 0; i < nemoSeriesBusChildList.Count; i++)
            {
                if (nemoSeriesBusChildList[i] == null)
                {
                    this.DialogResult = DialogResult.No;
                    this.Close();
                    return false;
                }

                if (LocalFirmwareUpdateDetect(nemoSeriesBusChildList[i].Name, nemoSeriesBusChildList[i].CurrentFirmVer, out string tempNewestFirmwareVersion) == FirmVerUpdate_ENUM.HaveNewerFirmVer)
                {
                    _OnlineUpdateSourceList.Add(new OnlineFirmwareUpdate_Model
                    {
                        onlineUpdateIndex = updateIndex,
                        onlineUpdateID = nemoSeriesBusChildList[i].ModbusID,
                        onlineUpdateModuleName = nemoSeriesBusChildList[i].Name,
                        onlineUpdateCurrentFirmwareVer = nemoSeriesBusChildList[i].CurrentFirmVer,
                        onlineUpdateNewestFirmwareVer = tempNewestFirmwareVersion,
                        onlineUpdateModuleUpdateCompleted = false,
                        onlineUpdateSelected = true
                    });
                    updateIndex++;
                }
            }

            if (_splashScreenManager.IsSplashFormVisible)
                _splashScreenManager.CloseWaitForm();

            if (_OnlineUpdateSourceList.Count > 0)
                return true;

            XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_37, m_LocalMessageLangModel.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        public bool ModuleFirmwareDetect(List<GXSeriesBusChild> gxSeriesBusChildList)
        {
            // GX variant of the same flow as the C-series overload, including the skip of names
            // that contain "Sub".
            LocalFirmwareInfo = JsonSerializer.Deserialize<List<LocalFirmwareUpdate_Model>>(File.ReadAllText(Application.StartupPath + @"\firm\localupdatefile\NewestFirmVerInfo.json"));
            _OnlineUpdateSourceList.Clear();

            int updateIndex = 1;
            for (int i = 0; i < gxSeriesBusChildList.Count; i++)
            {
                if (gxSeriesBusChildList[i] == null)
                {
                    this.DialogResult = DialogResult.No;
                    this.Close();
                    return false;
                }

                if (gxSeriesBusChildList[i].Name.Contains("Sub"))
                    continue;

                if (LocalFirmwareUpdateDetect(gxSeriesBusChildList[i].Name, gxSeriesBusChildList[i].CurrentFirmVer, out string tempNewestFirmwareVersion) == FirmVerUpdate_ENUM.HaveNewerFirmVer)
                {
                    _OnlineUpdateSourceList.Add(new OnlineFirmwareUpdate_Model
                    {
                        onlineUpdateIndex = updateIndex,
                        onlineUpdateID = gxSeriesBusChildList[i].ModbusID,
                        onlineUpdateModuleName = gxSeriesBusChildList[i].Name,
                        onlineUpdateCurrentFirmwareVer = gxSeriesBusChildList[i].CurrentFirmVer,
                        onlineUpdateNewestFirmwareVer = tempNewestFirmwareVersion,
                        onlineUpdateModuleUpdateCompleted = false,
                        onlineUpdateSelected = true
                    });
                    updateIndex++;
                }
            }

            if (_splashScreenManager.IsSplashFormVisible)
                _splashScreenManager.CloseWaitForm();

            if (_OnlineUpdateSourceList.Count > 0)
                return true;

            XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_37, m_LocalMessageLangModel.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        //檢查是否有新韌體版本
        private FirmVerUpdate_ENUM LocalFirmwareUpdateDetect(string moduleName, string currentFirmVer, out string tempNewestFirmwareVersion)
        {
            // Compares a module's reported version "a.b.c.r" with its listed newest version. The
            // first number picks the field (1 ST, 2 GD, 3 SPI, 4 Four) and must match the listed
            // version's first number; then the second number is compared, then the third. Example:
            // current "1.2.5.r" with ST_NewestFirmVer "1.2.7" has equal second numbers and 7 > 5,
            // so the result is HaveNewerFirmVer with "1.2.7.r".
            tempNewestFirmwareVersion = string.Empty;

            // A module that reports no version is treated as up to date, not as a format error.
            if (string.IsNullOrEmpty(currentFirmVer))
                return FirmVerUpdate_ENUM.NoNeedToUpdate;

            string[] CurSplitedFirmwareVer = currentFirmVer.Split('.');

            // Exactly four dot-separated parts are required; "1.2.5" and "1.2.5.r.x" are both
            // format errors.
            if (CurSplitedFirmwareVer.Length != 4)
                return FirmVerUpdate_ENUM.FirmVerFormatError;

            // Only versions whose fourth part is exactly "r" are considered; any other suffix
            // means no update is offered.
            if (CurSplitedFirmwareVer[3] != "r")
                return FirmVerUpdate_ENUM.NoNeedToUpdate;

            // The first three parts must be integers; "1.2b.5.r" is a format error.
            if (!int.TryParse(CurSplitedFirmwareVer[0], out int CurFirmwareVer_Checksum) ||
                !int.TryParse(CurSplitedFirmwareVer[1], out int CurFirmwareVer_Alpha) ||
                !int.TryParse(CurSplitedFirmwareVer[2], out int CurFirmwareVer_Beta))
            {
                return FirmVerUpdate_ENUM.FirmVerFormatError;
            }

            // Modules are looked up by exact name. A module missing from the JSON is reported as
            // up to date.
            var findModule = LocalFirmwareInfo.Find(x => x.ModuleName == moduleName);
            if (findModule == null)
                return FirmVerUpdate_ENUM.NoNeedToUpdate;

            string tempNequestFirmwareSeries = string.Empty;
            // A first number outside 1 to 4 leaves the series string empty, and the next check
            // turns that into NoNeedToUpdate.
            if (CurFirmwareVer_Checksum == 1)
                tempNequestFirmwareSeries = findModule.ST_NewestFirmVer;
            else if (CurFirmwareVer_Checksum == 2)
                tempNequestFirmwareSeries = findModule.GD_NewestFirmVer;
            else if (CurFirmwareVer_Checksum == 3)
                tempNequestFirmwareSeries = findModule.SPI_NewestFirmVer;
            else if (CurFirmwareVer_Checksum == 4)
                tempNequestFirmwareSeries = findModule.Four_NewestFirmVer;

            if (string.IsNullOrEmpty(tempNequestFirmwareSeries))
                return FirmVerUpdate_ENUM.NoNeedToUpdate;

            // The listed version needs at least three parts; any extra parts are ignored because
            // only the first three are parsed.
            string[] NewestSplitedFirmwareVer = tempNequestFirmwareSeries.Split('.');
            if (NewestSplitedFirmwareVer.Length < 3)
                return FirmVerUpdate_ENUM.FirmVerFormatError;

            if (!int.TryParse(NewestSplitedFirmwareVer[0], out int NewestFirmwareVer_Checksum) ||
                !int.TryParse(NewestSplitedFirmwareVer[1], out int NewestFirmwareVer_Alpha) ||
                !int.TryParse(NewestSplitedFirmwareVer[2], out int NewestFirmwareVer_Beta))
            {
                return FirmVerUpdate_ENUM.FirmVerFormatError;
            }
            // A listed version with a different first number never counts, so a module is only
            // offered firmware with the same first number.
            if (CurFirmwareVer_Checksum != NewestFirmwareVer_Checksum)
                return FirmVerUpdate_ENUM.NoNeedToUpdate;

            bool IsNewestFirmware = false;

            // The second number decides first, and the third only breaks a tie. Current 1.3.0
            // against newest 1.2.9 is not an update, because 2 < 3.
            if (NewestFirmwareVer_Alpha > CurFirmwareVer_Alpha)
                IsNewestFirmware = true;
            else if (NewestFirmwareVer_Alpha == CurFirmwareVer_Alpha &&
                     NewestFirmwareVer_Beta > CurFirmwareVer_Beta)
                IsNewestFirmware = true;

            if (IsNewestFirmware)
            {
                // The ".r" suffix is added here, and FirmwareUpdate_1 builds the .bin file name
                // from this string. For example, module GX-CM111 with "1.0.12.r" reads
                // GX-CM111_1.0.12.r.bin.
                tempNewestFirmwareVersion = tempNequestFirmwareSeries + ".r";
                return FirmVerUpdate_ENUM.HaveNewerFirmVer;
            }

            return FirmVerUpdate_ENUM.NoNeedToUpdate;
        }

        //開始韌體更新(轉至背景執行)
        private void btn_Update_Click(object sender, EventArgs e)
        {
            // Handles both start and stop, chosen by isUpdateing. Ticked rows are counted first;
            // with none ticked, a message is shown and nothing else happens. RunWorkerCompleted
            // compares UpdateModuleCount, set here, against the index to decide whether another
            // module follows.
            List<OnlineFirmwareUpdate_Model> UpdateList = _OnlineUpdateSourceList.FindAll(m => m.onlineUpdateSelected == true);
            UpdateModuleCount = UpdateList.Count;
            if (UpdateModuleCount == 0)
            {
                XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_41, m_LocalMessageLangModel.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A GX-CM111 or GX-DQ module is flagged for a factory reset when its update crosses a
            // version threshold, that is, when exactly one of its current and newest versions lies
            // beyond the threshold.
            var GXSeries_CM111_DQ_List = UpdateList.FindAll(m => m.onlineUpdateModuleName.Contains("GX-CM111") || m.onlineUpdateModuleName.Contains("GX-DQ"));
            // True for versions strictly above 1.0.10, comparing the three numbers in order:
            // 1.0.11 and 1.1.0 are true, 1.0.10 is false.
            bool IsGreaterThan_1_0_10(int x, int y, int a) =>
                x > 1 || (x == 1 && y > 0) || (x == 1 && y == 0 && a > 10);

            // True for versions at or above 1.1.7: 1.1.7 and 1.2.0 are true, 1.1.6 is false.
            bool IsGreaterThan_1_1_7(int x, int y, int a) =>
                x > 1 || (x == 1 && y > 1) || (x == 1 && y == 1 && a >= 7);
            if (GXSeries_CM111_DQ_List.Count >= 1)
            {
                // Only the first three parts are parsed, so the ".r" on both strings is ignored. A
                // row whose versions do not parse keeps its previous onlineUpdateNeedFactoryReset
                // value.
                for (int i = 0; i < GXSeries_CM111_DQ_List.Count; i++)
                {
                    var module = GXSeries_CM111_DQ_List[i];

                    if (!string.IsNullOrEmpty(module.onlineUpdateCurrentFirmwareVer) && !string.IsNullOrEmpty(module.onlineUpdateNewestFirmwareVer))
                    {
                        string[] CurFirmwareSplited = module.onlineUpdateCurrentFirmwareVer.Split('.');
                        string[] NewestFirmwareSplited = module.onlineUpdateNewestFirmwareVer.Split('.');

                        if (CurFirmwareSplited.Length >= 3 && NewestFirmwareSplited.Length >= 3)
                        {
                            if (int.TryParse(CurFirmwareSplited[0], out int Cur_1st) && int.TryParse(CurFirmwareSplited[1], out int Cur_2nd) && int.TryParse(CurFirmwareSplited[2], out int Cur_3rd) &&
                                int.TryParse(NewestFirmwareSplited[0], out int New_1st) && int.TryParse(NewestFirmwareSplited[1], out int New_2nd) && int.TryParse(NewestFirmwareSplited[2], out int New_3rd))
                            {
                                bool IsGreater = false;
                                bool newIsGreater = false;

                                if (module.onlineUpdateModuleName.Contains("GX-DQ"))
                                {
                                    IsGreater = IsGreaterThan_1_1_7(Cur_1st, Cur_2nd, Cur_3rd);
                                    newIsGreater = IsGreaterThan_1_1_7(New_1st, New_2nd, New_3rd);
                                }
                                else if (module.onlineUpdateModuleName.Contains("GX-CM111"))
                                {
                                    IsGreater = IsGreaterThan_1_0_10(Cur_1st, Cur_2nd, Cur_3rd);
                                    newIsGreater = IsGreaterThan_1_0_10(New_1st, New_2nd, New_3rd);
                                }

                                // Example for GX-CM111: current 1.0.9 and newest 1.0.12 give false
                                // and true, so a factory reset is needed. With current 1.0.11 and
                                // newest 1.0.12 both lie beyond 1.0.10, so no reset is needed.
                                if (IsGreater != newIsGreater)
                                    module.onlineUpdateNeedFactoryReset = true;
                                else
                                    module.onlineUpdateNeedFactoryReset = false;
                            }
                        }
                    }
                }
            }

            if (isUpdateing == false)
            {
                // The close box is hidden while updating, so the dialog cannot be closed that way.
                // RunWorkerCompleted shows it again when the run returns to idle.
                this.Enabled = true;
                this.ControlBox = false;

                btn_Update.Text = tempLangModel.StopUpdate;

                isUpdateSuccess = false;
                isUpdateCanceled = false;

                isUpdateing = true;

                // Every module starts at stage one; RunWorkerCompleted moves the tag forward after
                // each stage that completes without cancel.
                m_CurrentProcessTag = "FirmwareUpdate_1";

                // The counter starts at 1, and RunWorkerCompleted advances it only after a
                // module's third stage. With three modules the status bar reads (1/3), (2/3),
                // (3/3).
                updateModuleIndex = 1;
                barStaticItem1.Caption = @"(" + updateModuleIndex.ToString() + @"/" + UpdateModuleCount.ToString() + @")";
                ProgressPercentage = 0;
                bar_Progress.EditValue = 0;
                barStaticItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                bar_Progress.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

                // Starts stage one of the first module on the worker thread. The stages block with
                // Thread.Sleep for seconds at a time, so they run there and not on the UI thread.
                backgroundWorker1.RunWorkerAsync();
            }
            else
            {
                // Stop request. The button is disabled so a second click cannot request another
                // cancel, and a wait form is shown until the worker reaches a cancellation check.
                this.ControlBox = false;
                btn_Update.Enabled = false;

                if (!_splashScreenManager.IsSplashFormVisible)
                {
                    _splashScreenManager.ShowWaitForm();
                    _splashScreenManager.SetWaitFormCaption(tempLangModel.Waiting);

                    // A different cancel text is shown above 50 percent. With the stages' numbers,
                    // 50 is reached once the last firmware block has been sent.
                    if (ProgressPercentage > 50)
                        _splashScreenManager.SetWaitFormDescription(tempLangModel.FirmwreUpdate50upCancel);
                    else
                        _splashScreenManager.SetWaitFormDescription(tempLangModel.FirmwreUpdateCancel);
                }

                // This only requests cancellation. The stages poll CancellationPending in their
                // wait loops and in the block loop, and RunWorkerCompleted does the reset and
                // reload once the worker stops.
                backgroundWorker1.CancelAsync();
            }
        }

        private void FirmwareUpdate_1(DoWorkEventArgs e)
        {
            try
            {
                // Stage one picks the next module and loads its firmware file into memory.
                // Everything runs inside try, so any failure, including a missing file, ends the
                // stage as cancelled with isOpenFileSuccessed false.
                string FilePath = string.Empty;

                // Scans from the end of the list, so ticked modules are flashed from the last grid
                // row to the first. Rows that FirmwareUpdate_3 has marked completed are passed
                // over, which is how each run reaches the next module.
                for (int i = _OnlineUpdateSourceList.Count - 1; i >= 0; i--)
                {
                    if (_OnlineUpdateSourceList[i].onlineUpdateSelected && !_OnlineUpdateSourceList[i].onlineUpdateModuleUpdateCompleted)
                    {
                        CurrentUpdateID = byte.Parse(_OnlineUpdateSourceList[i].onlineUpdateID);
                        CurrentUpdateModule = _OnlineUpdateSourceList[i].onlineUpdateModuleName;
                        CurrentUpdateModuleNewestFirmwareVersion = _OnlineUpdateSourceList[i].onlineUpdateNewestFirmwareVer;
                        CurrentUpdateModuleNeedFactoryReset = _OnlineUpdateSourceList[i].onlineUpdateNeedFactoryReset;
                        // The firmware folder follows the active feature: CSeries, NemoSeries or
                        // GXSeries under firm\localupdatefile. Under any other feature FilePath
                        // stays empty, opening it throws, and the catch below handles it.
                        if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting)
                        {
                            FilePath = Application.StartupPath + @"\firm\localupdatefile\CSeries\"
                                + CurrentUpdateModule + "_" + CurrentUpdateModuleNewestFirmwareVersion + @".bin";
                            break;
                        }
                        else if (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesOnlineSetting)
                        {
                            FilePath = Application.StartupPath + @"\firm\localupdatefile\NemoSeries\"
                                + CurrentUpdateModule + "_" + CurrentUpdateModuleNewestFirmwareVersion + @".bin";
                            break;
                        }
                        else if (FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting)
                        {
                            FilePath = Application.StartupPath + @"\firm\localupdatefile\GXSeries\"
                                 + CurrentUpdateModule + "_" + CurrentUpdateModuleNewestFirmwareVersion + @".bin";
                            break;
                        }
                        else
                            break;
                    }
                }

                isOpenFileSuccessed = false;
                // The stream and reader are closed right after the read; readBinData keeps the
                // whole file, including its last 32 bytes.
                m_FS = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
                m_BR = new BinaryReader(m_FS);
                readBinLength = Convert.ToInt32(m_FS.Length);
                readBinData = m_BR.ReadBytes(readBinLength);
                // Example: a 6432-byte file gives readBinLength 6400, so FirmwareUpdate_2 sends
                // 200 blocks of 32 bytes.
                readBinLength -= 32;
                m_FS.Close();
                m_BR.Close();
                isOpenFileSuccessed = true;

            }
            catch (Exception exception_1)
            {
                // Setting e.Cancel makes RunWorkerCompleted see a cancelled run. Since
                // isUpdateCanceled is false, it takes the failure path, and since
                // isOpenFileSuccessed is false, it shows the file message instead of an error
                // code.
                FirmwareUpdateErrorReason = exception_1.Message;
                e.Cancel = true;
                isUpdateSuccess = false;
                isOpenFileSuccessed = false;
            }

        }

        private void FirmwareUpdate_2(DoWorkEventArgs e)
        {
            // Stage two puts the module into update mode, hands over the file and streams it in
            // 32-byte blocks. For ID 0 the first command is sent once and its result is ignored.
            // Any other ID gets up to three tries, 100 ms apart, and fails with code 1 on the
            // third.
            if (CurrentUpdateID == 0)
            {
                m_Firmware.SetUpdateStep1(CurrentUpdateID, 0);
            }
            else
            {
                for (int i = 0; i < 3; i++)
                {
                    if (m_Firmware.SetUpdateStep1(CurrentUpdateID, 0) == true)
                        break;

                    if (i == 2)
                    {
                        FirmwareUpdateErrorCode = 1;
                        isUpdateSuccess = false;
                        e.Cancel = true;
                        return;
                    }
                    else
                        Thread.Sleep(100);
                }
            }


            // Five 1-second waits, each adding 5 percent, so progress reaches 25 before the
            // transfer. A cancel seen here sets e.Cancel but does not leave the loop; the block
            // loop below then stops at its first check.
            for (int i = 0; i < 5; i++)
            {
                if (backgroundWorker1.CancellationPending == true)
                {
                    isUpdateCanceled = true;
                    e.Cancel = true;
                }
                else
                {
                    ProgressPercentage += 5;
                    backgroundWorker1.ReportProgress(ProgressPercentage);
                }
                Thread.Sleep(1000);
            }

            // The RTU connection is replaced by a serial-port connection on the same port and
            // settings. Steps 2 to 8 are sent over it, and FirmwareUpdate_3 switches back to RTU
            // after step 8.
            m_ModbusCtx.GenDisConnCtxByRTU();
            m_ModbusCtx.GenConnCtxBySerialPort(ComName, 115200, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Parity.None);
            // A result of 129 ends the retries. A result of 128 or 0 on the third try fails the
            // stage with code 2 or 18 respectively. Tries are 100 ms apart.
            for (int i = 0; i < 3; i++)
            {
                byte tempResult = m_Firmware.SetUpdateStep2_SerialPort(CurrentUpdateID);
                if (tempResult == 129)
                    break;
                else
                {
                    switch (tempResult)
                    {
                        case 128:
                            if (i == 2)
                            {
                                FirmwareUpdateErrorCode = 2;
                                isUpdateSuccess = false;
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case 0:
                            if (i == 2)
                            {
                                FirmwareUpdateErrorCode = 18;
                                isUpdateSuccess = false;
                                e.Cancel = true;
                                return;
                            }
                            break;
                    }
                }
                Thread.Sleep(100);
            }

            // Sends the file data. Same retry rule as the previous step, with codes 3 and 19,
            // except that 131 or 132 fail at once with code 14 and are not retried.
            for (int i = 0; i < 3; i++)
            {
                var tempResult = m_Firmware.SetUpdateStep3_SerialPort(CurrentUpdateID, readBinData);
                if (tempResult == 129)
                    break;
                else
                {
                    switch (tempResult)
                    {
                        case 128:
                            if (i == 2)
                            {
                                FirmwareUpdateErrorCode = 3;
                                isUpdateSuccess = false;
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case 131:
                            FirmwareUpdateErrorCode = 14;
                            isUpdateSuccess = false;
                            e.Cancel = true;
                            return;
                        case 132:
                            FirmwareUpdateErrorCode = 14;
                            isUpdateSuccess = false;
                            e.Cancel = true;
                            return;
                        case 0:
                            if (i == 2)
                            {
                                FirmwareUpdateErrorCode = 19;
                                isUpdateSuccess = false;
                                e.Cancel = true;
                                return;
                            }
                            break;
                    }
                }
                Thread.Sleep(100);
            }

            // Block numbers run from 1 to readBinLength / 32 in integer division, so readBinLength
            // 6400 sends blocks 1 to 200. Cancel is checked before every block and returns at
            // once, leaving the transfer part-way for the reset in RunWorkerCompleted.
            for (int i = 1; i <= readBinLength / 32; i++)
            {
                if (backgroundWorker1.CancellationPending == true)
                {
                    isUpdateCanceled = true;
                    e.Cancel = true;
                    return;
                }
                m_Firmware.SetUpdateStep4_SerialPort_Original(CurrentUpdateID, readBinData, i);

                // Maps the transfer onto 25 to 50 percent. Block 100 of 200 gives 25 + (3200 /
                // 6400) * 25 = 37 after truncation. A report is raised only when the whole-number
                // value changes.
                int tempPrecent = 25 + (int)(((float)(i * 32) / (float)readBinLength) * 25);
                if (tempPrecent != ProgressPercentage)
                {
                    ProgressPercentage = tempPrecent;
                    backgroundWorker1.ReportProgress(ProgressPercentage);
                }
            }

            // Sent once after the last block, with the length minus 32; its result is not checked.
            m_Firmware.SetUpdateStep5_SerialPort_Original(CurrentUpdateID, readBinData, readBinLength);

            // Up to three tries. Only the third failure turns 128 into code 8 and 0 into code 24.
            for (int i = 0; i < 3; i++)
            {
                var tempResult = m_Firmware.SetUpdateStep6_SerialPort(CurrentUpdateID);
                if (tempResult == 129)
                    break;
                else
                {
                    if (i == 2)
                    {
                        switch (tempResult)
                        {
                            case 128:
                                FirmwareUpdateErrorCode = 8;
                                isUpdateSuccess = false;
                                e.Cancel = true;
                                return;
                            case 0:
                                FirmwareUpdateErrorCode = 24;
                                isUpdateSuccess = false;
                                e.Cancel = true;
                                return;
                        }
                    }
                    else
                        Thread.Sleep(100);
                }
            }
        }

        private void FirmwareUpdate_3(DoWorkEventArgs e)
        {
            // Stage three waits, sends steps 7 and 8, returns to RTU and, when flagged,
            // factory-resets and reconfigures the module. The first wait depends on the module
            // name: 4 × 2 s for C004T, CL110 or GFND, 4 × 1.5 s for GF2-C, GX-CL or GFN, else 4 ×
            // 1 s. The check order matters, because "GFND" contains "GFN" and "GX-CL110" contains
            // "GX-CL".
            if (CurrentUpdateModule.Contains("C004T") || CurrentUpdateModule.Contains("CL110") || CurrentUpdateModule.Contains("GFND"))
            {
                for (int i = 0; i < 4; i++)
                {
                    if (backgroundWorker1.CancellationPending == true)
                    {
                        isUpdateCanceled = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        ProgressPercentage += 5;
                        backgroundWorker1.ReportProgress(ProgressPercentage);
                    }

                    Thread.Sleep(2000);
                }
            }
            else if (CurrentUpdateModule.Contains("GF2-C") || CurrentUpdateModule.Contains("GX-CL") || CurrentUpdateModule.Contains("GFN"))
            {
                for (int i = 0; i < 4; i++)
                {
                    if (backgroundWorker1.CancellationPending == true)
                    {
                        isUpdateCanceled = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        ProgressPercentage += 5;
                        backgroundWorker1.ReportProgress(ProgressPercentage);
                    }

                    Thread.Sleep(1500);
                }
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    if (backgroundWorker1.CancellationPending == true)
                    {
                        isUpdateCanceled = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        ProgressPercentage += 5;
                        backgroundWorker1.ReportProgress(ProgressPercentage);
                    }

                    Thread.Sleep(1000);
                }
            }

            // Up to three tries, 100 ms apart. A third failure turns 128 into code 9 and 0 into
            // code 25.
            for (int i = 0; i < 3; i++)
            {
                var tempResult = m_Firmware.SetUpdateStep7_SerialPort(CurrentUpdateID);
                if (tempResult == 129)
                    break;
                else
                {
                    if (i == 2)
                    {
                        switch (tempResult)
                        {
                            case 128:
                                FirmwareUpdateErrorCode = 9;
                                isUpdateSuccess = false;
                                e.Cancel = true;
                                return;
                            case 0:
                                FirmwareUpdateErrorCode = 25;
                                isUpdateSuccess = false;
                                e.Cancel = true;
                                return;
                        }
                    }
                    else
                        Thread.Sleep(100);
                }
            }

            // Step 8 is sent to ID 0 or to the module's own ID. For ID 0 the following wait
            // depends on the coupler name: 5 × 2 s for C004T, CL110 or GFND couplers and 5 × 1.2 s
            // otherwise. Other IDs wait 5 × 0.8 s. Each wait adds 5 percent.
            if (CurrentUpdateID == 0)
            {
                m_Firmware.SetUpdateStep8_SerialPort(0);

                if (FmMain.CurrentOnlineCouplerName.Contains("C004T") || FmMain.CurrentOnlineCouplerName.Contains("CL110") || FmMain.CurrentOnlineCouplerName.Contains("GFND"))
                {
                    for (int i = 0; i < 5; i++)
                    {
                        if (backgroundWorker1.CancellationPending == true)
                        {
                            isUpdateCanceled = true;
                            e.Cancel = true;
                        }
                        else
                        {
                            ProgressPercentage += 5;
                            backgroundWorker1.ReportProgress(ProgressPercentage);
                        }
                        Thread.Sleep(2000);
                    }
                }
                else
                {
                    for (int i = 0; i < 5; i++)
                    {
                        if (backgroundWorker1.CancellationPending == true)
                        {
                            isUpdateCanceled = true;
                            e.Cancel = true;
                        }
                        else
                        {
                            ProgressPercentage += 5;
                            backgroundWorker1.ReportProgress(ProgressPercentage);
                        }
                        Thread.Sleep(1200);
                    }
                }
            }
            else
            {
                m_Firmware.SetUpdateStep8_SerialPort(CurrentUpdateID);

                for (int i = 0; i < 5; i++)
                {
                    if (backgroundWorker1.CancellationPending == true)
                    {
                        isUpdateCanceled = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        ProgressPercentage += 5;
                        backgroundWorker1.ReportProgress(ProgressPercentage);
                    }

                    Thread.Sleep(800);
                }
            }

            // After the waits, progress is set to 95 whatever the sums above reached, unless a
            // cancel is pending.
            if (backgroundWorker1.CancellationPending == false)
            {
                ProgressPercentage = 95;
                backgroundWorker1.ReportProgress(ProgressPercentage);
            }

            // Back to the RTU connection, with a 100 ms pause on each side; the general commands
            // below are sent over RTU.
            m_ModbusCtx.GenDisConnCtxBySerialPort();
            Thread.Sleep(100);
            m_ModbusCtx.GenConnCtxByRTU(ComName, 115200, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Parity.None, 300);
            Thread.Sleep(100);

            // Only modules flagged by the threshold check in btn_Update_Click get this sequence:
            // wake the bus if it is in Sleep, pair, wait 2 s, ReadLightPairPlus, then FactoryReset
            // on the updated ID. Each failure ends the stage with its own code; 4192, for example,
            // is shown as 0x1060.
            if (CurrentUpdateModuleNeedFactoryReset)
            {
                CurSystemStatus = m_General.GetSystemStatus(3);
                if (CurSystemStatus == SystemStatus.Sleep)
                {
                    if (!m_General.SetSystemStatus(SystemStatus.Normal, 0))
                    {
                        FirmwareUpdateErrorCode = 4195;
                        isUpdateSuccess = false;
                        e.Cancel = true;
                        return;
                    }
                    else
                        CurSystemStatus = SystemStatus.Normal;
                }
                else if ((int)CurSystemStatus == 255)
                {
                    FirmwareUpdateErrorCode = 867;
                    isUpdateSuccess = false;
                    e.Cancel = true;
                    return;
                }

                if (!m_General.Pair(1, 0))
                {
                    FirmwareUpdateErrorCode = 4192;
                    isUpdateSuccess = false;
                    e.Cancel = true;
                    return;
                }
                for (int i = 0; i < 2; i++)
                {
                    if (backgroundWorker1.CancellationPending == true)
                    {
                        isUpdateCanceled = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        ProgressPercentage += 5;
                        backgroundWorker1.ReportProgress(ProgressPercentage);
                    }

                    Thread.Sleep(1000);
                }

                if (!m_General.ReadLightPairPlus(0))
                {
                    FirmwareUpdateErrorCode = 864;
                    isUpdateSuccess = false;
                    e.Cancel = true;
                    return;
                }
                if (!m_General.FactoryReset(CurrentUpdateID, 0))
                {
                    FirmwareUpdateErrorCode = 4248;
                    isUpdateSuccess = false;
                    e.Cancel = true;
                    return;
                }

                // For a GX-CM111, the sub-module configuration is cleared and then rewritten from
                // the GX view's bus list. m_CM111 and _GXSeriesOnlineArticle are set only by the
                // GX overload of IniSeries, so this branch depends on that overload having run.
                if (CurrentUpdateModule.Contains("GX-CM111"))
                {
                    if (!((IModbusRTU)m_CM111).ClearSubModuleConfig(CurrentUpdateID, 0))
                    {
                        FirmwareUpdateErrorCode = 4290;
                        isUpdateSuccess = false;
                        e.Cancel = true;
                        return;
                    }

                    // The parent entry must match both the name and the Modbus ID, so two CM111
                    // modules on different stations stay apart. No match fails with code 4289.
                    GXSeriesBusChild parentBusChild = _GXSeriesOnlineArticle._GXSeriesBus.GXSeriesBusChildList.Find(m => m.Name == CurrentUpdateModule && m.ModbusID == CurrentUpdateID.ToString());
                    if (parentBusChild == null)
                    {
                        FirmwareUpdateErrorCode = 4289;
                        isUpdateSuccess = false;
                        e.Cancel = true;
                        return;
                    }

                    // Mode enable is written only when the stored model has a value. Each port
                    // configuration follows, with a 50 ms gap after each one when the coupler name
                    // contains CL110.
                    if (parentBusChild.CurrentModbusRTUModel.ModbusRTUModeEnable != null)
                    {
                        if (!m_CM111.SetModeEnable(CurrentUpdateID, parentBusChild.CurrentModbusRTUModel.ModbusRTUModeEnable, 0))
                        {
                            FirmwareUpdateErrorCode = 4288;
                            isUpdateSuccess = false;
                            e.Cancel = true;
                            return;
                        }
                    }

                    foreach (ModbusRTUPortConfig_Model singlePortConfig in parentBusChild.CurrentModbusRTUModel.ModbusRTUPortConfigList)
                    {
                        if (!((IModbusRTU)m_CM111).SetModbusRTUPortConfig(CurrentUpdateID, singlePortConfig, 0))
                        {
                            FirmwareUpdateErrorCode = 4294;
                            isUpdateSuccess = false;
                            e.Cancel = true;
                            return;
                        }

                        if (FmMain.CurrentOnlineCouplerName.Contains("CL110"))
                            Thread.Sleep(50);
                    }

                    // Children are the bus entries whose ParentID equals the parent's ID. Status,
                    // polling time, control output and error info are tested first, because their
                    // names also contain "SubM" and would otherwise be sent as SubM
                    // configurations. An entry matching no name is not written but still gets the
                    // pause.
                    List<GXSeriesBusChild> subModuleBusList = _GXSeriesOnlineArticle._GXSeriesBus.GXSeriesBusChildList.FindAll(x => x.ParentID == parentBusChild.ID);
                    if (subModuleBusList.Count > 0)
                    {
                        foreach (GXSeriesBusChild tempChildBus in subModuleBusList)
                        {
                            if (tempChildBus.Name.Contains("SubMS_Status") || tempChildBus.Name.Contains("SubM_Polling_Time") || tempChildBus.Name.Contains("SubM_Control_Output") || tempChildBus.Name.Contains("SubMS_ErrorInfo"))
                            {
                                if (!((IModbusRTU)m_CM111).SetOther_ModuleConfig(CurrentUpdateID, tempChildBus.CurrentSubModuleModel, 0))
                                {
                                    FirmwareUpdateErrorCode = 4289;
                                    isUpdateSuccess = false;
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            else if (tempChildBus.Name.Contains("SubM"))
                            {
                                if (!((IModbusRTU)m_CM111).SetSubM_ModuleConfig(CurrentUpdateID, tempChildBus.CurrentSubModuleModel, 0))
                                {
                                    FirmwareUpdateErrorCode = 4289;
                                    isUpdateSuccess = false;
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            else if (tempChildBus.Name.Contains("SubS"))
                            {
                                if (!((IModbusRTU)m_CM111).SetSubS_ModuleConfig(CurrentUpdateID, tempChildBus.CurrentSubModuleModel, 0))
                                {
                                    FirmwareUpdateErrorCode = 4289;
                                    isUpdateSuccess = false;
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            else if (tempChildBus.Name.Contains("SubF"))
                            {
                                if (!((IModbusRTU)m_CM111).SetSubF_ModuleConfig(CurrentUpdateID, tempChildBus.CurrentSubModuleModel, 0))
                                {
                                    FirmwareUpdateErrorCode = 4289;
                                    isUpdateSuccess = false;
                                    e.Cancel = true;
                                    return;
                                }
                            }

                            // Pause between child writes: 50 ms on a CL110 coupler, otherwise 20
                            // ms.
                            if (FmMain.CurrentOnlineCouplerName.Contains("CL110"))
                                Thread.Sleep(50);
                            else
                                Thread.Sleep(20);
                        }
                    }

                    // A flash reload on the module and a software reset on ID 0 follow, with waits
                    // of 2 × 1 s, then 8 × 1 s on a GX-CL110 coupler or 8 × 0.75 s otherwise. Each
                    // wait adds 2 percent. The increment sits inside the ReportProgress call, so
                    // progress does not rise while a cancel is pending.
                    m_General.SetFlashReload(CurrentUpdateID, 0);
                    for (int cut_loop = 0; cut_loop < 2; cut_loop++)
                    {
                        if (!backgroundWorker1.CancellationPending)
                            backgroundWorker1.ReportProgress(ProgressPercentage += 2);
                        Thread.Sleep(1000);
                    }

                    m_General.SoftwareReset(0);

                    if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL110"))
                    {
                        for (int cut_loop = 0; cut_loop < 8; cut_loop++)
                        {
                            if (!backgroundWorker1.CancellationPending)
                                backgroundWorker1.ReportProgress(ProgressPercentage += 2);
                            Thread.Sleep(1000);
                        }
                    }
                    else
                    {
                        for (int cut_loop = 0; cut_loop < 8; cut_loop++)
                        {
                            if (!backgroundWorker1.CancellationPending)
                                backgroundWorker1.ReportProgress(ProgressPercentage += 2);
                            Thread.Sleep(750);
                        }
                    }

                    // The RTU connection is reopened after the reset, and the wake, pair and
                    // ReadLightPairPlus sequence is repeated with the same error codes as before
                    // the factory reset.
                    m_ModbusCtx.GenDisConnCtxByRTU();
                    Thread.Sleep(100);
                    m_ModbusCtx.GenConnCtxByRTU(ComName, 115200, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Parity.None, 300);
                    Thread.Sleep(100);

                    CurSystemStatus = m_General.GetSystemStatus(3);
                    if (CurSystemStatus == SystemStatus.Sleep)
                    {
                        if (!m_General.SetSystemStatus(SystemStatus.Normal, 0))
                        {
                            FirmwareUpdateErrorCode = 4195;
                            isUpdateSuccess = false;
                            e.Cancel = true;
                            return;
                        }
                        else
                            CurSystemStatus = SystemStatus.Normal;
                    }
                    else if ((int)CurSystemStatus == 255)
                    {
                        FirmwareUpdateErrorCode = 867;
                        isUpdateSuccess = false;
                        e.Cancel = true;
                        return;
                    }

                    if (!m_General.Pair(1, 0))
                    {
                        FirmwareUpdateErrorCode = 4192;
                        isUpdateSuccess = false;
                        e.Cancel = true;
                        return;
                    }
                    for (int i = 0; i < 2; i++)
                    {
                        if (!backgroundWorker1.CancellationPending)
                        {
                            ProgressPercentage += 5;
                            backgroundWorker1.ReportProgress(ProgressPercentage);
                        }
                        Thread.Sleep(1000);
                    }

                    if (!m_General.ReadLightPairPlus(0))
                    {
                        FirmwareUpdateErrorCode = 864;
                        isUpdateSuccess = false;
                        e.Cancel = true;
                        return;
                    }
                }

                CurrentUpdateModuleNeedFactoryReset = false;

                // Progress reaches 100 only on the factory-reset path; without it a module ends at
                // 95.
                if (!backgroundWorker1.CancellationPending)
                {
                    ProgressPercentage = 100;
                    backgroundWorker1.ReportProgress(ProgressPercentage);
                }
            }

            // Marks the module finished by matching its ID against the row IDs as strings, so
            // FirmwareUpdate_1 skips it and the filtering at the end of the run drops it from the
            // grid. This also runs after a cancel seen in a wait loop, since those loops do not
            // return.
            _OnlineUpdateSourceList.FindAll(m => m.onlineUpdateID == CurrentUpdateID.ToString())[0].onlineUpdateModuleUpdateCompleted = true;
        }
        #endregion
        /*宣告事件*/
        #region[Events]
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs the stage named by m_CurrentProcessTag on the worker thread. Each stage reports
            // failure or cancel through e.Cancel, which RunWorkerCompleted receives as
            // e.Cancelled.
            if (m_CurrentProcessTag == "FirmwareUpdate_1")
            {
                FirmwareUpdate_1(e);
            }
            else if (m_CurrentProcessTag == "FirmwareUpdate_2")
            {
                FirmwareUpdate_2(e);
            }
            else if (m_CurrentProcessTag == "FirmwareUpdate_3")
            {
                FirmwareUpdate_3(e);
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, with the values the stages pass to ReportProgress.
            bar_Progress.EditValue = e.ProgressPercentage;
        }

        //背景執行完成回饋
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Drives the sequence on the UI thread. A cancelled run is either a user cancel
            // (isUpdateCanceled) or a failed stage; otherwise it moves to the next stage or
            // module. The worker is no longer busy when this handler runs, so it can call
            // RunWorkerAsync again for the next stage. A stop seen after stage two's last block
            // still lets stage three finish the module before the run stops.
            if (backgroundWorker1.CancellationPending)
                isUpdateCanceled = true;
            if (e.Cancelled || e.Error != null || (isUpdateCanceled && m_CurrentProcessTag != "FirmwareUpdate_2"))
            {
                if (isUpdateCanceled)
                {
                    // After a user cancel the bus is reset first. If the reset fails, its error
                    // code is shown, the view disconnects from the device, and the dialog closes
                    // without the remaining-modules prompt.
                    if (!SystemReset())
                    {
                        if (_splashScreenManager.IsSplashFormVisible)
                        {
                            _splashScreenManager.CloseWaitForm();
                        }

                        XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_109 + m_LocalMessageLangModel.MessageInfo_110 + "0x"
                            + FirmwareUpdateErrorCode.ToString("X2") + "\r\n" + m_LocalMessageLangModel.MessageInfo_107, m_LocalMessageLangModel.MessageInfo_6,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                        if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting)
                            _CSeriesOnlineArticle.DeviceDisConnect(true);
                        else if (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesOnlineSetting)
                            _NemoSeriesOnlineArticle.DeviceDisConnect(true);
                        else if (FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting)
                            _GXSeriesOnlineArticle.DeviceDisConnect(true);

                        IsResetFail = true;

                        this.Close();
                        return;
                    }
                    else
                    {
                        // The reset succeeded, so the view reloads all module settings and
                        // refreshes. The dialog then returns to idle, and the grid keeps only rows
                        // not yet completed, so a module finished before the cancel drops off the
                        // list.
                        if (!_splashScreenManager.IsSplashFormVisible)
                        {
                            _splashScreenManager.ShowWaitForm();
                            _splashScreenManager.SetWaitFormCaption(tempLangModel.Waiting);
                        }
                        _splashScreenManager.SetWaitFormDescription(tempLangModel.Reloading);

                        string tempString = string.Empty;

                        if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting)
                            _CSeriesOnlineArticle.RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                        else if (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesOnlineSetting)
                            _NemoSeriesOnlineArticle.RTU_ModuleSettingsLoad(true);
                        else if (FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting)
                            _GXSeriesOnlineArticle.RTU_ModuleSettingsLoad(ENUM_RelodType.All);

                        if (tempString != string.Empty)
                        {
                            if (_splashScreenManager.IsSplashFormVisible)
                            {
                                _splashScreenManager.CloseWaitForm();
                            }
                            XtraMessageBox.Show(tempString, m_LocalMessageLangModel.MessageInfo_6, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        }

                        if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting)
                            _CSeriesOnlineArticle.ModuleSettingsRefresh();
                        else if (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesOnlineSetting)
                            _NemoSeriesOnlineArticle.ModuleSettingsRefresh();
                        else if (FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting)
                            _GXSeriesOnlineArticle.ModuleSettingsRefresh();

                        if (_splashScreenManager.IsSplashFormVisible)
                        {
                            _splashScreenManager.CloseWaitForm();
                        }

                        isUpdateing = false;
                        this.ControlBox = true;
                        btn_Update.Enabled = true;

                        btn_Update.Text = tempLangModel.Update;
                        barStaticItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        bar_Progress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                        _OnlineUpdateSourceList = _OnlineUpdateSourceList.FindAll(m => m.onlineUpdateModuleUpdateCompleted == false);

                        gc_OnlineUpdate.DataSource = _OnlineUpdateSourceList;
                        gc_OnlineUpdate.Refresh();
                        gc_OnlineUpdate.RefreshDataSource();

                        return;
                    }
                }
                else
                {
                    // Failure path. A file-read problem shows MessageInfo_73; a device failure
                    // shows FirmwareUpdateErrorCode in hex, with 1 shown as 0x01. The bus is then
                    // reset and the view reloaded, as after a user cancel.
                    if (!isUpdateSuccess)
                    {
                        if (!isOpenFileSuccessed)
                            XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_73, m_LocalMessageLangModel.MessageInfo_6,
                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_108 + m_LocalMessageLangModel.MessageInfo_110 + "0x" + FirmwareUpdateErrorCode.ToString("X2"),
                                m_LocalMessageLangModel.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        if (!_splashScreenManager.IsSplashFormVisible)
                        {
                            _splashScreenManager.ShowWaitForm();
                            _splashScreenManager.SetWaitFormCaption(tempLangModel.SystemReset);
                            _splashScreenManager.SetWaitFormDescription(tempLangModel.Waiting);
                        }

                        if (!SystemReset())
                        {
                            if (_splashScreenManager.IsSplashFormVisible)
                            {
                                _splashScreenManager.CloseWaitForm();
                            }

                            XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_109 + m_LocalMessageLangModel.MessageInfo_110 + "0x"
                                + FirmwareUpdateErrorCode.ToString("X2") + "\r\n" + m_LocalMessageLangModel.MessageInfo_107, m_LocalMessageLangModel.MessageInfo_6,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                            if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting)
                                _CSeriesOnlineArticle.DeviceDisConnect(true);
                            else if (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesOnlineSetting)
                                _NemoSeriesOnlineArticle.DeviceDisConnect(true);
                            else if (FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting)
                                _GXSeriesOnlineArticle.DeviceDisConnect(true);

                            IsResetFail = true;

                            this.Close();
                            return;
                        }
                        else
                        {
                            if (!_splashScreenManager.IsSplashFormVisible)
                            {
                                _splashScreenManager.ShowWaitForm();
                                _splashScreenManager.SetWaitFormCaption(tempLangModel.Waiting);
                            }
                            _splashScreenManager.SetWaitFormDescription(tempLangModel.Reloading);

                            string tempString = string.Empty;

                            if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting)
                                _CSeriesOnlineArticle.RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                            else if (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesOnlineSetting)
                                _NemoSeriesOnlineArticle.RTU_ModuleSettingsLoad(true);
                            else if (FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting)
                                _GXSeriesOnlineArticle.RTU_ModuleSettingsLoad(ENUM_RelodType.All);

                            if (tempString != string.Empty)
                            {
                                if (_splashScreenManager.IsSplashFormVisible)
                                {
                                    _splashScreenManager.CloseWaitForm();
                                }
                                XtraMessageBox.Show(tempString, m_LocalMessageLangModel.MessageInfo_6, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            }

                            if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting)
                                _CSeriesOnlineArticle.ModuleSettingsRefresh();
                            else if (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesOnlineSetting)
                                _NemoSeriesOnlineArticle.ModuleSettingsRefresh();
                            else if (FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting)
                                _GXSeriesOnlineArticle.ModuleSettingsRefresh();

                            if (_splashScreenManager.IsSplashFormVisible)
                            {
                                _splashScreenManager.CloseWaitForm();
                            }

                            isUpdateing = false;
                            this.ControlBox = true;
                            btn_Update.Enabled = true;

                            btn_Update.Text = tempLangModel.Update;
                            barStaticItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                            bar_Progress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                            _OnlineUpdateSourceList = _OnlineUpdateSourceList.FindAll(m => m.onlineUpdateModuleUpdateCompleted == false);

                            gc_OnlineUpdate.DataSource = _OnlineUpdateSourceList;
                            gc_OnlineUpdate.Refresh();
                            gc_OnlineUpdate.RefreshDataSource();

                            return;
                        }
                    }
                }
            }
            else
            {
                //此次要更新的模組還沒更新完
                if (m_CurrentProcessTag == "FirmwareUpdate_1")
                {
                    // The stage ended without cancel, so the next stage of the same module starts.
                    m_CurrentProcessTag = "FirmwareUpdate_2";
                    backgroundWorker1.RunWorkerAsync();
                    return;
                }
                else if (m_CurrentProcessTag == "FirmwareUpdate_2")
                {
                    m_CurrentProcessTag = "FirmwareUpdate_3";
                    backgroundWorker1.RunWorkerAsync();
                    return;
                }
                else if (m_CurrentProcessTag == "FirmwareUpdate_3")
                {
                    //選擇更新的模組還沒更新完
                    if (updateModuleIndex < UpdateModuleCount)
                    {
                        // After stage three, another module follows while updateModuleIndex is
                        // below UpdateModuleCount. With three modules, the third completion finds
                        // 3 < 3 false and moves on to the final reset. Progress restarts at 0 for
                        // the next module.
                        m_CurrentProcessTag = "FirmwareUpdate_1";
                        updateModuleIndex++;

                        barStaticItem1.Caption = @"(" + updateModuleIndex.ToString() + @"/" + UpdateModuleCount.ToString() + @")";
                        ProgressPercentage = 0;

                        backgroundWorker1.RunWorkerAsync();
                        return;
                    }
                    else
                    {
                        // All ticked modules are done: reset and re-pair the bus, reload the
                        // view's settings, return the dialog to idle, drop completed rows, and
                        // confirm with MessageInfo_38. If the reset fails, the view disconnects
                        // and the dialog closes instead.
                        if (!_splashScreenManager.IsSplashFormVisible)
                        {
                            _splashScreenManager.ShowWaitForm();
                            _splashScreenManager.SetWaitFormCaption(tempLangModel.SystemReset);
                            _splashScreenManager.SetWaitFormDescription(tempLangModel.Waiting);
                        }

                        if (!SystemReset())
                        {
                            if (_splashScreenManager.IsSplashFormVisible)
                            {
                                _splashScreenManager.CloseWaitForm();
                            }

                            XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_109 + m_LocalMessageLangModel.MessageInfo_110 + "0x"
                                + FirmwareUpdateErrorCode.ToString("X2") + "\r\n" + m_LocalMessageLangModel.MessageInfo_107, m_LocalMessageLangModel.MessageInfo_6,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                            if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting)
                                _CSeriesOnlineArticle.DeviceDisConnect(true);
                            else if (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesOnlineSetting)
                                _NemoSeriesOnlineArticle.DeviceDisConnect(true);
                            else if (FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting)
                                _GXSeriesOnlineArticle.DeviceDisConnect(true);

                            IsResetFail = true;

                            this.Close();
                            return;
                        }
                        else
                        {
                            if (!_splashScreenManager.IsSplashFormVisible)
                            {
                                _splashScreenManager.ShowWaitForm();
                                _splashScreenManager.SetWaitFormCaption(tempLangModel.Waiting);
                            }
                            _splashScreenManager.SetWaitFormDescription(tempLangModel.Reloading);

                            string tempString = string.Empty;

                            if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting)
                                _CSeriesOnlineArticle.RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                            else if (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesOnlineSetting)
                                _NemoSeriesOnlineArticle.RTU_ModuleSettingsLoad(true);
                            else if (FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting)
                                _GXSeriesOnlineArticle.RTU_ModuleSettingsLoad(ENUM_RelodType.All);

                            if (tempString != string.Empty)
                            {
                                if (_splashScreenManager.IsSplashFormVisible)
                                {
                                    _splashScreenManager.CloseWaitForm();
                                }
                                XtraMessageBox.Show(tempString, m_LocalMessageLangModel.MessageInfo_6, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            }

                            if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting)
                                _CSeriesOnlineArticle.ModuleSettingsRefresh();
                            else if (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesOnlineSetting)
                                _NemoSeriesOnlineArticle.ModuleSettingsRefresh();
                            else if (FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting)
                                _GXSeriesOnlineArticle.ModuleSettingsRefresh();

                            if (_splashScreenManager.IsSplashFormVisible)
                            {
                                _splashScreenManager.CloseWaitForm();
                            }

                            isUpdateing = false;
                            this.ControlBox = true;
                            btn_Update.Enabled = true;

                            btn_Update.Text = tempLangModel.Update;
                            barStaticItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                            bar_Progress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                            _OnlineUpdateSourceList = _OnlineUpdateSourceList.FindAll(m => m.onlineUpdateModuleUpdateCompleted == false);
                            gc_OnlineUpdate.DataSource = _OnlineUpdateSourceList;
                            gc_OnlineUpdate.Refresh();
                            gc_OnlineUpdate.RefreshDataSource();

                            XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_38, m_LocalMessageLangModel.MessageInfo_9, MessageBoxButtons.OK,
                             MessageBoxIcon.Information);
                        }
                    }
                }
            }
        }

        private bool SystemReset()
        {
            try
            {
                // Brings the bus back after an update, a failure or a cancel. Both connection
                // kinds are closed because stage two may have left the serial-port connection
                // open; RTU is then reopened on the same port.
                m_ModbusCtx.GenDisConnCtxBySerialPort();
                m_ModbusCtx.GenDisConnCtxByRTU();
                m_ModbusCtx.GenConnCtxByRTU(ComName, 115200, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Parity.None, 300);

                // The updated module is reset first, then ID 0 as well when the module is not ID
                // 0. Before reconnecting, the wait is 5 × 2 s for C004T, CL110 or GFND couplers
                // and 5 × 1.5 s otherwise.
                m_General.SoftwareReset(CurrentUpdateID);
                if (CurrentUpdateID != 0)
                {
                    m_General.SoftwareReset(0);
                }

                if (FmMain.CurrentOnlineCouplerName.Contains("C004T") ||
                    FmMain.CurrentOnlineCouplerName.Contains("CL110") ||
                    FmMain.CurrentOnlineCouplerName.Contains("GFND"))
                {
                    for (int retry = 0; retry < 5; retry++)
                        Thread.Sleep(2000);
                }
                else
                {
                    for (int retry = 0; retry < 5; retry++)
                        Thread.Sleep(1500);
                }

                m_ModbusCtx.GenDisConnCtxByRTU();
                Thread.Sleep(100);
                m_ModbusCtx.GenConnCtxByRTU(ComName, 115200, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Parity.None, 300);
                Thread.Sleep(100);

                // Same wake check as in FirmwareUpdate_3, with its own codes: 27 if waking fails
                // and 26 for a status of 255.
                CurSystemStatus = m_General.GetSystemStatus(3);
                if (CurSystemStatus == SystemStatus.Sleep)
                {
                    if (!m_General.SetSystemStatus(SystemStatus.Normal, 0))
                    {
                        FirmwareUpdateErrorCode = 27;
                        return false;
                    }
                    else
                        CurSystemStatus = SystemStatus.Normal;
                }
                else if ((int)CurSystemStatus == 255)
                {
                    FirmwareUpdateErrorCode = 26;
                    return false;
                }

                // Pairing is skipped for couplers whose name contains "GFN", which includes GFND.
                // Otherwise the code pairs, waits 2 s and calls ReadLightPairPlus, failing with
                // codes 28 and 29.
                if (!FmMain.CurrentOnlineCouplerName.Contains("GFN"))
                {
                    if (!m_General.Pair(1, 0))
                    {
                        FirmwareUpdateErrorCode = 28;
                        return false;
                    }
                    Thread.Sleep(2000);

                    if (!m_General.ReadLightPairPlus(0))
                    {
                        FirmwareUpdateErrorCode = 29;
                        return false;
                    }

                    // The ticked GX-CM111 being updated is factory reset here when it still carries
                    // the factory-reset flag and its update did not complete.
                    List<OnlineFirmwareUpdate_Model> tempSelectedList = _OnlineUpdateSourceList.FindAll(m => m.onlineUpdateSelected == true && m.onlineUpdateModuleName.Contains("GX-CM111") && m.onlineUpdateNeedFactoryReset && m.onlineUpdateID == CurrentUpdateID.ToString() && !m.onlineUpdateModuleUpdateCompleted);
                    if (tempSelectedList.Count > 0)
                    {
                        for (int i = 0; i < tempSelectedList.Count; i++)
                        {
                            if (!m_General.FactoryReset(byte.Parse(tempSelectedList[i].onlineUpdateID), 0))
                                return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, for example from reopening the port, becomes code 252, shown as
                // 0xFC.
                FirmwareUpdateErrorCode = 252;
                FirmwareUpdateErrorReason = ex.Message;
                return false;
            }
        }

        private void fmFirmwareUpdate_Load(object sender, EventArgs e)
        {
            // Binds the grid to the list that ModuleFirmwareDetect built, so that method must run
            // before the form loads. The ShowingEditor handler is attached here, not in the
            // designer code.
            gc_OnlineUpdate.DataSource = _OnlineUpdateSourceList;
            gc_OnlineUpdate.Refresh();
            gc_OnlineUpdate.RefreshDataSource();

            gv_OnlineUpdate.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gv_OnlineUpdate_ShowingEditor);
        }

        private void fmFirmwareUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After a failed reset the dialog closes without asking.
            if (IsResetFail)
                return;

            // The user is asked only while rows remain. Yes cancels the close and keeps the dialog
            // open; No lets it close with DialogResult.No. With an empty list the form closes with
            // its current DialogResult.
            if (_OnlineUpdateSourceList.Count > 0)
            {
                if (XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_39, m_LocalMessageLangModel.MessageInfo_6, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    e.Cancel = true;
                else
                    this.DialogResult = DialogResult.No;
            }
        }

        private void gv_OnlineUpdate_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // No cell editor opens during an update, so the ticks cannot change while the worker
            // stages read them.
            if (isUpdateing == true)
                e.Cancel = true;
        }

        #endregion

        private void gv_OnlineUpdate_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // The check column is unbound, so its value is read from and written to
            // onlineUpdateSelected of the row at the same list index. The grid and
            // _OnlineUpdateSourceList must therefore stay bound to the same list object.
            if (e.Column.FieldName == "onlineUpdateModuleSelect")
            {
                if (e.IsGetData)
                    e.Value = _OnlineUpdateSourceList[e.ListSourceRowIndex].onlineUpdateSelected;
                else
                    _OnlineUpdateSourceList[e.ListSourceRowIndex].onlineUpdateSelected = (bool)e.Value;
            }
        }
    }
}
