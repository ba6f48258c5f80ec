/*
 * Builds the main ribbon window and joins it to per-series articles, one online article and one
 * project article each for the M, C and Nemo series, plus a call to IniGXSeries. The constructor
 * reads the saved settings to choose the interface language and the starting feature (a series
 * plus offline project work or online work). It then creates the articles, giving them the same
 * ribbon buttons, status item and progress bar, and gives each online article its own
 * BackgroundWorker whose events it handles. Application settings are the shared state: Series,
 * IsOnline and SoftwareLang are read at start, the network adapter entries are cleared, and
 * everything is saved again on close. When no series is saved, the Shown handler points a hint
 * flyout at the ribbon's application button.
 */
using DevExpress.XtraSplashScreen;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.CSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.MSeries;
using i_Designer.Service.LanguageSwitchService.ViewModels;
using i_Designer.ViewModels.OnlineModuleSetting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models.General;

namespace i_Designer 
{
    public partial class FmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private LocalMessage_Model m_LocalMessage_Model;
        /// <summary>
        /// Supplies the SelectSeriesHint text for the startup flyout; FmMain_Shown skips the hint
        /// entirely while this field is null.
        /// </summary>
        private LocalToolbar_Model m_LocalToolbar_Model;
        private Navbar_Model m_OnlineNavbar_Model;
        private ProjectMessage_Model m_ProjectMessage_Model;
        private int? savedTopRowIndex;
        private bool _hideTrialMsg1;
        private bool _hideTrialMsg2;
        private bool _hideTrialMsg3;
        private bool _hideFirmareUpdateMsg;
        private bool _hideUploadMsg;

