using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleFeatureManagerService.ViewModels;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using Newtonsoft.Json;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using i_Designer.Service.TagInfoService.ViewModels;
using System.IO.Compression;
using i_Designer.Service.ConfigurationFileService.ViewModels;
using i_Designer.Service.ConfigurationFileService.Models;
namespace i_Designer.ViewModels.OnlineModuleSetting
{
    public class UcNemoSeriesProjectArticle: DevExpress.XtraEditors.XtraUserControl
    {
        public static string EditBusGuid = string.Empty;

        public NemoSeriesBus _NemoSeriesBus;
        private NemoSeriesBusChild CurFocusChild;
        private DevExpress.XtraBars.BarButtonItem m_BtnNewProject;
        private DevExpress.XtraBars.BarButtonItem m_BtnOpenProject;
        private DevExpress.XtraBars.BarButtonItem m_BtnSaveProject;
        private DevExpress.XtraBars.BarButtonItem m_BtnSaveAsProject;
        private DevExpress.XtraBars.BarButtonItem m_BtnESIFileDownload;
        private DevExpress.XtraBars.BarButtonItem m_BtnDownloadProject;
        private DevExpress.XtraBars.BarButtonItem m_BtnUploadProject;
        private DevExpress.XtraBars.BarButtonItem m_BtnDownloadSingle;
        private DevExpress.XtraBars.BarButtonItem m_BtnUploadSingle;
        private UcNemoSeriesOnlineArticle m_NemoSeriesOnlineArticle;
        private bool _isInternalSelection;
        private Language_ENUM m_CurrentLanguage;
        private Language_ENUM m_CurrentLanguage_Original;
        private Article_Model tempLangModel;
        private LocalMessage_Model m_LocalMessage_Model;
        private ProjectMessage_Model m_ProjectMessage_Model;
        private NemoSeries_Digital ucNemoSeries_Digital;
        private ucPowerInfo ucPowerInfo;
        private bool _isUpdatingFromTreeList;
        private bool IsModuleNull;
        private System.ComponentModel.IContainer components;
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
        public DevExpress.XtraTreeList.TreeList moduleTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tColModubleName;
        private DevExpress.XtraLayout.LayoutControlItem ly_gpModuleList;
        private DevExpress.XtraBars.PopupMenu OfflineModulePopupMenu;
        private DevExpress.XtraBars.BarManager OfflineModuleBarManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private List<NemoSeriesBusChild> _NemoSeriesBusChildList = new List<NemoSeriesBusChild>();
        private readonly List<NemoSeriesBusChild> _NemoSeriesBusChildList_Copy = new List<NemoSeriesBusChild>();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailNemo = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem ly_PowerInfo = new DevExpress.XtraLayout.LayoutControlItem();
        public List<PrintLog_Model> m_Log = new List<PrintLog_Model>();
        private string m_DownloadPath = string.Empty;
        private string m_SourcePath = string.Empty;

        public UcNemoSeriesProjectArticle()
        {
            InitializeComponent();
        }

        private void UcNemoSeriesProjectArticle_Load(object sender, EventArgs e)
        {
            IniModuleConfigurationList();
        }

        #region NemoSeriesProjectFunction
        private void IniModuleConfigurationList()
        {
            DiagramList moduleContainer = new DiagramList
            {
                Position = new PointFloat(0f, 0f),
                Shape = DevExpress.Diagram.Core.StandardContainers.Classic,
                Height = 250f,
                Width = dc_ModulePlan.Width * 0.6f,
                X = 5f,
                Y = 5f,
                Orientation = System.Windows.Forms.Orientation.Horizontal
            };
            moduleContainer.Appearance.BorderColor = System.Drawing.Color.Transparent;
            moduleContainer.Padding = new System.Windows.Forms.Padding(10);
            moduleContainer.CanCopy = false;
            moduleContainer.CanDelete = false;
            moduleContainer.CanEdit = false;
            moduleContainer.CanMove = false;
            moduleContainer.CanResize = false;
            moduleContainer.CanRotate = false;
            moduleContainer.CanSelect = false;
            dc_ModulePlan.OptionsView.ZoomFactor = i_Designer.Properties.Settings.Default.NemoSeriesModuleZoomFactor;
            dc_ModulePlan.Items.Add(moduleContainer);
        }

        private void ModulePlan_SizeChanged(object sender, EventArgs e)
        {
            dc_ModulePlan.ScrollToPoint(new PointFloat(0f, 0f), HorzAlignment.Near, VertAlignment.Top);
            i_Designer.Properties.Settings.Default.NemoSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }

        private void ModulePlan_ZoomFactorChanged(object sender, DiagramZoomFactorChangedEventArgs e)
        {
            dc_ModulePlan.ScrollToPoint(new PointFloat(0f, 0f), HorzAlignment.Near, VertAlignment.Top);
            i_Designer.Properties.Settings.Default.NemoSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }

