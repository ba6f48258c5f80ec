/*
 * Computes how many input and output bytes a list of bus-tree children occupies by matching each
 * child's Name against known module and sub-module name patterns. Fixed module names add
 * hard-coded byte counts, while sub-module combined names are parsed into SubModuleCombineName and
 * sized through GetSubModuleRulesInfo for the current feature. Names that match no pattern add
 * nothing. MapType separately offsets a type code for node features.
 */
using i_Designer.ENUMS;
using i_Designer.ENUMS.Rules;
using i_Designer.Service.ModuleSettingService.Models;
using i_Designer.Service.SubModuleManagerSerivce.Models;
using System;
using System.Collections.Generic;

namespace i_Designer.Service.SubModuleManagerSerivce.ViewModels
{
    public partial class SubModuleRules_Info
    {

        /// <summary>
        /// Returns the type code unchanged, except for Node and NodeSub features, where it is
        /// shifted by 0x3000, e.g. 0x0010 becomes 0x3010.
        /// </summary>
        static ushort MapType(ushort? cType, Feature_ENUM feature)
        {
            if (feature == Feature_ENUM.Node || feature == Feature_ENUM.NodeSub)
            {
                // The sum is computed as int and then cast, so in the default unchecked context a
                // code at or above 0xD000 wraps, e.g. 0xE000 becomes 0x1000.
                return (ushort)(cType + 0x3000);
            }
            return cType.Value;
        }

        /// <summary>
        /// 計算Bytes總數
        /// </summary>
        /// <returns>輸入Bytes數, 輸出Bytes總數</returns>
        public static (int, int) CalByteTotal<T>(List<T> busTreeChildList) where T : IBusChild
        {
            // Both totals start at zero, so an empty list returns (0, 0).
            int inputByte = 0, outputByte = 0;
            //計算 Input
            for (int i = 0; i < busTreeChildList.Count; i++)
            {
                var name = busTreeChildList[i].Name;
                // Each branch is tried in order and only the first match counts, so a name
                // matching several patterns is sized once by the earliest one.
                if (name.Contains("GF2-DI") || name.Contains("GX-DI4"))
                {
                    inputByte += 2;
                }
                else if (name.Contains("GX-DI5"))
                {
                    inputByte += 4;
                }
                else if (name.Contains("GF2-AI0") || name.Contains("GF2-RT") || name.Contains("GF2-TC") || name.Contains("GX-AI2") || name.Contains("GX-RT200") || name.Contains("GX-TC200"))
                {
                    inputByte += 8;
                }
                else if (name.Contains("GF2-AI1") || name.Contains("GF2-AI2") || name.Contains("GX-AI3"))
                {
                    inputByte += 16;
                }
                else if (name == "GF2-HC01T")
                {
                    inputByte += 28;
                }
                else if (name == "GF2-HC02T")
                {
                    inputByte += 14;
                }
                else if (name.Contains("GX-HC100"))
                {
                    inputByte += 36;
                }
                else if (name.Contains("GX-HC110"))
                {
                    inputByte += 14;
                }
                else if (name.Contains("GX-PL100"))
                {
                    inputByte += 24;
                }
                else if (name.Contains("SubM_Status") || name.Contains("SubMS_Status") || name.Contains("SubM_Polling_Time") || name.Contains("SubM_ErrorInfo") || name.Contains("SubMS_ErrorInfo") || name.Contains("Read"))
                {
                    // Any name containing "Read" or one of these status strings must be an exact,
                    // case-sensitive SubModuleCombineName member, or Enum.Parse throws
                    // ArgumentException.
                    var cInfo = GetSubModuleRulesInfo((SubModuleCombineName)Enum.Parse(typeof(SubModuleCombineName), name, false), FmMain.CurrentFeature);
                    inputByte += cInfo.ByteCount;
                }
                else if (name.Contains("SubF_Control_Status"))
                {
                    inputByte += 12;
                }
            }

            //計算 Output
            for (int i = 0; i < busTreeChildList.Count; i++)
            {
                var name = busTreeChildList[i].Name;
                if (name.Contains("GF2-DQ") || name.Contains("GX-DQ4"))
                {
                    outputByte += 2;
                }
                else if (name.Contains("GX-DQ5"))
                {
                    outputByte += 4;
                }
                else if (name.Contains("GF2-AQ0") || name.Contains("GX-AQ2"))
                {
                    outputByte += 8;
                }
                else if (name.Contains("GF2-AQ1") || name.Contains("GF2-AQ2") || name.Contains("GX-AQ3"))
                {
                    outputByte += 16;
                }
                else if (name == "GF2-HC01T")
                {
                    outputByte += 20;
                }
                else if (name == "GF2-HC02T")
                {
                    outputByte += 10;
                }
                else if (name.Contains("GX-HC100"))
                {
                    outputByte += 20;
                }
                else if (name.Contains("GX-HC110"))
                {
                    outputByte += 10;
                }
                else if (name.Contains("GX-PL100"))
                {
                    outputByte += 28;
                }
                else if (name.Contains("SubM_Control_Output") || name.Contains("SubM_Status") || name.Contains("Write"))
                {
                    var cInfo = GetSubModuleRulesInfo((SubModuleCombineName)Enum.Parse(typeof(SubModuleCombineName), name, false), FmMain.CurrentFeature);
                    outputByte += cInfo.ByteCount;
                }
                else if (name.Contains("SubF_Control_Status"))
                {
                    outputByte += 4;
                }
            }

            // The tuple is ordered input first and output second.
            return (inputByte, outputByte);
        }
    }
}
