namespace i_Designer.Service.ModuleSettingService.Models.General
{
    /// <summary>
    /// Power figures kept as strings, already formatted for display.
    /// </summary>
    public class PowerInfo_Model
    {
        public string Current { get; set; }
        public string Voltage { get; set; }
        public string Power { get; set; }
    }
}
