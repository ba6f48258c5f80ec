/*
 * Sets up the online GX series module-setting screen. The host passes in its ribbon buttons,
 * status items and background worker through the Ini* setters, and the screen builds its other
 * parts itself: a diagram of planned modules, a tree list bound to a fresh bus, hidden per-type
 * settings panels, Modbus RTU device helpers and an upload log grid. IniNavEnable reads every
 * stored button, so all the setters must run before it, or it throws NullReferenceException.
 * IniModuleList hands the same child list to the bus, the tree list, DiagramPaint and Tag_Info, so
 * they all see one set of modules. ModulePlan_SelectionChanged keeps the diagram selection and the
 * tree focus in step, and PrintLog and LogLangSwitch maintain the log list that the grid shows.
 */
using Fentavex.idesigner;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.TagInfoService.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        //模組設定總線
        public GXSeriesBus _GXSeriesBus = new GXSeriesBus();

        //模組設定模組列表;
        private List<GXSeriesBusChild> _GXSeriesBusChildList = new List<GXSeriesBusChild>();

        //模組設定備份模組列表;
        private List<GXSeriesBusChild> _GXSeriesBusChildList_Backup = new List<GXSeriesBusChild>();

        //-------------------------------分隔線-------------------------------

        public ENUMS.SystemStatus CurSystemStatus = ENUMS.SystemStatus.None;  //系統執行功能狀態

        /// <summary>
        /// Replaced by IniModuleList with a new GUID in "N" format (32 hex digits, no hyphens),
        /// which also becomes the BusGUID of the bus it builds.
        /// </summary>
        public string EditBusGuid = string.Empty;

        #region 模組區域設定變數

        /// <summary>
        /// 模組設定初始容器
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem lyCoupler = new DevExpress.XtraLayout.LayoutControlItem();
        /// <summary>
        /// These items start as empty placeholders. IniModuleSettingLayout replaces each with the
        /// item that gpModuleSetting.AddItem returns, and that item holds the matching settings
        /// panel, hidden.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem lyAnalog = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDigital = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyCM111 = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lySubModule = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyHC = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyRT = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyPL = new DevExpress.XtraLayout.LayoutControlItem();

        #endregion

        #region 紀錄上傳過程變數

        /// <summary>
        /// Bound as the DataSource of uploadLog1 in IniLogLayout and again in IniLanguage. PrintLog
        /// appends to it and LogLangSwitch rewrites its Content values in place, so the grid always
        /// reads this same list instance.
        /// </summary>
        public List<PrintLog_Model> m_Log = new List<PrintLog_Model>();

        #endregion

        /// <summary>
        /// 上傳中訊息
        /// </summary>
        private string m_CurrentProcessTag = string.Empty;

        /// <summary>
        /// SubModule檔案的下載路徑;
        /// </summary>
        private string m_DownloadPath = string.Empty;

        /// <summary>
        /// SubModule檔案下載後的來源資料夾位置;
        /// </summary>
        private string m_SourcePath = string.Empty;

        private List<Fentavex.idesigner.Models.SlaveModuleInfo_Model> m_SlaveInfoList = new List<Fentavex.idesigner.Models.SlaveModuleInfo_Model>();

        public UcGXSeriesOnlineArticle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the control loads and creates the DiagramList that becomes Items[0] of
        /// dc_ModulePlan. DiagramPaint and the selection handler cast that first item, so they
        /// depend on this having run.
        /// </summary>
        private void ucGXSeriesOnlineArticlePlus_Load(object sender, EventArgs e)
        {
            IniModuleConfigurationList();
        }

        //-------------------------------分隔線-------------------------------

        #region Nav

        /// <summary>
        /// 初始工具列
        /// </summary>
        /// <param name="ribbonControl"></param>
        public void IniRibbonControl(DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl)
        {
            // Each Ini* setter in this region only stores the object it is given in a field.
            // Nothing is enabled or checked until IniNavEnable sets the states.
            m_RibbonControl = ribbonControl;
        }

        /// <summary>
        /// 初始化狀態列
        /// </summary>
        /// <param name="barStatus"></param>
        public void IniBarStatus(DevExpress.XtraBars.BarStaticItem barStatus)
        {
            m_BarStatus = barStatus;
        }

        /// <summary>
        /// 初始化進度條
        /// </summary>
        /// <param name="barProgress"></param>
        public void IniBarProgress(DevExpress.XtraBars.BarEditItem barProgresss)
        {
            m_BarProgress = barProgresss;
        }

        /// <summary>
        /// 初始化BackgroundWorker
        /// </summary>
        /// <param name="backgroundWorker"></param>
        public void IniBackgroundWorker(BackgroundWorker backgroundWorker)
        {
            // Stores the worker the host supplies; this part of the class does not create one of
            // its own.
            m_BackgroundWorker = backgroundWorker;
        }

        /// <summary>
        /// 初始化功能列-通訊模式
        /// </summary>
        /// <param name="btnCommMode"></param>
        public void IniBtnCommMode(DevExpress.XtraBars.BarButtonItem btnCommMode)
        {
            m_BtnCommMode = btnCommMode;
        }

        /// <summary>
        /// 初始化功能列-通訊模式-自動連結
        /// </summary>
        /// <param name="checkItemCommAuto"></param>
        public void IniCheckItemCommAuto(DevExpress.XtraBars.BarCheckItem checkItemCommAuto)
        {
            m_CheckItemCommAuto = checkItemCommAuto;
        }

        /// <summary>
        /// 初始化功能列-通訊模式-自訂
        /// </summary>
        /// <param name="checkItemCommCustom"></param>
        public void IniCheckItemCommCustom(DevExpress.XtraBars.BarCheckItem checkItemCommCustom)
        {
            m_CheckItemCommCustom = checkItemCommCustom;
        }

        /// <summary>
        /// 初始化功能列-通訊設定
        /// </summary>
        /// <param name="btnCommInfo"></param>
        public void IniBtnCommInfo(DevExpress.XtraBars.BarButtonItem btnCommInfo)
        {
            m_BtnCommInfo = btnCommInfo;
        }

        /// <summary>
        /// 初始化功能列-連結
        /// </summary>
        /// <param name="btnConnect"></param>
        public void IniBtnConnect(DevExpress.XtraBars.BarButtonItem btnConnect)
        {
            m_BtnConnect = btnConnect;
        }

        /// <summary>
        /// 初始化功能列-斷開
        /// </summary>
        /// <param name="btnDisConnect"></param>
        public void IniBtnDisConnect(DevExpress.XtraBars.BarButtonItem btnDisConnect)
        {
            m_BtnDisConnect = btnDisConnect;
        }

        /// <summary>
        /// 初始化功能列-系統ON
        /// </summary>
        /// <param name="btnSystemON"></param>
        public void IniBtnSystemON(DevExpress.XtraBars.BarButtonItem btnSystemON)
        {
            m_BtnSystemON = btnSystemON;
        }

        /// <summary>
        /// 初始化功能列-系統OFF
        /// </summary>
        /// <param name="btnSystemOFF"></param>
        public void IniBtnSystemOFF(DevExpress.XtraBars.BarButtonItem btnSystemOFF)
        {
            m_BtnSystemOFF = btnSystemOFF;
        }

        /// <summary>
        /// 初始化功能列-自動定位
        /// </summary>
        /// <param name="btnSystemAddressing"></param>
        public void IniBtnSystemAddressing(DevExpress.XtraBars.BarButtonItem btnSystemAddressing)
        {
            // The addressing button is stored under the field name m_BtnAddressing; the parameter
            // name differs.
            m_BtnAddressing = btnSystemAddressing;
        }


        /// <summary>
        /// 初始化功能列-上傳單一參數
        /// </summary>
        /// <param name="btnUpload"></param>
        public void IniBtnUpload(DevExpress.XtraBars.BarButtonItem btnUpload)
        {
            m_BtnUpload = btnUpload;
        }

        /// <summary>
        /// 初始化功能列-上傳所有參數
        /// </summary>
        /// <param name="btnUploadAll"></param>
        public void IniBtnUploadAll(DevExpress.XtraBars.BarButtonItem btnUploadAll)
        {
            m_BtnUploadAll = btnUploadAll;
        }

        /// <summary>
        /// 初始化功能列-即時IO
        /// </summary>
        /// <param name="btnOnlineIO"></param>
        public void IniBtnOnlineIO(DevExpress.XtraBars.BarButtonItem btnOnlineIO)
        {
            m_BtnOnlineIO = btnOnlineIO;
        }

        /// <summary>
        /// 初始化功能列-出廠狀態
        /// </summary>
        /// <param name="btnFactoryReset"></param>
        public void IniBtnFactoryReset(DevExpress.XtraBars.BarButtonItem btnFactoryReset)
        {
            // Stored in m_BtnFactory_Reset, which IniNavEnable disables along with the other
            // device operations.
            m_BtnFactory_Reset = btnFactoryReset;
        }


        /// <summary>
        /// 初始化功能列-固件信息
        /// </summary>
        /// <param name="btnFirmwareDetect"></param>
        public void IniBtnFirmwareDetect(DevExpress.XtraBars.BarButtonItem btnFirmwareDetect)
        {
            m_BtnFirmwareDetect = btnFirmwareDetect;
        }

        /// <summary>
        /// 初始化功能列-固件更新
        /// </summary>
        /// <param name="btnFirmwareUpdate"></param>
        public void IniBtnFirmwareUpdate(DevExpress.XtraBars.BarButtonItem btnFirmwareUpdate)
        {
            m_BtnFirmwareUpdate = btnFirmwareUpdate;
        }

        /// <summary>
        /// 初始化功能列-站號標籤
        /// </summary>
        /// <param name="btnTagInfo"></param>
        public void IniBtnTagInfo(DevExpress.XtraBars.BarButtonItem btnTagInfo)
        {
            m_BtnTagInfo = btnTagInfo;
        }

        /// <summary>
        /// 初始化功能列-子模組管理
        /// </summary>
        /// <param name="btnSubModuleManager"></param>
        public void IniBtnSubModuleManager(DevExpress.XtraBars.BarButtonItem btnSubModuleManager)
        {
            m_BtnSubModuleManager = btnSubModuleManager;
        }

        /// <summary>
        /// 初始化功能列-監控
        /// </summary>
        /// <param name="btnMonitor"></param>
        public void IniBtnMonitor(DevExpress.XtraBars.BarButtonItem btnMonitor)
        {
            m_BtnMonitor = btnMonitor;
        }

        /// <summary>
        /// 初始化功能列-LUA下載
        /// </summary>
        /// <param name="btnConfigurationFileDownload"></param>
        public void IniBtnConfigurationFileDownload(DevExpress.XtraBars.BarButtonItem btnConfigurationFileDownload)
        {
            m_BtnConfigurationFileDownload = btnConfigurationFileDownload;
        }

        /// <summary>
        /// 初始化功能列-Reload
        /// </summary>
        /// <param name="btnReload"></param>
        public void IniBtnReload(DevExpress.XtraBars.BarButtonItem btnReload)
        {
            m_BtnReload = btnReload;
        }

        /// <summary>
        /// 初始化功能列-匯出模組參數
        /// </summary>
        /// <param name="btnModuleSettingExport"></param>
        public void IniBtnModuleSettingExport(DevExpress.XtraBars.BarButtonItem btnModuleSettingExport)
        {
            m_BtnModuleSettingExport = btnModuleSettingExport;
        }

        /// <summary>
        /// 初始化功能列-匯入模組參數
        /// </summary>
        /// <param name="btnModuleSettingImport"></param>
        public void IniBtnModuleSettingImport(DevExpress.XtraBars.BarButtonItem btnModuleSettingImport)
        {
            m_BtnModuleSettingImport = btnModuleSettingImport;
        }

        /// <summary>
        /// 初始化功能列-匯入所有模組參數
        /// </summary>
        /// <param name="btnAllModuleSettingImport"></param>
        public void IniBtnAllModuleSettingImport(DevExpress.XtraBars.BarButtonItem btnAllModuleSettingImport)
        {
            m_BtnAllModuleSettingImport = btnAllModuleSettingImport;
        }

        /// <summary>
        /// 初始化功能列-匯出所有模組參數
        /// </summary>
        /// <param name="btnAllModuleSettingExport"></param>
        public void IniBtnAllModuleSettingExport(DevExpress.XtraBars.BarButtonItem btnAllModuleSettingExport)
        {
            m_BtnAllModuleSettingExport = btnAllModuleSettingExport;
        }

        /// <summary>
        /// 初始化按鈕啟動狀態
        /// </summary>
        public void IniNavEnable()
        {
            // Puts the toolbar into its not-connected state. Every field used here must already be
            // set by its Ini* setter.
            m_BtnCommMode.Enabled = true;

            // The saved GXSeriesCommAutoMode setting picks which of the two mode check items is
            // ticked, and the two are always set opposite to each other. Example: a saved value of
            // false ticks Custom, clears Auto and enables the comm-info button; true does the
            // reverse and disables that button.
            if (Settings.Default.GXSeriesCommAutoMode)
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

            // Only Connect is enabled. Disconnect and every operation that acts on the device
            // start disabled, so none of them can be pressed before a connection exists.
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

        #endregion

        #region 模組配置

        /// <summary>
        /// 建立模組配置視覺化圖層
        /// </summary>
        private void IniModuleConfigurationList()
        {
            // Creates a new list on each call. Because it is added to dc_ModulePlan below, after
            // DeleteModuleList clears the items this list becomes Items[0] again.
            _ModuleList = new DevExpress.XtraDiagram.DiagramList();
            _ModuleList.Position = new DevExpress.Utils.PointFloat(0f, 0f);                                   //位置
            _ModuleList.Shape = DevExpress.Diagram.Core.StandardContainers.Classic;                           //外型
            _ModuleList.Height = 250;                                                                         //高度
            // The width is taken once from the diagram's current width: 60% of it, so a 1000-wide
            // diagram gives 600. The resize handler does not recompute it.
            _ModuleList.Width = dc_ModulePlan.Width * 0.6f;                                                    //寬度
            _ModuleList.X = 5;                                                                                //相對容器X位置
            _ModuleList.Y = 5;                                                                                //相對容器Y位置
            // Horizontal orientation lays the module pictures out left to right in the order
            // DiagramPaint adds them.
            _ModuleList.Orientation = System.Windows.Forms.Orientation.Horizontal;                            //水平
            _ModuleList.Appearance.BorderColor = System.Drawing.Color.Transparent;                            //設定透明
            _ModuleList.Padding = new Padding(10);                                                            //Padding
            // These flags lock the container so the user cannot copy, delete, edit, move, resize,
            // rotate or select the list itself; only the module pictures inside it are meant to be
            // selectable.
            _ModuleList.CanCopy = false;                                                                      //不可複製
            _ModuleList.CanDelete = false;                                                                    //不可刪除
            _ModuleList.CanEdit = false;                                                                      //不可編輯
            _ModuleList.CanMove = false;                                                                      //不可移動
            _ModuleList.CanResize = false;                                                                    //不可調整大小
            _ModuleList.CanRotate = false;                                                                    //不可旋轉
            _ModuleList.CanSelect = false;                                                                    //不可選取

            // Restores the zoom that the size and zoom handlers last wrote to settings, so the
            // view reopens at the user's previous zoom.
            dc_ModulePlan.OptionsView.ZoomFactor = Properties.Settings.Default.GXSeriesModuleZoomFactor;     //設定縮放比例

            // This must be the first item in dc_ModulePlan, because other code reads Items[0] as
            // the DiagramList.
            dc_ModulePlan.Items.Add(_ModuleList);                                                             //加入圖面

        }

        /// <summary>
        /// ModulePlan大小改變時
        /// </summary>
        private void ModulePlan_SizeChanged(object sender, EventArgs e)
        {
            // Scrolls back to the top-left corner after a resize so the layout stays anchored at
            // the origin, then saves the current zoom for IniModuleConfigurationList to restore
            // later.
            dc_ModulePlan.ScrollToPoint(new DevExpress.Utils.PointFloat(0, 0), DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Top); //代表而是不動
            Properties.Settings.Default.GXSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }

        /// <summary>
        /// ModulePlan畫布縮放時
        /// </summary>
        private void ModulePlan_ZoomFactorChanged(object sender, DevExpress.XtraDiagram.DiagramZoomFactorChangedEventArgs e)
        {
            // Same anchoring and zoom save as the size handler, here triggered by a zoom change.
            dc_ModulePlan.ScrollToPoint(new DevExpress.Utils.PointFloat(0, 0), DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Top); //代表而是不動
            Properties.Settings.Default.GXSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }

        /// <summary>
        /// 當Diagram選取更動時
        /// </summary>
        private void ModulePlan_SelectionChanged(object sender, DevExpress.XtraDiagram.DiagramSelectionChangedEventArgs e)
        {
            // 防護迴圈
            if (_isInternalSelection) return;
            // Returns without work while either flag is set. _isInternalSelection is raised below
            // around SelectItem, so the selection event that call raises does not run this logic
            // again.
            if (_isUpdatingFromTreeList) return;

            // 取得當前選取的 Item
            var primarySelection = dc_ModulePlan.PrimarySelection as DevExpress.XtraDiagram.DiagramItem;

            // A non-null primary selection means the user picked a picture. The tree then moves
            // focus to the module row with the same ID as the picture's Tag.
            if (primarySelection != null) // ✅ 未反灰：玩家真的選到某個 Diagram Item
            {
                // A direct cast: a Tag of another type throws here, while a null Tag becomes null
                // and the ?. check that follows skips it.
                var picInfo = (ModulePictureInfo_Model)primarySelection.Tag;
                if (picInfo?.ID != null)
                {
                    // Looks up the tree row by its ID field. The parent is expanded so that a
                    // focused child row is visible.
                    var node = moduleTreeList.FindNodeByFieldValue("ID", picInfo.ID);
                    if (node != null)
                    {
                        moduleTreeList.FocusedNode = node;

                        if (node.ParentNode != null)
                            node.ParentNode.Expanded = true;
                    }
                }
            }
            else // ⚠️ 反灰時處理
            {
                // With nothing selected, for example after a click on empty canvas, the picture of
                // the focused module is selected again. Nothing is reselected when the plan is
                // flagged empty, when no module has focus, or when the diagram or its list has no
                // items.
                if (IsModuleNull || CurFocusChild == null) return;
                if (dc_ModulePlan.Items.Count <= 0) return;

                // Items[0] is the DiagramList that IniModuleConfigurationList added.
                var moduleList = (DevExpress.XtraDiagram.DiagramList)dc_ModulePlan.Items[0];
                if (moduleList.Items.Count == 0) return;

                // 找到要反灰對應的模組 ID
                string searchID = CurFocusChild.ID;
                // Submodules, whose Name contains "Sub", get no picture of their own because
                // DiagramPaint skips them. The ID of the parent row in the tree is searched for
                // instead, so the parent module's picture is highlighted.
                if (CurFocusChild.Name.Contains("Sub"))
                {
                    var subNode = this.moduleTreeList.FocusedNode;
                    if (subNode != null && subNode.ParentNode != null)
                    {
                        var parentModule = (GXSeriesBusChild)this.moduleTreeList.GetDataRecordByNode(subNode.ParentNode);
                        if (parentModule != null)
                            searchID = parentModule.ID;
                    }
                }

                DevExpress.XtraDiagram.DiagramItem targetItem = null;
                // Linear search that stops at the first picture whose Tag ID matches.
                foreach (var item in moduleList.Items)
                {
                    if (((ModulePictureInfo_Model)item.Tag)?.ID == searchID)
                    {
                        targetItem = item;
                        break;
                    }
                }

                if (targetItem != null)
                {
                    // The finally block resets the guard flag even if SelectItem throws, so later
                    // user selections are not silently ignored.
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

        /// <summary>
        /// 當模組規劃圖刪除模組時觸發
        /// </summary>
        private void DeleteModuleList()
        {
            // Marks the plan as empty so the selection handler will not try to reselect a picture
            // while no module pictures exist.
            IsModuleNull = true;    //模組視覺化為空 

            // BeginUpdate and EndUpdate batch the clearing into one redraw. The finally block
            // makes sure EndUpdate runs even if clearing throws.
            dc_ModulePlan.BeginUpdate();
            try
            {
                dc_ModulePlan.ClearSelection();
                // Removes everything on the canvas: the DiagramList and the separate ID items
                // DiagramPaint placed at the top level.
                dc_ModulePlan.Items.Clear();            //清空式覺化圖片
                _ModuleList = new DevExpress.XtraDiagram.DiagramList();
            }
            finally
            {
                dc_ModulePlan.EndUpdate();
            }

            // Adds a new empty DiagramList, so Items[0] exists again before the next DiagramPaint.
            // IsModuleNull is left true here.
            IniModuleConfigurationList();           //目前規劃模組之反灰交由ModuleList來做  
        }

        /// <summary>
        /// 規劃模組視覺化-建立模組
        /// </summary>
        private void DiagramPaint()
        {
            // Keeps the modules whose Name does not contain "Sub", in the order of the bus child
            // list. DiagramPaint needs Items[0] to be a DiagramList; otherwise the as cast yields
            // null and the Add call fails.
            var moduleSet = _GXSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub"));

            var moduleList = dc_ModulePlan.Items[0] as DevExpress.XtraDiagram.DiagramList;

            for (var i = 0; i < moduleSet.Count; i++)
            {
                GXSeriesBusChild modelInfo = moduleSet[i];

                // Builds the module picture from its ID and Name and from the coupler's ASCII
                // info. That info is null when CurrentCouplerModel is null.
                var itemModel = ModuleSettingService.ViewModels.General.ModulePicture_Info.CreateModulePic(
                ENUMS.Feature_ENUM.GXSeriesOnlineSetting,
                modelInfo.ID,
                modelInfo.Name,
                modelInfo.CurrentCouplerModel?.AsciiInfo
                );
                moduleList.Items.Add(itemModel);//加入DiagramList中

                // The ID item is made from the picture and the module's ModbusID and is added to
                // the diagram root, not to the list. Example: with three modules the list holds
                // three pictures and dc_ModulePlan holds four top-level items, the list plus three
                // ID items.
                var itemID = ModuleSettingService.ViewModels.General.ModulePicture_Info.CreateModuleID(itemModel, (modelInfo.ModbusID), "");
                dc_ModulePlan.Items.Add(itemID);
            }
        }

        #endregion

        #region 各種TreeList建立方法

        /// <summary>
        /// 建立模組清單
        /// </summary>
        public void IniModuleList()
        {
            // Empties the shared online bus collection first, so after this call it holds only the
            // single bus created below.
            FmMain.m_GXSeriesOnlineBus.Clear();

            this.EditBusGuid = Guid.NewGuid().ToString("N");

            // A new bus starts with a default name, an empty description, a planning status and an
            // empty child list.
            GXSeriesBus _model_GXSeriesBus = new GXSeriesBus
            {
                BusGUID = this.EditBusGuid,
                BusName = "預設總線板",
                BusDescription = "",
                BusActivationPlan = "規劃中",
                GXSeriesBusChildList = new List<GXSeriesBusChild>()
            };

            FmMain.m_GXSeriesOnlineBus.Add(_model_GXSeriesBus);
            this._GXSeriesBus = _model_GXSeriesBus;
            // The tree list's DataSource is the same List instance as the bus's
            // GXSeriesBusChildList. Rows added through the tree therefore land directly in the
            // bus.
            this._GXSeriesBusChildList = this._GXSeriesBus.GXSeriesBusChildList;
            this.moduleTreeList.DataSource = this._GXSeriesBusChildList;
            this.moduleTreeList.ExpandAll();
        }

        #endregion

        //-------------------------------分隔線-------------------------------

        #region 語系轉換

        /// <summary>
        /// 使用者介面語言轉換
        /// </summary>
        /// <param name="language_ENUM"></param>
        public void IniLanguage(ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            // Stores the language, then loads the article, project-message, local-message and
            // local-log text models for it. Later captions and log translation read from these
            // models.
            m_CurrentLanguage = language_ENUM;

            tempLangModel = new Service.LanguageSwitchService.ViewModels.General.Article_Info().DoLanguage(language_ENUM) as Service.LanguageSwitchService.Models.General.Article_Model;
            m_ProjectMessage_Model = new ProjectMessage_Info().DoLanguage(language_ENUM) as ProjectMessage_Model;
            m_LocalMessage_Model = new LocalMessage_Info().DoLanguage(language_ENUM) as LocalMessage_Model;
            m_LocalLog_Model = new LocalLog_Info().DoLanguage(language_ENUM) as LocalLog_Model;
            //-------------------------------分隔線---------------------------------
            gpLog.Text = tempLangModel.LogInfoTitle;
            colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            colLogLevel1.Caption = tempLangModel.LogInfoDescription;

            //模組名稱進行中英轉換
            ModuleNameChange();
            gpModuleList.Text = tempLangModel.ModuleListTitle;
            tColModubleName.Caption = tempLangModel.ModuleListModuleName;
            tcolModbusID.Caption = tempLangModel.ModuleListModuleSlot;

            gpModuleConfiguration.Text = tempLangModel.ModuleConfigurationTitle;

            gpLog.Text = tempLangModel.LogInfoTitle;
            colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            colLogLevel1.Caption = tempLangModel.LogInfoDescription;

            // Rebinds the log grid to m_Log after the captions change.
            uploadLog1.DataSource = m_Log;

            // Passes the language on to all eight settings panels. IniModuleSettingLayout must
            // have created them first, or these calls meet null fields.
            ucAnalog_Plus.IniLanguage(language_ENUM);
            ucCoupler_Plus.IniLanguage(language_ENUM);
            ucDigital_Plus.IniLanguage(language_ENUM);
            ucCM111_Plus.IniLanguage(language_ENUM);
            ucSubModule_Plus.IniLanguage(language_ENUM);
            ucHC_Plus.IniLanguage(language_ENUM);
            ucRTD_Plus.IniLanguage(language_ENUM);
            ucPL_Plus.IniLanguage(language_ENUM);
            // Rebuilds the bus TagInfo from the current child list in the new language.
            this._GXSeriesBus.TagInfo = Tag_Info.TagInfoGet(this._GXSeriesBusChildList, language_ENUM);
        }

        #endregion

        #region 初始配置

        #region 模組區域設定

        /// <summary>
        /// 模組區域設定
        /// </summary>
        public void IniModuleSettingLayout()
        {
            // Creates one panel per module kind; the CM111 slot holds a ModbusRTU_Plus. Calling
            // this again replaces the panel fields and adds another set of layout items.
            ucCoupler_Plus = new Coupler_Plus();
            ucDigital_Plus = new Digital_Plus();
            ucAnalog_Plus = new Analog_Plus();
            ucCM111_Plus = new ModbusRTU_Plus();
            ucSubModule_Plus = new SubModule_Plus();
            ucHC_Plus = new HC_Plus();
            ucRTD_Plus = new RTD_Plus();
            ucPL_Plus = new PL_Plus();

            // Each panel is added to gpModuleSetting without a caption and then hidden to the
            // customization list, so none of them shows until code makes one visible.
            lyCoupler = gpModuleSetting.AddItem("couplerControler", ucCoupler_Plus);
            lyCoupler.TextVisible = false;
            lyCoupler.HideToCustomization();

            lyAnalog = gpModuleSetting.AddItem("AnalogControler", ucAnalog_Plus);
            lyAnalog.TextVisible = false;
            lyAnalog.HideToCustomization();

            lyDigital = gpModuleSetting.AddItem("digitalControler", ucDigital_Plus);
            lyDigital.TextVisible = false;
            lyDigital.HideToCustomization();

            lyCM111 = gpModuleSetting.AddItem("CM111Controler", ucCM111_Plus);
            lyCM111.TextVisible = false;
            lyCM111.HideToCustomization();

            lySubModule = gpModuleSetting.AddItem("SubModuleControler", ucSubModule_Plus);
            lySubModule.TextVisible = false;
            lySubModule.HideToCustomization();

            lyHC = gpModuleSetting.AddItem("hcControler", ucHC_Plus);
            lyHC.TextVisible = false;
            lyHC.HideToCustomization();

            lyRT = gpModuleSetting.AddItem("rtControler", ucRTD_Plus);
            lyRT.TextVisible = false;
            lyRT.HideToCustomization();

            lyPL = gpModuleSetting.AddItem("plControler", ucPL_Plus);
            lyPL.TextVisible = false;
            lyPL.HideToCustomization();
        }

        #endregion

        #region Service

        /// <summary>
        /// 初始化DLL物件
        /// </summary>
        public void IniService()
        {
            // A single ModbusRTUCtx is shared by the firmware, general, analog, CM111, RT, HC and
            // PL helpers, so all seven communicate through the same context. Calling IniService
            // again swaps all of them onto a new context.
            m_ModbusCtx = new ModbusRTUCtx();
            m_Firmware = new GX_Firmware(m_ModbusCtx);
            m_General = new GX_General(m_ModbusCtx);
            m_Analog = new GX_Analog(m_ModbusCtx);
            m_CM111 = new GX_CM111(m_ModbusCtx);
            m_RT = new GX_RT(m_ModbusCtx);
            m_HC = new GX_HC(m_ModbusCtx);
            m_PL = new GX_PL(m_ModbusCtx);
        }

        #endregion

        #region 紀錄上傳訊息log

        /// <summary>
        /// 紀錄上傳訊息log
        /// </summary>
        public void IniLogLayout()
        {
            //訊息類別
            var repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            // The icon column maps each LogLevel to an image index in svgImageCollection1: INFO to
            // 0, WARNING to 1, ERROR to 2. A WARNING row therefore shows image 1, centered and
            // with full SVG colorization.
            uploadLog1.RepositoryItems.Add(repositoryItemImageComboBox1);
            repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("",ENUMS.PrintLog.LogLevel.INFO, 0),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("",ENUMS.PrintLog.LogLevel.WARNING, 1),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("",ENUMS.PrintLog.LogLevel.ERROR, 2)});
            repositoryItemImageComboBox1.SmallImages = this.svgImageCollection1;
            repositoryItemImageComboBox1.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.Full;
            repositoryItemImageComboBox1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colicon1.ColumnEdit = repositoryItemImageComboBox1;
            //詳細訊息
            DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            // The detail column uses a word-wrapping memo editor, so long messages wrap inside the
            // row instead of being cut off.
            repositoryItemMemoEdit1.WordWrap = true;
            uploadLog1.RepositoryItems.Add(repositoryItemMemoEdit1);
            this.colLogLevel1.ColumnEdit = repositoryItemMemoEdit1; ;

            //綁定模組
            this.uploadLog1.DataSource = m_Log;
        }

        /// <summary>
        /// 記錄上傳訊息
        /// </summary>
        /// <param name="logLevel"></param>
        /// <param name="content"></param>
        public void PrintLog(ENUMS.PrintLog.LogLevel logLevel, string content)
        {
            // OID is read before the Add, so it is one more than the current count. Example: with
            // four entries already logged the new one gets 5, which keeps numbering starting at 1
            // and in insertion order.
            m_Log.Add(new PrintLog_Model
            {
                OID = m_Log.Count + 1,                                          // 這個值會同時影響gridview編號
                LogTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                LogLevel = logLevel,
                Content = content,
            });

            // A List<T> raises no change notifications, so the grid is refreshed by hand. Focus
            // then moves to the last row; the Add above guarantees at least one row.
            this.uploadLog1.RefreshDataSource();//更新Grid
            // 只讓記錄停留在最後一項
            this.LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        /// <summary>
        /// 記錄檔語系切換
        /// </summary>
        private void LogLangSwitch()
        {
            // Loads the log texts in the previous language (m_CurrentLanguage_Original) and
            // reflects over every public property of LocalLog_Model. Each log entry whose Content
            // equals one of those texts exactly gets the same property's text from the current
            // m_LocalLog_Model.
            LocalLog_Model m_LocalLog_Model_Original = new Service.LanguageSwitchService.ViewModels.General.LocalLog_Info().DoLanguage(m_CurrentLanguage_Original) as LocalLog_Model;
            PropertyInfo[] properties = typeof(LocalLog_Model).GetProperties();

            foreach (var item in m_Log)
            {
                foreach (PropertyInfo property in properties)
                {
                    string value = property.GetValue(m_LocalLog_Model_Original) as string;
                    // The match is on the whole string. An entry built from a message plus extra
                    // text equals no property value and keeps its old wording.
                    if (item.Content == value)
                    {
                        string newValue = property.GetValue(m_LocalLog_Model) as string;
                        //LogTime不用轉
                        item.Content = newValue;
                        // Stops at the first property that matches, so if two properties share the
                        // same old text, the earlier one in reflection order decides the new text.
                        break;
                    }
                }
            }
            this.uploadLog1.RefreshDataSource();
            // Content was changed in place on the same objects, so both the control and the view
            // are refreshed before the last row is focused again.
            LogView1.RefreshData();
            this.LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        #endregion

        #endregion

        //-------------------------------分隔線---------------------------------       

        #region 通訊設定

        /// <summary>
        /// 執行通訊設定頁面
        /// </summary>
        public void ConnectCommInfo()
        {
            // Shows the communication settings form as a modal dialog in the current language. The
            // using block disposes the form once the dialog closes.
            using (fmOnlineCommInfo fmOnlineCommInfo = new fmOnlineCommInfo())
            {
                fmOnlineCommInfo.IniLanguage(this.m_CurrentLanguage);
                fmOnlineCommInfo.ShowDialog();
            }
        }

        #endregion
    }
}
