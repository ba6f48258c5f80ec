/*
 * Runs the offline module-configuration screen. A flat list of module records is bound to the tree
 * on the left: the coupler comes first, then the I/O modules, and each serial module's sub-modules
 * sit right after it. The same list is drawn as slot pictures in the diagram and edited through
 * one setting panel at a time. Menu actions add, copy, paste, move and delete records in that
 * list, renumber the station IDs and then call ModuleListRefresh, which redraws the diagram,
 * updates the ribbon buttons and resyncs the tree. Tree focus and diagram selection mirror each
 * other, and two flags stop the two handlers from retriggering each other. Upload and download go
 * through the online article and pass state through static fields on the main form. The host must
 * call the Ini* setters and the three layout initialisers before IniLanguage or any refresh,
 * because those later calls dereference the buttons and panels without checks.
 */
using DevExpress.Diagram.Core;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.PrintLog;
using i_Designer.Properties;
using i_Designer.Service.ConfigurationFileService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleFeatureManagerService.ViewModels;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.TagInfoService.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Windows.Forms;
using i_Designer.Service.ConfigurationFileService.ViewModels;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesProjectArticle : XtraUserControl
    {
        /// <summary>
        /// Bus object built by IniModuleList and also added to the main form's project bus list.
        /// Its child list is the very same list instance as _CSeriesBusChildList at that moment, so
        /// in-place edits to that list show through it. TagInfomation stores its tag table here.
        /// </summary>
        public CSeriesBus _CSeriesBus;
        /// <summary>
        /// Ordered list of every module record, bound as the tree's data source. A record is a
        /// sub-module when its Name contains "Sub", and it points to its serial parent through
        /// ParentID. Main modules point to the first record's ID, and the coupler points to
        /// EditBusGuid. List order gives the slot order drawn in the diagram and the order used
        /// when station IDs are renumbered.
        /// </summary>
        private List<CSeriesBusChild> _CSeriesBusChildList = new List<CSeriesBusChild>();
        /// <summary>
        /// Copy buffer filled by OfflineCopyModule. It holds references to the live records, not
        /// clones, and cloning happens only at paste time. Edits made to a module after copying but
        /// before pasting are therefore carried into the pasted copy.
        /// </summary>
        private readonly List<CSeriesBusChild> _CSeriesBusChildList_Copy = new List<CSeriesBusChild>();
        /// <summary>
        /// Selected tree nodes plus all their descendants, rebuilt on every tree selection change.
        /// The move, copy and delete handlers read their targets from here, and CreatePopMenu uses
        /// its count to enable the edit items.
        /// </summary>
        private readonly List<TreeListNode> selectModuleList = new List<TreeListNode>();
        /// <summary>
        /// Regenerated on every call to the public IniModuleList and used as the ParentID of a
        /// newly added coupler, so the coupler hangs off the current bus. It is static, so every
        /// instance of this control shares the value.
        /// </summary>
        public static string EditBusGuid = string.Empty;
        /// <summary>
        /// Record behind the focused tree node. It is null after a clear. ModuleSettingsRefresh,
        /// EnableAllControl, DownloadSingle and UploadSingle all read it.
        /// </summary>
        private CSeriesBusChild CurFocusChild;
        BarButtonItem m_BtnTagInfo;
        BarButtonItem m_BtnSubModuleManager;
        BarButtonItem m_BtnNewProject;
        BarButtonItem m_BtnOpenProject;
        BarButtonItem m_BtnSaveProject;
        BarButtonItem m_BtnSaveAsProject;
        BarButtonItem m_BtnESIFileDownload;
        BarButtonItem m_BtnDownloadAll;
        BarButtonItem m_BtnUploadAll;
        BarButtonItem m_BtnUploadSingle;
        BarButtonItem m_BtnDownloadSingle;
        private UcCSeriesOnlineArticle m_CSeriesOnlineArticle;

        /// <summary>
        /// True while ModulePlan_SelectionChanged itself selects a picture. Without it the
        /// programmatic SelectItem would re-enter the handler.
        /// </summary>
        private bool _isInternalSelection = false;
        /// <summary>
        /// True while the tree's focus handler selects the matching picture. It keeps the diagram
        /// handler from pushing focus back into the tree in the middle of that update.
        /// </summary>
        private bool _isUpdatingFromTreeList = false;
        /// <summary>
        /// Set when the diagram is cleared and reset when a tree node gains focus. While it is
        /// true, an empty diagram selection does not try to reselect the focused module's picture.
        /// </summary>
        private bool IsModuleNull;

        private Language_ENUM m_CurrentLanguage;
        /// <summary>
        /// Language that the existing log lines were written in. LogLangSwitch looks texts up in
        /// this language to find which message property each log line came from.
        /// </summary>
        private Language_ENUM m_CurrentLanguage_Original;
        private Article_Model tempLangModel;
        private LocalMessage_Model m_LocalMessage_Model;
        private ProjectMessage_Model m_ProjectMessage_Model;
        /// <summary>
        /// Placeholder layout items, replaced with the real items when IniModuleSettingLayout and
        /// IniPowerInfoLayout run.
        /// </summary>
        LayoutControlItem lyCoupler = new LayoutControlItem();
        LayoutControlItem lyDigital = new LayoutControlItem();
        LayoutControlItem lyAnalog = new LayoutControlItem();
        LayoutControlItem lyRTD = new LayoutControlItem();
        LayoutControlItem lyDetailSP01T = new LayoutControlItem();
        LayoutControlItem lyDetailSubModule = new LayoutControlItem();
        LayoutControlItem lyDetailHC = new LayoutControlItem();
        LayoutControlItem ly_PowerInfo = new LayoutControlItem();

        /// <summary>
        /// Rows shown in the log grid. The grid is bound to this list directly, so every change
        /// must be followed by RefreshDataSource before it becomes visible.
        /// </summary>
        public List<PrintLog_Model> m_Log = new List<PrintLog_Model>();

        #region Module Setting
        /// <summary>
        /// Setting panels, one per module family. They are created only in IniModuleSettingLayout,
        /// so IniLanguage and ModuleSettingsRefresh throw if that method has not run first.
        /// </summary>
        Coupler_Plus ucCoupler_Plus;
        Digital_Plus ucDigital_Plus;
        Analog_Plus ucAnalog_Plus;
        RTD_Plus ucRTD_Plus;
        ModbusRTU_Plus ucSP01T_Plus;
        SubModule_Plus ucSubModule_Plus;
        HC_Plus ucHC_Plus;
        ucPowerInfo ucPowerInfo;
        /// <summary>
        /// Output file chosen in the save dialog and source archive picked from the local index.
        /// Both are set by ConfigurationFileDownload, and GetDownloadPath reads the source path to
        /// suggest a file name.
        /// </summary>
        private string m_DownloadPath = string.Empty;
        private string m_SourcePath = string.Empty;
        #endregion

        public UcCSeriesProjectArticle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts the empty horizontal container into the diagram as item 0. DiagramPaint and both
        /// selection handlers cast Items[0] to a list, so that item must exist before any module is
        /// drawn.
        /// </summary>
        private void UcCSeriesProjectArticle_Load(object sender, EventArgs e)
        {
            IniModuleConfigurationList();
        }

        /// <summary>
        /// The ribbon buttons come from the host form. EnableAllControl dereferences every one of
        /// them, so all eleven setters must be called before the first refresh.
        /// </summary>
        public void IniBtnTagInfo(BarButtonItem btnTagInfo)
        {
            m_BtnTagInfo = btnTagInfo;
        }

        public void IniBtnSubModuleManager(BarButtonItem btnSubModuleManager)
        {
            m_BtnSubModuleManager = btnSubModuleManager;
        }

        public void IniBtnNewProject(BarButtonItem btnNewProject)
        {
            m_BtnNewProject = btnNewProject;
        }

        public void IniBtnOpenProject(BarButtonItem btnOpenProject)
        {
            m_BtnOpenProject = btnOpenProject;
        }

        public void IniBtnSaveProject(BarButtonItem btnSaveProject)
        {
            m_BtnSaveProject = btnSaveProject;
        }

        public void IniBtnSaveAsProject(BarButtonItem btnSaveAsProject)
        {
            m_BtnSaveAsProject = btnSaveAsProject;
        }
        public void IniBtnESIFileDownload(BarButtonItem btnESIFileDownload)
        {
            m_BtnESIFileDownload = btnESIFileDownload;
        }

        public void IniBtnDownloadAll(BarButtonItem btnDownloadAll)
        {
            m_BtnDownloadAll = btnDownloadAll;
        }

        public void IniBtnUploadAll(BarButtonItem btnUploadAll)
        {
            m_BtnUploadAll = btnUploadAll;
        }

        public void IniBtnUploadSingle(BarButtonItem btnUploadSingle)
        {
            m_BtnUploadSingle = btnUploadSingle;
        }

        public void IniBtnDownloadSingle(BarButtonItem btnDownloadSingle)
        {
            m_BtnDownloadSingle = btnDownloadSingle;
        }

        /// <summary>
        /// Online counterpart that owns the device connection. Every upload and download in this
        /// control delegates the device I/O to it and then disconnects it.
        /// </summary>
        public void IniOnlineArticle(UcCSeriesOnlineArticle cSeriesOnlineArticle)
        {
            m_CSeriesOnlineArticle = cSeriesOnlineArticle;
        }
        #region ModuleSettingLayout

        /// <summary>
        /// Initialize Module Settings Layout
        /// </summary>
        public void IniModuleSettingLayout()
        {
            // Each panel is added to the settings group and then hidden to customization, so none
            // shows until ModuleSettingsRefresh restores the one matching the focused module.
            // Captions are switched off because every panel fills its item by itself.
            ucCoupler_Plus = new Coupler_Plus();
            ucDigital_Plus = new Digital_Plus();
            ucAnalog_Plus = new Analog_Plus();
            ucRTD_Plus = new RTD_Plus();
            ucSP01T_Plus = new ModbusRTU_Plus();
            ucSubModule_Plus = new SubModule_Plus();
            ucHC_Plus = new HC_Plus();
            lyCoupler = gpModuleSetting.AddItem("couplerControler", ucCoupler_Plus);
            lyCoupler.TextVisible = false;
            lyCoupler.HideToCustomization();
            lyAnalog = gpModuleSetting.AddItem("AnalogControler", ucAnalog_Plus);
            lyAnalog.TextVisible = false;
            lyAnalog.HideToCustomization();
            lyDigital = gpModuleSetting.AddItem("digitalControler", ucDigital_Plus);
            lyDigital.TextVisible = false;
            lyDigital.HideToCustomization();
            lyDetailSP01T = gpModuleSetting.AddItem("sp01TControler", ucSP01T_Plus);
            lyDetailSP01T.TextVisible = false;
            lyDetailSP01T.HideToCustomization();
            lyDetailSubModule = gpModuleSetting.AddItem("submoduleControler", ucSubModule_Plus);
            lyDetailSubModule.TextVisible = false;
            lyDetailSubModule.HideToCustomization();
            lyDetailHC = gpModuleSetting.AddItem("hcControler", ucHC_Plus);
            lyDetailHC.TextVisible = false;
            lyDetailHC.HideToCustomization();
            lyRTD = gpModuleSetting.AddItem("rtControler", ucRTD_Plus);
            lyRTD.TextVisible = false;
            lyRTD.HideToCustomization();
        }

        /// <summary>
        /// Initialize PowerInfoLayout
        /// </summary>
        public void IniPowerInfoLayout()
        {
            // The power panel stays hidden until ModuleSettingsRefresh finds at least one module
            // record and restores it.
            ucPowerInfo = new ucPowerInfo();
            ly_PowerInfo = gpPowerInfo.AddItem("powerInfo", ucPowerInfo);
            ly_PowerInfo.TextVisible = false;
            ly_PowerInfo.HideToCustomization();
        }
        #endregion

        #region Log Layout

        /// <summary>
        /// Initialize LogLayout
        /// </summary>
        public void IniLogLayout()
        {
            // The icon column shows LogLevel as an image. INFO maps to image index 0, WARNING to 1
            // and ERROR to 2 of the shared SVG collection, and the item texts are left empty so
            // only the glyph is drawn.
            RepositoryItemImageComboBox imageComboBoxRepository = new RepositoryItemImageComboBox();
            uploadLog1.RepositoryItems.Add(imageComboBoxRepository);

            imageComboBoxRepository.Items.AddRange(new[] {new ImageComboBoxItem("", LogLevel.INFO, 0) {},
            new ImageComboBoxItem("", LogLevel.WARNING, 1),
            new ImageComboBoxItem("", LogLevel.ERROR, 2)
            });
            // Colourisation is switched off so the SVG images keep their own colours instead of
            // taking the skin's tint.
            imageComboBoxRepository.SmallImages = svgImageCollection1;
            imageComboBoxRepository.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.None;
            imageComboBoxRepository.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            colicon1.ColumnEdit = imageComboBoxRepository;

            // Word-wrapping memo editor for the content column. Together with the view's automatic
            // row height it lets long warnings such as the byte report span several lines.
            RepositoryItemMemoEdit memoEditRepository = new RepositoryItemMemoEdit();
            memoEditRepository.WordWrap = true;
            uploadLog1.RepositoryItems.Add(memoEditRepository);
            colLogLevel1.ColumnEdit = memoEditRepository;

            uploadLog1.DataSource = m_Log;
        }

        public void PrintLog(LogLevel logLevel, string content)
        {
            // OID is the 1-based position of the new row. The grid sorts ascending by OID, so rows
            // stay in the order they were logged: the fourth entry gets OID 4 and appears last.
            m_Log.Add(new PrintLog_Model()
            {
                OID = m_Log.Count + 1,
                LogTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                LogLevel = logLevel,
                Content = content,
            });
            uploadLog1.RefreshDataSource();
            // Moves focus to the newest row so the grid scrolls to show it after every log call.
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        /// <summary>
        /// Re-translates log lines already shown. Each line's text is compared with every string
        /// property of the message model in the original language. On an exact match, the text is
        /// replaced by the same property from the current language's model. Lines built by
        /// concatenation, such as a message followed by a count, never match and keep their old
        /// text.
        /// </summary>
        private void LogLangSwitch()
        {
            // Fresh message model loaded in the old language. Its property values are the texts
            // the existing log lines were written with.
            ProjectMessage_Model tempMsgModel = new ProjectMessage_Info().DoLanguage(m_CurrentLanguage_Original) as ProjectMessage_Model;
            PropertyInfo[] properties = typeof(ProjectMessage_Model).GetProperties();
            foreach (var log in m_Log)
            {
                foreach (var p in properties)
                {
                    // Non-string properties yield null here and never equal a log text, so only
                    // message strings take part in the match.
                    string tempLog = p.GetValue(tempMsgModel) as string;
                    if (log.Content == tempLog)
                    {
                        string newLog = p.GetValue(m_ProjectMessage_Model) as string;
                        log.Content = newLog;
                        // The first matching property wins. If two properties hold the same text,
                        // the later one is never used for that line.
                        break;
                    }
                }
            }
            uploadLog1.RefreshDataSource();
            LogView1.RefreshData();
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        #endregion

        #region Module Configuration & Plan

        /// <summary>
        /// 模組布局規劃
        /// </summary>
        private void IniModuleConfigurationList()
        {
            //Adding Control Modules
            DiagramList diagramList = new DiagramList
            {
                Position = new DevExpress.Utils.PointFloat(0, 0),
                Shape = DevExpress.Diagram.Core.StandardContainers.Classic,
                //第一筐
                Height = 250,
                Width = dc_ModulePlan.Width * 0.6f,
                X = 5,
                Y = 5,
                Orientation = System.Windows.Forms.Orientation.Horizontal
            };
            // The container is locked against copy, delete, edit, move, resize, rotate and select,
            // so users can only click the module pictures inside it. It is sized to 60 percent of
            // the diagram control's width as it stands at this call, and its horizontal
            // orientation lays the pictures out left to right in list order.
            diagramList.Appearance.BorderColor = System.Drawing.Color.Transparent;
            diagramList.Padding = new System.Windows.Forms.Padding(10);
            diagramList.CanCopy = false;
            diagramList.CanDelete = false;
            diagramList.CanEdit = false;
            diagramList.CanMove = false;
            diagramList.CanResize = false;
            diagramList.CanRotate = false;
            diagramList.CanSelect = false;
            // Restores the zoom level the user last left, which the size and zoom handlers write
            // back to settings.
            dc_ModulePlan.OptionsView.ZoomFactor = Settings.Default.CSeriesModuleZoomFactor;
            dc_ModulePlan.Items.Add(diagramList);
        }

        /// <summary>
        /// After a resize the view scrolls back to the top-left corner so the coupler picture stays
        /// in sight. The current zoom is saved so the next session opens at the same scale.
        /// </summary>
        private void ModulePlan_SizeChanged(object sender, EventArgs e)
        {
            dc_ModulePlan.ScrollToPoint(new DevExpress.Utils.PointFloat(0, 0), DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Top);
            Settings.Default.CSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }

        /// <summary>
        /// Same scroll reset and zoom save as the size handler, here for zoom changes.
        /// </summary>
        private void ModulePlan_ZoomFactorChanged(object sender, DevExpress.XtraDiagram.DiagramZoomFactorChangedEventArgs e)
        {
            dc_ModulePlan.ScrollToPoint(new DevExpress.Utils.PointFloat(0, 0), DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Top);
            Settings.Default.CSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }

        /// <summary>
        /// Keeps tree and diagram in step in both directions. When a picture is selected, the tree
        /// focuses the matching record. When the selection is empty, because the user clicked blank
        /// canvas or ModuleListRefresh passed empty arguments after a redraw, the focused record's
        /// picture is selected again, so the diagram always shows the current module.
        /// </summary>
        private void ModulePlan_SelectionChanged(object sender, DiagramSelectionChangedEventArgs e)
        {
            // Ensure that programmatic selection in ModulePlan does not retrigger itself
            if (_isInternalSelection)
                return;
            // Ensure that UpdateTreeListFocus does not retrigger ModulePlan_SelectionChanged
            if (_isUpdatingFromTreeList)
                return;

            var selectedItem = dc_ModulePlan.PrimarySelection;
            if (selectedItem != null)
            {
                // Module pictures carry a picture-info tag whose ID is the module record's ID.
                // That ID links a picture back to its tree node.
                var pictureInfo = (ModulePictureInfo_Model)selectedItem.Tag;
                if (pictureInfo?.ID != null)
                {
                    var targetNode = moduleTreeList.FindNodeByFieldValue("ID", pictureInfo.ID);
                    if (targetNode != null)
                    {
                        // Setting the focused node raises the tree's focus handler. That handler
                        // sets _isUpdatingFromTreeList before it selects the picture, so this
                        // handler is not run a second time.
                        moduleTreeList.FocusedNode = targetNode;
                        if (targetNode.ParentNode != null)
                        { 
                            // A focused sub-module under a collapsed parent would be hidden, so
                            // its parent is expanded.
                            targetNode.ParentNode.Expanded = true;
                        }
                    }
                }
            }
            else
            {
                // Reselection is skipped right after a clear, when nothing is focused, or when the
                // container item is missing.
                if (!IsModuleNull && CurFocusChild != null && dc_ModulePlan.Items.Count > 0)
                {
                    var diagramList = (DiagramList)dc_ModulePlan.Items[0];

                    if (diagramList.Items.Count == 0) return;

                    // Determine target ID based on selected module name
                    string targetID = CurFocusChild.ID;
                    // Sub-modules have no picture of their own, so their serial parent's picture
                    // is selected. For example, focusing a sub-module whose tree parent has ID P
                    // makes the loop look for the picture tagged P.
                    if (CurFocusChild.Name.Contains("Sub"))
                    {
                        var selectedNode = moduleTreeList.FocusedNode;
                        if (selectedNode?.ParentNode != null)
                        {
                            var parentData = moduleTreeList.GetDataRecordByNode(selectedNode.ParentNode) as CSeriesBusChild;
                            if (parentData != null)
                            {
                                targetID = parentData.ID;
                            }
                        }
                    }

                    // Find the corresponding item
                    DiagramItem targetItem = null;
                    foreach (var item in diagramList.Items)
                    {
                        var tag = (ModulePictureInfo_Model)item.Tag;
                        if (tag?.ID == targetID)
                        {
                            targetItem = item;
                            break;
                        }
                    }
                    if (targetItem != null)
                    {
                        // The flag is reset in finally so that an exception from SelectItem cannot
                        // leave the handler permanently muted.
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

        /// <summary>
        /// Clears every diagram item, including the station-ID labels that sit outside the
        /// container, and then rebuilds the empty container as item 0. IsModuleNull is raised first
        /// so selection events fired during the clear do not try to reselect a picture. BeginUpdate
        /// and EndUpdate batch the removal into one repaint.
        /// </summary>
        private void DeleteModuleList()
        {
            IsModuleNull = true;
            var control = dc_ModulePlan;
            control.BeginUpdate();
            try
            {
                control.ClearSelection();
                control.Items.Clear();
            }
            finally
            {
                control.EndUpdate();
            }
            //Adding Control Modules
            IniModuleConfigurationList();
        }

        /// <summary>
        /// Drawing modules
        /// </summary>
        private void DiagramPaint()
        {
            // Redraws from scratch on every call: the old diagram is cleared, then one picture per
            // main module is added in list order, so list position is slot position. Sub-modules
            // are skipped because they belong to their serial parent's picture.
            DeleteModuleList();
            // Item 0 is the fresh container that DeleteModuleList just rebuilt.
            DiagramList diagramList = dc_ModulePlan.Items[0] as DiagramList;

            //Adding Control Modules

            foreach (var module in _CSeriesBusChildList)
            {
                if (!module.Name.Contains("Sub"))
                {
                    var moduleItem = ModulePicture_Info.CreateModulePic(Feature_ENUM.CSeriesProjectSetting, module.ID, module.Name, null);
                    diagramList.Items.Add(moduleItem);
                    // The station-ID label is placed on the canvas, not inside the container, and
                    // is positioned from the picture it belongs to. It shows the record's
                    // ModbusID, so renumbering shows up on the next redraw.
                    dc_ModulePlan.Items.Add(ModulePicture_Info.CreateModuleID(moduleItem, module.ModbusID, ""));
                }
            }
        }
        #endregion

        /// <summary>
        /// Loads the three text models for the chosen language and applies them to captions here
        /// and in every panel. The panels must already exist, so IniModuleSettingLayout and
        /// IniPowerInfoLayout have to run before this method.
        /// </summary>
        public void IniLanguage(Language_ENUM language_ENUM)
        {
            m_CurrentLanguage = language_ENUM;
            tempLangModel = new Article_Info().DoLanguage(language_ENUM) as Article_Model;
            m_LocalMessage_Model = new LocalMessage_Info().DoLanguage(language_ENUM) as LocalMessage_Model;
            // Message texts used by PrintLog callers and by LogLangSwitch as the target language.
            m_ProjectMessage_Model = new ProjectMessage_Info().DoLanguage(language_ENUM) as ProjectMessage_Model;

            //Log Language
            gpLog.Text = tempLangModel.LogInfoTitle;
            colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            colLogLevel1.Caption = tempLangModel.LogInfoDescription;
            uploadLog1.DataSource = m_Log;
            // Records the language the log is now written in, for a later LogLangSwitch.
            m_CurrentLanguage_Original = language_ENUM;

            //ModuleList
            gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle;
            gpModuleList.Text = tempLangModel.ModuleListTitle;
            tColModubleName.Caption = tempLangModel.ModuleListModuleName;
            tcolModbusID.Caption = tempLangModel.ModuleListModuleSlot;
            gpModuleConfiguration.Text = tempLangModel.ModuleConfigurationTitle;

            //Log Language
            gpLog.Text = tempLangModel.LogInfoTitle;
            colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            colLogLevel1.Caption = tempLangModel.LogInfoDescription;
            uploadLog1.DataSource = m_Log;
            m_CurrentLanguage_Original = language_ENUM;

            //Module Power Info
            gpPowerInfo.Text = tempLangModel.PowerInfoTitle;
            // Each setting panel relabels itself from the same language value.
            ucPowerInfo.IniLanguage(language_ENUM);
            ucCoupler_Plus.IniLanguage(language_ENUM);
            ucDigital_Plus.IniLanguage(language_ENUM);
            ucAnalog_Plus.IniLanguage(language_ENUM);
            ucRTD_Plus.IniLanguage(language_ENUM);
            ucSP01T_Plus.IniLanguage(language_ENUM);
            ucSubModule_Plus.IniLanguage(language_ENUM);
            ucHC_Plus.IniLanguage(language_ENUM);
        }

        #region Tree List

        /// <summary>
        /// Runs whenever tree focus moves, whether from a click, the diagram handler or code that
        /// sets FocusedNode. It publishes the focused module to the main form, selects its picture
        /// and rebuilds the settings panel.
        /// </summary>
        private void ModuleTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            CSeriesBusChild focusChild = moduleTreeList.GetDataRecordByNode(e.Node) as CSeriesBusChild;
            // Nodes without a module record behind them, such as the two unbound placeholder rows
            // the designer adds, are ignored.
            if (focusChild == null) return;

            CurFocusChild = focusChild;
            // The station ID is kept as a string on the record and converted here. A value outside
            // 0 to 255 or a non-numeric value throws.
            FmMain.CurrentModbusID = Convert.ToByte(focusChild.ModbusID);
            // Later read by ModuleSettingsRefresh to find the sub-modules of a focused serial
            // module, and by SubModuleManager as that module's ID.
            FmMain.CurrentProjectGUID = focusChild.ID;

            // Sub modules select the picture of their parent module
            string targetID = focusChild.ID;
            // A focused sub-module selects its parent's picture, since only main modules are
            // drawn, and its parent row is expanded.
            if (focusChild.Name.Contains("Sub") && e.Node.ParentNode != null)
            {
                var parentData = moduleTreeList.GetDataRecordByNode(e.Node.ParentNode) as CSeriesBusChild;
                if (parentData != null)
                {
                    targetID = parentData.ID;
                    e.Node.ParentNode.Expanded = true;
                }
            }

            var diagramList = (DiagramList)dc_ModulePlan.Items[0];
            // Empty container means nothing has been drawn yet, so there is no picture to select
            // and the settings panel is not refreshed either.
            if (diagramList.Items.Count == 0) return;

            DiagramItem targetItem = null;
            foreach (var item in diagramList.Items)
            {
                var tag = (ModulePictureInfo_Model)item.Tag;
                if (tag?.ID == targetID)
                {
                    targetItem = item;
                    break;
                }
            }
            if (targetItem != null)
            {
                try
                {
                    // Tells the diagram handler that this selection comes from the tree, so it
                    // must not move tree focus back.
                    _isUpdatingFromTreeList = true;
                    dc_ModulePlan.SelectItem(targetItem);
                }
                finally
                {
                    _isUpdatingFromTreeList = false;
                }
            }
            // Re-enables reselection in the diagram handler, which stays off after a clear until
            // some node gains focus.
            IsModuleNull = false;
            ModuleSettingsRefresh();
        }

        /// <summary>
        /// Initialize List of Module.
        /// </summary>
        public void IniModuleList(string readData = "")
        {
            // Clears the main form's bus list before a new bus is added. A non-empty argument is a
            // JSON array of module records read from a project, and an empty argument keeps the
            // list that is already loaded.
            FmMain.m_CSeriesProjectBus.Clear();
            if (readData != string.Empty)
            {
                // The first record is assumed to be the coupler. Its name becomes the project
                // coupler name, which TotalByteCheck uses to pick a byte limit.
                List<CSeriesBusChild> busChildList = JsonConvert.DeserializeObject<List<CSeriesBusChild>>(readData);
                _CSeriesBusChildList = busChildList;
                //為確認專案或文檔中的Coupler是否匹配
                FmMain.CurrentProjectCouplerName = _CSeriesBusChildList[0].Name;
                PrintLog(LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_14);
                // Loaded projects are checked against the coupler's process-data limits. An
                // overflow only logs a warning and sets the main form flag; the load goes on.
                string byteMessage = TotalByteCheck();
                if (byteMessage != string.Empty)
                {
                    FmMain.IsOverByteLimit = true;
                    PrintLog(LogLevel.WARNING, byteMessage);
                }
            }
            moduleTreeList.DataSource = _CSeriesBusChildList;

            //Reset GUID
            EditBusGuid = Guid.NewGuid().ToString("N");
            // Each load creates a new bus with a new GUID. Its child list is the same instance now
            // bound to the tree, so edits made through the tree show up in the bus.
            CSeriesBus busTree = new CSeriesBus
            {
                BusGUID = EditBusGuid,
                BusName = "預設總線板",
                BusDescription = "",
                BusActivationPlan = "規劃中",
                CSeriesBusChildList = _CSeriesBusChildList,
            };
            FmMain.m_CSeriesProjectBus.Add(busTree);
            _CSeriesBus = busTree;
            // Current figures are filled in before the refresh so the power panel has values to
            // show.
            PowerInfoGet();
            ModuleListRefresh();
        }

        /// <summary>
        /// Used after an online download. It swaps the bound list for the one read from the device
        /// and recalculates power, but it does not create a new bus or regenerate EditBusGuid.
        /// </summary>
        private void IniModuleList(List<CSeriesBusChild> _busChildList)
        {
            _CSeriesBusChildList = _busChildList;
            moduleTreeList.DataSource = _CSeriesBusChildList;
            PowerInfoGet();
            ModuleListRefresh();
        }

        /// <summary>
        /// Enable Control
        /// </summary>
        public void EnableAllControl()
        {
            moduleTreeList.Enabled = true;
            dc_ModulePlan.Enabled = true;
            gpModuleSetting.Enabled = true;
            m_BtnNewProject.Enabled = true;
            m_BtnOpenProject.Enabled = true;
            m_BtnSaveProject.Enabled = true;
            m_BtnSaveAsProject.Enabled = true;
            // Upload All needs at least one record. Download All is always allowed because it
            // builds the list from the device.
            m_BtnUploadAll.Enabled = _CSeriesBusChildList.Count > 0;
            m_BtnDownloadAll.Enabled = true;
            // Single transfers work on one main module. A focused sub-module, or no focus,
            // disables them.
            m_BtnUploadSingle.Enabled = CurFocusChild != null && !CurFocusChild.Name.Contains("Sub");
            m_BtnDownloadSingle.Enabled = CurFocusChild != null && !CurFocusChild.Name.Contains("Sub");
            // The sub-module manager is offered only while the focused record is the serial module
            // named in this check.
            m_BtnSubModuleManager.Enabled = CurFocusChild != null && CurFocusChild.Name == "GF2-SP01T";
            // The tag table button depends on the first record being the one coupler model named
            // here, while the ESI download below is enabled for every other first record. With an
            // empty list both stay disabled.
            m_BtnTagInfo.Enabled = _CSeriesBusChildList.Count > 0 && _CSeriesBusChildList[0].Name == "GF2-C001T";
            m_BtnESIFileDownload.Enabled = _CSeriesBusChildList.Count > 0 && _CSeriesBusChildList[0].Name != "GF2-C001T";
        }

        //功能表右鍵選單
        private void ModuleTreeList_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu opens at the click point, converted to screen coordinates.
                CreatePopMenu(e.Location);
            }
        }

        /// <summary>
        /// Builds a new bar manager and popup every time it opens, so the enabled state of each
        /// entry reflects the list and selection at the moment of the click. The edit actions go
        /// into one submenu, and the module catalogue is split into per-family submenus.
        /// </summary>
        private void CreatePopMenu(System.Drawing.Point point)
        {
            OfflineModulePopupMenu?.Dispose();
            OfflineModuleBarManager?.Dispose();
            OfflineModuleBarManager = new BarManager { Form = this };
            OfflineModulePopupMenu = new PopupMenu(OfflineModuleBarManager);

            #region 功能
            BarButtonItem barbtnMoveUp = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineMoveUp);
            BarButtonItem barbtnMoveDown = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineMoveDown);
            BarButtonItem barbtnModuleCopy = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineCopy);
            BarButtonItem barbtnModulePaste = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflinePaste);
            BarButtonItem barbtnModuleDelete = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineDelete);
            BarButtonItem barbtnModuleClear = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineClear);
            // Move Up and Move Down share one handler, which tells them apart by comparing the
            // clicked caption with the localised texts.
            barbtnMoveUp.ItemClick += OfflineMoveModule;
            barbtnMoveDown.ItemClick += OfflineMoveModule;
            barbtnModuleCopy.ItemClick += OfflineCopyModule;
            barbtnModulePaste.ItemClick += OfflinePasteModule;
            barbtnModuleDelete.ItemClick += OfflineDeleteModule;
            barbtnModuleClear.ItemClick += OfflineClearModule;
            BarSubItem barbtnModuleFunc = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineFunction);
            barbtnModuleFunc.AddItems(new BarItem[] { barbtnMoveUp, barbtnMoveDown, barbtnModuleCopy, barbtnModulePaste, barbtnModuleDelete, barbtnModuleClear });
            #endregion

            #region 模組
            BarSubItem barbtnAddCoupler = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddCoupler);
            BarSubItem barbtnAddDI = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddDI);
            BarSubItem barbtnAddDQ = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddDQ);
            BarSubItem barbtnAddAI = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddAI);
            BarSubItem barbtnAddAQ = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddAQ);
            BarSubItem barbtnAddTempeature = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddTempeature);
            BarSubItem barbtnAddSerial = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddSerial);
            BarSubItem barbtnAddHighSpeedCount = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddHighSpeedCount);
            // Each catalogue name goes to the submenu whose prefix it contains. The checks run top
            // to bottom, so the first matching prefix decides the submenu. Every catalogue item
            // uses OfflineAddModule, which reads the module name back from the item's caption.
            foreach (string svalue in new List<string>() { "GF2-C001T", "GF2-C002T", "GF2-C003T", "GF2-C004T", "GF2-DI01T", "GF2-DI02T", "GF2-DQ01T", "GF2-DQ02T", "GF2-AI01T", "GF2-AI02T", "GF2-AQ01T", "GF2-AQ02T", "GF2-SP01T", "GF2-RT01T", "GF2-TC01T", "GF2-HC01T", "GF2-HC02T" })
            {
                BarButtonItem barbtnModule = new BarButtonItem(OfflineModuleBarManager, svalue);
                barbtnModule.ItemClick += OfflineAddModule;
                if (svalue.Contains("GF2-C"))
                {
                    barbtnAddCoupler.AddItem(barbtnModule);
                }
                else if (svalue.Contains("GF2-DI"))
                {
                    barbtnAddDI.AddItem(barbtnModule);
                }
                else if (svalue.Contains("GF2-DQ"))
                {
                    barbtnAddDQ.AddItem(barbtnModule);
                }
                else if (svalue.Contains("GF2-AI"))
                {
                    barbtnAddAI.AddItem(barbtnModule);
                }
                else if (svalue.Contains("GF2-AQ"))
                {
                    barbtnAddAQ.AddItem(barbtnModule);
                }
                else if (svalue.Contains("GF2-RT") || svalue.Contains("GF2-TC"))
                {
                    barbtnAddTempeature.AddItem(barbtnModule);
                }
                else if (svalue.Contains("GF2-SP"))
                {
                    barbtnAddSerial.AddItem(barbtnModule);
                }
                else if (svalue.Contains("GF2-HC"))
                {
                    barbtnAddHighSpeedCount.AddItem(barbtnModule);
                }
            }

            // I/O families can be added only when exactly one coupler exists. The coupler submenu
            // is enabled in every other case. For example, an empty list allows only a coupler,
            // and one coupler allows everything except a second coupler.
            bool coupler = _CSeriesBusChildList.Count(x => x.Name.Contains("GF2-C")) == 1;
            barbtnAddCoupler.Enabled = !coupler;
            barbtnAddDI.Enabled = coupler;
            barbtnAddDQ.Enabled = coupler;
            barbtnAddAI.Enabled = coupler;
            barbtnAddAQ.Enabled = coupler;
            barbtnAddTempeature.Enabled = coupler;
            barbtnAddSerial.Enabled = coupler;
            barbtnAddHighSpeedCount.Enabled = coupler;
            //移動模組控制
            barbtnMoveUp.Enabled = selectModuleList.Count > 0;
            barbtnMoveDown.Enabled = selectModuleList.Count > 0;
            // Clear needs records to clear. Paste needs something in the copy buffer. The move,
            // copy and delete items need a current selection.
            barbtnModuleClear.Enabled = _CSeriesBusChildList.Count > 0;

            //複製模組
            barbtnModuleCopy.Enabled = selectModuleList.Count > 0;
            barbtnModulePaste.Enabled = _CSeriesBusChildList_Copy.Count > 0;

            //刪除模組
            barbtnModuleDelete.Enabled = selectModuleList.Count > 0;
            #endregion

            OfflineModulePopupMenu.AddItems(new BarItem[] { barbtnModuleFunc, barbtnAddCoupler, barbtnAddDI, barbtnAddDQ, barbtnAddAI, barbtnAddAQ, barbtnAddTempeature, barbtnAddSerial, barbtnAddHighSpeedCount });
            OfflineModulePopupMenu.ShowPopup(OfflineModuleBarManager, moduleTreeList.PointToScreen(point));
        }

        /// <summary>
        /// Moves the selected block one slot up or down. The move helpers signal a refused move by
        /// throwing, which is caught below and logged as one warning. After the move the tree is
        /// refreshed and the same records are selected again, with focus on the block's leading
        /// record.
        /// </summary>
        private void OfflineMoveModule(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Each selected node's Id is used as the index of its record in the list, so this
                // lookup relies on node Ids following the list order of the bound records.
                var selectedIndexSet = selectModuleList.Select(s => s.Id).ToHashSet();
                List<CSeriesBusChild> _BusChildList_Select = _CSeriesBusChildList.Where((x, i) => selectedIndexSet.Contains(i)).ToList();

                // Allowed selections are either all sub-modules, or a set in which every selected
                // sub-module has its serial parent selected too. A sub-module picked together with
                // an unrelated main module is rejected.
                bool isSubModule = _BusChildList_Select.All(x => x.Name.Contains("Sub"));
                var parentIDs = _BusChildList_Select.Where(x => x.Name.Contains("Sub")).Select(x => x.ParentID);
                var sp01tIDs = new HashSet<string>(_BusChildList_Select.Where(x => x.Name == "GF2-SP01T").Select(x => x.ID));
                if (!isSubModule && parentIDs.Any(id => !sp01tIDs.Contains(id)))
                    throw new InvalidOperationException();

                // IDs are taken before the move because positions change. They let the same
                // records be reselected afterwards.
                List<string> selectedIDs = _BusChildList_Select.Select(m => m.ID).ToList();
                if (e.Item.Caption == tempLangModel.OfflineMoveUp)
                {
                    OfflineMoveUp(_BusChildList_Select);
                }
                else if (e.Item.Caption == tempLangModel.OfflineMoveDown)
                {
                    OfflineMoveDown(_BusChildList_Select);
                }

                string focusKey = string.Empty;
                // Focus goes to whichever selected record now sits highest after a move up, or
                // lowest after a move down, so repeated clicks keep the leading edge in view.
                if (e.Item.Caption == tempLangModel.OfflineMoveUp)
                    focusKey = selectedIDs.OrderBy(id => _CSeriesBusChildList.FindIndex(n => n.ID == id)).First();
                else if (e.Item.Caption == tempLangModel.OfflineMoveDown)
                    focusKey = selectedIDs.OrderByDescending(id => _CSeriesBusChildList.FindIndex(n => n.ID == id)).First();
                ModuleListRefresh();
                FocusAndReselect(selectedIDs, focusKey);
                moduleTreeList.Focus();

            }
            catch
            {
                // Any exception lands here, including the deliberate refusals and index errors
                // inside the helpers, and all of them produce the same warning.
                PrintLog(LogLevel.WARNING, m_ProjectMessage_Model.MessageInfo_10);
            }
            // The project is marked as changed even when the move was refused.
            FmMain.IsChangeValue = true;
        }

        /// <summary>
        /// Moves the block one slot up. Sub-modules move inside their own group and are renumbered
        /// from 1. Main modules move above the previous main module or above the previous serial
        /// group as a whole, and all main modules are then renumbered from 0.
        /// </summary>
        private void OfflineMoveUp(List<CSeriesBusChild> _BusChildList_Select)
        {
            if (_BusChildList_Select.All(x => x.Name.Contains("Sub")))
            {
                var firstModule = _BusChildList_Select[0];
                // A sub-module may not move above the entry right before it when that entry's name
                // contains one of these texts. This keeps it below its serial parent and below the
                // fixed status, polling, control and error entries.
                string[] blocked = { "SP01T", "SubM_Status", "SubM_Polling_Time", "SubM_Control_Output", "SubM_ErrorInfo" };
                // Index of the first selected sub-module before removal. Inserting at one less
                // puts the block one place higher: with A at 4 and B at 5, selecting B removes it
                // and reinserts it at 4, giving B, A.
                int insertIndex = _CSeriesBusChildList.FindIndex(m => m.ID == firstModule.ID);
                if (blocked.Any(t => _CSeriesBusChildList[insertIndex - 1].Name.IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0))
                    throw new Exception();

                for (int i = 0; i < _BusChildList_Select.Count; i++)
                {
                    _CSeriesBusChildList.Remove(_BusChildList_Select[i]);
                }
                _CSeriesBusChildList.InsertRange(insertIndex - 1, _BusChildList_Select);
                // Sub-modules of the same parent get station IDs 1, 2, 3 in their new list order.
                var sameGroup = _CSeriesBusChildList.FindAll(m => m.ParentID == firstModule.ParentID);
                for (int i = 0; i < sameGroup.Count; i++)
                {
                    sameGroup[i].ModbusID = Convert.ToString(i + 1);
                }

            }
            else
            {
                var firstModule = _BusChildList_Select[0];
                var firstIndex = _CSeriesBusChildList.FindIndex(m => m.ID == firstModule.ID);
                // Index 0 is the coupler and index 1 is the first I/O slot, so a block starting
                // there cannot move up.
                if (firstIndex <= 1)
                    throw new Exception();
                for (int i = 0; i < _BusChildList_Select.Count; i++)
                {
                    _CSeriesBusChildList.Remove(_BusChildList_Select[i]);
                }
                // The entry just above the block, looked up after removal. When it is a
                // sub-module, the block must land above that sub-module's whole serial group, so
                // the insert point jumps to the parent's index. For example, coupler 0, serial
                // module 1, its sub-modules 2 and 3, and a selected I/O module at 4: the insert
                // point becomes 1, and the I/O module ends up before the serial module.
                int insertIndex = firstIndex - 1;
                if (_CSeriesBusChildList[insertIndex].Name.IndexOf("Sub", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    string parentId = _CSeriesBusChildList[insertIndex].ParentID;
                    int logicalParentIndex = _CSeriesBusChildList.FindIndex(m => m.ID == parentId);
                    if (logicalParentIndex >= 0)
                    {
                        insertIndex = logicalParentIndex;
                    }
                    else
                    {
                        // Fallback when the parent record cannot be found: step upward until the
                        // entry is no longer a sub-module.
                        while (_CSeriesBusChildList[insertIndex].Name.IndexOf("Sub", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            insertIndex--;
                        }
                    }
                }
                _CSeriesBusChildList.InsertRange(insertIndex, _BusChildList_Select);
                // Main modules, coupler included, are renumbered 0, 1, 2 in list order, so the
                // coupler keeps station 0.
                var mainModules = _CSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub"));
                for (int i = 0; i < mainModules.Count; i++)
                {
                    mainModules[i].ModbusID = Convert.ToString(i);
                }
            }
        }

        /// <summary>
        /// Moves the block one slot down, mirroring OfflineMoveUp: sub-modules stay within their
        /// group, and main modules hop over a following serial group as a whole.
        /// </summary>
        private void OfflineMoveDown(List<CSeriesBusChild> _BusChildList_Select)
        {
            if (_BusChildList_Select.All(x => x.Name.Contains("Sub")))
            {
                // The fixed status, polling, control and error entries cannot be moved down.
                string[] blocked = { "SubM_Status", "SubM_Polling_Time", "SubM_Control_Output", "SubM_ErrorInfo" };
                if (!_BusChildList_Select.All(s => !blocked.Any(t => s.Name.IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0)))
                {
                    throw new Exception();
                }
                var sameGroup = _CSeriesBusChildList.FindAll(m => m.ParentID == _BusChildList_Select[0].ParentID);
                int firstIndex = _CSeriesBusChildList.FindIndex(m => m.ID == _BusChildList_Select[0].ID);
                // If the last selected record is already last in its group, the move is refused.
                if (sameGroup.FindIndex(m => m.ID == _BusChildList_Select[_BusChildList_Select.Count - 1].ID) == sameGroup.Count - 1)
                    throw new Exception();
                for (int i = 0; i < _BusChildList_Select.Count; i++)
                {
                    _CSeriesBusChildList.Remove(_BusChildList_Select[i]);
                }
                // After removal, the record that followed the block slides into firstIndex, so
                // inserting at firstIndex + 1 puts the block after it. Example: S1 at 6, S2 at 7,
                // S3 at 8, with S2 selected, gives S1, S3, S2.
                _CSeriesBusChildList.InsertRange(firstIndex + 1, _BusChildList_Select);
                sameGroup = _CSeriesBusChildList.FindAll(m => m.ParentID == _BusChildList_Select[0].ParentID);
                for (int i = 0; i < sameGroup.Count; i++)
                {
                    sameGroup[i].ModbusID = Convert.ToString(i + 1);
                }

            }
            else
            {
                int firstIndex = _CSeriesBusChildList.FindIndex(m => m.ID == _BusChildList_Select[0].ID);
                int lastIndex = _CSeriesBusChildList.FindIndex(m => m.ID == _BusChildList_Select[_BusChildList_Select.Count - 1].ID);
                // A block ending at the coupler or at the very end of the list cannot move down.
                if (lastIndex == 0 || lastIndex == _CSeriesBusChildList.Count - 1)
                    throw new Exception();
                for (int i = 0; i < _BusChildList_Select.Count; i++)
                {
                    _CSeriesBusChildList.Remove(_BusChildList_Select[i]);
                }
                int insertIndex = firstIndex + 1;
                // When the record now after the block's old position is a serial module, the
                // insert point moves past all of its sub-modules. Example: I/O at 1, serial at 2,
                // its sub-modules at 3 and 4: removing the I/O puts the serial module at 1, the
                // walk stops at 4, and the I/O module lands after the whole group.
                if (_CSeriesBusChildList[firstIndex].Name.IndexOf("SP01T", StringComparison.OrdinalIgnoreCase) >= 0 && insertIndex < _CSeriesBusChildList.Count)
                {
                    while (_CSeriesBusChildList[insertIndex].Name.IndexOf("Sub", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        insertIndex += 1;
                        // Stops at the end of the list so the index never passes Count.
                        if (insertIndex == _CSeriesBusChildList.Count) break;
                    }
                }
                _CSeriesBusChildList.InsertRange(insertIndex, _BusChildList_Select);
                var mainModules = _CSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub"));
                for (int i = 0; i < mainModules.Count; i++)
                {
                    mainModules[i].ModbusID = Convert.ToString(i);
                }
            }
        }

        /// <summary>
        /// Restores a multi-selection by record key and focuses one node. The updates are batched
        /// so the tree repaints once. Setting FocusedNode raises the focus handler, which refreshes
        /// the diagram selection and the settings panel.
        /// </summary>
        private void FocusAndReselect(IList<string> keysToSelect, string focusKey)
        {
            if (moduleTreeList == null || keysToSelect == null || keysToSelect.Count == 0)
                return;

            moduleTreeList.BeginUpdate();
            try
            {
                moduleTreeList.ClearSelection();
                TreeListNode focusNode = null;

                for (int i = 0; i < keysToSelect.Count; i++)
                {
                    var key = keysToSelect[i];
                    var node = moduleTreeList.FindNodeByKeyID(key);
                    if (node != null)
                    {
                        moduleTreeList.SelectNode(node);

                        if (key == focusKey)
                            focusNode = node;
                    }
                }

                if (focusNode == null)
                    focusNode = moduleTreeList.FindNodeByKeyID(focusKey);

                if (focusNode != null)
                {
                    moduleTreeList.FocusedNode = focusNode;
                    // Scrolls so the focused node is visible after the list has been reordered.
                    moduleTreeList.MakeNodeVisible(focusNode);
                }
            }
            finally
            {
                moduleTreeList.EndUpdate();
            }
        }

        /// <summary>
        /// Adds the module named by the clicked catalogue item at the end of the list. The limit
        /// check counts existing main modules, so with 30 already present the add is still allowed
        /// and makes 31, while 31 present blocks it. A byte-limit overflow only warns. The new node
        /// is then focused, which opens its settings panel.
        /// </summary>
        private void OfflineAddModule(object sender, ItemClickEventArgs e)
        {
            // The record is built before the limit check, so its station ID already reflects the
            // current count.
            CSeriesBusChild addModule = InitBusChild(e.Item.Caption);
            if (_CSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub")).Count is int mainModules && mainModules > 30)
            {
                PrintLog(LogLevel.WARNING, m_LocalMessage_Model.MessageInfo_82 + mainModules.ToString());
                return;
            }
            _CSeriesBusChildList.Add(addModule);
            string byteMessage = TotalByteCheck();
            if (byteMessage != string.Empty)
            {
                FmMain.IsOverByteLimit = true;
                PrintLog(LogLevel.WARNING, byteMessage);
            }
            PowerInfoGet();
            ModuleListRefresh();
            if (_CSeriesBusChildList.Count > 0)
            {
                // Focusing the new node goes through the focus handler, so the new module's
                // picture is selected and its panel shown.
                moduleTreeList.FocusedNode = moduleTreeList.FindNodeByFieldValue("ID", addModule.ID);
            }
            FmMain.IsChangeValue = true;
        }

        /// <summary>
        /// Builds a new record with a unique ID and default settings for its family. Its station ID
        /// is the current count of main modules: with a coupler and two I/O modules already
        /// present, the next one gets "3", because the coupler holds 0.
        /// </summary>
        private CSeriesBusChild InitBusChild(string moduleName)
        {
            CSeriesBusChild initBusChild = new CSeriesBusChild();
            var mainModules = _CSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub"));
            initBusChild = new CSeriesBusChild
            {
                //該模組ID唯一
                ID = Guid.NewGuid().ToString("N"),
                ModbusID = mainModules.Count.ToString(),
                Name = moduleName,
            };

            // A coupler hangs off the bus GUID, and its feature support is looked up for the
            // coupler alone. Any other module hangs off the first record and is looked up against
            // that coupler's name, so the list must already contain the coupler, which the popup
            // menu ensures.
            if (moduleName.Contains("GF2-C"))
            {
                initBusChild.ParentID = EditBusGuid;
                initBusChild.featureSupportResult_Model = ModuleFeatureManager.Instance.GetCouplerSupport(moduleName, "default");
            }
            else
            {
                initBusChild.ParentID = _CSeriesBusChildList[0].ID;     //連接線的ID
                initBusChild.featureSupportResult_Model = ModuleFeatureManager.Instance.GetFeatureSupport(moduleName, "default", _CSeriesBusChildList[0].Name, "default");
            }

            if (moduleName.Contains("GF2-C"))
            {
                // Adding a coupler also sets the project coupler name that TotalByteCheck reads.
                FmMain.CurrentProjectCouplerName = moduleName;
                // SlotID is the total record count, sub-modules included, at the moment of
                // creation, stored as a string. The hardware, firmware and serial-number fields
                // start empty until a device read fills them.
                initBusChild.CurrentCouplerModel = new Fentavex.idesigner.Models.Modules.Coupler_Model
                {
                    SlotID = _CSeriesBusChildList.Count.ToString(),
                    ModuleName = moduleName,
                    DeviceName = "",
                    SystemStayTime = 0,
                    RecoverEnable = FeatureState.Disable,
                    EthernetIP = "192.168.1.20",
                    EthernetMask = "255.255.255.0",
                    EthernetGateway = "192.168.1.20",
                    EthernetMAC = "00:00:00:00:00:00",
                    HardwareVersion = string.Empty,
                    FirmwareVersion = string.Empty,
                    SerialNumber = string.Empty
                };
            }
            else if (moduleName.Contains("GF2-D"))
            {
                initBusChild.CurrentDigitalModel = new Fentavex.idesigner.Models.Modules.Digital_Model
                {
                    SlotID = _CSeriesBusChildList.Count.ToString(),
                    ModuleName = moduleName,
                    HardwareVersion = string.Empty,
                    FirmwareVersion = string.Empty,
                    SerialNumber = string.Empty
                };
            }
            else if (moduleName.Contains("GF2-A"))
            {
                // Analog defaults cover four channels, so each per-channel list holds four
                // entries.
                initBusChild.CurrentAnalogModel = new Fentavex.idesigner.Models.Modules.Analog_Model
                {
                    SlotID = _CSeriesBusChildList.Count.ToString(),
                    ModuleName = moduleName,

                    AnalogVoltageMode = new List<byte?> { 1, 1, 1, 1 },
                    AnalogCurrentMode = 1,
                    Offset = new List<short?> { 0, 0, 0, 0 },
                    UpperLimit = new List<short?> { 30000, 30000, 30000, 30000 },
                    LowerLimit = new List<short?> { 0, 0, 0, 0 },
                    HardwareVersion = string.Empty,
                    FirmwareVersion = string.Empty,
                    SerialNumber = string.Empty
                };
            }
            else if (moduleName == "GF2-RT01T" || moduleName == "GF2-TC01T")
            {
                // Four-channel defaults for the two temperature modules, one entry per channel in
                // each list.
                initBusChild.CurrentRTModel = new Fentavex.idesigner.Models.Modules.RT_Model
                {
                    SlotID = _CSeriesBusChildList.Count.ToString(),
                    ModuleName = moduleName,
                    ResistanceModeList = new List<byte?> { 1, 1, 1, 1 },
                    SensorType = new List<byte?> { 2, 2, 2, 2 },
                    ResistanceMode = 0,
                    WiringMode = 2,
                    TemperatureUnit = 0,
                    Offset = new List<short?> { 0, 0, 0, 0 },
                    HardwareVersion = string.Empty,
                    FirmwareVersion = string.Empty,
                    SerialNumber = string.Empty
                };
            }
            else if (moduleName == "GF2-HC01T")
            {
                // The first high-speed counter variant starts with two identical channel settings.
                initBusChild.CurrentHCModel = new Fentavex.idesigner.Models.Modules.HC_Model
                {
                    SlotID = _CSeriesBusChildList.Count.ToString(),
                    ModuleName = moduleName,
                    InputSignType = 0,
                    ChannelSetting = new List<Fentavex.idesigner.Models.Modules.HC_ChannelSetting_Model>
                    {
                        new Fentavex.idesigner.Models.Modules.HC_ChannelSetting_Model()
                        {
                            CountMode = 0,
                            DefaultCount = 0,
                            EncoderMul = 2,
                            EncoderResolution = 1024,
                            EncoderFilterLevel = 2,
                            MeasureProty = new Fentavex.idesigner.Models.Modules.HC_MeasureProty_Model
                            {
                                Measurement1Type = 0,
                                Measurement2Type = 0,
                                SpeedMeasureUpdateInterval = 0,
                                Radius = 10,
                                Velocity = 1,
                                SinglePulseDistance = 0,
                                Measure1FloatingPointPrecision = 1,
                                Measure2FloatingPointPrecision = 1,
                            },
                        },
                        new Fentavex.idesigner.Models.Modules.HC_ChannelSetting_Model()
                        {
                            CountMode = 0,
                            DefaultCount = 0,
                            EncoderMul = 2,
                            EncoderResolution = 1024,
                            EncoderFilterLevel = 2,
                            MeasureProty = new Fentavex.idesigner.Models.Modules.HC_MeasureProty_Model
                            {
                                Measurement1Type = 0,
                                Measurement2Type = 0,
                                SpeedMeasureUpdateInterval = 0,
                                Radius = 10,
                                Velocity = 1,
                                SinglePulseDistance = 0,
                                Measure1FloatingPointPrecision = 1,
                                Measure2FloatingPointPrecision = 1,
                            },

                        },
                    },
                    HardwareVersion = string.Empty,
                    FirmwareVersion = string.Empty,
                    SerialNumber = string.Empty
                };
            }
            else if (moduleName == "GF2-HC02T")
            {
                // The second high-speed counter variant starts with one channel setting, two
                // digital-input function slots, four output modes and four compare tables of ten
                // entries each. Every entry starts at zero.
                initBusChild.CurrentHCModel = new Fentavex.idesigner.Models.Modules.HC_Model
                {
                    SlotID = _CSeriesBusChildList.Count.ToString(),
                    ModuleName = moduleName,
                    ChannelSetting = new List<Fentavex.idesigner.Models.Modules.HC_ChannelSetting_Model>
                    {
                        new Fentavex.idesigner.Models.Modules.HC_ChannelSetting_Model()
                        {
                            DefaultCount = 0,
                            EncoderMul = 2,
                            EncoderResolution = 1024,
                            EncoderFilterLevel = 2,
                            MeasureProty = new Fentavex.idesigner.Models.Modules.HC_MeasureProty_Model
                            {
                                Measurement1Type = 0,
                                Measurement2Type = 0,
                                SpeedMeasureUpdateInterval = 0,
                                Radius = 10,
                                Velocity = 1,
                                SinglePulseDistance = 0,
                                Measure1FloatingPointPrecision = 1,
                                Measure2FloatingPointPrecision = 1,
                            },
                        },
                    },
                    DIFuncList = new List<byte?> { 0, 0 },
                    DOMode = new List<Fentavex.idesigner.Models.Modules.HC_DOMode_Model>
                    {
                        new Fentavex.idesigner.Models.Modules.HC_DOMode_Model
                        {
                            ControlMode = 0,
                            DOIntSrc = 0,
                            DOIntStatus = 0
                        },
                        new Fentavex.idesigner.Models.Modules.HC_DOMode_Model
                        {
                            ControlMode = 0,
                            DOIntSrc = 0,
                            DOIntStatus = 0
                        },
                        new Fentavex.idesigner.Models.Modules.HC_DOMode_Model
                        {
                            ControlMode = 0,
                            DOIntSrc = 0,
                            DOIntStatus = 0
                        },
                        new Fentavex.idesigner.Models.Modules.HC_DOMode_Model
                        {
                            ControlMode = 0,
                            DOIntSrc = 0,
                            DOIntStatus = 0
                        },
                    },
                    DOCompare = new List<List<Fentavex.idesigner.Models.Modules.HC_DOCompare_Model>>
                    {
                        new List<Fentavex.idesigner.Models.Modules.HC_DOCompare_Model>()
                        {
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                        },
                        new List<Fentavex.idesigner.Models.Modules.HC_DOCompare_Model>()
                        {
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },

                        },
                        new List<Fentavex.idesigner.Models.Modules.HC_DOCompare_Model>()
                        {
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },

                        },
                        new List<Fentavex.idesigner.Models.Modules.HC_DOCompare_Model>()
                        {
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                            new Fentavex.idesigner.Models.Modules.HC_DOCompare_Model()
                            {
                                CompareValue = 0,
                                CompareCondition = 0,
                                OutputState = 0,
                                HoldingTime = 0,
                            },
                        },
                    },
                    HardwareVersion = string.Empty,
                    FirmwareVersion = string.Empty,
                    SerialNumber = string.Empty
                };
            }
            else if (moduleName == "GF2-SP01T")
            {
                // The serial module starts with three port configurations numbered 1 to 3 with
                // identical defaults, an empty sub-module list, zero sub-module counts and sizes,
                // and both validity flags set to true.
                initBusChild.CurrentModbusRTUModel = new Fentavex.idesigner.Models.Modules.ModbusRTU_Model
                {
                    IsPortSettingsCorrect = new List<bool>() { true, true, true },
                    IsSubFSettingsCorrect = true,
                    SlotID = _CSeriesBusChildList.Count.ToString(),
                    ModuleName = moduleName,
                    SubModuleInputCount = 0,
                    SubModuleOutputCount = 0,
                    SubModuleInputSize = 0,
                    SubModuleOutputSize = 0,
                    ModbusRTUSubModuleList = new List<Fentavex.idesigner.Models.Modules.SubModule_Model>() { },
                    ModbusRTUPortConfigList = new List<Fentavex.idesigner.Models.Modules.ModbusRTUPortConfig_Model>
                    {
                        new Fentavex.idesigner.Models.Modules.ModbusRTUPortConfig_Model()
                        {
                            Port = 1,
                            Mode = 1,
                            SerialMode = 0,
                            Format = 0,
                            BaudRate = 3,
                            DataInputHandleMode = 0,
                            DataOutputMode = 0,
                            CharPitch = 1,
                            CMDDelayTime = 100,
                            OutputModuleReturnTime = 0,
                            OutputModuleControlEnable = 0,
                            OutputModuleControlMode = 0,
                            PowerOnOutputModuleControlMode = 1,
                            SlaveID = 1,
                            ResponseTime = 50,
                            CMDResponseTimeout = 1000,
                            CommunicationReturnMode = 0,
                        },
                        new Fentavex.idesigner.Models.Modules.ModbusRTUPortConfig_Model()
                        {
                            Port = 2,
                            Mode = 1,
                            SerialMode = 0,
                            Format = 0,
                            BaudRate = 3,
                            DataInputHandleMode = 0,
                            DataOutputMode = 0,
                            CharPitch = 1,
                            CMDDelayTime = 100,
                            OutputModuleReturnTime = 0,
                            OutputModuleControlEnable = 0,
                            OutputModuleControlMode = 0,
                            PowerOnOutputModuleControlMode = 1,
                            SlaveID = 1,
                            ResponseTime = 50,
                            CMDResponseTimeout = 1000,
                            CommunicationReturnMode = 0,
                        },
                        new Fentavex.idesigner.Models.Modules.ModbusRTUPortConfig_Model()
                        {
                            Port = 3,
                            Mode = 1,
                            SerialMode = 0,
                            Format = 0,
                            BaudRate = 3,
                            DataInputHandleMode = 0,
                            DataOutputMode = 0,
                            CharPitch = 1,
                            CMDDelayTime = 100,
                            OutputModuleReturnTime = 0,
                            OutputModuleControlEnable = 0,
                            OutputModuleControlMode = 0,
                            PowerOnOutputModuleControlMode = 1,
                            SlaveID = 1,
                            ResponseTime = 50,
                            CMDResponseTimeout = 1000,
                            CommunicationReturnMode = 0,
                        }
                    },
                    HardwareVersion = string.Empty,
                    FirmwareVersion = string.Empty,
                    SerialNumber = string.Empty
                };

            }
            // For names that match no branch, the returned record carries only its ID, station ID,
            // name, parent and feature result.
            return initBusChild;
        }

        /// <summary>
        /// Fills in the voltage and current figures that the power panel shows, based on each main
        /// module's name. Sub-modules are skipped. Every main module gets voltage 24. A name
        /// missing from the switch keeps whatever SystemCurrent it already had.
        /// </summary>
        private void PowerInfoGet()
        {
            var mainModules = _CSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub"));
            foreach (var module in mainModules)
            {
                module.Voltage = 24;
                switch (module.Name)
                {
                    case "GF2-C001T":
                        module.SystemCurrent = 100;
                        break;
                    case "GF2-C002T":
                        module.SystemCurrent = 110;
                        break;
                    case "GF2-C003T":
                        module.SystemCurrent = 100;
                        break;
                    case "GF2-C004T":
                        module.SystemCurrent = 100;
                        break;
                    case "GF2-DI01T":
                        module.SystemCurrent = 24;
                        break;
                    case "GF2-DI02T":
                        module.SystemCurrent = 24;
                        break;
                    case "GF2-DQ01T":
                        module.SystemCurrent = 40;
                        break;
                    case "GF2-DQ02T":
                        module.SystemCurrent = 38;
                        break;
                    case "GF2-AI01T":
                        module.SystemCurrent = 22;
                        break;
                    case "GF2-AI02T":
                        module.SystemCurrent = 22;
                        break;
                    case "GF2-AQ01T":
                        module.SystemCurrent = 22;
                        break;
                    case "GF2-AQ02T":
                        module.SystemCurrent = 22;
                        break;
                    case "GF2-RT01T":
                        module.SystemCurrent = 100;
                        break;
                    case "GF2-TC01T":
                        module.SystemCurrent = 100;
                        break;
                    case "GF2-SP01T":
                        module.SystemCurrent = 30;
                        break;
                    case "GF2-HC01T":
                        module.SystemCurrent = 100;
                        break;
                    case "GF2-HC02T":
                        module.SystemCurrent = 35;
                        break;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before clearing. After clearing, the refresh draws the empty
        /// diagram and disables Upload All, and the overflow flag is reset because nothing is
        /// configured any more.
        /// </summary>
        private void OfflineClearModule(object sender, ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_31, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                OfflineClearModule();
                ModuleListRefresh();
                FmMain.IsOverByteLimit = false;
                FmMain.IsChangeValue = true;
            }
        }

        /// <summary>
        /// Empties the list in place, so the bus object that shares this list instance is emptied
        /// as well, and hides every panel. It does not refresh the tree, so callers follow it with
        /// ModuleListRefresh or rebind the tree.
        /// </summary>
        public void OfflineClearModule()
        {
            IsModuleNull = true;
            DeleteModuleList();
            CurFocusChild = null;
            _CSeriesBusChildList.Clear();
            lyCoupler.HideToCustomization();
            lyAnalog.HideToCustomization();
            lyDigital.HideToCustomization();
            lyDetailSP01T.HideToCustomization();
            lyDetailSubModule.HideToCustomization();
            lyRTD.HideToCustomization();
            lyDetailHC.HideToCustomization();
            ly_PowerInfo.HideToCustomization();
        }

        /// <summary>
        /// Validate first commits any value still being edited in a setting panel into its model,
        /// so the copy reflects it. Records are found by treating node Ids as list indexes, as in
        /// the move handler.
        /// </summary>
        private void OfflineCopyModule(object sender, ItemClickEventArgs e)
        {
            Validate();
            var selectedModules = _CSeriesBusChildList
                                 .Where((x, i) => selectModuleList.Select(s => s.Id).Contains(i));

            var parentIDs = selectedModules.Where(x => x.Name.Contains("Sub")).Select(x => x.ParentID);
            var sp01tIDs = new HashSet<string>(selectedModules.Where(x => x.Name == "GF2-SP01T").Select(x => x.ID));

            // Copying a sub-module without its serial parent is refused, because paste reattaches
            // sub-modules to the serial module copied just before them.
            if (parentIDs.Any(id => !sp01tIDs.Contains(id)))
            {
                PrintLog(LogLevel.WARNING, m_ProjectMessage_Model.MessageInfo_11);
                return;
            }
            // The buffer is replaced, not appended to, so each copy starts a new paste set.
            _CSeriesBusChildList_Copy.Clear();
            foreach (var m in selectedModules)
                _CSeriesBusChildList_Copy.Add(m);
        }

        /// <summary>
        /// 模組貼上功能
        /// </summary>
        private void OfflinePasteModule(object sender, ItemClickEventArgs e)
        {
            // Appends clones of the buffer at the end of the list. Main modules take station IDs
            // after the last existing main module, and sub-modules are renumbered from 1 under the
            // newly pasted serial module that precedes them.
            var mainModules = _CSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub"));

            // Example: with main modules at stations 0, 1 and 2, the first pasted main module
            // becomes 3. An empty list starts at 0, which is how a pasted coupler gets station 0.
            int GF2_CModbusID = 0;
            if (mainModules.Count > 0)
            {
                GF2_CModbusID = int.Parse(mainModules[mainModules.Count - 1].ModbusID) + 1;
            }

            // Across list and buffer there must be exactly one coupler. Zero means nothing could
            // attach to a coupler. More than one means a second coupler would be pasted.
            int GF2_CCount = _CSeriesBusChildList.Count(x => x.Name.Contains("GF2-C")) + _CSeriesBusChildList_Copy.Count(x => x.Name.Contains("GF2-C"));

            if (GF2_CCount == 0)
            {
                PrintLog(LogLevel.WARNING, m_ProjectMessage_Model.MessageInfo_5);
                return;
            }

            if (GF2_CCount > 1)
            {
                PrintLog(LogLevel.WARNING, m_ProjectMessage_Model.MessageInfo_7);
                return;
            }

            // The main-module limit here counts list and buffer together. For example, 25 existing
            // plus 6 copied gives 31 and is refused.
            if (_CSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub")).Count + _CSeriesBusChildList_Copy.FindAll(m => !m.Name.Contains("Sub")).Count is int mainModules2 && mainModules2 > 30)
            {
                PrintLog(LogLevel.WARNING, m_LocalMessage_Model.MessageInfo_82 + mainModules2.ToString());
                return;
            }

            // Records of every kind, sub-modules included, are capped at 64 after the paste.
            if (_CSeriesBusChildList.Count + _CSeriesBusChildList_Copy.Count is int totalModules && totalModules > 64)
            {
                PrintLog(LogLevel.WARNING, m_LocalMessage_Model.MessageInfo_83 + totalModules.ToString());
                return;
            }

            // The buffer keeps list order, so every sub-module follows the serial module it
            // belongs to. The sub-module counter restarts at 1 at each main module.
            int subModbusID = 1;
            string sp01tGuid = string.Empty;
            foreach (CSeriesBusChild copyModule in _CSeriesBusChildList_Copy)
            {
                CSeriesBusChild pasteSub;
                if (!copyModule.Name.Contains("Sub"))
                {
                    subModbusID = 1;
                    pasteSub = Clone(copyModule);
                    pasteSub.ModbusID = Convert.ToString(GF2_CModbusID++);
                    pasteSub.ID = Guid.NewGuid().ToString("N");
                    // Pasted main modules hang off the first record, which is the coupler. When
                    // the list is empty, the clone keeps the parent it was copied with.
                    if (_CSeriesBusChildList.Count > 0)
                    {
                        pasteSub.ParentID = _CSeriesBusChildList[0].ID;     //連接線的ID
                    }
                    if (copyModule.Name == "GF2-SP01T")
                    {
                        // The newly pasted serial module's ID becomes the parent of the
                        // sub-modules that follow it in the buffer.
                        sp01tGuid = pasteSub.ID;
                    }
                }
                else
                {
                    pasteSub = Clone(copyModule);
                    pasteSub.ModbusID = Convert.ToString(subModbusID++);
                    pasteSub.ID = Guid.NewGuid().ToString("N");
                    pasteSub.ParentID = sp01tGuid;     //連接線的ID
                }
                _CSeriesBusChildList.Add(pasteSub);
            }
            string byteMessage = TotalByteCheck();
            if (byteMessage != string.Empty)
            {
                FmMain.IsOverByteLimit = true;
                PrintLog(LogLevel.WARNING, byteMessage);
            }
            PowerInfoGet();
            ModuleListRefresh();
            FmMain.IsChangeValue = true;
        }

        /// <summary>
        /// Copies the name and parent, shares the feature-support result by reference, and clones
        /// each module model through its own Clone method. ID and station ID are left for the
        /// caller to assign.
        /// </summary>
        private static CSeriesBusChild Clone(CSeriesBusChild copyModule)
        {
            CSeriesBusChild cloneModule = new CSeriesBusChild
            {
                Name = copyModule.Name,
                ParentID = copyModule.ParentID,
                featureSupportResult_Model = copyModule.featureSupportResult_Model
            };
            if (copyModule.CurrentCouplerModel != null)
            {
                cloneModule.CurrentCouplerModel = (Fentavex.idesigner.Models.Modules.Coupler_Model)copyModule.CurrentCouplerModel?.Clone();
            }
            if (copyModule.CurrentDigitalModel != null)
            {
                cloneModule.CurrentDigitalModel = (Fentavex.idesigner.Models.Modules.Digital_Model)copyModule.CurrentDigitalModel?.Clone();
            }
            else if (copyModule.CurrentAnalogModel != null)
            {
                cloneModule.CurrentAnalogModel = (Fentavex.idesigner.Models.Modules.Analog_Model)copyModule.CurrentAnalogModel?.Clone();
            }
            else if (copyModule.CurrentRTModel != null)
            {
                cloneModule.CurrentRTModel = (Fentavex.idesigner.Models.Modules.RT_Model)copyModule.CurrentRTModel?.Clone();
            }
            else if (copyModule.CurrentHCModel != null)
            {
                cloneModule.CurrentHCModel = (Fentavex.idesigner.Models.Modules.HC_Model)copyModule.CurrentHCModel?.Clone();
            }
            else if (copyModule.CurrentModbusRTUModel != null)
            {
                cloneModule.CurrentModbusRTUModel = (Fentavex.idesigner.Models.Modules.ModbusRTU_Model)copyModule.CurrentModbusRTUModel?.Clone();
            }
            else if (copyModule.CurrentSubModuleModel != null)
            {
                cloneModule.CurrentSubModuleModel = (Fentavex.idesigner.Models.Modules.SubModule_Model)copyModule.CurrentSubModuleModel?.Clone();
            }
            return cloneModule;
        }

        /// <summary>
        /// Deletes the selected records. Deleting a serial module also takes its sub-modules.
        /// Remaining main modules are renumbered from 0 and each sub-module group from 1. An empty
        /// list afterwards is reset through OfflineClearModule.
        /// </summary>
        private void OfflineDeleteModule(object sender, ItemClickEventArgs e)
        {
            // The selection already includes descendants, because GetSelectedNodes adds every
            // child of a selected node.
            List<CSeriesBusChild> _BusChildList_Select = selectModuleList
                .Select(n => moduleTreeList.GetDataRecordByNode(n) as CSeriesBusChild)
                .Where(m => m != null)
                .ToList();
            if (_BusChildList_Select.Count == 0) return;
            try
            {
                List<CSeriesBusChild> childrenToRemove = new List<CSeriesBusChild>();
                // Sub-modules of each selected serial module are added to the delete set even when
                // they were not selected themselves.
                foreach (var sp01t in _BusChildList_Select.Where(m => !m.Name.Contains("Sub") && m.Name.Contains("GF2-SP01T")).ToList())
                {
                    List<CSeriesBusChild> subToRemove = _CSeriesBusChildList
                        .Where(m => m.Name.Contains("Sub") && m.ParentID == sp01t.ID)
                        .ToList();
                    childrenToRemove.AddRange(subToRemove);
                }
                List<CSeriesBusChild> finalToRemove = _BusChildList_Select.Union(childrenToRemove).Distinct().ToList();

                // Refuses a mix of main modules and sub-modules whose parent is staying. For
                // example, deleting an I/O module together with one sub-module of a serial module
                // that is kept shows a warning and deletes nothing.
                var CoexistMain = finalToRemove.Any(m => !m.Name.Contains("Sub"));
                var CoexistSub = finalToRemove.Any(sub => sub.Name.Contains("Sub") && !finalToRemove.Any(p => p.ID == sub.ParentID)) ? true : false;
                if (CoexistMain && CoexistSub)
                {
                    XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_49, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                foreach (CSeriesBusChild module in finalToRemove)
                {
                    _CSeriesBusChildList.Remove(module);
                }

                //更新站號-主模組
                var mainModules = _CSeriesBusChildList.Where(m => !m.Name.Contains("Sub")).ToList();
                // After removal, the remaining main modules are numbered 0, 1, 2 in list order, so
                // the coupler stays 0 when it remains.
                for (int i = 0; i < mainModules.Count; i++) mainModules[i].ModbusID = i.ToString();

                //更新該群站號-子模組
                foreach (var group in _CSeriesBusChildList.Where(m => m.Name.Contains("Sub")).GroupBy(m => m.ParentID).ToList())
                {
                    // Each parent's remaining sub-modules are numbered 1, 2, 3 in list order.
                    var target = group.ToList();
                    for (int j = 0; j < target.Count; j++) target[j].ModbusID = (j + 1).ToString();
                }

                PowerInfoGet();
                ModuleListRefresh();
                if (_CSeriesBusChildList.Count == 0)
                {
                    // Removing the last record also hides every panel and resets the focus, as
                    // Clear does.
                    OfflineClearModule();
                }
            }
            catch (Exception ex)
            {
                PrintLog(LogLevel.ERROR, ex.Message);
                moduleTreeList.RefreshDataSource();
            }
            // The project is marked as changed even if the delete was refused or threw.
            FmMain.IsChangeValue = true;
        }

        /// <summary>
        /// 関連模組編輯模組
        /// </summary>
        private void ModuleSettingsRefresh()
        {
            // Hides every setting panel, then restores the one matching the focused record's name
            // and loads that record's model into it. CurFocusChild must not be null here. The name
            // checks run in order, so prefix matches come before exact names and the sub-module
            // case comes last.
            lyCoupler.HideToCustomization();
            lyAnalog.HideToCustomization();
            lyDigital.HideToCustomization();
            lyDetailSP01T.HideToCustomization();
            lyDetailSubModule.HideToCustomization();
            lyDetailHC.HideToCustomization();
            lyRTD.HideToCustomization();
            string ModuleDetail = CurFocusChild.Name;
            if (ModuleDetail.Contains("GF2-C"))
            {
                lyCoupler.RestoreFromCustomization(gpModuleSetting);
                ucCoupler_Plus.InitializeInfo(CurFocusChild.CurrentCouplerModel);
                ucCoupler_Plus.LoadModelDataToGridView();
            }
            else if (ModuleDetail.Contains("GF2-D"))
            {
                lyDigital.RestoreFromCustomization(gpModuleSetting);
                ucDigital_Plus.InitializeInfo(CurFocusChild.CurrentDigitalModel);
                ucDigital_Plus.LoadModelDataToGridView();
            }
            else if (ModuleDetail.Contains("GF2-A"))
            {
                lyAnalog.RestoreFromCustomization(gpModuleSetting);
                ucAnalog_Plus.InitializeInfo(CurFocusChild.CurrentAnalogModel);
                ucAnalog_Plus.LoadModelDataToGridView();
            }
            else if (ModuleDetail == "GF2-RT01T" || ModuleDetail == "GF2-TC01T")
            {
                lyRTD.RestoreFromCustomization(gpModuleSetting);
                ucRTD_Plus.InitializeInfo(CurFocusChild.CurrentRTModel);
                ucRTD_Plus.LoadModelDataToGridView();
            }
            else if (ModuleDetail == "GF2-HC01T" || ModuleDetail == "GF2-HC02T")
            {
                lyDetailHC.RestoreFromCustomization(gpModuleSetting);
                ucHC_Plus.InitializeInfo(CurFocusChild.CurrentHCModel);
                ucHC_Plus.LoadModelDataToGridView();
            }
            else if (ModuleDetail == "GF2-SP01T")
            {
                lyDetailSP01T.RestoreFromCustomization(gpModuleSetting);
                ucSP01T_Plus.InitializeInfo(CurFocusChild.CurrentModbusRTUModel);
                // The serial panel receives the records whose parent is the focused module. The
                // focus handler has just set the project GUID to that module's ID.
                ucSP01T_Plus.InitializeSubModuleList(_CSeriesBusChildList.FindAll(x => x.ParentID == FmMain.CurrentProjectGUID));
                ucSP01T_Plus.LoadModelDataToGridView();
            }
            else if (ModuleDetail.Contains("Sub"))
            {
                lyDetailSubModule.RestoreFromCustomization(gpModuleSetting);
                // A sub-module panel needs its parent's serial settings and its sibling list in
                // addition to its own model. The parent is looked up by the sub-module's ParentID.
                ucSubModule_Plus.InitializeModbusRTUInfo(_CSeriesBusChildList.Find(x => x.ID == CurFocusChild.ParentID).CurrentModbusRTUModel);
                ucSubModule_Plus.InitializeSubModuleList(_CSeriesBusChildList.FindAll(x => x.ParentID == CurFocusChild.ParentID));
                ucSubModule_Plus.InitializeInfo(CurFocusChild.CurrentSubModuleModel);
                ucSubModule_Plus.LoadModelDataToGridView();
            }

            ly_PowerInfo.HideToCustomization();
            // The power panel is shown only when records exist and receives only the main modules.
            if (_CSeriesBusChildList.Count > 0)
            {
                ly_PowerInfo.RestoreFromCustomization(gpPowerInfo);
                ucPowerInfo.InitializeInfo<CSeriesBusChild>(_CSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub")));
            }

            // Button states depend on the focus just set, so they are updated last.
            EnableAllControl();
        }

        /// <summary>
        /// 功能表左框被選概念
        /// </summary>
        private void ModuleTreeList_SelectionChanged(object sender, EventArgs e)
        {
            // The list is rebuilt from scratch from the tree's currently selected nodes on every
            // selection change.
            selectModuleList.Clear();
            foreach (TreeListNode nodeSelected in moduleTreeList.GetNodeList().Where(x => x.IsSelected))
            {
                GetSelectedNodes(selectModuleList, nodeSelected);
            }
        }

        /// <summary>
        /// Adds the node and then, recursively, all its children, skipping any already collected.
        /// Selecting a serial module therefore also collects its sub-modules, and selecting both
        /// parent and child adds the child once.
        /// </summary>
        private void GetSelectedNodes(List<TreeListNode> nodeList, TreeListNode node)
        {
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

        /// <summary>
        /// Opens the sub-module manager for the focused serial module. Validate first commits
        /// pending panel edits. On OK, the list is read back from the first bus in the main form's
        /// list, which the dialog is expected to have updated, and focus returns to the serial
        /// module.
        /// </summary>
        public void SubModuleManager()
        {
            Validate();
            FmSubModuleManager fmSubModuleManager = new FmSubModuleManager();
            string SP01TGUID = FmMain.CurrentProjectGUID;
            fmSubModuleManager.IniGUID(SP01TGUID);
            fmSubModuleManager.IniModuleList(_CSeriesBusChildList);
            fmSubModuleManager.IniLanguage(m_CurrentLanguage);
            if (fmSubModuleManager.ShowDialog() == DialogResult.OK)
            {
                _CSeriesBusChildList = FmMain.m_CSeriesProjectBus[0].CSeriesBusChildList;
                moduleTreeList.DataSource = _CSeriesBusChildList;
                moduleTreeList.RefreshDataSource();
                moduleTreeList.ExpandAll();
                // The serial module is looked up by the ID saved before the dialog opened, so
                // focus lands on it even if the list instance changed.
                var targetModule = _CSeriesBusChildList.Find(m => m.ID == SP01TGUID);
                moduleTreeList.FocusedNode = moduleTreeList.FindNodeByFieldValue("ID", targetModule.ID);
            }
        }

        /// <summary>
        /// Builds the tag table from the current records in the current language and stores it on
        /// the bus before the dialog opens, so the dialog can read it from this control.
        /// </summary>
        public void TagInfomation()
        {
            _CSeriesBus.TagInfo = Tag_Info.TagInfoGet(_CSeriesBusChildList, m_CurrentLanguage);
            FmTagInfo fm = new FmTagInfo();
            fm.IniLanguage(m_CurrentLanguage);
            fm.IniArticlePlus(this);
            fm.ShowDialog();
        }

        /// <summary>
        /// Reads the local index of configuration files and shows the versions available for the
        /// first record's product. It then takes the newest entry for the project coupler whose
        /// version does not exceed the chosen one. That archive is wrapped in a new zip at the
        /// place the user picks.
        /// </summary>
        public void ConfigurationFileDownload()
        {
            string targetVersion = string.Empty;
            string localJsonPath = Application.StartupPath + "\\xml\\localconfigurationfile\\NewestConfigurationFileInfo.json";
            string jsonContent = File.ReadAllText(localJsonPath);
            List<LocalConfigurationFileInfo_Model> localList = System.Text.Json.JsonSerializer.Deserialize<List<LocalConfigurationFileInfo_Model>>(jsonContent);
            var selectedChild = _CSeriesBusChildList[0];
            FmConfigurationFileSelect ucSelect = new FmConfigurationFileSelect();
            ucSelect.IniConfigurationFileInfoList(localList.FindAll(m => m.ProductName == selectedChild.Name));
            ucSelect.IniLanguage(m_CurrentLanguage);
            if (ucSelect.ShowDialog() == DialogResult.OK)
            {
                targetVersion = ucSelect.SelectedVersion;
            }
            else
            {
                return;
            }

            // Versions compare as number triples. For example, with the choice 1.3 and entries
            // 1.2.5 and 1.4, 1.2.5 is taken, because (1,2,5) is not above (1,3,0) and is the
            // highest such entry.
            var current = ToVersionTuple(targetVersion);
            var candidates = localList
                .Where(a => a.ProductName == FmMain.CurrentProjectCouplerName && ToVersionTuple(a.Version).CompareTo(current) <= 0).ToList();
            var target = candidates.OrderByDescending(a => ToVersionTuple(a.Version)).FirstOrDefault();

            // The source archive name is the product name and version joined by an underscore,
            // under the local series folder.
            m_SourcePath = Application.StartupPath + "\\xml\\localconfigurationfile\\CSeries\\" + target.ProductName + "_" + target.Version + ".zip";
            m_DownloadPath = GetDownloadPath();

            // A cancelled save dialog ends the download without a message.
            if (m_DownloadPath == null) return;

            try
            {
                // FileMode.Create overwrites an existing file. The new zip holds one entry, the
                // source archive stored under its own file name.
                using (FileStream zipToOpen = new FileStream(m_DownloadPath, FileMode.Create))
                {
                    using (ZipArchive zip = new ZipArchive(zipToOpen, ZipArchiveMode.Create))
                    {
                        zip.CreateEntryFromFile(m_SourcePath, Path.GetFileName(m_SourcePath));
                    }
                }
                XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_67, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_69, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Splits on dots and pads missing parts with zero, so "2.1" becomes (2,1,0). Tuples
        /// compare part by part from the left. A part that is not an integer makes int.Parse throw.
        /// </summary>
        private static (int major, int minor, int patch) ToVersionTuple(string version)
        {
            int[] n = version.Split('.').Select(int.Parse).ToArray();
            return (n.Length > 0 ? n[0] : 0, n.Length > 1 ? n[1] : 0, n.Length > 2 ? n[2] : 0);
        }
        /// <summary>
        /// Returns null when the user cancels. The suggested name reuses the source archive's base
        /// name.
        /// </summary>
        private string GetDownloadPath()
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "ZIP (*.zip)|*.zip";
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.FileName = Path.GetFileNameWithoutExtension(m_SourcePath) + ".zip";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    return saveFileDialog.FileName;
                }
                return null;
            }
        }

        public void ExportEDSFile()
        {

        }
        #endregion

        #region Online Edit
        /// <summary>
        /// Connects, makes sure the device is stopped, and reads its modules. On success, the list
        /// is replaced with the device's configuration. The device is disconnected and the online
        /// log cleared whether or not the read worked.
        /// </summary>
        public List<CSeriesBusChild> DownloadAll()
        {
            if (!GetOnlineBus())
            {
                PrintLog(LogLevel.ERROR, m_ProjectMessage_Model.MessageInfo_20);
            }
            else
            {
                IniModuleList(m_CSeriesOnlineArticle.ExportToProject());
                PrintLog(LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_19);
            }

            m_CSeriesOnlineArticle.DeviceDisConnect(true);
            m_CSeriesOnlineArticle.m_Log.Clear();
            return _CSeriesBusChildList;
        }

        /// <summary>
        /// CheckConsistent connects, compares the device with the list, asks the user, and leaves
        /// its answer in the main form's uploading flag. When the answer is yes, SaveAll starts,
        /// and this method polls every 100 ms until the flag is false, blocking the calling thread
        /// meanwhile. The result flag then chooses the success or failure message.
        /// </summary>
        public void UploadAll()
        {
            CheckConsistent(m_ProjectMessage_Model.MessageInfo_22);
            if (FmMain.uploading)
            {
                m_CSeriesOnlineArticle.SaveAll();
                while (FmMain.uploading)
                {
                    Thread.Sleep(100);
                }
                if (FmMain.uploadSuccessfully)
                {
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_17, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.None);
                    PrintLog(LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_17);
                }
                else
                {
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_18, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.None);
                    PrintLog(LogLevel.ERROR, m_ProjectMessage_Model.MessageInfo_18);
                }
            }
            else
            {
                PrintLog(LogLevel.ERROR, m_ProjectMessage_Model.MessageInfo_18);
            }
            m_CSeriesOnlineArticle.DeviceDisConnect(true);
            m_CSeriesOnlineArticle.m_Log.Clear();

        }

        /// <summary>
        /// Reads the whole device but replaces only the focused module. Its online counterpart is
        /// matched by name and station ID. A refused or failed read, a mismatched configuration or
        /// no match logs an error and leaves the list unchanged.
        /// </summary>
        public void DownloadSingle()
        {
            if (!GetOnlineBus() || !m_CSeriesOnlineArticle.CheckConsistent(_CSeriesBusChildList))
            {
                PrintLog(LogLevel.ERROR, m_ProjectMessage_Model.MessageInfo_20);
            }
            else
            {
                string moduleName = CurFocusChild.Name;
                // The index is taken before any removal. Sub-modules always sit after their serial
                // parent, so removing them does not shift it.
                int targetModuleIndex = _CSeriesBusChildList.IndexOf(CurFocusChild);
                List<CSeriesBusChild> temp = m_CSeriesOnlineArticle.ExportToProject();
                CSeriesBusChild newModule = temp.FirstOrDefault(x => x.Name == moduleName && x.ModbusID == CurFocusChild.ModbusID);
                if (newModule == null)
                {
                    PrintLog(LogLevel.ERROR, m_ProjectMessage_Model.MessageInfo_20);
                }
                else
                {
                    if (moduleName == "GF2-SP01T")
                    {
                        // For a serial module the old sub-modules are dropped, and the device's
                        // sub-modules are inserted right after it. Their ParentID still points to
                        // the online record, which takes the old record's place below, so the link
                        // holds.
                        _CSeriesBusChildList.RemoveAll(x => x.ParentID == CurFocusChild.ID);
                        _CSeriesBusChildList.InsertRange(targetModuleIndex + 1, temp.FindAll(x => x.ParentID == newModule.ID));
                    }
                    // The online record keeps the local parent link and takes over the list
                    // position of the module it replaces.
                    newModule.ParentID = CurFocusChild.ParentID;
                    _CSeriesBusChildList[targetModuleIndex] = newModule;
                    PrintLog(LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_19);
                }

            }
            m_CSeriesOnlineArticle.DeviceDisConnect(true);
            m_CSeriesOnlineArticle.m_Log.Clear();

        }

        /// <summary>
        /// Same flow as UploadAll for the focused module only. The confirmation text includes that
        /// module's station ID.
        /// </summary>
        public void UploadSingle()
        {
            CheckConsistent(m_ProjectMessage_Model.MessageInfo_28 + CurFocusChild.ModbusID + m_ProjectMessage_Model.MessageInfo_29);

            if (FmMain.uploading)
            {
                m_CSeriesOnlineArticle.Save();
                while (FmMain.uploading)
                {
                    Thread.Sleep(100);
                }
                if (FmMain.uploadSuccessfully)
                {
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_26, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.None);
                    PrintLog(LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_26);
                }
                else
                {
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_30, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.None);
                    PrintLog(LogLevel.ERROR, m_ProjectMessage_Model.MessageInfo_27);
                }
            }
            else
            {
                PrintLog(LogLevel.ERROR, m_ProjectMessage_Model.MessageInfo_27);
            }
            m_CSeriesOnlineArticle.DeviceDisConnect(true);
            m_CSeriesOnlineArticle.m_Log.Clear();

        }

        /// <summary>
        /// Runs the connection steps in order and returns false at the first failure: set up the
        /// service, connect, check that the device is stopped, and read the slave information. A
        /// running device is stopped only if the user agrees. Declining counts as failure.
        /// </summary>
        private bool GetOnlineBus()
        {
            m_CSeriesOnlineArticle.IniService();

            //Device is connected
            if (!m_CSeriesOnlineArticle.ProjectDeviceConnect())
            {
                return false;
            }
            //Is module stop
            if (!m_CSeriesOnlineArticle.ProjectGetSystemIsStop())
            {
                if (XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_23, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    if (!m_CSeriesOnlineArticle.ProjectSetSystemStop())
                        return false;
                }
                else
                {
                    return false;
                }
            }
            //Get Information
            if (!m_CSeriesOnlineArticle.ProjectGetSlaveInfo())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validate commits pending panel edits before the comparison. The checks short-circuit: no
        /// connection or a mismatch skips the confirmation dialog. Only a yes from the user after
        /// both checks pass sets the shared uploading flag to true.
        /// </summary>
        void CheckConsistent(string msg)
        {
            Validate();
            if (!GetOnlineBus() || !m_CSeriesOnlineArticle.CheckConsistent(_CSeriesBusChildList) || XtraMessageBox.Show(msg, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
            {
                FmMain.uploading = false;
            }
            else
            {
                FmMain.uploading = true;
            }
        }



        #endregion

        /// <summary>
        /// Total Byte Check.
        /// </summary>
        /// <returns></returns>
        private string TotalByteCheck()
        {
            // Gets the two process-data totals for the whole list and compares both with the limit
            // of the current project coupler. When either total is over the limit, a line is
            // written for each total, marked over or within, followed by a closing note. An empty
            // return means no limit was exceeded.
            string message = string.Empty;
            //子模組數量是否超過64個判定
            (int inputByteTotal, int outputByteTotal) = SubModuleRules_Info.CalByteTotal(_CSeriesBusChildList);
            // The count check passes with up to 65 records and warns from 66 upward. The warning
            // shows the full record count.
            if (_CSeriesBusChildList.Count - 1 > 64)
            {
                message += string.Format("{0}{1}\n", m_LocalMessage_Model.MessageInfo_83, _CSeriesBusChildList.Count);
            }
            if (FmMain.CurrentProjectCouplerName == "GF2-C003T" || FmMain.CurrentProjectCouplerName.Contains("GX-CL130"))
            {
                string inputState = inputByteTotal > 496 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                string outputState = outputByteTotal > 496 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                // Example: with a 512-byte coupler and totals of 600 and 100, both lines are
                // added, the first marked with the over text and the second with the within text.
                if (inputByteTotal > 496 || outputByteTotal > 496)
                    message +=
                       string.Format("{0}{1}/496 Bytes {2}\n", m_LocalMessage_Model.MessageInfo_84, inputByteTotal, inputState) +
                    string.Format("{0}{1}/496 Bytes {2}\n", m_LocalMessage_Model.MessageInfo_85, outputByteTotal, outputState) +
                    m_LocalMessage_Model.MessageInfo_88;
            }
            else if (FmMain.CurrentProjectCouplerName == "GF2-C002T" || FmMain.CurrentProjectCouplerName.Contains("GX-CL120"))
            {
                string inputState = inputByteTotal > 512 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                string outputState = outputByteTotal > 512 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                if (inputByteTotal > 512 || outputByteTotal > 512)
                    message +=
                        string.Format("{0}{1}/512 Bytes {2}\n", m_LocalMessage_Model.MessageInfo_84, inputByteTotal, inputState) +
                        string.Format("{0}{1}/512 Bytes {2}\n", m_LocalMessage_Model.MessageInfo_85, outputByteTotal, outputState) +
                        m_LocalMessage_Model.MessageInfo_88;
            }
            else if (FmMain.CurrentProjectCouplerName == "GF2-C001T" || FmMain.CurrentProjectCouplerName.Contains("GX-CL140") || FmMain.CurrentProjectCouplerName == "GF2-C004T" || FmMain.CurrentProjectCouplerName.Contains("GX-CL110"))
            {
                string inputState = inputByteTotal > 1024 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                string outputState = outputByteTotal > 1024 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                if (inputByteTotal > 1024 || outputByteTotal > 1024)
                    message +=
                        string.Format("{0}{1}/1024 Bytes {2}\n", m_LocalMessage_Model.MessageInfo_84, inputByteTotal, inputState) +
                        string.Format("{0}{1}/1024 Bytes {2}\n", m_LocalMessage_Model.MessageInfo_85, outputByteTotal, outputState) +
                        m_LocalMessage_Model.MessageInfo_88;
            }
            else if (FmMain.CurrentProjectCouplerName.Contains("GX-CL150"))
            {

                string inputState = inputByteTotal > 72 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                string outputState = outputByteTotal > 72 ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                if (inputByteTotal > 72 || outputByteTotal > 72)
                    message +=
                       string.Format("{0}{1}/72 Bytes {2}\n", m_LocalMessage_Model.MessageInfo_84, inputByteTotal, inputState) +
                       string.Format("{0}{1}/72 Bytes {2}\n", m_LocalMessage_Model.MessageInfo_85, outputByteTotal, outputState) +
                       m_LocalMessage_Model.MessageInfo_88;
            }
            // A coupler name matching none of the branches is checked only for the record count.
            return message;
        }

        private void moduleTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
        }

        /// <summary>
        /// Shared refresh after every list change. It redraws the diagram, updates the buttons,
        /// refreshes and expands the tree, and then, when the tree does not have keyboard focus,
        /// calls the diagram handler with an empty selection. The rebuilt diagram has lost its
        /// selection, so that call selects the focused module's picture again.
        /// </summary>
        private void ModuleListRefresh()
        {
            DiagramPaint();
            EnableAllControl();
            moduleTreeList.RefreshDataSource();
            moduleTreeList.ExpandAll();
            if (_CSeriesBusChildList.Count > 0 && !moduleTreeList.Focused)
            {
                ModulePlan_SelectionChanged(null, new DiagramSelectionChangedEventArgs());
            }
        }
    }
}
