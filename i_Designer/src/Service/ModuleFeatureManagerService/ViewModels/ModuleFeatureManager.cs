/*
 * Work out which features a slave module may use, given its firmware version and its coupler's
 * name and version, from a JSON table that is read once when the singleton is first used. Per
 * coupler, the table gives the minimum version of each coupler feature. Per slave, it gives each
 * feature's slave version floors and required coupler features. It also gives name patterns whose
 * features are forced on under test coupler versions. A query turns the coupler version into a
 * capability list, tests each slave feature against that list and its own floors, and then grades
 * the outcome into a status. A missing or unreadable table makes every status query return
 * Unknown.
 */
using i_Designer.ENUMS;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace i_Designer.Service.ModuleFeatureManagerService.ViewModels {

    public class ModuleFeatureManager {
        private static ModuleFeatureManager _instance;
        /// <summary>
        /// Built lazily on first read, so the JSON file is read once per process and later edits to
        /// it are not seen.
        /// </summary>
        public static ModuleFeatureManager Instance {
            get {
                if(_instance == null) {
                    _instance = new ModuleFeatureManager();
                }
                return _instance;
            }
        }

        // 維度 1：Coupler 裝置特徵進階順序 (按進階程度，由低到高排列)
        private Dictionary<string, Dictionary<string, string>> CouplerFeatureMinVersions = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Keyed by slave base name, then by feature name; both use the default case-sensitive
        /// string match, so names passed in must equal the JSON keys exactly.
        /// </summary>
        private Dictionary<string, Dictionary<string, FeatureDefinition_Model>> SlaveFeatures = new Dictionary<string, Dictionary<string, FeatureDefinition_Model>>();
        // Coupler特徵測試版強制特徵 (基於模組名稱模式匹配)
        private List<GlobalForcedPattern_Model> GlobalForcedPatterns { get; set; } = new List<GlobalForcedPattern_Model>();

        private ModuleFeatureManager() {
            LoadFeatures();
        }

        private void LoadFeatures() {
            try {
                string jsonPath = Path.Combine(Application.StartupPath, "ModuleFeatures.json");

                // With no file, both dictionaries and the pattern list keep their empty initial
                // values.
                if(!File.Exists(jsonPath)) {
                    // 失敗則保留空資料字典 (由呼叫端走安全預設)
                    return;
                }

                string jsonContent = File.ReadAllText(jsonPath);
                // Malformed JSON throws here and goes to the catch below before any field is
                // replaced, so everything stays empty.
                JObject root = JObject.Parse(jsonContent);

                // Parse Coupler Features (含新版 DQ_xxxx 硬體 / SS_xxxx 軟體 版本號)
                CouplerFeatureMinVersions = root["coupler_feature_min_versions"]?.ToObject<Dictionary<string, Dictionary<string, string>>>()
                                            ?? new Dictionary<string, Dictionary<string, string>>();

                // Parse Slave Features Matrix
                SlaveFeatures = new Dictionary<string, Dictionary<string, FeatureDefinition_Model>>();
                JToken slaveNode = root["slave_features"];
                if(slaveNode != null) {
                    foreach(var slaveProp in slaveNode.Children<JProperty>()) {
                        string slaveBaseName = slaveProp.Name;
                        var featuresDict = new Dictionary<string, FeatureDefinition_Model>();

                        JToken featuresNode = slaveProp.Value["features"];
                        if(featuresNode != null) {
                            foreach(var featProp in featuresNode.Children<JProperty>()) {
                                string featName = featProp.Name;
                                var def = new FeatureDefinition_Model();

                                // Backward compatibility: Support both array and string for min_slave_versions
                                JToken minSlaveToken = featProp.Value["min_slave_versions"];
                                // The plural key wins when present; the singular key is read only
                                // when the plural one is absent.
                                if(minSlaveToken != null) {
                                    def.MinSlaveVersions = minSlaveToken.ToObject<List<string>>() ?? new List<string>();
                                } else {
                                    JToken singleSlaveToken = featProp.Value["min_slave_version"];
                                    if(singleSlaveToken != null) {
                                        // A singular key holding an array fills the list, and a
                                        // scalar sets MinSlaveVersion; IsSlaveVersionSupported
                                        // reads the list first and uses the scalar only when the
                                        // list is empty.
                                        if(singleSlaveToken.Type == JTokenType.Array) {
                                            def.MinSlaveVersions = singleSlaveToken.ToObject<List<string>>() ?? new List<string>();
                                        } else {
                                            def.MinSlaveVersion = singleSlaveToken.ToString();
                                        }
                                    }
                                }

                                // Coupler 需同時支援 DQ_xxxx 與 SS_xxxx 版本號
                                JToken reqToken = featProp.Value["requires_coupler_features"];
                                // Without this key the definition keeps its empty requirement
                                // list, and All over an empty list is true, so the feature needs
                                // nothing from the coupler.
                                if(reqToken != null) {
                                    def.RequiresCouplerFeatures = reqToken.ToObject<List<string>>() ?? new List<string>();
                                }
                                featuresDict[featName] = def;
                            }
                        }
                        // A module with no features object is still stored with an empty
                        // dictionary, which GetFeatureSupport reports as Unknown.
                        SlaveFeatures[slaveBaseName] = featuresDict;
                    }
                }

                // 讀取全局強制特徵 (由 JSON 驅動，先保留供未來擴充)
                JToken globalForcedToken = root["test_coupler_global_forced"];
                if(globalForcedToken != null) {
                    JToken patternsToken = globalForcedToken["patterns"];
                    if(patternsToken != null) {
                        // Read only when both test_coupler_global_forced and its patterns array
                        // exist; otherwise the list stays empty and the forced step in
                        // GetFeatureSupport does nothing.
                        GlobalForcedPatterns = patternsToken.ToObject<List<GlobalForcedPattern_Model>>() ?? new List<GlobalForcedPattern_Model>();
                    }
                }
            } catch(Exception) {
                // 讀取/解析失敗時靜默處理，避免影響主流程
                // 呼叫端會回傳安全預設 (Unknown)
                CouplerFeatureMinVersions = new Dictionary<string, Dictionary<string, string>>();
                SlaveFeatures = new Dictionary<string, Dictionary<string, FeatureDefinition_Model>>();
                GlobalForcedPatterns = new List<GlobalForcedPattern_Model>();
            }
        }

        /// <summary>
        /// 判斷是否為測試版標籤 (以 .a 或 .b 結尾)
        /// </summary>
        private bool IsTestVersion(string version) {
            // At least three characters are needed for a dot to come before the final letter; for
            // example, 1.2.a and 3.B are test versions, but 1.2a is not, because its
            // second-to-last character is 2.
            if(string.IsNullOrEmpty(version) || version.Length < 3) return false;
            char last = char.ToLowerInvariant(version[version.Length - 1]);
            // 檢查是否以 .a 或 .b 結尾
            return version[version.Length - 2] == '.' && (last == 'a' || last == 'b');
        }

        /// <summary>
        /// 提取數字主體 (去除所有英文字母)
        /// </summary>
        private string GetNumberPart(string ver) {
            if(ver == "default") return "0.0.0";
            // Removes every ASCII letter wherever it appears, not only at the end; for example,
            // 2.1.0r becomes 2.1.0 and 1.b.3 becomes 1..3.
            return Regex.Replace(ver, "[a-zA-Z]", "");
        }

        /// <summary>
        /// 將標準數字區解析為整數陣列
        /// </summary>
        private int[] ParseNumbers(string numPart) {
            if(string.IsNullOrEmpty(numPart)) return new int[0];
            string[] parts = numPart.Split('.');
            int[] nums = new int[parts.Length];
            for(int i = 0; i < parts.Length; i++) {
                // TryParse leaves 0 in the slot when a part is empty or not a number, so 1..3
                // gives 1, 0, 3.
                int.TryParse(parts[i].Trim(), out nums[i]);
            }
            return nums;
        }

        /// <summary>
        /// 取得標籤優先級序值 (r > b > a > 無)
        /// </summary>
        private int GetSuffixOrder(string ver) {
            if(string.IsNullOrEmpty(ver)) return 0;

            // Only the last character counts, so 1.2.0rc has no tag because c is not r, b or a,
            // and default ends in t and ranks as untagged.
            char last = ver.Trim()[ver.Trim().Length - 1];
            // 只有放在尾端的字母才視為標籤
            if(!char.IsLetter(last)) return 0;

            char l = char.ToLowerInvariant(last);
            if(l == 'r') return 3; // r 優先級最高
            if(l == 'b') return 2;
            if(l == 'a') return 1; // a 優先級最低
            return 0;
        }

        /// <summary>
        /// 完整的版本比較規則 (含數字主體與尾碼 a/b/r 標籤)
        /// 回傳值：-1 (v1 < v2), 0 (v1 == v2), 1 (v1 > v2)
        /// </summary>
        private int CompareFullVersion(string v1, string v2) {
            // Numbers are compared part by part, with missing parts counted as 0, and the suffix
            // decides only on a full numeric tie. For example, 1.10 vs 1.9 gives 1 because 10 > 9,
            // 1.2 vs 1.2.0 ties, and 1.2.0 vs 1.2.0a gives -1 because an untagged version ranks
            // below a.
            if(v1 == v2) return 0;

            string np1 = GetNumberPart(v1);
            string np2 = GetNumberPart(v2);

            int[] n1 = ParseNumbers(np1);
            int[] n2 = ParseNumbers(np2);

            int maxLen = Math.Max(n1.Length, n2.Length);
            for(int i = 0; i < maxLen; i++) {
                int val1 = i < n1.Length ? n1[i] : 0;
                int val2 = i < n2.Length ? n2[i] : 0;
                if(val1 != val2) {
                    return val1.CompareTo(val2); // 1 或 -1
                }
            }

            // 數字主體完全一樣，比較 a/b/r 尾碼標籤
            int suf1 = GetSuffixOrder(v1);
            int suf2 = GetSuffixOrder(v2);
            return suf1.CompareTo(suf2);
        }

        /// <summary>
        /// Returns null for blank or default input, or when the first numeric part does not parse;
        /// for example, 3.1.0b gives 3, while x.1 gives null because removing letters leaves an
        /// empty first part.
        /// </summary>
        private int? GetMajorVersion(string version) {
            if(string.IsNullOrWhiteSpace(version) || version == "default")
                return null;

            string numberPart = GetNumberPart(version).Split('.')[0].Trim();
            return int.TryParse(numberPart, out int major) ? major : (int?)null;
        }

        private bool IsSlaveVersionSupported(FeatureDefinition_Model definition, string currentVersion) {
            // With no version list, the single floor decides: the current version must be at or
            // above it, and a floor of default (0.0.0) admits any numeric version.
            if(definition.MinSlaveVersions == null || definition.MinSlaveVersions.Count == 0) {
                return CompareFullVersion(definition.MinSlaveVersion, currentVersion) <= 0;
            }

            // A default entry accepts every slave version, including one with no numeric major.
            if(definition.MinSlaveVersions.Contains("default"))
                return true;

            // From here on, a version without a parsable major, such as default, is rejected.
            int? currentMajor = GetMajorVersion(currentVersion);
            if(!currentMajor.HasValue)
                return false;

            // A floor applies only within its own major line. With floors 1.4.0 and 2.1.0: 1.5
            // passes via 1.4.0, 2.0.5 fails because 2.1.0 is above it, and 3.0 fails because no
            // floor has major 3.
            return definition.MinSlaveVersions.Any(minVersion => {
                int? minMajor = GetMajorVersion(minVersion);
                return minMajor == currentMajor && CompareFullVersion(minVersion, currentVersion) <= 0;
            });
        }

        private string GetSlaveVersionRuleDisplay(FeatureDefinition_Model definition) {
            if(definition.MinSlaveVersions?.Count > 0)
                return string.Join(" | ", definition.MinSlaveVersions);
            return definition.MinSlaveVersion;
        }

        /// <summary>
        /// 獲取 Coupler 特徵能力陣列 (純查 DB)
        /// </summary>
        public List<string> GetCouplerCapabilities(string couplerName, string couplerVer = "default") {
            // An empty name, or a coupler absent from the table, yields no capabilities, so every
            // feature with coupler requirements fails later on.
            if(string.IsNullOrEmpty(couplerName) || !CouplerFeatureMinVersions.TryGetValue(couplerName, out var features))
                return new List<string>();

            // A feature is kept when its minimum is at or below couplerVer; because default reads
            // as 0.0.0, passing default keeps only features whose minimum numbers are all zero.
            couplerVer = couplerVer ?? "default";
            // 過濾出最低版本小於或等於 Coupler 版本的所有特徵
            return features
                .Where(f => CompareFullVersion(f.Value, couplerVer) <= 0)
                .Select(f => f.Key)
                .ToList();
        }

        /// <summary>
        /// 獲取 Coupler 支援狀態結果
        /// </summary>
        public FeatureSupportResult_Model GetCouplerSupport(string couplerName, string couplerVer = "default") {
            var result = new FeatureSupportResult_Model {
                Status = FeatureSupportStatus_ENUM.Unknown,
                SupportedFeatures = new List<string>()
            };

            if(string.IsNullOrWhiteSpace(couplerName))
                return result;

            if(!CouplerFeatureMinVersions.TryGetValue(couplerName, out var couplerDict) || couplerDict == null || couplerDict.Count == 0) {
                return result; // Unknown
            }

            List<string> assignedCaps;
            // 正式版 (default) -> 100% 完整支援 JSON 內定義的所有特徵
            if(couplerVer == "default") {
                // For default, every coupler feature in the table is granted without comparing
                // versions, unlike GetCouplerCapabilities, which would keep only zero-minimum
                // features.
                assignedCaps = couplerDict.Keys.ToList();
                result.Status = FeatureSupportStatus_ENUM.FullySupported;
            } else {
                // 使用者自定義日期或 basic_coupler 版本號
                assignedCaps = GetCouplerCapabilities(couplerName, couplerVer);
                // If no feature's minimum is at or below the given version, the result is Unknown
                // with an empty list.
                if(assignedCaps.Count == 0) {
                    return result; // Unknown
                }

                // Without basic_coupler among the capabilities, the status stays Unknown even
                // though the list below is still filled in.
                if(assignedCaps.Contains("basic_coupler")) {
                    // Any capability starting with dq_ or another_new_ gives FullySupported;
                    // basic_coupler without such a capability gives BasicOnly.
                    result.Status = assignedCaps.Any(c => c.StartsWith("dq_") || c.StartsWith("another_new_")) ? FeatureSupportStatus_ENUM.FullySupported : FeatureSupportStatus_ENUM.BasicOnly;
                }
            }

            result.SupportedFeatures = assignedCaps;
            return result;
        }

        /// <summary>
        /// 核心：多維度比對與雙向判定引擎 (由 JSON 資料驅動，所有版本來源皆為執行期動態輸入，零硬編碼)
        /// </summary>
        /// <param name="moduleName">Slave 模組的基礎名稱 (如 "SS_A1616F-DQ128A_B")，來源：Panel UI 顯示值 / 拓撲模型</param>
        /// <param name="slaveVer">Slave 韌體/硬體版本 (custom 或 "default")，來源：Panel custom_cb SelectedItem</param>
        /// <param name="couplerName">Coupler 模組名稱 (如 "D9400-NB.A_B")，來源：總線設定中的 coupler_name_cb</param>
        /// <param name="couplerVer">Coupler 韌體/硬體版本 (如 "DQ0119SSB16A")，來源：coupler_cb SelectedItem</param>
        public FeatureSupportResult_Model GetFeatureSupport(string moduleName, string slaveVer = "default", string couplerName = "", string couplerVer = "default") {
            var result = new FeatureSupportResult_Model {
                Status = FeatureSupportStatus_ENUM.Unknown,
                SupportedFeatures = new List<string>()
            };

            if(string.IsNullOrWhiteSpace(moduleName))
                return result;

            // A module missing from the table, or one with no features, is Unknown whatever the
            // versions.
            if(!SlaveFeatures.TryGetValue(moduleName, out var moduleDict) || moduleDict == null || moduleDict.Count == 0) {
                return result; // Unknown
            }

            // Uses the coupler support result, so a default coupler contributes every feature it
            // lists, and an empty or unknown coupler name contributes none.
            List<string> couplerCaps = GetCouplerSupport(couplerName, couplerVer).SupportedFeatures;

            bool isCouplerTest = IsTestVersion(couplerVer);
            slaveVer = slaveVer ?? "default";
            // couplerVer is not turned from null into default here, so a null coupler version
            // never counts as default.
            bool isBothDefault = (slaveVer == "default" && couplerVer == "default");

            List<string> availFeats = new List<string>();
            bool hasForcedFeats = false;
            // When both versions are default, every listed feature is granted as FullySupported
            // before any coupler check, so the coupler name plays no part.
            if(isBothDefault) {
                availFeats.AddRange(moduleDict.Keys);
                result.Status = FeatureSupportStatus_ENUM.FullySupported;
                result.SupportedFeatures = availFeats;
                return result;
            }

            foreach(var kvp in moduleDict) {
                string fName = kvp.Key;
                FeatureDefinition_Model fDef = kvp.Value;

                bool slaveOk = IsSlaveVersionSupported(fDef, slaveVer);
                // All over an empty requirement list is true, so a feature with no coupler
                // prerequisites passes on any coupler.
                bool cpOk = fDef.RequiresCouplerFeatures.All(req => couplerCaps.Contains(req));

                bool idesignerPass;
                if(isCouplerTest) {
                    // iDesigner 2.2.3 alphaPre 測試版：
                    // Coupler 為測試版時，忽略 Slave 自身版本門檻 (slaveOk)，優先判定
                    // 只要 Coupler 上有這個功能 (cpOk == true)，就視為支援該功能
                    // 這確保 slaveVer 不會干擾 couplerVer 的判定結果
                    idesignerPass = cpOk;
                    // Setting the flag makes the final status CouplerTestVersion_Pass instead of a
                    // graded one.
                    if(idesignerPass && !slaveOk) {
                        // 特徵因 Coupler 試用版合法勝過 Slave 限制而亮起 (A1616F-DQ128A_B 特定場景)
                        hasForcedFeats = true;
                    }
                } else {
                    // 正式 Coupler 依照一般規則：兩者均需符合
                    idesignerPass = slaveOk && cpOk;
                }

                if(idesignerPass) {
                    availFeats.Add(fName);
                }
            }

            // 2. 檢查並套用「測試版全域強制特徵」(根據 JSON patterns 判斷)
            if(isCouplerTest && GlobalForcedPatterns.Count > 0) {
                // Patterns match as case-insensitive substrings of the module name, so one pattern
                // can cover many modules.
                foreach(var pattern in GlobalForcedPatterns) {
                    if(!string.IsNullOrEmpty(pattern.ModulePattern) && moduleName.IndexOf(pattern.ModulePattern, StringComparison.OrdinalIgnoreCase) >= 0) {
                        // 驗證 Coupler 底線是否符合 (e.g. dq_analog_sim)
                        bool cpOk = pattern.RequiresCouplerFeatures.All(req => couplerCaps.Contains(req));
                        // Forced features are added only when the coupler has every prerequisite
                        // of the pattern, and they need not appear in the module's own feature
                        // list.
                        if(cpOk) {
                            foreach(string f in pattern.ForcedFeatures) {
                                // Names already present are skipped, which keeps the list free of
                                // duplicates and raises the flag only when a new name is added.
                                if(!availFeats.Contains(f)) {
                                    availFeats.Add(f);
                                    hasForcedFeats = true;
                                }
                            }
                        }
                    }
                }
            }

            // 3. 評判只支援基本測試 vs 快就緒
            if(availFeats.Count == 0) {
                // Even a module that is in the table stays Unknown when no feature was granted.
                return result; // 維持 Unknown
            }

            if(hasForcedFeats) {
                result.Status = FeatureSupportStatus_ENUM.CouplerTestVersion_Pass;
            } else {
                // 計算 Slave 版本可適用的特徵數量供狀態判定
                int applicableSlaveTotalFeats = moduleDict.Count(f => IsSlaveVersionSupported(f.Value, slaveVer));
                // When nothing was forced, every granted feature also passed its slave floor, so
                // equal counts mean every slave-eligible feature was granted. For example, if 3 of
                // 4 features pass the slave floor, 3 granted gives FullySupported, 2 gives
                // PartialSupported and 1 gives BasicOnly.
                if((availFeats.Count == applicableSlaveTotalFeats) && applicableSlaveTotalFeats > 0) {
                    result.Status = FeatureSupportStatus_ENUM.FullySupported;
                } else if(availFeats.Count > 1) {
                    // 支援 2 個以上特徵 -> 符合快就緒
                    result.Status = FeatureSupportStatus_ENUM.PartialSupported;
                } else {
                    // 只有 1 個功能 -> 只顯示純基本測試
                    result.Status = FeatureSupportStatus_ENUM.BasicOnly;
                }
            }
            result.SupportedFeatures = availFeats;

            return result;
        }
    }
}
