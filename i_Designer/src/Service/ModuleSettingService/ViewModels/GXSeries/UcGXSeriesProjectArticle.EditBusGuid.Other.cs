using DevExpress.XtraEditors;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    /// <summary>
    /// GX系列 项目-材料 表格
    /// </summary>
    internal partial class UcGXSeriesProjectArticle : XtraUserControl
    {
        /// <summary>
        /// 待修改业务主键
        /// </summary>
        public static string EditBusGuid = string.Empty;
    }
}
