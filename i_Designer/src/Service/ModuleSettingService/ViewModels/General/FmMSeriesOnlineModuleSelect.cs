/*
 * Pairs one module from the current field bus list with one from the imported list and shows both
 * modules' parameters in grids side by side. Cells whose values differ are painted, and the form
 * closes with DialogResult.OK when the user confirms. The caller supplies the lists, the mode flag
 * and the language through the Ini methods, and InitializeModuleSettingPage then builds twelve
 * hidden panels, six per side. Each selection change parses the combo texts into cached name and
 * station fields, which the cell-style handlers use to find the two models.
 * MSeries_ModuleSettingsRefresh shows one panel per side, chosen by module name, while the scroll
 * handlers keep each pair of grids aligned.
 */
using Fentavex.idesigner.Models.Modules;
using DevExpress.Diagram.Core;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.General
{
    internal partial class FmMSeriesOnlineModuleSelect : XtraForm
    {
        /// <summary>
        /// Switches between two formats. When true, the original station and name are parsed from
        /// the form title rather than from the combo, the update combo lists names only, and the
        /// cell-style handlers always use the first imported module as the update side.
        /// </summary>
        bool IsSimpleModule;
        List<MSeriesBusChild> OriginalAllBusChildList;
        /// <summary>
        /// Modules on the original side. The original combo's item i is built from element i, so
        /// combo indexes map straight into this list, and the list must hold at least one element
        /// before the form loads.
        /// </summary>
        List<MSeriesBusChild> OriginalBusChildList;
        /// <summary>
        /// Modules on the imported side, indexed the same way by the update combo; Load reads
        /// element 0, so the list must not be empty.
        /// </summary>
        List<MSeriesBusChild> UpdateBusChildList;
        /// <summary>
        /// Set from the message box's load and close events to the inverse of the box's visibility.
        /// It lasts only as long as this form instance, while the choice that carries over is kept
        /// by the message box under its registry key.
        /// </summary>
        private bool _hideTrialMsg3 = false;
        /// <summary>
        /// Passed to every hosted panel in InitializeModuleSettingPage, so IniLanguage must run
        /// before that method or the panels get the default enum value.
        /// </summary>
        i_Designer.ENUMS.LanguageSwitch.Language_ENUM CurrentENUMlanguage = new i_Designer.ENUMS.LanguageSwitch.Language_ENUM();
        /// <summary>
        /// Localized captions for this form. Load reads its station and name labels to build the
        /// combo items and the title, so it must be filled by IniLanguage before the form is shown.
        /// </summary>
        FormModuleSettingImport_Model tempLangModel;
        /// <summary>
        /// Localized message texts for the import notice and for the caption of its
        /// do-not-show-again check box.
        /// </summary>
        LocalMessage_Model m_LocalMessage_Model;

        /// <summary>
        /// Re-entrancy guard for the two combo handlers. While one handler copies its selection
        /// into the other combo, the other combo's handler sees this flag and returns, so the two
        /// selections do not bounce back and forth.
        /// </summary>
        bool isSyncing = false;
        /// <summary>
        /// These four fields are parsed from the combo text, or from the title in simple mode, by
        /// the selection handlers. The RowCellStyle handlers read them to choose the module kind
        /// and find the models, so they hold whatever the last accepted selection produced.
        /// </summary>
        private string curSelectModuleStationNo_Original;
        /// <summary>
        /// Written only in the non-simple branch of the selection handlers, so in simple mode it
        /// keeps its previous value, which is null at first.
        /// </summary>
        private string curSelectModuleStationNo_Update;
        private string curSelectModule_Original;
        private string curSelectModule_Update;


        /// <summary>
        /// One panel per module kind for the original side. Each panel is created once and reused
        /// for every selection; only its data is reloaded.
        /// </summary>
        private MSeries_Master ucMSeries_MasterCompare_Plus_original;
        private MSeries_Gateway ucMSeries_GatewayCompare_Plus_original;
        private Digital_Plus ucDigitalCompare_Plus_original;
        private Analog_Plus ucMSeries_AnalogCompare_Plus_original;
        private RTD_Plus ucMSeries_RTCompare_Plus_original;
        private Relay_Plus ucMSeries_RelayCompare_Plus_original;

        /// <summary>
        /// Matching panels for the imported side. They are wired to the update-side handlers, so
        /// scrolling and cell styling run in the opposite direction.
        /// </summary>
        private MSeries_Master ucMSeries_MasterCompare_Plus_update;
        private MSeries_Gateway ucMSeries_GatewayCompare_Plus_update;
        private Digital_Plus ucDigitalCompare_Plus_update;
        private Analog_Plus ucMSeries_AnalogCompare_Plus_update;
        private RTD_Plus ucMSeries_RTCompare_Plus_update;
        private Relay_Plus ucMSeries_RelayCompare_Plus_update;

        /// <summary>
        /// Builds only the layout from the designer; the module panels are added later by
        /// InitializeModuleSettingPage.
        /// </summary>
        public FmMSeriesOnlineModuleSelect()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Must be set before Load, because Load and both selection handlers branch on it to choose
        /// the combo text format and the parsing that matches it.
        /// </summary>
        public void IniIsSimpleModule(bool isSimpleModule)
        {
            IsSimpleModule = isSimpleModule;
        }
        public void IniOriginalAllMSeriesBusChildList(List<MSeriesBusChild> MSeriesBusChildList)
        {
            OriginalAllBusChildList = MSeriesBusChildList;
        }
        /// <summary>
        /// Keeps the caller's list by reference, so later changes to that list are seen here. Load
        /// indexes element 0, so an empty list fails when the form opens.
        /// </summary>
        public void IniOriginalMSeriesBusChildList(List<MSeriesBusChild> MSeriesBusChildList)
        {
            OriginalBusChildList = MSeriesBusChildList;
        }
        /// <summary>
        /// Same contract as the original list: it is stored by reference, indexed by the update
        /// combo, and read at element 0 in Load.
        /// </summary>
        public void IniUpdateMSeriesBusChildList(List<MSeriesBusChild> MSeriesBusChildList)
        {
            UpdateBusChildList = MSeriesBusChildList;
        }
        /// <summary>
        /// Shows a modal info box with a single OK button and a do-not-show-again check box whose
        /// state persists under registryKey. It reports the box's visibility back to the caller
        /// through setFlag.
        /// </summary>
        private void ShowOkMsgWithDontShowAgain(
    string registryKey,
    Func<bool> getFlag,
    Action<bool> setFlag,
    string caption,
    string message)
        {
            // The check-box caption comes from m_LocalMessage_Model, so IniLanguage must have run
            // before this is called, or building the arguments throws.
            var args = new XtraMessageBoxArgs
            {
                Caption = caption,
                Text = message,
                Buttons = new DialogResult[] { DialogResult.OK },
                Icon = Resources.info,
                DoNotShowAgainCheckBoxVisible = true,
                DoNotShowAgainCheckBoxText = m_LocalMessage_Model.MessageInfo_77,
                RegistryKey = registryKey          // 勾選狀態與按鈕回覆都會存在註冊表 HKCU\Software\<ProductName>\<RegistryKey>
            };

            // Restoring comes first, so that e.Visible already reflects the stored choice when the
            // flag is derived from it. A key that was ticked before gives e.Visible false, and the
            // flag becomes true.
            args.Load += (s, e) =>
            {
                e.RestoreFromRegistry();           // 從註冊表帶回上次選的「不再顯示」

                // 只控制旗標（成功/失敗都能阻止下次）
                setFlag(!e.Visible);
            };
            // The choice is written back before the flag is updated, so the next call with the
            // same key finds it.
            args.Closed += (s, e) =>
            {
                e.SaveToRegistry();                // 按 OK 或右上角 X 都會存回註冊表；成功/失敗都存

                // 只控制旗標（成功/失敗都能阻止下次）
                setFlag(!e.Visible);
                return;
            };
            // Blocks until the user closes the box, so Load does not finish until the notice is
            // dismissed.
            XtraMessageBox.Show(args);
        }
        /// <summary>
        /// Must run before InitializeModuleSettingPage and before the form loads. It stores the
        /// language for the panels and fills both localized models, which Load, the combo items and
        /// the message box all read.
        /// </summary>
        public void IniLanguage(i_Designer.ENUMS.LanguageSwitch.Language_ENUM ENUMlanguage)
        {
            CurrentENUMlanguage = ENUMlanguage;
            // The as-casts give null when the returned object is not the expected model type, and
            // the caption assignments below would then throw.
            tempLangModel = new FormModuleSettingImport_Info().DoLanguage(ENUMlanguage) as FormModuleSettingImport_Model;
            m_LocalMessage_Model = new LocalMessage_Info().DoLanguage(ENUMlanguage) as LocalMessage_Model;

            this.Text = tempLangModel.FormText;
            // The two layout groups get separate side titles, while both combo labels below share
            // one caption.
            layoutControlGroup2.Text = tempLangModel.SelectOriginalModule;
            layoutControlGroup3.Text = tempLangModel.SelectUpdateModule;
            SelectOriginalModule.Text = tempLangModel.SelectModule;
            SelectUpdateModule.Text = tempLangModel.SelectModule;
            btn_Confirm.Text = tempLangModel.btnConfirm;
        }
        /// <summary>
        /// Fills both combos from the two lists and selects the first entry on each side. It then
        /// shows the first pair of modules and finally the import notice.
        /// </summary>
        private void fmOnlineModuleSelect_Load(object sender, EventArgs e)
        {
            // Clearing leaves both SelectedIndex values at -1, which the selection handlers treat
            // as not ready.
            cbx_OriginalModuleSelect.Properties.Items.Clear();
            cbx_UpdateModuleSelect.Properties.Items.Clear();
            // Simple mode puts the station and name of the first original module into the title
            // instead of into each combo item. The selection handlers parse that title later, so
            // its format here and the split positions there must stay in step.
            if (IsSimpleModule)
            {
                // Worked example: with form text T, labels S and N, station 5 and name GFD01, the
                // title becomes T(S:5, N:GFD01). Only the first element's station appears,
                // whatever the list holds after it.
                this.Text += $"({tempLangModel.ModbusStation}:{OriginalBusChildList[0].ModbusID}, {tempLangModel.ModbusName}:{OriginalBusChildList[0].Name})";
                for (int i = 0; i < OriginalBusChildList.Count; i++)
                {
                    // Item i stands for element i of the list, which the handlers rely on when
                    // they index the list by SelectedIndex. In simple mode an item is only N:name,
                    // so the name sits at split position 1.
                    cbx_OriginalModuleSelect.Properties.Items.Add($"{tempLangModel.ModbusName}:{OriginalBusChildList[i].Name}");
                }
                for (int i = 0; i < UpdateBusChildList.Count; i++)
                {
                    cbx_UpdateModuleSelect.Properties.Items.Add($"{tempLangModel.ModbusName}:{UpdateBusChildList[i].Name}");
                }

            }
            else
            {
                // Non-simple items have the form S:id, N:name. For example, S:5, N:GFD01 splits on
                // comma and colon into S, 5, N and GFD01, so position 1 is the station and
                // position 3 the name, as both handlers expect. Labels and names must not contain
                // those separators.
                for (int i = 0; i < OriginalBusChildList.Count; i++)
                {
                    cbx_OriginalModuleSelect.Properties.Items.Add($"{tempLangModel.ModbusStation}:{OriginalBusChildList[i].ModbusID}, {tempLangModel.ModbusName}:{OriginalBusChildList[i].Name}");
                }
                for (int i = 0; i < UpdateBusChildList.Count; i++)
                {
                    cbx_UpdateModuleSelect.Properties.Items.Add($"{tempLangModel.ModbusStation}:{UpdateBusChildList[i].ModbusID}, {tempLangModel.ModbusName}:{UpdateBusChildList[i].Name}");
                }
            }

            // Setting the original index first fires its handler while the update index is still
            // -1, so that handler returns at once. The next assignment fires the update handler
            // with both indexes set, and it parses the texts and refreshes the panels.
            cbx_OriginalModuleSelect.SelectedIndex = 0;
            cbx_UpdateModuleSelect.SelectedIndex = 0;
            // Shows the first pair directly, whatever the selection handlers did above. Either
            // list being empty throws here, if it did not already throw earlier.
            MSeries_ModuleSettingsRefresh(OriginalBusChildList[0], UpdateBusChildList[0]);

            // Shown last, after both grids are filled. The first argument is the key the message
            // box stores its do-not-show-again state under.
            ShowOkMsgWithDontShowAgain(
                "AppMsg_ImportNotice",
                () => _hideTrialMsg3,                     // getFlag
                v => _hideTrialMsg3 = v,                  // setFlag
                m_LocalMessage_Model.MessageInfo_9,
                m_LocalMessage_Model.MessageInfo_10
            );
        }
        /// <summary>
        /// Runs whenever the original selection changes. It may copy the choice into the update
        /// combo, parses both combo texts into the cached name and station fields, and reloads both
        /// panels from the lists at the combos' current indexes.
        /// </summary>
        private void cbx_OriginalModuleSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means a combo is empty or not yet filled, as during Load, and
            // indexing the lists with -1 would throw.
            if (cbx_OriginalModuleSelect.SelectedIndex == -1 ||
                cbx_UpdateModuleSelect.SelectedIndex == -1)
                return;
            // Returns when this call comes from the other handler copying its selection across, so
            // only the handler the user triggered does the work.
            if (isSyncing)
                return;
            // Copying applies only when there is more than one original module and the first one's
            // name contains GF. The test looks at element 0 alone and does not check the rest of
            // the list.
            if (OriginalBusChildList.Count > 1 && OriginalBusChildList[0].Name.Contains("GF"))
            {
                try
                {
                    isSyncing = true;
                    // Assigning SelectedItem on the other combo raises its SelectedIndexChanged,
                    // which the flag turns into an immediate return. The finally block clears the
                    // flag even if the assignment throws, so later selections are not blocked.
                    cbx_UpdateModuleSelect.SelectedItem = cbx_OriginalModuleSelect.Text;
                }
                finally
                {
                    isSyncing = false;
                }
            }
            // The parse must match how Load built the texts: names only in the combos in simple
            // mode, station and name otherwise.
            if (IsSimpleModule)
            {
                // The original side is parsed from the title here. Trace with T(S:5, N:GFD01):
                // splitting on comma, both colon forms and the closing parenthesis gives T(S, 5,
                // N, GFD01 and an empty tail. So position 1 is station 5 and position 3 is name
                // GFD01. The opening parenthesis is not a separator, so the form text itself must
                // contain none of them.
                string[] curSelectedItemSplit_Original = this.Text.Split(new char[] { ',', '：', ':',')' });
                curSelectModule_Original = curSelectedItemSplit_Original[3].Trim();
                curSelectModuleStationNo_Original = curSelectedItemSplit_Original[1].Trim();
                // A simple update item N:GFD01 splits into N and GFD01, so the name is at position
                // 1; the update station is not set in this mode.
                string[] curSelectedItemSplit_Update = cbx_UpdateModuleSelect.Text.Split(new char[] { ',', '：', ':' });
                curSelectModule_Update = curSelectedItemSplit_Update[1].Trim();
            }
            else
            {
                // Both items have the S:id, N:name form from Load, so positions 1 and 3 give the
                // station and the name; text with fewer than four parts would throw on the index.
                string[] curSelectedItemSplit_Original = cbx_OriginalModuleSelect.Text.Split(new char[] { ',', '：', ':' });
                curSelectModule_Original = curSelectedItemSplit_Original[3].Trim();
                curSelectModuleStationNo_Original = curSelectedItemSplit_Original[1].Trim();
                string[] curSelectedItemSplit_Update = cbx_UpdateModuleSelect.Text.Split(new char[] { ',', '：', ':' });
                curSelectModule_Update = curSelectedItemSplit_Update[3].Trim();
                curSelectModuleStationNo_Update = curSelectedItemSplit_Update[1].Trim();
            }

            // The models are taken by combo index, relying on Load having added the items in list
            // order.
            MSeriesBusChild curOriginalMSeriesBusChild = OriginalBusChildList[cbx_OriginalModuleSelect.SelectedIndex];
            MSeriesBusChild curUpdateMSeriesBusChild = UpdateBusChildList[cbx_UpdateModuleSelect.SelectedIndex];
            // Every accepted change rebuilds both sides, so the visible pair always matches the
            // two current selections.
            MSeries_ModuleSettingsRefresh(curOriginalMSeriesBusChild, curUpdateMSeriesBusChild);

        }
        /// <summary>
        /// Same as the original-side handler with the two combos' roles swapped. The guards,
        /// parsing and refresh are identical, so a change to the text format has to be made in both
        /// handlers and in Load.
        /// </summary>
        private void cbx_UpdateModuleSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same readiness check as the other handler; during Load this is the call that passes,
            // because both indexes are set by then.
            if (cbx_OriginalModuleSelect.SelectedIndex == -1 ||
                cbx_UpdateModuleSelect.SelectedIndex == -1)
                return;
            if (isSyncing)
                return;
            // The same GF test on the first original module decides whether the original combo
            // follows this one.
            if (OriginalBusChildList.Count > 1 && OriginalBusChildList[0].Name.Contains("GF"))
            {
                try
                {
                    isSyncing = true;
                    // Copies from the update combo to the original combo. The original handler
                    // fires and returns because of isSyncing, so the parse and refresh below run
                    // only once.
                    cbx_OriginalModuleSelect.SelectedItem = cbx_UpdateModuleSelect.Text;
                }
                finally
                {
                    isSyncing = false;
                }
            }
            if (IsSimpleModule)
            {
                // Same title parse as in the original handler, so both handlers leave the cached
                // fields in the same state for the same selection.
                string[] curSelectedItemSplit_Original = this.Text.Split(new char[] { ',', '：', ':' , ')'});
                curSelectModule_Original = curSelectedItemSplit_Original[3].Trim();
                curSelectModuleStationNo_Original = curSelectedItemSplit_Original[1].Trim();
                string[] curSelectedItemSplit_Update = cbx_UpdateModuleSelect.Text.Split(new char[] { ',', '：', ':' });
                curSelectModule_Update = curSelectedItemSplit_Update[1].Trim();
            }
            else
            {
                // Non-simple parse of both combos, positions 1 and 3 as in the other handler.
                string[] curSelectedItemSplit_Original = cbx_OriginalModuleSelect.Text.Split(new char[] { ',', '：', ':' });
                curSelectModule_Original = curSelectedItemSplit_Original[3].Trim();
                curSelectModuleStationNo_Original = curSelectedItemSplit_Original[1].Trim();
                string[] curSelectedItemSplit_Update = cbx_UpdateModuleSelect.Text.Split(new char[] { ',', '：', ':' });
                curSelectModule_Update = curSelectedItemSplit_Update[3].Trim();
                curSelectModuleStationNo_Update = curSelectedItemSplit_Update[1].Trim();
            }

            // Both panels are reloaded from both current indexes, whichever combo changed.
            MSeriesBusChild curOriginalMSeriesBusChild = OriginalBusChildList[cbx_OriginalModuleSelect.SelectedIndex];
            MSeriesBusChild curUpdateMSeriesBusChild = UpdateBusChildList[cbx_UpdateModuleSelect.SelectedIndex];
            MSeries_ModuleSettingsRefresh(curOriginalMSeriesBusChild, curUpdateMSeriesBusChild);
        }
        /// <summary>
        /// Setting DialogResult before Close makes a ShowDialog caller receive OK. Nothing is
        /// copied or applied to the modules here.
        /// </summary>
        private void btn_ModuleSettingImport_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Builds the twelve hosted panels, one per module kind and side, puts each in import mode,
        /// and wires its grid to this form. It then adds all twelve to the left group and hides
        /// them. It must run once, after IniLanguage and before the form loads, because the refresh
        /// hides and restores these layout items. A second call would create another set and
        /// subscribe the handlers again.
        /// </summary>
        public void InitializeModuleSettingPage()
        {
            // Each original-side grid gets the original handlers: top-row changes push its scroll
            // position to the partner grid, collapsing is vetoed, focus changes go to the focus
            // handler, and each painted cell is styled by comparing original and imported values.
            ucMSeries_MasterCompare_Plus_original = new MSeries_Master();
            ucMSeries_MasterCompare_Plus_original.IniLanguage(CurrentENUMlanguage);
            ucMSeries_MasterCompare_Plus_original.IniModuleImportMode();
            ucMSeries_MasterCompare_Plus_original.ModuleProductInfoGridView.TopRowChanged += new EventHandler(ModuleProductInfoGridView_original_TopRowChanged);
            ucMSeries_MasterCompare_Plus_original.ModuleProductInfoGridView.GroupRowCollapsing += new RowAllowEventHandler(ModuleProductInfoGridView_GroupRowCollapsing);
            ucMSeries_MasterCompare_Plus_original.ModuleProductInfoGridView.FocusedRowChanged += ModuleProductInfoGridView_original_FocusedRowChanged;
            ucMSeries_MasterCompare_Plus_original.ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_original_RowCellStyle;

            // The update-side grids get the update handlers, which copy in the opposite direction;
            // the collapsing handler is shared because it only vetoes.
            ucMSeries_MasterCompare_Plus_update = new MSeries_Master();
            ucMSeries_MasterCompare_Plus_update.IniLanguage(CurrentENUMlanguage);
            ucMSeries_MasterCompare_Plus_update.IniModuleImportMode();
            ucMSeries_MasterCompare_Plus_update.ModuleProductInfoGridView.TopRowChanged += new EventHandler(ModuleProductInfoGridView_update_TopRowChanged);
            ucMSeries_MasterCompare_Plus_update.ModuleProductInfoGridView.GroupRowCollapsing += new RowAllowEventHandler(ModuleProductInfoGridView_GroupRowCollapsing);
            ucMSeries_MasterCompare_Plus_update.ModuleProductInfoGridView.FocusedRowChanged += ModuleProductInfoGridView_update_FocusedRowChanged;
            ucMSeries_MasterCompare_Plus_update.ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_update_RowCellStyle;

            // Every other kind repeats the same six steps, so whichever panel the refresh shows
            // already has its language, import mode and handlers.
            ucMSeries_GatewayCompare_Plus_original = new MSeries_Gateway();
            ucMSeries_GatewayCompare_Plus_original.IniLanguage(CurrentENUMlanguage);
            ucMSeries_GatewayCompare_Plus_original.IniModuleImportMode();
            ucMSeries_GatewayCompare_Plus_original.ModuleProductInfoGridView.TopRowChanged += new EventHandler(ModuleProductInfoGridView_original_TopRowChanged);
            ucMSeries_GatewayCompare_Plus_original.ModuleProductInfoGridView.GroupRowCollapsing += new RowAllowEventHandler(ModuleProductInfoGridView_GroupRowCollapsing);
            ucMSeries_GatewayCompare_Plus_original.ModuleProductInfoGridView.FocusedRowChanged += ModuleProductInfoGridView_original_FocusedRowChanged;
            ucMSeries_GatewayCompare_Plus_original.ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_original_RowCellStyle;

            ucMSeries_GatewayCompare_Plus_update = new MSeries_Gateway();
            ucMSeries_GatewayCompare_Plus_update.IniLanguage(CurrentENUMlanguage);
            ucMSeries_GatewayCompare_Plus_update.IniModuleImportMode();
            ucMSeries_GatewayCompare_Plus_update.ModuleProductInfoGridView.TopRowChanged += new EventHandler(ModuleProductInfoGridView_update_TopRowChanged);
            ucMSeries_GatewayCompare_Plus_update.ModuleProductInfoGridView.GroupRowCollapsing += new RowAllowEventHandler(ModuleProductInfoGridView_GroupRowCollapsing);
            ucMSeries_GatewayCompare_Plus_update.ModuleProductInfoGridView.FocusedRowChanged += ModuleProductInfoGridView_update_FocusedRowChanged;
            ucMSeries_GatewayCompare_Plus_update.ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_update_RowCellStyle;


            ucDigitalCompare_Plus_original = new Digital_Plus();
            ucDigitalCompare_Plus_original.IniLanguage(CurrentENUMlanguage);
            ucDigitalCompare_Plus_original.IniModuleImportMode();
            ucDigitalCompare_Plus_original.ModuleProductInfoGridView.TopRowChanged += new EventHandler(ModuleProductInfoGridView_original_TopRowChanged);
            ucDigitalCompare_Plus_original.ModuleProductInfoGridView.GroupRowCollapsing += new RowAllowEventHandler(ModuleProductInfoGridView_GroupRowCollapsing);
            ucDigitalCompare_Plus_original.ModuleProductInfoGridView.FocusedRowChanged += ModuleProductInfoGridView_original_FocusedRowChanged;
            ucDigitalCompare_Plus_original.ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_original_RowCellStyle;

            ucDigitalCompare_Plus_update = new Digital_Plus();
            ucDigitalCompare_Plus_update.IniLanguage(CurrentENUMlanguage);
            ucDigitalCompare_Plus_update.IniModuleImportMode();
            ucDigitalCompare_Plus_update.ModuleProductInfoGridView.TopRowChanged += new EventHandler(ModuleProductInfoGridView_update_TopRowChanged);
            ucDigitalCompare_Plus_update.ModuleProductInfoGridView.GroupRowCollapsing += new RowAllowEventHandler(ModuleProductInfoGridView_GroupRowCollapsing);
            ucDigitalCompare_Plus_update.ModuleProductInfoGridView.FocusedRowChanged += ModuleProductInfoGridView_update_FocusedRowChanged;
            ucDigitalCompare_Plus_update.ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_update_RowCellStyle;


            ucMSeries_AnalogCompare_Plus_original = new Analog_Plus();
            ucMSeries_AnalogCompare_Plus_original.IniLanguage(CurrentENUMlanguage);
            ucMSeries_AnalogCompare_Plus_original.IniModuleImportMode();
            ucMSeries_AnalogCompare_Plus_original.ModuleProductInfoGridView.TopRowChanged += new EventHandler(ModuleProductInfoGridView_original_TopRowChanged);
            ucMSeries_AnalogCompare_Plus_original.ModuleProductInfoGridView.GroupRowCollapsing += new RowAllowEventHandler(ModuleProductInfoGridView_GroupRowCollapsing);
            ucMSeries_AnalogCompare_Plus_original.ModuleProductInfoGridView.FocusedRowChanged += ModuleProductInfoGridView_original_FocusedRowChanged;
            ucMSeries_AnalogCompare_Plus_original.ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_original_RowCellStyle;

            ucMSeries_AnalogCompare_Plus_update = new Analog_Plus();
            ucMSeries_AnalogCompare_Plus_update.IniLanguage(CurrentENUMlanguage);
            ucMSeries_AnalogCompare_Plus_update.IniModuleImportMode();
            ucMSeries_AnalogCompare_Plus_update.ModuleProductInfoGridView.TopRowChanged += new EventHandler(ModuleProductInfoGridView_update_TopRowChanged);
            ucMSeries_AnalogCompare_Plus_update.ModuleProductInfoGridView.GroupRowCollapsing += new RowAllowEventHandler(ModuleProductInfoGridView_GroupRowCollapsing);
            ucMSeries_AnalogCompare_Plus_update.ModuleProductInfoGridView.FocusedRowChanged += ModuleProductInfoGridView_update_FocusedRowChanged;
            ucMSeries_AnalogCompare_Plus_update.ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_update_RowCellStyle;


            // The RTD pair is chosen in the refresh only by an exact name match, while the other
            // kinds use substring matches.
            ucMSeries_RTCompare_Plus_original = new RTD_Plus();
            ucMSeries_RTCompare_Plus_original.IniLanguage(CurrentENUMlanguage);
            ucMSeries_RTCompare_Plus_original.IniModuleImportMode();
            ucMSeries_RTCompare_Plus_original.ModuleProductInfoGridView.TopRowChanged += new EventHandler(ModuleProductInfoGridView_original_TopRowChanged);
            ucMSeries_RTCompare_Plus_original.ModuleProductInfoGridView.GroupRowCollapsing += new RowAllowEventHandler(ModuleProductInfoGridView_GroupRowCollapsing);
            ucMSeries_RTCompare_Plus_original.ModuleProductInfoGridView.FocusedRowChanged += ModuleProductInfoGridView_original_FocusedRowChanged;
            ucMSeries_RTCompare_Plus_original.ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_original_RowCellStyle;

            ucMSeries_RTCompare_Plus_update= new RTD_Plus();
            ucMSeries_RTCompare_Plus_update.IniLanguage(CurrentENUMlanguage);
            ucMSeries_RTCompare_Plus_update.IniModuleImportMode();
            ucMSeries_RTCompare_Plus_update.ModuleProductInfoGridView.TopRowChanged += new EventHandler(ModuleProductInfoGridView_update_TopRowChanged);
            ucMSeries_RTCompare_Plus_update.ModuleProductInfoGridView.GroupRowCollapsing += new RowAllowEventHandler(ModuleProductInfoGridView_GroupRowCollapsing);
            ucMSeries_RTCompare_Plus_update.ModuleProductInfoGridView.FocusedRowChanged += ModuleProductInfoGridView_update_FocusedRowChanged;
            ucMSeries_RTCompare_Plus_update.ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_update_RowCellStyle;

            ucMSeries_RelayCompare_Plus_original = new Relay_Plus();
            ucMSeries_RelayCompare_Plus_original.IniLanguage(CurrentENUMlanguage);
            ucMSeries_RelayCompare_Plus_original.IniModuleImportMode();
            ucMSeries_RelayCompare_Plus_original.ModuleProductInfoGridView.TopRowChanged += new EventHandler(ModuleProductInfoGridView_original_TopRowChanged);
            ucMSeries_RelayCompare_Plus_original.ModuleProductInfoGridView.GroupRowCollapsing += new RowAllowEventHandler(ModuleProductInfoGridView_GroupRowCollapsing);
            ucMSeries_RelayCompare_Plus_original.ModuleProductInfoGridView.FocusedRowChanged += ModuleProductInfoGridView_original_FocusedRowChanged;
            ucMSeries_RelayCompare_Plus_original.ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_original_RowCellStyle;

            ucMSeries_RelayCompare_Plus_update = new Relay_Plus();
            ucMSeries_RelayCompare_Plus_update.IniLanguage(CurrentENUMlanguage);
            ucMSeries_RelayCompare_Plus_update.IniModuleImportMode();
            ucMSeries_RelayCompare_Plus_update.ModuleProductInfoGridView.TopRowChanged += new EventHandler(ModuleProductInfoGridView_update_TopRowChanged);
            ucMSeries_RelayCompare_Plus_update.ModuleProductInfoGridView.GroupRowCollapsing += new RowAllowEventHandler(ModuleProductInfoGridView_GroupRowCollapsing);
            ucMSeries_RelayCompare_Plus_update.ModuleProductInfoGridView.FocusedRowChanged += ModuleProductInfoGridView_update_FocusedRowChanged;
            ucMSeries_RelayCompare_Plus_update.ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_update_RowCellStyle;




            // All items start in the left group and are moved at once to the customization list,
            // so nothing shows until MSeries_ModuleSettingsRefresh restores one per side. Hiding
            // the item caption lets the panel fill its cell.
            lyDetailMasterCompare_original = layoutControlGroup2.AddItem("MasterController_original", ucMSeries_MasterCompare_Plus_original);
            lyDetailMasterCompare_original.TextVisible = false;
            lyDetailMasterCompare_original.HideToCustomization();

            lyDetailGatewayCompare_original = layoutControlGroup2.AddItem("GatewayController_original", ucMSeries_GatewayCompare_Plus_original);
            lyDetailGatewayCompare_original.TextVisible = false;
            lyDetailGatewayCompare_original.HideToCustomization();

            lyDetailDigitalCompare_original = layoutControlGroup2.AddItem("DigitalController_original", ucDigitalCompare_Plus_original);
            lyDetailDigitalCompare_original.TextVisible = false;
            lyDetailDigitalCompare_original.HideToCustomization();

            lyDetailAnalogCompare_original = layoutControlGroup2.AddItem("AnalogController_original", ucMSeries_AnalogCompare_Plus_original);
            lyDetailAnalogCompare_original.TextVisible = false;
            lyDetailAnalogCompare_original.HideToCustomization();

            lyDetailRTCompare_original = layoutControlGroup2.AddItem("RTController_original", ucMSeries_RTCompare_Plus_original);
            lyDetailRTCompare_original.TextVisible = false;
            lyDetailRTCompare_original.HideToCustomization();

            lyDetailRelayCompare_original = layoutControlGroup2.AddItem("RelayController_original", ucMSeries_RelayCompare_Plus_original);
            lyDetailRelayCompare_original.TextVisible = false;
            lyDetailRelayCompare_original.HideToCustomization();

            // The update items are also added to the left group first; the refresh later restores
            // them into the right group, so where they start does not decide where they appear.
            lyDetailMasterCompare_update = layoutControlGroup2.AddItem("MasterController_update", ucMSeries_MasterCompare_Plus_update);
            lyDetailMasterCompare_update.TextVisible = false;
            lyDetailMasterCompare_update.HideToCustomization();

            lyDetailGatewayCompare_update = layoutControlGroup2.AddItem("GatewayController_update", ucMSeries_GatewayCompare_Plus_update);
            lyDetailGatewayCompare_update.TextVisible = false;
            lyDetailGatewayCompare_update.HideToCustomization();

            lyDetailDigitalCompare_update = layoutControlGroup2.AddItem("DigitalController_update", ucDigitalCompare_Plus_update);
            lyDetailDigitalCompare_update.TextVisible = false;
            lyDetailDigitalCompare_update.HideToCustomization();

            lyDetailAnalogCompare_update = layoutControlGroup2.AddItem("AnalogController_update", ucMSeries_AnalogCompare_Plus_update);
            lyDetailAnalogCompare_update.TextVisible = false;
            lyDetailAnalogCompare_update.HideToCustomization();

            lyDetailRTCompare_update = layoutControlGroup2.AddItem("RTController_update", ucMSeries_RTCompare_Plus_update);
            lyDetailRTCompare_update.TextVisible = false;
            lyDetailRTCompare_update.HideToCustomization();

            lyDetailRelayCompare_update = layoutControlGroup2.AddItem("RelayController_update", ucMSeries_RelayCompare_Plus_update);
            lyDetailRelayCompare_update.TextVisible = false;
            lyDetailRelayCompare_update.HideToCustomization();
        }
        /// <summary>
        /// Hides every panel, then shows at most one per side, chosen by the module's name. It
        /// loads that module's model into the panel and fills its grid. The tests run in a fixed
        /// order and the first match wins, so a name containing both GFMS and GFD shows as master;
        /// a name matching none leaves that side empty.
        /// </summary>
        public void MSeries_ModuleSettingsRefresh(MSeriesBusChild originalMSeriesBusChild, MSeriesBusChild updateMSeriesBusChild)
        {
            // Hiding all twelve first means a panel from the previous selection never stays next
            // to the new one.
            lyDetailMasterCompare_original.HideToCustomization();
            lyDetailGatewayCompare_original.HideToCustomization();
            lyDetailDigitalCompare_original.HideToCustomization();
            lyDetailAnalogCompare_original.HideToCustomization();
            lyDetailRTCompare_original.HideToCustomization();
            lyDetailRelayCompare_original.HideToCustomization();
            lyDetailMasterCompare_update.HideToCustomization();
            lyDetailGatewayCompare_update.HideToCustomization();
            lyDetailDigitalCompare_update.HideToCustomization();
            lyDetailAnalogCompare_update.HideToCustomization();
            lyDetailRTCompare_update.HideToCustomization();
            lyDetailRelayCompare_update.HideToCustomization();

            // Empties the right group before it is placed back, so afterwards it holds only the
            // update panel restored below.
            layoutControlGroup3.Items.Clear();

            // These are substring tests, so any name containing GFMS takes the master panel. The
            // order matters, because later, broader tests such as GFD would also match some names
            // an earlier test is meant to take.
            if (originalMSeriesBusChild.Name.Contains("GFMS"))
            {
                lyDetailMasterCompare_original.RestoreFromCustomization(layoutControlGroup2);
                // The model passed in is the bus child's property for this kind, so the child must
                // carry that model. Cell colors are set later, when the grid paints, by the
                // RowCellStyle handlers, which use the cached name and station fields rather than
                // these arguments.
                ucMSeries_MasterCompare_Plus_original.InitializeInfo(originalMSeriesBusChild.CurrentMasterModel);
                ucMSeries_MasterCompare_Plus_original.LoadModelDataToGridView();
            }
            else if (originalMSeriesBusChild.Name.Contains("GFGW"))
            {
                lyDetailGatewayCompare_original.RestoreFromCustomization(layoutControlGroup2);
                ucMSeries_GatewayCompare_Plus_original.InitializeInfo(originalMSeriesBusChild.CurrentGatewayModel);
                ucMSeries_GatewayCompare_Plus_original.LoadModelDataToGridView();
            }
            else if (originalMSeriesBusChild.Name.Contains("GFD"))
            {
                lyDetailDigitalCompare_original.RestoreFromCustomization(layoutControlGroup2);
                ucDigitalCompare_Plus_original.InitializeInfo(originalMSeriesBusChild.CurrentDigitalModel);
                ucDigitalCompare_Plus_original.LoadModelDataToGridView();
            }
            else if (originalMSeriesBusChild.Name.Contains("GFAI") || originalMSeriesBusChild.Name.Contains("GFAO") || originalMSeriesBusChild.Name.Contains("GFAX"))
            {
                lyDetailAnalogCompare_original.RestoreFromCustomization(layoutControlGroup2);
                ucMSeries_AnalogCompare_Plus_original.InitializeInfo(originalMSeriesBusChild.CurrentAnalogModel);
                ucMSeries_AnalogCompare_Plus_original.LoadModelDataToGridView();
            }
            else if (originalMSeriesBusChild.Name == "GFRT-RM01")
            {
                // Only the exact name GFRT-RM01 selects the RTD panel. Other names containing GFRT
                // go on to the relay test and otherwise show nothing.
                lyDetailRTCompare_original.RestoreFromCustomization(layoutControlGroup2);
                ucMSeries_RTCompare_Plus_original.InitializeInfo(originalMSeriesBusChild.CurrentRTModel);
                ucMSeries_RTCompare_Plus_original.LoadModelDataToGridView();
            }
            else if (originalMSeriesBusChild.Name.Contains("GFAR"))
            {
                lyDetailRelayCompare_original.RestoreFromCustomization(layoutControlGroup2);
                ucMSeries_RelayCompare_Plus_original.InitializeInfo(originalMSeriesBusChild.CurrentRelayModel);
                ucMSeries_RelayCompare_Plus_original.LoadModelDataToGridView();
            }

            // The right group is reinserted to the right of the left group before any update panel
            // is restored into it, because the restores below target this group.
            layoutControlGroup3.RestoreFromCustomization(layoutControlGroup2, DevExpress.XtraLayout.Utils.InsertType.Right);
            // The same chain of tests runs for the imported module independently, so the two sides
            // can show panels of different kinds.
            if (updateMSeriesBusChild.Name.Contains("GFMS"))
            {
                lyDetailMasterCompare_update.RestoreFromCustomization(layoutControlGroup3);
                ucMSeries_MasterCompare_Plus_update.InitializeInfo(updateMSeriesBusChild.CurrentMasterModel);
                ucMSeries_MasterCompare_Plus_update.LoadModelDataToGridView();
            }
            else if (updateMSeriesBusChild.Name.Contains("GFGW"))
            {
                lyDetailGatewayCompare_update.RestoreFromCustomization(layoutControlGroup3);
                ucMSeries_GatewayCompare_Plus_update.InitializeInfo(updateMSeriesBusChild.CurrentGatewayModel);
                ucMSeries_GatewayCompare_Plus_update.LoadModelDataToGridView();
            }
            else if (updateMSeriesBusChild.Name.Contains("GFD"))
            {
                lyDetailDigitalCompare_update.RestoreFromCustomization(layoutControlGroup3);
                ucDigitalCompare_Plus_update.InitializeInfo(updateMSeriesBusChild.CurrentDigitalModel);
                ucDigitalCompare_Plus_update.LoadModelDataToGridView();
            }
            else if (updateMSeriesBusChild.Name.Contains("GFAI") || updateMSeriesBusChild.Name.Contains("GFAO") || updateMSeriesBusChild.Name.Contains("GFAX"))
            {
                lyDetailAnalogCompare_update.RestoreFromCustomization(layoutControlGroup3);
                ucMSeries_AnalogCompare_Plus_update.InitializeInfo(updateMSeriesBusChild.CurrentAnalogModel);
                ucMSeries_AnalogCompare_Plus_update.LoadModelDataToGridView();
            }
            else if (updateMSeriesBusChild.Name == "GFRT-RM01")
            {
                // Exact match again, as on the original side.
                lyDetailRTCompare_update.RestoreFromCustomization(layoutControlGroup3);
                ucMSeries_RTCompare_Plus_update.InitializeInfo(updateMSeriesBusChild.CurrentRTModel);
                ucMSeries_RTCompare_Plus_update.LoadModelDataToGridView();
            }
            else if (updateMSeriesBusChild.Name.Contains("GFAR"))
            {
                lyDetailRelayCompare_update.RestoreFromCustomization(layoutControlGroup3);
                ucMSeries_RelayCompare_Plus_update.InitializeInfo(updateMSeriesBusChild.CurrentRelayModel);
                ucMSeries_RelayCompare_Plus_update.LoadModelDataToGridView();
            }
        }

        #region ucMSeries_MasterCompare_Plus_update ucMSeries_MasterCompare_Plus_original function----------------------------------------
        /// <summary>
        /// Copies the original grid's scroll position to its update partner. The kind comes from
        /// the original combo's text, tested in the same order as in the refresh, and each branch
        /// touches only that kind's pair of grids.
        /// </summary>
        private void ModuleProductInfoGridView_original_TopRowChanged(object sender, EventArgs e)
        {
            if (cbx_OriginalModuleSelect.Text.Contains("GFMS"))
            {
                // Writing the partner's TopRowIndex raises its TopRowChanged, whose handler copies
                // back the value the partner now holds, so the two grids settle on one position
                // instead of looping.
                ucMSeries_MasterCompare_Plus_update.ModuleProductInfoGridView.TopRowIndex =
                ucMSeries_MasterCompare_Plus_original.ModuleProductInfoGridView.TopRowIndex;
                return;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFGW"))
            {
                ucMSeries_GatewayCompare_Plus_update.ModuleProductInfoGridView.TopRowIndex =
                ucMSeries_GatewayCompare_Plus_original.ModuleProductInfoGridView.TopRowIndex;
                return;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFD"))
            {
                ucDigitalCompare_Plus_update.ModuleProductInfoGridView.TopRowIndex =
                ucDigitalCompare_Plus_original.ModuleProductInfoGridView.TopRowIndex;
                return;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFAI") || cbx_OriginalModuleSelect.Text.Contains("GFAO") || cbx_OriginalModuleSelect.Text.Contains("GFAX"))
            {
                ucMSeries_AnalogCompare_Plus_update.ModuleProductInfoGridView.TopRowIndex =
                ucMSeries_AnalogCompare_Plus_original.ModuleProductInfoGridView.TopRowIndex;
                return;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFRT-RM01"))
            {
                // This tests the combo text with a substring, and the text holds more than the
                // name; the refresh compares the name itself exactly.
                ucMSeries_RTCompare_Plus_update.ModuleProductInfoGridView.TopRowIndex =
                ucMSeries_RTCompare_Plus_original.ModuleProductInfoGridView.TopRowIndex;
                return;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFAR"))
            {
                ucMSeries_RelayCompare_Plus_update.ModuleProductInfoGridView.TopRowIndex =
                ucMSeries_RelayCompare_Plus_original.ModuleProductInfoGridView.TopRowIndex;
                return;
            }
        }
        /// <summary>
        /// Reverse direction of the handler above, still chosen by the original combo's text, so
        /// scrolling the right grid moves the left grid of the same kind.
        /// </summary>
        private void ModuleProductInfoGridView_update_TopRowChanged(object sender, EventArgs e)
        {
            if (cbx_OriginalModuleSelect.Text.Contains("GFMS"))
            {
                ucMSeries_MasterCompare_Plus_original.ModuleProductInfoGridView.TopRowIndex =
                ucMSeries_MasterCompare_Plus_update.ModuleProductInfoGridView.TopRowIndex;
                return;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFGW"))
            {
                ucMSeries_GatewayCompare_Plus_original.ModuleProductInfoGridView.TopRowIndex =
                ucMSeries_GatewayCompare_Plus_update.ModuleProductInfoGridView.TopRowIndex;
                return;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFD"))
            {
                ucDigitalCompare_Plus_original.ModuleProductInfoGridView.TopRowIndex =
                ucDigitalCompare_Plus_update.ModuleProductInfoGridView.TopRowIndex;
                return;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFAI") || cbx_OriginalModuleSelect.Text.Contains("GFAO") || cbx_OriginalModuleSelect.Text.Contains("GFAX"))
            {
                ucMSeries_AnalogCompare_Plus_original.ModuleProductInfoGridView.TopRowIndex =
                ucMSeries_AnalogCompare_Plus_update.ModuleProductInfoGridView.TopRowIndex;
                return;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFRT-RM01"))
            {
                ucMSeries_RTCompare_Plus_original.ModuleProductInfoGridView.TopRowIndex =
                ucMSeries_RTCompare_Plus_update.ModuleProductInfoGridView.TopRowIndex;
                return;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFAR"))
            {
                ucMSeries_RelayCompare_Plus_original.ModuleProductInfoGridView.TopRowIndex =
                ucMSeries_RelayCompare_Plus_update.ModuleProductInfoGridView.TopRowIndex;
                return;
            }
        }
        /// <summary>
        /// Vetoing every collapse keeps all group rows open in both grids, so the position copied
        /// between them lands on the same place in the row sequence.
        /// </summary>
        private void ModuleProductInfoGridView_GroupRowCollapsing(object sender, RowAllowEventArgs e)
        {
            e.Allow = false;
        }
        /// <summary>
        /// Guards the focus handlers against re-entry. Setting FocusedRowHandle inside them can
        /// raise FocusedRowChanged again, and the flag makes that nested call return at once.
        /// </summary>
        private bool isFocuseSyncing = false;
        /// <summary>
        /// Picks the grid by the original combo's text in the same order as the other handlers and
        /// applies the event's row handle while the guard is set.
        /// </summary>
        private void ModuleProductInfoGridView_original_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (isFocuseSyncing) return;
            isFocuseSyncing = true;
            if (cbx_OriginalModuleSelect.Text.Contains("GFMS"))
            {
                ucMSeries_MasterCompare_Plus_original.ModuleProductInfoGridView.FocusedRowHandle = e.FocusedRowHandle;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFGW"))
            {
                ucMSeries_GatewayCompare_Plus_original.ModuleProductInfoGridView.FocusedRowHandle = e.FocusedRowHandle;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFD"))
            {
                ucDigitalCompare_Plus_original.ModuleProductInfoGridView.FocusedRowHandle = e.FocusedRowHandle;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFAI") || cbx_OriginalModuleSelect.Text.Contains("GFAO") || cbx_OriginalModuleSelect.Text.Contains("GFAX"))
            {
                ucMSeries_AnalogCompare_Plus_original.ModuleProductInfoGridView.FocusedRowHandle = e.FocusedRowHandle;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFRT-RM01"))
            {
                ucMSeries_RTCompare_Plus_original.ModuleProductInfoGridView.FocusedRowHandle = e.FocusedRowHandle;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFAR"))
            {
                ucMSeries_RelayCompare_Plus_original.ModuleProductInfoGridView.FocusedRowHandle = e.FocusedRowHandle;
            }
            isFocuseSyncing = false;
        }
        /// <summary>
        /// Same guard and kind selection as above, applied to the update-side grids.
        /// </summary>
        private void ModuleProductInfoGridView_update_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (isFocuseSyncing) return;
            isFocuseSyncing = true;
            if (cbx_OriginalModuleSelect.Text.Contains("GFMS"))
            {
                ucMSeries_MasterCompare_Plus_update.ModuleProductInfoGridView.FocusedRowHandle = e.FocusedRowHandle;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFGW"))
            {
                ucMSeries_GatewayCompare_Plus_update.ModuleProductInfoGridView.FocusedRowHandle = e.FocusedRowHandle;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFD"))
            {
                ucDigitalCompare_Plus_update.ModuleProductInfoGridView.FocusedRowHandle = e.FocusedRowHandle;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFAI") || cbx_OriginalModuleSelect.Text.Contains("GFAO") || cbx_OriginalModuleSelect.Text.Contains("GFAX"))
            {
                ucMSeries_AnalogCompare_Plus_update.ModuleProductInfoGridView.FocusedRowHandle = e.FocusedRowHandle;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFRT-RM01"))
            {
                ucMSeries_RTCompare_Plus_update.ModuleProductInfoGridView.FocusedRowHandle = e.FocusedRowHandle;
            }
            else if (cbx_OriginalModuleSelect.Text.Contains("GFAR"))
            {
                ucMSeries_RelayCompare_Plus_update.ModuleProductInfoGridView.FocusedRowHandle = e.FocusedRowHandle;
            }
            isFocuseSyncing = false;
        }
        /// <summary>
        /// Called for each cell the grid paints. It finds the original and imported models for the
        /// current kind and reads the row's Index column as that kind's parameter enum. When the
        /// two values differ, it highlights the cell through ApplyAppearance. Rows whose parameter
        /// has no case, or an empty case, keep the grid's default look.
        /// </summary>
        private void ModuleProductInfoGridView_original_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // sender is the grid view that raised the event; ApplyAppearance needs it to check
            // whether the row is selected.
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            // The kind comes from the original name cached by the selection handlers, not from the
            // grid that is painting.
            if (curSelectModule_Original.Contains("GFMS"))
            {
                Master_Model originalModel;
                if (IsSimpleModule)
                {
                    // List.Find returns the first child whose station and name both match, or null
                    // when none does, and reading the model property then throws. The station is
                    // compared as parsed text, so it must equal ModbusID exactly, spaces included;
                    // the split results were trimmed for that reason.
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Original && x.Name == curSelectModule_Update).CurrentMasterModel;

                }
                else
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentMasterModel;
                }
                Master_Model updateModel;
                if (IsSimpleModule)
                {
                    // In simple mode the imported side is always the first element of the update
                    // list, whatever the update combo shows.
                    updateModel = UpdateBusChildList[0].CurrentMasterModel;
                }
                else
                {
                    updateModel = UpdateBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentMasterModel;
                }
                // Index holds the row's parameter as a boxed value. The cast to MasterIndex throws
                // when the cell is empty or holds another type.
                object a = view.GetRowCellValue(e.RowHandle, "Index");
                string value = view.GetRowCellValue(e.RowHandle, "Value").ToString();
                switch ((i_Designer.ENUMS.Module.MasterIndex)a)
                {

                    case i_Designer.ENUMS.Module.MasterIndex.ModbusID:
                        // object.Equals counts two nulls as equal and otherwise uses the value's
                        // own Equals, so only a real difference in this parameter paints the cell.
                        ApplyAppearance(view, e, !Equals(originalModel.ModbusID, updateModel.ModbusID));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port1BaudRate:
                        ApplyAppearance(view, e, !Equals(originalModel.Port1BaudRate, updateModel.Port1BaudRate));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port1Parity:
                        ApplyAppearance(view, e, !Equals(originalModel.Port1Parity, updateModel.Port1Parity));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port1DataBits:
                        ApplyAppearance(view, e, !Equals(originalModel.Port1DataBits, updateModel.Port1DataBits));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port1StopBits:
                        ApplyAppearance(view, e, !Equals(originalModel.Port1StopBits, updateModel.Port1StopBits));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port1TimeOut:
                        ApplyAppearance(view, e, !Equals(originalModel.Port1TimeOut, updateModel.Port1TimeOut));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port2BaudRate:
                        ApplyAppearance(view, e, !Equals(originalModel.Port2BaudRate, updateModel.Port2BaudRate));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port2Parity:
                        ApplyAppearance(view, e, !Equals(originalModel.Port2Parity, updateModel.Port2Parity));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port2DataBits:
                        ApplyAppearance(view, e, !Equals(originalModel.Port2DataBits, updateModel.Port2DataBits));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port2StopBits:
                        ApplyAppearance(view, e, !Equals(originalModel.Port2StopBits, updateModel.Port2StopBits));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port2TimeOut:
                        ApplyAppearance(view, e, !Equals(originalModel.Port2TimeOut, updateModel.Port2TimeOut));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortBaudRate:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortBaudRate, updateModel.LocalPortBaudRate));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortParity:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortParity, updateModel.LocalPortParity));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortDataBits:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortDataBits, updateModel.LocalPortDataBits));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortStopBits:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortStopBits, updateModel.LocalPortStopBits));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortTimeOut:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortTimeOut, updateModel.LocalPortTimeOut));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortReSendCount:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortReSendCount, updateModel.LocalPortReSendCount));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortErrorProcess:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortErrorProcess, updateModel.LocalPortErrorProcess));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortErrorFeedback:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortErrorFeedback, updateModel.LocalPortErrorFeedback));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.FirmwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.FirmwareVersion, updateModel.FirmwareVersion));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.HardwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.HardwareVersion, updateModel.HardwareVersion));
                        break;

                    // Parameters without their own case are never compared and keep the default
                    // colors, apart from selection.
                    default:
                        break;
                }
            }
            else if (curSelectModule_Original.Contains("GFGW"))
            {
                // Gateway branch: the models are found by name alone, with no station test.
                Gateway_Model originalModel;
                if (IsSimpleModule)
                {
                    // Both branches of this choice use the same name lookup, so simple mode only
                    // changes where the update model comes from.
                    originalModel = OriginalBusChildList.Find(x => x.Name == curSelectModule_Update).CurrentGatewayModel;

                }
                else
                {
                    originalModel = OriginalBusChildList.Find(x => x.Name == curSelectModule_Update).CurrentGatewayModel;
                }
                Gateway_Model updateModel;
                if (IsSimpleModule)
                {
                    updateModel = UpdateBusChildList[0].CurrentGatewayModel;
                }
                else
                {
                    updateModel = UpdateBusChildList.Find(x => x.Name == curSelectModule_Update).CurrentGatewayModel;
                }
                // ChannelIndex selects the element of the per-channel arrays compared below. A row
                // with ChannelIndex 1 compares RS485BaudRate[1] on both sides, and an index beyond
                // an array's length throws. The cast requires the cell to hold a boxed int on
                // every gateway row.
                int i = (int)view.GetRowCellValue(e.RowHandle, "ChannelIndex");
                object a = view.GetRowCellValue(e.RowHandle, "Index");
                switch ((i_Designer.ENUMS.Module.GatewayIndex)a)
                {
                    // MAC and MappingPort rows are never compared, so they are never highlighted.
                    case i_Designer.ENUMS.Module.GatewayIndex.MAC:
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.MappingPort:
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.ModeType:
                        // ModeType and MappingModeType both compare RS485Mode at the row's
                        // channel, so both rows change color together when the mode differs.
                        ApplyAppearance(view, e, !Equals(originalModel.RS485Mode[i], updateModel.RS485Mode[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.TimeOut:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485Timeout[i], updateModel.RS485Timeout[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.IPAddress:
                        // The Ethernet address settings are single values, so they ignore
                        // ChannelIndex.
                        ApplyAppearance(view, e, !Equals(originalModel.EthernetIP, updateModel.EthernetIP));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.IPSubnetMask:
                        ApplyAppearance(view, e, !Equals(originalModel.EthernetMask, updateModel.EthernetMask));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.IPDefaultGateway:
                        ApplyAppearance(view, e, !Equals(originalModel.EthernetGateway, updateModel.EthernetGateway));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.BaudRate:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485BaudRate[i], updateModel.RS485BaudRate[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.Parity:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485Parity[i], updateModel.RS485Parity[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.DataBits:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485DataBits[i], updateModel.RS485DataBits[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.StopBits:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485StopBits[i], updateModel.RS485StopBits[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.MappingModeType:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485Mode[i], updateModel.RS485Mode[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.MappingIPAddress:
                        // The mapping values are per channel, like the serial settings, and use
                        // the same index.
                        ApplyAppearance(view, e, !Equals(originalModel.RS485IP[i], updateModel.RS485IP[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.MappingStartID:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485MappingStartID[i], updateModel.RS485MappingStartID[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.MappingEndID:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485MappingEndID[i], updateModel.RS485MappingEndID[i]));
                        break;

                    case i_Designer.ENUMS.Module.GatewayIndex.FirmwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.FirmwareVersion, updateModel.FirmwareVersion));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.HardwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.HardwareVersion, updateModel.HardwareVersion));
                        break;
                    default:
                        break;
                }
            }
            else if (curSelectModule_Original.Contains("GFD"))
            {
                // Digital branch: in simple mode the original station comes from the title,
                // otherwise from the update combo's parse.
                Digital_Model originalModel;
                if (IsSimpleModule)
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Original && x.Name == curSelectModule_Update).CurrentDigitalModel;

                }
                else
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentDigitalModel;
                }
                Digital_Model updateModel;
                if (IsSimpleModule)
                {
                    updateModel = UpdateBusChildList[0].CurrentDigitalModel;
                }
                else
                {
                    updateModel = UpdateBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentDigitalModel;
                }
                // The int cast needs the ChannelIndex cell to hold a boxed int on every digital
                // row, even though no digital case below uses the index.
                int i = (int)view.GetRowCellValue(e.RowHandle, "ChannelIndex");
                switch ((i_Designer.ENUMS.Module.DigitalIndex)view.GetRowCellValue(e.RowHandle, "Index"))
                {
                    // The station row is never compared for digital modules, so a station
                    // difference is never highlighted.
                    case i_Designer.ENUMS.Module.DigitalIndex.ModbusID:
                        break;
                    case i_Designer.ENUMS.Module.DigitalIndex.FilterEnable:
                        ApplyAppearance(view, e, !Equals(originalModel.FilterEnable, updateModel.FilterEnable));
                        break;
                    case i_Designer.ENUMS.Module.DigitalIndex.FilterTime:
                        ApplyAppearance(view, e, !Equals(originalModel.FilterTime, updateModel.FilterTime));
                        break;
                    case i_Designer.ENUMS.Module.DigitalIndex.FirmwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.FirmwareVersion, updateModel.FirmwareVersion));
                        break;
                    case i_Designer.ENUMS.Module.DigitalIndex.HardwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.HardwareVersion, updateModel.HardwareVersion));
                        break;
                    default:
                        break;
                }
            }
            else if (curSelectModule_Original.Contains("GFAI") || curSelectModule_Original.Contains("GFAO") || curSelectModule_Original.Contains("GFAX"))
            {
                // Analog covers three name patterns, the same three the refresh uses for the
                // analog panel.
                Analog_Model originalModel;
                if (IsSimpleModule)
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Original && x.Name == curSelectModule_Update).CurrentAnalogModel;

                }
                else
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentAnalogModel;
                }
                Analog_Model updateModel;
                if (IsSimpleModule)
                {
                    updateModel = UpdateBusChildList[0].CurrentAnalogModel;
                }
                else
                {
                    updateModel = UpdateBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentAnalogModel;
                }
                int i = (int)view.GetRowCellValue(e.RowHandle, "ChannelIndex");
                // ModbusID, SystemStatus, PollingStatus and RegisterData rows are skipped, so only
                // configuration values and versions can be highlighted.
                switch ((i_Designer.ENUMS.Module.AnalogIndex)view.GetRowCellValue(e.RowHandle, "Index"))
                {
                    case i_Designer.ENUMS.Module.AnalogIndex.ModbusID:
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.SystemStatus:
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.PollingStatus:
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.RegisterData:
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.AnalogVoltageMode:
                        // Per-channel analog values use the row's channel. A row for channel 2
                        // compares AnalogVoltageMode[2] on both sides, and the same index is used
                        // for Offset and both limits.
                        ApplyAppearance(view, e, !Equals(originalModel.AnalogVoltageMode[i], updateModel.AnalogVoltageMode[i]));
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.Offset:
                        ApplyAppearance(view, e, !Equals(originalModel.Offset[i], updateModel.Offset[i]));
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.UpperLimit:
                        ApplyAppearance(view, e, !Equals(originalModel.UpperLimit[i], updateModel.UpperLimit[i]));
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.LowerLimit:
                        ApplyAppearance(view, e, !Equals(originalModel.LowerLimit[i], updateModel.LowerLimit[i]));
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.FirmwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.FirmwareVersion, updateModel.FirmwareVersion));
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.HardwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.HardwareVersion, updateModel.HardwareVersion));
                        break;
                    default:
                        break;
                }
            }
            else if (curSelectModule_Original == "GFRT-RM01")
            {
                // The RTD branch needs the exact name GFRT-RM01, as the refresh does, because this
                // field holds only the trimmed name.
                RT_Model originalModel;
                if (IsSimpleModule)
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Original && x.Name == curSelectModule_Update).CurrentRTModel;

                }
                else
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentRTModel;
                }
                RT_Model updateModel;
                if (IsSimpleModule)
                {
                    updateModel = UpdateBusChildList[0].CurrentRTModel;
                }
                else
                {
                    updateModel = UpdateBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentRTModel;
                }
                int i = (int)view.GetRowCellValue(e.RowHandle, "ChannelIndex");
                switch ((i_Designer.ENUMS.Module.RTDIndex)view.GetRowCellValue(e.RowHandle, "Index"))
                {
                    case i_Designer.ENUMS.Module.RTDIndex.ModbusID:
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.SensorType:
                        break;

                    case i_Designer.ENUMS.Module.RTDIndex.SystemStatus:
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.PollingStatus:
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.RegisterData:
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.ResistanceMode:
                        // ResistanceMode, WiringMode and TemperatureUnit are single values per
                        // module, while Offset is compared per channel.
                        ApplyAppearance(view, e, !Equals(originalModel.ResistanceMode, updateModel.ResistanceMode));
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.WiringMode:
                        ApplyAppearance(view, e, !Equals(originalModel.WiringMode, updateModel.WiringMode));
                        break;

                    case i_Designer.ENUMS.Module.RTDIndex.TemperatureUnit:
                        ApplyAppearance(view, e, !Equals(originalModel.TemperatureUnit, updateModel.TemperatureUnit));
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.Offset:
                        ApplyAppearance(view, e, !Equals(originalModel.Offset[i], updateModel.Offset[i]));
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.FirmwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.FirmwareVersion, updateModel.FirmwareVersion));
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.HardwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.HardwareVersion, updateModel.HardwareVersion));
                        break;
                    default:
                        break;
                }
            }
            else if (curSelectModule_Original.Contains("GFAR"))
            {
                // Relay rows compare only firmware and hardware versions, and this branch does not
                // read ChannelIndex.
                Relay_Model originalModel;
                if (IsSimpleModule)
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Original && x.Name == curSelectModule_Original).CurrentRelayModel;

                }
                else
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentRelayModel;
                }
                Relay_Model updateModel;
                if (IsSimpleModule)
                {
                    updateModel = UpdateBusChildList[0].CurrentRelayModel;
                }
                else
                {
                    updateModel = UpdateBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentRelayModel;
                }
                // The Index cast follows the same rule as the other kinds: the cell must hold a
                // RelayIndex value.
                switch ((i_Designer.ENUMS.Module.RelayIndex)view.GetRowCellValue(e.RowHandle, "Index"))
                {
                    case i_Designer.ENUMS.Module.RelayIndex.ModbusID:
                        break;
                    case i_Designer.ENUMS.Module.RelayIndex.FirmwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.FirmwareVersion, updateModel.FirmwareVersion));
                        break;
                    case i_Designer.ENUMS.Module.RelayIndex.HardwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.HardwareVersion, updateModel.HardwareVersion));
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Counterpart for the imported grids. The kind comes from the cached update name and the
        /// same comparisons run, so a differing parameter is highlighted in both grids when the two
        /// sides are of the same kind.
        /// </summary>
        private void ModuleProductInfoGridView_update_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // The kind is chosen from the update name here, so each grid is styled by the kind of
            // the panel it belongs to.
            if (curSelectModule_Update.Contains("GFMS"))
            {
                Master_Model originalModel;
                if (IsSimpleModule)
                {
                    // In simple mode the master model on this side is found by the parsed original
                    // name alone, with no station test.
                    originalModel = OriginalBusChildList.Find(x => x.Name == curSelectModule_Original).CurrentMasterModel;
                }
                else
                {
                    originalModel = OriginalBusChildList.Find(x => x.Name == curSelectModule_Update).CurrentMasterModel;
                }
                Master_Model updateModel;
                if (IsSimpleModule)
                {
                    // As on the original side, simple mode takes the imported model from the first
                    // element of the update list.
                    updateModel = UpdateBusChildList[0].CurrentMasterModel;
                }
                else
                {
                    updateModel = UpdateBusChildList.Find(x => x.Name == curSelectModule_Update).CurrentMasterModel;
                }
                // Same Index cast and case list as in the original-side master branch, so both
                // grids highlight the same rows.
                object a = view.GetRowCellValue(e.RowHandle, "Index");
                string value = view.GetRowCellValue(e.RowHandle, "Value").ToString();
                switch ((i_Designer.ENUMS.Module.MasterIndex)a)
                {

                    case i_Designer.ENUMS.Module.MasterIndex.ModbusID:
                        ApplyAppearance(view, e, !Equals(originalModel.ModbusID, updateModel.ModbusID));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port1BaudRate:
                        ApplyAppearance(view, e, !Equals(originalModel.Port1BaudRate, updateModel.Port1BaudRate));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port1Parity:
                        ApplyAppearance(view, e, !Equals(originalModel.Port1Parity, updateModel.Port1Parity));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port1DataBits:
                        ApplyAppearance(view, e, !Equals(originalModel.Port1DataBits, updateModel.Port1DataBits));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port1StopBits:
                        ApplyAppearance(view, e, !Equals(originalModel.Port1StopBits, updateModel.Port1StopBits));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port1TimeOut:
                        ApplyAppearance(view, e, !Equals(originalModel.Port1TimeOut, updateModel.Port1TimeOut));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port2BaudRate:
                        ApplyAppearance(view, e, !Equals(originalModel.Port2BaudRate, updateModel.Port2BaudRate));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port2Parity:
                        ApplyAppearance(view, e, !Equals(originalModel.Port2Parity, updateModel.Port2Parity));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port2DataBits:
                        ApplyAppearance(view, e, !Equals(originalModel.Port2DataBits, updateModel.Port2DataBits));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port2StopBits:
                        ApplyAppearance(view, e, !Equals(originalModel.Port2StopBits, updateModel.Port2StopBits));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.Port2TimeOut:
                        ApplyAppearance(view, e, !Equals(originalModel.Port2TimeOut, updateModel.Port2TimeOut));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortBaudRate:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortBaudRate, updateModel.LocalPortBaudRate));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortParity:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortParity, updateModel.LocalPortParity));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortDataBits:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortDataBits, updateModel.LocalPortDataBits));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortStopBits:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortStopBits, updateModel.LocalPortStopBits));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortTimeOut:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortTimeOut, updateModel.LocalPortTimeOut));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortReSendCount:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortReSendCount, updateModel.LocalPortReSendCount));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortErrorProcess:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortErrorProcess, updateModel.LocalPortErrorProcess));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.LocalPortErrorFeedback:
                        ApplyAppearance(view, e, !Equals(originalModel.LocalPortErrorFeedback, updateModel.LocalPortErrorFeedback));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.FirmwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.FirmwareVersion, updateModel.FirmwareVersion));
                        break;
                    case i_Designer.ENUMS.Module.MasterIndex.HardwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.HardwareVersion, updateModel.HardwareVersion));
                        break;

                    default:
                        break;
                }
            }
            else if (curSelectModule_Update.Contains("GFGW"))
            {
                // Gateway lookups match by name only, as on the original side.
                Gateway_Model originalModel;
                if (IsSimpleModule)
                {
                    originalModel = OriginalBusChildList.Find(x => x.Name == curSelectModule_Original).CurrentGatewayModel;
                }
                else
                {
                    originalModel = OriginalBusChildList.Find(x => x.Name == curSelectModule_Update).CurrentGatewayModel;
                }
                Gateway_Model updateModel;
                if (IsSimpleModule)
                {
                    updateModel = UpdateBusChildList[0].CurrentGatewayModel;
                }
                else
                {
                    updateModel = UpdateBusChildList.Find(x => x.Name == curSelectModule_Update).CurrentGatewayModel;
                }
                // The channel-based gateway comparisons work as on the original side: ChannelIndex
                // picks the array element, and a missing or non-int value throws.
                int i = (int)view.GetRowCellValue(e.RowHandle, "ChannelIndex");
                object a = view.GetRowCellValue(e.RowHandle, "Index");
                switch ((i_Designer.ENUMS.Module.GatewayIndex)a)
                {
                    case i_Designer.ENUMS.Module.GatewayIndex.MAC:
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.MappingPort:
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.ModeType:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485Mode[i], updateModel.RS485Mode[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.TimeOut:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485Timeout[i], updateModel.RS485Timeout[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.IPAddress:
                        ApplyAppearance(view, e, !Equals(originalModel.EthernetIP, updateModel.EthernetIP));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.IPSubnetMask:
                        ApplyAppearance(view, e, !Equals(originalModel.EthernetMask, updateModel.EthernetMask));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.IPDefaultGateway:
                        ApplyAppearance(view, e, !Equals(originalModel.EthernetGateway, updateModel.EthernetGateway));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.BaudRate:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485BaudRate[i], updateModel.RS485BaudRate[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.Parity:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485Parity[i], updateModel.RS485Parity[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.DataBits:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485DataBits[i], updateModel.RS485DataBits[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.StopBits:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485StopBits[i], updateModel.RS485StopBits[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.MappingModeType:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485Mode[i], updateModel.RS485Mode[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.MappingIPAddress:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485IP[i], updateModel.RS485IP[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.MappingStartID:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485MappingStartID[i], updateModel.RS485MappingStartID[i]));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.MappingEndID:
                        ApplyAppearance(view, e, !Equals(originalModel.RS485MappingEndID[i], updateModel.RS485MappingEndID[i]));
                        break;


                    case i_Designer.ENUMS.Module.GatewayIndex.FirmwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.FirmwareVersion, updateModel.FirmwareVersion));
                        break;
                    case i_Designer.ENUMS.Module.GatewayIndex.HardwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.HardwareVersion, updateModel.HardwareVersion));
                        break;
                    default:
                        break;
                }
            }
            else if (curSelectModule_Update.Contains("GFD"))
            {
                // From here on, simple-mode lookups on this side use the original station and
                // name, and non-simple lookups use the update station and name.
                Digital_Model originalModel;
                if (IsSimpleModule)
                {
                    // Find returns null when no original child has both this station and name, and
                    // reading the model then throws.
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Original && x.Name == curSelectModule_Original).CurrentDigitalModel;
                }
                else
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentDigitalModel;
                }
                Digital_Model updateModel;
                if (IsSimpleModule)
                {
                    updateModel = UpdateBusChildList[0].CurrentDigitalModel;
                }
                else
                {
                    updateModel = UpdateBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentDigitalModel;
                }
                int i = (int)view.GetRowCellValue(e.RowHandle, "ChannelIndex");
                switch ((i_Designer.ENUMS.Module.DigitalIndex)view.GetRowCellValue(e.RowHandle, "Index"))
                {
                    case i_Designer.ENUMS.Module.DigitalIndex.ModbusID:
                        break;
                    case i_Designer.ENUMS.Module.DigitalIndex.FilterEnable:
                        ApplyAppearance(view, e, !Equals(originalModel.FilterEnable, updateModel.FilterEnable));
                        break;
                    case i_Designer.ENUMS.Module.DigitalIndex.FilterTime:
                        ApplyAppearance(view, e, !Equals(originalModel.FilterTime, updateModel.FilterTime));
                        break;
                    case i_Designer.ENUMS.Module.DigitalIndex.FirmwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.FirmwareVersion, updateModel.FirmwareVersion));
                        break;
                    case i_Designer.ENUMS.Module.DigitalIndex.HardwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.HardwareVersion, updateModel.HardwareVersion));
                        break;
                    default:
                        break;
                }
            }
            else if (curSelectModule_Update.Contains("GFAI") || curSelectModule_Update.Contains("GFAO") || curSelectModule_Update.Contains("GFAX"))
            {
                // Same three name patterns as the analog branch on the original side.
                Analog_Model originalModel;
                if (IsSimpleModule)
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Original && x.Name == curSelectModule_Original).CurrentAnalogModel;

                }
                else
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentAnalogModel;
                }
                Analog_Model updateModel;
                if (IsSimpleModule)
                {
                    updateModel = UpdateBusChildList[0].CurrentAnalogModel;
                }
                else
                {
                    updateModel = UpdateBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentAnalogModel;
                }
                // Per-channel analog comparisons index the arrays with this value, exactly as on
                // the original side.
                int i = (int)view.GetRowCellValue(e.RowHandle, "ChannelIndex");
                switch ((i_Designer.ENUMS.Module.AnalogIndex)view.GetRowCellValue(e.RowHandle, "Index"))
                {
                    case i_Designer.ENUMS.Module.AnalogIndex.ModbusID:
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.SystemStatus:
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.PollingStatus:
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.RegisterData:
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.AnalogVoltageMode:
                        ApplyAppearance(view, e, !Equals(originalModel.AnalogVoltageMode[i], updateModel.AnalogVoltageMode[i]));
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.Offset:
                        ApplyAppearance(view, e, !Equals(originalModel.Offset[i], updateModel.Offset[i]));
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.UpperLimit:
                        ApplyAppearance(view, e, !Equals(originalModel.UpperLimit[i], updateModel.UpperLimit[i]));
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.LowerLimit:
                        ApplyAppearance(view, e, !Equals(originalModel.LowerLimit[i], updateModel.LowerLimit[i]));
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.FirmwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.FirmwareVersion, updateModel.FirmwareVersion));
                        break;
                    case i_Designer.ENUMS.Module.AnalogIndex.HardwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.HardwareVersion, updateModel.HardwareVersion));
                        break;
                    default:
                        break;
                }
            }
            else if (curSelectModule_Update == "GFRT-RM01")
            {
                // Exact name match, as in the refresh and on the original side.
                RT_Model originalModel;
                if (IsSimpleModule)
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Original && x.Name == curSelectModule_Original).CurrentRTModel;

                }
                else
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentRTModel;
                }
                RT_Model updateModel;
                if (IsSimpleModule)
                {
                    updateModel = UpdateBusChildList[0].CurrentRTModel;
                }
                else
                {
                    updateModel = UpdateBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentRTModel;
                }
                // Offset is the only RTD value compared per channel; the other RTD settings are
                // single values.
                int i = (int)view.GetRowCellValue(e.RowHandle, "ChannelIndex");
                switch ((i_Designer.ENUMS.Module.RTDIndex)view.GetRowCellValue(e.RowHandle, "Index"))
                {
                    case i_Designer.ENUMS.Module.RTDIndex.ModbusID:
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.SensorType:
                        break;

                    case i_Designer.ENUMS.Module.RTDIndex.SystemStatus:
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.PollingStatus:
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.RegisterData:
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.ResistanceMode:
                        ApplyAppearance(view, e, !Equals(originalModel.ResistanceMode, updateModel.ResistanceMode));
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.WiringMode:
                        ApplyAppearance(view, e, !Equals(originalModel.WiringMode, updateModel.WiringMode));
                        break;

                    case i_Designer.ENUMS.Module.RTDIndex.TemperatureUnit:
                        ApplyAppearance(view, e, !Equals(originalModel.TemperatureUnit, updateModel.TemperatureUnit));
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.Offset:
                        ApplyAppearance(view, e, !Equals(originalModel.Offset[i], updateModel.Offset[i]));
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.FirmwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.FirmwareVersion, updateModel.FirmwareVersion));
                        break;
                    case i_Designer.ENUMS.Module.RTDIndex.HardwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.HardwareVersion, updateModel.HardwareVersion));
                        break;
                    default:
                        break;
                }
            }
            else if (curSelectModule_Update.Contains("GFAR"))
            {
                // Relay branch: only the version rows are compared.
                Relay_Model originalModel;
                if (IsSimpleModule)
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Original && x.Name == curSelectModule_Original).CurrentRelayModel;

                }
                else
                {
                    originalModel = OriginalBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentRelayModel;
                }
                Relay_Model updateModel;
                if (IsSimpleModule)
                {
                    // In simple mode the first imported module is used whatever the update combo
                    // shows.
                    updateModel = UpdateBusChildList[0].CurrentRelayModel;
                }
                else
                {
                    updateModel = UpdateBusChildList.Find(x => x.ModbusID == curSelectModuleStationNo_Update && x.Name == curSelectModule_Update).CurrentRelayModel;
                }
                switch ((i_Designer.ENUMS.Module.RelayIndex)view.GetRowCellValue(e.RowHandle, "Index"))
                {
                    case i_Designer.ENUMS.Module.RelayIndex.ModbusID:
                        break;
                    case i_Designer.ENUMS.Module.RelayIndex.FirmwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.FirmwareVersion, updateModel.FirmwareVersion));
                        break;
                    case i_Designer.ENUMS.Module.RelayIndex.HardwareVersion:
                        ApplyAppearance(view, e, !Equals(originalModel.HardwareVersion, updateModel.HardwareVersion));
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Sets the cell colors from two facts: whether the values differ and whether the row is
        /// selected. A differing cell gets a yellow background, or yellow text on a dark background
        /// when its row is selected. An equal cell changes only when selected, to white on black;
        /// an equal, unselected cell keeps the appearance the grid already gave it.
        /// </summary>
        private void ApplyAppearance(DevExpress.XtraGrid.Views.Grid.GridView view, RowCellStyleEventArgs e, bool changed)
        {
            // changed is true only when the caller's comparison found different values.
            if (changed)
            {
                // On a selected row the yellow moves to the text, so the highlight stays visible
                // against the dark selection background.
                if (view.IsRowSelected(e.RowHandle))
                {
                    e.Appearance.BackColor = SystemColors.ControlText;
                    e.Appearance.ForeColor = Color.Yellow;
                }
                else
                {
                    e.Appearance.BackColor = Color.Yellow;
                    e.Appearance.ForeColor = SystemColors.WindowText;
                }
            }
            else
            {
                // Equal values on a selected row get white text on black, so in a selected row
                // differing cells show yellow text and equal cells show white text.
                if (view.IsRowSelected(e.RowHandle))
                {
                    e.Appearance.BackColor = Color.Black;
                    e.Appearance.ForeColor = Color.White;
                }
            }
        }
        #endregion

    }
}
