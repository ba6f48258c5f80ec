/*
 * Hosts the online C-Series module view: the shell hands in its ribbon, status, progress and
 * worker objects through the Ini* setters, and IniNavEnable then puts every ribbon button into its
 * disconnected state. A DevExpress diagram shows one picture per non-sub module inside a single
 * container list, and a tree list shows the same bus children. Selection is kept in step both ways
 * by matching module IDs, with flags that stop the two views from re-triggering each other.
 * IniModuleList replaces the global online bus with a fresh one whose child list is the tree's
 * data source. IniLanguage reloads the language models and pushes captions into the layout and
 * child panels.
 */
using DevExpress.Diagram.Core;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.CSeries;
using Fentavex.idesigner.Models;
using i_Designer.Class;
using i_Designer.Class.Comm;
using i_Designer.Class.Plus;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Properties;
using i_Designer.Service.GlobalTimerData;
using i_Designer.Service.HistoryService;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.CSeries.Coupler;
using i_Designer.Service.ModuleSettingService.Models.CSeries.HC;
using i_Designer.Service.ModuleSettingService.Models.CSeries.IO;
using i_Designer.Service.ModuleSettingService.Models.CSeries.RTD;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.ViewModels.CSeries.Coupler;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.TagInfoService.ViewModels;
using i_Designer.Service.UIService.Models.Logger;
using i_Designer.Service.UIService.ViewModels.Logger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Bus child focused in the tree list; the selection handler reads it to find the matching
        /// diagram picture when the diagram has no primary selection.
        /// </summary>
        private CSeriesBusChild CurFocusChild;
        private RibbonControl m_RibbonControl;
        private BarStaticItem m_BarStatus;
        private BarEditItem m_BarProgress;
        private BackgroundWorker m_BackgroundWorker;
        private BarButtonItem m_BtnCommMode;
        private BarCheckItem m_CheckItemCommAuto;
        private BarCheckItem m_CheckItemCommCustom;
        private BarButtonItem m_BtnCommInfo;
        private BarButtonItem m_BtnConnect;
        private BarButtonItem m_BtnDisConnect;
        private BarButtonItem m_BtnSystemON;
        private BarButtonItem m_BtnSystemOFF;
        private BarButtonItem m_BtnAddressing;
        private BarButtonItem m_BtnUpload;
        private BarButtonItem m_BtnUploadAll;
        private BarButtonItem m_BtnReload;
        private BarButtonItem m_BtnOnlineIO;
        private BarButtonItem m_BtnFactory_Reset;
        private BarButtonItem m_BtnFirmwareDetect;
        private BarButtonItem m_BtnFirmwareUpdate;
        private BarButtonItem m_BtnTagInfo;
        private BarButtonItem m_BtnSubModuleManager;
        private BarButtonItem m_BtnMonitor;
        private BarButtonItem m_BtnConfigurationFileDownload;
        private BarButtonItem m_BtnModuleSettingExport;
        private BarButtonItem m_BtnModuleSettingImport;
        private BarButtonItem m_BtnAllModuleSettingImport;
        private BarButtonItem m_BtnAllModuleSettingExport;
        /// <summary>
        /// Container that holds the module pictures; it must stay at index 0 of the diagram's
        /// Items, because DiagramPaint and the selection handler cast Items[0] to DiagramList.
        /// </summary>
        private DiagramList _ModuleList;
        private Language_ENUM m_CurrentLanguage;
        private Language_ENUM m_CurrentLanguage_Original;
        private Article_Model tempLangModel;
        private ProjectMessage_Model m_ProjectMessage_Model;
        private LocalMessage_Model m_LocalMessage_Model;
        private LocalLog_Model m_LocalLog_Model;
        private Coupler_Plus ucCoupler_Plus;
        private Digital_Plus ucDigital_Plus;
        private Analog_Plus ucAnalog_Plus;
        private RTD_Plus ucRTD_Plus;
        private ModbusRTU_Plus ucSP01T_Plus;
        private SubModule_Plus ucSubModule_Plus;
        private HC_Plus ucHC_Plus;
        public ModbusRTUCtx m_ModbusCtx;
        private C_Firmware m_Firmware;
        private C_General m_General;
        private C_Analog m_Analog;
        private C_SP01 m_SP01T;
        private C_RT m_RT;
        private C_HC m_HC;
        private nint EtherCAThandle;
        /// <summary>
        /// When true, diagram selection events are ignored so that a change that starts in the tree
        /// list is not echoed back into the tree.
        /// </summary>
        private bool _isUpdatingFromTreeList;
        /// <summary>
        /// Set by DeleteModuleList; while true, the selection handler skips the tree-to-diagram
        /// branch.
        /// </summary>
        private bool IsModuleNull;
        public bool IsReadCouplerSettings;
        public bool IsReadSlaveSettings;
        private List<CSeriesBusChild> UpdateCSeriesBusChildList;
        private byte CurrentUpdatingID;
        private int readBinLength;
        private byte[] readBinData;
        public FileStream m_FS;
        public BinaryReader m_BR;
        private byte CurrentCMD14State;
        private bool m_UnlockFirmwareVer;
        private bool IsBackgroundWorking;
        private int ProgressPercentage;
        private List<CSeriesBusChild> cSeriesProjectBus;
        private const string DiscordWebhookUrl = "https://discord.com/api/webhooks/WEBHOOK_ID/WEBHOOK_TOKEN";
        private const string IPPattern = "^([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
        private const string MaskPattern = "^(((255\\.){3}(255|254|252|248|240|224|192|128))|((255\\.){2}(255|254|252|248|240|224|192|128|0+)\\.0)|((255\\.)(255|254|252|248|240|224|192|128|0+)(\\.0+){2})|((255|254|252|248|240|224|192|128|0+)(\\.0+){3}))$";
        private bool _hideTrialMsg;
        private bool _hideFirmareUpdateMsg;
        private IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlGroup gpModuleSetting;
        private LayoutControlGroup gpModuleList;
        private LayoutControlGroup layoutControlGroup8;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlGroup gpModuleConfiguration;
        private GridControl uploadLog1;
        private GridView LogView1;
        private GridColumn colOID1;
        private GridColumn colicon1;
        private GridColumn colLogTime1;
        private GridColumn colLogLevel1;
        private LayoutControlGroup gpLog;
        private LayoutControlItem layoutControlItem4;
        private SplitterItem splitterItem1;
        private SvgImageCollection svgImageCollection1;
        private SplitterItem splitterItem3;
        private DiagramControlEx dc_ModulePlan;
        private LayoutControlItem layoutControlItem2;
        private System.Windows.Forms.Timer timer1;
        private SplitterItem splitterItem4;
        public TreeList moduleTreeList;
        private TreeListColumn tColModubleName;
        private TreeListColumn tcolModbusID;
        private LayoutControlItem layoutControlItem3;
        private SplashScreenManager splashScreenManager1;
        private BarManager OfflineModuleBarManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private PopupMenu OfflineModulePopupMenu;
        /// <summary>
        /// Static, so every instance of this control shares it; IniModuleList gives it a new GUID
        /// each time a bus is created.
        /// </summary>
        public static string EditBusGuid;
        /// <summary>
        /// Starts as Unknown until the system state is known.
        /// </summary>
        public SystemStatus CurSystemStatus = SystemStatus.Unknown;
        /// <summary>
        /// Layout items for the per-module-type setting panels are created eagerly, so they are
        /// never null when the panels are placed.
        /// </summary>
        private LayoutControlItem lyCoupler = new LayoutControlItem();
        private LayoutControlItem lyDigital = new LayoutControlItem();
        private LayoutControlItem lyAnalog = new LayoutControlItem();
        private LayoutControlItem lyRT = new LayoutControlItem();
        private LayoutControlItem lySP01T = new LayoutControlItem();
        private LayoutControlItem lySubModule = new LayoutControlItem();
        private LayoutControlItem lyHC = new LayoutControlItem();
        /// <summary>
        /// Log entries shown in the upload log grid; IniLanguage binds the grid to this same list
        /// instance.
        /// </summary>
        public List<PrintLog_Model> m_Log = new List<PrintLog_Model>();
        private List<SlaveModuleInfo_Model> m_SlaveInfoList = new List<SlaveModuleInfo_Model>();
        private string m_CurrentProcessTag = string.Empty;
        private string m_DownloadPath = string.Empty;
        private string m_SourcePath = string.Empty;

        #region System産生
        public UcCSeriesOnlineArticle()
        {
            // Builds the designer-generated controls; dc_ModulePlan and moduleTreeList exist only
            // after this call.
            InitializeComponent();
        }

        private void ucCSeriesOnlineArticlePlus_Load(object sender, EventArgs e)
        {
            // Runs on Load, when dc_ModulePlan has its real width, so the container gets sized
            // against that width.
            IniModuleConfigurationList();
        }

        /// <summary>
        /// 功能列初始化
        /// </summary>
        /// <param name="ribbonControl"></param>
        public void IniRibbonControl(RibbonControl ribbonControl)
        {
            // Stored reference only; like the setters below, it must be called before any method
            // that touches the button, since none of these fields is null-checked.
            m_RibbonControl = ribbonControl;
        }

        /// <summary>
        /// 狀態列初始化
        /// </summary>
        /// <param name="barStatus"></param>
        public void IniBarStatus(BarStaticItem barStatus)
        {
            m_BarStatus = barStatus;
        }

        /// <summary>
        /// 進度列初始化
        /// </summary>
        /// <param name="barProgresss"></param>
        public void IniBarProgress(BarEditItem barProgresss)
        {
            m_BarProgress = barProgresss;
        }

        /// <summary>
        /// 工作列初始化
        /// </summary>
        /// <param name="backgroundWorker"></param>
        public void IniBackgroundWorker(BackgroundWorker backgroundWorker)
        {
            m_BackgroundWorker = backgroundWorker;
        }
        /// <summary>
        /// 通訊模式設定
        /// </summary>
        /// <param name="btnCommMode"></param>
        public void IniBtnCommMode(BarButtonItem btnCommMode)
        {
            m_BtnCommMode = btnCommMode;
        }

        /// <summary>
        /// 通訊模式-自動初始化
        /// </summary>
        /// <param name="checkItemCommAuto"></param>
        public void IniCheckItemCommAuto(BarCheckItem checkItemCommAuto)
        {
            m_CheckItemCommAuto = checkItemCommAuto;
        }

        /// <summary>
        /// 通訊模式-手動初始化
        /// </summary>
        /// <param name="checkItemCommCustom"></param>
        public void IniCheckItemCommCustom(BarCheckItem checkItemCommCustom)
        {
            m_CheckItemCommCustom = checkItemCommCustom;
        }

        /// <summary>
        /// 通訊資訊功能初始化
        /// </summary>
        /// <param name="btnCommInfo"></param>
        public void IniBtnCommInfo(BarButtonItem btnCommInfo)
        {
            m_BtnCommInfo = btnCommInfo;
        }

        /// <summary>
        /// 連線功能初始化
        /// </summary>
        /// <param name="btnConnect"></param>
        public void IniBtnConnect(BarButtonItem btnConnect)
        {
            m_BtnConnect = btnConnect;
        }

        /// <summary>
        /// 斷線功能初始化
        /// </summary>
        /// <param name="btnDisConnect"></param>
        public void IniBtnDisConnect(BarButtonItem btnDisConnect)
        {
            m_BtnDisConnect = btnDisConnect;
        }

        /// <summary>
        /// 系統啟動功能初始化
        /// </summary>
        /// <param name="btnSystemON"></param>
        public void IniBtnSystemON(BarButtonItem btnSystemON)
        {
            m_BtnSystemON = btnSystemON;
        }

        /// <summary>
        /// 系統關閉功能初始化
        /// </summary>
        /// <param name="btnSystemOFF"></param>
        public void IniBtnSystemOFF(BarButtonItem btnSystemOFF)
        {
            m_BtnSystemOFF = btnSystemOFF;
        }

        /// <summary>
        /// Addressing功能初始化
        /// </summary>
        /// <param name="btnSystemAddressing"></param>
        public void IniBtnSystemAddressing(BarButtonItem btnSystemAddressing)
        {
            m_BtnAddressing = btnSystemAddressing;
        }

        /// <summary>
        /// 上傳設定功能初始化
        /// </summary>
        /// <param name="btnUpload"></param>
        public void IniBtnUpload(BarButtonItem btnUpload)
        {
            m_BtnUpload = btnUpload;
        }

        /// <summary>
        /// 上傳全設定功能初始化
        /// </summary>
        /// <param name="btnUploadAll"></param>
        public void IniBtnUploadAll(BarButtonItem btnUploadAll)
        {
            m_BtnUploadAll = btnUploadAll;
        }

        /// <summary>
        /// 重新上傳功能初始化
        /// </summary>
        /// <param name="btnReload"></param>
        public void IniBtnReload(BarButtonItem btnReload)
        {
            m_BtnReload = btnReload;
        }

        /// <summary>
        /// 即時監控數據初始化
        /// </summary>
        /// <param name="btnOnlineIO"></param>
        public void IniBtnOnlineIO(BarButtonItem btnOnlineIO)
        {
            m_BtnOnlineIO = btnOnlineIO;
        }

        /// <summary>
        /// 回復原廠初始化
        /// </summary>
        /// <param name="btnFactoryReset"></param>
        public void IniBtnFactoryReset(BarButtonItem btnFactoryReset)
        {
            m_BtnFactory_Reset = btnFactoryReset;
        }

        /// <summary>
        /// 版號偵測
        /// </summary>
        /// <param name="btnFirmwareDetect"></param>
        public void IniBtnFirmwareDetect(BarButtonItem btnFirmwareDetect)
        {
            m_BtnFirmwareDetect = btnFirmwareDetect;
        }

        /// <summary>
        /// 韌體更新
        /// </summary>
        /// <param name="btnFirmwareUpdate"></param>
        public void IniBtnFirmwareUpdate(BarButtonItem btnFirmwareUpdate)
        {
            m_BtnFirmwareUpdate = btnFirmwareUpdate;
        }

        /// <summary>
        /// Tag資訊功能初始化
        /// </summary>
        /// <param name="btnTagInfo"></param>
        public void IniBtnTagInfo(BarButtonItem btnTagInfo)
        {
            m_BtnTagInfo = btnTagInfo;
        }

        /// <summary>
        /// 通訊模組設定功能初始化
        /// </summary>
        /// <param name="btnSubModuleManager"></param>
        public void IniBtnSubModuleManager(BarButtonItem btnSubModuleManager)
        {
            m_BtnSubModuleManager = btnSubModuleManager;
        }

        /// <summary>
        /// 即時監控功能初始化
        /// </summary>
        /// <param name="btnMonitor"></param>
        public void IniBtnMonitor(BarButtonItem btnMonitor)
        {
            m_BtnMonitor = btnMonitor;
        }

        /// <summary>
        /// EEPROM 檔案下載初始化
        /// </summary>
        /// <param name="btnConfigurationFileDownload"></param>
        public void IniBtnConfigurationFileDownload(BarButtonItem btnConfigurationFileDownload)
        {
            m_BtnConfigurationFileDownload = btnConfigurationFileDownload;
        }

        /// <summary>
        /// 匯出模組設定檔
        /// </summary>
        /// <param name="btnModuleSettingExport"></param>
        public void IniBtnModuleSettingExport(BarButtonItem btnModuleSettingExport)
        {
            m_BtnModuleSettingExport = btnModuleSettingExport;
        }

        /// <summary>
        /// 匯入模組設定檔
        /// </summary>
        /// <param name="btnModuleSettingImport"></param>
        public void IniBtnModuleSettingImport(BarButtonItem btnModuleSettingImport)
        {
            m_BtnModuleSettingImport = btnModuleSettingImport;
        }

        /// <summary>
        /// 整機快速匯入
        /// </summary>
        /// <param name="btnAllModuleSettingImport"></param>
        public void IniBtnAllModuleSettingImport(BarButtonItem btnAllModuleSettingImport)
        {
            m_BtnAllModuleSettingImport = btnAllModuleSettingImport;
        }

        /// <summary>
        /// 整機快速匯出
        /// </summary>
        /// <param name="btnAllModuleSettingExport"></param>
        public void IniBtnAllModuleSettingExport(BarButtonItem btnAllModuleSettingExport)
        {
            m_BtnAllModuleSettingExport = btnAllModuleSettingExport;
        }

        public void IniNavEnable()
        {
            // Mode selection is always available; the auto and custom check items are then
            // mirrored from the saved setting.
            m_BtnCommMode.Enabled = true;

            // In auto mode the communication-info button is disabled, because manual parameters
            // apply only in custom mode.
            if (Settings.Default.CSeriesCommAutoMode)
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

            // Disconnected layout: only Connect is enabled, and every action that needs a live
            // link is switched off.
            m_BtnConnect.Enabled = true;
            m_BtnDisConnect.Enabled = false;
            m_BtnSystemON.Enabled = false;
            m_BtnSystemOFF.Enabled = false;
            m_BtnAddressing.Enabled = false;
            m_BtnUpload.Enabled = false;
            m_BtnUploadAll.Enabled = false;
            m_BtnReload.Enabled = false;
            m_BtnOnlineIO.Enabled = false;
            m_BtnFactory_Reset.Enabled = false;
            m_BtnFirmwareDetect.Enabled = false;
            m_BtnFirmwareUpdate.Enabled = false;
            m_BtnSubModuleManager.Enabled = false;
            m_BtnMonitor.Enabled = false;
            m_BtnTagInfo.Enabled = false;
            m_BtnConfigurationFileDownload.Enabled = false;
            m_BtnModuleSettingImport.Enabled = false;
            m_BtnModuleSettingExport.Enabled = false;
            m_BtnAllModuleSettingImport.Enabled = false;
            m_BtnAllModuleSettingExport.Enabled = false;
        }

        public void IniModuleConfigurationList()
        {
            // Creates a fresh container each time; DeleteModuleList clears the diagram first, so
            // the new list again lands at Items[0].
            _ModuleList = new DiagramList();
            _ModuleList.Position = new PointFloat(0, 0);
            _ModuleList.Shape = DevExpress.Diagram.Core.StandardContainers.Classic;
            // Fixed height of 250; the width tracks the diagram control, e.g. a 1000-pixel-wide
            // dc_ModulePlan gives 0.6 × 1000 = 600.
            _ModuleList.Height = 250;
            _ModuleList.Width = dc_ModulePlan.Width * 0.6f;
            _ModuleList.X = 5;
            _ModuleList.Y = 5;
            _ModuleList.Orientation = System.Windows.Forms.Orientation.Horizontal;
            _ModuleList.Appearance.BorderColor = Color.Transparent;
            _ModuleList.Padding = new System.Windows.Forms.Padding(10);
            // All editing, moving and selecting are turned off for the container itself, so only
            // the module pictures inside it react to the user.
            _ModuleList.CanCopy = false;
            _ModuleList.CanDelete = false;
            _ModuleList.CanEdit = false;
            _ModuleList.CanMove = false;
            _ModuleList.CanResize = false;
            _ModuleList.CanRotate = false;
            _ModuleList.CanSelect = false;

            // Restores the zoom factor that the size and zoom handlers save on every change.
            dc_ModulePlan.OptionsView.ZoomFactor = Settings.Default.CSeriesModuleZoomFactor;

            // Added before any picture or ID label, which keeps the container at index 0.
            dc_ModulePlan.Items.Add(_ModuleList);
        }

        private void ModulePlan_SizeChanged(object? sender, EventArgs e)
        {
            // Scrolls back to the top-left origin, where the container sits at (5, 5), so the
            // module row stays in view after a resize.
            dc_ModulePlan.ScrollToPoint(new PointFloat(0f, 0f), HorzAlignment.Near, VertAlignment.Top);
            // Saves the current zoom so the next IniModuleConfigurationList call restores it.
            Settings.Default.CSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }

        private void ModulePlan_ZoomFactorChanged(object? sender, DiagramZoomFactorChangedEventArgs e)
        {
            // Same reset-and-save as on resize; zooming can otherwise leave the module row
            // off-screen.
            dc_ModulePlan.ScrollToPoint(new PointFloat(0f, 0f), HorzAlignment.Near, VertAlignment.Top);
            Settings.Default.CSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }

        /// <summary>
        /// Guards against re-entry while this handler selects a diagram item itself.
        /// </summary>
        private bool _isInternalSelection = false;

        /// <summary>
        /// Syncs the diagram and the tree list by module ID: when a picture is selected, the tree
        /// node is focused; when nothing is selected, the picture for the focused tree row is
        /// selected.
        /// </summary>
        private void ModulePlan_SelectionChanged(object sender, DiagramSelectionChangedEventArgs e)
        {
            // If SelectItem below raises this event again, the diagram-to-tree branch would
            // refocus the tree on the coupler and drop a focused sub-module row; this flag stops
            // that.
            if (_isInternalSelection) return;
            if (_isUpdatingFromTreeList) return;

            // 圖面 → TreeList
            if (dc_ModulePlan.PrimarySelection is DiagramItem selectedItem)
            {
                // Each module picture carries its ModulePictureInfo_Model in Tag; items without
                // that model, such as the ID labels, give null here and are skipped.
                var model = selectedItem.Tag as ModulePictureInfo_Model;
                if (model?.ID != null)
                {
                    // Matches the "ID" field of the bound CSeriesBusChild rows; if no row has that
                    // ID, focus stays unchanged.
                    var node = moduleTreeList.FindNodeByFieldValue("ID", model.ID);
                    if (node != null)
                    {
                        moduleTreeList.FocusedNode = node;
                        // Expands the parent so a focused child row is visible.
                        if (node.ParentNode != null)
                            node.ParentNode.Expanded = true;
                    }
                }
            }
            else if (!IsModuleNull && CurFocusChild != null && dc_ModulePlan.Items.Count > 0)
            {
                // TreeList → 圖面：用 ID 比對而非物件參考
                var rootList = (DiagramList)dc_ModulePlan.Items[0];
                // Nothing has been drawn yet, so there is no picture to select.
                if (rootList.Items.Count == 0) return;

                // Tree-to-diagram path: compares by ID, not by reference, because pictures are
                // rebuilt by DiagramPaint and never hold the child objects.
                string targetId = CurFocusChild.ID;

                // 如果是子模組行，找父行 Coupler 的 ID
                if (CurFocusChild.Name.Contains("Sub"))
                {
                    // Sub-module rows have no picture (DiagramPaint skips names containing "Sub"),
                    // so the parent row's ID is used to highlight its coupler picture instead.
                    var focusedNode = moduleTreeList.FocusedNode;
                    if (focusedNode?.ParentNode != null)
                    {
                        var parentData = moduleTreeList.GetDataRecordByNode(focusedNode.ParentNode) as CSeriesBusChild;
                        if (parentData != null)
                            targetId = parentData.ID;
                    }
                }

                // Linear search over the container's pictures; the first picture with a matching
                // ID wins, and if none matches, nothing is selected.
                DiagramItem matchItem = null;
                foreach (DiagramItem item in rootList.Items)
                {
                    if ((item.Tag as ModulePictureInfo_Model)?.ID == targetId)
                    {
                        matchItem = item;
                        break;
                    }
                }

                if (matchItem != null)
                {
                    try
                    {
                        // Set before SelectItem and cleared in finally, so a throwing selection
                        // cannot leave the handler muted for good.
                        _isInternalSelection = true;
                        dc_ModulePlan.SelectItem(matchItem);
                    }
                    finally
                    {
                        _isInternalSelection = false;
                    }
                }
            }
        }
        private void DeleteModuleList()
        {
            // Marks the diagram as empty so the selection handler skips the tree-to-diagram branch
            // while the items are gone.
            IsModuleNull = true;

            var ctrl = dc_ModulePlan;

            // Batches the clear so the diagram redraws once; EndUpdate runs in finally, so a
            // failure cannot leave the control locked.
            ctrl.BeginUpdate();
            try
            {
                ctrl.ClearSelection();
                ctrl.Items.Clear();
                // This instance is replaced by IniModuleConfigurationList below, which creates and
                // adds its own container.
                _ModuleList = new DiagramList();
            }
            finally
            {
                ctrl.EndUpdate();
            }

            // Puts a new empty container back at Items[0], ready for DiagramPaint.
            IniModuleConfigurationList();
        }

        /// <summary>
        /// Draws one picture per top-level bus child into the container, plus a Modbus ID label
        /// beside it. It assumes the container already exists at Items[0] and does not clear
        /// earlier pictures, so calling it twice adds duplicates unless DeleteModuleList runs
        /// first.
        /// </summary>
        public void DiagramPaint()
        {
            // Sub-modules are filtered out by name, so only couplers and main modules get
            // pictures; the selection handler relies on this.
            List<CSeriesBusChild> ModuleList = _CSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub"));
            var rootList = (DiagramList)dc_ModulePlan.Items[0];

            foreach (CSeriesBusChild child in ModuleList)
            {
                // The picture's Tag model carries child.ID, which the selection handler matches
                // on; the coupler's ASCII info is passed when present and null otherwise.
                DiagramItem ModulePic = ModulePicture_Info.CreateModulePic(
                    ENUMS.Feature_ENUM.CSeriesOnlineSetting,
                    child.ID,
                    child.Name,
                    child.CurrentCouplerModel?.AsciiInfo
                );
                rootList.Items.Add(ModulePic);

                // The ID label is positioned from the module picture but added at the diagram's
                // top level, not inside the container, so Items[0] remains the container.
                DiagramItem IDPic = ModulePicture_Info.CreateModuleID(ModulePic, child.ModbusID, "");
                dc_ModulePlan.Items.Add(IDPic);
            }
        }

        /// <summary>
        /// Replaces the global online bus with one new bus and binds its child list to the tree
        /// list.
        /// </summary>
        public void IniModuleList()
        {
            // The global bus list is cleared first, so after this call it holds exactly this one
            // bus.
            FmMain.m_CSeriesOnlineBus.Clear();
            // The "N" format gives 32 hex digits with no hyphens.
            EditBusGuid = Guid.NewGuid().ToString("N");

            CSeriesBus _CSeriesBus = new CSeriesBus()
            {
                BusGUID = EditBusGuid,
                BusName = "預設總線板",
                BusDescription = "",
                BusActivationPlan = "規劃中",
                CSeriesBusChildList = new List<CSeriesBusChild>()
            };
            FmMain.m_CSeriesOnlineBus.Add(_CSeriesBus);

            // The control and FmMain.m_CSeriesOnlineBus share the same bus object.
            this._CSeriesBus = _CSeriesBus;
            // Shares the bus's child list, so rows added to the tree's data source are the bus's
            // own children.
            this._CSeriesBusChildList = _CSeriesBus.CSeriesBusChildList;

            moduleTreeList.DataSource = _CSeriesBusChildList;

            // Expands all rows so sub-module rows under couplers are visible.
            moduleTreeList.ExpandAll();
        }

        /// <summary>
        /// Current bus being edited; IniModuleList replaces it and IniLanguage writes its TagInfo.
        /// </summary>
        public CSeriesBus _CSeriesBus = new CSeriesBus();
        /// <summary>
        /// Rows bound to moduleTreeList and drawn by DiagramPaint; after IniModuleList it is the
        /// same list as _CSeriesBus.CSeriesBusChildList.
        /// </summary>
        private List<CSeriesBusChild> _CSeriesBusChildList = new List<CSeriesBusChild>();
        private List<CSeriesBusChild> _CSeriesBusChildList_Backup = new List<CSeriesBusChild>();
        #endregion

        #region 多國語系
        /// <summary>
        /// Loads every language model for the chosen language, updates the captions here, forwards
        /// the language to each module panel, and rebuilds the bus tag info.
        /// </summary>
        public void IniLanguage(Language_ENUM language_ENUM)
        {
            m_CurrentLanguage = language_ENUM;

            // The cast to Article_Model yields null if DoLanguage returns another type, and the
            // caption lines below would then throw.
            tempLangModel = new Article_Info().DoLanguage(language_ENUM) as Article_Model;

            m_ProjectMessage_Model = new ProjectMessage_Info().DoLanguage(language_ENUM) as ProjectMessage_Model;
            m_LocalMessage_Model = new LocalMessage_Info().DoLanguage(language_ENUM) as LocalMessage_Model;
            m_LocalLog_Model = new LocalLog_Info().DoLanguage(language_ENUM) as LocalLog_Model;

            //Log
            gpLog.Text = tempLangModel.LogInfoTitle;
            colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            colLogLevel1.Caption = tempLangModel.LogInfoDescription;

            //module list
            ModuleNameChange();
            gpModuleList.Text = tempLangModel.ModuleListTitle;
            tColModubleName.Caption = tempLangModel.ModuleListModuleName;
            tcolModbusID.Caption = tempLangModel.ModuleListModuleSlot;
            gpModuleConfiguration.Text = tempLangModel.ModuleConfigurationTitle;

            gpLog.Text = tempLangModel.LogInfoTitle;
            colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            colLogLevel1.Caption = tempLangModel.LogInfoDescription;

            // Binds the log grid to m_Log, so the grid shows the entries held in that list.
            uploadLog1.DataSource = m_Log;

            // Each child setting panel translates its own captions; all seven panels must already
            // exist when this runs.
            ucAnalog_Plus.IniLanguage(language_ENUM);
            ucCoupler_Plus.IniLanguage(language_ENUM);
            ucDigital_Plus.IniLanguage(language_ENUM);
            ucSP01T_Plus.IniLanguage(language_ENUM);

            ucSubModule_Plus.IniLanguage(language_ENUM);
            ucHC_Plus.IniLanguage(language_ENUM);
            ucRTD_Plus.IniLanguage(language_ENUM);

            // Tag info depends on both the bus children and the language, so it is rebuilt here
            // from the current child list.
            _CSeriesBus.TagInfo = Tag_Info.TagInfoGet(_CSeriesBusChildList, language_ENUM);
        }
        #endregion
    }
}
