/*
 * Edits the offline list of bus entries in _GXSeriesBusChildList. Bus modules are followed by
 * their sub-modules, which are tied to a parent through ParentID and marked by "Sub" in the name;
 * power modules contain "GX-PS". The move methods take out the selected entries, reinsert them one
 * step earlier or later while keeping sub-module blocks together, and renumber ModbusIDs
 * themselves. OfflineAddModule applies the 64-entry cap and places a new power module where
 * CheckPowerDeficit finds the current budget first going negative. It then calls ReassignModbusIDs
 * before the deficit warning, so the warning quotes fresh IDs, and refreshes the tree.
 * FocusAndReselect restores tree selection by key.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleFeatureManagerService.ViewModels;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using System;
using System.Collections.Generic;
using System.Linq;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesProjectArticle : XtraUserControl
    {
        #region 上下移动
        /// <summary>
        /// 脱机状态的上移选单功能
        /// </summary>
        /// <param name="_BusChildList_Select"></param>
        private void OfflineMoveUp(List<GXSeriesBusChild> _BusChildList_Select)
        {
            #region 基本防呆
            //选到的模块集合是否都为附属模块
            if (_BusChildList_Select.All(x => x.Name.Contains("Sub")))
            {
                //获取插入位置
                var insertIndex = _GXSeriesBusChildList.FindIndex(m => m.ID == _BusChildList_Select[0].ID);
                // CM111 is listed here but not in the move-down list, because moving a sub-module
                // up must not pass its CM111 parent or the fixed status sub-modules that sit
                // before it.
                var blockedSubModules = new string[] { "CM111", "SubMS_Status", "SubM_Polling_Time", "SubM_Control_Output", "SubMS_ErrorInfo" };
                // insertIndex - 1 is still the entry just before the first selected one, since
                // nothing has been removed yet; a refusal therefore leaves the list unchanged.
                if (blockedSubModules.Any(t => _GXSeriesBusChildList[insertIndex - 1].Name.IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    //等于这几个模块的上一个模块不予操作
                    throw new Exception();
                }
                else
                {
                    //正常上移
                    //删除选到的模块
                    for (int i = 0; i < _BusChildList_Select.Count; i++)
                    {
                        // Removal happens before insertion, so after it insertIndex - 1 still
                        // names the slot of the preceding sibling and the selection lands in front
                        // of it.
                        _GXSeriesBusChildList.Remove(_BusChildList_Select[i]);
                    }
                    //往前插入
                    _GXSeriesBusChildList.InsertRange(insertIndex - 1, _BusChildList_Select);
                    //附属模块上移不予改变指定父模块
                    //重整model的ModbusID
                    var moduleList = _GXSeriesBusChildList.FindAll(m => m.ParentID == _BusChildList_Select[0].ParentID);
                    // Sub-module numbering restarts at 1 inside each parent group, unlike bus
                    // modules, which count from 0.
                    var offlineModbusID = 1;
                    foreach (var module in moduleList)
                    {
                        //判断是否为Power模块
                        if (module.Name.Contains("GX-PS"))
                        {
                            // Power modules take no ModbusID and do not consume a number, so the
                            // next module gets the value the power module would have had.
                            module.ModbusID = string.Empty;
                        }
                        else
                        {
                            module.ModbusID = offlineModbusID.ToString();
                            offlineModbusID += 1;
                        }
                    }
                }
            }
            else
            {
                #region 一般模块
                //获取插入位置
                var insertIndex = _GXSeriesBusChildList.FindIndex(m => m.ID == _BusChildList_Select[0].ID);

                // A selection starting at index 0 or 1 is refused; moving it up would put it at or
                // before the first list entry.
                if (insertIndex <= 1)
                {
                    throw new Exception();
                }
                #endregion
                #region 移动本体
                //删除选到的模块
                for (int i = 0; i < _BusChildList_Select.Count; i++)
                {
                    // After this loop the entry at insertIndex - 1 is whatever preceded the
                    // selection, which may be the last sub-module of the previous parent.
                    _GXSeriesBusChildList.Remove(_BusChildList_Select[i]);
                }
                //往前插入 要考虑到是否为附属模块;
                var insertPosition = insertIndex - 1;
                //如果上移的上个模块是附属模块，要改到该附属模块的父模块之前。
                if (_GXSeriesBusChildList[insertPosition].Name.IndexOf("Sub", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Example: [coupler, A, A_Sub1, A_Sub2, B] with B moved up gives insertIndex
                    // 4; after removal, position 3 is A_Sub2, its parent A is at 1, so B is
                    // inserted at 1, ahead of A and its whole sub-module block.
                    var currentParentId = _GXSeriesBusChildList[insertPosition].ParentID;
                    int parentModuleIndex = _GXSeriesBusChildList.FindIndex(m => m.ID == currentParentId);
                    if (parentModuleIndex >= 0)
                    {
                        // Jumping to the parent keeps the moved module from landing between a
                        // parent and its sub-modules.
                        insertPosition = parentModuleIndex;
                    }
                    else
                    {
                        while (_GXSeriesBusChildList[insertPosition].Name.IndexOf("Sub", StringComparison.OrdinalIgnoreCase) >= 0) insertPosition--;
                    }
                }
                // Selected entries keep their relative order because InsertRange inserts the list
                // as given.
                _GXSeriesBusChildList.InsertRange(insertPosition, _BusChildList_Select);
                //重整model的ModbusID
                var filterBusList = _GXSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub"));
                // The name test here is case-sensitive, while the sub-module tests above ignore
                // case, so only names with exactly "Sub" are left out of the bus numbering.
                var offlineModbusID = 0;
                foreach (var module in filterBusList)
                {
                    //判断是否为Power模块
                    if (module.Name.Contains("GX-PS"))
                    {
                        module.ModbusID = string.Empty;
                    }
                    else
                    {
                        // Example: [coupler, PS, A, B] gets IDs "0", "", "1", "2".
                        module.ModbusID = offlineModbusID.ToString();
                        offlineModbusID += 1;
                    }
                }
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// 脱机状态的下移选单功能
        /// </summary>
        /// <param name="_BusChildList_Select"></param>
        private void OfflineMoveDown(List<GXSeriesBusChild> _BusChildList_Select)
        {
            #region 基本防呆
            //选到的模块集合是否都为附属模块
            if (_BusChildList_Select.All(x => x.Name.Contains("Sub")))
            {
                //执行检查该附属模块是否为其父模块的最后一个附属模块，不是的情况才能往下移动。
                //如果选到的是 SubMS_Status 等特殊情况，直接禁止操作
                string[] blocked = new string[] { "SubMS_Status", "SubM_Polling_Time", "SubM_Control_Output", "SubMS_ErrorInfo" };
                // The move is allowed only if no selected entry matches a fixed status sub-module;
                // one match anywhere in the selection refuses the whole move.
                if (_BusChildList_Select.All(s => !blocked.Any(t => s.Name.IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0)))
                {
                    //先获取该附属模块之父模块底下有多少的附属模块
                    var filterList = _GXSeriesBusChildList.FindAll(m => m.ParentID == _BusChildList_Select[0].ParentID);
                    // The index is read before removal; after removal the same index holds the
                    // sibling that followed the selection, so inserting at insertIndex + 1 places
                    // the selection just behind it.
                    var insertIndex = _GXSeriesBusChildList.FindIndex(m => m.ID == _BusChildList_Select[0].ID);
                    // If the last selected entry is already last among its siblings there is
                    // nothing to swap with, so the move is refused before the list is touched.
                    if (filterList.FindIndex(m => m.ID == _BusChildList_Select[_BusChildList_Select.Count - 1].ID) == filterList.Count - 1)
                    {
                        //等于最后一个附属模块不予操作
                        throw new Exception();
                    }

                    //删除选到的模块
                    for (int i = 0; i < _BusChildList_Select.Count; i++)
                    {
                        _GXSeriesBusChildList.Remove(_BusChildList_Select[i]);
                    }

                    //往后插入
                    _GXSeriesBusChildList.InsertRange(insertIndex + 1, _BusChildList_Select);
                    //附属模块下移不予改变指定父模块
                    //重整model的ModbusID
                    filterList = _GXSeriesBusChildList.FindAll(m => m.ParentID == _BusChildList_Select[0].ParentID);
                    // The sibling list is fetched again after the move so numbering follows the
                    // new order.
                    var offlineModbusID = 1;
                    foreach (var module in filterList)
                    {
                        //判断是否为Power模块
                        if (module.Name.Contains("GX-PS"))
                        {
                            module.ModbusID = string.Empty;
                        }
                        else
                        {
                            module.ModbusID = offlineModbusID.ToString();
                            offlineModbusID += 1;
                        }
                    }
                }
                else
                {
                    throw new Exception();
                }
            }
            else
            {
                #region 一般模块
                //获取插入位置
                var insertIndex = _GXSeriesBusChildList.FindIndex(m => m.ID == _BusChildList_Select[0].ID);
                //获取最末模块位置比对，防止拉到最后一个模块之后
                var lastIndex = _GXSeriesBusChildList.FindIndex(m => m.ID == _BusChildList_Select[_BusChildList_Select.Count - 1].ID);
                // A selection ending at index 0 or at the last entry cannot move down; for the
                // last entry there is no following module to pass.
                if (lastIndex == 0 || lastIndex == _GXSeriesBusChildList.Count - 1)
                {
                    throw new Exception();
                }
                #endregion
                #region 移动本体
                //删除选到的模块
                for (int i = 0; i < _BusChildList_Select.Count; i++)
                {
                    // After removal the entry at insertIndex is the module that followed the
                    // selection, which is the one it now swaps with.
                    _GXSeriesBusChildList.Remove(_BusChildList_Select[i]);
                }
                //往后插入
                var insertPoistion = insertIndex + 1;
                // When the module being passed is a CM111, the selection must also pass all
                // sub-modules following it, so it lands after the whole CM111 block.
                if(_GXSeriesBusChildList[insertIndex].Name.IndexOf("CM111", StringComparison.OrdinalIgnoreCase) >= 0 && insertPoistion < _GXSeriesBusChildList.Count)
                {
                    // Example: [coupler, X, CM111, Sub1, Sub2, Y] with X moved down: after removal
                    // insertIndex 1 is CM111, the loop walks from 2 past Sub1 and Sub2 to 4, and X
                    // is inserted before Y.
                    while (_GXSeriesBusChildList[insertPoistion].Name.IndexOf("Sub", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        insertPoistion += 1;
                        // Stops at the list end so a CM111 block that ends the list sends the
                        // selection to the very end without indexing past it.
                        if (insertPoistion == _GXSeriesBusChildList.Count)
                            break;
                    }
                }
                // insertPoistion may equal Count here, in which case InsertRange appends.
                _GXSeriesBusChildList.InsertRange(insertPoistion, _BusChildList_Select);
                //重整model的ModbusID
                var filterBusList = _GXSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub"));
                // Numbering again starts at 0 and skips power modules, matching ReassignModbusIDs.
                var offlineModbusID = 0;
                foreach (var module in filterBusList)
                {
                    //判断是否为Power模块
                    if (module.Name.Contains("GX-PS"))
                    {
                        module.ModbusID = string.Empty;
                    }
                    else
                    {
                        module.ModbusID = offlineModbusID.ToString();
                        offlineModbusID += 1;
                    }
                }
            }
                #endregion  
            #endregion
        }
        #endregion

        #region 除错与显示相关操作

        private void FocusAndReselect(IList<string> keysToSelect, string focusKey)
        {
            // Nothing to restore without a tree or keys; a null focusKey then simply finds no
            // node.
            if (moduleTreeList == null || keysToSelect == null || keysToSelect.Count == 0) return;
            // BeginUpdate delays repainting until EndUpdate, so the many selection changes are
            // drawn once; EndUpdate is in finally so the tree resumes drawing even if a lookup
            // throws.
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
                        // The focused node is taken from the selected set when possible, so focus
                        // and selection agree.
                        if (key == focusKey)
                            focusNode = node;
                    }
                }
                // A focus key missing from keysToSelect is still looked up and focused, without
                // being selected.
                if (focusNode == null)
                    focusNode = moduleTreeList.FindNodeByKeyID(focusKey);
                if (focusNode != null)
                {
                    moduleTreeList.FocusedNode = focusNode;
                    // Scrolls and expands as needed so the focused node is visible after a
                    // reorder.
                    moduleTreeList.MakeNodeVisible(focusNode);
                }
            }
            finally
            {
                moduleTreeList.EndUpdate();
            }
        }
        #endregion

        #region 菜单区选单功能
        private void OfflineAddModule(object sender, ItemClickEventArgs e)
        {
            // The menu item's caption is used directly as the model name, so the power and "GX-CL"
            // checks below depend on caption text.
            var modelName = e.Item.Caption;
            bool isPowerModule = modelName.Contains("GX-PS");

            // Every entry that is not a power module counts toward the 64 limit, sub-module
            // entries included.
            var busChildCount = _GXSeriesBusChildList.FindAll(m => !m.Name.Contains("GX-PS")).Count;
            // Power modules are exempt from the cap, so they can still be added when 64 other
            // entries exist.
            if (!isPowerModule && busChildCount >= 64)
            {
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, m_LocalMessage_Model.MessageInfo_83 + busChildCount.ToString());
                return;
            }

            var GXSeriesBusChild_Model = InitBusChild(modelName);

            if (isPowerModule)
            {
                // No warning is printed here; only the index is needed to choose where the new
                // power module goes.
                var deficitIndex = CheckPowerDeficit(false);
                if (deficitIndex >= 0 && deficitIndex < _GXSeriesBusChildList.Count)
                {
                    // Inserting at the first deficit index puts the power supply just before the
                    // first module that runs short; -1 (no deficit) falls to the append branch.
                    _GXSeriesBusChildList.Insert(deficitIndex, GXSeriesBusChild_Model);
                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_34);
                }
                else
                {
                    _GXSeriesBusChildList.Add(GXSeriesBusChild_Model);
                }
            }
            else
            {
                // A "GX-CL" module whose field current output is zero only triggers an info
                // message; it is still added.
                if (modelName.Contains("GX-CL") && GXSeriesBusChild_Model.OutputFieldCurrent == 0)
                {
                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_25);
                }
                _GXSeriesBusChildList.Add(GXSeriesBusChild_Model);
                PowerInfoGet();
            }

            // A non-empty message means the byte budget is exceeded; this method only sets the
            // flag and never clears it.
            string byteCheckMsg = this.TotalByteCheck(_GXSeriesBusChildList);
            if (!string.IsNullOrEmpty(byteCheckMsg))
            {
                FmMain.IsOverByteLimit = true;
                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, byteCheckMsg);
            }
            PowerInfoGet();
            // IDs are renumbered before the warning check because CheckPowerDeficit quotes the
            // ModbusID of the first short module.
            ReassignModbusIDs();
            CheckPowerDeficit(printWarning: true);
            // The tree is refreshed after renumbering so it shows the new IDs; the new node is
            // then found by ID, which does not change when entries shift.
            ModuleListRefresh();

            if (_GXSeriesBusChildList.Count > 0)
            {
                moduleTreeList.FocusedNode = moduleTreeList.FindNodeByFieldValue("ID", GXSeriesBusChild_Model.ID);
            }
            //触发本体档案已有更动
            FmMain.IsChangeValue = true;
        }

        /// <summary>
        /// Builds a new record for the catalogue name: a unique ID, its parent, its feature support
        /// and an empty settings model of its family; a power module gets no model. The caller adds
        /// it to the list, and ReassignModbusIDs gives it its station ID and slot.
        /// </summary>
        private GXSeriesBusChild InitBusChild(string moduleName)
        {
            GXSeriesBusChild initBusChild = new GXSeriesBusChild
            {
                //該模組ID唯一
                ID = Guid.NewGuid().ToString("N"),
                Name = moduleName,
            };
            string slotID = _GXSeriesBusChildList.Count.ToString();

            // A coupler hangs off the bus GUID; any other module hangs off the coupler, which the
            // popup menu puts first.
            if (moduleName.Contains("GX-CL"))
            {
                initBusChild.ParentID = EditBusGuid;
                initBusChild.featureSupportResult_Model = ModuleFeatureManager.Instance.GetCouplerSupport(moduleName, "default");
                FmMain.CurrentProjectCouplerName = moduleName;
                initBusChild.CurrentCouplerModel = new Coupler_Model
                {
                    SlotID = slotID,
                    ModuleName = moduleName,
                    DeviceName = "",
                    EthernetIP = "192.168.1.20",
                    EthernetMask = "255.255.255.0",
                    EthernetGateway = "192.168.1.20",
                    EthernetMAC = "00:00:00:00:00:00",
                    HardwareVersion = string.Empty,
                    FirmwareVersion = string.Empty,
                    SerialNumber = string.Empty
                };
                return initBusChild;
            }
            initBusChild.ParentID = _GXSeriesBusChildList[0].ID;     //連接線的ID
            initBusChild.featureSupportResult_Model = ModuleFeatureManager.Instance.GetFeatureSupport(moduleName, "default", _GXSeriesBusChildList[0].Name, "default");

            if (moduleName.Contains("GX-D"))
            {
                // One empty entry a channel, as the online read starts: names with "4" have 16
                // channels, the others 32
                int channelCount = moduleName.Contains("4") ? 16 : 32;
                initBusChild.CurrentDigitalModel = new Digital_Model
                {
                    SlotID = slotID,
                    ModuleName = moduleName,
                    DI_FilterStayTime = moduleName.Contains("GX-DI") ? Enumerable.Repeat<byte?>(null, channelCount).ToList() : null,
                    DO_StayMode = moduleName.Contains("GX-DQ") ? Enumerable.Repeat<byte?>(null, channelCount).ToList() : null,
                    DO_StayTime = moduleName.Contains("GX-DQ") ? Enumerable.Repeat<ushort?>(null, channelCount).ToList() : null
                };
            }
            else if (moduleName.Contains("GX-A"))
            {
                // Names with "21" or "22" have 4 channels, the others 8
                int channelCount = moduleName.Contains("21") || moduleName.Contains("22") ? 4 : 8;
                initBusChild.CurrentAnalogModel = new Analog_Model
                {
                    SlotID = slotID,
                    ModuleName = moduleName,
                    Offset = Enumerable.Repeat<short?>(0, channelCount).ToList(),
                    UpperLimit = Enumerable.Repeat<short?>(30000, channelCount).ToList(),
                    LowerLimit = Enumerable.Repeat<short?>(0, channelCount).ToList()
                };
            }
            else if (moduleName.Contains("GX-RT") || moduleName.Contains("GX-TC"))
                initBusChild.CurrentRTModel = new RT_Model { SlotID = slotID, ModuleName = moduleName };
            else if (moduleName.Contains("GX-HC"))
                initBusChild.CurrentHCModel = new HC_Model { SlotID = slotID, ModuleName = moduleName };
            else if (moduleName.Contains("GX-PL"))
                initBusChild.CurrentPLModel = new PL_Model { SlotID = slotID, ModuleName = moduleName };
            else if (moduleName.Contains("GX-CM111"))
                // Three ports 1 to 3 with the serial card's defaults, as the C series' serial module starts
                initBusChild.CurrentModbusRTUModel = new ModbusRTU_Model { SlotID = slotID, ModuleName = moduleName, IsPortSettingsCorrect = new List<bool> { true, true, true }, IsSubFSettingsCorrect = true,
                    SubModuleInputCount = 0, SubModuleOutputCount = 0, SubModuleInputSize = 0, SubModuleOutputSize = 0,
                    ModbusRTUPortConfigList = Enumerable.Range(1, 3).Select(p => new ModbusRTUPortConfig_Model { Port = (byte)p, Mode = 1, SerialMode = 0, Format = 0, BaudRate = 3, DataInputHandleMode = 0, DataOutputMode = 0, CharPitch = 1, CMDDelayTime = 100,
                        OutputModuleReturnTime = 0, OutputModuleControlEnable = 0, OutputModuleControlMode = 0, PowerOnOutputModuleControlMode = 1, SlaveID = 1, ResponseTime = 50, CMDResponseTimeout = 1000, CommunicationReturnMode = 0 }).ToList() };
            return initBusChild;
        }

        /// <summary>
        /// 脱机模式 功率赤字检查。返回第一个 Power 不足的模块索引（可插入新 Power 的位置），0 表示开头。
        /// </summary>
        private int CheckPowerDeficit(bool printWarning = false)
        {
            // Two running balances, one for system current and one for field current, are
            // accumulated in list order.
            int systemAvailable = 0;
            int fieldAvailable = 0;
            int firstSystemDeficitIndex = -1;
            int firstFieldDeficitIndex = -1;
            GXSeriesBusChild firstSystemDeficitModule = null;
            GXSeriesBusChild firstFieldDeficitModule = null;

            for (int i = 0; i < _GXSeriesBusChildList.Count; i++)
            {
                var m = _GXSeriesBusChildList[i];
                // Sub-module entries are skipped, but the loop index still counts them, so
                // returned indexes are positions in the full list and can be passed straight to
                // Insert.
                if (m == null || m.Name.Contains("Sub")) continue;
                // The casts truncate each current to an int before it is added or subtracted.
                systemAvailable += (int)m.OutputSystemCurrent;
                fieldAvailable += (int)m.OutputFieldCurrent;
                systemAvailable -= (int)m.SystemCurrent;
                fieldAvailable -= (int)m.FieldCurrent;
                // Example: a power module supplying 1000 followed by modules drawing 400 each
                // leaves 600 and 200, then -200 at the third module, whose index is recorded; a
                // later power module can bring the balance back up without clearing this index.
                if (systemAvailable < 0 && firstSystemDeficitIndex == -1)
                {
                    firstSystemDeficitIndex = i;
                    firstSystemDeficitModule = m;
                }
                if (fieldAvailable < 0 && firstFieldDeficitIndex == -1)
                {
                    firstFieldDeficitIndex = i;
                    firstFieldDeficitModule = m;
                }
            }

            // 若电流消耗超出，标注请插入Power模组放置于ModbusID xx之前
            if (printWarning)
            {
                var warningMsg = string.Empty;
                if (firstSystemDeficitModule != null)
                {
                    // The message suffix depends on whether the balance is still negative at the
                    // end of the list or has recovered after a later power module.
                    if (systemAvailable < 0)
                        warningMsg += m_ProjectMessage_Model.MessageInfo_2 + " " + firstSystemDeficitModule.ModbusID + " " + m_ProjectMessage_Model.MessageInfo_3;
                    else
                        warningMsg += m_ProjectMessage_Model.MessageInfo_2 + " " + firstSystemDeficitModule.ModbusID + " " + m_ProjectMessage_Model.MessageInfo_4;
                }
                if (firstFieldDeficitModule != null)
                {
                    if (fieldAvailable < 0)
                        warningMsg += m_ProjectMessage_Model.MessageInfo_2 + " " + firstFieldDeficitModule.ModbusID + " " + m_ProjectMessage_Model.MessageInfo_32;
                    else
                        warningMsg += m_ProjectMessage_Model.MessageInfo_2 + " " + firstFieldDeficitModule.ModbusID + " " + m_ProjectMessage_Model.MessageInfo_33;
                }
                // With an empty array TrimEnd removes trailing white space.
                warningMsg = warningMsg.TrimEnd(Array.Empty<char>());

                // The message is logged only when it changes, so repeated checks with the same
                // state stay quiet; when a deficit disappears, one info message is logged instead.
                if (warningMsg != _lastPowerDeficitMessage)
                {
                    if (warningMsg == string.Empty && _lastPowerDeficitMessage != string.Empty)
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_1);
                    else if (warningMsg != string.Empty)
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, warningMsg);
                    _lastPowerDeficitMessage = warningMsg;
                }
            }

            // The earlier of the two deficit points is returned, since a power module placed there
            // serves both budgets.
            if (firstSystemDeficitIndex != -1 && firstFieldDeficitIndex != -1)
                return Math.Min(firstSystemDeficitIndex, firstFieldDeficitIndex);
            if (firstSystemDeficitIndex != -1)
                return firstSystemDeficitIndex;
            if (firstFieldDeficitIndex != -1)
                return firstFieldDeficitIndex;

            return -1; // 没赤字
        }



        /// <summary>
        /// 按现有顺序为 Bus/附属模块重新分配 ModbusID，并刷新 slot/index
        /// </summary>
        private void ReassignModbusIDs()
        {
            // First pass: bus modules get consecutive IDs from 0, power modules an empty ID, and
            // sub-module IDs are left for the second pass.
            int busIndex = 0;
            for (int i = 0; i < _GXSeriesBusChildList.Count; i++)
            {
                var child = _GXSeriesBusChildList[i];
                if (child.Name.Contains("GX-PS"))
                    child.ModbusID = string.Empty;
                else if (!child.Name.Contains("Sub"))
                {
                    child.ModbusID = busIndex.ToString();
                    busIndex++;
                }
                // SlotID is the position in the whole list, including power and sub-module
                // entries. Example: [coupler, A, A_Sub1, PS, B] gives slots 0 to 4 and ModbusIDs
                // 0, 1, -, "", 2.
                if (child.CurrentCouplerModel != null) (child.CurrentCouplerModel as IModule_Model).SlotID = i.ToString();
                if (child.CurrentDigitalModel != null) (child.CurrentDigitalModel as IModule_Model).SlotID = i.ToString();
                if (child.CurrentAnalogModel != null) (child.CurrentAnalogModel as IModule_Model).SlotID = i.ToString();
                if (child.CurrentRTModel != null) (child.CurrentRTModel as IModule_Model).SlotID = i.ToString();
                if (child.CurrentHCModel != null) (child.CurrentHCModel as IModule_Model).SlotID = i.ToString();
                if (child.CurrentPLModel != null) (child.CurrentPLModel as IModule_Model).SlotID = i.ToString();
                if (child.CurrentModbusRTUModel != null) (child.CurrentModbusRTUModel as IModule_Model).SlotID = i.ToString();
            }

            // GroupBy keeps groups in order of first appearance and entries in list order, so
            // sub-module numbers follow their current positions.
            var subGroups = _GXSeriesBusChildList
                .Where(m => m.Name.Contains("Sub"))
                .GroupBy(m => m.ParentID)
                .ToList();
            foreach (var group in subGroups)
            {
                // Each parent's sub-modules are numbered from 1, matching the move methods.
                int subIdx = 1;
                foreach (var child in group)
                {
                    if (child.Name.Contains("GX-PS"))
                        child.ModbusID = string.Empty;
                    else
                    {
                        child.ModbusID = subIdx.ToString();
                        if (child.CurrentSubModuleModel != null)
                        {
                            (child.CurrentSubModuleModel as IModule_Model).SlotID = child.ModbusID;
                            // The sub-module index is the same number as its ModbusID;
                            // Convert.ToByte throws an OverflowException above 255.
                            child.CurrentSubModuleModel.SubModuleIndex = Convert.ToByte(child.ModbusID);
                        }
                        subIdx++;
                    }
                }
            }
        }

        #endregion
    }
}