        /// <summary>
        /// Defaults before any project file is in use: no path, the offline name untitled, and an
        /// empty online name.
        /// </summary>
        private string CurrentProjectFilePath = string.Empty;
        private string CurrentOfflinePorjectName = "untitled";
        private string CurrentOnlinePorjectName = string.Empty;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.ToolbarForm.ToolbarFormManager toolbarFormManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarStaticItem iStatus;
        private DevExpress.XtraEditors.PanelControl pan_Article;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl repositoryItemSearchControl1;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineUpload;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineIO;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineTagInformation;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineExportEDSFile;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineConnect;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineSystemON;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineAddressing;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineCommInfo;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineFirmwareUpdate;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_Communication;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_Adjustment;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_OtherFunction;
        private DevExpress.XtraBars.BarEditItem bar_Progress;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineDisConnect;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineSystemOFF;
        /// <summary>
        /// Worker for the C series online article; IniCSeries hands it to that article and attaches
        /// the article's DoWork, ProgressChanged and RunWorkerCompleted handlers to it.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bw_CSeriesOnline;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineCommMode;
        private DevExpress.XtraBars.PopupMenu popMenu_CommMode;
        private DevExpress.XtraBars.BarButtonItem btn_About_I_Designer;
        private DevExpress.XtraBars.BarButtonItem btn_Authorization_Management;
        private DevExpress.XtraBars.BarButtonItem btn_Change_Language;
        private DevExpress.XtraBars.BarCheckItem chx_Dynamic;
        private DevExpress.XtraBars.BarCheckItem chx_Static;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineFirmwareDetect;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineSubModuleManager;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineMonitor;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineFactoryReset;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineConfigurationFileDownload;
        /// <summary>
        /// The M and Nemo workers are kept apart from the C one, so each worker's events reach only
        /// the online article of its own series.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bw_MSeriesOnline;
        private System.ComponentModel.BackgroundWorker bw_NemoSeriesOnline;
        private System.ComponentModel.BackgroundWorker bw_GXSeriesOnline;
        private DevExpress.XtraBars.BarButtonItem btn_Engineering_Mode;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineReload;
        private DevExpress.XtraBars.Ribbon.Internal.RepositoryItemRibbonSearchEdit repositoryItemRibbonSearchEdit2;
        private DevExpress.XtraBars.Ribbon.Internal.RepositoryItemRibbonSearchEdit repositoryItemRibbonSearchEdit3;
        private DevExpress.XtraBars.Ribbon.RibbonPage rp_OfflineProject;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_FileManager;
        private DevExpress.XtraBars.BarButtonItem btn_About;
        private DevExpress.XtraBars.BarButtonItem btn_NewProject;
        private DevExpress.XtraBars.BarButtonItem btn_OpenProject;
        private DevExpress.XtraBars.BarButtonItem btn_SaveProject;
        private DevExpress.XtraBars.BarButtonItem btn_SaveAsProject;
        private DevExpress.XtraBars.BarSubItem btn_Language;
        private DevExpress.XtraBars.BarCheckItem chx_TraditionalChinese;
        private DevExpress.XtraBars.BarCheckItem chx_SimplifiedChinese;
        private DevExpress.XtraBars.BarCheckItem chx_English;
        private DevExpress.XtraBars.Ribbon.Internal.RepositoryItemRibbonSearchEdit repositoryItemRibbonSearchEdit4;
        private DevExpress.XtraBars.Ribbon.Internal.RepositoryItemRibbonSearchEdit repositoryItemRibbonSearchEdit5;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineSearch;
        private DevExpress.XtraBars.BarButtonItem btn_ProjectSubModuleManager;
        private DevExpress.XtraBars.BarButtonItem btn_ProjectTagInformation;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.XtraBars.Ribbon.RibbonPage rp_OnlineSetting;
        private DevExpress.XtraBars.BarButtonItem btn_ProjectConfigurationFileDownload;
        private DevExpress.XtraBars.BarButtonItem btn_ProjectExportEDSFile;
        private DevExpress.XtraBars.PopupMenu popMenu_ChangeSeries;
        private DevExpress.XtraBars.BarButtonItem btn_UploadAll;
        private DevExpress.XtraBars.BarButtonItem btn_DownloadAll;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_ProjectManager;
        private DevExpress.XtraBars.BarButtonItem btn_DownloadSingle;
        private DevExpress.XtraBars.BarButtonItem btn_UploadSingle;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineUploadAll;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_ConfigTransfer;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineSingleModuleSettingImport;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineSingleModuleSettingExport;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineAllModuleSettingImport;
        private DevExpress.XtraBars.BarButtonItem btn_OnlineAllModuleSettingExport;
        /// <summary>
        /// IniDefaultFeature checks and disables the item that matches the saved Series, so at most
        /// one series item starts checked.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem chx_MSeries;
        private DevExpress.XtraBars.BarCheckItem chx_CSeries;
        private DevExpress.XtraBars.BarCheckItem chx_NemoSeries;
        private DevExpress.XtraBars.BarCheckItem chx_GXSeries;
        /// <summary>
        /// These two check items are passed to every online article through IniCheckItemCommAuto
        /// and IniCheckItemCommCustom, so all series share one connection mode choice.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem chx_ConnectAuto;
        private DevExpress.XtraBars.BarCheckItem chx_ConnectCustom;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.Utils.FlyoutPanel flyoutPanel1;
        private DevExpress.Utils.FlyoutPanelControl flyoutPanelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        /// <summary>
        /// Initialization of ui
        /// </summary>
        public FmMain()
        {
            // Must run first: every later Ini call reads controls that the designer code creates,
            // such as the check items, ribbon and worker components.
            InitializeComponent();
            // Sets m_CurrentLanguage and checks a language item before ChangeLanguage runs further
            // down.
            IniDefaultLanguage();
            // Chooses CurrentFeature from the saved Series and IsOnline values before the articles
            // are built and before ChangeFeature runs.
            IniDefaultFeature();
            // The series objects are built after the language and feature choice and before
            // ChangeLanguage, LoadSeriesArticles and ChangeFeature, so the article fields are
            // assigned by the time those three calls run.
            IniMSeries();
            IniCSeries();
            IniNemoSeries();
            IniGXSeries();
            ChangeLanguage();
            LoadSeriesArticles();
            ChangeFeature();
            #region Fixing-non-existent-network-adapter
            // Every start clears the saved adapter for the C, Nemo and GX series and saves at
            // once, so no adapter chosen in an earlier session is carried into this one; the M
            // series has no such setting here.
            Properties.Settings.Default.CSeriesNetworkAdapter = "";
            Properties.Settings.Default.NemoSeriesNetworkAdapter = "";
            Properties.Settings.Default.GXSeriesNetworkAdapter = "";
            Properties.Settings.Default.Save();
            #endregion

            // Sets the registry path under which XtraMessageBox keeps its saved state; it is built
            // from a fixed first segment, the application's ProductName and Messages.
            DevExpress.XtraEditors.XtraMessageBox.RegistryPath = Path.Combine("Fentavex", System.Windows.Forms.Application.ProductName, "Messages");
        }