        private void ModulePlan_SelectionChanged(object sender, DiagramSelectionChangedEventArgs e)
        {
            if (_isInternalSelection) return;
            if (_isUpdatingFromTreeList) return;

            DiagramItem selectedItem = dc_ModulePlan.PrimarySelection;
            if (selectedItem != null)
            {
                ModulePictureInfo_Model pictureInfo = (ModulePictureInfo_Model)selectedItem.Tag;
                if (pictureInfo?.ID != null)
                {
                    TreeListNode node = moduleTreeList.FindNodeByFieldValue("ID", pictureInfo.ID);
                    if (node != null)
                    {
                        moduleTreeList.FocusedNode = node;
                        if (node.ParentNode != null)
                        {
                            node.ParentNode.Expanded = true;
                        }
                    }
                }
            }
            else if (!IsModuleNull && CurFocusChild != null && dc_ModulePlan.Items.Count > 0)
            {
                DiagramList moduleContainer = (DiagramList)dc_ModulePlan.Items[0];
                if (moduleContainer.Items.Count == 0) return;

                string focusID = CurFocusChild.ID;
                DiagramItem targetItem = null;
                foreach (DiagramItem item in moduleContainer.Items)
                {
                    if (((ModulePictureInfo_Model)item.Tag)?.ID == focusID)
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
                        dc_ModulePlan.SelectItem(targetItem, DevExpress.Diagram.Core.ModifySelectionMode.ReplaceSelection);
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
            IsModuleNull = true;
            DiagramControlEx diagram = dc_ModulePlan;
            diagram.BeginUpdate();
            try
            {
                diagram.ClearSelection();
                diagram.Items.Clear();
            }
            finally
            {
                diagram.EndUpdate();
            }
            IniModuleConfigurationList();
        }

        public void DiagramPaint()
        {
            DeleteModuleList();
            DiagramList moduleContainer = dc_ModulePlan.Items[0] as DiagramList;
            foreach (NemoSeriesBusChild child in _NemoSeriesBusChildList)
            {
                DiagramItem modulePic = ModulePicture_Info.CreateModulePic(Feature_ENUM.NemoSeriesProjectSetting, child.ID, child.Name, null);
                moduleContainer.Items.Add(modulePic);
                dc_ModulePlan.Items.Add(ModulePicture_Info.CreateModuleID(modulePic, child.ModbusID, ""));
            }
        }

        private void ModuleTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            NemoSeriesBusChild child = (NemoSeriesBusChild)moduleTreeList.GetDataRecordByNode(e.Node);
            if (child == null) return;

            CurFocusChild = child;
            FmMain.CurrentModbusID = Convert.ToByte(child.ModbusID);
            FmMain.CurrentProjectGUID = child.ID;
            string childID = child.ID;

            DiagramList moduleContainer = (DiagramList)dc_ModulePlan.Items[0];
            if (moduleContainer.Items.Count == 0) return;

            DiagramItem targetItem = null;
            foreach (DiagramItem item in moduleContainer.Items)
            {
                if (((ModulePictureInfo_Model)item.Tag)?.ID == childID)
                {
                    targetItem = item;
                    break;
                }
            }

            if (targetItem != null)
            {
                try
                {
                    _isUpdatingFromTreeList = true;
                    dc_ModulePlan.SelectItem(targetItem, DevExpress.Diagram.Core.ModifySelectionMode.ReplaceSelection);
                }
                finally
                {
                    _isUpdatingFromTreeList = false;
                }
            }
            IsModuleNull = false;
            ModuleSettingsRefresh();
        }

        private void ModuleTreeList_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            CreatePopMenu(e.Location);
        }

