/*
 * Part of the abstract bus child base class that adds the current as a decimal, inherited by every
 * series child class.
 */
using Fentavex.idesigner;
using Fentavex.idesigner.Models.Modules;
using i_Designer.Service.ModuleFeatureManagerService;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.ModuleFeatureManagerService.ViewModels;

namespace i_Designer.Service.ModuleSettingService.Models
{
    public abstract partial class IBusChild
    {
        public decimal Current { get; set; }
    }
}
