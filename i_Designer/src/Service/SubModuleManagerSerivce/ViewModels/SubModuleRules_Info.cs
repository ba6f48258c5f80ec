/*
 * Maps each sub-module kind to a freshly built rule record holding its function code, type code,
 * display name, byte count and allowed size range, so the designer can size and label a block from
 * a single place. One static switch does all the work: each case fills a new SubModuleRules_Model
 * through an object initializer and returns it at once. Nothing is shared between calls and no
 * call order matters. Most cases pass a base type code and the caller's currentFeature through
 * MapType, while the four SubM_Status kinds store literal type codes. Kinds with no case fall
 * through to null.
 */
using System;
using i_Designer.ENUMS;
using i_Designer.ENUMS.Rules;
using i_Designer.Service.SubModuleManagerSerivce.Models;

namespace i_Designer.Service.SubModuleManagerSerivce.ViewModels
{
    public partial class SubModuleRules_Info
    {
        /// <summary>
        /// Returns a new SubModuleRules_Model for the given kind, or null when the kind has no case
        /// below, so every caller must handle null before reading any field. currentFeature is read
        /// only as an argument to MapType, so for the four SubM_Status kinds it has no effect on
        /// the result. Each call allocates its own instance, which means a caller may change the
        /// returned fields without altering what later calls return. Within each family the numbers
        /// follow fixed rules: ByteCount is bits divided by eight for bit blocks, words times two
        /// for word blocks, and two bytes per device for error blocks. The comments on each case
        /// trace these rules.
        /// </summary>
        public static SubModuleRules_Model? GetSubModuleRulesInfo(SubModuleCombineName subModuleCombineName, Feature_ENUM currentFeature)
        {
            // Every case sits in its own braces so that each can declare a local of the same name.
            // That local is named exactly like its type, which C# allows, and the braces keep the
            // many declarations from clashing. Each case returns directly, so no case falls
            // through into the next, and only the default arm produces null.
            switch (subModuleCombineName)
            {
                // Eight devices at one bit each pack into ByteCount 1. Type is the literal 21761
                // rather than a MapType result, so the same code comes back whatever
                // currentFeature is. Both range fields are zero and Size is 1, which makes this
                // the only SubM_Status case with a nonzero Size.
                case SubModuleCombineName.SubM_Status_08Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = 21761,
                            SubModuleName = "SubM_Status_08Dev",
                            ByteCount = 0x01,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }
                // Sixteen devices at one bit each need 16 / 8 = 2 bytes, giving ByteCount 0x02.
                // The literal type 21762 is one above the 8-device code and does not depend on the
                // feature. Size and both range bounds stay zero, so no size range applies to this
                // block.
                case SubModuleCombineName.SubM_Status_16Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = 21762,
                            SubModuleName = "SubM_Status_16Dev",
                            ByteCount = 0x02,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // Twenty-four one-bit entries need 24 / 8 = 3 bytes, giving ByteCount 0x03. The
                // literal type 21763 continues the run, again without MapType. Size and both range
                // bounds remain zero.
                case SubModuleCombineName.SubM_Status_24Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = 21763,
                            SubModuleName = "SubM_Status_24Dev",
                            ByteCount = 0x03,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // Thirty-two devices need 32 / 8 = 4 bytes, the widest status block. The literal
                // type 21764 ends the run from 21761 to 21764, which rises by one for every eight
                // devices. Size and the range fields are zero, as in the 16- and 24-device cases.
                case SubModuleCombineName.SubM_Status_32Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = 21764,
                            SubModuleName = "SubM_Status_32Dev",
                            ByteCount = 0x04,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,

                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // Same byte count, Size and zero range as SubM_Status_08Dev, and the same base
                // code 21761. Here, though, the code passes through MapType with currentFeature,
                // so the stored Type may follow the product feature, while the SubM form never
                // does.
                case SubModuleCombineName.SubMS_Status_08Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21761, currentFeature),
                            SubModuleName = "SubMS_Status_08Dev",
                            ByteCount = 0x01,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }
                // Mirrors SubM_Status_16Dev: ByteCount 2 from 16 / 8, with zero Size and zero
                // range. Base code 21762 is sent through MapType instead of being stored as is, so
                // the two kinds agree on Type only when MapType leaves the code unchanged.
                case SubModuleCombineName.SubMS_Status_16Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21762, currentFeature),
                            SubModuleName = "SubMS_Status_16Dev",
                            ByteCount = 0x02,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // Mirrors the 24-device SubM status block: 24 / 8 = 3 bytes, zero Size and zero
                // range. Base code 21763 is routed through MapType with the caller's feature.
                case SubModuleCombineName.SubMS_Status_24Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21763, currentFeature),
                            SubModuleName = "SubMS_Status_24Dev",
                            ByteCount = 0x03,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // Mirrors the 32-device SubM status block: 4 bytes for 32 one-bit entries, zero
                // Size and zero range. Base code 21764 goes through MapType, closing the SubMS
                // status run from 21761 to 21764.
                case SubModuleCombineName.SubMS_Status_32Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21764, currentFeature),
                            SubModuleName = "SubMS_Status_32Dev",
                            ByteCount = 0x04,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // Stands alone with base code 21776 and a fixed ByteCount of 6. The function code,
                // Size and both range bounds are zero, so there is no size range to validate
                // against. The type code still goes through MapType like every other block outside
                // SubM_Status.
                case SubModuleCombineName.SubM_Polling_Time:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21776, currentFeature),
                            SubModuleName = "SubM_Polling_Time",
                            ByteCount = 0x06,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // Control output blocks follow the status layout of one bit per device, so 8
                // devices give ByteCount 1. Base code 21792 goes through MapType. Size and range
                // are zero here, whereas SubM_Status_08Dev carries Size 1.
                case SubModuleCombineName.SubM_Control_Output_08Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21792, currentFeature),
                            SubModuleName = "SubM_Control_Output_08Dev",
                            ByteCount = 0x01,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // 16 devices / 8 = 2 bytes. Base code 21793, one above the 8-device output block,
                // is mapped by feature. Size and range remain zero.
                case SubModuleCombineName.SubM_Control_Output_16Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21793, currentFeature),
                            SubModuleName = "SubM_Control_Output_16Dev",
                            ByteCount = 0x02,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // 24 devices / 8 = 3 bytes, and base code 21794 is mapped by feature. The zero
                // function code is shared by every status, polling, output and error block in this
                // switch.
                case SubModuleCombineName.SubM_Control_Output_24Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21794, currentFeature),
                            SubModuleName = "SubM_Control_Output_24Dev",
                            ByteCount = 0x03,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // 32 devices / 8 = 4 bytes closes the output run, whose base codes climb from
                // 21792 to 21795, one per eight devices. Size and both range bounds are zero.
                case SubModuleCombineName.SubM_Control_Output_32Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21795, currentFeature),
                            SubModuleName = "SubM_Control_Output_32Dev",
                            ByteCount = 0x04,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // Unlike the per-device blocks, this one sets both ByteCount and Size to 0x10 (16)
                // with a zero range, so a caller reading Size gets the same figure as the byte
                // count. Base code 21808 is mapped by feature, and the function code is zero.
                case SubModuleCombineName.SubF_Control_Status:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21808, currentFeature),
                            SubModuleName = "SubF_Control_Status",
                            ByteCount = 0x10,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }
                // Error info spends two bytes per device, so 8 devices × 2 = 16, which is
                // ByteCount 0x10. Base code 22017 goes through MapType. Size and range are zero,
                // so callers size this block from ByteCount alone.
                case SubModuleCombineName.SubM_ErrorInfo_08Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22017, currentFeature),
                            SubModuleName = "SubM_ErrorInfo_08Dev",
                            ByteCount = 0x10,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // 16 devices × 2 bytes = 32, which is ByteCount 0x20. Base code 22018 is passed
                // through MapType, and Size and range are zero.
                case SubModuleCombineName.SubM_ErrorInfo_16Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22018, currentFeature),
                            SubModuleName = "SubM_ErrorInfo_16Dev",
                            ByteCount = 0x20,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // 24 devices × 2 bytes = 48, which is ByteCount 0x30. Base code 22019 is mapped by
                // feature, with Size and range left at zero.
                case SubModuleCombineName.SubM_ErrorInfo_24Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22019, currentFeature),
                            SubModuleName = "SubM_ErrorInfo_24Dev",
                            ByteCount = 0x30,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // 32 devices × 2 bytes = 64, which is ByteCount 0x40, the largest error block.
                // Base codes run from 22017 to 22020 across the four sizes, one step per eight
                // devices.
                case SubModuleCombineName.SubM_ErrorInfo_32Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22020, currentFeature),
                            SubModuleName = "SubM_ErrorInfo_32Dev",
                            ByteCount = 0x40,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // Every field except SubModuleName equals SubM_ErrorInfo_08Dev: the same base code
                // 22017 through MapType and the same 16 bytes. For a given feature the two kinds
                // therefore differ only in name, unlike the status pair, where only the SubMS form
                // is mapped.
                case SubModuleCombineName.SubMS_ErrorInfo_08Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22017, currentFeature),
                            SubModuleName = "SubMS_ErrorInfo_08Dev",
                            ByteCount = 0x10,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // Identical to SubM_ErrorInfo_16Dev apart from the name: 32 bytes from 16 devices
                // × 2, with base code 22018 mapped the same way.
                case SubModuleCombineName.SubMS_ErrorInfo_16Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22018, currentFeature),
                            SubModuleName = "SubMS_ErrorInfo_16Dev",
                            ByteCount = 0x20,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // Matches the 24-device SubM error block except for its name: 24 × 2 = 48 bytes
                // and base code 22019, with zero Size and range.
                case SubModuleCombineName.SubMS_ErrorInfo_24Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22019, currentFeature),
                            SubModuleName = "SubMS_ErrorInfo_24Dev",
                            ByteCount = 0x30,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // Matches the 32-device SubM error block except for its name: 32 × 2 = 64 bytes
                // and base code 22020, with zero Size and range.
                case SubModuleCombineName.SubMS_ErrorInfo_32Dev:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22020, currentFeature),
                            SubModuleName = "SubMS_ErrorInfo_32Dev",
                            ByteCount = 0x40,
                            SizeRangeMax = 00,
                            SizeRangeMin = 00,
                            Size = 00
                        };
                        return SubModuleRules_Model;
                    }
                // Bit blocks under function code 0x01 accept a range of bit counts rather than a
                // single value. Here 1 to 8 bits fit in ByteCount 1, and Size 8 is the top of that
                // range. Base code 21121 is mapped by feature, and the 0x02 variant reuses it.
                case SubModuleCombineName.SubM_Read_008Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21121, currentFeature),
                            SubModuleName = "SubM_Read_008Bits_01",
                            ByteCount = 0x01,
                            SizeRangeMax = 0x08,
                            SizeRangeMin = 0x01,
                            Size = 0x08
                        };
                        return SubModuleRules_Model;
                    }
                // Takes 9 to 16 bits (0x09 to 0x10). SizeRangeMin is one above the 8-bit block's
                // maximum, so the two ranges meet without overlapping. 16 / 8 = 2 bytes, Size 16,
                // base code 21122.
                case SubModuleCombineName.SubM_Read_016Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21122, currentFeature),
                            SubModuleName = "SubM_Read_016Bits_01",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x09,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 17 to 24 bits in 3 bytes. A request for 20 bits misses 1..8 and 9..16 but
                // falls inside 0x11..0x18, so it lands here with Size 24 (0x18) and ByteCount 3.
                // Base code 21123.
                case SubModuleCombineName.SubM_Read_024Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21123, currentFeature),
                            SubModuleName = "SubM_Read_024Bits_01",
                            ByteCount = 0x03,
                            SizeRangeMax = 0x18,
                            SizeRangeMin = 0x11,
                            Size = 0x18
                        };
                        return SubModuleRules_Model;
                    }

                // Covers 25 to 32 bits (0x19 to 0x20) in 32 / 8 = 4 bytes. Size is the top of the
                // range, 32, and base code 21124 is one higher than the 24-bit block's.
                case SubModuleCombineName.SubM_Read_032Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21124, currentFeature),
                            SubModuleName = "SubM_Read_032Bits_01",
                            ByteCount = 0x04,
                            SizeRangeMax = 0x20,
                            SizeRangeMin = 0x19,
                            Size = 0x20
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 33 to 40 bits (0x21 to 0x28) in 40 / 8 = 5 bytes. Base code 21125 keeps
                // rising by one for each extra byte, and Size is 40.
                case SubModuleCombineName.SubM_Read_040Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21125, currentFeature),
                            SubModuleName = "SubM_Read_040Bits_01",
                            ByteCount = 0x05,
                            SizeRangeMax = 0x28,
                            SizeRangeMin = 0x21,
                            Size = 0x28
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 41 to 48 bits (0x29 to 0x30) in 6 bytes. Size is 48 and base code 21126.
                case SubModuleCombineName.SubM_Read_048Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21126, currentFeature),
                            SubModuleName = "SubM_Read_048Bits_01",
                            ByteCount = 0x06,
                            SizeRangeMax = 0x30,
                            SizeRangeMin = 0x29,
                            Size = 0x30
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 49 to 56 bits (0x31 to 0x38) in 56 / 8 = 7 bytes. Size 56, base code
                // 21127.
                case SubModuleCombineName.SubM_Read_056Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21127, currentFeature),
                            SubModuleName = "SubM_Read_056Bits_01",
                            ByteCount = 0x07,
                            SizeRangeMax = 0x38,
                            SizeRangeMin = 0x31,
                            Size = 0x38
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 57 to 64 bits (0x39 to 0x40) in 8 bytes. For 60 bits, 57 ≤ 60 ≤ 64, so
                // this block applies and ByteCount 8 comes from 64 / 8. Base code 21128.
                case SubModuleCombineName.SubM_Read_064Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21128, currentFeature),
                            SubModuleName = "SubM_Read_064Bits_01",
                            ByteCount = 0x08,
                            SizeRangeMax = 0x40,
                            SizeRangeMin = 0x39,
                            Size = 0x40
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 65 to 72 bits (0x41 to 0x48) in 72 / 8 = 9 bytes. Size 72, base code
                // 21129.
                case SubModuleCombineName.SubM_Read_072Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21129, currentFeature),
                            SubModuleName = "SubM_Read_072Bits_01",
                            ByteCount = 0x09,
                            SizeRangeMax = 0x48,
                            SizeRangeMin = 0x41,
                            Size = 0x48
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 73 to 80 bits (0x49 to 0x50) in 10 bytes (0x0A). Size 80, base code
                // 21130.
                case SubModuleCombineName.SubM_Read_080Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21130, currentFeature),
                            SubModuleName = "SubM_Read_080Bits_01",
                            ByteCount = 0x0A,
                            SizeRangeMax = 0x50,
                            SizeRangeMin = 0x49,
                            Size = 0x50
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 81 to 88 bits (0x51 to 0x58) in 11 bytes (0x0B). Size 88, base code
                // 21131.
                case SubModuleCombineName.SubM_Read_088Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21131, currentFeature),
                            SubModuleName = "SubM_Read_088Bits_01",
                            ByteCount = 0x0B,
                            SizeRangeMax = 0x58,
                            SizeRangeMin = 0x51,
                            Size = 0x58
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 89 to 96 bits (0x59 to 0x60) in 12 bytes (0x0C). Size 96, base code
                // 21132.
                case SubModuleCombineName.SubM_Read_096Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21132, currentFeature),
                            SubModuleName = "SubM_Read_096Bits_01",
                            ByteCount = 0x0C,
                            SizeRangeMax = 0x60,
                            SizeRangeMin = 0x59,
                            Size = 0x60
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 97 to 104 bits (0x61 to 0x68) in 13 bytes (0x0D). Size 104, base code
                // 21133.
                case SubModuleCombineName.SubM_Read_104Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21133, currentFeature),
                            SubModuleName = "SubM_Read_104Bits_01",
                            ByteCount = 0x0D,
                            SizeRangeMax = 0x68,
                            SizeRangeMin = 0x61,
                            Size = 0x68
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 105 to 112 bits (0x69 to 0x70) in 14 bytes (0x0E). Size 112, base code
                // 21134.
                case SubModuleCombineName.SubM_Read_112Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21134, currentFeature),
                            SubModuleName = "SubM_Read_112Bits_01",
                            ByteCount = 0x0E,
                            SizeRangeMax = 0x70,
                            SizeRangeMin = 0x69,
                            Size = 0x70
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 113 to 120 bits (0x71 to 0x78) in 15 bytes (0x0F). Size 120, base code
                // 21135.
                case SubModuleCombineName.SubM_Read_120Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21135, currentFeature),
                            SubModuleName = "SubM_Read_120Bits_01",
                            ByteCount = 0x0F,
                            SizeRangeMax = 0x78,
                            SizeRangeMin = 0x71,
                            Size = 0x78
                        };
                        return SubModuleRules_Model;
                    }
                // Top of the 0x01 bit family: 121 to 128 bits (0x79 to 0x80) in 16 bytes. The
                // sixteen ranges tile 1 through 128 with no gap, so every count in that span has
                // exactly one block. A count of 0 or above 128 matches none of them. Base code
                // 21136.
                case SubModuleCombineName.SubM_Read_128Bits_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(21136, currentFeature),
                            SubModuleName = "SubM_Read_128Bits_01",
                            ByteCount = 0x10,
                            SizeRangeMax = 0x80,
                            SizeRangeMin = 0x79,
                            Size = 0x80
                        };
                        return SubModuleRules_Model;
                    }

                // Repeats the 0x01 bit family under function code 0x02 with the same base codes,
                // byte counts and ranges, so FunctionCode and the name are the only fields that
                // tell the two apart. This block takes 1 to 8 bits in 1 byte, base code 21121.
                case SubModuleCombineName.SubM_Read_008Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21121, currentFeature),
                            SubModuleName = "SubM_Read_008Bits_02",
                            ByteCount = 0x01,
                            SizeRangeMax = 0x08,
                            SizeRangeMin = 0x01,
                            Size = 0x08
                        };
                        return SubModuleRules_Model;
                    }
                // Same as the 16-bit 0x01 block: 9 to 16 bits in 2 bytes with base code 21122.
                // Only the function code and name differ.
                case SubModuleCombineName.SubM_Read_016Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21122, currentFeature),
                            SubModuleName = "SubM_Read_016Bits_02",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x09,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 17 to 24 bits in 3 bytes under 0x02. Base code 21123 is shared with
                // SubM_Read_024Bits_01, so the mapped Type is the same for both.
                case SubModuleCombineName.SubM_Read_024Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21123, currentFeature),
                            SubModuleName = "SubM_Read_024Bits_02",
                            ByteCount = 0x03,
                            SizeRangeMax = 0x18,
                            SizeRangeMin = 0x11,
                            Size = 0x18
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 25 to 32 bits (0x19 to 0x20) in 4 bytes, base code 21124, as in the 0x01
                // table.
                case SubModuleCombineName.SubM_Read_032Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21124, currentFeature),
                            SubModuleName = "SubM_Read_032Bits_02",
                            ByteCount = 0x04,
                            SizeRangeMax = 0x20,
                            SizeRangeMin = 0x19,
                            Size = 0x20
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 33 to 40 bits in 5 bytes, base code 21125. The lower bound 0x21 is one
                // above the previous block's 0x20.
                case SubModuleCombineName.SubM_Read_040Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21125, currentFeature),
                            SubModuleName = "SubM_Read_040Bits_02",
                            ByteCount = 0x05,
                            SizeRangeMax = 0x28,
                            SizeRangeMin = 0x21,
                            Size = 0x28
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 41 to 48 bits in 6 bytes, base code 21126. A 45-bit request sits between
                // 0x29 (41) and 0x30 (48), so it gets this block with Size 48.
                case SubModuleCombineName.SubM_Read_048Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21126, currentFeature),
                            SubModuleName = "SubM_Read_048Bits_02",
                            ByteCount = 0x06,
                            SizeRangeMax = 0x30,
                            SizeRangeMin = 0x29,
                            Size = 0x30
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 49 to 56 bits in 7 bytes, base code 21127, with Size at the range top of
                // 56.
                case SubModuleCombineName.SubM_Read_056Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21127, currentFeature),
                            SubModuleName = "SubM_Read_056Bits_02",
                            ByteCount = 0x07,
                            SizeRangeMax = 0x38,
                            SizeRangeMin = 0x31,
                            Size = 0x38
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 57 to 64 bits in 64 / 8 = 8 bytes, base code 21128.
                case SubModuleCombineName.SubM_Read_064Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21128, currentFeature),
                            SubModuleName = "SubM_Read_064Bits_02",
                            ByteCount = 0x08,
                            SizeRangeMax = 0x40,
                            SizeRangeMin = 0x39,
                            Size = 0x40
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 65 to 72 bits in 9 bytes, base code 21129. The range bounds 0x41 and 0x48
                // match the 0x01 block exactly.
                case SubModuleCombineName.SubM_Read_072Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21129, currentFeature),
                            SubModuleName = "SubM_Read_072Bits_02",
                            ByteCount = 0x09,
                            SizeRangeMax = 0x48,
                            SizeRangeMin = 0x41,
                            Size = 0x48
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 73 to 80 bits in 10 bytes, base code 21130, with Size 0x50 (80).
                case SubModuleCombineName.SubM_Read_080Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21130, currentFeature),
                            SubModuleName = "SubM_Read_080Bits_02",
                            ByteCount = 0x0A,
                            SizeRangeMax = 0x50,
                            SizeRangeMin = 0x49,
                            Size = 0x50
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 81 to 88 bits in 11 bytes, base code 21131, with Size 0x58 (88).
                case SubModuleCombineName.SubM_Read_088Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21131, currentFeature),
                            SubModuleName = "SubM_Read_088Bits_02",
                            ByteCount = 0x0B,
                            SizeRangeMax = 0x58,
                            SizeRangeMin = 0x51,
                            Size = 0x58
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 89 to 96 bits in 12 bytes, base code 21132, with Size 0x60 (96).
                case SubModuleCombineName.SubM_Read_096Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21132, currentFeature),
                            SubModuleName = "SubM_Read_096Bits_02",
                            ByteCount = 0x0C,
                            SizeRangeMax = 0x60,
                            SizeRangeMin = 0x59,
                            Size = 0x60
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 97 to 104 bits in 13 bytes, base code 21133, with Size 0x68 (104).
                case SubModuleCombineName.SubM_Read_104Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21133, currentFeature),
                            SubModuleName = "SubM_Read_104Bits_02",
                            ByteCount = 0x0D,
                            SizeRangeMax = 0x68,
                            SizeRangeMin = 0x61,
                            Size = 0x68
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 105 to 112 bits in 14 bytes, base code 21134, with Size 0x70 (112).
                case SubModuleCombineName.SubM_Read_112Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21134, currentFeature),
                            SubModuleName = "SubM_Read_112Bits_02",
                            ByteCount = 0x0E,
                            SizeRangeMax = 0x70,
                            SizeRangeMin = 0x69,
                            Size = 0x70
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 113 to 120 bits in 15 bytes, base code 21135, with Size 0x78 (120).
                case SubModuleCombineName.SubM_Read_120Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21135, currentFeature),
                            SubModuleName = "SubM_Read_120Bits_02",
                            ByteCount = 0x0F,
                            SizeRangeMax = 0x78,
                            SizeRangeMin = 0x71,
                            Size = 0x78
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 121 to 128 bits in 16 bytes, base code 21136. This closes the 0x02 family
                // at the same 128-bit ceiling as the 0x01 family.
                case SubModuleCombineName.SubM_Read_128Bits_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(21136, currentFeature),
                            SubModuleName = "SubM_Read_128Bits_02",
                            ByteCount = 0x10,
                            SizeRangeMax = 0x80,
                            SizeRangeMin = 0x79,
                            Size = 0x80
                        };
                        return SubModuleRules_Model;
                    }
                // Word blocks under function code 0x03 allow a single size: SizeRangeMin,
                // SizeRangeMax and Size all equal the word count, and ByteCount is twice it. One
                // word therefore gives 2 bytes. Base code 20993 is mapped by feature.
                case SubModuleCombineName.SubM_Read_01Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(20993, currentFeature),
                            SubModuleName = "SubM_Read_01Words_03",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x01,
                            SizeRangeMin = 0x01,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }
                // 2 words × 2 = 4 bytes. Min, max and Size are all 2, so no other word count fits
                // this block. Base code 20994.
                case SubModuleCombineName.SubM_Read_02Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(20994, currentFeature),
                            SubModuleName = "SubM_Read_02Words_03",
                            ByteCount = 0x04,
                            SizeRangeMax = 0x02,
                            SizeRangeMin = 0x02,
                            Size = 0x02
                        };
                        return SubModuleRules_Model;
                    }
                // 3 words × 2 = 6 bytes, with all three size fields at 3. Base code 20995.
                case SubModuleCombineName.SubM_Read_03Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(20995, currentFeature),
                            SubModuleName = "SubM_Read_03Words_03",
                            ByteCount = 0x06,
                            SizeRangeMax = 0x03,
                            SizeRangeMin = 0x03,
                            Size = 0x03
                        };
                        return SubModuleRules_Model;
                    }
                // 4 words × 2 = 8 bytes, with all size fields at 4. Base code 20996.
                case SubModuleCombineName.SubM_Read_04Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(20996, currentFeature),
                            SubModuleName = "SubM_Read_04Words_03",
                            ByteCount = 0x08,
                            SizeRangeMax = 0x04,
                            SizeRangeMin = 0x04,
                            Size = 0x04
                        };
                        return SubModuleRules_Model;
                    }
                // 5 words × 2 = 10 bytes (0x0A), with all size fields at 5. Base code 20997.
                case SubModuleCombineName.SubM_Read_05Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(20997, currentFeature),
                            SubModuleName = "SubM_Read_05Words_03",
                            ByteCount = 0x0A,
                            SizeRangeMax = 0x05,
                            SizeRangeMin = 0x05,
                            Size = 0x05
                        };
                        return SubModuleRules_Model;
                    }
                // 6 words × 2 = 12 bytes (0x0C). Base code 20998.
                case SubModuleCombineName.SubM_Read_06Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(20998, currentFeature),
                            SubModuleName = "SubM_Read_06Words_03",
                            ByteCount = 0x0C,
                            SizeRangeMax = 0x06,
                            SizeRangeMin = 0x06,
                            Size = 0x06
                        };
                        return SubModuleRules_Model;
                    }
                // 7 words × 2 = 14 bytes (0x0E). Base code 20999.
                case SubModuleCombineName.SubM_Read_07Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(20999, currentFeature),
                            SubModuleName = "SubM_Read_07Words_03",
                            ByteCount = 0x0E,
                            SizeRangeMax = 0x07,
                            SizeRangeMin = 0x07,
                            Size = 0x07
                        };
                        return SubModuleRules_Model;
                    }
                // 8 words × 2 = 16 bytes (0x10). Base code 21000, continuing one step per word.
                case SubModuleCombineName.SubM_Read_08Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(21000, currentFeature),
                            SubModuleName = "SubM_Read_08Words_03",
                            ByteCount = 0x10,
                            SizeRangeMax = 0x08,
                            SizeRangeMin = 0x08,
                            Size = 0x08
                        };
                        return SubModuleRules_Model;
                    }
                // 9 words × 2 = 18 bytes (0x12). Base code 21001.
                case SubModuleCombineName.SubM_Read_09Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(21001, currentFeature),
                            SubModuleName = "SubM_Read_09Words_03",
                            ByteCount = 0x12,
                            SizeRangeMax = 0x09,
                            SizeRangeMin = 0x09,
                            Size = 0x09
                        };
                        return SubModuleRules_Model;
                    }
                // 10 words: Size is 0x0A, and 10 × 2 = 20 gives ByteCount 0x14. Base code 21002.
                case SubModuleCombineName.SubM_Read_10Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(21002, currentFeature),
                            SubModuleName = "SubM_Read_10Words_03",
                            ByteCount = 0x14,
                            SizeRangeMax = 0x0A,
                            SizeRangeMin = 0x0A,
                            Size = 0x0A
                        };
                        return SubModuleRules_Model;
                    }
                // 11 words × 2 = 22 bytes (0x16). Base code 21003.
                case SubModuleCombineName.SubM_Read_11Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(21003, currentFeature),
                            SubModuleName = "SubM_Read_11Words_03",
                            ByteCount = 0x16,
                            SizeRangeMax = 0x0B,
                            SizeRangeMin = 0x0B,
                            Size = 0x0B
                        };
                        return SubModuleRules_Model;
                    }
                // 12 words × 2 = 24 bytes (0x18). Base code 21004.
                case SubModuleCombineName.SubM_Read_12Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(21004, currentFeature),
                            SubModuleName = "SubM_Read_12Words_03",
                            ByteCount = 0x18,
                            SizeRangeMax = 0x0C,
                            SizeRangeMin = 0x0C,
                            Size = 0x0C
                        };
                        return SubModuleRules_Model;
                    }
                // 13 words × 2 = 26 bytes (0x1A). Base code 21005.
                case SubModuleCombineName.SubM_Read_13Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(21005, currentFeature),
                            SubModuleName = "SubM_Read_13Words_03",
                            ByteCount = 0x1A,
                            SizeRangeMax = 0x0D,
                            SizeRangeMin = 0x0D,
                            Size = 0x0D
                        };
                        return SubModuleRules_Model;
                    }
                // 14 words × 2 = 28 bytes (0x1C). Base code 21006.
                case SubModuleCombineName.SubM_Read_14Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(21006, currentFeature),
                            SubModuleName = "SubM_Read_14Words_03",
                            ByteCount = 0x1C,
                            SizeRangeMax = 0x0E,
                            SizeRangeMin = 0x0E,
                            Size = 0x0E
                        };
                        return SubModuleRules_Model;
                    }
                // 15 words × 2 = 30 bytes (0x1E). Base code 21007.
                case SubModuleCombineName.SubM_Read_15Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(21007, currentFeature),
                            SubModuleName = "SubM_Read_15Words_03",
                            ByteCount = 0x1E,
                            SizeRangeMax = 0x0F,
                            SizeRangeMin = 0x0F,
                            Size = 0x0F
                        };
                        return SubModuleRules_Model;
                    }
                // 16 words × 2 = 32 bytes (0x20), the largest 0x03 block. No 0x03 case exists
                // above 16 words. Base codes run from 20993 to 21008, one per word.
                case SubModuleCombineName.SubM_Read_16Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(21008, currentFeature),
                            SubModuleName = "SubM_Read_16Words_03",
                            ByteCount = 0x20,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x10,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }

                // Function code 0x04 repeats the 0x03 word table field for field and reuses base
                // codes 20993 to 21008, so each pair differs only in FunctionCode and name. This
                // block is 1 word, 2 bytes.
                case SubModuleCombineName.SubM_Read_01Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(20993, currentFeature),
                            SubModuleName = "SubM_Read_01Words_04",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x01,
                            SizeRangeMin = 0x01,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }
                // 2 words × 2 = 4 bytes, fixed range 2..2, base code 20994, the same as the 0x03
                // counterpart.
                case SubModuleCombineName.SubM_Read_02Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(20994, currentFeature),
                            SubModuleName = "SubM_Read_02Words_04",
                            ByteCount = 0x04,
                            SizeRangeMax = 0x02,
                            SizeRangeMin = 0x02,
                            Size = 0x02
                        };
                        return SubModuleRules_Model;
                    }
                // 3 words × 2 = 6 bytes, base code 20995.
                case SubModuleCombineName.SubM_Read_03Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(20995, currentFeature),
                            SubModuleName = "SubM_Read_03Words_04",
                            ByteCount = 0x06,
                            SizeRangeMax = 0x03,
                            SizeRangeMin = 0x03,
                            Size = 0x03
                        };
                        return SubModuleRules_Model;
                    }
                // 4 words × 2 = 8 bytes, base code 20996.
                case SubModuleCombineName.SubM_Read_04Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(20996, currentFeature),
                            SubModuleName = "SubM_Read_04Words_04",
                            ByteCount = 0x08,
                            SizeRangeMax = 0x04,
                            SizeRangeMin = 0x04,
                            Size = 0x04
                        };
                        return SubModuleRules_Model;
                    }
                // 5 words × 2 = 10 bytes (0x0A), base code 20997.
                case SubModuleCombineName.SubM_Read_05Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(20997, currentFeature),
                            SubModuleName = "SubM_Read_05Words_04",
                            ByteCount = 0x0A,
                            SizeRangeMax = 0x05,
                            SizeRangeMin = 0x05,
                            Size = 0x05
                        };
                        return SubModuleRules_Model;
                    }
                // 6 words × 2 = 12 bytes (0x0C), base code 20998.
                case SubModuleCombineName.SubM_Read_06Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(20998, currentFeature),
                            SubModuleName = "SubM_Read_06Words_04",
                            ByteCount = 0x0C,
                            SizeRangeMax = 0x06,
                            SizeRangeMin = 0x06,
                            Size = 0x06
                        };
                        return SubModuleRules_Model;
                    }
                // 7 words × 2 = 14 bytes (0x0E), base code 20999.
                case SubModuleCombineName.SubM_Read_07Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(20999, currentFeature),
                            SubModuleName = "SubM_Read_07Words_04",
                            ByteCount = 0x0E,
                            SizeRangeMax = 0x07,
                            SizeRangeMin = 0x07,
                            Size = 0x07
                        };
                        return SubModuleRules_Model;
                    }
                // 8 words × 2 = 16 bytes (0x10), base code 21000.
                case SubModuleCombineName.SubM_Read_08Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(21000, currentFeature),
                            SubModuleName = "SubM_Read_08Words_04",
                            ByteCount = 0x10,
                            SizeRangeMax = 0x08,
                            SizeRangeMin = 0x08,
                            Size = 0x08
                        };
                        return SubModuleRules_Model;
                    }
                // 9 words × 2 = 18 bytes (0x12), base code 21001.
                case SubModuleCombineName.SubM_Read_09Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(21001, currentFeature),
                            SubModuleName = "SubM_Read_09Words_04",
                            ByteCount = 0x12,
                            SizeRangeMax = 0x09,
                            SizeRangeMin = 0x09,
                            Size = 0x09
                        };
                        return SubModuleRules_Model;
                    }
                // 10 words × 2 = 20 bytes (0x14), base code 21002.
                case SubModuleCombineName.SubM_Read_10Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(21002, currentFeature),
                            SubModuleName = "SubM_Read_10Words_04",
                            ByteCount = 0x14,
                            SizeRangeMax = 0x0A,
                            SizeRangeMin = 0x0A,
                            Size = 0x0A
                        };
                        return SubModuleRules_Model;
                    }
                // 11 words × 2 = 22 bytes (0x16), base code 21003.
                case SubModuleCombineName.SubM_Read_11Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(21003, currentFeature),
                            SubModuleName = "SubM_Read_11Words_04",
                            ByteCount = 0x16,
                            SizeRangeMax = 0x0B,
                            SizeRangeMin = 0x0B,
                            Size = 0x0B
                        };
                        return SubModuleRules_Model;
                    }
                // 12 words × 2 = 24 bytes (0x18), base code 21004.
                case SubModuleCombineName.SubM_Read_12Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(21004, currentFeature),
                            SubModuleName = "SubM_Read_12Words_04",
                            ByteCount = 0x18,
                            SizeRangeMax = 0x0C,
                            SizeRangeMin = 0x0C,
                            Size = 0x0C
                        };
                        return SubModuleRules_Model;
                    }
                // 13 words × 2 = 26 bytes (0x1A), base code 21005.
                case SubModuleCombineName.SubM_Read_13Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(21005, currentFeature),
                            SubModuleName = "SubM_Read_13Words_04",
                            ByteCount = 0x1A,
                            SizeRangeMax = 0x0D,
                            SizeRangeMin = 0x0D,
                            Size = 0x0D
                        };
                        return SubModuleRules_Model;
                    }
                // 14 words × 2 = 28 bytes (0x1C), base code 21006.
                case SubModuleCombineName.SubM_Read_14Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(21006, currentFeature),
                            SubModuleName = "SubM_Read_14Words_04",
                            ByteCount = 0x1C,
                            SizeRangeMax = 0x0E,
                            SizeRangeMin = 0x0E,
                            Size = 0x0E
                        };
                        return SubModuleRules_Model;
                    }
                // 15 words × 2 = 30 bytes (0x1E), base code 21007.
                case SubModuleCombineName.SubM_Read_15Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(21007, currentFeature),
                            SubModuleName = "SubM_Read_15Words_04",
                            ByteCount = 0x1E,
                            SizeRangeMax = 0x0F,
                            SizeRangeMin = 0x0F,
                            Size = 0x0F
                        };
                        return SubModuleRules_Model;
                    }
                // 16 words × 2 = 32 bytes (0x20), base code 21008. This ends the 0x04 table at the
                // same 16-word limit as 0x03.
                case SubModuleCombineName.SubM_Read_16Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(21008, currentFeature),
                            SubModuleName = "SubM_Read_16Words_04",
                            ByteCount = 0x20,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x10,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }

                // The only function code 0x05 block. ByteCount is 2 and the range is fixed at 16
                // bits (0x10 to 0x10), yet Size holds 0x02, so here Size equals the byte count
                // rather than the bit range. It shares base code 22402 with SubM_Write_016Bits_0F.
                case SubModuleCombineName.SubM_Write_016Bits_05:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x05,
                            Type = MapType(22402, currentFeature),
                            SubModuleName = "SubM_Write_016Bits_05",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x10,
                            Size = 0x02
                        };
                        return SubModuleRules_Model;
                    }

                // Function code 0x06 has one block, exactly one word: 2 bytes with range 1..1.
                // Base code 22273 is also used by SubM_Write_01Words_10.
                case SubModuleCombineName.SubM_Write_01Words_06:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x06,
                            Type = MapType(22273, currentFeature),
                            SubModuleName = "SubM_Write_01Words_06",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x01,
                            SizeRangeMin = 0x01,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }

                // Function code 0x10 starts its word table at one word with the same base code
                // 22273 as the 0x06 block. After mapping, the two differ only in function code and
                // name. It is 2 bytes with a fixed size of 1.
                case SubModuleCombineName.SubM_Write_01Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22273, currentFeature),
                            SubModuleName = "SubM_Write_01Words_10",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x01,
                            SizeRangeMin = 0x01,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }
                // Write words keep the read-word rule: a single allowed size equal to the word
                // count and ByteCount twice it. So 2 words give 4 bytes. Base code 22274.
                case SubModuleCombineName.SubM_Write_02Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22274, currentFeature),
                            SubModuleName = "SubM_Write_02Words_10",
                            ByteCount = 0x04,
                            SizeRangeMax = 0x02,
                            SizeRangeMin = 0x02,
                            Size = 0x02
                        };
                        return SubModuleRules_Model;
                    }
                // 3 words × 2 = 6 bytes, base code 22275.
                case SubModuleCombineName.SubM_Write_03Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22275, currentFeature),
                            SubModuleName = "SubM_Write_03Words_10",
                            ByteCount = 0x06,
                            SizeRangeMax = 0x03,
                            SizeRangeMin = 0x03,
                            Size = 0x03
                        };
                        return SubModuleRules_Model;
                    }
                // 4 words × 2 = 8 bytes, base code 22276.
                case SubModuleCombineName.SubM_Write_04Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22276, currentFeature),
                            SubModuleName = "SubM_Write_04Words_10",
                            ByteCount = 0x08,
                            SizeRangeMax = 0x04,
                            SizeRangeMin = 0x04,
                            Size = 0x04
                        };
                        return SubModuleRules_Model;
                    }
                // 5 words × 2 = 10 bytes (0x0A), base code 22277.
                case SubModuleCombineName.SubM_Write_05Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22277, currentFeature),
                            SubModuleName = "SubM_Write_05Words_10",
                            ByteCount = 0x0A,
                            SizeRangeMax = 0x05,
                            SizeRangeMin = 0x05,
                            Size = 0x05
                        };
                        return SubModuleRules_Model;
                    }
                // 6 words × 2 = 12 bytes (0x0C), base code 22278.
                case SubModuleCombineName.SubM_Write_06Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22278, currentFeature),
                            SubModuleName = "SubM_Write_06Words_10",
                            ByteCount = 0x0C,
                            SizeRangeMax = 0x06,
                            SizeRangeMin = 0x06,
                            Size = 0x06
                        };
                        return SubModuleRules_Model;
                    }
                // 7 words × 2 = 14 bytes (0x0E), base code 22279.
                case SubModuleCombineName.SubM_Write_07Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22279, currentFeature),
                            SubModuleName = "SubM_Write_07Words_10",
                            ByteCount = 0x0E,
                            SizeRangeMax = 0x07,
                            SizeRangeMin = 0x07,
                            Size = 0x07
                        };
                        return SubModuleRules_Model;
                    }
                // 8 words × 2 = 16 bytes (0x10), base code 22280.
                case SubModuleCombineName.SubM_Write_08Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22280, currentFeature),
                            SubModuleName = "SubM_Write_08Words_10",
                            ByteCount = 0x10,
                            SizeRangeMax = 0x08,
                            SizeRangeMin = 0x08,
                            Size = 0x08
                        };
                        return SubModuleRules_Model;
                    }
                // 9 words × 2 = 18 bytes (0x12), base code 22281.
                case SubModuleCombineName.SubM_Write_09Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22281, currentFeature),
                            SubModuleName = "SubM_Write_09Words_10",
                            ByteCount = 0x12,
                            SizeRangeMax = 0x09,
                            SizeRangeMin = 0x09,
                            Size = 0x09
                        };
                        return SubModuleRules_Model;
                    }
                // 10 words × 2 = 20 bytes (0x14), base code 22282.
                case SubModuleCombineName.SubM_Write_10Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22282, currentFeature),
                            SubModuleName = "SubM_Write_10Words_10",
                            ByteCount = 0x14,
                            SizeRangeMax = 0x0A,
                            SizeRangeMin = 0x0A,
                            Size = 0x0A
                        };
                        return SubModuleRules_Model;
                    }
                // 11 words × 2 = 22 bytes (0x16), base code 22283.
                case SubModuleCombineName.SubM_Write_11Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22283, currentFeature),
                            SubModuleName = "SubM_Write_11Words_10",
                            ByteCount = 0x16,
                            SizeRangeMax = 0x0B,
                            SizeRangeMin = 0x0B,
                            Size = 0x0B
                        };
                        return SubModuleRules_Model;
                    }
                // 12 words × 2 = 24 bytes (0x18), base code 22284.
                case SubModuleCombineName.SubM_Write_12Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22284, currentFeature),
                            SubModuleName = "SubM_Write_12Words_10",
                            ByteCount = 0x18,
                            SizeRangeMax = 0x0C,
                            SizeRangeMin = 0x0C,
                            Size = 0x0C
                        };
                        return SubModuleRules_Model;
                    }
                // 13 words × 2 = 26 bytes (0x1A), base code 22285.
                case SubModuleCombineName.SubM_Write_13Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22285, currentFeature),
                            SubModuleName = "SubM_Write_13Words_10",
                            ByteCount = 0x1A,
                            SizeRangeMax = 0x0D,
                            SizeRangeMin = 0x0D,
                            Size = 0x0D
                        };
                        return SubModuleRules_Model;
                    }
                // 14 words × 2 = 28 bytes (0x1C), base code 22286.
                case SubModuleCombineName.SubM_Write_14Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22286, currentFeature),
                            SubModuleName = "SubM_Write_14Words_10",
                            ByteCount = 0x1C,
                            SizeRangeMax = 0x0E,
                            SizeRangeMin = 0x0E,
                            Size = 0x0E
                        };
                        return SubModuleRules_Model;
                    }
                // 15 words × 2 = 30 bytes (0x1E), base code 22287.
                case SubModuleCombineName.SubM_Write_15Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22287, currentFeature),
                            SubModuleName = "SubM_Write_15Words_10",
                            ByteCount = 0x1E,
                            SizeRangeMax = 0x0F,
                            SizeRangeMin = 0x0F,
                            Size = 0x0F
                        };
                        return SubModuleRules_Model;
                    }
                // 16 words × 2 = 32 bytes (0x20), the largest 0x10 write. Base codes run from
                // 22273 to 22288, one per word.
                case SubModuleCombineName.SubM_Write_16Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(22288, currentFeature),
                            SubModuleName = "SubM_Write_16Words_10",
                            ByteCount = 0x20,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x10,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }

                // Bit writes under 0x0F use the same ranged layout as the bit reads: 1 to 8 bits
                // in 1 byte, with Size 8 at the top of the range. Base codes for this family begin
                // at 22401.
                case SubModuleCombineName.SubM_Write_008Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22401, currentFeature),
                            SubModuleName = "SubM_Write_008Bits_0F",
                            ByteCount = 0x01,
                            SizeRangeMax = 0x08,
                            SizeRangeMin = 0x01,
                            Size = 0x08
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 9 to 16 bits in 2 bytes. Base code 22402 is shared with the 0x05 block,
                // but this one keeps Size 16 and a 9..16 range instead of a fixed 16 with Size 2.
                case SubModuleCombineName.SubM_Write_016Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22402, currentFeature),
                            SubModuleName = "SubM_Write_016Bits_0F",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x09,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 17 to 24 bits (0x11 to 0x18) in 3 bytes, Size 24, base code 22403.
                case SubModuleCombineName.SubM_Write_024Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22403, currentFeature),
                            SubModuleName = "SubM_Write_024Bits_0F",
                            ByteCount = 0x03,
                            SizeRangeMax = 0x18,
                            SizeRangeMin = 0x11,
                            Size = 0x18
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 25 to 32 bits in 4 bytes, base code 22404. Writing 30 bits falls within
                // 0x19..0x20, so it uses this block.
                case SubModuleCombineName.SubM_Write_032Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22404, currentFeature),
                            SubModuleName = "SubM_Write_032Bits_0F",
                            ByteCount = 0x04,
                            SizeRangeMax = 0x20,
                            SizeRangeMin = 0x19,
                            Size = 0x20
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 33 to 40 bits in 5 bytes, Size 40, base code 22405.
                case SubModuleCombineName.SubM_Write_040Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22405, currentFeature),
                            SubModuleName = "SubM_Write_040Bits_0F",
                            ByteCount = 0x05,
                            SizeRangeMax = 0x28,
                            SizeRangeMin = 0x21,
                            Size = 0x28
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 41 to 48 bits in 6 bytes, Size 48, base code 22406.
                case SubModuleCombineName.SubM_Write_048Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22406, currentFeature),
                            SubModuleName = "SubM_Write_048Bits_0F",
                            ByteCount = 0x06,
                            SizeRangeMax = 0x30,
                            SizeRangeMin = 0x29,
                            Size = 0x30
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 49 to 56 bits in 7 bytes, Size 56, base code 22407.
                case SubModuleCombineName.SubM_Write_056Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22407, currentFeature),
                            SubModuleName = "SubM_Write_056Bits_0F",
                            ByteCount = 0x07,
                            SizeRangeMax = 0x38,
                            SizeRangeMin = 0x31,
                            Size = 0x38
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 57 to 64 bits in 8 bytes, Size 64, base code 22408.
                case SubModuleCombineName.SubM_Write_064Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22408, currentFeature),
                            SubModuleName = "SubM_Write_064Bits_0F",
                            ByteCount = 0x08,
                            SizeRangeMax = 0x40,
                            SizeRangeMin = 0x39,
                            Size = 0x40
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 65 to 72 bits in 9 bytes, Size 72, base code 22409.
                case SubModuleCombineName.SubM_Write_072Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22409, currentFeature),
                            SubModuleName = "SubM_Write_072Bits_0F",
                            ByteCount = 0x09,
                            SizeRangeMax = 0x48,
                            SizeRangeMin = 0x41,
                            Size = 0x48
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 73 to 80 bits in 10 bytes (0x0A), base code 22410.
                case SubModuleCombineName.SubM_Write_080Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22410, currentFeature),
                            SubModuleName = "SubM_Write_080Bits_0F",
                            ByteCount = 0x0A,
                            SizeRangeMax = 0x50,
                            SizeRangeMin = 0x49,
                            Size = 0x50
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 81 to 88 bits in 11 bytes (0x0B), base code 22411.
                case SubModuleCombineName.SubM_Write_088Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22411, currentFeature),
                            SubModuleName = "SubM_Write_088Bits_0F",
                            ByteCount = 0x0B,
                            SizeRangeMax = 0x58,
                            SizeRangeMin = 0x51,
                            Size = 0x58
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 89 to 96 bits in 12 bytes (0x0C), base code 22412.
                case SubModuleCombineName.SubM_Write_096Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22412, currentFeature),
                            SubModuleName = "SubM_Write_096Bits_0F",
                            ByteCount = 0x0C,
                            SizeRangeMax = 0x60,
                            SizeRangeMin = 0x59,
                            Size = 0x60
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 97 to 104 bits in 13 bytes (0x0D), base code 22413.
                case SubModuleCombineName.SubM_Write_104Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22413, currentFeature),
                            SubModuleName = "SubM_Write_104Bits_0F",
                            ByteCount = 0x0D,
                            SizeRangeMax = 0x68,
                            SizeRangeMin = 0x61,
                            Size = 0x68
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 105 to 112 bits in 14 bytes (0x0E), base code 22414.
                case SubModuleCombineName.SubM_Write_112Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22414, currentFeature),
                            SubModuleName = "SubM_Write_112Bits_0F",
                            ByteCount = 0x0E,
                            SizeRangeMax = 0x70,
                            SizeRangeMin = 0x69,
                            Size = 0x70
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 113 to 120 bits in 15 bytes (0x0F), base code 22415.
                case SubModuleCombineName.SubM_Write_120Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22415, currentFeature),
                            SubModuleName = "SubM_Write_120Bits_0F",
                            ByteCount = 0x0F,
                            SizeRangeMax = 0x78,
                            SizeRangeMin = 0x71,
                            Size = 0x78
                        };
                        return SubModuleRules_Model;
                    }
                // Covers 121 to 128 bits in 16 bytes, base code 22416. Like the read families, the
                // sixteen 0x0F ranges tile 1 to 128 with no gap or overlap.
                case SubModuleCombineName.SubM_Write_128Bits_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(22416, currentFeature),
                            SubModuleName = "SubM_Write_128Bits_0F",
                            ByteCount = 0x10,
                            SizeRangeMax = 0x80,
                            SizeRangeMin = 0x79,
                            Size = 0x80
                        };
                        return SubModuleRules_Model;
                    }

                // SubS byte blocks are sized in whole bytes, so ByteCount, Size and both range
                // bounds all equal the byte count, here 1. The function code is 0x01 and the base
                // code 22321.
                case SubModuleCombineName.SubS_Write_001Bytes_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(22321, currentFeature),
                            SubModuleName = "SubS_Write_001Bytes_01",
                            ByteCount = 0x01,
                            SizeRangeMax = 0x01,
                            SizeRangeMin = 0x01,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }
                // 2 bytes, with every size field set to 2. Base code 22322.
                case SubModuleCombineName.SubS_Write_002Bytes_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(22322, currentFeature),
                            SubModuleName = "SubS_Write_002Bytes_01",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x02,
                            SizeRangeMin = 0x02,
                            Size = 0x02
                        };
                        return SubModuleRules_Model;
                    }
                // 4 bytes, with every size field set to 4. Base code 22323.
                case SubModuleCombineName.SubS_Write_004Bytes_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(22323, currentFeature),
                            SubModuleName = "SubS_Write_004Bytes_01",
                            ByteCount = 0x04,
                            SizeRangeMax = 0x04,
                            SizeRangeMin = 0x04,
                            Size = 0x04
                        };
                        return SubModuleRules_Model;
                    }
                // 8 bytes, with every size field set to 8. Base code 22324.
                case SubModuleCombineName.SubS_Write_008Bytes_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(22324, currentFeature),
                            SubModuleName = "SubS_Write_008Bytes_01",
                            ByteCount = 0x08,
                            SizeRangeMax = 0x08,
                            SizeRangeMin = 0x08,
                            Size = 0x08
                        };
                        return SubModuleRules_Model;
                    }
                // 16 bytes (0x10) in every size field. Base code 22325.
                case SubModuleCombineName.SubS_Write_016Bytes_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(22325, currentFeature),
                            SubModuleName = "SubS_Write_016Bytes_01",
                            ByteCount = 0x10,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x10,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }
                // 32 bytes (0x20) in every size field. Base code 22326.
                case SubModuleCombineName.SubS_Write_032Bytes_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(22326, currentFeature),
                            SubModuleName = "SubS_Write_032Bytes_01",
                            ByteCount = 0x20,
                            SizeRangeMax = 0x20,
                            SizeRangeMin = 0x20,
                            Size = 0x20
                        };
                        return SubModuleRules_Model;
                    }
                // 64 bytes (0x40) in every size field. Base code 22327.
                case SubModuleCombineName.SubS_Write_064Bytes_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(22327, currentFeature),
                            SubModuleName = "SubS_Write_064Bytes_01",
                            ByteCount = 0x40,
                            SizeRangeMax = 0x40,
                            SizeRangeMin = 0x40,
                            Size = 0x40
                        };
                        return SubModuleRules_Model;
                    }
                // 128 bytes (0x80), the largest. Sizes double from 1 to 128, so a byte count
                // between two of them, such as 3, has no SubS byte block. Base code 22328.
                case SubModuleCombineName.SubS_Write_128Bytes_01:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x01,
                            Type = MapType(22328, currentFeature),
                            SubModuleName = "SubS_Write_128Bytes_01",
                            ByteCount = 0x80,
                            SizeRangeMax = 0x80,
                            SizeRangeMin = 0x80,
                            Size = 0x80
                        };
                        return SubModuleRules_Model;
                    }
                // Repeats the 0x01 SubS byte table under function code 0x02 with the same base
                // codes 22321 to 22328. This block is 1 byte in every size field.
                case SubModuleCombineName.SubS_Write_001Bytes_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(22321, currentFeature),
                            SubModuleName = "SubS_Write_001Bytes_02",
                            ByteCount = 0x01,
                            SizeRangeMax = 0x01,
                            SizeRangeMin = 0x01,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }
                // 2 bytes in every size field, base code 22322, shared with the 0x01 version.
                case SubModuleCombineName.SubS_Write_002Bytes_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(22322, currentFeature),
                            SubModuleName = "SubS_Write_002Bytes_02",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x02,
                            SizeRangeMin = 0x02,
                            Size = 0x02
                        };
                        return SubModuleRules_Model;
                    }
                // 4 bytes, base code 22323.
                case SubModuleCombineName.SubS_Write_004Bytes_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(22323, currentFeature),
                            SubModuleName = "SubS_Write_004Bytes_02",
                            ByteCount = 0x04,
                            SizeRangeMax = 0x04,
                            SizeRangeMin = 0x04,
                            Size = 0x04
                        };
                        return SubModuleRules_Model;
                    }
                // 8 bytes, base code 22324.
                case SubModuleCombineName.SubS_Write_008Bytes_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(22324, currentFeature),
                            SubModuleName = "SubS_Write_008Bytes_02",
                            ByteCount = 0x08,
                            SizeRangeMax = 0x08,
                            SizeRangeMin = 0x08,
                            Size = 0x08
                        };
                        return SubModuleRules_Model;
                    }
                // 16 bytes (0x10), base code 22325.
                case SubModuleCombineName.SubS_Write_016Bytes_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(22325, currentFeature),
                            SubModuleName = "SubS_Write_016Bytes_02",
                            ByteCount = 0x10,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x10,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }
                // 32 bytes (0x20), base code 22326.
                case SubModuleCombineName.SubS_Write_032Bytes_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(22326, currentFeature),
                            SubModuleName = "SubS_Write_032Bytes_02",
                            ByteCount = 0x20,
                            SizeRangeMax = 0x20,
                            SizeRangeMin = 0x20,
                            Size = 0x20
                        };
                        return SubModuleRules_Model;
                    }
                // 64 bytes (0x40), base code 22327.
                case SubModuleCombineName.SubS_Write_064Bytes_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(22327, currentFeature),
                            SubModuleName = "SubS_Write_064Bytes_02",
                            ByteCount = 0x40,
                            SizeRangeMax = 0x40,
                            SizeRangeMin = 0x40,
                            Size = 0x40
                        };
                        return SubModuleRules_Model;
                    }
                // 128 bytes (0x80), base code 22328, the top of the 0x02 byte table.
                case SubModuleCombineName.SubS_Write_128Bytes_02:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x02,
                            Type = MapType(22328, currentFeature),
                            SubModuleName = "SubS_Write_128Bytes_02",
                            ByteCount = 0x80,
                            SizeRangeMax = 0x80,
                            SizeRangeMin = 0x80,
                            Size = 0x80
                        };
                        return SubModuleRules_Model;
                    }
                // Word-sized SubS blocks keep min, max and Size at the word count while ByteCount
                // doubles it: 1 word gives 2 bytes. The function code is 0x03 and the base code
                // 22305.
                case SubModuleCombineName.SubS_Write_001Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(22305, currentFeature),
                            SubModuleName = "SubS_Write_001Words_03",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x01,
                            SizeRangeMin = 0x01,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }
                // 2 words × 2 = 4 bytes, with fixed size 2. Base code 22306.
                case SubModuleCombineName.SubS_Write_002Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(22306, currentFeature),
                            SubModuleName = "SubS_Write_002Words_03",
                            ByteCount = 0x04,
                            SizeRangeMax = 0x02,
                            SizeRangeMin = 0x02,
                            Size = 0x02
                        };
                        return SubModuleRules_Model;
                    }
                // 4 words × 2 = 8 bytes. Word counts double here rather than rising by one, so
                // there is no 3-word SubS block. Base code 22307.
                case SubModuleCombineName.SubS_Write_004Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(22307, currentFeature),
                            SubModuleName = "SubS_Write_004Words_03",
                            ByteCount = 0x08,
                            SizeRangeMax = 0x04,
                            SizeRangeMin = 0x04,
                            Size = 0x04
                        };
                        return SubModuleRules_Model;
                    }
                // 8 words × 2 = 16 bytes (0x10). Base code 22308.
                case SubModuleCombineName.SubS_Write_008Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(22308, currentFeature),
                            SubModuleName = "SubS_Write_008Words_03",
                            ByteCount = 0x10,
                            SizeRangeMax = 0x08,
                            SizeRangeMin = 0x08,
                            Size = 0x08
                        };
                        return SubModuleRules_Model;
                    }
                // 16 words × 2 = 32 bytes (0x20). Base code 22309.
                case SubModuleCombineName.SubS_Write_016Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(22309, currentFeature),
                            SubModuleName = "SubS_Write_016Words_03",
                            ByteCount = 0x20,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x10,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }
                // 32 words × 2 = 64 bytes (0x40), so ByteCount is twice Size here. Base code
                // 22310.
                case SubModuleCombineName.SubS_Write_032Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(22310, currentFeature),
                            SubModuleName = "SubS_Write_032Words_03",
                            ByteCount = 0x40,
                            SizeRangeMax = 0x20,
                            SizeRangeMin = 0x20,
                            Size = 0x20
                        };
                        return SubModuleRules_Model;
                    }
                // 64 words × 2 = 128 bytes (0x80), matching the largest SubS byte block in bytes.
                // The seven word sizes use base codes 22305 to 22311.
                case SubModuleCombineName.SubS_Write_064Words_03:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x03,
                            Type = MapType(22311, currentFeature),
                            SubModuleName = "SubS_Write_064Words_03",
                            ByteCount = 0x80,
                            SizeRangeMax = 0x40,
                            SizeRangeMin = 0x40,
                            Size = 0x40
                        };
                        return SubModuleRules_Model;
                    }
                // Function code 0x04 repeats the 0x03 SubS word table with the same base codes
                // 22305 to 22311. This block is 1 word, 2 bytes.
                case SubModuleCombineName.SubS_Write_001Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(22305, currentFeature),
                            SubModuleName = "SubS_Write_001Words_04",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x01,
                            SizeRangeMin = 0x01,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }
                // 2 words × 2 = 4 bytes, base code 22306.
                case SubModuleCombineName.SubS_Write_002Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(22306, currentFeature),
                            SubModuleName = "SubS_Write_002Words_04",
                            ByteCount = 0x04,
                            SizeRangeMax = 0x02,
                            SizeRangeMin = 0x02,
                            Size = 0x02
                        };
                        return SubModuleRules_Model;
                    }
                // 4 words × 2 = 8 bytes, base code 22307.
                case SubModuleCombineName.SubS_Write_004Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(22307, currentFeature),
                            SubModuleName = "SubS_Write_004Words_04",
                            ByteCount = 0x08,
                            SizeRangeMax = 0x04,
                            SizeRangeMin = 0x04,
                            Size = 0x04
                        };
                        return SubModuleRules_Model;
                    }
                // 8 words × 2 = 16 bytes (0x10), base code 22308.
                case SubModuleCombineName.SubS_Write_008Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(22308, currentFeature),
                            SubModuleName = "SubS_Write_008Words_04",
                            ByteCount = 0x10,
                            SizeRangeMax = 0x08,
                            SizeRangeMin = 0x08,
                            Size = 0x08
                        };
                        return SubModuleRules_Model;
                    }
                // 16 words × 2 = 32 bytes (0x20), base code 22309.
                case SubModuleCombineName.SubS_Write_016Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(22309, currentFeature),
                            SubModuleName = "SubS_Write_016Words_04",
                            ByteCount = 0x20,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x10,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }
                // 32 words × 2 = 64 bytes (0x40), base code 22310.
                case SubModuleCombineName.SubS_Write_032Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(22310, currentFeature),
                            SubModuleName = "SubS_Write_032Words_04",
                            ByteCount = 0x40,
                            SizeRangeMax = 0x20,
                            SizeRangeMin = 0x20,
                            Size = 0x20
                        };
                        return SubModuleRules_Model;
                    }
                // 64 words × 2 = 128 bytes (0x80), base code 22311, ending the 0x04 SubS word
                // table.
                case SubModuleCombineName.SubS_Write_064Words_04:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x04,
                            Type = MapType(22311, currentFeature),
                            SubModuleName = "SubS_Write_064Words_04",
                            ByteCount = 0x80,
                            SizeRangeMax = 0x40,
                            SizeRangeMin = 0x40,
                            Size = 0x40
                        };
                        return SubModuleRules_Model;
                    }

                // The only 0x05 SubS read block: 2 bytes in every size field. Its base code 21042
                // is the same as SubS_Read_002Bytes_0F, so the two differ only in function code
                // and name.
                case SubModuleCombineName.SubS_Read_002Bytes_05:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x05,
                            Type = MapType(21042, currentFeature),
                            SubModuleName = "SubS_Read_002Bytes_05",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x02,
                            SizeRangeMin = 0x02,
                            Size = 0x02
                        };
                        return SubModuleRules_Model;
                    }

                // The only 0x06 SubS read block: 1 word, 2 bytes, fixed size 1. Base code 21025 is
                // shared with SubS_Read_001Words_10.
                case SubModuleCombineName.SubS_Read_001Words_06:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x06,
                            Type = MapType(21025, currentFeature),
                            SubModuleName = "SubS_Read_001Words_06",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x01,
                            SizeRangeMin = 0x01,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }

                // Starts the 0x10 SubS read-word table at 1 word, 2 bytes, reusing base code 21025
                // from the 0x06 block.
                case SubModuleCombineName.SubS_Read_001Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(21025, currentFeature),
                            SubModuleName = "SubS_Read_001Words_10",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x01,
                            SizeRangeMin = 0x01,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }
                // 2 words × 2 = 4 bytes, with fixed size 2. Base code 21026.
                case SubModuleCombineName.SubS_Read_002Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(21026, currentFeature),
                            SubModuleName = "SubS_Read_002Words_10",
                            ByteCount = 0x04,
                            SizeRangeMax = 0x02,
                            SizeRangeMin = 0x02,
                            Size = 0x02
                        };
                        return SubModuleRules_Model;
                    }
                // 4 words × 2 = 8 bytes. As with SubS writes, word counts double, skipping 3. Base
                // code 21027.
                case SubModuleCombineName.SubS_Read_004Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(21027, currentFeature),
                            SubModuleName = "SubS_Read_004Words_10",
                            ByteCount = 0x08,
                            SizeRangeMax = 0x04,
                            SizeRangeMin = 0x04,
                            Size = 0x04
                        };
                        return SubModuleRules_Model;
                    }
                // 8 words × 2 = 16 bytes (0x10), base code 21028.
                case SubModuleCombineName.SubS_Read_008Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(21028, currentFeature),
                            SubModuleName = "SubS_Read_008Words_10",
                            ByteCount = 0x10,
                            SizeRangeMax = 0x08,
                            SizeRangeMin = 0x08,
                            Size = 0x08
                        };
                        return SubModuleRules_Model;
                    }
                // 16 words × 2 = 32 bytes (0x20), base code 21029.
                case SubModuleCombineName.SubS_Read_016Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(21029, currentFeature),
                            SubModuleName = "SubS_Read_016Words_10",
                            ByteCount = 0x20,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x10,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }
                // 32 words × 2 = 64 bytes (0x40), base code 21030.
                case SubModuleCombineName.SubS_Read_032Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(21030, currentFeature),
                            SubModuleName = "SubS_Read_032Words_10",
                            ByteCount = 0x40,
                            SizeRangeMax = 0x20,
                            SizeRangeMin = 0x20,
                            Size = 0x20
                        };
                        return SubModuleRules_Model;
                    }
                // 64 words × 2 = 128 bytes (0x80), the largest 0x10 SubS read. Base codes run from
                // 21025 to 21031.
                case SubModuleCombineName.SubS_Read_064Words_10:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x10,
                            Type = MapType(21031, currentFeature),
                            SubModuleName = "SubS_Read_064Words_10",
                            ByteCount = 0x80,
                            SizeRangeMax = 0x40,
                            SizeRangeMin = 0x40,
                            Size = 0x40
                        };
                        return SubModuleRules_Model;
                    }

                // Byte reads under 0x0F set ByteCount, Size and both range bounds to the byte
                // count, here 1. Base codes for this table begin at 21041.
                case SubModuleCombineName.SubS_Read_001Bytes_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(21041, currentFeature),
                            SubModuleName = "SubS_Read_001Bytes_0F",
                            ByteCount = 0x01,
                            SizeRangeMax = 0x01,
                            SizeRangeMin = 0x01,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }
                // 2 bytes in every size field. Base code 21042 is also used by the 0x05 SubS read
                // block.
                case SubModuleCombineName.SubS_Read_002Bytes_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(21042, currentFeature),
                            SubModuleName = "SubS_Read_002Bytes_0F",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x02,
                            SizeRangeMin = 0x02,
                            Size = 0x02
                        };
                        return SubModuleRules_Model;
                    }
                // 4 bytes, base code 21043.
                case SubModuleCombineName.SubS_Read_004Bytes_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(21043, currentFeature),
                            SubModuleName = "SubS_Read_004Bytes_0F",
                            ByteCount = 0x04,
                            SizeRangeMax = 0x04,
                            SizeRangeMin = 0x04,
                            Size = 0x04
                        };
                        return SubModuleRules_Model;
                    }
                // 8 bytes, base code 21044.
                case SubModuleCombineName.SubS_Read_008Bytes_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(21044, currentFeature),
                            SubModuleName = "SubS_Read_008Bytes_0F",
                            ByteCount = 0x08,
                            SizeRangeMax = 0x08,
                            SizeRangeMin = 0x08,
                            Size = 0x08
                        };
                        return SubModuleRules_Model;
                    }
                // 16 bytes (0x10), base code 21045.
                case SubModuleCombineName.SubS_Read_016Bytes_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(21045, currentFeature),
                            SubModuleName = "SubS_Read_016Bytes_0F",
                            ByteCount = 0x10,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x10,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }
                // 32 bytes (0x20), base code 21046.
                case SubModuleCombineName.SubS_Read_032Bytes_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(21046, currentFeature),
                            SubModuleName = "SubS_Read_032Bytes_0F",
                            ByteCount = 0x20,
                            SizeRangeMax = 0x20,
                            SizeRangeMin = 0x20,
                            Size = 0x20
                        };
                        return SubModuleRules_Model;
                    }
                // 64 bytes (0x40), base code 21047.
                case SubModuleCombineName.SubS_Read_064Bytes_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(21047, currentFeature),
                            SubModuleName = "SubS_Read_064Bytes_0F",
                            ByteCount = 0x40,
                            SizeRangeMax = 0x40,
                            SizeRangeMin = 0x40,
                            Size = 0x40
                        };
                        return SubModuleRules_Model;
                    }
                // 128 bytes (0x80), base code 21048. This closes the eight doubling sizes from 1
                // to 128.
                case SubModuleCombineName.SubS_Read_128Bytes_0F:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0x0F,
                            Type = MapType(21048, currentFeature),
                            SubModuleName = "SubS_Read_128Bytes_0F",
                            ByteCount = 0x80,
                            SizeRangeMax = 0x80,
                            SizeRangeMin = 0x80,
                            Size = 0x80
                        };
                        return SubModuleRules_Model;
                    }

                // SubF read blocks carry function code 0 and the doubling word sizes: 1 word, 2
                // bytes, fixed size 1. Base codes for this family begin at 21057.
                case SubModuleCombineName.SubF_Read_001Words:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21057, currentFeature),
                            SubModuleName = "SubF_Read_001Words",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x01,
                            SizeRangeMin = 0x01,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }
                // 2 words × 2 = 4 bytes, with fixed size 2. Base code 21058.
                case SubModuleCombineName.SubF_Read_002Words:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21058, currentFeature),
                            SubModuleName = "SubF_Read_002Words",
                            ByteCount = 0x04,
                            SizeRangeMax = 0x02,
                            SizeRangeMin = 0x02,
                            Size = 0x02
                        };
                        return SubModuleRules_Model;
                    }
                // 4 words × 2 = 8 bytes, base code 21059.
                case SubModuleCombineName.SubF_Read_004Words:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21059, currentFeature),
                            SubModuleName = "SubF_Read_004Words",
                            ByteCount = 0x08,
                            SizeRangeMax = 0x04,
                            SizeRangeMin = 0x04,
                            Size = 0x04
                        };
                        return SubModuleRules_Model;
                    }
                // 8 words × 2 = 16 bytes (0x10), base code 21060.
                case SubModuleCombineName.SubF_Read_008Words:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21060, currentFeature),
                            SubModuleName = "SubF_Read_008Words",
                            ByteCount = 0x10,
                            SizeRangeMax = 0x08,
                            SizeRangeMin = 0x08,
                            Size = 0x08
                        };
                        return SubModuleRules_Model;
                    }
                // 16 words × 2 = 32 bytes (0x20), base code 21061.
                case SubModuleCombineName.SubF_Read_016Words:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21061, currentFeature),
                            SubModuleName = "SubF_Read_016Words",
                            ByteCount = 0x20,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x10,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }
                // 32 words × 2 = 64 bytes (0x40), base code 21062.
                case SubModuleCombineName.SubF_Read_032Words:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21062, currentFeature),
                            SubModuleName = "SubF_Read_032Words",
                            ByteCount = 0x40,
                            SizeRangeMax = 0x20,
                            SizeRangeMin = 0x20,
                            Size = 0x20
                        };
                        return SubModuleRules_Model;
                    }
                // 64 words × 2 = 128 bytes (0x80), base code 21063, the top of the SubF read
                // family.
                case SubModuleCombineName.SubF_Read_064Words:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(21063, currentFeature),
                            SubModuleName = "SubF_Read_064Words",
                            ByteCount = 0x80,
                            SizeRangeMax = 0x40,
                            SizeRangeMin = 0x40,
                            Size = 0x40
                        };
                        return SubModuleRules_Model;
                    }

                // SubF write blocks mirror the SubF read sizes with function code 0: 1 word, 2
                // bytes, fixed size 1. Base codes for this family begin at 22337.
                case SubModuleCombineName.SubF_Write_001Words:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22337, currentFeature),
                            SubModuleName = "SubF_Write_001Words",
                            ByteCount = 0x02,
                            SizeRangeMax = 0x01,
                            SizeRangeMin = 0x01,
                            Size = 0x01
                        };
                        return SubModuleRules_Model;
                    }
                // 2 words × 2 = 4 bytes, base code 22338.
                case SubModuleCombineName.SubF_Write_002Words:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22338, currentFeature),
                            SubModuleName = "SubF_Write_002Words",
                            ByteCount = 0x04,
                            SizeRangeMax = 0x02,
                            SizeRangeMin = 0x02,
                            Size = 0x02
                        };
                        return SubModuleRules_Model;
                    }
                // 4 words × 2 = 8 bytes, base code 22339.
                case SubModuleCombineName.SubF_Write_004Words:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22339, currentFeature),
                            SubModuleName = "SubF_Write_004Words",
                            ByteCount = 0x08,
                            SizeRangeMax = 0x04,
                            SizeRangeMin = 0x04,
                            Size = 0x04
                        };
                        return SubModuleRules_Model;
                    }
                // 8 words × 2 = 16 bytes (0x10), base code 22340.
                case SubModuleCombineName.SubF_Write_008Words:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22340, currentFeature),
                            SubModuleName = "SubF_Write_008Words",
                            ByteCount = 0x10,
                            SizeRangeMax = 0x08,
                            SizeRangeMin = 0x08,
                            Size = 0x08
                        };
                        return SubModuleRules_Model;
                    }
                // 16 words × 2 = 32 bytes (0x20), base code 22341.
                case SubModuleCombineName.SubF_Write_016Words:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22341, currentFeature),
                            SubModuleName = "SubF_Write_016Words",
                            ByteCount = 0x20,
                            SizeRangeMax = 0x10,
                            SizeRangeMin = 0x10,
                            Size = 0x10
                        };
                        return SubModuleRules_Model;
                    }
                // 32 words × 2 = 64 bytes (0x40), base code 22342.
                case SubModuleCombineName.SubF_Write_032Words:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22342, currentFeature),
                            SubModuleName = "SubF_Write_032Words",
                            ByteCount = 0x40,
                            SizeRangeMax = 0x20,
                            SizeRangeMin = 0x20,
                            Size = 0x20
                        };
                        return SubModuleRules_Model;
                    }
                // 64 words × 2 = 128 bytes (0x80), base code 22343, the last case before default.
                case SubModuleCombineName.SubF_Write_064Words:
                    {
                        SubModuleRules_Model SubModuleRules_Model = new()
                        {
                            FunctionCode = 0,
                            Type = MapType(22343, currentFeature),
                            SubModuleName = "SubF_Write_064Words",
                            ByteCount = 0x80,
                            SizeRangeMax = 0x40,
                            SizeRangeMin = 0x40,
                            Size = 0x40
                        };
                        return SubModuleRules_Model;
                    }

                // Any SubModuleCombineName value not listed above, including an integer cast into
                // the enum that names no member, reaches this arm. Callers must treat null as an
                // unknown kind rather than read fields from it.
                default:
                    return null;
            }
        }
    }
}
