/*
 * Connects the GX-series online and project panels to their ribbon buttons and background worker,
 * switches the UI language, builds the window title and routes several ribbon commands to the
 * panel that matches the active feature. A language change flows from the check-item click into
 * ChangeLanguage. That method reloads the localized text models, relabels the ribbon, pushes the
 * language into every series panel and then calls SetTitle, which reads those freshly loaded
 * models. The command handlers and SetTitle all branch on the shared CurrentFeature value, and
 * SetTitle also reads currentOnlineMode and the current project names. The handlers call Validate
 * before acting and show an informational message when no feature is active.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Diagram.Core;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.CSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.MSeries;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.ViewModels.About;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Fentavex.idesigner;
using System.Management;
using DevExpress.XtraSplashScreen;

using System.IO.Compression;
using i_Designer.Properties;

namespace i_Designer {
    public partial class FmMain : RibbonForm {

        /// <summary>
        /// Creates the GX online panel first, because the project panel created further down
        /// receives a reference to it. The online panel is handed each ribbon button, the status
        /// item, the progress bar and the background worker, and only then are its service, module
        /// list, layouts and navigation state initialized.
        /// </summary>
        private void IniGXSeries() {
            m_GXSeriesOnlineArticle = new UcGXSeriesOnlineArticle();

            // Both GX bus lists start empty here; the online list is created before any worker
            // event is attached, so no handler can run against a missing list.
            m_GXSeriesOnlineBus = new System.Collections.Generic.List<GXSeriesBus>();
            m_GXSeriesOnlineArticle.IniRibbonControl(ribbonControl);
            m_GXSeriesOnlineArticle.IniBarStatus(iStatus);
            m_GXSeriesOnlineArticle.IniBarProgress(bar_Progress);
            m_GXSeriesOnlineArticle.IniBackgroundWorker(bw_GXSeriesOnline);
            m_GXSeriesOnlineArticle.IniBtnCommMode(btn_OnlineCommMode);
            m_GXSeriesOnlineArticle.IniCheckItemCommAuto(chx_ConnectAuto);
            m_GXSeriesOnlineArticle.IniCheckItemCommCustom(chx_ConnectCustom);
            m_GXSeriesOnlineArticle.IniBtnCommInfo(btn_OnlineCommInfo);
            m_GXSeriesOnlineArticle.IniBtnConnect(btn_OnlineConnect);
            m_GXSeriesOnlineArticle.IniBtnDisConnect(btn_OnlineDisConnect);
            m_GXSeriesOnlineArticle.IniBtnSystemON(btn_OnlineSystemON);
            m_GXSeriesOnlineArticle.IniBtnSystemOFF(btn_OnlineSystemOFF);
            m_GXSeriesOnlineArticle.IniBtnSystemAddressing(btn_OnlineAddressing);
            m_GXSeriesOnlineArticle.IniBtnUpload(btn_OnlineUpload);
            m_GXSeriesOnlineArticle.IniBtnUploadAll(btn_OnlineUploadAll);
            m_GXSeriesOnlineArticle.IniBtnReload(btn_OnlineReload);
            m_GXSeriesOnlineArticle.IniBtnOnlineIO(btn_OnlineIO);
            m_GXSeriesOnlineArticle.IniBtnFactoryReset(btn_OnlineFactoryReset);
            m_GXSeriesOnlineArticle.IniBtnFirmwareDetect(btn_OnlineFirmwareDetect);
            m_GXSeriesOnlineArticle.IniBtnFirmwareUpdate(btn_OnlineFirmwareUpdate);
            m_GXSeriesOnlineArticle.IniBtnSubModuleManager(btn_OnlineSubModuleManager);
            m_GXSeriesOnlineArticle.IniBtnTagInfo(btn_OnlineTagInformation);
            m_GXSeriesOnlineArticle.IniBtnMonitor(btn_OnlineMonitor);
            m_GXSeriesOnlineArticle.IniBtnConfigurationFileDownload(btn_OnlineConfigurationFileDownload);
            m_GXSeriesOnlineArticle.IniBtnModuleSettingImport(btn_OnlineSingleModuleSettingImport);
            m_GXSeriesOnlineArticle.IniBtnModuleSettingExport(btn_OnlineSingleModuleSettingExport);
            m_GXSeriesOnlineArticle.IniBtnAllModuleSettingImport(btn_OnlineAllModuleSettingImport);
            m_GXSeriesOnlineArticle.IniBtnAllModuleSettingExport(btn_OnlineAllModuleSettingExport);
            // These initialization calls run after every control has been passed in, so the panel
            // can reach its buttons while it sets up its lists and layouts.
            m_GXSeriesOnlineArticle.IniService();
            m_GXSeriesOnlineArticle.IniModuleList();
            m_GXSeriesOnlineArticle.IniLogLayout();
            m_GXSeriesOnlineArticle.IniModuleSettingLayout();
            m_GXSeriesOnlineArticle.IniNavEnable();
            // The worker's work, progress and completion events are handled by the online panel.
            // BackgroundWorker runs DoWork off the UI thread and raises ProgressChanged and
            // RunWorkerCompleted on the thread that started it. The handlers are added with +=, so
            // each call of this method attaches one more set of handlers to the same worker.
            bw_GXSeriesOnline.DoWork += new DoWorkEventHandler(m_GXSeriesOnlineArticle.BackgroundWorker_DoWork);
            bw_GXSeriesOnline.ProgressChanged += new ProgressChangedEventHandler(m_GXSeriesOnlineArticle.BackgroundWorker_ProgressChanged);
            bw_GXSeriesOnline.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_GXSeriesOnlineArticle.BackgroundWorker_RunWorkerCompleted);

            // Sets up the project panel the same way, with its own bus list and its own set of
            // project-side buttons.
            m_GXSeriesProjectArticle = new UcGXSeriesProjectArticle();
            m_GXSeriesProjectBus = new System.Collections.Generic.List<GXSeriesBus>();
            // Passes in the online panel created above, so this line depends on
            // m_GXSeriesOnlineArticle already being assigned.
            m_GXSeriesProjectArticle.IniOnlineArticle(m_GXSeriesOnlineArticle);
            m_GXSeriesProjectArticle.IniBtnTagInfo(btn_ProjectTagInformation);
            m_GXSeriesProjectArticle.IniBtnSubModuleManager(btn_ProjectSubModuleManager);
            m_GXSeriesProjectArticle.IniBtnNewProject(btn_NewProject);
            m_GXSeriesProjectArticle.IniBtnOpenProject(btn_OpenProject);
            m_GXSeriesProjectArticle.IniBtnSaveProject(btn_SaveProject);
            m_GXSeriesProjectArticle.IniBtnSaveAsProject(btn_SaveAsProject);
            m_GXSeriesProjectArticle.IniBtnESIFileDownload(btn_ProjectConfigurationFileDownload);
            m_GXSeriesProjectArticle.IniBtnDownloadAll(btn_DownloadAll);
            m_GXSeriesProjectArticle.IniBtnUploadAll(btn_UploadAll);
            m_GXSeriesProjectArticle.IniBtnDownloadSingle(btn_DownloadSingle);
            m_GXSeriesProjectArticle.IniBtnUploadSingle(btn_UploadSingle);
            m_GXSeriesProjectArticle.IniModuleList("");
            m_GXSeriesProjectArticle.IniLogLayout();
            m_GXSeriesProjectArticle.IniModuleSettingLayout();
            m_GXSeriesProjectArticle.IniPowerInfoLayout();
        }

        #region Language common

        /// <summary>
        /// Maps the clicked check item to a language and then applies it. For example, clicking
        /// chx_English sets en_US. Any item that is not one of the three language checks falls back
        /// to zh_TW, the same language the default branch in ChangeLanguage uses.
        /// </summary>
        private void ChangeLanguage_ItemClick(object sender, ItemClickEventArgs e) {

            if (e.Item == chx_TraditionalChinese) {
                m_CurrentLanguage = Language_ENUM.zh_TW;
            }
            else if (e.Item == chx_SimplifiedChinese) {
                m_CurrentLanguage = Language_ENUM.zh_CN;
            }
            else if (e.Item == chx_English) {
                m_CurrentLanguage = Language_ENUM.en_US;
            }
            else {
                m_CurrentLanguage = Language_ENUM.zh_TW;
            }
            ChangeLanguage();
        }

        /// <summary>
        /// Reloads every localized text model for m_CurrentLanguage and then reapplies them to the
        /// ribbon, every series panel, the title and the language check items. Finally it stores
        /// the chosen language's native name in user settings.
        /// </summary>
        private void ChangeLanguage() {

            // Each result is converted with 'as', so if DoLanguage returns some other type the
            // field becomes null and the caption assignments below throw NullReferenceException.
            m_LocalMessage_Model = new LocalMessage_Info().DoLanguage(m_CurrentLanguage) as LocalMessage_Model;
            m_LocalToolbar_Model = new LocalToolbar_Info().DoLanguage(m_CurrentLanguage) as LocalToolbar_Model;
            m_OnlineNavbar_Model = new Navbar_Info().DoLanguage(m_CurrentLanguage) as Navbar_Model;
            m_ProjectMessage_Model = new ProjectMessage_Info().DoLanguage(m_CurrentLanguage) as ProjectMessage_Model;

            // Series captions join a fixed series prefix to the localized Series word. For
            // example, if Series were " Series", chx_GXSeries would read "GX Series". SetTitle
            // builds its series text the same way.
            chx_CSeries.Caption = "C" + m_LocalToolbar_Model.Series;
            chx_GXSeries.Caption = "GX" + m_LocalToolbar_Model.Series;
            chx_NemoSeries.Caption = "Nemo" + m_LocalToolbar_Model.Series;
            chx_MSeries.Caption = "M" + m_LocalToolbar_Model.Series;

            rp_OfflineProject.Text = m_LocalToolbar_Model.OfflineProject;
            rp_OnlineSetting.Text = m_LocalToolbar_Model.OnlineModeSettings;
            rpg_FileManager.Text = m_LocalToolbar_Model.FileManager;
            rpg_ProjectManager.Text = m_LocalToolbar_Model.ProjectManager;
            btn_About.Caption = m_LocalToolbar_Model.About;
            btn_Language.Caption = m_LocalToolbar_Model.ChangeLang;

            // This second group of buttons reuses the Key, About and ChangeLang texts, so it
            // always matches the captions of btn_About and btn_Language.
            btn_Authorization_Management.Caption = m_LocalToolbar_Model.Key;
            btn_About_I_Designer.Caption = m_LocalToolbar_Model.About;
            btn_Change_Language.Caption = m_LocalToolbar_Model.ChangeLang;

            iStatus.Caption = m_LocalToolbar_Model.Status;

            rpg_Communication.Text = m_OnlineNavbar_Model.CommGroup;
            rpg_Adjustment.Text = m_OnlineNavbar_Model.ControlGroup;
            chx_ConnectAuto.Caption = m_OnlineNavbar_Model.CommModeAuto;
            chx_ConnectCustom.Caption = m_OnlineNavbar_Model.CommModeCustom;
            btn_OnlineCommInfo.Caption = m_OnlineNavbar_Model.CommInfo;
            btn_OnlineCommMode.Caption = m_OnlineNavbar_Model.CommMode;
            btn_OnlineConnect.Caption = m_OnlineNavbar_Model.Connect;
            btn_OnlineDisConnect.Caption = m_OnlineNavbar_Model.DisConnect;
            btn_OnlineSystemON.Caption = m_OnlineNavbar_Model.SystemON;
            btn_OnlineSystemOFF.Caption = m_OnlineNavbar_Model.SystemOFF;
            btn_OnlineSearch.Caption = m_OnlineNavbar_Model.Search;
            btn_OnlineAddressing.Caption = m_OnlineNavbar_Model.Addressing;
            btn_OnlineUpload.Caption = m_OnlineNavbar_Model.UploadModule;
            btn_OnlineUploadAll.Caption = m_OnlineNavbar_Model.UploadModuleAll;
            btn_OnlineIO.Caption = m_OnlineNavbar_Model.OnlineDebuger;
            btn_OnlineFirmwareDetect.Caption = m_OnlineNavbar_Model.FirmwareDetect;
            btn_OnlineFirmwareUpdate.Caption = m_OnlineNavbar_Model.FirmwareUpdate;
            btn_OnlineExportEDSFile.Caption = m_OnlineNavbar_Model.ExportEDSFile;
            btn_OnlineTagInformation.Caption = m_OnlineNavbar_Model.TagInfo;
            btn_OnlineSubModuleManager.Caption = m_OnlineNavbar_Model.SubModuleManager;
            btn_OnlineMonitor.Caption = m_OnlineNavbar_Model.Monitor;
            btn_OnlineFactoryReset.Caption = m_OnlineNavbar_Model.FactoryReset;
            btn_OnlineConfigurationFileDownload.Caption = m_OnlineNavbar_Model.ConfigurationFileDownload;

            btn_OnlineReload.Caption = m_OnlineNavbar_Model.Reload;
            // The project-side upload and download buttons take their text from the navbar model,
            // the same source the online buttons use.
            btn_UploadAll.Caption = m_OnlineNavbar_Model.UploadAll;
            btn_DownloadAll.Caption = m_OnlineNavbar_Model.DownloadAll;
            btn_UploadSingle.Caption = m_OnlineNavbar_Model.UploadSingle;
            btn_DownloadSingle.Caption = m_OnlineNavbar_Model.DownloadSingle;
            btn_OnlineSingleModuleSettingImport.Caption = m_OnlineNavbar_Model.Import;
            btn_OnlineSingleModuleSettingExport.Caption = m_OnlineNavbar_Model.Export;
            btn_OnlineAllModuleSettingImport.Caption = m_OnlineNavbar_Model.AllImport;
            btn_OnlineAllModuleSettingExport.Caption = m_OnlineNavbar_Model.AllExport;

            btn_NewProject.Caption = m_OnlineNavbar_Model.NewProject;
            btn_OpenProject.Caption = m_OnlineNavbar_Model.OpenProject;
            btn_SaveProject.Caption = m_OnlineNavbar_Model.SaveProject;
            btn_SaveAsProject.Caption = m_OnlineNavbar_Model.SaveAsProject;
            btn_ProjectSubModuleManager.Caption = m_OnlineNavbar_Model.SubModuleManager;
            btn_ProjectTagInformation.Caption = m_OnlineNavbar_Model.TagInfo;
            btn_ProjectExportEDSFile.Caption = m_OnlineNavbar_Model.ExportEDSFile;
            btn_ProjectConfigurationFileDownload.Caption = m_OnlineNavbar_Model.ConfigurationFileDownload;

            // Passes the language on to all eight series panels, so every one must already be
            // constructed. The M, Nemo and GX project panels take it through IniArticleLanguage,
            // and the other panels take it through IniLanguage.
            m_MSeriesOnlineArticle.IniLanguage(m_CurrentLanguage);
            m_MSeriesProjectArticle.IniArticleLanguage(m_CurrentLanguage);
            m_CSeriesOnlineArticle.IniLanguage(m_CurrentLanguage);
            m_CSeriesProjectArticle.IniLanguage(m_CurrentLanguage);
            m_NemoSeriesOnlineArticle.IniLanguage(m_CurrentLanguage);
            m_NemoSeriesProjectArticle.IniArticleLanguage(m_CurrentLanguage);
            m_GXSeriesOnlineArticle.IniLanguage(m_CurrentLanguage);
            m_GXSeriesProjectArticle.IniArticleLanguage(m_CurrentLanguage);

            // Runs after the models are reloaded because it reads m_LocalToolbar_Model. When a
            // series feature is active, it overwrites the two tab texts set above with
            // series-prefixed versions.
            SetTitle();

            // First every language check is reset to enabled and unchecked. The switch below then
            // checks and disables only the active language, which leaves the other two clickable
            // and stops the current one from being picked again.
            chx_TraditionalChinese.Enabled = true;
            chx_SimplifiedChinese.Enabled = true;
            chx_English.Enabled = true;
            chx_TraditionalChinese.Checked = false;
            chx_SimplifiedChinese.Checked = false;
            chx_English.Checked = false;

            string LocalName;

            switch (m_CurrentLanguage) {

                case Language_ENUM.zh_TW:

                    LocalName = "繁體中文";
                    chx_TraditionalChinese.Checked = true;

                    chx_TraditionalChinese.Enabled = false;
                    break;
                case Language_ENUM.zh_CN:
                    LocalName = "简体中文";
                    chx_SimplifiedChinese.Checked = true;

                    chx_SimplifiedChinese.Enabled = false;
                    break;
                case Language_ENUM.en_US:
                    LocalName = "English";
                    chx_English.Checked = true;

                    chx_English.Enabled = false;
                    break;
                default:
                    LocalName = "繁體中文";
                    chx_TraditionalChinese.Checked = true;

                    chx_TraditionalChinese.Enabled = false;
                    break;
            }
            // Stores the native-name string, not the enum value, and Save writes the user settings
            // at once, so the choice survives a restart.
            Properties.Settings.Default.SoftwareLang = LocalName;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Builds the window caption and the two ribbon tab captions from CurrentFeature, the
        /// localized toolbar model and, in online features, currentOnlineMode. It needs
        /// m_LocalToolbar_Model to be loaded already.
        /// </summary>
        private void SetTitle() {

            string moduleText = "";
            string seriesText = "";
            string projectName = "";
            bool isEnabled = false;

            // None, and any feature not listed below (HomePage included), resets the title to
            // plain "i-Designer" and the tabs to their unprefixed texts, then returns before the
            // shared formatting at the end.
            switch (CurrentFeature) {
                case Feature_ENUM.None:
                default:
                    Text = "i-Designer";
                    rp_OfflineProject.Text = m_LocalToolbar_Model.OfflineProject;
                    rp_OnlineSetting.Text = m_LocalToolbar_Model.OnlineModeSettings;

                    return;
                // Project features always allow the offline project name to show. Whether it
                // actually shows still depends on the null-or-empty check further down.
                case Feature_ENUM.CSeriesProjectSetting:
                    seriesText = "C" + m_LocalToolbar_Model.Series;
                    moduleText = m_LocalToolbar_Model.OfflineProject ?? "";
                    projectName = CurrentOfflinePorjectName;

                    isEnabled = true;
                    break;
                case Feature_ENUM.CSeriesOnlineSetting:
                    seriesText = "C" + m_LocalToolbar_Model.Series;
                    // The online mode appends a fixed English tag to the localized text. Only the
                    // NONE and default branches substitute "" for a null OnlineModeSettings; in
                    // the tagged branches a null simply joins as nothing, leaving just the tag.
                    switch (currentOnlineMode) {
                        case OnlineMode.NONE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings ?? "";
                            break;
                        case OnlineMode.COUPLER_RTU_MODE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings + "[USB Mode]";
                            break;
                        case OnlineMode.ETHERCAT_MODE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings + "[EtherCAT Mode]";
                            break;
                        default:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings ?? "";
                            break;
                    }
                    projectName = CurrentOnlinePorjectName;

                    // Online features show the project name only when it is not empty. The
                    // IsNullOrEmpty test below also stops a null name from being shown.
                    isEnabled = CurrentOnlinePorjectName != string.Empty;
                    break;
                case Feature_ENUM.GXSeriesProjectSetting:
                    seriesText = "GX" + m_LocalToolbar_Model.Series;
                    moduleText = m_LocalToolbar_Model.OfflineProject ?? "";
                    projectName = CurrentOfflinePorjectName;

                    isEnabled = true;
                    break;
                case Feature_ENUM.GXSeriesOnlineSetting:
                    seriesText = "GX" + m_LocalToolbar_Model.Series;
                    switch (currentOnlineMode) {
                        case OnlineMode.NONE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings ?? "";
                            break;
                        case OnlineMode.COUPLER_RTU_MODE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings + "[USB Mode]";
                            break;
                        case OnlineMode.ETHERCAT_MODE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings + "[EtherCAT Mode]";
                            break;
                        default:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings ?? "";
                            break;
                    }
                    projectName = CurrentOnlinePorjectName;

                    isEnabled = CurrentOnlinePorjectName != string.Empty;
                    break;
                case Feature_ENUM.MSeriesProjectSetting:
                    seriesText = "M" + m_LocalToolbar_Model.Series;
                    moduleText = m_LocalToolbar_Model.OfflineProject ?? "";
                    projectName = CurrentOfflinePorjectName;

                    isEnabled = true;
                    break;
                case Feature_ENUM.MSeriesOnlineSetting:
                    seriesText = "M" + m_LocalToolbar_Model.Series;
                    switch (currentOnlineMode) {
                        case OnlineMode.NONE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings ?? "";
                            break;
                        // The M series uses its own set of online modes, and none of the C, GX or
                        // Nemo modes appear in this inner switch, so those fall to the untagged
                        // default.
                        case OnlineMode.MS_MODE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings + "[MS Mode]";
                            break;
                        case OnlineMode.GWRM01N_MODE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings + "[GW-01 Mode]";
                            break;
                        case OnlineMode.GWRM02N_MODE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings + "[GW-02 Mode]";
                            break;
                        case OnlineMode.SLAVES_BUS_MODE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings + "[BUS Mode]";
                            break;
                        case OnlineMode.SLAVES_IO_MODE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings + "[Single Slave Mode]";
                            break;
                        default:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings ?? "";
                            break;
                    }
                    projectName = CurrentOnlinePorjectName;

                    isEnabled = CurrentOnlinePorjectName != string.Empty;
                    break;
                case Feature_ENUM.NemoSeriesProjectSetting:
                    seriesText = "Nemo" + m_LocalToolbar_Model.Series;
                    moduleText = m_LocalToolbar_Model.OfflineProject ?? "";
                    projectName = CurrentOfflinePorjectName;

                    isEnabled = true;
                    break;
                case Feature_ENUM.NemoSeriesOnlineSetting:
                    seriesText = "Nemo" + m_LocalToolbar_Model.Series;
                    switch (currentOnlineMode) {
                        case OnlineMode.NONE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings ?? "";
                            break;
                        case OnlineMode.COUPLER_RTU_MODE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings + "[USB Mode]";
                            break;
                        case OnlineMode.ETHERCAT_MODE:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings + "[EtherCAT Mode]";
                            break;
                        default:
                            moduleText = m_LocalToolbar_Model.OnlineModeSettings ?? "";
                            break;
                    }
                    projectName = CurrentOnlinePorjectName;

                    isEnabled = CurrentOnlinePorjectName != string.Empty;
                    break;
            }

            // Example with assumed model texts: with GXSeriesOnlineSetting, ETHERCAT_MODE, Series
            // "Series", OnlineModeSettings "Online" and project "P1", the title becomes
            // "i-Designer [GXSeries Online[EtherCAT Mode]] - P1". With an empty project name, the
            // " - P1" part is dropped.
            if (isEnabled && !string.IsNullOrEmpty(projectName)) {
                Text = "i-Designer [" + seriesText + " " + moduleText + "] - " + projectName;
            }
            else {
                Text = "i-Designer [" + seriesText + " " + moduleText + "]";
            }

            // Both tab captions get the series prefix whether the active feature is the offline or
            // the online one.
            rp_OfflineProject.Text = seriesText + " " + m_LocalToolbar_Model.OfflineProject;
            rp_OnlineSetting.Text = seriesText + " " + m_LocalToolbar_Model.OnlineModeSettings;
        }
        #endregion

        #region Component
        private void ImageSlider_Load() {
        }
        #endregion

        #region Ribbon Tab About I-Designer
        /// <summary>
        /// Validate runs validation on the form's active control, so any edit still in progress is
        /// committed before the modal About dialog opens in the current language.
        /// </summary>
        private void Btn_About_ItemClick(object sender, ItemClickEventArgs e) {
            Validate();
            fmAbout fmabout = new fmAbout();
            fmabout.IniLanguage(m_CurrentLanguage);
            fmabout.ShowDialog();
        }
        #endregion

        #region Ribbon Tab Upload Setting
        /// <summary>
        /// Uploads the selected module by calling Save on the online panel of the active series.
        /// The project features and HomePage do nothing, and None shows the "no feature" message.
        /// </summary>
        private void Btn_Upload_ItemClick(object sender, ItemClickEventArgs e) {
            Validate();
            switch (CurrentFeature) {
                case Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case Feature_ENUM.MSeriesOnlineSetting:
                    m_MSeriesOnlineArticle.Save();

                    break;
                case Feature_ENUM.CSeriesOnlineSetting:
                    m_CSeriesOnlineArticle.Save();
                    break;
                case Feature_ENUM.NemoSeriesOnlineSetting:
                    m_NemoSeriesOnlineArticle.Save();
                    break;
                case Feature_ENUM.GXSeriesOnlineSetting:
                    m_GXSeriesOnlineArticle.Save();
                    break;
                case Feature_ENUM.HomePage:
                case Feature_ENUM.MSeriesProjectSetting:
                case Feature_ENUM.CSeriesProjectSetting:
                case Feature_ENUM.NemoSeriesProjectSetting:
                case Feature_ENUM.GXSeriesProjectSetting:
                default:
                    break;
            }
        }


        /// <summary>
        /// Uploads all modules through SaveAll on the C, Nemo or GX online panel.
        /// MSeriesOnlineSetting sits with the cases that do nothing, so the M-series online panel
        /// gets no call from this button.
        /// </summary>
        private void Btn_UploadAll_ItemClick(object sender, ItemClickEventArgs e) {
            Validate();
            switch (CurrentFeature) {
                case Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case Feature_ENUM.CSeriesOnlineSetting:

                    m_CSeriesOnlineArticle.SaveAll();
                    break;
                case Feature_ENUM.NemoSeriesOnlineSetting:
                    m_NemoSeriesOnlineArticle.SaveAll();
                    break;
                case Feature_ENUM.GXSeriesOnlineSetting:
                    m_GXSeriesOnlineArticle.SaveAll();
                    break;
                case Feature_ENUM.HomePage:
                case Feature_ENUM.MSeriesOnlineSetting:
                case Feature_ENUM.MSeriesProjectSetting:
                case Feature_ENUM.CSeriesProjectSetting:
                case Feature_ENUM.NemoSeriesProjectSetting:
                case Feature_ENUM.GXSeriesProjectSetting:
                default:
                    break;
            }
        }
        #endregion

        #region Virtual Module manager
        /// <summary>
        /// Opens the sub-module manager on the C or GX panel for the active feature, online or
        /// project. Every M and Nemo feature falls into the branch that does nothing.
        /// </summary>
        private void Btn_VirtualModuleManager_ItemClick(object sender, ItemClickEventArgs e) {
            Validate();
            switch (CurrentFeature) {
                case Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    break;

                case Feature_ENUM.CSeriesOnlineSetting:
                    m_CSeriesOnlineArticle.SubModuleManager();

                    break;
                case Feature_ENUM.CSeriesProjectSetting:
                    m_CSeriesProjectArticle.SubModuleManager();

                    break;
                case Feature_ENUM.GXSeriesOnlineSetting:
                    m_GXSeriesOnlineArticle.SubModuleManager();

                    break;
                case Feature_ENUM.GXSeriesProjectSetting:
                    m_GXSeriesProjectArticle.SubModuleManager();

                    break;
                case Feature_ENUM.HomePage:
                case Feature_ENUM.MSeriesOnlineSetting:
                case Feature_ENUM.MSeriesProjectSetting:
                case Feature_ENUM.NemoSeriesOnlineSetting:
                case Feature_ENUM.NemoSeriesProjectSetting:
                default:
                    break;
            }
        }
        #endregion

        #region Communication settingChange onlinestatus
        /// <summary>
        /// Makes the auto and custom checks behave like a radio pair and disables the comm-info
        /// button. These UI changes happen before the feature is checked, so they apply even when
        /// no feature is active and the message box is shown.
        /// </summary>
        private void chx_ConnectAuto_ItemClick(object sender, ItemClickEventArgs e) {
            Validate();
            chx_ConnectAuto.Checked = true;
            chx_ConnectCustom.Checked = false;

            btn_OnlineCommInfo.Enabled = false;
            switch (CurrentFeature) {
                case Feature_ENUM.None:

                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case Feature_ENUM.MSeriesOnlineSetting:
                    // Each online feature records auto mode in its own per-series setting, so
                    // switching series keeps each series' choice apart.
                    Settings.Default.MSeriesCommAutoMode = true;

                    break;

                case Feature_ENUM.CSeriesOnlineSetting:
                    Settings.Default.CSeriesCommAutoMode = true;

                    break;
                case Feature_ENUM.NemoSeriesOnlineSetting:
                    Settings.Default.NemoSeriesCommAutoMode = true;

                    break;
                case Feature_ENUM.GXSeriesOnlineSetting:
                    Settings.Default.GXSeriesCommAutoMode = true;

                    break;
                // The GX project feature changes no setting here, although the check items and
                // comm-info button were already updated above.
                case Feature_ENUM.GXSeriesProjectSetting:
                    break;
                default:
                    break;
            }
            // Save runs after every branch, including None and the project case, so it writes out
            // all user settings whether or not a flag changed.
            Settings.Default.Save();

        }
        #endregion
    }
}
