using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.TagInfoService.Models;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.Module;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using Fentavex.idesigner.Models.Modules;
using System.Drawing.Printing;
using Fentavex.idesigner.Models;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    partial class Coupler_Plus
    {
        #region UI

        List<ModuleGridView_Model<CouplerIndex>> m_OnlineGridData = new List<ModuleGridView_Model<CouplerIndex>>();

        #endregion



        #region 內部參數
        private Coupler_Model m_Coupler_Model;

       private List<i_Designer.Service.TagInfoService.Models.TagInfo_Model> m_TagInfo = new List<TagInfo_Model>();
        private bool ModuleImportMode;
        private bool m_IsPollingMode = false;
        #endregion

        #region 語系
        private CouplerInfo_Model m_LanguageModel;
        #endregion




        public DevExpress.XtraGrid.GridControl ModuleProductInfoGrid;

        FeatureSupportResult_Model m_FeatureSupportResult_Model;

        public Coupler_Plus()
        {
            InitializeComponent();
        }
        private void CouplerPlus_Load(object sender, EventArgs e)
        {
            ModuleProductInfoGridView.CustomRowCellEditForEditing += ModuleProductInfoGridView_CustomRowCellEditForEditing;
            ModuleProductInfoGridView.CellValueChanged += ModuleProductInfoGridView_CellValueChanged;
            ModuleProductInfoGridView.ShowingEditor += ModuleProductInfoGridView_ShowingEditor;

            if (!ModuleImportMode)
            {
                ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_RowCellStyle;
            }

            InitRepositoryItems();
        }

        #region Method - Outer
        public void InitializeInfo(object model)
        {
            if (model is Coupler_Model condition)
            {
                m_Coupler_Model = condition;
            }
        }
        public void InitializeFeatureSupportStatus(FeatureSupportResult_Model featureSupportResult_Model)
        {
            m_FeatureSupportResult_Model = featureSupportResult_Model;
        }
        public void InitializeTagInfo(List<TagInfo_Model> tagInfo_Model) { m_TagInfo = tagInfo_Model; }
        public void IniModuleImportMode() { ModuleImportMode = true; }
        public void IniIsPollingMode(bool isPollingMode) { m_IsPollingMode = isPollingMode; }
        public void IniLanguage(Language_ENUM ENUMlanguage)
        {
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.PostEditor();
                ModuleProductInfoGridView.UpdateCurrentRow();
            }
            


            m_LanguageModel = new i_Designer.Service.LanguageSwitchService.ViewModels.Module.Coupler_Info().DoLanguage(ENUMlanguage) as CouplerInfo_Model;

            UpdateRepositoryItemsText();

            if (m_Coupler_Model != null)
            {
                LoadModelDataToGridView();
            }
        }
        private void UpdateRepositoryItemsText()
        {
            if (m_LanguageModel == null) return;

            bool isCSeries = IsCSeries();

            if (isCSeries)
            {
                repoRecoverEnableCombo.Items.Clear();
                repoRecoverEnableCombo.Items.Add(m_LanguageModel.OFF);
                repoRecoverEnableCombo.Items.Add(m_LanguageModel.ON);
            }
        }
        #endregion

        #region 使用模型

        public void LoadModelDataToGridView()
        {
            if (m_Coupler_Model == null || m_LanguageModel == null)
                return;

            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.HideEditor();
            }

            this.ModuleProductInfoGridView.BeginUpdate();
            try
            {
                ModuleProductInfoGridView.Columns["Group"].Group();
                m_OnlineGridData.Clear();
                int tempGroup = 1;

                bool isCSeries = IsCSeries();
                bool isEtherCAT = (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE);
                bool isProjectMode = ((FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting || FmMain.CurrentFeature == Feature_ENUM.GXSeriesProjectSetting)
                                       || (((FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting)) && FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE));

                bool nameCheck = ((IModule_Model)m_Coupler_Model).ModuleName == "GF2-C004T" || ((IModule_Model)m_Coupler_Model).ModuleName.Contains("GX-CL110");

                if (isProjectMode)
                {
                    if (nameCheck)
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                        {
                            Group = tempGroup + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = CouplerIndex.DeviceName,
                            Item = m_LanguageModel.ModuleName,
                            Value = StringConvert(m_Coupler_Model.DeviceName)
                        });
                    }

                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = tempGroup + "-" + m_LanguageModel.GroupBasicSettings,
                        Index = CouplerIndex.SystemStayTime,
                        Item = m_LanguageModel.SystemStayTime,
                        Value = ToStringOrError(m_Coupler_Model.SystemStayTime)
                    });

                    if (isCSeries)
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                        {
                            Group = tempGroup + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = CouplerIndex.RecoverEnable,
                            Item = m_LanguageModel.RecoverEnable,
                            Value = RecoverEnableConvert(m_Coupler_Model.RecoverEnable)
                        });
                    }

                    tempGroup++;

                    bool showNetworkSettings =
                        (isCSeries && ((IModule_Model)m_Coupler_Model).ModuleName != "GF2-C002T") ||
                        (!isCSeries && !((IModule_Model)m_Coupler_Model).ModuleName.Contains("GX-CL120"));

                    if (showNetworkSettings)
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                        {
                            Group = tempGroup + "-" + m_LanguageModel.GroupInternetSettings,
                            Index = CouplerIndex.EthernetIP,
                            Item = m_LanguageModel.IPAddress,
                            Value = StringConvert(m_Coupler_Model.EthernetIP)
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                        {
                            Group = tempGroup + "-" + m_LanguageModel.GroupInternetSettings,
                            Index = CouplerIndex.EthernetMask,
                            Item = m_LanguageModel.Mask,
                            Value = StringConvert(m_Coupler_Model.EthernetMask)
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                        {
                            Group = tempGroup + "-" + m_LanguageModel.GroupInternetSettings,
                            Index = CouplerIndex.EthernetGateway,
                            Item = m_LanguageModel.Gateway,
                            Value = StringConvert(m_Coupler_Model.EthernetGateway)
                        });
                        if (!ModuleImportMode)
                        {
                            m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                            {
                                Group = tempGroup + "-" + m_LanguageModel.GroupInternetSettings,
                                Index = CouplerIndex.EthernetMAC,
                                Item = m_LanguageModel.MAC,
                                Value = StringConvert(m_Coupler_Model.EthernetMAC)
                            });
                        }
                        tempGroup++;
                    }

                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = tempGroup + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = CouplerIndex.FirmwareVersion,
                        Item = m_LanguageModel.FirmwareVersion,
                        Value = StringConvert(((IModule_Model)m_Coupler_Model).FirmwareVersion)
                    });
                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = tempGroup + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = CouplerIndex.HardwareVersion,
                        Item = m_LanguageModel.HardwareVersion,
                        Value = StringConvert(((IModule_Model)m_Coupler_Model).HardwareVersion)
                    });
                    if (!ModuleImportMode)
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                        {
                            Group = tempGroup + "-" + m_LanguageModel.GroupModuleInfo,
                            Index = CouplerIndex.SerialNumber,
                            Item = m_LanguageModel.SerialNumber,
                            Value = StringConvert(((IModule_Model)m_Coupler_Model).SerialNumber)
                        });
                    }
                }
                else if (isEtherCAT)
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = tempGroup + "-" + m_LanguageModel.GroupBasicSettings,
                        Index = CouplerIndex.AliasAddress,
                        Item = m_LanguageModel.AliasAddress,
                        Value = ToStringOrError(m_Coupler_Model.AliasAddress)
                    });
                    tempGroup++;

                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = tempGroup + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = CouplerIndex.VendorID,
                        Item = m_LanguageModel.VendorID,
                        Value = SafeHex(m_Coupler_Model.VendorID, "X8")
                    });
                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = tempGroup + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = CouplerIndex.ProductCode,
                        Item = m_LanguageModel.ProductCode,
                        Value = SafeHex(m_Coupler_Model.ProductCode, "X8")
                    });
                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = tempGroup + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = CouplerIndex.Revision,
                        Item = m_LanguageModel.Revision,
                        Value = SafeHex(m_Coupler_Model.Revision, "X8")
                    });
                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = tempGroup + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = CouplerIndex.SerialNumber,
                        Item = m_LanguageModel.SerialNumber,
                        Value = $"0x{((IModule_Model)m_Coupler_Model).SerialNumber ?? "00000000"}"
                    });
                    m_OnlineGridData.Add(new ModuleGridView_Model<CouplerIndex>()
                    {
                        Group = tempGroup + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = CouplerIndex.ConfigureAddress,
                        Item = m_LanguageModel.ConfigureAddress,
                        Value = SafeHex(m_Coupler_Model.EtherCATAddress, "X4")
                    });
                }
                ModuleProductInfoGrid.DataSource = null;
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;
                this.ModuleProductInfoGridView.ExpandAllGroups();
            }
            finally
            {
                this.ModuleProductInfoGridView.EndUpdate();
            }
        }
        private string? StringConvert(string? tempString)
        {
            return tempString ?? m_LanguageModel.ResponseError;
        }
        private string ToStringOrError<T>(T? value) where T : struct
            => value?.ToString() ?? m_LanguageModel.ResponseError;
        private string RecoverEnableConvert(FeatureState tempRecoverEnable)
        {
            if (tempRecoverEnable == FeatureState.Disable) return m_LanguageModel.OFF;
            else if (tempRecoverEnable == FeatureState.Enable) return m_LanguageModel.ON;
            return m_LanguageModel.ResponseError;
        }
        private string EDSModeConvert(byte? tempEDSMode)
        {
            switch (tempEDSMode)
            {
                case 0:
                    return m_LanguageModel.EDSStatic;
                case 1:
                    return m_LanguageModel.EDSDynamic;
                default:
                    return m_LanguageModel.ResponseError;
            }
        }
        private string SafeHex(int? value, string format = "X8")
        {
            return value.HasValue ? $"0x{value.Value.ToString(format)}" : m_LanguageModel?.ResponseError ?? "Error";
        }
        private string SafeHex(ushort? value, string format = "X4")
        {
            return value.HasValue ? $"0x{value.Value.ToString(format)}" : m_LanguageModel?.ResponseError ?? "Error";
        }

        #endregion

        #region Method - Inner

        DevExpress.XtraGrid.Views.Grid.GridView IModuleCompareControl.ModuleProductInfoGridView => ModuleProductInfoGridView;


        private RepositoryItemTextEdit repoCommonText = new();
        private RepositoryItemComboBox repoRecoverEnableCombo = new();
        private RepositoryItemSpinEdit repoCommonSpin = new();
        private void InitRepositoryItems()
        {
            repoRecoverEnableCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoRecoverEnableCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            repoCommonSpin.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            repoCommonSpin.EditMask = "f0";
            repoCommonSpin.IsFloatValue = false;
            repoCommonSpin.MinValue = 0m;
            repoCommonSpin.MaxValue = 65535m;

            UpdateRepositoryItemsText();
        }
        #endregion
        #region Grid事件
        private void ModuleProductInfoGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            var indexValue = (CouplerIndex)view.GetRowCellValue(e.RowHandle, "Index");

            switch (indexValue)
            {
                case CouplerIndex.DeviceName:
                    e.RepositoryItem = (DevExpress.XtraEditors.Repository.RepositoryItem)repoCommonText;
                    break;
                case CouplerIndex.SystemStayTime:
                    e.RepositoryItem = (DevExpress.XtraEditors.Repository.RepositoryItem)repoCommonSpin;
                    break;
                case CouplerIndex.RecoverEnable:
                    e.RepositoryItem = (DevExpress.XtraEditors.Repository.RepositoryItem)repoRecoverEnableCombo;
                    break;
                case CouplerIndex.AliasAddress:
                    e.RepositoryItem = (DevExpress.XtraEditors.Repository.RepositoryItem)repoCommonSpin;
                    break;
                case CouplerIndex.EthernetIP:
                case CouplerIndex.EthernetMask:
                case CouplerIndex.EthernetGateway:
                case CouplerIndex.EthernetMAC:
                case CouplerIndex.FirmwareVersion:
                case CouplerIndex.HardwareVersion:
                case CouplerIndex.SerialNumber:
                    e.RepositoryItem = (DevExpress.XtraEditors.Repository.RepositoryItem)repoCommonText;
                    break;
            }
        }

        private void ModuleProductInfoGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            try
            {
                if (e.RowHandle < 0 || e.RowHandle >= m_OnlineGridData.Count)
                    return;

                var rawValue = view.GetRowCellValue(e.RowHandle, "Value");
                string? tempStr = rawValue?.ToString() ?? "";

                if (tempStr is null)
                    return;

                switch (m_OnlineGridData[e.RowHandle].Index)
                {
                    case CouplerIndex.DeviceName:
                        m_Coupler_Model.DeviceName = tempStr;
                        break;
                    case CouplerIndex.SystemStayTime:
                        m_Coupler_Model.SystemStayTime = ToNullable<ushort>(tempStr);
                        break;
                    case CouplerIndex.RecoverEnable:
                        m_Coupler_Model.RecoverEnable = RecoverEnableReverse(tempStr);
                        break;
                    case CouplerIndex.AliasAddress:
                        m_Coupler_Model.AliasAddress = ToNullable<ushort>(tempStr);
                        break;
                    case CouplerIndex.EthernetIP:
                        m_Coupler_Model.EthernetIP = tempStr;
                        break;
                    case CouplerIndex.EthernetMask:
                        m_Coupler_Model.EthernetMask = tempStr;
                        break;
                    case CouplerIndex.EthernetGateway:
                        m_Coupler_Model.EthernetGateway = tempStr;
                        break;
                }

                // 狀態標記：僅在變更時標記專案變更
                if (FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting
                    || FmMain.CurrentFeature == Feature_ENUM.GXSeriesProjectSetting)
                {
                    FmMain.IsChangeValue = true;
                }
            }
            catch (Exception) { /* 安靜處理錯誤 */ }
        }

        private T? ToNullable<T>(string s) where T : struct
        {
            if (string.IsNullOrWhiteSpace(s)) return null;
            try { return (T)Convert.ChangeType(s, typeof(T)); } catch { return null; }
        }
        private FeatureState RecoverEnableReverse(string value)
        {
            if (value == m_LanguageModel.OFF) return FeatureState.Disable;
            if (value == m_LanguageModel.ON) return FeatureState.Enable;
            return FeatureState.None;
        }
        private byte? EDSModeReverse(string value)
        {
            if (value == m_LanguageModel.EDSStatic) return 0;
            if (value == m_LanguageModel.EDSDynamic) return 1;
            return null;
        }
        private void ModuleProductInfoGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (ModuleImportMode || m_LanguageModel == null || m_Coupler_Model == null || m_IsPollingMode)
            {
                e.Cancel = true;
                return;
            }

            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            var focusedValue = view.GetRowCellValue(view.FocusedRowHandle, "Value");

            if (focusedValue == null)
            {
                e.Cancel = true;
                return;
            }

            string valueStr = focusedValue.ToString();
            string unimplemented = m_LanguageModel.ResponseError;

            switch ((CouplerIndex)(view.GetRowCellValue(view.FocusedRowHandle, "Index")))
            {
                case CouplerIndex.DeviceName:
                    e.Cancel = !m_Coupler_Model.IsDeviceNameSuccess;
                    break;

                case CouplerIndex.SystemStayTime:
                case CouplerIndex.RecoverEnable:
                case CouplerIndex.AliasAddress:
                    e.Cancel = valueStr == unimplemented;
                    break;

                case CouplerIndex.EthernetIP:
                case CouplerIndex.EthernetMask:
                case CouplerIndex.EthernetGateway:
                    if (IsCSeries())
                    {
                        e.Cancel = ((IModule_Model)m_Coupler_Model).ModuleName == "GF2-C002T" || valueStr == unimplemented;
                        return;
                    }
                    else
                    {
                        e.Cancel = ((IModule_Model)m_Coupler_Model).ModuleName.Contains("GX-CL120") || valueStr == unimplemented;
                        return;
                    }

                case CouplerIndex.EthernetMAC:
                case CouplerIndex.FirmwareVersion:
                case CouplerIndex.HardwareVersion:
                case CouplerIndex.SerialNumber:
                case CouplerIndex.VendorID:
                case CouplerIndex.ProductCode:
                case CouplerIndex.Revision:
                case CouplerIndex.ConfigureAddress:
                    e.Cancel = true;
                    break;

                default:
                    e.Cancel = true;
                    break;
            }
        }
        private void ModuleProductInfoGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (m_LanguageModel == null) return;

            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            var val = view.GetRowCellValue(e.RowHandle, "Value");
            if (val == null) return;

            if (val.ToString() == m_LanguageModel.ResponseError &&
                e.Column.FieldName == "Value")
            {
                e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            }
        }

        #endregion
        #region 工具

        private bool IsCSeries()
        {
            return FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting ||
                   FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting;
        }

        private bool IsGXSeries()
        {
            return FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting ||
                   FmMain.CurrentFeature == Feature_ENUM.GXSeriesProjectSetting;
        }
        #endregion


    }
}
