/*
 * Handles the results of background jobs on the online module page and moves a step sequence
 * forward, keyed by m_CurrentProcessTag. Stage one of a firmware update can start stage two, and
 * most failures end in a "Reset" job that either reloads settings or disconnects. A timer reads
 * the selected module's two status bytes. Only when both equal 4 does it read that module family's
 * full polling registers and pass them to the matching panel. Factory reset and
 * configuration-archive export run on user request. The export picks the newest bundled archive
 * whose version is not above the connected coupler's firmware and copies it to a path the user
 * chooses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using Fentavex.idesigner.Models;
using HslCommunication;
using HslCommunication.Core;
using HslCommunication.ModBus;
using i_Designer.ENUMS;
using LogLevel = i_Designer.ENUMS.PrintLog.LogLevel;
using i_Designer.Properties;
using i_Designer.Service.ConfigurationFileService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.OtherService.Models;
#nullable disable
namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries;

internal partial class UcGXSeriesOnlineArticle : XtraUserControl
{
    /// <summary>
    /// Raised on the UI thread after each background job ends, and dispatches on
    /// m_CurrentProcessTag, which the caller set before starting the job. The worker is no longer
    /// busy by the time this event is raised, so calling RunWorkerAsync again here is allowed. That
    /// is how one job chains into the next: FirmwareUpdate_1 can lead to FirmwareUpdate_2, and
    /// several failure paths lead to Reset. When a job chains, the next completion comes back
    /// through this same handler with the new tag.
    /// </summary>
    public void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Both flags are cleared on every completion, including ones that go on to queue another
      // job.
      IsBackgroundWorking = false;
      IsModuleNull = true;
      // The "as" cast yields null if the worker stored anything other than a TryCatchResult_Model,
      // so success is tested with "?." below.
      TryCatchResult_Model tryCatchResult_Model = e.Result as TryCatchResult_Model;
      // After stage one succeeds, CurrentCMD14State picks the next step: 129 goes straight to
      // stage two, 132 asks the user first, and 131 reports an error and resets. Any other state
      // value ends the handler here and queues no further job.
      if (m_CurrentProcessTag == "FirmwareUpdate_1")
      {
        if (tryCatchResult_Model?.Success == true)
        {
          if (CurrentCMD14State == 129)
          {
            m_CurrentProcessTag = "FirmwareUpdate_2";
            m_BackgroundWorker.RunWorkerAsync();
            return;
          }
          if (CurrentCMD14State == 132)
          {
            // If the user confirms, m_UnlockFirmwareVer is set for stage two. If the user
            // declines, the module is rebooted through the Reset job instead.
            if (ShowMessageBox(m_LocalMessage_Model.MessageInfo_2, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
              m_UnlockFirmwareVer = true;
              m_CurrentProcessTag = "FirmwareUpdate_2";
              m_BackgroundWorker.RunWorkerAsync();
              return;
            }
            m_CurrentProcessTag = "Reset";
            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
            ShowSplashScreen(tempLangModel.Rebooting);
            m_BackgroundWorker.RunWorkerAsync();
            return;
          }
          if (CurrentCMD14State == 131)
          {
            ShowMessageBox(m_LocalMessage_Model.MessageInfo_33, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_10);
            m_CurrentProcessTag = "Reset";
            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
            ShowSplashScreen(tempLangModel.Rebooting);
            m_BackgroundWorker.RunWorkerAsync();
            return;
          }
        }
        else
        {
          // A dialog appears only for error code 254. The log entry, with the code as two hex
          // digits (254 logs as 0xFE), is written for every failure, and the module is then reset.
          if (tryCatchResult_Model.ErrorCode == 254)
          {
            ShowMessageBox(tryCatchResult_Model.ErrorReason, m_LocalMessage_Model.MessageInfo_8 + "(" + tryCatchResult_Model.ErrorCode.ToString("X2") + ")", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
          PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35 + m_LocalMessage_Model.MessageInfo_110 + "0x" + tryCatchResult_Model.ErrorCode.ToString("X2"));
          m_CurrentProcessTag = "Reset";
          PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
          ShowSplashScreen(tempLangModel.Rebooting);
          m_BackgroundWorker.RunWorkerAsync();
          return;
        }
      }
      else
      {
        if (m_CurrentProcessTag == "FirmwareUpdate_2")
        {
          // The progress bar is hidden and cleared whatever the outcome of stage two. The unlock
          // flag is also cleared here, so a later update has to ask again.
          m_BarProgress.EditValue = 0;
          m_BarStatus.Visibility = BarItemVisibility.Never;
          m_BarProgress.Visibility = BarItemVisibility.Never;
          m_UnlockFirmwareVer = false;
          if (tryCatchResult_Model?.Success == true)
          {
            ShowSplashScreen(tempLangModel.Reloading);
            // A module whose name contains "GX-CL" reloads only the coupler part. All others
            // reload that module alone. The reload returns warning text, and an
            // empty string means it succeeded.
            string text = RTU_ModuleSettingsLoad((FmMain.CurrentOnlineModuleName.Contains("GX-CL") ? ENUM_RelodType.Coupler : ENUM_RelodType.Single));
            if (!string.IsNullOrEmpty(text))
            {
              PrintLog(LogLevel.WARNING, text);
            }
            else
            {
              PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
            }
            CloseSplashScreen();
            ModuleSettingsRefresh();
            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_12);
            ShowMessageBox(m_LocalLog_Model.PrintLogInfo_12, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
          }
          // Stage two uses code 255 for its dialog case. Every failure is still logged and
          // followed by a Reset job.
          if (tryCatchResult_Model.ErrorCode == 255)
          {
            ShowMessageBox(tryCatchResult_Model.ErrorReason, m_LocalMessage_Model.MessageInfo_8 + "(" + tryCatchResult_Model.ErrorCode.ToString("X2") + ")", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
          PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35 + m_LocalMessage_Model.MessageInfo_110 + "0x" + tryCatchResult_Model.ErrorCode.ToString("X2"));
          m_CurrentProcessTag = "Reset";
          PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
          ShowSplashScreen(tempLangModel.Rebooting);
          m_BackgroundWorker.RunWorkerAsync();
        }
        else if (m_CurrentProcessTag == "Pair")
        {
          // A successful pairing switches to RTU mode, then reloads every module, redraws the
          // diagram and tree, and checks the byte total. Controls are re-enabled only on this
          // path.
          if (tryCatchResult_Model?.Success == true)
          {
            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_14);
            RTU_Mode();
            PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_4);
            ShowSplashScreen(tempLangModel.ModuleSettingsLoading);
            string text2 = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
            DiagramPaint();
            moduleTreeList.RefreshDataSource();
            moduleTreeList.ExpandAll();
            if (!string.IsNullOrEmpty(text2))
            {
              PrintLog(LogLevel.WARNING, text2);
            }
            else
            {
              PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_3);
            }
            string text3 = string.Empty;
            // TotalByteCheck returns a warning message when the total is out of bounds, or an
            // empty string otherwise. Only a non-empty result is logged.
            text3 = TotalByteCheck();
            if (!string.IsNullOrEmpty(text3))
            {
              PrintLog(LogLevel.WARNING, text3);
            }
            CloseSplashScreen();
            EnableAllControl();
            m_BarProgress.EditValue = 0;
            m_BarStatus.Visibility = BarItemVisibility.Never;
            m_BarProgress.Visibility = BarItemVisibility.Never;
            return;
          }
          // A pairing failure shows the detailed exception dialog only for code 245. Any failure
          // then reboots the module through Reset.
          if (tryCatchResult_Model.ErrorCode == 245)
          {
            ShowExceptionErrorMessgeBox(m_LocalLog_Model.PrintLogInfo_32, tryCatchResult_Model.Feature, tryCatchResult_Model.ErrorCode, tryCatchResult_Model.ErrorReason);
          }
          PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_32 + m_LocalMessage_Model.MessageInfo_110 + "0x" + tryCatchResult_Model.ErrorCode.ToString("X2"));
          m_CurrentProcessTag = "Reset";
          PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_33);
          ShowSplashScreen(tempLangModel.Rebooting);
          m_BackgroundWorker.RunWorkerAsync();
        }
        else
        {
          // Save, save-all and both import jobs share one completion path, which branches on the
          // online transport mode. A tag that is none of these, or a mode that is neither RTU nor
          // EtherCAT, falls through to the Reset test below.
          if (m_CurrentProcessTag == "Save" || m_CurrentProcessTag == "SaveAll" || m_CurrentProcessTag == "SingleModuleImport" || m_CurrentProcessTag == "AllModuleImport")
          {
            if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
            {
              if (tryCatchResult_Model?.Success == true)
              {
                ShowSplashScreen(tempLangModel.Reloading);
                string text4 = string.Empty;
                // The whole-bus jobs (SaveAll and AllModuleImport) reload every module, while the
                // single-module jobs reload just the current one.
                text4 = ((m_CurrentProcessTag == "SaveAll" || m_CurrentProcessTag == "AllModuleImport") ? RTU_ModuleSettingsLoad(ENUM_RelodType.All) : RTU_ModuleSettingsLoad(ENUM_RelodType.Single));
                if (!string.IsNullOrEmpty(text4))
                {
                  PrintLog(LogLevel.WARNING, text4);
                }
                else
                {
                  PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                }
                string text5 = string.Empty;
                text5 = TotalByteCheck();
                if (!string.IsNullOrEmpty(text5))
                {
                  PrintLog(LogLevel.WARNING, text5);
                }
                moduleTreeList.RefreshDataSource();
                moduleTreeList.ExpandAll();
                CloseSplashScreen();
                m_BarProgress.EditValue = 0;
                m_BarStatus.Visibility = BarItemVisibility.Never;
                m_BarProgress.Visibility = BarItemVisibility.Never;
                ModuleSettingsRefresh();
                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
              }
              else
              {
                // On an RTU save failure the page still refreshes from its current state and logs
                // the error code, but nothing is reloaded from the device.
                m_BarStatus.Visibility = BarItemVisibility.Never;
                m_BarProgress.Visibility = BarItemVisibility.Never;
                ShowMessageBox(tryCatchResult_Model.ErrorReason, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ModuleSettingsRefresh();
                PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30 + m_LocalMessage_Model.MessageInfo_110 + "0x" + tryCatchResult_Model.ErrorCode.ToString("X2"));
              }
              return;
            }
            if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
            {
              if (tryCatchResult_Model?.Success == true)
              {
                CloseSplashScreen();
                ShowMessageBox(m_LocalMessage_Model.MessageInfo_113, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // After an EtherCAT save, the master is reinitialised on the stored adapter ID and
                // must then configure with a positive result before settings are reloaded. The
                // adapter string is cut after its first '}': for example "{ABC}extra" becomes
                // "{ABC}". If the string has no '}', the whole string gets a '}' appended. If
                // either step fails, the user is warned and the device is disconnected.
                if (SOEM.soem_reinit(EtherCAThandle, (Settings.Default.GXSeriesNetworkAdapter.Split('}')[0] + "}")) && SOEM.soem_configure(EtherCAThandle) > 0)
                {
                  ShowSplashScreen(tempLangModel.Reloading);
                  string text6 = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);
                  if (!string.IsNullOrEmpty(text6))
                  {
                    PrintLog(LogLevel.WARNING, text6);
                  }
                  else
                  {
                    PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                  }
                  CloseSplashScreen();
                  ModuleSettingsRefresh();
                  PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                }
                else
                {
                  ShowMessageBox(m_LocalMessage_Model.MessageInfo_103, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                  DeviceDisConnect(true);
                }
              }
              else
              {
                // Even when the EtherCAT save fails, all settings are reloaded so the page shows
                // what the device actually holds. The detailed dialog appears only for code 247.
                if (tryCatchResult_Model.ErrorCode == 247)
                {
                  ShowExceptionErrorMessgeBox(m_LocalLog_Model.PrintLogInfo_30, tryCatchResult_Model.Feature, tryCatchResult_Model.ErrorCode, tryCatchResult_Model.ErrorReason);
                }
                ShowSplashScreen(tempLangModel.Reloading);
                string text7 = EtherCAT_ModuleSettingsLoad(ENUM_RelodType.All);
                if (!string.IsNullOrEmpty(text7))
                {
                  PrintLog(LogLevel.WARNING, text7);
                }
                else
                {
                  PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                }
                CloseSplashScreen();
                PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30 + m_LocalMessage_Model.MessageInfo_110 + "0x" + tryCatchResult_Model.ErrorCode.ToString("X2"));
                ModuleSettingsRefresh();
              }
              return;
            }
          }
          // The Reset job is the common end point of the failure paths above. If it succeeds, all
          // settings are reloaded. If it fails, the device is disconnected, so no further job is
          // chained from here.
          if (m_CurrentProcessTag == "Reset")
          {
            m_BarStatus.Visibility = BarItemVisibility.Never;
            m_BarProgress.Visibility = BarItemVisibility.Never;
            if (tryCatchResult_Model?.Success == true)
            {
              ShowSplashScreen(tempLangModel.Reloading);
              string text8 = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
              if (!string.IsNullOrEmpty(text8))
              {
                PrintLog(LogLevel.WARNING, text8);
              }
              else
              {
                PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
              }
              CloseSplashScreen();
              ModuleSettingsRefresh();
              PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_36);
              ShowMessageBox(m_LocalLog_Model.PrintLogInfo_36, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
              return;
            }
            CloseSplashScreen();
            // Code 252 gets the detailed exception dialog. Any other code gets a plain message
            // that combines two text lines.
            if (tryCatchResult_Model.ErrorCode == 252)
            {
              ShowExceptionErrorMessgeBox(m_LocalMessage_Model.MessageInfo_109, tryCatchResult_Model.Feature, tryCatchResult_Model.ErrorCode, tryCatchResult_Model.ErrorReason);
            }
            else
            {
              ShowMessageBox(m_LocalMessage_Model.MessageInfo_109 + "\r\n" + m_LocalMessage_Model.MessageInfo_107, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_38 + m_LocalMessage_Model.MessageInfo_110 + "0x" + tryCatchResult_Model.ErrorCode.ToString("X2"));
            DeviceDisConnect(true);
          }
        }
      }
    }

    public void ExportEDSFile()
    {
    }

    /// <summary>
    /// Polls the selected module's status on each timer tick, in RTU coupler mode only. The two
    /// flags stop a tick from starting while the module selection is changing or while an earlier
    /// poll is still running. The finally block clears _isPolling even if a read throws, so one
    /// failure doesn't stop polling for good.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      if (_isSwitchingModule || _isPolling)
      {
        return;
      }
      _isPolling = true;
      try
      {
        if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
        {
          PollingInfo_Model pollingInfo_Model = new PollingInfo_Model();
          // Byte 0 is stored as ProgramSectorStatus and byte 1 as FSMStatus. Every branch below
          // uses the same rule: only when both bytes are 4 is the family's full register block
          // read. Otherwise a fresh model holding just these two bytes is passed to the panel, so
          // the panel still shows the status.
          byte[] systemStatusAndError = ((IGeneral)m_General).GetSystemStatusAndError1(0, 0);
          // Families are matched by substring of the module name, in this order. The first match
          // wins, and a name that matches none of them is not polled.
          if (FmMain.CurrentOnlineModuleName.Contains("GX-D"))
          {
            if (systemStatusAndError[0] == 4 && systemStatusAndError[1] == 4)
            {
              pollingInfo_Model = ((IGeneral)m_General).GetDigitalPollingRegisterData((byte)FmMain.CurrentModbusID, 0);
              // A null register read means nothing is passed to the panel on this tick, so the
              // panel keeps showing its last data.
              if (pollingInfo_Model != null)
              {
                pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
                pollingInfo_Model.FSMStatus = systemStatusAndError[1];
                ucDigital_Plus.LoadPollingStatusInfo(pollingInfo_Model);
              }
            }
            else
            {
              pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
              pollingInfo_Model.FSMStatus = systemStatusAndError[1];
              ucDigital_Plus.LoadPollingStatusInfo(pollingInfo_Model);
            }
          }
          else if (FmMain.CurrentOnlineModuleName.Contains("GX-A"))
          {
            if (systemStatusAndError[0] == 4 && systemStatusAndError[1] == 4)
            {
              pollingInfo_Model = ((IGeneral)m_General).GetAnalogPollingRegisterData((byte)FmMain.CurrentModbusID, 0);
              if (pollingInfo_Model != null)
              {
                pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
                pollingInfo_Model.FSMStatus = systemStatusAndError[1];
                ucAnalog_Plus.LoadPollingStatusInfo(pollingInfo_Model);
              }
            }
            else
            {
              pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
              pollingInfo_Model.FSMStatus = systemStatusAndError[1];
              ucAnalog_Plus.LoadPollingStatusInfo(pollingInfo_Model);
            }
          }
          else if (FmMain.CurrentOnlineModuleName.Contains("Sub"))
          {
            if (systemStatusAndError[0] == 4 && systemStatusAndError[1] == 4)
            {
              // A sub-module is reached through its parent. The current entry's ParentID finds the
              // parent in _GXSeriesBusChildList, and the parent's ModbusID text is parsed as a
              // byte. The read then goes through m_CM111 with both the parent and child addresses.
              string cM111GUID = _GXSeriesBusChildList.Find((GXSeriesBusChild m) => m.ID == FmMain.CurrentOnlineGUID).ParentID;
              byte parent_modbusID = byte.Parse(_GXSeriesBusChildList.Find((GXSeriesBusChild m) => m.ID == cM111GUID).ModbusID);
              pollingInfo_Model = ((IModbusRTU)m_CM111).GetSubModulePollingRegisterData(parent_modbusID, (byte)FmMain.CurrentModbusID, FmMain.CurrentOnlineModuleName, 0);
              if (pollingInfo_Model != null)
              {
                pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
                pollingInfo_Model.FSMStatus = systemStatusAndError[1];
                ucSubModule_Plus.LoadPollingStatusInfo(pollingInfo_Model);
              }
            }
            else
            {
              pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
              pollingInfo_Model.FSMStatus = systemStatusAndError[1];
              ucSubModule_Plus.LoadPollingStatusInfo(pollingInfo_Model);
            }
          }
          else if (FmMain.CurrentOnlineModuleName.Contains("GX-RT200") || FmMain.CurrentOnlineModuleName.Contains("GX-TC200"))
          {
            if (systemStatusAndError[0] == 4 && systemStatusAndError[1] == 4)
            {
              pollingInfo_Model = ((IGeneral)m_General).GetAnalogPollingRegisterData((byte)FmMain.CurrentModbusID, 0);
              if (pollingInfo_Model != null)
              {
                pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
                pollingInfo_Model.FSMStatus = systemStatusAndError[1];
                ucRTD_Plus.LoadPollingStatusInfo(pollingInfo_Model);
              }
            }
            else
            {
              pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
              pollingInfo_Model.FSMStatus = systemStatusAndError[1];
              ucRTD_Plus.LoadPollingStatusInfo(pollingInfo_Model);
            }
          }
          else if (FmMain.CurrentOnlineModuleName.Contains("GX-HC100"))
          {
            if (systemStatusAndError[0] == 4 && systemStatusAndError[1] == 4)
            {
              pollingInfo_Model = ((IGeneral)m_General).GetHC100PollingRegisterData((byte)FmMain.CurrentModbusID, 0);
              if (pollingInfo_Model != null)
              {
                pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
                pollingInfo_Model.FSMStatus = systemStatusAndError[1];
                ucHC_Plus.LoadPollingStatusInfo(pollingInfo_Model);
              }
            }
            else
            {
              pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
              pollingInfo_Model.FSMStatus = systemStatusAndError[1];
              ucHC_Plus.LoadPollingStatusInfo(pollingInfo_Model);
            }
          }
          else if (FmMain.CurrentOnlineModuleName.Contains("GX-HC110"))
          {
            if (systemStatusAndError[0] == 4 && systemStatusAndError[1] == 4)
            {
              pollingInfo_Model = ((IGeneral)m_General).GetHC110PollingRegisterData((byte)FmMain.CurrentModbusID, 0);
              if (pollingInfo_Model != null)
              {
                pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
                pollingInfo_Model.FSMStatus = systemStatusAndError[1];
                ucHC_Plus.LoadPollingStatusInfo(pollingInfo_Model);
              }
            }
            else
            {
              pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
              pollingInfo_Model.FSMStatus = systemStatusAndError[1];
              ucHC_Plus.LoadPollingStatusInfo(pollingInfo_Model);
            }
          }
          else if (FmMain.CurrentOnlineModuleName.Contains("GX-PL100"))
          {
            if (systemStatusAndError[0] == 4 && systemStatusAndError[1] == 4)
            {
              pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
              pollingInfo_Model.FSMStatus = systemStatusAndError[1];
              pollingInfo_Model = ((IGeneral)m_General).GetPLPollingRegisterData((byte)FmMain.CurrentModbusID, 0);
              if (pollingInfo_Model != null)
              {
                pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
                pollingInfo_Model.FSMStatus = systemStatusAndError[1];
                ucPL_Plus.LoadPollingStatusInfo(pollingInfo_Model);
              }
            }
            else
            {
              pollingInfo_Model.ProgramSectorStatus = systemStatusAndError[0];
              pollingInfo_Model.FSMStatus = systemStatusAndError[1];
              ucPL_Plus.LoadPollingStatusInfo(pollingInfo_Model);
            }
          }
        }
      }
      finally
      {
        _isPolling = false;
      }
    }

    /// <summary>
    /// Restores factory defaults on the current Modbus address after a confirmation that names the
    /// address. A module whose name contains "GX-CM111" needs a second confirmation. If the device
    /// call fails, an error is logged and nothing else happens.
    /// </summary>
    public void Factory_Reset()
    {
      if (ShowMessageBox(m_LocalMessage_Model.MessageInfo_63 + FmMain.CurrentModbusID + m_LocalMessage_Model.MessageInfo_64, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      {
        return;
      }
      if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111") && ShowMessageBox(m_LocalMessage_Model.MessageInfo_136, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      {
        return;
      }
      if (!((IGeneral)m_General).FactoryReset((byte)FmMain.CurrentModbusID, 0))
      {
        PrintLog(LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_39);
        return;
      }
      string text = string.Empty;
      // After a reset, coupler-type modules (names containing "GX-CL" or "GX-CM111") go through
      // Addressing instead of a settings reload. Every other module reloads only its own settings.
      if (FmMain.CurrentOnlineModuleName.Contains("GX-CL") || FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
      {
        Addressing();
        return;
      }
      ShowSplashScreen(tempLangModel.Reloading);
      text = RTU_ModuleSettingsLoad(ENUM_RelodType.Single);
      if (!string.IsNullOrEmpty(text))
      {
        PrintLog(LogLevel.WARNING, text);
      }
      else
      {
        PrintLog(LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
      }
      CloseSplashScreen();
      ModuleSettingsRefresh();
    }

    /// <summary>
    /// Copies the bundled configuration archive that matches the connected coupler to a path the
    /// user picks. The JSON index lists product names and versions. The coupler is found by name in
    /// _GXSeriesBusChildList, and the method returns silently if no coupler matches or no archive
    /// qualifies.
    /// </summary>
    public void ConfigurationFileDownload()
    {
      List<LocalConfigurationFileInfo_Model> list = JsonSerializer.Deserialize<List<LocalConfigurationFileInfo_Model>>(File.ReadAllText(Application.StartupPath + "\\xml\\localconfigurationfile\\NewestConfigurationFileInfo.json"));
      GXSeriesBusChild gXSeriesBusChild = _GXSeriesBusChildList.Find((GXSeriesBusChild m) => m.Name == FmMain.CurrentOnlineCouplerName);
      if (gXSeriesBusChild == null)
      {
        return;
      }
      (int, int, int) targetTuple = ToVersionTuple(gXSeriesBusChild.CurrentFirmVer.Substring(0, gXSeriesBusChild.CurrentFirmVer.Length - 2));
      // Keeps the entries for this product whose version is not above the firmware version, then
      // takes the highest of them. Tuples compare field by field. Example: with entries 1.0.0,
      // 1.2.0 and 2.0.0 and firmware (1,5,0), 2.0.0 is dropped and 1.2.0 is chosen.
      LocalConfigurationFileInfo_Model localConfigurationFileInfo_Model = (from a in (from a in list
      where a.ProductName == FmMain.CurrentOnlineCouplerName && !(ToVersionTuple(a.Version).CompareTo(targetTuple) > 0)
      select a).OrderByDescending((LocalConfigurationFileInfo_Model a) => ToVersionTuple(a.Version))
      select a).FirstOrDefault();
      if (localConfigurationFileInfo_Model == null)
      {
        return;
      }
      // The archive path is built as ProductName_Version.zip, for example "Name_1.2.0.zip" in the
      // GXSeries folder.
      m_SourcePath = Application.StartupPath + "\\xml\\localconfigurationfile\\GXSeries\\" + localConfigurationFileInfo_Model.ProductName + "_" + localConfigurationFileInfo_Model.Version + ".zip";
      // A null path means the user cancelled the dialog, so nothing is copied.
      m_DownloadPath = GetDownloadPath();
      if (m_DownloadPath == null)
      {
        return;
      }
      try
      {
        // Any existing file at the chosen path is overwritten. Any exception from the copy, such
        // as a missing source archive or a locked target, is reported as a single failure message.
        File.Copy(m_SourcePath, m_DownloadPath, overwrite: true);
        ShowMessageBox(m_LocalMessage_Model.MessageInfo_67, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      catch (Exception)
      {
        ShowMessageBox(m_LocalMessage_Model.MessageInfo_69, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private static (int, int, int) ToVersionTuple(string version)
    {
      int[] array = version.Split('.').Select(int.Parse).ToArray();
      return ((array.Length != 0) ? array[0] : 0, (array.Length > 1) ? array[1] : 0, (array.Length > 2) ? array[2] : 0);
    }

    /// <summary>
    /// Asks the user where to save the archive and returns the chosen path, or null on cancel. The
    /// dialog is disposed when the method returns.
    /// </summary>
    private string GetDownloadPath()
    {
      using SaveFileDialog saveFileDialog = new SaveFileDialog();
      saveFileDialog.Filter = "ZIP (*.zip)|*.zip";
      saveFileDialog.RestoreDirectory = true;
      // Suggests the source archive's own name: "Name_1.2.0.zip" loses its extension and gets
      // ".zip" added back, so the suggestion matches the bundled file name.
      saveFileDialog.FileName = Path.GetFileNameWithoutExtension(m_SourcePath) + ".zip";
      if (saveFileDialog.ShowDialog() == DialogResult.OK)
      {
        return saveFileDialog.FileName;
      }
      return null;
    }
}
