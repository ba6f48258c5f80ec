/*
 * Adds one static string field to the partial user control; it is held once per class, not per
 * control, so every instance sees the same value.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using i_Designer.Native;
using i_Designer.Service.ModuleSettingService.Phone;
using i_Designer.Service.ModuleSettingService.ViewModels.CSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.CSupport;
using i_Designer.Service.ModuleSettingService.ViewModels.DSupport;
using i_Designer.Service.ModuleSettingService.ViewModels.GSupport;
using iFentavexHealper;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Starts empty, and a value assigned through any instance stays visible to all later ones.
        /// </summary>
        public static string EditBusGuid = string.Empty;

    }
}
