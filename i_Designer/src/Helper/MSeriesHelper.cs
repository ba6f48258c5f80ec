/*
 * Checks an M-series bus module's settings before it opens in the editor, choosing the checks by
 * substrings of the module name. Gateway modules get their IP, mask and gateway checked by regex
 * and by subnet. Master modules only need a model to be present. Digital, analog, RT and relay
 * modules get a Modbus ID duplicate check, and analog kinds also get a four-channel limit check.
 * Each failed check shows a warning through ShowWarn and returns false, with texts from msgModel.
 * A name that matches none of the kinds also returns false.
 */
using Fentavex.idesigner.Models.Modules;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace i_Designer.Helper
{
    public static class MSeriesHelper
    {
        /// <summary>
        /// Editor로 넘어가기 전 모듈 설정값을 검증하고, 잘못된 값이 있으면 경고를 출력한다.
        /// </summary>
        /// <param name="targetModule">The target module.</param>
        /// <param name="checkIdConflict">중복 체크를 위한 파라미터</param>
        /// <param name="existingIDs">중복 대상 이름 리스트</param>
        /// <param name="currentEditID">현재 편집 중인 ID (중복 제외용)</param>
        /// <param name="msgModel">경고 메시지 모델</param>
        public static bool Validate(MSeriesBusChild targetModule, bool checkIdConflict, List<string> existingIDs, string currentEditID, dynamic msgModel)
        {
            if (targetModule == null)
                return false;

            var kind = targetModule.Name;
            int? modbusID = null;

            #region 1. Gateway 검증

            // The name checks are substring tests tried in order, so the first kind that matches
            // decides the branch.
            if (kind.Contains("GFGW"))
            {
                if (targetModule.CurrentGatewayModel == null)
                    return false;

                Gateway_Model gatewayModel = targetModule.CurrentGatewayModel;

                string ipPattern = @"^([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
                string maskPattern = @"^(((255\.){3}(255|254|252|248|240|224|192|128))|((255\.){2}(255|254|252|248|240|224|192|128|0+)\.0)|((255\.)(255|254|252|248|240|224|192|128|0+)(\.0+){2})|((255|254|252|248|240|224|192|128|0+)(\.0+){3}))$";

                if (!Regex.IsMatch(gatewayModel.EthernetIP, ipPattern))
                    return ShowWarn(msgModel.MessageInfo_27, msgModel);

                if (!Regex.IsMatch(gatewayModel.EthernetMask, maskPattern))
                    return ShowWarn(msgModel.MessageInfo_28, msgModel);

                if (!Regex.IsMatch(gatewayModel.EthernetGateway, ipPattern))
                    return ShowWarn(msgModel.MessageInfo_29, msgModel);

                if (gatewayModel.EthernetGateway != "0.0.0.0")
                {
                    // All three strings already matched their patterns, so each split yields four
                    // parts and index 3 always exists.
                    string[] ipParts = gatewayModel.EthernetIP.Split('.');
                    string[] gatewayParts = gatewayModel.EthernetGateway.Split('.');
                    string[] maskParts = gatewayModel.EthernetMask.Split('.');
                    for (int i = 0; i < 4; i++)
                    {
                        int maskOctet = int.Parse(maskParts[i]);
                        if ((int.Parse(ipParts[i]) & maskOctet) != (int.Parse(gatewayParts[i]) & maskOctet))
                            return ShowWarn(msgModel.MessageInfo_66, msgModel);
                    }
                }

                return true;

            }
            else if (kind.Contains("GFMS"))
            {
                // Master modules get no checks beyond having a model, so they skip the ID and
                // range checks.
                return targetModule.CurrentMasterModel != null;
            }

            #endregion 1. Gateway 검증

            #region 2. IO / RT / Relay 검증

            dynamic baseModel = null;
            bool hasRange = false;

            if (kind.Contains("GFDI") || kind.Contains("GFDO"))
            {
                baseModel = targetModule.CurrentDigitalModel;
                if (baseModel != null)
                    modbusID = baseModel.ModbusID;
            }
            else if (kind.Contains("GFAI") || kind.Contains("GFAO") || kind.Contains("GFAX"))
            {
                baseModel = targetModule.CurrentAnalogModel;
                if (baseModel != null)
                {
                    modbusID = (int)baseModel.ModbusID;
                    // Range checking is turned on only for analog kinds that have a model.
                    hasRange = true;
                }
            }
            else if (kind.Contains("GFRT"))
            {
                baseModel = targetModule.CurrentRTModel;
                if (baseModel != null)
                    modbusID = (int)baseModel.ModbusID;
            }
            else if (kind.Contains("GFAR"))
            {
                baseModel = targetModule.CurrentRelayModel;
                if (baseModel != null)
                    modbusID = (int)baseModel.ModbusID;
            }

            #endregion 2. IO / RT / Relay 검증

            // This returns false for an unrecognised kind or a missing model, and no warning is
            // shown.
            if (baseModel == null)
                return false;

            #region 3. 중복 체크

            // The duplicate check is skipped when the flag is off, no ID was read, or the list is
            // null.
            if (checkIdConflict && modbusID.HasValue && existingIDs != null)
            {
                string idStr = modbusID.Value.ToString();
                foreach (var targetName in existingIDs)
                {
                    // IDs are compared as strings. The currentEditID test lets a module keep its
                    // own ID: editing "3" while "3" is in the list does not warn.
                    if (targetName == idStr && currentEditID != idStr)
                        return ShowWarn(msgModel.MessageInfo_5, msgModel);
                }
            }

            #endregion 3. 중복 체크

            #region 4. 범위 체크

            if (hasRange)
            {
                for (int i = 0; i < 4; i++)
                {
                    // A lower limit of 0 turns off the check for that channel. For example, lower
                    // 10 with upper 10 on index 1 warns with channel number 2 placed between
                    // MessageInfo_7 and MessageInfo_8.
                    if (baseModel.LowerLimit[i] != 0 && baseModel.LowerLimit[i] >= baseModel.UpperLimit[i])
                        return ShowWarn(msgModel.MessageInfo_7 + (i + 1).ToString() + msgModel.MessageInfo_8, msgModel);
                }
            }

            #endregion 4. 범위 체크

            // This is reached only when every check for the module's kind has passed.
            return true;
        }

        /// <summary>
        /// 경고 메시지를 출력합니다.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        private static bool ShowWarn(string msg, dynamic msgModel)
        {
            // MessageInfo_6 is used as the caption. The method always returns false so callers can
            // return its result directly.
            XtraMessageBox.Show(msg, msgModel.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }
}