        #region FmMain Events
        // 窗体加载事件
        private void fmMain_Load(object sender, EventArgs e)
        {
            // Closes the splash screen shown during start-up, now that the form has loaded.
            SplashScreenManager.CloseForm();
            // The status text and progress bar start hidden; the same two items are handed to each
            // online article in the Ini*Series methods.
            iStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            bar_Progress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        // 窗体展示事件处理
        private void FmMain_Shown(object sender, EventArgs e)
        {
            // BeginInvoke queues the work to run after the Shown handler returns, once the ribbon
            // has laid itself out and the application button's bounds are known.
            BeginInvoke((MethodInvoker)delegate
            {
                // The hint appears only when the toolbar model exists and no series has been
                // saved, i.e. null or empty Series; in that case IniDefaultFeature has set
                // CurrentFeature to None.
                if (m_LocalToolbar_Model != null && (Properties.Settings.Default.Series == null || Properties.Settings.Default.Series == string.Empty))
                {
                    labelControl1.Text = m_LocalToolbar_Model.SelectSeriesHint;
                    flyoutPanel1.OwnerControl = this;

                    // Lays the flyout out again after the label text changes, so PreferredSize
                    // fits the new hint text.
                    flyoutPanelControl1.PerformLayout();
                    flyoutPanel1.Size = flyoutPanelControl1.PreferredSize;

                    // Each step is null-checked, and an empty bounds rectangle also skips the
                    // hint, so a ribbon that is not yet measured shows nothing instead of placing
                    // the flyout wrongly.
                    if (ribbonControl != null && ribbonControl.ViewInfo != null)
                    {
                        var applicationButton = ribbonControl.ViewInfo.ApplicationButton;
                        if (applicationButton != null)
                        {
                            if (!applicationButton.Bounds.IsEmpty)
                            {
                                Rectangle bounds = applicationButton.Bounds;
                                // Aims at the middle of the button's top edge and converts it to
                                // screen coordinates; for example bounds Left 10, Width 40, Top 5
                                // give ribbon point (30, 5), which PointToScreen then shifts by
                                // the ribbon's screen position.
                                Point newLocation = ribbonControl.PointToScreen(new Point(bounds.Left + bounds.Width / 2, bounds.Top));
                                flyoutPanel1.ShowBeakForm(newLocation, false, this, Point.Empty);
                            }
                        }
                    }
                }
            });
        }

        // 窗体关闭事件
        private void fmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves every setting changed during the session, including values written after the
            // constructor's own save.
            Properties.Settings.Default.Save();
        }

        // 当前语言
        private Language_ENUM m_CurrentLanguage;
        /// <summary>
        /// 初始化软件界面语言
        /// </summary>
        private void IniDefaultLanguage()
        {
            // A null SoftwareLang is not equal to string.Empty, so it goes to the else branch,
            // matches none of the stored names and leaves the language unset.
            if (Properties.Settings.Default.SoftwareLang == string.Empty)
            {
                // InstalledUICulture is the language the operating system was installed with, not
                // the current user's display language.
                string cultureName = System.Globalization.CultureInfo.InstalledUICulture.Name;
                // zh-TW and zh-HK both map to Traditional Chinese; any culture not listed here,
                // such as en-GB, leaves m_CurrentLanguage at its default value and no language
                // item checked.
                if (cultureName == "zh-TW" || cultureName == "zh-HK")
                {
                    m_CurrentLanguage = Language_ENUM.zh_TW;
                    chx_TraditionalChinese.Checked = true;
                }
                else if (cultureName == "zh-CN")
                {
                    m_CurrentLanguage = Language_ENUM.zh_CN;
                    chx_SimplifiedChinese.Checked = true;
                }
                else if (cultureName == "en-US")
                {
                    m_CurrentLanguage = Language_ENUM.en_US;
                    chx_English.Checked = true;
                }
            }
            else
            {
                // The stored value is compared with the exact display names of the three
                // languages; any other text falls through every branch with the same result as an
                // unknown culture.
                if (Properties.Settings.Default.SoftwareLang == "简体中文")
                {
                    m_CurrentLanguage = Language_ENUM.zh_CN;
                    chx_SimplifiedChinese.Checked = true;
                    return;
                }
                else if (Properties.Settings.Default.SoftwareLang == "繁體中文")
                {
                    m_CurrentLanguage = Language_ENUM.zh_TW;
                    chx_TraditionalChinese.Checked = true;
                    return;
                }
                else if (Properties.Settings.Default.SoftwareLang == "English")
                {
                    m_CurrentLanguage = Language_ENUM.en_US;
                    chx_English.Checked = true;
                    return;
                }
            }
        }

