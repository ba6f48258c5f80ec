/*
 * Handles the online module screen's disconnect teardown, keeps the tree list and the module
 * diagram in step, and refreshes the settings panel for the selected module according to the
 * online mode and module type. DeviceDisConnect clears the read flags and bus lists, hides every
 * settings layout, closes the Modbus context the way the current mode needs, and re-enables the
 * UI. A focus change in the tree copies the row's name, Modbus ID and GUID into FmMain statics,
 * selects the matching diagram item, then calls ModuleSettingsRefresh, which looks the child up by
 * FmMain.CurrentOnlineGUID and shows at most one layout. Reload re-reads settings over RTU or TCP
 * and then refreshes the same way. FmMain.currentOnlineMode, the FmMain current-module fields and
 * the IsRead flags are the state these methods share.
 */
using DevExpress.XtraBars;
using DevExpress.XtraDiagram;
using DevExpress.XtraTreeList;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using System;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        #region DEVICE DISCONNECT

        /// <summary>
        /// DEVICE DISCONNECT
        /// </summary>
        public void DeviceDisConnect()
        {
            try
            {
                //관련 변수 초기화
                CurSystemStatus = ENUMS.SystemStatus.NOT_DEFINED;
                // Clearing both read flags makes ModuleSettingsRefresh return early in MS,
                // slave-bus and gateway modes until settings are read again; SLAVES_IO_MODE does
                // not check them.
                IsReadCouplerSettings = false;
                IsReadSlaveSettings = false;
                // The focus handler sets this back to false once a row is focused and the diagram
                // has items.
                IsModuleNull = true;

                //UI Control 숨김 처리
                this.lyGateway.HideToCustomization();
                this.lyMaster.HideToCustomization();
                this.lyAnalog.HideToCustomization();
                this.lyDigital.HideToCustomization();
                this.lyRelay.HideToCustomization();
                this.lyRTD.HideToCustomization();
                this.lySimpleSlave.HideToCustomization();

                //온라인 밑 백업 리스트 초기화
                FmMain.m_MSeriesOnlineBus[0].MSeriesBusChildList.Clear();
                // The FmMain online bus list at index 0, the local list and its backup are all
                // emptied before RefreshDataSource, so the tree shows no modules afterwards.
                this._MSeriesBusChildList.Clear();
                this._MSeriesBusChildList_Backup.Clear();

                //TreeList 초기화
                this.moduleTreeList.RefreshDataSource();
                this.moduleTreeList.ExpandAll();

                //Disconnection 처리
                if (FmMain.currentOnlineMode == ENUMS.OnlineMode.GWRM01N_MODE ||
                    FmMain.currentOnlineMode == ENUMS.OnlineMode.GWRM02N_MODE)
                {
                    // The close call depends on the mode: gateway modes close TCP, MS, SLAVES_IO
                    // and SLAVES_BUS close RTU. A mode not listed here closes no connection.
                    this.m_ModbusCtx.GenDisConnCtxByTCP();
                }
                else if (FmMain.currentOnlineMode == ENUMS.OnlineMode.MS_MODE ||
                        FmMain.currentOnlineMode == ENUMS.OnlineMode.SLAVES_IO_MODE ||
                        FmMain.currentOnlineMode == ENUMS.OnlineMode.SLAVES_BUS_MODE)
                {
                    this.m_ModbusCtx.GenDisConnCtxByRTU();
                }
                else if (FmMain.currentOnlineMode == ENUMS.OnlineMode.MS_UPDATE_MODE)
                {
                    this.m_ModbusCtx.GenDisConnCtxByRTU();
                    // In update mode the serial port is closed as well, after the RTU context.
                    this.m_ModbusCtx.GenDisConnCtxBySerialPort();
                }

                //통신 포트 사용 가능
                m_RibbonControl.Enabled = true;
                // The ribbon, tree, diagram and settings group are enabled again so a new
                // connection can be started, as the comment above notes.
                moduleTreeList.Enabled = true;
                dc_ModulePlan.Enabled = true;
                gpModuleSetting.Enabled = true;

                //Nav 제어
                this.IniNavEnable();

                //Progress Bar 초기화
                this.m_BarProgress.EditValue = 0;

                //Status Bar / Progress Bar 스테이터스는 숨김 처리
                m_BarStatus.Visibility = BarItemVisibility.Never;
                // Status and progress items are hidden after the progress value is reset to 0.
                m_BarProgress.Visibility = BarItemVisibility.Never;

                //모듈 설정 GroupTitle
                this.gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle;

                //System Log Message
                this.PrintLog(ENUMS.PrintLog.LogLevel.INFO, this.m_LocalLog_Model.PrintLogInfo_8);

                //Temp 파일 삭제
                this.DeleteModuleList();
            }
            catch (Exception ex)
            {
                // An exception anywhere above stops the remaining steps, so later ones such as
                // DeleteModuleList do not run; only the message is shown as a warning.
                ShowMessageBox(ex.Message, this.m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region TAG INFOMATION

        /// <summary>
        /// Builds the tag information from the current child list and language and stores it on
        /// _MSeriesBus before opening the tag dialog modally. The using block disposes the form
        /// once ShowDialog returns.
        /// </summary>
        public void TagInfomation()
        {
            this._MSeriesBus.TagInfo = Service.TagInfoService.ViewModels.Tag_Info.TagInfoGet(this._MSeriesBusChildList, this.m_CurrentLanguage);

            using (i_Designer.Service.TagInfoService.ViewModels.FmTagInfo fmTagInfo = new Service.TagInfoService.ViewModels.FmTagInfo())
            {
                fmTagInfo.IniLanguage(this.m_CurrentLanguage);
                // The dialog receives this control itself, not a copy of the tag data.
                fmTagInfo.IniArticlePlus(this);
                fmTagInfo.ShowDialog();
            }
        }
        #endregion

        #region FOCUS NODE CHANGE
        /// <summary>
        /// FOCUS NODE CHANGE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moduleTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // While background work runs, focus changes are ignored, so FmMain's current-module
            // fields and the settings panel stay as they were.
            if (this.IsBackgroundWorking)
            {
                return;
            }

            MSeriesBusChild _row = (MSeriesBusChild)this.moduleTreeList.GetDataRecordByNode(e.Node);
            // GetDataRecordByNode gives null when the node has no bound record; nothing is changed
            // then.
            if (_row == null)
            {
                return;
            }

            this.CurFocusChild = _row;

            //Sync current info
            FmMain.CurrentOnlineModuleName = _row.Name;
            // Convert.ToByte throws if ModbusID is outside 0 to 255, for example 300, and the
            // fields after it are then not updated.
            FmMain.CurrentModbusID = Convert.ToByte(_row.ModbusID);
            FmMain.CurrentOnlineGUID = _row.ID;           

            string strID = _row.ID;
            DiagramItemCollection diagramItems = this.dc_ModulePlan.Items;
            // The first diagram item is cast to DiagramList; the module pictures are its children,
            // matched to the row by the ID in their ModulePictureInfo_Model Tag.
            DiagramList diagramList = (DiagramList)diagramItems[0];

            if (diagramList.Items.Count == 0)
            {
                // With an empty diagram the method returns after the FmMain fields were already
                // synced, but before IsModuleNull is cleared and the panel is refreshed.
                return;
            }

            DiagramItem TargetDiagram = null;
            foreach (DiagramItem Item in diagramList.Items)
            {
                // The null-conditional makes items with a null Tag count as no match, while a Tag
                // of another type throws on the cast.
                if (((i_Designer.Service.ModuleSettingService.Models.General.ModulePictureInfo_Model)Item.Tag)?.ID == strID)
                {
                    TargetDiagram = Item;
                    break;
                }
            }

            if (TargetDiagram != null)
            {
                try
                {
                    // The flag marks the selection as coming from the tree while SelectItem runs;
                    // finally resets it even if SelectItem throws.
                    this._isUpdatingFromTreeList = true;
                    this.dc_ModulePlan.SelectItem(TargetDiagram);
                }
                finally
                {
                    this._isUpdatingFromTreeList = false;
                }
            }

            // Reached also when no diagram item matched, so the panel still refreshes.
            this.IsModuleNull = false;

            //設定值資訊刷新
            ModuleSettingsRefresh();
        }
        #endregion

        #region MODULE SETTINGS REFRESH

        /// <summary>
        /// MODULE SETTINGS REFRESH
        /// 模組設定刷新
        /// </summary>
        public void ModuleSettingsRefresh()
        {
            #region [ 取得預刷新清單 ]
            // The lookup uses FmMain.CurrentOnlineGUID, not a parameter, so callers must set that
            // GUID first; with no match nothing is hidden or enabled.
            MSeriesBusChild mSeriesBusChild = this._MSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
            if (mSeriesBusChild == null)
            {
                return;
            }
            #endregion

            #region Layout 先完成隱藏設定
            //UI Control 隱藏
            this.lyMaster.HideToCustomization();
            // All layouts are hidden before one is restored, so at most one settings panel is
            // visible afterwards.
            this.lyGateway.HideToCustomization();
            this.lyAnalog.HideToCustomization();
            this.lyDigital.HideToCustomization();
            this.lyRTD.HideToCustomization();
            this.lyRelay.HideToCustomization();
            this.lySimpleSlave.HideToCustomization();
            #endregion

            // In SLAVES_IO_MODE the simple-slave panel is loaded without checking either read
            // flag, since no coupler settings are read in that mode.
            if (FmMain.currentOnlineMode == ENUMS.OnlineMode.SLAVES_IO_MODE)
            {
                //sd 模式的話沒有讀取耦合器的設定，因此直接update gridview
                this.lySimpleSlave.RestoreFromCustomization(this.gpModuleSetting);
                this.ucSimpleSlave_Plus.InitializeInfo(mSeriesBusChild.CurrentSimpleSlaveModel);
                this.ucSimpleSlave_Plus.LoadModelDataToGridView();
            }
            else
            {
                // Gating by mode: MS and update modes need both coupler and slave settings read,
                // slave-bus mode needs only slave settings, gateway modes need only coupler
                // settings. Other modes pass through ungated.
                if (FmMain.currentOnlineMode == ENUMS.OnlineMode.MS_MODE ||
                    FmMain.currentOnlineMode == ENUMS.OnlineMode.MS_UPDATE_MODE)
                {
                    //若尚未讀回耦合器和模組設定則不進行畫面更新
                    if (!this.IsReadCouplerSettings || !this.IsReadSlaveSettings)
                    {
                        // Returning here skips EnableAllControl and leaves every layout hidden.
                        return;
                    }
                }
                else if (FmMain.currentOnlineMode == ENUMS.OnlineMode.SLAVES_BUS_MODE)
                {
                    if (!this.IsReadSlaveSettings)
                    {
                        return;
                    }
                }
                else if (FmMain.currentOnlineMode == ENUMS.OnlineMode.GWRM01N_MODE ||
                        FmMain.currentOnlineMode == ENUMS.OnlineMode.GWRM02N_MODE)
                {
                    //若尚未讀回耦合器和模組設定則不進行畫面更新
                    if (!this.IsReadCouplerSettings)
                    {
                        return;
                    }
                }

                #region Read Setting to each user control by Module Type

                //Update module settings
                if (FmMain.CurrentOnlineModuleName.Contains("GFMS"))//Slave
                {
                    // The name checks run in order and the first match wins; for example,
                    // "GFDI-RM01N" contains "GFD" and opens the digital panel. A name matching no
                    // branch leaves all layouts hidden but still reaches EnableAllControl.
                    this.lyMaster.RestoreFromCustomization(this.gpModuleSetting);
                    this.ucMSeries_Master.InitializeInfo(mSeriesBusChild.CurrentMasterModel);
                    this.ucMSeries_Master.LoadModelDataToGridView();
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GFGW"))//Gateway
                {
                    this.lyGateway.RestoreFromCustomization(this.gpModuleSetting);
                    this.ucMSeries_Gateway.InitializeInfo(mSeriesBusChild.CurrentGatewayModel);
                    this.ucMSeries_Gateway.LoadModelDataToGridView();
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GFD"))//Digital
                {
                    this.lyDigital.RestoreFromCustomization(this.gpModuleSetting);
                    this.ucDigital_Plus.InitializeInfo(mSeriesBusChild.CurrentDigitalModel);
                    this.ucDigital_Plus.LoadModelDataToGridView();
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GFAI") ||
                    FmMain.CurrentOnlineModuleName.Contains("GFAO") ||
                    FmMain.CurrentOnlineModuleName.Contains("GFAX"))//Analog
                {
                    // Analog input, output and the GFAX family all share the analog panel and
                    // CurrentAnalogModel.
                    this.lyAnalog.RestoreFromCustomization(this.gpModuleSetting);
                    this.ucAnalog_Plus.InitializeInfo(mSeriesBusChild.CurrentAnalogModel);
                    this.ucAnalog_Plus.LoadModelDataToGridView();
                }
                else if (FmMain.CurrentOnlineModuleName == "GFRT-RM01")//RTD
                {
                    // RTD is matched by exact equality, so only "GFRT-RM01" opens this panel.
                    this.lyRTD.RestoreFromCustomization(this.gpModuleSetting);
                    this.ucRTD_Plus.InitializeInfo(mSeriesBusChild.CurrentRTModel);
                    this.ucRTD_Plus.LoadModelDataToGridView();
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GFAR"))//Relay
                {
                    this.lyRelay.RestoreFromCustomization(this.gpModuleSetting);
                    this.ucRelay_Plus.InitializeInfo(mSeriesBusChild.CurrentRelayModel);
                    this.ucRelay_Plus.LoadModelDataToGridView();
                }

                #endregion
            }

            // Reached in SLAVES_IO_MODE and whenever the mode's read flags allow the refresh.
            EnableAllControl();
        }

        #endregion

        #region RELOAD
        /// <summary>
        /// RELOAD
        /// </summary>
        public void Reload()
        {
            // An empty string means the load succeeded; any other text is the error message to
            // show.
            string tempstr = string.Empty;
            ShowSplashScreen(this.tempLangModel.Reloading);

            if (FmMain.currentOnlineMode == ENUMS.OnlineMode.MS_MODE ||
                FmMain.currentOnlineMode == ENUMS.OnlineMode.SLAVES_IO_MODE ||
                FmMain.currentOnlineMode == ENUMS.OnlineMode.SLAVES_BUS_MODE)
            {
                if (FmMain.CurrentOnlineModuleName.Contains("GFMS"))
                {
                    // In RTU modes a GFMS module reloads coupler settings and any other module
                    // reloads only itself. MS_UPDATE_MODE is not in either list, so no load runs
                    // there and the success branch follows.
                    tempstr = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Coupler);
                }
                else
                {
                    tempstr = RTU_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Single);
                }
            }
            else if (FmMain.currentOnlineMode == ENUMS.OnlineMode.GWRM01N_MODE ||
                    FmMain.currentOnlineMode == ENUMS.OnlineMode.GWRM02N_MODE)
            {
                if (FmMain.CurrentOnlineModuleName.Contains("GFGW"))
                {
                    // In gateway modes a GFGW module reloads coupler settings over TCP and any
                    // other module reloads only itself.
                    tempstr = TCP_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Coupler);
                }
                else
                {
                    tempstr = TCP_ModuleSettingsLoad(ENUMS.ENUM_RelodType.Single);
                }
            }

            if (tempstr != string.Empty)
            {
                // On failure the returned text is shown, the panel is still refreshed from the
                // stored models and a warning is logged.
                ShowMessageBox(tempstr, this.m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ModuleSettingsRefresh();
                this.PrintLog(ENUMS.PrintLog.LogLevel.WARNING, this.m_LocalLog_Model.PrintLogInfo_43);
            }
            else
            {
                // On success the splash is closed before the panel refresh and an info log.
                CloseSplashScreen();
                ModuleSettingsRefresh();
                this.PrintLog(ENUMS.PrintLog.LogLevel.INFO, this.m_LocalLog_Model.PrintLogInfo_42);
            }
            // Runs on both branches, even when ModuleSettingsRefresh returned early without
            // enabling controls.
            EnableAllControl();
        }
        #endregion

        #region MODULE NAME CONVERT
        /// <summary>
        /// MODULE NAME 
        /// </summary>
        /// <param name="moduleSN"></param>
        /// <returns></returns>
        private string ModuleNameConvert(ushort? moduleSN)
        {
            // Stays empty for a null serial number or any code not listed, so callers get an empty
            // name rather than an exception.
            string Model_Number = string.Empty;

            if (moduleSN.HasValue)
            {
                switch (moduleSN.Value)
                {
                    // Each case maps a numeric module serial number to a model name. The hex
                    // comments show the upper byte grouping families, e.g. 1297 is 0x0511 and maps
                    // to GFAI-RM10.
                    case 513:   //0x0201
                        Model_Number = "GFDI-RM01N"; break;
                    case 514:   //0x0202
                        Model_Number = "GFDI-RM02N"; break;
                    case 769:   //0x0301
                        Model_Number = "GFDO-RM01N"; break;
                    case 770:   //0x0302
                        Model_Number = "GFDO-RM02N"; break;
                    case 1025:  //GFAR-RM02
                        Model_Number = "GFAR-RM02"; break;
                    case 1026:  //GFAR-RM02S
                        Model_Number = "GFAR-RM02S"; break;
                    case 1040:
                        Model_Number = "GFAR-RM10"; break;
                    case 1041:
                        Model_Number = "GFAR-RM11"; break;
                    case 1056:
                        Model_Number = "GFAR-RM20"; break;
                    case 1057:
                        Model_Number = "GFAR-RM21"; break;
                    case 1027:  //0x0403 - GFAR-RM01
                        Model_Number = "GFAR-RM01"; break;
                    case 1028:  //0x0404 - GFAR-RM01S
                        Model_Number = "GFAR-RM01S"; break;
                    case 1297:  //0x0511 - GFAI-RM10
                        Model_Number = "GFAI-RM10"; break;
                    case 1298:  //0x0512 - GFAI-RM11
                        Model_Number = "GFAI-RM11"; break;
                    case 1299:  //0x0513 - GFAI-RM10N
                        Model_Number = "GFAI-RM10N"; break;
                    case 1300:  //0x0514 - GFAI-RM11N
                        Model_Number = "GFAI-RM11N"; break;
                    case 1313:  //0x0521
                        Model_Number = "GFAI-RM20"; break;
                    case 1314:  //0x0522
                        Model_Number = "GFAI-RM21"; break;
                    case 1315:  //0x0523
                        Model_Number = "GFAI-RM20N"; break;
                    case 1316:  //0x0524
                        Model_Number = "GFAI-RM21N"; break;
                    case 1553:  //0x0611 - GFAO-RM10
                        Model_Number = "GFAO-RM10"; break;
                    case 1554:  //0x0612 - GFAO-RM11
                        Model_Number = "GFAO-RM11"; break;
                    case 1569:  //0x0621 - GFAO-RM20
                        Model_Number = "GFAO-RM20"; break;
                    case 1570:  //0x0622 - GFAO-RM21
                        Model_Number = "GFAO-RM21"; break;
                    case 1808:  //0x0710 - GFAX-RM10
                        Model_Number = "GFAX-RM10"; break;
                    case 1809:  //0x0711 - GFAX-RM11
                        Model_Number = "GFAX-RM11"; break;
                    case 1824:  //GFAX-RM20
                        Model_Number = "GFAX-RM20"; break;
                    case 1825:  //GFAX-RM21
                        Model_Number = "GFAX-RM21"; break;
                    case 2049:  //0x0801 - GFRT-RM01
                        Model_Number = "GFRT-RM01"; break;
                    default: break;
                }
            }
            // Returns the matched model name, or the empty string set at the start.
            return Model_Number;
        }
        #endregion
    }
}
