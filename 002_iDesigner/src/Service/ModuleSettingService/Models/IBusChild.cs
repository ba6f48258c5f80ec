using Fentavex.idesigner;
using Fentavex.idesigner.Models.Modules;
using i_Designer.Service.ModuleFeatureManagerService;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.ModuleFeatureManagerService.ViewModels;

namespace i_Designer.Service.ModuleSettingService.Models
{
    /// <summary>
    /// Shared shape of every module on a bus; a child points to its parent through ParentID.
    /// </summary>
    public abstract class IBusChild
    {
        public string ID { get; set; }
        public string ParentID { get; set; }
        public string Name { get; set; }
        public string ModbusID { get; set; }

        /// <summary>
        /// Firmware version string, compared elsewhere against feature version keys.
        /// </summary>
        public string CurrentFirmVer { get; set; }
        public decimal Current { get; set; }
        public int Voltage { get; set; }
        /// <summary>
        /// Holds the feature check result for this module; null until something assigns it.
        /// </summary>
        public FeatureSupportResult_Model featureSupportResult_Model { get; set; }

        /// <summary>
        /// Each child keeps a slot for every module kind; which ones are filled depends on what the
        /// module is.
        /// </summary>
        public Coupler_Model CurrentCouplerModel { get; set; }
        public Digital_Model CurrentDigitalModel { get; set; }
        public Analog_Model CurrentAnalogModel { get; set; }
        public ModbusRTU_Model CurrentModbusRTUModel { get; set; }
        public RT_Model CurrentRTModel { get; set; }
        public HC_Model CurrentHCModel { get; set; }
        public SubModule_Model CurrentSubModuleModel { get; set; }
    }
}
