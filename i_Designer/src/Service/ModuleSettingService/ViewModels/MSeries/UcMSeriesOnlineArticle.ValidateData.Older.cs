/*
 * Decides whether a bus module's settings may be accepted, choosing the checks by which family
 * code appears in the module's name. Gateway modules get their Ethernet address, mask and default
 * gateway checked. Master modules only need a loaded model. I/O modules need a loaded model and,
 * on request, a Modbus ID that no other slave uses, and analog modules also need sane channel
 * limits. Any failed check shows a message box and returns false.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.idesigner;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.Service.ModuleSettingService.Models.MSeries;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
  internal partial class UcMSeriesOnlineArticle : XtraUserControl
  {
        private bool ValidateData(MSeriesBusChild targetModule, bool checkIdConflict)
    {
      if (targetModule == null)
        return false;
      string name = targetModule.Name;
      int? id;
      dynamic obj;
      bool flag;
      // Names are matched by substring and in a fixed order, so a name holding several family
      // codes takes the first branch that matches.
      if (name.Contains("GFGW"))
      {
        if (targetModule.CurrentGatewayModel == null)
          return false;
        Gateway_Model currentGatewayModel = targetModule.CurrentGatewayModel;
        if (name.Contains("GFGW-RM02N") && targetModule.CurrentGatewayModel.RS485Mode != null)
        {
          ushort? rs485Mode = targetModule.CurrentGatewayModel.RS485Mode[0];
          // Only applies when the first RS485 mode word equals this value and the list holds more
          // than one child; the user can then cancel by answering No.
          if (rs485Mode.GetValueOrDefault() == 16384 && _MSeriesBusChildList.Count > 1 && ShowMessageBox(m_LocalMessage_Model.MessageInfo_19, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            return false;
        }
        // Accepts a dotted IPv4 address with four decimal octets from 0 to 255 and no leading
        // zeros, e.g. 192.168.1.10.
        string pattern = "^([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
        string input = "^(((255\\.){3}(255|254|252|248|240|224|192|128))|((255\\.){2}(255|254|252|248|240|224|192|128|0+)\\.0)|((255\\.)(255|254|252|248|240|224|192|128|0+)(\\.0+){2})|((255|254|252|248|240|224|192|128|0+)(\\.0+){3}))$";
        if (!System.Text.RegularExpressions.Regex.IsMatch(currentGatewayModel.EthernetIP, pattern))
        {
          ShowMessageBox(m_LocalMessage_Model.MessageInfo_27, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }
        if (!System.Text.RegularExpressions.Regex.IsMatch(currentGatewayModel.EthernetMask, input))
        {
          ShowMessageBox(m_LocalMessage_Model.MessageInfo_28, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }
        if (!System.Text.RegularExpressions.Regex.IsMatch(currentGatewayModel.EthernetGateway, pattern))
        {
          ShowMessageBox(m_LocalMessage_Model.MessageInfo_29, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }
        if (currentGatewayModel.EthernetGateway != "0.0.0.0")
        {
          string[] strArray1 = currentGatewayModel.EthernetIP.Split('.');
          string[] strArray2 = currentGatewayModel.EthernetGateway.Split('.');
          string[] strArray3 = currentGatewayModel.EthernetMask.Split('.');
          bool flag1 = true;
          for (int index = 0; index < 4; ++index)
          {
            // The int.Parse calls here rely on the three regex checks above having passed.
            int maskOctet = int.Parse(strArray3[index]);
            if ((int.Parse(strArray1[index]) & maskOctet) != (int.Parse(strArray2[index]) & maskOctet))
            {
              flag1 = false;
              break;
            }
          }
          if (!flag1)
          {
            ShowMessageBox(m_LocalMessage_Model.MessageInfo_66, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
        }
        return true;
      }
      if (name.Contains("GFMS"))
        return targetModule.CurrentMasterModel != null;
      id = new int?();
      obj = null;
      flag = false;
      // In this online mode, I/O modules pass without model, ID or limit checks.
      if (FmMain.currentOnlineMode == ENUMS.OnlineMode.SLAVES_IO_MODE)
        return true;
      // The model types differ per family, so dynamic lets one path read ModbusID and the limits;
      // a model lacking those members fails only at run time.
      if (name.Contains("GFDI") || name.Contains("GFDO"))
      {
        obj = targetModule.CurrentDigitalModel;
        if (obj != null)
        {
          id = obj.ModbusID;
        }
      }
      else if (name.Contains("GFAI") || name.Contains("GFAO") || name.Contains("GFAX"))
      {
        obj = targetModule.CurrentAnalogModel;
        if (obj != null)
        {
          id = (int) obj.ModbusID;
          flag = true;
        }
      }
      else if (name.Contains("GFRT"))
      {
        obj = targetModule.CurrentRTModel;
        if (obj != null)
          id = (int) obj.ModbusID;
      }
      else if (name.Contains("GFAR"))
      {
        obj = targetModule.CurrentRelayModel;
        if (obj != null)
          id = (int) obj.ModbusID;
      }
      // Also reached when the name matches no known family.
      if (obj == null)
        return false;
      if (checkIdConflict && id.HasValue)
      {
        string str = id.Value.ToString();
        foreach (SlaveModuleInfo_Model slaveModuleInfoModel in m_SlaveInfoList)
        {
          // IDs are compared as strings; a clash with another slave is ignored when the ID equals
          // FmMain.CurrentModbusID.
          if (Convert.ToString(slaveModuleInfoModel.SlaveID) == str && Convert.ToString(FmMain.CurrentModbusID) != str)
          {
            ShowMessageBox(m_LocalMessage_Model.MessageInfo_5, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
        }
      }
      if (flag)
      {
        // Set only for analog families; each of the four channels is checked, and a lower limit of
        // 0 skips the check. Lower 10 and upper 10 on the first channel fail and name channel 1.
        for (int pageIndex = 0; pageIndex < 4; ++pageIndex)
        {
          if (obj.LowerLimit[pageIndex] != 0 && obj.LowerLimit[pageIndex] >= obj.UpperLimit[pageIndex])
          {
            ShowMessageBox(m_LocalMessage_Model.MessageInfo_7 + (pageIndex + 1).ToString() + m_LocalMessage_Model.MessageInfo_8, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
        }
      }
      return true;
    }
  }
}
