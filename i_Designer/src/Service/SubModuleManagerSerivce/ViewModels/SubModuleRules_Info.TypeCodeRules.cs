/*
 * Maps a sub-module type code and a function code to a fresh SubModuleRules_Model holding a name,
 * a byte count, a size range and a default size. GetSubModuleRulesInfo tests a fixed sequence of
 * type-and-function-code pairs from top to bottom and returns on the first match, so the order of
 * the branches decides which entry wins if two conditions ever hold together. Status and
 * error-info codes are compared exactly as written, while every other base code is first passed
 * with currentFeature through MapType, so whether those match depends on what MapType returns for
 * the current feature. Calls share no state, every result is a new object, and a pair that matches
 * nothing gets a zero-sized placeholder entry instead of null.
 */
using i_Designer.Service.SubModuleManagerSerivce.Models;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;

namespace i_Designer.Service.SubModuleManagerSerivce.ViewModels
{
    public partial class SubModuleRules_Info
    {
        /// <summary>
        /// Neither key is checked up front. A lifted == is false when its nullable side is null and
        /// the other side holds a value, so a null subModuleType or functionCode can never satisfy
        /// a literal branch and, for those, drops through to the placeholder at the end. In every
        /// matching branch FunctionCode is written as the same literal that was just tested. Type
        /// copies the caller's subModuleType, not the base code handed to MapType, so a matched
        /// entry always reports the value the caller passed in.
        /// </summary>
        public static SubModuleRules_Model GetSubModuleRulesInfo(ushort? subModuleType, byte? functionCode, ENUMS.Feature_ENUM currentFeature)
        {

            //SubModuleNode SubM_Status_08
            if (subModuleType == 0x5501 && functionCode == 0)
            {
                // The test above compares against the literal 0x5501 without calling MapType, so
                // this entry is found for that raw code whatever currentFeature is. An == against
                // a constant only succeeds when subModuleType has a value, which is why .Value
                // here cannot throw. The entry has ByteCount 1 but a zero range and a zero Size,
                // so only the byte count carries information.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Status_08Dev",
                    ByteCount = 1,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubM_Status_16
            if (subModuleType == 0x5502 && functionCode == 0)
            {
                // Second of four status entries keyed by literal codes 0x5501 to 0x5504. ByteCount
                // climbs 1, 2, 3, 4 in step with those codes, so 0x5502 reports 2 bytes while the
                // range and Size stay at zero.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Status_16Dev",
                    ByteCount = 2,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubM_Status_24
            if (subModuleType == 0x5503 && functionCode == 0)
            {
                // 0x5503 reports 3 bytes. Range and default are zero for every status entry, so
                // ByteCount is the only field that tells 0x5503 apart from its neighbours.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Status_24Dev",
                    ByteCount = 3,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubM_Status_32
            if (subModuleType == 0x5504 && functionCode == 0)
            {
                // Last of the literal 0x55xx status codes, at 4 bytes. A code such as 0x5505 is
                // not listed, so with functionCode 0 it runs on through every later branch and
                // ends at the placeholder unless some MapType result happens to equal it.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Status_32Dev",
                    ByteCount = 4,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubMS_Status_08
            if (subModuleType == 0x8501 && functionCode == 0)
            {
                // A second status set, keyed by literal codes 0x8501 to 0x8504, repeats the byte
                // counts of the 0x5501 set one for one: 0x8501 gives 1 byte just as 0x5501 does,
                // and only the name differs. These branches also bypass MapType, so currentFeature
                // has no effect on them.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubMS_Status_08Dev",
                    ByteCount = 1,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubMS_Status_16
            if (subModuleType == 0x8502 && functionCode == 0)
            {
                // 0x8502 pairs with 2 bytes, the same as 0x5502; the zero range and zero Size are
                // also copied from that set.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubMS_Status_16Dev",
                    ByteCount = 2,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubMS_Status_24
            if (subModuleType == 0x8503 && functionCode == 0)
            {
                // 0x8503 pairs with 3 bytes. The functionCode test must still see 0, so 0x8503
                // with any other function code misses here and, since no later branch names 0x8503
                // as a literal, reaches the fallback unless a MapType result equals it.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubMS_Status_24Dev",
                    ByteCount = 3,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubMS_Status_32
            if (subModuleType == 0x8504 && functionCode == 0)
            {
                // 0x8504 closes the literal status set with 4 bytes. As with the 0x55xx set, the
                // byte count is the raw status code's position in the set: fourth code, four
                // bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubMS_Status_32Dev",
                    ByteCount = 4,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubM_Polling_Time
            if (subModuleType == MapType((ushort)0x5510, currentFeature) && functionCode == 0)
            {
                // From here on most branches compare subModuleType with MapType(base,
                // currentFeature) instead of with the base code itself, so whether a given code
                // matches depends on what MapType returns for the current feature. Because the ==
                // on the left of && is evaluated first, MapType runs for every such branch the
                // search reaches, even when functionCode already rules the branch out. This entry
                // has ByteCount 6 with a zero range and a zero Size.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Polling_Time",
                    ByteCount = 6,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubM_Control_Output_08
            if (subModuleType == MapType((ushort)0x5520, currentFeature) && functionCode == 0)
            {
                // Control output entries use base codes 0x5520 to 0x5523 through MapType, with
                // ByteCount 1 to 4 in the same step-by-one pattern as the status entries; base
                // 0x5520 gives 1 byte.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Control_Output_08Dev",
                    ByteCount = 1,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubM_Control_Output_16
            if (subModuleType == MapType((ushort)0x5521, currentFeature) && functionCode == 0)
            {
                // Base 0x5521 gives 2 bytes. The range and default stay zero, so as with the
                // status entries only ByteCount varies across this group.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Control_Output_16Dev",
                    ByteCount = 2,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubM_Control_Output_24
            if (subModuleType == MapType((ushort)0x5522, currentFeature) && functionCode == 0)
            {
                // Base 0x5522 gives 3 bytes; the other size fields stay zero like the status
                // entries.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Control_Output_24Dev",
                    ByteCount = 3,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubM_Control_Output_32
            if (subModuleType == MapType((ushort)0x5523, currentFeature) && functionCode == 0)
            {
                // Base 0x5523 gives 4 bytes, the largest control output entry. Base 0x5524 has no
                // branch, so under function code 0 it falls to the placeholder unless another
                // MapType result matches.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Control_Output_32Dev",
                    ByteCount = 4,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubF_Control_Status
            if (subModuleType == MapType((ushort)0x5530, currentFeature) && functionCode == 0)
            {
                // Unlike the status and control output entries, this one sets Size to 16, equal to
                // its 16-byte ByteCount, while both range bounds stay 0.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Control_Status",
                    ByteCount = 16,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 16
                };
            }
            //SubModuleNode SubM_ErrorInfo_08
            if (subModuleType == 0x5601 && functionCode == 0)
            {
                // Error-info entries go back to literal codes, so although they come after MapType
                // branches they are still matched by raw value regardless of currentFeature.
                // ByteCount grows by 16 per code: 0x5601 gives 16, 0x5602 gives 32, 0x5603 gives
                // 48 and 0x5604 gives 64, that is 16 times the code's last digit.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_ErrorInfo_08Dev",
                    ByteCount = 16,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubM_ErrorInfo_16
            if (subModuleType == 0x5602 && functionCode == 0)
            {
                // 0x5602 reports 32 bytes, twice the 0x5601 entry; Size and both range bounds
                // remain zero.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_ErrorInfo_16Dev",
                    ByteCount = 32,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubM_ErrorInfo_24
            if (subModuleType == 0x5603 && functionCode == 0)
            {
                // 0x5603 reports 48 bytes, 16 × 3, continuing the fixed step of 16 bytes per code.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_ErrorInfo_24Dev",
                    ByteCount = 48,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubM_ErrorInfo_32
            if (subModuleType == 0x5604 && functionCode == 0)
            {
                // 0x5604 reports 64 bytes, the largest error-info entry. Size and the range stay
                // zero across this whole group, so callers get only the byte count.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_ErrorInfo_32Dev",
                    ByteCount = 64,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }

            //SubModuleNode SubMS_ErrorInfo_08
            if (subModuleType == 0x8601 && functionCode == 0)
            {
                // A second error-info set on literal codes 0x8601 to 0x8604 copies the 16, 32, 48
                // and 64 byte counts of the 0x5601 set, the same way 0x8501 to 0x8504 copy the
                // 0x5501 status set; only the names differ.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubMS_ErrorInfo_08Dev",
                    ByteCount = 16,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubMS_ErrorInfo_16
            if (subModuleType == 0x8602 && functionCode == 0)
            {
                // 0x8602 gives 32 bytes, matching 0x5602.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubMS_ErrorInfo_16Dev",
                    ByteCount = 32,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubMS_ErrorInfo_24
            if (subModuleType == 0x8603 && functionCode == 0)
            {
                // 0x8603 gives 48 bytes, matching 0x5603.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubMS_ErrorInfo_24Dev",
                    ByteCount = 48,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }
            //SubModuleNode SubMS_ErrorInfo_32
            if (subModuleType == 0x8604 && functionCode == 0)
            {
                // 0x8604 gives 64 bytes. This is the last branch compared against a literal code;
                // every branch after it, and the fallback's Type, goes through MapType.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubMS_ErrorInfo_32Dev",
                    ByteCount = 64,
                    SizeRangeMax = 0,
                    SizeRangeMin = 0,
                    Size = 0
                };
            }


            // Bit-sized entries. For ByteCount n the range is 8n − 7 to 8n and the default Size is
            // 8n, so the sixteen ranges cover 1 to 128 bits with no gap or overlap and every bit
            // count belongs to exactly one entry, the one with the fewest whole bytes that can
            // hold it. For function code 1 the base codes run 0x5281 to 0x5290 as n runs 1 to 16.
            // Example: 35 bits lies in 33 to 40, the 0x5285 entry, whose ByteCount is 5.
            if (subModuleType == MapType((ushort)0x5281, currentFeature) && functionCode == 1)
            {
                // n = 1: one byte holds 1 to 8 bits, and the default is the full 8.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_008Bits_01",
                    ByteCount = 1,
                    SizeRangeMax = 8,
                    SizeRangeMin = 1,
                    Size = 8
                };
            }
            // n = 2: 9 is the first count too big for one byte, so 9 to 16 bits need 2 bytes; 12
            // bits, for instance, belongs here.
            if (subModuleType == MapType((ushort)0x5282, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_016Bits_01",
                    ByteCount = 2,
                    SizeRangeMax = 16,
                    SizeRangeMin = 9,
                    Size = 16
                };
            }
            // n = 3: 17 to 24 bits, default 24. Every field in this family is a written literal
            // and nothing derives it from the code, so changing one entry does not update its
            // neighbours, and the 8n rule has to be kept by hand.
            if (subModuleType == MapType((ushort)0x5283, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_024Bits_01",
                    ByteCount = 3,
                    SizeRangeMax = 24,
                    SizeRangeMin = 17,
                    Size = 24
                };
            }
            // n = 4: 25 to 32 bits in 4 bytes; 32 is the last count that fits and 33 moves to the
            // next entry.
            if (subModuleType == MapType((ushort)0x5284, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_032Bits_01",
                    ByteCount = 4,
                    SizeRangeMax = 32,
                    SizeRangeMin = 25,
                    Size = 32
                };
            }
            // n = 5: check of the rule, 8 × 5 − 7 = 33 and 8 × 5 = 40, which are the bounds
            // written below.
            if (subModuleType == MapType((ushort)0x5285, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_040Bits_01",
                    ByteCount = 5,
                    SizeRangeMax = 40,
                    SizeRangeMin = 33,
                    Size = 40
                };
            }
            // n = 6: 41 to 48 bits in 6 bytes, default 48.
            if (subModuleType == MapType((ushort)0x5286, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_048Bits_01",
                    ByteCount = 6,
                    SizeRangeMax = 48,
                    SizeRangeMin = 41,
                    Size = 48
                };
            }
            // n = 7: 49 to 56 bits. 50 bits, say, needs 7 bytes because 6 bytes stop at 48.
            if (subModuleType == MapType((ushort)0x5287, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_056Bits_01",
                    ByteCount = 7,
                    SizeRangeMax = 56,
                    SizeRangeMin = 49,
                    Size = 56
                };
            }
            // n = 8: 57 to 64 bits in 8 bytes.
            if (subModuleType == MapType((ushort)0x5288, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_064Bits_01",
                    ByteCount = 8,
                    SizeRangeMax = 64,
                    SizeRangeMin = 57,
                    Size = 64
                };
            }
            // n = 9: base code 0x5289, 65 to 72 bits in 9 bytes.
            if (subModuleType == MapType((ushort)0x5289, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_072Bits_01",
                    ByteCount = 9,
                    SizeRangeMax = 72,
                    SizeRangeMin = 65,
                    Size = 72
                };
            }
            // n = 10: the base code is 0x528A, so the codes keep counting in hexadecimal rather
            // than jumping to 0x5290; the entry covers 73 to 80 bits.
            if (subModuleType == MapType((ushort)0x528A, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_080Bits_01",
                    ByteCount = 10,
                    SizeRangeMax = 80,
                    SizeRangeMin = 73,
                    Size = 80
                };
            }
            // n = 11: 81 to 88 bits, ByteCount 11.
            if (subModuleType == MapType((ushort)0x528B, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_088Bits_01",
                    ByteCount = 11,
                    SizeRangeMax = 88,
                    SizeRangeMin = 81,
                    Size = 88
                };
            }
            // n = 12: 89 to 96 bits in 12 bytes.
            if (subModuleType == MapType((ushort)0x528C, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_096Bits_01",
                    ByteCount = 12,
                    SizeRangeMax = 96,
                    SizeRangeMin = 89,
                    Size = 96
                };
            }
            // n = 13: 97 to 104 bits; 100 bits would use this entry, since 12 bytes end at 96.
            if (subModuleType == MapType((ushort)0x528D, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_104Bits_01",
                    ByteCount = 13,
                    SizeRangeMax = 104,
                    SizeRangeMin = 97,
                    Size = 104
                };
            }
            // n = 14: 105 to 112 bits.
            if (subModuleType == MapType((ushort)0x528E, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_112Bits_01",
                    ByteCount = 14,
                    SizeRangeMax = 112,
                    SizeRangeMin = 105,
                    Size = 112
                };
            }
            // n = 15: 113 to 120 bits.
            if (subModuleType == MapType((ushort)0x528F, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_120Bits_01",
                    ByteCount = 15,
                    SizeRangeMax = 120,
                    SizeRangeMin = 113,
                    Size = 120
                };
            }
            // n = 16: 121 to 128 bits, the widest bit entry. No function-code-1 entry covers more
            // than 128 bits, and a base code beyond 0x5290 has no bit-sized branch here.
            if (subModuleType == MapType((ushort)0x5290, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_128Bits_01",
                    ByteCount = 16,
                    SizeRangeMax = 128,
                    SizeRangeMin = 121,
                    Size = 128
                };
            }
            // Function code 2 reuses base codes 0x5281 to 0x5290 with the same ByteCount, range
            // and Size as function code 1; only FunctionCode and SubModuleName change. The same
            // subModuleType therefore gives different entries depending on functionCode alone, so
            // callers must pass the function code that belongs to the node.
            if (subModuleType == MapType((ushort)0x5281, currentFeature) && functionCode == 2)
            {
                // Same 1 to 8 bit layout as the function-code-1 entry for base 0x5281.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_008Bits_02",
                    ByteCount = 1,
                    SizeRangeMax = 8,
                    SizeRangeMin = 1,
                    Size = 8
                };
            }
            // Base 0x5282 under function code 2: 9 to 16 bits in 2 bytes.
            if (subModuleType == MapType((ushort)0x5282, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_016Bits_02",
                    ByteCount = 2,
                    SizeRangeMax = 16,
                    SizeRangeMin = 9,
                    Size = 16
                };
            }
            // Base 0x5283: 17 to 24 bits in 3 bytes, as for function code 1.
            if (subModuleType == MapType((ushort)0x5283, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_024Bits_02",
                    ByteCount = 3,
                    SizeRangeMax = 24,
                    SizeRangeMin = 17,
                    Size = 24
                };
            }
            // Base 0x5284: 25 to 32 bits. Editing these numbers does not change the
            // function-code-1 twin above, so the two families stay equal only if both are edited.
            if (subModuleType == MapType((ushort)0x5284, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_032Bits_02",
                    ByteCount = 4,
                    SizeRangeMax = 32,
                    SizeRangeMin = 25,
                    Size = 32
                };
            }
            // Base 0x5285: 33 to 40 bits in 5 bytes.
            if (subModuleType == MapType((ushort)0x5285, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_040Bits_02",
                    ByteCount = 5,
                    SizeRangeMax = 40,
                    SizeRangeMin = 33,
                    Size = 40
                };
            }
            // Base 0x5286: 41 to 48 bits in 6 bytes.
            if (subModuleType == MapType((ushort)0x5286, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_048Bits_02",
                    ByteCount = 6,
                    SizeRangeMax = 48,
                    SizeRangeMin = 41,
                    Size = 48
                };
            }
            // Base 0x5287: 49 to 56 bits in 7 bytes.
            if (subModuleType == MapType((ushort)0x5287, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_056Bits_02",
                    ByteCount = 7,
                    SizeRangeMax = 56,
                    SizeRangeMin = 49,
                    Size = 56
                };
            }
            // Base 0x5288: 57 to 64 bits in 8 bytes.
            if (subModuleType == MapType((ushort)0x5288, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_064Bits_02",
                    ByteCount = 8,
                    SizeRangeMax = 64,
                    SizeRangeMin = 57,
                    Size = 64
                };
            }
            // Base 0x5289: 65 to 72 bits in 9 bytes.
            if (subModuleType == MapType((ushort)0x5289, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_072Bits_02",
                    ByteCount = 9,
                    SizeRangeMax = 72,
                    SizeRangeMin = 65,
                    Size = 72
                };
            }
            // Base 0x528A: 73 to 80 bits in 10 bytes.
            if (subModuleType == MapType((ushort)0x528A, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_080Bits_02",
                    ByteCount = 10,
                    SizeRangeMax = 80,
                    SizeRangeMin = 73,
                    Size = 80
                };
            }
            // Base 0x528B: 81 to 88 bits in 11 bytes.
            if (subModuleType == MapType((ushort)0x528B, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_088Bits_02",
                    ByteCount = 11,
                    SizeRangeMax = 88,
                    SizeRangeMin = 81,
                    Size = 88
                };
            }
            // Base 0x528C: 89 to 96 bits in 12 bytes.
            if (subModuleType == MapType((ushort)0x528C, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_096Bits_02",
                    ByteCount = 12,
                    SizeRangeMax = 96,
                    SizeRangeMin = 89,
                    Size = 96
                };
            }
            // Base 0x528D: 97 to 104 bits in 13 bytes.
            if (subModuleType == MapType((ushort)0x528D, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_104Bits_02",
                    ByteCount = 13,
                    SizeRangeMax = 104,
                    SizeRangeMin = 97,
                    Size = 104
                };
            }
            // Base 0x528E: 105 to 112 bits in 14 bytes.
            if (subModuleType == MapType((ushort)0x528E, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_112Bits_02",
                    ByteCount = 14,
                    SizeRangeMax = 112,
                    SizeRangeMin = 105,
                    Size = 112
                };
            }
            // Base 0x528F: 113 to 120 bits in 15 bytes.
            if (subModuleType == MapType((ushort)0x528F, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_120Bits_02",
                    ByteCount = 15,
                    SizeRangeMax = 120,
                    SizeRangeMin = 113,
                    Size = 120
                };
            }
            // Base 0x5290: 121 to 128 bits in 16 bytes, the last bit-sized entry for function code
            // 2.
            if (subModuleType == MapType((ushort)0x5290, currentFeature) && functionCode == 2)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_128Bits_02",
                    ByteCount = 16,
                    SizeRangeMax = 128,
                    SizeRangeMin = 121,
                    Size = 128
                };
            }
            // Word-sized entries for function code 3. Base codes 0x5201 to 0x5210 stand for 1 to
            // 16 words, ByteCount is two per word, and SizeRangeMin, SizeRangeMax and Size all
            // equal the word count, so each entry has one fixed size instead of a range. Example:
            // base 0x520A gives 10 words and 20 bytes.
            if (subModuleType == MapType((ushort)0x5201, currentFeature) && functionCode == 3)
            {
                // 1 word gives 2 bytes; the range 1 to 1 allows no other size.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_01Words_03",
                    ByteCount = 2,
                    SizeRangeMax = 1,
                    SizeRangeMin = 1,
                    Size = 1
                };
            }
            // 2 words, 4 bytes.
            if (subModuleType == MapType((ushort)0x5202, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_02Words_03",
                    ByteCount = 4,
                    SizeRangeMax = 2,
                    SizeRangeMin = 2,
                    Size = 2
                };
            }
            // 3 words, 6 bytes; ByteCount is always Size × 2 in this family.
            if (subModuleType == MapType((ushort)0x5203, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_03Words_03",
                    ByteCount = 6,
                    SizeRangeMax = 3,
                    SizeRangeMin = 3,
                    Size = 3
                };
            }
            // 4 words, 8 bytes.
            if (subModuleType == MapType((ushort)0x5204, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_04Words_03",
                    ByteCount = 8,
                    SizeRangeMax = 4,
                    SizeRangeMin = 4,
                    Size = 4
                };
            }
            // 5 words, 10 bytes.
            if (subModuleType == MapType((ushort)0x5205, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_05Words_03",
                    ByteCount = 10,
                    SizeRangeMax = 5,
                    SizeRangeMin = 5,
                    Size = 5
                };
            }
            // 6 words, 12 bytes.
            if (subModuleType == MapType((ushort)0x5206, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_06Words_03",
                    ByteCount = 12,
                    SizeRangeMax = 6,
                    SizeRangeMin = 6,
                    Size = 6
                };
            }
            // 7 words, 14 bytes.
            if (subModuleType == MapType((ushort)0x5207, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_07Words_03",
                    ByteCount = 14,
                    SizeRangeMax = 7,
                    SizeRangeMin = 7,
                    Size = 7
                };
            }
            // 8 words, 16 bytes.
            if (subModuleType == MapType((ushort)0x5208, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_08Words_03",
                    ByteCount = 16,
                    SizeRangeMax = 8,
                    SizeRangeMin = 8,
                    Size = 8
                };
            }
            // 9 words, 18 bytes, from base 0x5209.
            if (subModuleType == MapType((ushort)0x5209, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_09Words_03",
                    ByteCount = 18,
                    SizeRangeMax = 9,
                    SizeRangeMin = 9,
                    Size = 9
                };
            }
            // Base 0x520A follows 0x5209 in hexadecimal and stands for 10 words, 20 bytes.
            if (subModuleType == MapType((ushort)0x520A, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_10Words_03",
                    ByteCount = 20,
                    SizeRangeMax = 10,
                    SizeRangeMin = 10,
                    Size = 10
                };
            }
            // 11 words, 22 bytes.
            if (subModuleType == MapType((ushort)0x520B, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_11Words_03",
                    ByteCount = 22,
                    SizeRangeMax = 11,
                    SizeRangeMin = 11,
                    Size = 11
                };
            }
            // 12 words, 24 bytes.
            if (subModuleType == MapType((ushort)0x520C, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_12Words_03",
                    ByteCount = 24,
                    SizeRangeMax = 12,
                    SizeRangeMin = 12,
                    Size = 12
                };
            }
            // 13 words, 26 bytes.
            if (subModuleType == MapType((ushort)0x520D, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_13Words_03",
                    ByteCount = 26,
                    SizeRangeMax = 13,
                    SizeRangeMin = 13,
                    Size = 13
                };
            }
            // 14 words, 28 bytes.
            if (subModuleType == MapType((ushort)0x520E, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_14Words_03",
                    ByteCount = 28,
                    SizeRangeMax = 14,
                    SizeRangeMin = 14,
                    Size = 14
                };
            }
            // 15 words, 30 bytes.
            if (subModuleType == MapType((ushort)0x520F, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_15Words_03",
                    ByteCount = 30,
                    SizeRangeMax = 15,
                    SizeRangeMin = 15,
                    Size = 15
                };
            }
            // 16 words, 32 bytes, the largest function-code-3 word entry; a base code past 0x5210
            // with function code 3 finds no word branch in this family.
            if (subModuleType == MapType((ushort)0x5210, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_16Words_03",
                    ByteCount = 32,
                    SizeRangeMax = 16,
                    SizeRangeMin = 16,
                    Size = 16
                };
            }
            // Function code 4 reuses base codes 0x5201 to 0x5210 with numbers identical to
            // function code 3, so only functionCode picks between the two entries for the same
            // type. Here too Size, both range bounds and the word count are equal and ByteCount is
            // twice that.
            if (subModuleType == MapType((ushort)0x5201, currentFeature) && functionCode == 4)
            {
                // 1 word, 2 bytes, fixed.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_01Words_04",
                    ByteCount = 2,
                    SizeRangeMax = 1,
                    SizeRangeMin = 1,
                    Size = 1
                };
            }
            if (subModuleType == MapType((ushort)0x5202, currentFeature) && functionCode == 4)
            {
                // 2 words, 4 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_02Words_04",
                    ByteCount = 4,
                    SizeRangeMax = 2,
                    SizeRangeMin = 2,
                    Size = 2
                };
            }
            if (subModuleType == MapType((ushort)0x5203, currentFeature) && functionCode == 4)
            {
                // 3 words, 6 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_03Words_04",
                    ByteCount = 6,
                    SizeRangeMax = 3,
                    SizeRangeMin = 3,
                    Size = 3
                };
            }
            if (subModuleType == MapType((ushort)0x5204, currentFeature) && functionCode == 4)
            {
                // 4 words, 8 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_04Words_04",
                    ByteCount = 8,
                    SizeRangeMax = 4,
                    SizeRangeMin = 4,
                    Size = 4
                };
            }
            if (subModuleType == MapType((ushort)0x5205, currentFeature) && functionCode == 4)
            {
                // 5 words, 10 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_05Words_04",
                    ByteCount = 10,
                    SizeRangeMax = 5,
                    SizeRangeMin = 5,
                    Size = 5
                };
            }
            if (subModuleType == MapType((ushort)0x5206, currentFeature) && functionCode == 4)
            {
                // 6 words, 12 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_06Words_04",
                    ByteCount = 12,
                    SizeRangeMax = 6,
                    SizeRangeMin = 6,
                    Size = 6
                };
            }
            if (subModuleType == MapType((ushort)0x5207, currentFeature) && functionCode == 4)
            {
                // 7 words, 14 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_07Words_04",
                    ByteCount = 14,
                    SizeRangeMax = 7,
                    SizeRangeMin = 7,
                    Size = 7
                };
            }
            if (subModuleType == MapType((ushort)0x5208, currentFeature) && functionCode == 4)
            {
                // 8 words, 16 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_08Words_04",
                    ByteCount = 16,
                    SizeRangeMax = 8,
                    SizeRangeMin = 8,
                    Size = 8
                };
            }
            if (subModuleType == MapType((ushort)0x5209, currentFeature) && functionCode == 4)
            {
                // 9 words, 18 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_09Words_04",
                    ByteCount = 18,
                    SizeRangeMax = 9,
                    SizeRangeMin = 9,
                    Size = 9
                };
            }
            if (subModuleType == MapType((ushort)0x520A, currentFeature) && functionCode == 4)
            {
                // 10 words, 20 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_10Words_04",
                    ByteCount = 20,
                    SizeRangeMax = 10,
                    SizeRangeMin = 10,
                    Size = 10
                };
            }
            if (subModuleType == MapType((ushort)0x520B, currentFeature) && functionCode == 4)
            {
                // 11 words, 22 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_11Words_04",
                    ByteCount = 22,
                    SizeRangeMax = 11,
                    SizeRangeMin = 11,
                    Size = 11
                };
            }
            if (subModuleType == MapType((ushort)0x520C, currentFeature) && functionCode == 4)
            {
                // 12 words, 24 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_12Words_04",
                    ByteCount = 24,
                    SizeRangeMax = 12,
                    SizeRangeMin = 12,
                    Size = 12
                };
            }
            if (subModuleType == MapType((ushort)0x520D, currentFeature) && functionCode == 4)
            {
                // 13 words, 26 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_13Words_04",
                    ByteCount = 26,
                    SizeRangeMax = 13,
                    SizeRangeMin = 13,
                    Size = 13
                };
            }
            if (subModuleType == MapType((ushort)0x520E, currentFeature) && functionCode == 4)
            {
                // 14 words, 28 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_14Words_04",
                    ByteCount = 28,
                    SizeRangeMax = 14,
                    SizeRangeMin = 14,
                    Size = 14
                };
            }
            if (subModuleType == MapType((ushort)0x520F, currentFeature) && functionCode == 4)
            {
                // 15 words, 30 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_15Words_04",
                    ByteCount = 30,
                    SizeRangeMax = 15,
                    SizeRangeMin = 15,
                    Size = 15
                };
            }
            if (subModuleType == MapType((ushort)0x5210, currentFeature) && functionCode == 4)
            {
                // 16 words, 32 bytes, closing the function-code-4 read set.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Read_16Words_04",
                    ByteCount = 32,
                    SizeRangeMax = 16,
                    SizeRangeMin = 16,
                    Size = 16
                };
            }


            // Base 0x5782 also appears with function code 15 further down; only the functionCode
            // test tells the two apart, and they return different range and Size values, so the
            // function code passed in decides which set of numbers the caller gets.
            if (subModuleType == MapType((ushort)0x5782, currentFeature) && functionCode == 5)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 5,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_016Bits_05",
                    ByteCount = 2,
                    SizeRangeMax = 2,
                    SizeRangeMin = 2,
                    Size = 2,
                };
            }
            // Base 0x5701 is matched twice, here for function code 6 and below for function code
            // 16, both with one word and two bytes. Function code 6 has only this one-word entry,
            // so for example base 0x5702 with function code 6 matches nothing and reaches the
            // fallback.
            if (subModuleType == MapType((ushort)0x5701, currentFeature) && functionCode == 6)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 6,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_01Words_06",
                    ByteCount = 2,
                    SizeRangeMax = 1,
                    SizeRangeMin = 1,
                    Size = 1
                };
            }
            // Function code 16 write entries run from base 0x5701 to 0x5710 for 1 to 16 words,
            // with ByteCount twice the word count and a fixed size equal to the word count.
            // Example: base 0x5708 gives 8 words, 16 bytes.
            if (subModuleType == MapType((ushort)0x5701, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_01Words_10",
                    ByteCount = 2,
                    SizeRangeMax = 1,
                    SizeRangeMin = 1,
                    Size = 1
                };
            }
            // 2 words, 4 bytes; the range is pinned to 2.
            if (subModuleType == MapType((ushort)0x5702, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_02Words_10",
                    ByteCount = 4,
                    SizeRangeMax = 2,
                    SizeRangeMin = 2,
                    Size = 2
                };
            }
            // 3 words, 6 bytes.
            if (subModuleType == MapType((ushort)0x5703, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_03Words_10",
                    ByteCount = 6,
                    SizeRangeMax = 3,
                    SizeRangeMin = 3,
                    Size = 3
                };
            }
            // 4 words, 8 bytes.
            if (subModuleType == MapType((ushort)0x5704, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_04Words_10",
                    ByteCount = 8,
                    SizeRangeMax = 4,
                    SizeRangeMin = 4,
                    Size = 4
                };
            }
            // 5 words, 10 bytes.
            if (subModuleType == MapType((ushort)0x5705, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_05Words_10",
                    ByteCount = 10,
                    SizeRangeMax = 5,
                    SizeRangeMin = 5,
                    Size = 5
                };
            }
            // 6 words, 12 bytes.
            if (subModuleType == MapType((ushort)0x5706, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_06Words_10",
                    ByteCount = 12,
                    SizeRangeMax = 6,
                    SizeRangeMin = 6,
                    Size = 6
                };
            }
            // 7 words, 14 bytes.
            if (subModuleType == MapType((ushort)0x5707, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_07Words_10",
                    ByteCount = 14,
                    SizeRangeMax = 7,
                    SizeRangeMin = 7,
                    Size = 7
                };
            }
            // 8 words, 16 bytes.
            if (subModuleType == MapType((ushort)0x5708, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_08Words_10",
                    ByteCount = 16,
                    SizeRangeMax = 8,
                    SizeRangeMin = 8,
                    Size = 8
                };
            }
            // 9 words, 18 bytes.
            if (subModuleType == MapType((ushort)0x5709, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_09Words_10",
                    ByteCount = 18,
                    SizeRangeMax = 9,
                    SizeRangeMin = 9,
                    Size = 9
                };
            }
            // Base 0x570A gives 10 words, 20 bytes.
            if (subModuleType == MapType((ushort)0x570A, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_10Words_10",
                    ByteCount = 20,
                    SizeRangeMax = 10,
                    SizeRangeMin = 10,
                    Size = 10
                };
            }
            // 11 words, 22 bytes.
            if (subModuleType == MapType((ushort)0x570B, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_11Words_10",
                    ByteCount = 22,
                    SizeRangeMax = 11,
                    SizeRangeMin = 11,
                    Size = 11
                };
            }
            // 12 words, 24 bytes.
            if (subModuleType == MapType((ushort)0x570C, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_12Words_10",
                    ByteCount = 24,
                    SizeRangeMax = 12,
                    SizeRangeMin = 12,
                    Size = 12
                };
            }
            // 13 words, 26 bytes.
            if (subModuleType == MapType((ushort)0x570D, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_13Words_10",
                    ByteCount = 26,
                    SizeRangeMax = 13,
                    SizeRangeMin = 13,
                    Size = 13
                };
            }
            // 14 words, 28 bytes.
            if (subModuleType == MapType((ushort)0x570E, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_14Words_10",
                    ByteCount = 28,
                    SizeRangeMax = 14,
                    SizeRangeMin = 14,
                    Size = 14
                };
            }
            // 15 words, 30 bytes.
            if (subModuleType == MapType((ushort)0x570F, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_15Words_10",
                    ByteCount = 30,
                    SizeRangeMax = 15,
                    SizeRangeMin = 15,
                    Size = 15
                };
            }
            // 16 words, 32 bytes, the largest function-code-16 write entry.
            if (subModuleType == MapType((ushort)0x5710, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_16Words_10",
                    ByteCount = 32,
                    SizeRangeMax = 16,
                    SizeRangeMin = 16,
                    Size = 16
                };
            }



            // Function code 15 bit entries on base codes 0x5781 to 0x5790 follow the same 8n − 7
            // to 8n rule as the bit-sized read entries, with ByteCount n and default 8n. Example:
            // 20 bits lies in 17 to 24, base 0x5783, 3 bytes.
            if (subModuleType == MapType((ushort)0x5781, currentFeature) && functionCode == 15)
            {
                // n = 1: 1 to 8 bits in one byte.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_008Bits_0F",
                    ByteCount = 1,
                    SizeRangeMax = 8,
                    SizeRangeMin = 1,
                    Size = 8
                };
            }
            // n = 2: 9 to 16 bits in 2 bytes; this is the function-code-15 twin of the
            // function-code-5 entry on the same base code above.
            if (subModuleType == MapType((ushort)0x5782, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_016Bits_0F",
                    ByteCount = 2,
                    SizeRangeMax = 16,
                    SizeRangeMin = 9,
                    Size = 16
                };
            }
            // n = 3: 17 to 24 bits.
            if (subModuleType == MapType((ushort)0x5783, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_024Bits_0F",
                    ByteCount = 3,
                    SizeRangeMax = 24,
                    SizeRangeMin = 17,
                    Size = 24
                };
            }
            // n = 4: 25 to 32 bits.
            if (subModuleType == MapType((ushort)0x5784, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_032Bits_0F",
                    ByteCount = 4,
                    SizeRangeMax = 32,
                    SizeRangeMin = 25,
                    Size = 32
                };
            }
            // n = 5: 33 to 40 bits.
            if (subModuleType == MapType((ushort)0x5785, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_040Bits_0F",
                    ByteCount = 5,
                    SizeRangeMax = 40,
                    SizeRangeMin = 33,
                    Size = 40
                };
            }
            // n = 6: 41 to 48 bits.
            if (subModuleType == MapType((ushort)0x5786, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_048Bits_0F",
                    ByteCount = 6,
                    SizeRangeMax = 48,
                    SizeRangeMin = 41,
                    Size = 48
                };
            }
            // n = 7: 49 to 56 bits.
            if (subModuleType == MapType((ushort)0x5787, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_056Bits_0F",
                    ByteCount = 7,
                    SizeRangeMax = 56,
                    SizeRangeMin = 49,
                    Size = 56
                };
            }
            // n = 8: 57 to 64 bits.
            if (subModuleType == MapType((ushort)0x5788, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_064Bits_0F",
                    ByteCount = 8,
                    SizeRangeMax = 64,
                    SizeRangeMin = 57,
                    Size = 64
                };
            }
            // n = 9: 65 to 72 bits.
            if (subModuleType == MapType((ushort)0x5789, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_072Bits_0F",
                    ByteCount = 9,
                    SizeRangeMax = 72,
                    SizeRangeMin = 65,
                    Size = 72
                };
            }
            // n = 10, base 0x578A: 73 to 80 bits.
            if (subModuleType == MapType((ushort)0x578A, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_080Bits_0F",
                    ByteCount = 10,
                    SizeRangeMax = 80,
                    SizeRangeMin = 73,
                    Size = 80
                };
            }
            // n = 11: 81 to 88 bits.
            if (subModuleType == MapType((ushort)0x578B, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_088Bits_0F",
                    ByteCount = 11,
                    SizeRangeMax = 88,
                    SizeRangeMin = 81,
                    Size = 88
                };
            }
            // n = 12: 89 to 96 bits.
            if (subModuleType == MapType((ushort)0x578C, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_096Bits_0F",
                    ByteCount = 12,
                    SizeRangeMax = 96,
                    SizeRangeMin = 89,
                    Size = 96
                };
            }
            // n = 13: 97 to 104 bits.
            if (subModuleType == MapType((ushort)0x578D, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_104Bits_0F",
                    ByteCount = 13,
                    SizeRangeMax = 104,
                    SizeRangeMin = 97,
                    Size = 104
                };
            }
            // n = 14: 105 to 112 bits.
            if (subModuleType == MapType((ushort)0x578E, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_112Bits_0F",
                    ByteCount = 14,
                    SizeRangeMax = 112,
                    SizeRangeMin = 105,
                    Size = 112
                };
            }
            // n = 15: 113 to 120 bits.
            if (subModuleType == MapType((ushort)0x578F, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_120Bits_0F",
                    ByteCount = 15,
                    SizeRangeMax = 120,
                    SizeRangeMin = 113,
                    Size = 120
                };
            }
            // n = 16: 121 to 128 bits, the widest function-code-15 entry.
            if (subModuleType == MapType((ushort)0x5790, currentFeature) && functionCode == 15)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubM_Write_128Bits_0F",
                    ByteCount = 16,
                    SizeRangeMax = 128,
                    SizeRangeMin = 121,
                    Size = 128
                };
            }
            // Byte-sized entries for function code 1 on base codes 0x5731 to 0x573A. The code
            // steps by one while the size doubles, so 0x5731 gives 1 byte, 0x5732 gives 2, 0x5733
            // gives 4 and so on up to 0x573A at 512. Size, both range bounds and ByteCount are all
            // the same number, so each entry is a fixed byte block.
            if (subModuleType == MapType((ushort)0x5731, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_001Bytes_01",
                    ByteCount = 1,
                    SizeRangeMax = 1,
                    SizeRangeMin = 1,
                    Size = 1
                };
            }
            // Second code in the doubling series: 2 bytes.
            if (subModuleType == MapType((ushort)0x5732, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_002Bytes_01",
                    ByteCount = 2,
                    SizeRangeMax = 2,
                    SizeRangeMin = 2,
                    Size = 2
                };
            }
            // Third code: 2 × 2 = 4 bytes.
            if (subModuleType == MapType((ushort)0x5733, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_004Bytes_01",
                    ByteCount = 4,
                    SizeRangeMax = 4,
                    SizeRangeMin = 4,
                    Size = 4
                };
            }
            // Fourth code: 8 bytes.
            if (subModuleType == MapType((ushort)0x5734, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_008Bytes_01",
                    ByteCount = 8,
                    SizeRangeMax = 8,
                    SizeRangeMin = 8,
                    Size = 8
                };
            }
            // Fifth code: 16 bytes.
            if (subModuleType == MapType((ushort)0x5735, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_016Bytes_01",
                    ByteCount = 16,
                    SizeRangeMax = 16,
                    SizeRangeMin = 16,
                    Size = 16
                };
            }
            // Sixth code: 32 bytes.
            if (subModuleType == MapType((ushort)0x5736, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_032Bytes_01",
                    ByteCount = 32,
                    SizeRangeMax = 32,
                    SizeRangeMin = 32,
                    Size = 32
                };
            }
            // Seventh code: 64 bytes.
            if (subModuleType == MapType((ushort)0x5737, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_064Bytes_01",
                    ByteCount = 64,
                    SizeRangeMax = 64,
                    SizeRangeMin = 64,
                    Size = 64
                };
            }
            // Eighth code: 128 bytes.
            if (subModuleType == MapType((ushort)0x5738, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_128Bytes_01",
                    ByteCount = 128,
                    SizeRangeMax = 128,
                    SizeRangeMin = 128,
                    Size = 128
                };
            }
            // Ninth code: 256 bytes.
            if (subModuleType == MapType((ushort)0x5739, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_256Bytes_01",
                    ByteCount = 256,
                    SizeRangeMax = 256,
                    SizeRangeMin = 256,
                    Size = 256
                };
            }
            // Tenth code, 0x573A: 512 bytes, the largest byte block in this family; no size
            // between the powers of two, such as 3 or 100 bytes, has an entry.
            if (subModuleType == MapType((ushort)0x573A, currentFeature) && functionCode == 1)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 1,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_512Bytes_01",
                    ByteCount = 512,
                    SizeRangeMax = 512,
                    SizeRangeMin = 512,
                    Size = 512
                };
            }
            // Function code 2 reuses base codes 0x5731 to 0x573A with the same doubling byte sizes
            // as function code 1, so the two sets differ only in FunctionCode and name.
            if (subModuleType == MapType((ushort)0x5731, currentFeature) && functionCode == 2)
            {
                // 1 byte under function code 2.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_001Bytes_02",
                    ByteCount = 1,
                    SizeRangeMax = 1,
                    SizeRangeMin = 1,
                    Size = 1
                };
            }
            if (subModuleType == MapType((ushort)0x5732, currentFeature) && functionCode == 2)
            {
                // 2 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_002Bytes_02",
                    ByteCount = 2,
                    SizeRangeMax = 2,
                    SizeRangeMin = 2,
                    Size = 2
                };
            }
            if (subModuleType == MapType((ushort)0x5733, currentFeature) && functionCode == 2)
            {
                // 4 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_004Bytes_02",
                    ByteCount = 4,
                    SizeRangeMax = 4,
                    SizeRangeMin = 4,
                    Size = 4
                };
            }
            if (subModuleType == MapType((ushort)0x5734, currentFeature) && functionCode == 2)
            {
                // 8 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_008Bytes_02",
                    ByteCount = 8,
                    SizeRangeMax = 8,
                    SizeRangeMin = 8,
                    Size = 8
                };
            }
            if (subModuleType == MapType((ushort)0x5735, currentFeature) && functionCode == 2)
            {
                // 16 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_016Bytes_02",
                    ByteCount = 16,
                    SizeRangeMax = 16,
                    SizeRangeMin = 16,
                    Size = 16
                };
            }
            if (subModuleType == MapType((ushort)0x5736, currentFeature) && functionCode == 2)
            {
                // 32 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_032Bytes_02",
                    ByteCount = 32,
                    SizeRangeMax = 32,
                    SizeRangeMin = 32,
                    Size = 32
                };
            }
            if (subModuleType == MapType((ushort)0x5737, currentFeature) && functionCode == 2)
            {
                // 64 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_064Bytes_02",
                    ByteCount = 64,
                    SizeRangeMax = 64,
                    SizeRangeMin = 64,
                    Size = 64
                };
            }
            if (subModuleType == MapType((ushort)0x5738, currentFeature) && functionCode == 2)
            {
                // 128 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_128Bytes_02",
                    ByteCount = 128,
                    SizeRangeMax = 128,
                    SizeRangeMin = 128,
                    Size = 128
                };
            }
            if (subModuleType == MapType((ushort)0x5739, currentFeature) && functionCode == 2)
            {
                // 256 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_256Bytes_02",
                    ByteCount = 256,
                    SizeRangeMax = 256,
                    SizeRangeMin = 256,
                    Size = 256
                };
            }
            if (subModuleType == MapType((ushort)0x573A, currentFeature) && functionCode == 2)
            {
                // 512 bytes, the last function-code-2 byte entry.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 2,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_512Bytes_02",
                    ByteCount = 512,
                    SizeRangeMax = 512,
                    SizeRangeMin = 512,
                    Size = 512
                };
            }
            // Word-sized entries for function code 3 on base codes 0x5721 to 0x5729: the word
            // count doubles per code from 1 to 256 and ByteCount is twice that, so 0x5729 gives
            // 256 words and 512 bytes. This set has nine entries against ten in the byte set, yet
            // both end at 512 bytes because each word is two bytes.
            if (subModuleType == MapType((ushort)0x5721, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_001Words_03",
                    ByteCount = 2,
                    SizeRangeMax = 1,
                    SizeRangeMin = 1,
                    Size = 1
                };
            }
            // 2 words, 4 bytes.
            if (subModuleType == MapType((ushort)0x5722, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_002Words_03",
                    ByteCount = 4,
                    SizeRangeMax = 2,
                    SizeRangeMin = 2,
                    Size = 2
                };
            }
            // 4 words, 8 bytes.
            if (subModuleType == MapType((ushort)0x5723, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_004Words_03",
                    ByteCount = 8,
                    SizeRangeMax = 4,
                    SizeRangeMin = 4,
                    Size = 4
                };
            }
            // 8 words, 16 bytes.
            if (subModuleType == MapType((ushort)0x5724, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_008Words_03",
                    ByteCount = 16,
                    SizeRangeMax = 8,
                    SizeRangeMin = 8,
                    Size = 8
                };
            }
            // 16 words, 32 bytes.
            if (subModuleType == MapType((ushort)0x5725, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_016Words_03",
                    ByteCount = 32,
                    SizeRangeMax = 16,
                    SizeRangeMin = 16,
                    Size = 16
                };
            }
            // 32 words, 64 bytes.
            if (subModuleType == MapType((ushort)0x5726, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_032Words_03",
                    ByteCount = 64,
                    SizeRangeMax = 32,
                    SizeRangeMin = 32,
                    Size = 32
                };
            }
            // 64 words, 128 bytes.
            if (subModuleType == MapType((ushort)0x5727, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_064Words_03",
                    ByteCount = 128,
                    SizeRangeMax = 64,
                    SizeRangeMin = 64,
                    Size = 64
                };
            }
            // 128 words, 256 bytes.
            if (subModuleType == MapType((ushort)0x5728, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_128Words_03",
                    ByteCount = 256,
                    SizeRangeMax = 128,
                    SizeRangeMin = 128,
                    Size = 128
                };
            }
            // 256 words, 512 bytes, the last function-code-3 entry in this set.
            if (subModuleType == MapType((ushort)0x5729, currentFeature) && functionCode == 3)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 3,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_256Words_03",
                    ByteCount = 512,
                    SizeRangeMax = 256,
                    SizeRangeMin = 256,
                    Size = 256
                };
            }
            // Function code 4 repeats the doubling word set on base codes 0x5721 to 0x5729 with
            // the same numbers as function code 3.
            if (subModuleType == MapType((ushort)0x5721, currentFeature) && functionCode == 4)
            {
                // 1 word, 2 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_001Words_04",
                    ByteCount = 2,
                    SizeRangeMax = 1,
                    SizeRangeMin = 1,
                    Size = 1
                };
            }
            if (subModuleType == MapType((ushort)0x5722, currentFeature) && functionCode == 4)
            {
                // 2 words, 4 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_002Words_04",
                    ByteCount = 4,
                    SizeRangeMax = 2,
                    SizeRangeMin = 2,
                    Size = 2
                };
            }
            if (subModuleType == MapType((ushort)0x5723, currentFeature) && functionCode == 4)
            {
                // 4 words, 8 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_004Words_04",
                    ByteCount = 8,
                    SizeRangeMax = 4,
                    SizeRangeMin = 4,
                    Size = 4
                };
            }
            if (subModuleType == MapType((ushort)0x5724, currentFeature) && functionCode == 4)
            {
                // 8 words, 16 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_008Words_04",
                    ByteCount = 16,
                    SizeRangeMax = 8,
                    SizeRangeMin = 8,
                    Size = 8
                };
            }
            if (subModuleType == MapType((ushort)0x5725, currentFeature) && functionCode == 4)
            {
                // 16 words, 32 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_016Words_04",
                    ByteCount = 32,
                    SizeRangeMax = 16,
                    SizeRangeMin = 16,
                    Size = 16
                };
            }
            if (subModuleType == MapType((ushort)0x5726, currentFeature) && functionCode == 4)
            {
                // 32 words, 64 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_032Words_04",
                    ByteCount = 64,
                    SizeRangeMax = 32,
                    SizeRangeMin = 32,
                    Size = 32
                };
            }
            if (subModuleType == MapType((ushort)0x5727, currentFeature) && functionCode == 4)
            {
                // 64 words, 128 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_064Words_04",
                    ByteCount = 128,
                    SizeRangeMax = 64,
                    SizeRangeMin = 64,
                    Size = 64
                };
            }
            if (subModuleType == MapType((ushort)0x5728, currentFeature) && functionCode == 4)
            {
                // 128 words, 256 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_128Words_04",
                    ByteCount = 256,
                    SizeRangeMax = 128,
                    SizeRangeMin = 128,
                    Size = 128
                };
            }
            if (subModuleType == MapType((ushort)0x5729, currentFeature) && functionCode == 4)
            {
                // 256 words, 512 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 4,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Write_256Words_04",
                    ByteCount = 512,
                    SizeRangeMax = 256,
                    SizeRangeMin = 256,
                    Size = 256
                };
            }
            // Function code 5 has a single entry here, base 0x5232 at 2 bytes; the same base code
            // returns again under function code 15 below, and any other base code with function
            // code 5 in this range reaches the fallback.
            if (subModuleType == MapType((ushort)0x5232, currentFeature) && functionCode == 5)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 5,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_002Bytes_05",
                    ByteCount = 2,
                    SizeRangeMax = 2,
                    SizeRangeMin = 2,
                    Size = 2
                };
            }
            // Function code 6 likewise has one entry, base 0x5221 at one word, two bytes. Base
            // 0x5221 is matched again under function code 16 right after, with the same numbers.
            if (subModuleType == MapType((ushort)0x5221, currentFeature) && functionCode == 6)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 6,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_001Words_06",
                    ByteCount = 2,
                    SizeRangeMax = 1,
                    SizeRangeMin = 1,
                    Size = 1
                };
            }
            // Function code 16 entries on base codes 0x5221 to 0x5229 double the word count per
            // code from 1 to 256, with ByteCount twice the word count: base 0x5225 gives 16 words,
            // 32 bytes.
            if (subModuleType == MapType((ushort)0x5221, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_001Words_10",
                    ByteCount = 2,
                    SizeRangeMax = 1,
                    SizeRangeMin = 1,
                    Size = 1
                };
            }
            // 2 words, 4 bytes.
            if (subModuleType == MapType((ushort)0x5222, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_002Words_10",
                    ByteCount = 4,
                    SizeRangeMax = 2,
                    SizeRangeMin = 2,
                    Size = 2
                };
            }
            // 4 words, 8 bytes.
            if (subModuleType == MapType((ushort)0x5223, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_004Words_10",
                    ByteCount = 8,
                    SizeRangeMax = 4,
                    SizeRangeMin = 4,
                    Size = 4
                };
            }
            // 8 words, 16 bytes.
            if (subModuleType == MapType((ushort)0x5224, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_008Words_10",
                    ByteCount = 16,
                    SizeRangeMax = 8,
                    SizeRangeMin = 8,
                    Size = 8
                };
            }
            // 16 words, 32 bytes.
            if (subModuleType == MapType((ushort)0x5225, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_016Words_10",
                    ByteCount = 32,
                    SizeRangeMax = 16,
                    SizeRangeMin = 16,
                    Size = 16
                };
            }
            // 32 words, 64 bytes.
            if (subModuleType == MapType((ushort)0x5226, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_032Words_10",
                    ByteCount = 64,
                    SizeRangeMax = 32,
                    SizeRangeMin = 32,
                    Size = 32
                };
            }
            // 64 words, 128 bytes.
            if (subModuleType == MapType((ushort)0x5227, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_064Words_10",
                    ByteCount = 128,
                    SizeRangeMax = 64,
                    SizeRangeMin = 64,
                    Size = 64
                };
            }
            // 128 words, 256 bytes.
            if (subModuleType == MapType((ushort)0x5228, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_128Words_10",
                    ByteCount = 256,
                    SizeRangeMax = 128,
                    SizeRangeMin = 128,
                    Size = 128
                };
            }
            // 256 words, 512 bytes, the largest function-code-16 entry in this set.
            if (subModuleType == MapType((ushort)0x5229, currentFeature) && functionCode == 16)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 16,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_256Words_10",
                    ByteCount = 512,
                    SizeRangeMax = 256,
                    SizeRangeMin = 256,
                    Size = 256
                };
            }
            // Function code 15 byte entries on base codes 0x5231 to 0x523A double from 1 to 512
            // bytes, with Size, range and ByteCount all equal. Example: base 0x5236 gives 32
            // bytes.
            if (subModuleType == MapType((ushort)0x5231, currentFeature) && functionCode == 15)
            {
                // 1 byte.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_001Bytes_0F",
                    ByteCount = 1,
                    SizeRangeMax = 1,
                    SizeRangeMin = 1,
                    Size = 1
                };
            }
            if (subModuleType == MapType((ushort)0x5232, currentFeature) && functionCode == 15)
            {
                // 2 bytes; the function-code-5 entry on this base code above has the same numbers.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_002Bytes_0F",
                    ByteCount = 2,
                    SizeRangeMax = 2,
                    SizeRangeMin = 2,
                    Size = 2
                };
            }
            if (subModuleType == MapType((ushort)0x5233, currentFeature) && functionCode == 15)
            {
                // 4 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_004Bytes_0F",
                    ByteCount = 4,
                    SizeRangeMax = 4,
                    SizeRangeMin = 4,
                    Size = 4
                };
            }
            if (subModuleType == MapType((ushort)0x5234, currentFeature) && functionCode == 15)
            {
                // 8 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_008Bytes_0F",
                    ByteCount = 8,
                    SizeRangeMax = 8,
                    SizeRangeMin = 8,
                    Size = 8
                };
            }
            if (subModuleType == MapType((ushort)0x5235, currentFeature) && functionCode == 15)
            {
                // 16 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_016Bytes_0F",
                    ByteCount = 16,
                    SizeRangeMax = 16,
                    SizeRangeMin = 16,
                    Size = 16
                };
            }
            if (subModuleType == MapType((ushort)0x5236, currentFeature) && functionCode == 15)
            {
                // 32 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_032Bytes_0F",
                    ByteCount = 32,
                    SizeRangeMax = 32,
                    SizeRangeMin = 32,
                    Size = 32
                };
            }
            if (subModuleType == MapType((ushort)0x5237, currentFeature) && functionCode == 15)
            {
                // 64 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_064Bytes_0F",
                    ByteCount = 64,
                    SizeRangeMax = 64,
                    SizeRangeMin = 64,
                    Size = 64
                };
            }
            if (subModuleType == MapType((ushort)0x5238, currentFeature) && functionCode == 15)
            {
                // 128 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_128Bytes_0F",
                    ByteCount = 128,
                    SizeRangeMax = 128,
                    SizeRangeMin = 128,
                    Size = 128
                };
            }
            if (subModuleType == MapType((ushort)0x5239, currentFeature) && functionCode == 15)
            {
                // 256 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_256Bytes_0F",
                    ByteCount = 256,
                    SizeRangeMax = 256,
                    SizeRangeMin = 256,
                    Size = 256
                };
            }
            if (subModuleType == MapType((ushort)0x523A, currentFeature) && functionCode == 15)
            {
                // 512 bytes, the last byte entry before the function-code-0 word blocks.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 15,
                    Type = subModuleType.Value,
                    SubModuleName = "SubS_Read_512Bytes_0F",
                    ByteCount = 512,
                    SizeRangeMax = 512,
                    SizeRangeMin = 512,
                    Size = 512
                };
            }
            //SubModule F Type
            if (subModuleType == MapType((ushort)0x5241, currentFeature) && functionCode == 0)
            {
                // These function-code-0 word blocks go through MapType, unlike the literal status
                // and error-info codes that also use function code 0. Base codes 0x5241 to 0x5249
                // double from 1 to 256 words with ByteCount twice the word count; this first one
                // is 1 word, 2 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Read_001Words",
                    ByteCount = 2,
                    SizeRangeMax = 1,
                    SizeRangeMin = 1,
                    Size = 1
                };
            }
            if (subModuleType == MapType((ushort)0x5242, currentFeature) && functionCode == 0)
            {
                // 2 words, 4 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Read_002Words",
                    ByteCount = 4,
                    SizeRangeMax = 2,
                    SizeRangeMin = 2,
                    Size = 2
                };
            }
            if (subModuleType == MapType((ushort)0x5243, currentFeature) && functionCode == 0)
            {
                // 4 words, 8 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Read_004Words",
                    ByteCount = 8,
                    SizeRangeMax = 4,
                    SizeRangeMin = 4,
                    Size = 4
                };
            }
            if (subModuleType == MapType((ushort)0x5244, currentFeature) && functionCode == 0)
            {
                // 8 words, 16 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Read_008Words",
                    ByteCount = 16,
                    SizeRangeMax = 8,
                    SizeRangeMin = 8,
                    Size = 8
                };
            }
            if (subModuleType == MapType((ushort)0x5245, currentFeature) && functionCode == 0)
            {
                // 16 words, 32 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Read_016Words",
                    ByteCount = 32,
                    SizeRangeMax = 16,
                    SizeRangeMin = 16,
                    Size = 16
                };
            }
            if (subModuleType == MapType((ushort)0x5246, currentFeature) && functionCode == 0)
            {
                // 32 words, 64 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Read_032Words",
                    ByteCount = 64,
                    SizeRangeMax = 32,
                    SizeRangeMin = 32,
                    Size = 32
                };
            }
            if (subModuleType == MapType((ushort)0x5247, currentFeature) && functionCode == 0)
            {
                // 64 words, 128 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Read_064Words",
                    ByteCount = 128,
                    SizeRangeMax = 64,
                    SizeRangeMin = 64,
                    Size = 64
                };
            }
            if (subModuleType == MapType((ushort)0x5248, currentFeature) && functionCode == 0)
            {
                // 128 words, 256 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Read_128Words",
                    ByteCount = 256,
                    SizeRangeMax = 128,
                    SizeRangeMin = 128,
                    Size = 128
                };
            }
            if (subModuleType == MapType((ushort)0x5249, currentFeature) && functionCode == 0)
            {
                // 256 words, 512 bytes, the largest read block for function code 0.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Read_256Words",
                    ByteCount = 512,
                    SizeRangeMax = 256,
                    SizeRangeMin = 256,
                    Size = 256
                };
            }
            // Write blocks for function code 0 mirror the read blocks on base codes 0x5741 to
            // 0x5749 with the same doubling sizes; this first one is 1 word, 2 bytes.
            if (subModuleType == MapType((ushort)0x5741, currentFeature) && functionCode == 0)
            {
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Write_001Words",
                    ByteCount = 2,
                    SizeRangeMax = 1,
                    SizeRangeMin = 1,
                    Size = 1
                };
            }
            if (subModuleType == MapType((ushort)0x5742, currentFeature) && functionCode == 0)
            {
                // 2 words, 4 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Write_002Words",
                    ByteCount = 4,
                    SizeRangeMax = 2,
                    SizeRangeMin = 2,
                    Size = 2
                };
            }
            if (subModuleType == MapType((ushort)0x5743, currentFeature) && functionCode == 0)
            {
                // 4 words, 8 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Write_004Words",
                    ByteCount = 8,
                    SizeRangeMax = 4,
                    SizeRangeMin = 4,
                    Size = 4
                };
            }
            if (subModuleType == MapType((ushort)0x5744, currentFeature) && functionCode == 0)
            {
                // 8 words, 16 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Write_008Words",
                    ByteCount = 16,
                    SizeRangeMax = 8,
                    SizeRangeMin = 8,
                    Size = 8
                };
            }
            if (subModuleType == MapType((ushort)0x5745, currentFeature) && functionCode == 0)
            {
                // 16 words, 32 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Write_016Words",
                    ByteCount = 32,
                    SizeRangeMax = 16,
                    SizeRangeMin = 16,
                    Size = 16
                };
            }
            if (subModuleType == MapType((ushort)0x5746, currentFeature) && functionCode == 0)
            {
                // 32 words, 64 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Write_032Words",
                    ByteCount = 64,
                    SizeRangeMax = 32,
                    SizeRangeMin = 32,
                    Size = 32
                };
            }
            if (subModuleType == MapType((ushort)0x5747, currentFeature) && functionCode == 0)
            {
                // 64 words, 128 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Write_064Words",
                    ByteCount = 128,
                    SizeRangeMax = 64,
                    SizeRangeMin = 64,
                    Size = 64
                };
            }
            if (subModuleType == MapType((ushort)0x5748, currentFeature) && functionCode == 0)
            {
                // 128 words, 256 bytes.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Write_128Words",
                    ByteCount = 256,
                    SizeRangeMax = 128,
                    SizeRangeMin = 128,
                    Size = 128
                };
            }
            if (subModuleType == MapType((ushort)0x5749, currentFeature) && functionCode == 0)
            {
                // 256 words, 512 bytes, the last entry checked before the fallback.
                return new SubModuleRules_Model()
                {
                    FunctionCode = 0,
                    Type = subModuleType.Value,
                    SubModuleName = "SubF_Write_256Words",
                    ByteCount = 512,
                    SizeRangeMax = 256,
                    SizeRangeMin = 256,
                    Size = 256
                };
            }
            // Reached only when no branch matched. Every listed entry has a ByteCount of at least
            // 1, so ByteCount 0 marks this placeholder. Type comes from MapType(0, currentFeature)
            // and FunctionCode is 0 whatever was passed in, so the requested code cannot be read
            // back from the result. Returning an object instead of null lets callers read the
            // fields without a null check.
            return new SubModuleRules_Model() {
                FunctionCode = 0,
                Type = MapType((ushort)0, currentFeature),
                SubModuleName = "Unknow Sub Module",
                ByteCount = 0,
                SizeRangeMax = 0,
                SizeRangeMin = 0,
                Size = 0
            };
        }
    }
}
