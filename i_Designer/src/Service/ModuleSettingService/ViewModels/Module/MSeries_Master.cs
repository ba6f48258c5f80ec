/*
 * A DevExpress user control that shows a master module's settings as a grouped two-column grid of
 * captions and values, and writes the user's edits back into a Master_Model. The caller hands over
 * the model, the tag and feature data and the mode flags. The Load event then attaches the grid
 * handlers and prepares the shared editors, and IniLanguage loads the localized texts and builds
 * the rows through LoadModelDataToGridView. Each port's communication mode byte is spelled out
 * into parity, data bits and stop bits strings on the model for display. Edits to parity or stop
 * bits are folded back into that byte. Other edits are parsed back into the model's typed fields
 * in CellValueChanged.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.idesigner.Models.Modules;
using i_Designer;
using i_Designer.ENUMS.Module;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.LanguageSwitchService.ViewModels.Module;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.TagInfoService.Models;
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    /// <summary>
    /// A settings page that exposes its grid view through IModuleCompareControl. All of its state
    /// lives in the fields below and is changed only on the UI thread through the public Initialize
    /// and Ini methods and the grid events.
    /// </summary>
    internal class MSeries_Master : DevExpress.XtraEditors.XtraUserControl, IModuleCompareControl
    {
        #region Field
        /// <summary>
        /// The settings being shown. Row building reads it, PortCommunicationModeConvert overwrites
        /// its parity, data bits and stop bits strings on every rebuild, and the edit handlers
        /// write straight into it.
        /// </summary>
        private Master_Model m_Master_Model;
        private FeatureSupportResult_Model m_FeatureSupportResult_Model;
        /// <summary>
        /// The rows bound to the grid. The same list object is cleared and refilled on each
        /// rebuild, so a row's position in it matches the order in which LoadModelDataToGridView
        /// added the rows.
        /// </summary>
        private List<ModuleGridView_Model<MasterIndex>> m_OnlineGridData = new List<ModuleGridView_Model<MasterIndex>>();
        private List<TagInfo_Model> m_TagInfo = new List<TagInfo_Model>();
        /// <summary>
        /// Set to true by IniModuleImportMode and never reset here. While it is true, ShowingEditor
        /// cancels every editor, the serial number row is left out, and the grey style handler is
        /// not attached on Load.
        /// </summary>
        private bool ModuleImportMode = false;
        private bool ModuleProjectMode = false;
        /// <summary>
        /// Null until IniLanguage runs. UpdateRepositoryItemsText, LoadModelDataToGridView and
        /// RowCellStyle return early while it is null, but the convert and reverse helpers read it
        /// without a check, so they may run only after it is set.
        /// </summary>
        private MasterInfo_Model m_LanguageModel;

        /// <summary>
        /// Device byte codes for the baud rates, 0 to 10 in ascending rate. BaudRateConvert and
        /// BaudRateReverse map them both ways, for example code 3 to "9600" and back, and the combo
        /// items are added in the same order.
        /// </summary>
        private const byte baudRate_1200 = 0;
        private const byte baudRate_2400 = 1;
        private const byte baudRate_4800 = 2;
        private const byte baudRate_9600 = 3;
        private const byte baudRate_14400 = 4;
        private const byte baudRate_19200 = 5;
        private const byte baudRate_38400 = 6;
        private const byte baudRate_57600 = 7;
        private const byte baudRate_115200 = 8;
        private const byte baudRate_230400 = 9;
        private const byte baudRate_1572000 = 10;
        #endregion

        #region Designer Field
        /// <summary>
        /// The designer container, released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraGrid.GridControl ModuleProductInfoGrid;
        public DevExpress.XtraGrid.Views.Grid.GridView ModuleProductInfoGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colSpecificationsType;
        private DevExpress.XtraGrid.Columns.GridColumn colItem;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemIndex;
        #endregion

        #region RepositoryItem
        /// <summary>
        /// Editor templates shared by all rows. CustomRowCellEditForEditing hands one of them to
        /// each row when its editor opens, so a change to one template affects every row that uses
        /// it.
        /// </summary>
        RepositoryItemTextEdit repoCommonText = new RepositoryItemTextEdit();
        /// <summary>
        /// One baud rate combo serves all three ports, because they offer the same list of eleven
        /// rates.
        /// </summary>
        RepositoryItemComboBox repoPortBaudRateCombo = new RepositoryItemComboBox();
        /// <summary>
        /// Each port has its own parity combo, named in InitRepositoryItems, although all three get
        /// the same None, Odd and Even items.
        /// </summary>
        RepositoryItemComboBox repoPort1ParityCombo = new RepositoryItemComboBox();
        RepositoryItemComboBox repoPort2ParityCombo = new RepositoryItemComboBox();
        RepositoryItemComboBox repoLocalPortParityCombo = new RepositoryItemComboBox();
        /// <summary>
        /// The stop bits combos have no fixed items; their lists are rebuilt from the port's
        /// current parity each time an editor opens.
        /// </summary>
        RepositoryItemComboBox repoPort1StopBitsCombo = new RepositoryItemComboBox();
        RepositoryItemComboBox repoPort2StopBitsCombo = new RepositoryItemComboBox();
        RepositoryItemComboBox repoLocalPortStopBitsCombo = new RepositoryItemComboBox();
        /// <summary>
        /// These two combos hold localized texts, so UpdateRepositoryItemsText must refill them
        /// whenever the language changes.
        /// </summary>
        RepositoryItemComboBox repoLocalPortErrorProcessCombo = new RepositoryItemComboBox();
        RepositoryItemComboBox repoLocalPortErrorFeedbackCombo = new RepositoryItemComboBox();
        /// <summary>
        /// The single integer spin used by the ModbusID, time-out and resend count rows; its
        /// MinValue and MaxValue are overwritten for each of those rows.
        /// </summary>
        RepositoryItemSpinEdit repoCommonSpin = new RepositoryItemSpinEdit();
        #endregion

        #region EventHandling
        /// <summary>
        /// Only the designer controls are built here; the grid handlers and the editor setup wait
        /// for the Load event.
        /// </summary>
        public MSeries_Master()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The import flag must be set before Load, since it decides whether the row style handler
        /// is attached.
        /// </summary>
        private void MasterPlus_Load(object sender, EventArgs e)
        {
            // CustomRowCellEditForEditing chooses the editor for a row, ShowingEditor can veto it,
            // and CellValueChanged copies the committed text back into the model.
            ModuleProductInfoGridView.CustomRowCellEditForEditing += ModuleProductInfoGridView_CustomRowCellEditForEditing;
            ModuleProductInfoGridView.CellValueChanged += ModuleProductInfoGridView_CellValueChanged;
            ModuleProductInfoGridView.ShowingEditor += ModuleProductInfoGridView_ShowingEditor;
            if (!ModuleImportMode)
            {
                ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_RowCellStyle;
            }
            // InitRepositoryItems ends with UpdateRepositoryItemsText, which does nothing if
            // IniLanguage has not yet run; in that case the combos are filled by the later
            // IniLanguage call.
            InitRepositoryItems();
        }
        #endregion

        #region Method
        /// <summary>
        /// An argument that is not a Master_Model is ignored and the previous model is kept. No
        /// rows are rebuilt here, so the new model shows only after the next IniLanguage or
        /// LoadModelDataToGridView.
        /// </summary>
        public void InitializeInfo(object model)
        {
            if (model is Master_Model tempMaster_Model)
            {
                m_Master_Model = tempMaster_Model;
            }
        }
        /// <summary>
        /// Stores the feature support result as given; it is not read again in this class.
        /// </summary>
        public void InitializeFeatureSupportStatus(FeatureSupportResult_Model featureSupportResult_Model)
        {
            m_FeatureSupportResult_Model = featureSupportResult_Model;
        }
        /// <summary>
        /// Replaces the stored list with the caller's list.
        /// </summary>
        public void InitializeTagInfo(List<TagInfo_Model> tagInfo_Model)
        {
            m_TagInfo = tagInfo_Model;
        }
        /// <summary>
        /// A one-way switch, which must be called before Load so that the style handler is left
        /// off.
        /// </summary>
        public void IniModuleImportMode()
        {
            ModuleImportMode = true;
        }
        /// <summary>
        /// A one-way switch that only sets the flag.
        /// </summary>
        public void IniModuleProjectMode()
        {
            ModuleProjectMode = true;
        }
        /// <summary>
        /// Switches the page to another language: it commits any open edit, reloads the localized
        /// texts, refills the combos and, when a model is already set, rebuilds every row so the
        /// captions and value texts change too.
        /// </summary>
        public void IniLanguage(i_Designer.ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            // A pending edit is posted before the language changes, because the rebuild below
            // replaces the row texts that the edit would be compared against.
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                // PostEditor pushes the editor's value into the cell, which raises
                // CellValueChanged and so writes it into the model; UpdateCurrentRow then commits
                // the row.
                ModuleProductInfoGridView.PostEditor();
                ModuleProductInfoGridView.UpdateCurrentRow();
            }
            // The combo items and the row captions both come from this model, so it must be set
            // before UpdateRepositoryItemsText and LoadModelDataToGridView run.
            m_LanguageModel = new Master_Info().DoLanguage(language_ENUM) as MasterInfo_Model;
            UpdateRepositoryItemsText();
            if (m_Master_Model != null)
            {
                LoadModelDataToGridView();
            }
        }
        /// <summary>
        /// Baud rate order must match the baudRate_ codes, and the error combo texts must match the
        /// strings that the Reverse methods compare against.
        /// </summary>
        private void UpdateRepositoryItemsText()
        {
            // On an early return the combos keep their earlier items; on the first call from
            // InitRepositoryItems they are still empty.
            if (m_LanguageModel == null)
                return;

            // Each list is cleared before it is refilled, so repeated language switches do not add
            // duplicate items.
            repoPortBaudRateCombo.Items.Clear();
            repoPortBaudRateCombo.Items.Add("1200");
            repoPortBaudRateCombo.Items.Add("2400");
            repoPortBaudRateCombo.Items.Add("4800");
            repoPortBaudRateCombo.Items.Add("9600");
            repoPortBaudRateCombo.Items.Add("14400");
            repoPortBaudRateCombo.Items.Add("19200");
            repoPortBaudRateCombo.Items.Add("38400");
            repoPortBaudRateCombo.Items.Add("57600");
            repoPortBaudRateCombo.Items.Add("115200");
            repoPortBaudRateCombo.Items.Add("230400");
            repoPortBaudRateCombo.Items.Add("1572000");
            // The parity texts stay in English in every language, because
            // PortCommunicationModeConvert, CalculateCommunicationMode and the stop bits list all
            // compare against these exact strings.
            repoPort1ParityCombo.Items.Clear();
            repoPort1ParityCombo.Items.Add("None");
            repoPort1ParityCombo.Items.Add("Odd");
            repoPort1ParityCombo.Items.Add("Even");
            repoPort2ParityCombo.Items.Clear();
            repoPort2ParityCombo.Items.Add("None");
            repoPort2ParityCombo.Items.Add("Odd");
            repoPort2ParityCombo.Items.Add("Even");
            repoLocalPortParityCombo.Items.Clear();
            repoLocalPortParityCombo.Items.Add("None");
            repoLocalPortParityCombo.Items.Add("Odd");
            repoLocalPortParityCombo.Items.Add("Even");
            // The order of these items does not matter for saving, because
            // LocalPortErrorModeReverse and LocalPortErrorFeedbackReverse match the chosen text,
            // not its position.
            repoLocalPortErrorProcessCombo.Items.Clear();
            repoLocalPortErrorProcessCombo.Items.Add(m_LanguageModel.KeepRunning);
            repoLocalPortErrorProcessCombo.Items.Add(m_LanguageModel.StopRunnung);
            repoLocalPortErrorFeedbackCombo.Items.Clear();
            repoLocalPortErrorFeedbackCombo.Items.Add(m_LanguageModel.ErrorNotReport);
            repoLocalPortErrorFeedbackCombo.Items.Add(m_LanguageModel.ErrorReport);
        }
        /// <summary>
        /// Rebuilds every grid row from m_Master_Model and m_LanguageModel. For example, with the
        /// Port 2 group, the feedback row and no import mode there are 1 + 5 + 5 + 8 + 2 = 21 rows.
        /// With no Port 2, no feedback row and import mode on there are 1 + 5 + 7 + 1 = 14.
        /// </summary>
        public void LoadModelDataToGridView()
        {
            

            // If either model is missing, the grid keeps whatever rows it showed before.
            if (m_Master_Model == null||m_LanguageModel==null)
            {
                return;
            }
            // Hiding the editor first keeps an open editor from writing into a row that the
            // rebuild is about to replace.
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.HideEditor();
            }

            // BeginUpdate holds back repainting while the rows are rebuilt, so the grid is redrawn
            // once at EndUpdate.
            ModuleProductInfoGridView.BeginUpdate();
            try
            {
                // Rows are grouped by the "Group" text, and the text begins with GroupIndex so the
                // ascending sort on that column keeps the groups in the order they are built.
                ModuleProductInfoGridView.Columns["Group"].Group();
                // The list is cleared rather than replaced, so the grid's data source keeps
                // pointing at the same object.
                m_OnlineGridData.Clear();

                // GroupIndex goes up once per group and not per row, so every row in a group
                // shares the same prefix.
                int GroupIndex = 1;

                // Each row's Group text gives its group, Item holds the localized caption, Value
                // holds the display text the user edits, and Index tells the handlers which
                // setting the row stands for. Here the group text reads "1-" followed by the basic
                // settings caption.
                m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                {
                    Group =$"{GroupIndex}-{m_LanguageModel.GroupBasicSettings}",
                    Index = MasterIndex.ModbusID,
                    Item = m_LanguageModel.ModbusID,
                    Value = ToStringOrError(m_Master_Model.ModbusID)
                    
                });
                GroupIndex++;

                // The stored byte code is shown as its rate, for example code 7 as "57600"; a code
                // above 10 shows the response error text.
                m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                {
                    Group = $"{GroupIndex}-{m_LanguageModel.GroupRS485Port1Settings}",
                    Index = MasterIndex.Port1BaudRate,
                    Item = m_LanguageModel.BaudRate,
                    Value = BaudRateConvert(m_Master_Model.Port1BaudRate)
                });

               // The mode is expanded into the model strings before the parity, data bits and stop
               // bits rows read them, so these rows show the current mode.
               PortCommunicationModeConvert(1,m_Master_Model.Port1CommunicationMode);

                // These three values are the strings set just above. If the mode byte is not 0 to
                // 3, the model keeps whatever strings it had, which may be null; ShowingEditor
                // then cancels editing on a null value.
                m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                {
                    Group = $"{GroupIndex}-{m_LanguageModel.GroupRS485Port1Settings}",
                    Index = MasterIndex.Port1Parity,
                    Item = m_LanguageModel.Parity,
                    Value = m_Master_Model.Port1Parity
                });

                m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                {
                    Group = $"{GroupIndex}-{m_LanguageModel.GroupRS485Port1Settings}",
                    Index = MasterIndex.Port1DataBits,
                    Item = m_LanguageModel.DataBits,
                    Value = m_Master_Model.Port1DataBits
                });

                m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                {
                    Group = $"{GroupIndex}-{m_LanguageModel.GroupRS485Port1Settings}",
                    Index = MasterIndex.Port1StopBits,
                    Item = m_LanguageModel.Stopbits,
                    Value = m_Master_Model.Port1StopBits
                });
                // A null time-out shows the response error text in place of a number, and that
                // text is drawn grey by RowCellStyle.
                m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                {
                    Group = $"{GroupIndex}-{m_LanguageModel.GroupRS485Port1Settings}",
                    Index = MasterIndex.Port1TimeOut,
                    Item = m_LanguageModel.Timeout,
                    Value = ToStringOrError(m_Master_Model.Port1TimeOut),
                });
                GroupIndex++;
                // This module name has no second serial port, so the Port 2 group is left out and
                // the group numbers after it shift down by one.
                if (m_Master_Model.ModuleName != "GFMS-RM01S")
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                    {
                        Group = $"{GroupIndex}-{m_LanguageModel.GroupRS485Port2Settings}",
                        Index = MasterIndex.Port2BaudRate,
                        Item = m_LanguageModel.BaudRate,
                        Value = BaudRateConvert(m_Master_Model.Port2BaudRate)
                    });
                    // Port 2 is expanded here, inside the group, so when the group is skipped its
                    // model strings are left untouched.
                    PortCommunicationModeConvert(2, m_Master_Model.Port2CommunicationMode);
                    m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                    {
                        Group = $"{GroupIndex}-{m_LanguageModel.GroupRS485Port2Settings}",
                        Index = MasterIndex.Port2Parity,
                        Item = m_LanguageModel.Parity,
                        Value = m_Master_Model.Port2Parity
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                    {
                        Group = $"{GroupIndex}-{m_LanguageModel.GroupRS485Port2Settings}",
                        Index = MasterIndex.Port2DataBits,
                        Item = m_LanguageModel.DataBits,
                        Value = m_Master_Model.Port2DataBits
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                    {
                        Group = $"{GroupIndex}-{m_LanguageModel.GroupRS485Port2Settings}",
                        Index = MasterIndex.Port2StopBits,
                        Item = m_LanguageModel.Stopbits,
                        Value = m_Master_Model.Port2StopBits
                    });
                    m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                    {
                        Group = $"{GroupIndex}-{m_LanguageModel.GroupRS485Port2Settings}",
                        Index = MasterIndex.Port2TimeOut,
                        Item = m_LanguageModel.Timeout,
                        Value = ToStringOrError(m_Master_Model.Port2TimeOut),
                    });
                    // With Port 2 present the local port group becomes number 4 and the module
                    // info group 5; without it they are 3 and 4. So the group numbers stay a
                    // single digit, and the text sort on Group keeps them in order.
                    GroupIndex++;
                }

                m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                {
                    Group = $"{GroupIndex}-{m_LanguageModel.GroupLocalPortSettings}",
                    Index = MasterIndex.LocalPortBaudRate,
                    Item = m_LanguageModel.BaudRate,
                    Value = BaudRateConvert(m_Master_Model.LocalPortBaudRate)
                });
                // The local port uses port number 3 in PortCommunicationModeConvert.
                PortCommunicationModeConvert(3, m_Master_Model.LocalPortCommunicationMode);
                m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                {
                    Group = $"{GroupIndex}-{m_LanguageModel.GroupLocalPortSettings}",
                    Index = MasterIndex.LocalPortParity,
                    Item = m_LanguageModel.Parity,
                    Value = m_Master_Model.LocalPortParity
                });

                m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                {
                    Group = $"{GroupIndex}-{m_LanguageModel.GroupLocalPortSettings}",
                    Index = MasterIndex.LocalPortDataBits,
                    Item = m_LanguageModel.DataBits,
                    Value = m_Master_Model.LocalPortDataBits
                });

                m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                {
                    Group = $"{GroupIndex}-{m_LanguageModel.GroupLocalPortSettings}",
                    Index = MasterIndex.LocalPortStopBits,
                    Item = m_LanguageModel.Stopbits,
                    Value = m_Master_Model.LocalPortStopBits
                });
                m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                {
                    Group = $"{GroupIndex}-{m_LanguageModel.GroupLocalPortSettings}",
                    Index = MasterIndex.LocalPortTimeOut,
                    Item = m_LanguageModel.Timeout,
                    Value = ToStringOrError(m_Master_Model.LocalPortTimeOut)
                });

                // The resend count is shown as a plain number, or as the response error text when
                // it is null.
                m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                {
                    Group = $"{GroupIndex}-{m_LanguageModel.GroupLocalPortSettings}",
                    Index = MasterIndex.LocalPortReSendCount,
                    Item = m_LanguageModel.ErrorRetries,
                    Value = ToStringOrError(m_Master_Model.LocalPortReSendCount)
                });

                // The error handling byte is shown as a localized text: 1 as KeepRunning, 0 as
                // StopRunnung, and any other value as the response error text.
                m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                {
                    Group = $"{GroupIndex}-{m_LanguageModel.GroupLocalPortSettings}",
                    Index = MasterIndex.LocalPortErrorProcess,
                    Item = m_LanguageModel.ErrorHandling,
                    Value = ErrorProcessConvert(m_Master_Model.LocalPortErrorProcess),
                });

                // The error feedback row is shown only when this firmware flag is set.
                if (m_Master_Model != null && m_Master_Model.FirmVerUpto140r )
                {
                    // This row reads LocalPortErrorFeedback through ErrorFeedbackConvert, so 1
                    // shows ErrorReport and 0 shows ErrorNotReport.
                    m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                    {
                        Group = $"{GroupIndex}-{m_LanguageModel.GroupLocalPortSettings}",
                        Index = MasterIndex.LocalPortErrorFeedback,
                        Item = m_LanguageModel.ErrorFeedback,
                        Value = ErrorFeedbackConvert(m_Master_Model.LocalPortErrorFeedback),
                    });
                }
                // The counter goes up whether or not the feedback row was added, because it counts
                // groups, not rows.
                GroupIndex++;

                // The firmware version is shown as it is stored, except that null shows the
                // response error text and the literal "?.?.?.?" placeholder shows the
                // InitalVersion text.
                m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                {
                    Group = $"{GroupIndex}-{m_LanguageModel.GroupModuleInfo}",
                    Index = MasterIndex.FirmwareVersion,
                    Item = m_LanguageModel.FirmwareVersion,
                    Value = ProductionInfoConvert(m_Master_Model.FirmwareVersion),
                });

                // The serial number is shown only when not importing.
                if (!ModuleImportMode)
                {
                    // The serial number passes through the same ProductionInfoConvert rules as the
                    // firmware version.
                    m_OnlineGridData.Add(new ModuleGridView_Model<MasterIndex>
                    {
                        Group = $"{GroupIndex}-{m_LanguageModel.GroupModuleInfo}",
                        Index = MasterIndex.SerialNumber,
                        Item = m_LanguageModel.SerialNumber,
                        Value = ProductionInfoConvert(m_Master_Model.SerialNumber)
                    });
                }
                // The data source is cleared before it is set again, because the list object
                // itself does not change; this makes the grid pick up the new contents.
                ModuleProductInfoGrid.DataSource = null;
                // Binding the list again after clearing the data source makes the grid read the
                // new rows.
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;
                // The groups are expanded again after the rebind so that every row stays visible.
                ModuleProductInfoGridView.ExpandAllGroups();
            }
            finally
            {
                // EndUpdate is in finally so an exception while building rows cannot leave the
                // grid stuck in update mode.
                ModuleProductInfoGridView.EndUpdate(); 
            }
        }
        /// <summary>
        /// A null value shows the language's response error text. RowCellStyle greys this text out.
        /// </summary>
        private string ToStringOrError<T>(T? value) where T : struct
            => value?.ToString() ?? m_LanguageModel.ResponseError;

        /// <summary>
        /// Device code to display text, from 0 up to 10. An unknown code shows the response error
        /// text.
        /// </summary>
        private string BaudRateConvert(byte value) => value switch
        {
            baudRate_1200 => "1200",
            baudRate_2400 => "2400",
            baudRate_4800 => "4800",
            baudRate_9600 => "9600",
            baudRate_14400 => "14400",
            baudRate_19200 => "19200",
            baudRate_38400 => "38400",
            baudRate_57600 => "57600",
            baudRate_115200 => "115200",
            baudRate_230400 => "230400",
            baudRate_1572000 => "1572000",
            _ => m_LanguageModel.ResponseError
        };
        /// <summary>
        /// Expands a device mode byte into the parity, data bits and stop bits strings on the
        /// model. Port 1 and 2 are the serial ports and 3 is the local port. For example, mode 3
        /// gives Odd, "8", "1". Any other byte leaves the model strings unchanged.
        /// </summary>
        private void PortCommunicationModeConvert(int port, byte value)
        {
            // The three port checks are separate ifs, and port matches at most one of them; a port
            // number other than 1, 2 or 3 changes nothing.
            if (port == 1)
            {
                switch(value)
                {
                    // Mode 0 is the only one with two stop bits; modes 1 to 3 differ only in
                    // parity, and every mode uses 8 data bits.
                    case 0:
                        m_Master_Model.Port1Parity = "None";
                        m_Master_Model.Port1DataBits = "8";
                        m_Master_Model.Port1StopBits = "2";
                        break;
                    case 1:
                        m_Master_Model.Port1Parity = "None";
                        m_Master_Model.Port1DataBits = "8";
                        m_Master_Model.Port1StopBits = "1";
                        break;
                    case 2:
                        m_Master_Model.Port1Parity = "Even";
                        m_Master_Model.Port1DataBits = "8";
                        m_Master_Model.Port1StopBits = "1";
                        break;
                    case 3:
                        m_Master_Model.Port1Parity = "Odd";
                        m_Master_Model.Port1DataBits = "8";
                        m_Master_Model.Port1StopBits = "1";
                        break;
                    // An unknown mode byte leaves the model strings as they were, so the grid may
                    // still show the strings from an earlier mode.
                    default:
                        break;
                }
            }
            if (port == 2)
            {
                switch (value)
                {
                    case 0:
                        m_Master_Model.Port2Parity = "None";
                        m_Master_Model.Port2DataBits = "8";
                        m_Master_Model.Port2StopBits = "2";
                        break;
                    case 1:
                        m_Master_Model.Port2Parity = "None";
                        m_Master_Model.Port2DataBits = "8";
                        m_Master_Model.Port2StopBits = "1";
                        break;
                    case 2:
                        m_Master_Model.Port2Parity = "Even";
                        m_Master_Model.Port2DataBits = "8";
                        m_Master_Model.Port2StopBits = "1";
                        break;
                    case 3:
                        m_Master_Model.Port2Parity = "Odd";
                        m_Master_Model.Port2DataBits = "8";
                        m_Master_Model.Port2StopBits = "1";
                        break;
                    default:
                        break;
                }
            }
            if (port == 3)
            {
                switch (value)
                {
                    case 0:
                        m_Master_Model.LocalPortParity = "None";
                        m_Master_Model.LocalPortDataBits = "8";
                        m_Master_Model.LocalPortStopBits = "2";
                        break;
                    case 1:
                        m_Master_Model.LocalPortParity = "None";
                        m_Master_Model.LocalPortDataBits = "8";
                        m_Master_Model.LocalPortStopBits = "1";
                        break;
                    case 2:
                        m_Master_Model.LocalPortParity = "Even";
                        m_Master_Model.LocalPortDataBits = "8";
                        m_Master_Model.LocalPortStopBits = "1";
                        break;
                    case 3:
                        m_Master_Model.LocalPortParity = "Odd";
                        m_Master_Model.LocalPortDataBits = "8";
                        m_Master_Model.LocalPortStopBits = "1";
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 控制器錯誤處理模式轉換
        /// </summary>
        private string ErrorProcessConvert(byte mode)
        {
            // For example, mode 1 returns KeepRunning, 0 returns StopRunnung, and 5 returns the
            // response error text. LocalPortErrorModeReverse maps these texts back.
            if (mode == 1)
                return m_LanguageModel.KeepRunning;
            if (mode == 0)
                return m_LanguageModel.StopRunnung;
            return m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// Mode 1 returns ErrorReport and 0 returns ErrorNotReport; any other byte returns the
        /// response error text.
        /// </summary>
        private string ErrorFeedbackConvert(byte mode)
        {
            if (mode == 1)
                return m_LanguageModel.ErrorReport;
            if (mode == 0)
                return m_LanguageModel.ErrorNotReport;
            return m_LanguageModel.ResponseError;
        }
        //固件版本轉換
        private string ProductionInfoConvert(string tempProductionInfo)
        {
            // A null value, the placeholder string and any other text each take their own branch,
            // so only the first two are replaced.
            switch (tempProductionInfo)
            {
                case null:
                    return m_LanguageModel.ResponseError;
                case "?.?.?.?":
                    return m_LanguageModel.InitalVersion;
                default:
                    return tempProductionInfo;
            }
        }
        /// <summary>
        /// An explicit interface member that returns the same view as the public field.
        /// </summary>
        GridView IModuleCompareControl.ModuleProductInfoGridView => ModuleProductInfoGridView;
        #endregion
        /// <summary>
        /// Sets up the shared editors once, on Load. HideTextEditor makes each combo a pick-only
        /// list, so a committed value is always one of its items, and AllowNullInput False keeps
        /// the user from clearing a cell.
        /// </summary>
        private void InitRepositoryItems()
        {
            // The baud rate combo gets no EditValueChanged handler; its choice reaches the model
            // through CellValueChanged and BaudRateReverse.
            repoPortBaudRateCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoPortBaudRateCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            repoPort1ParityCombo.Name = "Port1Parity";
            repoPort1ParityCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoPort1ParityCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            // The same handler is attached to all three parity combos and, below, to all three
            // stop bits combos. It runs while the editor is still open, as soon as the user picks
            // an item.
            repoPort1ParityCombo.EditValueChanged += ParityEditValueChanged;

            repoPort2ParityCombo.Name = "Port2Parity";
            repoPort2ParityCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoPort2ParityCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            repoPort2ParityCombo.EditValueChanged += ParityEditValueChanged;

            repoLocalPortParityCombo.Name = "LocalPortParity";
            repoLocalPortParityCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoLocalPortParityCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            repoLocalPortParityCombo.EditValueChanged += ParityEditValueChanged;

            repoPort1StopBitsCombo.Name = "Port1StopBits";
            repoPort1StopBitsCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoPort1StopBitsCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            // Stop bits edits go through ParityEditValueChanged too, because a choice of stop bits
            // can force the parity.
            repoPort1StopBitsCombo.EditValueChanged += ParityEditValueChanged;

            repoPort2StopBitsCombo.Name = "Port2StopBits";
            repoPort2StopBitsCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoPort2StopBitsCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            repoPort2StopBitsCombo.EditValueChanged += ParityEditValueChanged;

            repoLocalPortStopBitsCombo.Name = "LocalPortStopBits";
            repoLocalPortStopBitsCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoLocalPortStopBitsCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            repoLocalPortStopBitsCombo.EditValueChanged += ParityEditValueChanged;

            repoLocalPortErrorProcessCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoLocalPortErrorProcessCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            repoLocalPortErrorFeedbackCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoLocalPortErrorFeedbackCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            // The f0 mask and IsFloatValue false keep the spin to whole numbers, which then parse
            // as byte or ushort in CellValueChanged.
            repoCommonSpin.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            repoCommonSpin.EditMask = "f0";
            repoCommonSpin.IsFloatValue = false;

            // This call does nothing if no language model is set yet.
            UpdateRepositoryItemsText();
        }
        /// <summary>
        /// Picks the editor for each row by Index. The shared spin editor gets its range set again
        /// for every row, so each row that uses it must set both MinValue and MaxValue.
        /// </summary>
        private void ModuleProductInfoGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // The row's Index value is cast straight to MasterIndex to pick the editor for that
            // setting.
            var gridView = sender as GridView;
            switch ((MasterIndex)gridView.GetRowCellValue(e.RowHandle, "Index"))
            {
                // ModbusID uses the shared spin with its own range.
                case MasterIndex.ModbusID:
                    // The accepted station IDs are 1 to 247.
                    repoCommonSpin.MinValue = 1;       
                    repoCommonSpin.MaxValue = 247;      
                    e.RepositoryItem = repoCommonSpin;
                    break;


                // All three baud rate rows share one combo, because the rate list is the same for
                // every port.
                case MasterIndex.Port1BaudRate:
                    e.RepositoryItem = repoPortBaudRateCombo;
                    break;
                case MasterIndex.Port1Parity:
                    e.RepositoryItem = repoPort1ParityCombo;
                    break;
                case MasterIndex.Port1StopBits:
                    // The stop bits list is rebuilt each time an editor opens. Two stop bits are
                    // offered only while parity is "None", which matches the combinations
                    // CalculateCommunicationMode accepts.
                    repoPort1StopBitsCombo.Items.Clear();
                    repoPort1StopBitsCombo.Items.Add("1");
                    if (m_Master_Model.Port1Parity == "None")
                    {
                        repoPort1StopBitsCombo.Items.Add("2");
                    }
                    e.RepositoryItem = repoPort1StopBitsCombo;
                    break;
                // Time-outs range from 0 to 2000, which fits the ushort they are parsed into in
                // CellValueChanged.
                case MasterIndex.Port1TimeOut:
                    repoCommonSpin.MinValue = 0;     
                    repoCommonSpin.MaxValue = 2000;
                    e.RepositoryItem = repoCommonSpin;
                    break;

                case MasterIndex.Port2BaudRate:
                    e.RepositoryItem = repoPortBaudRateCombo;
                    break;
                case MasterIndex.Port2Parity:
                    e.RepositoryItem = repoPort2ParityCombo;
                    break;
                // Port 2's stop bits list follows the same rule as Port 1's, using Port2Parity.
                case MasterIndex.Port2StopBits:
                    repoPort2StopBitsCombo.Items.Clear();
                    repoPort2StopBitsCombo.Items.Add("1");
                    if (m_Master_Model.Port2Parity == "None")
                    {
                        repoPort2StopBitsCombo.Items.Add("2");
                    }
                    e.RepositoryItem = repoPort2StopBitsCombo;
                    break;
                case MasterIndex.Port2TimeOut:
                    repoCommonSpin.MinValue = 0;     
                    repoCommonSpin.MaxValue = 2000;
                    e.RepositoryItem = repoCommonSpin;
                    break;

                case MasterIndex.LocalPortBaudRate:
                    e.RepositoryItem = repoPortBaudRateCombo;
                    break;
                case MasterIndex.LocalPortParity:
                    e.RepositoryItem = repoLocalPortParityCombo;
                    break;
                case MasterIndex.LocalPortStopBits:
                    repoLocalPortStopBitsCombo.Items.Clear();
                    repoLocalPortStopBitsCombo.Items.Add("1");
                    if (m_Master_Model.LocalPortParity == "None")
                    {
                        repoLocalPortStopBitsCombo.Items.Add("2");
                    }                   
                    e.RepositoryItem = repoLocalPortStopBitsCombo;
                    break;
                case MasterIndex.LocalPortTimeOut:
                    repoCommonSpin.MinValue = 0;    
                    repoCommonSpin.MaxValue = 2000;
                    e.RepositoryItem = repoCommonSpin;
                    break;      
                // The resend count range of 0 to 250 fits in the byte it is parsed into.
                case MasterIndex.LocalPortReSendCount:
                    repoCommonSpin.MinValue = 0;      
                    repoCommonSpin.MaxValue = 250;    
                    e.RepositoryItem = repoCommonSpin;
                    break;

                case MasterIndex.LocalPortErrorProcess:
                    e.RepositoryItem = repoLocalPortErrorProcessCombo;
                    break;

                case MasterIndex.LocalPortErrorFeedback:
                    e.RepositoryItem = repoLocalPortErrorFeedbackCombo;
                    break;

                case MasterIndex.FirmwareVersion:
                case MasterIndex.HardwareVersion:
                case MasterIndex.SerialNumber:
                    // The read-only rows get a plain text editor, though ShowingEditor cancels
                    // editing on them anyway.
                    e.RepositoryItem = repoCommonText;
                    break;
                // The data bits rows get no custom editor; ShowingEditor cancels editing for them
                // in any case.
                case MasterIndex.Port1DataBits:
                case MasterIndex.Port2DataBits:
                case MasterIndex.LocalPortDataBits:
                    break;
                // For any other Index the grid keeps its default editor for the column.
                default:
                    return;
            }
        }
        /// <summary>
        /// This one handler serves both the parity and stop bits combos. The field being edited is
        /// found from the focused row, not from the combo that raised the event.
        /// </summary>
        private void ParityEditValueChanged(object sender, EventArgs e)
        {
            // The sender is the live combo editor that the grid created from the repository item,
            // not the repository item itself.
            var combo= sender as DevExpress.XtraEditors.ComboBoxEdit;
            if (combo == null) return;

            // An empty selection, or a row that is not focused, is ignored.
            var newValue = combo.SelectedItem as string;
            // An empty selection, or a focused row handle below zero such as a group row, leaves
            // the model unchanged.
            if (string.IsNullOrEmpty(newValue)) return;

            var gridView = ModuleProductInfoGridView;
            int focusedRowHandle = gridView.FocusedRowHandle;
            if (focusedRowHandle < 0) return;

            // The row's Index decides which port and which field change, so one handler can serve
            // all six combos.
            MasterIndex index = (MasterIndex)gridView.GetRowCellValue(focusedRowHandle, "Index");

            // portType 1 and 2 are the serial ports and 3 is the local port, the same numbers that
            // PortCommunicationModeConvert uses.
            int portType = 0;
            bool isParityField = false;

            switch (index)
            {
                case MasterIndex.Port1Parity:
                    portType = 1; isParityField = true; break;
                case MasterIndex.Port1StopBits:
                    portType = 1; isParityField = false; break;

                case MasterIndex.Port2Parity:
                    portType = 2; isParityField = true; break;
                case MasterIndex.Port2StopBits:
                    portType = 2; isParityField = false; break;

                case MasterIndex.LocalPortParity:
                    portType = 3; isParityField = true; break;
                case MasterIndex.LocalPortStopBits:
                    portType = 3; isParityField = false; break;

                default:
                    return;
            }

            // Focus is saved before the rebuild below, which hides the editor and rebinds the
            // rows.
            var currentLayoutRowHandle = gridView.FocusedRowHandle;
            var currentLayoutColumn = gridView.FocusedColumn;
            switch (portType)
            {
                // Editing parity or stop bits on any port changes the other field of that pair and
                // recomputes the communication mode, so the two fields are never stored in a mix
                // that has no mode code.
                case 1:
                    if (isParityField)
                    {
                        m_Master_Model.Port1Parity = newValue;
                        // Any parity other than "None" forces one stop bit, because modes 1, 2 and
                        // 3 all use one stop bit and only mode 0 (None, 8, 2) has two.
                        if (newValue != "None") m_Master_Model.Port1StopBits = "1";
                    }
                    else
                    {
                        m_Master_Model.Port1StopBits = newValue;
                        // Choosing two stop bits forces parity to "None", since the only mode with
                        // two stop bits is mode 0.
                        if (newValue == "2") m_Master_Model.Port1Parity = "None";
                    }

                    // The mode byte is the value stored back to the device; the parity, data bits
                    // and stop bits strings are only its spelled-out form for the grid.
                    m_Master_Model.Port1CommunicationMode = CalculateCommunicationMode(
                        m_Master_Model.Port1Parity, m_Master_Model.Port1DataBits, m_Master_Model.Port1StopBits);
                    break;

                // Port 2 follows the same rules as Port 1, on its own fields and mode byte.
                case 2:
                    if (isParityField)
                    {
                        m_Master_Model.Port2Parity = newValue;
                        if (newValue != "None") m_Master_Model.Port2StopBits = "1";
                    }
                    else
                    {
                        m_Master_Model.Port2StopBits = newValue;
                        if (newValue == "2") m_Master_Model.Port2Parity = "None";
                    }

                    m_Master_Model.Port2CommunicationMode = CalculateCommunicationMode(
                        m_Master_Model.Port2Parity, m_Master_Model.Port2DataBits, m_Master_Model.Port2StopBits);
                    break;

                // The local port follows the same rules on the LocalPort fields.
                case 3:
                    if (isParityField)
                    {
                        m_Master_Model.LocalPortParity = newValue;
                        if (newValue != "None") m_Master_Model.LocalPortStopBits = "1";
                    }
                    else
                    {
                        m_Master_Model.LocalPortStopBits = newValue;
                        if (newValue == "2") m_Master_Model.LocalPortParity = "None";
                    }
                    m_Master_Model.LocalPortCommunicationMode = CalculateCommunicationMode(
                        m_Master_Model.LocalPortParity, m_Master_Model.LocalPortDataBits, m_Master_Model.LocalPortStopBits);
                    break;
            }

            // The grid is rebuilt from the model so the companion field changed above shows at
            // once; the rebuild hides the active editor, so focus is saved first and restored
            // afterwards.
            if (FmMain.CurrentFeature == i_Designer.ENUMS.Feature_ENUM.MSeriesProjectSetting)
            {
                FmMain.IsChangeValue = true;
            }
            // The rebuild calls PortCommunicationModeConvert on the mode byte just computed, so
            // the shown strings are written again from that byte. For example, choosing Odd on a
            // None, 8, 2 port sets stop bits to "1", the mode to 3, and the grid then shows Odd,
            // 8, 1.
            LoadModelDataToGridView();

            //恢復之前選中的儲存格
            if (currentLayoutRowHandle >= 0 && currentLayoutRowHandle < gridView.RowCount)
            {
                // Focus is restored only if the saved row handle is still inside the rebuilt grid;
                // otherwise the grid keeps the focus it chose after the rebuild.
                gridView.FocusedRowHandle = currentLayoutRowHandle;
                if (currentLayoutColumn != null)
                {
                    gridView.FocusedColumn = currentLayoutColumn;
                }
            }

        }

        /// <summary>
        /// Maps the three serial fields back to the mode byte. It is the reverse of
        /// PortCommunicationModeConvert, so the four cases must stay in step with it. For example,
        /// Even, "8", "1" gives 2.
        /// </summary>
        private byte CalculateCommunicationMode(string parity, string dataBits, string stopBits)
        {
            // The strings must match exactly, including case. Any set not listed, such as data
            // bits other than "8", gives 0, the None, 8, 2 mode.
            if (parity == "None" && dataBits == "8" && stopBits == "2")
                return 0;
            else if (parity == "None" && dataBits == "8" && stopBits == "1")
                return 1;
            else if (parity == "Even" && dataBits == "8" && stopBits == "1")
                return 2;
            else if (parity == "Odd" && dataBits == "8" && stopBits == "1")
                return 3;
            else
                return 0;
        }


        /// <summary>
        /// Writes the edited cell text back into the typed model. Parity and stop bits rows have no
        /// case here because ParityEditValueChanged already applied them.
        /// </summary>
        private void ModuleProductInfoGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Runs after a cell value is committed, for example by PostEditor. The new text is
            // read back from the grid and stored into the model field for that row's Index.
            var gridView=sender as GridView;
            try { 
            // The row handle is used as an index into m_OnlineGridData, which only holds because
            // sorting and filtering are turned off and the list is bound in its own order.
            if (e.RowHandle < 0 || e.RowHandle >= m_OnlineGridData.Count)
                return;
            // A null cell becomes an empty string, and the numeric parsers turn an empty string
            // into null.
            var cellValue = gridView.GetRowCellValue(e.RowHandle, "Value");
            var tempNewText = cellValue?.ToString() ?? "";
                if (tempNewText == null)
                return;

            // The row is taken from m_OnlineGridData by position to learn its Index.
            var tempModuleGridView_Model = m_OnlineGridData[e.RowHandle];
            int tempChange = tempModuleGridView_Model.ChannelIndex;
                switch (tempModuleGridView_Model.Index)
                {
                    case MasterIndex.ModbusID:
                        // ToNullable returns null when the text does not parse, and .Value then
                        // throws. The catch below swallows that throw, so the model keeps its
                        // previous value.
                        m_Master_Model.ModbusID = ToNullable<byte>(tempNewText).Value;
                        break;

                    case MasterIndex.Port1BaudRate:
                        // BaudRateReverse turns the chosen text back into its byte code, for
                        // example "115200" into 8.
                        m_Master_Model.Port1BaudRate = BaudRateReverse(tempNewText);
                        break;
                    case MasterIndex.Port1TimeOut:
                        // Time-outs are parsed as ushort; for example "1500" stores 1500.
                        m_Master_Model.Port1TimeOut = ToNullable<ushort>(tempNewText).Value;
                        break;

                    case MasterIndex.Port2BaudRate:
                        m_Master_Model.Port2BaudRate = BaudRateReverse(tempNewText);
                        break;
                    case MasterIndex.Port2TimeOut:
                        m_Master_Model.Port2TimeOut = ToNullable<ushort>(tempNewText).Value;
                        break;

                    case MasterIndex.LocalPortBaudRate:
                        m_Master_Model.LocalPortBaudRate = BaudRateReverse(tempNewText);
                        break;
                    case MasterIndex.LocalPortTimeOut:
                        m_Master_Model.LocalPortTimeOut = ToNullable<ushort>(tempNewText).Value;
                        break;               
                    case MasterIndex.LocalPortReSendCount:
                        // For example, "3" stores 3; text that is not a byte, such as "300", fails
                        // to parse and goes to the catch.
                        m_Master_Model.LocalPortReSendCount = ToNullable<byte>(tempNewText).Value;
                        break;
                    case MasterIndex.LocalPortErrorProcess:
                        m_Master_Model.LocalPortErrorProcess = LocalPortErrorModeReverse(tempNewText);
                        break;
                    case MasterIndex.LocalPortErrorFeedback:
                        m_Master_Model.LocalPortErrorFeedback = LocalPortErrorFeedbackReverse(tempNewText);
                        break;
                    // The read-only rows have nothing to write back.
                    case MasterIndex.FirmwareVersion:
                    case MasterIndex.HardwareVersion:
                    case MasterIndex.SerialNumber:
                        break;
                }

            // The change flag is set only in the project setting feature.
            if (FmMain.CurrentFeature == i_Designer.ENUMS.Feature_ENUM.MSeriesProjectSetting)
            {
                FmMain.IsChangeValue = true;
            }
        }
            catch (Exception)
            {             
            }
}
        /// <summary>
        /// Calls the static TryParse(string, out T) of T through reflection. It gives null when the
        /// parse fails, or when T has no such method. For example, "300" for a byte gives null.
        /// </summary>
        private T? ToNullable<T>(string s) where T : struct
        {
            // The default value is only a placeholder for the out argument; on failure it is never
            // returned.
            T result = default(T);
            // GetMethod asks for the exact TryParse(string, out T) overload, so it finds the usual
            // one on byte and ushort, and Invoke gets a null target because that method is static.
            var tryParse = typeof(T).GetMethod("TryParse", new Type[] { typeof(string), typeof(T).MakeByRefType() });
            if (tryParse != null)
            {
                // The out value is read back from args[1], because Invoke writes by-ref results
                // into the argument array.
                object[] args = new object[] { s, result };
                // For example, "12" as byte makes TryParse return true, and args[1] then holds 12.
                if ((bool)tryParse.Invoke(null, args))
                {
                    return (T)args[1];
                }
            }
            // Both a failed parse and a type without that TryParse overload give null.
            return null;
        }
        /// <summary>
        /// Display text back to device code. Any text that is not listed, such as the response
        /// error text, becomes code 0 (1200).
        /// </summary>
        private byte BaudRateReverse(string value) => value switch
        {
            "1200" => baudRate_1200,
            "2400" => baudRate_2400,
            "4800" => baudRate_4800,
            "9600" => baudRate_9600,
            "14400" => baudRate_14400,
            "19200" => baudRate_19200,
            "38400" => baudRate_38400,
            "57600" => baudRate_57600,
            "115200" => baudRate_115200,
            "230400" => baudRate_230400,
            "1572000" => baudRate_1572000,
            _ => baudRate_1200
        };
        /// <summary>
        /// Compares with the localized text, so it only works while the combo items and
        /// m_LanguageModel use the same language. Unknown text gives 0.
        /// </summary>
        private byte LocalPortErrorModeReverse(string value) => value switch
        {
        _ when value == m_LanguageModel.KeepRunning => 1,
        _ when value == m_LanguageModel.StopRunnung => 0,
        _ => 0
        };

        /// <summary>
        /// ErrorNotReport gives 0 and ErrorReport gives 1; like the error mode reverse, any other
        /// text gives 0 and depends on the current language's texts.
        /// </summary>
        private byte LocalPortErrorFeedbackReverse(string value) => value switch
        {
            _ when value == m_LanguageModel.ErrorNotReport => 0,
            _ when value == m_LanguageModel.ErrorReport => 1,
            _ => 0
        };
        /// <summary>
        /// Editing is blocked when importing, when a row has no value, and for rows that are
        /// read-only.
        /// </summary>
        private void ModuleProductInfoGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Import mode makes every row read-only, whatever its Index.
            if (ModuleImportMode)
            { 
                e.Cancel = true; 
                return;
            }
            var gridView = sender as GridView;
            // A null Value means the model had no string for the row, for example a parity left
            // unset by a mode byte outside 0 to 3, so there is nothing to edit.
            var value = gridView.GetRowCellValue(gridView.FocusedRowHandle, "Value");
            if (value == null)
            {
                e.Cancel = true; return;
            }
            var val = value.ToString();
            // Index is read from the focused row, the same row the editor is about to open on.
            var index = (MasterIndex)gridView.GetRowCellValue(gridView.FocusedRowHandle, "Index");

            switch (index)
            {
                case MasterIndex.Port1DataBits:
                case MasterIndex.Port2DataBits:
                case MasterIndex.LocalPortDataBits:
                case MasterIndex.FirmwareVersion:
                case MasterIndex.HardwareVersion:
                case MasterIndex.SerialNumber:
                    // Data bits are always "8" in every mode, and the version and serial rows are
                    // information only, so these rows cannot be edited.
                    e.Cancel = true;
                    break;
            }
        }
        #region GridStyle
        /// <summary>
        /// Greys out the Value cell when it shows the response error text. This handler is attached
        /// only when not importing.
        /// </summary>
        private void ModuleProductInfoGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // With no language model there is no error text to compare against, so every cell
            // keeps its default look.
            if (m_LanguageModel == null)
                return;
            var value = (sender as GridView).GetRowCellValue(e.RowHandle, "Value");
            if (value == null)
                return;
            // Only the Value column is greyed; the caption in the Item column keeps its normal
            // colour.
            if (value.ToString() == m_LanguageModel.ResponseError &&
                e.Column.FieldName == "Value")
            {
                e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer container together with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The grid is grouped on the hidden Group column and sorted on it in
        /// ascending order, so the numbered group texts set the group order. Sorting, filtering,
        /// column headers and the group panel are turned off. The Index column is hidden but still
        /// read by the handlers through the "Index" field name, and Load is wired to
        /// MasterPlus_Load at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ModuleProductInfoGrid = new DevExpress.XtraGrid.GridControl();
            this.ModuleProductInfoGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpecificationsType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.ModuleProductInfoGrid);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(2);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(572, 424);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ModuleProductInfoGrid
            // 
            this.ModuleProductInfoGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ModuleProductInfoGrid.Location = new System.Drawing.Point(0, 0);
            this.ModuleProductInfoGrid.MainView = this.ModuleProductInfoGridView;
            this.ModuleProductInfoGrid.Margin = new System.Windows.Forms.Padding(0);
            this.ModuleProductInfoGrid.Name = "ModuleProductInfoGrid";
            this.ModuleProductInfoGrid.Size = new System.Drawing.Size(572, 424);
            this.ModuleProductInfoGrid.TabIndex = 11;
            this.ModuleProductInfoGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ModuleProductInfoGridView});
            // 
            // ModuleProductInfoGridView
            // 
            this.ModuleProductInfoGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colSpecificationsType,
            this.colItem,
            this.colItemIndex});
            this.ModuleProductInfoGridView.DetailHeight = 391;
            this.ModuleProductInfoGridView.GridControl = this.ModuleProductInfoGrid;
            this.ModuleProductInfoGridView.GroupCount = 1;
            this.ModuleProductInfoGridView.GroupFormat = "[#image]{1} {2}";
            this.ModuleProductInfoGridView.Name = "ModuleProductInfoGridView";
            this.ModuleProductInfoGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.ModuleProductInfoGridView.OptionsCustomization.AllowFilter = false;
            this.ModuleProductInfoGridView.OptionsCustomization.AllowSort = false;
            this.ModuleProductInfoGridView.OptionsMenu.EnableColumnMenu = false;
            this.ModuleProductInfoGridView.OptionsView.ShowColumnHeaders = false;
            this.ModuleProductInfoGridView.OptionsView.ShowGroupPanel = false;
            this.ModuleProductInfoGridView.OptionsView.ShowIndicator = false;
            this.ModuleProductInfoGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colID, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "Group";
            this.colID.MinWidth = 22;
            this.colID.Name = "colID";
            this.colID.OptionsColumn.AllowEdit = false;
            this.colID.OptionsColumn.ReadOnly = true;
            this.colID.Width = 84;
            // 
            // colSpecificationsType
            // 
            this.colSpecificationsType.Caption = "SpecificationsType";
            this.colSpecificationsType.FieldName = "Item";
            this.colSpecificationsType.MinWidth = 22;
            this.colSpecificationsType.Name = "colSpecificationsType";
            this.colSpecificationsType.OptionsColumn.AllowEdit = false;
            this.colSpecificationsType.OptionsColumn.ReadOnly = true;
            this.colSpecificationsType.Visible = true;
            this.colSpecificationsType.VisibleIndex = 0;
            this.colSpecificationsType.Width = 84;
            // 
            // colItem
            // 
            this.colItem.Caption = "colItem";
            this.colItem.FieldName = "Value";
            this.colItem.MinWidth = 22;
            this.colItem.Name = "colItem";
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 1;
            this.colItem.Width = 126;
            // 
            // colItemIndex
            // 
            this.colItemIndex.Caption = "gridColumn1";
            this.colItemIndex.FieldName = "Index";
            this.colItemIndex.MinWidth = 22;
            this.colItemIndex.Name = "colItemIndex";
            this.colItemIndex.OptionsColumn.AllowEdit = false;
            this.colItemIndex.OptionsColumn.ReadOnly = true;
            this.colItemIndex.Width = 56;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(572, 424);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ModuleProductInfoGrid;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(572, 424);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // MSeries_Master
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MSeries_Master";
            this.Size = new System.Drawing.Size(572, 424);
            this.Load += new System.EventHandler(this.MasterPlus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
