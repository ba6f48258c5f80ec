/*
 * Supplies the label text for a tag information overview form, choosing a FormTagInfo_Model in
 * traditional Chinese, simplified Chinese or English from a Language_ENUM. The labels cover module
 * and virtual module columns, bit and word address columns, data length, byte-order choices and
 * the export actions. DoLanguage is the ILanguageSwitch_Info member of the FormTagInfo_Info
 * partial class and returns the model as ILanguageSwitch_Model, or null for any other language.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;
using System;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.GXSeries
{
    partial class FormTagInfo_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Each call allocates a fresh model with nothing cached, so changing one returned model
        /// never affects a later call.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // The switch is the whole lookup: no resource file or dictionary is read, so a new
            // language means a new case that fills every property.
            switch (language)
            {
                case Language_ENUM.zh_TW:
                    {
                        // Module and ModuleName, and Name and VirtualModuleName, are separate
                        // properties with overlapping text, so a label must be looked up by
                        // property, not by its displayed wording.
                        FormTagInfo_Model model = new FormTagInfo_Model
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
                        return model;
                    }
                // Simplified Chinese mirrors the traditional case property by property; a key
                // added to one case needs the same key in the other two.
                case Language_ENUM.zh_CN:
                    {
                        FormTagInfo_Model model = new FormTagInfo_Model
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
                        return model;
                    }
                case Language_ENUM.en_US:
                    {
                        // The byte-order labels name orders for a 32-bit value with bytes A (most
                        // significant) to D: 0x11223344 is 11 22 33 44 under ABCD, 44 33 22 11
                        // under DCBA, 33 44 11 22 under CDAB and 22 11 44 33 under BADC, while BA
                        // and AB cover a 16-bit word.
                        FormTagInfo_Model model = new FormTagInfo_Model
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
                        // Returned typed as ILanguageSwitch_Model, so a caller casts back to
                        // FormTagInfo_Model to reach these properties.
                        return model;
                    }
                // Any Language_ENUM value not matched above lands here; English is not used as a
                // fallback.
                default:
                    {
                        // A null result carries no labels at all, so a caller that reads
                        // properties without a check fails here rather than showing text.
                        return null;
                    }
            }
        }
    }
}
