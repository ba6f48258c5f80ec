/*
 * Part of PowerInfo_Model that adds the current as text.
 */
namespace i_Designer.Service.ModuleSettingService.Models.General
{
    public partial class PowerInfo_Model
    {
        public string Current { get; set; }
    }
}
