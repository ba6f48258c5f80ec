/*
 * Shows one serial-bus slave module's settings as a two-group grid, lets the user edit the
 * address, baud rate, parity and stop bits, and writes those edits back into the shared
 * SimpleSlave_Model. The caller hands over the model through InitializeInfo and then calls
 * IniLanguage, which loads the captions and fills the combo lists before LoadModelDataToGridView
 * rebuilds the rows. On each rebuild, CommunicationMode is expanded into the parity, data-bits and
 * stop-bits strings. The grid events choose an editor for each row, block editing of read-only or
 * error rows, grey out error values and convert edited text back into model fields. A parity
 * change sets CommunicationMode and reloads the grid, so the mode is the single value that keeps
 * parity and stop bits consistent.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.Module;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.LanguageSwitchService.ViewModels.Module;
using i_Designer.Service.ModuleSettingService.Models.General;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    internal partial class SimpleSlave_Plus : XtraUserControl
    {
        /// <summary>
        /// Rows bound to the grid, rebuilt from scratch on every load; each row's Index tells the
        /// editor and write-back handlers which model field the row stands for.
        /// </summary>
        private List<ModuleGridView_Model<SimpleSlaveIndex>> m_OnlineGridData
            = new List<ModuleGridView_Model<SimpleSlaveIndex>>();

        /// <summary>
        /// Edited in place by the grid handlers, so whoever passed it in through InitializeInfo
        /// sees every change without a separate save step.
        /// </summary>
        private SimpleSlave_Model m_SimpleSlave_Model;

        // 统一的多语言 Model（保持字段常驻，避免每次 FindByLanguage）
        private SimpleSlaveInfo_Model m_LanguageModel;

        // Repository Items（保留引用避免 GC，且方便 EditorShowing 直接引用）
        private RepositoryItemTextEdit repoCommonText = new RepositoryItemTextEdit();
        /// <summary>
        /// Combo items are filled in UpdateRepositoryItemsText, except the stop-bits list, which is
        /// rebuilt each time that cell is about to be edited.
        /// </summary>
        private RepositoryItemComboBox repoBaudRateCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoParityCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoDataBitsCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoStopbitsCombo = new RepositoryItemComboBox();
        /// <summary>
        /// Used only for the ModbusID row; its range is set when the editor is requested.
        /// </summary>
        private RepositoryItemSpinEdit repoCommonSpin = new RepositoryItemSpinEdit();

        public SimpleSlave_Plus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handlers are hooked here rather than in the constructor, so the grid reacts to edits
        /// only once the control has loaded; the combo items fill only if a language model already
        /// exists by then.
        /// </summary>
        private void MSeriesSimpleSlavePlus_Load(object sender, EventArgs e)
        {
            ModuleProductInfoGridView.CustomRowCellEditForEditing += ModuleProductInfoGridView_CustomRowCellEditForEditing;
            ModuleProductInfoGridView.CellValueChanged += ModuleProductInfoGridView_CellValueChanged;
            ModuleProductInfoGridView.ShowingEditor += ModuleProductInfoGridView_ShowingEditor;
            ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_RowCellStyle;

            InitRepositoryItems();
        }

        /// <summary>
        /// Only stores the reference; nothing is shown until IniLanguage or LoadModelDataToGridView
        /// runs afterwards.
        /// </summary>
        internal void InitializeInfo(SimpleSlave_Model mSeriesSimpleSlavePlus_Model)
        {
            m_SimpleSlave_Model = mSeriesSimpleSlavePlus_Model;
        }

        #region [ Language ]
        /// <summary>
        /// Order matters: commit any open cell edit, load the captions for the language, refill the
        /// combo lists, then rebuild the rows only when a model has already been supplied.
        /// </summary>
        public void IniLanguage(Language_ENUM language_ENUM)
        {
            // 关键：如果 GridView 当前有 Repository 编辑器（下拉框）没退出编辑，先强制提交，避免语言刷新时崩溃
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.PostEditor();
                ModuleProductInfoGridView.UpdateCurrentRow();
            }

            // The "as" cast gives null if DoLanguage returns another type, and every method that
            // guards on m_LanguageModel then does nothing.
            m_LanguageModel = new SimpleSlave_Info().DoLanguage(language_ENUM) as SimpleSlaveInfo_Model;

            // 更新 ComboBox 的下拉项（根据语言）
            UpdateRepositoryItemsText();

            if (m_SimpleSlave_Model != null)
            {
                LoadModelDataToGridView();
            }
        }

        /// <summary>
        /// 根据当前语言更新 Repository 的下拉项（避免在 GridView 编辑时频繁新建 Repository）
        /// </summary>
        private void UpdateRepositoryItemsText()
        {
            // At Load time this usually returns here because no language has been set yet, so the
            // combos stay empty until the first IniLanguage call.
            if (m_LanguageModel == null) return;

            // BaudRate 下拉项
            repoBaudRateCombo.Items.Clear();
            // The item order matches the 0–10 byte codes in BaudRateConvert and
            // BaudRateConvertReverse; these texts do not depend on the language.
            repoBaudRateCombo.Items.Add("1200");
            repoBaudRateCombo.Items.Add("2400");
            repoBaudRateCombo.Items.Add("4800");
            repoBaudRateCombo.Items.Add("9600");
            repoBaudRateCombo.Items.Add("14400");
            repoBaudRateCombo.Items.Add("19200");
            repoBaudRateCombo.Items.Add("38400");
            repoBaudRateCombo.Items.Add("57600");
            repoBaudRateCombo.Items.Add("115200");
            repoBaudRateCombo.Items.Add("230400");
            repoBaudRateCombo.Items.Add("1572000");

            // Parity 下拉项
            repoParityCombo.Items.Clear();
            repoParityCombo.Items.Add("None");
            repoParityCombo.Items.Add("Odd");
            repoParityCombo.Items.Add("Even");
        }

        /// <summary>
        /// 将 Model 数据填充进 GridView
        /// </summary>
        public void LoadModelDataToGridView()
        {
            // Both the data and the captions are needed to build rows, so nothing changes until
            // InitializeInfo and IniLanguage have both run.
            if (m_SimpleSlave_Model == null || m_LanguageModel == null)
                return;

            // Closes any open editor so it does not stay attached to a row that is about to be
            // replaced.
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.HideEditor();
            }

            // EndUpdate sits in finally so the grid resumes painting even if building a row
            // throws.
            ModuleProductInfoGridView.BeginUpdate();
            try
            {
                // Groups on the "Group" field, which the layout's ascending sort also uses, so the
                // numeric prefix orders the groups: "1-…" comes before "2-…".
                ModuleProductInfoGridView.Columns["Group"].Group();
                m_OnlineGridData.Clear();

                // Becomes the "1-" or "2-" prefix of each group caption, which keeps the groups in
                // order whatever the translated caption text is.
                int groupIndex = 1;

                // Gridview - BasicSettings
                m_OnlineGridData.Add(new ModuleGridView_Model<SimpleSlaveIndex>()
                {
                    Group = groupIndex.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                    Index = SimpleSlaveIndex.ModbusID,
                    Item = m_LanguageModel.ModbusID,
                    Value = ToStringOrError(((IModule_Model)m_SimpleSlave_Model).ModbusID)
                });

                m_OnlineGridData.Add(new ModuleGridView_Model<SimpleSlaveIndex>()
                {
                    Group = groupIndex.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                    Index = SimpleSlaveIndex.BaudRate,
                    Item = m_LanguageModel.BaudRate,
                    Value = BaudRateConvert(m_SimpleSlave_Model.BaudRate)
                });
                // Must run before the Parity, DataBits and Stopbits rows are read, because it
                // overwrites those three fields from CommunicationMode; for example, mode 3 gives
                // "Odd", "8", "1".
                LocalPortCommunicationModeConvert(m_SimpleSlave_Model.CommunicationMode);
                m_OnlineGridData.Add(new ModuleGridView_Model<SimpleSlaveIndex>()
                {
                    Group = groupIndex.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                    Index = SimpleSlaveIndex.Parity,
                    Item = m_LanguageModel.Parity,
                    Value = m_SimpleSlave_Model.Parity
                });
                m_OnlineGridData.Add(new ModuleGridView_Model<SimpleSlaveIndex>()
                {
                    Group = groupIndex.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                    Index = SimpleSlaveIndex.DataBits,
                    Item = m_LanguageModel.DataBits,
                    Value = m_SimpleSlave_Model.DataBits
                });
                m_OnlineGridData.Add(new ModuleGridView_Model<SimpleSlaveIndex>()
                {
                    Group = groupIndex.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                    Index = SimpleSlaveIndex.Stopbits,
                    Item = m_LanguageModel.Stopbits,
                    Value = m_SimpleSlave_Model.StopBits
                });

                // general info
                groupIndex++;

                // The second group holds only read-only information rows; ShowingEditor always
                // cancels editing for them.
                m_OnlineGridData.Add(new ModuleGridView_Model<SimpleSlaveIndex>()
                {
                    Group = groupIndex.ToString() + "-" + m_LanguageModel.GroupModuleInfo,
                    Index = SimpleSlaveIndex.FirmwareVersion,
                    Item = m_LanguageModel.FirmwareVersion,
                    Value = ProductionInfoConvert(((IModule_Model)m_SimpleSlave_Model).FirmwareVersion)
                });

                m_OnlineGridData.Add(new ModuleGridView_Model<SimpleSlaveIndex>()
                {
                    Group = groupIndex.ToString() + "-" + m_LanguageModel.GroupModuleInfo,
                    Index = SimpleSlaveIndex.SerialNumber,
                    Item = m_LanguageModel.SerialNumber,
                    Value = ProductionInfoConvert(((IModule_Model)m_SimpleSlave_Model).SerialNumber)
                });

                ModuleProductInfoGrid.DataSource = null;
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;

                ModuleProductInfoGridView.ExpandAllGroups();
            }
            finally
            {
                ModuleProductInfoGridView.EndUpdate();
            }
        }
        #endregion [ Language ]

        #region [ Convert ]

        /// <summary>
        /// A null reading becomes the language's ResponseError text, which ShowingEditor uses to
        /// block editing and RowCellStyle uses to grey the cell; for example, ModbusID null shows
        /// the error text and 5 shows "5".
        /// </summary>
        private string ToStringOrError<T>(T? value) where T : struct
        {
            return value.HasValue ? value.Value.ToString() : m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// Maps the stored byte code to its baud text: 3 gives "9600" and 10 gives "1572000", while
        /// any code above 10 shows the error text.
        /// </summary>
        private string BaudRateConvert(byte value)
        {
            switch (value)
            {
                case 0: return "1200";
                case 1: return "2400";
                case 2: return "4800";
                case 3: return "9600";
                case 4: return "14400";
                case 5: return "19200";
                case 6: return "38400";
                case 7: return "57600";
                case 8: return "115200";
                case 9: return "230400";
                case 10: return "1572000";
                default: return m_LanguageModel.ResponseError;
            }
        }

        /// <summary>
        /// Expands the mode byte into the three string fields, with data bits always "8": 0 gives
        /// None/8/2, 1 gives None/8/1, 2 gives Even/8/1 and 3 gives Odd/8/1; any other value leaves
        /// the fields as they were.
        /// </summary>
        private void LocalPortCommunicationModeConvert(byte value)
        {
            switch (value)
            {
                case 0:
                    {
                        m_SimpleSlave_Model.Parity = "None";
                        m_SimpleSlave_Model.DataBits = "8";
                        m_SimpleSlave_Model.StopBits = "2";
                        break;
                    }
                case 1:
                    {
                        m_SimpleSlave_Model.Parity = "None";
                        m_SimpleSlave_Model.DataBits = "8";
                        m_SimpleSlave_Model.StopBits = "1";
                        break;
                    }
                case 2:
                    {
                        m_SimpleSlave_Model.Parity = "Even";
                        m_SimpleSlave_Model.DataBits = "8";
                        m_SimpleSlave_Model.StopBits = "1";
                        break;
                    }
                case 3:
                    {
                        m_SimpleSlave_Model.Parity = "Odd";
                        m_SimpleSlave_Model.DataBits = "8";
                        m_SimpleSlave_Model.StopBits = "1";
                        break;
                    }
                default: return;
            }

            return;
        }

        /// <summary>
        /// Null becomes the error text; any other string is shown unchanged.
        /// </summary>
        private string ProductionInfoConvert(string value)
        {
            return value == null ? m_LanguageModel.ResponseError : $"{value}";
        }
        #endregion [ Convert ]

        #region [ Repository init & events ]

        /// <summary>
        /// 初始化 Repositories（常驻并在 GridView 不重复创建）
        /// </summary>
        private void InitRepositoryItems()
        {
            // baud combo
            repoBaudRateCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            // Combos accept only a choice from the list, with no typed text and no clearing to
            // null.
            repoBaudRateCombo.AllowNullInput = DefaultBoolean.False;

            // parity combo
            repoParityCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoParityCombo.AllowNullInput = DefaultBoolean.False;
            // The parity change is handled as soon as a new item is picked, not in
            // CellValueChanged, because it rewrites other rows and reloads the grid.
            repoParityCombo.EditValueChanged += ParityOnEditValueChanged;

            // data bits / stopbits combos
            repoDataBitsCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoDataBitsCombo.AllowNullInput = DefaultBoolean.False;

            repoStopbitsCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoStopbitsCombo.AllowNullInput = DefaultBoolean.False;

            // spin
            repoCommonSpin.AllowNullInput = DefaultBoolean.False;
            // The "f0" mask and integer mode limit the address to whole numbers.
            repoCommonSpin.EditMask = "f0";
            repoCommonSpin.IsFloatValue = false;

            // 语言中初始化一次 items 文本
            UpdateRepositoryItemsText();
        }

        /// <summary>
        /// 提供编辑用的 RepositoryItem（常驻对象）
        /// </summary>
        private void ModuleProductInfoGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // Runs only when a cell enters edit mode; in display mode the cell shows the default
            // text.
            var gridView = sender as GridView;
            if (gridView == null) return;

            // 只有在用户进入编辑时返回相应的 repository（不在这里做 DataSource 绑定）
            var index = (SimpleSlaveIndex)gridView.GetRowCellValue(e.RowHandle, "Index");

            switch (index)
            {
                case SimpleSlaveIndex.ModbusID:
                    // The bounds are set again on every request, so the spin keeps the address
                    // between 1 and 247.
                    repoCommonSpin.MinValue = 1;
                    repoCommonSpin.MaxValue = 247;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case SimpleSlaveIndex.BaudRate:
                    e.RepositoryItem = repoBaudRateCombo;
                    break;
                case SimpleSlaveIndex.Parity:
                    e.RepositoryItem = repoParityCombo;
                    break;
                case SimpleSlaveIndex.DataBits:
                    // DataBits gets a text editor, but ShowingEditor always cancels editing for
                    // that row, so it never opens.
                    e.RepositoryItem = repoCommonText;
                    break;
                case SimpleSlaveIndex.Stopbits:
                    // 根据当前 Parity 调整 Stopbits 的可选项（仅在要编辑时）
                    repoStopbitsCombo.Items.Clear();
                    if (m_SimpleSlave_Model.Parity == "None")
                    {
                        repoStopbitsCombo.Items.Add("1");
                        repoStopbitsCombo.Items.Add("2");
                    }
                    else
                    {
                        repoStopbitsCombo.Items.Add("1");
                    }
                    e.RepositoryItem = repoStopbitsCombo;
                    break;
                case SimpleSlaveIndex.FirmwareVersion:
                case SimpleSlaveIndex.HardwareVersion:
                case SimpleSlaveIndex.SerialNumber:
                    e.RepositoryItem = repoCommonText;
                    break;
            }
        }

        /// <summary>
        /// Parity 更新结果的处理
        /// </summary>
        private void ParityOnEditValueChanged(object sender, EventArgs e)
        {
            var editor = sender as ComboBoxEdit;
            if (editor == null) return;

            // The items are plain strings, so the selected item is cast straight to string.
            var parityValue = (string)editor.SelectedItem;

            // 保存当前焦点与滚动位置
            var gridview = ModuleProductInfoGridView;
            // Focus and scroll position are saved because the reload below rebinds the grid.
            int currentRowHandle = gridview.FocusedRowHandle;
            var currentColumn = gridview.FocusedColumn;
            int topIndex = gridview.TopRowIndex;

            // 根据 Parity 联动 StopBits / CommunicationMode
            if (parityValue == "None")
            {
                m_SimpleSlave_Model.Parity = "None";
                // Keeps the current stop bits when parity becomes None: StopBits "2" gives mode 0
                // and anything else gives mode 1; the reload then derives the fields back from
                // this mode.
                m_SimpleSlave_Model.CommunicationMode = (byte)(m_SimpleSlave_Model.StopBits == "2" ? 0 : 1);
            }
            else if (parityValue == "Odd")
            {
                m_SimpleSlave_Model.Parity = "Odd";
                m_SimpleSlave_Model.StopBits = "1";
                // The mode is set here and the reload expands it, so choosing Odd shows Odd/8/1
                // even if stop bits was "2" before.
                m_SimpleSlave_Model.CommunicationMode = 0x03;
            }
            else if (parityValue == "Even")
            {
                m_SimpleSlave_Model.Parity = "Even";
                m_SimpleSlave_Model.StopBits = "1";
                m_SimpleSlave_Model.CommunicationMode = 0x02;
            }

            // 重新加载模型到 Grid（会刷新值）
            LoadModelDataToGridView();

            // 恢复焦点与滚动位置，提升 UX
            if (currentRowHandle >= 0 && currentRowHandle < gridview.RowCount)
            {
                // Focus is restored only when the saved handle is still within the rebuilt rows.
                gridview.FocusedRowHandle = currentRowHandle;
                if (currentColumn != null)
                    gridview.FocusedColumn = currentColumn;
                if (topIndex >= 0 && topIndex < gridview.RowCount)
                    gridview.TopRowIndex = topIndex;
            }
        }

        /// <summary>
        /// CellValueChanged：处理用户通过编辑器修改值后要写回 Model 的逻辑
        /// </summary>
        private void ModuleProductInfoGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var gridview = sender as GridView;
            if (gridview == null) return;

            try
            {
                // Negative handles are group rows, which hold no setting.
                if (e.RowHandle < 0 || e.RowHandle >= m_OnlineGridData.Count) return;

                // A null cell value becomes an empty string, which ToNullable turns into a null
                // ModbusID.
                string value = gridview.GetRowCellValue(e.RowHandle, "Value")?.ToString() ?? "";

                // Parity is absent because ParityOnEditValueChanged already wrote it, and DataBits
                // and the information rows can't be edited.
                switch (m_OnlineGridData[e.RowHandle].Index)
                {
                    case SimpleSlaveIndex.ModbusID:
                        // 使用可空转换
                        ((IModule_Model)m_SimpleSlave_Model).ModbusID = ToNullable<byte>(value);
                        break;
                    case SimpleSlaveIndex.BaudRate:
                        // 将文本转换为枚举值并写回
                        m_SimpleSlave_Model.BaudRate = BaudRateConvertReverse(value);
                        break;
                    case SimpleSlaveIndex.Stopbits:
                        m_SimpleSlave_Model.StopBits = value;

                        // 根据 Parity / DataBits / StopBits 设置通信模式
                        if (m_SimpleSlave_Model.Parity == "None" && m_SimpleSlave_Model.DataBits == "8" && m_SimpleSlave_Model.StopBits == "2")
                        {
                            m_SimpleSlave_Model.CommunicationMode = 0x00;
                        }
                        if (m_SimpleSlave_Model.Parity == "None" && m_SimpleSlave_Model.DataBits == "8" && m_SimpleSlave_Model.StopBits == "1")
                        {
                            m_SimpleSlave_Model.CommunicationMode = 0x01;
                        }

                        if (m_SimpleSlave_Model.Parity == "Even" && m_SimpleSlave_Model.DataBits == "8" && m_SimpleSlave_Model.StopBits == "1")
                        {
                            m_SimpleSlave_Model.CommunicationMode = 0x02;
                        }
                        if (m_SimpleSlave_Model.Parity == "Odd" && m_SimpleSlave_Model.DataBits == "8" && m_SimpleSlave_Model.StopBits == "1")
                        {
                            m_SimpleSlave_Model.CommunicationMode = 0x03;
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// 安全的可空转换（不抛异常）
        /// </summary>
        private Nullable<T> ToNullable<T>(string s) where T : struct
        {
            // Blank or whitespace text returns null without attempting a conversion.
            if (string.IsNullOrWhiteSpace(s)) return null;
            try
            {
                // Convert.ChangeType throws on text that is not a number or is out of range; the
                // catch turns that failure into null.
                return (Nullable<T>)Convert.ChangeType(s, typeof(T));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The reverse of BaudRateConvert: "9600" gives 3, and any text not in the list gives 8,
        /// the code for "115200".
        /// </summary>
        private byte BaudRateConvertReverse(string buadrate)
        {
            switch (buadrate)
            {
                case "1200": return 0;
                case "2400": return 1;
                case "4800": return 2;
                case "9600": return 3;
                case "14400": return 4;
                case "19200": return 5;
                case "38400": return 6;
                case "57600": return 7;
                case "115200": return 8;
                case "230400": return 9;
                case "1572000": return 10;
                default: return 8;
            }
        }

        /// <summary>
        /// ShowingEditor：只读单元格或值为错误占位时阻止编辑
        /// </summary>
        private void ModuleProductInfoGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // 确保 model 和语言已加载
            if (m_LanguageModel == null || m_SimpleSlave_Model == null)
            {
                // Before a model and captions are both loaded, no cell can be edited.
                e.Cancel = true;
                return;
            }

            var gridView = sender as GridView;

            // Reads from the focused row, which is the row whose editor is about to open.
            var value = gridView.GetRowCellValue(gridView.FocusedRowHandle, "Value");
            if (value == null)
            {
                e.Cancel = true;
                return;
            }

            string v = value.ToString();
            string errorString = m_LanguageModel.ResponseError;

            var index = (SimpleSlaveIndex)gridView.GetRowCellValue(gridView.FocusedRowHandle, "Index");

            switch (index)
            {
                case SimpleSlaveIndex.ModbusID:
                case SimpleSlaveIndex.BaudRate:
                case SimpleSlaveIndex.Parity:
                case SimpleSlaveIndex.Stopbits:
                    // 当当前值为错误占位则阻止编辑
                    e.Cancel = (v == errorString);
                    break;

                case SimpleSlaveIndex.DataBits:
                    // DataBits 为只读
                    e.Cancel = true;
                    break;
                case SimpleSlaveIndex.FirmwareVersion:
                case SimpleSlaveIndex.HardwareVersion:
                case SimpleSlaveIndex.SerialNumber:
                    // 这些为信息项，不允许编辑
                    e.Cancel = true;
                    break;
            }
        }

        /// <summary>
        /// 行样式：当值为错误占位时显示为灰色
        /// </summary>
        private void ModuleProductInfoGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Without captions there is no error text to compare against, so the default style is
            // kept.
            if (m_LanguageModel == null) return;

            var value = (sender as GridView).GetRowCellValue(e.RowHandle, "Value");
            if (value == null) return;

            // Only the Value cell of a row holding the error text turns grey; the caption cell
            // keeps its normal colour.
            if (value.ToString() == m_LanguageModel.ResponseError && e.Column.FieldName == "Value")
            {
                e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            }
        }
        #endregion [ Repository init & events ]
    }
}
