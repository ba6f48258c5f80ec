/*
 * Loads a project's module list from JSON, keeps it as the one bus in FmMain's project list, and
 * keeps the module tree and layout diagram in step. IniModuleList replaces the shared bus and
 * binds the tree to the same list object. When the focused tree node changes, the handler writes
 * the module's Modbus ID and project GUID into FmMain and selects the matching diagram item. A
 * right-click rebuilds a popup menu whose add choices depend on the first coupler in the list.
 * Moving modules checks the selection, then recomputes power data and Modbus IDs, refreshes the
 * views and restores the selection.
 */
using DevExpress.XtraBars;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using i_Designer.Properties;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesProjectArticle : XtraUserControl
    {
        /// <summary>
        /// Static, so all instances share it. Each IniModuleList call sets it to a new 32-digit hex
        /// GUID, which becomes the BusGUID of the bus built there.
        /// </summary>
        public static string EditBusGuid;

        /// <summary>
        /// 立即執行專案檔設定
        /// </summary>
        /// <param name="readData"></param>
        public void IniModuleList(string readData = "")
        {
            // Cleared first, so after the Add below the shared project list holds exactly the one
            // bus built in this call.
            FmMain.m_GXSeriesProjectBus.Clear();

            // With the default empty argument, no JSON is read and the current
            // _GXSeriesBusChildList is wrapped in the new bus unchanged.
            if (readData != string.Empty)
            {
                List<GXSeriesBusChild> childList = JsonConvert.DeserializeObject<List<GXSeriesBusChild>>(readData);
                foreach (GXSeriesBusChild item in childList)
                {
                    // Every per-channel current list from the file is replaced with zeros, so any
                    // saved values are dropped. Names not matched below keep the deserialized
                    // value.
                    if (item.Name.Contains("GX-DQ"))
                    {
                        // The test looks for a "4" anywhere in the name. For example, "GX-DQ40N"
                        // gets 16 zeros, while "GX-DQ50P" and "GX-DQ51N" get 32.
                        int channelCount = ((item.Name.Contains("4") ? 16 : 32));
                        item.OutputCurrentList = Enumerable.ToList(Enumerable.Repeat(0, channelCount));
                    }
                    else if (item.Name.Contains("GX-HC100"))
                    {
                        // GX-HC100 gets two zeroed channel entries and GX-HC110 gets one. The
                        // names differ, so the order of these checks does not matter.
                        item.OutputCurrentList = Enumerable.ToList(Enumerable.Repeat(0, 2));
                    }
                    else if (item.Name.Contains("GX-HC110"))
                    {
                        item.OutputCurrentList = Enumerable.ToList(Enumerable.Repeat(0, 1));
                    }
                }
                _GXSeriesBusChildList = childList;
                // The first entry is treated as the coupler. An empty list leaves no coupler name.
                FmMain.CurrentProjectCouplerName = _GXSeriesBusChildList.Count > 0 ? _GXSeriesBusChildList[0].Name : string.Empty;
                PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_14);

                // A non-empty result means the byte check failed. The result is used both to raise
                // FmMain.IsOverByteLimit and as the warning text. This flag is only ever set to
                // true in this method.
                string result = this.TotalByteCheck(_GXSeriesBusChildList);
                if (result != string.Empty)
                {
                    FmMain.IsOverByteLimit = true;
                    PrintLog(ENUMS.PrintLog.LogLevel.WARNING, result);
                }
            }
            // The tree and the bus built below point to the same list object, so a later edit to
            // _GXSeriesBusChildList appears in both.
            moduleTreeList.DataSource = _GXSeriesBusChildList;

            EditBusGuid = Guid.NewGuid().ToString("N");
            // Each call builds a fresh bus with the new GUID and fixed default name and plan text.
            // Earlier buses were dropped by the Clear above.
            GXSeriesBus gXSeriesBus = new GXSeriesBus
            {
                BusGUID = EditBusGuid,
                BusName = "預設總線板",
                BusDescription = "",
                BusActivationPlan = "規劃中",
                GXSeriesBusChildList = _GXSeriesBusChildList,
            };
            FmMain.m_GXSeriesProjectBus.Add(gXSeriesBus);
            _GXSeriesBus = gXSeriesBus;

            // Power data is rebuilt from the new list before ModuleListRefresh runs, matching the
            // order used after a move.
            PowerInfoGet();
            ModuleListRefresh();
        }

        /// <summary>
        /// Swaps in a list and refreshes. It does not touch FmMain's bus list, EditBusGuid or the
        /// tree's DataSource, so the caller must keep these consistent.
        /// </summary>
        private void IniModuleList(List<GXSeriesBusChild> _busChildList)
        {
            _GXSeriesBusChildList = _busChildList;
            PowerInfoGet();
            ModuleListRefresh();
        }

        /// <summary>
        /// Besides enabling the controls, it sets each button from the current state. Single-module
        /// upload and download need a focused module whose name lacks "Sub". Tag info and ESI
        /// download depend on whether the first module is GX-CL140, so with a non-empty list
        /// exactly one of them is enabled, and with an empty list both are off.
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
            m_BtnUploadAll.Enabled = _GXSeriesBusChildList.Count > 0;
            m_BtnDownloadAll.Enabled = true;
            m_BtnUploadSingle.Enabled = (CurFocusChild != null && !CurFocusChild.Name.Contains("Sub"));
            m_BtnDownloadSingle.Enabled = (CurFocusChild != null && !CurFocusChild.Name.Contains("Sub"));
            m_BtnChannelCurrentSettings?.Enabled = (CurFocusChild != null && (CurFocusChild.Name.Contains("GX-DQ") || CurFocusChild.Name.Contains("GX-HC")));
            m_BtnPowerCurrentSettings?.Enabled = _GXSeriesBusChildList.Count > 0;
            m_BtnSubModuleManager.Enabled = (CurFocusChild != null && CurFocusChild.Name.Contains("GX-CM111"));
            m_BtnTagInfo.Enabled = _GXSeriesBusChildList.Count > 0 && _GXSeriesBusChildList[0].Name.Contains("GX-CL140");
            m_BtnESIFileDownload.Enabled = _GXSeriesBusChildList.Count > 0 && !_GXSeriesBusChildList[0].Name.Contains("GX-CL140");
        }

        private void ModuleTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            #region Module列表與ScheDiagram同時同步
            // The record comes from the tree node. A null record, for example when no node is
            // focused, leaves all shared state unchanged.
            var moduleData = (GXSeriesBusChild)moduleTreeList.GetDataRecordByNode(e.Node);
            if (moduleData == null) return;

            CurFocusChild = moduleData;
            // Power modules (GX-PS) leave FmMain.CurrentModbusID as it was. Convert.ToByte throws
            // for values above 255.
            if (!moduleData.Name.Contains("GX-PS")) FmMain.CurrentModbusID = Convert.ToByte(moduleData.ModbusID);
            FmMain.CurrentProjectGUID = moduleData.ID;
            string guid = moduleData.ID;

            //當點選的是Sub模組的時候，取消他的ModbusID，讓他選取到對應的主模組
            if (moduleData.Name.Contains("Sub") && e.Node.ParentNode != null)
            {
                // For a sub-module, the parent's ID is used only to find the diagram item, and the
                // parent node is expanded. FmMain.CurrentProjectGUID, set just above, still holds
                // the sub-module's own ID.
                var parentData = (GXSeriesBusChild)moduleTreeList.GetDataRecordByNode(e.Node.ParentNode);
                if (parentData != null)
                {
                    guid = parentData.ID;
                    e.Node.ParentNode.Expanded = true;
                }
            }

            // 1. 先取 DiagramList
            var diagramList = (DiagramList)dc_ModulePlan.Items[0];

            // 2. 確認有足夠的項目，才進行後續尋找
            if (diagramList.Items.Count == 0) return;

            // A linear search through the diagram items by the ID stored in each Tag. Items with a
            // null Tag are skipped by the null-conditional.
            DiagramItem found = null;
            foreach (DiagramItem item in diagramList.Items)
            {
                if (((ModulePictureInfo_Model)item.Tag)?.ID == guid)
                {
                    found = item;
                    break;
                }
            }

            if (found != null)
            {
                try
                {
                    // The flag is raised only while SelectItem runs and is cleared in finally, so
                    // an exception cannot leave it stuck on.
                    _isUpdatingFromTreeList = true;
                    dc_ModulePlan.SelectItem(found);
                }
                finally
                {
                    _isUpdatingFromTreeList = false;
                }
            }
            #endregion

            // This runs even when no diagram item matched. It is skipped only by the earlier
            // returns: a null record or an empty diagram list.
            IsModuleNull = false;
            ModuleSettingsRefresh();
        }

        #region 右鍵選單
        private void ModuleTreeList_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right-click opens the menu. Other buttons leave the tree's default handling
            // alone.
            if (e.Button != MouseButtons.Right) return;
            CreatePopMenu(e.Location);
        }
        private void CreatePopMenu(Point point)
        {
            // A new BarManager and PopupMenu are created on every right-click; the previous ones
            // are disposed and replaced in the fields.
            OfflineModulePopupMenu?.Dispose();
            OfflineModuleBarManager?.Dispose();
            OfflineModuleBarManager = new BarManager { Form = this };
            OfflineModulePopupMenu = new PopupMenu(OfflineModuleBarManager);

            BarButtonItem bbtOfflineMoveUp = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineMoveUp);
            BarButtonItem bbtOfflineMoveDown = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineMoveDown);

            BarButtonItem bbtOfflieCopy = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineCopy);
            BarButtonItem bbtOfflieDelete = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineDelete);
            BarButtonItem bbtOfflieClear = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflineClear);
            BarButtonItem bbtOfflinePaste = new BarButtonItem(OfflineModuleBarManager, tempLangModel.OfflinePaste);

            // Both move items share one handler, which tells up from down by comparing the clicked
            // caption with the language model's text.
            bbtOfflineMoveUp.ItemClick += OfflineMoveModule;
            bbtOfflineMoveDown.ItemClick += OfflineMoveModule;
            bbtOfflieClear.ItemClick += OfflineClearModule;
            bbtOfflieCopy.ItemClick += OfflineCopyModule;
            bbtOfflinePaste.ItemClick += OfflinePasteModule;
            bbtOfflieDelete.ItemClick += OfflineDeleteModule;

            //鍵功能列表
            BarSubItem bbiModuleFunction = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineFunction);
            bbiModuleFunction.AddItems(new BarItem[] { bbtOfflineMoveUp, bbtOfflineMoveDown, bbtOfflieCopy, bbtOfflinePaste, bbtOfflieDelete, bbtOfflieClear });

            BarSubItem bbiAddCoupler = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddCoupler);
            BarSubItem bbiAddDI = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddDI);
            BarSubItem bbiAddDQ = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddDQ);
            BarSubItem bbiAddAI = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddAI);
            BarSubItem bbiAddAQ = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddAQ);
            BarSubItem bbiAddTemp = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddTempeature);
            BarSubItem bbiAddSerial = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddSerial);
            BarSubItem bbiAddHSC = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddHighSpeedCount);
            BarSubItem bbiAddPulse = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddPulse);
            BarSubItem bbiAddPower = new BarSubItem(OfflineModuleBarManager, tempLangModel.OfflineAddPower);

            List<string> addModuleList = new List<string>()
            {
                //Coupler
                "GX-CL110",
                "GX-CL120",
                "GX-CL130",
                "GX-CL140",
                "GX-CL150",
                //ESI-Coupler
                "GX-CL110-S",
                "GX-CL120-S",
                "GX-CL130-S",
                "GX-CL140-S",
                "GX-CL150-S",


                //DI
                "GX-DI40N",
                "GX-DI40P",
                "GX-DI50N",
                "GX-DI50P",
                "GX-DI51N",
                "GX-DI51P",
                //ESI-DI
                "GX-DI40N-S",
                "GX-DI40P-S",
                "GX-DI50N-S",
                "GX-DI50P-S",
                "GX-DI51N-S",
                "GX-DI51P-S",

                //DQ
                "GX-DQ40N",
                "GX-DQ40P",
                "GX-DQ50N",
                "GX-DQ50P",
                "GX-DQ51N",
                "GX-DQ51P",
                //ESI-DQ
                "GX-DQ40N-S",
                "GX-DQ40P-S",
                "GX-DQ50N-S",
                "GX-DQ50P-S",
                "GX-DQ51N-S",
                "GX-DQ51P-S",

                //AI
                "GX-AI21V",
                "GX-AI22V",
                "GX-AI31V",
                "GX-AI32V",
                "GX-AI21C",
                "GX-AI22C",
                "GX-AI31C",
                "GX-AI32C",
                //ESI-AI
                "GX-AI21V-S",
                "GX-AI22V-S",
                "GX-AI31V-S",
                "GX-AI32V-S",
                "GX-AI21C-S",
                "GX-AI22C-S",
                "GX-AI31C-S",
                "GX-AI32C-S",

                //AQ
                "GX-AQ21V",
                "GX-AQ22V",
                "GX-AQ31V",
                "GX-AQ32V",
                "GX-AQ21C",
                "GX-AQ22C",
                "GX-AQ31C",
                "GX-AQ32C",
                //ESI-AQ
                "GX-AQ21V-S",
                "GX-AQ22V-S",
                "GX-AQ31V-S",
                "GX-AQ32V-S",
                "GX-AQ21C-S",
                "GX-AQ22C-S",
                "GX-AQ31C-S",
                "GX-AQ32C-S",

                //RTD & TC
                "GX-RT200",
                "GX-TC200",
                //ESI-RTD & TC
                "GX-RT200-S",
                "GX-TC200-S",

                //SUB
                "GX-CM111",
                //ESI-SUB
                "GX-CM111-S",

                //HighSpeedCount
                "GX-HC100",
                "GX-HC110",
                //ESI-HighSpeedCount
                "GX-HC100-S",
                "GX-HC110-S",

                //Pulse
                "GX-PL100",
                //ESI-Pulse
                "GX-PL100-S",

                //Power
                "GX-PS110",
                //ESI-Power
                "GX-PS111",
                "GX-PS110-S",
                "GX-PS111-S",
            };

            // The first module whose name starts with "GX-CL" decides the menu. If one exists,
            // adding is enabled. If its name ends with "-S", only "-S" models are offered.
            GXSeriesBusChild firstESIData = _GXSeriesBusChildList.FirstOrDefault(x => x.Name.StartsWith("GX-CL"));
            bool AddESIProject = firstESIData != null;
            bool esiCoupler = AddESIProject && firstESIData.Name.EndsWith("-S");

            foreach (string item in addModuleList)
            {
                bool isModCoupler = item.StartsWith("GX-CL");
                bool isModESI = item.EndsWith("-S");
                // With no coupler, every model is listed, but the enable flags below leave only
                // the coupler submenu usable. Couplers are always listed. Otherwise a model is
                // listed only when its "-S" suffix matches the coupler's. For example, with
                // GX-CL120-S present, GX-DI40N-S is listed and GX-DI40N is hidden, and GX-PS111
                // counts as a non-"-S" model.
                if (!AddESIProject || isModCoupler || (isModESI == esiCoupler))
                {
                    BarButtonItem bbtAddModule = new BarButtonItem(OfflineModuleBarManager, item);
                    bbtAddModule.ItemClick += OfflineAddModule;
                    // Each model goes to a submenu by its name prefix. GX-CM models go to the
                    // serial submenu, and GX-RT and GX-TC share the temperature submenu.
                    if (item.Contains("GX-CL"))
                    {
                        bbiAddCoupler.AddItem(bbtAddModule);
                    }
                    else if (item.Contains("GX-DI"))
                    {
                        bbiAddDI.AddItem(bbtAddModule);
                    }
                    else if (item.Contains("GX-DQ"))
                    {
                        bbiAddDQ.AddItem(bbtAddModule);
                    }
                    else if (item.Contains("GX-AI"))
                    {
                        bbiAddAI.AddItem(bbtAddModule);
                    }
                    else if (item.Contains("GX-AQ"))
                    {
                        bbiAddAQ.AddItem(bbtAddModule);
                    }
                    else if (item.Contains("GX-RT") || item.Contains("GX-TC"))
                    {
                        bbiAddTemp.AddItem(bbtAddModule);
                    }
                    else if (item.Contains("GX-CM"))
                    {
                        bbiAddSerial.AddItem(bbtAddModule);
                    }
                    else if (item.Contains("GX-HC"))
                    {
                        bbiAddHSC.AddItem(bbtAddModule);
                    }
                    else if (item.Contains("GX-PL"))
                    {
                        bbiAddPulse.AddItem(bbtAddModule);
                    }
                    else if (item.Contains("GX-PS"))
                    {
                        bbiAddPower.AddItem(bbtAddModule);
                    }
                }
            }
            // Once a coupler exists, no second coupler can be added. Before that, every other
            // category stays disabled.
            bbiAddCoupler.Enabled = !AddESIProject;
            bbiAddDI.Enabled = AddESIProject;
            bbiAddDQ.Enabled = AddESIProject;
            bbiAddAI.Enabled = AddESIProject;
            bbiAddAQ.Enabled = AddESIProject;
            bbiAddTemp.Enabled = AddESIProject;
            bbiAddSerial.Enabled = AddESIProject;
            bbiAddHSC.Enabled = AddESIProject;
            bbiAddPulse.Enabled = AddESIProject;
            bbiAddPower.Enabled = AddESIProject;

            // Move, copy and delete need a current selection. Clear needs a non-empty list, and
            // paste needs a non-empty copy buffer.
            bbtOfflineMoveUp.Enabled = selectModuleList.Count > 0;
            bbtOfflineMoveDown.Enabled = selectModuleList.Count > 0;
            bbtOfflieClear.Enabled = _GXSeriesBusChildList.Count > 0;
            bbtOfflieCopy.Enabled = selectModuleList.Count > 0;
            bbtOfflinePaste.Enabled = _GXSeriesBusChildList_Copy.Count > 0;
            bbtOfflieDelete.Enabled = selectModuleList.Count > 0;

            OfflineModulePopupMenu.AddItems(new BarItem[] { bbiModuleFunction, bbiAddCoupler, bbiAddDI, bbiAddDQ, bbiAddAI, bbiAddAQ, bbiAddTemp, bbiAddSerial, bbiAddHSC, bbiAddPulse, bbiAddPower });
            OfflineModulePopupMenu.ShowPopup(OfflineModuleBarManager, moduleTreeList.PointToScreen(point));
        }

        /// <summary>
        /// 離線編輯，上下搬移模組
        /// </summary>
        private void OfflineMoveModule(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Each selected entry's Id is used as a position in _GXSeriesBusChildList. For
                // example, Ids {2, 3} pick the third and fourth modules.
                HashSet<int> selectedIndexSet = selectModuleList.Select(s => s.Id).ToHashSet();
                var selectedItems = _GXSeriesBusChildList.Where((x, i) => selectedIndexSet.Contains(i)).ToList();
                // All() returns true for an empty selection, so an empty selection is treated as
                // sub-modules only and passes the check below.
                bool IsSubModule = selectedItems.All(x => x.Name.Contains("Sub"));

                // 一次過濾所有 ESI ID
                var esiIDs = selectedItems
                                        .Where(x => x.Name.Contains("Sub"))
                                        .Select(x => x.ParentID);

                var sp01tIDs = selectedItems
                                           .Where(x => x.Name.Contains("GX-CM111"))
                                           .Select(x => x.ID)
                                           .ToHashSet();

                // A selection that mixes kinds is allowed only if every selected Sub's parent
                // GX-CM111 is selected too. A CM111 with its own Sub passes, but a DI with a Sub
                // whose parent is not selected throws. The exception is caught below and logged as
                // a warning.
                if (!IsSubModule && esiIDs.Any(id => !sp01tIDs.Contains(id)))
                    throw new InvalidOperationException();

                // 轉換為清單
                List<string> selectedIDs = selectedItems.Select(m => m.ID).ToList();

                // 執行位移操作
                if (e.Item.Caption == tempLangModel.OfflineMoveUp)
                {
                    // The IDs were captured before the move so the same modules can be found again
                    // after their positions change.
                    OfflineMoveUp(selectedItems);
                }
                else if (e.Item.Caption == tempLangModel.OfflineMoveDown)
                {
                    OfflineMoveDown(selectedItems);
                }

                // After an up move, the target is the selected ID now at the lowest index; after a
                // down move, the one at the highest index. An ID missing from the list gets index
                // -1 and sorts first.
                string selMinId = string.Empty;
                // 根據操作類型選擇目標焦點模組
                if (e.Item.Caption == tempLangModel.OfflineMoveUp)
                {
                    selMinId = selectedIDs.OrderBy(id => _GXSeriesBusChildList.FindIndex(n => n.ID == id))
                                          .First();
                }
                else if (e.Item.Caption == tempLangModel.OfflineMoveDown)
                {
                    selMinId = selectedIDs.OrderByDescending(id => _GXSeriesBusChildList.FindIndex(n => n.ID == id))
                                          .First(); // 最低的焦點 ID
                }

                // Positions have changed, so power data is rebuilt first, then Modbus IDs are
                // reassigned, then the power deficit is checked, all before ModuleListRefresh
                // redraws the list.
                PowerInfoGet();
                ReassignModbusIDs();
                CheckPowerDeficit(true);

                // 更新模組列表
                ModuleListRefresh();

                // 設置焦點模組
                FocusAndReselect(selectedIDs, selMinId);

                // 重新聚焦 TreeList
                moduleTreeList.Focus();
            }
            catch
            {
                // Any exception from the check or the later steps ends here. The steps after the
                // failing one are skipped, and only the generic warning is logged.
                PrintLog(ENUMS.PrintLog.LogLevel.WARNING, m_ProjectMessage_Model.MessageInfo_10); // 操作選取不正確
            }
            // The project is marked as changed even when the move failed and only the warning was
            // logged.
            FmMain.IsChangeValue = true;
        }
        #endregion
    }
}