        /// <summary>
        /// 初始化软件当前功能
        /// </summary>
        private void IniDefaultFeature()
        {
            // 工作系列
            string currentSeries = Properties.Settings.Default.Series;
            // 工作模式
            bool isOnline = Properties.Settings.Default.IsOnline;
            // Example: Series "GX系列" with IsOnline true checks and disables chx_GXSeries and sets
            // CurrentFeature to GXSeriesOnlineSetting; each series maps to its ProjectSetting
            // value when offline and its OnlineSetting value when online.
            if (currentSeries == "C系列")
            {
                chx_CSeries.Checked = true;
                // The saved series is left checked and disabled, so its item cannot be clicked
                // again while it is the active series.
                chx_CSeries.Enabled = false;

                // 离线
                if (!isOnline)
                {

                    // 工程设计
                    CurrentFeature = Feature_ENUM.CSeriesProjectSetting;
                }
                // 在线
                else
                {
                    // 在线调试  
                    CurrentFeature = Feature_ENUM.CSeriesOnlineSetting;
                }
            }
            else if (currentSeries == "GX系列")
            {
                chx_GXSeries.Checked = true;
                chx_GXSeries.Enabled = false;

                // 离线
                if (!isOnline)
                {
                    // 工程设计
                    CurrentFeature = Feature_ENUM.GXSeriesProjectSetting;
                }
                // 在线
                else
                {
                    // 在线调试  
                    CurrentFeature = Feature_ENUM.GXSeriesOnlineSetting;
                }
            }
            else if (currentSeries == "Nemo系列")
            {
                chx_NemoSeries.Checked = true;
                chx_NemoSeries.Enabled = false;

                // 离线
                if (!isOnline)
                {

                    // 工程设计
                    CurrentFeature = Feature_ENUM.NemoSeriesProjectSetting;
                }
                // 在线
                else
                {
                    // 在线调试  
                    CurrentFeature = Feature_ENUM.NemoSeriesOnlineSetting;
                }
            }
            else if (currentSeries == "M系列")
            {
                chx_MSeries.Checked = true;
                chx_MSeries.Enabled = false;

                // 离线
                if (!isOnline)
                {
                    // 工程设计
                    CurrentFeature = Feature_ENUM.MSeriesProjectSetting;
                }
                // 在线
                else
                {
                    // 在线调试  
                    CurrentFeature = Feature_ENUM.MSeriesOnlineSetting;
                }
            }
            else
            {
                // Any other Series text, empty or null included, checks no series item and selects
                // Feature_ENUM.None.
                CurrentFeature = Feature_ENUM.None;
            }

        }
        #endregion

        #region 模块切换功能
        /// <summary>
        /// M Series Project Settings
        /// </summary>
        private UcMSeriesProjectArticle m_MSeriesProjectArticle;

        /// <summary>
        /// C Series Project Settings
        /// </summary>
        private UcCSeriesProjectArticle m_CSeriesProjectArticle;

        /// <summary>
        /// GX Series Project Settings
        /// </summary>
        private UcGXSeriesProjectArticle m_GXSeriesProjectArticle;

        /// <summary>
        /// Nemo Series Project Settings
        /// </summary>
        private UcNemoSeriesProjectArticle m_NemoSeriesProjectArticle;

        /// <summary>
        /// M Series Online Settings
        /// </summary>
        private UcMSeriesOnlineArticle m_MSeriesOnlineArticle;

        /// <summary>
        /// C Series Online Settings
        /// </summary>
        private UcCSeriesOnlineArticle m_CSeriesOnlineArticle;

        /// <summary>
        /// Nemo Series Online Settings
        /// </summary>
        private UcNemoSeriesOnlineArticle m_NemoSeriesOnlineArticle;

