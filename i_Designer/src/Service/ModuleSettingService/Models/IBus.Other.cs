/*
 * Base class for a bus: identifier, name, description, activation plan text and a tag list. The
 * series buses derive from it, and each adds its own typed child list, which stays null until
 * assigned.
 */
using System.Collections.Generic;
using static i_Designer.ENUMS.Module.SubAndMainModule_ENUM;
using Fentavex.idesigner.Models.Modules;
using Fentavex.idesigner;
using i_Designer.Service.ModuleFeatureManagerService;
using i_Designer.ENUMS;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.TagInfoService.Models;
using i_Designer.Service.ModuleFeatureManagerService.ViewModels;

namespace i_Designer.Service.ModuleSettingService.Models
{
    public class IBus 
    {
        public string BusGUID { get; set; }
        public string BusName { get; set; }
        public string BusDescription { get; set; }
        public string BusActivationPlan { get; set; }
        public List<TagInfo_Model> TagInfo { get; set; }
    }

}