        private void CreatePopMenu(System.Drawing.Point point)
        {
            OfflineModulePopupMenu?.Dispose();
            OfflineModuleBarManager?.Dispose();
            OfflineModuleBarManager = new BarManager { Form = this };
            OfflineModulePopupMenu = new PopupMenu(OfflineModuleBarManager);

            BarButtonItem btnDelete = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineDelete);
            BarButtonItem btnCopy = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineCopy);
            BarButtonItem btnPaste = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflinePaste);
            btnDelete.ItemClick += OfflineClearModule;
            btnCopy.ItemClick += OfflineCopyModule;
            btnPaste.ItemClick += OfflinePasteModule;

            BarSubItem subFunction = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineFunction);
            BarSubItem subModbusTcp = new BarSubItem(OfflineModuleBarManager, "ModbusTCP");
            BarSubItem subEtherCat = new BarSubItem(OfflineModuleBarManager, "EtherCAT");
            BarSubItem subEtherNet = new BarSubItem(OfflineModuleBarManager, "EtherNET");
            BarSubItem subProfinet = new BarSubItem(OfflineModuleBarManager, "PROFINET");
            BarSubItem subCcLink = new BarSubItem(OfflineModuleBarManager, "CC-Link-IEFB");
            subFunction.AddItems(new BarItem[] { btnDelete, btnCopy, btnPaste });

            List<string> moduleNames = new List<string>()
            {
                "GFNB-1A3A", "GFNB-2A4A", "GFNB-1A1A", "GFNB-2A2A", "GFNB-3A3A", "GFNB-4A4A",
                "GFNC-1A3A", "GFNC-2A4A", "GFNC-1A1A", "GFNC-2A2A", "GFNC-3A3A", "GFNC-4A4A",
                "GFNF-1A3A", "GFNF-2A4A", "GFNF-1A1A", "GFNF-2A2A", "GFNF-3A3A", "GFNF-4A4A",
                "GFND-1A3A", "GFND-2A4A", "GFND-1A1A", "GFND-2A2A", "GFND-3A3A", "GFND-4A4A",
                "GFNK-1A3A", "GFNK-183C", "GFNK-1C38"
            };

            if (_NemoSeriesBusChildList.Count == 0)
            {
                foreach (string moduleName in moduleNames)
                {
                    BarButtonItem btnModule = new BarButtonItem(OfflineModuleBarManager, moduleName);
                    btnModule.ItemClick += OfflineAddModule;
                    if (moduleName.Contains("GFNB")) subModbusTcp.AddItem(btnModule);
                    else if (moduleName.Contains("GFNC")) subEtherCat.AddItem(btnModule);
                    else if (moduleName.Contains("GFNF")) subEtherNet.AddItem(btnModule);
                    else if (moduleName.Contains("GFND")) subProfinet.AddItem(btnModule);
                    else if (moduleName.Contains("GFNK")) subCcLink.AddItem(btnModule);
                }
                btnDelete.Enabled = false;
            }
            else
            {
                subModbusTcp.Enabled = false;
                subEtherCat.Enabled = false;
                subEtherNet.Enabled = false;
                subProfinet.Enabled = false;
                subCcLink.Enabled = false;
            }

            btnDelete.Enabled = _NemoSeriesBusChildList.Count > 0;
            btnCopy.Enabled = _NemoSeriesBusChildList.Count > 0;
            btnPaste.Enabled = _NemoSeriesBusChildList_Copy.Count > 0 && _NemoSeriesBusChildList.Count == 0;

            OfflineModulePopupMenu.AddItems(new BarItem[] { subFunction, subModbusTcp, subEtherCat, subEtherNet, subProfinet, subCcLink });
            OfflineModulePopupMenu.ShowPopup(OfflineModuleBarManager, moduleTreeList.PointToScreen(point));
        }

        private void OfflineAddModule(object sender, ItemClickEventArgs e)
        {
            NemoSeriesBusChild newChild = InitBusChild(e.Item.Caption);
            _NemoSeriesBusChildList.Add(newChild);
            PowerInfoGet();
            ModuleListRefresh();
            if (_NemoSeriesBusChildList.Count > 0)
            {
                moduleTreeList.FocusedNode = moduleTreeList.FindNodeByFieldValue("ID", newChild.ID);
            }
            FmMain.IsChangeValue = true;
        }

        private NemoSeriesBusChild InitBusChild(string moduleName)
        {
            NemoSeriesBusChild child = new NemoSeriesBusChild();
            List<NemoSeriesBusChild> childList = _NemoSeriesBusChildList;
            child = new NemoSeriesBusChild()
            {
                ID = Guid.NewGuid().ToString("N"),
                ModbusID = childList.Count.ToString(),
                Name = moduleName
            };
            child.ParentID = EditBusGuid;
            child.featureSupportResult_Model = ModuleFeatureManager.Instance.GetCouplerSupport(moduleName, "default");
            FmMain.CurrentProjectCouplerName = moduleName;
            child.CurrentNemoModel = new Coupler_Model()
            {
                ModbusID = 0,
                ModuleName = moduleName,
                DeviceName = "Default",
                RecoverEnable = FeatureState.Disable,
                EthernetIP = "192.168.1.20",
                EthernetMask = "255.255.255.0",
                EthernetGateway = "192.168.1.1",
                EthernetMAC = "00:00:00:00:00:00",
                HardwareVersion = string.Empty,
                FirmwareVersion = string.Empty,
                SerialNumber = string.Empty
            };

            if (moduleName.Contains("1A3A") || moduleName.Contains("2A4A"))
            {
                child.CurrentNemoModel.SystemStayTimeList = new List<ushort?>();
                for (int i = 0; i < 16; i++) child.CurrentNemoModel.SystemStayTimeList.Add((ushort)0);
            }
            else if (moduleName.Contains("3A3A") || moduleName.Contains("4A4A"))
            {
                child.CurrentNemoModel.SystemStayTimeList = new List<ushort?>();
                for (int i = 0; i < 32; i++) child.CurrentNemoModel.SystemStayTimeList.Add((ushort)0);
            }
            else if (moduleName.Contains("183C"))
            {
                child.CurrentNemoModel.SystemStayTimeList = new List<ushort?>();
                for (int i = 0; i < 24; i++) child.CurrentNemoModel.SystemStayTimeList.Add((ushort)0);
            }
            else if (moduleName.Contains("1C38"))
            {
                child.CurrentNemoModel.SystemStayTimeList = new List<ushort?>();
                for (int i = 0; i < 8; i++) child.CurrentNemoModel.SystemStayTimeList.Add((ushort)0);
            }
            return child;
        }

        private void PowerInfoGet()
        {
            foreach (NemoSeriesBusChild child in _NemoSeriesBusChildList)
            {
                child.Voltage = 24;
                switch (child.Name)
                {
                    case "GFNB-1A3A": child.SystemCurrent = 150m; break;
                    case "GFNB-2A4A": child.SystemCurrent = 150m; break;
                    case "GFNB-1A1A": child.SystemCurrent = 130m; break;
                    case "GFNB-2A2A": child.SystemCurrent = 130m; break;
                    case "GFNB-3A3A": child.SystemCurrent = 170m; break;
                    case "GFNB-4A4A": child.SystemCurrent = 160m; break;
                    case "GFNC-1A3A": child.SystemCurrent = 130m; break;
                    case "GFNC-2A4A": child.SystemCurrent = 130m; break;
                    case "GFNC-1A1A": child.SystemCurrent = 110m; break;
                    case "GFNC-2A2A": child.SystemCurrent = 110m; break;
                    case "GFNC-3A3A": child.SystemCurrent = 140m; break;
                    case "GFNC-4A4A": child.SystemCurrent = 140m; break;
                    case "GFNF-1A3A": child.SystemCurrent = 150m; break;
                    case "GFNF-2A4A": child.SystemCurrent = 150m; break;
                    case "GFNF-1A1A": child.SystemCurrent = 130m; break;
                    case "GFNF-2A2A": child.SystemCurrent = 130m; break;
                    case "GFNF-3A3A": child.SystemCurrent = 170m; break;
                    case "GFNF-4A4A": child.SystemCurrent = 160m; break;
                    case "GFND-1A3A": child.SystemCurrent = 150m; break;
                    case "GFND-2A4A": child.SystemCurrent = 150m; break;
                    case "GFND-1A1A": child.SystemCurrent = 130m; break;
                    case "GFND-2A2A": child.SystemCurrent = 130m; break;
                    case "GFND-3A3A": child.SystemCurrent = 170m; break;
                    case "GFND-4A4A": child.SystemCurrent = 160m; break;
                    case "GFNH-1A3A": child.SystemCurrent = 80m; break;
                    case "GFNH-2A4A": child.SystemCurrent = 80m; break;
                    case "GFNH-1A1A": child.SystemCurrent = 70m; break;
                    case "GFNH-2A2A": child.SystemCurrent = 70m; break;
                    case "GFNH-3A3A": child.SystemCurrent = 100m; break;
                    case "GFNH-4A4A": child.SystemCurrent = 90m; break;
                    case "GFNK-1A3A": child.SystemCurrent = 130m; break;
                    case "GFNK-2A4A": child.SystemCurrent = 150m; break;
                    case "GFNK-1A1A": child.SystemCurrent = 120m; break;
                    case "GFNK-2A2A": child.SystemCurrent = 130m; break;
                    case "GFNK-3A3A": child.SystemCurrent = 150m; break;
                    case "GFNK-4A4A": child.SystemCurrent = 160m; break;
                    case "GFNK-183C": child.SystemCurrent = 150m; break;
                    case "GFNK-1C38": child.SystemCurrent = 130m; break;
                }
            }
        }

        private void OfflineClearModule(object sender, ItemClickEventArgs e)
        {
            OfflineClearModule();
            ModuleListRefresh();
            FmMain.IsChangeValue = true;
        }

        public void OfflineClearModule()
        {
            DeleteModuleList();
            _NemoSeriesBusChildList.Clear();
            lyDetailNemo.HideToCustomization();
            ly_PowerInfo.HideToCustomization();
        }

        private void OfflineCopyModule(object sender, ItemClickEventArgs e)
        {
            Validate();
            _NemoSeriesBusChildList_Copy.Clear();
            _NemoSeriesBusChildList_Copy.Add(_NemoSeriesBusChildList[0]);
        }

        private void OfflinePasteModule(object sender, ItemClickEventArgs e)
        {
            int nextModbusID = 0;
            if (_NemoSeriesBusChildList.Count > 0)
            {
                nextModbusID = int.Parse(_NemoSeriesBusChildList[_NemoSeriesBusChildList.Count - 1].ModbusID) + 1;
            }
            foreach (NemoSeriesBusChild copyChild in _NemoSeriesBusChildList_Copy)
            {
                NemoSeriesBusChild newChild = Clone(copyChild);
                FmMain.CurrentProjectCouplerName = newChild.Name;
                newChild.ModbusID = (nextModbusID++).ToString();
                newChild.ID = Guid.NewGuid().ToString("N");
                _NemoSeriesBusChildList.Add(newChild);
            }
            PowerInfoGet();
            ModuleListRefresh();
            FmMain.IsChangeValue = true;
        }

        private static NemoSeriesBusChild Clone(NemoSeriesBusChild copyModule)
        {
            NemoSeriesBusChild newChild = new NemoSeriesBusChild()
            {
                Name = copyModule.Name,
                ParentID = copyModule.ParentID,
                featureSupportResult_Model = copyModule.featureSupportResult_Model
            };
            if (copyModule.CurrentNemoModel != null)
            {
                newChild.CurrentNemoModel = (Coupler_Model)((IModule_Model)copyModule.CurrentNemoModel).Clone();
            }
            return newChild;
        }

        private void ModuleSettingsRefresh()
        {
            lyDetailNemo.HideToCustomization();
            ly_PowerInfo.HideToCustomization();
            if (_NemoSeriesBusChildList.Count > 0)
            {
                lyDetailNemo.RestoreFromCustomization(gpModuleSetting);
                ucNemoSeries_Digital.InitializeInfo(_NemoSeriesBusChildList[0].CurrentNemoModel);
                ucNemoSeries_Digital.LoadModelDataToGridView();
                ly_PowerInfo.RestoreFromCustomization(gpPowerInfo);
                ucPowerInfo.InitializeInfo<NemoSeriesBusChild>(_NemoSeriesBusChildList);
            }
            EnableAllControl();
        }

        public void TagInfomation()
        {
            _NemoSeriesBus.TagInfo = Tag_Info.TagInfoGet(_NemoSeriesBusChildList, m_CurrentLanguage);
            using (FmTagInfo fmTagInfo = new FmTagInfo())
            {
                fmTagInfo.IniLanguage(m_CurrentLanguage);
                fmTagInfo.IniArticlePlus(this);
                fmTagInfo.ShowDialog();
            }
        }

        private void ModuleListRefresh()
        {
            DiagramPaint();
            EnableAllControl();
            moduleTreeList.RefreshDataSource();
            moduleTreeList.ExpandAll();
            if (_NemoSeriesBusChildList.Count > 0 && !moduleTreeList.Focused)
            {
                ModulePlan_SelectionChanged(null, new DiagramSelectionChangedEventArgs());
            }
        }
