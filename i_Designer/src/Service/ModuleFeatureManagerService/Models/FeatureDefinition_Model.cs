/*
 * Holds feature rules read from ModuleFeatures.json. A feature rule has a minimum slave version
 * and the coupler features it needs. A forced pattern has a module name fragment, the features it
 * forces and its coupler prerequisites, under snake_case JSON names.
 */
using System.Collections.Generic;

namespace i_Designer.Service.ModuleFeatureManagerService.Models
{
    public class FeatureDefinition_Model
    {
        public string MinSlaveVersion { get; set; } = "default";
        public List<string> RequiresCouplerFeatures { get; set; } = new List<string>();
    }
    public class GlobalForcedPattern_Model
    {
        [Newtonsoft.Json.JsonProperty("module_pattern")]
        public string ModulePattern { get; set; } = "";

        [Newtonsoft.Json.JsonProperty("forced_features")]
        public List<string> ForcedFeatures { get; set; } = new List<string>();

        [Newtonsoft.Json.JsonProperty("requires_coupler_features")]
        public List<string> RequiresCouplerFeatures { get; set; } = new List<string>();
    }
}
