/*
 * Keeps the in-memory module list of an offline station consistent while the user edits it.
 * PowerInfoGet writes fixed voltage and current figures onto each top-level module by its
 * catalogue name. The clear, copy, paste and delete handlers change _GXSeriesBusChildList and the
 * copy buffer _GXSeriesBusChildList_Copy. Paste and delete then renumber bus addresses, run
 * TotalByteCheck, refresh the power figures and check for a deficit, and rebuild the tree view.
 * Sub-modules hang under a GX-CM111 through ParentID. They are numbered from 1 within each parent,
 * while other modules share one sequence and GX-PS modules get no address.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using HslCommunication;
using HslCommunication.Core;
using HslCommunication.Core.Device;
using HslCommunication.ModBus;
using HslCommunication.Profinet.Omron;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Windows.Forms;
using System.Xml.Linq;
using Formatting = Newtonsoft.Json.Formatting;
using Fentavex.idesigner;
using i_Designer.Service.ModuleSettingService.Models;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels;
using i_Designer.Service.LanguageSwitchService.Models.General;
namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesProjectArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Runs after every paste and delete because Clone does not copy these current figures, so
        /// pasted modules get their values back here before CheckPowerDeficit reads them.
        /// </summary>
        private void PowerInfoGet()
        {
            // Sub-modules are skipped, so their current values are never set here; any name that
            // no case matches keeps whatever current values it already had and only gets its
            // Voltage overwritten.
            foreach (var item in _GXSeriesBusChildList.FindAll(x => !x.Name.Contains("Sub")))
            {
                // Every top-level module gets the same Voltage of 24, including modules whose name
                // matches no case below.
                item.Voltage = 24;
                // Each "-S" variant gets exactly the same figures as its base name, so a new model
                // and its "-S" twin must be added together with matching values.
                switch (item.Name)
                {
                    // Only the GX-PS entries set OutputFieldCurrent, and they never set
                    // SystemCurrent. For example, GX-PS111 ends with OutputSystemCurrent 0 and
                    // OutputFieldCurrent 8000.
                    case "GX-PS110":
                        item.OutputSystemCurrent = 2000;
                        item.OutputFieldCurrent = 6000;
                        break;
                    case "GX-PS111":
                        item.OutputSystemCurrent = 0;
                        item.OutputFieldCurrent = 8000;
                        break;
                    case "GX-PS110-S":
                        item.OutputSystemCurrent = 2000;
                        item.OutputFieldCurrent = 6000;
                        break;
                    case "GX-PS111-S":
                        item.OutputSystemCurrent = 0;
                        item.OutputFieldCurrent = 8000;
                        break;
                    // Every GX-CL coupler gives OutputSystemCurrent 4000 and draws its own
                    // SystemCurrent, which is 80 for CL110 to CL140 and 100 for CL150.
                    case "GX-CL110":
                    case "GX-CL110-S":
                        item.OutputSystemCurrent = 4000;
                        item.SystemCurrent = 80;
                        break;
                    case "GX-CL120":
                    case "GX-CL120-S":
                        item.OutputSystemCurrent = 4000;
                        item.SystemCurrent = 80;
                        break;
                    case "GX-CL130":
                    case "GX-CL130-S":
                        item.OutputSystemCurrent = 4000;
                        item.SystemCurrent = 80;
                        break;
                    case "GX-CL140":
                    case "GX-CL140-S":
                        item.OutputSystemCurrent = 4000;
                        item.SystemCurrent = 80;
                        break;
                    case "GX-CL150":
                    case "GX-CL150-S":
                        item.OutputSystemCurrent = 4000;
                        item.SystemCurrent = 100;
                        break;
                    // From here on, I/O and function modules only draw SystemCurrent and supply
                    // nothing.
                    case "GX-DI40N":
                    case "GX-DI40N-S":
                        item.SystemCurrent = 60;
                        break;
                    case "GX-DI40P":
                    case "GX-DI40P-S":
                        item.SystemCurrent = 60;
                        break;
                    case "GX-DI50N":
                    case "GX-DI50N-S":
                        item.SystemCurrent = 150;
                        break;
                    case "GX-DI50P":
                    case "GX-DI50P-S":
                        item.SystemCurrent = 170;
                        break;
                    case "GX-DI51N":
                    case "GX-DI51N-S":
                        item.SystemCurrent = 150;
                        break;
                    case "GX-DI51P":
                    case "GX-DI51P-S":
                        item.SystemCurrent = 170;
                        break;
                    case "GX-DQ40N":
                    case "GX-DQ40N-S":
                        item.SystemCurrent = 110;
                        break;
                    case "GX-DQ40P":
                    case "GX-DQ40P-S":
                        item.SystemCurrent = 110;
                        break;
                    case "GX-DQ50N":
                    case "GX-DQ50N-S":
                        item.SystemCurrent = 170;
                        break;
                    case "GX-DQ50P":
                    case "GX-DQ50P-S":
                        item.SystemCurrent = 160;
                        break;
                    case "GX-DQ51N":
                    case "GX-DQ51N-S":
                        item.SystemCurrent = 170;
                        break;
                    case "GX-DQ51P":
                    case "GX-DQ51P-S":
                        item.SystemCurrent = 160;
                        break;
                    case "GX-AI21V":
                    case "GX-AI21V-S":
                        item.SystemCurrent = 70;
                        break;
                    case "GX-AI31V":
                    case "GX-AI31V-S":
                        item.SystemCurrent = 80;
                        break;
                    case "GX-AI22V":
                    case "GX-AI22V-S":
                        item.SystemCurrent = 70;
                        break;
                    case "GX-AI32V":
                    case "GX-AI32V-S":
                        item.SystemCurrent = 80;
                        break;
                    case "GX-AI21C":
                    case "GX-AI21C-S":
                        item.SystemCurrent = 70;
                        break;
                    case "GX-AI31C":
                    case "GX-AI31C-S":
                        item.SystemCurrent = 80;
                        break;
                    case "GX-AI22C":
                    case "GX-AI22C-S":
                        item.SystemCurrent = 70;
                        break;
                    case "GX-AI32C":
                    case "GX-AI32C-S":
                        item.SystemCurrent = 80;
                        break;
                    case "GX-AQ21V":
                    case "GX-AQ21V-S":
                        item.SystemCurrent = 70;
                        break;
                    case "GX-AQ31V":
                    case "GX-AQ31V-S":
                        item.SystemCurrent = 90;
                        break;
                    case "GX-AQ22V":
                    case "GX-AQ22V-S":
                        item.SystemCurrent = 70;
                        break;
                    case "GX-AQ32V":
                    case "GX-AQ32V-S":
                        item.SystemCurrent = 90;
                        break;
                    case "GX-AQ21C":
                    case "GX-AQ21C-S":
                        item.SystemCurrent = 70;
                        break;
                    case "GX-AQ31C":
                    case "GX-AQ31C-S":
                        item.SystemCurrent = 90;
                        break;
                    case "GX-AQ22C":
                    case "GX-AQ22C-S":
                        item.SystemCurrent = 70;
                        break;
                    case "GX-AQ32C":
                    case "GX-AQ32C-S":
                        item.SystemCurrent = 90;
                        break;
                    case "GX-RT200":
                    case "GX-RT200-S":
                        item.SystemCurrent = 80;
                        break;
                    case "GX-TC200":
                    case "GX-TC200-S":
                        item.SystemCurrent = 70;
                        break;
                    case "GX-PL100":
                    case "GX-PL100-S":
                        item.SystemCurrent = 100;
                        break;
                    case "GX-HC100":
                    case "GX-HC100-S":
                        item.SystemCurrent = 160;
                        break;
                    case "GX-HC110":
                    case "GX-HC110-S":
                        item.SystemCurrent = 75;
                        break;
                    case "GX-CM111":
                    case "GX-CM111-S":
                        item.SystemCurrent = 130;
                        break;
                }
            }
        }
        #region GXSeries  offline module processing
        /// <summary>
        /// Toolbar handler that clears the station only after the user answers Yes. After the clear
        /// it rebuilds the view, resets the byte-limit flag, because an empty list cannot exceed
        /// it, and marks the project as changed.
        /// </summary>
        private void OfflineClearModule(object sender, ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show(this.m_ProjectMessage_Model.MessageInfo_31, this.m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                OfflineClearModule();
                ModuleListRefresh();
                FmMain.IsOverByteLimit = false;
                FmMain.IsChangeValue = true;
            }
        }
        /// <summary>
        /// Also called from OfflineDeleteModule when the last module is removed. It drops the
        /// focused module, empties both the module list and the copy buffer, and hides every detail
        /// and power layout group, so no panel still shows a removed module.
        /// </summary>
        public void OfflineClearModule()
        {
            DeleteModuleList();
            CurFocusChild = null;
            _GXSeriesBusChildList.Clear();
            _GXSeriesBusChildList_Copy.Clear();
            lyDetailCoupler.HideToCustomization();
            lyDetailAnalog.HideToCustomization();
            lyDetailDigital.HideToCustomization();
            lyDetailCM111.HideToCustomization();
            lyDetailSubModule.HideToCustomization();
            lyDetailRT.HideToCustomization();
            lyDetailHC.HideToCustomization();
            lyDetailPL.HideToCustomization();
            ly_PowerInfo.HideToCustomization();
        }
        /// <summary>
        /// Fills the copy buffer from the current tree selection. The buffer is overwritten only
        /// when the selection passes the sub-module check.
        /// </summary>
        private void OfflineCopyModule(object sender, ItemClickEventArgs e)
        {
            // Validate commits any pending editor value before the selected modules are read.
            this.Validate();
            // Selection is matched by position, so a tree node's Id must equal the index of its
            // record in _GXSeriesBusChildList. The query is deferred and is evaluated again in
            // each statement that reads it.
            IEnumerable<GXSeriesBusChild> selectChildList = _GXSeriesBusChildList.Where((x, i) => selectModuleList.Select(s => s.Id).Contains(i));
            //check if selected sub module not found CM111
            var selectChildIDs = selectChildList.Where(x => x.Name.Contains("Sub")).Select(x => x.ParentID);
            // Every selected sub-module's ParentID must be the ID of a GX-CM111 that is also
            // selected. For example, copying only the subs of a coupler module, without their
            // GX-CM111, fails here.
            var CM111IDs = selectChildList.Where(x=>x.Name.Contains("GX-CM111")).Select(x => x.ID);
            if (selectChildIDs.Any(id => !CM111IDs.Contains(id)))
            {
                // On failure only a warning is logged and the previous buffer contents stay
                // unchanged.
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, this.m_ProjectMessage_Model.MessageInfo_11);
                return;
            }
            _GXSeriesBusChildList_Copy.Clear();
            foreach (var item in selectChildList)
            {
                // The buffer holds references to the live modules, not copies, so edits made after
                // Copy still show up when pasting; Paste is where the clones are made.
                _GXSeriesBusChildList_Copy.Add(item);
            }
        }
        /// <summary>
        /// Appends clones of the copy buffer to the end of the station after checking coupler and
        /// module limits, then renumbers, checks bytes and power, and refreshes the view.
        /// </summary>
        private void OfflinePasteModule(object sender, ItemClickEventArgs e)
        {
            //get last new ModbusID
            var gxlist = _GXSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub"));
            // The first address is one past the last numbered top-level module. For example, if
            // the list ends with modules "3" and then a GX-PS with an empty ModbusID, the backward
            // scan finds "3" and pasting starts at 4. An empty list or one with no numbered module
            // starts at 0.
            int newModbusID = 0;
            if (gxlist.Count > 0)
            {
                if (!string.IsNullOrEmpty(gxlist[gxlist.Count - 1].ModbusID))
                {
                    // int.Parse throws if a stored ModbusID is not a plain integer.
                    newModbusID = int.Parse(gxlist[gxlist.Count-1].ModbusID) + 1;
                }
                else
                {
                    for (int i = gxlist.Count - 2; i >= 0 ; i--)
                    {
                        if (!string.IsNullOrEmpty(gxlist[i].ModbusID) )
                        {
                            newModbusID = int.Parse(gxlist[i].ModbusID) + 1;
                            break;
                        }
                    }
                }   
            }

            int newSubModbusID = 1;
            //check coupler count
            int currentCount = _GXSeriesBusChildList.Count(x => x.Name.Contains("GX-CL")) + _GXSeriesBusChildList_Copy.Count(x => x.Name.Contains("GX-CL"));
            if (currentCount == 0)
            {
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, this.m_ProjectMessage_Model.MessageInfo_5);
                return;
            }
            if (currentCount > 1)
            {
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, this.m_ProjectMessage_Model.MessageInfo_7);
                return;
            }
            // GX-PS modules do not count toward the 64-module limit, but sub-modules do. Both the
            // existing list and the buffer are counted.
            int totalModuleCount = _GXSeriesBusChildList.FindAll(m => !m.Name.Contains("GX-PS")).Count + _GXSeriesBusChildList_Copy.FindAll(m=>!m.Name.Contains("GX-PS")).Count;
            if (totalModuleCount > 64)
            {
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, this.m_LocalMessage_Model.MessageInfo_83 + totalModuleCount.ToString());
                return;
            }
            string newCMID = string.Empty;
            // Buffer order matters. Each sub-module is attached to the most recently pasted
            // GX-CM111 in the loop, so subs must follow their coupler module, as they do when
            // copied from the list.
            foreach (var sourceModule in this._GXSeriesBusChildList_Copy)
            {
                GXSeriesBusChild newModule;
                if (!sourceModule.Name.Contains("Sub"))
                {
                    // The sub-address counter restarts at 1 at each top-level module. For example,
                    // pasting a CM111 and two subs at start 4 gives the CM111 "4" and the subs "1"
                    // and "2".
                    newSubModbusID = 1;
                    newModule = Clone(sourceModule);
                    if (!newModule.Name.Contains("GX-PS"))
                        newModule.ModbusID = (newModbusID++).ToString();
                    // Every clone gets a fresh GUID so it never shares an ID with its source,
                    // which lets the same buffer be pasted several times.
                    newModule.ID = Guid.NewGuid().ToString("N");
                    if (_GXSeriesBusChildList.Count > 0)
                        newModule.ParentID = _GXSeriesBusChildList[0].ID;
                    // The new ID is remembered so the sub-modules that follow in the buffer point
                    // to the clone and not to the original CM111.
                    if (sourceModule.Name.Contains("GX-CM111"))
                        newCMID = newModule.ID;
                }
                else
                {
                    newModule = Clone(sourceModule);
                    if (!newModule.Name.Contains("GX-PS"))
                        newModule.ModbusID = (newSubModbusID++).ToString();
                    newModule.ID = Guid.NewGuid().ToString("N");
                    newModule.ParentID = newCMID;
                }
                _GXSeriesBusChildList.Add(newModule);
            }
            // A non-empty result is the over-limit message. Paste only ever raises the flag; it
            // does not clear it when the check passes.
            string result = this.TotalByteCheck<GXSeriesBusChild>(_GXSeriesBusChildList);
            if (result != string.Empty)
            {
                FmMain.IsOverByteLimit = true;
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, result);
            }
            // Current figures are restored before the deficit check because Clone leaves them at
            // default. ReassignModbusIDs then renumbers the whole list after the addresses set
            // above.
            PowerInfoGet();
            ReassignModbusIDs();
            CheckPowerDeficit(true);
            ModuleListRefresh();
            FmMain.IsChangeValue = true;
        }
        /// <summary>
        /// Builds a new module from the name, parent, field and output-current settings and one
        /// family-specific model. ID and ModbusID are not copied, so the caller must set them.
        /// </summary>
        private static GXSeriesBusChild Clone(GXSeriesBusChild copyModule)//clone GXSeriesBusChild
        {
            // featureSupportResult_Model is assigned by reference, so the clone and its source
            // share that object.
            GXSeriesBusChild newModule = new GXSeriesBusChild()
            {
                Name = copyModule.Name,
                ParentID = copyModule.ParentID,
                featureSupportResult_Model = copyModule.featureSupportResult_Model,
                OutputFieldCurrent = copyModule.OutputFieldCurrent,
                OutputCurrentList = copyModule.Clone().OutputCurrentList,
                FieldCurrent = copyModule.OutputCurrentList != null ? (decimal)copyModule.OutputCurrentList.Sum() : copyModule.FieldCurrent
            };
            // The coupler model is cloned on its own check, so a module can carry it alongside one
            // of the models below.
            if (copyModule.CurrentCouplerModel != null)
                newModule.CurrentCouplerModel = (Coupler_Model)((IModule_Model)copyModule.CurrentCouplerModel)?.Clone();
            // Only the first non-null model in this order is cloned: digital, analog, RT, HC, PL,
            // Modbus RTU, then sub-module. A module carrying two of these would lose the later
            // one.
            if (copyModule.CurrentDigitalModel != null)
                newModule.CurrentDigitalModel = (Digital_Model)((IModule_Model)copyModule.CurrentDigitalModel)?.Clone();
            else if (copyModule.CurrentAnalogModel != null)
                newModule.CurrentAnalogModel = (Analog_Model)((IModule_Model)copyModule.CurrentAnalogModel)?.Clone();
            else if (copyModule.CurrentRTModel != null)
                newModule.CurrentRTModel = (RT_Model)((IModule_Model)copyModule.CurrentRTModel)?.Clone();
            else if (copyModule.CurrentHCModel != null)
                newModule.CurrentHCModel = (HC_Model)((IModule_Model)copyModule.CurrentHCModel)?.Clone();
            else if (copyModule.CurrentPLModel != null)
                newModule.CurrentPLModel = (PL_Model)((IModule_Model)copyModule.CurrentPLModel)?.Clone();
            else if (copyModule.CurrentModbusRTUModel != null)
                newModule.CurrentModbusRTUModel = (ModbusRTU_Model)((IModule_Model)copyModule.CurrentModbusRTUModel)?.Clone();
            else if (copyModule.CurrentSubModuleModel != null)
                newModule.CurrentSubModuleModel = (SubModule_Model)((IModule_Model)copyModule.CurrentSubModuleModel)?.Clone();

            // The family models are cloned through IModule_Model and cast back to their concrete
            // type, so each type's Clone must return that same type.
            return newModule;
        }

        /// <summary>
        /// Removes the selected modules from the list. Deleting a GX-CM111 also removes its
        /// sub-modules. Afterwards it renumbers every address, rechecks bytes and power, rebuilds
        /// the view and moves the focus.
        /// </summary>
        private void OfflineDeleteModule(object sender, ItemClickEventArgs e)
        {
            // Unlike Copy, this maps nodes to records through the tree, and nodes without a
            // GXSeriesBusChild record are dropped.
            List<GXSeriesBusChild> toRemove = selectModuleList.Select(n => moduleTreeList.GetDataRecordByNode(n) as GXSeriesBusChild)
               .Where(m => m != null)
               .ToList();
            // With no usable selection nothing runs, and the project is not marked as changed.
            if (toRemove.Count == 0)
                return;

            // Any exception from here on is logged, the list, its addresses and the byte-limit flag
            // are put back as they were, and the project is not marked as changed.
            var backupList = _GXSeriesBusChildList.ToList();
            var backupModbusIDs = backupList.Select(m => m.ModbusID).ToList();
            bool backupOverByteLimit = FmMain.IsOverByteLimit;
            try
            {
                List<GXSeriesBusChild> listAssociatedToModuleCoupler = new List<GXSeriesBusChild>();
                // Only GX-CM111 modules pull in their children, found by ParentID, so deleting a
                // coupler module never leaves sub-modules pointing to it.
                foreach (var parent in toRemove.Where(m => !m.Name.Contains("Sub") && m.Name.Contains("GX-CM111")).ToList())
                {
                    var relatedDigitalSubModule = _GXSeriesBusChildList
                                                .Where(m => m.Name.Contains("Sub") && m.ParentID == parent.ID)
                                                .ToList();
                    listAssociatedToModuleCoupler.AddRange(relatedDigitalSubModule);
                }
                // The final list of modules to be deleted
                var finalToRemove = toRemove.Union(listAssociatedToModuleCoupler).Distinct().ToList();

                // Identify the module that will be focused after deletion
                GXSeriesBusChild focusModule = null;
                // Focus goes to the module just before the first one to delete. When that one is
                // at index 0 and some modules remain, focus goes to the first remaining module
                // instead.
                int removedIndex = _GXSeriesBusChildList.IndexOf(finalToRemove[0]);
                if (removedIndex > 0)
                {
                    // Focus on the previous module if it exists
                    focusModule = _GXSeriesBusChildList[removedIndex - 1];
                }
                else if (_GXSeriesBusChildList.Count > finalToRemove.Count)
                {
                    // Otherwise, focus on the first module that won't be deleted
                    focusModule = _GXSeriesBusChildList.FirstOrDefault(x => !finalToRemove.Contains(x));
                }

                // Validation #1
                bool hasGXPS = finalToRemove.Any(m => !m.Name.Contains("Sub"));
                // hasGXPS is true for any top-level module, not only GX-PS. hasSubModule is true
                // for a sub whose parent is not also being deleted. A selection mixing both is
                // refused.
                bool hasSubModule = finalToRemove.Any(sub => sub.Name.Contains("Sub") && !finalToRemove.Any(p => p.ID == sub.ParentID));
                if (hasGXPS && hasSubModule)
                {
                    // The message box returns before anything is removed, and the project is not
                    // marked as changed.
                    XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_49, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Delete all modules
                foreach (var child in finalToRemove)
                {
                    // Removal uses the list's equality on GXSeriesBusChild. This is the same
                    // equality IndexOf used above.
                    this._GXSeriesBusChildList.Remove(child);
                }
                //reassign Modbus ID
                int newModbusID  = 0;
                // Top-level addresses are renumbered densely from 0 in list order, and GX-PS
                // modules are skipped with an empty ModbusID. For example, CL, PS, DI, DQ becomes
                // "0", "", "1", "2".
                foreach (var child in _GXSeriesBusChildList.Where(m => !m.Name.Contains("Sub")).ToList())
                {
                    if (child.Name.Contains("GX-PS"))
                        child.ModbusID = string.Empty;
                    else
                    {
                        child.ModbusID = newModbusID.ToString();
                        newModbusID++;
                    }
                }
                //reassign sub module Modbus IDs per parent
                foreach (var group in _GXSeriesBusChildList.Where(m => m.Name.Contains("Sub")).GroupBy(m => m.ParentID).ToList())
                {
                    // Each parent's sub-modules are numbered again from 1 in list order, so
                    // removing sub "2" of three turns "3" into "2".
                    int newSubModbusID = 1;
                    foreach (var child in group)
                    {
                        if (child.Name.Contains("GX-PS"))
                            child.ModbusID = string.Empty;
                        else
                        {
                            child.ModbusID = newSubModbusID.ToString();
                            newSubModbusID++;
                        }
                    }
                }
    

                //byte check
                string result = this.TotalByteCheck<GXSeriesBusChild>(_GXSeriesBusChildList);
                if (result != string.Empty)
                {
                    FmMain.IsOverByteLimit = true;
                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, result);
                }
                else
                {
                    FmMain.IsOverByteLimit = false;
                }

                // The power figures are refreshed before the deficit check, and the tree is
                // rebuilt before the focus node is searched, so the new nodes can be found by ID.
                PowerInfoGet();
                CheckPowerDeficit(true);
                ModuleListRefresh();
                // Adjust focus logic
                if (_GXSeriesBusChildList.Count == 0)
                {
                    // An empty station gets a full clear, which also empties the copy buffer and
                    // hides the detail panels.
                    OfflineClearModule(); 
                }
                else if (focusModule != null)
                {
                    // The focus target is looked up by its ID field in the rebuilt tree. If it is
                    // not found, the focus is left as the rebuild set it.
                    TreeListNode newFocusNode = moduleTreeList.FindNodeByFieldValue("ID", focusModule.ID);
                    if (newFocusNode != null)
                    {
                        moduleTreeList.FocusedNode = newFocusNode;
                        moduleTreeList.ClearSelection();
                        moduleTreeList.SelectNode(newFocusNode);
                    }
                }   
            }
            catch (Exception ex)
            {
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, ex.Message);
                _GXSeriesBusChildList.Clear();
                _GXSeriesBusChildList.AddRange(backupList);
                for (int i = 0; i < backupList.Count; i++)
                    backupList[i].ModbusID = backupModbusIDs[i];
                FmMain.IsOverByteLimit = backupOverByteLimit;
                PowerInfoGet();
                ModuleListRefresh();
                return;
            }
            // This line is reached only when the delete finished without an exception.
            FmMain.IsChangeValue = true;
        }
        #endregion
    }
}
