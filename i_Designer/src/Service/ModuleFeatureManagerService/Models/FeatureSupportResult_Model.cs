/*
 * Result of a coupler or module feature lookup: a status grade and the feature names that apply.
 */
using i_Designer.ENUMS;
using System.Collections.Generic;

namespace i_Designer.Service.ModuleFeatureManagerService.Models
{
    public class FeatureSupportResult_Model
    {
        public FeatureSupportStatus_ENUM Status { get; set; }
        public List<string> SupportedFeatures { get; set; } = new List<string>();
    }
}