#endregion






        #region  gobar & language & uploadLog
        public void IniBtnNewProject(DevExpress.XtraBars.BarButtonItem btnNewProject)
        {
            m_BtnNewProject = btnNewProject;
        }

        public void IniBtnOpenProject(DevExpress.XtraBars.BarButtonItem btnOpenProject)
        {
            m_BtnOpenProject = btnOpenProject;
        }

        public void IniBtnSaveProject(DevExpress.XtraBars.BarButtonItem btnSaveProject)
        {
            m_BtnSaveProject = btnSaveProject;
        }

        public void IniBtnSaveAsProject(DevExpress.XtraBars.BarButtonItem btnSaveAsProject)
        {
            m_BtnSaveAsProject = btnSaveAsProject;
        }

        public void IniBtnESIFileDownload(DevExpress.XtraBars.BarButtonItem btnESIFileDownload)
        {
            m_BtnESIFileDownload = btnESIFileDownload;
        }

        public void IniBtnDownloadAll(DevExpress.XtraBars.BarButtonItem btnDownloadProject)
        {
            m_BtnDownloadProject = btnDownloadProject;
        }

        public void IniBtnUploadAll(DevExpress.XtraBars.BarButtonItem btnUploadProject)
        {
            m_BtnUploadProject = btnUploadProject;
        }

        public void IniBtnDownloadSingle(DevExpress.XtraBars.BarButtonItem btnDownloadSingle)
        {
            m_BtnDownloadSingle = btnDownloadSingle;
        }

        public void IniBtnUploadSingle(DevExpress.XtraBars.BarButtonItem btnUploadSingle)
        {
            m_BtnUploadSingle = btnUploadSingle;
        }

        public void IniOnlineArticle(UcNemoSeriesOnlineArticle nemoSeriesOnlineArticle)
        {
            m_NemoSeriesOnlineArticle = nemoSeriesOnlineArticle;
        }

        public void IniArticleLanguage(Language_ENUM language_ENUM)
        {
            m_CurrentLanguage = language_ENUM;
            tempLangModel = new Article_Info().DoLanguage(language_ENUM) as Article_Model;
            m_LocalMessage_Model = new LocalMessage_Info().DoLanguage(language_ENUM) as LocalMessage_Model;
            m_ProjectMessage_Model = new ProjectMessage_Info().DoLanguage(language_ENUM) as ProjectMessage_Model;
            gpLog.Text = tempLangModel.LogInfoTitle;
            colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            colLogLevel1.Caption = tempLangModel.LogInfoDescription;
            gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle;
            gpModuleList.Text = tempLangModel.ModuleListTitle;
            tColModubleName.Caption = tempLangModel.ModuleListModuleName;
            gpModuleConfiguration.Text = tempLangModel.ModuleConfigurationTitle;
            gpLog.Text = tempLangModel.LogInfoTitle;
            colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            colLogLevel1.Caption = tempLangModel.LogInfoDescription;
            uploadLog1.DataSource = m_Log;
            m_CurrentLanguage_Original = language_ENUM;
            gpPowerInfo.Text = tempLangModel.PowerInfoTitle;
            ucPowerInfo.IniLanguage(language_ENUM);
            ucNemoSeries_Digital.IniLanguage(language_ENUM);
            moduleTreeList.RefreshDataSource();
            moduleTreeList.ExpandAll();
        }

        public void IniModuleSettingLayout()
        {
            ucNemoSeries_Digital = new NemoSeries_Digital();
            lyDetailNemo = gpModuleSetting.AddItem("NemoControler", ucNemoSeries_Digital);
            lyDetailNemo.TextVisible = false;
            lyDetailNemo.HideToCustomization();
        }

        public void IniPowerInfoLayout()
        {
            ucPowerInfo = new ucPowerInfo();
            ly_PowerInfo = gpPowerInfo.AddItem("powerInfo", ucPowerInfo);
            ly_PowerInfo.TextVisible = false;
            ly_PowerInfo.HideToCustomization();
        }

        public void IniLogLayout()
        {
            RepositoryItemImageComboBox iconComboBox = new RepositoryItemImageComboBox();
            uploadLog1.RepositoryItems.Add(iconComboBox);
            iconComboBox.Items.AddRange(new ImageComboBoxItem[]
            {
                new ImageComboBoxItem("", i_Designer.ENUMS.PrintLog.LogLevel.INFO, 0),
                new ImageComboBoxItem("", i_Designer.ENUMS.PrintLog.LogLevel.WARNING, 1),
                new ImageComboBoxItem("", i_Designer.ENUMS.PrintLog.LogLevel.ERROR, 2)
            });
            iconComboBox.SmallImages = svgImageCollection1;
            iconComboBox.SvgImageColorizationMode = SvgImageColorizationMode.Full;
            iconComboBox.GlyphAlignment = HorzAlignment.Center;
            colicon1.ColumnEdit = iconComboBox;

            RepositoryItemMemoEdit memoEdit = new RepositoryItemMemoEdit();
            memoEdit.WordWrap = true;
            uploadLog1.RepositoryItems.Add(memoEdit);
            colLogLevel1.ColumnEdit = memoEdit;
            uploadLog1.DataSource = m_Log;
        }

        public void PrintLog(i_Designer.ENUMS.PrintLog.LogLevel logLevel, string content)
        {
            m_Log.Add(new PrintLog_Model()
            {
                OID = m_Log.Count + 1,
                LogTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                LogLevel = logLevel,
                Content = content
            });
            uploadLog1.RefreshDataSource();
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        private void LogLangSwitch()
        {
            ProjectMessage_Model originalModel = new ProjectMessage_Info().DoLanguage(m_CurrentLanguage_Original) as ProjectMessage_Model;
            PropertyInfo[] properties = typeof(ProjectMessage_Model).GetProperties();
            foreach (PrintLog_Model log in m_Log)
            {
                foreach (PropertyInfo property in properties)
                {
                    string originalText = property.GetValue(originalModel) as string;
                    if (log.Content == originalText)
                    {
                        log.Content = property.GetValue(m_ProjectMessage_Model) as string;
                        break;
                    }
                }
            }
            uploadLog1.RefreshDataSource();
            LogView1.RefreshData();
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        public void EnableAllControl()
        {
            moduleTreeList.Enabled = true;
            dc_ModulePlan.Enabled = true;
            gpModuleSetting.Enabled = true;
            m_BtnNewProject.Enabled = true;
            m_BtnOpenProject.Enabled = true;
            m_BtnSaveProject.Enabled = true;
            m_BtnSaveAsProject.Enabled = true;
            m_BtnUploadProject.Enabled = _NemoSeriesBusChildList.Count > 0;
            m_BtnDownloadProject.Enabled = true;
            m_BtnUploadSingle.Enabled = false;
            m_BtnDownloadSingle.Enabled = false;
            m_BtnESIFileDownload.Enabled = _NemoSeriesBusChildList.Count > 0 && !_NemoSeriesBusChildList[0].Name.Contains("GFNB");
        }

        public void ConfigurationFileDownload()
        {
            string Version = string.Empty;
            string configurationFilePath = Application.StartupPath + @"\xml\localconfigurationfile\NewestConfigurationFileInfo.json";
            List<LocalConfigurationFileInfo_Model> models = System.Text.Json.JsonSerializer.Deserialize<List<LocalConfigurationFileInfo_Model>>(File.ReadAllText(configurationFilePath));
            NemoSeriesBusChild busTreeChild = _NemoSeriesBusChildList[0];
            using (FmConfigurationFileSelect fmConfigurationFileDownload = new FmConfigurationFileSelect())
            {
                fmConfigurationFileDownload.IniConfigurationFileInfoList(models.FindAll(m => m.ProductName == busTreeChild.Name));
                fmConfigurationFileDownload.IniLanguage(m_CurrentLanguage);
                if(fmConfigurationFileDownload.ShowDialog() == DialogResult.OK)
                {
                    Version = fmConfigurationFileDownload.SelectedVersion;
                }
                else
                {
                    return;
                }
            }

            var targetTuple = ToVersionTuple(Version);

            var result = models
                            .Where(a => a.ProductName == FmMain.CurrentProjectCouplerName)
                            .Where(a => ToVersionTuple(a.Version).CompareTo(targetTuple) <= 0)
                            .OrderByDescending(a => ToVersionTuple(a.Version))
                            .FirstOrDefault();

            m_SourcePath = Application.StartupPath + @"\xml\localconfigurationfile\" + "NemoSeries" + "\\" + result.ProductName + "_" + result.Version + ".zip";

            m_DownloadPath = GetDownloadPath();
            if (m_DownloadPath != null)
            {
                try
                {
                    using (FileStream fileStreamIn = new FileStream(m_DownloadPath, FileMode.Create))
                    using (ZipArchive archive = new ZipArchive(fileStreamIn, ZipArchiveMode.Create))
                    {
                        archive.CreateEntryFromFile(m_SourcePath, Path.GetFileName(m_SourcePath));
                    }
                    XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_67, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception)
                {
                    XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_69, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

    private static (int major, int minor, int patch) ToVersionTuple(string version)
    {
        var parts = version.Split('.').Select(int.Parse).ToArray();
        return (parts.Length > 0 ? parts[0] : 0,
                parts.Length > 1 ? parts[1] : 0,
                parts.Length > 2 ? parts[2] : 0);
    }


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
        #endregion
        #region Load数据
        public void IniModuleList(string readData = "")
        {
            FmMain.m_NemoSeriesProjectBus.Clear();
            if (readData != string.Empty)
            {
                _NemoSeriesBusChildList = JsonConvert.DeserializeObject<List<NemoSeriesBusChild>>(readData);
                FmMain.CurrentProjectCouplerName = _NemoSeriesBusChildList.Count > 0 ? _NemoSeriesBusChildList[0].Name : string.Empty;
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_14);
            }
            moduleTreeList.DataSource = _NemoSeriesBusChildList;
            EditBusGuid = Guid.NewGuid().ToString("N");
            NemoSeriesBus bus = new NemoSeriesBus()
            {
                BusGUID = EditBusGuid,
                BusName = "預設總線板",
                BusDescription = "",
                BusActivationPlan = "規劃中",
                NemoSeriesBusChildList = _NemoSeriesBusChildList
            };
            FmMain.m_NemoSeriesProjectBus.Add(bus);
            _NemoSeriesBus = bus;
            PowerInfoGet();
            ModuleListRefresh();
        }

        private void IniModuleList(List<NemoSeriesBusChild> _busChildList)
        {
            _NemoSeriesBusChildList = _busChildList;
            PowerInfoGet();
            ModuleListRefresh();
        }
        #endregion

        #region 通讯功能 
        /// <summary>
        /// Reads the bus module information from the device.
        /// </summary>
        /// <returns>The current list of NemoSeriesBusChild.</returns>
        public List<NemoSeriesBusChild> DownloadAll()
        {
            if (GetOnlineBus())
            {
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_19);
            }
            else
            {
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_ProjectMessage_Model.MessageInfo_20);
            }
            m_NemoSeriesOnlineArticle.DeviceDisConnect(true);
            m_NemoSeriesOnlineArticle.m_Log.Clear();
            return _NemoSeriesBusChildList;
        }
        /// <summary>
        /// Uploads the project to the device after checking device consistency.
        /// </summary>
        public void UploadAll()
        {
            CheckConsistent();
            if (FmMain.uploading)
            {
                while (FmMain.uploading)
                {
                    Thread.Sleep(100);
                }
                if (FmMain.uploadSuccessfully)
                {
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_17, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.None);
                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_17);
                }
                else
                {
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_18, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.None);
                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_ProjectMessage_Model.MessageInfo_18);
                }
            }
            else
            {
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_ProjectMessage_Model.MessageInfo_18);
            }

            m_NemoSeriesOnlineArticle.DeviceDisConnect(true);
            m_NemoSeriesOnlineArticle.m_Log.Clear();
        }

