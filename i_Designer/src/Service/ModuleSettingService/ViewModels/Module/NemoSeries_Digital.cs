/*
 * Shows and edits the settings of one digital I/O module in a grouped DevExpress grid bound to
 * m_OnlineGridData, a list of ModuleGridView_Model rows keyed by CouplerIndex. Callers first hand
 * in the Coupler_Model, the tag info and the import mode. IniLanguage then loads the texts and
 * rebuilds the rows: either a per-channel bit list (polling mode) or settings and identity rows
 * chosen by the current feature and online mode. LoadPollingStatusInfo fills the channel rows with
 * bits from a polling snapshot on the UI thread. Grid events pick an editor per row, cancel edits
 * on read-only or unreadable values, write accepted edits back into the Coupler_Model, and grey
 * out cells holding the ResponseError text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.Module;
using i_Designer.Service.LanguageSwitchService.Models.NemoSeries;
using i_Designer.Service.LanguageSwitchService.ViewModels.NemoSeries;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.TagInfoService.Models;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    /// <summary>
    /// 數位周邊模組設定元件
    /// </summary>
    internal class NemoSeries_Digital : XtraUserControl, IModuleCompareControl
    {
        /// <summary>
        /// Set true by LoadPollingStatusToGridView and false by LoadModelDataToGridView, so
        /// IniLanguage rebuilds whichever row layout was shown last.
        /// </summary>
        private bool m_IsPollingMode;
        /// <summary>
        /// Module data shared by all loaders; CellValueChanged writes edits straight into this same
        /// instance, so the caller's object reflects them without any save step here.
        /// </summary>
        private Coupler_Model m_NemoSeriesDigital_Model;
        private FeatureSupportResult_Model m_FeatureSupportResult_Model;
        /// <summary>
        /// Besides blocking every edit in ShowingEditor, this flag drops the MAC and RTU
        /// serial-number rows when rows are built.
        /// </summary>
        private bool ModuleImportMode;
        /// <summary>
        /// Texts for the current language, null until IniLanguage runs; loaders and handlers return
        /// early or cancel while it is null. Its ResponseError text doubles as the marker for
        /// values that could not be read.
        /// </summary>
        private NemoSeriesOnlineArticleDigital_Model m_LanguageModel;
        /// <summary>
        /// Result of the TimeLock check in LoadModelDataToGridView, read by ShowingEditor; it is
        /// rewritten only when the module has outputs on the RTU or project path, otherwise the
        /// previous value stays.
        /// </summary>
        private bool m_TimeLockSupported;

        /// <summary>
        /// Rows bound to the grid; every loader clears and refills this same instance rather than
        /// replacing it, and CellValueChanged looks rows up by position in it.
        /// </summary>
        private List<ModuleGridView_Model<CouplerIndex>> m_OnlineGridData = new List<ModuleGridView_Model<CouplerIndex>>();
        /// <summary>
        /// Tag addresses read by AppendAddress, indexed by channel position counting inputs first
        /// and then outputs.
        /// </summary>
        private List<TagInfo_Model> m_TagInfo = new List<TagInfo_Model>();

        /// <summary>
        /// Shared editors handed out per row by CustomRowCellEditForEditing; one instance serves
        /// every row of its kind.
        /// </summary>
        private RepositoryItemTextEdit repoCommonText = new RepositoryItemTextEdit();
        private RepositoryItemComboBox repoCommonCombo = new RepositoryItemComboBox();
        private RepositoryItemSpinEdit repoCommonSpin = new RepositoryItemSpinEdit();

        // 字串轉換輔助函式
        private string StringConvert(string tempString)
        {
            // Missing strings show ResponseError, which ShowingEditor then treats as not editable
            // and RowCellStyle greys.
            return tempString ?? m_LanguageModel.ResponseError;
        }

        // 轉換 ushort? 為字串
        private string UshortConvert(ushort? tempUshort)
        {
            // Example: 500 gives "500", and null gives the ResponseError text.
            return tempUshort?.ToString() ?? m_LanguageModel.ResponseError;
        }

        // 安全地將數值轉換為 16 進位字串，處理 null 值
        private string SafeHex(int? value, string format = "X8")
        {
            // Example with X8: 0x1234 gives "0x00001234". Unlike StringConvert, it still returns a
            // fixed text when no language model is loaded.
            return value.HasValue ? $"0x{value.Value.ToString(format)}" : m_LanguageModel?.ResponseError ?? "Error";
        }

        // 安全地將數值轉換為 16 進位字串，處理 null 值
        private string SafeHex(ushort? value, string format = "X4")
        {
            // The ushort overload pads to four hex digits by default, so 0x12 gives "0x0012".
            return value.HasValue ? $"0x{value.Value.ToString(format)}" : m_LanguageModel?.ResponseError ?? "Error";
        }

        // 模組產品資訊表格
        DevExpress.XtraGrid.Views.Grid.GridView IModuleCompareControl.ModuleProductInfoGridView
        {
            // Explicit interface member returning the same view as the public field, for callers
            // that hold the control as IModuleCompareControl.
            get { return this.ModuleProductInfoGridView; }
        }

        public NemoSeries_Digital()
        {
            // Only builds the designer controls; the grid events are wired in Load, so
            // IniModuleImportMode can still change what gets hooked.
            InitializeComponent();
        }

        // 初始化
        private void NemoSeries_Digital_Load(object sender, EventArgs e)
        {
            // 增加ModuleProductInfoGridView的事件 提供修改使用
            ModuleProductInfoGridView.CustomRowCellEditForEditing +=
                new CustomRowCellEditEventHandler(ModuleProductInfoGridView_CustomRowCellEditForEditing);

            // Copies finished edits back into the Coupler_Model.
            ModuleProductInfoGridView.CellValueChanged +=
                new CellValueChangedEventHandler(ModuleProductInfoGridView_CellValueChanged);

            // Decides per focused row whether an editor may open at all.
            ModuleProductInfoGridView.ShowingEditor +=
                new CancelEventHandler(ModuleProductInfoGridView_ShowingEditor);

            // Checked once at Load, so a later IniModuleImportMode call leaves the grey-out
            // handler attached.
            if (!ModuleImportMode)
            {
                ModuleProductInfoGridView.RowCellStyle +=
                    new RowCellStyleEventHandler(ModuleProductInfoGridView_RowCellStyle);
            }

            // Sets the spin range to 0–65535, matching the ushort parsing in CellValueChanged.
            InitRepositoryItems();
        }


        // 往計算庫讀取相關資料
        public void InitializeInfo(object model)
        {
            // Anything that is not a Coupler_Model is ignored, and the previous model stays.
            if (model is Coupler_Model NemoSeriesDigital_Model)
            {
                m_NemoSeriesDigital_Model = NemoSeriesDigital_Model;
            }
        }

        public void InitializeFeatureSupportStatus(FeatureSupportResult_Model featureSupportResult_Model)
        {
            m_FeatureSupportResult_Model = featureSupportResult_Model;
        }

        public void InitializeTagInfo(List<TagInfo_Model> tagInfo_Model)
        {
            // Replaces the list reference; AppendAddress reads it the next time polling rows are
            // built.
            m_TagInfo = tagInfo_Model;
        }

        /// <summary>
        /// 進入離線模式 供外部呼叫
        /// </summary>
        public void IniModuleImportMode()
        {
            // Must be called before the control loads to keep the grey-out handler off; it also
            // shapes every later LoadModelDataToGridView call.
            ModuleImportMode = true;
        }

        /// <summary>
        /// 單純更換語系切換
        /// </summary>
        public void IniLanguage(Language_ENUM ENUMlanguage)
        {
            // 提交編輯器內容並更新當前行，確保文字編輯不會遺失
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                // Posting before the rows are rebuilt lets a pending edit reach CellValueChanged
                // and the model; otherwise the rebuild would discard it.
                ModuleProductInfoGridView.PostEditor(); // 將編輯器內容提交給資料來源
                ModuleProductInfoGridView.UpdateCurrentRow();
            }

            // The as-cast yields null if DoLanguage returns another type, and the later steps then
            // stop early.
            m_LanguageModel =
                new NemoSeriesOnlineArticleDigital_Info().DoLanguage(ENUMlanguage) as
                    NemoSeriesOnlineArticleDigital_Model;

            UpdateRepositoryItemsText();

            // Nothing is built until a module model exists, so InitializeInfo must come before
            // IniLanguage for anything to show.
            if (m_NemoSeriesDigital_Model != null)
            {
                if (m_IsPollingMode)
                {
                    // Rebuilding creates new channel rows with empty values, which stay empty
                    // until the next LoadPollingStatusInfo call.
                    LoadPollingStatusToGridView();
                }
                else
                {
                    LoadModelDataToGridView();
                }
            }
        }

        /// <summary>
        /// 更新所有 RepositoryItem 的文字屬性
        /// </summary>
        private void UpdateRepositoryItemsText()
        {
            if (m_LanguageModel == null)
                return;
        }

        // 隔離狀態資料
        public void LoadPollingStatusToGridView()
        {
            // The flag is set before the language check, so a later IniLanguage call still returns
            // to this layout.
            m_IsPollingMode = true;
            // BeginUpdate, with EndUpdate in finally, stops repainting while rows change and
            // resumes it even after the early return.
            ModuleProductInfoGridView.BeginUpdate();
            try
            {
                // Columns is indexed by field name here, so rows are grouped by their Group text.
                ModuleProductInfoGridView.Columns["Group"].Group();

                m_OnlineGridData.Clear();

                // Without texts the list stays cleared and no channel rows are added.
                if (m_LanguageModel == null)
                    return;

                // 讀取模組名稱
                string moduleName = m_NemoSeriesDigital_Model.ModuleName;

                // 初始化計數器
                int inputCount = 0;
                // Channel counts come from fixed substrings of the module name, and every matching
                // case totals 32. Any other name leaves both counts at zero and builds no channel
                // rows.
                int outputCount = 0;

                // 根據模組名稱判斷輸入和輸出通道數
                if (moduleName.Contains("1A3A") || moduleName.Contains("2A4A"))
                {
                    inputCount = 16; // 輸入通道數
                    outputCount = 16; // 輸出通道數
                }
                else if (moduleName.Contains("1A1A") || moduleName.Contains("2A2A"))
                {
                    inputCount = 32; // 輸入通道數
                    outputCount = 0; // 無輸出通道
                }
                else if (moduleName.Contains("3A3A") || moduleName.Contains("4A4A"))
                {
                    inputCount = 0; // 無輸入通道
                    outputCount = 32; // 輸出通道數
                }
                else if (moduleName.Contains("183C"))
                {
                    inputCount = 8; // 輸入通道數
                    outputCount = 24; // 輸出通道數
                }
                else if (moduleName.Contains("1C38"))
                {
                    inputCount = 24; // 輸入通道數
                    outputCount = 8; // 輸出通道數
                }

                // Never above 32, matching the 32 bits that LoadPollingStatusInfo decodes.
                int totalChannels = inputCount + outputCount;

                // 生成數位通道行
                for (int i = 0; i < totalChannels; i++)
                {
                    // Numbering is one-based and padded to two digits: i = 0 appends "01" to the
                    // Channel text, and i = 9 appends "10".
                    string channelLetter1 = m_LanguageModel.Channel + (i + 1).ToString().PadLeft(2, '0');

                    // 判斷是輸入還是輸出，並拼接對應的文本
                    bool isInput = i < inputCount; // 判斷是輸入還是輸出
                    // Inputs occupy the first inputCount positions and outputs the rest; with 8
                    // inputs, i = 10 is an output and is labelled channel 11.
                    channelLetter1 = AppendAddress(channelLetter1, i, isInput);
                    // Every channel row shares Index RegisterData, which LoadPollingStatusInfo
                    // uses to find the rows and ShowingEditor uses to refuse editing.
                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = "1-" + m_LanguageModel.GroupRegisterData,
                        Index = CouplerIndex.RegisterData,
                        Item = channelLetter1
                    });
                }

                // 更新資料來源
                ModuleProductInfoGrid.DataSource = null;
                // Setting null first forces the grid to reload, because the same List instance is
                // reassigned and a plain List raises no change events.
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;
            }
            finally
            {
                ModuleProductInfoGridView.EndUpdate();
            }
        }

        /// <summary>
        /// 將 m_TagInfo 的 InputBit 或 OutputBit 拼接到指定文本後
        /// </summary>
        private string AppendAddress(string baseText, int tagIndex, bool isInput)
        {
            // Returns the literal "Error", not ResponseError, when texts are missing or the base
            // label is empty.
            if (m_LanguageModel == null || string.IsNullOrEmpty(baseText))
                return "Error";

            // Addresses are appended only when the current online coupler name contains "GFNB" and
            // a tag exists at this position. The same index selects the tag whether the channel is
            // an input or an output.
            if (FmMain.CurrentOnlineCouplerName.Contains("GFNB") && tagIndex < m_TagInfo.Count)
            {
                // 根據是輸入還是輸出選擇對應的 InputBit 或 OutputBit
                string addressSuffix = isInput ? m_TagInfo[tagIndex].InputBit : m_TagInfo[tagIndex].OutputBit;

                // 確保 addressSuffix 不為空，否則直接返回基礎文本
                if (!string.IsNullOrEmpty(addressSuffix))
                {
                    // The bit text goes in parentheses after the label; an empty InputBit or
                    // OutputBit falls through to the bare label below.
                    return $"{baseText}({addressSuffix})";
                }
            }

            return $"{baseText}";
        }

        /// <summary>
        /// 更新廣播資訊
        /// </summary>
        public void LoadPollingStatusInfo(PollingInfo_Model pollingInfo_Model)
        {
            // 確保在主線程中執行 UI 更新
            if (this.InvokeRequired)
            {
                // Polling data may arrive on a worker thread; Invoke reruns this method on the UI
                // thread and blocks the caller until it finishes.
                this.Invoke(new Action(() => LoadPollingStatusInfo(pollingInfo_Model)));
                return;
            }

            // BeginDataUpdate with EndDataUpdate in finally batches all value writes into one grid
            // refresh.
            ModuleProductInfoGridView.BeginDataUpdate();
            try
            {
                // Matches the channel rows in list order, which is channel order because
                // LoadPollingStatusToGridView adds them in sequence.
                var tempList =
                    m_OnlineGridData.FindAll(m => m.Index == CouplerIndex.RegisterData); //Group 1-模組通道資訊

                List<string> registerBits = new List<string>();
                // Decodes 32 bits, least significant bit first within each byte, so
                // DigitalRegisterData must hold at least four bytes.
                for (int j = 0; j < 32; j++)
                {
                    // 計算當前 j 屬於哪個 byte
                    int byteIndex = j / 8; // 每個 byte 有 8 個位

                    // 計算 j 在該 byte 中的偏移量
                    int bitOffset = j % 8;

                    // 取出該位
                    int bitValue = (pollingInfo_Model.DigitalRegisterData[byteIndex] >> bitOffset) & 1;

                    // Example: j = 10 gives byteIndex 1 and bitOffset 2, so the value is bit 2 of
                    // the second byte; a byte of 0x04 there yields "1".
                    registerBits.Add(bitValue.ToString());
                }

                // tempList never exceeds 32 rows, so registerBits covers every index; with no
                // channel rows, nothing is written.
                for (int i = 0; i < tempList.Count; i++)
                {
                    tempList[i].Value = registerBits[i].ToString();
                }
            }
            catch (Exception)
            {
                // Any failure, such as a DigitalRegisterData array shorter than four bytes, leaves
                // the row values as they were; finally still ends the data update.
                return;
            }
            finally
            {
                ModuleProductInfoGridView.EndDataUpdate();
            }
        }

        /// <summary>
        /// Error 狀態轉換說明文字
        /// </summary>
        /// <returns> 系統狀態 </returns>
        private string SystemStatusErrorConvert(byte ProgramSectorStatus, byte FSMStatus)
        {
            // ProgramSectorStatus 0x04 selects FSMStatus1 to FSMStatus5 by FSMStatus 0x00 to 0x04.
            // A ProgramSectorStatus of 0x08 gives FSMStatus6, and any other pair gives
            // ResponseError.
            switch (ProgramSectorStatus)
            {
                //當前位於 FSM
                case 0x04:

                    switch (FSMStatus)
                    {
                        case 0x00:
                            return m_LanguageModel.FSMStatus1;
                        case 0x01:
                            return m_LanguageModel.FSMStatus2;
                        case 0x02:
                            return m_LanguageModel.FSMStatus3;
                        case 0x03:
                            return m_LanguageModel.FSMStatus4;
                        case 0x04:
                            return m_LanguageModel.FSMStatus5;

                        default:
                            return m_LanguageModel.ResponseError;
                    }

                //當前位於 ISP
                case 0x08:
                    return m_LanguageModel.FSMStatus6;

                default:
                    return m_LanguageModel.ResponseError;
            }
        }

        /// <summary>
        /// 更新 Model 資料
        /// </summary>
        public void LoadModelDataToGridView()
        {
            // Both the model and the texts are required; without them the grid keeps its current
            // rows and mode.
            if (m_NemoSeriesDigital_Model == null || m_LanguageModel == null)
            {
                return;
            }

            m_IsPollingMode = false;

            // 在語系更新前，當 Combo 可能進入編輯狀態時先關閉 editor，避免切語系時把編輯值覆蓋成 null/空白
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                // Closes an open editor before its row object is replaced; on the IniLanguage path
                // the edit has already been posted.
                ModuleProductInfoGridView.HideEditor();
            }

            ModuleProductInfoGridView.BeginUpdate();

            try
            {
                // Re-applies grouping by Group. The number prefix in each Group text, together
                // with the ascending sort on that column from InitializeComponent, fixes the group
                // order.
                ModuleProductInfoGridView.Columns["Group"].Group();

                m_OnlineGridData.Clear();

                //Group 起始索引
                int Start_Index = 1;

                // 讀取模組名稱
                string moduleName = m_NemoSeriesDigital_Model.ModuleName;

                // 初始化計數器
                int inputCount = 0;
                int outputCount = 0;

                // Same name-to-count table as the polling layout. Here outputCount decides the
                // TimeLock rows, and inputCount only offsets their channel numbers.
                if (moduleName.Contains("1A3A") || moduleName.Contains("2A4A"))
                {
                    inputCount = 16;
                    outputCount = 16;
                }
                else if (moduleName.Contains("1A1A") || moduleName.Contains("2A2A"))
                {
                    inputCount = 32;
                    outputCount = 0;
                }
                else if (moduleName.Contains("3A3A") || moduleName.Contains("4A4A"))
                {
                    inputCount = 0;
                    outputCount = 32;
                }
                else if (moduleName.Contains("183C"))
                {
                    inputCount = 8;
                    outputCount = 24;
                }
                else if (moduleName.Contains("1C38"))
                {
                    inputCount = 24;
                    outputCount = 8;
                }

                //RTU-Modbus
                if (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesProjectSetting ||
                    (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesOnlineSetting &&
                     FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE))
                {
                    // This branch covers project setting and online setting over RTU; EtherCAT
                    // online mode takes the branch below, and any other mode leaves the list
                    // empty. The device-name row is added only for names containing "GFND".
                    if (moduleName.Contains("GFND"))
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                        {
                            Group = Start_Index + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = CouplerIndex.DeviceName,
                            Item = m_LanguageModel.ModuleName,
                            Value = StringConvert(m_NemoSeriesDigital_Model.DeviceName)
                        });
                    }

                    // Modules without outputs get no TimeLock rows and leave m_TimeLockSupported
                    // unchanged.
                    if (outputCount > 0)
                    {
                        // 若任一輸出通道的 StayTime 有值，才啟用 TimeLock
                        bool tempTimeLockSupported =
                            m_NemoSeriesDigital_Model.SystemStayTimeList?
                                .Take(outputCount)
                                .Any(t => t.HasValue) ?? false;

                        // Example: with 16 outputs and the first 16 stay times all null, this is
                        // false and ShowingEditor refuses every TimeLock edit. A null list also
                        // gives false.
                        m_TimeLockSupported = tempTimeLockSupported;

                        for (int i = 0; i < outputCount; i++)
                        {
                            // A list shorter than outputCount yields null for the missing
                            // channels, which then display ResponseError.
                            ushort? stayTime = (m_NemoSeriesDigital_Model.SystemStayTimeList?.Count > i)
                                ? m_NemoSeriesDigital_Model.SystemStayTimeList[i]
                                : null;

                            // Output channels are numbered after the inputs: with 8 inputs, i = 0
                            // is labelled channel 09.
                            string tempTimeLockText = m_LanguageModel.Channel + (inputCount + i + 1).ToString().PadLeft(2, '0');

                            // ChannelIndex keeps the output position i, which CellValueChanged
                            // uses as the index into SystemStayTimeList.
                            m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                            {
                                Group = Start_Index + "-" + m_LanguageModel.GroupBasicSettings,
                                Index = CouplerIndex.TimeLock,
                                Item = tempTimeLockText + " " + m_LanguageModel.TimeLock,
                                Value = UshortConvert(stayTime),
                                ChannelIndex = i
                            });
                        }
                    }

                    // Start_Index numbers the groups. With a "GFNC" module they are 1 basic and 2
                    // module info; otherwise 1 basic, 2 network and 3 module info.
                    Start_Index += 1;

                    //乙太模組不用出現固定 IP 設定
                    if (!moduleName.Contains("GFNC"))
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                        {
                            Group = Start_Index + "-" + m_LanguageModel.GroupInternetSettings,
                            Index = CouplerIndex.EthernetIP,
                            Item = m_LanguageModel.IPAddress,
                            Value = StringConvert(m_NemoSeriesDigital_Model.EthernetIP)
                        });

                        m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                        {
                            Group = Start_Index + "-" + m_LanguageModel.GroupInternetSettings,
                            Index = CouplerIndex.EthernetMask,
                            Item = m_LanguageModel.Mask,
                            Value = StringConvert(m_NemoSeriesDigital_Model.EthernetMask)
                        });

                        m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                        {
                            Group = Start_Index + "-" + m_LanguageModel.GroupInternetSettings,
                            Index = CouplerIndex.EthernetGateway,
                            Item = m_LanguageModel.Gateway,
                            Value = StringConvert(m_NemoSeriesDigital_Model.EthernetGateway)
                        });

                        if (!ModuleImportMode) //離線模式不支援讀取 MAC
                        {
                            m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                            {
                                Group = Start_Index + "-" + m_LanguageModel.GroupInternetSettings,
                                Index = CouplerIndex.EthernetMAC,
                                Item = m_LanguageModel.MAC,
                                Value = StringConvert(m_NemoSeriesDigital_Model.EthernetMAC),
                            });
                        }

                        Start_Index += 1;
                    }


                    // The module info rows land in group 2 or 3, depending on whether the network
                    // group was added.
                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = Start_Index + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = CouplerIndex.FirmwareVersion,
                        Item = m_LanguageModel.FirmwareVersion,
                        Value = StringConvert(m_NemoSeriesDigital_Model.FirmwareVersion),
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = Start_Index + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = CouplerIndex.HardwareVersion,
                        Item = m_LanguageModel.HardwareVersion,
                        Value = StringConvert(m_NemoSeriesDigital_Model.HardwareVersion),
                    });

                    if (!ModuleImportMode) //離線模式不支援
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                        {
                            Group = Start_Index + "-" + m_LanguageModel.GroupModuleInfo,
                            Index = CouplerIndex.SerialNumber,
                            Item = m_LanguageModel.SerialNumber,
                            Value = StringConvert(m_NemoSeriesDigital_Model.SerialNumber),
                        });
                    }
                }
                //EtherCAT
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    // In EtherCAT mode the alias address is the only editable row; the identity
                    // values after it are read-only and shown in hex.
                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = Start_Index + "-" + m_LanguageModel.GroupBasicSettings,
                        Index = CouplerIndex.AliasAddress,
                        Item = m_LanguageModel.AliasAddress,
                        Value = UshortConvert(m_NemoSeriesDigital_Model.AliasAddress),
                    });

                    Start_Index += 1;

                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = Start_Index + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = CouplerIndex.VendorID,
                        Item = m_LanguageModel.VendorID,
                        Value = SafeHex(m_NemoSeriesDigital_Model.VendorID, "X8")
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = Start_Index + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = CouplerIndex.ProductCode,
                        Item = m_LanguageModel.ProductCode,
                        Value = SafeHex(m_NemoSeriesDigital_Model.ProductCode, "X8")
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = Start_Index + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = CouplerIndex.Revision,
                        Item = m_LanguageModel.Revision,
                        Value = SafeHex(m_NemoSeriesDigital_Model.Revision, "X8")
                    });

                    // The serial is taken as text and prefixed with 0x. A null serial falls back
                    // to a fixed text rather than ResponseError, so this cell is never greyed.
                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = Start_Index + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = CouplerIndex.SerialNumber,
                        Item = m_LanguageModel.SerialNumber,
                        Value = "0x" + (m_NemoSeriesDigital_Model.SerialNumber ?? "00000000")
                    });

                    // EtherCATAddress goes through SafeHex with four digits, so a missing address
                    // shows ResponseError.
                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = Start_Index + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = CouplerIndex.ConfigureAddress,
                        Item = m_LanguageModel.ConfigureAddress,
                        Value = SafeHex(m_NemoSeriesDigital_Model.EtherCATAddress, "X4")
                    });
                }

                //更新 DataSource
                ModuleProductInfoGrid.DataSource = null;
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;
                // Opens every group after rebinding, so all rows are visible at once.
                ModuleProductInfoGridView.ExpandAllGroups();
            }
            finally
            {
                ModuleProductInfoGridView.EndUpdate();
            }
        }

        /// <summary>
        /// 初始化 Repository 項目
        /// </summary>
        private void InitRepositoryItems()
        {
            // 設定下拉選單樣式
            this.repoCommonCombo.TextEditStyle = TextEditStyles.HideTextEditor;
            this.repoCommonCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            // 不允許空值
            this.repoCommonSpin.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            // 只接受整數 (0–65535)
            this.repoCommonSpin.EditMask = "f0";
            // IsFloatValue false together with the "f0" mask keeps the spin to whole numbers.
            this.repoCommonSpin.IsFloatValue = false;

            this.repoCommonSpin.MinValue = decimal.Zero;
            // This decimal constructor takes the lo, mid, hi and flags words, so the value is
            // 65535, the ushort maximum.
            this.repoCommonSpin.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });

            // 初始化文本
            UpdateRepositoryItemsText();
        }

        /// <summary>
        /// 動態指定行內編輯器類型，根據行屬性 (column "Index")
        /// </summary>
        private void ModuleProductInfoGridView_CustomRowCellEditForEditing(object sender,
            CustomRowCellEditEventArgs e)
        {
            // Runs when a cell enters edit mode and picks the editor from the row's Index. Rows
            // not listed, or listed without an assignment, keep the column's default editor;
            // whether editing happens at all is decided in ShowingEditor.
            var view = sender as GridView;
            var index = view.GetRowCellValue(e.RowHandle, "Index");

            switch (index)
            {
                case CouplerIndex.SystemStatus:
                    //不允許修改
                    break;

                case CouplerIndex.DeviceName:
                    e.RepositoryItem = repoCommonText;
                    break;


                // TimeLock and AliasAddress both use the 0–65535 spin, matching the ushort parsing
                // when the value is stored.
                case CouplerIndex.TimeLock:
                    e.RepositoryItem = repoCommonSpin;
                    break;
                //僅 EtherCAT 使用
                case CouplerIndex.AliasAddress:
                    e.RepositoryItem = repoCommonSpin;
                    break;

                case CouplerIndex.EthernetIP:
                    e.RepositoryItem = repoCommonText;
                    break;

                case CouplerIndex.EthernetMask:
                    e.RepositoryItem = repoCommonText;
                    break;

                case CouplerIndex.EthernetGateway:
                    e.RepositoryItem = repoCommonText;
                    break;

                case CouplerIndex.EthernetMAC:
                    e.RepositoryItem = repoCommonText;
                    break;

                case CouplerIndex.FirmwareVersion:
                    e.RepositoryItem = repoCommonText;
                    break;

                case CouplerIndex.HardwareVersion:
                    e.RepositoryItem = repoCommonText;
                    break;

                case CouplerIndex.SerialNumber:
                    e.RepositoryItem = repoCommonText;
                    break;

                //唯讀不處理
                case CouplerIndex.SystemStayTime:
                case CouplerIndex.RecoverEnable:
                case CouplerIndex.VendorID:
                case CouplerIndex.ProductCode:
                case CouplerIndex.Revision:
                case CouplerIndex.ConfigureAddress:
                    break;
            }
        }

        /// <summary>
        /// 模組產品資訊更新
        /// </summary>
        private void ModuleProductInfoGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            try
            {
                // Negative handles belong to group rows; those and out-of-range handles are
                // ignored.
                if (e.RowHandle < 0 || e.RowHandle >= m_OnlineGridData.Count)
                {
                    return;
                }

                // Reads the posted value as text; a null cell becomes an empty string.
                var newValue = view.GetRowCellValue(e.RowHandle, "Value")?.ToString() ?? "";
                if (newValue == null) return;

                // The row handle is used directly as the position in m_OnlineGridData.
                var modifyItem = m_OnlineGridData[e.RowHandle];
                int channelIndex = modifyItem.ChannelIndex;
                CouplerIndex index = modifyItem.Index;

                switch (index)
                {
                    // Text fields are stored exactly as typed; no format check happens here.
                    case CouplerIndex.DeviceName:
                        m_NemoSeriesDigital_Model.DeviceName = newValue;
                        break;

                    case CouplerIndex.TimeLock:
                        // Non-numeric text or values outside 0–65535 fail TryParse and leave the
                        // model unchanged. The channel index must also fall inside
                        // SystemStayTimeList.
                        if (channelIndex >= 0 && channelIndex < m_NemoSeriesDigital_Model.SystemStayTimeList.Count &&
                            ushort.TryParse(newValue, out ushort timeValue))
                        {
                            m_NemoSeriesDigital_Model.SystemStayTimeList[channelIndex] = timeValue;
                        }

                        break;

                    case CouplerIndex.AliasAddress:
                        if (ushort.TryParse(newValue, out ushort aliasAddress))
                        {
                            m_NemoSeriesDigital_Model.AliasAddress = aliasAddress;
                        }

                        break;

                    case CouplerIndex.EthernetIP:
                        m_NemoSeriesDigital_Model.EthernetIP = newValue;
                        break;

                    case CouplerIndex.EthernetMask:
                        m_NemoSeriesDigital_Model.EthernetMask = newValue;
                        break;

                    case CouplerIndex.EthernetGateway:
                        m_NemoSeriesDigital_Model.EthernetGateway = newValue;
                        break;

                    case CouplerIndex.EthernetMAC:
                        m_NemoSeriesDigital_Model.EthernetMAC = newValue;
                        break;

                    default:
                        break;
                }

                // Only the project-setting feature records an unsaved change in
                // FmMain.IsChangeValue; online edits just update the model.
                if (FmMain.CurrentFeature == Feature_ENUM.NemoSeriesProjectSetting)
                {
                    FmMain.IsChangeValue = true;
                }
            }
            catch (Exception)
            {
                // Any exception ends the handler; model fields already assigned before it keep
                // their new values.
                return;
            }
        }

        /// <summary>
        /// 只能修改行內編輯內容
        /// </summary>
        private void ModuleProductInfoGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Import mode, or a missing language or module model, blocks every edit.
            if (ModuleImportMode || m_LanguageModel == null || m_NemoSeriesDigital_Model == null)
            {
                e.Cancel = true;
                return;
            }

            var view = sender as GridView;

            // Uses the focused row rather than a row from the event args; a null value cancels the
            // edit.
            var tempValue = view.GetRowCellValue(view.FocusedRowHandle, "Value");
            if (tempValue == null)
            {
                e.Cancel = true; // 取消編輯
                return;
            }

            string value = tempValue.ToString();
            // ResponseError marks values that could not be read, and several cases below refuse to
            // edit a row showing it.
            string defaultValue = m_LanguageModel.ResponseError;
            switch (view.GetRowCellValue(view.FocusedRowHandle, "Index")) //當前行路徑
            {
                case CouplerIndex.DeviceName:
                    // DeviceName is editable only when the model's IsDeviceNameSuccess flag is
                    // set.
                    e.Cancel = !m_NemoSeriesDigital_Model.IsDeviceNameSuccess;
                    break;

                case CouplerIndex.TimeLock:
                    //避免不支援 Timelock outputCount stay 時間都為 null 而產生 filter
                    e.Cancel = !m_TimeLockSupported;
                    break;

                case CouplerIndex.AliasAddress:
                    e.Cancel = value == defaultValue;
                    break;

                // Network fields are locked for module names containing "GFNC", and whenever their
                // value is ResponseError.
                case CouplerIndex.EthernetIP:
                case CouplerIndex.EthernetMask:
                case CouplerIndex.EthernetGateway:
                    //乙太模組不允許修改 IP
                    e.Cancel = m_NemoSeriesDigital_Model.ModuleName.Contains("GFNC") || value == defaultValue;
                    break;

                case CouplerIndex.EthernetMAC:
                    e.Cancel = true; //不允許修改
                    break;

                case CouplerIndex.FirmwareVersion:
                case CouplerIndex.HardwareVersion:
                case CouplerIndex.SerialNumber:
                case CouplerIndex.VendorID:
                case CouplerIndex.ProductCode:
                case CouplerIndex.Revision:
                case CouplerIndex.ConfigureAddress:
                    e.Cancel = true;
                    break;

                case CouplerIndex.SystemStatus:
                    e.Cancel = true;
                    break;
                case CouplerIndex.RegisterData:
                    e.Cancel = true;
                    break;
                // Any Index not listed above is read-only.
                default:
                    e.Cancel = true;
                    break;
            }
        }

        /// <summary>
        /// 數值讀取失敗的格子以灰色顯示
        /// </summary>
        private void ModuleProductInfoGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Only cells in the Value column whose text equals the current ResponseError turn dark
            // grey; other cells keep the default look.
            if (m_LanguageModel == null) return;
            var view = sender as GridView;

            var tempValue = view.GetRowCellValue(e.RowHandle, "Value");

            if (tempValue == null) return;

            if (tempValue.ToString() == m_LanguageModel.ResponseError && e.Column.FieldName == "Value")
            {
                e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            }
        }

        /// <summary>
        /// 清除所有正在使用的資源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds one layout control holding the grid, with four columns bound to Group, Item,
        /// Value and Index. Only Item and Value are visible; Group drives the grouping and
        /// ascending sort, and only Value is left editable.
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
            // NemoSeries_Digital
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NemoSeries_Digital";
            this.Size = new System.Drawing.Size(572, 424);
            this.Load += new System.EventHandler(this.NemoSeries_Digital_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colSpecificationsType;
        private DevExpress.XtraGrid.Columns.GridColumn colItem;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemIndex;
        /// <summary>
        /// Public fields; the explicit IModuleCompareControl property returns the same view object.
        /// </summary>
        public DevExpress.XtraGrid.GridControl ModuleProductInfoGrid;
        public DevExpress.XtraGrid.Views.Grid.GridView ModuleProductInfoGridView;
    }
}
