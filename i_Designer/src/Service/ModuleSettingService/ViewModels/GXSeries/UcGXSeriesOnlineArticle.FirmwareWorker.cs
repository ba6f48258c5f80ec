/*
 * Runs the serial-link jobs of the GX-series online view on a BackgroundWorker thread.
 * BackgroundWorker_DoWork picks a job from m_CurrentProcessTag and the online mode, and each job
 * writes a TryCatchResult_Model into e.Result. The firmware job retries each handshake up to three
 * times and streams the image in 32-byte blocks. It then waits through the module's restart,
 * reconnects, sets config mode and re-pairs; with m_FactoryReset set it also restores defaults
 * and, for a GX-CM111, rewrites port and sub-module settings from the stored bus-child list before
 * a second reset and pairing. Progress goes through the shared ProgressPercentage field to
 * ReportProgress, and BackgroundWorker_ProgressChanged puts it on the bar; every failure jumps to
 * one Finish label, so a result is always written.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using Fentavex.idesigner.Models.Modules;
using DevExpress.XtraEditors.DXErrorProvider;
using HslCommunication.ModBus;
using i_Designer.ENUMS;
using i_Designer.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Compression;
using System.IO.Ports;
using System.Linq;
using System.Net.Http;
using System.Threading;
using i_Designer.Service.OtherService.Models;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.Models;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : XtraUserControl
    {
        #region 線上模式 

        #region 最新的韌體更新流程

        /// <summary>
        /// 執行韌體更新-進程2
        /// </summary>
        /// <param name="e"></param>
        private void Process_FirmwareUpdate_2(DoWorkEventArgs e)
        {

            // errorCode stays SUCCESS unless a step fails; every failure sets its own code and
            // jumps to Finish, so the first failing step decides the result and all later steps
            // are skipped.
            int errorCode = (int)ErrorCode.SUCCESS;
            string errorReason = string.Empty;

            try
            {
                // Increments for the three waiting phases after the upload. Without factory reset,
                // starting from 50, the phases add 4×5 + 4×5 + 2×5 and the bar reaches 100. With
                // factory reset they add 4×2 + 4×2 + 2×2 and the bar reaches 70, which leaves 30
                // for the factory-reset phase (4 + 16 + 10).
                int inc1 = (m_FactoryReset) ? 2 : 5;
                int inc2 = (m_FactoryReset) ? 2 : 5;
                int inc3 = (m_FactoryReset) ? 2 : 5;

                if (m_UnlockFirmwareVer)
                {

                    #region 此 else 僅用於GW-7428.EC

                    // Retry rule used by every handshake below: only 0x81 leaves early. An error
                    // code is set only on the third try, and only for the listed replies. Any
                    // other reply on the third try just ends the loop, and the flow continues,
                    // except for CMD14 and CMD20, where it fails as the checksum error.
                    // Tries are 100 ms apart, with no pause after the last one.
                    for (int i = 0; i < 3; i++) //若接收到錯誤碼則再重新發 DLC 總共 3 次
                    {
                        byte PasswordVerifyResult = m_Firmware.SetUpdateStepDLC_SerialPort(CurrentUpdatingID);
                        if (PasswordVerifyResult == 0x81)
                        {
                            break;
                        }
                        else if (i == 2 && PasswordVerifyResult == 0x80)
                        {
                            errorCode = (int)ErrorCode.ERROR_BOOT;
                            goto Finish;
                        }
                        else if (i == 2 && PasswordVerifyResult == 0x00)
                        {
                            errorCode = (int)ErrorCode.ERROR_DLC_COMMUNICATION;
                            goto Finish;
                        }
                        if (i < 2)
                        {
                            Thread.Sleep(100);
                        }
                    }

                    #endregion


                    #region 該步驟為解鎖韌體更新
                    // Same retry rule; on the third try 0x00 maps to the communication error
                    // and any other reply but 0x81 to the checksum error.
                    for (int i = 0; i < 3; i++) //若接收到錯誤碼則再重新發 CMD_14 總共 3 次
                    {
                        // The reply goes into the field CurrentCMD14State rather than a local, so
                        // the last reply stays readable after this method returns.
                        CurrentCMD14State = m_Firmware.SetUpdateStep3_SerialPort(CurrentUpdatingID, readBinData);
                        if (CurrentCMD14State == 0x81)
                        {
                            break;
                        }
                        else if (i == 2 && (CurrentCMD14State == 0x80 || CurrentCMD14State == 0x83 || CurrentCMD14State == 0x84))
                        {
                            errorCode = (int)ErrorCode.ERROR_CMD14_CHECKSUM;
                            goto Finish;
                        }
                        else if (i == 2 && CurrentCMD14State == 0x00)
                        {
                            errorCode = (int)ErrorCode.ERROR_CMD14_COMMUNICATION;
                            goto Finish;
                        }
                        else if (i == 2)
                        {
                            errorCode = (int)ErrorCode.ERROR_CMD14_CHECKSUM;
                            goto Finish;
                        }
                        if (i < 2)
                        {
                            Thread.Sleep(100);
                        }
                    }

                    #endregion

                }


                #region 此 for 用來從起始點發送更新資料至模組，一次傳 32 個 byte，直到傳完

                // Integer division sets the block count: a readBinLength of 3200 gives 100 blocks,
                // j = 1 to 100. Each call gets the whole buffer and the block number j.
                for (int j = 1; j <= readBinLength / 32; j++)
                {
                    m_Firmware.SetUpdateStep4_SerialPort_Original(CurrentUpdatingID, readBinData, j);

                    #region 進度條顯示  

                    // Maps upload progress onto the 25–50 band. With readBinLength 3200 and j =
                    // 50, the fraction is 1600/3200 = 0.5, times 25 is 12.5, cast to 12, so the
                    // bar shows 37. At j = 100 it shows 50.
                    int progress = 25 + (int)(((float)((j) * 32) / readBinLength) * 25);

                    // Reports only when the integer percent changes, so the UI thread gets one
                    // message per percent rather than one per block.
                    if (progress != ProgressPercentage)
                    {
                        ProgressPercentage = progress;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                    }                    
                    #endregion

                }

                #endregion

                #region 該步驟只用來發送檔案長度

                // Sent once, after every block has gone out.
                m_Firmware.SetUpdateStep5_SerialPort_Original(CurrentUpdatingID, readBinData, readBinLength);


                #endregion


                #region 該步驟只用來發送軟體重置
                // Same three-try rule, mapped to the CMD20 error codes.
                for (int i = 0; i < 3; i++) //若接收到錯誤碼則再重新發 CMD_20 總共 3 次
                {
                    byte RestoreToSafeMode = m_Firmware.SetUpdateStep6_SerialPort(CurrentUpdatingID);
                    if (RestoreToSafeMode == 0x81)
                    {
                        break;
                    }
                    else if (i == 2 && RestoreToSafeMode == 0x80)
                    {
                        errorCode = (int)ErrorCode.ERROR_CMD20_CHECKSUM;
                        goto Finish;
                    }
                    else if (i == 2 && RestoreToSafeMode == 0x00)
                    {
                        errorCode = (int)ErrorCode.ERROR_CMD20_COMMUNICATION;
                        goto Finish;
                    }
                    else if (i == 2)
                    {
                        errorCode = (int)ErrorCode.ERROR_CMD20_CHECKSUM;
                        goto Finish;
                    }
                    if (i < 2)
                    {
                        Thread.Sleep(100);
                    }
                }

                #endregion


                #region 進度條顯示 

                // First wait phase: four steps of inc1, with a pause after each. Totals are 8 s, 6
                // s or 4 s. "CL110" is checked before "GX-CL", so a name such as "GX-CL110" always
                // takes the 2 s branch.
                if (FmMain.CurrentOnlineModuleName.Contains("CL110"))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage += inc1;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(2000);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GX-CL"))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage += inc1;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1500);
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage += inc1;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1000);
                    }
                }

                #endregion


                #region 該步驟只用來讀取該模組最後一筆錯誤資訊  
                // Same three-try rule, mapped to the CMD17 error codes.
                for (int i = 0; i < 3; i++) //若接收到錯誤碼則再重新發 CMD_17 總共 3 次
                {
                    byte ModuleLastErrorCode = m_Firmware.SetUpdateStep7_SerialPort(CurrentUpdatingID);
                    if (ModuleLastErrorCode == 0x81)
                    {
                        break;
                    }
                    else if (i == 2 && ModuleLastErrorCode == 0x80)
                    {
                        errorCode = (int)ErrorCode.ERROR_CMD17_CHECKSUM;
                        goto Finish;
                    }
                    else if (i == 2 && ModuleLastErrorCode == 0x00)
                    {
                        errorCode = (int)ErrorCode.ERROR_CMD17_COMMUNICATION;
                        goto Finish;
                    }
                    if (i < 2)
                    {
                        Thread.Sleep(100);
                    }
                }
                #endregion




                #region 該步驟只用來發送檢查碼
                // No reply is read for this command; the flow goes straight to the second wait.
                m_Firmware.SetUpdateStep8_SerialPort(CurrentUpdatingID);
                #endregion


                #region 進度條顯示 

                // Second wait phase, with the same name-based timing as the first but using inc2.
                if (FmMain.CurrentOnlineModuleName.Contains("CL110"))
                {

                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage += inc2;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(2000);
                    }
                }
                else if (FmMain.CurrentOnlineModuleName.Contains("GX-CL"))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage += inc2;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1500);
                    }
                }
                else
                {

                    for (int i = 0; i < 4; i++)
                    {
                        ProgressPercentage += inc2;
                        m_BackgroundWorker.ReportProgress(ProgressPercentage);
                        Thread.Sleep(1000);
                    }
                }

                #endregion
                // After the restart, the serial context is dropped and InitModbus_RTU runs with
                // the saved port name. The status, pairing and reset commands below therefore go
                // through a new connection.
                m_ModbusCtx.GenDisConnCtxBySerialPort();
                InitModbus_RTU(Settings.Default.GXSeriesDeviceComName);

                #region For GXCL: 想Trigger GXCL 要把System_Status改成Config Mode

                // Only GX-CL module names go through the status check; other modules go straight
                // to pairing with their status untouched.
                if(FmMain.CurrentOnlineModuleName.Contains("GX-CL"))
                {
                    // Three outcomes: OPERATE_MODE is switched to CONFIG_MODE, UNKNOW stops with
                    // INVALID_SYS_STATUS, and any other status, such as CONFIG_MODE already,
                    // passes unchanged. CurSystemStatus is a field and is updated only after the
                    // write succeeds.
                    CurSystemStatus = m_General.GetSystemStatus(3);


                    if (CurSystemStatus == SystemStatus.OPERATE_MODE)
                    {
                        #region 若System Status = Operate Status 則設定System Status = Config Mode
                        if(!m_General.SetSystemStatus(SystemStatus.CONFIG_MODE, 0))
                        {
                            errorCode = (int)ErrorCode.READ_SYS_WRITE_FAILED;
                            goto Finish;
                        }
                        else
                        {
                            CurSystemStatus = SystemStatus.CONFIG_MODE;
                        } 

                        #endregion
                    }
                    else if (CurSystemStatus == SystemStatus.UNKNOW)
                    {
                        #region 若System Status = 0xFF 則顯示錯誤訊息
                        errorCode = (int)ErrorCode.INVALID_SYS_STATUS;
                        goto Finish;
                        #endregion
                    }
                }
                #endregion

                // Pairing comes after the status step; a false return stops the job with
                // ERROR_PAIR_RB_WRITE before any pairing state is read.
                if (!m_General.Pair(1, 0))
                {
                    errorCode = (int)ErrorCode.ERROR_PAIR_RB_WRITE;
                    goto Finish;
                }

                #region 進度條顯示 

                // Third wait phase: two steps of inc3, one second each, before the pairing state
                // is read back.
                for (int i = 0; i < 2; i++)
                {
                    ProgressPercentage += inc3;
                    m_BackgroundWorker.ReportProgress(ProgressPercentage);

                    Thread.Sleep(1000);
                }

                #endregion


                //30個相關軟件發送的載入配對參數，去讀取RB模組，然後回復軟件是否正常配對


                if (!m_General.ReadLightPairPlus())
                {
                    errorCode = (int)ErrorCode.ERROR_PAIR_FF_READ;
                    goto Finish;
                }

                // The factory reset applies to any module; the sub-module rebuild below it applies
                // only when the module name contains "GX-CM111".
                if (m_FactoryReset)
                {
                    if (!m_General.FactoryReset(CurrentUpdatingID, 0))
                    {
                        errorCode = (int)ErrorCode.WRITE_FACTORY_FAILED;
                        goto Finish;
                    }

                    // For a GX-CM111 the steps run in a fixed order: clear the sub-module config,
                    // write mode enable, write each port config, write each child, reload flash,
                    // reset, then pair again. A failed write stops the sequence at that point.
                    if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                    {
                        if(!m_CM111.ClearSubModuleConfig(CurrentUpdatingID, 0))
                        {
                            errorCode = (int)ErrorCode.WRIT_SUBM_INIT_FAILED;
                            goto Finish;
                        }

                        //根據ID 尋找屬於自己的Bus 子模組List
                        GXSeriesBusChild currentGXSeriesBusChild = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);

                        // Find returns null when no entry has CurrentOnlineGUID; this member
                        // access then throws, and the catch reports UNKNOW_ERROR. Mode enable is
                        // written only when the stored value is not null.
                        if(currentGXSeriesBusChild.CurrentModbusRTUModel.ModbusRTUModeEnable != null)
                        {
                            if (!m_CM111.SetModeEnable(CurrentUpdatingID, currentGXSeriesBusChild.CurrentModbusRTUModel.ModbusRTUModeEnable, 0))
                            {
                                errorCode = (int)ErrorCode.CMD_76_SET_FAILED;
                                goto Finish;
                            }
                        }

                        // Port configs are written in list order; the first failure stops with
                        // CMD_70_SET_FAILED and leaves the remaining ports unwritten.
                        foreach (ModbusRTUPortConfig_Model modbusRTUPortConfig in currentGXSeriesBusChild.CurrentModbusRTUModel.ModbusRTUPortConfigList)
                        {
                            //設置Modbus RTU參數
                            if (!m_CM111.SetModbusRTUPortConfig(CurrentUpdatingID, modbusRTUPortConfig, 0))
                            {
                                errorCode = (int)ErrorCode.CMD_70_SET_FAILED;

                                goto Finish;
                            }

                            // This pacing test uses the coupler name, not the module name used by
                            // the checks above.
                            if (FmMain.CurrentOnlineCouplerName.Contains("CL110"))
                            {
                                Thread.Sleep(50);
                            }
                        }


                        // Children are linked to the CM111 entry by ParentID; an empty list skips
                        // straight to the flash reload.
                        List<GXSeriesBusChild> GXSeriessubGXSeriesBusChildList = _GXSeriesBusChildList.FindAll(x => x.ParentID == currentGXSeriesBusChild.ID);

                        if (GXSeriessubGXSeriesBusChildList.Count != 0)                //若SubM > 0，且其中有GX_CM111
                        {
                            foreach (GXSeriesBusChild GXSeriesSubGXSeriesBusChild in GXSeriessubGXSeriesBusChildList)
                            {
                                // Check order matters: SubMS_Status, SubM_Polling_Time and
                                // SubM_Control_Output all contain "SubM", so testing them first
                                // keeps them out of the SubM branch. A child matching no name is
                                // skipped but still gets the pause. All four write failures share
                                // CMD_72_SET_FAILED.
                                if (GXSeriesSubGXSeriesBusChild.Name.Contains("SubMS_Status") || 
                                    GXSeriesSubGXSeriesBusChild.Name.Contains("SubM_Polling_Time") || 
                                    GXSeriesSubGXSeriesBusChild.Name.Contains("SubM_Control_Output") ||
                                    GXSeriesSubGXSeriesBusChild.Name.Contains("SubMS_ErrorInfo"))
                                {
                                    //設置Modbus RTU 其他設定參數
                                    if (!m_CM111.SetOther_ModuleConfig(CurrentUpdatingID, GXSeriesSubGXSeriesBusChild.CurrentSubModuleModel, 0))
                                    {
                                        errorCode = (int)ErrorCode.CMD_72_SET_FAILED;

                                        goto Finish;
                                    }
                                }

                                else if (GXSeriesSubGXSeriesBusChild.Name.Contains("SubM"))
                                {
                                    //設置Modbus RTU Master Module參數
                                    if (!m_CM111.SetSubM_ModuleConfig(CurrentUpdatingID, GXSeriesSubGXSeriesBusChild.CurrentSubModuleModel, 0))
                                    {
                                        errorCode = (int)ErrorCode.CMD_72_SET_FAILED;

                                        goto Finish;
                                    }
                                }
                                else if (GXSeriesSubGXSeriesBusChild.Name.Contains("SubS"))
                                {
                                    //設置Modbus RTU Slave Module參數
                                    if (!m_CM111.SetSubS_ModuleConfig(CurrentUpdatingID, GXSeriesSubGXSeriesBusChild.CurrentSubModuleModel, 0))
                                    {
                                        errorCode = (int)ErrorCode.CMD_72_SET_FAILED;

                                        goto Finish;
                                    }
                                }
                                else if (GXSeriesSubGXSeriesBusChild.Name.Contains("SubF"))
                                {
                                    //設置Modbus RTU Function Module參數
                                    if (!m_CM111.SetSubF_ModuleConfig(CurrentUpdatingID, GXSeriesSubGXSeriesBusChild.CurrentSubModuleModel, 0))
                                    {
                                        errorCode = (int)ErrorCode.CMD_72_SET_FAILED;

                                        goto Finish;
                                    }
                                }

                                // Gap between child writes: 50 ms when the coupler name contains
                                // CL110, 20 ms otherwise.
                                if (FmMain.CurrentOnlineCouplerName.Contains("CL110"))
                                {
                                    Thread.Sleep(50);
                                }
                                else
                                {
                                    Thread.Sleep(20);
                                }
                            }
                        }

                        // The flow continues whatever SetFlashReload returns.
                        m_General.SetFlashReload(CurrentUpdatingID, 0);


                        // Adds 2×2, taking the factory-reset trace from 70 to 74.
                        for (var i = 0; i < 2; i++)
                        {
                            ProgressPercentage += (2);
                            m_BackgroundWorker.ReportProgress(ProgressPercentage);

                            Thread.Sleep(1000);
                        }

                        // Resets the updated module's ID first, then address 0x00.
                        m_General.SoftwareReset(CurrentUpdatingID);
                        m_General.SoftwareReset(0x00);

                        // Adds 8×2, taking the trace from 74 to 90. The pause per step is 1 s (8 s
                        // in all) when the coupler name contains GX-CL110 and 750 ms (6 s in all)
                        // otherwise.
                        if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL110"))
                        {
                            for (var i = 0; i < 8; i++)
                            {
                                //后8次驗證
                                ProgressPercentage += (2);
                                m_BackgroundWorker.ReportProgress(ProgressPercentage);

                                Thread.Sleep(1000);
                            }
                        }
                        else
                        {
                            for (var i = 0; i < 8; i++)
                            {
                                //后8次驗證
                                ProgressPercentage += (2);
                                m_BackgroundWorker.ReportProgress(ProgressPercentage);

                                Thread.Sleep(750);
                            }
                        }

                        // Rebuilds the connection after the resets, before the status and pairing
                        // steps of the main path run again.
                        InitModbus_RTU(Settings.Default.GXSeriesDeviceComName);


                        #region 要把System_Status改成Config Mode

                        // Same three-way status rule as before, applied here to every GX-CM111,
                        // not only to GX-CL names.
                        CurSystemStatus = m_General.GetSystemStatus(3);


                        if (CurSystemStatus == SystemStatus.OPERATE_MODE)
                        {
                            #region 若System Status = Operate Status 則設定System Status = Config Mode
                            if (!m_General.SetSystemStatus(SystemStatus.CONFIG_MODE, 0))
                            {
                                errorCode = (int)ErrorCode.READ_SYS_WRITE_FAILED;
                                goto Finish;
                            }
                            else
                            {
                                CurSystemStatus = SystemStatus.CONFIG_MODE;
                            }

                            #endregion
                        }
                        else if (CurSystemStatus == SystemStatus.UNKNOW)
                        {
                            #region 若System Status = 0xFF 則顯示錯誤訊息
                            errorCode = (int)ErrorCode.INVALID_SYS_STATUS;
                            goto Finish;
                            #endregion
                        }
                        #endregion

                        // Second pairing; a false return stops the job with ERROR_PAIR_RB_WRITE.
                        if (!m_General.Pair(1, 0))
                        {
                            errorCode = (int)ErrorCode.ERROR_PAIR_RB_WRITE;
                            goto Finish;
                        }

                        #region 進度條顯示 

                        // Adds 2×5, taking the factory-reset trace from 90 to 100.
                        for (int i = 0; i < 2; i++)
                        {
                            ProgressPercentage += 5;
                            m_BackgroundWorker.ReportProgress(ProgressPercentage);

                            Thread.Sleep(1000);
                        }

                        #endregion


                        //30個相關軟件發送的載入配對參數，去讀取RB模組，然後回復軟件是否正常配對


                        if (!m_General.ReadLightPairPlus())
                        {
                            errorCode = (int)ErrorCode.ERROR_PAIR_FF_READ;
                            goto Finish;
                        }
                    }

                }

                // Reached only when no step jumped to Finish or threw; after a failure
                // m_FactoryReset keeps its value for the next run.
                m_FactoryReset = false;


            }
            catch (Exception ex)
            {
                // Any exception lands here, including one from a null bus-child lookup; the
                // message and stack trace become the reason.
                errorCode = (int)ErrorCode.UNKNOW_ERROR;
                errorReason = $"{ex.Message}\nStackTrace: {ex.StackTrace}";
            }
            // Every exit passes through here, so e.Result is always set. Success is true only when
            // errorCode is 0, and ModuleName is read at this moment.
            Finish:


            e.Result = new TryCatchResult_Model()
            {
                Feature = "Process_FirmwareUpdate_2",
                Success = errorCode == 0 ? true : false,
                ErrorCode = errorCode,
                ErrorReason = errorReason ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName
            };

        }


        #endregion




   
        /// <summary>
        /// 資料復位
        /// </summary>
        /// <param name="e"></param>
        private void Process_Reset(DoWorkEventArgs e)
        {
            // Resets the online module without uploading: opens the serial port, sends the step-8
            // command, waits, then reconnects, sets config mode and re-pairs. It reports no
            // progress, and each failure jumps to Finish with its own code.
            int errorCode = (int)ErrorCode.SUCCESS;
            string errorReason = string.Empty;

            try
            {

                // The RTU context is closed before a serial context is opened at 115200 baud, 8
                // data bits, one stop bit and no parity on the saved port. If the port cannot be
                // opened, the job stops with ERROR_OPEN_PORT_FAILED.
                m_ModbusCtx.GenDisConnCtxByRTU();
                if (!m_ModbusCtx.GenConnCtxBySerialPort(Settings.Default.GXSeriesDeviceComName, 115200, 8, StopBits.One, Parity.None))
                {
                    errorCode = (int)ErrorCode.ERROR_OPEN_PORT_FAILED;
                    goto Finish;
                }




                #region 該步驟只用來發送檢查碼
                // Addresses FmMain.CurrentModbusID, not CurrentUpdatingID as the firmware job
                // does.
                m_Firmware.SetUpdateStep8_SerialPort(FmMain.CurrentModbusID);
                #endregion

                // Six pauses, totalling 9 s, 7.5 s or 6 s. The test is on the coupler name, and
                // CL110 is checked before GX-CL.
                if (FmMain.CurrentOnlineCouplerName.Contains("CL110"))
                {
                    for (int i = 0; i < 6; i++)
                    {
                        Thread.Sleep(1500);
                    }
                }
                else if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL"))
                {
                    for (int i = 0; i < 6; i++)
                    {
                        Thread.Sleep(1250);
                    }
                }


                else
                {
                    for (int i = 0; i < 6; i++)
                    {
                        Thread.Sleep(1000);
                    }
                }
                // Swaps the serial context for the RTU connection before sending the general
                // commands.
                m_ModbusCtx.GenDisConnCtxBySerialPort();
                InitModbus_RTU(Settings.Default.GXSeriesDeviceComName);

                #region 將System Status更改為Config Mode

                // Same three-way rule: OPERATE_MODE is switched to CONFIG_MODE, UNKNOW fails, and
                // any other status passes.
                CurSystemStatus = m_General.GetSystemStatus(3);


                if (CurSystemStatus == SystemStatus.OPERATE_MODE)
                {
                    #region 若System Status = Operate Status 則設定System Status = Config Mode
                    if (!m_General.SetSystemStatus(SystemStatus.CONFIG_MODE, 0))
                    {
                        errorCode = (int)ErrorCode.READ_SYS_WRITE_FAILED;
                        goto Finish;
                    }
                    else
                    {
                        CurSystemStatus = SystemStatus.CONFIG_MODE;
                    }

                    #endregion
                }
                else if (CurSystemStatus == SystemStatus.UNKNOW)
                {
                    #region 若System Status = 0xFF 則顯示錯誤訊息
                    errorCode = (int)ErrorCode.INVALID_SYS_STATUS;
                    goto Finish;
                    #endregion
                }
                #endregion
                // A false return stops the job with ERROR_PAIR_RB_WRITE.
                if (!m_General.Pair(0x01, 0))
                {
                    errorCode = (int)ErrorCode.ERROR_PAIR_RB_WRITE;
                    goto Finish;
                }

                #region 進度條顯示

                // A single one-second pause before the pairing state is read.
                for (int i = 0; i < 1; i++)
                {
                    Thread.Sleep(1000);
                }


                #endregion

                #region 讀取該模組與配對狀態資訊
                //30個相關軟件發送的載入配對參數，去讀取RB模組，然後回復軟件是否正常配對
                if (!m_General.ReadLightPairPlus())
                {
                    errorCode = (int)ErrorCode.ERROR_PAIR_FF_READ;
                    goto Finish;
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Exceptions in this job get ERROR_RESET_EXCEPTION rather than UNKNOW_ERROR, so
                // the caller can tell them apart from firmware-job exceptions.
                errorCode = (int)ErrorCode.ERROR_RESET_EXCEPTION;
                errorReason = $"{ex.Message}\nStackTrace: {ex.StackTrace}";
            }
        // Every exit writes e.Result; Success is true only when errorCode is 0.
        Finish:
            e.Result = new TryCatchResult_Model()
            {
                Feature = "Process_Reset",
                Success = (errorCode == 0) ? true : false,
                ErrorCode = errorCode,
                ErrorReason = errorReason ?? "",
                ModuleName = FmMain.CurrentOnlineModuleName,
            };
        }
        #endregion




        /// <summary>
        /// 執行背景進程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Set at the start of every job and not cleared in this method.
            IsBackgroundWorking = true;


            // Dispatches on the tag. An unknown tag, or a known tag in a mode it does not handle,
            // leaves e.Result null.
            if (m_CurrentProcessTag == "FirmwareUpdate_1")
            {
                Process_FirmwareUpdate_1(e);
                return;
            }
            else if (m_CurrentProcessTag == "FirmwareUpdate_2")
            {
                Process_FirmwareUpdate_2(e);
                return;
            }

            // 1) 執行自動配對任務
            else if (m_CurrentProcessTag == "Pair")
            {

                // Auto-pair runs only in COUPLER_RTU_MODE.
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    RTU_AutoPairProcess(e);
                    return;
                }
            }

            // 2) 只儲存所選的Master Bus 與其所攜帶的Child List..
            else if (m_CurrentProcessTag == "Save")
            {

                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    List<GXSeriesBusChild> GXSeriesBusChildList;

                    #region For GX_CM111 Get GX_CM111及其攜帶的SubM

                    // For a GX-CM111, the entries whose ParentID is the selected GUID are saved
                    // with it; any other module saves only its own entry.
                    if (FmMain.CurrentOnlineModuleName.Contains("GX-CM111"))
                    {
                        GXSeriesBusChildList = _GXSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID || m.ParentID == FmMain.CurrentOnlineGUID);
                    }
                    else
                    {
                        GXSeriesBusChildList = _GXSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID);
                    }
                    #endregion
                    // An empty string is passed as the third argument here, whereas the
                    // single-module import passes a ModbusID.
                    RTU_SaveProcess(GXSeriesBusChildList, e, "");
                    return;
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {
                    //根據ID 尋找屬於自己的Child
                    List<GXSeriesBusChild> GXSeriesBusChildList = _GXSeriesBusChildList.FindAll(m => m.ID == FmMain.CurrentOnlineGUID);

                    // The EtherCAT save always takes only the selected entry, even for a GX-CM111.
                    EtherCAT_SaveProcess(GXSeriesBusChildList, e);
                    return;
                }
            }

            // 3) Slave 狀態要儲存 Selected 做全部儲存..
            else if (m_CurrentProcessTag == "SaveAll")
            {
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    // Saves the whole list, not just the selected entry.
                    RTU_SaveProcess(_GXSeriesBusChildList, e, "");
                    return;
                }
                else if (FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE)
                {


                    EtherCAT_SaveProcess(_GXSeriesBusChildList, e);
                    return;
                }
            }

            // 4) 整批匯入 或 後者匯入時，也會變成類似全部儲存..
            else if (m_CurrentProcessTag == "AllModuleImport")
            {

                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    // Imports read from UpdateGXSeriesBusChildList, not from
                    // _GXSeriesBusChildList.
                    RTU_SaveProcess(UpdateGXSeriesBusChildList, e, "");
                }
            }
            // 5) 當下是單選匯入..
            else if (m_CurrentProcessTag == "SingleModuleImport")
            {
                if (FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE)
                {
                    //根據ID 尋找屬於自己的Bus 子模組List
                    GXSeriesBusChild gxSeriesBusChild = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID); 


                    // If no entry has the selected GUID, the lookup returns null and this line
                    // throws. BackgroundWorker then hands that exception to RunWorkerCompleted as
                    // e.Error.
                    RTU_SaveProcess(UpdateGXSeriesBusChildList, e, gxSeriesBusChild.ModbusID);
                }
            }

            // 6) 復位...
            else if (m_CurrentProcessTag == "Reset")
            {
                // Reset runs whatever the online mode is.
                Process_Reset(e);
            }
        }



        /// <summary>
        /// 進度條更新顯示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // BackgroundWorker raises this on the thread that started it, so the bar can be set
            // directly here. The value shown is the one passed to ReportProgress.
            m_BarProgress.EditValue = e.ProgressPercentage;
        }
    }


}
