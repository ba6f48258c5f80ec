/*
 * Turns a bus's ordered list of configured modules into a flat list of TagInfo_Model rows, one per
 * readable or writable signal, with one overload per module family. Each overload loads localized
 * label sets for the chosen language, walks the modules in list order, and picks a branch for each
 * module by matching substrings of its name. Integer counters for bit and word addresses run
 * across the whole walk, so the addresses a module's tags get depend on every earlier module, and
 * reordering modules changes them. Sub-module entries go to ProcessSubModule with those counters
 * passed by ref. Two helpers turn a stored byte-order code into a localized label.
 */
using System;
using System.Collections.Generic;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.TagInfoService.Models;

namespace i_Designer.Service.TagInfoService.ViewModels
{
    /// <summary>
    /// Has only static members and keeps no state between calls, so each TagInfoGet call rebuilds
    /// its labels and restarts every address counter from its base.
    /// </summary>
    public class Tag_Info
    {
        /// <summary>
        /// Builds tags for the first bus family. When the input list is empty it returns null,
        /// where the other overloads return an empty list. Entries whose names contain GFMS or GFGW
        /// are dropped from the walk. Which of two address schemes applies depends on the first
        /// unfiltered entry: under one scheme the counters accumulate across modules, under the
        /// other each branch restarts them at fixed bases.
        /// </summary>
        public static List<TagInfo_Model> TagInfoGet(List<ModuleSettingService.Models.MSeries.MSeriesBusChild> _busChildList, ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            // Returning here also keeps the _busChildList[0] access below from running on an empty
            // list; callers of this overload therefore have to handle a null result.
            if (_busChildList.Count == 0)
                return null;
            // Channel and LimitChannel are localized prefixes from this model; every tag name here
            // is that prefix with numbers concatenated onto it.
            FormTagInfo_Model formTagInfo_Model = new LanguageSwitchService.ViewModels.GXSeries.FormTagInfo_Info().DoLanguage(language_ENUM) as FormTagInfo_Model;
            // index becomes ModuleGroupIndex. It counts every module that survives the filter,
            // whether or not any branch matches, so it always equals the module's position in
            // mSlave.
            int index = 0;
            // Bit offsets for input and output. The digital branches reset them to 0 for each
            // module, so here they never pass 15. They are shown through ToString("X4"), which
            // zero-pads to four uppercase hex digits: offset 10 appears as 0x000A.
            int DIIndex_Bit = 0;
            int DQIndex_Bit = 0;
            // Word counters start at fixed bases. Under the accumulating scheme they only grow, so
            // consecutive modules get consecutive words. Under the other scheme each branch
            // overwrites them before use.
            int AI_InputIndex_Word = 0x1000;
            int AQ_OutputIndex_Word = 0x2000;
            List<TagInfo_Model> list = new List<TagInfo_Model>();
            // FindAll keeps the original order. Removed entries produce no tags and do not advance
            // index.
            List<ModuleSettingService.Models.MSeries.MSeriesBusChild> mSlave = _busChildList.FindAll(x => !x.Name.Contains("GFMS") && !x.Name.Contains("GFGW"));
            // The scheme is chosen by _busChildList[0], not mSlave[0]. Only when the very first
            // configured entry contains GFMS do the counters carry over from module to module.
            if (_busChildList[0].Name.Contains("GFMS"))
            {
                // Accumulating scheme: counters are never reset between modules. Two 4-channel
                // analog-input modules in a row therefore get input words 0x1000–0x1003 and then
                // 0x1004–0x1007.
                for (int j = 0; j < mSlave.Count; j++)
                {
                    string _name = mSlave[j].Name;
                    // The ModbusID is converted once per module and stamped on each of its tags,
                    // so tags from different modules at the same word address are still told
                    // apart.
                    int modbusID = Convert.ToInt32(mSlave[j].ModbusID);
                    // These else-if tests use Contains, so the first substring that matches wins.
                    // A name that matches none of them yields no tags, but index still advances
                    // for it.
                    if (mSlave[j].Name.Contains("GFDI-RM01N"))
                    {
                        DIIndex_Bit = 0;
                        // All 16 inputs share one input word, and only the bit offset tells them
                        // apart. The offset restarts at 0 for each module.
                        for (int i = 0; i < 16; i++)
                        {
                            // 01~04 05~08 09~12 13~16首字母遞增 數字0開始遞增
                            int subNamenum = 10 * (i / 4 + 1) + (i % 4 + 1);
                            // subNamenum builds a two-digit group and position label: i=0 gives
                            // 11, i=5 gives 10*2+2=22, and i=15 gives 44. The Bit suffix keeps the
                            // raw offset 0–15.
                            list.Add(new TagInfo_Model
                            {
                                Name = formTagInfo_Model.Channel + subNamenum + " (Bit" + i + ")",

                                ModuleGroupIndex = index,
                                ModuleName = mSlave[j].Name,
                                ModbusID = modbusID,
                                InputWord = "0x" + AI_InputIndex_Word.ToString("X4"),
                                InputBit = "0x" + DIIndex_Bit.ToString("X4")
                            });
                            DIIndex_Bit++;
                            //DI0-15
                        }
                        // The word advances once, after all 16 bits, so the next module starts on
                        // a fresh word instead of sharing this one.
                        AI_InputIndex_Word++;
                    }
                    else if ((mSlave[j].Name.Contains("GFDI-RM02N")))
                    {
                        // Each of the four inputs takes two words, so the counter steps by 2. From
                        // 0x1000 the tags read 0x1000, 0x1002, 0x1004 and 0x1006, and the next
                        // module starts at 0x1008. The names run from 11 to 14 and carry no Bit
                        // suffix or InputBit.
                        for (int i = 0; i < 4; i++)
                        {
                            int subNamenum = 11 + i;
                            list.Add(new TagInfo_Model
                            {
                                Name = formTagInfo_Model.Channel + subNamenum,
                                ModuleGroupIndex = index,
                                ModuleName = mSlave[j].Name,
                                ModbusID = modbusID,
                                InputWord = "0x" + AI_InputIndex_Word.ToString("X4"),
                                
                            }); //DI1-4
                            AI_InputIndex_Word += 2;
                        }
                    }

                    else if (mSlave[j].Name.Contains("GFAI"))
                    {
                        // One input word per channel, taken from the same counter the digital
                        // inputs use. Digital and analog inputs therefore interleave in one
                        // address range, in module order.
                        for (int i = 1; i <= 4; i++)
                        {
                            list.Add(new TagInfo_Model { Name = formTagInfo_Model.Channel + i, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + AI_InputIndex_Word.ToString("X4") });
                            AI_InputIndex_Word++;
                        }
                    }

                    else if (mSlave[j].Name.Contains("GFRT-RM01"))
                    {
                        // Same layout as the analog-input branch: four consecutive input words on
                        // the shared counter, named Channel1 to Channel4.
                        for (int i = 1; i <= 4; i++)
                        {
                            list.Add(new TagInfo_Model { Name = formTagInfo_Model.Channel + i, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + AI_InputIndex_Word.ToString("X4") });
                            AI_InputIndex_Word++;
                        }
                    }

                    else if (mSlave[j].Name.Contains("GFDO"))
                    {
                        // The output-side mirror of the 16-input branch: 16 bit tags in one output
                        // word, each typed Bit and flagged IsOutput. The bit offset again restarts
                        // at 0 for this module.
                        DQIndex_Bit = 0;
                        for (int i = 0; i < 16; i++)
                        {

                            // 01~04 05~08 09~12 13~16首字母遞增 數字0開始遞增
                            int subNamenum = 10 * (i / 4 + 1) + (i % 4 + 1);
                            list.Add(new TagInfo_Model
                            {
                                Name = formTagInfo_Model.Channel + subNamenum + " (Bit" + i + ")",

                                ModuleGroupIndex = index,
                                ModuleName = mSlave[j].Name,
                                ModbusID = modbusID,
                                OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4"),
                                OutputBit = "0x" + DQIndex_Bit.ToString("X4"),
                                IsOutput = true,
                                DataType = ENUMS.TagDataType.Bit,
                            });
                            DQIndex_Bit++;
                            //DO0-15
                        }
                        // One output word per 16-point module, so the next output module starts on
                        // the following word.
                        AQ_OutputIndex_Word++;
                    }
                    else if (mSlave[j].Name.Contains("GFAR"))
                    {
                        DQIndex_Bit = 0;
                        // The channel count comes from the name: a name containing RM1 gets 8
                        // relay bits, and any other gets 4. Either way they fit in one output
                        // word, which advances once after the loop.
                        int count = mSlave[j].Name.Contains("RM1") ? 8 : 4;
                        for (int k = 1; k <= count; k++)
                        {
                            list.Add(new TagInfo_Model
                            {
                                Name = formTagInfo_Model.Channel + k,

                                ModuleGroupIndex = index,
                                ModuleName = mSlave[j].Name,
                                ModbusID = modbusID,
                                OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4"),
                                OutputBit = "0x" + DQIndex_Bit.ToString("X4"),
                                IsOutput = true,
                                DataType = ENUMS.TagDataType.Bit,
                            });
                            DQIndex_Bit++;
                        }
                        AQ_OutputIndex_Word++;
                    }
                    else if (mSlave[j].Name.Contains("GFAO"))
                    {
                        // Four writable Short words, one per channel, advancing the same output
                        // word counter the digital outputs use.
                        for (int i = 1; i <= 4; i++)
                        {
                            list.Add(new TagInfo_Model
                            {
                                Name = formTagInfo_Model.Channel + i,
                                ModuleGroupIndex = index,
                                ModuleName = mSlave[j].Name,
                                ModbusID = modbusID,
                                OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4"),
                                IsOutput = true,
                                DataType = ENUMS.TagDataType.Short,
                            });
                            AQ_OutputIndex_Word++;
                        }

                    }
                    else if (mSlave[j].Name.Contains("GFAX"))
                    {
                        // Mixed module: channels 1 and 2 become input words and channels 3 and 4
                        // become output words, and each advances only its own counter. With both
                        // counters at their bases the four tags get 0x1000, 0x1001, 0x2000 and
                        // 0x2001.
                        for (int k = 1; k <= 4; k++)
                        {

                            TagInfo_Model tagModel = new TagInfo_Model
                            {
                                Name = formTagInfo_Model.Channel + k,
                                ModuleGroupIndex = index,
                                ModuleName = mSlave[j].Name,
                                ModbusID = modbusID,
                            };
                            // The direction is fixed by the channel number alone. Output channels
                            // are the only ones given IsOutput and a Short DataType.
                            if (k <= 2)
                            {
                                tagModel.InputWord = "0x" + AI_InputIndex_Word.ToString("X4");
                                AI_InputIndex_Word++;
                            }
                            else
                            {
                                tagModel.OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4");
                                tagModel.IsOutput = true;
                                tagModel.DataType = ENUMS.TagDataType.Short;
                                AQ_OutputIndex_Word++;
                            }
                            list.Add(tagModel);
                        }
                    }
                    // index advances here even when no branch above matched.
                    index++;
                }
            }
            else
            {
                // Fixed-base scheme: every branch first resets the counters it uses to a fixed
                // base, so addresses do not depend on earlier modules. Two modules of the same
                // kind get the same word addresses and differ only in ModbusID and
                // ModuleGroupIndex.
                for (int j = 0; j < mSlave.Count; j++)
                {
                    string _name = mSlave[j].Name;
                    int modbusID = Convert.ToInt32(mSlave[j].ModbusID);
                    if (mSlave[j].Name.Contains("GFDI-RM01N"))
                    {
                        // The counter is reset for each module and nothing advances it after the
                        // loop, so every such module reports word 0x1000 with bits 0x0000–0x000F.
                        AI_InputIndex_Word = 0x1000;
                        DIIndex_Bit = 0;
                        for (int i = 0; i < 16; i++)
                        {

                            // 01~04 05~08 09~12 13~16首字母遞增 數字0開始遞增
                            int subNamenum = 10 * (i / 4 + 1) + (i % 4 + 1);
                            list.Add(new TagInfo_Model
                            {
                                Name = formTagInfo_Model.Channel + subNamenum + " (Bit" + i + ")",

                                ModuleGroupIndex = index,
                                ModuleName = mSlave[j].Name,
                                ModbusID = modbusID,
                                InputWord = "0x" + AI_InputIndex_Word.ToString("X4"),
                                InputBit = "0x" + DIIndex_Bit.ToString("X4")
                            });
                            DIIndex_Bit++;
                            //DI0-15
                        }
                    }
                    else if (mSlave[j].Name.Contains("GFDI-RM02N"))
                    {
                        // The same two-word stride as the earlier four-input branch, but always
                        // restarting at 0x1000, so the tags are 0x1000, 0x1002, 0x1004 and 0x1006.
                        AI_InputIndex_Word = 0x1000;
                        for (int i = 0; i < 4; i++)
                        {
                            int subNamenum = 11 + i;
                            list.Add(new TagInfo_Model
                            {
                                Name = formTagInfo_Model.Channel + subNamenum,
                                ModuleGroupIndex = index,
                                ModuleName = mSlave[j].Name,
                                ModbusID = modbusID,
                                InputWord = "0x" + AI_InputIndex_Word.ToString("X4"),

                            }); //DI1-4
                            AI_InputIndex_Word += 2;
                        }
                    }

                    else if (mSlave[j].Name.Contains("GFAI"))
                    {
                        // Analog inputs restart at their own base. The first loop writes four
                        // Channel words, and the second continues the same counter with four
                        // LimitChannel words: 0xA000–0xA003, then 0xA004–0xA007.
                        AI_InputIndex_Word = 0xA000;
                        for (int i = 1; i <= 4; i++)
                        {
                            list.Add(new TagInfo_Model { Name = formTagInfo_Model.Channel + i, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + AI_InputIndex_Word.ToString("X4") });
                            AI_InputIndex_Word++;
                        }
                        for (int i = 1; i <= 4; i++)
                        {
                            list.Add(new TagInfo_Model { Name = formTagInfo_Model.LimitChannel + i, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + AI_InputIndex_Word.ToString("X4") });
                            AI_InputIndex_Word++;
                        }
                    }

                    else if (mSlave[j].Name.Contains("GFRT-RM01"))
                    {
                        // Only the four Channel words, from the same base as the analog-input
                        // branch, so such a module overlaps that branch's first four words.
                        AI_InputIndex_Word = 0xA000;
                        for (int i = 1; i <= 4; i++)
                        {
                            list.Add(new TagInfo_Model { Name = formTagInfo_Model.Channel + i, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + AI_InputIndex_Word.ToString("X4") });
                            AI_InputIndex_Word++;
                        }
                    }

                    else if (mSlave[j].Name.Contains("GFDO"))
                    {
                        // Outputs restart at the output base for each module, with the bit offset
                        // at 0. The word is not advanced afterwards because the next module resets
                        // it anyway.
                        AQ_OutputIndex_Word = 0x2000;
                        DQIndex_Bit = 0;
                        for (int i = 0; i < 16; i++)
                        {

                            // 01~04 05~08 09~12 13~16首字母遞增 數字0開始遞增
                            int subNamenum = 10 * (i / 4 + 1) + (i % 4 + 1);
                            list.Add(new TagInfo_Model
                            {
                                Name = formTagInfo_Model.Channel + subNamenum + " (Bit" + i + ")",

                                ModuleGroupIndex = index,
                                ModuleName = mSlave[j].Name,
                                ModbusID = modbusID,
                                OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4"),
                                OutputBit = "0x" + DQIndex_Bit.ToString("X4"),
                                IsOutput = true,
                                DataType = ENUMS.TagDataType.Bit,
                            });
                            DQIndex_Bit++;
                            //DO0-15
                        }
                    }
                    else if (mSlave[j].Name.Contains("GFAR"))
                    {
                        // Same 8-or-4 rule as in the accumulating scheme, but the word is always
                        // reset to the base.
                        AQ_OutputIndex_Word = 0x2000;
                        DQIndex_Bit = 0;
                        int count = mSlave[j].Name.Contains("RM1") ? 8 : 4;
                        for (int k = 1; k <= count; k++)
                        {

                            list.Add(new TagInfo_Model
                            {
                                Name = formTagInfo_Model.Channel + k,

                                ModuleGroupIndex = index,
                                ModuleName = mSlave[j].Name,
                                ModbusID = modbusID,
                                OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4"),
                                OutputBit = "0x" + DQIndex_Bit.ToString("X4"),
                                IsOutput = true,
                                DataType = ENUMS.TagDataType.Bit,
                            });
                            DQIndex_Bit++;
                        }
                    }
                    else if (mSlave[j].Name.Contains("GFAO"))
                    {
                        // Analog outputs restart at their own base. There are four Channel words,
                        // then four LimitChannel words, 0xB000–0xB007, all writable Short.
                        AQ_OutputIndex_Word = 0xB000;
                        for (int i = 1; i <= 4; i++)
                        {
                            list.Add(new TagInfo_Model
                            {
                                Name = formTagInfo_Model.Channel + i,
                                ModuleGroupIndex = index,
                                ModuleName = mSlave[j].Name,
                                ModbusID = modbusID,
                                OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4"),
                                IsOutput = true,
                                DataType = ENUMS.TagDataType.Short,
                            });
                            AQ_OutputIndex_Word++;
                        }
                        for (int i = 1; i <= 4; i++)
                        {
                            list.Add(new TagInfo_Model
                            {
                                Name = formTagInfo_Model.LimitChannel + i,
                                ModuleGroupIndex = index,
                                ModuleName = mSlave[j].Name,
                                ModbusID = modbusID,
                                OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4"),
                                IsOutput = true,
                                DataType = ENUMS.TagDataType.Short,
                            });
                            AQ_OutputIndex_Word++;
                        }


                    }
                    else if (mSlave[j].Name.Contains("GFAX"))
                    {
                        // Both counters reset. The first loop gives channels 1–2 input words
                        // 0xA000 and 0xA001, and channels 3–4 output words 0xB000 and 0xB001.
                        AI_InputIndex_Word = 0xA000;
                        AQ_OutputIndex_Word = 0xB000;
                        for (int k = 1; k <= 4; k++)
                        {
                            TagInfo_Model tagModel = new TagInfo_Model
                            {
                                Name = formTagInfo_Model.Channel + k,
                                ModuleGroupIndex = index,
                                ModuleName = mSlave[j].Name,
                                ModbusID = modbusID,
                            };
                            if (k <= 2)
                            {
                                tagModel.InputWord = "0x" + AI_InputIndex_Word.ToString("X4");
                                AI_InputIndex_Word++;
                            }
                            else
                            {
                                tagModel.OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4");
                                tagModel.IsOutput = true;
                                tagModel.DataType = ENUMS.TagDataType.Short;
                                AQ_OutputIndex_Word++;
                            }
                            list.Add(tagModel);
                        }
                        // The second pass repeats the 2-in, 2-out split under LimitChannel names
                        // and continues both counters: inputs 0xA002 and 0xA003, outputs 0xB002
                        // and 0xB003.
                        for (int k = 1; k <= 4; k++)
                        {
                            TagInfo_Model tagModel = new TagInfo_Model
                            {
                                Name = formTagInfo_Model.LimitChannel + k,
                                ModuleGroupIndex = index,
                                ModuleName = mSlave[j].Name,
                                ModbusID = modbusID,
                            };
                            if (k <= 2)
                            {
                                tagModel.InputWord = "0x" + AI_InputIndex_Word.ToString("X4");
                                AI_InputIndex_Word++;
                            }
                            else
                            {
                                tagModel.OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4");
                                tagModel.IsOutput = true;
                                tagModel.DataType = ENUMS.TagDataType.Short;
                                AQ_OutputIndex_Word++;
                            }
                            list.Add(tagModel);
                        }

                    }
                    index++;
                }
            }
            // Under either scheme the tags are appended in module order, and within a module in
            // channel order.
            return list;
        }
        /// <summary>
        /// Builds tags for the second bus family. It has no empty-list guard, so an empty list just
        /// produces an empty result. Digital modules share bit counters and move to a new word at
        /// each 16-bit boundary. Analog, temperature and counter modules append to two further word
        /// counters, and sub-module entries are delegated to ProcessSubModule.
        /// </summary>
        public static List<TagInfo_Model> TagInfoGet(List<ModuleSettingService.Models.CSeries.CSeriesBusChild> _busChildList, ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            FormTagInfo_Model formTagInfo_Model = new LanguageSwitchService.ViewModels.GXSeries.FormTagInfo_Info().DoLanguage(language_ENUM) as FormTagInfo_Model;
            // tempPL supplies the byte-order labels for the sub-module conversion, and tempHC
            // supplies the labels for every counter-module tag.
            LanguageSwitchService.Models.Module.PLInfo_Model tempPL = new LanguageSwitchService.ViewModels.Module.PL_Info().DoLanguage(language_ENUM) as LanguageSwitchService.Models.Module.PLInfo_Model;
            LanguageSwitchService.Models.Module.HCInfo_Model tempHC = new LanguageSwitchService.ViewModels.Module.HC_Info().DoLanguage(language_ENUM) as LanguageSwitchService.Models.Module.HCInfo_Model;
            LanguageSwitchService.Models.Module.SubModuleInfo_Model tempSubModule = new LanguageSwitchService.ViewModels.Module.SubModule_Info().DoLanguage(language_ENUM) as LanguageSwitchService.Models.Module.SubModuleInfo_Model;
            int index = 0;
            int DIIndex_Bit = 0;
            int DQIndex_Bit = 0;
            // Four word counters on separate bases. Digital inputs and outputs use the first two;
            // analog, temperature and counter modules use the third for inputs and the fourth for
            // outputs. None of them is reset between modules.
            int AI_InputIndex_Word = 0x1000;
            int AQ_OutputIndex_Word = 0x2000;
            int RT_InputIndex_Word = 0x3000;
            int PL_OutputIndex_Word = 0x4000;
            List<TagInfo_Model> list = new List<TagInfo_Model>();
            // Names containing GF2-C or GF2-SP are left out of the walk and of index.
            List<ModuleSettingService.Models.CSeries.CSeriesBusChild> mSlave = _busChildList.FindAll(x => !x.Name.Contains("GF2-C") && !x.Name.Contains("GF2-SP"));
            for (int j = 0; j < mSlave.Count; j++)
            {
                string _name = mSlave[j].Name;
                int modbusID = Convert.ToInt32(mSlave[j].ModbusID);
                // Sub-module tags are addressed through their parent: ProcessSubModule writes the
                // parent's ModbusID into ModbusID and the entry's own into SubModuleModbusID. For
                // every other module this stays 0 and is unused.
                int parentModbusId = 0;
                if (mSlave[j].Name.Contains("Sub"))
                {
                    // The parent is searched for by ID in the unfiltered list, so a parent whose
                    // name was filtered out is still found.
                    parentModbusId = Convert.ToInt32(_busChildList.Find(x => x.ID == mSlave[j].ParentID).ModbusID);
                }
                if (mSlave[j].Name.Contains("GF2-DI"))
                {

                    // The bit counter runs across modules and is never reset, so the word steps
                    // whenever it reaches a nonzero multiple of 16. The check runs before the tag
                    // is built. A second module entering at DIIndex_Bit 16 first moves the word
                    // from 0x1000 to 0x1001, then shows bits 0x0010–0x001F on that word.
                    for (int i = 0, groupIndex = 1; i < 16; i++)
                    {
                        if (((DIIndex_Bit % 16) == 0) && DIIndex_Bit != 0)
                            AI_InputIndex_Word++;
                        string name = string.Empty;
                        // Appending an int to a string appends its digits, so i=0 gives Channel +
                        // "1" + "1", that is Channel11, and i=5 gives Channel22. groupIndex is
                        // used and then incremented, running 1 to 4.
                        if (i < 4)
                            name = formTagInfo_Model.Channel + 1 + (groupIndex++);
                        else if ((i >= 4) && (i < 8))
                            name = formTagInfo_Model.Channel + 2 + (groupIndex++);
                        else if ((i >= 8) && (i < 12))
                            name = formTagInfo_Model.Channel + 3 + (groupIndex++);
                        else if ((i >= 12) && (i < 16))
                            name = formTagInfo_Model.Channel + 4 + (groupIndex++);
                        // After the fourth tag of a group, groupIndex has reached 5 and goes back
                        // to 1, so each group of four restarts its second digit.
                        if (groupIndex == 5)
                            groupIndex = 1;

                        list.Add(new TagInfo_Model
                        {
                            Name = name + " (Bit" + i + ")",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputBit = "0x" + DIIndex_Bit.ToString("X4"),
                            InputWord = "0x" + AI_InputIndex_Word.ToString("X4")
                        });
                        DIIndex_Bit++;
                    }
                }
                else if (mSlave[j].Name.Contains("GF2-DQ"))
                {
                    // The output-side mirror of the digital-input branch. The output bit counter
                    // crosses modules and drives the output word steps in the same way.
                    for (int i = 0, groupIndex = 1; i < 16; i++)
                    {
                        if (((DQIndex_Bit % 16) == 0) && DQIndex_Bit != 0)
                            AQ_OutputIndex_Word++;
                        string name = string.Empty;
                        if (i < 4)
                            name = formTagInfo_Model.Channel + 1 + (groupIndex++);
                        else if ((i >= 4) && (i < 8))
                            name = formTagInfo_Model.Channel + 2 + (groupIndex++);
                        else if ((i >= 8) && (i < 12))
                            name = formTagInfo_Model.Channel + 3 + (groupIndex++);
                        else if ((i >= 12) && (i < 16))
                            name = formTagInfo_Model.Channel + 4 + (groupIndex++);
                        if (groupIndex == 5)
                            groupIndex = 1;

                        list.Add(new TagInfo_Model
                        {
                            Name = name + " (Bit" + i + ")",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            OutputBit = "0x" + DQIndex_Bit.ToString("X4"),
                            OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4"),
                            IsOutput = true,
                            DataType = ENUMS.TagDataType.Bit
                        });
                        DQIndex_Bit++;
                    }
                }
                else if (mSlave[j].Name.Contains("GF2-AI"))
                {
                    // Four input words per module on the third counter. Names use a zero-padded
                    // channel number (01–04) plus the word index 0–3.
                    for (int i = 0; i < 4; i++)
                    {
                        string name = formTagInfo_Model.Channel + (i + 1).ToString().PadLeft(2, '0');
                        list.Add(new TagInfo_Model
                        {
                            Name = name + " (Word" + i + ")",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                        });
                        RT_InputIndex_Word++;
                    }
                }
                else if (mSlave[j].Name.Contains("GF2-AQ"))
                {
                    // Four writable Short words per module on the fourth counter, named like the
                    // analog inputs.
                    for (int i = 0; i < 4; i++)
                    {
                        string name = formTagInfo_Model.Channel + (i + 1).ToString().PadLeft(2, '0');
                        list.Add(new TagInfo_Model
                        {
                            Name = name + " (Word" + i + ")",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"),
                            IsOutput = true,
                            DataType = ENUMS.TagDataType.Short
                        });
                        PL_OutputIndex_Word++;
                    }
                }
                else if (mSlave[j].Name == "GF2-RT01T" || mSlave[j].Name == "GF2-TC01T")
                {
                    // Reached only when the name equals one of these two exactly, not by Contains.
                    // The layout matches the analog inputs: four words on the third counter.
                    for (int i = 0; i < 4; i++)
                    {
                        string name = formTagInfo_Model.Channel + (i + 1).ToString().PadLeft(2, '0');
                        list.Add(new TagInfo_Model
                        {
                            Name = name + " (Word" + i + ")",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                        });
                        RT_InputIndex_Word++;
                    }
                }
                else if (mSlave[j].Name == "GF2-HC01T")
                {
                    // Input layout: one status word per channel with bits 0–2 and 4–7 (bit 3 has
                    // no tag), then three two-word values per channel. The bit tags of a status
                    // word all share its InputWord and carry no InputBit; the bit position appears
                    // only in the name suffix.
                    for (int i = 0; i < 2; i++)
                    {
                        string name = tempHC.Channel + (i + 1) + " ";
                        list.Add(new TagInfo_Model
                        {
                            Name = name + tempHC.A_PhaseInputStatus + " (Bit0)",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                        });
                        list.Add(new TagInfo_Model
                        {
                            Name = name + tempHC.B_PhaseInputStatus + " (Bit1)",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                        });
                        list.Add(new TagInfo_Model
                        {
                            Name = name + tempHC.Z_PhaseInputStatus + " (Bit2)",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                        });
                        list.Add(new TagInfo_Model
                        {
                            Name = name + tempHC.CounterOverflowFlag + " (Bit4)",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                        });
                        list.Add(new TagInfo_Model
                        {
                            Name = name + tempHC.CounterUnderflowFlag + " (Bit5)",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                        });
                        list.Add(new TagInfo_Model
                        {
                            Name = name + tempHC.CounterUpFlag + " (Bit6)",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                        });
                        list.Add(new TagInfo_Model
                        {
                            Name = name + tempHC.CounterDownFlag + " (Bit7)",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4")

                        });
                        RT_InputIndex_Word++;
                    }
                    for (int i = 0; i < 2; i++)
                    {
                        string name = tempHC.Channel + (i + 1) + " ";
                        list.Add(new TagInfo_Model
                        {
                            Name = name + tempHC.CounterValue,
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                        });
                        // Each counter or measurement value takes two words, hence the step of 2.
                        // For channel 1 starting at word W they sit at W, W+2 and W+4, and channel
                        // 2 starts at W+6. Counting the status words, the inputs use 14 words.
                        RT_InputIndex_Word += 2;
                        list.Add(new TagInfo_Model
                        {
                            Name = name + tempHC.Measurement1,
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                        });
                        RT_InputIndex_Word += 2;
                        list.Add(new TagInfo_Model
                        {
                            Name = name + tempHC.Measurement2,
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                        });
                        RT_InputIndex_Word += 2;
                    }
                    // One control word per channel, with writable bits 0–2. Afterwards the output
                    // counter has advanced by 2.
                    for (int i = 0; i < 2; i++)
                    {
                        string name = tempHC.Channel + (i + 1) + " ";
                        list.Add(new TagInfo_Model { Name = name + tempHC.CounterReset + " (Bit0)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                        list.Add(new TagInfo_Model { Name = name + tempHC.FlowClear + " (Bit1)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                        list.Add(new TagInfo_Model { Name = name + tempHC.PositionClear + " (Bit2)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                        PL_OutputIndex_Word++;
                    }
                    // The presets go by kind first and then by channel: both default counts, then
                    // both default pulse numbers, two words each. Together with the control words
                    // that makes 10 output words.
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.DefaultCount, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Int });
                    PL_OutputIndex_Word += 2;
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "2 " + tempHC.DefaultCount, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Int });
                    PL_OutputIndex_Word += 2;
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.DefaultPulseNumber, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Int });
                    PL_OutputIndex_Word += 2;
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "2 " + tempHC.DefaultPulseNumber, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Int });
                    PL_OutputIndex_Word += 2;
                }
                else if (mSlave[j].Name == "GF2-HC02T")
                {
                    // Single-channel variant. One status word holds counter bits 0–2 and 4–7 plus
                    // entries for bits 8–13, followed by three two-word values, for 7 input words.
                    // The outputs are one control word with bits 0–2 and 8–11 and two Int presets,
                    // for 5 output words.
                    list.Add(new TagInfo_Model
                    {
                        Name = tempHC.Channel + "1" + tempHC.A_PhaseInputStatus + " (Bit0)",
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                    });
                    list.Add(new TagInfo_Model
                    {
                        Name = tempHC.Channel + "1" + tempHC.B_PhaseInputStatus + " (Bit1)",
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                    });
                    list.Add(new TagInfo_Model
                    {
                        Name = tempHC.Channel + "1" + tempHC.Z_PhaseInputStatus + " (Bit2)",
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                    });
                    list.Add(new TagInfo_Model
                    {
                        Name = tempHC.Channel + "1 " + tempHC.CounterOverflowFlag + " (Bit4)",
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                    });
                    list.Add(new TagInfo_Model
                    {
                        Name = tempHC.Channel + "1 " + tempHC.CounterUnderflowFlag + " (Bit5)",
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                    });
                    list.Add(new TagInfo_Model
                    {
                        Name = tempHC.Channel + "1 " + tempHC.CounterUpFlag + " (Bit6)",
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                    });
                    list.Add(new TagInfo_Model
                    {
                        Name = tempHC.Channel + "1 " + tempHC.CounterDownFlag + " (Bit7)",
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")

                    });
                    // The DO0–DO3 and DI0–DI1 entries have fixed, unlocalized names. They are
                    // still read from this status input word.
                    list.Add(new TagInfo_Model
                    {
                        Name = "DO0" + " (Bit8)",
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")

                    });
                    list.Add(new TagInfo_Model
                    {
                        Name = "DO1" + " (Bit9)",
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")

                    });
                    list.Add(new TagInfo_Model
                    {
                        Name = "DO2" + " (Bit10)",
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")

                    });
                    list.Add(new TagInfo_Model
                    {
                        Name = "DO3" + " (Bit11)",
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")

                    });
                    list.Add(new TagInfo_Model
                    {
                        Name = "DI0" + " (Bit12)",
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")

                    });
                    list.Add(new TagInfo_Model
                    {
                        Name = "DI1" + " (Bit13)",
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")

                    });
                    // The status word is finished, and the two-word values start on the next word.
                    RT_InputIndex_Word++;
                    list.Add(new TagInfo_Model
                    {
                        Name = tempHC.Channel + "1 " + tempHC.CounterValue,
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                    });
                    RT_InputIndex_Word += 2;
                    list.Add(new TagInfo_Model
                    {
                        Name = tempHC.Channel + "1 " + tempHC.Measurement1,
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                    });
                    RT_InputIndex_Word += 2;
                    list.Add(new TagInfo_Model
                    {
                        Name = tempHC.Channel + "1 " + tempHC.Measurement2,
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4")
                    });
                    RT_InputIndex_Word += 2;

                    // The control word's tags cover counter bits 0–2 and DO control bits 8–11. All
                    // of them share one OutputWord, which advances once after the last of them.
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.CounterReset + " (Bit0)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.FlowClear + " (Bit1)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.PositionClear + " (Bit2)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                    list.Add(new TagInfo_Model { Name = tempHC.DO0Control + " (Bit8)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                    list.Add(new TagInfo_Model { Name = tempHC.DO1Control + " (Bit9)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                    list.Add(new TagInfo_Model { Name = tempHC.DO2Control + " (Bit10)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                    list.Add(new TagInfo_Model { Name = tempHC.DO3Control + " (Bit11)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                    PL_OutputIndex_Word++;

                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.DefaultCount, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Int });
                    PL_OutputIndex_Word += 2;
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.DefaultPulseNumber, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), IsOutput = true, DataType = ENUMS.TagDataType.Int });
                    PL_OutputIndex_Word += 2;
                }
                else if (mSlave[j].Name.Contains("Sub"))
                {
                    // Before delegating, the sub-module gets a byte-order label. If no
                    // monitor-mode code is stored yet, it is seeded from SubModuleByteSwap, or set
                    // to 0 when that is empty too. The value is written back into the module's
                    // CurrentSubModuleModel, so it stays set on the caller's object.
                    string tempSlaveDataMode = string.Empty;
                    if (!mSlave[j].CurrentSubModuleModel.MonitorModeSlaveDataMode_16bit.HasValue)
                    {
                        if (mSlave[j].CurrentSubModuleModel.SubModuleByteSwap.HasValue)
                            mSlave[j].CurrentSubModuleModel.MonitorModeSlaveDataMode_16bit = mSlave[j].CurrentSubModuleModel.SubModuleByteSwap;
                        else
                            mSlave[j].CurrentSubModuleModel.MonitorModeSlaveDataMode_16bit = (byte)0;
                    }
                    // Code 0 maps to the BA label and 1 to AB; any other value falls back to BA.
                    tempSlaveDataMode = SlaveDataModeConvert_16bits(tempPL, mSlave[j].CurrentSubModuleModel.MonitorModeSlaveDataMode_16bit);
                    // The counters go by ref, so the sub-module's tags continue where earlier
                    // modules stopped and later modules continue after them. The digital word
                    // counters arrive as ProcessSubModule's diWord and dqWord, and the third and
                    // fourth counters as aiWord and aqWord, so word-sized sub-module tags fall in
                    // the ranges those counters serve.
                    ProcessSubModule(list, mSlave[j].Name, modbusID, parentModbusId, index, ref DIIndex_Bit, ref AI_InputIndex_Word, ref DQIndex_Bit, ref AQ_OutputIndex_Word, ref RT_InputIndex_Word, ref PL_OutputIndex_Word, tempSlaveDataMode, language_ENUM);
                }
                index++;
            }
            return list;
        }
        /// <summary>
        /// Builds tags for the third family. Each module has 32 digital points, split between input
        /// and output by a fixed pattern chosen from a substring of its name. Nothing is filtered
        /// and there is no empty-list guard.
        /// </summary>
        public static List<TagInfo_Model> TagInfoGet(List<ModuleSettingService.Models.NemoSeries.NemoSeriesBusChild> _busChildList, ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            FormTagInfo_Model formTagInfo_Model = new LanguageSwitchService.ViewModels.GXSeries.FormTagInfo_Info().DoLanguage(language_ENUM) as FormTagInfo_Model;
            int index = 0;
            int DIIndex_Bit = 0;
            int DQIndex_Bit = 0;
            int AI_InputIndex_Word = 0x1000;
            int AQ_OutputIndex_Word = 0x2000;
            List<TagInfo_Model> list = new List<TagInfo_Model>();
            // mSlave is the caller's list itself, not a filtered copy. It is only read here.
            List<ModuleSettingService.Models.NemoSeries.NemoSeriesBusChild> mSlave = _busChildList;
            for (int j = 0; j < mSlave.Count; j++)
            {
                string _name = mSlave[j].Name;
                int modbusID = Convert.ToInt32(mSlave[j].ModbusID);
                if ((mSlave[j].Name.Contains("1A1A")) || mSlave[j].Name.Contains("2A2A"))
                {
                    // 32 inputs span two words: the word steps when the shared bit counter reaches
                    // 16. From the bases, a first module gets bits 0x0000–0x001F, with bits 0–15
                    // on 0x1000 and bits 16–31 on 0x1001.
                    for (int i = 0; i < 32; i++)
                    {
                        if (((DIIndex_Bit % 16) == 0) && DIIndex_Bit != 0)
                            AI_InputIndex_Word++;
                        string name = formTagInfo_Model.Channel + (i + 1).ToString().PadLeft(2, '0');
                        list.Add(new TagInfo_Model
                        {
                            Name = name + " (Bit" + i + ")",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputBit = "0x" + DIIndex_Bit.ToString("X4"),
                            InputWord = "0x" + AI_InputIndex_Word.ToString("X4")
                        });
                        DIIndex_Bit++;
                    }
                }
                else if ((mSlave[j].Name.Contains("3A3A")) || mSlave[j].Name.Contains("4A4A"))
                {
                    // 32 outputs follow the same two-word pattern on the output counters, each tag
                    // typed Bit and flagged IsOutput.
                    for (int i = 0; i < 32; i++)
                    {
                        if (((DQIndex_Bit % 16) == 0) && DQIndex_Bit != 0)
                            AQ_OutputIndex_Word++;
                        string name = formTagInfo_Model.Channel + (i + 1).ToString().PadLeft(2, '0');
                        list.Add(new TagInfo_Model
                        {
                            Name = name + " (Bit" + i + ")",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            OutputBit = "0x" + DQIndex_Bit.ToString("X4"),
                            OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4"),
                            IsOutput = true,
                            DataType = ENUMS.TagDataType.Bit
                        });
                        DQIndex_Bit++;
                    }
                }
                else if ((mSlave[j].Name.Contains("1A3A")) || mSlave[j].Name.Contains("2A4A"))
                {
                    // The first 16 points are inputs and the last 16 are outputs. Each direction
                    // advances only its own bit counter, while the name and Bit suffix keep the
                    // point number 0–31.
                    for (int i = 0; i < 32; i++)
                    {
                        if (i < 16 && ((DIIndex_Bit % 16) == 0) && DIIndex_Bit != 0)
                            AI_InputIndex_Word++;
                        string name = formTagInfo_Model.Channel + (i + 1).ToString().PadLeft(2, '0');
                        TagInfo_Model tagInfo = new TagInfo_Model { Name = name + " (Bit" + i + ")", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID };
                        if (i < 16)//0~15
                        {
                            tagInfo.InputBit = "0x" + DIIndex_Bit.ToString("X4");
                            tagInfo.InputWord = "0x" + AI_InputIndex_Word.ToString("X4");
                            DIIndex_Bit++;
                        }
                        else//16~31
                        {
                            if (((DQIndex_Bit % 16) == 0) && DQIndex_Bit != 0)
                                AQ_OutputIndex_Word++;
                            tagInfo.OutputBit = "0x" + DQIndex_Bit.ToString("X4");
                            tagInfo.OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4");
                            tagInfo.IsOutput = true;
                            tagInfo.DataType = ENUMS.TagDataType.Bit;
                            DQIndex_Bit++;
                        }
                        list.Add(tagInfo);
                    }
                }
                else if (mSlave[j].Name.Contains("183C"))
                {
                    // Inputs are points 20–23 and 28–31, eight in all; the other 24 points are
                    // outputs. InputBit and OutputBit count only within their own direction, so
                    // point 20, the first input, takes the current DIIndex_Bit while its name
                    // still says Bit20.
                    for (int i = 0; i < 32; i++)
                    {
                        string name = formTagInfo_Model.Channel + (i + 1).ToString().PadLeft(2, '0');
                        TagInfo_Model tagInfo = new TagInfo_Model { Name = name + " (Bit" + i + ")", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID };
                        //20~23,28~31
                        if ((i >= 20 && i <= 23) || (i >= 28 && i <= 31))//input
                        {
                            if (((DIIndex_Bit % 16) == 0) && DIIndex_Bit != 0)
                                AI_InputIndex_Word++;
                            tagInfo.InputBit = "0x" + DIIndex_Bit.ToString("X4");
                            tagInfo.InputWord = "0x" + AI_InputIndex_Word.ToString("X4");
                            DIIndex_Bit++;
                        }
                        else
                        {
                            if (((DQIndex_Bit % 16) == 0) && DQIndex_Bit != 0)
                                AQ_OutputIndex_Word++;
                            tagInfo.OutputBit = "0x" + DQIndex_Bit.ToString("X4");
                            tagInfo.OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4");
                            tagInfo.IsOutput = true;
                            tagInfo.DataType = ENUMS.TagDataType.Bit;
                            DQIndex_Bit++;
                        }
                        list.Add(tagInfo);
                    }

                }
                else if (mSlave[j].Name.Contains("1C38"))
                {
                    // The inverse split: points 0–19 and 24–27 (24 inputs) are read, and points
                    // 20–23 and 28–31 (8 outputs) are written.
                    for (int i = 0; i < 32; i++)
                    {
                        string name = formTagInfo_Model.Channel + (i + 1).ToString().PadLeft(2, '0');
                        TagInfo_Model tagInfo = new TagInfo_Model { Name = name + " (Bit" + i + ")", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID };
                        if ((i >= 0 && i <= 19) || (i >= 24 && i <= 27))//input
                        {
                            if (((DIIndex_Bit % 16) == 0) && DIIndex_Bit != 0)
                                AI_InputIndex_Word++;
                            tagInfo.InputBit = "0x" + DIIndex_Bit.ToString("X4");
                            tagInfo.InputWord = "0x" + AI_InputIndex_Word.ToString("X4");
                            DIIndex_Bit++;
                        }
                        else
                        {
                            if (((DQIndex_Bit % 16) == 0) && DQIndex_Bit != 0)
                                AQ_OutputIndex_Word++;
                            tagInfo.OutputBit = "0x" + DQIndex_Bit.ToString("X4");
                            tagInfo.OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4");
                            tagInfo.IsOutput = true;
                            tagInfo.DataType = ENUMS.TagDataType.Bit;
                            DQIndex_Bit++;
                        }
                        list.Add(tagInfo);
                    }
                }
                index++;
            }
            // Tags come out in module order and point order; no address counter is reset between
            // modules.
            return list;
        }
        /// <summary>
        /// Builds tags for the fourth family. Digital modules share bit counters and step words at
        /// 16-bit boundaries. Analog, temperature, pulse and counter modules append to the third
        /// and fourth word counters, and their tags carry a byte-order label derived from the
        /// module's stored data mode. Entries whose names start with Sub go to ProcessSubModule.
        /// </summary>
        public static List<TagInfo_Model> TagInfoGet(List<ModuleSettingService.Models.GXSeries.GXSeriesBusChild> _busChildList, ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            FormTagInfo_Model formTagInfo_Model = new LanguageSwitchService.ViewModels.GXSeries.FormTagInfo_Info().DoLanguage(language_ENUM) as FormTagInfo_Model;
            LanguageSwitchService.Models.Module.HCInfo_Model tempHC = new LanguageSwitchService.ViewModels.Module.HC_Info().DoLanguage(language_ENUM) as LanguageSwitchService.Models.Module.HCInfo_Model;
            LanguageSwitchService.Models.Module.PLInfo_Model tempPL = new LanguageSwitchService.ViewModels.Module.PL_Info().DoLanguage(language_ENUM) as LanguageSwitchService.Models.Module.PLInfo_Model;
            int index = 0;
            int DIIndex_Bit = 0;
            int DQIndex_Bit = 0;
            int AI_InputIndex_Word = 0x1000;
            int AQ_OutputIndex_Word = 0x2000;
            int RT_InputIndex_Word = 0x3000;
            int PL_OutputIndex_Word = 0x4000;
            List<TagInfo_Model> list = new List<TagInfo_Model>();
            // Names containing GX-CL, GX-CM111 or GX-PS are left out of the walk and of index.
            List<ModuleSettingService.Models.GXSeries.GXSeriesBusChild> mSlave = _busChildList.FindAll(x => !x.Name.Contains("GX-CL") && !x.Name.Contains("GX-CM111") && !x.Name.Contains("GX-PS"));
            for (int j = 0; j < mSlave.Count; j++)
            {
                ModuleSettingService.Models.GXSeries.GXSeriesBusChild tempModule = mSlave[j];
                string _name = tempModule.Name;
                int modbusID = Convert.ToInt32(tempModule.ModbusID);
                int parentModbusId = 0;
                // A missing parent is tolerated here: parentModbusId stays 0, and the sub-module's
                // tags then carry ModbusID 0.
                if (_name.Contains("Sub"))
                {
                    ModuleSettingService.Models.GXSeries.GXSeriesBusChild parent = _busChildList.Find(x => x.ID == tempModule.ParentID);
                    if (parent != null)
                    {
                        parentModbusId = Convert.ToInt32(parent.ModbusID);
                    }
                }
                if (mSlave[j].Name.Contains("GX-DI"))
                {
                    // The point count comes from the name: GX-DI4 means 16 points, and any other
                    // DI name 32. A 16-point module followed by a 32-point one uses word 0x1000,
                    // then 0x1001 and 0x1002.
                    int modRange = (mSlave[j].Name.Contains("GX-DI4")) ? 16 : 32;

                    for (int i = 0; i < modRange; i++)
                    {
                        if (((DIIndex_Bit % 16) == 0) && DIIndex_Bit != 0)
                            AI_InputIndex_Word++;
                        string name = formTagInfo_Model.Channel + (i + 1).ToString().PadLeft(2, '0');
                        list.Add(new TagInfo_Model
                        {
                            Name = name + " (Bit" + i + ")",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputBit = "0x" + DIIndex_Bit.ToString("X4"),
                            InputWord = "0x" + AI_InputIndex_Word.ToString("X4")
                        });
                        DIIndex_Bit++;
                    }
                }
                else if (mSlave[j].Name.Contains("GX-DQ"))
                {
                    // Output counterpart of the rule above: GX-DQ4 means 16 points, otherwise 32,
                    // on the shared output bit and word counters.
                    int modRange = (mSlave[j].Name.Contains("GX-DQ4")) ? 16 : 32;
                    for (int i = 0; i < modRange; i++)
                    {
                        if (((DQIndex_Bit % 16) == 0) && DQIndex_Bit != 0)
                            AQ_OutputIndex_Word++;
                        string name = formTagInfo_Model.Channel + (i + 1).ToString().PadLeft(2, '0');
                        list.Add(new TagInfo_Model
                        {
                            Name = name + " (Bit" + i + ")",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            OutputBit = "0x" + DQIndex_Bit.ToString("X4"),
                            OutputWord = "0x" + AQ_OutputIndex_Word.ToString("X4"),
                            IsOutput = true,
                            DataType = ENUMS.TagDataType.Bit
                        });
                        DQIndex_Bit++;
                    }
                }
                else if (mSlave[j].Name.Contains("GX-AI"))
                {
                    // If no monitor-mode byte order is stored, it is seeded from DataMode_16bits,
                    // or set to 0 if that is also empty, and written back into CurrentAnalogModel.
                    // The resulting code becomes the label stored as ResponseMode_16bit on every
                    // tag of this module.
                    string tempSlaveDataMode = string.Empty;
                    if (!mSlave[j].CurrentAnalogModel.MonitorModeSlaveDataMode_16bit.HasValue)
                    {
                        if (mSlave[j].CurrentAnalogModel.DataMode_16bits.HasValue)
                            mSlave[j].CurrentAnalogModel.MonitorModeSlaveDataMode_16bit = mSlave[j].CurrentAnalogModel.DataMode_16bits;
                        else
                            mSlave[j].CurrentAnalogModel.MonitorModeSlaveDataMode_16bit = (byte)0;
                    }
                    tempSlaveDataMode = SlaveDataModeConvert_16bits(tempPL, mSlave[j].CurrentAnalogModel.MonitorModeSlaveDataMode_16bit);
                    // A name containing GX-AI2 gives 4 channels, and any other 8. Each channel is
                    // one input word on the third counter.
                    int modRange = (mSlave[j].Name.Contains("GX-AI2")) ? 4 : 8;
                    for (int i = 0; i < modRange; i++)
                    {

                        string name = formTagInfo_Model.Channel + (i + 1).ToString().PadLeft(2, '0');
                        list.Add(new TagInfo_Model
                        {
                            Name = name + " (Word" + i + ")",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4"),
                            ResponseMode_16bit = tempSlaveDataMode
                        });
                        RT_InputIndex_Word++;

                    }
                }
                else if (mSlave[j].Name.Contains("GX-AQ"))
                {
                    // The same seed-and-write-back step as for analog inputs, on
                    // CurrentAnalogModel.
                    string tempSlaveDataMode = string.Empty;
                    if (!mSlave[j].CurrentAnalogModel.MonitorModeSlaveDataMode_16bit.HasValue)
                    {
                        if (mSlave[j].CurrentAnalogModel.DataMode_16bits.HasValue)
                            mSlave[j].CurrentAnalogModel.MonitorModeSlaveDataMode_16bit = mSlave[j].CurrentAnalogModel.DataMode_16bits;
                        else
                            mSlave[j].CurrentAnalogModel.MonitorModeSlaveDataMode_16bit = (byte)0;
                    }
                    tempSlaveDataMode = SlaveDataModeConvert_16bits(tempPL, mSlave[j].CurrentAnalogModel.MonitorModeSlaveDataMode_16bit);
                    // A name containing GX-AQ2 gives 4 channels, and any other 8. Each is a
                    // writable Short word on the fourth counter, carrying the 16-bit label.
                    int modRange = (mSlave[j].Name.Contains("GX-AQ2")) ? 4 : 8;
                    for (int i = 0; i < modRange; i++)
                    {
                        string name = formTagInfo_Model.Channel + (i + 1).ToString().PadLeft(2, '0');
                        list.Add(new TagInfo_Model
                        {
                            Name = name + " (Word" + i + ")",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"),
                            ResponseMode_16bit = tempSlaveDataMode,
                            IsOutput = true,
                            DataType = ENUMS.TagDataType.Short
                        });
                        PL_OutputIndex_Word++;
                    }
                }
                else if (mSlave[j].Name.Contains("GX-RT200") || mSlave[j].Name.Contains("GX-TC200"))
                {
                    // The seed-and-write-back step again, here on CurrentRTModel.
                    string tempSlaveDataMode = string.Empty;
                    if (!mSlave[j].CurrentRTModel.MonitorModeSlaveDataMode_16bit.HasValue)
                    {
                        if (mSlave[j].CurrentRTModel.DataMode_16bits.HasValue)
                            mSlave[j].CurrentRTModel.MonitorModeSlaveDataMode_16bit = mSlave[j].CurrentRTModel.DataMode_16bits;
                        else
                            mSlave[j].CurrentRTModel.MonitorModeSlaveDataMode_16bit = (byte)0;
                    }
                    tempSlaveDataMode = SlaveDataModeConvert_16bits(tempPL, mSlave[j].CurrentRTModel.MonitorModeSlaveDataMode_16bit);
                    // Four input words on the third counter, each with the 16-bit byte-order
                    // label.
                    for (int i = 0; i < 4; i++)
                    {
                        string name = formTagInfo_Model.Channel + (i + 1).ToString().PadLeft(2, '0');
                        list.Add(new TagInfo_Model
                        {
                            Name = name + " (Word" + i + ")",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4"),
                            ResponseMode_16bit = tempSlaveDataMode
                        });
                        RT_InputIndex_Word++;
                    }

                }
                else if (mSlave[j].Name.Contains("GX-PL100"))
                {
                    // Both monitor-mode codes are treated as a pair. If either is missing, both
                    // are overwritten: copied from the two data modes only when both of those are
                    // set, and otherwise both set to 0. A stored 16-bit code can therefore become
                    // 0 when only the 32-bit one was missing.
                    string tempSlaveDataMode1 = string.Empty;
                    string tempSlaveDataMode2 = string.Empty;
                    if (!mSlave[j].CurrentPLModel.MonitorModeSlaveDataMode_16bit.HasValue || !mSlave[j].CurrentPLModel.MonitorModeSlaveDataMode_32bit.HasValue)
                    {
                        if (mSlave[j].CurrentPLModel.DataMode_16bits.HasValue && mSlave[j].CurrentPLModel.DataMode_32bits.HasValue)
                        {
                            mSlave[j].CurrentPLModel.MonitorModeSlaveDataMode_16bit = mSlave[j].CurrentPLModel.DataMode_16bits;
                            mSlave[j].CurrentPLModel.MonitorModeSlaveDataMode_32bit = mSlave[j].CurrentPLModel.DataMode_32bits;
                        }
                        else
                        {
                            mSlave[j].CurrentPLModel.MonitorModeSlaveDataMode_16bit = (byte)0;
                            mSlave[j].CurrentPLModel.MonitorModeSlaveDataMode_32bit = (byte)0;
                        }
                    }
                    // Every tag of this module carries both the 16-bit and the 32-bit label.
                    tempSlaveDataMode1 = SlaveDataModeConvert_16bits(tempPL, mSlave[j].CurrentPLModel.MonitorModeSlaveDataMode_16bit);
                    tempSlaveDataMode2 = SlaveDataModeConvert_32bits(tempPL, mSlave[j].CurrentPLModel.MonitorModeSlaveDataMode_32bit);
                    // Per channel the inputs are a status word with bits 0–12, an error word with
                    // bits 0–12, and then position and velocity at two words each: six words per
                    // channel. From the base, channel 1 uses 0x3000, 0x3001, 0x3002 and 0x3004,
                    // and channel 2 starts at 0x3006.
                    for (int i = 0; i < 2; i++)
                    {
                        string name = tempPL.Channel + (i + 1) + " ";
                        list.Add(new TagInfo_Model
                        {
                            Name = name + tempPL.PulseOutputDirection + " (Bit0)",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4"),
                            ResponseMode_16bit = tempSlaveDataMode1,
                            ResponseMode_32bit = tempSlaveDataMode2
                        });
                        list.Add(new TagInfo_Model { Name = name + tempPL.PulseStatus1 + " (Bit1)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.PulseStatus2 + " (Bit2)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.HomingModeRunning + " (Bit3)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.PositionModeRunning + " (Bit4)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.VelocityModeRunning + " (Bit5)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.Homed + " (Bit6)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.LocationArrival + " (Bit7)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.VelocityArrival + " (Bit8)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.PositiveLimitSignal + " (Bit9)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.NegativeLimitSignal + " (Bit10)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.HomeSignal + " (Bit11)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.BrakeSignal + " (Bit12)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        // Moves on to the error-code word. As in the status word, the bit tags
                        // share the word and carry no InputBit.
                        RT_InputIndex_Word++;


                        list.Add(new TagInfo_Model { Name = name + tempPL.ErrorCode1 + " (Bit0)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.ErrorCode2 + " (Bit1)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.ErrorCode3 + " (Bit2)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.ErrorCode4 + " (Bit3)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.ErrorCode5 + " (Bit4)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.ErrorCode6 + " (Bit5)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.ErrorCode7 + " (Bit6)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.ErrorCode8 + " (Bit7)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.ErrorCode9 + " (Bit8)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.ErrorCode10 + " (Bit9)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.ErrorCode11 + " (Bit10)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.ErrorCode12 + " (Bit11)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        list.Add(new TagInfo_Model { Name = name + tempPL.ErrorCode13 + " (Bit12)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        RT_InputIndex_Word++;



                        // Location and velocity take two words each, so the counter steps by 2
                        // after each.
                        list.Add(new TagInfo_Model { Name = name + tempPL.CurrentLocation, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        RT_InputIndex_Word += 2;
                        list.Add(new TagInfo_Model { Name = name + tempPL.CurrentVelocity, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2 });
                        RT_InputIndex_Word += 2;
                    }
                    // Per channel the outputs are a control word with bits 0–6, acceleration and
                    // deceleration as one Ushort word each, then running velocity as UInt and
                    // running position as Int at two words each. That is seven words per channel:
                    // from 0x4000, channel 1 uses 0x4000, 0x4001, 0x4002, 0x4003 and 0x4005, and
                    // channel 2 starts at 0x4007.
                    for (int i = 0; i < 2; i++)
                    {
                        string name = tempPL.Channel + (i + 1) + " ";
                        list.Add(new TagInfo_Model { Name = name + tempPL.RunningDirection + " (Bit0)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                        list.Add(new TagInfo_Model { Name = name + tempPL.AbsoluteRelativePositionMode + " (Bit1)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                        list.Add(new TagInfo_Model { Name = name + tempPL.PositionVelocityMode + " (Bit2)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                        list.Add(new TagInfo_Model { Name = name + tempPL.ResetCoordinates + " (Bit3)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                        list.Add(new TagInfo_Model { Name = name + tempPL.Start + " (Bit4)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                        list.Add(new TagInfo_Model { Name = name + tempPL.Brake + " (Bit5)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                        list.Add(new TagInfo_Model { Name = name + tempPL.Home + " (Bit6)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                        PL_OutputIndex_Word++;


                        list.Add(new TagInfo_Model { Name = name + tempPL.AccelerationTime, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2, IsOutput = true, DataType = ENUMS.TagDataType.Ushort });
                        PL_OutputIndex_Word++;
                        list.Add(new TagInfo_Model { Name = name + tempPL.DecelerationTime, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2, IsOutput = true, DataType = ENUMS.TagDataType.Ushort });
                        PL_OutputIndex_Word++;
                        list.Add(new TagInfo_Model { Name = name + tempPL.RunningVelocity, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2, IsOutput = true, DataType = ENUMS.TagDataType.UInt });
                        PL_OutputIndex_Word += 2;
                        list.Add(new TagInfo_Model { Name = name + tempPL.RunningPosition, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_16bit = tempSlaveDataMode1, ResponseMode_32bit = tempSlaveDataMode2, IsOutput = true, DataType = ENUMS.TagDataType.Int });
                        PL_OutputIndex_Word += 2;
                    }
                }
                else if (mSlave[j].Name.Contains("GX-HC100"))
                {
                    // Only a 32-bit code is seeded and written back here, from DataMode_32bits or
                    // 0. All tags of this module get only ResponseMode_32bit.
                    string tempSlaveDataMode = string.Empty;
                    if (!mSlave[j].CurrentHCModel.MonitorModeSlaveDataMode_32bit.HasValue)
                    {
                        if (mSlave[j].CurrentHCModel.DataMode_32bits.HasValue)
                            mSlave[j].CurrentHCModel.MonitorModeSlaveDataMode_32bit = mSlave[j].CurrentHCModel.DataMode_32bits;
                        else
                            mSlave[j].CurrentHCModel.MonitorModeSlaveDataMode_32bit = (byte)0;
                    }
                    tempSlaveDataMode = SlaveDataModeConvert_32bits(tempPL, mSlave[j].CurrentHCModel.MonitorModeSlaveDataMode_32bit);
                    // One status word per channel with bits 0–7, then four two-word values per
                    // channel (counter, capture and two measurements): 2 + 16 = 18 input words.
                    // The outputs are one control word per channel with bits 0–3, then four
                    // two-word Int presets: 2 + 8 = 10 output words.
                    for (int i = 0; i < 2; i++)
                    {
                        string name = tempHC.Channel + (i + 1) + " ";
                        list.Add(new TagInfo_Model
                        {
                            Name = name + tempHC.A_PhaseInputStatus + " (Bit0)",
                            ModuleGroupIndex = index,
                            ModuleName = mSlave[j].Name,
                            ModbusID = modbusID,
                            InputWord = "0x" + RT_InputIndex_Word.ToString("X4"),
                            ResponseMode_32bit = tempSlaveDataMode
                        });
                        list.Add(new TagInfo_Model { Name = name + tempHC.B_PhaseInputStatus + " (Bit1)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                        list.Add(new TagInfo_Model { Name = name + tempHC.Z_PhaseInputStatus + " (Bit2)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                        list.Add(new TagInfo_Model { Name = name + tempHC.DigitalInputSignalStatus + " (Bit3)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                        list.Add(new TagInfo_Model { Name = name + tempHC.CounterOverflowFlag + " (Bit4)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                        list.Add(new TagInfo_Model { Name = name + tempHC.CounterUnderflowFlag + " (Bit5)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                        list.Add(new TagInfo_Model { Name = name + tempHC.CounterUpFlag + " (Bit6)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                        list.Add(new TagInfo_Model { Name = name + tempHC.CounterDownFlag + " (Bit7)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                        RT_InputIndex_Word++;
                    }
                    for (int i = 0; i < 2; i++)
                    {
                        string name = tempHC.Channel + (i + 1) + " ";
                        list.Add(new TagInfo_Model { Name = name + tempHC.CounterValue, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                        RT_InputIndex_Word += 2;
                        list.Add(new TagInfo_Model { Name = name + tempHC.CaptureValue, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                        RT_InputIndex_Word += 2;
                        list.Add(new TagInfo_Model { Name = name + tempHC.Measurement1, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                        RT_InputIndex_Word += 2;
                        list.Add(new TagInfo_Model { Name = name + tempHC.Measurement2, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                        RT_InputIndex_Word += 2;
                    }
                    for (int i = 0; i < 2; i++)
                    {
                        string name = tempHC.Channel + (i + 1) + " ";
                        list.Add(new TagInfo_Model { Name = name + tempHC.CounterReset + " (Bit0)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                        list.Add(new TagInfo_Model { Name = name + tempHC.FlowClear + " (Bit1)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                        list.Add(new TagInfo_Model { Name = name + tempHC.PositionClear + " (Bit2)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                        list.Add(new TagInfo_Model { Name = name + tempHC.DOControl + " (Bit3)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                        PL_OutputIndex_Word++;
                    }
                    // The presets go by kind, then channel: both default counts, then both default
                    // pulse numbers, each two words.
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.DefaultCount, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Int });
                    PL_OutputIndex_Word += 2;
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "2 " + tempHC.DefaultCount, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Int });
                    PL_OutputIndex_Word += 2;
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.DefaultPulseNumber, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Int });
                    PL_OutputIndex_Word += 2;
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "2 " + tempHC.DefaultPulseNumber, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Int });
                    PL_OutputIndex_Word += 2;
                }
                else if (mSlave[j].Name.Contains("GX-HC110"))
                {
                    // The same 32-bit seed-and-write-back step as the two-channel counter module.
                    string tempSlaveDataMode = string.Empty;
                    if (!mSlave[j].CurrentHCModel.MonitorModeSlaveDataMode_32bit.HasValue)
                    {
                        if (mSlave[j].CurrentHCModel.DataMode_32bits.HasValue)
                            mSlave[j].CurrentHCModel.MonitorModeSlaveDataMode_32bit = mSlave[j].CurrentHCModel.DataMode_32bits;
                        else
                            mSlave[j].CurrentHCModel.MonitorModeSlaveDataMode_32bit = (byte)0;
                    }
                    tempSlaveDataMode = SlaveDataModeConvert_32bits(tempPL, mSlave[j].CurrentHCModel.MonitorModeSlaveDataMode_32bit);
                    // One status word with bits 0–2 and 4–15 (bit 3 has no tag): counter flags
                    // first, then fixed-name DO0–DO3 and DI0–DI3 entries. Three two-word values
                    // follow, for 7 input words in total.
                    list.Add(new TagInfo_Model
                    {
                        Name = tempHC.Channel + "1 " + tempHC.A_PhaseInputStatus + " (Bit0)",
                        ModuleGroupIndex = index,
                        ModuleName = mSlave[j].Name,
                        ModbusID = modbusID,
                        InputWord = "0x" + RT_InputIndex_Word.ToString("X4"),
                        ResponseMode_32bit = tempSlaveDataMode
                    });
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.B_PhaseInputStatus + " (Bit1)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.Z_PhaseInputStatus + " (Bit2)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.CounterOverflowFlag + " (Bit4)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.CounterUnderflowFlag + " (Bit5)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.CounterUpFlag + " (Bit6)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.CounterDownFlag + " (Bit7)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    list.Add(new TagInfo_Model { Name = "DO0 (Bit8)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    list.Add(new TagInfo_Model { Name = "DO1 (Bit9)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    list.Add(new TagInfo_Model { Name = "DO2 (Bit10)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    list.Add(new TagInfo_Model { Name = "DO3 (Bit11)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    list.Add(new TagInfo_Model { Name = "DI0 (Bit12)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    list.Add(new TagInfo_Model { Name = "DI1 (Bit13)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    list.Add(new TagInfo_Model { Name = "DI2 (Bit14)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    list.Add(new TagInfo_Model { Name = "DI3 (Bit15)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    // Status word finished; the counter value and the two measurements follow at
                    // two words each.
                    RT_InputIndex_Word++;
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.CounterValue, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    RT_InputIndex_Word += 2;
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.Measurement1, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    RT_InputIndex_Word += 2;
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.Measurement2, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, InputWord = "0x" + RT_InputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode });
                    RT_InputIndex_Word += 2;

                    // One control word covers bits 0–2 and DO control bits 8–11. Then come two Int
                    // presets, for 5 output words in total.
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.CounterReset + " (Bit0)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.FlowClear + " (Bit1)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.PositionClear + " (Bit2)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                    list.Add(new TagInfo_Model { Name = tempHC.DO0Control + " (Bit8)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                    list.Add(new TagInfo_Model { Name = tempHC.DO1Control + " (Bit9)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                    list.Add(new TagInfo_Model { Name = tempHC.DO2Control + " (Bit10)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                    list.Add(new TagInfo_Model { Name = tempHC.DO3Control + " (Bit11)", ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Bit });
                    PL_OutputIndex_Word++;

                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.DefaultCount, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Int });
                    PL_OutputIndex_Word += 2;
                    list.Add(new TagInfo_Model { Name = tempHC.Channel + "1 " + tempHC.DefaultPulseNumber, ModuleGroupIndex = index, ModuleName = mSlave[j].Name, ModbusID = modbusID, OutputWord = "0x" + PL_OutputIndex_Word.ToString("X4"), ResponseMode_32bit = tempSlaveDataMode, IsOutput = true, DataType = ENUMS.TagDataType.Int });
                    PL_OutputIndex_Word += 2;
                }
                else if (mSlave[j].Name.StartsWith("Sub"))
                {
                    // Same seeding from SubModuleByteSwap and the same delegation as in the second
                    // overload. The ref counters make the sub-module's tags continue the shared
                    // ranges.
                    string tempSlaveDataMode = string.Empty;
                    if (!mSlave[j].CurrentSubModuleModel.MonitorModeSlaveDataMode_16bit.HasValue)
                    {
                        if (mSlave[j].CurrentSubModuleModel.SubModuleByteSwap.HasValue)
                            mSlave[j].CurrentSubModuleModel.MonitorModeSlaveDataMode_16bit = mSlave[j].CurrentSubModuleModel.SubModuleByteSwap;
                        else
                            mSlave[j].CurrentSubModuleModel.MonitorModeSlaveDataMode_16bit = (byte)0;
                    }
                    tempSlaveDataMode = SlaveDataModeConvert_16bits(tempPL, mSlave[j].CurrentSubModuleModel.MonitorModeSlaveDataMode_16bit);
                    ProcessSubModule(list, mSlave[j].Name, modbusID, parentModbusId, index, ref DIIndex_Bit, ref AI_InputIndex_Word, ref DQIndex_Bit, ref AQ_OutputIndex_Word, ref RT_InputIndex_Word, ref PL_OutputIndex_Word, tempSlaveDataMode, language_ENUM);
                }
                // index advances once per module, so all tags a sub-module entry adds share one
                // ModuleGroupIndex.
                index++;
            }
            return list;
        }
        /// <summary>SlaveDataMode轉換
        /// <para>tempLanguageModel:使用當前語系初始化後轉換的PLInfo_Model模型</para>
        /// <para>tempSlaveDataMode:子站的SlaveDatamode(0,1)</para>
        /// </summary>
        /// <returns>
        /// <para>string:標籤資訊顯示從站16位元模式 XX XX XX XX XX XX XX XX (Byte0、Byte1、Byte2、Byte3、Byte4、Byte5、Byte6、Byte7)</para>
        /// </returns>
        private static string SlaveDataModeConvert_16bits(LanguageSwitchService.Models.Module.PLInfo_Model tempLanguageModel, byte? tempSlaveDataMode)
        {
            // The code is switched on only when present. A null or unlisted value leaves the local
            // null and the method falls back to BA, so 1 yields AB while 0, 2 or null all yield
            // BA.
            string tempResponseModeByte = null;
            if (tempSlaveDataMode != null)
            {
                switch (tempSlaveDataMode)
                {
                    case 0:
                        tempResponseModeByte = tempLanguageModel.BA;
                        break;
                    case 1:
                        tempResponseModeByte = tempLanguageModel.AB;
                        break;
                }
            }
            return tempResponseModeByte != null ? tempResponseModeByte : tempLanguageModel.BA;
        }
        /// <summary>SlaveDataMode轉換
        /// <para>tempLanguageModel:使用當前語系初始化後轉換的PLInfo_Model模型</para>
        /// <para>tempSlaveDataMode:子站的SlaveDatamode(0,1,2,3)</para>
        /// </summary>
        /// <returns>
        /// <para>string:標籤資訊顯示從站32位元模式 XX XX XX XX (Byte0、Byte1、Byte2、Byte3)</para>
        /// </returns>
        private static string SlaveDataModeConvert_32bits(LanguageSwitchService.Models.Module.PLInfo_Model tempLanguageModel, byte? tempSlaveDataMode)
        {
            // Four codes map to four byte orders: 0 to DCBA, 1 to ABCD, 2 to CDAB and 3 to BADC.
            // Null or any other value falls back to DCBA, the same as 0.
            string tempResponseModeByte = null;
            if (tempSlaveDataMode != null)
            {
                switch (tempSlaveDataMode)
                {
                    case 0:
                        tempResponseModeByte = tempLanguageModel.DCBA;
                        break;
                    case 1:
                        tempResponseModeByte = tempLanguageModel.ABCD;
                        break;
                    case 2:
                        tempResponseModeByte = tempLanguageModel.CDAB;
                        break;
                    case 3:
                        tempResponseModeByte = tempLanguageModel.BADC;
                        break;
                }
            }
            return tempResponseModeByte != null ? tempResponseModeByte : tempLanguageModel.DCBA;
        }
        /// <summary>
        /// Appends tags for one sub-module entry, addressed through the parent station. Two names
        /// have fixed layouts. Any other name must contain a pattern such as _Read_16Bits, whose
        /// type, count and unit drive a generic layout; a name without it adds nothing. The ref
        /// counters are advanced in place: diBit/diWord and dqBit/dqWord serve bit and byte tags,
        /// and aiWord and aqWord serve word tags.
        /// </summary>
        private static void ProcessSubModule(List<TagInfo_Model> list, string name, int modbusID, int parentID, int groupIndex, ref int diBit, ref int diWord, ref int dqBit, ref int dqWord, ref int aiWord, ref int aqWord, string monitorModeSlaveDataMode, ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            if (name == "SubM_Polling_Time")
            {
                // Three input words named Word0 to Word2. aiWord++ formats the current value and
                // then advances, so from W the tags read W, W+1 and W+2, and aiWord ends at W+3.
                for (int i = 0; i < 3; i++)
                {
                    list.Add(new TagInfo_Model
                    {
                        Name = "Word" + i,
                        ModuleGroupIndex = groupIndex,
                        ModuleName = name,
                        SubModuleModbusID = modbusID,
                        ModbusID = parentID,
                        InputWord = "0x" + aiWord++.ToString("X4"),
                        ResponseMode_16bit = monitorModeSlaveDataMode
                    });
                }
                return;
            }
            else if (name == "SubF_Control_Status")
            {
                // The labels are loaded on every call. The two arrays fix the order, and so the
                // word each label lands on.
                LanguageSwitchService.Models.Module.SubModuleInfo_Model tempSubModule = new LanguageSwitchService.ViewModels.Module.SubModule_Info().DoLanguage(language_ENUM) as LanguageSwitchService.Models.Module.SubModuleInfo_Model;
                string[] inputNames = {
                    tempSubModule.SubF_Send_Control_Feedback,
                    tempSubModule.SubF_Send_Status_Feedback,
                    tempSubModule.SubF_Send_Length_Feedback,
                    tempSubModule.SubF_Receive_Packet_Count,
                    tempSubModule.SubF_Receive_Packet_Length,
                    tempSubModule.SubF_Receive_Packet_Error_Count
                };
                string[] outputNames = {
                    tempSubModule.SubF_Send_Control,
                    tempSubModule.SubF_Send_Length
                };
                // Six input words, then two output words whose names continue the numbering as
                // Word6 and Word7. The outputs use aqWord and start at its current value.
                for (int i = 0; i < 6; i++)
                {
                    list.Add(new TagInfo_Model
                    {
                        Name = inputNames[i] + " (Word" + i + ")",
                        ModuleGroupIndex = groupIndex,
                        ModuleName = name,
                        SubModuleModbusID = modbusID,
                        ModbusID = parentID,
                        InputWord = "0x" + aiWord++.ToString("X4"),
                        ResponseMode_16bit = monitorModeSlaveDataMode
                    });
                }
                // Each output word is a writable Ushort and consumes one aqWord value. No bit
                // counter moves for this entry.
                for (int i = 0; i < 2; i++)
                {
                    list.Add(new TagInfo_Model
                    {
                        Name = outputNames[i] + " (Word" + (i + 6) + ")",
                        ModuleGroupIndex = groupIndex,
                        ModuleName = name,
                        SubModuleModbusID = modbusID,
                        ModbusID = parentID,
                        OutputWord = "0x" + aqWord++.ToString("X4"),
                        IsOutput = true,
                        DataType = ENUMS.TagDataType.Ushort,
                        ResponseMode_16bit = monitorModeSlaveDataMode
                    });
                }
                return;
            }

            // The pattern is one of five types, a count of one to three digits, and a unit. For a
            // name like Sub1_Read_16Bits the groups are Read, 16 and Bits. Match finds the first
            // occurrence anywhere in the name, so whatever precedes it is ignored.
            var match = System.Text.RegularExpressions.Regex.Match(name, @"_(Read|Write|Status|Control_Output|ErrorInfo)_(\d{1,3})(Words|Bits|Bytes|Dev)");
            if (!match.Success)
                return;

            string type = match.Groups[1].Value;
            // int.Parse always succeeds here because the group captures only one to three digits,
            // so count lies between 0 and 999. A count of 0 adds no tags.
            int count = int.Parse(match.Groups[2].Value);
            string unit = match.Groups[3].Value;

            // Read, Status and ErrorInfo are inputs; Write and Control_Output are outputs. Every
            // type the pattern allows falls into exactly one of the two.
            bool isInput = (type == "Read" || type == "Status" || type == "ErrorInfo");
            bool isOutput = (type == "Write" || type == "Control_Output");

            // Dev is not a unit of its own: ErrorInfo entries become words and the other types
            // become bits, so _Status_8Dev gives eight input bit tags.
            if (unit == "Dev")
            {
                unit = type == "ErrorInfo" ? "Words" : "Bits";
            }

            // Each word tag takes one value from aiWord or aqWord, and no bit counter moves.
            // Output words are writable Ushort.
            if (unit == "Words")
            {
                for (int i = 0; i < count; i++)
                {
                    var tag = new TagInfo_Model
                    {
                        Name = "Word" + i,
                        ModuleGroupIndex = groupIndex,
                        ModuleName = name,
                        SubModuleModbusID = modbusID,
                        ModbusID = parentID,
                        ResponseMode_16bit = monitorModeSlaveDataMode
                    };

                    if (isInput)
                        tag.InputWord = "0x" + aiWord++.ToString("X4");
                    else if (isOutput)
                    {
                        tag.OutputWord = "0x" + aqWord++.ToString("X4");
                        tag.IsOutput = true;
                        tag.DataType = ENUMS.TagDataType.Ushort;
                    }

                    list.Add(tag);
                }
            }
            else if (unit == "Bits")
            {
                // Bit entries advance only the bit and word counters of their own direction and
                // leave the other direction's counters untouched.
                for (int i = 0; i < count; i++)
                {
                    // The word steps before each bit, for this entry's direction only, at every
                    // nonzero multiple of 16. Since the counters come in from earlier modules, an
                    // entry that starts at diBit 16 moves diWord forward before its first bit.
                    if (isInput && ((diBit % 16) == 0) && diBit != 0)
                        diWord++;
                    else if (isOutput && ((dqBit % 16) == 0) && dqBit != 0)
                        dqWord++;

                    // 批次註解
                    if ((type == "Read" || type == "Write") && i % 8 == 0 && (i + 7) < count)
                    {
                        // For Read and Write, every eighth bit also gets a group tag for itself
                        // and the next seven, added just before its single-bit tag and only if all
                        // eight bits exist. With count 12, bit 0 gets Bit0~7 but bit 8 gets none,
                        // since 8+7 is not below 12. Its address is a range string such as
                        // 0x0000~0x0007, taken before the counter advances.
                        TagInfo_Model batchTag = new TagInfo_Model
                        {
                            Name = $"Bit{i}~{i + 7}",
                            ModuleGroupIndex = groupIndex,
                            ModuleName = name,
                            SubModuleModbusID = modbusID,
                            ModbusID = parentID
                        };

                        // Group tags take the word current at this bit. An output group is typed
                        // Other, not Bit, because it stands for eight bits at once.
                        if (isInput)
                        {
                            batchTag.InputBit = $"0x{diBit:X4}~0x{(diBit + 7):X4}";
                            batchTag.InputWord = $"0x{diWord:X4}";
                        }
                        else if (isOutput)
                        {
                            batchTag.OutputBit = $"0x{dqBit:X4}~0x{(dqBit + 7):X4}";
                            batchTag.OutputWord = $"0x{dqWord:X4}";
                            batchTag.IsOutput = true;
                            batchTag.DataType = ENUMS.TagDataType.Other;
                        }

                        list.Add(batchTag);
                    }

                    // The single-bit tag takes the current bit value and then post-increments the
                    // counter. Its word is the one that may have stepped at the top of this
                    // iteration.
                    TagInfo_Model tag = new TagInfo_Model
                    {
                        Name = "Bit" + i,
                        ModuleGroupIndex = groupIndex,
                        ModuleName = name,
                        SubModuleModbusID = modbusID,
                        ModbusID = parentID,
                    };


                    if (isInput)
                    {
                        tag.InputBit = "0x" + diBit++.ToString("X4");
                        tag.InputWord = "0x" + diWord.ToString("X4");
                    }
                    else if (isOutput)
                    {
                        tag.OutputBit = "0x" + dqBit++.ToString("X4");
                        tag.OutputWord = "0x" + dqWord.ToString("X4");
                        tag.IsOutput = true;
                        tag.DataType = ENUMS.TagDataType.Bit;
                    }



                    list.Add(tag);
                }
            }
            else if (unit == "Bytes")
            {
                // Each byte takes eight bits: its InputBit or OutputBit is the first of them, and
                // the bit counter then jumps by 8. The word steps when the counter sits on a
                // nonzero multiple of 16, that is every second byte. From bit 0 on word W, Byte0
                // and Byte1 sit on W, and Byte2 and Byte3 on W+1.
                for (int i = 0; i < count; i++)
                {
                    if (isInput && ((diBit % 16) == 0) && diBit != 0)
                        diWord++;
                    else if (isOutput && ((dqBit % 16) == 0) && dqBit != 0)
                        dqWord++;

                    var tag = new TagInfo_Model
                    {
                        Name = "Byte" + i,
                        ModuleGroupIndex = groupIndex,
                        ModuleName = name,
                        SubModuleModbusID = modbusID,
                        ModbusID = parentID,
                    };
                    // Output bytes are writable and typed Byte. Input bytes get addresses only.
                    if (isInput)
                    {
                        tag.InputBit = "0x" + diBit.ToString("X4");
                        tag.InputWord = "0x" + diWord.ToString("X4");
                        diBit += 8;
                    }
                    else if (isOutput)
                    {
                        tag.OutputBit = "0x" + dqBit.ToString("X4");
                        tag.OutputWord = "0x" + dqWord.ToString("X4");
                        dqBit += 8;
                        tag.IsOutput = true;
                        tag.DataType = ENUMS.TagDataType.Byte;
                    }


                    list.Add(tag);
                }
                // Entries of 64 or more bytes move their direction's word counter one more step
                // after the loop. For 64 bytes from bit 0 on word W, the loop ends with the word
                // at W+31 and the bit counter at 512, and this step leaves the word at W+32.
                if (count >= 64 && unit == "Bytes")
                {
                    if (isInput)
                        diWord++;
                    else
                        dqWord++;
                }
            }
        }
    }
}
