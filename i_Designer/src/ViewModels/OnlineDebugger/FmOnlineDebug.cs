/*
 * Online I/O view of one module. The caller hands over its online article; the tags of the bus
 * (TagInfo, built by Tag_Info.TagInfoGet just before) name the channels of each module. While the
 * form is open a timer reads the inputs of the chosen module, and a value typed into an output row
 * is written to the module at once, all outputs of its kind together.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.CSeries;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Fentavex.idesigner.FENTAVEXLib.NemoSeries;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.ViewModels.CSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.MSeries;
using i_Designer.Service.TagInfoService.Models;
using i_Designer.ViewModels.OnlineModuleSetting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace i_Designer.ViewModels.OnlineDebugger
{
    internal partial class FmOnlineDebug : XtraForm
    {
        #region 變數

        /// <summary>
        /// Chooses the device family for every read and write switch below. MSeriesOnlineSetting
        /// and NemoSeriesOnlineSetting have their own branches; every other value goes to
        /// m_General.
        /// </summary>
        private Feature_ENUM m_Feature;
        /// <summary>
        /// Holds every tag of the bus, including sub-module tags (SubModuleModbusID not 0), which
        /// every query in this form filters out.
        /// </summary>
        private List<TagInfo_Model> m_TagInfo = new List<TagInfo_Model>();
        /// <summary>
        /// 目前模組的點位 (選擇模組後由 m_TagInfo 篩出)
        /// </summary>
        private BindingList<TagInfo_Model> m_ModuleTags = new BindingList<TagInfo_Model>();
        /// <summary>
        /// This is the article's context, and every helper created below wraps it, so m_IOLock has
        /// to serialize all of their calls.
        /// </summary>
        private ModbusRTUCtx m_ModbusCtx;
        /// <summary>
        /// Only the C and GX Ini methods set this field, and the Nemo and M helpers are set only by
        /// their own Ini methods. So IniFeature must match the Ini...Plus method that was called,
        /// or a switch below reaches a field that was never set.
        /// </summary>
        private IGeneral m_General;
        private Nemo_General m_NemoGeneral;
        private M_MS_General m_MSGeneral;
        private M_SLAVES_General m_SlavesGeneral;
        private M_GW_TO_SLAVES_General m_GWSlavesGeneral;
        /// <summary>
        /// 讀寫不可同時進行: both go over the one serial or TCP context
        /// </summary>
        private readonly object m_IOLock = new object();
        /// <summary>
        /// Set by IniLanguage and read by Load and by the message boxes, so IniLanguage must run
        /// before the form is shown.
        /// </summary>
        private FormOnlineIO_Model tempLangModel;

        #endregion 變數

        /// <summary>
        /// Call in this order: IniFeature, then one Ini...Plus method, then IniLanguage, then show
        /// the form.
        /// </summary>
        public FmOnlineDebug()
        {
            InitializeComponent();
        }

        #region 帶入資訊

        public void IniFeature(Feature_ENUM feature)
        {
            m_Feature = feature;
        }

        public void IniucMSeriesOnlineArticlePlus(UcMSeriesOnlineArticle ucArticle)
        {
            // The M series gets three helpers because FmMain.currentOnlineMode, read at each call,
            // decides which one talks to the module: master, gateway or direct slave.
            m_TagInfo = ucArticle._MSeriesBus.TagInfo;
            m_ModbusCtx = ucArticle.m_ModbusCtx;
            m_MSGeneral = new M_MS_General(m_ModbusCtx);
            m_SlavesGeneral = new M_SLAVES_General(m_ModbusCtx);
            m_GWSlavesGeneral = new M_GW_TO_SLAVES_General(m_ModbusCtx);
        }

        public void IniucCSeriesOnlineArticlePlus(UcCSeriesOnlineArticle ucArticle)
        {
            m_TagInfo = ucArticle._CSeriesBus.TagInfo;
            m_ModbusCtx = ucArticle.m_ModbusCtx;
            m_General = new C_General(m_ModbusCtx);
        }

        public void IniucNemoSeriesOnlineArticlePlus(UcNemoSeriesOnlineArticle ucArticle)
        {
            m_TagInfo = ucArticle._NemoSeriesBus.TagInfo;
            m_ModbusCtx = ucArticle.m_ModbusCtx;
            m_NemoGeneral = new Nemo_General(m_ModbusCtx);
        }

        public void IniucGXSeriesOnlineArticlePlus(UcGXSeriesOnlineArticle ucArticle)
        {
            m_TagInfo = ucArticle._GXSeriesBus.TagInfo;
            m_ModbusCtx = ucArticle.m_ModbusCtx;
            m_General = new GX_General(m_ModbusCtx);
        }

        #endregion 帶入資訊

        #region 切換語系

        public void IniLanguage(Language_ENUM language)
        {
            tempLangModel = new FormOnlineIO_Info().DoLanguage(language) as FormOnlineIO_Model;

            Text = tempLangModel.FormText;
            lbl_ModuleSelect.Text = tempLangModel.SelectInOutputModule;
            colName.Caption = tempLangModel.Name;
            colInputWord.Caption = tempLangModel.Input;
            colOutputWord.Caption = tempLangModel.Output;
            colValue.Caption = tempLangModel.Value;
        }

        #endregion 切換語系

        private void FmOnlineDebug_Load(object sender, EventArgs e)
        {
            // 每個站號一個選項, 子模組的點位不列入
            foreach (TagInfo_Model tag in (m_TagInfo ?? new List<TagInfo_Model>()).Where(m => m.SubModuleModbusID == 0).GroupBy(m => m.ModbusID).Select(g => g.First()))
                cbx_ModuleSelect.Properties.Items.Add($"{tempLangModel.cbxModbusStation}:{tag.ModbusID}, {tempLangModel.cbxModuleName}:{tag.ModuleName}");

            // The same BindingList stays bound for the life of the form, and changing the module
            // refills it in place.
            gridTags.DataSource = m_ModuleTags;
            // Setting SelectedIndex raises SelectedIndexChanged, which fills the grid before the
            // timer starts. When no module is listed the index stays -1, and every tick then skips
            // the read.
            if (cbx_ModuleSelect.Properties.Items.Count > 0)
                cbx_ModuleSelect.SelectedIndex = 0;
            // The timer fires every 500 ms. Each tick stops it first and restarts it after the
            // read, so reads never overlap.
            timer_Read.Start();
        }

        private void cbx_ModuleSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo item i stands for the i-th distinct station, because Load and SelectedModbusID
            // both group by ModbusID in order of first appearance. For example, ModbusIDs 3, 3, 5
            // give two items, and index 1 means station 5.
            int modbusID = SelectedModbusID();
            m_ModuleTags.Clear();
            foreach (TagInfo_Model tag in m_TagInfo.Where(m => m.ModbusID == modbusID && m.SubModuleModbusID == 0))
            {
                // A blank output becomes "0", so the row shows a value and a group write has a
                // value to send for every output of its kind.
                if (tag.IsOutput && string.IsNullOrEmpty(tag.Value))
                    tag.Value = "0";
                m_ModuleTags.Add(tag);
            }
            gridTagsView.RefreshData();
        }

        private int SelectedModbusID()
        {
            var modules = m_TagInfo.Where(m => m.SubModuleModbusID == 0).GroupBy(m => m.ModbusID).Select(g => g.Key).ToList();
            // Returns -1 when nothing is selected.
            return cbx_ModuleSelect.SelectedIndex < 0 ? -1 : modules[cbx_ModuleSelect.SelectedIndex];
        }

        #region 讀取輸入

        private async void timer_Read_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps further ticks from starting while the background read is
            // awaited.
            timer_Read.Stop();
            int modbusID = SelectedModbusID();
            // The input rows are taken as a snapshot on the UI thread. If the user picks another
            // module during the read, the results still go into these snapshot tags.
            List<TagInfo_Model> inputTags = m_ModuleTags.Where(m => !m.IsOutput).ToList();
            if (modbusID >= 0 && inputTags.Count > 0)
            {
                // The read runs on a pool thread so the UI stays responsive. A null result means
                // the read failed, and the grid keeps its old values.
                List<string> values = await Task.Run(() => ReadInputs((byte)modbusID, inputTags));
                // The form may have been closed while the read was awaited.
                if (values != null && !IsDisposed)
                {
                    // Values are matched to tags by position, with bits first and then words. This
                    // assumes the module's bit tags come before its word tags in the list; surplus
                    // values are ignored.
                    for (int i = 0; i < inputTags.Count && i < values.Count; i++)
                        inputTags[i].Value = values[i];
                    gridTagsView.RefreshData();
                }
            }
            // The timer restarts only while the form is alive.
            if (!IsDisposed)
                timer_Read.Start();
        }

        /// <summary>
        /// 讀取模組輸入: bits first, then words, in the order of the tags; null when the read failed
        /// </summary>
        private List<string> ReadInputs(byte modbusID, List<TagInfo_Model> inputTags)
        {
            // This is the same lock that writes take, so an edit on the UI thread waits until a
            // running read ends.
            lock (m_IOLock)
            {
                try
                {
                    List<string> result = new List<string>();
                    // 輸入點位不帶 DataType: 有 InputBit 的是位元, 其餘是字組
                    int bitCount = inputTags.Count(m => !string.IsNullOrEmpty(m.InputBit));
                    // For example, 8 tags with InputBit and 2 without give bitCount 8 and
                    // wordCount 2. A 16-entry bit list is then cut to 8.
                    int wordCount = inputTags.Count - bitCount;
                    if (bitCount > 0)
                    {
                        List<string> bits = ReadDigital(modbusID, bitCount);
                        if (bits == null) return null;
                        result.AddRange(bits.Take(bitCount));
                    }
                    if (wordCount > 0)
                    {
                        List<string> words = ReadAnalog(modbusID, wordCount);
                        if (words == null) return null;
                        result.AddRange(words.Take(wordCount));
                    }
                    return result;
                }
                catch (Exception)
                {
                    // Any exception becomes null, which the tick treats as a failed read.
                    return null;
                }
            }
        }

        private List<string> ReadDigital(byte modbusID, int bitCount)
        {
            switch (m_Feature)
            {
                case Feature_ENUM.MSeriesOnlineSetting:
                    // For the M series the current online mode picks the path: MS master, the two
                    // gateway modes, or otherwise a direct slave read.
                    if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
                        return m_MSGeneral.MASTER_ReadDIOnlineDebug_Plus(modbusID);
                    if (FmMain.currentOnlineMode == OnlineMode.GWRM01N_MODE || FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                        return m_GWSlavesGeneral.GW_TO_SLAVES_ReadDIOnlineDebug_Plus(modbusID);
                    ushort di = m_SlavesGeneral.ReadDIOnlineDebug(modbusID);
                    // The slave returns one 16-bit word, which is split into 16 strings with bit 0
                    // first. For example, di 0x0005 gives "1","0","1" followed by thirteen "0".
                    return Enumerable.Range(0, 16).Select(i => ((di >> i) & 1).ToString()).ToList();
                case Feature_ENUM.NemoSeriesOnlineSetting:
                    // A Nemo module with more than 16 input bits uses the 32-point read.
                    return bitCount > 16 ? m_NemoGeneral.ReadNemo32DIOnlineDebug(modbusID) : m_NemoGeneral.ReadNemo16DIOnlineDebug(modbusID);
                default:
                    return m_General.GetDigitalInput(modbusID);
            }
        }

        private List<string> ReadAnalog(byte modbusID, int wordCount)
        {
            switch (m_Feature)
            {
                case Feature_ENUM.MSeriesOnlineSetting:
                    List<short> ai;
                    if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
                        ai = m_MSGeneral.MASTER_ReadAIOnlineDebug_Plus(modbusID);
                    else if (FmMain.currentOnlineMode == OnlineMode.GWRM01N_MODE || FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                    {
                        ai = m_GWSlavesGeneral.GW_TO_SLAVES_ReadAIOnlineDebug_Plus(modbusID);
                        // 第二組 4 字組 0xA004~0xA007 (GFAI 的 Max/MinLimit CH)
                        if (wordCount > 4)
                            ai = ai?.Concat(m_GWSlavesGeneral.GW_TO_SLAVES_ReadAIOnlineDebug2_Plus(modbusID)).ToList();
                    }
                    else
                        ai = Enumerable.Range(0, wordCount).Select(i => m_SlavesGeneral.ReadAIOnlineDebug(modbusID, (byte)i)).ToList();
                    // Each word is shown in decimal with its 4-digit hex form. For example, 10
                    // gives "10(0x000A)" and -1 gives "-1(0xFFFF)".
                    return ai?.Select(v => v + "(0x" + v.ToString("X4") + ")").ToList();
                default:
                    return m_General.GetAnalogInput(modbusID);
            }
        }

        #endregion 讀取輸入

        #region 寫入輸出

        private void gridTagsView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // 只有輸出點位可以修改
            TagInfo_Model tag = gridTagsView.FocusedRowHandle < 0 || gridTagsView.FocusedRowHandle >= m_ModuleTags.Count ? null : m_ModuleTags[gridTagsView.FocusedRowHandle];
            // A row handle outside the list also cancels the edit.
            e.Cancel = tag == null || !tag.IsOutput || gridTagsView.FocusedColumn != colValue;
        }

        private void gridTagsView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The row handle is used as an index into m_ModuleTags, which assumes the view shows
            // rows in list order.
            TagInfo_Model tag = m_ModuleTags[e.RowHandle];
            // A bit output accepts only "0" or "1". Anything else resets it to "0" and nothing is
            // written.
            if (tag.DataType == TagDataType.Bit && tag.Value != "0" && tag.Value != "1")
            {
                XtraMessageBox.Show(tempLangModel.msgPleaseEnterBit, tempLangModel.msgWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tag.Value = "0";
                gridTagsView.RefreshData();
                return;
            }
            // A Short accepts decimal or 0x hex, as ParseWord decides. Data types other than Bit
            // and Short skip validation.
            if (tag.DataType == TagDataType.Short && ParseWord(tag.Value) == null)
            {
                XtraMessageBox.Show(tempLangModel.msgPleaseEnterWord1 + "Short" + tempLangModel.msgPleaseEnterWord2 + "-32768~32767" + tempLangModel.msgPleaseEnterWord3 + "0x0000~0xFFFF",
                    tempLangModel.msgWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tag.Value = "0";
                gridTagsView.RefreshData();
                return;
            }

            byte modbusID = (byte)tag.ModbusID;
            // Every output of the edited tag's DataType is sent together. So one edit rewrites all
            // outputs of that kind with their current grid values.
            List<TagInfo_Model> outputTags = m_ModuleTags.Where(m => m.IsOutput && m.DataType == tag.DataType).ToList();
            bool isSuccess;
            // This runs on the UI thread under the read lock, so it may wait for a background read
            // to finish.
            lock (m_IOLock)
            {
                try
                {
                    isSuccess = tag.DataType == TagDataType.Bit ? WriteDigital(modbusID, outputTags) : WriteAnalog(modbusID, outputTags);
                }
                catch (Exception)
                {
                    isSuccess = false;
                }
            }
            // Only the status label reports the result. After a failed write the edited value
            // stays in the grid.
            lbl_Status.Text = tempLangModel.Status + " : " + (isSuccess ? tempLangModel.Successfully : tempLangModel.Failed);
        }

        /// <summary>
        /// 十進位或 0x 開頭的十六進位
        /// </summary>
        private static short? ParseWord(string text)
        {
            // A 0x value is parsed as unsigned and then reinterpreted as signed: "0xFFFF" becomes
            // -1 and "0x8000" becomes -32768. Decimal text must fit -32768..32767, so "40000"
            // gives null, and null text also gives null.
            if (text != null && text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return ushort.TryParse(text.Substring(2), NumberStyles.HexNumber, null, out ushort hex) ? (short?)(short)hex : null;
            return short.TryParse(text, out short value) ? (short?)value : null;
        }

        private bool WriteDigital(byte modbusID, List<TagInfo_Model> outputTags)
        {
            // 16 points per word, point 0 in bit 0
            List<ushort> words = new List<ushort>();
            // The edited tag is always in outputTags, so words holds at least one word. For
            // example, values 1,0,1 give 0x0005; with 20 outputs, output 16 set to "1" gives
            // words[1] = 0x0001.
            for (int i = 0; i < outputTags.Count; i++)
            {
                if (i % 16 == 0) words.Add(0);
                if (outputTags[i].Value == "1") words[i / 16] |= (ushort)(1 << (i % 16));
            }

            switch (m_Feature)
            {
                case Feature_ENUM.MSeriesOnlineSetting:
                    if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
                        return m_MSGeneral.MASTER_WriteDOOnlineDebug(modbusID, words[0]);
                    if (FmMain.currentOnlineMode == OnlineMode.GWRM01N_MODE || FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                        return m_GWSlavesGeneral.GW_TO_SLAVES_WriteDOOnlineDebug(modbusID, words[0]);
                    // The direct slave write returns no result, so success is assumed.
                    m_SlavesGeneral.WriteDOOnlineDebug(modbusID, words[0]);
                    return true;
                case Feature_ENUM.NemoSeriesOnlineSetting:
                    // More than 16 Nemo outputs combine two words into 32 bits, with word 1 high.
                    // For example, 0x0001 and 0x0002 give 0x00020001.
                    return words.Count > 1 ? m_NemoGeneral.WriteNemo32DOOnlineDebug(modbusID, (uint)(words[0] | words[1] << 16)) : m_NemoGeneral.WriteNemo16DOOnlineDebug(modbusID, words[0]);
                default:
                    return m_General.SetDigitalOutput(modbusID, words);
            }
        }

        private bool WriteAnalog(byte modbusID, List<TagInfo_Model> outputTags)
        {
            // Only the edited value was validated; any other value that does not parse is sent as
            // 0.
            List<short> values = outputTags.Select(m => ParseWord(m.Value) ?? 0).ToList();
            if (m_Feature != Feature_ENUM.MSeriesOnlineSetting)
                return m_General.SetAnalogOutput(modbusID, values);

            bool isSuccess = true;
            // The M series writes channel by channel, where the channel is the position among
            // outputs of this type. The &= keeps the result false after any failure but still
            // writes the remaining channels.
            for (int i = 0; i < values.Count; i++)
            {
                if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
                    isSuccess &= m_MSGeneral.MASTER_WriteAOOnlineDebug(modbusID, (byte)i, values[i]);
                else if (FmMain.currentOnlineMode == OnlineMode.GWRM01N_MODE || FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                    isSuccess &= m_GWSlavesGeneral.GW_TO_SLAVES_WriteAOOnlineDebug(modbusID, (byte)i, values[i]);
                else
                    m_SlavesGeneral.WriteAOOnlineDebug(modbusID, (byte)i, values[i]);
            }
            return isSuccess;
        }

        #endregion 寫入輸出

        private void FmOnlineDebug_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A tick that is already awaiting a read checks IsDisposed again before restarting the
            // timer.
            timer_Read.Stop();
        }
    }
}
