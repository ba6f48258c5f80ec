/*
 * Answers which features a slave module or a coupler supports at given versions, using tables read
 * once from ModuleFeatures.json beside the executable. The single shared instance loads the file
 * in its constructor into three tables: coupler feature lists per coupler and version key,
 * per-module feature rules, and forced patterns for test couplers. GetCouplerSupport and
 * GetCouplerCapabilities find a coupler's list through GetBestMatchingVersionKey.
 * GetFeatureSupport checks each module feature against the slave version and those coupler
 * capabilities, then grades the result into a status. All version ordering goes through
 * CompareFullVersion.
 */
using i_Designer.ENUMS;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace i_Designer.Service.ModuleFeatureManagerService.ViewModels
{
    public class ModuleFeatureManager
    {
        private static ModuleFeatureManager _instance;
        /// <summary>
        /// Created on first access, which is when the JSON file is read. LoadFeatures is called
        /// only from the constructor, so later edits to the file are not picked up while the
        /// process runs.
        /// </summary>
        public static ModuleFeatureManager Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new ModuleFeatureManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Coupler name, then version key (ordered by CompareFullVersion, or "default"), then the
        /// feature names that version provides.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<string>>> CouplerFeatures = new Dictionary<string, Dictionary<string, List<string>>>();
        /// <summary>
        /// Module name, then feature name, then that feature's minimum slave version and the
        /// coupler features it needs.
        /// </summary>
        private Dictionary<string, Dictionary<string, FeatureDefinition_Model>> SlaveFeatures = new Dictionary<string, Dictionary<string, FeatureDefinition_Model>>();

        /// <summary>
        /// Consulted only when the coupler version is a test version.
        /// </summary>
        private List<GlobalForcedPattern_Model> GlobalForcedPatterns { get; set; } = new List<GlobalForcedPattern_Model>();

        private ModuleFeatureManager()
        {
            LoadFeatures();
        }
        /// <summary>
        /// A missing file leaves the tables empty and is not reported; a parse error leaves them
        /// empty or half filled and is written to the trace log. Every lookup then gives back
        /// Unknown or an empty list.
        /// </summary>
        private void LoadFeatures()
        {
            try
            {
                string jsonPath = Path.Combine(Application.StartupPath, "ModuleFeatures.json");
                if (!File.Exists(jsonPath))
                    return;

                string jsonText = File.ReadAllText(jsonPath);
                JObject root = JObject.Parse(jsonText);

                CouplerFeatures = root["coupler_supported_features"]?.ToObject<Dictionary<string, Dictionary<string, List<string>>>>()
                                  ?? new Dictionary<string, Dictionary<string, List<string>>>();

                // Filled entry by entry, so an absent min_slave_version or
                // requires_coupler_features keeps the model defaults of "default" and an empty
                // list.
                SlaveFeatures = new Dictionary<string, Dictionary<string, FeatureDefinition_Model>>();

                JToken slaveFeaturesToken = root["slave_features"];
                if (slaveFeaturesToken != null)
                {
                    foreach (JProperty moduleProp in slaveFeaturesToken.Children<JProperty>())
                    {
                        string moduleName = moduleProp.Name;
                        Dictionary<string, FeatureDefinition_Model> versionDict = new Dictionary<string, FeatureDefinition_Model>();

                        // A module without a features object is still stored, with an empty
                        // dictionary, and GetFeatureSupport then answers Unknown for it.
                        JToken featuresToken = moduleProp.Value["features"];
                        if (featuresToken != null)
                        {
                            foreach (JProperty featureProp in featuresToken.Children<JProperty>())
                            {
                                // This property name becomes the feature name that
                                // GetFeatureSupport returns.
                                string verKey = featureProp.Name;
                                FeatureDefinition_Model model = new FeatureDefinition_Model();

                                JToken minVerToken = featureProp.Value["min_slave_version"];
                                if (minVerToken != null)
                                {
                                    model.MinSlaveVersion = minVerToken.ToString();
                                }

                                JToken requiresToken = featureProp.Value["requires_coupler_features"];
                                if (requiresToken != null)
                                {
                                    // An explicit JSON null gives an empty list, so the feature
                                    // has no coupler prerequisites.
                                    model.RequiresCouplerFeatures = requiresToken.ToObject<List<string>>() ?? new List<string>();
                                }

                                versionDict[verKey] = model;
                            }
                        }
                        SlaveFeatures[moduleName] = versionDict;
                    }
                }

                JToken testCouplerToken = root["test_coupler_global_forced"];
                if (testCouplerToken != null)
                {
                    JToken patternsToken = testCouplerToken["patterns"];
                    if (patternsToken != null)
                    {
                        GlobalForcedPatterns = patternsToken.ToObject<List<GlobalForcedPattern_Model>>()
                                               ?? new List<GlobalForcedPattern_Model>();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("Failed to load ModuleFeatures.json: " + ex);
            }
        }

        /// <summary>
        /// True only when the last two characters are a dot followed by a or b in either case. For
        /// example, "1.2.a" and "3.0.B" are true, while "1.2a" and "default" are false.
        /// </summary>
        private bool IsTestVersion(string version)
        {
            if (string.IsNullOrEmpty(version) || version.Length < 3) 
                return false;

            char lastChar = char.ToLowerInvariant(version[version.Length - 1]);
            return version[version.Length - 2] == '.' && (lastChar == 'a' || lastChar == 'b');
        }

        /// <summary>
        /// Strips every ASCII letter but keeps digits and dots, so "1.2.a" becomes "1.2." and
        /// "2.0b" becomes "2.0". "default" is mapped to "0.0.0".
        /// </summary>
        private string GetNumberPart(string ver)
        {
            if (ver == "default") return "0.0.0";
            return Regex.Replace(ver, "[a-zA-Z]", "");
        }

        private int[] ParseNumbers(string numPart)
        {
            if (string.IsNullOrEmpty(numPart)) return new int[0];

            string[] parts = numPart.Split('.');
            int[] nums = new int[parts.Length];

            for (int i = 0; i < parts.Length; i++)
            {
                // A part that is not an integer, such as the empty tail of "1.2.", becomes 0
                // because TryParse sets its out value to 0 on failure. So "1.2." gives [1, 2, 0].
                int.TryParse(parts[i].Trim(), out nums[i]);
            }
            return nums;
        }

        /// <summary>
        /// Tie-break after the numbers: a trailing r ranks 3, b ranks 2, a ranks 1, and any other
        /// letter or none ranks 0. So "1.2r" &gt; "1.2b" &gt; "1.2a" &gt; "1.2".
        /// </summary>
        private int GetSuffixOrder(string ver)
        {
            if (string.IsNullOrEmpty(ver)) return 0;

            char lastChar = ver.Trim()[ver.Trim().Length - 1];
            if (!char.IsLetter(lastChar)) return 0;

            char lowerChar = char.ToLowerInvariant(lastChar);

            if (lowerChar == 'r') return 3;
            if (lowerChar == 'b') return 2;
            if (lowerChar == 'a') return 1;

            return 0;
        }

        /// <summary>
        /// Numbers are compared position by position, with missing positions read as 0, so "1.2"
        /// equals "1.2.0". For example, "1.2.a" against "1.2" compares [1,2,0] with [1,2], which
        /// ties, and the suffix rank 1 against 0 then makes "1.2.a" greater.
        /// </summary>
        private int CompareFullVersion(string v1, string v2)
        {
            if (v1 == v2) return 0;

            string num1 = GetNumberPart(v1);
            string num2 = GetNumberPart(v2);

            int[] n1 = ParseNumbers(num1);
            int[] n2 = ParseNumbers(num2);

            int maxLen = Math.Max(n1.Length, n2.Length);
            for (int i = 0; i < maxLen; i++)
            {
                int val1 = i < n1.Length ? n1[i] : 0;
                int val2 = i < n2.Length ? n2[i] : 0;

                if (val1 != val2)
                    return val1.CompareTo(val2);
            }

            int order1 = GetSuffixOrder(v1);
            int order2 = GetSuffixOrder(v2);

            return order1.CompareTo(order2);
        }

        /// <summary>
        /// Picks the highest key not above currentVer. For keys "default", "1.0" and "2.0" with
        /// currentVer "1.5", "default" (0.0.0) and "1.0" qualify, and "1.0" is returned.
        /// </summary>
        private string GetBestMatchingVersionKey(IEnumerable<string> keys, string currentVer)
        {
            List<string> candidates = new List<string>();

            foreach (string key in keys)
            {
                if (CompareFullVersion(key, currentVer) <= 0)
                    candidates.Add(key);
            }

            // With no qualifying key, "default" is returned even if no such key exists, so callers
            // check the dictionary before indexing.
            if (candidates.Count == 0)
                return "default";

            // Swapping the arguments sorts in descending order, putting the highest candidate
            // first.
            candidates.Sort((a, b) => CompareFullVersion(b, a));

            return candidates[0];
        }
        /// <summary>
        /// Returns an empty list for a blank or unknown name, or when no key matches. Otherwise it
        /// returns the list held in the table itself, not a copy.
        /// </summary>
        public List<string> GetCouplerCapabilities(string couplerName, string couplerVer = "default")
        {
            if (string.IsNullOrEmpty(couplerName) || !CouplerFeatures.ContainsKey(couplerName))
                return new List<string>();

            Dictionary<string, List<string>> versions = CouplerFeatures[couplerName];
            string key = GetBestMatchingVersionKey(versions.Keys, couplerVer);

            if (!versions.ContainsKey(key))
                return new List<string>();

            return versions[key];
        }
        /// <summary>
        /// Grades a coupler on its own. Unknown is kept for a blank or unknown name, an empty
        /// version table, or a missing or empty list for the matched key.
        /// </summary>
        public FeatureSupportResult_Model GetCouplerSupport(string couplerName, string couplerVer = "default")
        {
            FeatureSupportResult_Model result = new FeatureSupportResult_Model
            {
                Status = FeatureSupportStatus_ENUM.Unknown,
                SupportedFeatures = new List<string>()
            };

            if (string.IsNullOrWhiteSpace(couplerName))
                return result;

            if (!CouplerFeatures.TryGetValue(couplerName, out var versions) || versions == null || versions.Count == 0)
                return result;

            List<string> capabilities;

            // With "default", the features of all versions are merged without duplicates and the
            // coupler counts as fully supported.
            if (couplerVer == "default")
            {
                capabilities = versions.Values.SelectMany(v => v).Distinct().ToList();
                result.Status = FeatureSupportStatus_ENUM.FullySupported;
            }
            else
            {
                string actualKey = GetBestMatchingVersionKey(versions.Keys, couplerVer);

                if (!versions.TryGetValue(actualKey, out capabilities) || capabilities == null || capabilities.Count == 0)
                    return result;

                // A list containing basic_coupler is graded PartialSupported if some feature
                // starts with dq_ or another_new_, and BasicOnly otherwise. A list without
                // basic_coupler keeps the Unknown status, but its features are still returned.
                if (capabilities.Contains("basic_coupler"))
                {
                    bool has_dr_or_ec = capabilities.Any(c => c.StartsWith("dq_") || c.StartsWith("another_new_"));

                    result.Status = has_dr_or_ec
                        ? FeatureSupportStatus_ENUM.PartialSupported
                        : FeatureSupportStatus_ENUM.BasicOnly;
                }
            }

            result.SupportedFeatures = capabilities;

            return result;
        }
        public FeatureSupportResult_Model GetFeatureSupport(
            string moduleName,
            string slaveVer = "default",
            string couplerName = "",
            string couplerVer = "default")
        {
            FeatureSupportResult_Model result = new FeatureSupportResult_Model
            {
                Status = FeatureSupportStatus_ENUM.Unknown,
                SupportedFeatures = new List<string>()
            };

            if (string.IsNullOrWhiteSpace(moduleName))
                return result;
            if (!SlaveFeatures.TryGetValue(moduleName, out var versions) || versions == null || versions.Count == 0)
                return result;

            // This list is empty when couplerName is blank or unknown, and then only features with
            // no coupler prerequisites can unlock.
            var couplerCaps = GetCouplerCapabilities(couplerName, couplerVer);

            // A test coupler version lets features unlock on coupler capabilities alone and turns
            // on the forced patterns below.
            bool isTestCoupler = IsTestVersion(couplerVer);
            if (slaveVer == null) slaveVer = "default";

            // When both versions are "default", every feature of the module is returned as
            // FullySupported, and coupler requirements are not checked even if couplerName is
            // given.
            bool isAllDefault = (slaveVer == "default" && couplerVer == "default");
            List<string> unlockedFeatures = new List<string>();
            bool hasUpgrades = false;

            if (isAllDefault)
            {
                unlockedFeatures.AddRange(versions.Keys);
                result.Status = FeatureSupportStatus_ENUM.FullySupported;

                result.SupportedFeatures = unlockedFeatures;
                return result;
            }
            foreach (var kvp in versions)
            {
                string featureName = kvp.Key;
                FeatureDefinition_Model def = kvp.Value;

                // Passes when the feature's minimum is not above slaveVer. When slaveVer is
                // "default", only minimums that compare as 0.0.0 pass.
                bool isSlaveOK = CompareFullVersion(def.MinSlaveVersion, slaveVer) <= 0;
                bool isCouplerOK = def.RequiresCouplerFeatures.All(reqFeature => couplerCaps.Contains(reqFeature));

                bool isUnlocked = false;
                // For example, take a feature with minimum "2.0" that needs dq_a, with slave "1.5"
                // and coupler "1.0.b" whose list has dq_a. The feature unlocks and counts as an
                // upgrade. With coupler "1.0" it stays locked, because the slave check fails.
                if (isTestCoupler)
                {
                    isUnlocked = isCouplerOK;
                    if (isUnlocked && !isSlaveOK)
                    {
                        hasUpgrades = true;
                    }
                }
                else
                {
                    isUnlocked = isSlaveOK && isCouplerOK;
                }

                if (isUnlocked)
                {
                    unlockedFeatures.Add(featureName);
                }
            }

            // A pattern applies when its module_pattern occurs in the module name, ignoring case,
            // and all of its required coupler features are present. The forced names need not
            // appear in the module's own table.
            if (isTestCoupler && GlobalForcedPatterns.Any())
            {
                foreach (var pattern in GlobalForcedPatterns)
                {
                    if (!string.IsNullOrEmpty(pattern.ModulePattern) &&
                        moduleName.IndexOf(pattern.ModulePattern, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        if (pattern.RequiresCouplerFeatures.All(reqFeature => couplerCaps.Contains(reqFeature)))
                        {
                            foreach (string forcedFeature in pattern.ForcedFeatures)
                            {
                                // Only a newly added feature counts as an upgrade, so a pattern
                                // that adds nothing leaves hasUpgrades unchanged.
                                if (!unlockedFeatures.Contains(forcedFeature))
                                {
                                    unlockedFeatures.Add(forcedFeature);
                                    hasUpgrades = true;
                                }
                            }
                        }
                    }
                }
            }

            if (unlockedFeatures.Count == 0)
                return result;

            if (hasUpgrades)
            {
                result.Status = FeatureSupportStatus_ENUM.CouplerTestVersion_Pass;
            }
            else
            {
                // Counts the features the slave version alone allows. Without upgrades, every
                // unlocked feature also passed that check, so equal counts mean the coupler met
                // every requirement.
                int legitimateCount = versions.Count(f => CompareFullVersion(f.Value.MinSlaveVersion, slaveVer) <= 0);

                // For example, if three features pass the slave check, unlocking all three gives
                // FullySupported, two gives PartialSupported and one gives BasicOnly.
                if (unlockedFeatures.Count == legitimateCount && legitimateCount > 0)
                {
                    result.Status = FeatureSupportStatus_ENUM.FullySupported;
                }
                else if (unlockedFeatures.Count > 1)
                {
                    result.Status = FeatureSupportStatus_ENUM.PartialSupported;
                }
                else
                {
                    result.Status = FeatureSupportStatus_ENUM.BasicOnly;
                }
            }

            result.SupportedFeatures = unlockedFeatures;
            return result;
        }
    }
}
