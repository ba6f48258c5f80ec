/*
 * Holds the state and setup for a control that edits an online bus of modules, shown as a tree
 * list and a diagram of module pictures. The host window first hands over its ribbon items through
 * the Ini setters, and IniNavEnable then puts them in the disconnected state.
 * IniModuleSettingLayout must run before IniLanguage, because IniLanguage calls each settings
 * sub-control it creates. IniModuleList starts a fresh bus whose child list is bound to the tree,
 * and DiagramPaint draws that list into the diagram. The diagram and the tree keep their
 * selections in step through two guard flags.
 */
using DevExpress.Utils.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Fentavex.idesigner.Models;
using i_Designer.Service.DMPersistenceService.ViewModels.Module;
using i_Designer.Service.ModuleSettingService.Models.Digital;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.TagInfoService.ViewModels;
using ENUMS = i_Designer.ENUMS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using HslCommunication;
using HslCommunication.LogNet;
using HslCommunication.ModBus;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : XtraUserControl
    {
        #region 內部參數
        /// <summary>
        /// Bus being edited; IniModuleList replaces it with a newly built bus, and IniLanguage
        /// refreshes its TagInfo.
        /// </summary>
        public MSeriesBus _MSeriesBus = new MSeriesBus();                          //主動作MSeries裁切的類別
        /// <summary>
        /// After IniModuleList this is the same list instance as _MSeriesBus.MSeriesBusChildList
        /// and the tree's DataSource, so edits to it show in both; DiagramPaint draws one picture
        /// per entry.
        /// </summary>
        private List<MSeriesBusChild> _MSeriesBusChildList = new List<MSeriesBusChild>();
        private List<MSeriesBusChild> _MSeriesBusChildList_Backup = new List<MSeriesBusChild>();
        /// <summary>
        /// Module whose picture ModulePlan_SelectionChanged selects again when the diagram is left
        /// with no primary selection; a null value turns that off.
        /// </summary>
        MSeriesBusChild CurFocusChild;

        public ENUMS.SystemStatus CurSystemStatus = ENUMS.SystemStatus.Stop;//紀錄當前系統狀態(Init,Running,Fault,Stop)
        /// <summary>
        /// Regenerated by each IniModuleList call as 32 hex digits without dashes (format "N") and
        /// used as the new bus's BusGUID.
        /// </summary>
        public string EditBusGuid = string.Empty;
        /// <summary>
        /// These starting instances are replaced by the items that gpModuleSetting.AddItem returns
        /// in IniModuleSettingLayout.
        /// </summary>
        LayoutControlItem lyMaster = new LayoutControlItem();
        LayoutControlItem lyGateway = new LayoutControlItem();
        LayoutControlItem lyAnalog = new LayoutControlItem();
        LayoutControlItem lyDigital = new LayoutControlItem();
        LayoutControlItem lyRTD = new LayoutControlItem();
        LayoutControlItem lyRelay = new LayoutControlItem();
        LayoutControlItem lySimpleSlave = new LayoutControlItem();
        public List<Service.ModuleSettingService.Models.General.PrintLog_Model> m_Log = new List<PrintLog_Model>();
        /// <summary>
        /// Absolute path under the application's startup folder.
        /// </summary>
        private string NewestFirmwareFile = $"{Application.StartupPath}\\firm\\MasterUpdateFile\\GFMS-RM01N_v146r.dff";
        private List<SlaveModuleInfo_Model> m_SlaveInfoList = new List<SlaveModuleInfo_Model>();
        private string m_CurrentProcessTag = string.Empty;
        private RibbonControl m_RibbonControl = null;
        private BarStaticItem m_BarStatus = null;
        private BarEditItem m_BarProgress = null;
        private BackgroundWorker m_BackgroundWorker = null;
        private BarButtonItem m_BtnCommMode = null;
        private BarCheckItem m_CheckItemCommAuto = null;
        private BarCheckItem m_CheckItemCommCustom = null;
        private BarButtonItem m_BtnCommInfo = null;
        private BarButtonItem m_BtnConnect = null;
        private BarButtonItem m_BtnDisConnect = null;
        private BarButtonItem m_BtnSystemON = null;
        private BarButtonItem m_BtnSystemOFF = null;
        private BarButtonItem m_BtnSearch = null;
        private BarButtonItem m_BtnUpload = null;
        private BarButtonItem m_BtnUploadAll = null;
        private BarButtonItem m_BtnOnlineIO = null;
        private BarButtonItem m_BtnFirmwareUpdate = null;
        private BarButtonItem m_BtnTagInfo = null;
        private BarButtonItem m_BtnReload = null;
        private BarButtonItem m_BtnModuleSettingExport = null;
        private BarButtonItem m_BtnModuleSettingImport = null;
        private BarButtonItem m_BtnAllModuleSettingImport = null;
        private BarButtonItem m_BtnAllModuleSettingExport = null;
        private DiagramList _ModuleList;
        /// <summary>
        /// Raised only around the SelectItem call in ModulePlan_SelectionChanged, so the selection
        /// event it fires returns at once.
        /// </summary>
        private bool _isInternalSelection;
        /// <summary>
        /// When true, ModulePlan_SelectionChanged ignores every diagram selection change.
        /// </summary>
        private bool _isUpdatingFromTreeList = false;
        /// <summary>
        /// Set by DeleteModuleList and not cleared anywhere in this file; while true, a cleared
        /// diagram selection is not restored.
        /// </summary>
        private bool IsModuleNull;
        /// <summary>
        /// Set by IniLanguage and passed to the tag info builder, so the bus's tags follow the
        /// chosen language.
        /// </summary>
        private ENUMS.LanguageSwitch.Language_ENUM m_CurrentLanguage = ENUMS.LanguageSwitch.Language_ENUM.zh;
        private ENUMS.LanguageSwitch.Language_ENUM m_CurrentLanguage_Original = ENUMS.LanguageSwitch.Language_ENUM.zh;
        public bool IsReadCouplerSettings = false;
        public bool IsReadSlaveSettings = false;//是否已經讀取過從模組設定 
        public bool IsMasterInitialVersion;
        private ushort? GWRM02N_Ch1Timeout;
        private string SaveErrorReason;
        private List<MSeriesBusChild> UpdateMSeriesBusChildList;
        private Service.LanguageSwitchService.Models.General.Article_Model tempLangModel;
        private Service.LanguageSwitchService.Models.General.ProjectMessage_Model m_ProjectMessage_Model;
        private Service.LanguageSwitchService.Models.General.LocalMessage_Model m_LocalMessage_Model;
        private Service.LanguageSwitchService.Models.General.LocalLog_Model m_LocalLog_Model;
        private const string DiscordWebhookUrl = "https://discord.com/api/webhooks/<webhook-id>/<webhook-token>";
        private bool _hideTrialMsg1;
        private bool _hideTrialMsg2;
        private bool _hideTrialMsg3;
        private bool _hideFirmareUpdateMsg;
        private bool _hideUploadMsg;
        #region UC物件
        /// <summary>
        /// Created by IniService and given to both general objects below, so they share one Modbus
        /// RTU context.
        /// </summary>
        public ModbusRTUCtx m_ModbusCtx;
        private Fentavex.idesigner.FENTAVEXLib.MSeries.M_MS_General m_MSeriesMSGeneral = null;
        private Fentavex.idesigner.FENTAVEXLib.MSeries.M_GW_General m_MSeriesGWGeneral = null;
        /// <summary>
        /// These stay null until IniModuleSettingLayout creates them; IniLanguage calls into each
        /// one.
        /// </summary>
        private MSeries_Master ucMSeries_Master;
        private MSeries_Gateway ucMSeries_Gateway;
        private Digital_Plus ucDigital_Plus;
        private Analog_Plus ucAnalog_Plus;
        private RTD_Plus ucRTD_Plus;
        private Relay_Plus ucRelay_Plus;
        private SimpleSlave_Plus ucSimpleSlave_Plus;

        #endregion

        #region 韌體更新

        private uint fileChecksum;
        private byte[] readBinData;
        private FileStream m_FS;
        public FileStream m_FS1;
        public FileStream m_FS2;
        public FileStream m_FS3;
        private List<string> GWBinPathList;
        private byte[] binFileDate1;
        private byte[] binFileDate2;
        private byte[] binFileDate3;
        #endregion

        #region 組態更新
        private bool IsBackgroundWorking;
        private int ProgressPercentage;
        private List<MSeriesBusChild> mSeriesProjectBus;
        #endregion

        #region 畫面元件
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup gpModuleSetting;
        private DevExpress.XtraLayout.LayoutControlGroup gpModuleList;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlGroup gpModuleConfiguration;
        private DevExpress.XtraGrid.GridControl uploadLog1;
        private DevExpress.XtraGrid.Views.Grid.GridView LogView1;
        private DevExpress.XtraGrid.Columns.GridColumn colOID1;
        private DevExpress.XtraGrid.Columns.GridColumn colicon1;
        private DevExpress.XtraGrid.Columns.GridColumn colLogTime1;
        private DevExpress.XtraGrid.Columns.GridColumn colLogLevel1;
        private DevExpress.XtraLayout.LayoutControlGroup gpLog;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.Utils.SvgImageCollection svgImageCollection1;
        private DevExpress.XtraLayout.SplitterItem splitterItem3;
        public DiagramControlEx dc_ModulePlan;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.SplitterItem splitterItem4;
        public DevExpress.XtraTreeList.TreeList moduleTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tColModubleName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcolModbusID;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        #endregion
        #endregion

        #region 外部參數

        /// <summary>
        /// InitializeComponent builds the designer fields (diagram, tree list, layout groups);
        /// nothing else here may touch them before it runs.
        /// </summary>
        public UcMSeriesOnlineArticle()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Load handler: builds the empty module container so that the diagram holds it before any
        /// paint or selection code runs.
        /// </summary>
        private void ucMSeriesOnlineArticlePlus_Load(object sender, EventArgs e)
        {
            IniModuleConfigurationList();
        }


        /// <summary>
        /// Each Ini setter only stores the reference it is given and checks nothing; IniNavEnable
        /// dereferences every stored button, so all of them must be set with non-null items first.
        /// </summary>
        public void IniRibbonControl(RibbonControl ribbonControl)
        {
            m_RibbonControl = ribbonControl;
        }
        public void IniBarStatus(BarStaticItem barStatus)
        {
            m_BarStatus = barStatus;
        }
        public void IniBarProgress(BarEditItem barProgresss)
        {
            m_BarProgress = barProgresss;
        }
        public void IniBackgroundWorker(BackgroundWorker backgroundWorker)
        {
            m_BackgroundWorker = backgroundWorker;
        }
        public void IniBtnCommMode(BarButtonItem btnCommMode)
        {
            m_BtnCommMode = btnCommMode;
        }
        public void IniCheckItemCommAuto(BarCheckItem checkItemCommAuto)
        {
            m_CheckItemCommAuto = checkItemCommAuto;
        }
        public void IniCheckItemCommCustom(BarCheckItem checkItemCommCustom)
        {
            m_CheckItemCommCustom = checkItemCommCustom;
        }
        public void IniBtnCommInfo(BarButtonItem btnCommInfo)
        {
            m_BtnCommInfo = btnCommInfo;
        }
        public void IniBtnConnect(BarButtonItem btnConnect)
        {
            m_BtnConnect = btnConnect;
        }
        public void IniBtnDisConnect(BarButtonItem btnDisConnect)
        {
            m_BtnDisConnect = btnDisConnect;
        }
        public void IniBtnSystemON(BarButtonItem btnSystemON)
        {
            m_BtnSystemON = btnSystemON;
        }
        public void IniBtnSystemOFF(BarButtonItem btnSystemOFF)
        {
            m_BtnSystemOFF = btnSystemOFF;
        }
        public void IniBtnSearch(BarButtonItem btnSearch)
        {
            m_BtnSearch = btnSearch;
        }
        public void IniBtnUpload(BarButtonItem btnUpload)
        {
            m_BtnUpload = btnUpload;
        }
        public void IniBtnUploadAll(BarButtonItem btnUploadAll)
        {
            m_BtnUploadAll = btnUploadAll;
        }
        public void IniBtnOnlineIO(BarButtonItem btnOnlineIO)
        {
            m_BtnOnlineIO = btnOnlineIO;
        }
        public void IniBtnFirmwareUpdate(BarButtonItem btnFirmwareUpdate)
        {
            m_BtnFirmwareUpdate = btnFirmwareUpdate;
        }
        public void IniBtnTagInfo(BarButtonItem btnTagInfo)
        {
            m_BtnTagInfo = btnTagInfo;
        }
        public void IniBtnReload(BarButtonItem btnReload)
        {
            m_BtnReload = btnReload;
        }
        public void IniBtnModuleSettingExport(BarButtonItem btnModuleSettingExport)
        {
            m_BtnModuleSettingExport = btnModuleSettingExport;
        }
        public void IniBtnModuleSettingImport(BarButtonItem btnModuleSettingImport)
        {
            m_BtnModuleSettingImport = btnModuleSettingImport;
        }
        public void IniBtnAllModuleSettingImport(BarButtonItem btnAllModuleSettingImport)
        {
            m_BtnAllModuleSettingImport = btnAllModuleSettingImport;
        }
        public void IniBtnAllModuleSettingExport(BarButtonItem btnAllModuleSettingExport)
        {
            m_BtnAllModuleSettingExport = btnAllModuleSettingExport;
        }
        /// <summary>
        /// Puts the ribbon into the not-connected state: only the communication mode menu and
        /// Connect stay enabled, and every online action is disabled.
        /// </summary>
        public void IniNavEnable()
        {
            m_BtnCommMode.Enabled = true;
            // The saved mode picks which of the two check items is ticked, and exactly one of them
            // is ticked; the communication info button can be used only in custom mode.
            if (Properties.Settings.Default.MSeriesCommAutoMode == true)
            {
                m_CheckItemCommAuto.Checked = true;
                m_CheckItemCommCustom.Checked = false;
                m_BtnCommInfo.Enabled = false;
            }
            else
            {
                m_CheckItemCommAuto.Checked = false;
                m_CheckItemCommCustom.Checked = true;
                m_BtnCommInfo.Enabled = true;
            }
            m_BtnConnect.Enabled = true;
            m_BtnDisConnect.Enabled = false;
            m_BtnSystemON.Enabled = false;
            m_BtnSystemOFF.Enabled = false;
            m_BtnSearch.Enabled = false;
            m_BtnUpload.Enabled = false;
            m_BtnUploadAll.Enabled = false;
            m_BtnReload.Enabled = false;
            m_BtnOnlineIO.Enabled = false;
            m_BtnFirmwareUpdate.Enabled = false;
            m_BtnTagInfo.Enabled = false;
            m_BtnModuleSettingImport.Enabled = false;
            m_BtnModuleSettingExport.Enabled = false;
            m_BtnAllModuleSettingImport.Enabled = false;
            m_BtnAllModuleSettingExport.Enabled = false;
        }
        /// <summary>
        /// Adds a horizontal list container to the diagram with every copy, delete, edit, move,
        /// resize, rotate and select option off, so users cannot change its layout. Its width is
        /// 60% of the diagram control's width when this runs; for example, 1000 becomes 600. Height
        /// is fixed at 250, placed at (5,5).
        /// </summary>
        public void IniModuleConfigurationList()
        {
            _ModuleList = new DiagramList()
            {
                Position = new DevExpress.Utils.PointFloat(0, 0),
                Shape = DevExpress.Diagram.Core.StandardContainers.Classic,
                Height = 250,
                Width = dc_ModulePlan.Width * 0.6f,
                X = 5,
                Y = 5,
                Orientation = Orientation.Horizontal,
                Appearance =
                {
                    BorderColor = Color.Transparent,
                },
                Padding = new Padding(10),
                CanCopy = false,
                CanDelete = false,
                CanEdit = false,
                CanMove = false,
                CanResize = false,
                CanRotate = false,
                CanSelect = false,
            };
            // Restores the zoom that the size and zoom handlers stored in the settings.
            dc_ModulePlan.OptionsView.ZoomFactor = Properties.Settings.Default.MSeriesModuleZoomFactor;
            // On an empty diagram the container becomes Items[0], which DiagramPaint and
            // ModulePlan_SelectionChanged read by index.
            dc_ModulePlan.Items.Add(_ModuleList);
        }
        /// <summary>
        /// Scrolls back to the origin and copies the current zoom into the settings, so the next
        /// IniModuleConfigurationList starts at this zoom.
        /// </summary>
        private void ModulePlan_SizeChanged(object sender, EventArgs e)
        {
            dc_ModulePlan.ScrollToPoint(new DevExpress.Utils.PointFloat(0, 0), DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center);
            Properties.Settings.Default.MSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }
        /// <summary>
        /// Same handling as a size change: scroll back to the origin and store the zoom.
        /// </summary>
        private void ModulePlan_ZoomFactorChanged(object sender, DiagramZoomFactorChangedEventArgs e)
        {
            dc_ModulePlan.ScrollToPoint(new DevExpress.Utils.PointFloat(0, 0), DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center);
            Properties.Settings.Default.MSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }
        /// <summary>
        /// Works in two directions. When a diagram item is selected, its tag's ID finds the
        /// matching tree node, which gets focus, and its parent is expanded. When the selection
        /// becomes empty, the picture of CurFocusChild is selected again, so one module stays
        /// highlighted.
        /// </summary>
        private void ModulePlan_SelectionChanged(object sender, DiagramSelectionChangedEventArgs e)
        {
            // Either flag stops the handler, so selections made by code do not loop back through
            // it.
            if (_isInternalSelection) return;
            if (_isUpdatingFromTreeList) return;

            var primary = dc_ModulePlan.PrimarySelection;
            if (primary != null)
            {
                // A direct cast throws if an item's Tag is some other type; a null Tag gives null,
                // and the ?. check then skips it.
                var tag = (Service.ModuleSettingService.Models.General.ModulePictureInfo_Model)primary.Tag;
                if (tag?.ID != null)
                {
                    var node = moduleTreeList.FindNodeByFieldValue("ID", tag.ID);
                    if (node != null)
                    {
                        moduleTreeList.FocusedNode = node;
                        if (node.ParentNode != null)
                            node.ParentNode.Expanded = true;
                    }
                }
            }
            else if (!IsModuleNull && CurFocusChild != null && dc_ModulePlan.Items.Count > 0)
            {
                // Assumes that Items[0] is the container added by IniModuleConfigurationList.
                var container = (DiagramList)dc_ModulePlan.Items[0];
                if (container.Items.Count == 0) return;
                string targetId = CurFocusChild.ID;
                DiagramItem found = null;
                foreach (var item in container.Items)
                {
                    var tag = (Service.ModuleSettingService.Models.General.ModulePictureInfo_Model)item.Tag;
                    // Plain string comparison of IDs; the first picture that matches is used.
                    if (tag?.ID == targetId)
                    {
                        found = item;
                        break;
                    }
                }
                if (found != null)
                {
                    // The finally block clears the guard flag even when SelectItem throws, so
                    // later user selections are still handled.
                    try
                    {
                        _isInternalSelection = true;
                        dc_ModulePlan.SelectItem(found);
                    }
                    finally
                    {
                        _isInternalSelection = false;
                    }
                }
            }
        }
        /// <summary>
        /// Clears every diagram item, both the container and the ID labels, between BeginUpdate and
        /// EndUpdate so the control redraws once, then adds a new empty container through
        /// IniModuleConfigurationList. _ModuleList ends up holding the container built there.
        /// </summary>
        public void DeleteModuleList()
        {
            IsModuleNull = true;
            {
                var withBlock = dc_ModulePlan;
                withBlock.BeginUpdate();
                try
                {
                    withBlock.ClearSelection();
                    withBlock.Items.Clear();
                    _ModuleList = new DiagramList();        // 重建容器
                }
                finally
                {
                    withBlock.EndUpdate();
                }
            }
            IniModuleConfigurationList();
        }
        /// <summary>
        /// Adds one picture per child to the container in list order. Nothing is cleared first, so
        /// calling it again without DeleteModuleList adds every picture a second time.
        /// </summary>
        public void DiagramPaint()
        {
            DiagramList ModuleContainer = (DiagramList)dc_ModulePlan.Items[0];
            foreach (var child in _MSeriesBusChildList)
            {
                var moduleItem = Service.ModuleSettingService.ViewModels.General.ModulePicture_Info
                                            .CreateModulePic(ENUMS.Feature_ENUM.MSeriesOnlineSetting,
                                                child.ID, child.Name, null);
                ModuleContainer.Items.Add(moduleItem);

                // The two gateway names get no Modbus ID label. Labels for other modules are added
                // to the diagram's top-level items rather than to the container, so the container
                // stays at index 0.
                if (child.Name != "GFGW-RM01N" && child.Name != "GFGW-RM02N")
                {
                    var idText = Service.ModuleSettingService.ViewModels.General.ModulePicture_Info
                                    .CreateModuleID(moduleItem, child.ModbusID, child.ID);
                    dc_ModulePlan.Items.Add(idText);
                }
            }
        }
        /// <summary>
        /// Empties the shared online bus list in FmMain and adds one new bus with a fresh GUID and
        /// no children. This control's bus and child list point at that bus, and the tree is bound
        /// to its child list.
        /// </summary>
        public void IniModuleList()
        {
            FmMain.m_MSeriesOnlineBus.Clear();

            EditBusGuid = Guid.NewGuid().ToString("N");

            var newBus = new MSeriesBus
            {
                BusGUID = EditBusGuid,
                BusName = "預設總線板",
                BusDescription = "",
                BusActivationPlan = "規劃中",
                MSeriesBusChildList = new List<MSeriesBusChild>()
            };
            FmMain.m_MSeriesOnlineBus.Add(newBus);   // 加入編輯清單

            _MSeriesBus = newBus;
            // Aliases the bus's own list instead of copying it, so children added through the tree
            // land in the bus.
            _MSeriesBusChildList = newBus.MSeriesBusChildList;
            moduleTreeList.DataSource = _MSeriesBusChildList;
            moduleTreeList.ExpandAll();
        }
        /// <summary>
        /// Loads the four language models for the chosen language and applies their captions to the
        /// log grid, module list and configuration group. The log grid is then bound to m_Log. An
        /// `as` cast gives null on a type mismatch, which would throw when the first caption is
        /// read. Each settings sub-control is switched, and the bus's TagInfo is rebuilt for the
        /// new language.
        /// </summary>
        public void IniLanguage(ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            m_CurrentLanguage = language_ENUM;
            tempLangModel = new Service.LanguageSwitchService.ViewModels.General.Article_Info().DoLanguage(language_ENUM) as Service.LanguageSwitchService.Models.General.Article_Model;
            m_ProjectMessage_Model = new Service.LanguageSwitchService.ViewModels.General.ProjectMessage_Info().DoLanguage(language_ENUM) as Service.LanguageSwitchService.Models.General.ProjectMessage_Model;
            m_LocalMessage_Model = new Service.LanguageSwitchService.ViewModels.General.LocalMessage_Info().DoLanguage(language_ENUM) as Service.LanguageSwitchService.Models.General.LocalMessage_Model;
            m_LocalLog_Model = new Service.LanguageSwitchService.ViewModels.General.LocalLog_Info().DoLanguage(language_ENUM) as Service.LanguageSwitchService.Models.General.LocalLog_Model;
            gpLog.Text = tempLangModel.LogInfoTitle;
            colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            colLogLevel1.Caption = tempLangModel.LogInfoDescription;

            ModuleNameChange();
            {
                gpModuleList.Text = tempLangModel.ModuleListTitle;
                tColModubleName.Caption = tempLangModel.ModuleListModuleName;
                tcolModbusID.Caption = tempLangModel.ModuleListModbusID;
                gpModuleConfiguration.Text = tempLangModel.ModuleConfigurationTitle;
            }

            {
                gpLog.Text = tempLangModel.LogInfoTitle;
                colLogTime1.Caption = tempLangModel.LogInfoDateTime;
                colLogLevel1.Caption = tempLangModel.LogInfoDescription;
                uploadLog1.DataSource = m_Log;
            }

            ucMSeries_Master.IniLanguage(language_ENUM);
            ucMSeries_Gateway.IniLanguage(language_ENUM);
            ucDigital_Plus.IniLanguage(language_ENUM);
            ucAnalog_Plus.IniLanguage(language_ENUM);
            ucRTD_Plus.IniLanguage(language_ENUM);
            ucRelay_Plus.IniLanguage(language_ENUM);
            ucSimpleSlave_Plus.IniLanguage(language_ENUM);
            // TagInfo is derived from the current child list and language, so it is rebuilt
            // whenever the language changes.
            _MSeriesBus.TagInfo = Service.TagInfoService.ViewModels.Tag_Info.TagInfoGet(_MSeriesBusChildList, m_CurrentLanguage);
        }
        /// <summary>
        /// Creates one settings sub-control per module kind and adds each to gpModuleSetting
        /// without a caption. HideToCustomization takes every item out of the visible layout, so
        /// none shows until other code restores one. Calling this again creates and adds a fresh
        /// set.
        /// </summary>
        public void IniModuleSettingLayout()
        {
            ucMSeries_Master = new MSeries_Master();
            ucMSeries_Gateway = new MSeries_Gateway();
            ucDigital_Plus = new Digital_Plus();
            ucAnalog_Plus = new Analog_Plus();
            ucRTD_Plus = new RTD_Plus();
            ucRelay_Plus = new Relay_Plus();
            ucSimpleSlave_Plus = new SimpleSlave_Plus();

            lyMaster = gpModuleSetting.AddItem("MasterController", ucMSeries_Master);
            lyMaster.TextVisible = false;
            lyMaster.HideToCustomization();

            lyGateway = gpModuleSetting.AddItem("GatewayController", ucMSeries_Gateway);
            lyGateway.TextVisible = false;
            lyGateway.HideToCustomization();

            lyDigital = gpModuleSetting.AddItem("DigitalController", ucDigital_Plus);
            lyDigital.TextVisible = false;
            lyDigital.HideToCustomization();

            lyAnalog = gpModuleSetting.AddItem("AnalogController", ucAnalog_Plus);
            lyAnalog.TextVisible = false;
            lyAnalog.HideToCustomization();

            lyRTD = gpModuleSetting.AddItem("RTDController", ucRTD_Plus);
            lyRTD.TextVisible = false;
            lyRTD.HideToCustomization();

            lyRelay = gpModuleSetting.AddItem("RelayController", ucRelay_Plus);
            lyRelay.TextVisible = false;
            lyRelay.HideToCustomization();

            lySimpleSlave = gpModuleSetting.AddItem("SimpleSlaveController", ucSimpleSlave_Plus);
            lySimpleSlave.TextVisible = false;
            lySimpleSlave.HideToCustomization();
        }
        /// <summary>
        /// Builds one Modbus RTU context and both general objects on top of it; calling again
        /// replaces all three.
        /// </summary>
        public void IniService()
        {
            m_ModbusCtx = new ModbusRTUCtx();
            m_MSeriesMSGeneral = new M_MS_General(m_ModbusCtx);
            m_MSeriesGWGeneral = new M_GW_General(m_ModbusCtx);
        }
        #endregion
    }
}
