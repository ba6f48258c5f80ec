/*
 * Builds the flat tag list for a bus. Each TagInfoGet overload matches every module name against
 * fixed text patterns and appends one TagInfo_Model per channel, status bit or value. Each row
 * gets hex word and bit addresses and names from the language models fetched at the start of the
 * call. Addresses come from DI/DQ bit counters and DI/DQ/AI/AQ word counters that are local to one
 * call; the C-Series and GX-Series overloads pass them by ref to ProcessSubModule so sub-module
 * rows continue the same numbering. SlaveDataModeConvert_16bits and SlaveDataModeConvert_32bits
 * turn a stored byte-order code into the label carried by GX rows.
 */
using Fentavex.idesigner.Models;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.LanguageSwitchService.ViewModels.GXSeries;
using i_Designer.Service.LanguageSwitchService.ViewModels.Module;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using i_Designer.Service.TagInfoService.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace i_Designer.Service.TagInfoService.ViewModels
{
    /// <summary>
    /// Turns each bus's module list into a flat list of tags with localized channel names and
    /// Modbus word/bit addresses. There is one overload per hardware family. Tags are appended in
    /// module order, so list order matches bus order.
    /// </summary>
    public class Tag_Info
    {
        /// <summary>
        /// Returns null for an empty bus, while the other overloads return an empty list. Callers
        /// of this overload must check for null.
        /// </summary>
        public static List<TagInfo_Model> TagInfoGet(List<MSeriesBusChild> _busChildList, Language_ENUM language_ENUM)
        {
            // Reading _busChildList[0] further down depends on this early return. Without it an
            // empty list would throw there.
            if (_busChildList.Count == 0)
            {
                // The list and the language model have not been built yet at this point, so an
                // empty bus returns before any lookup is made.
                return null;
            }

            // 獲取多語言模型
            FormTagInfo_Model tempLanguageFormTagInfo = new FormTagInfo_Info().DoLanguage(language_ENUM) as FormTagInfo_Model;

            // The value is copied into ModuleGroupIndex. It counts only the modules that survive
            // the GFMS/GFGW filter.
            int tempReadIndex = 0;  // I/O Module Index
            // Only the GFDI-RM01N branches read this counter, and each of them sets it to 0 before
            // its loop. In this overload it therefore numbers bits within one module's word, and
            // nothing carries over from one module to the next.
            int diBitSubIndex = 0;  // 每一個Word中的DI Start Bit
            // Used only by the GFDO and GFAR branches, which both reset it to 0 first. A GFAR
            // after a GFDO therefore starts again at bit 0x0000 of its own word.
            int dqBitSubIndex = 0;  // 每一個Word中的DQ Start Bit

            // In the GFMS branch these counters run on across modules. In the else branch each
            // module resets them to a fixed base.
            int diStartWordIndex = 0x1000;                  // DI及AI 起始位置
            // GFDO and GFAR bit outputs take their word from this counter in both schemes. In the
            // GFMS scheme the GFAO and GFAX outputs also draw from it; in the other scheme those
            // two move it to 0xB000 before use.
            int dqStartWordIndex = 0x2000;                  // DQ及AQ 起始位置

            // Rows are only appended, never inserted or removed. Each module's rows therefore sit
            // together in the order of the filtered list.
            List<TagInfo_Model> tagInfoList = new List<TagInfo_Model>();

            // MSeries的ModuleSetting會有GFMS,GFGW，但不是真正的Module
            List<MSeriesBusChild> testlist = _busChildList.FindAll(x => x.Name.Contains("GFMS") == false && x.Name.Contains("GFGW") == false);

            // The first bus entry picks the addressing scheme. If it is a GFMS entry, all modules
            // share one running DI/AI and DQ/AQ word range. Otherwise each module type starts from
            // its own fixed base.
            if (_busChildList[0].Name.Contains("GFMS"))
            {
                // Walks testlist rather than _busChildList, so GFMS and GFGW entries yield no rows
                // and take no group index. Each name is tested against the branches in turn with
                // Contains, and the first match wins, so a name holding two of the markers is
                // handled by the earlier branch.
                for (int i = 0; i < testlist.Count; i++)
                {
                    //取得Module名稱
                    string tempName = testlist[i].Name;
                    // The Modbus ID is taken per module and copied onto every tag of that module.
                    int tempID = Convert.ToInt32(testlist[i].ModbusID);
                    //GFDI
                    if (testlist[i].Name.Contains("GFDI-RM01N"))
                    {
                        // The bit index restarts for every GFDI-RM01N, so its 16 bits always sit
                        // at 0x0000..0x000F of one word.
                        diBitSubIndex = 0;
                        // Sixteen bit rows in a single input word. The loop leaves diBitSubIndex
                        // at 16, and the next GFDI-RM01N resets it.
                        int tempGFDI = 16;

                        // j runs 0..15 and diBitSubIndex starts at 0 alongside it, so the (BitN)
                        // in each name equals the row's InputBit value.
                        for (int j = 0; j < tempGFDI; j++)
                        {
                            //設定通道表示
                            int sortChannel = 10 * ((j / 4) + 1) + ((j % 4) + 1);
                            // The channel number computed just above groups j by four. j=0 gives
                            // 11, j=3 gives 14, j=4 gives 21 and j=15 gives 44, while (BitN) keeps
                            // the raw bit number.
                            tagInfoList.Add(new TagInfo_Model()
                            {
                                Name = String.Format("{0}{1} (Bit{2})", tempLanguageFormTagInfo.Channel, sortChannel.ToString(), j),
                                ModuleGroupIndex = tempReadIndex,
                                ModuleName = testlist[i].Name,
                                ModbusID = tempID,
                                InputWord = "0x" + diStartWordIndex.ToString("X4"),
                                InputBit = "0x" + diBitSubIndex.ToString("X4"),
                            });

                            // Incremented after the row is built, so the first row of the module
                            // holds bit 0x0000 and the last holds 0x000F.
                            diBitSubIndex++;
                        }

                        // A GFDI-RM01N uses exactly one input word. The next module starts one
                        // word later, for example 0x1000 then 0x1001.
                        diStartWordIndex += 1;
                    }
                    else if (testlist[i].Name.Contains("GFDI-RM02N"))
                    {
                        // Four channels shown as 11 to 14. Their rows set InputWord only and leave
                        // InputBit null.
                        int tempGFDI = 4;

                        // j runs 0..3 and the display number is 11 + j, without the two-level
                        // grouping used by GFDI-RM01N.
                        for (int j = 0; j < tempGFDI; j++)
                        {
                            //設定通道表示
                            int sortChannel = 11 + j;
                            // No (BitN) suffix is added, since these rows carry no bit address.
                            tagInfoList.Add(new TagInfo_Model()
                            {
                                Name = String.Format("{0}{1}", tempLanguageFormTagInfo.Channel, sortChannel.ToString()),
                                ModuleGroupIndex = tempReadIndex,
                                ModuleName = testlist[i].Name,
                                ModbusID = tempID,
                                InputWord = "0x" + diStartWordIndex.ToString("X4"),
                            });

                            // Each RM02N channel takes two input words. Its four channels use
                            // 0x1000, 0x1002, 0x1004 and 0x1006 when it is the first module.
                            diStartWordIndex += 2;
                        }
                    }
                    else if (testlist[i].Name.Contains("GFAI"))
                    {
                        // Four channels numbered 1 to 4, each an input word with no bit address,
                        // taken from the same running counter as the DI modules.
                        int tempGFAI = 4;

                        // AI and RT channels share the DI word counter in this scheme. They take
                        // one word each, right after whatever came before.
                        for (int j = 1; j <= tempGFAI; j++)
                        {
                            // Names use j directly, so they read Channel1 to Channel4, unlike the
                            // 11-style numbering of the GFDI branches.
                            tagInfoList.Add(new TagInfo_Model()
                            {
                                Name = String.Format("{0}{1}", tempLanguageFormTagInfo.Channel, j.ToString()),
                                ModuleGroupIndex = tempReadIndex,
                                ModuleName = testlist[i].Name,
                                ModbusID = tempID,
                                InputWord = "0x" + diStartWordIndex.ToString("X4"),
                            });

                            // One word per channel. After a GFDI-RM01N has moved the counter to
                            // 0x1001, a GFAI takes 0x1001 to 0x1004 and the next module starts at
                            // 0x1005.
                            diStartWordIndex += 1;
                        }
                    }
                    else if (testlist[i].Name.Contains("GFRT-RM01"))
                    {
                        // Four RT channels, laid out like GFAI on the same running input counter.
                        int tempGFRT = 4;

                        for (int j = 1; j <= tempGFRT; j++)
                        {
                            // Each row records the counter before it moves, so four channels
                            // starting at 0x1005 get 0x1005 to 0x1008.
                            tagInfoList.Add(new TagInfo_Model()
                            {
                                Name = String.Format("{0}{1}", tempLanguageFormTagInfo.Channel, j.ToString()),
                                ModuleGroupIndex = tempReadIndex,
                                ModuleName = testlist[i].Name,
                                ModbusID = tempID,
                                InputWord = "0x" + diStartWordIndex.ToString("X4"),
                            });

                            // The next module continues right after the last RT channel, with no
                            // gap.
                            diStartWordIndex += 1;
                        }
                    }
                    //GFDO
                    else if (testlist[i].Name.Contains("GFDO"))
                    {
                        // The bit index restarts per GFDO, so its 16 outputs fill one output word,
                        // bits 0x0000..0x000F.
                        dqBitSubIndex = 0;
                        // Sixteen output bits in a single output word, named the same way as the
                        // GFDI-RM01N inputs.
                        int tempGFDO = 16;

                        // j equals dqBitSubIndex throughout, because both start at 0 and step
                        // together.
                        for (int j = 0; j < tempGFDO; j++)
                        {
                            //設定通道表示
                            int sortChannel = 10 * ((j / 4) + 1) + ((j % 4) + 1);
                            // Output rows also set IsOutput and DataType Bit, which the input rows
                            // above leave at their defaults.
                            tagInfoList.Add(new TagInfo_Model()
                            {
                                Name = String.Format("{0}{1} (Bit{2})", tempLanguageFormTagInfo.Channel, sortChannel.ToString(), j),
                                ModuleGroupIndex = tempReadIndex,
                                ModuleName = testlist[i].Name,
                                ModbusID = tempID,
                                OutputWord = "0x" + dqStartWordIndex.ToString("X4"),
                                OutputBit = "0x" + dqBitSubIndex.ToString("X4"),
                                IsOutput = true,
                                DataType = TagDataType.Bit,
                            });

                            // Advanced after the row is built, so the bits run from 0x0000 to
                            // 0x000F.
                            dqBitSubIndex++;
                        }

                        // A GFDO uses one output word.
                        dqStartWordIndex += 1;
                    }
                    else if (testlist[i].Name.Contains("GFAR"))
                    {
                        // Reset so each GFAR starts at bit 0x0000 of its own word, whatever the
                        // previous output module used.
                        dqBitSubIndex = 0;
                        // A name containing "RM1" gets 8 relay outputs; any other GFAR gets 4.
                        // Either way the outputs are bits in a single output word.
                        int tempGFAR = testlist[i].Name.Contains("RM1") ? 8 : 4;
                        // j starts at 1 here, so names run Channel1 to ChannelN while OutputBit
                        // runs from 0x0000; channel 1 is bit 0.
                        for (int j = 1; j <= tempGFAR; j++)
                        {
                            // With 8 outputs the rows hold bits 0x0000 to 0x0007; with 4 they stop
                            // at 0x0003.
                            tagInfoList.Add(new TagInfo_Model()
                            {
                                Name = String.Format("{0}{1}", tempLanguageFormTagInfo.Channel, j.ToString()),
                                ModuleGroupIndex = tempReadIndex,
                                ModuleName = testlist[i].Name,
                                ModbusID = tempID,
                                OutputWord = "0x" + dqStartWordIndex.ToString("X4"),
                                OutputBit = "0x" + dqBitSubIndex.ToString("X4"),
                                IsOutput = true,
                                DataType = TagDataType.Bit,
                            });

                            // Stepped after each row, so the bit number stays one below the
                            // channel number.
                            dqBitSubIndex++;
                        }

                        // One output word per GFAR, even when only 4 or 8 of its bits are used.
                        dqStartWordIndex += 1;
                    }
                    else if (testlist[i].Name.Contains("GFAO"))
                    {
                        // Four analog outputs, each a whole word with DataType Short and no bit
                        // address.
                        int tempGFAO = 4;

                        for (int j = 1; j <= tempGFAO; j++)
                        {
                            // A GFAO as the first output module takes 0x2000 to 0x2003. After one
                            // GFDO it starts at 0x2001, because the GFDO moved the word counter on
                            // by one.
                            tagInfoList.Add(new TagInfo_Model()
                            {
                                Name = String.Format("{0}{1}", tempLanguageFormTagInfo.Channel, j.ToString()),
                                ModuleGroupIndex = tempReadIndex,
                                ModuleName = testlist[i].Name,
                                ModbusID = tempID,
                                OutputWord = "0x" + dqStartWordIndex.ToString("X4"),
                                IsOutput = true,
                                DataType = TagDataType.Short,
                            });

                            // Each GFAO channel takes its own output word.
                            dqStartWordIndex += 1;
                        }
                    }
                    else if (testlist[i].Name.Contains("GFAX"))
                    {
                        //Read & Write共用
                        int tempGFAX = 4;

                        // Four channels of one module, split between the input and the output word
                        // counters.
                        for (int j = 1; j <= tempGFAX; j++)
                        {
                            // Only the shared fields are set here. The address, direction and type
                            // are filled in by the j test below.
                            TagInfo_Model tempGFAXTag = new TagInfo_Model()
                            {
                                Name = String.Format("{0}{1}", tempLanguageFormTagInfo.Channel, j.ToString()),
                                ModuleGroupIndex = tempReadIndex,
                                ModuleName = testlist[i].Name,
                                ModbusID = tempID,
                            };

                            // GFAX channels 1–2 are read as input words and channels 3–4 are
                            // written as output words. The input and output counters each advance
                            // by only two.
                            if (j <= 2)
                            {
                                // Channels 1 and 2 record the current input word before it moves,
                                // so they sit on consecutive words.
                                tempGFAXTag.InputWord = "0x" + diStartWordIndex.ToString("X4");
                                diStartWordIndex += 1;
                            }
                            else
                            {
                                // Channels 3 and 4 record the current output word. With no output
                                // module before them they get 0x2000 and 0x2001.
                                tempGFAXTag.OutputWord = "0x" + dqStartWordIndex.ToString("X4");
                                tempGFAXTag.IsOutput = true;
                                // Short marks these writable rows as 16-bit values, as with GFAO.
                                tempGFAXTag.DataType = TagDataType.Short;
                                dqStartWordIndex += 1;
                            }

                            // Added after the direction is set, so every GFAX contributes four
                            // rows in channel order.
                            tagInfoList.Add(tempGFAXTag);
                        }
                    }
                    // Counts the module even when its name matched no branch, so it gets no tags
                    // but still uses a group index.
                    tempReadIndex += 1;
                }
            }
            else
            {
                // Same module filter and branch order as the GFMS loop, but here each branch sets
                // its counters to a fixed base before use.
                for (int i = 0; i < testlist.Count; i++)
                {
                    //取得Module名稱
                    string tempName = testlist[i].Name;
                    // Copied onto every row of the module. Together with ModuleGroupIndex it is
                    // what tells two modules of the same type apart in this scheme.
                    int tempID = Convert.ToInt32(testlist[i].ModbusID);
                    //GFDI
                    if (testlist[i].Name.Contains("GFDI-RM01N"))
                    {
                        // In this scheme every module restarts at its type's base address. Two
                        // modules of the same type get the same word addresses and are told apart
                        // only by ModbusID.
                        diStartWordIndex = 0x1000;
                        // Reset together with the word, so every GFDI-RM01N reports bits 0x0000 to
                        // 0x000F on word 0x1000.
                        diBitSubIndex = 0;
                        // Sixteen rows. Unlike the GFMS branch, the word counter is not moved
                        // afterwards, because every branch that reads it sets it first.
                        int tempGFDI = 16;

                        for (int j = 0; j < tempGFDI; j++)
                        {
                            //設定通道表示
                            int sortChannel = 10 * ((j / 4) + 1) + ((j % 4) + 1);
                            // Name and addresses follow the GFMS branch, with j serving as both
                            // the displayed bit and the InputBit.
                            tagInfoList.Add(new TagInfo_Model()
                            {
                                Name = String.Format("{0}{1} (Bit{2})", tempLanguageFormTagInfo.Channel, sortChannel.ToString(), j),
                                ModuleGroupIndex = tempReadIndex,
                                ModuleName = testlist[i].Name,
                                ModbusID = tempID,
                                InputWord = "0x" + diStartWordIndex.ToString("X4"),
                                InputBit = "0x" + diBitSubIndex.ToString("X4"),
                            });

                            // Stepped after each row, ending at 16 for this module.
                            diBitSubIndex++;
                        }
                    }
                    else if (testlist[i].Name.Contains("GFDI-RM02N"))
                    {
                        // Every GFDI-RM02N uses 0x1000, 0x1002, 0x1004 and 0x1006 for its four
                        // channels. The first of these is also the word a GFDI-RM01N reports.
                        diStartWordIndex = 0x1000;
                        int tempGFDI = 4;

                        // j runs 0..3 for display numbers 11 to 14.
                        for (int j = 0; j < tempGFDI; j++)
                        {
                            //設定通道表示
                            int sortChannel = 11 + j;
                            // The rows carry InputWord only, as in the GFMS scheme.
                            tagInfoList.Add(new TagInfo_Model()
                            {
                                Name = String.Format("{0}{1}", tempLanguageFormTagInfo.Channel, sortChannel.ToString()),
                                ModuleGroupIndex = tempReadIndex,
                                ModuleName = testlist[i].Name,
                                ModbusID = tempID,
                                InputWord = "0x" + diStartWordIndex.ToString("X4"),
                            });

                            // Two words per channel, as in the GFMS scheme, but counted from
                            // 0x1000 for each module.
                            diStartWordIndex += 2;
                        }
                    }
                    else if (testlist[i].Name.Contains("GFAI"))
                    {
                        //Read & Limit共用
                        diStartWordIndex = 0xA000;
                        // The outer pass picks the name prefix: Channel first, then LimitChannel.
                        // A GFAI therefore gives eight rows, reading channels 1–4 and then limits
                        // 1–4.
                        string[] tempArrChannelString = new string[] { tempLanguageFormTagInfo.Channel, tempLanguageFormTagInfo.LimitChannel };
                        // Four rows per pass. The counter keeps running across both passes, so
                        // 0xA000 to 0xA007 are used.
                        int tempGFAI = 4;

                        foreach (string tempStr in tempArrChannelString)
                        {
                            for (int j = 1; j <= tempGFAI; j++)
                            {
                                // Each row takes the current word. Channel 1 of the first pass is
                                // 0xA000, and limit 1 of the second pass is 0xA004.
                                tagInfoList.Add(new TagInfo_Model()
                                {
                                    Name = String.Format("{0}{1}", tempStr, j.ToString()),
                                    ModuleGroupIndex = tempReadIndex,
                                    ModuleName = testlist[i].Name,
                                    ModbusID = tempID,
                                    InputWord = "0x" + diStartWordIndex.ToString("X4"),
                                });

                                // The counter is not reset between passes, which places the limit
                                // rows directly after the channel rows.
                                diStartWordIndex += 1;
                            }
                        }
                    }
                    else if (testlist[i].Name.Contains("GFRT-RM01"))
                    {
                        // RT shares the 0xA000 base with GFAI; each channel is one word.
                        diStartWordIndex = 0xA000;
                        // Four rows of one word each, 0xA000 to 0xA003 for every GFRT-RM01.
                        int tempGFRT = 4;

                        for (int j = 1; j <= tempGFRT; j++)
                        {
                            // Named Channel1 to Channel4, with no limit pass.
                            tagInfoList.Add(new TagInfo_Model()
                            {
                                Name = String.Format("{0}{1}", tempLanguageFormTagInfo.Channel, j.ToString()),
                                ModuleGroupIndex = tempReadIndex,
                                ModuleName = testlist[i].Name,
                                ModbusID = tempID,
                                InputWord = "0x" + diStartWordIndex.ToString("X4"),
                            });

                            diStartWordIndex += 1;
                        }
                    }
                    //GFDO
                    else if (testlist[i].Name.Contains("GFDO"))
                    {
                        // Every GFDO writes its bits into word 0x2000 in this scheme.
                        dqStartWordIndex = 0x2000;
                        dqBitSubIndex = 0;
                        // Sixteen rows, bits 0x0000 to 0x000F.
                        int tempGFDO = 16;

                        for (int j = 0; j < tempGFDO; j++)
                        {
                            //設定通道表示
                            int sortChannel = 10 * ((j / 4) + 1) + ((j % 4) + 1);
                            // Same naming as the GFMS GFDO rows; only the output word base
                            // differs.
                            tagInfoList.Add(new TagInfo_Model()
                            {
                                Name = String.Format("{0}{1} (Bit{2})", tempLanguageFormTagInfo.Channel, sortChannel.ToString(), j),
                                ModuleGroupIndex = tempReadIndex,
                                ModuleName = testlist[i].Name,
                                ModbusID = tempID,
                                OutputWord = "0x" + dqStartWordIndex.ToString("X4"),
                                OutputBit = "0x" + dqBitSubIndex.ToString("X4"),
                                IsOutput = true,
                                DataType = TagDataType.Bit,
                            });

                            dqBitSubIndex++;
                        }
                    }
                    else if (testlist[i].Name.Contains("GFAR"))
                    {
                        // GFAR shares 0x2000 with GFDO in this scheme, so a GFAR and a GFDO on the
                        // same bus report the same output word.
                        dqStartWordIndex = 0x2000;
                        dqBitSubIndex = 0;
                        // The count is chosen as in the GFMS branch: 8 when the name holds RM1,
                        // otherwise 4.
                        int tempGFAR = testlist[i].Name.Contains("RM1") ? 8 : 4;
                        for (int j = 1; j <= tempGFAR; j++)
                        {
                            tagInfoList.Add(new TagInfo_Model()
                            {
                                Name = String.Format("{0}{1}", tempLanguageFormTagInfo.Channel, j.ToString()),
                                ModuleGroupIndex = tempReadIndex,
                                ModuleName = testlist[i].Name,
                                ModbusID = tempID,
                                OutputWord = "0x" + dqStartWordIndex.ToString("X4"),
                                OutputBit = "0x" + dqBitSubIndex.ToString("X4"),
                                IsOutput = true,
                                DataType = TagDataType.Bit,
                            });

                            dqBitSubIndex++;
                        }
                    }
                    else if (testlist[i].Name.Contains("GFAO"))
                    {
                        //Read & Limit共用
                        dqStartWordIndex = 0xB000;
                        // Like GFAI, this makes two passes over the Channel and LimitChannel
                        // names, here on the output counter: eight Short rows at 0xB000 to 0xB007.
                        string[] tempArrChannelString = new string[] { tempLanguageFormTagInfo.Channel, tempLanguageFormTagInfo.LimitChannel };
                        int tempGFAO = 4;

                        foreach (string tempStr in tempArrChannelString)
                        {
                            for (int j = 1; j <= tempGFAO; j++)
                            {
                                // All eight rows are outputs with DataType Short.
                                tagInfoList.Add(new TagInfo_Model()
                                {
                                    Name = String.Format("{0}{1}", tempStr, j.ToString()),
                                    ModuleGroupIndex = tempReadIndex,
                                    ModuleName = testlist[i].Name,
                                    ModbusID = tempID,
                                    OutputWord = "0x" + dqStartWordIndex.ToString("X4"),
                                    IsOutput = true,
                                    DataType = TagDataType.Short,
                                });

                                // The counter runs on across both passes, so limit 1 lands at
                                // 0xB004.
                                dqStartWordIndex += 1;
                            }
                        }
                    }
                    else if (testlist[i].Name.Contains("GFAX"))
                    {
                        //Read & Write共用
                        diStartWordIndex = 0xA000;
                        // Both counters are set, so the input half of the module starts at 0xA000
                        // and the output half at 0xB000.
                        dqStartWordIndex = 0xB000;
                        // The j<=2 split applies within each pass. Pass one gives inputs 0xA000
                        // and 0xA001 and outputs 0xB000 and 0xB001. The LimitChannel pass
                        // continues with inputs 0xA002 and 0xA003 and outputs 0xB002 and 0xB003.
                        string[] tempArrChannelString = new string[] { tempLanguageFormTagInfo.Channel, tempLanguageFormTagInfo.LimitChannel };
                        int tempGFAX = 4;

                        foreach (string tempStr in tempArrChannelString)
                        {
                            for (int j = 1; j <= tempGFAX; j++)
                            {
                                // Shared fields are set first; the direction and address are added
                                // by the j test.
                                TagInfo_Model tempGFAXTag = new TagInfo_Model()
                                {
                                    Name = String.Format("{0}{1}", tempStr, j.ToString()),
                                    ModuleGroupIndex = tempReadIndex,
                                    ModuleName = testlist[i].Name,
                                    ModbusID = tempID,
                                };

                                // Tested within each pass, so each pass gives two input rows and
                                // two output rows.
                                if (j <= 2)
                                {
                                    tempGFAXTag.InputWord = "0x" + diStartWordIndex.ToString("X4");
                                    diStartWordIndex += 1;
                                }
                                else
                                {
                                    // Output rows are typed Short like the GFAO rows.
                                    tempGFAXTag.OutputWord = "0x" + dqStartWordIndex.ToString("X4");
                                    tempGFAXTag.IsOutput = true;
                                    tempGFAXTag.DataType = TagDataType.Short;
                                    dqStartWordIndex += 1;
                                }

                                // Eight rows per GFAX in total, four per pass.
                                tagInfoList.Add(tempGFAXTag);
                            }
                        }
                    }
                    // Runs for every entry of testlist, including names that matched no branch.
                    tempReadIndex += 1;
                }
            }            

            // An empty testlist, such as a bus holding only GFMS or GFGW entries, gives an empty
            // list here rather than null.
            return tagInfoList;
        }

        /// <summary>
        /// C-Series addressing uses separate running counters for DI bits, DQ bits, AI words and AQ
        /// words. They carry on across all modules in bus order.
        /// </summary>
        public static List<TagInfo_Model> TagInfoGet(List<CSeriesBusChild> _busChildList, Language_ENUM language_ENUM)
        {
            // 獲取多語言模型
            FormTagInfo_Model tempLanguageFormTagInfo = new FormTagInfo_Info().DoLanguage(language_ENUM) as FormTagInfo_Model;
            // The HC model supplies the channel and status names for the GF2-HC01T and GF2-HC02T
            // rows; the form model names every other row.
            HCInfo_Model tempLanguageHCModel = new HC_Info().DoLanguage(language_ENUM) as HCInfo_Model;
            // The result of this call is not kept.
            new SubModule_Info().DoLanguage(language_ENUM);

            //C-Series
            int tempReadIndex = 0;  // I/O Module Index
            // These bit counters never reset between modules. A second 16-channel DI gets InputBit
            // 0x0010..0x001F, and its word moves on by one.
            int diBitSubIndex = 0;  // 每一個Word中的DI Start Bit
            // Shared by GF2-DQ and by the output side of sub-modules with a bit or byte layout, so
            // their output bits form one bus-wide sequence.
            int dqBitSubIndex = 0;  // 每一個Word中的DQ Start Bit

            // 檢查GF2-C、GF2-SP
            List<CSeriesBusChild> mSlave = _busChildList.FindAll(x => x.Name.Contains("GF2-C") == false && x.Name.Contains("GF2-SP") == false);

            // The DI word counter moves on only when diBitSubIndex reaches a nonzero multiple of
            // 16. Together the two counters form a bus-wide bit address.
            int diStartWordIndex = 0x1000;                  // DI 起始位置
            // Paired with dqBitSubIndex in the same way.
            int dqStartWordIndex = 0x2000;                  // DQ 起始位置
            // AI words are taken one per analog, RT or TC channel, one per HC status word and two
            // per 32-bit value, and also by sub-module input words.
            int aiStartWordIndex = 0x3000;                  // AI 起始位置
            // AQ words serve GF2-AQ channels, HC control words and defaults, and sub-module output
            // words.
            int auqStartWordIndex = 0x4000;                 // AQ 起始位置

            List<TagInfo_Model> tagInfoList = new List<TagInfo_Model>();

            // The filter removes GF2-C and GF2-SP entries but keeps sub-modules, which are
            // numbered in their place in bus order.
            for (int i = 0; i < mSlave.Count; i++)
            {
                //取得Module名稱
                string testModuleName = mSlave[i].Name;
                // The entry's own ID. For a sub-module it ends up in SubModuleModbusID, not in
                // ModbusID.
                int moduleID = Convert.ToInt32(mSlave[i].ModbusID);
                // Stays 0 for modules that are not sub-modules.
                int subModuleID = 0;          // Sub Module ModbusID
                // Any name containing Sub triggers the parent lookup, whichever branch later
                // handles it.
                if (mSlave[i].Name.Contains("Sub"))
                {
                    // For a sub-module, the parent's ModbusID is looked up by ParentID. It is
                    // passed on and lands in the tag's ModbusID, while the sub-module's own ID
                    // goes to SubModuleModbusID.
                    CSeriesBusChild tempParent = _busChildList.Find(x => x.ID == mSlave[i].ParentID);
                    // The search runs over the unfiltered _busChildList, so a parent that the
                    // GF2-C/GF2-SP filter removed from mSlave can still be found.
                    subModuleID = Convert.ToInt32(tempParent.ModbusID);
                }

                // The I/O branches match with Contains, and the RT, TC and HC branches with exact
                // equality. A name that matches none of them adds no rows but still takes a group
                // index.
                if (mSlave[i].Name.Contains("GF2-DI"))
                {
                    // Sixteen inputs on the running bit counter, which continues from any earlier
                    // DI module or bit-type input sub-module.
                    int tempDI = 16;
                    // Position within the current group of four, starting at 1.
                    int tempSortChannel = 1;

                    // j is the bit within this module and sets the group digit of the name;
                    // diBitSubIndex is the bus-wide bit used for the address.
                    for (int j = 0; j < tempDI; j++)
                    {
                        // Moves to the next input word each time 16 more bits have been used, but
                        // never before the very first bit. For example, bit counts 0–15 use 0x1000
                        // and 16–31 use 0x1001.
                        if (diBitSubIndex % 16 == 0 && diBitSubIndex != 0)
                        {
                            // Tested before the row is built. A second GF2-DI arrives with the
                            // counter at 16, so its first bit goes on 0x1001.
                            diStartWordIndex += 1;
                        }

                        string tempTagName_ChannelString = string.Empty;

                        // The name is Channel plus group digit plus position. j=0..3 gives 11..14,
                        // j=4..7 gives 21..24, and so on.
                        if (j < 4)
                        {
                            // tempSortChannel++ hands out the old value, so positions run 1..4 in
                            // each group and the counter reaches 5 after the fourth.
                            tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + "1" + tempSortChannel++;
                        }
                        else if (j >= 4 && j < 8)
                        {
                            tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + "2" + tempSortChannel++;
                        }
                        else if (j >= 8 && j < 12)
                        {
                            tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + "3" + tempSortChannel++;
                        }
                        else if (j >= 12 && j < 16)
                        {
                            tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + "4" + tempSortChannel++;
                        }

                        // Wraps the in-group position back to 1 after the fourth channel of each
                        // group.
                        if (tempSortChannel == 5)
                        {
                            // Without this reset the second group would continue as 25, 26 and so
                            // on.
                            tempSortChannel = 1;
                        }

                        // (BitN) shows j, while InputBit shows the bus-wide counter. On a second
                        // GF2-DI the first row therefore reads Bit0 with InputBit 0x0010.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0} (Bit{1})", tempTagName_ChannelString, j),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputBit = "0x" + diBitSubIndex.ToString("X4"),
                            InputWord = "0x" + diStartWordIndex.ToString("X4"),
                        });

                        // Stepped after the row, so each module leaves the counter 16 higher.
                        diBitSubIndex++;
                    }
                }
                else if (mSlave[i].Name.Contains("GF2-DQ"))
                {
                    // Sixteen outputs on the bus-wide DQ bit counter, named like the GF2-DI rows.
                    int tempDQ = 16;
                    int tempSortChannel = 1;

                    // As with DI, j drives the name and dqBitSubIndex drives the address.
                    for (int j = 0; j < tempDQ; j++)
                    {
                        // Same 16-bits-per-word advance as DI, on the DQ counter.
                        if (dqBitSubIndex % 16 == 0 && dqBitSubIndex != 0)
                        {
                            // A second GF2-DQ arrives with the counter at 16, so it starts on
                            // 0x2001.
                            dqStartWordIndex += 1;
                        }

                        string tempTagName_ChannelString = string.Empty;

                        if (j < 4)
                        {
                            tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + "1" + tempSortChannel++;
                        }
                        else if (j >= 4 && j < 8)
                        {
                            tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + "2" + tempSortChannel++;
                        }
                        else if (j >= 8 && j < 12)
                        {
                            tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + "3" + tempSortChannel++;
                        }
                        else if (j >= 12 && j < 16)
                        {
                            tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + "4" + tempSortChannel++;
                        }

                        // Same wrap back to 1 after each group of four as in the DI branch.
                        if (tempSortChannel == 5)
                        {
                            tempSortChannel = 1;
                        }

                        // Output rows carry IsOutput and DataType Bit. The bit number in the name
                        // is j, while OutputBit is the bus-wide counter.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0} (Bit{1})", tempTagName_ChannelString, j.ToString()),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputBit = "0x" + dqBitSubIndex.ToString("X4"),
                            OutputWord = "0x" + dqStartWordIndex.ToString("X4"),
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });

                        dqBitSubIndex++;
                    }
                }
                else if (mSlave[i].Name.Contains("GF2-AI"))
                {
                    // Four AI channels of one word each on the shared AI counter.
                    int tempAI = 4;

                    for (int j = 0; j < tempAI; j++)
                    {
                        // Channel numbers are padded to two digits: Channel01 (Word0) to Channel04
                        // (Word3). WordN is the channel's index in the module, not its address.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Word{2})", tempLanguageFormTagInfo.Channel, (j + 1).ToString().PadLeft(2, '0'), j),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        });

                        // A GF2-AI as the first analog module takes 0x3000 to 0x3003, and the next
                        // AI user starts at 0x3004.
                        aiStartWordIndex++;
                    }
                }
                else if (mSlave[i].Name.Contains("GF2-AQ"))
                {
                    // Four AQ channels on the AQ counter, typed Short.
                    int tempAQ = 4;

                    for (int j = 0; j < tempAQ; j++)
                    {
                        // Named the same way as the GF2-AI rows.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Word{2})", tempLanguageFormTagInfo.Channel, (j + 1).ToString().PadLeft(2, '0'), j),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            IsOutput = true,
                            DataType = TagDataType.Short,
                        });

                        // Two GF2-AQ modules in a row take 0x4000..0x4003 and 0x4004..0x4007.
                        auqStartWordIndex++;
                    }
                }
                else if (mSlave[i].Name == "GF2-RT01T" || mSlave[i].Name == "GF2-TC01T")
                {
                    // GF2-RT
                    for (int j = 0; j < 4; j++)
                    {
                        // GF2-RT01T and GF2-TC01T share this layout: four input words on the AI
                        // counter, named like the GF2-AI rows.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Word{2})", tempLanguageFormTagInfo.Channel, (j + 1).ToString().PadLeft(2, '0'), j.ToString()),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        });

                        aiStartWordIndex++;
                    }
                }
                else if (mSlave[i].Name == "GF2-HC01T")
                {
                    // GF2-HC01T
                    #region 取得GF2-HC01T

                    for (int j = 0; j < 2; j++)
                    {
                        // The prefix is the localized channel text, the number 1 or 2, and a
                        // trailing space that separates it from the status name.
                        string tempChannelString = String.Format("{0}{1} ", tempLanguageHCModel.Channel, j + 1);

                        // The seven status rows of a channel share one AI word and differ only in
                        // the bit given in the name; bit 3 has no row. None of these rows sets
                        // InputBit.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit0)", tempChannelString, tempLanguageHCModel.A_PhaseInputStatus),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit1)", tempChannelString, tempLanguageHCModel.B_PhaseInputStatus),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit2)", tempChannelString, tempLanguageHCModel.Z_PhaseInputStatus),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit4)", tempChannelString, tempLanguageHCModel.CounterOverflowFlag),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit5)", tempChannelString, tempLanguageHCModel.CounterUnderflowFlag),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit6)", tempChannelString, tempLanguageHCModel.CounterUpFlag),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit7)", tempChannelString, tempLanguageHCModel.CounterDownFlag),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        });

                        // One status word per channel, so this loop uses two AI words. When the
                        // HC01T is the first AI user, these are 0x3000 and 0x3001.
                        aiStartWordIndex++;
                    }

                    // Channel 1's values come before channel 2's, each in the order counter,
                    // Measurement1, Measurement2.
                    for (int j = 0; j < 2; j++)
                    {
                        string tempChannelString = String.Format("{0}{1} ", tempLanguageHCModel.Channel, j + 1);
                        // Traced from AI base 0x3000: channel 1 uses 0x3002, 0x3004 and 0x3006;
                        // channel 2 uses 0x3008, 0x300A and 0x300C; the next module starts at
                        // 0x300E.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1}", tempChannelString, tempLanguageHCModel.CounterValue),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        });

                        // Counter value, Measurement1 and Measurement2 are 32-bit and take two
                        // words each. Each channel therefore uses six AI words after the two
                        // status words.
                        aiStartWordIndex += 2;

                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1}", tempChannelString, tempLanguageHCModel.Measurement1),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        });

                        aiStartWordIndex += 2;

                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1}", tempChannelString, tempLanguageHCModel.Measurement2),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        });

                        aiStartWordIndex += 2;
                    }

                    // One control word per channel, with the reset and clear commands in bits 0–2.
                    for (int j = 0; j < 2; j++)
                    {
                        // Output side, traced from AQ base 0x4000: control words at 0x4000 and
                        // 0x4001, defaults at 0x4002, 0x4004, 0x4006 and 0x4008, and the next
                        // module at 0x400A.
                        string tempChannelString = String.Format("{0}{1} ", tempLanguageHCModel.Channel, j + 1);
                        // Control bits are writable rows typed Bit, all on the channel's single AQ
                        // word.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit0)", tempChannelString, tempLanguageHCModel.CounterReset),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit1)", tempChannelString, tempLanguageHCModel.FlowClear),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit2)", tempChannelString, tempLanguageHCModel.PositionClear),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });

                        // Moves on after each channel's three control bits.
                        auqStartWordIndex++;
                    }

                    // The four default values are written as 32-bit Int. Each takes two AQ words,
                    // so the block uses 8 words after the two control words.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.DefaultCount),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        IsOutput = true,
                        DataType = TagDataType.Int,
                    });

                    // Each Int default takes two words. The order is count 1, count 2, pulse
                    // number 1, pulse number 2.
                    auqStartWordIndex += 2;

                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}2 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.DefaultCount),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        IsOutput = true,
                        DataType = TagDataType.Int,
                    });

                    auqStartWordIndex += 2;

                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.DefaultPulseNumber),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        IsOutput = true,
                        DataType = TagDataType.Int,
                    });

                    auqStartWordIndex += 2;

                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}2 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.DefaultPulseNumber),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        IsOutput = true,
                        DataType = TagDataType.Int,
                    });

                    // Leaves the AQ counter ten words past where this module began.
                    auqStartWordIndex += 2;

                    #endregion
                }
                else if (mSlave[i].Name == "GF2-HC02T")
                {
                    #region 取得GF2-HC02T

                    // GF2-HC02T
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1{1} (Bit0)", tempLanguageHCModel.Channel, tempLanguageHCModel.A_PhaseInputStatus),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });
                    // Every status row of this single-channel module sits on one AI word and uses
                    // the fixed channel number 1.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1{1} (Bit1)", tempLanguageHCModel.Channel, tempLanguageHCModel.B_PhaseInputStatus),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1{1} (Bit2)", tempLanguageHCModel.Channel, tempLanguageHCModel.Z_PhaseInputStatus),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit4)", tempLanguageHCModel.Channel, tempLanguageHCModel.CounterOverflowFlag),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit5)", tempLanguageHCModel.Channel, tempLanguageHCModel.CounterUnderflowFlag),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit6)", tempLanguageHCModel.Channel, tempLanguageHCModel.CounterUpFlag),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit7)", tempLanguageHCModel.Channel, tempLanguageHCModel.CounterDownFlag),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });
                    // The DO and DI state names are fixed text, not taken from the language model.
                    // These rows carry only InputWord, so they are read-back rows in the status
                    // word, not writable outputs.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = "DO0 (Bit8)",
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = "DO1 (Bit9)",
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = "DO2 (Bit10)",
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = "DO3 (Bit11)",
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });
                    // DI states use bits 12 and 13 here; the GX-HC110 layout further down also
                    // names bits 14 and 15.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = "DI0 (Bit12)",
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = "DI1 (Bit13)",
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });

                    // The status word is complete; the three 32-bit values follow at two words
                    // each.
                    aiStartWordIndex++;

                    // Traced from AI base 0x3000: status 0x3000, counter 0x3001, Measurement1
                    // 0x3003, Measurement2 0x3005; the next module starts at 0x3007.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.CounterValue),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });

                    aiStartWordIndex += 2;

                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.Measurement1),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });

                    aiStartWordIndex += 2;

                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.Measurement2),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                    });

                    aiStartWordIndex += 2;

                    // One control word holds the counter commands in bits 0–2 and the DO controls
                    // in bits 8–11.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit0)", tempLanguageHCModel.Channel, tempLanguageHCModel.CounterReset),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        IsOutput = true,
                        DataType = TagDataType.Bit,
                    });
                    // All control rows of the single channel share one AQ word.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit1)", tempLanguageHCModel.Channel, tempLanguageHCModel.FlowClear),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        IsOutput = true,
                        DataType = TagDataType.Bit,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit2)", tempLanguageHCModel.Channel, tempLanguageHCModel.PositionClear),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        IsOutput = true,
                        DataType = TagDataType.Bit,
                    });
                    // The DO control names come from the language model, unlike the DO state names
                    // on the input side.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0} (Bit8)", tempLanguageHCModel.DO0Control),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        IsOutput = true,
                        DataType = TagDataType.Bit,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0} (Bit9)", tempLanguageHCModel.DO1Control),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        IsOutput = true,
                        DataType = TagDataType.Bit,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0} (Bit10)", tempLanguageHCModel.DO2Control),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        IsOutput = true,
                        DataType = TagDataType.Bit,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0} (Bit11)", tempLanguageHCModel.DO3Control),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        IsOutput = true,
                        DataType = TagDataType.Bit,
                    });

                    // The control word is complete; two 32-bit defaults follow.
                    auqStartWordIndex++;

                    // Traced from AQ base 0x4000: control word 0x4000, default count 0x4001,
                    // default pulse number 0x4003; the next module starts at 0x4005.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.DefaultCount),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        IsOutput = true,
                        DataType = TagDataType.Int,
                    });

                    auqStartWordIndex += 2;

                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.DefaultPulseNumber),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        IsOutput = true,
                        DataType = TagDataType.Int,
                    });

                    auqStartWordIndex += 2;

                    #endregion
                }
                else if (mSlave[i].Name.Contains("Sub"))
                {
                    // The counters are passed by ref so the sub-module's addresses carry on after
                    // the preceding modules. Later modules continue after it.
                    ProcessSubModule(tagInfoList, mSlave[i].Name, moduleID, subModuleID, tempReadIndex, ref diBitSubIndex, ref diStartWordIndex, ref dqBitSubIndex, ref dqStartWordIndex, ref aiStartWordIndex, ref auqStartWordIndex);
                }

                // Runs for every entry of mSlave, sub-modules and unmatched names included, so
                // each of them gets its own group index.
                tempReadIndex++;
            }

            // An empty bus, or one that is fully filtered out, returns an empty list, not null.
            return tagInfoList;
        }

        /// <summary>
        /// Nemo addressing uses running DI and DQ bit counters across all modules, with 16 bits per
        /// word from 0x1000 and 0x2000.
        /// </summary>
        public static List<TagInfo_Model> TagInfoGet(List<NemoSeriesBusChild> _busChildList, Language_ENUM language_ENUM)
        {
            // 獲取多語言模型
            FormTagInfo_Model tempLanguageFormTagInfo = new FormTagInfo_Info().DoLanguage(language_ENUM) as FormTagInfo_Model;

            #region Nemo Index
            int tempReadIndex = 0;  // I/O Module Index
            // Runs on across all modules in bus order and is never reset.
            int diBitSubIndex = 0;  // 每一個Word中的DI Start Bit
            // Likewise bus-wide for outputs and never reset.
            int dqBitSubIndex = 0;  // 每一個Word中的DQ Start Bit

            // The word counters move on each time their bit counter reaches a nonzero multiple of
            // 16.
            int diStartWordIndex = 0x1000;                  // DI 起始位置
            int dqStartWordIndex = 0x2000;                  // DQ 起始位置

            List<TagInfo_Model> tagInfoList = new List<TagInfo_Model>();

            // No entries are filtered out for this family.
            List<NemoSeriesBusChild> mSlave = _busChildList;
            #endregion

            // Branches are tested in order with Contains. A name matching none of them adds no
            // rows but still takes a group index.
            for (int i = 0; i < mSlave.Count; i++)
            {
                //取得Module名稱
                string testModuleName = mSlave[i].Name;
                // Copied onto every row of the module.
                int moduleID = Convert.ToInt32(mSlave[i].ModbusID);
                //Nemo
                if (mSlave[i].Name.Contains("1A1A") || mSlave[i].Name.Contains("2A2A"))
                {
                    // Thirty-two inputs fill two words. The first 1A1A or 2A2A on the bus takes
                    // bits 0x0000–0x001F on words 0x1000 and 0x1001.
                    int tempDI = 32;

                    for (int j = 0; j < tempDI; j++)
                    {
                        // On a second 32-point input module the counter arrives at 32, so its
                        // first bit moves to 0x1002.
                        if (diBitSubIndex % 16 == 0 && diBitSubIndex != 0)
                        {
                            diStartWordIndex += 1;
                        }

                        // Channels are numbered from 01 to 32 regardless of direction.
                        string tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + (j + 1).ToString().PadLeft(2, '0');

                        // (BitN) is the bit within the module, 0 to 31, while InputBit is the
                        // bus-wide counter.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0} (Bit{1})", tempTagName_ChannelString, j),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputBit = "0x" + diBitSubIndex.ToString("X4"),
                            InputWord = "0x" + diStartWordIndex.ToString("X4"),
                        });

                        diBitSubIndex++;
                    }
                }
                else if (mSlave[i].Name.Contains("3A3A") || mSlave[i].Name.Contains("4A4A"))
                {
                    // Thirty-two outputs over two words on the DQ counter, laid out like the 32
                    // inputs above.
                    int tempDQ = 32;

                    for (int j = 0; j < tempDQ; j++)
                    {
                        if (dqBitSubIndex % 16 == 0 && dqBitSubIndex != 0)
                        {
                            dqStartWordIndex += 1;
                        }

                        string tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + (j + 1).ToString().PadLeft(2, '0');

                        // Output rows are typed Bit and flagged IsOutput.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0} (Bit{1})", tempTagName_ChannelString, j),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputBit = "0x" + dqBitSubIndex.ToString("X4"),
                            OutputWord = "0x" + dqStartWordIndex.ToString("X4"),
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });

                        dqBitSubIndex++;
                    }
                }
                else if (mSlave[i].Name.Contains("1A3A") || mSlave[i].Name.Contains("2A4A"))
                {
                    // Sixteen inputs followed by sixteen outputs, each half on its own counter.
                    int tempDIO = 32;

                    for (int j = 0; j < tempDIO; j++)
                    {
                        // In the mixed modules the DI word advances before input points and the DQ
                        // word advances before output points.
                        if (j < 16 && diBitSubIndex % 16 == 0 && diBitSubIndex != 0)
                        {
                            diStartWordIndex += 1;
                        }
                        else if (j >= 16 && dqBitSubIndex % 16 == 0 && dqBitSubIndex != 0)
                        {
                            dqStartWordIndex += 1;
                        }

                        string tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + (j + 1).ToString().PadLeft(2, '0');

                        // Shared fields are set first; the direction and addresses are filled in
                        // by the j test.
                        TagInfo_Model tempTag = new TagInfo_Model()
                        {
                            Name = String.Format("{0} (Bit{1})", tempTagName_ChannelString, j),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                        };

                        // Points 0–15 are inputs and 16–31 are outputs.
                        if (j < 16)
                        {
                            // The first 1A3A on the bus puts its inputs at bits 0x0000–0x000F of
                            // 0x1000 and its outputs at bits 0x0000–0x000F of 0x2000.
                            tempTag.InputBit = "0x" + diBitSubIndex.ToString("X4");
                            tempTag.InputWord = "0x" + diStartWordIndex.ToString("X4");
                            diBitSubIndex++;                           
                        }
                        else
                        {
                            tempTag.OutputBit = "0x" + dqBitSubIndex.ToString("X4");
                            tempTag.OutputWord = "0x" + dqStartWordIndex.ToString("X4");
                            tempTag.IsOutput = true;
                            tempTag.DataType = TagDataType.Bit;
                            dqBitSubIndex++;
                        }

                        tagInfoList.Add(tempTag);
                    }
                }
                else if (mSlave[i].Name.Contains("183C"))
                {
                    // 183C
                    int tempDIO = 32;

                    for (int j = 0; j < tempDIO; j++)
                    {
                        // Traced for a first 183C: points 0–15 are output bits on 0x2000, and
                        // points 16–19 are output bits 16–19 on 0x2001. Points 20–23 are input
                        // bits 0–3 on 0x1000, 24–27 are output bits 20–23 on 0x2001, and 28–31 are
                        // input bits 4–7 on 0x1000.
                        if (((j >= 20 && j <= 23) || (j >= 28 && j <= 31)) && diBitSubIndex % 16 == 0 && diBitSubIndex != 0)
                        {
                            diStartWordIndex += 1;
                        }
                        else if (!((j >= 20 && j <= 23) || (j >= 28 && j <= 31)) && dqBitSubIndex % 16 == 0 && dqBitSubIndex != 0)
                        {
                            dqStartWordIndex += 1;
                        }

                        string tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + (j + 1).ToString().PadLeft(2, '0');

                        TagInfo_Model tempTag = new TagInfo_Model()
                        {
                            Name = String.Format("{0} (Bit{1})", tempTagName_ChannelString, j),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                        };

                        // For 183C only points 20–23 and 28–31 are inputs (8 points); the other 24
                        // are outputs.
                        if ((j >= 20 && j <= 23) || (j >= 28 && j <= 31))
                        {
                            // Inputs take the next DI bit. Starting from bit 0, the eight inputs
                            // of a 183C fill half of one input word.
                            tempTag.InputBit = "0x" + diBitSubIndex.ToString("X4");
                            tempTag.InputWord = "0x" + diStartWordIndex.ToString("X4");
                            diBitSubIndex++;
                        }
                        else
                        {
                            tempTag.OutputBit = "0x" + dqBitSubIndex.ToString("X4");
                            tempTag.OutputWord = "0x" + dqStartWordIndex.ToString("X4");
                            tempTag.IsOutput = true;
                            tempTag.DataType = TagDataType.Bit;
                            dqBitSubIndex++;
                        }

                        tagInfoList.Add(tempTag);
                    }
                }
                else if (mSlave[i].Name.Contains("1C38"))
                {
                    // 1C38
                    int tempDIO = 32;

                    for (int j = 0; j < tempDIO; j++)
                    {
                        // Traced for a first 1C38: points 0–15 are input bits on 0x1000, and 16–19
                        // are input bits on 0x1001. Points 20–23 are output bits 0–3 on 0x2000,
                        // 24–27 are input bits 20–23 on 0x1001, and 28–31 are output bits 4–7 on
                        // 0x2000.
                        if (((j >= 0 && j <= 19) || (j >= 24 && j <= 27)) && diBitSubIndex % 16 == 0 && diBitSubIndex != 0)
                        {
                            diStartWordIndex += 1;
                        }
                        else if (!((j >= 0 && j <= 19) || (j >= 24 && j <= 27)) && dqBitSubIndex % 16 == 0 && dqBitSubIndex != 0)
                        {
                            dqStartWordIndex += 1;
                        }

                        string tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + (j + 1).ToString().PadLeft(2, '0');

                        TagInfo_Model tempTag = new TagInfo_Model()
                        {
                            Name = String.Format("{0} (Bit{1})", tempTagName_ChannelString, j),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                        };

                        // For 1C38, points 0–19 and 24–27 are inputs (24 points); 20–23 and 28–31
                        // are outputs.
                        if ((j >= 0 && j <= 19) || (j >= 24 && j <= 27))
                        {
                            // The 24 inputs use one and a half words. A following input module
                            // starts with the counter at 24, and its next word change comes after
                            // eight more bits.
                            tempTag.InputBit = "0x" + diBitSubIndex.ToString("X4");
                            tempTag.InputWord = "0x" + diStartWordIndex.ToString("X4");
                            diBitSubIndex++;
                        }
                        else
                        {
                            tempTag.OutputBit = "0x" + dqBitSubIndex.ToString("X4");
                            tempTag.OutputWord = "0x" + dqStartWordIndex.ToString("X4");
                            tempTag.IsOutput = true;
                            tempTag.DataType = TagDataType.Bit;
                            dqBitSubIndex++;
                        }

                        tagInfoList.Add(tempTag);
                    }
                }

                // Runs for every entry, including names that matched no branch.
                tempReadIndex++;
            }

            // Returns an empty list for an empty bus.
            return tagInfoList;
        }

        /// <summary>
        /// GX-Series addressing uses running DI/DQ bit counters and AI/AQ word counters across the
        /// bus, like C-Series. Analog, PL and HC tags also carry the byte-order text chosen for the
        /// module.
        /// </summary>
        public static List<TagInfo_Model> TagInfoGet(List<GXSeriesBusChild> _busChildList, Language_ENUM language_ENUM)
        {
            #region 多語言區域
            // The form model names the plain I/O channel rows.
            FormTagInfo_Model tempLanguageFormTagInfo = new FormTagInfo_Info().DoLanguage(language_ENUM) as FormTagInfo_Model;
            // Names the GX-HC100 and GX-HC110 rows.
            HCInfo_Model tempLanguageHCModel = new HC_Info().DoLanguage(language_ENUM) as HCInfo_Model;
            // Besides naming the GX-PL100 rows, this model supplies the byte-order labels put on
            // every GX analog, RT, TC, PL and HC row.
            PLInfo_Model tempLanguagePLModel = new PL_Info().DoLanguage(language_ENUM) as PLInfo_Model;
            // The result of this call is not kept.
            new SubModule_Info().DoLanguage(language_ENUM);
            #endregion

            #region GX-Series Index
            // Copied into ModuleGroupIndex; it counts every entry of the filtered list.
            int tempReadIndex = 0;  // I/O Module Index
            // Bus-wide DI bit counter, never reset. GX-DI modules and input sub-modules with a bit
            // or byte layout share it.
            int diBitSubIndex = 0;  // 每一個Word中的DI Start Bit
            // Bus-wide DQ bit counter, shared by GX-DQ and output sub-modules with a bit or byte
            // layout.
            int dqBitSubIndex = 0;  // 每一個Word中的DQ Start Bit

            // Each word counter moves only as rows consume it. DI and DQ move when their bit
            // counters pass a multiple of 16; AI and AQ move per word or by two for 32-bit values.
            int diStartWordIndex = 0x1000;                  // DI 起始位置
            int dqStartWordIndex = 0x2000;                  // DQ 起始位置
            int aiStartWordIndex = 0x3000;                  // AI 起始位置
            int auqStartWordIndex = 0x4000;                 // AQ 起始位置

            List<TagInfo_Model> tagInfoList = new List<TagInfo_Model>();

            // GX-Series的ModuleSetting不會有GX-CL,GX-CM111
            List<GXSeriesBusChild> mSlave = _busChildList.FindAll(x => x.Name.Contains("GX-CL") == false && x.Name.Contains("GX-CM111") == false);
            #endregion
            // Walks the filtered list; the branches are tested in order and the first match wins.
            for (int i = 0; i < mSlave.Count; i++)
            {
                //取得Module名稱
                string tempName = mSlave[i].Name;
                // For a sub-module this value ends up in SubModuleModbusID.
                int moduleID = Convert.ToInt32(mSlave[i].ModbusID);
                // For a sub-module this holds the parent's ModbusID, which becomes the ModbusID of
                // its rows; it stays 0 for other modules.
                int subID = 0;          // Sub Module ModbusID

                // The lookup runs for any name containing Sub. The branch that calls
                // ProcessSubModule also requires the name to start with Sub.
                if (tempName.Contains("Sub"))
                {
                    //Sub-Module 必須有ParentID
                    GXSeriesBusChild tempParent = _busChildList.Find(x => x.ID == mSlave[i].ParentID);
                    // If no parent is found, subID stays 0 and the sub-module's tags get ModbusID
                    // 0.
                    if (tempParent != null)
                    {
                        // The parent is searched in the unfiltered _busChildList, so a GX-CL or
                        // GX-CM111 parent that the filter removed can still be found.
                        subID = Convert.ToInt32(tempParent.ModbusID);
                    }
                }
                //GX-Series
                if (mSlave[i].Name.Contains("GX-DI"))
                {
                    // Defaults to 32 inputs over two words.
                    int tempDI = 32;
                    // A GX-DI4 name gives 16 points and any other GX-DI gives 32. The check must
                    // come after the GX-DI match, since the names share that prefix.
                    if (mSlave[i].Name.Contains("GX-DI4"))
                    {
                        tempDI = 16;
                    }

                    // A GX-DI4 followed by another GX-DI: the first takes bits 0x0000–0x000F on
                    // 0x1000. The second begins at bit 0x0010 on 0x1001 and reaches 0x1002 at bit
                    // 0x0020.
                    for (int j = 0; j < tempDI; j++)
                    {
                        if (diBitSubIndex % 16 == 0 && diBitSubIndex != 0)
                        {
                            diStartWordIndex += 1;
                        }

                        // Channel numbers are two-digit, from 01 up to the module's point count.
                        string tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + (j + 1).ToString().PadLeft(2, '0');

                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0} (Bit{1})", tempTagName_ChannelString, j),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputBit = "0x" + diBitSubIndex.ToString("X4"),
                            InputWord = "0x" + diStartWordIndex.ToString("X4"),
                        });

                        diBitSubIndex++;
                    }
                }
                else if (mSlave[i].Name.Contains("GX-DQ"))
                {
                    // Defaults to 32 outputs; a GX-DQ4 name cuts it to 16.
                    int tempDQ = 32;
                    if (mSlave[i].Name.Contains("GX-DQ4"))
                    {
                        tempDQ = 16;
                    }

                    for (int j = 0; j < tempDQ; j++)
                    {
                        // The same word advance as GX-DI, on the DQ counter.
                        if (dqBitSubIndex % 16 == 0 && dqBitSubIndex != 0)
                        {
                            dqStartWordIndex += 1;
                        }

                        string tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + (j + 1).ToString().PadLeft(2, '0');

                        // Output rows are typed Bit. No byte-order text is attached to digital
                        // rows.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0} (Bit{1})", tempTagName_ChannelString, j),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputBit = "0x" + dqBitSubIndex.ToString("X4"),
                            OutputWord = "0x" + dqStartWordIndex.ToString("X4"),
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });

                        dqBitSubIndex++;
                    }
                }
                else if (mSlave[i].Name.Contains("GX-AI"))
                {
                    // GX-AI
                    int tempAI;
                    // A GX-AI2 name gives 4 channels and any other GX-AI gives 8.
                    if (mSlave[i].Name.Contains("GX-AI2"))
                    {
                        tempAI = 4;
                    }
                    else
                    {
                        tempAI = 8;
                    }

                    // The same byte-order text is copied onto every channel of the module.
                    string tempAIMode = SlaveDataModeConvert_16bits(tempLanguagePLModel, ((IModule_Model)mSlave[i].CurrentAnalogModel).DataMode_16bits);

                    // One AI word per channel. An 8-channel GX-AI starting at 0x3000 takes
                    // 0x3000..0x3007.
                    for (int j = 0; j < tempAI; j++)
                    {
                        string tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + (j + 1).ToString().PadLeft(2, '0');

                        // (WordN) is the channel's index in the module, starting at 0, and every
                        // row carries the module's 16-bit byte-order text.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0} (Word{1})", tempTagName_ChannelString, j),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempAIMode,
                        });

                        aiStartWordIndex++;
                    }
                }
                else if (mSlave[i].Name.Contains("GX-AQ"))
                {
                    // GX-AQ
                    int tempAQ;
                    // Four channels for a GX-AQ2 name, eight for any other GX-AQ.
                    if (mSlave[i].Name.Contains("GX-AQ2"))
                    {
                        tempAQ = 4;
                    }
                    else
                    {
                        tempAQ = 8;
                    }

                    // If CurrentAnalogModel is null, reading DataMode_16bits through the cast
                    // throws. An AQ module must therefore have its analog model set before this
                    // runs.
                    string tempAOMode = SlaveDataModeConvert_16bits(tempLanguagePLModel, ((IModule_Model)mSlave[i].CurrentAnalogModel).DataMode_16bits);

                    for (int j = 0; j < tempAQ; j++)
                    {
                        string tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + (j + 1).ToString().PadLeft(2, '0');

                        // Rows are writable, typed Short, and carry the module's 16-bit byte-order
                        // text.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0} (Word{1})", tempTagName_ChannelString, j),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempAOMode,
                            IsOutput = true,
                            DataType = TagDataType.Short,
                        });

                        auqStartWordIndex++;
                    }
                }
                else if (mSlave[i].Name.Contains("GX-RT200") || mSlave[i].Name.Contains("GX-TC200"))
                {
                    // GX-RT200 and GX-TC200 take their byte-order code from CurrentRTModel, not
                    // CurrentAnalogModel.
                    string tempAIMode = SlaveDataModeConvert_16bits(tempLanguagePLModel, ((IModule_Model)mSlave[i].CurrentRTModel).DataMode_16bits);

                    // GX-RT
                    for (int j = 0; j < 4; j++)
                    {
                        // Four channels of one AI word each, named like the GX-AI rows.
                        string tempTagName_ChannelString = tempLanguageFormTagInfo.Channel + (j + 1).ToString().PadLeft(2, '0');

                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0} (Word{1})", tempTagName_ChannelString, j),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempAIMode,
                        });

                        aiStartWordIndex++;
                    }
                }
                else if (mSlave[i].Name.Contains("GX-PL100"))
                {
                    #region 
                    // GX-PL100
                    string tempPLMode_16 = SlaveDataModeConvert_16bits(tempLanguagePLModel, ((IModule_Model)mSlave[i].CurrentPLModel).DataMode_16bits);
                    // Every PL100 tag gets both the 16-bit and 32-bit byte-order texts.
                    string tempPLMode_32 = SlaveDataModeConvert_32bits(tempLanguagePLModel, ((IModule_Model)mSlave[i].CurrentPLModel).DataMode_32bits);
                    // Each channel reads six AI words: a status word (bits 0–12), an error-code
                    // word (bits 0–12), then 32-bit location and velocity. Two channels use 12
                    // words.
                    for (int j = 0; j < 2; j++)
                    {
                        // The prefix is the localized channel text, the channel number and a
                        // trailing space.
                        string tempChannelString = String.Format("{0}{1} ", tempLanguagePLModel.Channel, j + 1);

                        //(DI)
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit0)", tempChannelString, tempLanguagePLModel.PulseOutputDirection),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        // Thirteen status rows, bits 0–12, share the channel's first AI word; none
                        // of them sets InputBit.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit1)", tempChannelString, tempLanguagePLModel.PulseStatus1),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit2)", tempChannelString, tempLanguagePLModel.PulseStatus2),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit3)", tempChannelString, tempLanguagePLModel.HomingModeRunning),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit4)", tempChannelString, tempLanguagePLModel.PositionModeRunning),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit5)", tempChannelString, tempLanguagePLModel.VelocityModeRunning),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit6)", tempChannelString, tempLanguagePLModel.Homed),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit7)", tempChannelString, tempLanguagePLModel.LocationArrival),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit8)", tempChannelString, tempLanguagePLModel.VelocityArrival),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit9)", tempChannelString, tempLanguagePLModel.PositiveLimitSignal),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit10)", tempChannelString, tempLanguagePLModel.NegativeLimitSignal),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit11)", tempChannelString, tempLanguagePLModel.HomeSignal),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit12)", tempChannelString, tempLanguagePLModel.BrakeSignal),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });

                        // Moves on to the error-code word.
                        aiStartWordIndex++;

                        //(ErrorCode)
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit0)", tempChannelString, tempLanguagePLModel.ErrorCode1),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        // Thirteen error-code rows, bits 0–12, share the channel's second AI word.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit1)", tempChannelString, tempLanguagePLModel.ErrorCode2),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit2)", tempChannelString, tempLanguagePLModel.ErrorCode3),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit3)", tempChannelString, tempLanguagePLModel.ErrorCode4),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit4)", tempChannelString, tempLanguagePLModel.ErrorCode5),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit5)", tempChannelString, tempLanguagePLModel.ErrorCode6),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit6)", tempChannelString, tempLanguagePLModel.ErrorCode7),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit7)", tempChannelString, tempLanguagePLModel.ErrorCode8),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit8)", tempChannelString, tempLanguagePLModel.ErrorCode9),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit9)", tempChannelString, tempLanguagePLModel.ErrorCode10),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit10)", tempChannelString, tempLanguagePLModel.ErrorCode11),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit11)", tempChannelString, tempLanguagePLModel.ErrorCode12),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit12)", tempChannelString, tempLanguagePLModel.ErrorCode13),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });

                        // Moves past the error-code word to the 32-bit values.
                        aiStartWordIndex++;

                        //內容
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1}", tempChannelString, tempLanguagePLModel.CurrentLocation),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });

                        // Current location is 32-bit, so the velocity starts two words later.
                        aiStartWordIndex += 2;

                        // Traced from AI base 0x3000: channel 1 status 0x3000, error code 0x3001,
                        // location 0x3002, velocity 0x3004. Channel 2 begins at 0x3006, and the
                        // next module at 0x300C.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1}", tempChannelString, tempLanguagePLModel.CurrentVelocity),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                        });

                        // Velocity is also 32-bit, so the next channel starts two words on.
                        aiStartWordIndex += 2;
                    }
                    #endregion
                    #region
                    // PL (DO)

                    for (int j = 0; j < 2; j++)
                    {
                        // Output side, per channel: one control word, two Ushort words, then two
                        // 32-bit values, for seven AQ words.
                        string tempChannelString = String.Format("{0}{1} ", tempLanguagePLModel.Channel, j + 1);

                        // Seven control rows, bits 0–6, share the channel's first AQ word and are
                        // typed Bit.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit0)", tempChannelString, tempLanguagePLModel.RunningDirection),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit1)", tempChannelString, tempLanguagePLModel.AbsoluteRelativePositionMode),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit2)", tempChannelString, tempLanguagePLModel.PositionVelocityMode),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit3)", tempChannelString, tempLanguagePLModel.ResetCoordinates),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit4)", tempChannelString, tempLanguagePLModel.Start),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit5)", tempChannelString, tempLanguagePLModel.Brake),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit6)", tempChannelString, tempLanguagePLModel.Home),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });

                        // Moves past the control word.
                        auqStartWordIndex++;

                        // Acceleration and deceleration times take one Ushort word each.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1}", tempChannelString, tempLanguagePLModel.AccelerationTime),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                            IsOutput = true,
                            DataType = TagDataType.Ushort,
                        });

                        auqStartWordIndex++;

                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1}", tempChannelString, tempLanguagePLModel.DecelerationTime),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                            IsOutput = true,
                            DataType = TagDataType.Ushort,
                        });

                        auqStartWordIndex++;

                        // Traced from AQ base 0x4000: channel 1 control 0x4000, acceleration
                        // 0x4001, deceleration 0x4002, velocity 0x4003, position 0x4005. Channel 2
                        // begins at 0x4007, and the next module at 0x400E.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1}", tempChannelString, tempLanguagePLModel.RunningVelocity),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                            IsOutput = true,
                            DataType = TagDataType.UInt, 
                        });

                        // Running velocity is UInt over two words, so the position starts two
                        // words later.
                        auqStartWordIndex += 2;

                        // The running position is typed Int, which is signed, unlike the UInt
                        // velocity.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1}", tempChannelString, tempLanguagePLModel.RunningPosition),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_16bit = tempPLMode_16,
                            ResponseMode_32bit = tempPLMode_32,
                            IsOutput = true,
                            DataType = TagDataType.Int, 
                        });

                        // Two words for the 32-bit position, completing the channel's seven AQ
                        // words.
                        auqStartWordIndex += 2;
                    }
                    #endregion
                }
                else if (mSlave[i].Name.Contains("GX-HC100"))
                { 
                    #region 取得GX-HC100
                    // HC100 tags carry only the 32-bit byte-order text.
                    string tempHCMode_32 = SlaveDataModeConvert_32bits(tempLanguagePLModel, ((IModule_Model)mSlave[i].CurrentHCModel).DataMode_32bits);
                    // Two status words, one per channel, with all eight bits 0–7 given tags.
                    for (int j = 0; j < 2; j++)
                    {
                        // Same channel prefix as the C-Series HC rows.
                        string tempChannelString = String.Format("{0}{1} ", tempLanguageHCModel.Channel, j + 1);

                        // Per channel, eight status rows for bits 0–7 sit on one AI word; here bit
                        // 3 is the digital input state.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit0)", tempChannelString, tempLanguageHCModel.A_PhaseInputStatus),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit1)", tempChannelString, tempLanguageHCModel.B_PhaseInputStatus),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit2)", tempChannelString, tempLanguageHCModel.Z_PhaseInputStatus),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit3)", tempChannelString, tempLanguageHCModel.DigitalInputSignalStatus),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit4)", tempChannelString, tempLanguageHCModel.CounterOverflowFlag),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit5)", tempChannelString, tempLanguageHCModel.CounterUnderflowFlag),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit6)", tempChannelString, tempLanguageHCModel.CounterUpFlag),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit7)", tempChannelString, tempLanguageHCModel.CounterDownFlag),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                        });

                        // One status word per channel; from base 0x3000 these are 0x3000 and
                        // 0x3001.
                        aiStartWordIndex++;
                    }

                    // Each channel has four 32-bit values, including the capture value, at two
                    // words each. That is 8 words per channel and 16 in total.
                    for (int j = 0; j < 2; j++)
                    {
                        string tempChannelString = String.Format("{0}{1} ", tempLanguageHCModel.Channel, j + 1);
                        // Traced from AI base 0x3000: channel 1 counter 0x3002, capture 0x3004,
                        // Measurement1 0x3006, Measurement2 0x3008. Channel 2 runs from 0x300A to
                        // 0x3010, and the next module starts at 0x3012.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1}", tempChannelString, tempLanguageHCModel.CounterValue),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                        });

                        aiStartWordIndex += 2;

                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1}", tempChannelString, tempLanguageHCModel.CaptureValue),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                        });

                        aiStartWordIndex += 2;

                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1}", tempChannelString, tempLanguageHCModel.Measurement1),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                        });

                        aiStartWordIndex += 2;

                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1}", tempChannelString, tempLanguageHCModel.Measurement2),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                        });

                        aiStartWordIndex += 2;
                    }

                    // One control word per channel with bits 0–3.
                    for (int j = 0; j < 2; j++)
                    {
                        // One control word per channel, one AQ word each.
                        string tempChannelString = String.Format("{0}{1} ", tempLanguageHCModel.Channel, j + 1);
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit0)", tempChannelString, tempLanguageHCModel.CounterReset),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit1)", tempChannelString, tempLanguageHCModel.FlowClear),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit2)", tempChannelString, tempLanguageHCModel.PositionClear),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });
                        // Bit 3 is this channel's DO control. The HC110 below puts its DO controls
                        // in bits 8–11 instead.
                        tagInfoList.Add(new TagInfo_Model()
                        {
                            Name = String.Format("{0}{1} (Bit3)", tempChannelString, tempLanguageHCModel.DOControl),
                            ModuleGroupIndex = tempReadIndex,
                            ModuleName = mSlave[i].Name,
                            ModbusID = moduleID,
                            OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                            ResponseMode_32bit = tempHCMode_32,
                            IsOutput = true,
                            DataType = TagDataType.Bit,
                        });

                        // From base 0x4000 the control words are 0x4000 and 0x4001.
                        auqStartWordIndex++;
                    }

                    // The four 32-bit defaults take 8 AQ words after the two control words.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.DefaultCount),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                        IsOutput = true,
                        DataType = TagDataType.Int,
                    });

                    // The defaults run count 1, count 2, pulse number 1, pulse number 2 at two
                    // words each: 0x4002, 0x4004, 0x4006 and 0x4008 from base 0x4000.
                    auqStartWordIndex += 2;

                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}2 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.DefaultCount),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                        IsOutput = true,
                        DataType = TagDataType.Int,
                    });

                    auqStartWordIndex += 2;

                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.DefaultPulseNumber),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                        IsOutput = true,
                        DataType = TagDataType.Int,
                    });

                    auqStartWordIndex += 2;

                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}2 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.DefaultPulseNumber),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                        IsOutput = true,
                        DataType = TagDataType.Int,
                    });

                    // The module leaves the AQ counter ten words past its start.
                    auqStartWordIndex += 2;

                    #endregion
                }
                else if (mSlave[i].Name.Contains("GX-HC110"))
                {
                    #region 取得GX-HC110
                    // The HC110 is single-channel. One status word holds counter flags, DO states
                    // in bits 8–11 and DI states in bits 12–15; bit 3 is not given a tag.
                    string tempHCMode_32 = SlaveDataModeConvert_32bits(tempLanguagePLModel, ((IModule_Model)mSlave[i].CurrentHCModel).DataMode_32bits);
                    // GX-HC110
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit0)", tempLanguageHCModel.Channel, tempLanguageHCModel.A_PhaseInputStatus),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });
                    // Every row carries the module's 32-bit byte-order text, including the bit
                    // rows.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit1)", tempLanguageHCModel.Channel, tempLanguageHCModel.B_PhaseInputStatus),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit2)", tempLanguageHCModel.Channel, tempLanguageHCModel.Z_PhaseInputStatus),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit4)", tempLanguageHCModel.Channel, tempLanguageHCModel.CounterOverflowFlag),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit5)", tempLanguageHCModel.Channel, tempLanguageHCModel.CounterUnderflowFlag),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit6)", tempLanguageHCModel.Channel, tempLanguageHCModel.CounterUpFlag),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit7)", tempLanguageHCModel.Channel, tempLanguageHCModel.CounterDownFlag),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });
                    // The DO and DI state names are fixed text. Like the counter flags, they are
                    // rows of the one status word with no write flag.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = "DO0 (Bit8)",
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = "DO1 (Bit9)",
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = "DO2 (Bit10)",
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = "DO3 (Bit11)",
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = "DI0 (Bit12)",
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = "DI1 (Bit13)",
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });
                    // Bits 14 and 15 name two more DI states than the C-Series GF2-HC02T layout
                    // does.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = "DI2 (Bit14)",
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = "DI3 (Bit15)",
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });

                    // The status word is done; the three 32-bit values follow.
                    aiStartWordIndex++;

                    // Traced from AI base 0x3000: status 0x3000, counter 0x3001, Measurement1
                    // 0x3003, Measurement2 0x3005; the next module starts at 0x3007.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.CounterValue),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });

                    aiStartWordIndex += 2;

                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.Measurement1),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });

                    aiStartWordIndex += 2;

                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.Measurement2),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        InputWord = "0x" + aiStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                    });

                    aiStartWordIndex += 2;

                    // Control rows put the counter commands in bits 0–2 and the DO controls in
                    // bits 8–11, all on one AQ word.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit0)", tempLanguageHCModel.Channel, tempLanguageHCModel.CounterReset),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                        IsOutput = true,
                        DataType = TagDataType.Bit,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit1)", tempLanguageHCModel.Channel, tempLanguageHCModel.FlowClear),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                        IsOutput = true,
                        DataType = TagDataType.Bit,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1} (Bit2)", tempLanguageHCModel.Channel, tempLanguageHCModel.PositionClear),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                        IsOutput = true,
                        DataType = TagDataType.Bit,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0} (Bit8)", tempLanguageHCModel.DO0Control),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                        IsOutput = true,
                        DataType = TagDataType.Bit,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0} (Bit9)", tempLanguageHCModel.DO1Control),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                        IsOutput = true,
                        DataType = TagDataType.Bit,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0} (Bit10)", tempLanguageHCModel.DO2Control),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                        IsOutput = true,
                        DataType = TagDataType.Bit,
                    });
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0} (Bit11)", tempLanguageHCModel.DO3Control),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                        IsOutput = true,
                        DataType = TagDataType.Bit,
                    });

                    // Moves past the control word to the two 32-bit defaults.
                    auqStartWordIndex++;

                    // Traced from AQ base 0x4000: control 0x4000, default count 0x4001, default
                    // pulse number 0x4003; the next module starts at 0x4005.
                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.DefaultCount),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                        IsOutput = true,
                        DataType = TagDataType.Int,
                    });

                    auqStartWordIndex += 2;

                    tagInfoList.Add(new TagInfo_Model()
                    {
                        Name = String.Format("{0}1 {1}", tempLanguageHCModel.Channel, tempLanguageHCModel.DefaultPulseNumber),
                        ModuleGroupIndex = tempReadIndex,
                        ModuleName = mSlave[i].Name,
                        ModbusID = moduleID,
                        OutputWord = "0x" + auqStartWordIndex.ToString("X4"),
                        ResponseMode_32bit = tempHCMode_32,
                        IsOutput = true,
                        DataType = TagDataType.Int,
                    });

                    auqStartWordIndex += 2;

                    #endregion
                }
                else if (mSlave[i].Name.StartsWith("Sub"))
                {
                    // subID becomes the ModbusID of the rows and moduleID their SubModuleModbusID.
                    // A name starting with Sub that fits no layout in ProcessSubModule adds
                    // nothing and leaves the counters as they were.
                    ProcessSubModule(tagInfoList, mSlave[i].Name, moduleID, subID, tempReadIndex, ref diBitSubIndex, ref diStartWordIndex, ref dqBitSubIndex, ref dqStartWordIndex, ref aiStartWordIndex, ref auqStartWordIndex);
                }

                // Runs for every filtered entry, sub-modules and unmatched names included.
                tempReadIndex++;
            }

            // An empty or fully filtered bus gives an empty list.
            return tagInfoList;
        }

        /// <summary>
        /// TagInfo的16Bit轉換
        /// </summary>
        /// <param name="tempLanguagePLModel"></param>
        /// <param name="tempSlaveDataMode"></param>
        /// <returns></returns>
        private static string SlaveDataModeConvert_16bits(PLInfo_Model tempLanguagePLModel, byte? tempSlaveDataMode)
        {
            // A null mode and any value outside BA/AB both give the BA text, so a tag always gets
            // a byte-order label.
            if (tempSlaveDataMode != null)
            {
                // Casting a byte to the enum cannot fail, so a value with no named member falls
                // through to default.
                switch ((Program_ENUMS.Dword_16Bits_ResponseMode_ENUM)tempSlaveDataMode)
                {
                    case Program_ENUMS.Dword_16Bits_ResponseMode_ENUM.BA:
                        {
                            return tempLanguagePLModel.BA;
                        }

                    case Program_ENUMS.Dword_16Bits_ResponseMode_ENUM.AB:
                        {
                            return tempLanguagePLModel.AB;
                        }
                    default:
                        {
                            return tempLanguagePLModel.BA;
                        }
                }
            }
            else
            {
                // A null, meaning no mode is stored, gets the same BA label as an unknown value.
                return tempLanguagePLModel.BA;
            }
        }

        /// <summary>
        /// Maps a stored 32-bit byte-order code to one of four labels from the PL language model.
        /// It is used for the GX-PL100 and HC rows.
        /// </summary>
        private static string SlaveDataModeConvert_32bits(PLInfo_Model tempLanguagePLModel, byte? tempSlaveDataMode)
        {
            // A null mode and any value not in the four cases both give the DCBA text.
            if (tempSlaveDataMode != null)
            {
                // As in the 16-bit version, the byte cast cannot fail and unknown values reach
                // default.
                switch ((Program_ENUMS.Dword_32Bits_ResponseMode_ENUM)tempSlaveDataMode)
                {
                    case Program_ENUMS.Dword_32Bits_ResponseMode_ENUM.DCBA:
                        {
                            return tempLanguagePLModel.DCBA;
                        }
                    case Program_ENUMS.Dword_32Bits_ResponseMode_ENUM.ABCD:
                        {
                            return tempLanguagePLModel.ABCD;
                        }
                    case Program_ENUMS.Dword_32Bits_ResponseMode_ENUM.CDAB:
                        {
                            return tempLanguagePLModel.CDAB;
                        }
                    case Program_ENUMS.Dword_32Bits_ResponseMode_ENUM.BADC:
                        {
                            return tempLanguagePLModel.BADC;
                        }
                    default:
                        {
                            return tempLanguagePLModel.DCBA;
                        }
                }
            }
            else
            {
                return tempLanguagePLModel.DCBA;
            }
        }

        /// <summary>
        /// 處理 Sub-Module
        /// </summary>
        /// <param name="list">Tag列表</param>
        /// <param name="name">模組名稱</param>
        /// <param name="modbusID">序列號</param>
        /// <param name="parentID">所屬上層的ID</param>
        /// <param name="groupIndex">組別位置</param>
        private static void ProcessSubModule(List<TagInfo_Model> list, string name, int modbusID, int parentID, int groupIndex,
        ref int diBit, ref int diWord, ref int dqBit, ref int dqWord, ref int aiWord, ref int aqWord)
        {
            #region 特殊的模組
            #region SubM_Polling_Time
            // Fixed layout of three input words named Word0..Word2 on the AI counter.
            if (name == "SubM_Polling_Time")
            {
                // Exact name match. Returning early keeps these special names away from the
                // general pattern below.
                for (int i = 0; i < 3; i++)
                {
                    // aiWord++ records the current word and then moves it on. The three rows
                    // therefore take three consecutive words, and the caller's AI counter ends
                    // three higher through ref.
                    list.Add(new TagInfo_Model
                    {
                        Name = "Word" + i,
                        ModuleGroupIndex = groupIndex,
                        ModuleName = name,
                        SubModuleModbusID = modbusID,
                        ModbusID = parentID,
                        InputWord = "0x" + aiWord++.ToString("X4")
                    });
                }
                return;
            }
            #endregion
            #region SubF_Control_Status
            // Fixed layout of six input words followed by two 16-bit output words. Output names
            // carry Word6 and Word7, continuing the input numbering, while their addresses come
            // from the AQ counter.
            if (name == "SubF_Control_Status")
            {
                // Both name arrays must stay in step with the loop counts 6 and 2, or the indexing
                // runs past the array.
                string[] names = { "Control_Feedback", "Status_Feedback", "Length_Feedback", "Packet_Count", "Packet_Length", "Error_Count" };
                string[] outputNames = { "Send_Control", "Send_Length" };

                // Six input words from the AI counter, each named from names[] with its index.
                for (int i = 0; i < 6; i++)
                {
                    list.Add(new TagInfo_Model
                    {
                        Name = $"{names[i]} (Word{i})",
                        ModuleGroupIndex = groupIndex,
                        ModuleName = name,
                        SubModuleModbusID = modbusID,
                        ModbusID = parentID,
                        InputWord = "0x" + aiWord++.ToString("X4")
                    });
                }
                // Two output words from the AQ counter, typed Ushort.
                for (int i = 0; i < 2; i++)
                {
                    // From AI base 0x3000 and AQ base 0x4000, the six inputs take 0x3000..0x3005
                    // and the outputs take 0x4000 and 0x4001.
                    list.Add(new TagInfo_Model
                    {
                        Name = $"{outputNames[i]} (Word{i + 6})",
                        ModuleGroupIndex = groupIndex,
                        ModuleName = name,
                        SubModuleModbusID = modbusID,
                        ModbusID = parentID,
                        OutputWord = "0x" + aqWord++.ToString("X4"),
                        IsOutput = true,
                        DataType = TagDataType.Ushort
                    });
                }
                return;
            }
            #endregion
            #endregion
            #region 通用的模組 SubM/F _(Read/Write/Status/Control_Output/ErrorInfo)_(\d+)(Dev Words Bits Bytes)
            // 通用的模組 SubM/F _(Read/Write/Status/Control_Output/ErrorInfo)_(\d+)(Dev Words Bits Bytes)
            var match = Regex.Match(name, @"_(Read|Write|Status|Control_Output|ErrorInfo)_(\d{1,3})(Words|Bits|Bytes|Dev)");

            // A name that matches neither a special layout nor the pattern adds no rows and leaves
            // every counter unchanged.
            if (match.Success)
            {
                string moduleType = match.Groups[1].Value; // Read 或 Write 或 Status 或ErrorInfo
                // The pattern allows at most three digits, so the count is 0..999 and parsing
                // cannot fail. A count of 0 adds no tags.
                int group_Index = int.Parse(match.Groups[2].Value); // 數量 (數字部分)
                string dataType = match.Groups[3].Value; // Words 或 Bits 或 Bytes 或 Dev
                // An input type uses the DI/AI counters and an output type uses the DQ/AQ
                // counters.
                bool isInput = moduleType == "Read" || moduleType == "Status" || moduleType == "ErrorInfo";
				// Every type the pattern accepts falls into exactly one of these two sets, so each
				// row gets a direction.
				bool isOutput = moduleType == "Write" || moduleType == "Control_Output";
				// A "Dev" unit is read as words for ErrorInfo and as bits for every other type.
				if (dataType == "Dev")
                {
                    // After this only Words, Bits or Bytes remain, so one of the three branches
                    // below runs.
                    dataType = moduleType == "ErrorInfo" ? "Words" : "Bits";
                }
                if (dataType == "Words")
                {
                    // One row per word, named from Word0 upward; the bit counters are not touched.
                    for (int i = 0; i < group_Index; i++)
                    {
                        TagInfo_Model tag = new TagInfo_Model
                        {
                            Name = "Word" + i,
                            ModuleGroupIndex = groupIndex,
                            ModuleName = name,
                            SubModuleModbusID = modbusID,
                            ModbusID = parentID
                        };
                        // Words take one AI or AQ word each. For example, Read_3Words starting at
                        // 0x3000 uses 0x3000..0x3002.
                        if (isInput)
                        {
                            tag.InputWord = "0x" + aiWord++.ToString("X4");
                        }
                        else if (isOutput)
                        {
                            // Output words are typed Ushort and flagged IsOutput.
                            tag.OutputWord = "0x" + aqWord++.ToString("X4");
                            tag.IsOutput = true;
                            tag.DataType = TagDataType.Ushort;
                        }
                        list.Add(tag);
                    }
                }
                else if (dataType == "Bits")
                {
                    // One row per bit, plus the byte summary rows for Read and Write.
                    for (int i = 0; i < group_Index; i++)
                    {
                        // Before each bit, the word moves on once the running bit count has filled
                        // 16 bits. The DQ side is checked for any type that is not an input.
                        if (isInput)
                        {
                            // After a 16-point GF2-DI the bus-wide counter is 16, so the first
                            // sub-module bit opens the next input word.
                            if (diBit % 16 == 0 && diBit != 0)
                            {
                                diWord++;
                            }
                        }
                        else if (dqBit % 16 == 0 && dqBit != 0)
                        {
                            // The output side advances the same way on dqBit.
                            dqWord++;
                        }
                        // Status and Control_Output bit layouts get no summary rows.
                        if (moduleType == "Read" || moduleType == "Write")
                        {
                            // For Read and Write an extra summary tag is added before every group
                            // of 8 bits, but only when all 8 fit. With 12 bits there is one group,
                            // Bit0~7, and none at i=8.
                            if (i % 8 == 0 && (i + 7) < group_Index)
                            {
                                // Read_16Bits from bit counter 0 gives 18 rows: Bit0~7,
                                // Bit0..Bit7, Bit8~15, Bit8..Bit15. Summary rows take no bit from
                                // the counter.
                                TagInfo_Model tag_Byte = new TagInfo_Model
                                {
                                    Name = $"Bit{i}~{i + 7}",
                                    ModuleGroupIndex = groupIndex,
                                    ModuleName = name,
                                    SubModuleModbusID = modbusID,
                                    ModbusID = parentID,
                                };
                                if (isInput)
                                {
                                    // The range shows the running bit counter. For example, diBit
                                    // 16 gives 0x0010~0x0017.
                                    tag_Byte.InputBit = $"0x{diBit:X4}~0x{diBit + 7:X4}";
                                    tag_Byte.InputWord = $"0x{diWord:X4}";
                                }
                                else
                                {
                                    tag_Byte.OutputBit = $"0x{dqBit:X4}~0x{dqBit + 7:X4}";
                                    tag_Byte.OutputWord = $"0x{dqWord:X4}";
                                    tag_Byte.IsOutput = true;
                                    // Output summary rows are typed Other; input summary rows keep
                                    // the default type.
                                    tag_Byte.DataType = TagDataType.Other;
                                }
                                list.Add(tag_Byte);
                            }

                        }
                        // The per-bit row is added after any summary row, so each summary sits
                        // above the eight bits it spans.
                        TagInfo_Model tag = new TagInfo_Model
                        {
                            Name = "Bit" + i,
                            ModuleGroupIndex = groupIndex,
                            ModuleName = name,
                            SubModuleModbusID = modbusID,
                            ModbusID = parentID
                        };
                        if (isInput)
                        {
                            // diBit++ records the current bit and then moves on, so the next loop
                            // pass tests the updated count.
                            tag.InputBit = "0x" + diBit++.ToString("X4");
                            tag.InputWord = "0x" + diWord.ToString("X4");
                        }
                        else if (isOutput)
                        {
                            // Output bits are typed Bit and use the current DQ word.
                            tag.OutputBit = "0x" + dqBit++.ToString("X4");
                            tag.OutputWord = "0x" + dqWord.ToString("X4");
                            tag.IsOutput = true;
                            tag.DataType = TagDataType.Bit;
                        }
                        list.Add(tag);
                    }
                    
                }
                else if (dataType == "Bytes")
                {
                    // Each byte row takes eight bits of the running counter and no word of its
                    // own.
                    for (int i = 0; i < group_Index; i++)
                    {
                        if (isInput)
                        {
                            // Read_4Bytes from bit 0 on 0x1000: byte 0 is at bit 0x0000 and byte 1
                            // at 0x0008 on 0x1000; byte 2 is at 0x0010 and byte 3 at 0x0018 on
                            // 0x1001. The counter ends at 32.
                            if (diBit % 16 == 0 && diBit != 0)
                            {
                                diWord++;
                            }
                        }
                        else if (dqBit % 16 == 0 && dqBit != 0)
                        {
                            dqWord++;
                        }
                        // Rows are named from Byte0 upward and carry the byte's first bit as
                        // InputBit or OutputBit.
                        TagInfo_Model tag = new TagInfo_Model
                        {
                            Name = "Byte" + i,
                            ModuleGroupIndex = groupIndex,
                            ModuleName = name,
                            SubModuleModbusID = modbusID,
                            ModbusID = parentID
                        };
                        if (isInput)
                        {
                            // Each byte takes 8 bits of the running counter. The word check at the
                            // top of the loop therefore moves to a new word every second byte:
                            // bytes 0–1 in the first word, 2–3 in the next.
                            tag.InputBit = "0x" + diBit.ToString("X4");
                            tag.InputWord = "0x" + diWord.ToString("X4");
                            diBit += 8;
                        }
                        else if (isOutput)
                        {
                            // Output byte rows are typed Byte; input byte rows keep the default
                            // type.
                            tag.OutputBit = "0x" + dqBit.ToString("X4");
                            tag.OutputWord = "0x" + dqWord.ToString("X4");
                            dqBit += 8;
                            tag.IsOutput = true;
                            tag.DataType = TagDataType.Byte;
                        }
                        list.Add(tag);
                    }

                    // With 64 or more bytes, one more word is skipped after the block. The next
                    // module then starts one word beyond where the byte count alone would put it.
                    if (group_Index >= 64 && dataType == "Bytes")
                    {
                        // Read_64Bytes from 0x1000 fills 0x1000..0x101F and ends on 0x101F. This
                        // step moves to 0x1020, and the next module that checks the bit counter,
                        // now at 512, then opens 0x1021.
                        if (isInput)
                        {
                            diWord++;
                        }
                        else
                        {
                            dqWord++;
                        }
                    }
                }                
            }
            #endregion
        }
    }
}
