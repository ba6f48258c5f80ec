/*
 * Decides whether one bus module's settings may be sent, choosing checks by substrings of the
 * module's name. Gateway names get IPv4 address, mask and gateway checks plus a per-channel RS485
 * completeness check, meter names only need a master model, and other names pick a data model,
 * optionally test its Modbus ID against m_SlaveInfoList and, for analog modules, compare four
 * channel limits. A missing model returns false silently, a broken rule shows a warning through
 * ShowMessageBox before returning false, and only true lets the caller go on. It reads shared
 * state in _MSeriesBusChildList, m_SlaveInfoList, FmMain.currentOnlineMode and
 * FmMain.CurrentModbusID.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.idesigner.ENUMS;
using Fentavex.idesigner;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using DevExpress.XtraEditors;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using i_Designer.ENUMS;
using Newtonsoft.Json;
using System.Text.RegularExpressions;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 驗證是否可執行後端邏輯
        /// </summary>
        private bool ValidateData(MSeriesBusChild targetModule, bool checkIdConflict)
        {
            // A null module fails at once, with no message to the user.
            if (targetModule == null)
            {
                return false;
            }

            // The name decides the branch, and "GFGW" is tested first, so a name holding both a
            // gateway and another prefix is checked as a gateway.
            string moduleName = targetModule.Name;

            int? currentModbusID = null;
            // Declared dynamic because the digital, analog, RT and relay models are different
            // types; ModbusID, LowerLimit and UpperLimit are looked up at run time, so a model
            // without them throws rather than failing to compile.
            dynamic modbusData = null;
            bool isAIorAO = false;

            // IP Gateway config verify
            if (moduleName.Contains("GFGW"))
            {
                if (targetModule.CurrentGatewayModel == null)
                {
                    return false;
                }
                else
                {
                    Gateway_Model currentData = targetModule.CurrentGatewayModel;

                    // GFGW-RM02N 檢查"是否未設定RS485模式"
                    if (moduleName.Contains("GFGW-RM02N") && (targetModule.CurrentGatewayModel.RS485Mode != null))
                    {
                        // Only the first channel's mode is tested for UNDEFINED here.
                        ushort? mode = targetModule.CurrentGatewayModel.RS485Mode[0];
                        // A null mode becomes a null int, which never equals UNDEFINED, so an
                        // unset mode skips this prompt and is reported by the channel loop below
                        // instead.
                        if ((mode.HasValue ? (int?)mode.GetValueOrDefault() : null) == (int)i_Designer.ENUMS.GatewayRS485_Model.UNDEFINED)
                        {
                            int busChildCount = _MSeriesBusChildList.Count;
                            // The prompt appears only when more than one bus module is present;
                            // answering Yes carries on with the remaining checks, while No stops
                            // without another message.
                            if (busChildCount > 1)
                            {
                                if (ShowMessageBox(m_LocalMessage_Model.MessageInfo_19, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    // IP (IPv4)
                    string ipPattern = @"^([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";

                    // IP Subnet (IPv4)
                    string ipmaskPattern = @"^(((255\.){3}(255|254|252|248|240|224|192|128))|((255\.){2}(255|254|252|248|240|224|192|128|0+)\.0)|((255\.)(255|254|252|248|240|224|192|128|0+)(\.0+){2})|((255|254|252|248|240|224|192|128|0+)(\.0+){3}))$";

                    // EthernetIp check
                    if (!Regex.IsMatch(currentData.EthernetIP, ipPattern))
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_27, m_LocalMessage_Model.MessageInfo_6,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    // EthernetMask check
                    if (!Regex.IsMatch(currentData.EthernetMask, ipmaskPattern))
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_28, m_LocalMessage_Model.MessageInfo_6,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    // EthernetGateway check
                    if (!Regex.IsMatch(currentData.EthernetGateway, ipPattern))
                    {
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_29, m_LocalMessage_Model.MessageInfo_6,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    // IP 0.0.0.0: means no gateway
                    if (currentData.EthernetGateway != "0.0.0.0")
                    {
                        // IP and Gateway most same range
                        string[] ethernetIP = currentData.EthernetIP.Split('.');
                        string[] ethernetGateway = currentData.EthernetGateway.Split('.');
                        string[] ethernetMask = currentData.EthernetMask.Split('.');

                        bool isSame = true;
                        for (int i = 0; i < 4; i++)
                        {
                            int maskOctet = int.Parse(ethernetMask[i]);
                            if ((int.Parse(ethernetIP[i]) & maskOctet) != (int.Parse(ethernetGateway[i]) & maskOctet))
                            {
                                isSame = false;
                                break;
                            }
                        }

                        if (isSame == false)
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_66, m_LocalMessage_Model.MessageInfo_6,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }

                    // RS485 config verify
                    List<string> missingInfoList = new List<string>(); // 缺少訊息
                    // One RS485 channel is checked by default; the RS485 arrays must hold at least
                    // as many entries as channels checked.
                    int channel = 1;

                    if (moduleName.Contains("GFGW-RM01N"))
                    {
                        // Four channels are checked when the name contains "GFGW-RM01N".
                        channel = 4; // 4 channel
                    }

                    for (int i = 0; i < channel; i++)
                    {
                        // Collects the localized names of every setting left empty on this
                        // channel, so one message can list them all.
                        List<string> errorFields = new List<string>();
                        
                        if (!currentData.RS485Mode[i].HasValue)
                        {
                            errorFields.Add(m_LanguageModel.ModeType);
                        }
                        if (!currentData.RS485Timeout[i].HasValue)
                        {

                            errorFields.Add(m_LanguageModel.Timeout);
                        }
                        if (!currentData.RS485BaudRate[i].HasValue)
                        {
                            errorFields.Add(m_LanguageModel.BaudRate);
                        }
                        if (!currentData.RS485Parity[i].HasValue)
                        {
                            errorFields.Add(m_LanguageModel.Parity);
                        }
                        if (!currentData.RS485StopBits[i].HasValue)
                        {
                            errorFields.Add(m_LanguageModel.Stopbits);
                        }
                        if (currentData.RS485IP[i] == null)
                        {
                            errorFields.Add(m_LanguageModel.IPAddress);
                        }
                        if (!currentData.RS485MappingStartID[i].HasValue)
                        {
                            errorFields.Add(m_LanguageModel.StartID);
                        }
                        if (!currentData.RS485MappingEndID[i].HasValue)
                        {
                            errorFields.Add(m_LanguageModel.EndID);
                        }

                        if (errorFields.Count > 0)
                        {
                            string errorString = string.Join(", ", errorFields);
                            // Produces a line such as "[Channel2]：Timeout, Parity", using the
                            // channel label from m_LanguageModel and a one-based channel number.
                            missingInfoList.Add($"[{m_LanguageModel.Channel}{i + 1}]：{errorString}");
                        }
                    }

                    if (missingInfoList.Count > 0)
                    {
                        // All incomplete channels are reported together, one per line, after the
                        // heading text in MessageInfo_52.
                        string errorMessage =
                            m_LocalMessage_Model.MessageInfo_52 +
                            string.Join("\n", missingInfoList);
                        ShowMessageBox(errorMessage,
                            m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    // A valid gateway returns here, so the Modbus ID and analog limit checks never
                    // apply to gateways.
                    return true;
                }
            }
            // Meter config verify
            else if (moduleName.Contains("GFMS"))
            {
                // A meter passes only when its master model exists; nothing is shown when it does
                // not.
                return targetModule.CurrentMasterModel != null;
            }
            // 其它模組相關驗證邏輯
            else
            {
                // In slave I/O mode every non-gateway, non-meter module passes at once, even with
                // a null model, skipping the ID and limit checks.
                if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)
                {
                    modbusData = targetModule.CurrentSimpleSlaveModel;
                    return true;
                }
                // General Modules
                else if (moduleName.Contains("GFDI") || moduleName.Contains("GFDO"))
                {
                    // Only the listed prefixes choose a model; any other name leaves modbusData
                    // null and fails below.
                    modbusData = targetModule.CurrentDigitalModel;
                    if (modbusData != null)
                        currentModbusID = modbusData.ModbusID;
                }
                else if (moduleName.Contains("GFAI") || moduleName.Contains("GFAO") || moduleName.Contains("GFAX"))
                {
                    modbusData = targetModule.CurrentAnalogModel;
                    if (modbusData != null)
                    {
                        currentModbusID = (int)modbusData.ModbusID;
                        // Limit checks are turned on only for analog names whose model exists.
                        isAIorAO = true;
                    }
                }
                else if (moduleName.Contains("GFRT"))
                {
                    modbusData = targetModule.CurrentRTModel;
                    if (modbusData != null)
                        currentModbusID = (int)modbusData.ModbusID;
                }
                else if (moduleName.Contains("GFAR"))
                {
                    modbusData = targetModule.CurrentRelayModel;
                    if (modbusData != null)
                        currentModbusID = (int)modbusData.ModbusID;
                }

                // Reached when the name is unknown or its model is missing; returns false without
                // a message.
                if (modbusData == null)
                {
                    return false;
                }

                // check modbusID already exist
                if (checkIdConflict == true && currentModbusID != null)
                {
                    // IDs are compared as strings, so each slave ID is converted the same way
                    // before matching.
                    string modbusIDToCheck = currentModbusID.Value.ToString();

                    foreach (var slaveInfo in m_SlaveInfoList)
                    {
                        if (Convert.ToString(slaveInfo.SlaveID) == modbusIDToCheck)
                        {
                            // A match is allowed when it equals FmMain.CurrentModbusID, so a
                            // module may keep its own ID; with slaves 1, 2 and 3 and the current
                            // ID 2, keeping 2 passes but choosing 3 is a clash.
                            if (Convert.ToString(FmMain.CurrentModbusID) != modbusIDToCheck)
                            {
                                ShowMessageBox(m_LocalMessage_Model.MessageInfo_5, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return false;
                            }
                        }
                    }
                }

                // check analog lower limit & upper limit
                if (isAIorAO == true)
                {
                    // Always four analog channels; LowerLimit and UpperLimit must hold at least
                    // four entries.
                    for (int i = 0; i < 4; i++)
                    {
                        // A lower limit of 0 skips the test; otherwise lower 20 with upper 10
                        // fails, and equal non-zero limits such as 5 and 5 also fail.
                        if (modbusData.LowerLimit[i] != 0 && modbusData.LowerLimit[i] >= modbusData.UpperLimit[i])
                        {
                            // The warning names the one-based channel between MessageInfo_7 and
                            // MessageInfo_8, and only the first bad channel is reported.
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_7 + (i + 1).ToString() + m_LocalMessage_Model.MessageInfo_8, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                }
                        
            }

            // Reached only by non-gateway, non-meter modules that passed every check that applied
            // to them.
            return true;
        }
    }
}
