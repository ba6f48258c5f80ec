/*
 * Handles the ribbon commands for project files and module settings: creating, opening, saving and
 * saving-as offline projects, importing and exporting online module settings, and downloading
 * modules. Each handler first calls Validate, then switches on CurrentFeature to reach the
 * matching series article (M, C, Nemo or GX), and it shows a notice when no feature is active.
 * Opening reads JSON text through OpenProject and hands it to the article's IniModuleList or
 * AllModuleSettingsImport. Saving goes through SaveProject or SaveAsProject, where SaveAsProject
 * serializes the first bus's child module list into a .proj file. Successful opens and saves clear
 * IsChangeValue and refresh the title, and new and open go ahead only when OfflineChangeConfirm
 * returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using System.IO;
using i_Designer.Service.ModuleSettingService.ViewModels;
using i_Designer.Service.ModuleSettingService.ViewModels.MSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.CSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.GXSeries;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;
using i_Designer.ENUMS;
using i_Designer.ViewModels.OnlineModuleSetting;

namespace i_Designer
{
    public partial class FmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Imports a whole set of online module settings from a file into the article of the active
        /// online feature. Features without a case here leave the switch with no action.
        /// </summary>
        private void btn_OnlineAllModuleSettingsImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Form.Validate runs validation on the focused control first, so an edit still in
            // progress is committed before any feature state is read.
            Validate();
            string jsonStr = string.Empty;
            // A None feature only shows the notice, and nothing is read from disk.
            switch (CurrentFeature)
            {
                case Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case Feature_ENUM.MSeriesOnlineSetting:
                    // Only the M series shows this notice before the file dialog. The getter and
                    // setter lambdas let the helper read and store the "don't show again" choice
                    // in _hideTrialMsg3, so once the user ticks it the notice is skipped on later
                    // imports.
                    ShowOkMsgWithDontShowAgain("AppMsg_ImportNotice", () => _hideTrialMsg3, v => _hideTrialMsg3 = v,
                        m_LocalMessage_Model.MessageInfo_9, m_LocalMessage_Model.MessageInfo_51);
                    // OpenProject yields an empty string when nothing was loaded, and the import
                    // is skipped in that case.
                    jsonStr = OpenProject(false, true);
                    if (jsonStr != string.Empty)
                    {
                        m_MSeriesOnlineArticle.AllModuleSettingsImport(jsonStr);
                    }
                    break;
                case Feature_ENUM.CSeriesOnlineSetting:
                    jsonStr = OpenProject(false, true);
                    if (jsonStr != string.Empty)
                    {
                        m_CSeriesOnlineArticle.AllModuleSettingsImport(jsonStr);
                    }
                    break;
                case Feature_ENUM.GXSeriesOnlineSetting:
                    jsonStr = OpenProject(false, true);
                    if (jsonStr != string.Empty)
                    {
                        m_GXSeriesOnlineArticle.AllModuleSettingsImport(jsonStr);
                    }
                    break;
            }
        }

        /// <summary>
        /// Exports the settings of a single module of the active online feature by calling
        /// SaveProject(true). The all-modules export below differs only in passing false.
        /// </summary>
        private void btn_OnlineSingleModuleSettingExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            Validate();
            switch (CurrentFeature)
            {
                case Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case Feature_ENUM.MSeriesOnlineSetting:
                    // The INFO line is written to the article's log only when SaveProject reports
                    // success, so a cancelled or failed save leaves the log unchanged.
                    if (SaveProject(true))
                    {
                        m_MSeriesOnlineArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                    }
                    break;
                case Feature_ENUM.CSeriesOnlineSetting:
                    if (SaveProject(true))
                    {
                        m_CSeriesOnlineArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                    }
                    break;


                case Feature_ENUM.NemoSeriesOnlineSetting:
                    if (SaveProject(true))
                    {
                        m_NemoSeriesOnlineArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                    }
                    break;
                case Feature_ENUM.GXSeriesOnlineSetting:
                    if (SaveProject(true))
                    {
                        m_GXSeriesOnlineArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Exports all module settings of the active online feature. SaveProject is called with
        /// false, and the result is logged to that feature's article.
        /// </summary>
        private void btn_OnlineAllModuleSettingsExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            Validate();
            switch (CurrentFeature)
            {
                case Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case Feature_ENUM.MSeriesOnlineSetting:
                    if (SaveProject(false))
                    {
                        m_MSeriesOnlineArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                    }
                    break;
                case Feature_ENUM.CSeriesOnlineSetting:

                    if (SaveProject(false))
                    {
                        m_CSeriesOnlineArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                    }
                    break;
                case Feature_ENUM.NemoSeriesOnlineSetting:
                    if (SaveProject(false))
                    {
                        m_NemoSeriesOnlineArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                    }
                    break;
                case Feature_ENUM.GXSeriesOnlineSetting:
                    if (SaveProject(false))
                    {
                        m_GXSeriesOnlineArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                    }
                    
                    break;
            }
        }

        private void barButtonItem9_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        #region 離線功能(new、open、save、saveAs)
        /// <summary>
        /// Starts an empty offline project for the active project-setting feature, after checking
        /// that a feature is selected and that OfflineChangeConfirm allows it.
        /// </summary>
        private void Btn_NewProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            Validate();
            if (CurrentFeature == Feature_ENUM.None)
            {
                XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // This confirmation comes before NewProject, so when it returns false the current
            // modules are never cleared.
            if (!OfflineChangeConfirm()) { return; }

            // NewProject
            NewProject(CurrentFeature);
            
            // Writes the "new project" log line to the article that was just reset. Features other
            // than the four project settings write nothing.
            switch (CurrentFeature)
            {
                case Feature_ENUM.MSeriesProjectSetting:
                    m_MSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_15); //DesignerHub - 新專案
                    break;
                case Feature_ENUM.CSeriesProjectSetting:
                    m_CSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_15); //DesignerHub - 新專案
                    break;
                case Feature_ENUM.NemoSeriesProjectSetting:
                    m_NemoSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_15); //DesignerHub - 新專案
                    break;
                case Feature_ENUM.GXSeriesProjectSetting:
                    m_GXSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_15); //DesignerHub - 新專案
                    break;
                default:
                    break;
            }
            // A fresh project starts with no byte-limit warning and no unsaved changes. This means
            // a later SaveAsProject will not ask the over-limit question, and the title shows no
            // modified state.
            IsOverByteLimit = false;
            IsChangeValue = false;
        }

        /// <summary>
        /// Resets one series to an empty project: the article's modules are cleared and its list is
        /// re-initialized. The name and path are then reset whatever series was passed.
        /// </summary>
        void NewProject(Feature_ENUM series)
        {
            switch (series)
            {
                case Feature_ENUM.MSeriesProjectSetting:
                    // Clearing has to happen before IniModuleList, which here gets an empty string
                    // where opening a project passes the loaded JSON text.
                    m_MSeriesProjectArticle.OfflineClearModule();
                    m_MSeriesProjectArticle.IniModuleList("");
                    
                    break;
                case Feature_ENUM.CSeriesProjectSetting:
                    m_CSeriesProjectArticle.OfflineClearModule();
                    m_CSeriesProjectArticle.IniModuleList("");
                    break;
                case Feature_ENUM.NemoSeriesProjectSetting:
                    m_NemoSeriesProjectArticle.OfflineClearModule();
                    m_NemoSeriesProjectArticle.IniModuleList("");
                    break;
                case Feature_ENUM.GXSeriesProjectSetting:
                    m_GXSeriesProjectArticle.OfflineClearModule();
                    m_GXSeriesProjectArticle.IniModuleList("");
                    break;
                default:
                    break;
            }
            // "untitled" becomes the project name shown by SetTitle until the project is saved
            // under a file name.
            CurrentOfflinePorjectName = "untitled";
            // With an empty path, the new project is tied to no file until a save or save-as
            // assigns one.
            CurrentProjectFilePath = string.Empty;
            SetTitle();
        }
        /// <summary>
        /// Loads an offline project file into the active project-setting article. The
        /// unsaved-change check runs before the feature is examined, so it also runs when no
        /// feature is selected.
        /// </summary>
        private void Btn_OpenProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            Validate();
            if (!OfflineChangeConfirm()) { return; }
            string jsonStr = string.Empty;
            switch (CurrentFeature)
            {
                case Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, 
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case Feature_ENUM.MSeriesProjectSetting:
                    // The second argument is false here, while the online import passes true, so
                    // the two kinds of open call OpenProject differently.
                    jsonStr = OpenProject(false,false);
                    // An empty result means no file was loaded, so the current modules, the change
                    // flag and the title all stay as they were.
                    if (jsonStr != string.Empty)
                    {
                        m_MSeriesProjectArticle.IniModuleList(jsonStr);
                        // Freshly loaded content counts as unmodified, so the flag is cleared
                        // after IniModuleList has filled the article, and the title is refreshed.
                        IsChangeValue = false;
                        SetTitle();
                    }
                    break;
                case Feature_ENUM.CSeriesProjectSetting:
                    jsonStr = OpenProject(false, false);
                    if (jsonStr != string.Empty)
                    {
                        m_CSeriesProjectArticle.IniModuleList(jsonStr);
                        IsChangeValue = false;
                        SetTitle();
                    }
                    break;
                case Feature_ENUM.NemoSeriesProjectSetting:
                    jsonStr = OpenProject(false, false);
                    if (jsonStr != string.Empty)
                    {
                        m_NemoSeriesProjectArticle.IniModuleList(jsonStr);
                        IsChangeValue = false;
                        SetTitle();
                    }
                    break;
                case Feature_ENUM.GXSeriesProjectSetting:
                    jsonStr = OpenProject(false, false);
                    if (jsonStr != string.Empty)
                    {
                        m_GXSeriesProjectArticle.IniModuleList(jsonStr);
                        IsChangeValue = false;
                        SetTitle();
                    }
                    break;
            }
        }
        /// <summary>
        /// Saves the active offline project through SaveProject(false). On success it logs the
        /// save, clears the unsaved-change flag and refreshes the title.
        /// </summary>
        private void Btn_SaveProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            Validate();
            switch (CurrentFeature)
            {
                case Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case Feature_ENUM.MSeriesProjectSetting:
                    // The flag and title are only reset when the save returns true, so a cancelled
                    // save keeps the project marked as changed.
                    if (SaveProject(false))
                    {
                        m_MSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                        IsChangeValue = false;
                        SetTitle();
                    }
                    break;
                case Feature_ENUM.CSeriesProjectSetting:
                    if (SaveProject(false))
                    {
                        m_CSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                        IsChangeValue = false;
                        SetTitle();
                    }
                    break;
                case Feature_ENUM.NemoSeriesProjectSetting:
                    if (SaveProject(false))
                    {
                        m_NemoSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                        IsChangeValue = false;
                        SetTitle();
                    }
                    break;
                case Feature_ENUM.GXSeriesProjectSetting:
                    if (SaveProject(false))
                    {
                        m_GXSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                        IsChangeValue = false;
                        SetTitle();
                    }
                    break;
            }
        }
        //SaveAsProject
        private void Btn_SaveAsProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            Validate();
            switch (CurrentFeature)
            {
                case Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case Feature_ENUM.MSeriesProjectSetting:
                    // SaveAsProject always opens a file dialog and sets the project name and path
                    // itself. This handler then logs the save and clears the change flag in the
                    // same way as a plain save.
                    if (SaveAsProject())
                    {
                        m_MSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                        IsChangeValue = false; SetTitle();
                    }
                    break;
                case Feature_ENUM.CSeriesProjectSetting:
                    if (SaveAsProject())
                    {
                        m_CSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                        IsChangeValue = false;
                        SetTitle();
                    }
                    break;
                case Feature_ENUM.NemoSeriesProjectSetting:
                    if (SaveAsProject())
                    {
                        m_NemoSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                        IsChangeValue = false;
                        SetTitle();
                    }
                    break;
                case Feature_ENUM.GXSeriesProjectSetting:
                    if (SaveAsProject())
                    {
                        m_GXSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                        IsChangeValue = false;
                        SetTitle();
                    }
                    break;
            }
        }

        //SaveAsProject
        private bool SaveAsProject()
        {
            // Serializes the first bus's child module list of the active project feature to JSON
            // and writes it as UTF-8 to a .proj file chosen by the user. It returns true only
            // after the file has been written. Validation warnings and a cancelled dialog return
            // false without an error box, while every exception ends in the catch block.
            Validate();
            try
            {
                // Holds the JSON text produced by the series branch. It is typed as object and
                // turned into a string with ToString when the file is written.
                object m_JsonStr = null;
                List<MSeriesBusChild> m_MSeriesBusChild = new List<MSeriesBusChild>();
                List<CSeriesBusChild> m_CSeriesProjectBusChild = new List<CSeriesBusChild>();
                List<NemoSeriesBusChild> m_NemoSeriesProjectBusChild = new List<NemoSeriesBusChild>();
                List<GXSeriesBusChild> m_GXSeriesProjectBusChild = new List<GXSeriesBusChild>();
                switch (CurrentFeature)
                {
                    case Feature_ENUM.MSeriesProjectSetting:
                        // An empty project (a null or empty bus list, or an empty or null child
                        // list) throws on purpose, so the catch block shows the save-failed
                        // message instead of writing an empty file.
                        if (m_MSeriesProjectBus == null || m_MSeriesProjectBus.Count == 0 || m_MSeriesProjectBus[0].MSeriesBusChildList == null
                            || m_MSeriesProjectBus[0].MSeriesBusChildList.Count == 0)
                        {
                            // 未讀取任何模組
                            throw new Exception();
                        }

                        // The check and the serialization below use the same list object as the
                        // project bus, so the file holds exactly the modules in the live list.
                        m_MSeriesBusChild = m_MSeriesProjectBus[0].MSeriesBusChildList;


                        // ModbusID重複檢查
                        var duplicates = m_MSeriesBusChild
                                          .Where(x => !string.IsNullOrEmpty(x.Name) && !x.Name.Contains("GFMS") && !x.Name.Contains("GFGW"))
                                          .GroupBy(x => x.ModbusID)
                                          .Where(g => !string.IsNullOrEmpty(g.Key) && g.Count() > 1)
                                          .Select(g => g.Key)
                                          .ToList();

                        // The duplicate scan skips modules with no name, modules whose names
                        // contain GFMS or GFGW, and modules with an empty ModbusID. For example,
                        // two modules both with ModbusID "3" give duplicates = ["3"], which is
                        // listed one value per line and blocks the save.
                        if (duplicates.Any())
                        {
                            XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_58 + "\n" + string.Join("\n", duplicates), m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                        // This check only applies when the first module in the list has exactly
                        // this name.
                        if (m_MSeriesBusChild[0].Name == "GFGW-RM02N")
                        {
                            // The save is refused when that first module has other modules after
                            // it and the first entry of its gateway RS485BaudRate equals 11 or 13.
                            // A gateway saved on its own passes this check.
                            if (m_MSeriesBusChild.Count > 1 && (m_MSeriesBusChild[0].CurrentGatewayModel.RS485BaudRate[0] == 11
                                || m_MSeriesBusChild[0].CurrentGatewayModel.RS485BaudRate[0] == 13))
                            {
                                XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_14 + m_LocalMessage_Model.MessageInfo_16
                                    , m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                        }

                        // Only the child list is serialized, not the bus object, so the file holds
                        // a JSON array of modules.
                        m_JsonStr = JsonConvert.SerializeObject(m_MSeriesBusChild);
                        break;
                    case Feature_ENUM.CSeriesProjectSetting:
                        if (m_CSeriesProjectBus == null || m_CSeriesProjectBus.Count == 0 || m_CSeriesProjectBus[0].CSeriesBusChildList == null || m_CSeriesProjectBus[0].CSeriesBusChildList.Count == 0)
                        {
                            // 未讀取任何模組
                            throw new Exception();
                        }
                        m_JsonStr = JsonConvert.SerializeObject(m_CSeriesProjectBus[0].CSeriesBusChildList);
                        break;
                    case Feature_ENUM.NemoSeriesProjectSetting:
                        if (m_NemoSeriesProjectBus == null || m_NemoSeriesProjectBus.Count == 0 || m_NemoSeriesProjectBus[0].NemoSeriesBusChildList == null || m_NemoSeriesProjectBus[0].NemoSeriesBusChildList.Count == 0)
                        {
                            //未讀取任何模組。
                            throw new Exception();
                        }
                        m_JsonStr = JsonConvert.SerializeObject(m_NemoSeriesProjectBus[0].NemoSeriesBusChildList);
                        break;
                    case Feature_ENUM.GXSeriesProjectSetting:
                        if (m_GXSeriesProjectBus == null || m_GXSeriesProjectBus.Count == 0 || m_GXSeriesProjectBus[0].GXSeriesBusChildList == null || m_GXSeriesProjectBus[0].GXSeriesBusChildList.Count == 0)
                        {
                            // 未讀取任何模組
                            throw new Exception();
                        }

                        m_JsonStr = JsonConvert.SerializeObject(m_GXSeriesProjectBus[0].GXSeriesBusChildList);
                        break;
                }
                // IsOverByteLimit is set elsewhere and cleared by a new project. Here it only adds
                // a Yes/No warning, and answering No aborts before any dialog or write.
                if(IsOverByteLimit)
                {
                    var v = XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_50, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (v == DialogResult.No)
                        return false;
                }

                // The suggested file name is "ModuleSettings_" followed by the current local time
                // in yyyyMMdd_HHmmss form, so each save-as proposes a name to the second.
                saveFileDialog.FileName = "ModuleSettings_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                saveFileDialog.Filter = "PROJ Files (*.proj)|*.proj";
                // Cancelling the dialog returns false without the error message, and both the
                // project name and the path stay as they were.
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return false;

                 // The project name is the file name with its last five characters removed, which
                 // drops ".proj". For example, "Plant.proj" has length 10, and Remove(5) leaves
                 // "Plant".
                 CurrentOfflinePorjectName = Path.GetFileName(saveFileDialog.FileName).Remove(Path.GetFileName(saveFileDialog.FileName).Length - 5);
                 CurrentProjectFilePath = saveFileDialog.FileName;
                // 存檔
                File.WriteAllText(saveFileDialog.FileName, m_JsonStr.ToString(), Encoding.UTF8);
                return true;
            }
            catch
            {
                // Reached by the deliberate empty-project exceptions and by any failure during
                // serialization or writing. All of them show the same save-failed message and
                // return false.
                XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_12, 
                    m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.None);
                return false;
            }
        }
        #endregion

        #region 上下行
        /// <summary>
        /// Replaces the first bus's child list of the active project feature with the list returned
        /// by the article's DownloadAll. SaveAsProject later serializes that same list, so what was
        /// downloaded is what gets saved.
        /// </summary>
        private void Btn_DownloadAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            Validate();
            switch (CurrentFeature)
            {
                case Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case Feature_ENUM.MSeriesProjectSetting:
                    // This indexes element 0 of the bus list directly. The list must already hold
                    // a bus before this command runs.
                    m_MSeriesProjectBus[0].MSeriesBusChildList = m_MSeriesProjectArticle.DownloadAll();
                    break;
                
                case Feature_ENUM.CSeriesProjectSetting:
                    m_CSeriesProjectBus[0].CSeriesBusChildList = m_CSeriesProjectArticle.DownloadAll();
                    break;
                case Feature_ENUM.NemoSeriesProjectSetting:
                    m_NemoSeriesProjectBus[0].NemoSeriesBusChildList = m_NemoSeriesProjectArticle.DownloadAll();
                    break;
                case Feature_ENUM.GXSeriesProjectSetting:
                    m_GXSeriesProjectBus[0].GXSeriesBusChildList = m_GXSeriesProjectArticle.DownloadAll();
                    break;
            }
        }
        /// <summary>
        /// Downloads a single module. Only the C-series project feature has a case here, so the
        /// same command does nothing for the other series.
        /// </summary>
        private void Btn_DownloadSingle_ItemClick(object sender, ItemClickEventArgs e)
        {
            Validate();
            switch (CurrentFeature)
            {
                case Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                // DownloadSingle returns nothing here. Unlike DownloadAll, this handler does not
                // replace the bus child list.
                case Feature_ENUM.CSeriesProjectSetting:
                    m_CSeriesProjectArticle.DownloadSingle();
                    break;
            }
        }
        #endregion
    }
}
