/*
 * Provides the captions for the tag overview window. DoLanguage turns a Language_ENUM value into a
 * new FormTagInfo_Model for zh_TW, zh_CN or en_US and returns null otherwise. The captions cover
 * the module and virtual module columns, the bit and word address columns, the byte orders a value
 * can be shown in, and the export actions. Nothing is cached, so each call returns its own object.
 */
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.ENUMS.LanguageSwitch;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.GXSeries
{
    /// <summary>
    /// Declares no fields, so the same instance can be asked for any language repeatedly.
    /// </summary>
    partial class FormTagInfo_Info : ILanguageSwitch_Info
    {
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            switch (language)
            {
                // The four 32-bit byte orders use the usual lettering, where A is the most
                // significant byte. For 0x11223344, ABCD gives bytes 11 22 33 44 and DCBA gives 44
                // 33 22 11. CDAB swaps the two words, giving 33 44 11 22, and BADC swaps the bytes
                // inside each word, giving 22 11 44 33.
                case Language_ENUM.zh_TW:
                    return new FormTagInfo_Model()
                    {
                        Title = "點位資訊總覽",
                        Module = "模組",
                        Name = "名稱",
                        ModuleStation = "站號",
                        ModuleName = "模組名稱",
                        VirtualModuleStation = "虛擬模組站號",
                        VirtualModuleName = "虛擬模組名稱",
                        InputBits = "輸入位址(Bits)",
                        OutputBits = "輸出位址(Bits)",
                        InputWords = "輸入位址(Words)",
                        OutputWords = "輸出位址(Words)",
                        DataLength = "資料長度(WORD)",
                        Value = "數值",
                        BA = "BA（低位在前）",
                        AB = "AB（高位在前）",
                        DCBA = "DCBA（小端）",
                        ABCD = "ABCD（大端）",
                        CDAB = "CDAB（字對調）",
                        BADC = "BADC（字節對調）",
                        SaveToExcel = "儲存為Excel",
                        SaveTagInfo = "轉存點位資訊",
                        LimitChannel = "上下標通道",
                        Channel = "通道"
                    };
                // This branch sets the same properties as the others. The data length caption
                // counts in 16-bit words, so a length of 2 covers 4 bytes.
                case Language_ENUM.zh_CN:
                    return new FormTagInfo_Model()
                    {
                        Title = "点位资讯总览",
                        Module = "模组",
                        Name = "名称",
                        ModuleStation = "站号",
                        ModuleName = "模组名称",
                        VirtualModuleStation = "虚拟模组站号",
                        VirtualModuleName = "虚拟模组名称",
                        InputBits = "输入位址(Bits)",
                        OutputBits = "输出位址(Bits)",
                        InputWords = "输入位址(Words)",
                        OutputWords = "输出位址(Words)",
                        DataLength = "资料长度(WORD)",
                        Value = "數值",
                        BA = "BA（低位在前）",
                        AB = "AB（高位在前）",
                        DCBA = "DCBA（小端）",
                        ABCD = "ABCD（大端）",
                        CDAB = "CDAB（字对调）",
                        BADC = "BADC（字节对调）",
                        SaveToExcel = "储存为Excel",
                        SaveTagInfo = "转存点位资讯",
                        LimitChannel = "上下标通道",
                        Channel = "通道"
                    };
                // English captions. Here Channel is "CH" with no trailing space, unlike the
                // gateway and workspace caption sets, which use "CH ".
                case Language_ENUM.en_US:
                    return new FormTagInfo_Model()
                    {
                        Title = "Location Information Overview",
                        Module = "Module",
                        Name = "Name",
                        ModuleStation = "Station",
                        ModuleName = "Module Name",
                        VirtualModuleStation = "Virtual Module Station",
                        VirtualModuleName = "Virtual Module Name",
                        InputBits = "Input Address(Bits)",
                        OutputBits = "Output Address(Bits)",
                        InputWords = "Input Address(Words)",
                        OutputWords = "Output Address(Words)",
                        DataLength = "Data Length(WORD)",
                        Value = "Value",
                        BA = "BA (LSB First)",
                        AB = "AB (MSB First)",
                        DCBA = "DCBA (Little-Endian)",
                        ABCD = "ABCD (Big-Endian)",
                        CDAB = "CDAB (Word Swap)",
                        BADC = "BADC (Byte-Swap In Words)",
                        SaveToExcel = "Save To Excel",
                        SaveTagInfo = "Save Digital Data",
                        LimitChannel = "Max/MinLimit CH",
                        Channel = "CH"
                    };
                // Every language other than the three handled above falls through to here.
                default:
                    // Callers get null and must check for it before reading any caption.
                    return null;
            }
        }
    }
}