/// <summary>
/// get bus module info
/// </summary>
/// <returns></returns>
        private bool GetOnlineBus()
        {
            m_NemoSeriesOnlineArticle.IniService();
            // 判斷是否連接成功
            if (m_NemoSeriesOnlineArticle.ProjectDeviceConnect() == false)
            {
                return false;
            }

            //必須先進入STOP mode才可上傳資料
            if (m_NemoSeriesOnlineArticle.ProjectGetSystemIsStop() == false)
            {
                if (XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_23, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    if (m_NemoSeriesOnlineArticle.ProjectSetSystemStop() == false)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            if (!m_NemoSeriesOnlineArticle.ProjectGetSlaveInfo()) return false;
            return true;
        }
        /// <summary>
        /// check device infomation is consistent
        /// </summary>
        private void CheckConsistent()
        {
            if (GetOnlineBus() && m_NemoSeriesOnlineArticle.CheckConsistent(_NemoSeriesBusChildList))
            {
                if (XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_22, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    FmMain.uploading = true;
                }
                else
                {
                    FmMain.uploading = false;
                }
            }
            else
            {
                FmMain.uploading = false;
            }
        }

        #endregion

        #region Other
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.moduleTreeList = new DevExpress.XtraTreeList.TreeList();
            this.tColModubleName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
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
            this.OfflineModulePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.OfflineModuleBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.OfflineModulePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OfflineModuleBarManager)).BeginInit();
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
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(9894, 767, 1468, 1022);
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
            this.tColModubleName});
            this.moduleTreeList.FixedLineWidth = 4;
            this.moduleTreeList.HorzScrollStep = 4;
            this.moduleTreeList.Location = new System.Drawing.Point(4, 67);
            this.moduleTreeList.Margin = new System.Windows.Forms.Padding(4);
            this.moduleTreeList.MinWidth = 44;
            this.moduleTreeList.Name = "moduleTreeList";
            this.moduleTreeList.BeginUnboundLoad();
            this.moduleTreeList.AppendNode(new object[] {
            null}, -1);
            this.moduleTreeList.AppendNode(new object[] {
            null}, -1);
            this.moduleTreeList.EndUnboundLoad();
            this.moduleTreeList.OptionsMenu.EnableColumnMenu = false;
            this.moduleTreeList.OptionsMenu.EnableFooterMenu = false;
            this.moduleTreeList.OptionsMenu.EnableNodeMenu = false;
            this.moduleTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.moduleTreeList.OptionsSelection.MultiSelect = true;
            this.moduleTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
            this.moduleTreeList.Size = new System.Drawing.Size(642, 1204);
            this.moduleTreeList.TabIndex = 6;
            this.moduleTreeList.TreeLevelWidth = 40;
            this.moduleTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.ModuleTreeList_FocusedNodeChanged);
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
            // dc_ModulePlan
            // 
            this.dc_ModulePlan.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dc_ModulePlan.Location = new System.Drawing.Point(679, 67);
            this.dc_ModulePlan.Margin = new System.Windows.Forms.Padding(4);
            this.dc_ModulePlan.Name = "dc_ModulePlan";
            this.dc_ModulePlan.OptionsBehavior.AllowMiddleButtonDrag = false;
            this.dc_ModulePlan.OptionsBehavior.EnableProportionalResizing = false;
            this.dc_ModulePlan.OptionsBehavior.ScrollMode = DevExpress.Diagram.Core.DiagramScrollMode.Content;
            this.dc_ModulePlan.OptionsBehavior.SelectedStencils = new DevExpress.Diagram.Core.StencilCollection(new string[] {
            "BasicShapes",
            "BasicFlowchartShapes"});
            this.dc_ModulePlan.OptionsBehavior.SelectionMode = DevExpress.Diagram.Core.SelectionMode.None;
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
            this.uploadLog1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(12, 16, 12, 16);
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
            this.LogView1.ColumnPanelRowHeight = 0;
            this.LogView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOID1,
            this.colicon1,
            this.colLogTime1,
            this.colLogLevel1});
            this.LogView1.DetailHeight = 780;
            this.LogView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.LogView1.FooterPanelHeight = 0;
            this.LogView1.GridControl = this.uploadLog1;
            this.LogView1.GroupRowHeight = 0;
            this.LogView1.Images = this.svgImageCollection1;
            this.LogView1.LevelIndent = 0;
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
            this.LogView1.PreviewIndent = 0;
            this.LogView1.RowHeight = 0;
            this.LogView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colOID1, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.LogView1.ViewCaptionHeight = 0;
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
            this.colLogTime1.Width = 330;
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
            // OfflineModulePopupMenu
            // 
            this.OfflineModulePopupMenu.Manager = this.OfflineModuleBarManager;
            this.OfflineModulePopupMenu.Name = "OfflineModulePopupMenu";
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
            // UcNemoSeriesProjectArticle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(18F, 38F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UcNemoSeriesProjectArticle";
            this.Size = new System.Drawing.Size(2500, 1275);
            this.Load += new System.EventHandler(this.UcNemoSeriesProjectArticle_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this.OfflineModulePopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OfflineModuleBarManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
