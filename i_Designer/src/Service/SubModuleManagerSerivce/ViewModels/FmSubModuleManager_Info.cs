/*
 * Backs a dialog that edits the ordered list of virtual sub-modules attached beneath one coupler
 * node in a flat bus list. The caller hands in the node ID through IniGUID, the bus list through
 * an IniModuleList overload and the language through IniLanguage, in that order, before the form
 * loads. The node's existing children are copied into m_CurrentSubModuleList, which backs the
 * right grid. The port combo picks a port whose configured mode decides which catalogue the left
 * grid offers. Add, move, remove and clear edit the right list while keeping diagnostic-type
 * entries in a fixed leading block. Save validates a JSON copy of the bus list, rebuilds the
 * node's children from the right list, stores the copy on FmMain for the active feature and closes
 * with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.Rules;
using i_Designer.ENUMS;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.SubModuleManagerSerivce.Models;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using Fentavex.idesigner.ENUMS;
using Fentavex.idesigner.Models.Modules;

namespace i_Designer.Service.SubModuleManagerSerivce.ViewModels
{
    internal partial class FmSubModuleManager : DevExpress.XtraEditors.XtraForm
    {
        #region   Local variable

        /// <summary>
        /// Position in the bus list just after the coupler node, set by IniModuleList as FindIndex
        /// plus one. btn_Save_Click inserts the rebuilt children starting here and advances it once
        /// per insert, so they land in right-grid order. Example: a node at index 4 gives 5, and
        /// three rows are inserted at 5, 6 and 7.
        /// </summary>
        private int tempParentIndex = 0;
        /// <summary>
        /// Mode of the port chosen in cbxCurrentPort, set by comboBoxEdit1_SelectedIndexChanged
        /// from that port's configured Mode. IniLeftGridView reads it to pick a catalogue and binds
        /// an empty list when it matches none of the three branches.
        /// </summary>
        PortMode CurrentSelectPortMode;

        /// <summary>
        /// ID of the coupler node whose children this dialog edits. IniModuleList filters on it and
        /// IniLanguage and btn_Save_Click look the node up by it, so IniGUID has to be called
        /// first.
        /// </summary>
        private string GUID;
        /// <summary>
        /// Port configuration of the coupler node, taken from the first entry IniModuleList
        /// matches. Both check methods read its ModbusRTUPortConfigList, indexed by port number
        /// minus one, and write their per-port and free-port results back into it.
        /// </summary>
        private ModbusRTU_Model m_ModbusRTUModel;

        // 虛擬模組列表
        List<CSeriesBusChild> CurrentCSeriesBusChildList;
        /// <summary>
        /// Only the list matching FmMain.CurrentFeature is set, by whichever IniModuleList overload
        /// the caller used, and every later branch on the feature reads that same one.
        /// btn_Save_Click builds its result from a JSON copy of it rather than from the list
        /// itself.
        /// </summary>
        List<GXSeriesBusChild> CurrentGXSeriesBusChildList;
        /// <summary>
        /// Localized texts for this form, loaded by IniLanguage; the port combo handler also reads
        /// LeftTitle from it, so IniLanguage must run before the form loads.
        /// </summary>
        FormSubModuleManagerInfo_Model tempLangModel;
        /// <summary>
        /// Localized message strings for every warning box in this dialog; MessageInfo_6 serves as
        /// the caption of all of them.
        /// </summary>
        LocalMessage_Model m_LocalMessageLangModel;

        // 左側GridView儲存之產品列表，右側為當前所選擇模組列表
        private List<SubModuleLeftPlus_Model> m_CurrentSubModuleList = new List<SubModuleLeftPlus_Model>();
        /// <summary>
        /// GUIDs of right-grid rows that failed a check; gridView1_RowCellStyle paints matching
        /// rows red. It is replaced with an empty list before each round of SubModuleListPortCheck
        /// and SubFSettingsCheck, because both only append to it.
        /// </summary>
        private List<string> m_ErrorSubModuleList = new List<string>();

        //Left GridView
        private string m_CurrentLeftSubModule = string.Empty;
        /// <summary>
        /// True while the left grid focuses a catalogue row rather than a group heading; the
        /// double-click handler adds a module only when it is set. m_CurrentLeftSubModule holds the
        /// ProductID of the last catalogue row focused, which btn_AddModule_Click uses.
        /// </summary>
        private bool isSubModule;
        // 當前所選擇右邊虛擬模組
        private int m_CurrentRightSubModuleIndex;

        #endregion

        #region   Local method

        /// <summary>
        /// Builds the designer controls only. IniGUID, IniModuleList and IniLanguage still have to
        /// run before the form is shown, since the load handler and the port combo handler use what
        /// they set.
        /// </summary>
        public FmSubModuleManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化表單程式
        /// </summary>
        private void fmSubModuleManager_Load(object sender, EventArgs e)
        {
            // Selecting Port 1 raises the combo's SelectedIndexChanged, which sets
            // CurrentSelectPortMode from Port 1's config and fills the left grid; the call below
            // then rebuilds that grid for the same mode.
            cbxCurrentPort.SelectedIndex = 0;
            IniLeftGridView();
            // Binds the rows loaded by IniModuleList and runs both checks straight away, so
            // children whose stored mode already disagrees with their port's configuration are
            // shown in red on opening.
            IniRightGridView();
        }

        /// <summary>
        /// 初始化左側GridView，已經把所有資訊存入表單方法中
        /// </summary>
        private void IniLeftGridView()
        {
            // Catalogue rows for the left grid. Here OrderID holds the group heading, not a
            // position: the designer groups the left view by the OrderID column sorted ascending,
            // so the numeric prefixes set the group order. Every ProductID must also be a
            // SubModuleCombineName name, because btn_Save_Click passes it to Enum.Parse.
            List<SubModuleLeftPlus_Model> leftSubModuleList = new List<SubModuleLeftPlus_Model>();
            // Each port mode gets its own catalogue. All three share the diagnostic and
            // error-information groups, while the I/O groups differ by mode and function code.
            if (CurrentSelectPortMode == PortMode.Master)
            {
                string groud1name = "01-Sub Module Diagnostic";
                // C-series features list the SubM_ diagnostic names and every other feature the
                // SubMS_ names. btn_AddModule_Click treats the two prefixes as separate kinds,
                // each allowed once in the right list.
                if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting)
                {
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Status_08Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Status_16Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Status_24Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Status_32Dev" });
                }
                else
                {
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubMS_Status_08Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubMS_Status_16Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubMS_Status_24Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubMS_Status_32Dev" });
                }
                // Polling time and the four control-output sizes use the same names for every
                // feature, so they sit outside the feature test.
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Polling_Time" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Control_Output_08Dev" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Control_Output_16Dev" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Control_Output_24Dev" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Control_Output_32Dev" });

                // Error-information entries follow the same feature split as the diagnostic
                // entries above, again in 8, 16, 24 and 32 device sizes.
                string groud2name = "02-Sub Module Error Information";
                if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting)
                {
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubM_ErrorInfo_08Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubM_ErrorInfo_16Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubM_ErrorInfo_24Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubM_ErrorInfo_32Dev" });
                }
                else
                {
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubMS_ErrorInfo_08Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubMS_ErrorInfo_16Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubMS_ErrorInfo_24Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubMS_ErrorInfo_32Dev" });
                };
                
                // Master bit reads step in 8-bit sizes from 8 to 128; the suffix after the size is
                // the function code named in the group heading, 01 here and 02 in the next group.
                string groud3name = "03-Sub Module I/O Read(FC 01) - Master";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_008Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_016Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_024Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_032Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_040Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_048Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_056Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_064Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_072Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_080Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_088Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_096Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_104Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_112Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_120Bits_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubM_Read_128Bits_01" });

                string groud4name = "04-Sub Module I/O Read(FC 02) - Master";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_008Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_016Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_024Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_032Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_040Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_048Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_056Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_064Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_072Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_080Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_088Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_096Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_104Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_112Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_120Bits_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubM_Read_128Bits_02" });

                // Master register reads come in 1 to 16 words, with suffix 03 here and 04 in the
                // next group.
                string groud5name = "05-Sub Module I/O Read(FC 03) - Master";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_01Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_02Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_03Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_04Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_05Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_06Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_07Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_08Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_09Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_10Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_11Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_12Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_13Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_14Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_15Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubM_Read_16Words_03" });

                string group6name = "06-Sub Module I/O Read(FC 04) - Master";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_01Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_02Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_03Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_04Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_05Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_06Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_07Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_08Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_09Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_10Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_11Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_12Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_13Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_14Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_15Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = group6name, ProductID = "SubM_Read_16Words_04" });

                // Single-write function codes offer one size each, while the FC 10 and FC 0F
                // groups below repeat the word and bit ranges of the reads.
                string groud7name = "07-Sub Module I/O Write(FC 05) - Master";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud7name, ProductID = "SubM_Write_016Bits_05" });

                string groud8name = "08-Sub Module I/O Write(FC 06) - Master";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud8name, ProductID = "SubM_Write_01Words_06" });

                string groud9name = "09-Sub Module I/O Write(FC 10) - Master";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_01Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_02Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_03Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_04Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_05Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_06Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_07Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_08Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_09Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_10Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_11Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_12Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_13Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_14Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_15Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubM_Write_16Words_10" });

                string groud10name = "10-Sub Module I/O Write(FC 0F) - Master";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_008Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_016Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_024Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_032Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_040Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_048Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_056Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_064Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_072Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_080Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_088Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_096Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_104Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_112Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_120Bits_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubM_Write_128Bits_0F" });

            }
            else if (CurrentSelectPortMode == PortMode.Slave)
            {
                string groud1name = "01-Sub Module Diagnostic";
                if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting)
                {
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Status_08Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Status_16Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Status_24Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Status_32Dev" });
                }
                else
                {
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubMS_Status_08Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubMS_Status_16Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubMS_Status_24Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubMS_Status_32Dev" });
                }
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Polling_Time" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Control_Output_08Dev" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Control_Output_16Dev" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Control_Output_24Dev" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Control_Output_32Dev" });

                string groud2name = "02-Sub Module Error Information";
                if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting)
                {
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubM_ErrorInfo_08Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubM_ErrorInfo_16Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubM_ErrorInfo_24Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubM_ErrorInfo_32Dev" });
                }
                else
                {
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubMS_ErrorInfo_08Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubMS_ErrorInfo_16Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubMS_ErrorInfo_24Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubMS_ErrorInfo_32Dev" });
                };

                // In slave mode the headings pair each function code with the opposite direction
                // to master: FC 01 to FC 04 appear as writes and FC 05, 06, 10 and 0F as reads.
                // Sizes double from 1 instead of stepping evenly, up to 128 bytes or 64 words.
                string groud3name = "03-Sub Module I/O Write(FC 01) - Slave";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubS_Write_001Bytes_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubS_Write_002Bytes_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubS_Write_004Bytes_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubS_Write_008Bytes_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubS_Write_016Bytes_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubS_Write_032Bytes_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubS_Write_064Bytes_01" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubS_Write_128Bytes_01" });

                string groud4name = "04-Sub Module I/O Write(FC 02) - Slave";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubS_Write_001Bytes_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubS_Write_002Bytes_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubS_Write_004Bytes_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubS_Write_008Bytes_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubS_Write_016Bytes_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubS_Write_032Bytes_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubS_Write_064Bytes_02" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubS_Write_128Bytes_02" });

                string groud5name = "05-Sub Module I/O Write(FC 03) - Slave";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubS_Write_001Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubS_Write_002Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubS_Write_004Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubS_Write_008Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubS_Write_016Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubS_Write_032Words_03" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud5name, ProductID = "SubS_Write_064Words_03" });

                string groud6name = "06-Sub Module I/O Write(FC 04) - Slave";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud6name, ProductID = "SubS_Write_001Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud6name, ProductID = "SubS_Write_002Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud6name, ProductID = "SubS_Write_004Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud6name, ProductID = "SubS_Write_008Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud6name, ProductID = "SubS_Write_016Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud6name, ProductID = "SubS_Write_032Words_04" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud6name, ProductID = "SubS_Write_064Words_04" });

                // FC 05 and FC 06 again offer one size each, and the FC 10 word sizes stop at 64
                // like the FC 03 and FC 04 groups.
                string groud7name = "07-Sub Module I/O Read(FC 05) - Slave";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud7name, ProductID = "SubS_Read_002Bytes_05" });

                string groud8name = "08-Sub Module I/O Read(FC 06) - Slave";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud8name, ProductID = "SubS_Read_001Words_06" });

                string groud9name = "09-Sub Module I/O Read(FC 10) - Slave";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubS_Read_001Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubS_Read_002Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubS_Read_004Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubS_Read_008Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubS_Read_016Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubS_Read_032Words_10" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud9name, ProductID = "SubS_Read_064Words_10" });

                string groud10name = "10-Sub Module I/O Read(FC 0F) - Slave";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubS_Read_001Bytes_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubS_Read_002Bytes_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubS_Read_004Bytes_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubS_Read_008Bytes_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubS_Read_016Bytes_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubS_Read_032Bytes_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubS_Read_064Bytes_0F" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud10name, ProductID = "SubS_Read_128Bytes_0F" });

            }
            else if (CurrentSelectPortMode == PortMode.FreePort)
            {
                string groud1name = "01-Sub Module Diagnostic";
                if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting)
                {
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Status_08Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Status_16Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Status_24Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Status_32Dev" });
                }
                else
                {
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubMS_Status_08Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubMS_Status_16Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubMS_Status_24Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubMS_Status_32Dev" });
                }
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Polling_Time" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Control_Output_08Dev" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Control_Output_16Dev" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Control_Output_24Dev" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubM_Control_Output_32Dev" });
                // Free-port mode adds SubF_Control_Status to the diagnostic group.
                // btn_AddModule_Click allows it once per port, and btn_Save_Click counts it as a
                // fixed 12 input and 4 output bytes.
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud1name, ProductID = "SubF_Control_Status" });

                string groud2name = "02-Sub Module Error Information";
                if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting)
                {
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubM_ErrorInfo_08Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubM_ErrorInfo_16Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubM_ErrorInfo_24Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubM_ErrorInfo_32Dev" });
                }
                else
                {
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubMS_ErrorInfo_08Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubMS_ErrorInfo_16Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubMS_ErrorInfo_24Dev" });
                    leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud2name, ProductID = "SubMS_ErrorInfo_32Dev" });
                };

                // Free-port I/O names carry no function code; reads and writes both come in word
                // sizes doubling from 1 to 64.
                string groud3name = "03-Sub Module I/O Read - Free Port";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubF_Read_001Words" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubF_Read_002Words" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubF_Read_004Words" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubF_Read_008Words" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubF_Read_016Words" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubF_Read_032Words" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud3name, ProductID = "SubF_Read_064Words" });

                string groud4name = "2-Sub Module I/O Write - Free Port";
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubF_Write_001Words" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubF_Write_002Words" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubF_Write_004Words" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubF_Write_008Words" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubF_Write_016Words" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubF_Write_032Words" });
                leftSubModuleList.Add(new SubModuleLeftPlus_Model { OrderID = groud4name, ProductID = "SubF_Write_064Words" });

            }

            // Binding a new list on every call replaces the previous mode's catalogue, and
            // ExpandAllGroups opens every heading so all entries show without clicking.
            ModuleProductInfoGrid.DataSource = leftSubModuleList;
            ModuleProductInfoGrid.Refresh();
            ModuleProductInfoGrid.RefreshDataSource();
            ModuleProductInfoGridView.RefreshData();
            ModuleProductInfoGridView.ExpandAllGroups();
        }

        /// <summary>
        /// Binds the right grid to m_CurrentSubModuleList and recomputes the error list; only the
        /// load handler calls it.
        /// </summary>
        private void IniRightGridView()
        {
            gridControl1.DataSource = m_CurrentSubModuleList;
            gridControl1.Refresh();
            gridControl1.RefreshDataSource();
            gridView1.RefreshData();
            gridView1.ExpandAllGroups();

            // Starting from an empty error list keeps GUIDs from an earlier round out, since both
            // checks only add to it.
            m_ErrorSubModuleList = new List<string>();
            SubModuleListPortCheck();
            SubFSettingsCheck();

        }

        /// <summary>
        /// Must precede IniModuleList, which filters the bus list by this ID, and IniLanguage,
        /// which looks the node up by it for the title.
        /// </summary>
        public void IniGUID(string guid)
        {
            GUID = guid;
        }

        public void IniModuleList(List<CSeriesBusChild> cSeriesBusChildList)
        {
            CurrentCSeriesBusChildList = cSeriesBusChildList;
            // FindAll keeps list order, so tempBus[0] is the coupler node only when it precedes
            // its children in the list, and Skip(1) then yields the children.
            List<CSeriesBusChild> tempBus = cSeriesBusChildList.FindAll(m => m.ID == GUID || m.ParentID == GUID);
            // An unknown GUID leaves tempBus empty, and indexing it throws
            // ArgumentOutOfRangeException.
            m_ModbusRTUModel = tempBus[0].CurrentModbusRTUModel;

            // FindIndex returns -1 for no match, which makes this 0; otherwise it is the index
            // just after the node, where btn_Save_Click will start inserting children.
            tempParentIndex = cSeriesBusChildList.FindIndex(x => x.ID == GUID) + 1;

            foreach (var item in tempBus.Skip(1).ToList())
            {
                // Each child becomes a right-grid row: GUID keeps its ID so btn_Save_Click can
                // reuse its stored model, OrderID takes its ModbusID, which the add and save code
                // later parse as a number, and Port and Mode come from the stored model that
                // SubModuleListPortCheck compares against the port config.
                m_CurrentSubModuleList.Add(new SubModuleLeftPlus_Model() { GUID = item.ID, OrderID = item.ModbusID, ProductID = item.Name, Port = item.CurrentSubModuleModel.SubModulePort, Mode = item.CurrentSubModuleModel.SubModuleMode });
            }
        }

        public void IniModuleList(List<GXSeriesBusChild> gxSeriesBusChildList)
        {
            CurrentGXSeriesBusChildList = gxSeriesBusChildList;
            // Same steps as the C-series overload, applied to the GX-series list and field.
            List<GXSeriesBusChild> tempBus = CurrentGXSeriesBusChildList.FindAll(m => m.ID == GUID || m.ParentID == GUID);
            m_ModbusRTUModel = tempBus[0].CurrentModbusRTUModel;

            tempParentIndex = CurrentGXSeriesBusChildList.FindIndex(x => x.ID == GUID) + 1;

            foreach (var item in tempBus.Skip(1).ToList())
            {
                m_CurrentSubModuleList.Add(new SubModuleLeftPlus_Model() { GUID = item.ID, OrderID = item.ModbusID, ProductID = item.Name, Port = item.CurrentSubModuleModel.SubModulePort, Mode = item.CurrentSubModuleModel.SubModuleMode });
            }
        }

        public void IniLanguage(Language_ENUM language)
        {
            // Both language models are obtained with an as-cast, so a provider returning another
            // type leaves the field null.
            tempLangModel = new LanguageSwitchService.ViewModels.CSeries.FormSubModuleManager_Info().DoLanguage(language) as FormSubModuleManagerInfo_Model;
            m_LocalMessageLangModel = new LanguageSwitchService.ViewModels.General.LocalMessage_Info().DoLanguage(language) as LocalMessage_Model;

            layoutControlItem9.Text = tempLangModel.CurrentSettingPort;

            // The title places the node's ModbusID between two localized fragments, looked up in
            // whichever bus list matches the feature, so IniModuleList must already have run.
            if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting)
            {
                this.Text = "GF2-SP01T " + tempLangModel.FormTitle_1 + CurrentCSeriesBusChildList.Find(m => m.ID == GUID).ModbusID + tempLangModel.FormTitle_2;
            }
            else
            {
                this.Text = "GX-CM111 " + tempLangModel.FormTitle_1 + CurrentGXSeriesBusChildList.Find(m => m.ID == GUID).ModbusID + tempLangModel.FormTitle_2;
            }

            // Group captions and button texts; the port combo handler later appends the port's
            // mode in brackets to LeftTitle.
            layoutControlGroup2.Text = tempLangModel.LeftTitle;
            layoutControlGroup3.Text = tempLangModel.RightTile;
            gridColumn2.Caption = tempLangModel.ModuleName;
            btn_AddModule.Text = tempLangModel.LeftAddModule;
            btn_Up.Text = tempLangModel.RightUp;
            btn_Down.Text = tempLangModel.RightDown;
            btn_Remove.Text = tempLangModel.RightRemove;
            btn_Clear.Text = tempLangModel.RightClear;
            btn_Save.Text = tempLangModel.Save;
        }

        #endregion

        #region   Action method

        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Returns early when a port config list exists but does not hold exactly three
            // entries, because the combo offers three ports and indexes the list directly by
            // SelectedIndex.
            if (m_ModbusRTUModel != null && m_ModbusRTUModel.ModbusRTUPortConfigList != null && m_ModbusRTUModel.ModbusRTUPortConfigList.Count != 3)
            {
                return;
            }

            //Set current Port Mode
            int? ModeNumber = m_ModbusRTUModel.ModbusRTUPortConfigList[cbxCurrentPort.SelectedIndex].Mode;
            // Mode values map 0 to Slave, 1 to Master and 2 to FreePort; any other value, null
            // included, keeps the previous mode but still rebuilds the left grid. Example:
            // selecting Port 2 reads ModbusRTUPortConfigList[1].
            if (ModeNumber == 0)
            {
                CurrentSelectPortMode = PortMode.Slave;
                layoutControlGroup2.Text = tempLangModel.LeftTitle + "(Slave)";
            }
            else if (ModeNumber == 1)
            {
                CurrentSelectPortMode = PortMode.Master;
                layoutControlGroup2.Text = tempLangModel.LeftTitle + "(Master)";
            }
            else if (ModeNumber == 2)
            {
                CurrentSelectPortMode = PortMode.FreePort;
                layoutControlGroup2.Text = tempLangModel.LeftTitle + "(Free Port)";
            }
            // Only the catalogue changes; rows already added for other ports stay in the right
            // list.
            IniLeftGridView();
        }

        /// <summary>
        /// 加入虛擬模組
        /// </summary>
        private void btn_AddModule_Click(object sender, EventArgs e)
        {
            // A new row starts at the end: OrderID is one past the current count and Port is the
            // combo index plus one, giving 1 to 3. GUID is not assigned here, and btn_Save_Click
            // builds a fresh model for every row whose GUID is null.
            SubModuleLeftPlus_Model newSubModule = new SubModuleLeftPlus_Model()
            {
                OrderID = (m_CurrentSubModuleList.Count + 1).ToString(),
                ProductID = m_CurrentLeftSubModule,
                Port = (byte)(cbxCurrentPort.SelectedIndex + 1),
            };

            // SubModuleDiagnostic/SubModuleErrorInfo/Polling_time/Control_Output, Port without value
            if (newSubModule.ProductID.Contains("SubM_Status") ||
                newSubModule.ProductID.Contains("SubMS_Status") ||
                newSubModule.ProductID.Contains("SubM_Polling_Time") ||
                newSubModule.ProductID.Contains("SubM_Control_Output") ||
                newSubModule.ProductID.Contains("SubM_ErrorInfo") ||
                newSubModule.ProductID.Contains("SubMS_ErrorInfo"))
            {
                // These kinds belong to no port, so the grid shows an empty Port cell and
                // SubModuleListPortCheck skips them.
                newSubModule.Port = null;
            }

            // SubModuleDiagnostic/SubModuleErrorInfo/Polling_time/Control_Output, only one device is adjustable
            if (m_CurrentSubModuleList.FindAll(m => (newSubModule.ProductID.Contains("SubM_Status") && m.ProductID.Contains("SubM_Status")) ||
                                                    (newSubModule.ProductID.Contains("SubMS_Status") && m.ProductID.Contains("SubMS_Status")) ||
                                                    (newSubModule.ProductID.Contains("SubM_Polling_Time") && m.ProductID.Contains("SubM_Polling_Time")) ||
                                                    (newSubModule.ProductID.Contains("SubM_Control_Output") && m.ProductID.Contains("SubM_Control_Output")) ||
                                                    (newSubModule.ProductID.Contains("SubM_ErrorInfo") && m.ProductID.Contains("SubM_ErrorInfo")) ||
                                                    (newSubModule.ProductID.Contains("SubMS_ErrorInfo") && m.ProductID.Contains("SubMS_ErrorInfo"))).Count != 0)
            {
                // Matching is by kind, not exact name: adding SubM_Status_16Dev while
                // SubM_Status_08Dev is present is refused, whereas SubM_Status and SubMS_Status
                // count as different kinds.
                DevExpress.XtraEditors.XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_55,
                                                           m_LocalMessageLangModel.MessageInfo_6,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Warning);
                return;
            }

            // Free Port Status Cnntrol only one device on one port
            if (newSubModule.ProductID.Contains("SubF_Control_Status") &&
                m_CurrentSubModuleList.FindAll(m => m.ProductID == newSubModule.ProductID && m.Port == newSubModule.Port).Count != 0)
            {
                // Compared by exact ProductID and port, so a second SubF_Control_Status on a
                // different port is accepted.
                DevExpress.XtraEditors.XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_74,
                                                           m_LocalMessageLangModel.MessageInfo_6,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Warning);
                return;
            }

            // Diagnostic need to before any module
            if (newSubModule.ProductID.Contains("SubM_Status") || newSubModule.ProductID.Contains("SubMS_Status"))
            {
                // Every existing row shifts down one place. OrderID must hold an integer string
                // here, or int.Parse throws FormatException.
                foreach (var item in m_CurrentSubModuleList)
                {
                    item.OrderID = (int.Parse(item.OrderID) + 1).ToString();

                    if (item.GUID != "")
                    {
                        item.OrderID = item.OrderID;
                    }
                }
                // Diagnostic rows always go to the front. Example: [Read 1, Write 2] plus
                // SubM_Status_08Dev gives [Status 1, Read 2, Write 3].
                newSubModule.OrderID = "1";
                m_CurrentSubModuleList.Insert(0, newSubModule);
            }
            // Polling time then after diagnostic and before control
            else if (newSubModule.ProductID.Contains("SubM_Polling_Time"))
            {
                // tempCount is the size of the status and error block, so the polling row lands
                // right after it and only rows outside that block are renumbered. Example: [Status
                // 1, Read 2, Write 3] gives tempCount 1, Read becomes 3, Write 4, and the new row
                // takes OrderID 2 at index 1.
                int tempCount = m_CurrentSubModuleList.FindAll(m => m.ProductID.Contains("SubM_Status") || m.ProductID.Contains("SubMS_Status") || m.ProductID.Contains("SubM_ErrorInfo") || m.ProductID.Contains("SubMS_ErrorInfo")).Count;
                foreach (var item in m_CurrentSubModuleList)
                {
                    if (!item.ProductID.Contains("SubM_Status") && !item.ProductID.Contains("SubMS_Status") && !item.ProductID.Contains("SubM_ErrorInfo") && !item.ProductID.Contains("SubMS_ErrorInfo"))
                    {
                        item.OrderID = (int.Parse(item.OrderID) + 1).ToString();

                        if (item.GUID != "")
                        {
                            item.OrderID = item.OrderID;
                        }
                    }

                }
                newSubModule.OrderID = (tempCount + 1).ToString();
                m_CurrentSubModuleList.Insert(tempCount, newSubModule);
            }
            // Control then after diagnostic and before any other modules
            else if (newSubModule.ProductID.Contains("SubM_Control_Output"))
            {
                // The insert point follows the status, error and polling rows, so together these
                // branches keep the leading block in the order status, error, polling, control.
                int tempCount = m_CurrentSubModuleList.FindAll(m => m.ProductID.Contains("SubM_Status") || m.ProductID.Contains("SubMS_Status") || m.ProductID.Contains("SubM_ErrorInfo") || m.ProductID.Contains("SubMS_ErrorInfo") || m.ProductID.Contains("SubM_Polling_Time")).Count;
                foreach (var item in m_CurrentSubModuleList)
                {
                    if (!item.ProductID.Contains("SubM_Status") && !item.ProductID.Contains("SubMS_Status") && !item.ProductID.Contains("SubM_ErrorInfo") && !item.ProductID.Contains("SubMS_ErrorInfo") && !item.ProductID.Contains("SubM_Polling_Time"))
                    {
                        item.OrderID = (int.Parse(item.OrderID) + 1).ToString();

                        if (item.GUID != "")
                        {
                            item.OrderID = item.OrderID;
                        }
                    }
                }
                newSubModule.OrderID = (tempCount + 1).ToString();
                m_CurrentSubModuleList.Insert(tempCount, newSubModule);
            }
            // ErrorInfo then after diagnostic
            else if (newSubModule.ProductID.Contains("SubM_ErrorInfo") || newSubModule.ProductID.Contains("SubMS_ErrorInfo"))
            {
                // Error rows go right after the status rows; with no status row tempCount is 0 and
                // the error row goes first, while polling, control and I/O rows all shift down.
                int tempCount = m_CurrentSubModuleList.FindAll(m => m.ProductID.Contains("SubM_Status") || m.ProductID.Contains("SubMS_Status")).Count;
                foreach (var item in m_CurrentSubModuleList)
                {
                    if (!item.ProductID.Contains("SubM_Status") && !item.ProductID.Contains("SubMS_Status"))
                    {
                        item.OrderID = (int.Parse(item.OrderID) + 1).ToString();

                        if (item.GUID != "")
                        {
                            item.OrderID = item.OrderID;
                        }
                    }

                }
                newSubModule.OrderID = (tempCount + 1).ToString();
                m_CurrentSubModuleList.Insert(tempCount, newSubModule);
            }
            else
            {
                // I/O entries and SubF_Control_Status are appended after everything, which keeps
                // the fixed block in front.
                m_CurrentSubModuleList.Add(newSubModule);
            }

            // The grid is rebound and refreshed so inserts made in place on the same list object
            // are shown.
            gridControl1.DataSource = m_CurrentSubModuleList;
            gridControl1.Refresh();
            gridControl1.RefreshDataSource();
            gridView1.RefreshData();
            gridView1.ExpandAllGroups();
            // Focus moves to the last row wherever the new row went; the focus event then updates
            // m_CurrentRightSubModuleIndex.
            gridView1.FocusedRowHandle = gridView1.GetRowHandle(gridView1.RowCount - 1);
        }

        /// <summary>
        /// 當前SubModule往上移動
        /// </summary>
        private void btn_Up_Click(object sender, EventArgs e)
        {
            // m_CurrentRightSubModuleIndex is the data-source index stored by
            // gridView1_FocusedRowChanged.
            if (m_CurrentSubModuleList.Count < 1) return;

            SubModuleLeftPlus_Model up = m_CurrentSubModuleList[m_CurrentRightSubModuleIndex];

            if (m_CurrentRightSubModuleIndex < 1) return;

            // Fixed-block entries refuse to move, and the test on the row above stops an I/O row
            // from entering that block. Example: in [Status, Polling, Read] with Read focused, the
            // row above is Polling, so the move is refused.
            if (up.ProductID.Contains("SubM_Status") || up.ProductID.Contains("SubMS_Status") || up.ProductID.Contains("SubM_ErrorInfo") || up.ProductID.Contains("SubMS_ErrorInfo") || up.ProductID.Contains("SubM_Polling_Time") || up.ProductID.Contains("SubM_Control_Output"))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_56,
                                                           m_LocalMessageLangModel.MessageInfo_6,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Warning);
                return;
            }

            SubModuleLeftPlus_Model down = m_CurrentSubModuleList[m_CurrentRightSubModuleIndex - 1];

            if (down.ProductID.Contains("SubM_Status") || down.ProductID.Contains("SubMS_Status") || down.ProductID.Contains("SubM_ErrorInfo") || down.ProductID.Contains("SubMS_ErrorInfo") || down.ProductID.Contains("SubM_Polling_Time") || down.ProductID.Contains("SubM_Control_Output"))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_56,
                                                           m_LocalMessageLangModel.MessageInfo_6,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Warning);
                return;
            }


            // Removing and re-inserting one slot earlier swaps the row with its upper neighbour;
            // OrderIDs are then renumbered 1 to n so they match positions again.
            m_CurrentSubModuleList.RemoveAt(m_CurrentRightSubModuleIndex);
            m_CurrentSubModuleList.Insert(m_CurrentRightSubModuleIndex - 1, up);

            for (int i = 0; i < m_CurrentSubModuleList.Count; i++)
            {
                m_CurrentSubModuleList[i].OrderID = Convert.ToString(i + 1);
            }

            gridControl1.DataSource = m_CurrentSubModuleList;
            gridControl1.Refresh();
            gridControl1.RefreshDataSource();
            gridView1.RefreshData();
            gridView1.ExpandAllGroups();
            // Focus follows the moved row to its new index.
            gridView1.FocusedRowHandle = gridView1.GetRowHandle(m_CurrentRightSubModuleIndex - 1);
        }

        /// <summary>
        /// 當前SubModule往下移動
        /// </summary>
        private void btn_Down_Click(object sender, EventArgs e)
        {
            // Nothing happens when the last row is focused or the list is empty.
            if (m_CurrentRightSubModuleIndex == m_CurrentSubModuleList.Count - 1) return;

            if (m_CurrentSubModuleList.Count == 0) return;

            SubModuleLeftPlus_Model down = m_CurrentSubModuleList[m_CurrentRightSubModuleIndex];

            // Only the focused row is tested against the fixed block here.
            if (down.ProductID.Contains("SubM_Status") || down.ProductID.Contains("SubMS_Status") || down.ProductID.Contains("SubM_ErrorInfo") || down.ProductID.Contains("SubMS_ErrorInfo") || down.ProductID.Contains("SubM_Polling_Time") || down.ProductID.Contains("SubM_Control_Output"))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_56,
                                                           m_LocalMessageLangModel.MessageInfo_6,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Warning);
                return;
            }

            // Swaps the row with the one below, then renumbers so each OrderID equals its position
            // plus one.
            m_CurrentSubModuleList.RemoveAt(m_CurrentRightSubModuleIndex);
            m_CurrentSubModuleList.Insert(m_CurrentRightSubModuleIndex + 1, down);

            for (int i = 0; i < m_CurrentSubModuleList.Count; i++)
            {
                m_CurrentSubModuleList[i].OrderID = Convert.ToString(i + 1);
            }

            gridControl1.DataSource = m_CurrentSubModuleList;
            gridControl1.Refresh();
            gridControl1.RefreshDataSource();
            gridView1.RefreshData();
            gridView1.ExpandAllGroups();
            // Focus follows the moved row down one place.
            gridView1.FocusedRowHandle = gridView1.GetRowHandle(m_CurrentRightSubModuleIndex + 1);
        }

        /// <summary>
        /// 移除當前SubModule
        /// </summary>
        private void btn_Remove_Click(object sender, EventArgs e)
        {
            if (m_CurrentSubModuleList.Count < 1) return;

            // lastFlag records whether the last row is being removed, so focus can move to the new
            // last row instead of an index past the end.
            bool lastFlag = false;

            if (m_CurrentRightSubModuleIndex == m_CurrentSubModuleList.Count - 1)
            {
                lastFlag = true;
            }

            string guid = m_CurrentSubModuleList[m_CurrentRightSubModuleIndex].OrderID;

            m_CurrentSubModuleList.RemoveAt(m_CurrentRightSubModuleIndex);

            m_ErrorSubModuleList.Remove(guid);

            // Renumbering closes the gap left by the removed row. Example: removing row 2 of four
            // turns OrderIDs 1, 3, 4 into 1, 2, 3.
            for (int i = 0; i < m_CurrentSubModuleList.Count; i++)
            {
                m_CurrentSubModuleList[i].OrderID = Convert.ToString(i + 1);
            }

            gridControl1.DataSource = m_CurrentSubModuleList;
            gridControl1.Refresh();
            gridControl1.RefreshDataSource();
            gridView1.RefreshData();
            gridView1.ExpandAllGroups();
            if (lastFlag)
            {
                gridView1.FocusedRowHandle = gridView1.GetRowHandle(m_CurrentSubModuleList.Count - 1);
            }
            else
            {
                // The same index now holds the row that followed the removed one.
                gridView1.FocusedRowHandle = gridView1.GetRowHandle(m_CurrentRightSubModuleIndex);
            }

            // Both checks run again because removing a row can clear a conflict, such as the
            // second SubF_Control_Status on one port.
            m_ErrorSubModuleList = new List<string>();
            SubModuleListPortCheck();
            SubFSettingsCheck();

        }

        /// <summary>
        /// 清空所有SubModule
        /// </summary>
        private void btn_Clear_Click(object sender, EventArgs e)
        {
            // Both lists are cleared in place, so the grid keeps the same list object as its
            // source and the next add starts the fixed block over.
            m_CurrentSubModuleList.Clear();
            m_ErrorSubModuleList.Clear();
            gridControl1.DataSource = m_CurrentSubModuleList;
            gridControl1.Refresh();
            gridControl1.RefreshDataSource();
            gridView1.RefreshData();
            gridView1.ExpandAllGroups();
        }

        /// <summary>
        /// 検査虛擬模組數量
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Works on a copy: the bus list for the active feature is round-tripped through JSON,
            // and nothing is handed to FmMain until every blocking check passes and the copy is
            // assigned at the end.
            List<CSeriesBusChild> cSeriesBusChildList = new List<CSeriesBusChild>();//for CSeries
            List<GXSeriesBusChild> gxSeriesBusChildList = new List<GXSeriesBusChild>();//for GXSeries

            int nowSubModule = 0;

            if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting)
            {
                // ObjectCreationHandling.Replace makes deserialization build fresh collections
                // instead of adding to ones a constructor already filled, and
                // ReferenceLoopHandling.Ignore drops references that would loop back during
                // serialization.
                cSeriesBusChildList = JsonConvert.DeserializeObject<List<CSeriesBusChild>>(JsonConvert.SerializeObject(CurrentCSeriesBusChildList,
                                                                                             new JsonSerializerSettings
                                                                                             {
                                                                                                 ObjectCreationHandling = ObjectCreationHandling.Replace,
                                                                                                 ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                                                                                             }),
                                                                                             new JsonSerializerSettings
                                                                                             {
                                                                                                 ObjectCreationHandling = ObjectCreationHandling.Replace,
                                                                                                 ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                                                                                             }
                                                                                            );

                // The node's current children leave the copy; the whole right list is re-inserted
                // below, so rows removed in the dialog simply stay out.
                cSeriesBusChildList.RemoveAll(m => m.ParentID == GUID);

                // The remaining entries less one are later added to the right-list row count and
                // checked against 64. Example: 40 entries left give 39, and with 26 rows the total
                // 65 is refused.
                nowSubModule = cSeriesBusChildList.Count - 1;//本機身SubModule數量
            }
            else
            {
                gxSeriesBusChildList = JsonConvert.DeserializeObject<List<GXSeriesBusChild>>(JsonConvert.SerializeObject(CurrentGXSeriesBusChildList,
                                                                                             new JsonSerializerSettings
                                                                                             {
                                                                                                 ObjectCreationHandling = ObjectCreationHandling.Replace,
                                                                                                 ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                                                                                             }),
                                                                                             new JsonSerializerSettings
                                                                                             {
                                                                                                 ObjectCreationHandling = ObjectCreationHandling.Replace,
                                                                                                 ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                                                                                             }
                                                                                            );

                // GX-series counterpart of the removal and count above.
                gxSeriesBusChildList.RemoveAll(m => m.ParentID == GUID);

                nowSubModule = gxSeriesBusChildList.Count - 1;//本機身SubModule數量
            }

            //初始化錯誤SubModule列表
            m_ErrorSubModuleList = new List<string>();

            //PortSetting check step
            if (!SubModuleListPortCheck())
            {
                // Reached when any row is an unknown sub-module or its stored mode differs from
                // its port's configured mode; the error list now names those rows for the red
                // highlighting.
                DevExpress.XtraEditors.XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_60,
                                                           m_LocalMessageLangModel.MessageInfo_6,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Warning);
                return;
            }
            if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting)
            {
                // The per-port flags just computed are copied onto the node in the working copy,
                // so the saved node carries them; after a passing check all three are true.
                cSeriesBusChildList.Find(m => m.ID == GUID).CurrentModbusRTUModel.IsPortSettingsCorrect = m_ModbusRTUModel.IsPortSettingsCorrect;
            }
            else
            {
                gxSeriesBusChildList.Find(m => m.ID == GUID).CurrentModbusRTUModel.IsPortSettingsCorrect = m_ModbusRTUModel.IsPortSettingsCorrect;
            }

            if (!SubFSettingsCheck())
            {
                // Reached when a free-port port holds more than one SubF_Control_Status row.
                DevExpress.XtraEditors.XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_74,
                                                           m_LocalMessageLangModel.MessageInfo_6,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Warning);
                return;
            }

            if (m_CurrentSubModuleList.Count > 32)
            {
                // At most 32 rows per node, checked separately from the bus-wide total below.
                DevExpress.XtraEditors.XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_80,
                                                           m_LocalMessageLangModel.MessageInfo_6,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Warning);
                return;
            }

            //模組數量上限檢查
            int SUMModule = nowSubModule + m_CurrentSubModuleList.Count;
            if (SUMModule > 64)
            {
                // SUMModule joins the rest of the bus to this node's rows, and the total is shown
                // after the message text.
                DevExpress.XtraEditors.XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_83 + SUMModule.ToString(),
                                                           m_LocalMessageLangModel.MessageInfo_6,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Warning);
                return;
            }

            //I/O byte上限檢查
            int inputBytes = 0;
            // Per-direction byte totals for this node's rows alone.
            int outputBytes = 0;

            for (int i = 0; i < m_CurrentSubModuleList.Count; i++)
            {
                // Each row's rule entry is looked up by its ProductID; Enum.Parse throws
                // ArgumentException for a name that is not a SubModuleCombineName member.
                SubModuleRules_Model currentSubModuleInfo = SubModuleRules_Info.GetSubModuleRulesInfo((SubModuleCombineName)Enum.Parse(typeof(SubModuleCombineName), m_CurrentSubModuleList[i].ProductID), FmMain.CurrentFeature);

                // The order of tests matters. Status, polling, error and any name containing Read
                // count as input; control output and any name containing Write count as output;
                // SubF_Control_Status matches neither and adds a fixed 12 input and 4 output bytes
                // instead of its ByteCount. Names matching none of these add nothing.
                if (currentSubModuleInfo.SubModuleName.Contains("SubM_Status") ||
                    currentSubModuleInfo.SubModuleName.Contains("SubMS_Status") ||
                    currentSubModuleInfo.SubModuleName.Contains("SubM_Polling_Time") ||
                    currentSubModuleInfo.SubModuleName.Contains("SubM_ErrorInfo") ||
                    currentSubModuleInfo.SubModuleName.Contains("SubMS_ErrorInfo") ||
                    currentSubModuleInfo.SubModuleName.Contains("Read"))
                {
                    inputBytes += currentSubModuleInfo.ByteCount;
                }
                else if (currentSubModuleInfo.SubModuleName.Contains("SubM_Control_Output") ||
                         currentSubModuleInfo.SubModuleName.Contains("Write"))
                {
                    outputBytes += currentSubModuleInfo.ByteCount;
                }
                else if (currentSubModuleInfo.SubModuleName.Contains("SubF_Control_Status"))
                {
                    inputBytes += 12;
                    outputBytes += 4;
                }


            }
            // Either direction above 1024 bytes for this node blocks the save; rows totalling
            // exactly 1024 input bytes pass, while 1025 are refused.
            if (inputBytes > 1024 || outputBytes > 1024)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_81,
                                                           m_LocalMessageLangModel.MessageInfo_6,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Warning);
                return;
            }

            //上一個Module byte計算
            (int preInput, int preOutput) preByte;
            if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting)
            {
                // CalByteTotal runs on the copy after this node's children were removed, so
                // preByte covers the rest of the bus and the new rows are added on top without
                // being counted twice.
                preByte = SubModuleRules_Info.CalByteTotal(cSeriesBusChildList);
            }
            else
            {
                preByte = SubModuleRules_Info.CalByteTotal(gxSeriesBusChildList);
            }

            int inputByteTotal = preByte.preInput + inputBytes;
            int outputByteTotal = preByte.preOutput + outputBytes;

            //GF2-C003T提醒
            if (FmMain.CurrentOnlineCouplerName == "GF2-C003T" || FmMain.CurrentOnlineCouplerName.Contains("GX-CL130"))
            {
                // The coupler-specific limits only warn: the box is shown and the save goes on.
                // Each direction is labelled on its own, MessageInfo_87 when over the limit and
                // MessageInfo_86 otherwise, so one message can report one side over and the other
                // within.
                string inputByteResult = inputByteTotal > 496 ? m_LocalMessageLangModel.MessageInfo_87 : m_LocalMessageLangModel.MessageInfo_86;
                string outputByteResult = outputByteTotal > 496 ? m_LocalMessageLangModel.MessageInfo_87 : m_LocalMessageLangModel.MessageInfo_86;

                if (inputByteTotal > 496 || outputByteTotal > 496)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show($"{m_LocalMessageLangModel.MessageInfo_84}{inputByteTotal}/496 Bytes {inputByteResult}\n" +
                                                               $"{m_LocalMessageLangModel.MessageInfo_85}{outputByteTotal}/496 Bytes {outputByteResult}\n" +
                                                               $"{m_LocalMessageLangModel.MessageInfo_88}",
                                                               m_LocalMessageLangModel.MessageInfo_6,
                                                               MessageBoxButtons.OK,
                                                               MessageBoxIcon.Warning);
                }
            }
            //GF2-C002T提醒
            else if (FmMain.CurrentOnlineCouplerName == "GF2-C002T" || FmMain.CurrentOnlineCouplerName.Contains("GX-CL120"))
            {
                // Example: input 520 and output 300 against this 512-byte limit show 520/512 with
                // MessageInfo_87 and 300/512 with MessageInfo_86.
                string inputByteResult = inputByteTotal > 512 ? m_LocalMessageLangModel.MessageInfo_87 : m_LocalMessageLangModel.MessageInfo_86;
                string outputByteResult = outputByteTotal > 512 ? m_LocalMessageLangModel.MessageInfo_87 : m_LocalMessageLangModel.MessageInfo_86;

                if (inputByteTotal > 512 || outputByteTotal > 512)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show($"{m_LocalMessageLangModel.MessageInfo_84}{inputByteTotal}/512 Bytes {inputByteResult}\n" +
                                                               $"{m_LocalMessageLangModel.MessageInfo_85}{outputByteTotal}/512 Bytes {outputByteResult}\n" +
                                                               $"{m_LocalMessageLangModel.MessageInfo_88}",
                                                               m_LocalMessageLangModel.MessageInfo_6,
                                                               MessageBoxButtons.OK,
                                                               MessageBoxIcon.Warning);
                }
            }
            //GF2-C001T、GF2-C004T提醒
            else if (FmMain.CurrentOnlineCouplerName == "GF2-C001T" || FmMain.CurrentOnlineCouplerName.Contains("GX-CL140") || FmMain.CurrentOnlineCouplerName == "GF2-C004T" || FmMain.CurrentOnlineCouplerName.Contains("GX-CL110"))
            {
                // This 1024-byte warning uses the bus-wide total, whereas the blocking check above
                // used this node's bytes alone.
                string inputByteResult = inputByteTotal > 1024 ? m_LocalMessageLangModel.MessageInfo_87 : m_LocalMessageLangModel.MessageInfo_86;
                string outputByteResult = outputByteTotal > 1024 ? m_LocalMessageLangModel.MessageInfo_87 : m_LocalMessageLangModel.MessageInfo_86;

                if (inputByteTotal > 1024 || outputByteTotal > 1024)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show($"{m_LocalMessageLangModel.MessageInfo_84}{inputByteTotal}/1024 Bytes {inputByteResult}\n" +
                                                               $"{m_LocalMessageLangModel.MessageInfo_85}{outputByteTotal}/1024 Bytes {outputByteResult}\n" +
                                                               $"{m_LocalMessageLangModel.MessageInfo_88}",
                                                               m_LocalMessageLangModel.MessageInfo_6,
                                                               MessageBoxButtons.OK,
                                                               MessageBoxIcon.Warning);
                }
            }
            else if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL150"))
            {
                // A coupler name that matches none of these branches gets no warning at all.
                string inputByteResult = inputByteTotal > 288 ? m_LocalMessageLangModel.MessageInfo_87 : m_LocalMessageLangModel.MessageInfo_86;
                string outputByteResult = outputByteTotal > 288 ? m_LocalMessageLangModel.MessageInfo_87 : m_LocalMessageLangModel.MessageInfo_86;

                if (inputByteTotal > 288 || outputByteTotal > 288)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show($"{m_LocalMessageLangModel.MessageInfo_84}{inputByteTotal}/288 Bytes {inputByteResult}\n" +
                                                               $"{m_LocalMessageLangModel.MessageInfo_85}{outputByteTotal}/288 Bytes {outputByteResult}\n" +
                                                               $"{m_LocalMessageLangModel.MessageInfo_88}",
                                                               m_LocalMessageLangModel.MessageInfo_6,
                                                               MessageBoxButtons.OK,
                                                               MessageBoxIcon.Warning);
                }
            }

            #region NewModule覆蓋
            // Start values written into every new master row, and the address into every new slave
            // row; the loop does not change them.
            int tempAddress = 0;
            int tempModbusID = 1;
            // Walks the right list in order and inserts each row at tempParentIndex, so the
            // children follow the node in grid order and each entry's ModbusID and SubModuleIndex
            // equal the row's OrderID.
            for (int i = 0; i < m_CurrentSubModuleList.Count; i++)
            {
                Fentavex.idesigner.Models.Modules.SubModule_Model newModule = new Fentavex.idesigner.Models.Modules.SubModule_Model();
                SubModuleRules_Model newModuleInfo = SubModuleRules_Info.GetSubModuleRulesInfo((SubModuleCombineName)Enum.Parse(typeof(SubModuleCombineName), m_CurrentSubModuleList[i].ProductID), FmMain.CurrentFeature);

                // 表示為物件原有的模組，將自身模組的參數帶入方式，本體模組不用加入，未來新增時，不要遺忘此參數。
                if (m_CurrentSubModuleList[i].GUID != null)
                {
                    // Loaded rows keep their stored sub-module model, found in the original bus
                    // list by ID; only SubModuleIndex is updated to the row's current position,
                    // and the entry keeps its ID.
                    if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting)
                    {
                        newModule = CurrentCSeriesBusChildList.Find(x => x.ID == m_CurrentSubModuleList[i].GUID).CurrentSubModuleModel;
                        // byte.Parse accepts 0 to 255; the 32-row check above keeps OrderID at 32
                        // or less.
                        newModule.SubModuleIndex = byte.Parse(m_CurrentSubModuleList[i].OrderID);
                        cSeriesBusChildList.Insert(tempParentIndex++, new CSeriesBusChild()
                        {
                            ID = m_CurrentSubModuleList[i].GUID,
                            ParentID = GUID,
                            Name = m_CurrentSubModuleList[i].ProductID,
                            ModbusID = m_CurrentSubModuleList[i].OrderID,
                            CurrentSubModuleModel = newModule
                        });
                    }
                    else
                    {
                        newModule = CurrentGXSeriesBusChildList.Find(x => x.ID == m_CurrentSubModuleList[i].GUID).CurrentSubModuleModel;
                        newModule.SubModuleIndex = byte.Parse(m_CurrentSubModuleList[i].OrderID);
                        gxSeriesBusChildList.Insert(tempParentIndex++, new GXSeriesBusChild()
                        {
                            ID = m_CurrentSubModuleList[i].GUID,
                            ParentID = GUID,
                            Name = m_CurrentSubModuleList[i].ProductID,
                            ModbusID = m_CurrentSubModuleList[i].OrderID,
                            CurrentSubModuleModel = newModule
                        });
                    }

                }
                // 建立新模組
                else
                {
                    // The fixed-block names are tested first because SubM_Status, SubMS_Status and
                    // the other diagnostic names also contain "SubM" and would otherwise fall into
                    // the master branch.
                    string myProductName = m_CurrentSubModuleList[i].ProductID;
                    if (myProductName.Contains("SubM_Status") || myProductName.Contains("SubMS_Status") || myProductName.Contains("SubM_Polling_Time") || myProductName.Contains("SubM_Control_Output") || myProductName.Contains("SubM_ErrorInfo") || myProductName.Contains("SubMS_ErrorInfo"))
                    {
                        // Diagnostic-type rows have no port, function code, address or size, so
                        // all of those fields are zero.
                        newModule = new Fentavex.idesigner.Models.Modules.SubModule_Model()
                        {
                            ModuleName = myProductName,
                            SubModuleIndex = Convert.ToByte(m_CurrentSubModuleList[i].OrderID),
                            SubModuleType = newModuleInfo.Type,
                            SubModuleModbusID = 0,
                            SubModuleFunctionCode = 0,
                            SubModuleAddress = 0,
                            SubModuleSize = 0,
                            SubModuleByteSwap = 0,
                            SubModulePort = 0,
                            SubModuleMode = 0,
                            SubModuleDelayTime = 0
                        };

                    }
                    else if (myProductName.Contains("SubM"))
                    {
                        // Master rows take function code and size from the rule entry and
                        // SubModuleMode 1, the same value that marks a master port. Convert.ToByte
                        // throws OverflowException when the rule Size exceeds 255.
                        newModule = new Fentavex.idesigner.Models.Modules.SubModule_Model()
                        {
                            ModuleName = myProductName,
                            SubModuleIndex = Convert.ToByte(m_CurrentSubModuleList[i].OrderID),
                            SubModuleType = newModuleInfo.Type,
                            SubModuleModbusID = Convert.ToByte(tempModbusID),
                            SubModuleFunctionCode = newModuleInfo.FunctionCode,
                            SubModuleAddress = Convert.ToUInt16(tempAddress),
                            SubModuleSize = (ushort)Convert.ToByte(newModuleInfo.Size),
                            SubModulePort = Convert.ToByte(m_CurrentSubModuleList[i].Port),
                            SubModuleByteSwap = 0,
                            SubModuleMode = 1,
                            SubModuleDelayTime = 0
                        };

                    }
                    else if (myProductName.Contains("SubS"))
                    {
                        // Slave rows carry Modbus ID 0 and SubModuleMode 0, the same value that
                        // marks a slave port.
                        newModule = new Fentavex.idesigner.Models.Modules.SubModule_Model()
                        {
                            ModuleName = myProductName,
                            SubModuleIndex = Convert.ToByte(m_CurrentSubModuleList[i].OrderID),
                            SubModuleType = newModuleInfo.Type,
                            SubModuleModbusID = 0,
                            SubModuleFunctionCode = newModuleInfo.FunctionCode,
                            SubModuleAddress = Convert.ToUInt16(tempAddress),
                            SubModuleSize = (ushort)Convert.ToByte(newModuleInfo.Size),
                            SubModulePort = Convert.ToByte(m_CurrentSubModuleList[i].Port),
                            SubModuleByteSwap = 0,
                            SubModuleMode = 0,
                            SubModuleDelayTime = 0
                        };

                    }
                    else if (myProductName.Contains("SubF"))
                    {
                        // Free-port rows, SubF_Control_Status included, have no function code or
                        // address and use SubModuleMode 2, the free-port value.
                        newModule = new Fentavex.idesigner.Models.Modules.SubModule_Model()
                        {
                            ModuleName = myProductName,
                            SubModuleIndex = Convert.ToByte(m_CurrentSubModuleList[i].OrderID),
                            SubModuleType = newModuleInfo.Type,
                            SubModuleModbusID = 0,
                            SubModuleFunctionCode = 0,
                            SubModuleAddress = 0,
                            SubModuleSize = (ushort)Convert.ToByte(newModuleInfo.Size),
                            SubModulePort = Convert.ToByte(m_CurrentSubModuleList[i].Port),
                            SubModuleByteSwap = 0,
                            SubModuleMode = 2,
                            SubModuleDelayTime = 0
                        };

                    }
                    // Each new entry gets a fresh ID in the "N" format, 32 hex digits without
                    // hyphens; its ModbusID string is the row's OrderID.
                    if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting)
                    {
                        cSeriesBusChildList.Insert(tempParentIndex++, new CSeriesBusChild()
                        {
                            ID = Guid.NewGuid().ToString("N"),
                            ParentID = GUID,
                            Name = m_CurrentSubModuleList[i].ProductID,
                            ModbusID = m_CurrentSubModuleList[i].OrderID,
                            CurrentSubModuleModel = newModule
                        });
                    }
                    else
                    {
                        gxSeriesBusChildList.Insert(tempParentIndex++, new GXSeriesBusChild()
                        {
                            ID = Guid.NewGuid().ToString("N"),
                            ParentID = GUID,
                            Name = m_CurrentSubModuleList[i].ProductID,
                            ModbusID = m_CurrentSubModuleList[i].OrderID,
                            CurrentSubModuleModel = newModule
                        });
                    }


                }
            }
            #endregion

            // The copy replaces the child list of the first bus for the active feature; a feature
            // outside these four leaves FmMain untouched but the dialog still closes with OK.
            if (FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting)
            {
                FmMain.m_CSeriesOnlineBus[0].CSeriesBusChildList = cSeriesBusChildList;
            }
            else if (FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting)
            {
                FmMain.m_CSeriesProjectBus[0].CSeriesBusChildList = cSeriesBusChildList;
            }
            else if (FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting)
            {
                FmMain.m_GXSeriesOnlineBus[0].GXSeriesBusChildList = gxSeriesBusChildList;
            }
            else if (FmMain.CurrentFeature == Feature_ENUM.GXSeriesProjectSetting)
            {
                FmMain.m_GXSeriesProjectBus[0].GXSeriesBusChildList = gxSeriesBusChildList;
            }

            // OK tells the caller the bus list was replaced; the closing handler keeps a result
            // that is already set.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 左側產品列表，行改變時，右側會發生的事情
        /// </summary>
        private void ModuleProductInfoGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Group heading rows have no ProductID value, so focusing one disables the add button
            // and clears isSubModule, while m_CurrentLeftSubModule keeps the last catalogue row.
            if (ModuleProductInfoGridView.GetRowCellValue(e.FocusedRowHandle, "ProductID") == null)
            {
                isSubModule = false;
                btn_AddModule.Enabled = false;
                return;
            }
            else
            {
                btn_AddModule.Enabled = true;
            }

            isSubModule = true;
            m_CurrentLeftSubModule = ModuleProductInfoGridView.GetRowCellValue(e.FocusedRowHandle, "ProductID").ToString();
        }

        /// <summary>
        /// 右邊顯示格局改變時，右側會發生的事情
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // A focus change to a row without a ProductID leaves the stored index unchanged;
            // otherwise the focused row's position in m_CurrentSubModuleList is kept for the move
            // and remove buttons.
            if (gridView1.GetRowCellValue(e.FocusedRowHandle, "ProductID") == null)
            {
                return;
            }
            m_CurrentRightSubModuleIndex = gridView1.GetFocusedDataSourceRowIndex();
        }

        /// <summary>
        /// 右邊顯示格局改變時，遍歷列表，若是在錯誤列表中的模組，則會改成紅色
        /// </summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Each cell's row is matched by its hidden GUID column against the error list, and a
            // match turns the text red.
            string rowIndex = (string)(sender as GridView).GetRowCellValue(e.RowHandle, "GUID");

            for (int i = 0; i < m_ErrorSubModuleList.Count; i++)
            {
                if (rowIndex == m_ErrorSubModuleList[i])
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Double-clicking a catalogue row adds it exactly as the button does; double-clicks on
        /// group headings do nothing.
        /// </summary>
        private void ModuleProductInfoGridView_DoubleClick(object sender, EventArgs e)
        {
            if (isSubModule)
            {
                btn_AddModule_Click(sender, e);
            }
        }

        /// <summary>
        /// When the user closes the window without saving, the result becomes Cancel so the caller
        /// can tell it from a save; btn_Save_Click sets OK before calling Close.
        /// </summary>
        private void fmCSeriesOnlineSubModuleManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (this.DialogResult == DialogResult.None)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
        }

        private bool SubModuleListPortCheck()
        {
            bool flag = true;

            // All three ports start as correct on every run, and a port is marked false as soon as
            // one row on it mismatches.
            m_ModbusRTUModel.IsPortSettingsCorrect = new List<bool>() { true, true, true };

            for (int i = 0; i < m_CurrentSubModuleList.Count; i++)
            {
                SubModuleLeftPlus_Model currentModel = m_CurrentSubModuleList[i];

                // Rows whose name marks an unknown sub-module always fail.
                if (currentModel.ProductID.Contains("Unknow Sub Module"))
                {
                    m_ErrorSubModuleList.Add(m_CurrentSubModuleList[i].GUID);
                    flag = false;
                }
                else if (currentModel.ProductID.Contains("SubM_Status") ||
                         currentModel.ProductID.Contains("SubMS_Status") ||
                         currentModel.ProductID.Contains("SubM_Polling_Time") ||
                         currentModel.ProductID.Contains("SubM_Control_Output") ||
                         currentModel.ProductID.Contains("SubM_ErrorInfo") ||
                         currentModel.ProductID.Contains("SubMS_ErrorInfo"))
                {

                }
                else
                {
                    // Port is 1-based, so Port 3 reads ModbusRTUPortConfigList[2]. Example: a row
                    // stored as master (Mode 1) on Port 2 fails once Port 2 is configured as free
                    // port (Mode 2). Rows lacking a Port or Mode are not checked.
                    byte? CurrentSubModulePort = m_CurrentSubModuleList[i].Port;
                    byte? CurrentSubModuleMode = m_CurrentSubModuleList[i].Mode;

                    if (CurrentSubModulePort != null && CurrentSubModuleMode != null)
                    {
                        if (m_ModbusRTUModel.ModbusRTUPortConfigList[(int)CurrentSubModulePort - 1].Mode != (int)CurrentSubModuleMode)
                        {
                            m_ErrorSubModuleList.Add(m_CurrentSubModuleList[i].GUID);
                            m_ModbusRTUModel.IsPortSettingsCorrect[(int)CurrentSubModulePort - 1] = false;
                            flag = false;
                        }
                    }
                }
            }
            return flag;
        }

        private bool SubFSettingsCheck()
        {
            bool flag = true;
            List<string> tempFreePortError = new List<string>();

            // Reset to true on each run and set false on the first conflict found.
            m_ModbusRTUModel.IsSubFSettingsCorrect = true;

            List<SubModuleLeftPlus_Model> CurrentSubControlStatus = m_CurrentSubModuleList.FindAll(m => m.ProductID.Contains("SubF_Control_Status"));
            // Only ports configured as free port (Mode 2) are inspected.
            List<ModbusRTUPortConfig_Model> CurrentFreePortModeList = m_ModbusRTUModel.ModbusRTUPortConfigList.FindAll(m => m.Mode == 2);

            for (int i = 0; i < CurrentFreePortModeList.Count; i++)
            {
                // Control-status rows are grouped by port, and a group of more than one on a
                // free-port port is a conflict that clears IsSubFSettingsCorrect and makes the
                // method return false.
                List<SubModuleLeftPlus_Model> ErrorList = CurrentSubControlStatus.FindAll(m => m.Port == CurrentFreePortModeList[i].Port);

                if (ErrorList.Count > 1)
                {
                    for (int j = 0; j < ErrorList.Count; j++)
                    {
                        if (tempFreePortError.IndexOf(m => m.Contains(ErrorList[j].GUID)) != 0)
                        {
                            tempFreePortError.Add(ErrorList[j].GUID);
                            m_ModbusRTUModel.IsSubFSettingsCorrect = false;
                            flag = false;
                        }
                    }
                }
            }

            // GUIDs are merged into m_ErrorSubModuleList without duplicates, since the port check
            // may already have listed the same rows.
            foreach (var item in tempFreePortError)
            {
                if (!m_ErrorSubModuleList.Contains(item))
                {
                    m_ErrorSubModuleList.Add(item);
                }
            }

            return flag;
        }
        #endregion
    }
}
