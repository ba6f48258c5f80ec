using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.Module;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.LanguageSwitchService.ViewModels.Module;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.TagInfoService.Models;
using System;
using DevExpress.XtraGrid;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    internal class MSeries_Gateway : DevExpress.XtraEditors.XtraUserControl, IModuleCompareControl
    {
        private Gateway_Model m_Gateway_Model = null;
        private i_Designer.Service.ModuleFeatureManagerService.Models.FeatureSupportResult_Model m_FeatureSupportResult_Model;
        private bool ModuleImportMode;

        private List<ModuleGridView_Model<GatewayIndex>> m_OnlineGridData = new List<ModuleGridView_Model<GatewayIndex>>();
        private List<TagInfo_Model> m_TagInfo = new List<TagInfo_Model>();
        private GatewayInfo_Model m_LanguageModel;

        private RepositoryItemTextEdit repoCommonText = new RepositoryItemTextEdit();
        private RepositoryItemComboBox repoModeTypeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoBaudRateCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoParityCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoStopBitsCombo = new RepositoryItemComboBox();
        private RepositoryItemSpinEdit repoCommonSpin = new RepositoryItemSpinEdit();

        private Color defaultTextColor = Color.FromArgb(255, 79, 79, 79);

        public MSeries_Gateway()
        {
            InitializeComponent();
        }

        private void GatewayPlus_Load(object sender, EventArgs e)
        {
            ModuleProductInfoGridView.CustomRowCellEditForEditing += ModuleProductInfoGridView_CustomRowCellEditForEditing;
            ModuleProductInfoGridView.CellValueChanged += ModuleProductInfoGridView_CellValueChanged;
            ModuleProductInfoGridView.ShowingEditor += ModuleProductInfoGridView_ShowingEditor;
            ModuleProductInfoGridView.RowStyle += ModuleProductInfoGridView_RowStyle;
            if (!ModuleImportMode)
            {
                ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_RowCellStyle;
            }
            InitRepositoryItems();
        }

        public void InitializeInfo(object model)
        {
            if (model is Gateway_Model Gateway_Model)
            {
                m_Gateway_Model = Gateway_Model;
            }
        }

        public void InitializeFeatureSupportStatus(FeatureSupportResult_Model featureSupportResult_Model)
        {
            m_FeatureSupportResult_Model = featureSupportResult_Model;
        }

        public void InitializeTagInfo(List<TagInfo_Model> tagInfo_Model)
        {
            m_TagInfo = tagInfo_Model;
        }

        public void IniModuleImportMode()
        {
            ModuleImportMode = true;
        }

        public void IniLanguage(Language_ENUM language_ENUM)
        {
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.PostEditor();
                ModuleProductInfoGridView.UpdateCurrentRow();
            }

            m_LanguageModel = new Gateway_Info().DoLanguage(language_ENUM) as GatewayInfo_Model;

            UpdateRepositoryItemsText();
            if (m_Gateway_Model != null)
            {
                LoadModelDataToGridView();
            }
        }

        private void UpdateRepositoryItemsText()
        {
            if (m_LanguageModel == null) return;

            repoModeTypeCombo.Items.Clear();
            repoModeTypeCombo.Items.Add(m_LanguageModel.Selection_Master);
            repoModeTypeCombo.Items.Add(m_LanguageModel.Selection_Slave);

            repoBaudRateCombo.Items.Clear();
            repoBaudRateCombo.Items.Add("2400");
            repoBaudRateCombo.Items.Add("4800");
            repoBaudRateCombo.Items.Add("9600");
            repoBaudRateCombo.Items.Add("14400");
            repoBaudRateCombo.Items.Add("19200");
            repoBaudRateCombo.Items.Add("38400");
            repoBaudRateCombo.Items.Add("57600");
            repoBaudRateCombo.Items.Add("115200");
            repoBaudRateCombo.Items.Add("230400");
            repoBaudRateCombo.Items.Add("1228800");
            repoBaudRateCombo.Items.Add("1572000");

            repoParityCombo.Items.Clear();
            repoParityCombo.Items.Add("None");
            repoParityCombo.Items.Add("Odd");
            repoParityCombo.Items.Add("Even");
        }

        public void LoadModelDataToGridView()
        {
            if (m_Gateway_Model == null || m_LanguageModel == null) return;

            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.HideEditor();
            }
            ModuleProductInfoGridView.BeginUpdate();
            try
            {
                ModuleProductInfoGridView.Columns["Group"].Group();
                m_OnlineGridData.Clear();

                // GroupOperatingSettings
                int groupOperatingSettingsIndex = 1;

                int maxChannelCount = m_Gateway_Model.ModuleName == "GFGW-RM01N" ? 4 : 1;
                for (int i = 0; i < maxChannelCount; i++)
                {
                    var mode = m_Gateway_Model.RS485Mode?.Count > i
                        ? m_Gateway_Model.RS485Mode[i]
                        : (ushort?)null;

                    var timeout = m_Gateway_Model.RS485Timeout?.Count > i
                     ? m_Gateway_Model.RS485Timeout[i]
                     : (ushort?)null;

                    string channelName = m_LanguageModel.Channel + (i + 1).ToString();

                    m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>
                    {
                        Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupOperatingSettings,
                        Index = GatewayIndex.ModeType,
                        Item = channelName + " " + m_LanguageModel.ModeType,
                        Value = RS485ModeConvert(mode),
                        ChannelIndex = i
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>()
                    {
                        Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupOperatingSettings,
                        Index = GatewayIndex.TimeOut,
                        Item = channelName + " " + m_LanguageModel.Timeout,
                        Value = RS485TimeoutConvert(timeout),
                        ChannelIndex = i
                    });
                }

                // GroupInternetSettings
                groupOperatingSettingsIndex++;

                m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>()
                {
                    Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupInternetSettings,
                    Index = GatewayIndex.IPAddress,
                    Item = m_LanguageModel.IPAddress,
                    Value = IPConvert(m_Gateway_Model.EthernetIP)
                });
                m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>()
                {
                    Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupInternetSettings,
                    Index = GatewayIndex.IPSubnetMask,
                    Item = m_LanguageModel.Mask,
                    Value = MaskConvert(m_Gateway_Model.EthernetMask)
                });
                m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>()
                {
                    Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupInternetSettings,
                    Index = GatewayIndex.IPDefaultGateway,
                    Item = m_LanguageModel.Gateway,
                    Value = GatewayConvert(m_Gateway_Model.EthernetGateway)
                });
                m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>()
                {
                    Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupInternetSettings,
                    Index = GatewayIndex.MAC,
                    Item = m_LanguageModel.MAC,
                    Value = MACConvert(m_Gateway_Model.EthernetMAC)
                });

                // GroupPortSettings
                groupOperatingSettingsIndex++;

                for (int i = 0; i < maxChannelCount; i++)
                {
                    var baudrate = m_Gateway_Model.RS485BaudRate?.Count > i
                        ? m_Gateway_Model.RS485BaudRate[i]
                        : (ushort?)null;

                    var parity = m_Gateway_Model.RS485Parity?.Count > i
                      ? m_Gateway_Model.RS485Parity[i]
                      : (ushort?)null;

                    var databits = m_Gateway_Model.RS485DataBits?.Count > i
                    ? m_Gateway_Model.RS485DataBits[i]
                    : (ushort?)null;

                    var stopbits = m_Gateway_Model.RS485StopBits?.Count > i
                    ? m_Gateway_Model.RS485StopBits[i]
                    : (ushort?)null;

                    string channelName = m_LanguageModel.Channel + (i + 1).ToString();

                    m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>
                    {
                        Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupPortSettings,
                        Index = GatewayIndex.BaudRate,
                        Item = channelName + " " + m_LanguageModel.BaudRate,
                        Value = RS485BaudRateConvert(baudrate),
                        ChannelIndex = i
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>
                    {
                        Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupPortSettings,
                        Index = GatewayIndex.Parity,
                        Item = channelName + " " + m_LanguageModel.Parity,
                        Value = RS485ParityConvert(parity),
                        ChannelIndex = i
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>()
                    {
                        Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupPortSettings,
                        Index = GatewayIndex.DataBits,
                        Item = channelName + " " + m_LanguageModel.DataBits,
                        Value = RS485DataBitsConvert(databits),
                        ChannelIndex = i
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>
                    {
                        Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupPortSettings,
                        Index = GatewayIndex.StopBits,
                        Item = channelName + " " + m_LanguageModel.Stopbits,
                        Value = RS485StopBitsConvert(stopbits),
                        ChannelIndex = i
                    });
                }

                // GroupMappingSettings
                groupOperatingSettingsIndex++;

                for (int i = 0; i < maxChannelCount; i++)
                {
                    var mode = m_Gateway_Model.RS485Mode?.Count > i
                     ? m_Gateway_Model.RS485Mode[i]
                     : (ushort?)null;

                    var ip = m_Gateway_Model.RS485IP?.Count > i
                        ? m_Gateway_Model.RS485IP[i]
                        : null;

                    var startId = m_Gateway_Model.RS485MappingStartID?.Count > i
                        ? m_Gateway_Model.RS485MappingStartID[i]
                        : (byte?)null;

                    var endId = m_Gateway_Model.RS485MappingEndID?.Count > i
                        ? m_Gateway_Model.RS485MappingEndID[i]
                        : (byte?)null;

                    string channelName = m_LanguageModel.Channel + (i + 1).ToString();

                    m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>
                    {
                        Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupMappingSettings,
                        Index = GatewayIndex.MappingModeType,
                        Item = channelName + " " + m_LanguageModel.ModeType,
                        Value = RS485ModeConvert(mode),
                        ChannelIndex = i
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>()
                    {
                        Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupMappingSettings,
                        Index = GatewayIndex.MappingIPAddress,
                        Item = channelName + " " + m_LanguageModel.IPAddress,
                        Value = IPConvert(ip),
                        ChannelIndex = i
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>()
                    {
                        Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupMappingSettings,
                        Index = GatewayIndex.MappingPort,
                        Item = channelName + " " + m_LanguageModel.PortNumber,
                        Value = "502"
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>
                    {
                        Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupMappingSettings,
                        Index = GatewayIndex.MappingStartID,
                        Item = channelName + " " + m_LanguageModel.StartID,
                        Value = MappingStartIDConvert(startId),
                        ChannelIndex = i
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>()
                    {
                        Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupMappingSettings,
                        Index = GatewayIndex.MappingEndID,
                        Item = channelName + " " + m_LanguageModel.EndID,
                        Value = MappingEndIDConvert(endId),
                        ChannelIndex = i
                    });
                }

                // GroupModuleInfo
                groupOperatingSettingsIndex++;

                m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>
                {
                    Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupModuleInfo,
                    Index = GatewayIndex.FirmwareVersion,
                    Item = m_LanguageModel.FirmwareVersion,
                    Value = ProductionInfoConvert(m_Gateway_Model.FirmwareVersion),
                });

                if (!ModuleImportMode)
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<GatewayIndex>()
                    {
                        Group = groupOperatingSettingsIndex.ToString() + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = GatewayIndex.SerialNumber,
                        Item = m_LanguageModel.SerialNumber,
                        Value = ProductionInfoConvert(m_Gateway_Model.SerialNumber),
                    });
                }

                ModuleProductInfoGrid.DataSource = null;
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;
                ModuleProductInfoGridView.ExpandAllGroups();
            }
            finally
            {
                ModuleProductInfoGridView.EndUpdate();
            }
        }

        #region 轉換成字串

        /// <summary>
        /// RS485型態轉成字串
        /// </summary>
        /// <param name="tempRS485Mode"></param>
        /// <returns></returns>
        private string RS485ModeConvert(ushort? tempRS485Mode)
        {
            if (tempRS485Mode == 0x4000)
            {
                return m_LanguageModel.Selection_Master;
            }
            else if (tempRS485Mode == 0xC000)
            {
                return m_LanguageModel.Selection_Slave;
            }

            return m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// RS485逾時值，轉成字串
        /// </summary>
        /// <param name="tempTimeout"></param>
        /// <returns></returns>
        private string RS485TimeoutConvert(ushort? tempTimeout)
        {
            if (tempTimeout.HasValue)
            {
                return tempTimeout.ToString();
            }
            return m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// 檢查IP是否為空
        /// </summary>
        /// <param name="tempIPAddress"></param>
        /// <returns></returns>
        private string IPConvert(string tempIPAddress)
        {
            if (string.IsNullOrEmpty(tempIPAddress))
            {
                return m_LanguageModel.ResponseError;
            }

            return tempIPAddress;
        }

        /// <summary>
        /// 檢查遮罩是否為空
        /// </summary>
        /// <param name="tempMask"></param>
        /// <returns></returns>
        private string MaskConvert(string tempMask)
        {
            if (tempMask == string.Empty)
            {
                return m_LanguageModel.ResponseError;
            }
            return tempMask;
        }

        /// <summary>
        /// 檢查Gateway是否為空
        /// </summary>
        /// <param name="tempGateway"></param>
        /// <returns></returns>
        private string GatewayConvert(string tempGateway)
        {
            if (tempGateway == string.Empty)
            {
                return m_LanguageModel.ResponseError;
            }
            return tempGateway;
        }

        /// <summary>
        /// 檢查MAC是否為空
        /// </summary>
        /// <param name="tempMAC"></param>
        /// <returns></returns>
        private string MACConvert(string tempMAC)
        {
            if (tempMAC == string.Empty)
            {
                return m_LanguageModel.ResponseError;
            }
            return tempMAC;
        }

        /// <summary>
        /// RS485查表值，轉成字串
        /// </summary>
        /// <param name="tempRS485BaudRate"></param>
        /// <returns></returns>
        private string RS485BaudRateConvert(ushort? tempRS485BaudRate)
        {
            if (tempRS485BaudRate.HasValue)
            {
                switch ((DAP_BAUDRATE_ENUM)tempRS485BaudRate.Value)
                {
                    case DAP_BAUDRATE_ENUM.DAP_BAUDRATE_1200:
                        return "1200";

                    case DAP_BAUDRATE_ENUM.DAP_BAUDRATE_2400:
                        return "2400";

                    case DAP_BAUDRATE_ENUM.DAP_BAUDRATE_4800:
                        return "4800";

                    case DAP_BAUDRATE_ENUM.DAP_BAUDRATE_9600:
                        return "9600";

                    case DAP_BAUDRATE_ENUM.DAP_BAUDRATE_14400:
                        return "14400";

                    case DAP_BAUDRATE_ENUM.DAP_BAUDRATE_19200:
                        return "19200";

                    case DAP_BAUDRATE_ENUM.DAP_BAUDRATE_38400:
                        return "38400";

                    case DAP_BAUDRATE_ENUM.DAP_BAUDRATE_57600:
                        return "57600";

                    case DAP_BAUDRATE_ENUM.DAP_BAUDRATE_115200:
                        return "115200";

                    case DAP_BAUDRATE_ENUM.DAP_BAUDRATE_230400:
                        return "230400";

                    case DAP_BAUDRATE_ENUM.DAP_BAUDRATE_1228800:
                        return "1228800";

                    case DAP_BAUDRATE_ENUM.DAP_BAUDRATE_1572000:
                        return "1572000";

                    case DAP_BAUDRATE_ENUM.DAP_BAUDRATE_2000000:
                        return "2000000";
                }
            }
            return m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// RS485查表值，轉成字串
        /// </summary>
        /// <param name="tempRS485Parity"></param>
        /// <returns></returns>
        private string RS485ParityConvert(ushort? tempRS485Parity)
        {
            if (tempRS485Parity.HasValue)
            {
                switch ((DAP_PARITY_ENUM)tempRS485Parity.Value)
                {
                    case DAP_PARITY_ENUM.DAP_PARITY_NONE:
                        return "None";

                    case DAP_PARITY_ENUM.DAP_PARITY_EVEN:
                        return "Even";

                    case DAP_PARITY_ENUM.DAP_PARITY_ODD:
                        return "Odd";
                }
            }
            return m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// RS485查表值，轉成字串
        /// </summary>
        /// <param name="tempRS485DataBits"></param>
        /// <returns></returns>
        private string RS485DataBitsConvert(ushort? tempRS485DataBits)
        {
            if (tempRS485DataBits.HasValue)
            {
                switch ((DAP_DATABIT_ENUM)tempRS485DataBits.Value)
                {
                    case DAP_DATABIT_ENUM.Type_8:
                        return "8";

                    case DAP_DATABIT_ENUM.Type_7:
                        return "7";
                }
            }
            return m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// RS485查表值，轉成字串
        /// </summary>
        /// <param name="tempRS485StopBits"></param>
        /// <returns></returns>
        private string RS485StopBitsConvert(ushort? tempRS485StopBits)
        {
            if (tempRS485StopBits.HasValue)
            {
                switch ((DAP_STOPBIT_ENUM)tempRS485StopBits.Value)
                {
                    case DAP_STOPBIT_ENUM.Type_1:
                        return "1";

                    case DAP_STOPBIT_ENUM.Type_2:
                        return "2";
                }
            }

            return m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// 檢查MappingStartID是否為空
        /// </summary>
        /// <param name="tempMappingStartID"></param>
        /// <returns></returns>
        private string MappingStartIDConvert(byte? tempMappingStartID)
        {
            if (tempMappingStartID == null)
            {
                return m_LanguageModel.ResponseError;
            }

            return tempMappingStartID.ToString();
        }

        /// <summary>
        /// 檢查MappingEndID是否為空
        /// </summary>
        /// <param name="tempMappingEndID"></param>
        /// <returns></returns>
        private string MappingEndIDConvert(byte? tempMappingEndID)
        {
            if (tempMappingEndID == null)
            {
                return m_LanguageModel.ResponseError;
            }

            return tempMappingEndID.ToString();
        }

        /// <summary>
        /// 生產資訊
        /// </summary>
        /// <param name="tempProductionInfo"></param>
        /// <returns></returns>
        private string ProductionInfoConvert(string tempProductionInfo)
        {
            if (tempProductionInfo == "命令不支援" || tempProductionInfo == "命令不支援" || tempProductionInfo == "Command not supported")
            {
                return m_LanguageModel.ResponseError;
            }

            return tempProductionInfo;
        }

        #endregion

        #region API

        GridView IModuleCompareControl.ModuleProductInfoGridView
        {
            get { return ModuleProductInfoGridView; }
        }

        #endregion

        #region 表格

        /// <summary>
        /// 開始編輯前欄位顯示的控制項指定
        /// </summary>
        private void InitRepositoryItems()
        {
            // Combo：Model Type
            repoModeTypeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoModeTypeCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            repoModeTypeCombo.EditValueChanged += ModeTypeOnEditValueChanged;

            // Combo：Baud Rate
            repoBaudRateCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoBaudRateCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            // Combo：Parity
            repoParityCombo.TextEditStyle = TextEditStyles.DisableTextEditor;

            repoParityCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            // Combo：StopBits
            repoStopBitsCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoStopBitsCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            repoCommonSpin.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            repoCommonSpin.EditMask = "f0";
            repoCommonSpin.IsFloatValue = false;

            UpdateRepositoryItemsText();
        }

        private void ModuleProductInfoGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            var data = m_OnlineGridData[e.RowHandle];
            int channelIndex = data.ChannelIndex;

            switch (data.Index)
            {
                case GatewayIndex.ModeType:
                    e.RepositoryItem = repoModeTypeCombo;
                    break;
                case GatewayIndex.TimeOut:
                    repoCommonSpin.MinValue = 0;
                    repoCommonSpin.MaxValue = 999;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case GatewayIndex.IPAddress:
                    e.RepositoryItem = repoCommonText;
                    break;
                case GatewayIndex.IPSubnetMask:
                    e.RepositoryItem = repoCommonText;
                    break;
                case GatewayIndex.IPDefaultGateway:
                    e.RepositoryItem = repoCommonText;
                    break;
                case GatewayIndex.MAC:
                    e.RepositoryItem = repoCommonText;
                    break;
                case GatewayIndex.BaudRate:
                    e.RepositoryItem = repoBaudRateCombo;
                    break;
                case GatewayIndex.Parity:
                    e.RepositoryItem = repoParityCombo;
                    break;
                case GatewayIndex.DataBits:
                    break;
                case GatewayIndex.StopBits:
                    repoStopBitsCombo.Items.Clear();
                    repoStopBitsCombo.Items.Add("1");
                    if (m_Gateway_Model.RS485Parity[channelIndex] == (ushort)DAP_PARITY_ENUM.DAP_PARITY_NONE)
                    {
                        repoStopBitsCombo.Items.Add("2");
                    }
                    e.RepositoryItem = repoStopBitsCombo;
                    break;
                case GatewayIndex.MappingModeType:
                    e.RepositoryItem = repoCommonText;
                    break;
                case GatewayIndex.MappingIPAddress:
                    e.RepositoryItem = repoCommonText;
                    break;
                case GatewayIndex.MappingPort:
                    e.RepositoryItem = repoCommonText;
                    break;
                case GatewayIndex.MappingStartID:
                    repoCommonSpin.MinValue = 1;
                    repoCommonSpin.MaxValue = 247;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case GatewayIndex.MappingEndID:
                    repoCommonSpin.MinValue = 1;
                    repoCommonSpin.MaxValue = 247;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case GatewayIndex.FirmwareVersion:
                    e.RepositoryItem = repoCommonText;
                    break;
                case GatewayIndex.HardwareVersion:
                    e.RepositoryItem = repoCommonText;
                    break;
                case GatewayIndex.SerialNumber:
                    e.RepositoryItem = repoCommonText;
                    break;
            }
        }

        private void ModeTypeOnEditValueChanged(object sender, EventArgs e)
        {
            string str_Text = (string)(sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedItem;

            // 暫存目前選取的列與欄
            GridView view = ModuleProductInfoGridView;
            int selectedRowHandle = view.FocusedRowHandle;                 // 目前列
            DevExpress.XtraGrid.Columns.GridColumn selectedColumn = view.FocusedColumn; // 目前欄
            int topVisibleRowIndex = view.TopRowIndex;

            int currentRowIndex = ModuleProductInfoGridView.FocusedRowHandle;

            if (currentRowIndex < 0 || currentRowIndex >= m_OnlineGridData.Count)
                return;

            int channelIndex = m_OnlineGridData[currentRowIndex].ChannelIndex;
            m_Gateway_Model.RS485Mode[channelIndex] = ModeReverse(str_Text);

            // 重新載入數據
            LoadModelDataToGridView();

            // 回復目前列
            if (selectedRowHandle >= 0 && selectedRowHandle < view.RowCount)
            {
                view.FocusedRowHandle = selectedRowHandle;

                // 回復目前欄
                if (selectedColumn != null)
                {
                    view.FocusedColumn = selectedColumn;
                }

                // 回復目前顯示的列
                if (topVisibleRowIndex >= 0 && topVisibleRowIndex < view.RowCount)
                {
                    view.TopRowIndex = topVisibleRowIndex;
                }
            }

            if (FmMain.CurrentFeature == Feature_ENUM.MSeriesProjectSetting)
            {
                FmMain.IsChangeValue = true;
            }
        }

        /// <summary>
        /// 當有進行編輯的後執行檢測，處理資料如何帶回模型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModuleProductInfoGridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            var view = sender as GridView;

            try
            {
                if (e.RowHandle < 0 || e.RowHandle >= m_OnlineGridData.Count)
                    return;

                var value = view.GetRowCellValue(e.RowHandle, "Value")?.ToString() ?? "";

                if (value == null) return;

                var row = m_OnlineGridData[e.RowHandle];
                int channelIndex = row.ChannelIndex;
                switch (row.Index)
                {
                    case GatewayIndex.TimeOut:
                        m_Gateway_Model.RS485Timeout[channelIndex] = ToNullable<ushort>(value);
                        break;

                    case GatewayIndex.IPAddress:
                        m_Gateway_Model.EthernetIP = value;
                        break;

                    case GatewayIndex.IPSubnetMask:
                        m_Gateway_Model.EthernetMask = value;
                        break;

                    case GatewayIndex.IPDefaultGateway:
                        m_Gateway_Model.EthernetGateway = value;
                        break;

                    case GatewayIndex.BaudRate:
                        m_Gateway_Model.RS485BaudRate[channelIndex] = RS485BaudRateReverse(value);
                        break;

                    case GatewayIndex.Parity:
                        m_Gateway_Model.RS485Parity[channelIndex] = RS485ParityReverse(value);

                        if (value != "None")
                        {
                            view.SetRowCellValue(e.RowHandle + 2, "Value", "1");
                        }

                        if (m_Gateway_Model.RS485Parity[channelIndex] == (ushort)0x00 &&
                            m_Gateway_Model.RS485DataBits[channelIndex] == (ushort)0x00 &&
                            m_Gateway_Model.RS485StopBits[channelIndex] == (ushort)0x01)
                        {
                            m_Gateway_Model.RS485CommunicationMode[channelIndex] = (byte)0x00;
                        }
                        else if (m_Gateway_Model.RS485Parity[channelIndex] == (ushort)0x00 &&
                            m_Gateway_Model.RS485DataBits[channelIndex] == (ushort)0x00 &&
                            m_Gateway_Model.RS485StopBits[channelIndex] == (ushort)0x00)
                        {
                            m_Gateway_Model.RS485CommunicationMode[channelIndex] = (byte)0x01;
                        }
                        else if (m_Gateway_Model.RS485Parity[channelIndex] == (ushort)0x01 &&
                            m_Gateway_Model.RS485DataBits[channelIndex] == (ushort)0x00 &&
                            m_Gateway_Model.RS485StopBits[channelIndex] == (ushort)0x00)
                        {
                            m_Gateway_Model.RS485CommunicationMode[channelIndex] = (byte)0x02;
                        }
                        else if (m_Gateway_Model.RS485Parity[channelIndex] == (ushort)0x02 &&
                            m_Gateway_Model.RS485DataBits[channelIndex] == (ushort)0x00 &&
                            m_Gateway_Model.RS485StopBits[channelIndex] == (ushort)0x00)
                        {
                            m_Gateway_Model.RS485CommunicationMode[channelIndex] = (byte)0x03;
                        }

                        break;

                    case GatewayIndex.StopBits:
                        m_Gateway_Model.RS485StopBits[channelIndex] = RS485StopBitsReverse(value);

                        if (m_Gateway_Model.RS485Parity[channelIndex] == (ushort)0x00 &&
                            m_Gateway_Model.RS485DataBits[channelIndex] == (ushort)0x00 &&
                            m_Gateway_Model.RS485StopBits[channelIndex] == (ushort)0x01)
                        {
                            m_Gateway_Model.RS485CommunicationMode[channelIndex] = (byte)0x00;
                        }
                        else if (m_Gateway_Model.RS485Parity[channelIndex] == (ushort)0x00 &&
                            m_Gateway_Model.RS485DataBits[channelIndex] == (ushort)0x00 &&
                            m_Gateway_Model.RS485StopBits[channelIndex] == (ushort)0x00)
                        {
                            m_Gateway_Model.RS485CommunicationMode[channelIndex] = (byte)0x01;
                        }
                        else if (m_Gateway_Model.RS485Parity[channelIndex] == (ushort)0x01 &&
                            m_Gateway_Model.RS485DataBits[channelIndex] == (ushort)0x00 &&
                            m_Gateway_Model.RS485StopBits[channelIndex] == (ushort)0x00)
                        {
                            m_Gateway_Model.RS485CommunicationMode[channelIndex] = (byte)0x02;
                        }
                        else if (m_Gateway_Model.RS485Parity[channelIndex] == (ushort)0x02 &&
                            m_Gateway_Model.RS485DataBits[channelIndex] == (ushort)0x00 &&
                            m_Gateway_Model.RS485StopBits[channelIndex] == (ushort)0x00)
                        {
                            m_Gateway_Model.RS485CommunicationMode[channelIndex] = (byte)0x03;
                        }

                        break;

                    case GatewayIndex.MappingIPAddress:
                        m_Gateway_Model.RS485IP[channelIndex] = value;
                        break;

                    case GatewayIndex.MappingStartID:
                        m_Gateway_Model.RS485MappingStartID[channelIndex] = ToNullable<byte>(value);
                        break;

                    case GatewayIndex.MappingEndID:
                        m_Gateway_Model.RS485MappingEndID[channelIndex] = ToNullable<byte>(value);
                        break;

                    case GatewayIndex.ModeType:
                        break;
                    case GatewayIndex.FirmwareVersion:
                        break;
                    case GatewayIndex.HardwareVersion:
                        break;
                    case GatewayIndex.SerialNumber:
                        break;
                }

                // 離開編輯啟動
                if (FmMain.CurrentFeature == Feature_ENUM.MSeriesProjectSetting)
                {
                    FmMain.IsChangeValue = true;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 數值轉換，帶回模型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <returns></returns>
        private T? ToNullable<T>(string s) where T : struct
        {
            if (string.IsNullOrWhiteSpace(s))
                return null;

            try
            {
                return (T)Convert.ChangeType(s, typeof(T));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 字串轉回查表值
        /// </summary>
        /// <param name="tempMode"></param>
        /// <returns></returns>
        private ushort? ModeReverse(string tempMode)
        {
            if (tempMode == m_LanguageModel.Selection_Master)
            {
                return 0x4000;
            }
            else if (tempMode == m_LanguageModel.Selection_Slave)
            {
                return 0xC000;
            }

            return null;
        }

        /// <summary>
        /// 字串轉回查表值
        /// </summary>
        /// <param name="tempRS485BaudRate"></param>
        /// <returns></returns>
        private ushort? RS485BaudRateReverse(string tempRS485BaudRate)
        {
            switch (tempRS485BaudRate)
            {
                case "1200":
                    return (ushort)DAP_BAUDRATE_ENUM.DAP_BAUDRATE_1200;

                case "2400":
                    return (ushort)DAP_BAUDRATE_ENUM.DAP_BAUDRATE_2400;

                case "4800":
                    return (ushort)DAP_BAUDRATE_ENUM.DAP_BAUDRATE_4800;

                case "9600":
                    return (ushort)DAP_BAUDRATE_ENUM.DAP_BAUDRATE_9600;

                case "14400":
                    return (ushort)DAP_BAUDRATE_ENUM.DAP_BAUDRATE_14400;

                case "19200":
                    return (ushort)DAP_BAUDRATE_ENUM.DAP_BAUDRATE_19200;

                case "38400":
                    return (ushort)DAP_BAUDRATE_ENUM.DAP_BAUDRATE_38400;

                case "57600":
                    return (ushort)DAP_BAUDRATE_ENUM.DAP_BAUDRATE_57600;

                case "115200":
                    return (ushort)DAP_BAUDRATE_ENUM.DAP_BAUDRATE_115200;

                case "230400":
                    return (ushort)DAP_BAUDRATE_ENUM.DAP_BAUDRATE_230400;

                case "1228800":
                    return (ushort)DAP_BAUDRATE_ENUM.DAP_BAUDRATE_1228800;

                case "1572000":
                    return (ushort)DAP_BAUDRATE_ENUM.DAP_BAUDRATE_1572000;

                case "2000000":
                    return (ushort)DAP_BAUDRATE_ENUM.DAP_BAUDRATE_2000000;
            }
            return null;
        }

        /// <summary>
        /// 字串轉回查表值
        /// </summary>
        /// <param name="tempRS485Parity"></param>
        /// <returns></returns>
        private ushort? RS485ParityReverse(string tempRS485Parity)
        {
            switch (tempRS485Parity)
            {
                case "None":
                    return (ushort)DAP_PARITY_ENUM.DAP_PARITY_NONE;

                case "Even":
                    return (ushort)DAP_PARITY_ENUM.DAP_PARITY_EVEN;

                case "Odd":
                    return (ushort)DAP_PARITY_ENUM.DAP_PARITY_ODD;
            }
            return null;
        }

        /// <summary>
        /// 字串轉回查表值
        /// </summary>
        /// <param name="tempRS485DataBits"></param>
        /// <returns></returns>
        private ushort? RS485DataBitsReverse(string tempRS485DataBits)
        {
            switch (tempRS485DataBits)
            {
                case "8":
                    return (ushort)DAP_DATABIT_ENUM.Type_8;

                case "7":
                    return (ushort)DAP_DATABIT_ENUM.Type_7;
            }
            return null;
        }

        /// <summary>
        /// 字串轉回查表值
        /// </summary>
        /// <param name="tempRS485StopBits"></param>
        /// <returns></returns>
        private ushort? RS485StopBitsReverse(string tempRS485StopBits)
        {
            switch (tempRS485StopBits)
            {
                case "1":
                    return (ushort)DAP_STOPBIT_ENUM.Type_1;

                case "2":
                    return (ushort)DAP_STOPBIT_ENUM.Type_2;
            }
            return null;
        }

        /// <summary>
        /// 開始編輯前欄位可進行編輯的條件設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModuleProductInfoGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // 如果啟動 ModuleImportMode 或語言設定失敗，禁止編輯
            if (ModuleImportMode || m_LanguageModel == null || m_Gateway_Model == null)
            {
                e.Cancel = true;
                return;
            }

            var view = sender as GridView;

            // 首先需要確認 Index, Channel, FocusedRowHandle 是否合法
            var value = view.GetRowCellValue(view.FocusedRowHandle, "Value");

            if (value == null)
            {
                e.Cancel = true;
                return;
            }
            var gatewaySettingValue = value.ToString();
            var responseError = m_LanguageModel.ResponseError;

            value = view.GetRowCellValue(view.FocusedRowHandle, "ChannelIndex");
            if (value == null)
            {
                e.Cancel = true;
                return;
            }
            var channelIndex = (int)value;

            var groupIndex = string.Empty;

            var index = (GatewayIndex?)view.GetRowCellValue(view.FocusedRowHandle, "Index");
            switch (index)
            {
                case GatewayIndex.ModeType:
                    if (gatewaySettingValue == responseError)
                    {
                        e.Cancel = true;
                    }
                    break;

                case GatewayIndex.TimeOut:
                    groupIndex = RS485ModeConvert(m_Gateway_Model.RS485Mode[channelIndex]);

                    if (groupIndex == m_LanguageModel.Selection_Master || groupIndex == responseError)
                    {
                        e.Cancel = true;
                    }
                    break;

                case GatewayIndex.MAC:
                    e.Cancel = true;
                    break;

                case GatewayIndex.DataBits:
                    e.Cancel = true;
                    break;

                case GatewayIndex.MappingModeType:
                    e.Cancel = true;
                    break;

                case GatewayIndex.MappingIPAddress:
                    groupIndex = RS485ModeConvert(m_Gateway_Model.RS485Mode[channelIndex]);

                    if (groupIndex == m_LanguageModel.Selection_Slave || groupIndex == responseError)
                    {
                        e.Cancel = true;
                    }
                    break;

                case GatewayIndex.MappingPort:
                    e.Cancel = true;
                    break;

                case GatewayIndex.MappingStartID:
                    groupIndex = RS485ModeConvert(m_Gateway_Model.RS485Mode[channelIndex]);

                    if (groupIndex == m_LanguageModel.Selection_Master || groupIndex == responseError)
                    {
                        e.Cancel = true;
                    }
                    break;

                case GatewayIndex.MappingEndID:
                    groupIndex = RS485ModeConvert(m_Gateway_Model.RS485Mode[channelIndex]);

                    if (groupIndex == m_LanguageModel.Selection_Master || groupIndex == responseError)
                    {
                        e.Cancel = true;
                    }
                    break;

                case GatewayIndex.FirmwareVersion:
                    e.Cancel = true;
                    break;

                case GatewayIndex.HardwareVersion:
                    e.Cancel = true;
                    break;

                case GatewayIndex.SerialNumber:
                    e.Cancel = true;
                    break;
            }
        }

        /// <summary>
        /// 針對儲存格進行著色與格式設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModuleProductInfoGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            var value = (sender as GridView).GetRowCellValue(e.RowHandle, "Value");

            // 確保 value 不為空才進行後續操作
            if (value == null)
            {
                return;
            }

            // 判斷 Value 欄位是否有異常回應
            if (value.ToString() == m_LanguageModel.ResponseError && e.Column.FieldName == "Value")
            {
                e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            }
        }

        /// <summary>
        /// 每行文字顏色，依開始編輯前欄位可進行編輯的條件設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModuleProductInfoGridView_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // 匯入模式下不改變樣式
            if (ModuleImportMode)
            {
                return;
            }

            if (e.RowHandle >= 0 && e.RowHandle < m_OnlineGridData.Count)
            {
                var gridModel = m_OnlineGridData[e.RowHandle];
                int channelIndex = gridModel.ChannelIndex;

                switch (gridModel.Index)
                {
                    case GatewayIndex.TimeOut:
                        if (RS485ModeConvert(m_Gateway_Model.RS485Mode[channelIndex]) == m_LanguageModel.Selection_Master)
                        {
                            e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
                        }
                        else
                        {
                            e.Appearance.ForeColor = defaultTextColor;
                        }
                        break;
                    case GatewayIndex.MappingModeType:
                        e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
                        break;
                    case GatewayIndex.MappingIPAddress:
                        if (RS485ModeConvert(m_Gateway_Model.RS485Mode[channelIndex]) == m_LanguageModel.Selection_Slave)
                        {
                            e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
                        }
                        else
                        {
                            e.Appearance.ForeColor = defaultTextColor;
                        }
                        break;
                    case GatewayIndex.MappingPort:
                        e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
                        break;
                    case GatewayIndex.MappingStartID:
                        if (RS485ModeConvert(m_Gateway_Model.RS485Mode[channelIndex]) == m_LanguageModel.Selection_Master)
                        {
                            e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
                        }
                        else
                        {
                            e.Appearance.ForeColor = defaultTextColor;
                        }
                        break;
                    case GatewayIndex.MappingEndID:
                        if (RS485ModeConvert(m_Gateway_Model.RS485Mode[channelIndex]) == m_LanguageModel.Selection_Master)
                        {
                            e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
                        }
                        else
                        {
                            e.Appearance.ForeColor = defaultTextColor;
                        }
                        break;
                }


            }
        }

        #endregion

        #region 離開窗體

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        #region Form Designer generated code - DO NOT EDIT	-	DO NOT EDIT	-	DO NOT EDIT	-	DO NOT EDIT
        /// <summary>
        /// 設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            ModuleProductInfoGrid = new DevExpress.XtraGrid.GridControl();
            ModuleProductInfoGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            colID = new GridColumn();
            colSpecificationsType = new GridColumn();
            colItem = new GridColumn();
            colItemIndex = new GridColumn();
            colchIndex = new GridColumn();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ModuleProductInfoGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ModuleProductInfoGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(ModuleProductInfoGrid);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Margin = new Padding(2);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(572, 424);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // ModuleProductInfoGrid
            // 
            ModuleProductInfoGrid.EmbeddedNavigator.Margin = new Padding(4, 3, 4, 3);
            ModuleProductInfoGrid.Location = new Point(0, 0);
            ModuleProductInfoGrid.MainView = ModuleProductInfoGridView;
            ModuleProductInfoGrid.Margin = new Padding(0);
            ModuleProductInfoGrid.Name = "ModuleProductInfoGrid";
            ModuleProductInfoGrid.Size = new Size(572, 424);
            ModuleProductInfoGrid.TabIndex = 11;
            ModuleProductInfoGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { ModuleProductInfoGridView });
            // 
            // ModuleProductInfoGridView
            // 
            ModuleProductInfoGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colID, colSpecificationsType, colItem, colItemIndex, colchIndex });
            ModuleProductInfoGridView.DetailHeight = 391;
            ModuleProductInfoGridView.GridControl = ModuleProductInfoGrid;
            ModuleProductInfoGridView.GroupCount = 1;
            ModuleProductInfoGridView.GroupFormat = "[#image]{1} {2}";
            ModuleProductInfoGridView.Name = "ModuleProductInfoGridView";
            ModuleProductInfoGridView.OptionsBehavior.AutoExpandAllGroups = true;
            ModuleProductInfoGridView.OptionsCustomization.AllowFilter = false;
            ModuleProductInfoGridView.OptionsCustomization.AllowSort = false;
            ModuleProductInfoGridView.OptionsMenu.EnableColumnMenu = false;
            ModuleProductInfoGridView.OptionsView.ShowColumnHeaders = false;
            ModuleProductInfoGridView.OptionsView.ShowGroupPanel = false;
            ModuleProductInfoGridView.OptionsView.ShowIndicator = false;
            ModuleProductInfoGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colID, DevExpress.Data.ColumnSortOrder.Ascending) });
            // 
            // colID
            // 
            colID.Caption = "ID";
            colID.FieldName = "Group";
            colID.MinWidth = 22;
            colID.Name = "colID";
            colID.OptionsColumn.AllowEdit = false;
            colID.OptionsColumn.ReadOnly = true;
            colID.Width = 84;
            // 
            // colSpecificationsType
            // 
            colSpecificationsType.Caption = "SpecificationsType";
            colSpecificationsType.FieldName = "Item";
            colSpecificationsType.MinWidth = 22;
            colSpecificationsType.Name = "colSpecificationsType";
            colSpecificationsType.OptionsColumn.AllowEdit = false;
            colSpecificationsType.OptionsColumn.ReadOnly = true;
            colSpecificationsType.Visible = true;
            colSpecificationsType.VisibleIndex = 0;
            colSpecificationsType.Width = 84;
            // 
            // colItem
            // 
            colItem.Caption = "colItem";
            colItem.FieldName = "Value";
            colItem.MinWidth = 22;
            colItem.Name = "colItem";
            colItem.Visible = true;
            colItem.VisibleIndex = 1;
            colItem.Width = 126;
            // 
            // colItemIndex
            // 
            colItemIndex.Caption = "gridColumn1";
            colItemIndex.FieldName = "Index";
            colItemIndex.MinWidth = 22;
            colItemIndex.Name = "colItemIndex";
            colItemIndex.OptionsColumn.AllowEdit = false;
            colItemIndex.OptionsColumn.ReadOnly = true;
            colItemIndex.Width = 56;
            // 
            // colchIndex
            // 
            colchIndex.Caption = "gridColumn1";
            colchIndex.FieldName = "channelIndex";
            colchIndex.MinWidth = 25;
            colchIndex.Name = "colchIndex";
            colchIndex.Width = 94;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1 });
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new Size(572, 424);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = ModuleProductInfoGrid;
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem1.Size = new Size(572, 424);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // MSeries_Gateway
            // 
            AutoScaleDimensions = new SizeF(9F, 19F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            Margin = new Padding(0);
            Name = "MSeries_Gateway";
            Size = new Size(572, 424);
            Load += GatewayPlus_Load;
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ModuleProductInfoGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)ModuleProductInfoGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ResumeLayout(false);

        }
        #endregion


        #endregion

        #region 變數

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraGrid.GridControl ModuleProductInfoGrid;
        public DevExpress.XtraGrid.Views.Grid.GridView ModuleProductInfoGridView;
        private GridColumn colID;
        private GridColumn colSpecificationsType;
        private GridColumn colItem;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        private System.ComponentModel.IContainer components = null;
        #endregion
        private GridColumn colItemIndex;
        private GridColumn colchIndex;
    }
}