        /// <summary>
        /// GX Series Online Settings
        /// </summary>
        private UcGXSeriesOnlineArticle m_GXSeriesOnlineArticle;

        /// <summary>
        /// Initializing the M Series object
        /// </summary>
        private void IniMSeries()
        {
            // Online Assembly
            m_MSeriesOnlineArticle = new UcMSeriesOnlineArticle();

            // The ribbon, status item and progress bar passed here are the same instances given to
            // every other series article.
            m_MSeriesOnlineArticle.IniRibbonControl(ribbonControl);
            m_MSeriesOnlineArticle.IniBarStatus(iStatus);
            m_MSeriesOnlineArticle.IniBarProgress(bar_Progress);
            // The worker is handed over before its event handlers are attached below; both happen
            // in the constructor, before the user can start any work.
            m_MSeriesOnlineArticle.IniBackgroundWorker(bw_MSeriesOnline);

            // The online buttons are shared by every series: the C and Nemo articles receive these
            // same button instances in their own Ini methods.
            m_MSeriesOnlineArticle.IniBtnCommMode(btn_OnlineCommMode);
            m_MSeriesOnlineArticle.IniCheckItemCommAuto(chx_ConnectAuto);
            m_MSeriesOnlineArticle.IniCheckItemCommCustom(chx_ConnectCustom);
            m_MSeriesOnlineArticle.IniBtnCommInfo(btn_OnlineCommInfo);
            m_MSeriesOnlineArticle.IniBtnConnect(btn_OnlineConnect);
            m_MSeriesOnlineArticle.IniBtnDisConnect(btn_OnlineDisConnect);
            m_MSeriesOnlineArticle.IniBtnSystemON(btn_OnlineSystemON);
            m_MSeriesOnlineArticle.IniBtnSystemOFF(btn_OnlineSystemOFF);

            // Only the M online article receives the Search button; it gets no addressing, factory
            // reset, firmware detect, sub-module manager, monitor or configuration file download
            // button.
            m_MSeriesOnlineArticle.IniBtnSearch(btn_OnlineSearch);
            m_MSeriesOnlineArticle.IniBtnUpload(btn_OnlineUpload);
            m_MSeriesOnlineArticle.IniBtnUploadAll(btn_OnlineUploadAll);
            m_MSeriesOnlineArticle.IniBtnReload(btn_OnlineReload);
            m_MSeriesOnlineArticle.IniBtnOnlineIO(btn_OnlineIO);
            m_MSeriesOnlineArticle.IniBtnFirmwareUpdate(btn_OnlineFirmwareUpdate);
            m_MSeriesOnlineArticle.IniBtnTagInfo(btn_OnlineTagInformation);
            m_MSeriesOnlineArticle.IniBtnModuleSettingImport(btn_OnlineSingleModuleSettingImport);
            m_MSeriesOnlineArticle.IniBtnModuleSettingExport(btn_OnlineSingleModuleSettingExport);
            m_MSeriesOnlineArticle.IniBtnAllModuleSettingImport(btn_OnlineAllModuleSettingImport);
            m_MSeriesOnlineArticle.IniBtnAllModuleSettingExport(btn_OnlineAllModuleSettingExport);
            // IniService and the list, log, setting layout and nav calls come after all buttons
            // have been handed over.
            m_MSeriesOnlineArticle.IniService();
            m_MSeriesOnlineArticle.IniModuleList();
            m_MSeriesOnlineArticle.IniLogLayout();
            m_MSeriesOnlineArticle.IniModuleSettingLayout();
            m_MSeriesOnlineArticle.IniNavEnable();

            // Handlers are added with +=, so this method must run once only; calling it again
            // would attach each handler a second time and run every event twice.
            bw_MSeriesOnline.DoWork += new DoWorkEventHandler(m_MSeriesOnlineArticle.BackgroundWorker_DoWork);
            bw_MSeriesOnline.ProgressChanged += new ProgressChangedEventHandler(m_MSeriesOnlineArticle.BackgroundWorker_ProgressChanged);
            bw_MSeriesOnline.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_MSeriesOnlineArticle.BackgroundWorker_RunWorkerCompleted);


