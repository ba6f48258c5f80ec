/*
 * Runs the offline bus planner: a tree list bound to a static list of bus children, a diagram that
 * draws one picture per child, a detail panel that shows the editor for the focused child's kind,
 * a power panel and a log grid. Add, paste, delete and clear change that list, then PowerInfoGet
 * restamps voltage and current on every child and ModuleListRefresh redraws the diagram and
 * rebinds the tree. Focus in the tree and selection in the diagram follow each other, and two
 * flags stop each side from echoing back. The first list entry acts as the head: new I/O children
 * take its ID as ParentID, and its name selects their feature set. The host must call the IniBtn
 * setters, IniOnlineArticle, IniModuleSettingLayout, IniPowerInfoLayout and IniLogLayout before
 * IniArticleLanguage or EnableAllControl, because those use the buttons and panels without null
 * checks.
 */
using DevExpress.Diagram.Core;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.PrintLog;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleFeatureManagerService.ViewModels;
using i_Designer.Service.ModuleSettingService.Models;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.TagInfoService.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Windows.Forms;
using i_Designer.Service.ConfigurationFileService.ViewModels;
using i_Designer.Service.ConfigurationFileService.Models;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal class UcMSeriesProjectArticle : XtraUserControl
    {
        #region Variable

        /// <summary>
        /// Static, so every instance of this control shares one list. IniModuleList passes the same
        /// reference to the tree's DataSource and to MSeriesBus.MSeriesBusChildList, so a change
        /// made here shows in both. Methods that clear the list in place keep that sharing; methods
        /// that assign a new list replace it only here and in the tree.
        /// </summary>
        private static List<MSeriesBusChild> _MSeriesBusChildList = new List<MSeriesBusChild>();
        /// <summary>
        /// Built by the public IniModuleList and added to FmMain.m_MSeriesProjectBus. TagInfomation
        /// writes its TagInfo, so IniModuleList must run before tag info is opened.
        /// </summary>
        public MSeriesBus _MSeriesBus;

        /// <summary>
        /// Rebuilt on every tree selection change from the selected nodes and all their
        /// descendants. Copy compares node Ids with list indexes, and delete maps the nodes back to
        /// their bound records.
        /// </summary>
        private readonly List<TreeListNode> selectModuleList = new List<TreeListNode>();

        /// <summary>
        /// Set only by ModuleTreeList_FocusedNodeChanged and cleared only by OfflineClearModule.
        /// EnableAllControl reads it to enable the single upload and download buttons, and
        /// ModuleSettingsRefresh reads it to choose the detail editor.
        /// </summary>
        private MSeriesBusChild CurFocusChild = null;

        /// <summary>
        /// Static. IniModuleList sets it to a new 32-hex-digit GUID ("N" format) on each call, and
        /// InitBusChild stores it as the ParentID of every head module created after that.
        /// </summary>
        public static string EditBusGuid = string.Empty;

        /// <summary>
        /// Both paths are filled by ConfigurationFileDownload. GetDownloadPath builds its default
        /// file name from m_SourcePath, so the source path must be set before the save dialog
        /// opens.
        /// </summary>
        private string m_DownloadPath = string.Empty;
        private string m_SourcePath = string.Empty;

        #region Feature Toolbar
        /// <summary>
        /// Toolbar buttons handed in by the host through the IniBtn setters below; EnableAllControl
        /// sets the Enabled state of all nine.
        /// </summary>
        private BarButtonItem m_BtnTagInfo;
        private BarButtonItem m_BtnNewProject;
        private BarButtonItem m_BtnOpenProject;
        private BarButtonItem m_BtnSaveProject;
        private BarButtonItem m_BtnSaveAsProject;
        private BarButtonItem m_BtnDownloadAll;
        private BarButtonItem m_BtnUploadAll;
        private BarButtonItem m_BtnUploadSingle;
        private BarButtonItem m_BtnDownloadSingle;
        /// <summary>
        /// Device-side control used by DownloadAll and GetOnlineBus for connecting, stopping,
        /// reading slaves and exporting them as project children.
        /// </summary>
        private UcMSeriesOnlineArticle m_MSeriesOnlineArticle;
        /// <summary>
        /// Raised while ModulePlan_SelectionChanged reselects a picture itself, so the
        /// SelectionChanged event that selection raises is ignored.
        /// </summary>
        private bool _isInternalSelection = false;

        /// <summary>
        /// These setters only store the reference. EnableAllControl uses every stored button
        /// without a null check, so all of them must be called before the first project loads.
        /// </summary>
        public void IniBtnTagInfo(BarButtonItem btnTagInfo)
        {
            this.m_BtnTagInfo = btnTagInfo;
        }

        public void IniBtnNewProject(BarButtonItem btnNewProject)
        {
            this.m_BtnNewProject = btnNewProject;
        }

        public void IniBtnOpenProject(BarButtonItem btnOpenProject)
        {
            this.m_BtnOpenProject = btnOpenProject;
        }

        public void IniBtnSaveProject(BarButtonItem btnSaveProject)
        {
            this.m_BtnSaveProject = btnSaveProject;
        }

        public void IniBtnSaveAsProject(BarButtonItem btnSaveAsProject)
        {
            this.m_BtnSaveAsProject = btnSaveAsProject;
        }

        public void IniBtnDownloadAll(BarButtonItem btnDownloadAll)
        {
            this.m_BtnDownloadAll = btnDownloadAll;
        }

        public void IniBtnUploadAll(BarButtonItem btnUploadAll)
        {
            this.m_BtnUploadAll = btnUploadAll;
        }

        public void IniBtnUploadSingle(BarButtonItem btnUploadSingle)
        {
            this.m_BtnUploadSingle = btnUploadSingle;
        }

        public void IniBtnDownloadSingle(BarButtonItem btnDownloadSingle)
        {
            this.m_BtnDownloadSingle = btnDownloadSingle;
        }

        /// <summary>
        /// Must be set before DownloadAll, because GetOnlineBus uses this article without checking
        /// it.
        /// </summary>
        public void IniOnlineArticle(UcMSeriesOnlineArticle MSeriesOnlineArticle)
        {
            this.m_MSeriesOnlineArticle = MSeriesOnlineArticle;
        }
        #endregion

        #region Language
        private Language_ENUM m_CurrentLanguage = Language_ENUM.en_US;
        /// <summary>
        /// LogLangSwitch treats this as the language the existing log texts were written in.
        /// IniArticleLanguage sets it to the new language as one of its last steps.
        /// </summary>
        private Language_ENUM m_CurrentLanguage_Original = Language_ENUM.en_US;
        /// <summary>
        /// Null until IniArticleLanguage runs. Menu captions, log messages and dialog texts all
        /// read these three models.
        /// </summary>
        private Article_Model tempLangModel = null;
        private LocalMessage_Model m_LocalMessageLangModel = null;
        private ProjectMessage_Model m_ProjectMessage_Model = null;
        #endregion

        #region ModuleSetting
        /// <summary>
        /// Editor controls created by IniModuleSettingLayout and IniPowerInfoLayout. The layout
        /// item fields below hold the wrappers that AddItem returns, and those wrappers are hidden
        /// or restored to switch editors.
        /// </summary>
        private MSeries_Master ucMSeries_Master;
        private MSeries_Gateway ucMSeries_Gateway;
        private Digital_Plus ucDigital_Plus;
        private Analog_Plus ucAnalog_Plus;
        private RTD_Plus ucRTD_Plus;
        private Relay_Plus ucMSeries_Relay;
        private SimpleSlave_Plus ucMSeries_SimpleSlave;
        private ucPowerInfo ucPowerInfo;
        private LayoutControlItem lyDetailMaster = new LayoutControlItem();
        private LayoutControlItem lyDetailGateway = new LayoutControlItem();
        private LayoutControlItem lyDetailAnalog = new LayoutControlItem();
        private LayoutControlItem lyDetailDigital = new LayoutControlItem();
        private LayoutControlItem lyDetailRTD = new LayoutControlItem();
        private LayoutControlItem lyDetailRelay = new LayoutControlItem();
        private LayoutControlItem lyDetailSlaveSimple = new LayoutControlItem();
        private LayoutControlItem ly_PowerInfo = new LayoutControlItem();

        /// <summary>
        /// Raised while ModuleTreeList_FocusedNodeChanged selects the matching diagram picture, so
        /// ModulePlan_SelectionChanged does not set tree focus back and start a loop.
        /// </summary>
        private bool _isUpdatingFromTreeList = false;
        #endregion

        #endregion

        #region 頁面功能
        public UcMSeriesProjectArticle()
        {
            InitializeComponent();
        }

        private void UcMSeriesProjectArticle_Load(object sender, System.EventArgs e)
        {
            // Builds the empty container that DiagramPaint and both selection handlers expect to
            // find at dc_ModulePlan.Items[0].
            IniModuleConfigurationList();
        }

        /// <summary>
        /// 模組規劃
        /// </summary>
        private void IniModuleConfigurationList()
        {
            // The container is sized from the diagram control's current width, for example 1000 px
            // gives 600. All its Can flags are cleared so the user cannot move, edit or delete it.
            // Every handler here casts Items[0] to DiagramList, so this must be the first item
            // added.
            DiagramList item = new DiagramList()
            {
                Position = new DevExpress.Utils.PointFloat(0, 0),
                Shape = DevExpress.Diagram.Core.StandardContainers.Classic,
                Height = 250,
                Width = this.dc_ModulePlan.Width * 0.6f,
                X = 5,
                Y = 5,
                Orientation = System.Windows.Forms.Orientation.Horizontal,
            };
            item.Appearance.BorderColor = System.Drawing.Color.Transparent;
            item.Padding = new System.Windows.Forms.Padding(10);
            item.CanCopy = false;
            item.CanDelete = false;
            item.CanEdit = false;
            item.CanMove = false;
            item.CanResize = false;
            item.CanRotate = false;
            item.CanSelect = false;

            // Restores the zoom that the size and zoom handlers saved to user settings.
            this.dc_ModulePlan.OptionsView.ZoomFactor = Properties.Settings.Default.MSeriesModuleZoomFactor;
            this.dc_ModulePlan.Items.Add(item);
        }

        public void IniArticleLanguage(Language_ENUM language_ENUM)
        {
            // Loads the article, local-message and project-message models for the language. Later
            // handlers read these, so no menu or log call should come before this method.
            m_CurrentLanguage = language_ENUM;
            tempLangModel = new Article_Info().DoLanguage(language_ENUM) as Article_Model;
            m_LocalMessageLangModel = new LocalMessage_Info().DoLanguage(language_ENUM) as LocalMessage_Model;
            m_ProjectMessage_Model = new ProjectMessage_Info().DoLanguage(language_ENUM) as ProjectMessage_Model;

            gpLog.Text = tempLangModel.LogInfoTitle;
            this.colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            this.colLogLevel1.Caption = tempLangModel.LogInfoDescription;

            gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle;
            gpModuleList.Text = tempLangModel.ModuleListTitle;
            tColModubleName.Caption = tempLangModel.ModuleListModuleName;
            tcolModbusID.Caption = tempLangModel.ModuleListModbusID;

            gpModuleConfiguration.Text = tempLangModel.ModuleConfigurationTitle;

            gpLog.Text = tempLangModel.LogInfoTitle;
            this.colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            this.colLogLevel1.Caption = tempLangModel.LogInfoDescription;
            // Rebinds the log grid to m_Log so it shows the same list PrintLog appends to.
            this.uploadLog1.DataSource = m_Log;
            LogLangSwitch();

            // After this, the original language and the current language hold the same value.
            m_CurrentLanguage_Original = language_ENUM;

            gpPowerInfo.Text = tempLangModel.PowerInfoTitle;
            // Sends the language to every editor. IniModuleSettingLayout and IniPowerInfoLayout
            // must already have created them.
            ucPowerInfo.IniLanguage(language_ENUM);
            ucMSeries_Master.IniLanguage(language_ENUM);
            ucMSeries_Gateway.IniLanguage(language_ENUM);
            ucDigital_Plus.IniLanguage(language_ENUM);
            ucAnalog_Plus.IniLanguage(language_ENUM);
            ucRTD_Plus.IniLanguage(language_ENUM);
            ucMSeries_Relay.IniLanguage(language_ENUM);
            ucMSeries_SimpleSlave.IniLanguage(language_ENUM);

            // Refreshes the tree so the new column captions show, then expands all nodes.
            moduleTreeList.RefreshDataSource();
            moduleTreeList.ExpandAll();
        }

        /// <summary>
        /// 模組設定-彈性變換使用者操作介面
        /// </summary>
        public void IniModuleSettingLayout()
        {
            // Creates one editor per module kind. Each one is added to gpModuleSetting and hidden
            // at once, so the panel starts empty. ModuleSettingsRefresh later hides them all and
            // restores only the one matching the focused child.
            ucMSeries_Master = new i_Designer.Service.ModuleSettingService.ViewModels.Module.MSeries_Master();
            ucMSeries_Gateway = new i_Designer.Service.ModuleSettingService.ViewModels.Module.MSeries_Gateway();
            ucDigital_Plus = new i_Designer.Service.ModuleSettingService.ViewModels.Module.Digital_Plus();
            ucAnalog_Plus = new i_Designer.Service.ModuleSettingService.ViewModels.Module.Analog_Plus();
            ucRTD_Plus = new i_Designer.Service.ModuleSettingService.ViewModels.Module.RTD_Plus();
            ucMSeries_Relay = new i_Designer.Service.ModuleSettingService.ViewModels.Module.Relay_Plus();
            ucMSeries_SimpleSlave = new i_Designer.Service.ModuleSettingService.ViewModels.Module.SimpleSlave_Plus();

            // AddItem returns the layout item that wraps the control. Its caption is hidden, and
            // hiding it moves it to the customization list until RestoreFromCustomization brings
            // it back.
            lyDetailMaster = gpModuleSetting.AddItem("couplerControler", ucMSeries_Master);
            lyDetailMaster.TextVisible = false;
            lyDetailMaster.HideToCustomization();

            lyDetailGateway = gpModuleSetting.AddItem("GatewayControler", ucMSeries_Gateway);
            lyDetailGateway.TextVisible = false;
            lyDetailGateway.HideToCustomization();

            lyDetailDigital = gpModuleSetting.AddItem("digitalControler", ucDigital_Plus);
            lyDetailDigital.TextVisible = false;
            lyDetailDigital.HideToCustomization();

            lyDetailAnalog = gpModuleSetting.AddItem("AnalogControler", ucAnalog_Plus);
            lyDetailAnalog.TextVisible = false;
            lyDetailAnalog.HideToCustomization();

            lyDetailRTD = gpModuleSetting.AddItem("RTDControler", ucRTD_Plus);
            lyDetailRTD.TextVisible = false;
            lyDetailRTD.HideToCustomization();

            lyDetailRelay = gpModuleSetting.AddItem("RelayControler", ucMSeries_Relay);
            lyDetailRelay.TextVisible = false;
            lyDetailRelay.HideToCustomization();

            lyDetailSlaveSimple = gpModuleSetting.AddItem("SimpleSlaveControler", ucMSeries_SimpleSlave);
            lyDetailSlaveSimple.TextVisible = false;
            lyDetailSlaveSimple.HideToCustomization();
        }

        /// <summary>
        /// 模組功耗-彈性變換使用者操作介面
        /// </summary>
        public void IniPowerInfoLayout()
        {
            // Same pattern as the module editors: created once, wrapped, and hidden until
            // ModuleSettingsRefresh has a non-empty list to show.
            ucPowerInfo = new ucPowerInfo();

            ly_PowerInfo = gpPowerInfo.AddItem("powerInfo", ucPowerInfo);
            ly_PowerInfo.TextVisible = false;
            ly_PowerInfo.HideToCustomization();
        }

        /// <summary>
        /// 日誌資訊-使用者操作介面初始化
        /// </summary>
        public void IniLogLayout()
        {
            // Maps each LogLevel value to an image index: INFO to 0, WARNING to 1, ERROR to 2.
            // svgImageCollection1 is filled in that order in InitializeComponent. The captions are
            // empty, so the icon column shows only the glyph.
            RepositoryItemImageComboBox iB = new RepositoryItemImageComboBox();
            uploadLog1.RepositoryItems.Add(iB);
            iB.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[]{
                new ImageComboBoxItem("", LogLevel.INFO, 0),
                new ImageComboBoxItem("", LogLevel.WARNING, 1),
                new ImageComboBoxItem("", LogLevel.ERROR, 2), });
            iB.SmallImages = svgImageCollection1;
            iB.SvgImageColorizationMode = SvgImageColorizationMode.Full;
            iB.GlyphAlignment = HorzAlignment.Center;
            colicon1.ColumnEdit = iB;

            // A word-wrapping memo editor for the content column, so long messages show on several
            // lines instead of being cut off.
            RepositoryItemMemoEdit RimeText = new RepositoryItemMemoEdit();
            RimeText.WordWrap = true;
            uploadLog1.RepositoryItems.Add(RimeText);
            colLogLevel1.ColumnEdit = RimeText;
            uploadLog1.DataSource = m_Log;
        }

        /// <summary>
        /// Entries are numbered from 1 by PrintLog, and LogView1 sorts ascending by that number, so
        /// grid order is insertion order.
        /// </summary>
        public List<PrintLog_Model> m_Log = new List<PrintLog_Model>();

        /// <summary>
        /// 列印工程紀錄
        /// </summary>
        /// <param name="logLevel"></param>
        /// <param name="content"></param>
        public void PrintLog(LogLevel logLevel, string content)
        {
            // The number is the count plus one, so the third entry gets OID 3. The time is local
            // time to the second. Entries are never removed here, so the numbers stay unique.
            this.m_Log.Add(new PrintLog_Model()
            {
                OID = this.m_Log.Count + 1,
                LogTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                LogLevel = logLevel,
                Content = content
            });

            uploadLog1.RefreshDataSource();
            // RowCount - 1 is the last visible index; GetRowHandle turns it into a handle so focus
            // lands on the newest entry.
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        private void LogLangSwitch()
        {
            // Translates logged texts by reverse lookup. Each entry's text is compared with every
            // string property of the project-message model in the original language. On the first
            // match, the text is replaced by the same property in the current language. Texts
            // built by appending, such as MessageInfo_82 plus a count, or texts from the
            // local-message model match nothing and keep their wording.
            ProjectMessage_Model tempOriginalProjectMessage_Model = new ProjectMessage_Info().DoLanguage(m_CurrentLanguage_Original) as ProjectMessage_Model;
            PropertyInfo[] projectMessageProperties = typeof(ProjectMessage_Model).GetProperties();
            //遍歷日誌記錄
            foreach (PrintLog_Model logEntry in m_Log)
            {
                //在ProjectMessage_Info類屬性進行遍歷查找與當前日誌文本相等的屬性
                foreach (PropertyInfo property in projectMessageProperties)
                {
                    // The as-cast yields null for non-string properties, so those can only match a
                    // null log text.
                    string originalProjectMessageValue = property.GetValue(tempOriginalProjectMessage_Model) as string; // 使用原始語言的ProjectMessage_Model
                    if (logEntry.Content == originalProjectMessageValue) // 判斷日誌文本是否與原始語言字段的值相等
                    {
                        string tempProjectMessageValue = property.GetValue(m_ProjectMessage_Model) as string; // 使用當前語言的ProjectMessage_Model
                        logEntry.Content = tempProjectMessageValue; // 發現相等將日誌文本賦值為新語言的字段值
                        break;
                    }
                }
            }

            uploadLog1.RefreshDataSource(); // 刷新控件以反映更改
            LogView1.RefreshData();
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }
        #endregion

        public void IniModuleList(string readData = "")
        {
            // Empties the global project bus list first; the one bus rebuilt below is the only
            // entry it holds afterwards.
            FmMain.m_MSeriesProjectBus.Clear();
            // An empty string keeps the current static list. The first child is the coupler; an
            // empty list leaves no coupler name.
            if (readData != string.Empty)
            {
                _MSeriesBusChildList = JsonConvert.DeserializeObject<List<MSeriesBusChild>>(readData);
                FmMain.CurrentProjectCouplerName = _MSeriesBusChildList.Count > 0 ? _MSeriesBusChildList[0].Name : string.Empty;
                PrintLog(LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_14);
            }

            // Binding the tree to the list replaces any nodes the tree held before.
            moduleTreeList.DataSource = _MSeriesBusChildList;

            // Each call makes a new bus GUID. Loaded children keep the ParentID stored in the
            // JSON; only head modules added later get this new GUID.
            EditBusGuid = Guid.NewGuid().ToString("N");
            // The bus takes the same list reference, so later edits to the static list appear in
            // the bus without copying.
            MSeriesBus mSeriesBus = new MSeriesBus()
            {
                BusGUID = EditBusGuid,
                BusName = "預設總線板",
                BusDescription = "",
                BusActivationPlan = "規劃中",
                MSeriesBusChildList = _MSeriesBusChildList
            };
            FmMain.m_MSeriesProjectBus.Add(mSeriesBus);
            _MSeriesBus = mSeriesBus;

            // Power values are stamped before the refresh so the picture and panel data are
            // complete when they redraw.
            PowerInfoGet();

            ModuleListRefresh();


            EnableAllControl();
        }

        /// <summary>
        /// Used by DownloadAll to take children read from the device. It swaps in the new list and
        /// rebinds the tree, but it does not build a new bus or GUID and does not call
        /// EnableAllControl.
        /// </summary>
        private void IniModuleList(List<MSeriesBusChild> _busChildList)
        {
            _MSeriesBusChildList = _busChildList;

            moduleTreeList.DataSource = _MSeriesBusChildList;

            PowerInfoGet();

            ModuleListRefresh();
        }

        /// <summary>
        /// 啟動工程
        /// </summary>
        public void EnableAllControl()
        {
            // The main panels and file buttons are always enabled. Upload-all needs at least one
            // child, and the single-module buttons need a focused child. Tag info is enabled only
            // when the first child's name is one of the three listed; with an empty list the outer
            // ternary returns false.
            moduleTreeList.Enabled = true;
            dc_ModulePlan.Enabled = true;
            gpModuleSetting.Enabled = true;//模組選項
            m_BtnNewProject.Enabled = true;
            m_BtnOpenProject.Enabled = true;
            m_BtnSaveProject.Enabled = true;
            m_BtnSaveAsProject.Enabled = true;
            m_BtnUploadAll.Enabled = (_MSeriesBusChildList.Count > 0) ? true : false;
            m_BtnDownloadAll.Enabled = true;
            m_BtnUploadSingle.Enabled = (CurFocusChild != null) ? true : false;
            m_BtnDownloadSingle.Enabled = (CurFocusChild != null) ? true : false;
            m_BtnTagInfo.Enabled = (_MSeriesBusChildList.Count > 0) ? (_MSeriesBusChildList[0].Name == "GFMS-RM01N" || _MSeriesBusChildList[0].Name == "GFMS-RM01S" || _MSeriesBusChildList[0].Name == "GFGW-RM02N") ? true : false : false;
        }

        #region OfflineModule -- 功能選單
        /// <summary>
        /// Set to true when the diagram is reset or cleared, and to false when a tree node gains
        /// focus. Only when it is false does an empty diagram selection snap back to the focused
        /// child's picture.
        /// </summary>
        private bool IsModuleNull;

        private void ModuleTreeList_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click opens the menu; left clicks pass through to the tree's normal
            // selection.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            CreatePopMenu(e.Location);
        }

        private void CreatePopMenu(Point point)
        {
            // A new bar manager and menu are built on every open, so captions follow the current
            // language and enabled states reflect the list at the moment of the click.
            OfflineModulePopupMenu?.Dispose();
            OfflineModuleBarManager?.Dispose();
            OfflineModuleBarManager = new BarManager();
            OfflineModuleBarManager.Form = this;
            OfflineModulePopupMenu = new PopupMenu(OfflineModuleBarManager);

            //物件功能
            BarButtonItem OfflineCopyModuleItem = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineCopy);
            BarButtonItem OfflinePasteModuleItem = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflinePaste);
            BarButtonItem OfflineDeleteModuleItem = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineDelete);
            BarButtonItem OfflineClearModuleItem = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineClear);
            OfflineCopyModuleItem.ItemClick += new ItemClickEventHandler(OfflineCopyModule);
            OfflinePasteModuleItem.ItemClick += new ItemClickEventHandler(OfflinePasteModule);
            OfflineDeleteModuleItem.ItemClick += new ItemClickEventHandler(OfflineDeleteModule);
            OfflineClearModuleItem.ItemClick += new ItemClickEventHandler(OfflineClearModule);
            BarSubItem item = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineFunction);
            // The function submenu lists its items in the order clear, copy, paste, delete.
            item.AddItems(new BarItem[] { OfflineClearModuleItem, OfflineCopyModuleItem, OfflinePasteModuleItem, OfflineDeleteModuleItem });

            //增加模組
            BarSubItem MasterItem = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddMaster);
            BarSubItem GatewayItem = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddGateway);
            BarSubItem DIItem = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddDI);
            BarSubItem DOItem = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddDQ);
            BarSubItem AIItem = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddAI);
            BarSubItem AOItem = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddAQ);
            BarSubItem AXItem = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddAX);
            BarSubItem TempItem = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddTempeature);
            BarSubItem RelayItem = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddRelay);
            // Every button shares OfflineAddModule, which uses the caption as the module name, so
            // each caption must be exactly the module name. A name goes to the first submenu whose
            // prefix it contains, tested in the order written.
            foreach (string moduleName in new List<string>() {
                "GFMS-RM01N", "GFMS-RM01S", "GFGW-RM01N", "GFGW-RM02N", "GFDI-RM01N", "GFDI-RM02N", "GFDO-RM01N", "GFDO-RM02N",
                "GFAI-RM10", "GFAI-RM11", "GFAI-RM10N", "GFAI-RM11N", "GFAI-RM20", "GFAI-RM21", "GFAI-RM20N", "GFAI-RM21N",
                "GFAO-RM10", "GFAO-RM11", "GFAO-RM20", "GFAO-RM21", "GFAX-RM10", "GFAX-RM11", "GFAX-RM20", "GFAX-RM21",
                "GFRT-RM01","GFAR-RM11","GFAR-RM21" })
            {
                BarButtonItem barButtonItem = new BarButtonItem(OfflineModuleBarManager, moduleName);
                barButtonItem.ItemClick += new ItemClickEventHandler(OfflineAddModule);
                if (moduleName.Contains("GFMS"))
                {
                    MasterItem.AddItem(barButtonItem);
                }
                else if (moduleName.Contains("GFGW"))
                {
                    GatewayItem.AddItem(barButtonItem);
                }
                else if (moduleName.Contains("GFDI"))
                {
                    DIItem.AddItem(barButtonItem);
                }
                else if (moduleName.Contains("GFDO"))
                {
                    DOItem.AddItem(barButtonItem);
                }
                else if (moduleName.Contains("GFAI"))
                {
                    AIItem.AddItem(barButtonItem);
                }
                else if (moduleName.Contains("GFAO"))
                {
                    AOItem.AddItem(barButtonItem);
                }
                else if (moduleName.Contains("GFAX"))
                {
                    AXItem.AddItem(barButtonItem);
                }
                else if (moduleName.Contains("GFRT"))
                {
                    TempItem.AddItem(barButtonItem);
                }
                else if (moduleName.Contains("GFAR"))
                {
                    RelayItem.AddItem(barButtonItem);
                }
            }

            //按自身判斷
            if (_MSeriesBusChildList.Count(x => x.Name.Contains("GFMS") || x.Name.Contains("GFGW-RM02N")) == 1)
            {
                MasterItem.Enabled = false;
                GatewayItem.Enabled = false;
                DIItem.Enabled = true;
                DOItem.Enabled = true;
                AIItem.Enabled = true;
                AOItem.Enabled = true;
                AXItem.Enabled = true;
                TempItem.Enabled = true;
                RelayItem.Enabled = true;
            }
            else if (_MSeriesBusChildList.Count(x => x.Name.Contains("GFGW-RM01N")) == 1)
            {
                MasterItem.Enabled = false;
                GatewayItem.Enabled = false;
                DIItem.Enabled = false;
                DOItem.Enabled = false;
                AIItem.Enabled = false;
                AOItem.Enabled = false;
                AXItem.Enabled = false;
                TempItem.Enabled = false;
                RelayItem.Enabled = false;
            }
            else
            {
                MasterItem.Enabled = true;
                GatewayItem.Enabled = true;
                DIItem.Enabled = false;
                DOItem.Enabled = false;
                AIItem.Enabled = false;
                AOItem.Enabled = false;
                AXItem.Enabled = false;
                TempItem.Enabled = false;
                RelayItem.Enabled = false;
            }

            //按剪貼簿
            OfflineCopyModuleItem.Enabled = selectModuleList.Count > 0;
            OfflinePasteModuleItem.Enabled = _MSeriesBusChildList_Copy.Count > 0;
            OfflineDeleteModuleItem.Enabled = selectModuleList.Count > 0;

            //清除
            OfflineClearModuleItem.Enabled = _MSeriesBusChildList.Count > 0 ? true : false;

            // The function submenu comes first, followed by the add submenus in the order they
            // were built.
            OfflineModulePopupMenu.AddItems(new BarItem[] { item, MasterItem, GatewayItem, DIItem, DOItem, AIItem, AOItem, AXItem, TempItem, RelayItem });
            OfflineModulePopupMenu.ShowPopup(OfflineModuleBarManager, moduleTreeList.PointToScreen(point));
        }

        public void OfflineModuleStation()
        {
            // Copies each I/O child's station number from its detail model into the string
            // ModbusID shown in the tree. Head modules and children that match none of the
            // prefixes are left unchanged. A child whose matching detail model is null throws
            // here. The digital prefix is tested before the analog prefixes.
            for (int i = 0; i < _MSeriesBusChildList.Count; i++)
            {
                if (!_MSeriesBusChildList[i].Name.Contains("GFMS") && !_MSeriesBusChildList[i].Name.Contains("GFGW"))
                {
                    if (_MSeriesBusChildList[i].Name.Contains("GFD"))
                    {
                        _MSeriesBusChildList[i].ModbusID = _MSeriesBusChildList[i].CurrentDigitalModel.ModbusID.ToString();

                    }
                    else if (_MSeriesBusChildList[i].Name.Contains("GFAI") || _MSeriesBusChildList[i].Name.Contains("GFAO") || _MSeriesBusChildList[i].Name.Contains("GFAX"))
                    {
                        _MSeriesBusChildList[i].ModbusID = _MSeriesBusChildList[i].CurrentAnalogModel.ModbusID.ToString();
                    }
                    else if (_MSeriesBusChildList[i].Name.Contains("GFRT"))
                    {
                        _MSeriesBusChildList[i].ModbusID = _MSeriesBusChildList[i].CurrentRTModel.ModbusID.ToString();
                    }
                    else if (_MSeriesBusChildList[i].Name.Contains("GFAR"))
                    {
                        _MSeriesBusChildList[i].ModbusID = _MSeriesBusChildList[i].CurrentRelayModel.ModbusID.ToString();
                    }
                }
            }
            // Redraws so the diagram labels, which print the string ModbusID, show the copied
            // numbers. It then marks the project as changed.
            ModuleListRefresh();
            FmMain.IsChangeValue = true;
        }

        /// <summary>
        /// 清除/刷新後，Focus到之前選取的Key
        /// </summary>
        /// <param name="keysToSelect">選取的 Key</param>
        /// <param name="focusKey">聚焦的 Key</param>
        private void FocusAndReselect(IList<string> keysToSelect, string focusKey)
        {
            // Does nothing when given no keys; the current selection stays as it was.
            if (moduleTreeList is null || keysToSelect == null || keysToSelect.Count == 0)
                return;

            // Selection changes happen between BeginUpdate and EndUpdate, so the tree repaints
            // once. The finally block makes sure the update is ended even if a lookup throws.
            moduleTreeList.BeginUpdate();
            try
            {
                moduleTreeList.ClearSelection();

                TreeListNode firstNodeToFocus = null;

                for (int i = 0; i < keysToSelect.Count; i++)
                {
                    var key = keysToSelect[i];
                    // Keys are looked up through the tree's key field; keys with no node are
                    // skipped without error.
                    var foundNode = moduleTreeList.FindNodeByKeyID(key);
                    if (foundNode != null)
                    {
                        moduleTreeList.SelectNode(foundNode);
                        if (key == focusKey)
                            firstNodeToFocus = foundNode;
                    }
                }

                // The focus key does not have to be in the selection list: if it was not found in
                // the loop, it is looked up again. If it is still missing, focus stays where it
                // was.
                if (firstNodeToFocus is null)
                    firstNodeToFocus = moduleTreeList.FindNodeByKeyID(focusKey);

                if (firstNodeToFocus != null)
                {
                    moduleTreeList.FocusedNode = firstNodeToFocus;
                    moduleTreeList.MakeNodeVisible(firstNodeToFocus);
                }
            }
            finally
            {
                moduleTreeList.EndUpdate();
            }
        }

        /// <summary>
        /// 增加模組
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OfflineAddModule(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The menu caption is the module name. The child is built before the size check and
            // simply dropped if the add is refused.
            MSeriesBusChild busChild = InitBusChild(e.Item.Caption);

            int temp = _MSeriesBusChildList.Count;
            // The count is taken before the add. With 30 entries the add still goes ahead, making
            // 31; with 31 or more it is refused and the count is logged.
            if (temp > 30)
            {
                PrintLog(LogLevel.WARNING, m_LocalMessageLangModel.MessageInfo_82 + temp.ToString());
                return;
            }

            _MSeriesBusChildList.Add(busChild);
            // PowerInfoGet restamps every child, not only the new one.
            PowerInfoGet();//電流設定

            ModuleListRefresh();
            if (_MSeriesBusChildList.Count > 0)
            {
                // Focusing the new node raises ModuleTreeList_FocusedNodeChanged, which selects
                // its picture and opens its editor.
                moduleTreeList.FocusedNode = moduleTreeList.FindNodeByFieldValue("ID", busChild.ID);
            }

            FmMain.IsChangeValue = true;
        }

        /// <summary>
        /// 初始化子行
        /// </summary>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        private MSeriesBusChild InitBusChild(string moduleName)
        {
            // The first object is replaced at once by the initializer below. The 24 set there is
            // overwritten later when PowerInfoGet runs over the list.
            MSeriesBusChild busChild = new MSeriesBusChild();

            //初使化
            busChild = new MSeriesBusChild()
            {
                ID = Guid.NewGuid().ToString("N"),
                Name = moduleName,
                Voltage = 24,
            };

            //屬性初使化
            if (moduleName.Contains("GFMS") || moduleName.Contains("GFGW"))
            {
                // Head modules hang off the bus GUID and always take station "0".
                busChild.ParentID = EditBusGuid;
                busChild.ModbusID = "0";
                busChild.featureSupportResult_Model = ModuleFeatureManager.Instance.GetCouplerSupport(moduleName, "default");
            }
            else
            {
                // I/O children need a non-empty list, because the head is read at index 0; the
                // menu enables I/O only once a head exists. Their station is "1" when only the
                // head is present, otherwise the last child's station plus one. With stations 0,
                // 1, 2 the new child gets "3". The last station must parse as an int.
                busChild.ParentID = _MSeriesBusChildList[0].ID;
                if (_MSeriesBusChildList.Count == 1)
                {
                    busChild.ModbusID = "1";
                }
                else
                {
                    busChild.ModbusID = (int.Parse(_MSeriesBusChildList[_MSeriesBusChildList.Count - 1].ModbusID) + 1).ToString();
                }
                // Feature support for an I/O child depends on both its own name and the head's
                // name at index 0.
                busChild.featureSupportResult_Model = ModuleFeatureManager.Instance.GetFeatureSupport(moduleName, "default", _MSeriesBusChildList[0].Name, "default");
            }

            //CurrentModel初使化
            if (moduleName.Contains("GFMS"))
            {
                // Records the chosen head as the project coupler. ConfigurationFileDownload later
                // uses this name to pick the package.
                FmMain.CurrentProjectCouplerName = moduleName;

                // A fixed default configuration for a new master: station 0, every port setting 0,
                // and empty version and serial strings until the device is read.
                busChild.CurrentMasterModel = new Master_Model()
                {
                    ModbusID = 0x00,
                    ModuleName = moduleName,
                    isModuleAlive = true,
                    IsModuleTypeCorrect = true,
                    Port1BaudRate = 0,
                    Port1CommunicationMode = 0,
                    LocalPortTimeOut = 0,
                    LocalPortReSendCount = 0,
                    LocalPortBaudRate = 0,
                    LocalPortCommunicationMode = 0,
                    LocalPortErrorProcess = 0,
                    Port2BaudRate = 0,
                    Port2CommunicationMode = 0,
                    Port1TimeOut = 0,
                    Port2TimeOut = 0,
                    LocalPortErrorFeedback = 0,

                    HardwareVersion = string.Empty,
                    FirmwareVersion = string.Empty,
                    SerialNumber = string.Empty
                };
            }
            // Starts a new if-chain, so a master name passes through every branch below without
            // matching and keeps only its master model.
            if (moduleName.Contains("GFGW"))
            {
                FmMain.CurrentProjectCouplerName = moduleName;

                // The gateway model holds four entries per RS485 list, all set to the same fixed
                // defaults, plus single Ethernet settings.
                busChild.CurrentGatewayModel = new Gateway_Model()
                {
                    ModbusID = 0x00,
                    ModuleName = moduleName,
                    isModuleAlive = true,
                    IsModuleTypeCorrect = true,
                    RS485Mode = new List<ushort?>() { 0x4000, 0x4000, 0x4000, 0x4000 },
                    RS485Timeout = new List<ushort?>() { 0, 0, 0, 0 },
                    RS485BaudRate = new List<ushort?>() { 1, 1, 1, 1 },
                    RS485CommunicationMode = new List<byte?>() { 0x00, 0x00, 0x00, 0x00 },
                    RS485Parity = new List<ushort?>() { 0, 0, 0, 0 },
                    RS485DataBits = new List<ushort?>() { 0, 0, 0, 0 },
                    RS485StopBits = new List<ushort?>() { 0, 0, 0, 0 },
                    RS485IP = new List<string>() { "192.168.1.20", "192.168.1.20", "192.168.1.20", "192.168.1.20" },
                    RS485MappingStartID = new List<byte?>() { 0x00, 0x00, 0x00, 0x00 },
                    RS485MappingEndID = new List<byte?>() { 0x00, 0x00, 0x00, 0x00 },
                    EthernetIP = "192.168.1.20",
                    EthernetMask = "255.255.255.0",
                    EthernetGateway = "192.168.1.1",
                    EthernetMAC = "00:00:00:00:00:00",

                    HardwareVersion = string.Empty,
                    FirmwareVersion = string.Empty,
                    SerialNumber = string.Empty
                };
            }
            else if (moduleName.Contains("GFD"))
            {
                // The detail station is the list count before the add. For stations 0, 1, 2 that
                // is 3, the same as the tree value when stations run without gaps from 0.
                busChild.CurrentDigitalModel = new Digital_Model()
                {
                    ModbusID = (byte)_MSeriesBusChildList.Count,
                    ModuleName = moduleName,
                    isModuleAlive = true,
                    IsModuleTypeCorrect = true,
                    FilterEnable = FeatureState.Enable,
                    FilterTime = 0,

                    HardwareVersion = string.Empty,
                    FirmwareVersion = string.Empty,
                    SerialNumber = string.Empty
                };
            }
            else if (moduleName.Contains("GFAI") || moduleName.Contains("GFAO") || moduleName.Contains("GFAX"))
            {
                // Every analog kind gets four channels with the same fixed mode, offset and limit
                // defaults.
                busChild.CurrentAnalogModel = new Analog_Model()
                {
                    ModbusID = (byte)_MSeriesBusChildList.Count,
                    ModuleName = moduleName,
                    isModuleAlive = true,
                    IsModuleTypeCorrect = true,
                    AnalogVoltageMode = new List<byte?>() { 0, 0, 0, 0 },
                    Offset = new List<short?>() { 0, 0, 0, 0 },
                    UpperLimit = new List<short?>() { 4000, 4000, 4000, 4000 },
                    LowerLimit = new List<short?>() { 0, 0, 0, 0 },

                    HardwareVersion = string.Empty,
                    FirmwareVersion = string.Empty,
                    SerialNumber = string.Empty
                };
            }
            else if (moduleName.Equals("GFRT-RM01"))
            {
                busChild.CurrentRTModel = new RT_Model()
                {
                    ModbusID = (byte)_MSeriesBusChildList.Count,
                    ModuleName = moduleName,
                    isModuleAlive = true,
                    IsModuleTypeCorrect = true,
                    ResistanceMode = 0x00,
                    WiringMode = 0x00,
                    TemperatureUnit = (byte)0x00,
                    Offset = new List<short?>() { 0, 0, 0, 0 },

                    HardwareVersion = string.Empty,
                    FirmwareVersion = string.Empty,
                    SerialNumber = string.Empty
                };
            }
            else if (moduleName.Contains("GFAR"))
            {
                // The relay model carries only the station, name, status flags and empty version
                // strings.
                busChild.CurrentRelayModel = new Relay_Model()
                {
                    ModbusID = (byte)_MSeriesBusChildList.Count,
                    ModuleName = moduleName,
                    isModuleAlive = true,
                    IsModuleTypeCorrect = true,

                    HardwareVersion = string.Empty,
                    FirmwareVersion = string.Empty,
                    SerialNumber = string.Empty
                };
            }

            return busChild;
        }

        /// <summary>
        /// 功耗取得
        /// </summary>
        private void PowerInfoGet()
        {
            // Every child is first set to voltage 5, then its current is set from a fixed table
            // keyed by exact name. The two relay names also set voltage back to 24. A name not in
            // the table keeps its earlier current but still gets voltage 5. This must run after
            // every list change, because ucPowerInfo reads these values.
            foreach (MSeriesBusChild mSeriesBusChild in _MSeriesBusChildList)
            {
                mSeriesBusChild.Voltage = 5;
                switch (mSeriesBusChild.Name)
                {
                    case "GFMS-RM01N":
                        mSeriesBusChild.SystemCurrent = 48; break;
                    case "GFMS-RM01S":
                        mSeriesBusChild.SystemCurrent = 48; break;
                    case "GFGW-RM01N":
                        mSeriesBusChild.SystemCurrent = 400; break;
                    case "GFGW-RM02N":
                        mSeriesBusChild.SystemCurrent = 400; break;
                    case "GFDI-RM01N":
                        mSeriesBusChild.SystemCurrent = 35; break;
                    case "GFDI-RM02N":
                        mSeriesBusChild.SystemCurrent = 37; break;
                    case "GFDO-RM01N":
                        mSeriesBusChild.SystemCurrent = 135; break;
                    case "GFDO-RM02N":
                        mSeriesBusChild.SystemCurrent = 135; break;
                    case "GFAR-RM11":
                        mSeriesBusChild.Voltage = 24;
                        mSeriesBusChild.SystemCurrent = 220; break;
                    case "GFAR-RM21":
                        mSeriesBusChild.Voltage = 24;
                        mSeriesBusChild.SystemCurrent = 109; break;
                    case "GFAI-RM10":
                        mSeriesBusChild.SystemCurrent = 105; break;
                    case "GFAI-RM11":
                        mSeriesBusChild.SystemCurrent = 105; break;
                    case "GFAI-RM10N":
                        mSeriesBusChild.SystemCurrent = 105; break;
                    case "GFAI-RM11N":
                        mSeriesBusChild.SystemCurrent = 105; break;
                    case "GFAI-RM20":
                        mSeriesBusChild.SystemCurrent = 105; break;
                    case "GFAI-RM21":
                        mSeriesBusChild.SystemCurrent = 105; break;
                    case "GFAI-RM20N":
                        mSeriesBusChild.SystemCurrent = 105; break;
                    case "GFAI-RM21N":
                        mSeriesBusChild.SystemCurrent = 105; break;
                    case "GFAO-RM10":
                        mSeriesBusChild.SystemCurrent = 235; break;
                    case "GFAO-RM11":
                        mSeriesBusChild.SystemCurrent = 235; break;
                    case "GFAO-RM20":
                        mSeriesBusChild.SystemCurrent = 340; break;
                    case "GFAO-RM21":
                        mSeriesBusChild.SystemCurrent = 340; break;
                    case "GFAX-RM10":
                        mSeriesBusChild.SystemCurrent = 140; break;
                    case "GFAX-RM11":
                        mSeriesBusChild.SystemCurrent = 140; break;
                    case "GFAX-RM20":
                        mSeriesBusChild.SystemCurrent = 240; break;
                    case "GFAX-RM21":
                        mSeriesBusChild.SystemCurrent = 240; break;
                    case "GFRT-RM01":
                        mSeriesBusChild.SystemCurrent = 100; break;
                }
            }
        }

        /// <summary>
        /// 清除模組
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OfflineClearModule(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Nothing is cleared unless the user answers Yes.
            if (XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_31, m_LocalMessageLangModel.MessageInfo_9, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                // The public clear does not refresh the tree, so the refresh follows here.
                OfflineClearModule();
                ModuleListRefresh();
                FmMain.IsChangeValue = true;
            }

        }

        public void OfflineClearModule()
        {
            // The diagram is reset first, then focus and the list are cleared. The list is cleared
            // in place, so the tree and the bus, which share it, become empty too.
            DeleteModuleList();
            CurFocusChild = null;
            IsModuleNull = true;

            _MSeriesBusChildList.Clear();
            lyDetailMaster.HideToCustomization();
            lyDetailGateway.HideToCustomization();
            lyDetailAnalog.HideToCustomization();
            lyDetailDigital.HideToCustomization();
            lyDetailRTD.HideToCustomization();
            lyDetailRelay.HideToCustomization();
            // The power panel is hidden as well, because ModuleSettingsRefresh restores it only
            // for a non-empty list.
            ly_PowerInfo.HideToCustomization();

            // With the list empty and no focus, this disables upload-all, the single-module
            // buttons and tag info.
            EnableAllControl();
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OfflineCopyModule(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Validate commits any edit still pending in the focused editor, so the copied models
            // hold the latest values.
            this.Validate();

            // A list entry is copied when its index equals the Id of a selected node. The
            // clipboard holds references to the same objects, so edits made between copy and paste
            // appear in the pasted modules, because cloning happens only at paste.
            var objController = _MSeriesBusChildList
                .Where((x, i) => selectModuleList
                .Select(s => s.Id)
                .Contains(i));

            _MSeriesBusChildList_Copy.Clear();

            foreach (var item in objController)
            {
                _MSeriesBusChildList_Copy.Add(item);
            }
        }
        /// <summary>
        /// Keeps its contents after a paste, so the same clipboard can be pasted several times.
        /// </summary>
        List<MSeriesBusChild> _MSeriesBusChildList_Copy = new List<MSeriesBusChild>();

        /// <summary>
        /// 貼上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OfflinePasteModule(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Numbering starts one past the last child's station, or at 0 for an empty list.
            int modbusIndex = 0;
            if (_MSeriesBusChildList.Count > 0)
            {
                modbusIndex = int.Parse(_MSeriesBusChildList[_MSeriesBusChildList.Count - 1].ModbusID) + 1;
            }

            // Heads in the list and in the clipboard are counted together, and the total must be
            // exactly 1. Pasting I/O into an empty list logs one warning, and pasting a second
            // head logs another.
            int couplerMsg = _MSeriesBusChildList.Count(x => x.Name.Contains("GFMS") || x.Name.Contains("GFGW")) + _MSeriesBusChildList_Copy.Count(x => x.Name.Contains("GFMS") || x.Name.Contains("GFGW"));
            if (couplerMsg == 0)
            {
                PrintLog(LogLevel.WARNING, m_ProjectMessage_Model.MessageInfo_5);
                return;
            }
            if (couplerMsg > 1)
            {

                PrintLog(LogLevel.WARNING, m_ProjectMessage_Model.MessageInfo_7);
                return;
            }

            // Unlike single add, the check uses the total after pasting, so a paste can bring the
            // list to at most 30.
            int temp = _MSeriesBusChildList.Count + _MSeriesBusChildList_Copy.Count;
            if (temp > 30)
            {
                PrintLog(LogLevel.WARNING, m_LocalMessageLangModel.MessageInfo_82 + temp.ToString());
                return;
            }

            foreach (var item in _MSeriesBusChildList_Copy)
            {
                MSeriesBusChild newMSeriesBusChild = Clone(item);

                // Clone sets exactly one detail model, so this finds that one property and writes
                // the new station into it by reflection. The cast to byte keeps only the low 8
                // bits of the number.
                PropertyInfo currentModel = newMSeriesBusChild.GetType().GetProperties().FirstOrDefault(p => p.Name.StartsWith("Current") && p.Name.EndsWith("Model") && p.GetValue(newMSeriesBusChild) != null);
                if (currentModel != null)
                {
                    object currentModelValue = currentModel.GetValue(newMSeriesBusChild);
                    PropertyInfo modbusIDProperty = currentModelValue.GetType().GetProperty("ModbusID");
                    if (modbusIDProperty != null && modbusIDProperty.CanWrite)
                    {
                        modbusIDProperty.SetValue(currentModelValue, (byte)modbusIndex);
                    }
                }

                // The post-increment assigns the current number and then advances it. Pasting two
                // children onto stations 0, 1, 2 gives them 3 and 4.
                newMSeriesBusChild.ModbusID = modbusIndex++.ToString();
                newMSeriesBusChild.ID = Guid.NewGuid().ToString("N");
                // When pasting a head into an empty list, that head keeps the ParentID copied from
                // the original. Every child after it is re-parented to the head now at index 0.
                if (_MSeriesBusChildList.Count > 0)
                {
                    newMSeriesBusChild.ParentID = _MSeriesBusChildList[0].ID;
                }

                _MSeriesBusChildList.Add(newMSeriesBusChild);
            }

            PowerInfoGet();//電流設定

            ModuleListRefresh();

            FmMain.IsChangeValue = true;
        }

        /// <summary>
        /// Copies only the name, ParentID and the feature-support reference, which the two modules
        /// then share. It clones the first non-null detail model in chain order. ID, station,
        /// voltage and current are left unset, and paste and PowerInfoGet fill them in.
        /// </summary>
        private static MSeriesBusChild Clone(MSeriesBusChild copyModule)
        {
            MSeriesBusChild newModule = new MSeriesBusChild()
            {
                Name = copyModule.Name,
                ParentID = copyModule.ParentID,
                featureSupportResult_Model = copyModule.featureSupportResult_Model,
            };

            if (copyModule.CurrentMasterModel != null)
            {
                newModule.CurrentMasterModel = (Master_Model)copyModule.CurrentMasterModel?.Clone();
            }
            else if (copyModule.CurrentGatewayModel != null)
            {
                newModule.CurrentGatewayModel = (Gateway_Model)copyModule.CurrentGatewayModel?.Clone();
            }
            else if (copyModule.CurrentDigitalModel != null)
            {
                newModule.CurrentDigitalModel = (Digital_Model)copyModule.CurrentDigitalModel?.Clone();
            }
            else if (copyModule.CurrentAnalogModel != null)
            {
                newModule.CurrentAnalogModel = (Analog_Model)copyModule.CurrentAnalogModel?.Clone();
            }
            else if (copyModule.CurrentRTModel != null)
            {
                newModule.CurrentRTModel = (RT_Model)copyModule.CurrentRTModel?.Clone();
            }
            else if (copyModule.CurrentRelayModel != null)
            {
                newModule.CurrentRelayModel = (Relay_Model)copyModule.CurrentRelayModel?.Clone();
            }

            return newModule;
        }

        /// <summary>
        /// 刪除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OfflineDeleteModule(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Selected nodes, including descendants collected on selection, are mapped back to
            // their bound records. Nodes without a record are dropped, and an empty result exits
            // at once.
            List<MSeriesBusChild> deleteModule = selectModuleList
            .Select(n => moduleTreeList.GetDataRecordByNode(n) as MSeriesBusChild)
            .Where(m => m != null)
            .ToList();

            if (deleteModule.Count == 0) { return; }

            try
            {
                foreach (var item in deleteModule)
                {
                    // Removal is by reference. The remaining children keep their stations and are
                    // not renumbered.
                    _MSeriesBusChildList.Remove(item);
                }
                PowerInfoGet();
                ModuleListRefresh();

                // Deleting the last child falls through to a full clear, which resets the diagram,
                // focus and editors.
                if (_MSeriesBusChildList.Count == 0)
                {
                    OfflineClearModule();
                }
            }
            catch
            {
            }

            // Any exception in the block is caught and dropped, and the project is marked changed
            // either way.
            FmMain.IsChangeValue = true;
        }
        #endregion

        #region ModuleTreeList
        /// <summary>
        /// 總線配置聚焦行變動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModuleTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Nodes without a record are ignored. The station is converted with Convert.ToByte, so
            // a non-numeric value or one above 255 throws here.
            MSeriesBusChild curChild = (MSeriesBusChild)moduleTreeList.GetDataRecordByNode(e.Node);
            if (curChild == null)
            {
                return;
            }
            CurFocusChild = curChild;
            FmMain.CurrentModbusID = Convert.ToByte(curChild.ModbusID);
            FmMain.CurrentProjectGUID = curChild.ID;

            #region 圖案選取
            // 根據當前選擇的節點，在 dc_ModulePlan 中找到相應的圖案並進行選取
            string key = curChild.ID;

            // Finds the picture whose tag ID equals the child ID. With an empty container the
            // method returns before the editor refresh.
            DiagramList DCclassicList = (DiagramList)dc_ModulePlan.Items[0];
            if (DCclassicList.Items.Count == 0)
            {
                return;
            }

            DiagramItem targetItem = null;
            foreach (DiagramItem item in DCclassicList.Items)
            {
                ModulePictureInfo_Model tag = (ModulePictureInfo_Model)item.Tag;
                if (tag?.ID == key)
                {
                    targetItem = item;
                    break;
                }
            }

            if (targetItem != null)
            {
                try
                {
                    // The flag is raised only around SelectItem, so the diagram handler skips the
                    // selection event this causes, and the finally block always lowers it.
                    _isUpdatingFromTreeList = true;
                    dc_ModulePlan.SelectItem(targetItem);
                }
                finally
                {
                    _isUpdatingFromTreeList = false;
                }
            }
            #endregion

            // Marks that a module is focused, which lets an empty diagram click snap back to its
            // picture.
            IsModuleNull = false;
            ModuleSettingsRefresh();
        }

        /// <summary>
        /// 模組設定&功耗資訊 更新內容
        /// </summary>
        private void ModuleSettingsRefresh()
        {
            // All seven editors are hidden first so that only one is ever shown. The focused child
            // must not be null, because its name is read next.
            lyDetailMaster.HideToCustomization();
            lyDetailGateway.HideToCustomization();
            lyDetailAnalog.HideToCustomization();
            lyDetailDigital.HideToCustomization();
            lyDetailRTD.HideToCustomization();
            lyDetailRelay.HideToCustomization();
            lyDetailSlaveSimple.HideToCustomization();
            string currentModuleName = CurFocusChild.Name;

            // Prefixes are tested in this order and the first match wins. The editor is given its
            // model before it loads the grid from that model.
            if (currentModuleName.Contains("GFMS"))
            {
                lyDetailMaster.RestoreFromCustomization(gpModuleSetting);
                ucMSeries_Master.InitializeInfo(CurFocusChild.CurrentMasterModel);
                ucMSeries_Master.LoadModelDataToGridView();
            }
            else if (currentModuleName.Contains("GFGW"))
            {
                lyDetailGateway.RestoreFromCustomization(gpModuleSetting);
                ucMSeries_Gateway.InitializeInfo(CurFocusChild.CurrentGatewayModel);
                ucMSeries_Gateway.LoadModelDataToGridView();
            }
            else if (currentModuleName.Contains("GFD"))
            {
                lyDetailDigital.RestoreFromCustomization(gpModuleSetting);
                ucDigital_Plus.InitializeInfo(CurFocusChild.CurrentDigitalModel);
                ucDigital_Plus.LoadModelDataToGridView();
            }
            else if (currentModuleName.Contains("GFAI") || currentModuleName.Contains("GFAO") || currentModuleName.Contains("GFAX"))
            {
                lyDetailAnalog.RestoreFromCustomization(gpModuleSetting);
                ucAnalog_Plus.InitializeInfo(CurFocusChild.CurrentAnalogModel);
                ucAnalog_Plus.LoadModelDataToGridView();
            }
            else if (currentModuleName.Equals("GFRT-RM01"))
            {
                lyDetailRTD.RestoreFromCustomization(gpModuleSetting);
                ucRTD_Plus.InitializeInfo(CurFocusChild.CurrentRTModel);
                ucRTD_Plus.LoadModelDataToGridView();
            }
            else if (currentModuleName.Contains("GFAR"))
            {
                lyDetailRelay.RestoreFromCustomization(gpModuleSetting);
                ucMSeries_Relay.InitializeInfo(CurFocusChild.CurrentRelayModel);
                ucMSeries_Relay.LoadModelDataToGridView();
            }

            // The power panel is rebuilt from the whole list, not only the focused child, and
            // shows only while the list has entries.
            ly_PowerInfo.HideToCustomization();
            if (_MSeriesBusChildList.Count > 0)
            {
                ly_PowerInfo.RestoreFromCustomization(gpPowerInfo);
                ucPowerInfo.InitializeInfo(_MSeriesBusChildList);
            }

            // Runs last so the single-module buttons see the newly focused child.
            EnableAllControl();
        }

        /// <summary>
        /// 選取模組後+強度更改不會刷新控件問題
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModuleTreeList_SelectionChanged(object sender, EventArgs e)
        {
            //使用節點的 IsSelected 屬性判斷節點是否被選中。
            selectModuleList.Clear();
            // The list is rebuilt from scratch on every change. A selected parent adds all its
            // descendants, and the duplicate check keeps a child that is also selected from being
            // listed twice.
            foreach (TreeListNode item in moduleTreeList.GetNodeList().Where(x => x.IsSelected))
            {
                GetSelectedNodes(selectModuleList, item);
            }
        }

        private void GetSelectedNodes(List<TreeListNode> nodeList, TreeListNode node)
        {
            // Already listed nodes stop the walk, which also covers a subtree reached through two
            // selected ancestors.
            if (nodeList.Contains(node))
            {
                return;
            }
            nodeList.Add(node);

            foreach (TreeListNode childNode in node.Nodes)
            {
                if (childNode != null)
                {
                    GetSelectedNodes(nodeList, childNode);
                }
            }
        }
        #endregion

        public void TagInfomation()
        {
            // Tag data is computed from the current list and language and stored on the bus before
            // the modal form opens. The form receives this control, so the bus must already exist.
            _MSeriesBus.TagInfo = Tag_Info.TagInfoGet(_MSeriesBusChildList, m_CurrentLanguage);
            FmTagInfo fmTagInfo = new FmTagInfo();
            fmTagInfo.IniLanguage(m_CurrentLanguage);
            fmTagInfo.IniArticlePlus(this);
            fmTagInfo.ShowDialog();
        }

        public void ConfigurationFileDownload()
        {
            string version = string.Empty;

            // Reads the package index JSON from the application folder. A missing or malformed
            // file throws here, outside the try.
            List<LocalConfigurationFileInfo_Model> infoList = System.Text.Json.JsonSerializer.Deserialize<List<LocalConfigurationFileInfo_Model>>(File.ReadAllText(Application.StartupPath + "\\xml\\localconfigurationfile\\NewestConfigurationFileInfo.json"));
            MSeriesBusChild busTreeChild = _MSeriesBusChildList[0];

            FmConfigurationFileSelect fmConfigurationFileSelect = new FmConfigurationFileSelect();
            // The picker lists only index entries whose product name equals the first child's
            // name, so the list must not be empty.
            fmConfigurationFileSelect.IniConfigurationFileInfoList(infoList.FindAll(m => m.ProductName == busTreeChild.Name));
            fmConfigurationFileSelect.IniLanguage(m_CurrentLanguage);
            if (fmConfigurationFileSelect.ShowDialog() == DialogResult.OK)
            {
                version = fmConfigurationFileSelect.SelectedVersion;
            }
            else { return; }

            // Picks the newest entry for the current coupler whose version is not above the chosen
            // one. With 1.2.0, 1.3.0 and 2.0.0 indexed, choosing 1.3.0 gives 1.3.0. The entry must
            // exist, because its fields are read without a null check.
            var targetTuple = ToVersionTuple(version);

            var highestConfig = infoList
                .Where(a =>
                    a.ProductName == FmMain.CurrentProjectCouplerName &&
                    ToVersionTuple(a.Version).CompareTo(targetTuple) <= 0)
                .OrderByDescending(a => ToVersionTuple(a.Version))
                .FirstOrDefault();

            // The package path is built from the product name and version, in the form
            // Name_Version.zip under the MSeries subfolder.
            m_SourcePath = Application.StartupPath + "\\xml\\localconfigurationfile\\MSeries\\" + highestConfig.ProductName + "_" + highestConfig.Version + ".zip";

            m_DownloadPath = GetDownloadPath();
            if (m_DownloadPath == null)
                return;

            // Copying overwrites an existing target. Any failure is shown as a message instead of
            // being thrown.
            try
            {
                File.Copy(m_SourcePath, m_DownloadPath, true);
                XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_67, m_LocalMessageLangModel.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, m_LocalMessageLangModel.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Splits on dots and parses each part with int.Parse. Missing parts become 0, so "2" gives
        /// (2,0,0) and "1.4" gives (1,4,0); parts after the third are ignored. A non-numeric part
        /// throws FormatException. Tuple comparison goes major, then minor, then patch, so 1.10.0
        /// ranks above 1.9.5.
        /// </summary>
        private static (int major, int minor, int patch) ToVersionTuple(string version)
        {
            var nums = version.Split('.').Select(int.Parse).ToArray();
            return (
                nums.Length > 0 ? nums[0] : 0,
                nums.Length > 1 ? nums[1] : 0,
                nums.Length > 2 ? nums[2] : 0
            );
        }

        private string GetDownloadPath()
        {
            // Returns null on cancel, which the caller takes as abort. The dialog suggests the
            // source package's own file name.
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "ZIP (*.zip)|*.zip";
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.FileName = (Path.GetFileNameWithoutExtension(m_SourcePath)) + ".zip";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    return saveFileDialog.FileName;
                }
                else
                {
                    return null;
                }
            }
        }

        public void ExportEDSFile()
        {
        }

        public List<MSeriesBusChild> DownloadAll()
        {
            // On success the device's children replace the project list through the private
            // overload. The device is always disconnected and its log cleared afterwards. If the
            // read fails, the unchanged list is returned.
            if (!GetOnlineBus())
            {
                PrintLog(LogLevel.ERROR, m_ProjectMessage_Model.MessageInfo_20);
            }
            else
            {
                IniModuleList(m_MSeriesOnlineArticle.ExportToProject());
                PrintLog(LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_19);
            }

            m_MSeriesOnlineArticle.DeviceDisConnect();
            m_MSeriesOnlineArticle.m_Log.Clear();
            return _MSeriesBusChildList;
        }

        private bool GetOnlineBus()
        {
            // Steps run in order and stop at the first failure: start the service, connect, check
            // whether the system is stopped, then read the slave list.
            m_MSeriesOnlineArticle.IniService();
            if (!m_MSeriesOnlineArticle.ProjectDeviceConnect())
            {
                return false;
            }
            // A running system must be stopped before reading. Answering No, or a failed stop,
            // returns false and the caller logs the error.
            if (!m_MSeriesOnlineArticle.ProjectGetSystemIsStop())
            {
                if (XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_23, m_LocalMessageLangModel.MessageInfo_9, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    if (!m_MSeriesOnlineArticle.ProjectSetSystemStop())
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            if (!m_MSeriesOnlineArticle.ProjectGetSlaveInfo())
            {
                return false;
            }

            return true;
        }

        #region 模組規劃 -- Dx Diagram控件
        private void ModulePlan_SizeChanged(object sender, EventArgs e)
        {
            // Scrolls back to the origin on resize and stores the zoom, so the next
            // IniModuleConfigurationList restores it.
            dc_ModulePlan.ScrollToPoint(new DevExpress.Utils.PointFloat(0, 0), HorzAlignment.Near, VertAlignment.Top);

            Properties.Settings.Default.MSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }

        private void ModulePlan_ZoomFactorChanged(object sender, DiagramZoomFactorChangedEventArgs e)
        {
            dc_ModulePlan.ScrollToPoint(new DevExpress.Utils.PointFloat(0, 0), HorzAlignment.Near, VertAlignment.Top);

            Properties.Settings.Default.MSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }

        private void ModulePlan_SelectionChanged(object sender, DiagramSelectionChangedEventArgs e)
        {
            // Either flag means this selection was set by code and not by the user, so nothing is
            // mirrored.
            if (_isInternalSelection) return; // 内部调用不响应
            if (_isUpdatingFromTreeList) return;

            // Reads the diagram's primary selection and not the event args, which lets
            // ModuleListRefresh call this with a null sender and empty args.
            DiagramItem selectedItem = dc_ModulePlan.PrimarySelection;

            if (selectedItem != null)
            {
                // 获取被选中的 DiagramItem 对应的 ModulePictureInfo_Model 实例
                ModulePictureInfo_Model selectedInfo = (ModulePictureInfo_Model)selectedItem.Tag;

                if (selectedInfo?.ID != null)
                {
                    // 在 TreeList 中根据 ID 查找对应的节点
                    TreeListNode node = moduleTreeList.FindNodeByFieldValue("ID", selectedInfo.ID);

                    // Focusing the node raises ModuleTreeList_FocusedNodeChanged, which selects
                    // the same picture again under _isUpdatingFromTreeList, so the round trip ends
                    // there.
                    if (node != null)
                    {
                        // 将找到的节点设置为焦点节点
                        moduleTreeList.FocusedNode = node;
                        // 确保父节点已展开以便能够看到焦点节点
                        if (node.ParentNode != null)
                        {
                            node.ParentNode.Expanded = true;
                        }
                    }
                }
            }
            else if (!IsModuleNull)
            {
                // A click on empty canvas clears the diagram selection. While a module is focused,
                // its picture is selected again so the diagram and the tree stay in step.
                if (CurFocusChild != null && dc_ModulePlan.Items.Count > 0)
                {
                    DiagramList DCclassicList = (DiagramList)dc_ModulePlan.Items[0];
                    if (DCclassicList.Items.Count == 0)
                    {
                        return;
                    }
                    string key = CurFocusChild.ID;
                    DiagramItem targetItem = null;
                    foreach (DiagramItem item in DCclassicList.Items)
                    {
                        ModulePictureInfo_Model tag = (ModulePictureInfo_Model)item.Tag;
                        if (tag?.ID == key)
                        {
                            targetItem = item;
                            break;
                        }
                    }

                    if (targetItem != null)
                    {
                        try
                        {
                            _isInternalSelection = true;
                            dc_ModulePlan.SelectItem(targetItem);
                        }
                        finally
                        {
                            _isInternalSelection = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region Update
        private void DeleteModuleList()
        {
            // Removes every item, including the container and the top-level station labels, inside
            // one update. It then rebuilds the empty container so Items[0] exists again.
            IsModuleNull = true;
            DiagramControlEx dc = dc_ModulePlan;
            dc.BeginUpdate();
            try
            {
                dc.ClearSelection();
                dc.Items.Clear();
            }
            finally
            {
                dc.EndUpdate();
            }

            IniModuleConfigurationList();
        }

        private void DiagramPaint()
        {
            // The diagram is redrawn from scratch each time, so its order always matches the list
            // order.
            DeleteModuleList();

            DiagramList classicList = dc_ModulePlan.Items[0] as DiagramList;
            foreach (MSeriesBusChild child in _MSeriesBusChildList)
            {
                DiagramItem picOK = ModulePicture_Info.CreateModulePic(Feature_ENUM.MSeriesProjectSetting, child.ID, child.Name, null);
                classicList.Items.Add(picOK);

                // Station labels are linked to their picture but added at the top level of the
                // diagram, not into the container. The two named gateway kinds get no label.
                if (child.Name != "GFGW-RM01N" && child.Name != "GFGW-RM02N")
                {
                    dc_ModulePlan.Items.Add(ModulePicture_Info.CreateModuleID(picOK, child.ModbusID, ""));
                }
            }
        }

        /// <summary>
        /// 模組列表刷新
        /// </summary>
        private void ModuleListRefresh()
        {
            // Redraws first, then refreshes the tree. DiagramPaint sets IsModuleNull to true, so
            // the reselect below acts only once FocusedNodeChanged has set it back to false.
            DiagramPaint();
            moduleTreeList.RefreshDataSource();
            moduleTreeList.ExpandAll();

            // Skipped while the tree has focus, because the tree's own focus change then drives
            // the picture selection.
            if (_MSeriesBusChildList.Count > 0 && !moduleTreeList.Focused)
            {
                ModulePlan_SelectionChanged(null, new DiagramSelectionChangedEventArgs());
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Holds the designer-created components such as the image collection and bar manager,
        /// which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup gpPowerInfo;
        private DevExpress.XtraLayout.LayoutControlGroup gpModuleSetting;
        private DevExpress.XtraLayout.LayoutControlGroup gpModuleList;
        private DevExpress.XtraLayout.LayoutControlGroup gpModuleConfiguration;
        private DevExpress.XtraGrid.GridControl uploadLog1;
        private DevExpress.XtraGrid.Views.Grid.GridView LogView1;
        private DevExpress.XtraGrid.Columns.GridColumn colOID1;
        private DevExpress.XtraGrid.Columns.GridColumn colicon1;
        private DevExpress.XtraGrid.Columns.GridColumn colLogTime1;
        private DevExpress.XtraGrid.Columns.GridColumn colLogLevel1;
        private DevExpress.XtraLayout.LayoutControlGroup gpLog;
        private DevExpress.XtraLayout.LayoutControlItem ly_gpLog;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.Utils.SvgImageCollection svgImageCollection1;
        private DevExpress.XtraLayout.SplitterItem splitterItem3;
        private DiagramControlEx dc_ModulePlan;
        private DevExpress.XtraLayout.LayoutControlItem ly_gpModuleConfiguration;
        private DevExpress.XtraLayout.SplitterItem splitterItem4;
        /// <summary>
        /// Public, so code outside this control can reach the tree directly.
        /// </summary>
        public DevExpress.XtraTreeList.TreeList moduleTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tColModubleName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcolModbusID;
        private DevExpress.XtraLayout.LayoutControlItem ly_gpModuleList;
        /// <summary>
        /// The designer creates this manager, and CreatePopMenu replaces it with a new one on each
        /// right click.
        /// </summary>
        private DevExpress.XtraBars.BarManager OfflineModuleBarManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu OfflineModulePopupMenu;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;

        /// <summary>
        /// Disposes the component container only when called from Dispose and not from a finalizer,
        /// then hands off to the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the tree on the left, the diagram above the log in the middle, and the settings
        /// panel above the power panel on the right, with splitters between. The tree starts with
        /// two empty unbound nodes that the DataSource later replaces. Multi-select is enabled,
        /// which copy and delete rely on, and both columns are read-only. The diagram is read-only,
        /// zoom stays between 0.5 and 2, and the log sorts by OID.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.moduleTreeList = new DevExpress.XtraTreeList.TreeList();
            this.tColModubleName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcolModbusID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.dc_ModulePlan = new DiagramControlEx();
            this.uploadLog1 = new DevExpress.XtraGrid.GridControl();
            this.LogView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colicon1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLogTime1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLogLevel1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.svgImageCollection1 = new DevExpress.Utils.SvgImageCollection(this.components);
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gpModuleSetting = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gpModuleConfiguration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ly_gpModuleConfiguration = new DevExpress.XtraLayout.LayoutControlItem();
            this.gpLog = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ly_gpLog = new DevExpress.XtraLayout.LayoutControlItem();
            this.gpModuleList = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ly_gpModuleList = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.splitterItem3 = new DevExpress.XtraLayout.SplitterItem();
            this.splitterItem4 = new DevExpress.XtraLayout.SplitterItem();
            this.gpPowerInfo = new DevExpress.XtraLayout.LayoutControlGroup();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.OfflineModuleBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.OfflineModulePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moduleTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dc_ModulePlan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uploadLog1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpModuleSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpModuleConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ly_gpModuleConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ly_gpLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpModuleList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ly_gpModuleList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpPowerInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OfflineModuleBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OfflineModulePopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.moduleTreeList);
            this.layoutControl1.Controls.Add(this.dc_ModulePlan);
            this.layoutControl1.Controls.Add(this.uploadLog1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(9942, 563, 1705, 1158);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(2500, 1275);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // moduleTreeList
            // 
            this.moduleTreeList.Appearance.FocusedRow.BorderColor = System.Drawing.Color.Red;
            this.moduleTreeList.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.moduleTreeList.Appearance.SelectedRow.BorderColor = System.Drawing.Color.Red;
            this.moduleTreeList.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.moduleTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.moduleTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tColModubleName,
            this.tcolModbusID});
            this.moduleTreeList.FixedLineWidth = 6;
            this.moduleTreeList.HorzScrollStep = 6;
            this.moduleTreeList.Location = new System.Drawing.Point(4, 67);
            this.moduleTreeList.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.moduleTreeList.MinWidth = 44;
            this.moduleTreeList.Name = "moduleTreeList";
            this.moduleTreeList.BeginUnboundLoad();
            this.moduleTreeList.AppendNode(new object[2], -1);
            this.moduleTreeList.AppendNode(new object[2], -1);
            this.moduleTreeList.EndUnboundLoad();
            this.moduleTreeList.OptionsMenu.EnableColumnMenu = false;
            this.moduleTreeList.OptionsMenu.EnableFooterMenu = false;
            this.moduleTreeList.OptionsMenu.EnableNodeMenu = false;
            this.moduleTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.moduleTreeList.OptionsSelection.MultiSelect = true;
            this.moduleTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
            this.moduleTreeList.Size = new System.Drawing.Size(642, 1204);
            this.moduleTreeList.TabIndex = 6;
            this.moduleTreeList.TreeLevelWidth = 42;
            this.moduleTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.ModuleTreeList_FocusedNodeChanged);
            this.moduleTreeList.SelectionChanged += new System.EventHandler(this.ModuleTreeList_SelectionChanged);
            this.moduleTreeList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ModuleTreeList_MouseClick);
            // 
            // tColModubleName
            // 
            this.tColModubleName.Caption = "模組";
            this.tColModubleName.FieldName = "Name";
            this.tColModubleName.MinWidth = 44;
            this.tColModubleName.Name = "tColModubleName";
            this.tColModubleName.OptionsColumn.AllowEdit = false;
            this.tColModubleName.OptionsColumn.AllowMove = false;
            this.tColModubleName.OptionsColumn.AllowSort = false;
            this.tColModubleName.OptionsColumn.ReadOnly = true;
            this.tColModubleName.OptionsFilter.AllowAutoFilter = false;
            this.tColModubleName.OptionsFilter.AllowFilter = false;
            this.tColModubleName.Visible = true;
            this.tColModubleName.VisibleIndex = 0;
            this.tColModubleName.Width = 336;
            // 
            // tcolModbusID
            // 
            this.tcolModbusID.Caption = "站號";
            this.tcolModbusID.FieldName = "ModbusID";
            this.tcolModbusID.MinWidth = 44;
            this.tcolModbusID.Name = "tcolModbusID";
            this.tcolModbusID.OptionsColumn.AllowEdit = false;
            this.tcolModbusID.OptionsColumn.AllowMove = false;
            this.tcolModbusID.OptionsColumn.AllowSort = false;
            this.tcolModbusID.OptionsColumn.ReadOnly = true;
            this.tcolModbusID.OptionsFilter.AllowAutoFilter = false;
            this.tcolModbusID.OptionsFilter.AllowFilter = false;
            this.tcolModbusID.Visible = true;
            this.tcolModbusID.VisibleIndex = 1;
            this.tcolModbusID.Width = 174;
            // 
            // dc_ModulePlan
            // 
            this.dc_ModulePlan.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dc_ModulePlan.Location = new System.Drawing.Point(679, 67);
            this.dc_ModulePlan.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.dc_ModulePlan.Name = "dc_ModulePlan";
            this.dc_ModulePlan.OptionsBehavior.AllowMiddleButtonDrag = false;
            this.dc_ModulePlan.OptionsBehavior.EnableProportionalResizing = false;
            this.dc_ModulePlan.OptionsBehavior.ScrollMode = DevExpress.Diagram.Core.DiagramScrollMode.Content;
            this.dc_ModulePlan.OptionsBehavior.SelectedStencils = new DevExpress.Diagram.Core.StencilCollection(new string[] {
            "BasicShapes",
            "BasicFlowchartShapes"});
            this.dc_ModulePlan.OptionsBehavior.SelectionMode = DevExpress.Diagram.Core.SelectionMode.Extended;
            this.dc_ModulePlan.OptionsBehavior.ShowQuickShapes = false;
            this.dc_ModulePlan.OptionsBehavior.SnapToGrid = false;
            this.dc_ModulePlan.OptionsBehavior.SnapToItems = false;
            this.dc_ModulePlan.OptionsConnector.LineJumpPlacement = DevExpress.Diagram.Core.LineJumpPlacement.None;
            this.dc_ModulePlan.OptionsConnector.LineJumpStyle = null;
            this.dc_ModulePlan.OptionsProtection.AllowCopyItems = false;
            this.dc_ModulePlan.OptionsProtection.AllowResizeItems = false;
            this.dc_ModulePlan.OptionsProtection.IsReadOnly = true;
            this.dc_ModulePlan.OptionsView.BringIntoViewMargin = 1F;
            this.dc_ModulePlan.OptionsView.CanvasSizeMode = DevExpress.Diagram.Core.CanvasSizeMode.Fill;
            this.dc_ModulePlan.OptionsView.MaxZoomFactor = 2F;
            this.dc_ModulePlan.OptionsView.MinZoomFactor = 0.5F;
            this.dc_ModulePlan.OptionsView.PageMargin = new System.Windows.Forms.Padding(0);
            this.dc_ModulePlan.OptionsView.PageSize = new System.Drawing.SizeF(833F, 282F);
            this.dc_ModulePlan.OptionsView.PaperKind = System.Drawing.Printing.PaperKind.Custom;
            this.dc_ModulePlan.OptionsView.PropertiesPanelVisibility = DevExpress.Diagram.Core.PropertiesPanelVisibility.Closed;
            this.dc_ModulePlan.OptionsView.ScrollMargin = new System.Windows.Forms.Padding(0);
            this.dc_ModulePlan.OptionsView.ShowGrid = false;
            this.dc_ModulePlan.OptionsView.ShowPageBreaks = false;
            this.dc_ModulePlan.OptionsView.ShowRulers = false;
            this.dc_ModulePlan.Size = new System.Drawing.Size(992, 829);
            this.dc_ModulePlan.StyleController = this.layoutControl1;
            this.dc_ModulePlan.TabIndex = 5;
            this.dc_ModulePlan.Text = "diagramControl1";
            this.dc_ModulePlan.SelectionChanged += new System.EventHandler<DevExpress.XtraDiagram.DiagramSelectionChangedEventArgs>(this.ModulePlan_SelectionChanged);
            this.dc_ModulePlan.ZoomFactorChanged += new System.EventHandler<DevExpress.XtraDiagram.DiagramZoomFactorChangedEventArgs>(this.ModulePlan_ZoomFactorChanged);
            this.dc_ModulePlan.SizeChanged += new System.EventHandler(this.ModulePlan_SizeChanged);
            // 
            // uploadLog1
            // 
            this.uploadLog1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(16, 20, 16, 20);
            this.uploadLog1.Location = new System.Drawing.Point(679, 992);
            this.uploadLog1.MainView = this.LogView1;
            this.uploadLog1.Margin = new System.Windows.Forms.Padding(0);
            this.uploadLog1.Name = "uploadLog1";
            this.uploadLog1.Size = new System.Drawing.Size(992, 279);
            this.uploadLog1.TabIndex = 10;
            this.uploadLog1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.LogView1});
            // 
            // LogView1
            // 
            this.LogView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.LogView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOID1,
            this.colicon1,
            this.colLogTime1,
            this.colLogLevel1});
            this.LogView1.DetailHeight = 782;
            this.LogView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.LogView1.GridControl = this.uploadLog1;
            this.LogView1.Images = this.svgImageCollection1;
            this.LogView1.Name = "LogView1";
            this.LogView1.OptionsEditForm.PopupEditFormWidth = 1600;
            this.LogView1.OptionsMenu.EnableColumnMenu = false;
            this.LogView1.OptionsMenu.EnableFooterMenu = false;
            this.LogView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.LogView1.OptionsNavigation.AutoFocusNewRow = true;
            this.LogView1.OptionsNavigation.AutoMoveRowFocus = false;
            this.LogView1.OptionsNavigation.UseOfficePageNavigation = false;
            this.LogView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.LogView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.LogView1.OptionsView.ShowGroupPanel = false;
            this.LogView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colOID1, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colOID1
            // 
            this.colOID1.Caption = "OID";
            this.colOID1.FieldName = "OID";
            this.colOID1.MinWidth = 44;
            this.colOID1.Name = "colOID1";
            this.colOID1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colOID1.OptionsColumn.FixedWidth = true;
            this.colOID1.Width = 168;
            // 
            // colicon1
            // 
            this.colicon1.AppearanceHeader.Options.UseTextOptions = true;
            this.colicon1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colicon1.Caption = " ";
            this.colicon1.FieldName = "LogLevel";
            this.colicon1.MinWidth = 44;
            this.colicon1.Name = "colicon1";
            this.colicon1.OptionsColumn.AllowEdit = false;
            this.colicon1.OptionsColumn.AllowFocus = false;
            this.colicon1.OptionsColumn.AllowMove = false;
            this.colicon1.OptionsColumn.AllowShowHide = false;
            this.colicon1.OptionsColumn.AllowSize = false;
            this.colicon1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colicon1.OptionsFilter.AllowAutoFilter = false;
            this.colicon1.OptionsFilter.AllowFilter = false;
            this.colicon1.Visible = true;
            this.colicon1.VisibleIndex = 0;
            this.colicon1.Width = 120;
            // 
            // colLogTime1
            // 
            this.colLogTime1.Caption = "時間";
            this.colLogTime1.FieldName = "LogTime";
            this.colLogTime1.MinWidth = 44;
            this.colLogTime1.Name = "colLogTime1";
            this.colLogTime1.OptionsColumn.AllowEdit = false;
            this.colLogTime1.OptionsColumn.AllowFocus = false;
            this.colLogTime1.OptionsColumn.AllowMove = false;
            this.colLogTime1.OptionsColumn.AllowShowHide = false;
            this.colLogTime1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colLogTime1.OptionsFilter.AllowAutoFilter = false;
            this.colLogTime1.OptionsFilter.AllowFilter = false;
            this.colLogTime1.Visible = true;
            this.colLogTime1.VisibleIndex = 1;
            this.colLogTime1.Width = 329;
            // 
            // colLogLevel1
            // 
            this.colLogLevel1.Caption = "描述";
            this.colLogLevel1.FieldName = "Content";
            this.colLogLevel1.MinWidth = 44;
            this.colLogLevel1.Name = "colLogLevel1";
            this.colLogLevel1.OptionsColumn.AllowEdit = false;
            this.colLogLevel1.OptionsColumn.AllowFocus = false;
            this.colLogLevel1.OptionsColumn.AllowMove = false;
            this.colLogLevel1.OptionsColumn.AllowShowHide = false;
            this.colLogLevel1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colLogLevel1.OptionsFilter.AllowAutoFilter = false;
            this.colLogLevel1.OptionsFilter.AllowFilter = false;
            this.colLogLevel1.Visible = true;
            this.colLogLevel1.VisibleIndex = 2;
            this.colLogLevel1.Width = 480;
            // 
            // svgImageCollection1
            // 
            this.svgImageCollection1.Add("actions_checkcircled", "image://svgimages/icon builder/actions_checkcircled.svg");
            this.svgImageCollection1.Add("warning", "image://svgimages/status/warning.svg");
            this.svgImageCollection1.Add("actions_deletecircled", "image://svgimages/icon builder/actions_deletecircled.svg");
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gpModuleSetting,
            this.gpModuleConfiguration,
            this.gpLog,
            this.gpModuleList,
            this.splitterItem1,
            this.splitterItem3,
            this.splitterItem4,
            this.gpPowerInfo,
            this.splitterItem2});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(2500, 1275);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // gpModuleSetting
            // 
            this.gpModuleSetting.CustomizationFormText = "模組參數設定";
            this.gpModuleSetting.Location = new System.Drawing.Point(1700, 0);
            this.gpModuleSetting.Name = "gpModuleSetting";
            this.gpModuleSetting.OptionsItemText.TextToControlDistance = 3;
            this.gpModuleSetting.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gpModuleSetting.Size = new System.Drawing.Size(800, 900);
            this.gpModuleSetting.Text = "模組參數設定";
            // 
            // gpModuleConfiguration
            // 
            this.gpModuleConfiguration.CustomizationFormText = "模組規劃";
            this.gpModuleConfiguration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ly_gpModuleConfiguration});
            this.gpModuleConfiguration.Location = new System.Drawing.Point(675, 0);
            this.gpModuleConfiguration.Name = "gpModuleConfiguration";
            this.gpModuleConfiguration.OptionsItemText.TextToControlDistance = 3;
            this.gpModuleConfiguration.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gpModuleConfiguration.Size = new System.Drawing.Size(1000, 900);
            this.gpModuleConfiguration.Text = "模組規劃";
            // 
            // ly_gpModuleConfiguration
            // 
            this.ly_gpModuleConfiguration.Control = this.dc_ModulePlan;
            this.ly_gpModuleConfiguration.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.ly_gpModuleConfiguration.CustomizationFormText = "ly_gpModuleConfiguration";
            this.ly_gpModuleConfiguration.Location = new System.Drawing.Point(0, 0);
            this.ly_gpModuleConfiguration.Name = "ly_gpModuleConfiguration";
            this.ly_gpModuleConfiguration.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ly_gpModuleConfiguration.Size = new System.Drawing.Size(992, 829);
            this.ly_gpModuleConfiguration.TextSize = new System.Drawing.Size(0, 0);
            this.ly_gpModuleConfiguration.TextVisible = false;
            // 
            // gpLog
            // 
            this.gpLog.CustomizationFormText = "日誌資訊";
            this.gpLog.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ly_gpLog});
            this.gpLog.Location = new System.Drawing.Point(675, 925);
            this.gpLog.Name = "gpLog";
            this.gpLog.OptionsItemText.TextToControlDistance = 3;
            this.gpLog.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gpLog.Size = new System.Drawing.Size(1000, 350);
            this.gpLog.Text = "日誌資訊";
            // 
            // ly_gpLog
            // 
            this.ly_gpLog.Control = this.uploadLog1;
            this.ly_gpLog.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.ly_gpLog.CustomizationFormText = "ly_gpLog";
            this.ly_gpLog.Location = new System.Drawing.Point(0, 0);
            this.ly_gpLog.Name = "ly_gpLog";
            this.ly_gpLog.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ly_gpLog.Size = new System.Drawing.Size(992, 279);
            this.ly_gpLog.TextSize = new System.Drawing.Size(0, 0);
            this.ly_gpLog.TextVisible = false;
            // 
            // gpModuleList
            // 
            this.gpModuleList.CustomizationFormText = "模組列表";
            this.gpModuleList.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ly_gpModuleList});
            this.gpModuleList.Location = new System.Drawing.Point(0, 0);
            this.gpModuleList.Name = "gpModuleList";
            this.gpModuleList.OptionsItemText.TextToControlDistance = 3;
            this.gpModuleList.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gpModuleList.Size = new System.Drawing.Size(650, 1275);
            this.gpModuleList.Text = "模組列表";
            // 
            // ly_gpModuleList
            // 
            this.ly_gpModuleList.Control = this.moduleTreeList;
            this.ly_gpModuleList.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.ly_gpModuleList.CustomizationFormText = "ly_gpModuleList";
            this.ly_gpModuleList.Location = new System.Drawing.Point(0, 0);
            this.ly_gpModuleList.Name = "ly_gpModuleList";
            this.ly_gpModuleList.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ly_gpModuleList.Size = new System.Drawing.Size(642, 1204);
            this.ly_gpModuleList.TextSize = new System.Drawing.Size(0, 0);
            this.ly_gpModuleList.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(650, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(25, 1275);
            // 
            // splitterItem3
            // 
            this.splitterItem3.AllowHotTrack = true;
            this.splitterItem3.Location = new System.Drawing.Point(1675, 0);
            this.splitterItem3.Name = "splitterItem3";
            this.splitterItem3.Size = new System.Drawing.Size(25, 900);
            // 
            // splitterItem4
            // 
            this.splitterItem4.AllowHotTrack = true;
            this.splitterItem4.Location = new System.Drawing.Point(675, 900);
            this.splitterItem4.Name = "splitterItem4";
            this.splitterItem4.Size = new System.Drawing.Size(1825, 25);
            // 
            // gpPowerInfo
            // 
            this.gpPowerInfo.Location = new System.Drawing.Point(1700, 925);
            this.gpPowerInfo.Name = "gpPowerInfo";
            this.gpPowerInfo.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gpPowerInfo.Size = new System.Drawing.Size(800, 350);
            this.gpPowerInfo.Text = "模組功耗";
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.Location = new System.Drawing.Point(1675, 925);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(25, 350);
            // 
            // OfflineModuleBarManager
            // 
            this.OfflineModuleBarManager.DockControls.Add(this.barDockControlTop);
            this.OfflineModuleBarManager.DockControls.Add(this.barDockControlBottom);
            this.OfflineModuleBarManager.DockControls.Add(this.barDockControlLeft);
            this.OfflineModuleBarManager.DockControls.Add(this.barDockControlRight);
            this.OfflineModuleBarManager.Form = this;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.OfflineModuleBarManager;
            this.barDockControlTop.Size = new System.Drawing.Size(2500, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 1275);
            this.barDockControlBottom.Manager = this.OfflineModuleBarManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(2500, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.OfflineModuleBarManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 1275);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(2500, 0);
            this.barDockControlRight.Manager = this.OfflineModuleBarManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 1275);
            // 
            // OfflineModulePopupMenu
            // 
            this.OfflineModulePopupMenu.Manager = this.OfflineModuleBarManager;
            this.OfflineModulePopupMenu.Name = "OfflineModulePopupMenu";
            // 
            // UcMSeriesProjectArticle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(18F, 38F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.Name = "UcGXSeriesProjectArticle";
            this.Size = new System.Drawing.Size(2500, 1275);
            this.Load += new System.EventHandler(this.UcMSeriesProjectArticle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.moduleTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dc_ModulePlan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uploadLog1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpModuleSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpModuleConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ly_gpModuleConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ly_gpLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpModuleList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ly_gpModuleList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpPowerInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OfflineModuleBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OfflineModulePopupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
