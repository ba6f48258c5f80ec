/*
 * Hold the feature table's data and the answer to a support query: the status and feature names
 * granted to a module, one feature's slave version floors and coupler prerequisites, and a name
 * pattern with the features it forces on.
 */
using System;
using System.Collections.Generic;
using i_Designer.ENUMS;
using Newtonsoft.Json;

namespace i_Designer.Service.ModuleFeatureManagerService.Models {
    /// <summary>
    /// 模組支援結果物件 Model
    /// 封裝支援狀態與可用的特徵列表
    /// </summary>
    public class FeatureSupportResult_Model {
        /// <summary>
        /// 該模組與 Coupler 的支援狀態
        /// </summary>
        public FeatureSupportStatus_ENUM Status { get; set; }

        /// <summary>
        /// 判斷是否支援過該特徵
        /// </summary>
        /// <param name="featureName">特徵字串名稱 (如 "module_param")</param>
        /// <returns>若有支援則為 true</returns>
        public bool Supports(string featureName) {
            // Returns false rather than throwing when SupportedFeatures was set to null; matching
            // is exact and case-sensitive.
            return SupportedFeatures?.Contains(featureName) ?? false;
        }

        /// <summary>
        /// 該模組與當前韌體版本支援的特徵清單
        /// </summary>
        public List<string> SupportedFeatures { get; set; } = new List<string>();
    }

    public class FeatureDefinition_Model {
        /// <summary>
        /// Defaults to default, which the version compare reads as 0.0.0, so a feature with no
        /// floor passes any numeric slave version.
        /// </summary>
        public string MinSlaveVersion { get; set; } = "default";
        /// <summary>
        /// An empty list means the single floor applies; a non-empty list replaces that floor
        /// entirely.
        /// </summary>
        public List<string> MinSlaveVersions { get; set; } = new List<string>();
        public List<string> RequiresCouplerFeatures { get; set; } = new List<string>();
    }

    public class GlobalForcedPattern_Model {
        [JsonProperty("module_pattern")]
        public string ModulePattern { get; set; } = "";

        [JsonProperty("forced_features")]
        public List<string> ForcedFeatures { get; set; } = new List<string>();

        [JsonProperty("requires_coupler_features")]
        public List<string> RequiresCouplerFeatures { get; set; } = new List<string>();
    }
}
