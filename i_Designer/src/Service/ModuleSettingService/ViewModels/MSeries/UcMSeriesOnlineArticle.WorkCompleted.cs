#region NameSpaces
// DotNetCore
using System;
using System.Net.Http;
using System.Linq;
using Timer = System.Threading.Timer;
using System.Net.NetworkInformation;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Management;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO.Compression;
using System.Threading;

// Devexpress
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid; // Used For Grid Data Rows
using DevExpress.XtraDiagram;
using DevExpress.Diagram.Core;
using DevExpress.XtraBars; // Used For Bar
using DevExpress.XtraLayout;

// Other
using i_Designer.ENUMS;
using i_Designer.Service.ModuleSettingService.ViewModels.MSeries;
using DevExpress.XtraEditors.Controls;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using System.ComponentModel;
using DevExpress.XtraTreeList.StyleFormatConditions;

using HslCommunication.Profinet.Beckhoff;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using System.Net.WebSockets;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using System.Diagnostics.Eventing.Reader;
using DevExpress.Diagram.Core.Layout.Native;
#endregion

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Finishes a BackgroundWorker job by branching on two values. m_CurrentProcessTag names
        /// the job that ran: "Search", one of four save or import tags, or "FirmwareUpdate".
        /// FmMain.currentOnlineMode tells how the device is attached. Search paths rebuild
        /// _MSeriesBusChildList from m_SlaveInfoList, redraw the diagram and tree, then reload
        /// settings over RTU or TCP. Save paths report SaveErrorReason and reload one module or all
        /// of them, while firmware paths verify, reconnect or disconnect. Each reload returns a
        /// message that is logged as a warning when non-empty, and most paths end with
        /// ModuleSettingsRefresh.
        /// </summary>
        public void BackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Both flags are set before any branch, so every early return below, and every tag or
            // mode that matches no branch, still leaves IsBackgroundWorking false and IsModuleNull
            // true.
            IsBackgroundWorking = false;
            IsModuleNull = true;

            // Holds the message returned by the Search reloads; an empty string means the reload
            // reported nothing, and the save and firmware paths use their own locals instead.
            var tempErrMsg = string.Empty;

            // Tags are compared as exact, case-sensitive strings, so a tag spelled any other way
            // falls through every branch and only the two flags above change.
            if (m_CurrentProcessTag == "Search") //
            {
                // A cancelled search is handled only in GWRM02N mode; in any other mode the
                // cancelled case leaves the method with nothing done past the flags above.
                if (e.Cancelled)
                {
                    if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)//GWRM02N
                    {
                        // The cancel is logged at ERROR level before the reboot handling that
                        // follows, so the log shows it even if the wait or the writes below take
                        // long.
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_40);

                        ShowSplashScreen(tempLangModel.Rebooting); // 切換掃描Mode
                        // Only entry 0, the one carrying CurrentGatewayModel, is read, so the list
                        // must hold at least one entry. When its first RS485 mode word is already
                        // 0xC000 and its first timeout word is 0x0010, nothing is written and the
                        // handler only waits. Any other pair takes the else branch, which
                        // reconnects and writes mode 0xC000 while keeping the current timeout
                        // word.
                        if(_MSeriesBusChildList[0].CurrentGatewayModel.RS485Mode[0] == 0xC000 && _MSeriesBusChildList[0].CurrentGatewayModel.RS485Timeout[0] == 0x0010) // 如果是預期中的再起動，應該可以重連
                        {
                            // Thread.Sleep blocks this handler for 12 seconds while the Rebooting
                            // splash stays up; nothing else in the method runs during the pause.
                            System.Threading.Thread.Sleep(12000);
                        }
                        else
                        {
                            // Reopens Modbus TCP to the saved MSeriesDeviceIPAddress on port 2502,
                            // so the RS485, flash and network writes below have a connection to go
                            // through.
                            InitModbus_TCP(
                                i_Designer.Properties.Settings.Default.MSeriesDeviceIPAddress,
                                2502,
                                300,
                                1000);

                            // 強制把RS485 Mode設定為 分散式I/O專用的Mode
                            m_MSeriesGWGeneral.SetRS485ModeAndTimeout(0, 0xC000, _MSeriesBusChildList[0].CurrentGatewayModel.RS485Timeout[0]); // ← 回退是三次

                            // 因為設定才有三次Flash，所以這邊需要補三次
                            m_MSeriesGWGeneral.SetFlash(3);
                            // The mode write, SetFlash and SetNetwork run in this order, each
                            // given the same argument 3.
                            m_MSeriesGWGeneral.SetNetwork(3);

                            // Same 12 second wait as the path above, so both paths reach the
                            // redraw only after the pause.
                            System.Threading.Thread.Sleep(12000);
                        }

                        // Redraws the diagram and tree from the list as it already stands; this
                        // cancelled path does not rebuild _MSeriesBusChildList from
                        // m_SlaveInfoList.
                        DiagramPaint();
                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();

                        // Update Module Name
                        ShowSplashScreen(tempLangModel.Reloading); // 切換掃描Mode載入設定檔
                        // Reloads only the coupler, unlike the All reload after a completed
                        // GWRM02N search; a non-empty return is logged as a warning and the method
                        // carries on.
                        tempErrMsg = TCP_ModuleSettingsLoad(ENUM_RelodType.Coupler);     // 重新讀取模組設定與更新圖控
                        if (!string.IsNullOrEmpty(tempErrMsg))
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, tempErrMsg);
                        }
                        else
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }
                        CloseSplashScreen();
                        // Controls are enabled after the splash closes; this cancelled path is the
                        // only place in the method that calls EnableAllControl.
                        EnableAllControl();

                        // 狀態欄清空
                        m_BarStatus.Visibility = BarItemVisibility.Never;
                        // Both status items are hidden, but the progress value is not reset on
                        // this path.
                        m_BarProgress.Visibility = BarItemVisibility.Never;

                        // Returns before the PrintLogInfo_28 log, the progress reset and the
                        // ModuleSettingsRefresh that end the completed-search path.
                        return;
                    }
                }
                else
                {
                    // A completed search is handled per mode: MS reloads everything over RTU,
                    // GWRM02N rebuilds the children under entry 0, and SLAVES_BUS rebuilds a flat
                    // list. Any other mode goes straight to the shared log and status clear below.
                    if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)//MS Mode
                    {
                        // MS_Mode runs before DiagramPaint, so the diagram and tree are drawn from
                        // whatever state it leaves behind.
                        MS_Mode();

                        DiagramPaint();
                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();

                        ShowSplashScreen(tempLangModel.Reloading);
                        // Reloads all modules over RTU after drawing, so the rebuilt tree and
                        // diagram are on screen while the settings are still being read.
                        tempErrMsg = RTU_ModuleSettingsLoad(ENUM_RelodType.All);     // 重新讀取模組設定與更新圖控
                        if (!string.IsNullOrEmpty(tempErrMsg))
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, tempErrMsg);
                        }
                        else
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)//GWRM02N
                    {
                        // Keeps entry 0 and drops the rest: with five entries, RemoveRange(1, 4)
                        // leaves one. The list must not be empty, because List.RemoveRange throws
                        // when index 1 and count -1 do not fit.
                        _MSeriesBusChildList.RemoveRange(1, _MSeriesBusChildList.Count - 1);


                        // Every rebuilt child gets this ID as its ParentID, which ties it to entry
                        // 0.
                        string pAddress = _MSeriesBusChildList[0].ID;

                        // Children are appended in the order m_SlaveInfoList yields them, so the
                        // list after entry 0 follows that order.
                        foreach (var item in m_SlaveInfoList)
                        {

                            // Format "N" gives 32 hex digits with no hyphens. A fresh value is
                            // made on every rebuild, so IDs from an earlier search are never
                            // reused.
                            string newGuid = Guid.NewGuid().ToString("N");
                            // An empty name means the type was not mapped, and the slave is
                            // skipped. A non-empty name that matches none of the lists below is
                            // also dropped, because the chain has no final else.
                            string foundedModule = ModuleNameConvert(item.Type);
                            if (foundedModule == string.Empty) continue;


                            // The model class is picked by exact name. The listed digital names
                            // get a Digital_Model, analog names an Analog_Model, GFRT-RM01 an
                            // RT_Model and the GFAR names a Relay_Model. Only the matching
                            // Current…Model property is set on the child.
                            if (foundedModule == "GFDI-RM01N" || foundedModule == "GFDI-RM02N" || foundedModule == "GFDO-RM01N" || foundedModule == "GFDO-RM02N")
                            {
                                // The slave ID is kept twice: as a number in the model, and as a
                                // decimal string in the child's ModbusID. For example, SlaveID 3
                                // becomes ModbusID "3".
                                var tempModel = new Digital_Model
                                {
                                    ModbusID = item.SlaveID,
                                    ModuleName = foundedModule,
                                    isModuleAlive = true
                                };
                                _MSeriesBusChildList.Add(new MSeriesBusChild
                                {
                                    ID = newGuid,
                                    ParentID = pAddress,
                                    Name = foundedModule,
                                    ModbusID = Convert.ToString(item.SlaveID),
                                    CurrentDigitalModel = tempModel
                                });
                            }
                            else if (foundedModule == "GFAI-RM10" || foundedModule == "GFAO-RM10" || foundedModule == "GFAX-RM10" || foundedModule == "GFAI-RM10N")
                            {
                                var tempModel = new Analog_Model
                                {
                                    ModbusID = item.SlaveID,
                                    ModuleName = foundedModule,
                                    isModuleAlive = true
                                };
                                _MSeriesBusChildList.Add(new MSeriesBusChild
                                {
                                    ID = newGuid,
                                    ParentID = pAddress,
                                    Name = foundedModule,
                                    ModbusID = Convert.ToString(item.SlaveID),
                                    CurrentAnalogModel = tempModel
                                });
                            }
                            else if (foundedModule == "GFAI-RM11" || foundedModule == "GFAO-RM11" || foundedModule == "GFAX-RM11" || foundedModule == "GFAI-RM11N"
                             || foundedModule == "GFAI-RM20" || foundedModule == "GFAO-RM20" || foundedModule == "GFAX-RM20" || foundedModule == "GFAI-RM20N"
                              || foundedModule == "GFAI-RM21" || foundedModule == "GFAO-RM21" || foundedModule == "GFAX-RM21" || foundedModule == "GFAI-RM21N")
                            {
                                // Builds the same Analog_Model entry as the branch above; the two
                                // name lists are separate but lead to identical children.
                                var tempModel = new Analog_Model
                                {
                                    ModbusID = item.SlaveID,
                                    ModuleName = foundedModule,
                                    isModuleAlive = true
                                };
                                _MSeriesBusChildList.Add(new MSeriesBusChild
                                {
                                    ID = newGuid,
                                    ParentID = pAddress,
                                    Name = foundedModule,
                                    ModbusID = Convert.ToString(item.SlaveID),
                                    CurrentAnalogModel = tempModel
                                });
                            }
                            else if (foundedModule == "GFRT-RM01")
                            {
                                // GFRT-RM01 is the only name mapped to RT_Model, and it sets
                                // CurrentRTModel on the child.
                                var tempModel = new RT_Model
                                {
                                    ModbusID = item.SlaveID,
                                    ModuleName = foundedModule,
                                    isModuleAlive = true
                                };
                                _MSeriesBusChildList.Add(new MSeriesBusChild
                                {
                                    ID = newGuid,
                                    ParentID = pAddress,
                                    Name = foundedModule,
                                    ModbusID = Convert.ToString(item.SlaveID),
                                    CurrentRTModel = tempModel
                                });
                            }
                            else if (foundedModule == "GFAR-RM10" || foundedModule == "GFAR-RM11" || foundedModule == "GFAR-RM20" || foundedModule == "GFAR-RM21")
                            {
                                // Only the four GFAR names listed get a Relay_Model, and it sets
                                // CurrentRelayModel on the child.
                                var tempModel = new Relay_Model
                                {
                                    ModbusID = item.SlaveID,
                                    ModuleName = foundedModule,
                                    isModuleAlive = true
                                };
                                _MSeriesBusChildList.Add(new MSeriesBusChild
                                {
                                    ID = newGuid,
                                    ParentID = pAddress,
                                    Name = foundedModule,
                                    ModbusID = Convert.ToString(item.SlaveID),
                                    CurrentRelayModel = tempModel
                                });
                            }
                        }

                        // Drawing follows the rebuild, so the diagram and tree match the new
                        // children before any settings are read.
                        DiagramPaint();
                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();

                        // Update Module Name
                        ShowSplashScreen(tempLangModel.Reloading); // GWRM02掃描重掃後重新讀取設定檔
                        // Reloads all modules over TCP, whereas the cancelled path reloaded only
                        // the coupler.
                        tempErrMsg = TCP_ModuleSettingsLoad(ENUM_RelodType.All);     // 重新讀取模組設定與更新圖控
                        if (!string.IsNullOrEmpty(tempErrMsg))
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, tempErrMsg);
                        }
                        else
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }


                        // The splash is closed here, before the shared log and status clear that
                        // follow the mode branches.
                        CloseSplashScreen();
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)//SLAVES BUS MODE
                    {
                        // Both the working list and its backup are emptied, so nothing survives
                        // from before the search; unlike GWRM02N mode, no entry is kept at index
                        // 0.
                        _MSeriesBusChildList.Clear(); // 清除MS底下的Slave Modules
                        _MSeriesBusChildList_Backup.Clear();


                        // Children here are created without a ParentID, so each rebuilt entry
                        // stands on its own rather than under entry 0.
                        foreach (var item in m_SlaveInfoList)
                        {
                            string newGuid = Guid.NewGuid().ToString("N");
                            string foundedModule = ModuleNameConvert(item.Type);
                            if (foundedModule == string.Empty) continue;

                            if (foundedModule == "GFDI-RM01N" || foundedModule == "GFDI-RM02N" || foundedModule == "GFDO-RM01N" || foundedModule == "GFDO-RM02N")
                            {
                                var tempModel = new Digital_Model
                                {
                                    ModbusID = item.SlaveID,
                                    ModuleName = foundedModule,
                                    isModuleAlive = true
                                };
                                // Same digital mapping as in GWRM02N mode, but the child is added
                                // without a ParentID.
                                _MSeriesBusChildList.Add(new MSeriesBusChild { ID = newGuid, Name = foundedModule, ModbusID = Convert.ToString(item.SlaveID), CurrentDigitalModel = tempModel });
                            }
                            else if (foundedModule == "GFAI-RM10" || foundedModule == "GFAO-RM10" || foundedModule == "GFAX-RM10" || foundedModule == "GFAI-RM10N")
                            {
                                var tempModel = new Analog_Model
                                {
                                    ModbusID = item.SlaveID,
                                    ModuleName = foundedModule,
                                    isModuleAlive = true
                                };
                                _MSeriesBusChildList.Add(new MSeriesBusChild { ID = newGuid, Name = foundedModule, ModbusID = Convert.ToString(item.SlaveID), CurrentAnalogModel = tempModel });
                            }
                            else if (foundedModule == "GFAI-RM11" || foundedModule == "GFAO-RM11" || foundedModule == "GFAX-RM11" || foundedModule == "GFAI-RM11N"
                             || foundedModule == "GFAI-RM20" || foundedModule == "GFAO-RM20" || foundedModule == "GFAX-RM20" || foundedModule == "GFAI-RM20N"
                              || foundedModule == "GFAI-RM21" || foundedModule == "GFAO-RM21" || foundedModule == "GFAX-RM21" || foundedModule == "GFAI-RM21N")
                            {
                                var tempModel = new Analog_Model
                                {
                                    ModbusID = item.SlaveID,
                                    ModuleName = foundedModule,
                                    isModuleAlive = true
                                };
                                _MSeriesBusChildList.Add(new MSeriesBusChild { ID = newGuid, Name = foundedModule, ModbusID = Convert.ToString(item.SlaveID), CurrentAnalogModel = tempModel });
                            }
                            else if (foundedModule == "GFRT-RM01")
                            {
                                var tempModel = new RT_Model
                                {
                                    ModbusID = item.SlaveID,
                                    ModuleName = foundedModule,
                                    isModuleAlive = true
                                };
                                _MSeriesBusChildList.Add(new MSeriesBusChild { ID = newGuid, Name = foundedModule, ModbusID = Convert.ToString(item.SlaveID), CurrentRTModel = tempModel });
                            }
                            else if (foundedModule == "GFAR-RM10" || foundedModule == "GFAR-RM11" || foundedModule == "GFAR-RM20" || foundedModule == "GFAR-RM21")
                            {
                                var tempModel = new Relay_Model
                                {
                                    ModbusID = item.SlaveID,
                                    ModuleName = foundedModule,
                                    isModuleAlive = true
                                };

                                _MSeriesBusChildList.Add(new MSeriesBusChild
                                {
                                    ID = newGuid,
                                    Name = foundedModule,
                                    ModbusID = Convert.ToString(item.SlaveID),
                                    CurrentRelayModel = tempModel
                                });
                            }
                        }

                        DiagramPaint();
                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();

                        // The splash opens before the Slave reload; the braces below only group
                        // the reload and its logging.
                        ShowSplashScreen(tempLangModel.Reloading);
                        // Update Module Name
                        {
                            // Reloads with ENUM_RelodType.Slave over RTU, rather than the All
                            // scope used in MS mode.
                            tempErrMsg = RTU_ModuleSettingsLoad(ENUM_RelodType.Slave);     // 重新讀取模組設定與更新圖控
                            if (!string.IsNullOrEmpty(tempErrMsg))
                            {
                                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, tempErrMsg);
                            }
                            else
                            {
                                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                            }
                        }
                    }

                    // Reached by every completed search whatever the mode, including modes with no
                    // branch above.
                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_28);

                    // 狀態欄清空
                    m_BarStatus.Visibility = BarItemVisibility.Never;
                    m_BarProgress.Visibility = BarItemVisibility.Never;
                    // The progress value is reset to 0 only by completed searches and firmware
                    // updates; the save paths leave it as it is.
                    m_BarProgress.EditValue = 0;

                    // Refresh runs last, after the reload, so it works from the settings just
                    // read.
                    ModuleSettingsRefresh();
                    return;
                }
            }
            else if(m_CurrentProcessTag == "Save" || m_CurrentProcessTag == "SaveAll" || m_CurrentProcessTag == "SingleModuleImport" || m_CurrentProcessTag == "AllModuleImport")
            {
                // Save, save-all and both imports share one branch per mode. Only MS mode takes
                // its reload scope from the tag. The other modes use a fixed scope or the module
                // name, and SLAVES_IO mode does not reload at all.
                if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)//MS Mode
                {
                    // A non-empty SaveErrorReason means the worker recorded at least one failure,
                    // and the error log and message box follow.
                    if (SaveErrorReason != string.Empty)
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);

                        var localMessage = m_LocalMessage_Model.MessageInfo_18;


                        // Reasons are split on '/'. For "A/B/" the parts are "A", "B" and "",
                        // three in all, so the numbered form below is used. For "A/" the two parts
                        // fall to the else branch, which shows only "A".
                        string[] errorMsg = SaveErrorReason.Split('/');

                        // Length - 1 counts the separators, so numbering begins at two or more '/'
                        // characters.
                        if (errorMsg.Length - 1 > 1) // 兩筆以上錯誤訊息
                        {
                            for (int i = 0; i < errorMsg.Length; i++)
                            {
                                // Numbers follow the part index, so an empty part still uses its
                                // number: "A//B" prints (1) A, a bare line, then (3) B.
                                if (errorMsg[i] != string.Empty)
                                {
                                    // 這邊的換行竟然不能直接退在方括號后面一次，似乎有些特別機制？
                                    localMessage += $"({i + 1}) " + errorMsg[i] + System.Environment.NewLine;
                                }
                                else
                                {
                                    localMessage += System.Environment.NewLine;
                                }
                            }
                        }
                        else
                        {

                            // With no separator the whole reason is errorMsg[0]; with a single
                            // trailing one, as in "A/", it is the text before it.
                            localMessage += errorMsg[0]; // 只有一行錯誤就直接秀給USER
                        }

                        // The exclamation box, titled with MessageInfo_6, comes before the
                        // Reloading splash is opened.
                        ShowMessageBox(localMessage, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    }
                    else
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                    }

                    // The splash is opened only after the save report and stays up through the
                    // reload that follows.
                    ShowSplashScreen(tempLangModel.Reloading); // 

                    var tempErrMsg2 = string.Empty;
                    // Update Module Name
                    if (m_CurrentProcessTag == "SaveAll" || m_CurrentProcessTag == "AllModuleImport")
                    {
                        // SaveAll and AllModuleImport reload every module over RTU; Save and
                        // SingleModuleImport reload only one.
                        tempErrMsg2 = RTU_ModuleSettingsLoad(ENUM_RelodType.All);    // 重新讀取模組設定與更新圖控
                    }
                    else
                    {
                        tempErrMsg2 = RTU_ModuleSettingsLoad(ENUM_RelodType.Single); // 重新讀取模組設定與更新圖控
                    }
                    

                    if (!string.IsNullOrEmpty(tempErrMsg2))
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, tempErrMsg2);
                    }
                    else
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                    }

                    // Canvas labels and the tree are refreshed after the reload, so both show the
                    // values just read back.
                    UpdateModbusIDLabelsOnCanvas(); // 更新SlaveModbusLabel
                    moduleTreeList.RefreshDataSource();
                    ModuleSettingsRefresh(); // 順便更新STL檔

                    // The trial notice follows only single-module saves and imports, and is chosen
                    // by substring of the online module name. GFAI, GFAO or GFAX use
                    // _hideTrialMsg1 with MessageInfo_76, GFRT uses _hideTrialMsg2 with
                    // MessageInfo_78, and any other name shows nothing.
                    if(m_CurrentProcessTag == "Save" || m_CurrentProcessTag =="SingleModuleImport")
                    {
                        if(FmMain.CurrentOnlineModuleName.Contains("GFAI") || FmMain.CurrentOnlineModuleName.Contains("GFAO") || FmMain.CurrentOnlineModuleName.Contains("GFAX"))
                        {
                            // The getter and setter lambdas read and write the _hideTrialMsg1
                            // field itself at call time rather than a copy. Both notices pass the
                            // key "AppMsg_TrialNotice" but keep separate fields.
                            ShowOkMsgWithDontShowAgain("AppMsg_TrialNotice",
                                                        () => _hideTrialMsg1,
                                                        v => _hideTrialMsg1 = v,
                                                        m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_76);
                        }
                        else if(FmMain.CurrentOnlineModuleName.Contains("GFRT"))
                        {
                            ShowOkMsgWithDontShowAgain("AppMsg_TrialNotice",
                                                        () => _hideTrialMsg2,
                                                        v => _hideTrialMsg2 = v,
                                                        m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_78);
                        }
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.GWRM01N_MODE)
                {
                    // Unlike MS mode, the reason is appended as one unsplit string, and the reload
                    // below is a Coupler reload for every tag.
                    if (SaveErrorReason != string.Empty)
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                        // MessageInfo_18 is prefixed directly to SaveErrorReason, so any '/'
                        // separators appear as they are.
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_18 + SaveErrorReason, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                    }

                    ShowSplashScreen(tempLangModel.Reloading);

                    // Update Module Name
                    var tempErrMsg2 = TCP_ModuleSettingsLoad(ENUM_RelodType.Coupler);     // 重新讀取模組設定與更新圖控

                    if (!string.IsNullOrEmpty(tempErrMsg2))
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, tempErrMsg2);
                    }
                    else
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                    }

                    // The splash closes here; no label, tree or settings refresh and no trial
                    // notice follow in this mode.
                    CloseSplashScreen();
                }
                else if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)//GWRM02N
                {
                    if (SaveErrorReason != string.Empty)
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                        // The splash is closed before the error box is built, and it is opened
                        // again after the box.
                        CloseSplashScreen();
                        var localMessage = m_LocalMessage_Model.MessageInfo_18;

                        string[] errorMsg = SaveErrorReason.Split('/');

                        // MS mode's rule picks the numbered form, but here every part is numbered,
                        // even an empty one: "A/B/" gives (1) A, (2) B and a "(3) " line with
                        // nothing after it.
                        if (errorMsg.Length - 1 > 1) // 兩筆以上錯誤訊息
                        {
                            for (int i = 0; i < errorMsg.Length; i++)
                            {

                                // 這邊的換行竟然不能直接退在方括號后面一次，似乎有些特別機制？
                                localMessage += $"({i + 1}) " + errorMsg[i] + "\r\n";

                            }
                        }
                        else
                        {

                            // With fewer than two separators only the text before the first one is
                            // shown, as in MS mode.
                            localMessage += errorMsg[0]; // 只有一行錯誤就直接秀給USER
                        }
                        ShowMessageBox(localMessage, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                    }

                    ShowSplashScreen(tempLangModel.Reloading);

                    // Update Module Name
                    var tempErrMsg2 = string.Empty;

                    // The scope depends on the online module name rather than the tag: a name
                    // containing "GFGW" reloads the coupler, and any other name a single module.
                    if (FmMain.CurrentOnlineModuleName.Contains("GFGW"))
                    {
                        tempErrMsg2 = TCP_ModuleSettingsLoad(ENUM_RelodType.Coupler);     // 重新讀取模組設定與更新圖控
                    }
                    else
                    {
                        tempErrMsg2 = TCP_ModuleSettingsLoad(ENUM_RelodType.Single);     // 重新讀取模組設定與更新圖控
                    }


                    if (!string.IsNullOrEmpty(tempErrMsg2))
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, tempErrMsg2);
                    }
                    else
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                    }
                    // Labels, tree and settings refresh follow the reload, and then comes the same
                    // trial notice rule as in MS mode.
                    UpdateModbusIDLabelsOnCanvas(); // 順便更新Node上的Label
                    moduleTreeList.RefreshDataSource();
                    ModuleSettingsRefresh(); // 順便更新STL檔

                    if(m_CurrentProcessTag == "Save" || m_CurrentProcessTag == "SingleModuleImport")
                    {
                        if(FmMain.CurrentOnlineModuleName.Contains("GFAI") || FmMain.CurrentOnlineModuleName.Contains("GFAO") || FmMain.CurrentOnlineModuleName.Contains("GFAX"))
                        {
                            ShowOkMsgWithDontShowAgain("AppMsg_TrialNotice",
                                                        () => _hideTrialMsg1,
                                                        v => _hideTrialMsg1 = v,
                                                        m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_76);
                        }
                        else if(FmMain.CurrentOnlineModuleName.Contains("GFRT"))
                        {
                            ShowOkMsgWithDontShowAgain("AppMsg_TrialNotice",
                                                        () => _hideTrialMsg2,
                                                        v => _hideTrialMsg2 = v,
                                                        m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_78);
                        }
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)//SLAVES BUS MODE
                {
                    // The reason is reported as one unsplit string, as in GWRM01N mode, and a
                    // single module is then reloaded over RTU whatever the tag.
                    if (SaveErrorReason != string.Empty)
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_18 + SaveErrorReason, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                    }


                    ShowSplashScreen(tempLangModel.Reloading);

                    // Update Module Name
                    var tempErrMsg2 = RTU_ModuleSettingsLoad(ENUM_RelodType.Single);     // 重新讀取模組設定與更新圖控

                    if (!string.IsNullOrEmpty(tempErrMsg2))
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, tempErrMsg2);
                    }
                    else
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                    }

                    // Here the splash is closed before the labels, tree and refresh, and the trial
                    // notice follows as in MS mode.
                    CloseSplashScreen();
                    UpdateModbusIDLabelsOnCanvas(); // 順便更新Node上的Label
                    moduleTreeList.RefreshDataSource();
                    ModuleSettingsRefresh(); // 順便更新STL檔

                    if (m_CurrentProcessTag == "Save" || m_CurrentProcessTag == "SingleModuleImport")
                    {
                        if (FmMain.CurrentOnlineModuleName.Contains("GFAI") || FmMain.CurrentOnlineModuleName.Contains("GFAO") || FmMain.CurrentOnlineModuleName.Contains("GFAX"))
                        {
                            ShowOkMsgWithDontShowAgain("AppMsg_TrialNotice",
                                                        () => _hideTrialMsg1,
                                                        v => _hideTrialMsg1 = v,
                                                        m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_76);
                        }
                        else if (FmMain.CurrentOnlineModuleName.Contains("GFRT"))
                        {
                            ShowOkMsgWithDontShowAgain("AppMsg_TrialNotice",
                                                        () => _hideTrialMsg2,
                                                        v => _hideTrialMsg2 = v,
                                                        m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_78);
                        }
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)//SLAVES IO MODE
                {
                    // On a failed save this mode returns right after the message, so no disconnect
                    // or final notice follows.
                    if (SaveErrorReason != string.Empty)
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_18 + SaveErrorReason, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    else
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                    }

                    // On success the splash closes and the device is disconnected before
                    // MessageInfo_47 is shown with an Information icon; no settings reload follows
                    // a save in this mode.
                    CloseSplashScreen();
                    DeviceDisConnect();

                    ShowMessageBox(m_LocalMessage_Model.MessageInfo_47, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            
            }
            else if (m_CurrentProcessTag == "FirmwareUpdate")
            {
                // Progress is reset and both status items hidden first, so every firmware path
                // below, early returns included, leaves the bar cleared.
                m_BarProgress.EditValue = 0;
                // 狀態欄清空
                m_BarStatus.Visibility = BarItemVisibility.Never;
                m_BarProgress.Visibility = BarItemVisibility.Never;

                // Both GWRM modes reload the coupler over TCP whether or not the job was
                // cancelled. The cancelled flag only changes the outcome when the reload returns
                // an empty string.
                if(FmMain.currentOnlineMode == OnlineMode.GWRM01N_MODE || FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                {
                    if (e.Cancelled)
                    {
                        var tempErrMsg1 = TCP_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                        // A non-empty reload message is shown after the update is logged as
                        // failed.
                        if (tempErrMsg1 != string.Empty)
                        {
                            CloseSplashScreen();
                            ModuleSettingsRefresh(); // 順便更新STL檔
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35);
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_43);
                            // These returns end the method without updating canvas labels or the
                            // tree.
                            ShowMessageBox(tempErrMsg1, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        else
                        {
                            // A cancelled update whose reload comes back empty logs
                            // PrintLogInfo_35 at ERROR level and shows MessageInfo_35 with a Hand
                            // icon.
                            CloseSplashScreen();
                            ModuleSettingsRefresh(); // 順便更新STL檔
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35);
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_35, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                    else
                    {
                        var tempErrMsg2 = TCP_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                        if (tempErrMsg2 != string.Empty)
                        {
                            CloseSplashScreen();
                            ModuleSettingsRefresh(); // 順便更新STL檔
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_12);
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_43);
                            ShowMessageBox(tempErrMsg2, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        else
                        {

                            // Only an uncancelled update with an empty reload result reports
                            // success, using the PrintLogInfo_12 log text as the message body.
                            CloseSplashScreen();
                            ModuleSettingsRefresh(); // 順便更新STL檔
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_12);
                            ShowMessageBox(m_LocalLog_Model.PrintLogInfo_12, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    
                }
                else if(FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)//SLAVES IO MODE
                {
                    // A cancelled update shows the error first, then closes the serial context,
                    // waits, and reopens RTU on the saved COM name at 115200 baud, one stop bit
                    // and no parity. No settings reload follows.
                    if (e.Cancelled)
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35);
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_35, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        ShowSplashScreen(tempLangModel.Rebooting); // 
                        m_ModbusCtx.GenDisConnCtxBySerialPort(); // 先關閉再開啟序列埠，否則會原地打轉
                        // Blocks this handler for 10 seconds under the Rebooting splash before the
                        // port is reopened.
                        System.Threading.Thread.Sleep(10000);
                        InitModbus_RTU(i_Designer.Properties.Settings.Default.MSeriesSimpleSlaveComName, 115200,
                           System.IO.Ports.StopBits.One,
                           System.IO.Ports.Parity.None);
                        CloseSplashScreen();
                        // The settings refresh runs even though nothing was reloaded on this
                        // cancelled path.
                        ModuleSettingsRefresh(); // 順便更新STL檔
                        return;
                    }
                    else
                    {
                        // An uncancelled update reopens RTU with the same settings without closing
                        // the context first, then reloads a single module.
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_12);

                        InitModbus_RTU(i_Designer.Properties.Settings.Default.MSeriesSimpleSlaveComName, 115200,
                           System.IO.Ports.StopBits.One,
                           System.IO.Ports.Parity.None);

                        ShowSplashScreen(tempLangModel.Reloading);
                        // Update Module Name
                        var tempErrMsg2 = RTU_ModuleSettingsLoad(ENUM_RelodType.Single);     // 重新讀取模組設定與更新圖控
                        // The reload message is logged as a warning when non-empty; the splash
                        // closes and the refresh runs either way.
                        if (!string.IsNullOrEmpty(tempErrMsg2))
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, tempErrMsg2);
                        }
                        else
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }
                        CloseSplashScreen();
                        ModuleSettingsRefresh(); // 順便更新STL檔
                        return;
                    }

                    
                }
                else
                {
                    // Any other mode, MS mode included, checks the update by reading the master
                    // checksum.
                    byte[] rxReg = m_MSeriesMSGeneral.Read_Master_CheckSum(0);
                    if (rxReg.Length == 0)
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35);
                        ShowMessageBox("(Operation error)" + m_LocalMessage_Model.MessageInfo_35, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // An empty array counts as a failed read: the error is shown with an
                        // "(Operation error)" prefix and the device is disconnected.
                        DeviceDisConnect();
                        return;
                    }

                    int[] checkSumAry = new int[2];
                    // Bytes are joined big-endian into two 16-bit words. The short cast
                    // sign-extends values of 0x8000 and above, and the & 0xFFFF below strips that
                    // again: bytes AB CD give (short)0xABCD = -21555, and -21555 & 0xFFFF =
                    // 0xABCD.
                    checkSumAry[0] = (short)((rxReg[0] << 8) + rxReg[1]);
                    checkSumAry[1] = (short)((rxReg[2] << 8) + rxReg[3]);

                    // The high word of fileChecksum must match the first register and the low word
                    // the second. For example, fileChecksum 0x1234ABCD matches the bytes 12 34 AB
                    // CD.
                    if ((uint)(fileChecksum >> 16) == (checkSumAry[0] & 0xFFFF) && (uint)(fileChecksum & 0xFFFF) == (checkSumAry[1] & 0xFFFF))
                    {
                        // A match clears IsMasterInitialVersion before Check_Master_CheckSum is
                        // called; the device is then disconnected and MessageInfo_4 is shown.
                        IsMasterInitialVersion = false;
                        m_MSeriesMSGeneral.Check_Master_CheckSum();
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_12);
                        DeviceDisConnect();
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_4, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // On a mismatch, while IsMasterInitialVersion is still set, the update is
                        // started again with NewestFirmwareFile instead of disconnecting. Once the
                        // flag has been cleared by a match, a mismatch disconnects with a
                        // "(CheckSum Error)" message.
                        if(IsMasterInitialVersion)
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35);
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_35, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            FirmwareUpdate(NewestFirmwareFile);
                        }
                        else
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35);
                            ShowMessageBox("(CheckSum Error)" + m_LocalMessage_Model.MessageInfo_35, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            DeviceDisConnect();
                            return;
                        }
                    }
                }
            }
        }
    }
}
