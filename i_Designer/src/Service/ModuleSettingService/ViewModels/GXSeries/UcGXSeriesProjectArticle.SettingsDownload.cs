/*
 * Shows the settings and checks for one I/O station, all driven by the shared list
 * `_GXSeriesBusChildList`. When focus moves to an entry, only the detail panel that matches its
 * name is shown and filled with that entry's model, and the power summary is rebuilt. The manager
 * dialogs edit the list; when the user presses OK, the code recalculates power, redraws the tree
 * and diagram, and checks the data-size limits. Reading from a live device works through
 * `m_GXSeriesOnlineArticle`, in a fixed order: connect, make sure the station is stopped, then
 * read. It always disconnects afterwards. A bundled configuration zip is chosen by product and
 * version and copied to a path the user picks.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList.Nodes;
using i_Designer.Service.ConfigurationFileService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.TagInfoService.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using i_Designer.Service.ConfigurationFileService.ViewModels;
using ENUMS_LanguageSwitch = i_Designer.ENUMS.LanguageSwitch;
using ENUMS_PrintLog = i_Designer.ENUMS.PrintLog;
using sj = System.Text.Json.JsonSerializer;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesProjectArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// All detail items are hidden first, so at most one panel is visible afterwards. Names are
        /// matched with Contains and the first matching branch wins. A name that contains none of
        /// the tested fragments leaves every detail panel hidden, but the power summary is still
        /// rebuilt. Each panel is filled in the same order: model, feature support, then grid load.
        /// </summary>
        private void ModuleSettingsRefresh()
        {
            ///隐藏所有右侧LayoutControlItem
            lyDetailCoupler.HideToCustomization();
            lyDetailAnalog.HideToCustomization();
            lyDetailDigital.HideToCustomization();
            lyDetailCM111.HideToCustomization();
            lyDetailSubModule.HideToCustomization();
            lyDetailHC.HideToCustomization();
            lyDetailRT.HideToCustomization();
            lyDetailPL.HideToCustomization();

            // `CurFocusChild` must be set before this runs, because its Name is read without a
            // null check.
            var focusMouleName = CurFocusChild.Name;
            if (focusMouleName.Contains("GX-CL"))  //Coupler
            {
                lyDetailCoupler.RestoreFromCustomization((DevExpress.XtraLayout.LayoutGroup)gpModuleSetting);
                ucCoupler_Plus.InitializeInfo(CurFocusChild.CurrentCouplerModel);
                ucCoupler_Plus.InitializeFeatureSupportStatus(CurFocusChild.featureSupportResult_Model);
                ucCoupler_Plus.LoadModelDataToGridView();
            }
            else if (focusMouleName.Contains("GX-D"))  //Digital
            {
                lyDetailDigital.RestoreFromCustomization((DevExpress.XtraLayout.LayoutGroup)gpModuleSetting);
                ucDigital_Plus.InitializeInfo(CurFocusChild.CurrentDigitalModel);
                ucDigital_Plus.InitializeFeatureSupportStatus(CurFocusChild.featureSupportResult_Model);
                ucDigital_Plus.LoadModelDataToGridView();
            }
            else if (focusMouleName.Contains("GX-A"))  //Analog
            {
                lyDetailAnalog.RestoreFromCustomization((DevExpress.XtraLayout.LayoutGroup)gpModuleSetting);
                ucGXSeries_Analog.InitializeInfo(CurFocusChild.CurrentAnalogModel);
                ucGXSeries_Analog.InitializeFeatureSupportStatus(CurFocusChild.featureSupportResult_Model);
                ucGXSeries_Analog.LoadModelDataToGridView();
            }
            else if (focusMouleName.Contains("GX-TC200") || focusMouleName.Contains("GX-RT200"))  //RTD
            {
                lyDetailRT.RestoreFromCustomization((DevExpress.XtraLayout.LayoutGroup)gpModuleSetting);
                ucGXSeries_RT.InitializeInfo(CurFocusChild.CurrentRTModel);
                ucGXSeries_RT.InitializeFeatureSupportStatus(CurFocusChild.featureSupportResult_Model);
                ucGXSeries_RT.LoadModelDataToGridView();
            }
            else if (focusMouleName.Contains("GX-HC100")|| focusMouleName.Contains("GX-HC110"))  //HC
            {
                lyDetailHC.RestoreFromCustomization((DevExpress.XtraLayout.LayoutGroup)gpModuleSetting);
                ucGXSeries_HC.InitializeInfo(CurFocusChild.CurrentHCModel);
                ucGXSeries_HC.InitializeFeatureSupportStatus(CurFocusChild.featureSupportResult_Model);
                ucGXSeries_HC.LoadModelDataToGridView();
            }
            else if (focusMouleName.Contains("GX-PL100"))  //PL
            {
                lyDetailPL.RestoreFromCustomization((DevExpress.XtraLayout.LayoutGroup)gpModuleSetting);
                ucGXSeries_PL.InitializeInfo(CurFocusChild.CurrentPLModel);
                ucGXSeries_PL.InitializeFeatureSupportStatus(CurFocusChild.featureSupportResult_Model);
                ucGXSeries_PL.LoadModelDataToGridView();
            }
            else if (focusMouleName.Contains("GX-CM111"))  //CM111
            {
                lyDetailCM111.RestoreFromCustomization((DevExpress.XtraLayout.LayoutGroup)gpModuleSetting);
                ucGXSeries_CM111.InitializeInfo(CurFocusChild.CurrentModbusRTUModel);
                ucGXSeries_CM111.InitializeFeatureSupportStatus(CurFocusChild.featureSupportResult_Model);
                // The CM111 panel gets the entries whose ParentID equals
                // `FmMain.CurrentProjectGUID`. SubModuleManager uses that same GUID as the ID of
                // the CM111 entry.
                ucGXSeries_CM111.InitializeSubModuleList(_GXSeriesBusChildList.FindAll(x=>x.ParentID==FmMain.CurrentProjectGUID));
                ucGXSeries_CM111.LoadModelDataToGridView();
            }
            else if (focusMouleName.Contains("Sub"))   //Sub Module
            {
                lyDetailSubModule.RestoreFromCustomization((DevExpress.XtraLayout.LayoutGroup)gpModuleSetting);
                // A sub-module's panel needs its parent's Modbus RTU model and its siblings. It
                // finds both through `CurFocusChild.ParentID`, so the parent entry must be in the
                // list.
                ucGXSeries_SubModule.InitializeModbusRTUInfo(_GXSeriesBusChildList.Find(x => x.ID == CurFocusChild.ParentID).CurrentModbusRTUModel);
                ucGXSeries_SubModule.InitializeSubModuleList(_GXSeriesBusChildList.FindAll(x => x.ParentID == CurFocusChild.ParentID));
                ucGXSeries_SubModule.InitializeInfo(CurFocusChild.CurrentSubModuleModel);
                ucGXSeries_SubModule.InitializeFeatureSupportStatus(CurFocusChild.featureSupportResult_Model);
                ucGXSeries_SubModule.LoadModelDataToGridView();
            }

            //power information 和 i-sliverSeries、i-SeriesConfig没有一模一样
            ly_PowerInfo.HideToCustomization();
            // The power summary appears only when the list has entries. Entries whose name
            // contains "Sub" are excluded before the list is passed on.
            if (_GXSeriesBusChildList.Count > 0)
            {
                ly_PowerInfo.RestoreFromCustomization((DevExpress.XtraLayout.LayoutGroup)gpPowerInfo);
                ucPowerInfo.InitializeInfo((this._GXSeriesBusChildList.FindAll(m => m.Name.Contains("Sub") == false)));
            }
          
            EnableAllControl();
        }
        /// <summary>
        /// `selectModuleList` is rebuilt from scratch on every change. Each selected node brings in
        /// all of its descendants, so selecting a parent also counts its children as selected.
        /// </summary>
        private void ModuleTreeList_SelectionChanged(object sender, System.EventArgs e)
        {
            selectModuleList.Clear();
            foreach (var node in moduleTreeList.GetNodeList().Where(x => x.IsSelected))
            {
                // 取得选取的Children
                GetSelectedNodes(selectModuleList, node);
            }
        }
        /// <summary>
        /// Walks the tree depth-first. The Contains check keeps each node to one copy. For example,
        /// if parent P and its child C are both selected, P adds P and C, and the later call for C
        /// returns at once.
        /// </summary>
        private void GetSelectedNodes(
           List<TreeListNode> nodeList,
           TreeListNode node)
        {
            if (nodeList.Contains(node)) { return; }

            nodeList.Add(node);
            foreach (TreeListNode nodeChild in node.Nodes)
            {
                if (nodeChild != null)
                {
                    GetSelectedNodes(nodeList, nodeChild);
                }
            }
        }

        /// <summary>
        /// Validate runs first so a value still being edited in the focused editor is committed
        /// before the dialog reads the list. The dialog gets the entry whose ID equals
        /// `FmMain.CurrentProjectGUID`.
        /// </summary>
        public void ChannelCurrentManager()
        {
            this.Validate();
            FmChannelCurrentManager _FmChannelCurrentManager = new ViewModels.General.FmChannelCurrentManager();
            _FmChannelCurrentManager.IniModuleCurrentList(this._GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentProjectGUID));
            _FmChannelCurrentManager.IniLanguage(this.m_CurrentLanguage);
            // Only on OK is power recalculated, the deficit warning shown and the tree and diagram
            // redrawn. Cancelling leaves the display as it was.
            if (_FmChannelCurrentManager.ShowDialog() == DialogResult.OK)
            {
                this.PowerInfoGet();
                this.CheckPowerDeficit(printWarning: true);
                this.ModuleListRefresh();
            }
        }
        public void PowerCurrentManager()
        {
            this.Validate();
            FmPowerCurrentManager _FmPowerCurrentManager = new ViewModels.General.FmPowerCurrentManager();
            // The dialog gets the first entry whose name contains "GX-CL". After OK, the same
            // refresh sequence runs as for channel currents.
            _FmPowerCurrentManager.IniModuleCurrentList(this._GXSeriesBusChildList.Find(m => m.Name.Contains("GX-CL")));
            _FmPowerCurrentManager.IniLanguage(this.m_CurrentLanguage);
            if (_FmPowerCurrentManager.ShowDialog() == DialogResult.OK)
            {
                this.PowerInfoGet();
                this.CheckPowerDeficit(printWarning: true);
                this.ModuleListRefresh();
            }
        }
        public void SubModuleManager()
        {
            this.Validate();
            FmSubModuleManager _FmSubModuleManager = new FmSubModuleManager();
            // The GUID is stored before the dialog opens because after OK the list reference is
            // replaced. The stored ID is what puts focus back on the CM111 entry.
            string CM111GUID = FmMain.CurrentProjectGUID;
            _FmSubModuleManager.IniGUID(CM111GUID);
            _FmSubModuleManager.IniModuleList(this._GXSeriesBusChildList);
            _FmSubModuleManager.IniLanguage(this.m_CurrentLanguage);

            if (_FmSubModuleManager.ShowDialog() == DialogResult.OK)
            {
                // After OK, the list is taken again from the first project bus in
                // `FmMain.m_GXSeriesProjectBus`. The tree is bound to it again, so the control and
                // the project share the same instance.
                _GXSeriesBusChildList = FmMain.m_GXSeriesProjectBus[0].GXSeriesBusChildList;
                moduleTreeList.DataSource = _GXSeriesBusChildList;
                moduleTreeList.RefreshDataSource();
                moduleTreeList.ExpandAll();
                var CM111 = _GXSeriesBusChildList.Find(m => m.ID == CM111GUID);
                // Focus returns to the CM111 node. That entry must still exist in the new list,
                // because its ID is read without a null check.
                TreeListNode node_ToFocus = moduleTreeList.FindNodeByFieldValue("ID", CM111.ID);
                moduleTreeList.FocusedNode = node_ToFocus;

                //总位长检查
                string totalByteCheckMessage = TotalByteCheck(this._GXSeriesBusChildList);
                // An empty string means every limit holds. Breaking a limit is only logged as a
                // warning and does not undo the dialog's changes.
                if (totalByteCheckMessage != string.Empty)
                {
                    this.PrintLog(ENUMS_PrintLog.LogLevel.WARNING, totalByteCheckMessage);
                }
            }
        }
        public void TagInfomation()
        {
            // The tag information is rebuilt from the current list before each opening, so the
            // dialog never shows stale tags. The dialog also gets this control itself.
            this._GXSeriesBus.TagInfo = Service.TagInfoService.ViewModels.Tag_Info.TagInfoGet(this._GXSeriesBusChildList, m_CurrentLanguage);
            FmTagInfo _FmTagInfo = new FmTagInfo();
            _FmTagInfo.IniLanguage(m_CurrentLanguage);
            _FmTagInfo.IniArticlePlus(this);
            _FmTagInfo.ShowDialog();
        }
        //下载配置档
        public void ConfigurationFileDownload()
        {
            //app內建的配置档列表
            var selectversion = string.Empty;
            // The index of bundled configuration files is read from the JSON file under the
            // application's start folder. A missing or malformed file throws here.
            var JsonString = File.ReadAllText(Application.StartupPath + @"\xml\localconfigurationfile\NewestConfigurationFileInfo.json");
            var localConfigurationFileInfo_Lists = sj.Deserialize<List<LocalConfigurationFileInfo_Model>>(JsonString);
            // The versions offered are those whose ProductName equals the Name of the first list
            // entry, so the list must not be empty.
            var busTreeChild = _GXSeriesBusChildList[0];
            var localConfigurationFileInfo_Models = localConfigurationFileInfo_Lists.FindAll(m =>
            {
                return m.ProductName == busTreeChild.Name;
            });
            //显示开窗
            var fmConfigurationFileSelect = new FmConfigurationFileSelect();
            fmConfigurationFileSelect.IniConfigurationFileInfoList(localConfigurationFileInfo_Models);
            fmConfigurationFileSelect.IniLanguage(this.m_CurrentLanguage);
            if (fmConfigurationFileSelect.ShowDialog() == DialogResult.OK)
            {
                selectversion = fmConfigurationFileSelect.SelectedVersion;
            }
            else
            {
                // Closing the selection dialog without OK ends the export with no message.
                return;
            }

            //版本找相等或最近的
            //找出 <= targetVersion 的最大版本
            var targetTuple = ToVersionTuple(selectversion);

            // 把结果转成可比较的 (Major, Minor, Patch) 元组再比較
            var records = localConfigurationFileInfo_Lists
                .Where(a => a.ProductName == FmMain.CurrentProjectCouplerName)
                .Where(a => ToVersionTuple(a.Version).CompareTo(targetTuple) <= 0)
                .OrderByDescending(a => ToVersionTuple(a.Version))
                .FirstOrDefault();

            // `records` is the entry for `FmMain.CurrentProjectCouplerName` with the highest
            // version that is not above the chosen one. For example, with 2.3.0 and 2.4.1
            // available and 2.4.0 chosen, 2.3.0 is used. The zip path is
            // `GXSeries\{ProductName}_{Version}.zip` under the bundled folder.
            m_SourcePath = Application.StartupPath +
                        @"\xml\localconfigurationfile\GXSeries" + @"\" +
                        records.ProductName + "_" + records.Version + ".zip";
            //开窗显示保存
            m_DownloadPath = GetDownloadPath();
            // Null means the user cancelled the save dialog. The export stops silently.
            if (m_DownloadPath == null)
                return;
            try
            {
                // An existing file at the chosen path is overwritten. Any failure, such as a
                // missing source zip or a denied write, shows the error message instead of
                // throwing.
                File.Copy(m_SourcePath, m_DownloadPath, overwrite: true);
                XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_67, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_69, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Error); ;
            }
        }
        private static (int Major, int Minor, int Build) ToVersionTuple(string version)
        {
            // 2.3.2.0 → 2,3,2   （沒有的段自動補 0）
            var parts = version.Split('.').Select(int.Parse).ToArray();
            return (parts.Length > 0 ? parts[0] : 0,
                    parts.Length > 1 ? parts[1] : 0,
                    parts.Length > 2 ? parts[2] : 0);
        }
        private string GetDownloadPath()
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = @"ZIP (*.zip)|*.zip";
                dlg.RestoreDirectory = true;
                // The suggested name is the source zip's own name, so the saved copy keeps the
                // product and version in its name.
                dlg.FileName = Path.GetFileNameWithoutExtension(m_SourcePath) + ".zip";

                // Returns null on cancel. RestoreDirectory puts the process's current directory
                // back after the dialog closes.
                return (dlg.ShowDialog() == DialogResult.OK) ? dlg.FileName : null;
            }
        }
        //导出EDS文件
        public void ExportEDSFile()
        {

        }
        public List<GXSeriesBusChild> DownloadAll()
        {
            // The project list is replaced only when every online step succeeds. On failure an
            // error is logged and the existing list stays as it was.
            if (GetOnlineBus() == false)
            {
                this.PrintLog(ENUMS_PrintLog.LogLevel.ERROR, m_ProjectMessage_Model.MessageInfo_20);
            }
            else
            {
                this.IniModuleList(m_GXSeriesOnlineArticle.ExportToProject());
                this.PrintLog(ENUMS_PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_19);
            }

            // Disconnecting and clearing the online log happen on both paths, including when the
            // connection itself failed.
            m_GXSeriesOnlineArticle.DeviceDisConnect(true);
            m_GXSeriesOnlineArticle.m_Log.Clear();
            // The same list is returned whether or not the read succeeded, so a caller cannot tell
            // the outcome from the return value.
            return _GXSeriesBusChildList;
        }
        /// <summary>
        /// The steps run in a fixed order and stop at the first failure: set up the service,
        /// connect, check the station is stopped, read slave info. A running station is stopped
        /// only if the user answers Yes. Answering No, or a failed stop, returns false. This method
        /// never disconnects; DownloadAll does that.
        /// </summary>
        private bool GetOnlineBus()
        {
            m_GXSeriesOnlineArticle.IniService();
            //防呆1.连线
            if (m_GXSeriesOnlineArticle.ProjectDeviceConnect() == false)
            {
                return false;
            }

            //防呆2.停机
            if (m_GXSeriesOnlineArticle.ProjectGetSystemIsStop() == false)
            {
                if (XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_23, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    if (m_GXSeriesOnlineArticle.ProjectSetSystemStop() == false)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            //读取连线资讯
            if (m_GXSeriesOnlineArticle.ProjectGetSlaveInfo() == false)
            {
                return false;
            }

            return true;
        }

        // 检验总位长
        private string TotalByteCheck<T>(List<T> busTreeChildList) where T : IBusChild
        {
            // The input and output byte totals come from `SubModuleRules_Info.CalByteTotal`
            // applied to `_GXSeriesBusChildList`. Each limit that is broken appends its own text
            // to the returned message.
            string totalByteCheckMessage = string.Empty;
            var (totalInput, totalOutput) = SubModuleRules_Info.CalByteTotal(this._GXSeriesBusChildList);

            // Entries whose name contains "GX-PS" are left out of the count and one more is
            // subtracted. For example, 66 such entries give 65, which is over 64 and adds a
            // warning. The message then shows the full list count, "GX-PS" entries included.
            if (_GXSeriesBusChildList.FindAll(m => m.Name.Contains("GX-PS") == false).Count - 1 > 64)
            {
                totalByteCheckMessage += $"{m_LocalMessage_Model.MessageInfo_83}{_GXSeriesBusChildList.Count}\n";
            }
            int Input_Bytes = totalInput;
            int Output_Bytes = totalOutput;

            // The byte limit depends on the coupler name: 496, 512, 1024 or 72. A coupler that
            // matches none of these skips the byte check. Input and output are tested separately
            // with a strict greater-than, so a total exactly at the limit passes.
            if (FmMain.CurrentProjectCouplerName == "GF2-C003T" || FmMain.CurrentProjectCouplerName.Contains("GX-CL130"))  //64模块，最多496Bytes In,Out
            {
                string InputMessage = (Input_Bytes > 496) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                string OutputMessage = (Output_Bytes > 496) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                // If either direction is over, both lines are written, each marked over or within.
                // For example, with a 512 limit, 520 in and 300 out gives an "over" mark on input
                // and a "within" mark on output.
                if (Input_Bytes > 496 || Output_Bytes > 496)
                {
                    totalByteCheckMessage += $"{m_LocalMessage_Model.MessageInfo_84}{Input_Bytes}/496 Bytes {InputMessage}\n" +
                        $"{m_LocalMessage_Model.MessageInfo_85}{Output_Bytes}/496 Bytes {OutputMessage}\n" +
                        m_LocalMessage_Model.MessageInfo_88;
                }
            }
            else if (FmMain.CurrentProjectCouplerName == "GF2-C002T" || FmMain.CurrentProjectCouplerName.Contains("GX-CL120"))  //64模块，最多512Bytes In,Out
            {
                string InputMessage = (Input_Bytes > 512) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                string OutputMessage = (Output_Bytes > 512) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                if (Input_Bytes > 512 || Output_Bytes > 512)
                {
                    totalByteCheckMessage += $"{m_LocalMessage_Model.MessageInfo_84}{Input_Bytes}/512 Bytes {InputMessage}\n" +
                        $"{m_LocalMessage_Model.MessageInfo_85}{Output_Bytes}/512 Bytes {OutputMessage}\n" +
                        m_LocalMessage_Model.MessageInfo_88;
                }
            }
            else if (FmMain.CurrentProjectCouplerName == "GF2-C001T" || FmMain.CurrentProjectCouplerName.Contains("GX-CL140") ||
                FmMain.CurrentProjectCouplerName == "GF2-C004T" || FmMain.CurrentProjectCouplerName.Contains("GX-CL110"))  //64模块，最多1024Bytes In,Out
            {
                string InputMessage = (Input_Bytes > 1024) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                string OutputMessage = (Output_Bytes > 1024) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                if (Input_Bytes > 1024 || Output_Bytes > 1024)
                {
                    totalByteCheckMessage += $"{m_LocalMessage_Model.MessageInfo_84}{Input_Bytes}/1024 Bytes {InputMessage}\n" +
                        $"{m_LocalMessage_Model.MessageInfo_85}{Output_Bytes}/1024 Bytes {OutputMessage}\n" +
                        m_LocalMessage_Model.MessageInfo_88;
                }
            }
            else if (FmMain.CurrentProjectCouplerName.Contains("GX-CL150"))  //64模块，最多72Bytes In,Out
            {
                string InputMessage = (Input_Bytes > 72) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                string OutputMessage = (Output_Bytes > 72) ? m_LocalMessage_Model.MessageInfo_87 : m_LocalMessage_Model.MessageInfo_86;
                if (Input_Bytes > 72 || Output_Bytes > 72)
                {
                    totalByteCheckMessage += $"{m_LocalMessage_Model.MessageInfo_84}{Input_Bytes}/72 Bytes {InputMessage}\n" +
                        $"{m_LocalMessage_Model.MessageInfo_85}{Output_Bytes}/72 Bytes {OutputMessage}\n" +
                        m_LocalMessage_Model.MessageInfo_88;
                }
            }
            return totalByteCheckMessage;
        }

        private void ModuleListRefresh()
        {
            // The diagram is redrawn and the tree refreshed and expanded before the selection is
            // looked up again, so the lookup sees the current nodes.
            this.DiagramPaint();
            this.EnableAllControl();
            moduleTreeList.RefreshDataSource();
            moduleTreeList.ExpandAll();
            // Selection is looked up again through the diagram handler with empty arguments, and
            // only when the list has entries and the tree does not have keyboard focus.
            if (_GXSeriesBusChildList.Count > 0 && moduleTreeList.Focused == false)
            {
                //renew focused node
                this.ModulePlan_SelectionChanged(null, new DevExpress.XtraDiagram.DiagramSelectionChangedEventArgs()); //重新找焦点
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit Dispose, when disposing
            // is true. The base class then releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
