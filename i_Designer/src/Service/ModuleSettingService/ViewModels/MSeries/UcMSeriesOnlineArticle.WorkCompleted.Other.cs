/*
 * Finishes a background operation on the online module-settings control. It branches first on the
 * tag of the operation that ran (search, one of the save and import tags, or firmware update),
 * then on the global online mode. After a search it rebuilds the module list from the discovered
 * slave info where the mode needs it, repaints the diagram, refreshes the module tree and reloads
 * parameters over TCP or RTU. After a save or import it reports any collected save errors and
 * reloads the affected settings; after a firmware update it reloads, reconnects or compares a
 * checksum read back from the master with the file checksum. The paths read state left by the
 * worker and the rest of the class, and each reload returns error text whose null or empty value
 * counts as success.
 */
#pragma warning disable CA1416

using i_Designer.ENUMS;
using i_Designer.Enums;
using i_Designer.Extension;
using i_Designer.Forms;
using i_Designer.Helper;
using i_Designer.Models;
using i_Designer.Models.Mapping;
using i_Designer.Properties;
using i_Designer.Service.ModuleSettingService.Helper;
using i_Designer.Service.ModuleSettingService.Models;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using Fentavex.idesigner.Slave;
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    internal partial class UcMSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        #region 操作完成事件
        // 執行緒工作完畢，會執行此事件
        public void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Both flags are reset before any branch runs, so they are cleared for every tag and
            // every outcome, including a cancelled run and a tag that matches none of the branches
            // below.
            IsBackgroundWorking = false;
            IsModuleNull = true;

            // The tag set before the worker started picks the branch. It is compared by exact,
            // case-sensitive string equality, so an unknown tag gets only the flag reset above.
            if (m_CurrentProcessTag == "Search")
            {
                // A cancelled search is handled only in the gateway mode; in any other mode a
                // cancelled search leaves the bars, the splash screen and the module list as they
                // are.
                if (e.Cancelled)
                {
                    if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                    {
                        // The cancel is logged first, then the splash shows the rebooting text,
                        // which stays up through the wait below until it is switched to the
                        // reloading text.
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_40);
                        ShowSplashScreen(tempLangModel.Rebooting);

                        // The gateway settings come from the first bus entry, so the list must
                        // hold at least one entry that has a gateway model. A null first element
                        // in the mode or timeout array counts as 0, which never equals the checked
                        // values, so a missing reading always leads to the restore writes below.
                        int rs485Mode = _MSeriesBusChildList[0].CurrentGatewayModel.RS485Mode[0] ?? 0;
                        // 49152 equals 0xC000, the mode value written by the restore call below.
                        bool checkRS485Mode = (rs485Mode == 49152);
                        bool checkRS485Timeout = (_MSeriesBusChildList[0].CurrentGatewayModel.RS485Timeout[0] ?? 0) == 16;
                        
                        // The restore runs when either value differs. Mode 49152 with timeout 16
                        // skips it, while mode 49152 with timeout 20, or any other mode, runs it.
                        if (!(checkRS485Mode && checkRS485Timeout))
                        {
                            //復原網關Slave模式
                            InitModbus_TCP(Settings.Default.MSeriesDeviceIPAddress, 2502, 300, 1000);
                            // These writes go over the Modbus TCP link opened on the line above,
                            // to the saved device address on port 2502. The mode is set to 0xC000
                            // and the current timeout reading is passed back unchanged; the flash
                            // and network writes then follow in that order.
                            m_MSeriesGWGeneral.SetRS485ModeAndTimeout(0x00, 0xC000, _MSeriesBusChildList[0].CurrentGatewayModel.RS485Timeout[0], 0x0000);
                            m_MSeriesGWGeneral.SetFlash(0x00);
                            m_MSeriesGWGeneral.SetNetwork(0x00);
                        }

                        // Blocks the thread running this handler for 12 seconds (12000 ms) before
                        // the diagram and tree are redrawn and the coupler parameters are read
                        // back, whether or not the restore writes ran.
                        Thread.Sleep(12000);
                        //畫編輯區
                        DiagramPaint();
                        //刷新模組樹
                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();
                        // The splash switches to the reloading text while the coupler settings are
                        // read over TCP; a null or empty result means the load succeeded, and any
                        // other text is logged as a warning.
                        ShowSplashScreen(tempLangModel.Reloading);
                        //取得連線模組參數
                        string errReason = TCP_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                        if (!string.IsNullOrEmpty(errReason))
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, errReason);
                        }
                        else
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }

                        // Of all the paths in this handler, only this cancelled-search path calls
                        // EnableAllControl. Both bar items are hidden so no progress stays on
                        // screen after the cancel.
                        CloseSplashScreen();
                        EnableAllControl();
                        m_BarStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        m_BarProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    }
                }
                else
                {
                    // In the MS mode the module list is not rebuilt from the slave info; MS_Mode()
                    // runs first, and the diagram and tree are then redrawn from the list as that
                    // call leaves it.
                    if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
                    {
                        MS_Mode();

                        DiagramPaint();

                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();

                        //LoadParam
                        ShowSplashScreen(tempLangModel.Reloading);
                        // The RTU load with the All type reads settings for every module; its
                        // result follows the same rule as the other loads, with empty meaning
                        // success.
                        string errReason = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                        if (!string.IsNullOrEmpty(errReason))
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, errReason);
                        }
                        else
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                    {
                        // Keeps only the first entry, which becomes the parent of every rebuilt
                        // module. With three entries this removes indexes 1 and 2; with one entry
                        // the count is 0 and nothing is removed; an empty list gives a count of
                        // -1, for which RemoveRange throws.
                        _MSeriesBusChildList.RemoveRange(1, _MSeriesBusChildList.Count - 1);
                        // The ID of the kept entry is read once and set as ParentID on every new
                        // child in the loop.
                        string parentId = _MSeriesBusChildList[0].ID;

                        // Each discovered slave yields at most one child, added in the order of
                        // the slave info list. Slaves with the same slave ID are not merged, so
                        // each still gets its own child.
                        foreach (SlaveModuleInfo_Model slaveInfoModel in m_SlaveInfoList)
                        {
                            // A fresh GUID in N format (32 hex digits, no hyphens) gives each
                            // child a new unique ID on every search, so IDs from an earlier search
                            // are never reused.
                            string newId = Guid.NewGuid().ToString("N");
                            string moduleName = ModuleNameConvert(slaveInfoModel.Type);

                            // An empty converted name skips the slave. So does a name outside all
                            // five groups below, because the chain has no final else.
                            if (moduleName != string.Empty)
                            {
                                // The four digital names get a Digital_Model. The slave ID is kept
                                // as a number in the model and as a string on the child, and the
                                // module is marked alive.
                                if (moduleName == "GFDI-RM01N" || moduleName == "GFDI-RM02N" || moduleName == "GFDO-RM01N" || moduleName == "GFDO-RM02N")
                                {
                                    Digital_Model digitalDefaultModel = new Digital_Model()
                                    {
                                        ModbusID = slaveInfoModel.SlaveID,
                                        ModuleName = moduleName,
                                        isModuleAlive = true
                                    };

                                    // ParentID ties the child to the kept first entry, so the
                                    // module is listed under it.
                                    _MSeriesBusChildList.Add(new MSeriesBusChild()
                                    {
                                        ID = newId,
                                        ParentID = parentId,
                                        Name = moduleName,
                                        ModbusID = Convert.ToString(slaveInfoModel.SlaveID),
                                        CurrentDigitalModel = digitalDefaultModel
                                    });
                                }
                                else if (moduleName == "GFAI-RM10" || moduleName == "GFAO-RM10" || moduleName == "GFAX-RM10" || moduleName == "GFAI-RM10N")
                                {
                                    // This four-name analog group and the twelve-name group below
                                    // build identical entries, each holding an Analog_Model with
                                    // the same three values.
                                    Analog_Model analogDefaultModel = new Analog_Model()
                                    {
                                        ModbusID = slaveInfoModel.SlaveID,
                                        ModuleName = moduleName,
                                        isModuleAlive = true
                                    };

                                    _MSeriesBusChildList.Add(new MSeriesBusChild()
                                    {
                                        ID = newId,
                                        ParentID = parentId,
                                        Name = moduleName,
                                        ModbusID = Convert.ToString(slaveInfoModel.SlaveID),
                                        CurrentAnalogModel = analogDefaultModel
                                    });
                                }
                                else if (moduleName == "GFAI-RM11" || moduleName == "GFAO-RM11" || moduleName == "GFAX-RM11" || moduleName == "GFAI-RM11N"
                                        || moduleName == "GFAI-RM20" || moduleName == "GFAO-RM20" || moduleName == "GFAX-RM20" || moduleName == "GFAI-RM20N"
                                        || moduleName == "GFAI-RM21" || moduleName == "GFAO-RM21" || moduleName == "GFAX-RM21" || moduleName == "GFAI-RM21N")
                                {
                                    Analog_Model analogDefaultModel = new Analog_Model()
                                    {
                                        ModbusID = slaveInfoModel.SlaveID,
                                        ModuleName = moduleName,
                                        isModuleAlive = true
                                    };

                                    _MSeriesBusChildList.Add(new MSeriesBusChild()
                                    {
                                        ID = newId,
                                        ParentID = parentId,
                                        Name = moduleName,
                                        ModbusID = Convert.ToString(slaveInfoModel.SlaveID),
                                        CurrentAnalogModel = analogDefaultModel
                                    });
                                }
                                else if (moduleName == "GFRT-RM01")
                                {
                                    // The single RT name gets an RT_Model, the only model set on
                                    // its child.
                                    RT_Model RTDefaultModel = new RT_Model()
                                    {
                                        ModbusID = slaveInfoModel.SlaveID,
                                        ModuleName = moduleName,
                                        isModuleAlive = true
                                    };

                                    _MSeriesBusChildList.Add(new MSeriesBusChild()
                                    {
                                        ID = newId,
                                        ParentID = parentId,
                                        Name = moduleName,
                                        ModbusID = Convert.ToString(slaveInfoModel.SlaveID),
                                        CurrentRTModel = RTDefaultModel
                                    });
                                }
                                else if (moduleName == "GFAR-RM10" || moduleName == "GFAR-RM11" || moduleName == "GFAR-RM20" || moduleName == "GFAR-RM21")
                                {
                                    // The four relay names get a Relay_Model. Each child built
                                    // here carries exactly one of the four model kinds; the
                                    // initializer leaves the other model properties unset.
                                    Relay_Model RelayDefaultModel = new Relay_Model()
                                    {
                                        ModbusID = slaveInfoModel.SlaveID,
                                        ModuleName = moduleName,
                                        isModuleAlive = true
                                    };
                                    _MSeriesBusChildList.Add(new MSeriesBusChild()
                                    {
                                        ID = newId,
                                        ParentID = parentId,
                                        Name = moduleName,
                                        ModbusID = Convert.ToString(slaveInfoModel.SlaveID),
                                        CurrentRelayModel = RelayDefaultModel
                                    });
                                }

                            }
                        }

                        // Drawing and the tree refresh come after the rebuild, so both are done on
                        // the list that now holds the new children, and the TCP load of type All
                        // follows them.
                        DiagramPaint();

                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();

                        //LoadParam
                        ShowSplashScreen(tempLangModel.Reloading);
                        string errReason = TCP_ModuleSettingsLoad(ENUM_RelodType.All);
                        if (!string.IsNullOrEmpty(errReason))
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, errReason);
                        }
                        else
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }

                        // The gateway path closes the splash itself once the load has returned.
                        CloseSplashScreen();
                    }
                    else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)
                    {
                        // The slave-bus search starts from empty lists, clearing the backup list
                        // too, so no entry from earlier results survives into the rebuilt list.
                        _MSeriesBusChildList.Clear();
                        _MSeriesBusChildList_Backup.Clear();

                        foreach (SlaveModuleInfo_Model slaveInfoModel in m_SlaveInfoList)
                        {
                            string newId = Guid.NewGuid().ToString("N");
                            string moduleName = ModuleNameConvert(slaveInfoModel.Type);

                            if (moduleName != string.Empty)
                            {
                                if (moduleName == "GFDI-RM01N" || moduleName == "GFDI-RM02N" || moduleName == "GFDO-RM01N" || moduleName == "GFDO-RM02N")
                                {
                                    Digital_Model digitalDefaultModel = new Digital_Model()
                                    {
                                        ModbusID = slaveInfoModel.SlaveID,
                                        ModuleName = moduleName,
                                        isModuleAlive = true
                                    };

                                    // Unlike the gateway branch, ParentID is not set here, so no
                                    // child is linked to a parent entry. The name groups and the
                                    // model kinds otherwise match that branch.
                                    _MSeriesBusChildList.Add(new MSeriesBusChild()
                                    {
                                        ID = newId,
                                        Name = moduleName,
                                        ModbusID = Convert.ToString(slaveInfoModel.SlaveID),
                                        CurrentDigitalModel = digitalDefaultModel
                                    });
                                }
                                else if (moduleName == "GFAI-RM10" || moduleName == "GFAO-RM10" || moduleName == "GFAX-RM10" || moduleName == "GFAI-RM10N")
                                {
                                    Analog_Model analogDefaultModel = new Analog_Model()
                                    {
                                        ModbusID = slaveInfoModel.SlaveID,
                                        ModuleName = moduleName,
                                        isModuleAlive = true
                                    };

                                    _MSeriesBusChildList.Add(new MSeriesBusChild()
                                    {
                                        ID = newId,
                                        Name = moduleName,
                                        ModbusID = Convert.ToString(slaveInfoModel.SlaveID),
                                        CurrentAnalogModel = analogDefaultModel
                                    });
                                }
                                else if (moduleName == "GFAI-RM11" || moduleName == "GFAO-RM11" || moduleName == "GFAX-RM11" || moduleName == "GFAI-RM11N"
                                    || moduleName == "GFAI-RM20" || moduleName == "GFAO-RM20" || moduleName == "GFAX-RM20" || moduleName == "GFAI-RM20N"
                                    || moduleName == "GFAI-RM21" || moduleName == "GFAO-RM21" || moduleName == "GFAX-RM21" || moduleName == "GFAI-RM21N")
                                {
                                    Analog_Model analogDefaultModel = new Analog_Model()
                                    {
                                        ModbusID = slaveInfoModel.SlaveID,
                                        ModuleName = moduleName,
                                        isModuleAlive = true
                                    };

                                    _MSeriesBusChildList.Add(new MSeriesBusChild()
                                    {
                                        ID = newId,
                                        Name = moduleName,
                                        ModbusID = Convert.ToString(slaveInfoModel.SlaveID),
                                        CurrentAnalogModel = analogDefaultModel
                                    });
                                }
                                else if (moduleName == "GFRT-RM01")
                                {
                                    RT_Model RTDefaultModel = new RT_Model()
                                    {
                                        ModbusID = slaveInfoModel.SlaveID,
                                        ModuleName = moduleName,
                                        isModuleAlive = true
                                    };

                                    _MSeriesBusChildList.Add(new MSeriesBusChild()
                                    {
                                        ID = newId,
                                        Name = moduleName,
                                        ModbusID = Convert.ToString(slaveInfoModel.SlaveID),
                                        CurrentRTModel = RTDefaultModel
                                    });
                                }
                                else if (moduleName == "GFAR-RM10" || moduleName == "GFAR-RM11" || moduleName == "GFAR-RM20" || moduleName == "GFAR-RM21")
                                {
                                    Relay_Model RelayDefaultModel = new Relay_Model()
                                    {
                                        ModbusID = slaveInfoModel.SlaveID,
                                        ModuleName = moduleName,
                                        isModuleAlive = true
                                    };
                                    _MSeriesBusChildList.Add(new MSeriesBusChild()
                                    {
                                        ID = newId,
                                        Name = moduleName,
                                        ModbusID = Convert.ToString(slaveInfoModel.SlaveID),
                                        CurrentRelayModel = RelayDefaultModel
                                    });
                                }

                            }
                        }

                        DiagramPaint();

                        moduleTreeList.RefreshDataSource();
                        moduleTreeList.ExpandAll();

                        //LoadParam
                        ShowSplashScreen(tempLangModel.Reloading);
                        // In this mode the RTU load uses the Slave reload type.
                        string errReason = RTU_ModuleSettingsLoad(ENUM_RelodType.Slave);
                        if (!string.IsNullOrEmpty(errReason))
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, errReason);
                        }
                        else
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }
                    }

                    // Reached after every non-cancelled search, whatever the mode, including a
                    // mode that none of the branches above matched. The progress value is reset to
                    // 0 so the bar starts empty the next time it is shown.
                    PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_28);
                    m_BarStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    m_BarProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    m_BarProgress.EditValue = 0;

                    ModuleSettingsRefresh();
                }
            }
            else if (m_CurrentProcessTag == "Save" || m_CurrentProcessTag == "SaveAll" || m_CurrentProcessTag == "SingleModuleImport" || m_CurrentProcessTag == "AllModuleImport")
            {
                // Save, SaveAll and both import tags share this branch; the online mode then
                // decides how the errors are shown and which reload type is used.
                if (FmMain.currentOnlineMode == OnlineMode.MS_MODE)
                {
                    //有資料儲存失敗
                    if (SaveErrorReason != string.Empty)
                    {
                        // A non-empty SaveErrorReason means at least one write failed; its text is
                        // read as reasons separated by slashes.
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);

                        string saveErrReasonList = m_LocalMessage_Model.MessageInfo_18;
                        StringBuilder currReason = new StringBuilder(saveErrReasonList);
                        // The reasons are numbered only when the split gives at least three
                        // pieces, that is two or more slashes. For example 'a/b/' gives a, b and
                        // an empty piece, shown as (1) a, (2) b and a bare line; 'a/b' gives two
                        // pieces, so only a is appended and b is not shown.
                        string[] saveErrReason = SaveErrorReason.Split('/');
                        if (saveErrReason.Length - 1 > 1)
                        {
                            for (int i = 0; i < saveErrReason.Length; i++)
                            {
                                // An empty piece still uses up a number. For 'a//b' the pieces are
                                // a, empty and b, giving (1) a, a blank line and (3) b.
                                if (saveErrReason[i] != string.Empty)
                                {
                                    currReason.Append("(" + (i + 1) + ") " + saveErrReason[i] + Environment.NewLine);
                                }
                                else
                                {
                                    currReason.Append(Environment.NewLine);
                                }
                            }
                        }
                        else
                        {
                            // With fewer than three pieces only the first piece follows the header
                            // text.
                            currReason.Append(saveErrReason[0]);
                        }

                        ShowMessageBox(currReason.ToString(), m_LocalMessage_Model.MessageInfo_6, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    else//資料儲存成功
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                    }

                    // The splash and the reload run after both a failed and a successful save, so
                    // the module settings are read back in either case.
                    ShowSplashScreen(tempLangModel.Reloading);

                    string errReason = string.Empty;

                    // SaveAll and AllModuleImport reload every module; Save and SingleModuleImport
                    // reload only the single module.
                    if (m_CurrentProcessTag == "SaveAll" || m_CurrentProcessTag == "AllModuleImport")
                    {
                        errReason = RTU_ModuleSettingsLoad(ENUM_RelodType.All);
                    }
                    else
                    {
                        errReason = RTU_ModuleSettingsLoad(ENUM_RelodType.Single);
                    }

                    //未取得設定完成之模組參數
                    if (!string.IsNullOrEmpty(errReason))
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, errReason);
                    }
                    else
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                    }

                    // Canvas labels, the tree and the settings view are refreshed after the reload
                    // has returned, whether it succeeded or not.
                    UpdateModbusIDLabelsOnCanvas();

                    //刷新模組樹
                    moduleTreeList.RefreshDataSource();

                    ModuleSettingsRefresh();

                    //MS mode，GFAI-RM、GFAO-RM、GFAX-RM、GFRT-RM在OFF動作後，會有3V訊號飄動的問題，因此加入提醒
                    if (m_CurrentProcessTag == "Save" || m_CurrentProcessTag == "SingleModuleImport")
                    {
                        if (FmMain.CurrentOnlineModuleName.Contains("GFAI") || FmMain.CurrentOnlineModuleName.Contains("GFAO") ||
                           FmMain.CurrentOnlineModuleName.Contains("GFAX"))
                        {
                            ShowOkMsgWithDontShowAgain("AppMsg_TrialNotice", () => _hideTrialMsg1, v => _hideTrialMsg1 = v, headerText: m_LocalMessage_Model.MessageInfo_9, text: m_LocalMessage_Model.MessageInfo_76);
                        }
                        else if (FmMain.CurrentOnlineModuleName.Contains("GFRT"))
                        {
                            ShowOkMsgWithDontShowAgain("AppMsg_TrialNotice", () => _hideTrialMsg2, v => _hideTrialMsg2 = v, headerText: m_LocalMessage_Model.MessageInfo_9, text: m_LocalMessage_Model.MessageInfo_78);
                        }
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.MODBUS_TCP)
                {
                    // In MODBUS_TCP mode SaveErrorReason is appended to the header as one block,
                    // without splitting or numbering, and the coupler settings are reloaded
                    // whatever the tag.
                    if (FmMain.currentOnlineMode == OnlineMode.MODBUS_TCP)
                    {
                        //有資料儲存失敗
                        if (SaveErrorReason != string.Empty)
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                            ShowMessageBox((m_LocalMessage_Model.MessageInfo_18 + SaveErrorReason), m_LocalMessage_Model.MessageInfo_6, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        else//資料儲存成功
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                        }

                        ShowSplashScreen(tempLangModel.Reloading);

                        // The TCP load always uses the Coupler type here, even after a
                        // single-module save or import.
                        string errReason = TCP_ModuleSettingsLoad(ENUM_RelodType.Coupler);

                        //未取得設定完成之模組參數
                        if (!string.IsNullOrEmpty(errReason))
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, errReason);
                        }
                        else
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }

                        CloseSplashScreen();
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                {
                    if (FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                    {
                        //有資料儲存失敗
                        if (SaveErrorReason != string.Empty)
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                            // In the gateway mode the splash is closed before the error box
                            // appears.
                            CloseSplashScreen();

                            string saveErrReasonList = m_LocalMessage_Model.MessageInfo_18;
                            StringBuilder currReason = new StringBuilder(saveErrReasonList);
                            string[] saveErrReason = SaveErrorReason.Split('/');
                            if (saveErrReason.Length - 1 > 1)
                            {
                                for (int i = 0; i < saveErrReason.Length; i++)
                                {
                                    // Unlike the MS branch, empty pieces also get a number here:
                                    // 'a//b' gives (1) a, (2) with nothing after it, and (3) b.
                                    currReason.Append("(" + (i + 1) + ") " + saveErrReason[i] + Environment.NewLine);
                                }
                            }
                            else
                            {
                                currReason.Append(saveErrReason[0]);
                            }

                            ShowMessageBox(currReason.ToString(), m_LocalMessage_Model.MessageInfo_6, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        else//資料儲存成功
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                        }

                        ShowSplashScreen(tempLangModel.Reloading);

                        string errReason = string.Empty;

                        // A current module name containing the prefix tested here reloads the
                        // coupler settings; any other name reloads only the single module.
                        if (FmMain.CurrentOnlineModuleName.Contains("GFGW"))
                        {
                            errReason = TCP_ModuleSettingsLoad(ENUM_RelodType.Coupler);
                        }
                        else
                        {
                            errReason = TCP_ModuleSettingsLoad(ENUM_RelodType.Single);
                        }

                        //未取得設定完成之模組參數
                        if (!string.IsNullOrEmpty(errReason))
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, errReason);
                        }
                        else
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }

                        // The refresh order after the reload matches the MS branch: canvas labels,
                        // then the tree, then the settings view.
                        UpdateModbusIDLabelsOnCanvas();

                        //刷新模組樹
                        moduleTreeList.RefreshDataSource();

                        ModuleSettingsRefresh();

                        //MS mode，GFAI-RM、GFAO-RM、GFAX-RM、GFRT-RM在OFF動作後，會有3V訊號飄動的問題，因此加入提醒
                        if (m_CurrentProcessTag == "Save" || m_CurrentProcessTag == "SingleModuleImport")
                        {
                            if (FmMain.CurrentOnlineModuleName.Contains("GFAI") || FmMain.CurrentOnlineModuleName.Contains("GFAO") ||
                           FmMain.CurrentOnlineModuleName.Contains("GFAX"))
                            {
                                ShowOkMsgWithDontShowAgain("AppMsg_TrialNotice", () => _hideTrialMsg1, v => _hideTrialMsg1 = v, headerText: m_LocalMessage_Model.MessageInfo_9, text: m_LocalMessage_Model.MessageInfo_76);
                            }
                            else if (FmMain.CurrentOnlineModuleName.Contains("GFRT"))
                            {
                                ShowOkMsgWithDontShowAgain("AppMsg_TrialNotice", () => _hideTrialMsg2, v => _hideTrialMsg2 = v, headerText: m_LocalMessage_Model.MessageInfo_9, text: m_LocalMessage_Model.MessageInfo_78);
                            }
                        }
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)
                {
                    // The slave-bus save reloads only the single module over RTU whatever the tag,
                    // and it closes the splash before the canvas and the tree are refreshed.
                    if (FmMain.currentOnlineMode == OnlineMode.SLAVES_BUS_MODE)
                    {
                        //有資料儲存失敗
                        if (SaveErrorReason != string.Empty)
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                            // As in MODBUS_TCP mode, the reasons are shown as one block after the
                            // header, without splitting.
                            ShowMessageBox((m_LocalMessage_Model.MessageInfo_18 + SaveErrorReason), m_LocalMessage_Model.MessageInfo_6, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        else//資料儲存成功
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                        }

                        ShowSplashScreen(tempLangModel.Reloading);

                        string errReason = RTU_ModuleSettingsLoad(ENUM_RelodType.Single);

                        //未取得設定完成之模組參數
                        if (!string.IsNullOrEmpty(errReason))
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, errReason);
                        }
                        else
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }

                        CloseSplashScreen();

                        UpdateModbusIDLabelsOnCanvas();

                        //刷新模組樹
                        moduleTreeList.RefreshDataSource();

                        ModuleSettingsRefresh();

                        //MS mode，GFAI-RM、GFAO-RM、GFAX-RM、GFRT-RM在OFF動作後，會有3V訊號飄動的問題，因此加入提醒
                        if (m_CurrentProcessTag == "Save" || m_CurrentProcessTag == "SingleModuleImport")
                        {
                            if (FmMain.CurrentOnlineModuleName.Contains("GFAI") || FmMain.CurrentOnlineModuleName.Contains("GFAO") ||
                           FmMain.CurrentOnlineModuleName.Contains("GFAX"))
                            {
                                ShowOkMsgWithDontShowAgain("AppMsg_TrialNotice", () => _hideTrialMsg1, v => _hideTrialMsg1 = v, headerText: m_LocalMessage_Model.MessageInfo_9, text: m_LocalMessage_Model.MessageInfo_76);
                            }
                            else if (FmMain.CurrentOnlineModuleName.Contains("GFRT"))
                            {
                                ShowOkMsgWithDontShowAgain("AppMsg_TrialNotice", () => _hideTrialMsg2, v => _hideTrialMsg2 = v, headerText: m_LocalMessage_Model.MessageInfo_9, text: m_LocalMessage_Model.MessageInfo_78);
                            }
                        }
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)
                {
                    // In the single-slave IO mode nothing is reloaded. A failed save only logs and
                    // shows the reasons, while a successful save closes the splash, disconnects
                    // the device and then shows an information message.
                    if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)
                    {
                        //有資料儲存失敗
                        if (SaveErrorReason != string.Empty)
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_30);
                            ShowMessageBox((m_LocalMessage_Model.MessageInfo_18 + SaveErrorReason), m_LocalMessage_Model.MessageInfo_6, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        else//資料儲存成功
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_13);
                            CloseSplashScreen();

                            DeviceDisConnect();

                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_47, m_LocalMessage_Model.MessageInfo_9, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                    }
                }

            }
            else if (m_CurrentProcessTag == "FirmwareUpdate")
            {
                // The progress bar is emptied and hidden for every mode before the outcome of the
                // update is checked.
                m_BarProgress.EditValue = 0;
                m_BarStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                m_BarProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                //MODBUS_TCP / GWRM02N_MODE
                if (FmMain.currentOnlineMode == OnlineMode.MODBUS_TCP || FmMain.currentOnlineMode == OnlineMode.GWRM02N_MODE)
                {
                    if (e.Cancelled)
                    {
                        // This result is compared with string.Empty rather than passed to
                        // IsNullOrEmpty, so a null result also takes the error branch.
                        string errReason = TCP_ModuleSettingsLoad(ENUM_RelodType.Coupler);

                        //未取得設定完成之模組參數
                        if (errReason != string.Empty)
                        {
                            // With a load error after a cancel, the failed update and the load
                            // problem are both logged and the load error text is shown as a
                            // warning; the return then ends the handler.
                            CloseSplashScreen();
                            ModuleSettingsRefresh();
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35);
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_43);
                            ShowMessageBox(errReason, m_LocalMessage_Model.MessageInfo_6, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            return;
                        }
                        else
                        {
                            // Without a load error the cancel is still reported as a failed
                            // update, shown in an error box.
                            CloseSplashScreen();
                            ModuleSettingsRefresh();
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35);
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_35, m_LocalMessage_Model.MessageInfo_6, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // A completed update is logged as a success either way. A load error adds
                        // a second log entry and a warning box with its text; otherwise the
                        // success text itself is shown as an information box.
                        string errReason = TCP_ModuleSettingsLoad(ENUM_RelodType.Coupler);

                        //未取得設定完成之模組參數
                        if (errReason != string.Empty)
                        {
                            CloseSplashScreen();
                            ModuleSettingsRefresh();
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_12);
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_43);
                            ShowMessageBox(errReason, m_LocalMessage_Model.MessageInfo_6, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        else
                        {
                            CloseSplashScreen();
                            ModuleSettingsRefresh();
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_12);
                            ShowMessageBox(m_LocalLog_Model.PrintLogInfo_12, m_LocalMessage_Model.MessageInfo_9, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                    }
                }
                else if (FmMain.currentOnlineMode == OnlineMode.SLAVES_IO_MODE)
                {
                    // A cancelled update in the single-slave IO mode logs and shows the failure,
                    // then drops the serial link and waits 10 seconds (10000 ms) with the
                    // rebooting text shown. It reopens the link with the saved port name at 115200
                    // baud, one stop bit and no parity, and does not reload any settings.
                    if (e.Cancelled)
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35);
                        ShowMessageBox(m_LocalMessage_Model.MessageInfo_35, m_LocalMessage_Model.MessageInfo_6, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        ShowSplashScreen(tempLangModel.Rebooting);
                        m_ModbusCtx.GenDisConnCtxBySerialPort();
                        Thread.Sleep(10000);
                        InitModbus_RTU(Settings.Default.MSeriesSimpleSlaveComName, 115200, System.IO.Ports.StopBits.One, System.IO.Ports.Parity.None);
                        CloseSplashScreen();
                        ModuleSettingsRefresh();
                    }
                    else
                    {
                        // A completed update reopens the same serial link first, and only then
                        // shows the reloading splash and reads the single module back over RTU.
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_12);
                        InitModbus_RTU(Settings.Default.MSeriesSimpleSlaveComName, 115200, System.IO.Ports.StopBits.One, System.IO.Ports.Parity.None);
                        ShowSplashScreen(tempLangModel.Reloading);
                        string errReason = RTU_ModuleSettingsLoad(ENUM_RelodType.Single);

                        //未取得設定完成之模組參數
                        if (!string.IsNullOrEmpty(errReason))
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.WARNING, errReason);
                        }
                        else
                        {
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_42);
                        }

                        CloseSplashScreen();
                        ModuleSettingsRefresh();
                    }
                }
                else
                {
                    // Every other mode checks the update by reading back the master checksum; an
                    // empty reply is reported as an operation error and ends with a disconnect.
                    byte[] checkMasterArray = m_MSeriesMSGeneral.Read_Master_CheckSum(0x0000);

                    if (checkMasterArray.Length == 0)
                    {
                        PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35);
                        // The fixed prefix marks the empty-reply case in the message, apart from
                        // the checksum prefix used for a mismatch further down.
                        ShowMessageBox("(Operation error)" + m_LocalMessage_Model.MessageInfo_35, m_LocalMessage_Model.MessageInfo_9, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        DeviceDisConnect();
                    }
                    else
                    {
                        int[] checkMasterData = new int[2];
                        // Each pair of bytes is joined high byte first into a 16-bit word. The
                        // Int16 cast sign-extends words from 0x8000 up: bytes 0x9A and 0x01 give
                        // 0x9A01, stored as -26111, and the & 0xffff below turns it back into
                        // 39425. Indexes 0 to 3 are read, so a non-empty reply must hold at least
                        // four bytes.
                        checkMasterData[0] = (Int16)((checkMasterArray[0] << 8) + checkMasterArray[1]);
                        checkMasterData[1] = (Int16)((checkMasterArray[2] << 8) + checkMasterArray[3]);

                        // The file checksum is split into its upper and lower 16 bits and compared
                        // word by word. With a checksum of 0x12345678 the reply must be 0x12,
                        // 0x34, 0x56, 0x78: 0x1234 matches the first word and 0x5678 the second,
                        // and any other bytes fail.
                        if (((long)(ulong)(fileChecksum >> 16) == (checkMasterData[0] & 0xffff)) && ((long)(ulong)(fileChecksum & 0xffff) == (checkMasterData[1] & 0xffff)))
                        {
                            // On a match the initial-version flag is cleared before
                            // Check_Master_CheckSum is called; success is then logged, the device
                            // is disconnected and the success message is shown.
                            IsMasterInitialVersion = false;
                            m_MSeriesMSGeneral.Check_Master_CheckSum();
                            PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.INFO, m_LocalLog_Model.PrintLogInfo_12);
                            DeviceDisConnect();
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_4, m_LocalMessage_Model.MessageInfo_9, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                        else
                        {
                            // On a mismatch the flag picks the path. While it is still set, the
                            // error is shown and FirmwareUpdate is called again with
                            // NewestFirmwareFile, with no disconnect. Once it has been cleared,
                            // the mismatch is shown as a checksum error and the device is
                            // disconnected.
                            if (IsMasterInitialVersion)
                            {
                                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35);
                                ShowMessageBox(m_LocalMessage_Model.MessageInfo_35, m_LocalMessage_Model.MessageInfo_9, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                FirmwareUpdate(NewestFirmwareFile);
                            }
                            else
                            {
                                PrintLog(i_Designer.ENUMS.PrintLog.LogLevel.ERROR, m_LocalLog_Model.PrintLogInfo_35);
                                ShowMessageBox("(CheckSum Error)" + m_LocalMessage_Model.MessageInfo_35, m_LocalMessage_Model.MessageInfo_9, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                DeviceDisConnect();
                            }
                        }
                    }
                }

            }
        }
        #endregion
    }
}
