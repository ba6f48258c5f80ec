/*
 * Hosts the online M-Series configuration view: a diagram canvas whose container holds one module
 * card per bus child, a tree list of the same children, a settings area with one hidden panel per
 * module type, and a log grid. The host form passes in its ribbon, status, progress, worker and
 * button objects through the Ini* setters, and all of these must be called before IniNavEnable
 * uses them. IniModuleSettingLayout must run before IniLanguage, which passes the chosen language
 * on to each panel. IniModuleList creates a fresh bus whose child list is shared by the bus, the
 * tree list binding and DiagramPaint, which draws the cards into the container at diagram item
 * zero. A card selected on the canvas focuses the tree node with the same ID, stored in the card's
 * Tag, and flags stop nested or mid-rebuild selection events.
 */
using DevExpress.Diagram.Core;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Fentavex.idesigner.Models;
using HslCommunication.Profinet.AllenBradley;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.Module;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.ViewModels.MSeries;
using i_Designer.Service.TagInfoService.Models;
using i_Designer.Service.TagInfoService.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Windows.Forms;
using ENUMS = i_Designer.ENUMS;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Bus child whose card the canvas selects again when a selection change leaves nothing
        /// selected; the card is found by ID, not by position.
        /// </summary>
        MSeriesBusChild CurFocusChild;
        /// <summary>
        /// Bus being edited; IniModuleList replaces it with a new bus that is also added to
        /// FmMain.m_MSeriesOnlineBus, and IniLanguage writes its TagInfo.
        /// </summary>
        public MSeriesBus _MSeriesBus = new MSeriesBus();
        /// <summary>
        /// After IniModuleList this is the same List instance as _MSeriesBus.MSeriesBusChildList
        /// and the tree list's data source, so a change to it changes the bus and the tree rows,
        /// and DiagramPaint reads it.
        /// </summary>
        List<MSeriesBusChild> _MSeriesBusChildList = new List<MSeriesBusChild>();
        List<MSeriesBusChild> _MSeriesBusChildList_Backup = new List<MSeriesBusChild>();
        public ENUMS.SystemStatus CurSystemStatus = ENUMS.SystemStatus.SystemIdle;
        private const int MaxTryimes = 3; //連線重試次數

        private DevExpress.XtraBars.Ribbon.RibbonControl m_RibbonControl;
        private DevExpress.XtraBars.BarStaticItem m_BarStatus;
        private DevExpress.XtraBars.BarEditItem m_BarProgress;
        private System.ComponentModel.BackgroundWorker m_BackgroundWorker;
        /// <summary>
        /// Bus GUID in "N" format (32 hex digits, no hyphens) set by IniModuleList; empty until
        /// then.
        /// </summary>
        public string EditBusGuid = String.Empty;
        private DevExpress.XtraBars.BarButtonItem m_BtnCommMode;
        private DevExpress.XtraBars.BarCheckItem m_CheckItemCommAuto;
        private DevExpress.XtraBars.BarCheckItem m_CheckItemCommCustom;
        private DevExpress.XtraBars.BarButtonItem m_BtnCommInfo;
        private DevExpress.XtraBars.BarButtonItem m_BtnConnect;
        private DevExpress.XtraBars.BarButtonItem m_BtnDisConnect;
        private DevExpress.XtraBars.BarButtonItem m_BtnSystemON;
        private DevExpress.XtraBars.BarButtonItem m_BtnSystemOFF;
        private DevExpress.XtraBars.BarButtonItem m_BtnSearch;
        private DevExpress.XtraBars.BarButtonItem m_BtnUpload;
        private DevExpress.XtraBars.BarButtonItem m_BtnUploadAll;
        private DevExpress.XtraBars.BarButtonItem m_BtnOnlineIO;
        private DevExpress.XtraBars.BarButtonItem m_BtnFirmwareUpdate;
        private DevExpress.XtraBars.BarButtonItem m_BtnTagInfo;
        private DevExpress.XtraBars.BarButtonItem m_BtnReload;
        private DevExpress.XtraBars.BarButtonItem m_BtnModuleSettingExport;
        private DevExpress.XtraBars.BarButtonItem m_BtnModuleSettingImport;
        private DevExpress.XtraBars.BarButtonItem m_BtnAllModuleSettingImport;
        private DevExpress.XtraBars.BarButtonItem m_BtnAllModuleSettingExport;
        //12Modbus 通訊用的Modbus 線程
        public Fentavex.idesigner.FENTAVEXLib.ModbusRTUCtx m_ModbusCtx;
        /// <summary>
        /// Command helpers built by IniService on m_ModbusCtx; null until IniService runs.
        /// </summary>
        private Fentavex.idesigner.FENTAVEXLib.MSeries.M_MS_General m_MSeriesMSGeneral;
        private M_GW_General m_MSeriesGWGeneral;
        public bool IsMasterInitialVersion = false;
        LayoutControlItem lyMaster = new LayoutControlItem();
        LayoutControlItem lyGateway = new LayoutControlItem();
        LayoutControlItem lyAnalog = new LayoutControlItem();
        LayoutControlItem lyDigital = new LayoutControlItem();
        LayoutControlItem lyRTD = new LayoutControlItem();
        LayoutControlItem lyRelay = new LayoutControlItem();
        LayoutControlItem lySimpleSlave = new LayoutControlItem();

        /// <summary>
        /// Log rows shown in the log grid; IniLanguage binds this list as uploadLog1's data source.
        /// </summary>
        public List<PrintLog_Model> m_Log = new List<PrintLog_Model>();
        private List<SlaveModuleInfo_Model> m_SlaveInfoList = new List<SlaveModuleInfo_Model>();
        /// <summary>
        /// Card container; IniModuleConfigurationList adds it to the diagram, and DiagramPaint and
        /// ModulePlan_SelectionChanged reach it by casting dc_ModulePlan.Items[0], so it must stay
        /// the first diagram item.
        /// </summary>
        private DevExpress.XtraDiagram.DiagramList _ModuleList;
        /// <summary>
        /// Raised around the SelectItem call in ModulePlan_SelectionChanged, so the selection event
        /// that call raises returns at once instead of running the handler again.
        /// </summary>
        private bool _isInternalSelection;
        private bool _isUpdatingFromTreeList; // ★ 旗標
        /// <summary>
        /// Set by DeleteModuleList during a rebuild; while it is true, ModulePlan_SelectionChanged
        /// does not select CurFocusChild's card again.
        /// </summary>
        private bool IsModuleNull = false;

        public bool IsReadCouplerSettings;
        public bool IsReadSlaveSettings;
        private ushort? GWRM02N_Ch1Timeout;
        private string SaveErrorReason;
        private List<MSeriesBusChild> UpdateMSeriesBusChildList;
        private uint fileChecksum;
        private byte[] readBinData;
        private FileStream m_FS;
        private List<string> GWBinPathList;
        private byte[] binFileDate1;
        private byte[] binFileDate2;
        private byte[] binFileDate3;
        public FileStream m_FS1;
        public FileStream m_FS2;
        public FileStream m_FS3;
        private bool IsBackgroundWorking;
        private int ProgressPercentage;
        private List<MSeriesBusChild> mSeriesProjectBus;
        private const string DiscordWebhookUrl = "https://discord.com/api/webhooks/<webhook-id>/<webhook-token>";
        private bool _hideTrialMsg1;
        private bool _hideTrialMsg2;
        private bool _hideTrialMsg3;
        private bool _hideFirmareUpdateMsg;
        private bool _hideUploadMsg;
        private string NewestFirmwareFile = Application.StartupPath + "\\firm\\MasterUpdateFile\\GFMS-RM01N_v146r.dff";
        private string m_CurrentProcessTag = string.Empty;

        #region 語系宣告與實體class
        private ENUMS.LanguageSwitch.Language_ENUM m_CurrentLanguage;
        private ENUMS.LanguageSwitch.Language_ENUM m_CurrentLanguage_Original;
        private Article_Model tempLangModel;
        private GatewayInfo_Model m_LanguageModel;
        private ProjectMessage_Model m_ProjectMessage_Model;
        private LocalMessage_Model m_LocalMessage_Model;
        private LocalLog_Model m_LocalLog_Model;
        #endregion

        /// <summary>
        /// Settings panels created by IniModuleSettingLayout; null until it runs, and IniLanguage
        /// calls each one.
        /// </summary>
        private Module.MSeries_Master ucMSeries_Master;
        private Module.MSeries_Gateway ucMSeries_Gateway;
        private Module.Digital_Plus ucDigital_Plus;
        private Module.Analog_Plus ucAnalog_Plus;
        private Module.RTD_Plus ucRTD_Plus;
        private Module.Relay_Plus ucRelay_Plus;
        private Module.SimpleSlave_Plus ucSimpleSlave_Plus;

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

        /// <summary>
        /// InitializeComponent creates the designer controls (layout groups, diagram, tree list,
        /// log grid); the rest of the setup waits for the Ini* calls and the Load handler.
        /// </summary>
        public UcMSeriesOnlineArticle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the card container on load, so dc_ModulePlan.Items[0] exists before DiagramPaint
        /// or a selection event reads it.
        /// </summary>
        private void ucMSeriesOnlineArticlePlus_Load(object sender, EventArgs e)
        {
            IniModuleConfigurationList();

        }
        /// <summary>
        /// The Ini* setters only store the host's objects and check nothing for null; IniNavEnable
        /// uses every button and check item, so each setter must receive a live object first.
        /// </summary>
        public void IniRibbonControl(DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl)
        {
            m_RibbonControl = ribbonControl;
        }

        public void IniBarStatus(DevExpress.XtraBars.BarStaticItem barStatus)
        {
            m_BarStatus = barStatus;
        }

        public void IniBarProgress(DevExpress.XtraBars.BarEditItem barProgresss)
        {
            m_BarProgress = barProgresss;
        }

        public void IniBackgroundWorker(System.ComponentModel.BackgroundWorker backgroundWorker)
        {
            m_BackgroundWorker = backgroundWorker;
        }
        public void IniBtnCommMode(DevExpress.XtraBars.BarButtonItem btnCommMode)
        {
            m_BtnCommMode = btnCommMode;
        }

        public void IniCheckItemCommAuto(DevExpress.XtraBars.BarCheckItem checkItemCommAuto)
        {
            m_CheckItemCommAuto = checkItemCommAuto;
        }

        public void IniCheckItemCommCustom(DevExpress.XtraBars.BarCheckItem checkItemCommCustom)
        {
            m_CheckItemCommCustom = checkItemCommCustom;
        }

        public void IniBtnCommInfo(DevExpress.XtraBars.BarButtonItem btnCommInfo)
        {
            m_BtnCommInfo = btnCommInfo;
        }
        public void IniBtnConnect(DevExpress.XtraBars.BarButtonItem btnConnect)
        {
            m_BtnConnect = btnConnect;
        }

        public void IniBtnDisConnect(DevExpress.XtraBars.BarButtonItem btnDisConnect)
        {
            m_BtnDisConnect = btnDisConnect;
        }

        public void IniBtnSystemON(DevExpress.XtraBars.BarButtonItem btnSystemON)
        {
            m_BtnSystemON = btnSystemON;
        }

        public void IniBtnSystemOFF(DevExpress.XtraBars.BarButtonItem btnSystemOFF)
        {
            m_BtnSystemOFF = btnSystemOFF;
        }

        public void IniBtnSearch(DevExpress.XtraBars.BarButtonItem btnSearch)
        {
            m_BtnSearch = btnSearch;
        }

        public void IniBtnUpload(DevExpress.XtraBars.BarButtonItem btnUpload)
        {
            m_BtnUpload = btnUpload;
        }

        public void IniBtnUploadAll(DevExpress.XtraBars.BarButtonItem btnUploadAll)
        {
            m_BtnUploadAll = btnUploadAll;
        }

        public void IniBtnOnlineIO(DevExpress.XtraBars.BarButtonItem btnOnlineIO)
        {
            m_BtnOnlineIO = btnOnlineIO;
        }

        public void IniBtnFirmwareUpdate(DevExpress.XtraBars.BarButtonItem btnFirmwareUpdate)
        {
            m_BtnFirmwareUpdate = btnFirmwareUpdate;
        }

        public void IniBtnTagInfo(DevExpress.XtraBars.BarButtonItem btnTagInfo)
        {
            m_BtnTagInfo = btnTagInfo;
        }
        public void IniBtnReload(DevExpress.XtraBars.BarButtonItem btnReload)
        {
            m_BtnReload = btnReload;
        }

        public void IniBtnModuleSettingExport(DevExpress.XtraBars.BarButtonItem btnModuleSettingExport)
        {
            m_BtnModuleSettingExport = btnModuleSettingExport;
        }

        public void IniBtnModuleSettingImport(DevExpress.XtraBars.BarButtonItem btnModuleSettingImport)
        {
            m_BtnModuleSettingImport = btnModuleSettingImport;
        }

        public void IniBtnAllModuleSettingImport(DevExpress.XtraBars.BarButtonItem btnAllModuleSettingImport)
        {
            m_BtnAllModuleSettingImport = btnAllModuleSettingImport;
        }

        public void IniBtnAllModuleSettingExport(DevExpress.XtraBars.BarButtonItem btnAllModuleSettingExport)
        {
            m_BtnAllModuleSettingExport = btnAllModuleSettingExport;
        }

        /// <summary>
        /// NAV位置 設定
        /// </summary>
        public void IniNavEnable()
        {
            // Start state before any connection: only comm mode and Connect are on, and every
            // later action stays disabled until other code enables it.
            this.m_BtnCommMode.Enabled = true;

            // The saved comm mode decides which check item is on. The two are always set opposite,
            // so exactly one shows checked, and the comm-info button works only in custom mode.
            if (i_Designer.Properties.Settings.Default.MSeriesCommAutoMode)
            {
                this.m_CheckItemCommAuto.Checked = true;
                this.m_CheckItemCommCustom.Checked = false;
                this.m_BtnCommInfo.Enabled = false;
            }
            else
            {
                this.m_CheckItemCommAuto.Checked = false;
                this.m_CheckItemCommCustom.Checked = true;
                this.m_BtnCommInfo.Enabled = true;
            }


            this.m_BtnConnect.Enabled = true;
            this.m_BtnDisConnect.Enabled = false;
            this.m_BtnSystemON.Enabled = false;
            this.m_BtnSystemOFF.Enabled = false;
            this.m_BtnSearch.Enabled = false;
            this.m_BtnUpload.Enabled = false;
            this.m_BtnUploadAll.Enabled = false;
            this.m_BtnReload.Enabled = false;
            this.m_BtnOnlineIO.Enabled = false;
            this.m_BtnFirmwareUpdate.Enabled = false;
            this.m_BtnTagInfo.Enabled = false;
            this.m_BtnModuleSettingImport.Enabled = false;
            this.m_BtnModuleSettingExport.Enabled = false;
            this.m_BtnAllModuleSettingImport.Enabled = false;
            this.m_BtnAllModuleSettingExport.Enabled = false;
        }

        /// <summary>
        /// Builds the card container and adds it to the diagram. It cannot be selected, moved,
        /// resized, rotated, edited, copied or deleted, so a click on the canvas lands on a card,
        /// not on the container.
        /// </summary>
        public void IniModuleConfigurationList()
        {
            _ModuleList = new DevExpress.XtraDiagram.DiagramList();
            _ModuleList.Position = new DevExpress.Utils.PointFloat(0.0f, 0.0f);
            _ModuleList.Shape = DevExpress.Diagram.Core.StandardContainers.Classic;
            _ModuleList.Height = 250;
            // Width is 60% of the diagram control's width when this runs; for example, a
            // 1000-pixel control gives 600. Nothing here recomputes it on resize.
            _ModuleList.Width = dc_ModulePlan.Width * 0.6f;
            _ModuleList.X = 5;
            _ModuleList.Y = 5;
            // Horizontal orientation with 10-pixel padding lays the cards out left to right inside
            // the container.
            _ModuleList.Orientation = System.Windows.Forms.Orientation.Horizontal;
            _ModuleList.Appearance.BorderColor = Color.Transparent;
            _ModuleList.Padding = new System.Windows.Forms.Padding(10);
            _ModuleList.CanCopy = false;
            _ModuleList.CanDelete = false;
            _ModuleList.CanEdit = false;
            _ModuleList.CanMove = false;
            _ModuleList.CanResize = false;
            _ModuleList.CanRotate = false;
            _ModuleList.CanSelect = false;
            // Restores the zoom that the size and zoom handlers saved, so the canvas reopens at
            // the user's last zoom.
            dc_ModulePlan.OptionsView.ZoomFactor = i_Designer.Properties.Settings.Default.MSeriesModuleZoomFactor;
            dc_ModulePlan.Items.Add(_ModuleList);
        }

        /// <summary>
        /// Both handlers scroll the view back to the top-left corner, where the container sits at
        /// (5, 5), and copy the current zoom factor into the user settings; saving the settings to
        /// disk is left to other code.
        /// </summary>
        void ModulePlan_SizeChanged(object sender, System.EventArgs e)
        {
            dc_ModulePlan.ScrollToPoint(new DevExpress.Utils.PointFloat(0.0f, 0.0f), DevExpress.Utils.HorzAlignment.Near,
                DevExpress.Utils.VertAlignment.Top);
            i_Designer.Properties.Settings.Default.MSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }

        void ModulePlan_ZoomFactorChanged(object sender, DevExpress.XtraDiagram.DiagramZoomFactorChangedEventArgs e)
        {
            dc_ModulePlan.ScrollToPoint(new DevExpress.Utils.PointFloat(0.0f, 0.0f), DevExpress.Utils.HorzAlignment.Near,
                DevExpress.Utils.VertAlignment.Top);
            i_Designer.Properties.Settings.Default.MSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }
        /// <summary>
        /// Keeps the tree list in step with the canvas. With a card selected, it focuses the tree
        /// node whose ID matches the card's Tag. With nothing selected, it selects CurFocusChild's
        /// card again so the canvas keeps a selection.
        /// </summary>
        private void ModulePlan_SelectionChanged(object sender, DiagramSelectionChangedEventArgs e)
        {
            if (_isInternalSelection)
                return;

            // ★ 如果是 TreeList 搜尋/選取時，Diagram 更新到舊的 _ModuleList，
            // 這時候 PrimarySelection 是 null（因為那些 item 已經被刪除）
            // 如果原本狀態應該是選到一張卡，這裡就略過這次事件
            if (_isUpdatingFromTreeList)
                return;

            DevExpress.XtraDiagram.DiagramItem current = dc_ModulePlan.PrimarySelection;

            // 1) 畫布 → TreeList（也就是你現在這段）
            if (current != null)
            {
                // Direct cast: a null Tag gives null and is caught by the ?. check, but a Tag of
                // any other type would throw.
                var info = (ModulePictureInfo_Model)current.Tag;
                if (info?.ID != null)
                {
                    // Finds the node by the ID field of the bound rows; if no row has the card's
                    // ID, the lookup returns null and the focus stays where it was.
                    var node = moduleTreeList.FindNodeByFieldValue("ID", info.ID);
                    if (node != null)
                    {
                        moduleTreeList.FocusedNode = node;

                        // Expanding the parent makes the focused child visible in the tree.
                        if (node.ParentNode != null)
                            node.ParentNode.Expanded = true;
                    }
                }
            }
            // 2) 沒選到畫布節點，但還有 Diagram Item，可以選回之前那個（用 ID 對齊）
            else if (!IsModuleNull && CurFocusChild != null && dc_ModulePlan.Items.Count > 0)
            {
                // The cast relies on the container being item zero, which
                // IniModuleConfigurationList ensures after DeleteModuleList clears the items.
                var rootList = (DevExpress.XtraDiagram.DiagramList)dc_ModulePlan.Items[0];
                if (rootList.Items.Count == 0)
                    return; // ★ 這時候是真的空了，就別再改選取了

                // Example: if CurFocusChild.ID is "A" and the container holds cards tagged "B"
                // then "A", the loop stops on the second card and selects it; if no card carries
                // "A", target stays null and the selection is left as it is.
                string targetId = CurFocusChild.ID;
                DevExpress.XtraDiagram.DiagramItem target = null;

                // 不要用「最後一個 item」，用 ID 去對應目前選中的 child
                foreach (DevExpress.XtraDiagram.DiagramItem item in rootList.Items)
                {
                    var info = (ModulePictureInfo_Model)item.Tag;
                    if (info?.ID == targetId)
                    {
                        target = item;
                        break;
                    }
                }

                if (target != null)
                {
                    try
                    {
                        // SelectItem raises SelectionChanged again; the flag makes that nested
                        // call return, and the finally block clears the flag even if SelectItem
                        // throws.
                        _isInternalSelection = true;
                        dc_ModulePlan.SelectItem(target, ModifySelectionMode.ReplaceSelection);
                    }
                    finally
                    {
                        _isInternalSelection = false;
                    }
                }
            }
        }

        /// <summary>
        /// 使用 Diagram 內建功能刪除所有 DiagramItem
        /// </summary>
        public void DeleteModuleList()
        {
            // Raised before clearing, so selection events fired while items disappear skip the
            // branch that selects CurFocusChild's card again.
            IsModuleNull = true; // ★ 清空中

            var plan = dc_ModulePlan;
            // BeginUpdate and EndUpdate group the clear into one redraw; EndUpdate sits in finally
            // so the diagram is not left locked if clearing throws.
            plan.BeginUpdate();
            try
            {
                // ⚠️ 先清掉選取，避免殘留舊物件的參考
                plan.ClearSelection();

                // 把畫布上的所有元件砍掉
                plan.Items.Clear();

                // 建立新的 DiagramList（只是記錄已刪除的清單，可有可無）
                _ModuleList = new DevExpress.XtraDiagram.DiagramList();
            }
            finally
            {
                plan.EndUpdate();
            }

            // 始終初始化一個新清單，套你原本的屬性
            IniModuleConfigurationList();
        }

        /// <summary>
        /// Draws one card per child of _MSeriesBusChildList, in list order, into the container at
        /// item zero. It only adds items, so running it twice without DeleteModuleList in between
        /// draws every card twice.
        /// </summary>
        public void DiagramPaint()
        {

            var rootList = (DevExpress.XtraDiagram.DiagramList)dc_ModulePlan.Items[0];

            foreach (var _MSeriesBusChild in _MSeriesBusChildList)
            {
                // The card's Tag carries the child's ID, which ModulePlan_SelectionChanged uses to
                // match cards to tree nodes.
                var _sModule = ModulePicture_Info.CreateModulePic(ENUMS.Feature_ENUM.MSeriesOnlineSetting, _MSeriesBusChild.ID, _MSeriesBusChild.Name, null);
                rootList.Items.Add(_sModule);

                // 建立一個數字元件物件：
                // 1)「GFGW-RM01N」請勿畫卡片於畫面
                if (_MSeriesBusChild.Name != "GFGW-RM01N" && _MSeriesBusChild.Name != "GFGW-RM02N")
                {
                    var nameLabel = ModulePicture_Info.CreateModuleID(_sModule, _MSeriesBusChild.ModbusID, _MSeriesBusChild.ID);
                    dc_ModulePlan.Items.Add(nameLabel);
                }
            }
        }

        /// <summary>
        /// 預設系統模組
        /// </summary>
        public void IniModuleList()
        {
            /* 預設 M Series */ 
            FmMain.m_MSeriesOnlineBus.Clear();
            // The shared bus list was just cleared, so after this call it holds only the new
            // default bus, which has no children.
            EditBusGuid = Guid.NewGuid().ToString("N");
            // This local shadows the field of the same name until it is stored in this._MSeriesBus
            // below.
            MSeriesBus _MSeriesBus = new MSeriesBus()
            {
                BusGUID = EditBusGuid,
                BusName = "預設總線板",
                BusDescription = "",
                BusActivationPlan = "規劃中",
                MSeriesBusChildList = new List<MSeriesBusChild>()
            };
            FmMain.m_MSeriesOnlineBus.Add(_MSeriesBus);
            this._MSeriesBus = _MSeriesBus;
            // The field, the bus and the tree list now all refer to one list object, which starts
            // empty, so the tree shows no rows.
            this._MSeriesBusChildList = _MSeriesBus.MSeriesBusChildList;
            moduleTreeList.DataSource = _MSeriesBusChildList;

            moduleTreeList.ExpandAll();//最後再全部展開
        }
        /// <summary>
        /// 語系切換
        /// </summary>
        /// <param name="language_ENUM"></param>
        public void IniLanguage(ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            // Loads the text models for the chosen language, sets the captions of the log and
            // module-list areas, then passes the language to each settings panel. The panels must
            // already exist, so IniModuleSettingLayout has to run first. If a model comes back as
            // another type, the as cast leaves it null and the caption lines throw.
            m_CurrentLanguage = language_ENUM;
            tempLangModel = new Service.LanguageSwitchService.ViewModels.General.Article_Info().DoLanguage(language_ENUM) as Article_Model;
            m_ProjectMessage_Model = new ProjectMessage_Info().DoLanguage(language_ENUM) as ProjectMessage_Model;
            m_LocalMessage_Model = new LocalMessage_Info().DoLanguage(language_ENUM) as LocalMessage_Model;
            m_LocalLog_Model = new Service.LanguageSwitchService.ViewModels.General.LocalLog_Info().DoLanguage(language_ENUM) as LocalLog_Model;
            m_LanguageModel = new Gateway_Info().DoLanguage(language_ENUM) as GatewayInfo_Model;

            /* Log列表 區 */
            /* 介面文字 */
            this.gpLog.Text = tempLangModel.LogInfoTitle;

            this.colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            this.colLogLevel1.Caption = tempLangModel.LogInfoDescription;

            ModuleNameChange();
            /* 模組清單 */
            this.gpModuleList.Text = tempLangModel.ModuleListTitle;
            this.tColModubleName.Caption = tempLangModel.ModuleListModuleName;
            this.tcolModbusID.Caption = tempLangModel.ModuleListModbusID;

            this.gpModuleConfiguration.Text = tempLangModel.ModuleConfigurationTitle;


            //資料呈現區
            this.gpLog.Text = tempLangModel.LogInfoTitle;

            this.colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            this.colLogLevel1.Caption = tempLangModel.LogInfoDescription;

            // Binding to m_Log makes the grid show whatever that list holds.
            uploadLog1.DataSource = m_Log;

            /* 模組設定區 */
            ucMSeries_Master.IniLanguage(language_ENUM);
            ucMSeries_Gateway.IniLanguage(language_ENUM);
            ucDigital_Plus.IniLanguage(language_ENUM);
            ucAnalog_Plus.IniLanguage(language_ENUM);
            ucRTD_Plus.IniLanguage(language_ENUM);
            ucRelay_Plus.IniLanguage(language_ENUM);
            ucSimpleSlave_Plus.IniLanguage(language_ENUM);

            // Tag info is rebuilt from the current children in the new language, so it reflects
            // both the modules and the language at the time of this call.
            _MSeriesBus.TagInfo = Tag_Info.TagInfoGet(_MSeriesBusChildList, m_CurrentLanguage);
        }

        /// <summary>
        /// 模組設定區 Layout 設定
        /// </summary>
        public void IniModuleSettingLayout()
        {
            // Creates one settings panel per module type and adds each to gpModuleSetting,
            // replacing the empty layout items from the field initializers. Each item is hidden to
            // customization right after it is added, so the settings area starts with no panel
            // shown, and other code must restore the item for the selected module.
            ucMSeries_Master = new Module.MSeries_Master();
            ucMSeries_Gateway = new Module.MSeries_Gateway();
            ucDigital_Plus = new Module.Digital_Plus();
            ucAnalog_Plus = new Module.Analog_Plus();
            ucRTD_Plus = new Module.RTD_Plus();
            ucRelay_Plus = new Module.Relay_Plus();
            ucSimpleSlave_Plus = new Module.SimpleSlave_Plus();
            lyMaster = gpModuleSetting.AddItem("MasterController", ucMSeries_Master);
            // With the caption label turned off, the panel fills its layout item.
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

        #region 12Modbus 服務模式啟用
        public void IniService()
        {
            // One RTU context is created and given to both general command objects, so their
            // commands go through the same connection; calling IniService again replaces all three
            // objects.
            m_ModbusCtx = new ModbusRTUCtx();
            m_MSeriesMSGeneral = new M_MS_General(m_ModbusCtx);
            m_MSeriesGWGeneral = new M_GW_General(m_ModbusCtx);
        }
        #endregion
    }
}