            //  Project Assembly
            m_MSeriesProjectArticle = new UcMSeriesProjectArticle();
            // Gives the project article the online article built just above, so the online part of
            // each series must be created first.
            m_MSeriesProjectArticle.IniOnlineArticle(m_MSeriesOnlineArticle);
            // The project buttons are shared by every series in the same way as the online
            // buttons.
            m_MSeriesProjectArticle.IniBtnTagInfo(btn_ProjectTagInformation);
            m_MSeriesProjectArticle.IniBtnNewProject(btn_NewProject);
            m_MSeriesProjectArticle.IniBtnOpenProject(btn_OpenProject);
            m_MSeriesProjectArticle.IniBtnSaveProject(btn_SaveProject);
            m_MSeriesProjectArticle.IniBtnSaveAsProject(btn_SaveAsProject);
            m_MSeriesProjectArticle.IniBtnDownloadAll(btn_DownloadAll);
            m_MSeriesProjectArticle.IniBtnUploadAll(btn_UploadAll);
            m_MSeriesProjectArticle.IniBtnDownloadSingle(btn_DownloadSingle);
            m_MSeriesProjectArticle.IniBtnUploadSingle(btn_UploadSingle);
            m_MSeriesProjectArticle.IniModuleList("");
            m_MSeriesProjectArticle.IniLogLayout();
            m_MSeriesProjectArticle.IniModuleSettingLayout();
            m_MSeriesProjectArticle.IniPowerInfoLayout();
        }

        /// <summary>
        /// Initializing the C Series object
        /// </summary>
        private void IniCSeries()
        {
            // Online Assembly
            m_CSeriesOnlineArticle = new UcCSeriesOnlineArticle();
            // Starts an empty bus list for the C series online side; it is replaced each time this
            // method runs.
            m_CSeriesOnlineBus = new List<CSeriesBus>();
            m_CSeriesOnlineArticle.IniRibbonControl(ribbonControl);
            m_CSeriesOnlineArticle.IniBarStatus(iStatus);
            m_CSeriesOnlineArticle.IniBarProgress(bar_Progress);
            m_CSeriesOnlineArticle.IniBackgroundWorker(bw_CSeriesOnline);

            m_CSeriesOnlineArticle.IniBtnCommMode(btn_OnlineCommMode);
            m_CSeriesOnlineArticle.IniCheckItemCommAuto(chx_ConnectAuto);
            m_CSeriesOnlineArticle.IniCheckItemCommCustom(chx_ConnectCustom);
            m_CSeriesOnlineArticle.IniBtnCommInfo(btn_OnlineCommInfo);
            m_CSeriesOnlineArticle.IniBtnConnect(btn_OnlineConnect);
            m_CSeriesOnlineArticle.IniBtnDisConnect(btn_OnlineDisConnect);
            m_CSeriesOnlineArticle.IniBtnSystemON(btn_OnlineSystemON);
            m_CSeriesOnlineArticle.IniBtnSystemOFF(btn_OnlineSystemOFF);
            // Addressing is passed only to the C series online article among the series set up
            // here.
            m_CSeriesOnlineArticle.IniBtnSystemAddressing(btn_OnlineAddressing);

            m_CSeriesOnlineArticle.IniBtnUpload(btn_OnlineUpload);
            m_CSeriesOnlineArticle.IniBtnUploadAll(btn_OnlineUploadAll);
            m_CSeriesOnlineArticle.IniBtnReload(btn_OnlineReload);
            m_CSeriesOnlineArticle.IniBtnOnlineIO(btn_OnlineIO);
            m_CSeriesOnlineArticle.IniBtnFactoryReset(btn_OnlineFactoryReset);
            m_CSeriesOnlineArticle.IniBtnFirmwareDetect(btn_OnlineFirmwareDetect);
            m_CSeriesOnlineArticle.IniBtnFirmwareUpdate(btn_OnlineFirmwareUpdate);
            // The C online article is the only one here that also gets the sub-module manager and
            // monitor buttons.
            m_CSeriesOnlineArticle.IniBtnSubModuleManager(btn_OnlineSubModuleManager);
            m_CSeriesOnlineArticle.IniBtnTagInfo(btn_OnlineTagInformation);
            m_CSeriesOnlineArticle.IniBtnMonitor(btn_OnlineMonitor);
            m_CSeriesOnlineArticle.IniBtnConfigurationFileDownload(btn_OnlineConfigurationFileDownload);
            m_CSeriesOnlineArticle.IniBtnModuleSettingImport(btn_OnlineSingleModuleSettingImport);
            m_CSeriesOnlineArticle.IniBtnModuleSettingExport(btn_OnlineSingleModuleSettingExport);
            m_CSeriesOnlineArticle.IniBtnAllModuleSettingImport(btn_OnlineAllModuleSettingImport);
            m_CSeriesOnlineArticle.IniBtnAllModuleSettingExport(btn_OnlineAllModuleSettingExport);
            m_CSeriesOnlineArticle.IniService();
            m_CSeriesOnlineArticle.IniModuleList();
            m_CSeriesOnlineArticle.IniLogLayout();
            m_CSeriesOnlineArticle.IniModuleSettingLayout();
            m_CSeriesOnlineArticle.IniNavEnable();

            // As for the M series, the C worker's three events are bound to the C online article
            // and must be bound only once.
            bw_CSeriesOnline.DoWork += new DoWorkEventHandler(m_CSeriesOnlineArticle.BackgroundWorker_DoWork);
            bw_CSeriesOnline.ProgressChanged += new ProgressChangedEventHandler(m_CSeriesOnlineArticle.BackgroundWorker_ProgressChanged);
            bw_CSeriesOnline.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_CSeriesOnlineArticle.BackgroundWorker_RunWorkerCompleted);


            // Project Assembly
            m_CSeriesProjectArticle = new UcCSeriesProjectArticle();
            // The C project side gets its own empty bus list, separate from the online list
            // created above.
            m_CSeriesProjectBus = new List<CSeriesBus>();
            m_CSeriesProjectArticle.IniOnlineArticle(m_CSeriesOnlineArticle);
            m_CSeriesProjectArticle.IniBtnTagInfo(btn_ProjectTagInformation);
            // Only the C project article receives the project sub-module manager button.
            m_CSeriesProjectArticle.IniBtnSubModuleManager(btn_ProjectSubModuleManager);
            m_CSeriesProjectArticle.IniBtnNewProject(btn_NewProject);
            m_CSeriesProjectArticle.IniBtnOpenProject(btn_OpenProject);
            m_CSeriesProjectArticle.IniBtnSaveProject(btn_SaveProject);
            m_CSeriesProjectArticle.IniBtnSaveAsProject(btn_SaveAsProject);
            // The project configuration file button goes through IniBtnESIFileDownload for the C
            // and Nemo project articles; the M project article does not receive it.
            m_CSeriesProjectArticle.IniBtnESIFileDownload(btn_ProjectConfigurationFileDownload);
            m_CSeriesProjectArticle.IniBtnDownloadAll(btn_DownloadAll);
            m_CSeriesProjectArticle.IniBtnUploadAll(btn_UploadAll);
            m_CSeriesProjectArticle.IniBtnDownloadSingle(btn_DownloadSingle);
            m_CSeriesProjectArticle.IniBtnUploadSingle(btn_UploadSingle);
            m_CSeriesProjectArticle.IniModuleList("");
            m_CSeriesProjectArticle.IniLogLayout();
            m_CSeriesProjectArticle.IniModuleSettingLayout();
            m_CSeriesProjectArticle.IniPowerInfoLayout();
        }
        /// <summary>
        /// Initializing the Nemo Series object
        /// </summary>
        private void IniNemoSeries()
        {
            // Online Assembly
            m_NemoSeriesOnlineArticle = new UcNemoSeriesOnlineArticle();
         
            // The Nemo online article gets the same shared ribbon, status and progress items, with
            // its own worker.
            m_NemoSeriesOnlineArticle.IniRibbonControl(ribbonControl);
            m_NemoSeriesOnlineArticle.IniBarStatus(iStatus);
            m_NemoSeriesOnlineArticle.IniBarProgress(bar_Progress);
            m_NemoSeriesOnlineArticle.IniBackgroundWorker(bw_NemoSeriesOnline);

            m_NemoSeriesOnlineArticle.IniBtnCommMode(btn_OnlineCommMode);
            m_NemoSeriesOnlineArticle.IniCheckItemCommAuto(chx_ConnectAuto);
            m_NemoSeriesOnlineArticle.IniCheckItemCommCustom(chx_ConnectCustom);
            m_NemoSeriesOnlineArticle.IniBtnCommInfo(btn_OnlineCommInfo);
            m_NemoSeriesOnlineArticle.IniBtnConnect(btn_OnlineConnect);
            m_NemoSeriesOnlineArticle.IniBtnDisConnect(btn_OnlineDisConnect);
            m_NemoSeriesOnlineArticle.IniBtnSystemON(btn_OnlineSystemON);
            m_NemoSeriesOnlineArticle.IniBtnSystemOFF(btn_OnlineSystemOFF);

            // The Nemo online article gets no Search, Addressing, sub-module manager, monitor or
            // tag information button, and no all-module import or export; only the single-module
            // ones.
            m_NemoSeriesOnlineArticle.IniBtnUpload(btn_OnlineUpload);
            m_NemoSeriesOnlineArticle.IniBtnUploadAll(btn_OnlineUploadAll);
            m_NemoSeriesOnlineArticle.IniBtnReload(btn_OnlineReload);
            m_NemoSeriesOnlineArticle.IniBtnOnlineIO(btn_OnlineIO);
            m_NemoSeriesOnlineArticle.IniBtnFactoryReset(btn_OnlineFactoryReset);
            m_NemoSeriesOnlineArticle.IniBtnFirmwareDetect(btn_OnlineFirmwareDetect);
            m_NemoSeriesOnlineArticle.IniBtnFirmwareUpdate(btn_OnlineFirmwareUpdate);
            m_NemoSeriesOnlineArticle.IniBtnConfigurationFileDownload(btn_OnlineConfigurationFileDownload);
            m_NemoSeriesOnlineArticle.IniBtnModuleSettingImport(btn_OnlineSingleModuleSettingImport);
            m_NemoSeriesOnlineArticle.IniBtnModuleSettingExport(btn_OnlineSingleModuleSettingExport);
            m_NemoSeriesOnlineArticle.IniService();
            m_NemoSeriesOnlineArticle.IniModuleList();
            m_NemoSeriesOnlineArticle.IniLogLayout();
            m_NemoSeriesOnlineArticle.IniModuleSettingLayout();
            m_NemoSeriesOnlineArticle.IniNavEnable();

            // Nemo worker events are bound to the Nemo online article, once, as for the other
            // series.
            bw_NemoSeriesOnline.DoWork += new DoWorkEventHandler(m_NemoSeriesOnlineArticle.BackgroundWorker_DoWork);
            bw_NemoSeriesOnline.ProgressChanged += new ProgressChangedEventHandler(m_NemoSeriesOnlineArticle.BackgroundWorker_ProgressChanged);
            bw_NemoSeriesOnline.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_NemoSeriesOnlineArticle.BackgroundWorker_RunWorkerCompleted);


            // Project Assembly
            m_NemoSeriesProjectArticle = new UcNemoSeriesProjectArticle();
            // Only the project side of the Nemo series gets a bus list in this method.
            m_NemoSeriesProjectBus = new List<NemoSeriesBus>();
            // Links the Nemo online article built above; the Nemo project article receives no tag
            // information or sub-module manager button.
            m_NemoSeriesProjectArticle.IniOnlineArticle(m_NemoSeriesOnlineArticle);
            m_NemoSeriesProjectArticle.IniBtnNewProject(btn_NewProject);
            m_NemoSeriesProjectArticle.IniBtnOpenProject(btn_OpenProject);
            m_NemoSeriesProjectArticle.IniBtnSaveProject(btn_SaveProject);
            m_NemoSeriesProjectArticle.IniBtnSaveAsProject(btn_SaveAsProject);
            m_NemoSeriesProjectArticle.IniBtnESIFileDownload(btn_ProjectConfigurationFileDownload);
            m_NemoSeriesProjectArticle.IniBtnDownloadAll(btn_DownloadAll);
            m_NemoSeriesProjectArticle.IniBtnUploadAll(btn_UploadAll);
            m_NemoSeriesProjectArticle.IniBtnDownloadSingle(btn_DownloadSingle);
            m_NemoSeriesProjectArticle.IniBtnUploadSingle(btn_UploadSingle);
            m_NemoSeriesProjectArticle.IniModuleList("");
            m_NemoSeriesProjectArticle.IniLogLayout();
            m_NemoSeriesProjectArticle.IniModuleSettingLayout();
            m_NemoSeriesProjectArticle.IniPowerInfoLayout();
        }
        #endregion
    }
}
