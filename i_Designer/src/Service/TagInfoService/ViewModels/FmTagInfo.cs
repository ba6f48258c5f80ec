/*
 * Shows the tag rows of one bus in a grouped, read-only grid and, when the bus is online, keeps
 * their Value cells filled with live readings. Before the form is shown, the caller hands over the
 * bus's row list and child modules through one IniArticlePlus overload and sets captions and
 * byte-order names with IniLanguage. The load handler binds the rows, hides columns depending on
 * series and coupler, and starts a 3-second timer when the stored status is Online. Each tick runs
 * RunTestItem on a worker thread, which polls and decodes the C or GX series. It makes one Modbus
 * read for all main-bus modules, then one read per GF2-SP01T or GX-CM111 coupler, whose reply
 * FillSubModuleValues splits among that coupler's children. The byte-order helpers turn raw bytes
 * into signed or unsigned numbers, and an export button writes the grid to an xlsx file.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.CSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.GXSeries;
using i_Designer.Service.TagInfoService.Models;
using i_Designer.ViewModels.OnlineModuleSetting;
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Fentavex.idesigner.FENTAVEXLib;
using System.Threading.Tasks;
using Fentavex.idesigner.FENTAVEXLib.CSeries;
using i_Designer.Service.LanguageSwitchService.ViewModels.GXSeries;

namespace i_Designer.Service.TagInfoService.ViewModels
{
    internal class FmTagInfo : XtraForm
    {
        #region Variables
        /// <summary>
        /// The load handler starts the timer only when this equals Online. RunTestItem reads it on
        /// every tick to choose between polling and clearing the Value cells.
        /// </summary>
        private SystemStatus CurSystemStatus;
        /// <summary>
        /// Kept only to build m_General in the online C and GX overloads. Nothing else in this form
        /// reads it.
        /// </summary>
        private ModbusRTUCtx m_ModbusCtx;
        /// <summary>
        /// Source of both polling reads in RunTestItem. It is created only by the online C and GX
        /// overloads, so every other overload leaves it unset.
        /// </summary>
        private IGeneral m_General;

        /// <summary>
        /// The rows bound to the grid. The empty list created here is what the grid shows if no
        /// IniArticlePlus overload runs before the form loads.
        /// </summary>
        private List<TagInfo_Model> m_TagInfo = new List<TagInfo_Model>();
        private List<MSeriesBusChild> m_MSeriesBusChildList = new List<MSeriesBusChild>();
        /// <summary>
        /// RunTestItem filters this list by name for the main-bus read, and by ParentID to collect
        /// the children of each GF2-SP01T.
        /// </summary>
        private List<CSeriesBusChild> m_CSeriesBusChildList = new List<CSeriesBusChild>();
        private List<NemoSeriesBusChild> m_NemoSeriesBusChildList = new List<NemoSeriesBusChild>();
        /// <summary>
        /// Read by the GX branch of RunTestItem, both for the main-bus modules and for the children
        /// of each GX-CM111.
        /// </summary>
        private List<GXSeriesBusChild> m_GXSeriesBusChildList = new List<GXSeriesBusChild>();
        /// <summary>
        /// Null until IniLanguage runs. The load path, the export button, the group captions and
        /// every byte-order converter dereference it.
        /// </summary>
        private FormTagInfo_Model tempLangModel;
        /// <summary>
        /// Set and cleared only inside timer1_Tick, which a Windows Forms timer raises on the UI
        /// thread. The flag therefore needs no lock.
        /// </summary>
        private bool m_IsPolling;
        #endregion

        #region Methods
        /// <summary>
        /// Builds the controls only. The form expects one IniArticlePlus overload and IniLanguage
        /// to be called before it is shown, because the load handler binds m_TagInfo and other
        /// handlers use tempLangModel.
        /// </summary>
        public FmTagInfo()
        {
            // The timer is created here with Interval 3000 but is not started. fmTagInfo_Load
            // starts it.
            InitializeComponent();
        }

        /// <summary>
        /// Rows are grouped per module using ModuleGroupIndex. The group captions come from
        /// RegistersView_CustomColumnDisplayText.
        /// </summary>
        private void fmTagInfo_Load(object sender, EventArgs e)
        {
            // Rows with the same ModuleGroupIndex fall under one group row. Each module needs its
            // own index value, or its rows merge with another module's group.
            RegistersView.Columns["ModuleGroupIndex"].Group();

            // The M series is never polled by RunTestItem, so its Value column is hidden. The
            // series text is compared with the stored setting exactly as written.
            if (i_Designer.Properties.Settings.Default.Series == "M系列")
            {
                // Only the Value column is hidden here. The else branch below is skipped, so the M
                // series keeps its address columns.
                colValue.Visible = false;
                this.Validate();
            }
            else if ((FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting && FmMain.CurrentOnlineCouplerName != "GF2-C001T") ||
                (FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting && FmMain.CurrentProjectCouplerName != "GF2-C001T") ||
                (FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting && !FmMain.CurrentOnlineCouplerName.Contains("GX-CL140")) ||
                (FmMain.CurrentFeature == Feature_ENUM.GXSeriesProjectSetting && !FmMain.CurrentProjectCouplerName.Contains("GX-CL140")) ||
                (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesOnlineSetting && !FmMain.CurrentOnlineCouplerName.Contains("GFNB")) ||
                (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesProjectSetting && !FmMain.CurrentProjectCouplerName.Contains("GFNB")))
            {
                // The address columns stay visible only for the couplers named above. For every
                // other coupler of those series they are hidden.
                colInputBit.Visible = false;
                colInputWord.Visible = false;
                colOutputBit.Visible = false;
                colOutputWord.Visible = false;
                this.Validate();
            }

            // m_TagInfo must already be set by one of the IniArticlePlus overloads before the form
            // loads.
            gridRegistersView.DataSource = m_TagInfo;
            // The refresh calls make the control and the view re-read the newly bound list before
            // its groups are expanded.
            gridRegistersView.Refresh();
            gridRegistersView.RefreshDataSource();
            RegistersView.RefreshData();
            // ExpandAllGroups acts on the groups that exist after binding, so it must follow the
            // grouping call and the data binding above.
            RegistersView.ExpandAllGroups();

            // Only the online C-series and GX-series overloads set CurSystemStatus, so polling can
            // start only for those.
            if (CurSystemStatus == SystemStatus.Online)
            {
                // A Windows Forms timer raises its first Tick one full interval after Start, so
                // the first poll comes about 3 seconds after the form appears.
                timer1.Start();
            }
        }

        /// <summary>
        /// m_TagInfo and the child lists refer to the bus's own lists. Values written while polling
        /// are therefore seen by the bus owner as well.
        /// </summary>
        public void IniArticlePlus(i_Designer.Service.ModuleSettingService.ViewModels.MSeries.UcMSeriesOnlineArticle ucArticle)
        {
            // The M series gets no Modbus context here, so m_General stays unset. fmTagInfo_Load
            // hides the Value column for this series.
            m_MSeriesBusChildList = ucArticle._MSeriesBus.MSeriesBusChildList;
            m_TagInfo = ucArticle._MSeriesBus.TagInfo;
        }

        /// <summary>
        /// Same handover as the online M overload. No status or context is taken, so nothing is
        /// polled for this article.
        /// </summary>
        public void IniArticlePlus(i_Designer.Service.ModuleSettingService.ViewModels.MSeries.UcMSeriesProjectArticle ucArticle)
        {
            m_MSeriesBusChildList = ucArticle._MSeriesBus.MSeriesBusChildList;
            m_TagInfo = ucArticle._MSeriesBus.TagInfo;
        }

        /// <summary>
        /// The online overloads also take the article's Modbus context. Polling needs it for
        /// m_General.
        /// </summary>
        public void IniArticlePlus(UcCSeriesOnlineArticle ucArticle)
        {
            m_CSeriesBusChildList = ucArticle._CSeriesBus.CSeriesBusChildList;
            m_TagInfo = ucArticle._CSeriesBus.TagInfo;
            // m_ModbusCtx is used for nothing but the C_General built two lines below.
            m_ModbusCtx = ucArticle.m_ModbusCtx;
            // The status is read once here. RunTestItem uses this stored value on every tick, not
            // the article's current one.
            CurSystemStatus = ucArticle.CurSystemStatus;
            // Built from the article's context. Its GetAllPollingRegisterData and
            // GetAllSubModulePollingRegisterData calls supply every byte that RunTestItem decodes.
            m_General = new C_General(m_ModbusCtx);
        }

        /// <summary>
        /// The project variant takes only the rows and child modules. CurSystemStatus and m_General
        /// keep their initial values.
        /// </summary>
        public void IniArticlePlus(UcCSeriesProjectArticle ucArticle)
        {
            m_CSeriesBusChildList = ucArticle._CSeriesBus.CSeriesBusChildList;
            m_TagInfo = ucArticle._CSeriesBus.TagInfo;
        }

        /// <summary>
        /// The Nemo overloads take no Modbus context or status, and RunTestItem has no Nemo branch.
        /// A Nemo form therefore shows addresses but no live values.
        /// </summary>
        public void IniArticlePlus(UcNemoSeriesOnlineArticle ucArticle)
        {
            m_NemoSeriesBusChildList = ucArticle._NemoSeriesBus.NemoSeriesBusChildList;
            m_TagInfo = ucArticle._NemoSeriesBus.TagInfo;
        }

        /// <summary>
        /// Same handover as the online Nemo overload.
        /// </summary>
        public void IniArticlePlus(UcNemoSeriesProjectArticle ucArticle)
        {
            m_NemoSeriesBusChildList = ucArticle._NemoSeriesBus.NemoSeriesBusChildList;
            m_TagInfo = ucArticle._NemoSeriesBus.TagInfo;
        }

        /// <summary>
        /// Mirrors the online C overload with the GX bus's lists.
        /// </summary>
        public void IniArticlePlus(UcGXSeriesOnlineArticle ucArticle)
        {
            m_GXSeriesBusChildList = ucArticle._GXSeriesBus.GXSeriesBusChildList;
            m_TagInfo = ucArticle._GXSeriesBus.TagInfo;
            m_ModbusCtx = ucArticle.m_ModbusCtx;
            CurSystemStatus = ucArticle.CurSystemStatus;
            // The GX article also gets a C_General, so both series poll through the same IGeneral
            // implementation.
            m_General = new C_General(m_ModbusCtx);
        }

        /// <summary>
        /// The GX project variant takes only the rows and child modules, so no polling is set up.
        /// </summary>
        public void IniArticlePlus(UcGXSeriesProjectArticle ucArticle)
        {
            m_GXSeriesBusChildList = ucArticle._GXSeriesBus.GXSeriesBusChildList;
            m_TagInfo = ucArticle._GXSeriesBus.TagInfo;
        }

        /// <summary>
        /// Must run before the form loads or polls. tempLangModel supplies the captions, the file
        /// name and the byte-order strings that the converters compare against.
        /// </summary>
        public void IniLanguage(Language_ENUM language)
        {
            // The result of DoLanguage is cast with as. A model of any other type gives null here,
            // and the next line would then throw.
            FormTagInfo_Info tempLangInfo = new FormTagInfo_Info();
            tempLangModel = tempLangInfo.DoLanguage(language) as FormTagInfo_Model;
            // Title also provides the default export file name in sbExportToExcel_Click.
            this.Text = tempLangModel.Title;
            colModuleGroupIndex.Caption = tempLangModel.Module;
            colName.Caption = tempLangModel.Name;
            colInputBit.Caption = tempLangModel.InputBits;
            colOutputBit.Caption = tempLangModel.OutputBits;
            colInputWord.Caption = tempLangModel.InputWords;
            colOutputWord.Caption = tempLangModel.OutputWords;
            colValue.Caption = tempLangModel.Value;
            sbExportToExcel.Text = tempLangModel.SaveToExcel;
            // Refreshing and expanding again means captions set after the rows are bound still
            // show, and the groups stay open.
            gridRegistersView.Refresh();
            gridRegistersView.RefreshDataSource();
            RegistersView.RefreshData();
            RegistersView.ExpandAllGroups();
        }

        /// <summary>
        /// The export writes the grid as it is currently shown, then opens the file with its
        /// associated application.
        /// </summary>
        private void sbExportToExcel_Click(object sender, EventArgs e)
        {
            // Reads from tempLangModel, so IniLanguage must have run before the button is clicked.
            xtraSaveFileDialog.Title = tempLangModel.SaveTagInfo;
            // With a title of T, the dialog suggests the file name T.xlsx.
            xtraSaveFileDialog.FileName = tempLangModel.Title + ".xlsx";

            // Any result other than OK, such as Cancel, exits without writing a file.
            if (xtraSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filename = xtraSaveFileDialog.FileName;
                gridRegistersView.ExportToXlsx(filename);
                // Process.Start with a file path opens it through the shell with the application
                // registered for .xlsx files.
                System.Diagnostics.Process.Start(filename);
            }
        }

        /// <summary>
        /// async void lets the Modbus work run off the UI thread. The grid is touched again only
        /// after the await, which resumes on the UI thread. A false result, meaning the poll threw,
        /// leaves the grid as it was for this tick.
        /// </summary>
        private async void timer1_Tick(object sender, EventArgs e)
        {
            // Ticks keep coming every 3000 ms while a poll is awaited. A poll that lasts 5 s makes
            // the tick at 3 s return here at once, and the tick at 6 s starts the next poll.
            if (m_IsPolling)
            {
                return;
            }
            m_IsPolling = true;
            try
            {
                // RunTestItem writes into the m_TagInfo rows on the worker thread. The grid reads
                // them again only after this await returns.
                var status = await Task.Run(() => RunTestItem());
                if (status)
                {
                    // m_TagInfo is changed in place by the worker, so the grid must be told to re-read
                    // it.
                    gridRegistersView.DataSource = m_TagInfo;
                    gridRegistersView.Refresh();
                    gridRegistersView.RefreshDataSource();
                    RegistersView.RefreshData();
                }
            }
            finally
            {
                // Runs even if the refresh throws, so one failed tick never blocks every later
                // tick.
                m_IsPolling = false;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread from timer1_Tick. It reads all polled registers in one
        /// request and walks the reply with a single running index. Because of that, the order of
        /// `modules` must match the order the coupler packs the data in, and each branch must
        /// consume exactly as many bytes as it counted into `bytes`. Any exception, such as an
        /// index past the reply or a bad Modbus ID, is swallowed and reported as false. Values
        /// already written before the exception stay in m_TagInfo.
        /// </summary>
        private bool RunTestItem()
        {
            // One try block covers both series, their main reads and their sub-module loops. A
            // failure at any step skips every later step of the tick.
            try
            {
                // The series comes from the global FmMain.CurrentFeature, and the choice between
                // polling and clearing comes from the stored CurSystemStatus. M and Nemo features
                // match neither branch and return true with nothing changed.
                if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting)
                {
                    if (CurSystemStatus == SystemStatus.Online)
                    {
                        // A module that passes this filter but matches none of the decode branches
                        // below would add no bytes and read none, which keeps the index aligned.
                        var modules = m_CSeriesBusChildList
                            .FindAll(m => m.Name.Contains("GF2-A") || m.Name.Contains("GF2-D") || m.Name == "GF2-RT01T" || m.Name == "GF2-TC01T" || m.Name.Contains("GF2-HC"));

                        // Reply size in bytes per module type: DI/DQ 2 (16 bits),
                        // AI0/AQ0/RT01T/TC01T 8 (four words), AI1/AI2/AQ1/AQ2 16 (eight words),
                        // HC01T 48, HC02T 24. For example, one GF2-DI plus one GF2-AI0 requests 2
                        // + 8 = 10 bytes. Each count here must stay equal to what the matching
                        // decode branch below advances dataIndex by.
                        int bytes = modules.FindAll(m => m.Name.Contains("GF2-DI") || m.Name.Contains("GF2-DQ")).Count * 2 +
                            modules.FindAll(m => m.Name.Contains("GF2-AI0") || m.Name.Contains("GF2-AQ0") || m.Name == "GF2-RT01T" || m.Name == "GF2-TC01T").Count * 8 +
                            modules.FindAll(m => m.Name.Contains("GF2-AI1") || m.Name.Contains("GF2-AI2") || m.Name.Contains("GF2-AQ1") || m.Name.Contains("GF2-AQ2")).Count * 16 +
                            modules.FindAll(m => m.Name == "GF2-HC01T").Count * 48 +
                            modules.FindAll(m => m.Name == "GF2-HC02T").Count * 24;

                        // A null reply skips only the main-bus decoding. The one-second sleep and
                        // the sub-module polls below still run. With no matching modules, bytes is
                        // 0 and the read asks for zero bytes.
                        var data = m_General.GetAllPollingRegisterData(bytes, 0);
                        if (data != null)
                        {
                            // A single index serves every module in the loop. Each branch leaves
                            // it on the first byte of the next module.
                            int dataIndex = 0;
                            // FindAll keeps the order of m_CSeriesBusChildList, so this loop
                            // visits modules in bus-list order.
                            foreach (var eChild in modules)
                            {
                                // ModbusID is compared as text because the bus child stores it as
                                // a string. The rows come back in m_TagInfo order, and the fixed
                                // indexes below rely on that order.
                                List<TagInfo_Model> registers = m_TagInfo.Where(m => m.ModbusID.ToString() == eChild.ModbusID).ToList();

                                // This branch writes rows 0 to 15, so a DI or DQ module needs at
                                // least 16 rows. With fewer, the indexer throws and ends the tick.
                                if (eChild.Name.Contains("GF2-DI") || eChild.Name.Contains("GF2-DQ"))
                                {
                                    int shift = 0;
                                    // Sixteen points are packed LSB-first into two bytes.
                                    // dataIndex moves on after every eighth bit, so the branch
                                    // consumes exactly 2 bytes.
                                    for (int i = 0; i < 16; i++)
                                    {
                                        // For example, a byte of 0x05 gives rows 0 and 2 the value
                                        // 1, and rows 1 and 3 to 7 the value 0.
                                        var value = (data[dataIndex] >> shift) & 0x01;
                                        registers[i].Value = value.ToString();
                                        shift++;
                                        if (shift == 0x08)
                                        {
                                            shift = 0x00;
                                            dataIndex++;
                                        }
                                    }
                                }
                                else if (eChild.Name.Contains("GF2-AI") || eChild.Name.Contains("GF2-AQ") || eChild.Name == "GF2-RT01T" || eChild.Name == "GF2-TC01T")
                                {
                                    // The 4-channel types take 8 bytes and the 8-channel types
                                    // take 16, which matches the sizes counted above.
                                    int count = eChild.Name.Contains("GF2-AI0") || eChild.Name.Contains("GF2-AQ0") || eChild.Name == "GF2-RT01T" || eChild.Name == "GF2-TC01T" ? 4 : 8;
                                    // Row i receives channel i, so rows 0 to count-1 of the module
                                    // hold its channels in reply order.
                                    for (int i = 0; i < count; i++)
                                    {
                                        // Each channel is a little-endian word: the low byte comes
                                        // first. The value is shown as signed, with its hex form,
                                        // e.g. bytes 0x18 0xFC show as -1000(0xFC18).
                                        short value = data[dataIndex++];
                                        // In the default unchecked context the cast wraps. A high
                                        // byte of 0x80 or more therefore yields a negative short,
                                        // not an overflow exception.
                                        value |= (short)(data[dataIndex++] << 8);
                                        // X4 on a negative short prints its 16-bit
                                        // two's-complement form, so -1 shows as -1(0xFFFF).
                                        registers[i].Value = value + "(0x" + value.ToString("X4") + ")";
                                    }
                                }
                                else if (eChild.Name == "GF2-HC01T")
                                {
                                    // HC01T layout, 48 bytes in total: a bit word (2 bytes), a
                                    // second bit word (2), six 32-bit values (24), two 3-bit words
                                    // (2 + 2), and four 32-bit values (16). Each bit group is read
                                    // from its low byte, and the second dataIndex++ skips the high
                                    // byte of the word. Bit 3 is not mapped to a row here, so rows
                                    // 3 to 6 come from bits 4 to 7.
                                    registers[0].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    // Row 1 takes bit 1 and row 2 takes bit 2 of the first bit
                                    // word's low byte.
                                    registers[1].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[2].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    registers[3].Value = ((data[dataIndex] >> 0x04) & 0x01).ToString();
                                    registers[4].Value = ((data[dataIndex] >> 0x05) & 0x01).ToString();
                                    registers[5].Value = ((data[dataIndex] >> 0x06) & 0x01).ToString();
                                    registers[6].Value = ((data[dataIndex] >> 0x07) & 0x01).ToString();
                                    dataIndex++;
                                    dataIndex++;
                                    registers[7].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    registers[8].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[9].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    registers[10].Value = ((data[dataIndex] >> 0x04) & 0x01).ToString();
                                    registers[11].Value = ((data[dataIndex] >> 0x05) & 0x01).ToString();
                                    registers[12].Value = ((data[dataIndex] >> 0x06) & 0x01).ToString();
                                    registers[13].Value = ((data[dataIndex] >> 0x07) & 0x01).ToString();
                                    dataIndex++;
                                    dataIndex++;

                                    // value is reused for all ten 32-bit fields. Each
                                    // ResponseFormatConvert call consumes four bytes, so the six
                                    // calls below advance dataIndex by 24.
                                    int value;
                                    // The list initializer evaluates its elements left to right,
                                    // so the four post-increments take consecutive bytes in
                                    // received order.
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    // X8 on a negative int shows the full 32-bit pattern, so -2
                                    // shows as -2(0xFFFFFFFE).
                                    registers[14].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    registers[15].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    registers[16].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    registers[17].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    registers[18].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    registers[19].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";

                                    // Rows 20 to 22 take bits 0 to 2 of the next word's low byte.
                                    // Its bits 3 to 7 and its high byte are not shown.
                                    registers[20].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    registers[21].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[22].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    dataIndex++;
                                    dataIndex++;

                                    // Rows 23 to 25 take bits 0 to 2 of the second 3-bit word in
                                    // the same way.
                                    registers[23].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    registers[24].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[25].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    dataIndex++;
                                    dataIndex++;

                                    // The last four 32-bit values fill rows 26 to 29. The module
                                    // ends 2 + 2 + 24 + 2 + 2 + 16 = 48 bytes after it started,
                                    // which is the size counted above.
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    registers[26].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    registers[27].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    registers[28].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    registers[29].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                }
                                else if (eChild.Name == "GF2-HC02T")
                                {
                                    // HC02T layout, 24 bytes in total: two single bit bytes, three
                                    // 32-bit values (12), two single bit bytes, and two 32-bit
                                    // values (8). Unlike HC01T, the bit groups take one byte each.
                                    registers[0].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    // As in HC01T, the first bit byte maps bits 0 to 2 to rows 0
                                    // to 2 and bits 4 to 7 to rows 3 to 6.
                                    registers[1].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[2].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    registers[3].Value = ((data[dataIndex] >> 0x04) & 0x01).ToString();
                                    registers[4].Value = ((data[dataIndex] >> 0x05) & 0x01).ToString();
                                    registers[5].Value = ((data[dataIndex] >> 0x06) & 0x01).ToString();
                                    registers[6].Value = ((data[dataIndex] >> 0x07) & 0x01).ToString();
                                    dataIndex++;
                                    // The second bit byte maps bits 0 to 5 to rows 7 to 12. Its
                                    // bits 6 and 7 are not shown.
                                    registers[7].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    registers[8].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[9].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    registers[10].Value = ((data[dataIndex] >> 0x03) & 0x01).ToString();
                                    registers[11].Value = ((data[dataIndex] >> 0x04) & 0x01).ToString();
                                    registers[12].Value = ((data[dataIndex] >> 0x05) & 0x01).ToString();
                                    dataIndex++;

                                    int value;
                                    // Three 32-bit values in received byte order fill rows 13 to
                                    // 15.
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    registers[13].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    registers[14].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    registers[15].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    // Rows 16 to 18 take bits 0 to 2 of one byte, and rows 19 to
                                    // 22 take bits 0 to 3 of the byte after it.
                                    registers[16].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    registers[17].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[18].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    dataIndex++;
                                    registers[19].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    registers[20].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[21].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    registers[22].Value = ((data[dataIndex] >> 0x03) & 0x01).ToString();
                                    dataIndex++;
                                    // The last two 32-bit values fill rows 23 and 24. The module
                                    // writes rows 0 to 24, so it needs at least 25 rows.
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    registers[23].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = ResponseFormatConvert(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] });
                                    registers[24].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                }
                            }
                        }

                        // Blocks this worker thread for one second between the main poll and the
                        // sub-module polls. Each tick therefore takes at least a second longer
                        // than the Modbus traffic alone.
                        Thread.Sleep(1000);
                        // Each GF2-SP01T on the bus gets its own request. This loop runs even when
                        // the main-bus reply was null.
                        foreach (var eChild in m_CSeriesBusChildList.FindAll(m => m.Name.Contains("GF2-SP01T")))
                        {
                            // byte.Parse throws for an ID above 255 or one that isn't numeric. The
                            // exception ends the whole tick through the catch below.
                            byte SP01TModbusID = byte.Parse(eChild.ModbusID);
                            // Children are those whose ParentID equals the coupler's ID, kept in
                            // list order. Both the sizing loop and the decoding loop below walk
                            // them in this same order.
                            var subModules = m_CSeriesBusChildList.FindAll(m => m.ParentID == eChild.ID);
                            // The total restarts at 0 for each coupler, so every request covers
                            // only that coupler's children.
                            int subModuleBytes = 0;
                            // Adds up the sub-module reply size from the name alone. The first
                            // branch whose substring matches wins, so a name containing two listed
                            // patterns counts only for the earlier one. Names that match nothing
                            // add 0 bytes. For example, SubM_Read_016Bit + SubS_Read_004Bytes +
                            // SubM_Polling_Time gives 2 + 4 + 6 = 12 bytes.
                            foreach (var c in subModules)
                            {
                                // Only the child's name sets its share of the reply. No other
                                // field of the child is read here.
                                var a = c.Name;
                                if (a.Contains("SubM_Read_008Bit") ||
                                    a.Contains("SubM_Write_008Bit") ||
                                    a.Contains("SubS_Read_001Bytes") ||
                                    a.Contains("SubS_Write_001Bytes") ||
                                    a.Contains("SubM_Status_08Dev") ||
                                    a.Contains("SubMS_Status_08Dev") ||
                                    a.Contains("SubM_Control_Output_08Dev"))
                                {
                                    // 8 bits, 1 byte, or 8 devices packed one bit each all fit in
                                    // one byte.
                                    subModuleBytes += 1;
                                }
                                else if (a.Contains("SubM_Read_01Words") ||
                                    a.Contains("SubM_Read_016Bit") ||
                                    a.Contains("SubM_Write_01Words") ||
                                    a.Contains("SubM_Write_016Bit") ||
                                    a.Contains("SubS_Read_001Words") ||
                                    a.Contains("SubS_Read_002Bytes") ||
                                    a.Contains("SubS_Write_001Words") ||
                                    a.Contains("SubS_Write_002Bytes") ||
                                    a.Contains("SubF_Read_001Words") ||
                                    a.Contains("SubF_Write_001Words") ||
                                    a.Contains("SubM_Status_16Dev") ||
                                    a.Contains("SubMS_Status_16Dev") ||
                                    a.Contains("SubM_Control_Output_16Dev"))
                                {
                                    // 16 bits, one word, two bytes, or 16 packed device bits take
                                    // 2 bytes.
                                    subModuleBytes += 2;
                                }
                                else if (a.Contains("SubM_Read_024Bit") ||
                                    a.Contains("SubM_Write_024Bit") ||
                                    a.Contains("SubM_Status_24Dev") ||
                                    a.Contains("SubMS_Status_24Dev") ||
                                    a.Contains("SubM_Control_Output_24Dev") ||
                                    a.Contains("SubS_ErrorInfo_3Port"))
                                {
                                    // 24 bits or 24 device bits take 3 bytes. The 3-port error
                                    // info takes one byte per port, also 3.
                                    subModuleBytes += 3;
                                }
                                else if (a.Contains("SubM_Read_02Words") ||
                                    a.Contains("SubM_Read_032Bit") ||
                                    a.Contains("SubM_Write_02Words") ||
                                    a.Contains("SubM_Write_032Bit") ||
                                    a.Contains("SubS_Read_002Words") ||
                                    a.Contains("SubS_Read_004Bytes") ||
                                    a.Contains("SubS_Write_002Words") ||
                                    a.Contains("SubS_Write_004Bytes") ||
                                    a.Contains("SubF_Read_002Words") ||
                                    a.Contains("SubF_Write_002Words") ||
                                    a.Contains("SubM_Status_32Dev") ||
                                    a.Contains("SubMS_Status_32Dev") ||
                                    a.Contains("SubM_Control_Output_32Dev"))
                                {
                                    // 32 bits, two words, four bytes or 32 device bits take 4
                                    // bytes.
                                    subModuleBytes += 4;
                                }
                                else if (a.Contains("SubM_Read_040Bit") ||
                                    a.Contains("SubM_Write_040Bit"))
                                {
                                    // 40 bits take 5 bytes.
                                    subModuleBytes += 5;
                                }
                                else if (a.Contains("SubM_Write_048Bit") ||
                                    a.Contains("SubM_Polling_Time") ||
                                    a.Contains("SubM_Read_03Words") ||
                                    a.Contains("SubM_Read_048Bit") ||
                                    a.Contains("SubM_Write_03Words"))
                                {
                                    // 48 bits or three words take 6 bytes. SubM_Polling_Time is
                                    // counted as three words, which is what FillSubModuleValues
                                    // reads for that exact name.
                                    subModuleBytes += 6;
                                }
                                else if (a.Contains("SubM_Write_056Bit") ||
                                    a.Contains("SubM_Read_056Bit"))
                                {
                                    // 56 bits take 7 bytes.
                                    subModuleBytes += 7;
                                }
                                else if (a.Contains("SubM_Read_064Bit") ||
                                    a.Contains("SubM_Write_04Words") ||
                                    a.Contains("SubM_Write_064Bit") ||
                                    a.Contains("SubS_Read_004Words") ||
                                    a.Contains("SubS_Read_008Bytes") ||
                                    a.Contains("SubS_Write_004Words") ||
                                    a.Contains("SubS_Write_008Bytes") ||
                                    a.Contains("SubF_Read_004Words") ||
                                    a.Contains("SubF_Write_004Words") ||
                                    a.Contains("SubM_Read_04Words"))
                                {
                                    // 64 bits, four words or eight bytes take 8 bytes.
                                    subModuleBytes += 8;
                                }
                                else if (a.Contains("SubM_Read_072Bit") ||
                                    a.Contains("SubM_Write_072Bit"))
                                {
                                    // 72 bits take 9 bytes.
                                    subModuleBytes += 9;
                                }
                                else if (a.Contains("SubM_Write_080Bit") ||
                                    a.Contains("SubM_Read_05Words") ||
                                    a.Contains("SubM_Read_080Bit") ||
                                    a.Contains("SubM_Write_05Words"))
                                {
                                    // 80 bits or five words take 10 bytes.
                                    subModuleBytes += 10;
                                }
                                else if (a.Contains("SubM_Write_088Bit") ||
                                    a.Contains("SubM_Read_088Bit"))
                                {
                                    // 88 bits take 11 bytes.
                                    subModuleBytes += 11;
                                }
                                else if (a.Contains("SubM_Read_096Bit") ||
                                    a.Contains("SubM_Write_06Words") ||
                                    a.Contains("SubM_Write_096Bit") ||
                                    a.Contains("SubM_Read_06Words"))
                                {
                                    // 96 bits or six words take 12 bytes.
                                    subModuleBytes += 12;
                                }
                                else if (a.Contains("SubM_Read_104Bit") ||
                                    a.Contains("SubM_Write_104Bit"))
                                {
                                    // 104 bits take 13 bytes.
                                    subModuleBytes += 13;
                                }
                                else if (a.Contains("SubM_Write_112Bit") ||
                                    a.Contains("SubM_Read_07Words") ||
                                    a.Contains("SubM_Read_112Bit") ||
                                    a.Contains("SubM_Write_07Words"))
                                {
                                    // 112 bits or seven words take 14 bytes.
                                    subModuleBytes += 14;
                                }
                                else if (a.Contains("SubM_Write_120Bit") ||
                                    a.Contains("SubM_Read_120Bit"))
                                {
                                    // 120 bits take 15 bytes.
                                    subModuleBytes += 15;
                                }
                                else if (a.Contains("SubM_Read_08Words") ||
                                    a.Contains("SubM_Read_128Bit") ||
                                    a.Contains("SubM_Write_08Words") ||
                                    a.Contains("SubM_Write_128Bit") ||
                                    a.Contains("SubS_Read_008Words") ||
                                    a.Contains("SubS_Read_016Bytes") ||
                                    a.Contains("SubS_Write_008Words") ||
                                    a.Contains("SubS_Write_016Bytes") ||
                                    a.Contains("SubF_Read_008Words") ||
                                    a.Contains("SubF_Write_008Words") ||
                                    a.Contains("SubM_ErrorInfo_08Dev") ||
                                    a.Contains("SubMS_ErrorInfo_08Dev") ||
                                    a.Contains("SubF_Control_Status"))
                                {
                                    // 128 bits, eight words or 16 bytes take 16 bytes. Error info
                                    // for 8 devices uses one word per device, and
                                    // SubF_Control_Status is read as eight words.
                                    subModuleBytes += 16;
                                }
                                else if (a.Contains("SubM_Write_09Words") ||
                                    a.Contains("SubM_Read_09Words"))
                                {
                                    // Nine words take 18 bytes.
                                    subModuleBytes += 18;
                                }
                                else if (a.Contains("SubM_Read_10Words") ||
                                    a.Contains("SubM_Write_10Words"))
                                {
                                    // Ten words take 20 bytes.
                                    subModuleBytes += 20;
                                }
                                else if (a.Contains("SubM_Write_11Words") ||
                                    a.Contains("SubM_Read_11Words"))
                                {
                                    // Eleven words take 22 bytes.
                                    subModuleBytes += 22;
                                }
                                else if (a.Contains("SubM_Read_12Words") ||
                                    a.Contains("SubM_Write_12Words"))
                                {
                                    // Twelve words take 24 bytes.
                                    subModuleBytes += 24;
                                }
                                else if (a.Contains("SubM_Write_13Words") ||
                                    a.Contains("SubM_Read_13Words"))
                                {
                                    // Thirteen words take 26 bytes.
                                    subModuleBytes += 26;
                                }
                                else if (a.Contains("SubM_Read_14Words") ||
                                    a.Contains("SubM_Write_14Words"))
                                {
                                    // Fourteen words take 28 bytes.
                                    subModuleBytes += 28;
                                }
                                else if (a.Contains("SubM_Write_15Words") ||
                                    a.Contains("SubM_Read_15Words"))
                                {
                                    // Fifteen words take 30 bytes.
                                    subModuleBytes += 30;
                                }
                                else if (a.Contains("SubM_Read_16Words") ||
                                    a.Contains("SubM_Write_16Words") ||
                                    a.Contains("SubS_Read_016Words") ||
                                    a.Contains("SubS_Read_032Bytes") ||
                                    a.Contains("SubS_Write_016Words") ||
                                    a.Contains("SubS_Write_032Bytes") ||
                                    a.Contains("SubF_Read_016Words") ||
                                    a.Contains("SubF_Write_016Words") ||
                                    a.Contains("SubM_ErrorInfo_16Dev") ||
                                    a.Contains("SubMS_ErrorInfo_16Dev"))
                                {
                                    // Sixteen words, 32 bytes, or error info for 16 devices at one
                                    // word each take 32 bytes.
                                    subModuleBytes += 32;
                                }
                                else if (a.Contains("SubM_ErrorInfo_24Dev") ||
                                    a.Contains("SubMS_ErrorInfo_24Dev"))
                                {
                                    // Error info for 24 devices at one word each takes 24 × 2 = 48
                                    // bytes.
                                    subModuleBytes += 48;
                                }
                                else if (a.Contains("SubS_Read_032Words") ||
                                    a.Contains("SubS_Read_064Bytes") ||
                                    a.Contains("SubS_Write_032Words") ||
                                    a.Contains("SubS_Write_064Bytes") ||
                                    a.Contains("SubF_Read_032Words") ||
                                    a.Contains("SubF_Write_032Words") ||
                                    a.Contains("SubM_ErrorInfo_32Dev") ||
                                    a.Contains("SubMS_ErrorInfo_32Dev"))
                                {
                                    // 32 words, 64 bytes, or error info for 32 devices take 64
                                    // bytes.
                                    subModuleBytes += 64;
                                }
                                else if (a.Contains("SubS_Read_064Words") ||
                                    a.Contains("SubS_Read_128Bytes") ||
                                    a.Contains("SubS_Write_064Words") ||
                                    a.Contains("SubS_Write_128Bytes") ||
                                    a.Contains("SubF_Read_064Words") ||
                                    a.Contains("SubF_Write_064Words"))
                                {
                                    // 64 words or 128 bytes take 128 bytes.
                                    subModuleBytes += 128;
                                }
                                else if (a.Contains("SubF_Write_128Words") ||
                                    a.Contains("SubS_Read_128Words") ||
                                    a.Contains("SubS_Read_256Bytes") ||
                                    a.Contains("SubS_Write_128Words") ||
                                    a.Contains("SubS_Write_256Bytes") ||
                                    a.Contains("SubF_Read_128Words"))
                                {
                                    // 128 words or 256 bytes take 256 bytes.
                                    subModuleBytes += 256;
                                }
                                else if (a.Contains("SubF_Read_256Words") ||
                                    a.Contains("SubF_Write_256Words") ||
                                    a.Contains("SubS_Read_256Words") ||
                                    a.Contains("SubS_Read_512Bytes") ||
                                    a.Contains("SubS_Write_256Words") ||
                                    a.Contains("SubS_Write_512Bytes"))
                                {
                                    // 256 words or 512 bytes take 512 bytes, the largest share a
                                    // single child can add.
                                    subModuleBytes += 512;
                                }
                            }

                            // One request per GF2-SP01T covers all of its children, in subModules
                            // order. FillSubModuleValues must walk the children in that same order
                            // with a shared index.
                            var subModuleData = m_General.GetAllSubModulePollingRegisterData(SP01TModbusID, subModuleBytes, 0);
                            // A null reply leaves this coupler's rows as they were, and the loop
                            // moves on to the next coupler.
                            if (subModuleData != null)
                            {
                                // The index restarts for each coupler's reply and then runs across
                                // all of its children.
                                int subModuleDataIndex = 0;
                                // FillSubModuleValues consumes bytes by the count parsed from each
                                // child's name. Each child's share must therefore equal what the
                                // sizing loop counted for the same name, or every later child
                                // reads shifted bytes.
                                foreach (var child in subModules)
                                {
                                    // Rows must match both the virtual station and the parent
                                    // coupler's station. Without the second check, sub-modules
                                    // with the same virtual ID under different couplers would
                                    // share rows.
                                    List<TagInfo_Model> registers = m_TagInfo.Where(m => m.SubModuleModbusID.ToString() == child.ModbusID && m.ModbusID == SP01TModbusID).ToList();
                                    // The index is passed by ref, so the next child starts where
                                    // this one stopped.
                                    FillSubModuleValues(registers, subModuleData, child.Name, ref subModuleDataIndex);
                                }
                            }
                        }
                    }
                    else
                    {
                        // When offline, the Value cells are blanked rather than left showing the
                        // last polled reading.
                        for (int i = 0; i < m_TagInfo.Count; i++)
                        {
                            // Setting an empty string on every row also clears readings from
                            // earlier online ticks. This path still returns true, so the tick
                            // refreshes the grid.
                            m_TagInfo[i].Value = "";
                        }
                    }
                }
                else if (FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.GXSeriesProjectSetting)
                {
                    // The GX branch follows the same plan as the C branch: one main read, a
                    // one-second sleep, then one read per GX-CM111.
                    if (CurSystemStatus == SystemStatus.Online)
                    {
                        // GX names are matched with Contains, so any name holding one of these
                        // substrings is polled.
                        var modules = m_GXSeriesBusChildList
                            .FindAll(m => m.Name.Contains("GX-A") || m.Name.Contains("GX-D") ||
                            m.Name.Contains("GX-RT200") || m.Name.Contains("GX-TC200") || m.Name.Contains("GX-PL100") || m.Name.Contains("GX-HC"));

                        // GX reply sizes in bytes: DI4/DQ4 2, DI5/DQ5 4, AI2/AQ2/RT200/TC200 8,
                        // AI3/AQ3 16, PL100 52, HC100 56, HC110 24. For example, two GX-DI4 plus
                        // one GX-HC110 gives 2*2 + 24 = 28. These must stay equal to what the
                        // decode branches consume.
                        int bytes =
                            modules.FindAll(m => m.Name.Contains("GX-DI4") || m.Name.Contains("GX-DQ4")).Count * 2 +
                            modules.FindAll(m => m.Name.Contains("GX-DI5") || m.Name.Contains("GX-DQ5")).Count * 4 +
                            modules.FindAll(m => m.Name.Contains("GX-AI2") || m.Name.Contains("GX-AQ2") || m.Name.Contains("GX-RT200") || m.Name.Contains("GX-TC200")).Count * 8 +
                            modules.FindAll(m => m.Name.Contains("GX-AI3") || m.Name.Contains("GX-AQ3")).Count * 16 +
                            modules.FindAll(m => m.Name.Contains("GX-PL100")).Count * 52 +
                            modules.FindAll(m => m.Name.Contains("GX-HC100")).Count * 56 +
                            modules.FindAll(m => m.Name.Contains("GX-HC110")).Count * 24;

                        // As in the C branch, a null reply skips only the main-bus decoding. The
                        // sleep and the GX-CM111 polls still run.
                        var data = m_General.GetAllPollingRegisterData(bytes, 0);
                        if (data != null)
                        {
                            int dataIndex = 0;
                            foreach (var eChild in modules)
                            {
                                // Rows are selected by station and keep m_TagInfo order. The fixed
                                // row indexes below depend on that order.
                                var registers = m_TagInfo.Where(m => m.ModbusID.ToString() == eChild.ModbusID).ToList();
                                // DI4/DQ4 and DI5/DQ5 share one loop and differ only in point
                                // count.
                                if (eChild.Name.Contains("GX-DI4") || eChild.Name.Contains("GX-DQ4") || eChild.Name.Contains("GX-DI5") || eChild.Name.Contains("GX-DQ5"))
                                {
                                    // 16 points use 2 bytes and 32 points use 4, packed LSB-first
                                    // with the same rollover as the C series.
                                    int count = eChild.Name.Contains("GX-DI4") || eChild.Name.Contains("GX-DQ4") ? 16 : 32;
                                    int shift = 0;
                                    for (int i = 0; i < count; i++)
                                    {
                                        // For a 32-point module, four bytes are read. Point 9, for
                                        // example, is bit 1 of the second byte.
                                        var value = (data[dataIndex] >> shift) & 0x01;
                                        registers[i].Value = value.ToString();
                                        shift++;
                                        if (shift == 8)
                                        {
                                            shift = 0;
                                            dataIndex++;
                                        }
                                    }
                                }
                                else if (eChild.Name.Contains("GX-AI2") || eChild.Name.Contains("GX-AQ2") ||
                                     eChild.Name.Contains("GX-RT200") || eChild.Name.Contains("GX-TC200") || eChild.Name.Contains("GX-AI3") || eChild.Name.Contains("GX-AQ3"))
                                {
                                    // AI3 and AQ3 have eight channels (16 bytes). AI2, AQ2, RT200
                                    // and TC200 have four (8 bytes).
                                    int count = eChild.Name.Contains("GX-AI3") || eChild.Name.Contains("GX-AQ3") ? 8 : 4;
                                    // The whole module uses the 16-bit order of its first row. The
                                    // comparison is with the current language's BA text, so any
                                    // other value, including null, decodes high byte first.
                                    bool isOrderBA = registers[0].ResponseMode_16bit == tempLangModel.BA;
                                    for (int i = 0; i < count; i++)
                                    {
                                        // Each channel is built as a signed 16-bit value, so
                                        // readings of 0x8000 and above show as negative numbers.
                                        short value;
                                        if (isOrderBA)
                                        {
                                            // BA: the low byte comes first. For bytes 0x34 0x12
                                            // this gives 0x1234.
                                            value = data[dataIndex++];
                                            value |= (short)(data[dataIndex++] << 8);
                                        }
                                        else
                                        {
                                            // Otherwise the high byte comes first. For bytes 0x12
                                            // 0x34 this also gives 0x1234.
                                            value = (short)(data[dataIndex++] << 8);
                                            // For example, bytes 0xFF 0xFE in this order give
                                            // 0xFFFE, which shows as -2(0xFFFE).
                                            value |= data[dataIndex++];
                                        }
                                        // Channel i goes to row i, in the same value(0xHHHH)
                                        // format as the C-series analog modules.
                                        registers[i].Value = value + "(0x" + value.ToString("X4") + ")";
                                    }
                                }
                                else if (eChild.Name.Contains("GX-HC100"))
                                {
                                    // HC100 layout, 56 bytes in total: two 8-bit words (2 + 2),
                                    // eight 32-bit values (32), two 4-bit words (2 + 2), and four
                                    // 32-bit values (16). Each bit word is read from its low byte,
                                    // and its high byte is skipped. Every 32-bit value uses the
                                    // first row's 32-bit order.
                                    registers[0].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    // Unlike HC01T, all eight bits of this low byte map to rows 0
                                    // to 7, with no bit skipped.
                                    registers[1].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[2].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    registers[3].Value = ((data[dataIndex] >> 0x03) & 0x01).ToString();
                                    registers[4].Value = ((data[dataIndex] >> 0x04) & 0x01).ToString();
                                    registers[5].Value = ((data[dataIndex] >> 0x05) & 0x01).ToString();
                                    registers[6].Value = ((data[dataIndex] >> 0x06) & 0x01).ToString();
                                    registers[7].Value = ((data[dataIndex] >> 0x07) & 0x01).ToString();
                                    dataIndex++;
                                    dataIndex++;
                                    // Rows 8 to 15 take all eight bits of the second bit word's
                                    // low byte.
                                    registers[8].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    registers[9].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[10].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    registers[11].Value = ((data[dataIndex] >> 0x03) & 0x01).ToString();
                                    registers[12].Value = ((data[dataIndex] >> 0x04) & 0x01).ToString();
                                    registers[13].Value = ((data[dataIndex] >> 0x05) & 0x01).ToString();
                                    registers[14].Value = ((data[dataIndex] >> 0x06) & 0x01).ToString();
                                    registers[15].Value = ((data[dataIndex] >> 0x07) & 0x01).ToString();
                                    dataIndex++;
                                    dataIndex++;

                                    int value;
                                    // Every 32-bit value here uses the order in row 0. If that
                                    // order matches none of the four names, IntConvert_32bit
                                    // throws and decoding of all later modules in this tick stops.
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[16].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[17].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[18].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[19].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[20].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[21].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[22].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[23].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";

                                    // Rows 24 to 27 take bits 0 to 3 of the next word's low byte.
                                    registers[24].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    registers[25].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[26].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    registers[27].Value = ((data[dataIndex] >> 0x03) & 0x01).ToString();
                                    dataIndex++;
                                    dataIndex++;

                                    // Rows 28 to 31 take bits 0 to 3 of the following word's low
                                    // byte.
                                    registers[28].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    registers[29].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[30].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    registers[31].Value = ((data[dataIndex] >> 0x03) & 0x01).ToString();
                                    dataIndex++;
                                    dataIndex++;

                                    // The last four 32-bit values fill rows 32 to 35, so this
                                    // module needs at least 36 rows.
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[32].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[33].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[34].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[35].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                }
                                else if (eChild.Name.Contains("GX-HC110"))
                                {
                                    // HC110 layout, 24 bytes in total: bit bytes (1 + 1), three
                                    // 32-bit values (12), bit bytes (1 + 1), and two 32-bit values
                                    // (8). Bit 3 of the first byte is not mapped to a row.
                                    registers[0].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    // Bit 3 is skipped, so rows 3 to 6 come from bits 4 to 7 of
                                    // this byte.
                                    registers[1].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[2].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    registers[3].Value = ((data[dataIndex] >> 0x04) & 0x01).ToString();
                                    registers[4].Value = ((data[dataIndex] >> 0x05) & 0x01).ToString();
                                    registers[5].Value = ((data[dataIndex] >> 0x06) & 0x01).ToString();
                                    registers[6].Value = ((data[dataIndex] >> 0x07) & 0x01).ToString();
                                    // HC110 moves one byte per bit group, like HC02T. The second
                                    // bit byte gives all eight bits to rows 7 to 14.
                                    dataIndex++;
                                    registers[7].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    registers[8].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[9].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    registers[10].Value = ((data[dataIndex] >> 0x03) & 0x01).ToString();
                                    registers[11].Value = ((data[dataIndex] >> 0x04) & 0x01).ToString();
                                    registers[12].Value = ((data[dataIndex] >> 0x05) & 0x01).ToString();
                                    registers[13].Value = ((data[dataIndex] >> 0x06) & 0x01).ToString();
                                    registers[14].Value = ((data[dataIndex] >> 0x07) & 0x01).ToString();
                                    dataIndex++;

                                    int value;
                                    // Three 32-bit values in row 0's order fill rows 15 to 17.
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[15].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[16].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[17].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    // Rows 18 to 20 take bits 0 to 2 of one byte.
                                    registers[18].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    registers[19].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[20].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    dataIndex++;
                                    // Rows 21 to 24 take bits 0 to 3 of the next byte.
                                    registers[21].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                    registers[22].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                    registers[23].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                    registers[24].Value = ((data[dataIndex] >> 0x03) & 0x01).ToString();
                                    dataIndex++;
                                    // The last two values fill rows 25 and 26, so an HC110 needs
                                    // at least 27 rows.
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[25].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                    registers[26].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                }
                                else if (eChild.Name.Contains("GX-PL100"))
                                {
                                    // PL100, 52 bytes in total. Two channel blocks of 12 bytes
                                    // each: 4 bit bytes yielding 8+5+8+5 rows, then two signed
                                    // 32-bit values. Then two blocks of 14 bytes each: a bit word
                                    // (7 rows from its low byte), two 16-bit unsigned values, one
                                    // 32-bit unsigned value and one 32-bit signed value. That is
                                    // 2*12 + 2*14 = 52. regIdx runs on across all four blocks, so
                                    // the row order must follow this layout.
                                    int regIdx = 0;
                                    // Each pass of this loop fills 8 + 5 + 8 + 5 bit rows plus two
                                    // value rows, 28 rows in all. After both passes regIdx is 56.
                                    for (int i = 0; i < 2; i++)
                                    {
                                        // The first byte of a block gives all eight bits to
                                        // consecutive rows.
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x03) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x04) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x05) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x06) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x07) & 0x01).ToString();
                                        dataIndex++;
                                        // The second byte gives only bits 0 to 4, and the fourth
                                        // byte does the same.
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x03) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x04) & 0x01).ToString();
                                        dataIndex++;
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x03) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x04) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x05) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x06) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x07) & 0x01).ToString();
                                        dataIndex++;
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x03) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x04) & 0x01).ToString();
                                        dataIndex++;

                                        // Both 32-bit values use row 0's order, not the order
                                        // stored in the row they fill.
                                        int value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                        registers[regIdx++].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                        value = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                        registers[regIdx++].Value = value.ToString() + "(0x" + value.ToString("X8") + ")";
                                    }
                                    // Each pass fills 7 bit rows, two 16-bit rows and two 32-bit
                                    // rows, 11 rows in all. regIdx ends at 56 + 22 = 78, so a
                                    // PL100 needs at least 78 rows.
                                    for (int i = 0; i < 2; i++)
                                    {
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x00) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x01) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x02) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x03) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x04) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x05) & 0x01).ToString();
                                        registers[regIdx++].Value = ((data[dataIndex] >> 0x06) & 0x01).ToString();
                                        // The two increments step over both bytes of the bit word.
                                        // Only bits 0 to 6 of its first byte are shown.
                                        dataIndex++;
                                        dataIndex++;
                                        // 16-bit values use the first row's 16-bit order, and
                                        // 32-bit values use its 32-bit order.
                                        ushort value = UShortConvert_16bit(new List<byte> { data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_16bit);
                                        registers[regIdx++].Value = value.ToString() + "(0x" + value.ToString("X4") + ")";
                                        value = UShortConvert_16bit(new List<byte> { data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_16bit);
                                        registers[regIdx++].Value = value.ToString() + "(0x" + value.ToString("X4") + ")";
                                        // The unsigned and signed 32-bit values are read back to
                                        // back, four bytes each, and close the 14-byte block.
                                        uint value1 = UIntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                        registers[regIdx++].Value = value1.ToString() + "(0x" + value1.ToString("X8") + ")";
                                        int value2 = IntConvert_32bit(new List<byte> { data[dataIndex++], data[dataIndex++], data[dataIndex++], data[dataIndex++] }, registers[0].ResponseMode_32bit);
                                        registers[regIdx++].Value = value2.ToString() + "(0x" + value2.ToString("X8") + ")";
                                    }
                                }
                            }
                        }

                        // Pauses this worker thread between the main GX poll and the GX-CM111
                        // polls, as in the C branch.
                        Thread.Sleep(1000);
                        // Same sub-module sizing and decoding as the GF2-SP01T case, here for each
                        // GX-CM111 and its children.
                        foreach (var eChild in m_GXSeriesBusChildList.FindAll(m => m.Name.Contains("GX-CM111")))
                        {
                            // byte.Parse throws for an ID that is not a number from 0 to 255. The
                            // exception ends the whole tick through the outer catch.
                            byte CM111ModbusID = byte.Parse(eChild.ModbusID);
                            // Children are matched by ParentID against the coupler's ID and keep
                            // list order. That order is shared by sizing and decoding.
                            var subModules = m_GXSeriesBusChildList.FindAll(m => m.ParentID == eChild.ID);
                            // The total starts again at 0 for each GX-CM111.
                            int subModuleBytes = 0;
                            foreach (var c in subModules)
                            {
                                var a = c.Name;
                                // This table has the same entries and sizes as the C-series table.
                                // Both must agree with what FillSubModuleValues consumes for the
                                // same name.
                                if (a.Contains("SubM_Read_008Bit") ||
                                    a.Contains("SubM_Write_008Bit") ||
                                    a.Contains("SubS_Read_001Bytes") ||
                                    a.Contains("SubS_Write_001Bytes") ||
                                    a.Contains("SubM_Status_08Dev") ||
                                    a.Contains("SubMS_Status_08Dev") ||
                                    a.Contains("SubM_Control_Output_08Dev"))
                                {
                                    // The 08Dev status and control-output entries pack 8 devices
                                    // into one byte, matching the bit decoding in
                                    // FillSubModuleValues.
                                    subModuleBytes += 1;
                                }
                                else if (a.Contains("SubM_Read_01Words") ||
                                    a.Contains("SubM_Read_016Bit") ||
                                    a.Contains("SubM_Write_01Words") ||
                                    a.Contains("SubM_Write_016Bit") ||
                                    a.Contains("SubS_Read_001Words") ||
                                    a.Contains("SubS_Read_002Bytes") ||
                                    a.Contains("SubS_Write_001Words") ||
                                    a.Contains("SubS_Write_002Bytes") ||
                                    a.Contains("SubF_Read_001Words") ||
                                    a.Contains("SubF_Write_001Words") ||
                                    a.Contains("SubM_Status_16Dev") ||
                                    a.Contains("SubMS_Status_16Dev") ||
                                    a.Contains("SubM_Control_Output_16Dev"))
                                {
                                    subModuleBytes += 2;
                                }
                                else if (a.Contains("SubM_Read_024Bit") ||
                                    a.Contains("SubM_Write_024Bit") ||
                                    a.Contains("SubM_Status_24Dev") ||
                                    a.Contains("SubMS_Status_24Dev") ||
                                    a.Contains("SubM_Control_Output_24Dev") ||
                                    a.Contains("SubS_ErrorInfo_3Port"))
                                {
                                    // SubS_ErrorInfo_3Port counts 3 bytes. The decoder turns Port
                                    // into Bytes and reads 3.
                                    subModuleBytes += 3;
                                }
                                else if (a.Contains("SubM_Read_02Words") ||
                                    a.Contains("SubM_Read_032Bit") ||
                                    a.Contains("SubM_Write_02Words") ||
                                    a.Contains("SubM_Write_032Bit") ||
                                    a.Contains("SubS_Read_002Words") ||
                                    a.Contains("SubS_Read_004Bytes") ||
                                    a.Contains("SubS_Write_002Words") ||
                                    a.Contains("SubS_Write_004Bytes") ||
                                    a.Contains("SubF_Read_002Words") ||
                                    a.Contains("SubF_Write_002Words") ||
                                    a.Contains("SubM_Status_32Dev") ||
                                    a.Contains("SubMS_Status_32Dev") ||
                                    a.Contains("SubM_Control_Output_32Dev"))
                                {
                                    subModuleBytes += 4;
                                }
                                else if (a.Contains("SubM_Read_040Bit") ||
                                    a.Contains("SubM_Write_040Bit"))
                                {
                                    subModuleBytes += 5;
                                }
                                else if (a.Contains("SubM_Write_048Bit") ||
                                    a.Contains("SubM_Polling_Time") ||
                                    a.Contains("SubM_Read_03Words") ||
                                    a.Contains("SubM_Read_048Bit") ||
                                    a.Contains("SubM_Write_03Words"))
                                {
                                    // Here Contains is enough to count SubM_Polling_Time as 6
                                    // bytes, but the decoder reads its three words only when the
                                    // name is exactly SubM_Polling_Time.
                                    subModuleBytes += 6;
                                }
                                else if (a.Contains("SubM_Write_056Bit") ||
                                    a.Contains("SubM_Read_056Bit"))
                                {
                                    subModuleBytes += 7;
                                }
                                else if (a.Contains("SubM_Read_064Bit") ||
                                    a.Contains("SubM_Write_04Words") ||
                                    a.Contains("SubM_Write_064Bit") ||
                                    a.Contains("SubS_Read_004Words") ||
                                    a.Contains("SubS_Read_008Bytes") ||
                                    a.Contains("SubS_Write_004Words") ||
                                    a.Contains("SubS_Write_008Bytes") ||
                                    a.Contains("SubF_Read_004Words") ||
                                    a.Contains("SubF_Write_004Words") ||
                                    a.Contains("SubM_Read_04Words"))
                                {
                                    subModuleBytes += 8;
                                }
                                else if (a.Contains("SubM_Read_072Bit") ||
                                    a.Contains("SubM_Write_072Bit"))
                                {
                                    subModuleBytes += 9;
                                }
                                else if (a.Contains("SubM_Write_080Bit") ||
                                    a.Contains("SubM_Read_05Words") ||
                                    a.Contains("SubM_Read_080Bit") ||
                                    a.Contains("SubM_Write_05Words"))
                                {
                                    subModuleBytes += 10;
                                }
                                else if (a.Contains("SubM_Write_088Bit") ||
                                    a.Contains("SubM_Read_088Bit"))
                                {
                                    subModuleBytes += 11;
                                }
                                else if (a.Contains("SubM_Read_096Bit") ||
                                    a.Contains("SubM_Write_06Words") ||
                                    a.Contains("SubM_Write_096Bit") ||
                                    a.Contains("SubM_Read_06Words"))
                                {
                                    subModuleBytes += 12;
                                }
                                else if (a.Contains("SubM_Read_104Bit") ||
                                    a.Contains("SubM_Write_104Bit"))
                                {
                                    subModuleBytes += 13;
                                }
                                else if (a.Contains("SubM_Write_112Bit") ||
                                    a.Contains("SubM_Read_07Words") ||
                                    a.Contains("SubM_Read_112Bit") ||
                                    a.Contains("SubM_Write_07Words"))
                                {
                                    subModuleBytes += 14;
                                }
                                else if (a.Contains("SubM_Write_120Bit") ||
                                    a.Contains("SubM_Read_120Bit"))
                                {
                                    subModuleBytes += 15;
                                }
                                else if (a.Contains("SubM_Read_08Words") ||
                                    a.Contains("SubM_Read_128Bit") ||
                                    a.Contains("SubM_Write_08Words") ||
                                    a.Contains("SubM_Write_128Bit") ||
                                    a.Contains("SubS_Read_008Words") ||
                                    a.Contains("SubS_Read_016Bytes") ||
                                    a.Contains("SubS_Write_008Words") ||
                                    a.Contains("SubS_Write_016Bytes") ||
                                    a.Contains("SubF_Read_008Words") ||
                                    a.Contains("SubF_Write_008Words") ||
                                    a.Contains("SubM_ErrorInfo_08Dev") ||
                                    a.Contains("SubMS_ErrorInfo_08Dev") ||
                                    a.Contains("SubF_Control_Status"))
                                {
                                    // SubF_Control_Status counts 16 bytes, the eight words that
                                    // FillSubModuleValues reads for that exact name.
                                    subModuleBytes += 16;
                                }
                                else if (a.Contains("SubM_Write_09Words") ||
                                    a.Contains("SubM_Read_09Words"))
                                {
                                    subModuleBytes += 18;
                                }
                                else if (a.Contains("SubM_Read_10Words") ||
                                    a.Contains("SubM_Write_10Words"))
                                {
                                    subModuleBytes += 20;
                                }
                                else if (a.Contains("SubM_Write_11Words") ||
                                    a.Contains("SubM_Read_11Words"))
                                {
                                    subModuleBytes += 22;
                                }
                                else if (a.Contains("SubM_Read_12Words") ||
                                    a.Contains("SubM_Write_12Words"))
                                {
                                    subModuleBytes += 24;
                                }
                                else if (a.Contains("SubM_Write_13Words") ||
                                    a.Contains("SubM_Read_13Words"))
                                {
                                    subModuleBytes += 26;
                                }
                                else if (a.Contains("SubM_Read_14Words") ||
                                    a.Contains("SubM_Write_14Words"))
                                {
                                    subModuleBytes += 28;
                                }
                                else if (a.Contains("SubM_Write_15Words") ||
                                    a.Contains("SubM_Read_15Words"))
                                {
                                    subModuleBytes += 30;
                                }
                                else if (a.Contains("SubM_Read_16Words") ||
                                    a.Contains("SubM_Write_16Words") ||
                                    a.Contains("SubS_Read_016Words") ||
                                    a.Contains("SubS_Read_032Bytes") ||
                                    a.Contains("SubS_Write_016Words") ||
                                    a.Contains("SubS_Write_032Bytes") ||
                                    a.Contains("SubF_Read_016Words") ||
                                    a.Contains("SubF_Write_016Words") ||
                                    a.Contains("SubM_ErrorInfo_16Dev") ||
                                    a.Contains("SubMS_ErrorInfo_16Dev"))
                                {
                                    subModuleBytes += 32;
                                }
                                else if (a.Contains("SubM_ErrorInfo_24Dev") ||
                                    a.Contains("SubMS_ErrorInfo_24Dev"))
                                {
                                    // 24 devices at one word each: 24 × 2 = 48 bytes.
                                    subModuleBytes += 48;
                                }
                                else if (a.Contains("SubS_Read_032Words") ||
                                    a.Contains("SubS_Read_064Bytes") ||
                                    a.Contains("SubS_Write_032Words") ||
                                    a.Contains("SubS_Write_064Bytes") ||
                                    a.Contains("SubF_Read_032Words") ||
                                    a.Contains("SubF_Write_032Words") ||
                                    a.Contains("SubM_ErrorInfo_32Dev") ||
                                    a.Contains("SubMS_ErrorInfo_32Dev"))
                                {
                                    subModuleBytes += 64;
                                }
                                else if (a.Contains("SubS_Read_064Words") ||
                                    a.Contains("SubS_Read_128Bytes") ||
                                    a.Contains("SubS_Write_064Words") ||
                                    a.Contains("SubS_Write_128Bytes") ||
                                    a.Contains("SubF_Read_064Words") ||
                                    a.Contains("SubF_Write_064Words"))
                                {
                                    subModuleBytes += 128;
                                }
                                else if (a.Contains("SubF_Write_128Words") ||
                                    a.Contains("SubS_Read_128Words") ||
                                    a.Contains("SubS_Read_256Bytes") ||
                                    a.Contains("SubS_Write_128Words") ||
                                    a.Contains("SubS_Write_256Bytes") ||
                                    a.Contains("SubF_Read_128Words"))
                                {
                                    subModuleBytes += 256;
                                }
                                else if (a.Contains("SubF_Read_256Words") ||
                                    a.Contains("SubF_Write_256Words") ||
                                    a.Contains("SubS_Read_256Words") ||
                                    a.Contains("SubS_Read_512Bytes") ||
                                    a.Contains("SubS_Write_256Words") ||
                                    a.Contains("SubS_Write_512Bytes"))
                                {
                                    // A single child at this size makes the request 512 bytes on
                                    // its own.
                                    subModuleBytes += 512;
                                }
                            }

                            // One request covers all of this coupler's children, addressed by the
                            // station parsed above.
                            var subModuleData = m_General.GetAllSubModulePollingRegisterData(CM111ModbusID, subModuleBytes, 0);
                            // A null reply leaves this coupler's rows unchanged.
                            if (subModuleData != null)
                            {
                                // The index restarts for each GX-CM111 reply.
                                int subModuleDataIndex = 0;
                                foreach (var child in subModules)
                                {
                                    // Both station IDs are matched so that children of different
                                    // GX-CM111 couplers keep separate rows.
                                    List<TagInfo_Model> registers = m_TagInfo.Where(m => m.SubModuleModbusID.ToString() == child.ModbusID && m.ModbusID == CM111ModbusID).ToList();
                                    FillSubModuleValues(registers, subModuleData, child.Name, ref subModuleDataIndex);
                                }
                            }
                        }
                    }
                    else
                    {
                        // When offline, every Value cell is cleared and the tick still reports
                        // success.
                        for (int i = 0; i < m_TagInfo.Count; i++)
                        {
                            m_TagInfo[i].Value = "";
                        }
                    }
                }

                // Also reached when the feature is neither C nor GX, with no row changed.
                return true;
            }
            catch
            {
                // The catch has no filter, so failures inside the Modbus calls end up here too.
                return false;
            }
        }

        /// <summary>
        /// Decodes one sub-module's share of a sub-module reply, starting at dataIndex. It leaves
        /// dataIndex just past what it consumed, so the next child starts in the right place. Reads
        /// past the end of `data` are skipped rather than thrown. Rows beyond registers.Count have
        /// their data consumed but not shown.
        /// </summary>
        private void FillSubModuleValues(List<TagInfo_Model> registers, List<byte> data, string moduleName, ref int dataIndex)
        {
            // These two names carry no count that the regex below can use, so their word counts
            // are fixed here: 3 words (6 bytes) and 8 words (16 bytes), matching the sizes counted
            // in RunTestItem.
            if (moduleName == "SubM_Polling_Time")
            {
                // Three words go to rows 0 to 2 and consume 6 bytes.
                for (int i = 0; i < 3; i++)
                {
                    ProcessWord(registers, data, ref dataIndex, i);
                }
            }
            else if (moduleName == "SubF_Control_Status")
            {
                // Together the two loops read eight consecutive words, 16 bytes, into rows 0 to 7.
                // A single loop to 8 would do the same.
                for (int i = 0; i < 6; i++)
                {
                    ProcessWord(registers, data, ref dataIndex, i);
                }
                for (int i = 6; i < 8; i++)
                {
                    ProcessWord(registers, data, ref dataIndex, i);
                }
            }
            else
            {
                // Group 2 is the element count and group 3 is its unit. For example,
                // "SubS_Read_004Words" gives 4 words. Names that do not match decode nothing and
                // leave dataIndex unchanged.
                var match = System.Text.RegularExpressions.Regex.Match(moduleName, @"_(Read|Write|Status|Control_Output|ErrorInfo)_(\d{1,3})(Words|Bit|Bytes|Dev|Port)");

                // A name that does not match leaves every row and the index untouched.
                if (match.Success)
                {
                    // The pattern allows at most three digits, so int.Parse cannot overflow.
                    // Leading zeros drop out, so 016 becomes 16.
                    int count = int.Parse(match.Groups[2].Value);
                    string unit = match.Groups[3].Value;
                    // Status and control device counts are packed one bit per device, so they are
                    // decoded like bits. Error info takes one word per device, and one byte per port.
                    if (unit == "Dev")
                    {
                        // For example, SubM_ErrorInfo_16Dev becomes 16 words (32 bytes), while
                        // SubM_Status_16Dev becomes 16 bits (2 bytes).
                        unit = moduleName.Contains("_ErrorInfo_") ? "Words" : "Bit";
                    }
                    else if (unit == "Port")
                    {
                        // SubS_ErrorInfo_3Port becomes 3 single bytes, one row each.
                        unit = "Bytes";
                    }

                    if (unit == "Words")
                    {
                        // ProcessWord stops by itself when fewer than two bytes remain. Further
                        // calls in this loop then read nothing.
                        for (int i = 0; i < count; i++)
                        {
                            ProcessWord(registers, data, ref dataIndex, i);
                        }
                    }
                    else if (unit == "Bytes")
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // Stops early when the reply is shorter than the parsed count.
                            // Remaining rows keep their old values.
                            if (dataIndex >= data.Count)
                            {
                                break;
                            }
                            // Bytes are shown unsigned, so 0xC8 shows as 200(0xC8).
                            byte val = data[dataIndex++];
                            if (i < registers.Count)
                            {
                                registers[i].Value = $"{val}(0x{val:X2})";
                            }
                        }
                    }
                    else if (unit == "Bit")
                    {
                        // Read and Write names use the byte-then-bits layout. Status and
                        // Control_Output device bits use one row per bit.
                        bool isReadWrite = moduleName.Contains("_Read_") || moduleName.Contains("_Write_");
                        // Read/write bit blocks are shown as groups of 9 rows per byte: the whole
                        // byte, then its 8 bits LSB-first. For example, a count of 16 gives (16 /
                        // 8) * 9 = 18 rows. Other bit blocks give one row per bit.
                        int loopCount = isReadWrite ? (count / 8) * 9 : count;
                        // Used only by the one-row-per-bit path. It counts 0 to 7 within the
                        // current byte.
                        int bitShift = 0;

                        for (int i = 0; i < loopCount; i++)
                        {
                            // A short reply ends the loop instead of throwing, and the remaining
                            // rows are left unchanged.
                            if (dataIndex >= data.Count)
                            {
                                break;
                            }
                            if (isReadWrite)
                            {
                                // The first row of each group shows the same byte that the next
                                // eight rows split into bits. The byte is not consumed here.
                                if (i % 9 == 0)
                                {
                                    // The byte rows fall at i = 0, 9, 18 and so on, so byte k of
                                    // the block is shown at row 9k.
                                    byte idChar = data[dataIndex];
                                    if (i < registers.Count)
                                    {
                                        registers[i].Value = $"{idChar}(0x{idChar:X2})";
                                    }
                                }
                                else
                                {
                                    // Rows 1 to 8 of a group map to bits 0 to 7. The byte is
                                    // consumed after bit 7.
                                    int shift = (i % 9) - 1;
                                    // For byte 0xA5, rows 1 to 8 of its group show 1, 0, 1, 0, 0,
                                    // 1, 0, 1.
                                    int val = (data[dataIndex] >> shift) & 0x01;
                                    if (i < registers.Count)
                                    {
                                        registers[i].Value = val.ToString();
                                    }

                                    // Row 8 of a group holds bit 7. After it the byte is used up,
                                    // and the next row starts the next group.
                                    if (i % 9 == 8)
                                    {
                                        dataIndex++;
                                    }
                                }
                            }
                            else
                            {
                                // For example, SubM_Status_16Dev fills rows 0 to 15 from two
                                // bytes, bit 0 of the first byte going to row 0.
                                int val = (data[dataIndex] >> bitShift) & 0x01;
                                if (i < registers.Count)
                                {
                                    registers[i].Value = val.ToString();
                                }
                                // After bit 7 the shift wraps to 0 and the next byte is taken.
                                bitShift++;
                                if (bitShift == 8)
                                {
                                    bitShift = 0;
                                    dataIndex++;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads one little-endian unsigned word into registers[listIndex]. For bytes 0xE8 0x03 it
        /// shows 1000(0x03E8). If fewer than two bytes remain, it returns without moving idx.
        /// </summary>
        private void ProcessWord(List<TagInfo_Model> registers, List<byte> data, ref int idx, int listIndex)
        {
            // For example, with 5 bytes and idx 4, 4 + 1 >= 5, so nothing is read and idx stays 4.
            if (idx + 1 >= data.Count)
            {
                return;
            }
            ushort val = data[idx++];
            val |= (ushort)(data[idx++] << 8);
            // The two bytes are consumed even when the row is missing, so later words stay
            // aligned.
            if (listIndex < registers.Count)
            {
                registers[listIndex].Value = $"{val}(0x{val:X4})";
            }
        }

        /// <summary>
        /// Builds a 32-bit signed value from four bytes kept in the order received. On the
        /// little-endian Windows targets BitConverter uses, bytes 01 02 03 04 give 0x04030201. This
        /// matches the DCBA case of IntConvert_32bit. It throws unless exactly four bytes are
        /// passed.
        /// </summary>
        private int ResponseFormatConvert(List<byte> bytes)
        {
            // Every caller in RunTestItem passes exactly four bytes built from the reply.
            if (bytes == null || bytes.Count != 4)
            {
                throw new ArgumentException("Length must be 4");
            }
            // The identity index map keeps the same shape as the order-aware converters below,
            // which only differ in this map.
            int[] idx = new int[] { 0, 1, 2, 3 };
            // BitConverter needs an array, so the bytes are copied into temp in map order first.
            byte[] temp = new byte[4];
            for (int i = 0; i < 4; i++) temp[i] = bytes[idx[i]];
            return BitConverter.ToInt32(temp, 0);
        }

        /// <summary>
        /// Handler is attached but does nothing, so grouping uses the default ModuleGroupIndex
        /// values.
        /// </summary>
        private void RegistersView_CustomColumnGroup(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {

        }

        /// <summary>
        /// Only group rows of the module column get custom text. Normal cells keep their values.
        /// </summary>
        private void RegistersView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            // Only GridView senders are handled. Any other sender leaves the text as it is.
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
            {
                return;
            }

            // Other columns keep the grid's default display text.
            if (e.Column.FieldName == "ModuleGroupIndex")
            {
                // For group rows, ListSourceRowIndex points at a data row of the group. That row's
                // fields supply the caption.
                if (e.IsForGroupRow)
                {
                    // The station IDs are turned to text here, so the main-bus test below compares
                    // against the string 0.
                    var modbusID = view.GetListSourceRowCellValue(e.ListSourceRowIndex, "ModbusID").ToString();
                    var moduleName = view.GetListSourceRowCellValue(e.ListSourceRowIndex, "ModuleName").ToString();
                    var subModuleModbusID = view.GetListSourceRowCellValue(e.ListSourceRowIndex, "SubModuleModbusID").ToString();
                    string responseMode_16bit = string.Empty;
                    // The pattern test leaves the text empty when the field is null or not a
                    // string, and then no tag is appended.
                    if (view.GetListSourceRowCellValue(e.ListSourceRowIndex, "ResponseMode_16bit") is string temp_16bit)
                    {
                        responseMode_16bit = temp_16bit.ToString();
                    }
                    string responseMode_32bit = string.Empty;
                    if (view.GetListSourceRowCellValue(e.ListSourceRowIndex, "ResponseMode_32bit") is string temp_32bit)
                    {
                        responseMode_32bit = temp_32bit.ToString();
                    }

                    // A SubModuleModbusID of "0" marks a module on the main bus. Any other value
                    // is a virtual station under a GF2-SP01T (C series) or a GX-CM111 (otherwise).
                    if (subModuleModbusID != "0")
                    {
                        // Only the C-series features name GF2-SP01T. Every other feature,
                        // including GX, names GX-CM111.
                        if (FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting)
                        {
                            e.DisplayText = tempLangModel.ModuleStation + " : " + modbusID + " " + tempLangModel.ModuleName + " : GF2-SP01T (" + tempLangModel.VirtualModuleStation + " : " + subModuleModbusID + " " + tempLangModel.VirtualModuleName + " : " + moduleName + ")";
                        }
                        else
                        {
                            e.DisplayText = tempLangModel.ModuleStation + " : " + modbusID + " " + tempLangModel.ModuleName + " : GX-CM111 (" + tempLangModel.VirtualModuleStation + " : " + subModuleModbusID + " " + tempLangModel.VirtualModuleName + " : " + moduleName + ")";
                        }
                    }
                    else
                    {
                        // With station 3 and module name N, the caption is the ModuleStation text,
                        // " : 3 ", the ModuleName text and " : N".
                        e.DisplayText = tempLangModel.ModuleStation + " : " + modbusID + " " + tempLangModel.ModuleName + " : " + moduleName;
                        // Byte-order tags are appended only when set, e.g. "...: name(BA)(DCBA)".
                        if (responseMode_16bit != string.Empty)
                        {
                            // Sub-module captions never carry these tags. Only main-bus modules
                            // show their byte orders.
                            e.DisplayText = e.DisplayText + "(" + responseMode_16bit + ")";
                        }
                        if (responseMode_32bit != string.Empty)
                        {
                            e.DisplayText = e.DisplayText + "(" + responseMode_32bit + ")";
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Disposing the timer stops further ticks from polling after the window starts to close.
        /// </summary>
        private void fmTagInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposing the timer also stops it. components would otherwise dispose it only when
            // the form itself is disposed.
            timer1.Dispose();
        }

        /// <summary>
        /// Builds a 16-bit signed value. For bytes 0x12 0x34, BA gives 0x3412 and AB gives 0x1234.
        /// Unlike the other converters it has no null default, so a null order throws.
        /// </summary>
        private short ShortConvert_16bit(List<byte> bytes, string orderType)
        {
            // The caller must pass exactly two bytes, or the method throws before any order is
            // checked.
            if (bytes == null || bytes.Count != 2)
            {
                throw new ArgumentException("Length must be 2");
            }
            int[] idx;
            // The order is compared with the current language's BA and AB strings. Orders saved as
            // text in another language match neither and throw.
            if (orderType == tempLangModel.BA)
            {
                idx = new int[] { 0, 1 };
            }
            else if (orderType == tempLangModel.AB)
            {
                idx = new int[] { 1, 0 };
            }
            else
            {
                throw new ArgumentException("Unknown order type: " + orderType);
            }
            // The mapped bytes are copied into temp so BitConverter can read them as one value.
            byte[] temp = new byte[2];
            for (int i = 0; i < 2; i++) temp[i] = bytes[idx[i]];
            return BitConverter.ToInt16(temp, 0);
        }
        /// <summary>
        /// Unsigned 16-bit version of the BA/AB mapping. A null order defaults to BA, the
        /// low-byte-first layout.
        /// </summary>
        private ushort UShortConvert_16bit(List<byte> bytes, string orderType)
        {
            // Null falls back to BA, so a row with no 16-bit order decodes low byte first.
            if (orderType == null)
            {
                orderType = tempLangModel.BA;
            }
            if (bytes == null || bytes.Count != 2)
            {
                throw new ArgumentException("Length must be 2");
            }
            int[] idx;
            // For bytes 0x34 0x12, BA gives 0x1234 and AB gives 0x3412.
            if (orderType == tempLangModel.BA)
            {
                idx = new int[] { 0, 1 };
            }
            else if (orderType == tempLangModel.AB)
            {
                idx = new int[] { 1, 0 };
            }
            else
            {
                throw new ArgumentException("Unknown order type: " + orderType);
            }
            byte[] temp = new byte[2];
            for (int i = 0; i < 2; i++) temp[i] = bytes[idx[i]];
            return BitConverter.ToUInt16(temp, 0);
        }
        /// <summary>
        /// Builds a 32-bit signed value using one of four byte orders. The order names are compared
        /// with strings from the current language model, so ResponseMode_32bit must hold one of
        /// those exact strings. A null order falls back to DCBA. Any other string throws, and
        /// RunTestItem's catch then skips the refresh for that tick.
        /// </summary>
        private int IntConvert_32bit(List<byte> bytes, string orderType)
        {
            // Null falls back to DCBA, which keeps the received order. This matches
            // ResponseFormatConvert.
            if (orderType == null)
            {
                orderType = tempLangModel.DCBA;
            }
            if (bytes == null || bytes.Count != 4)
            {
                throw new ArgumentException("Length must be 4");
            }
            int[] idx;
            // For received bytes 01 02 03 04: DCBA gives 0x04030201, ABCD gives 0x01020304, CDAB
            // gives 0x03040102, BADC gives 0x02010403. Each map lists which received byte goes
            // into each little-endian slot for BitConverter.
            if (orderType == tempLangModel.DCBA)
            {
                idx = new int[] { 0, 1, 2, 3 };
            }
            else if (orderType == tempLangModel.ABCD)
            {
                idx = new int[] { 3, 2, 1, 0 };
            }
            else if (orderType == tempLangModel.CDAB)
            {
                idx = new int[] { 1, 0, 3, 2 };
            }
            else if (orderType == tempLangModel.BADC)
            {
                idx = new int[] { 2, 3, 0, 1 };
            }
            else
            {
                throw new ArgumentException("Unknown order type: " + orderType);
            }
            // temp holds the bytes in the little-endian slot order chosen by the map, and
            // BitConverter then reads them.
            byte[] temp = new byte[4];
            for (int i = 0; i < 4; i++) temp[i] = bytes[idx[i]];
            return BitConverter.ToInt32(temp, 0);
        }
        /// <summary>
        /// Same byte-order mapping as IntConvert_32bit, read as unsigned. For bytes FF FF FF FF in
        /// DCBA order this gives 4294967295 where the signed version gives -1.
        /// </summary>
        private uint UIntConvert_32bit(List<byte> bytes, string orderType)
        {
            // As in the signed version, a null order falls back to DCBA.
            if (orderType == null)
            {
                orderType = tempLangModel.DCBA;
            }
            if (bytes == null || bytes.Count != 4)
            {
                throw new ArgumentException("Length must be 4");
            }
            int[] idx;
            // The four maps are the same as in IntConvert_32bit. Only the final conversion
            // differs.
            if (orderType == tempLangModel.DCBA)
            {
                idx = new int[] { 0, 1, 2, 3 };
            }
            else if (orderType == tempLangModel.ABCD)
            {
                idx = new int[] { 3, 2, 1, 0 };
            }
            else if (orderType == tempLangModel.CDAB)
            {
                idx = new int[] { 1, 0, 3, 2 };
            }
            else if (orderType == tempLangModel.BADC)
            {
                idx = new int[] { 2, 3, 0, 1 };
            }
            else
            {
                throw new ArgumentException("Unknown order type: " + orderType);
            }
            byte[] temp = new byte[4];
            for (int i = 0; i < 4; i++) temp[i] = bytes[idx[i]];
            // ToUInt32 reads the same four bytes without a sign, so no value here comes out
            // negative.
            return BitConverter.ToUInt32(temp, 0);
        }

        #endregion

        #region Designer
        /// <summary>
        /// The save dialog and timer1 are created with this container, so disposing it also
        /// disposes them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        /// <summary>
        /// Grid control whose DataSource is m_TagInfo. It is rebound after each successful tick.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridRegistersView;
        /// <summary>
        /// The view that groups by ModuleGroupIndex and raises CustomColumnDisplayText for the
        /// group captions.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView RegistersView;
        /// <summary>
        /// The four address columns are hidden together in fmTagInfo_Load for couplers other than
        /// the ones it names.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colInputBit;
        private DevExpress.XtraGrid.Columns.GridColumn colOutputBit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        /// <summary>
        /// Its caption is replaced from tempLangModel in IniLanguage.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sbExportToExcel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        /// <summary>
        /// The filter limits the dialog to .xlsx files, which matches the ExportToXlsx call.
        /// </summary>
        private DevExpress.XtraEditors.XtraSaveFileDialog xtraSaveFileDialog;
        private DevExpress.XtraGrid.Columns.GridColumn colInputWord;
        private DevExpress.XtraGrid.Columns.GridColumn colOutputWord;
        /// <summary>
        /// Shows the Value field that RunTestItem fills. It is hidden for the M series.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        /// <summary>
        /// The grouped column. Its group rows get their text from
        /// RegistersView_CustomColumnDisplayText.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colModuleGroupIndex;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        /// <summary>
        /// Fires every 3000 ms while the form is open and online. Each tick also sleeps 1 s inside
        /// RunTestItem.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Bound to ResponseMode_16bit. Unlike the other columns, Visible is not set to true for
        /// it.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        /// <summary>
        /// Bound to ResponseMode_32bit and, like gridColumn1, not set visible.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;

        /// <summary>
        /// components holds the dialog and timer, so disposing it releases both before the base
        /// form is disposed.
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
        /// Designer setup that creates the layout, the grid with nine columns, the export button,
        /// the dialog and the timer, and hooks the load, closing, click, tick and view events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.gridRegistersView = new DevExpress.XtraGrid.GridControl();
            this.RegistersView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colModuleGroupIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInputBit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutputBit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInputWord = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutputWord = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sbExportToExcel = new DevExpress.XtraEditors.SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.xtraSaveFileDialog = new DevExpress.XtraEditors.XtraSaveFileDialog(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRegistersView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegistersView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.gridRegistersView);
            this.layoutControl1.Controls.Add(this.sbExportToExcel);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(947, 328, 650, 400);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(971, 532);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // gridRegistersView
            // 
            this.gridRegistersView.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.gridRegistersView.Location = new System.Drawing.Point(12, 12);
            this.gridRegistersView.MainView = this.RegistersView;
            this.gridRegistersView.Margin = new System.Windows.Forms.Padding(4);
            this.gridRegistersView.Name = "gridRegistersView";
            this.gridRegistersView.Size = new System.Drawing.Size(947, 477);
            this.gridRegistersView.TabIndex = 4;
            this.gridRegistersView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.RegistersView});
            // 
            // RegistersView
            // 
            this.RegistersView.ColumnPanelRowHeight = 0;
            this.RegistersView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colModuleGroupIndex,
            this.colName,
            this.colInputBit,
            this.colOutputBit,
            this.colInputWord,
            this.colOutputWord,
            this.colValue,
            this.gridColumn1,
            this.gridColumn2});
            this.RegistersView.DetailHeight = 391;
            this.RegistersView.FixedLineWidth = 3;
            this.RegistersView.FooterPanelHeight = 0;
            this.RegistersView.GridControl = this.gridRegistersView;
            this.RegistersView.GroupRowHeight = 0;
            this.RegistersView.LevelIndent = 0;
            this.RegistersView.Name = "RegistersView";
            this.RegistersView.OptionsBehavior.Editable = false;
            this.RegistersView.OptionsEditForm.PopupEditFormWidth = 400;
            this.RegistersView.OptionsMenu.EnableColumnMenu = false;
            this.RegistersView.OptionsView.ShowGroupPanel = false;
            this.RegistersView.PreviewIndent = 0;
            this.RegistersView.RowHeight = 0;
            this.RegistersView.ViewCaptionHeight = 0;
            this.RegistersView.CustomColumnGroup += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.RegistersView_CustomColumnGroup);
            this.RegistersView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.RegistersView_CustomColumnDisplayText);
            // 
            // colModuleGroupIndex
            // 
            this.colModuleGroupIndex.Caption = "模組";
            this.colModuleGroupIndex.FieldName = "ModuleGroupIndex";
            this.colModuleGroupIndex.MinWidth = 25;
            this.colModuleGroupIndex.Name = "colModuleGroupIndex";
            this.colModuleGroupIndex.OptionsColumn.AllowEdit = false;
            this.colModuleGroupIndex.OptionsColumn.AllowMove = false;
            this.colModuleGroupIndex.OptionsColumn.AllowShowHide = false;
            this.colModuleGroupIndex.OptionsColumn.ReadOnly = true;
            this.colModuleGroupIndex.Visible = true;
            this.colModuleGroupIndex.VisibleIndex = 0;
            this.colModuleGroupIndex.Width = 115;
            // 
            // colName
            // 
            this.colName.Caption = "名稱";
            this.colName.FieldName = "Name";
            this.colName.MinWidth = 25;
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowMove = false;
            this.colName.OptionsColumn.AllowShowHide = false;
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 140;
            // 
            // colInputBit
            // 
            this.colInputBit.Caption = "輸入位址(Bit)";
            this.colInputBit.FieldName = "InputBit";
            this.colInputBit.MinWidth = 22;
            this.colInputBit.Name = "colInputBit";
            this.colInputBit.OptionsColumn.AllowEdit = false;
            this.colInputBit.OptionsColumn.AllowMove = false;
            this.colInputBit.OptionsColumn.AllowShowHide = false;
            this.colInputBit.OptionsColumn.ReadOnly = true;
            this.colInputBit.Visible = true;
            this.colInputBit.VisibleIndex = 2;
            this.colInputBit.Width = 125;
            // 
            // colOutputBit
            // 
            this.colOutputBit.Caption = "輸出位址(Bit)";
            this.colOutputBit.FieldName = "OutputBit";
            this.colOutputBit.MinWidth = 22;
            this.colOutputBit.Name = "colOutputBit";
            this.colOutputBit.OptionsColumn.AllowEdit = false;
            this.colOutputBit.OptionsColumn.AllowMove = false;
            this.colOutputBit.OptionsColumn.AllowShowHide = false;
            this.colOutputBit.OptionsColumn.ReadOnly = true;
            this.colOutputBit.Visible = true;
            this.colOutputBit.VisibleIndex = 3;
            this.colOutputBit.Width = 125;
            // 
            // colInputWord
            // 
            this.colInputWord.Caption = "輸入位址(Word)";
            this.colInputWord.FieldName = "InputWord";
            this.colInputWord.MinWidth = 24;
            this.colInputWord.Name = "colInputWord";
            this.colInputWord.OptionsColumn.AllowEdit = false;
            this.colInputWord.OptionsColumn.AllowMove = false;
            this.colInputWord.OptionsColumn.AllowShowHide = false;
            this.colInputWord.OptionsColumn.ReadOnly = true;
            this.colInputWord.Visible = true;
            this.colInputWord.VisibleIndex = 4;
            this.colInputWord.Width = 110;
            // 
            // colOutputWord
            // 
            this.colOutputWord.Caption = "輸出位址(Word)";
            this.colOutputWord.FieldName = "OutputWord";
            this.colOutputWord.MinWidth = 24;
            this.colOutputWord.Name = "colOutputWord";
            this.colOutputWord.OptionsColumn.AllowEdit = false;
            this.colOutputWord.OptionsColumn.AllowMove = false;
            this.colOutputWord.OptionsColumn.AllowShowHide = false;
            this.colOutputWord.OptionsColumn.ReadOnly = true;
            this.colOutputWord.Visible = true;
            this.colOutputWord.VisibleIndex = 5;
            this.colOutputWord.Width = 110;
            // 
            // colValue
            // 
            this.colValue.Caption = "數值";
            this.colValue.FieldName = "Value";
            this.colValue.MinWidth = 24;
            this.colValue.Name = "colValue";
            this.colValue.OptionsColumn.AllowEdit = false;
            this.colValue.OptionsColumn.AllowMove = false;
            this.colValue.OptionsColumn.AllowShowHide = false;
            this.colValue.OptionsColumn.ReadOnly = true;
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 6;
            this.colValue.Width = 477;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "16bit數據回覆";
            this.gridColumn1.FieldName = "ResponseMode_16bit";
            this.gridColumn1.MinWidth = 25;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Width = 37;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "32bit數據回覆";
            this.gridColumn2.FieldName = "ResponseMode_32bit";
            this.gridColumn2.MinWidth = 25;
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Width = 37;
            // 
            // sbExportToExcel
            // 
            this.sbExportToExcel.Location = new System.Drawing.Point(12, 493);
            this.sbExportToExcel.Margin = new System.Windows.Forms.Padding(4);
            this.sbExportToExcel.Name = "sbExportToExcel";
            this.sbExportToExcel.Size = new System.Drawing.Size(143, 27);
            this.sbExportToExcel.StyleController = this.layoutControl1;
            this.sbExportToExcel.TabIndex = 5;
            this.sbExportToExcel.Text = "儲存為Excel";
            this.sbExportToExcel.Click += new System.EventHandler(this.sbExportToExcel_Click);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem4});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(971, 532);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridRegistersView;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(951, 481);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.sbExportToExcel;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 481);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(147, 31);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(147, 481);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(804, 31);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(440, 534);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(440, 26);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // xtraSaveFileDialog
            // 
            this.xtraSaveFileDialog.FileName = "xtraSaveFileDialog";
            this.xtraSaveFileDialog.Filter = "*.xlsx|*.xlsx";
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FmTagInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(971, 532);
            this.Controls.Add(this.layoutControl1);
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimizeBox = false;
            this.Name = "FmTagInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "點位資訊";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmTagInfo_FormClosing);
            this.Load += new System.EventHandler(this.fmTagInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRegistersView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegistersView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
