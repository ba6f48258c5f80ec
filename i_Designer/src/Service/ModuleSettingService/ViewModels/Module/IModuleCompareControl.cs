using DevExpress.XtraGrid.Views.Grid;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.TagInfoService.Models;
using System.Collections.Generic;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    /// <summary>
    /// Implementers should initialize language and info before LoadModelDataToGridView fills
    /// ModuleProductInfoGridView from the loaded model.
    /// </summary>
    public interface IModuleCompareControl
    {
        /// <summary>
        /// 初始化語系
        /// </summary>
        void IniLanguage(Language_ENUM language_ENUM);

        /// <summary>
        /// 初始化模塊匯入模式
        /// </summary>
        void IniModuleImportMode();

        /// <summary>
        /// 資訊初始化
        /// </summary>
        void InitializeInfo(object model);

        /// <summary>
        /// 資訊初始化
        /// </summary>
        /// <param name="featureSupportResult_Model">功能支援結果 Model</param>
        void InitializeFeatureSupportStatus(FeatureSupportResult_Model featureSupportResult_Model);

        /// <summary>
        /// 將模型數據載入到 ModuleGridView
        /// </summary>
        void LoadModelDataToGridView();

        /// <summary>
        /// ModuleGridView
        /// </summary>
        GridView ModuleProductInfoGridView { get; }

        /// <summary>
        /// 資訊初始化
        /// </summary>
        void InitializeTagInfo(List<TagInfo_Model> tagInfo_Model);
    }
}
