/*
 * Checks the GX-series bus children in _GXSeriesBusChildList before an upload, then starts
 * m_BackgroundWorker with m_CurrentProcessTag set to "Save" or "SaveAll". SaveAll chooses its path
 * from FmMain.currentOnlineMode. In RTU mode, it first checks the GX-CM111 port and sub-function
 * flags, then runs a per-module model check in RTU_Mode_SaveAll. In EtherCAT mode, every child
 * must have a coupler model and nonzero alias addresses must be unique. Any failed check returns
 * before the worker starts, and SaveAll then logs an error.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.idesigner.Models.Modules;
using i_Designer.Controls.Views.AddDevice;
using i_Designer.Controls.Views.DeviceInfo.GXSeries;
using i_Designer.Service.CommonService.ViewModels;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.GXSeries.Function;
using i_Designer.Service.ModuleSettingService.ViewModels.GXSeries.Options;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Tools;
using i_Designer.Views.SubModule;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    partial class UcGXSeriesOnlineArticle
    {
        /// <summary>
        /// Saves only the child whose ID equals FmMain.CurrentOnlineGUID. The alias check still
        /// spans every child, because a clash anywhere on the bus blocks the save.
        /// </summary>
        private bool EtherCAT_Mode_Save()
        {
            GXSeriesBusChild tempChildNode = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
            if (tempChildNode.CurrentCouplerModel == null)
            {
                return false;
            }
            // Children with no coupler model, a null alias or alias 0 are ignored, so several zero
            // aliases never clash. Example: aliases 3, 3, 5, 0, 0 give [3].
            List<ushort> duplicateAddresses = _GXSeriesBusChildList
                .Where(c => c.CurrentCouplerModel != null && c.CurrentCouplerModel.AliasAddress.HasValue && c.CurrentCouplerModel.AliasAddress.Value != 0)
                .GroupBy(c => c.CurrentCouplerModel.AliasAddress.Value)
                .Where(g => g.Count() > 1)
                .Select(g => g.Key)
                .ToList();
            if (duplicateAddresses.Any())
            {
                // The clashing addresses are joined between two localized fragments. For example,
                // [3, 7] is inserted as "3, 7".
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_111 + string.Join(", ", duplicateAddresses) + m_LocalMessage_Model.MessageInfo_112,
                    m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The tag and the disabled controls are set before RunWorkerAsync, so they are in
            // place when the worker runs. Unlike the RTU path, progress is shown through a splash
            // screen.
            m_CurrentProcessTag = "Save";
            ShowSplashScreen(tempLangModel.Uploading);
            DisableAllControl();
            m_BackgroundWorker.RunWorkerAsync();
            return true;
        }
        /// <summary>
        /// 获取子节点数据，并根据当前在线模式上传数据
        /// </summary>
        public void SaveAll()
        {
            // Online modes other than RTU and EtherCAT fall through both branches, so nothing is
            // saved or logged.
            if (FmMain.currentOnlineMode == ENUMS.OnlineMode.COUPLER_RTU_MODE)
            {
                // Children whose Name contains "Sub" are skipped. This is a case-sensitive
                // substring test.
                foreach (GXSeriesBusChild gXSeriesBusChild in _GXSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub")))
                {
                    if (gXSeriesBusChild.Name.Contains("GX-CM111"))
                    {
                        // Each of the three port flags, indices 0 to 2, must be true. The first
                        // false one shows a warning and returns, so RTU_Mode_SaveAll is not
                        // reached and no error is logged.
                        for (int j = 0; j < 3; j++)
                        {
                            if (!gXSeriesBusChild.CurrentModbusRTUModel.IsPortSettingsCorrect[j])
                            {
                                ShowMessageBox(m_LocalMessage_Model.MessageInfo_60,
                                    m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        if (!gXSeriesBusChild.CurrentModbusRTUModel.IsSubFSettingsCorrect)
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_75,
                                    m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                // A false result logs PrintLogInfo_30. For the Ethernet and analog-limit cases, a
                // message box may already have been shown.
                if (!RTU_Mode_SaveAll())
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                }
            }
            else if (FmMain.currentOnlineMode == ENUMS.OnlineMode.ETHERCAT_MODE)
            {
                if (!EtherCAT_Mode_SaveAll())
                {
                    PrintLog(ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                }
            }
        }

        /// <summary>
        /// Each child is sent to the first branch whose substring its Name contains, so branch
        /// order matters. A child whose name matches no branch passes. A missing model returns
        /// false without a message. The method returns at the first failure, and the worker starts
        /// only after every child passes.
        /// </summary>
        private bool RTU_Mode_SaveAll()
        {
            foreach (GXSeriesBusChild gXSeriesBusChild in _GXSeriesBusChildList)
            {
                if (gXSeriesBusChild.Name.Contains("GX-CL"))
                {
                    if (gXSeriesBusChild.CurrentCouplerModel == null)
                    {
                        return false;
                    }
                    string ethernetIP = gXSeriesBusChild.CurrentCouplerModel.EthernetIP;
                    string ethernetMask = gXSeriesBusChild.CurrentCouplerModel.EthernetMask;
                    string ethernetGateway = gXSeriesBusChild.CurrentCouplerModel.EthernetGateway;
                    // GX-CL120 skips Ethernet validation, while other GX-CL couplers need
                    // ValidateEthernetSettings to accept IP, mask and gateway.
                    if (gXSeriesBusChild.Name.Contains("GX-CL120") || ValidateEthernetSettings(ethernetIP, ethernetMask, ethernetGateway))
                    {
                        continue;//GX-CL120使用这个验证函数可以不验证
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (gXSeriesBusChild.Name.Contains("GX-DI"))
                {
                    if (gXSeriesBusChild.CurrentDigitalModel == null)
                    {
                        return false;
                    }
                    else
                    {
                        continue;
                    }
                }
                else if (gXSeriesBusChild.Name.Contains("GX-DQ"))
                {
                    if (gXSeriesBusChild.CurrentDigitalModel == null)
                    {
                        return false;
                    }
                    else
                    {
                        continue;
                    }
                }
                else if (gXSeriesBusChild.Name.Contains("GX-A"))
                {
                    if (gXSeriesBusChild.CurrentAnalogModel == null)
                    {
                        return false;
                    }
                    else
                    {
                        // Names containing "21" or "22" get 4 channels, and all others get 8. For
                        // example, such a name checks indices 0 to 3 only.
                        int currentAI_NUM = (gXSeriesBusChild.Name.Contains("21") || gXSeriesBusChild.Name.Contains("22")) ? 4 : 8;
                        for (int i = 0; i < currentAI_NUM; i++)
                        {
                            int? tempUpperLimit = gXSeriesBusChild.CurrentAnalogModel.UpperLimit[i];
                            int? tempLowerLimit = gXSeriesBusChild.CurrentAnalogModel.LowerLimit[i];
                            // This is a lifted int? comparison: if either limit is null it is
                            // false, so that channel passes. With upper 10 and lower 20 on index
                            // 2, the warning names channel 3.
                            if (tempUpperLimit < tempLowerLimit)
                            {
                                ShowMessageBox(m_LocalMessage_Model.MessageInfo_7 + (i + 1) + m_LocalMessage_Model.MessageInfo_8,
                                    m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                        }
                        continue;
                    }
                }
                else if (gXSeriesBusChild.Name.Contains("GX-CM111"))
                {
                    // A GX-CM111 must hold exactly three port configurations.
                    if (gXSeriesBusChild.CurrentModbusRTUModel.ModbusRTUPortConfigList.Count != 3)
                    {
                        return false;
                    }
                    // Its sub-modules are the children whose ParentID equals its ID. Each one
                    // needs a rules entry for its type, function code and FmMain.CurrentFeature,
                    // or the save fails.
                    List<GXSeriesBusChild> list2 = _GXSeriesBusChildList.FindAll((GXSeriesBusChild x) => x.ParentID == gXSeriesBusChild.ID);
                    if (list2.Count > 0)
                    {
                        for (int i = 0; i < list2.Count; i++)
                        {
                            SubModule_Model tempSubModule = list2[i].CurrentSubModuleModel;
                            if (SubModuleRules_Info.GetSubModuleRulesInfo(tempSubModule.SubModuleType, tempSubModule.SubModuleFunctionCode, FmMain.CurrentFeature) == null)
                            {
                                return false;
                            }
                        }
                    }
                }
                else if (gXSeriesBusChild.Name.Contains("GX-RT200"))
                {
                    if (gXSeriesBusChild.CurrentRTModel == null)
                    {
                        return false;
                    }
                }
                else if (gXSeriesBusChild.Name.Contains("GX-TC200"))
                {
                    // GX-TC200 is validated through CurrentRTModel, the same model GX-RT200 uses.
                    if (gXSeriesBusChild.CurrentRTModel == null)
                    {
                        return false;
                    }
                }
                else if (gXSeriesBusChild.Name.Contains("GX-PL100"))
                {
                    if (gXSeriesBusChild.CurrentPLModel == null)
                    {
                        return false;
                    }
                }
                else if (gXSeriesBusChild.Name.Contains("GX-HC100"))
                {
                    // GX-HC100 and GX-HC110 both need CurrentHCModel. Neither substring contains
                    // the other, so each name reaches only its own branch.
                    if (gXSeriesBusChild.CurrentHCModel == null)
                    {
                        return false;
                    }
                }
                else if (gXSeriesBusChild.Name.Contains("GX-HC110"))
                {
                    if (gXSeriesBusChild.CurrentHCModel == null)
                    {
                        return false;
                    }
                }
            }
            m_CurrentProcessTag = "SaveAll";
            // The progress bar is reset to 0 and the status and progress items are shown before
            // the worker starts.
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Always;
            m_BarProgress.Visibility = BarItemVisibility.Always;
            DisableAllControl();
            m_BackgroundWorker.RunWorkerAsync();
            return true;
        }

        /// <summary>
        /// Every child must have a coupler model. That is why the alias query below can read
        /// CurrentCouplerModel without a null check.
        /// </summary>
        private bool EtherCAT_Mode_SaveAll()
        {
            foreach (GXSeriesBusChild item in _GXSeriesBusChildList)
            {
                if (item.CurrentCouplerModel == null)
                {
                    return false;
                }
            }
            // The same duplicate rule as the single save, applied to the whole bus: nonzero
            // aliases must be unique, and zero or null aliases are not compared.
            List<ushort> duplicateAddresses = _GXSeriesBusChildList
                .Where(c => c.CurrentCouplerModel.AliasAddress.HasValue && c.CurrentCouplerModel.AliasAddress.Value != 0)
                .GroupBy(c => c.CurrentCouplerModel.AliasAddress.Value)
                .Where(g => g.Count() > 1)
                .Select(g => g.Key)
                .ToList();
            if (duplicateAddresses.Any())
            {
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_111 + string.Join(", ", duplicateAddresses) + m_LocalMessage_Model.MessageInfo_112,
                    m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The "SaveAll" tag is set before RunWorkerAsync, as in the single save, and progress
            // is shown through a splash screen rather than the status bar.
            m_CurrentProcessTag = "SaveAll";
            ShowSplashScreen(tempLangModel.Uploading);
            DisableAllControl();
            m_BackgroundWorker.RunWorkerAsync();
            return true;
        }
    }
}
