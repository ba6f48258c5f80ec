/*
 * Loads a .proj file the user picks and decides whether it may be opened for the current feature,
 * returning the raw JSON text when accepted and an empty string on cancel or refusal. OpenProject
 * picks the online module list to compare against and parses the file as a JSON array.
 * Project-setting features then check the head module and a per-series model list. Online features
 * check the module count, pair each non-Sub entry with an online module and pass the pair to
 * CompareJsonWithClass. Each refusal shows a warning and returns early, and CurrentProjectFilePath
 * is written only on acceptance.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using i_Designer.Service.LanguageSwitchService;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using System.Reflection;
using Fentavex.idesigner.Models.Modules;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using System.ComponentModel.Design.Serialization;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;

namespace i_Designer
{
    public partial class FmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Methods
        /// <summary>
        /// 讀取本地端的Json檔
        /// </summary>
        /// <param name="isSimpleModule"></param>
        /// <param name="isOnlineMode"></param>
        private string OpenProject(bool isSimpleModule, bool isOnlineMode)
        {
            // Returns the file text on success and string.Empty on dialog cancel, refusal or any
            // exception, so callers must treat an empty result as "nothing loaded". The four lists
            // below start empty and only the one for CurrentFeature gets filled, so the later
            // count check compares against zero for any feature not handled in the switch.
            string str_ReadText = string.Empty;
            List<MSeriesBusChild> mBusChildList = new List<MSeriesBusChild>();
            List<CSeriesBusChild> cBusChildList = new List<CSeriesBusChild>();
            List<NemoSeriesBusChild> nemoBusChildList = new List<NemoSeriesBusChild>();
            List<GXSeriesBusChild> gxBusChildList = new List<GXSeriesBusChild>();

            switch (CurrentFeature)
            {
                #region 資料比較的實體化 (使用 private readonly 則不能在這段地方做實體化)
                // Each online branch reads element 0 of its bus list, so at least one bus entry
                // must exist before an online feature opens a project. In simple-module mode only
                // children whose ID equals CurrentOnlineGUID are kept, which normally leaves the
                // one module under debug.
                case ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                    if (isSimpleModule)
                    {
                        mBusChildList = m_MSeriesOnlineBus[0].MSeriesBusChildList.FindAll(m => m.ID == CurrentOnlineGUID);
                    }
                    else
                    {
                        // Full mode keeps every child, including the GFMS head, so the head counts
                        // toward checkModuleCount and must also appear in the file.
                        mBusChildList = m_MSeriesOnlineBus[0].MSeriesBusChildList;
                    }                    
                    break;
                case ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    if (isSimpleModule)
                    {
                        cBusChildList = m_CSeriesOnlineBus[0].CSeriesBusChildList.FindAll(m => m.ID == CurrentOnlineGUID);
                    }
                    else
                    {
                        //WebAPI本身有預留offline的方法，但是直接關閉了，所以透過Name過濾掉Sub模組。
                        cBusChildList = m_CSeriesOnlineBus[0].CSeriesBusChildList.FindAll(m => m.Name.Contains("Sub") == false);
                    }
                    break;
                case ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                    // The Nemo list is taken whole in both modes; isSimpleModule has no effect for
                    // this series here.
                    nemoBusChildList = m_NemoSeriesOnlineBus[0].NemoSeriesBusChildList;
                    break; 
                
                case ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    if (isSimpleModule)
                    {
                        gxBusChildList = m_GXSeriesOnlineBus[0].GXSeriesBusChildList.FindAll(m => m.ID == CurrentOnlineGUID);
                    }
                    else
                    {
                        //WebAPI本身有預留offline的方法，但是直接關閉了，所以透過Name過濾掉Sub模組。
                        gxBusChildList = m_GXSeriesOnlineBus[0].GXSeriesBusChildList.FindAll(m => m.Name.Contains("Sub") == false);
                    }
                    break;
                #endregion 資料比較的實體化
                #region 預設值
                // These features compare against nothing, so their lists stay empty.
                case ENUMS.Feature_ENUM.None:
                    break;
                case ENUMS.Feature_ENUM.HomePage:
                    break;
                case ENUMS.Feature_ENUM.GXSeriesProjectSetting:
                    break;
                #endregion 預設值
            }

            // Clearing FileName stops the dialog from offering the previously chosen file; the
            // filter limits the listing to .proj files.
            openFileDialog.FileName = "";
            openFileDialog.Filter = "PROJ Files (*.proj)|*.proj";

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Any read failure here lands in the catch below and shows MessageInfo_97
                    // instead of propagating.
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(openFileDialog.OpenFile(), System.Text.Encoding.UTF8))
                    {
                        str_ReadText = sr.ReadToEnd();
                    }

                    //紀錄專案開啟後和Cache Refresh 用的檔名
                    if(isOnlineMode == true)
                    {
                        // Removing the last 5 characters drops the ".proj" extension, for example
                        // "Plant.proj" becomes "Plant". This name is set before any content check,
                        // so it changes even when the file is then refused.
                        CurrentOnlinePorjectName = openFileDialog.SafeFileName.Remove(openFileDialog.SafeFileName.Length - 5);
                    }
                    else
                    {
                        CurrentOfflinePorjectName = openFileDialog.SafeFileName.Remove(openFileDialog.SafeFileName.Length - 5);
                    }

                    // The file must be a top-level JSON array; an object or malformed text throws
                    // and is reported by the catch as MessageInfo_97.
                    var jsonArray = JArray.Parse(str_ReadText);

                    if (jsonArray.Count > 0)
                    {
                        //M系列專案版排序
                        if (CurrentFeature == ENUMS.Feature_ENUM.MSeriesOnlineSetting || CurrentFeature == ENUMS.Feature_ENUM.MSeriesProjectSetting)
                        {
                            // OrderBy is stable, and entries with no numeric ModbusID get -1 and
                            // move to the front while keeping their relative order. For example
                            // ModbusIDs "3", missing and "1" become missing, 1, 3. Only the parsed
                            // array is reordered; the text returned to the caller is still the raw
                            // file.
                            jsonArray = new JArray(jsonArray.OrderBy(token => 
                            {
                                JToken modbusIDToken = token["ModbusID"];
                                if (modbusIDToken != null 
                                && int.TryParse(modbusIDToken.ToString(), out int modbusID))
                                {
                                    return modbusID;
                                }
                                return -1;
                            }));
                        }

                        // Project-setting features only validate the model names and return here;
                        // they skip the count and per-property comparison used for online
                        // features.
                        if (CurrentFeature == ENUMS.Feature_ENUM.MSeriesProjectSetting || CurrentFeature == ENUMS.Feature_ENUM.CSeriesProjectSetting || CurrentFeature == ENUMS.Feature_ENUM.NemoSeriesProjectSetting || CurrentFeature == ENUMS.Feature_ENUM.GXSeriesProjectSetting)
                        {
                            // These arrays are exact-match lists of model names allowed per
                            // series; a non-Sub module whose Name is not in the list for the
                            // current feature is refused.
                            string[] UseableModelM = { "GFMS-RM01N", "GFMS-RM01S", "GFGW-RM01N", "GFGW-RM02N", "GFDI-RM01N", "GFDI-RM02N", "GFDO-RM01N", "GFDO-RM02N", "GFAR-RM11", "GFAR-RM21", "GFAI-RM10", "GFAI-RM11", "GFAI-RM10N", "GFAI-RM11N", "GFAI-RM20", "GFAI-RM21", "GFAI-RM20N", "GFAI-RM21N", "GFAO-RM10", "GFAO-RM11", "GFAO-RM20", "GFAO-RM21", "GFAX-RM10", "GFAX-RM11", "GFAX-RM20", "GFAX-RM21", "GFRT-RM01" };
                            string[] UseableModelC = { "GF2-C001T", "GF2-C002T", "GF2-C003T", "GF2-C004T", "GF2-DI01T", "GF2-DI02T", "GF2-DQ01T", "GF2-DQ02T", "GF2-AI01T", "GF2-AI02T", "GF2-AQ01T", "GF2-AQ02T", "GF2-SP01T", "GF2-RT01T", "GF2-TC01T", "GF2-HC01T", "GF2-HC02T" };
                            string[] UseableModelNemo = 
                            {
                                "GFNB-1A1A", "GFNB-1A3A", "GFNB-2A2A", "GFNB-2A4A", "GFNB-3A3A", "GFNB-4A4A",
                                "GFNC-1A1A", "GFNC-1A3A", "GFNC-2A2A", "GFNC-2A4A", "GFNC-3A3A", "GFNC-4A4A",
                                "GFNF-1A1A", "GFNF-1A3A", "GFNF-2A2A", "GFNF-2A4A", "GFNF-3A3A", "GFNF-4A4A",
                                "GFND-1A1A", "GFND-1A3A", "GFND-2A2A", "GFND-2A4A", "GFND-3A3A", "GFND-4A4A",
                                "GFNH-1A3A", "GFNH-2A4A", "GFNH-1A1A", "GFNH-2A2A", "GFNH-3A3A", "GFNH-4A4A",
                                "GFNK-1A3A", "GFNK-2A4A", "GFNK-1A1A", "GFNK-2A2A", "GFNK-3A3A", "GFNK-4A4A",
                                "GFNK-183C", "GFNK-1C38"
                            };
                            string[] UseableModelGX = { "GX-CL110", "GX-CL120", "GX-CL130", "GX-CL140", "GX-CL150", "GX-CL110-S", "GX-CL120-S", "GX-CL130-S", "GX-CL140-S", "GX-CL150-S", "GX-DI40N", "GX-DI40P", "GX-DI50N", "GX-DI50P", "GX-DI51N", "GX-DI51P", "GX-DI40N-S", "GX-DI40P-S", "GX-DI50N-S", "GX-DI50P-S", "GX-DI51N-S", "GX-DI51P-S", "GX-DQ40N", "GX-DQ40P", "GX-DQ50N", "GX-DQ50P", "GX-DQ51N", "GX-DQ51P", "GX-DQ40N-S", "GX-DQ40P-S", "GX-DQ50N-S", "GX-DQ50P-S", "GX-DQ51N-S", "GX-DQ51P-S", "GX-AI21V", "GX-AI22V", "GX-AI31V", "GX-AI32V", "GX-AI21C", "GX-AI22C", "GX-AI31C", "GX-AI32C", "GX-AI21V-S", "GX-AI22V-S", "GX-AI31V-S", "GX-AI32V-S", "GX-AI21C-S", "GX-AI22C-S", "GX-AI31C-S", "GX-AI32C-S", "GX-AQ21V", "GX-AQ22V", "GX-AQ31V", "GX-AQ32V", "GX-AQ21C", "GX-AQ22C", "GX-AQ31C", "GX-AQ32C", "GX-AQ21V-S", "GX-AQ22V-S", "GX-AQ31V-S", "GX-AQ32V-S", "GX-AQ21C-S", "GX-AQ22C-S", "GX-AQ31C-S", "GX-AQ32C-S","GX-RT200", "GX-TC200", "GX-PL100", "GX-HC100", "GX-HC110", "GX-CM111", "GX-RT200-S", "GX-TC200-S", "GX-PL100-S", "GX-HC100-S", "GX-HC110-S", "GX-CM111-S" };
                            //發生錯誤時，Reset專案
                            for (int i = 0; i < jsonArray.Count; i++)
                            {
                                // A missing Name gives null, and calling Contains on it throws,
                                // which ends in the catch's MessageInfo_97 warning.
                                string moduleName = ((JObject)jsonArray[i]).Value<string>("Name");//message box中要顯示的模組資訊
                                // The first entry must be a head module, recognised by substring.
                                // For example a file starting with "GX-DI40N" fails here with
                                // MessageInfo_15, even under the GX feature.
                                if (i == 0 && 
                                    moduleName.Contains("GF2-C") == false &&
                                    moduleName.Contains("GFMS") == false &&
                                    moduleName.Contains("GFGW") == false &&
                                    moduleName.Contains("GFN") == false &&
                                    moduleName.Contains("GX-CL") == false)
                                {
                                    XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_15, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return string.Empty;
                                }
                                // Sub modules are exempt from the model lists. Array.IndexOf
                                // compares with the default string equality, so case and suffixes
                                // must match exactly: "GX-DI40N-S" and "GX-DI40N" are separate
                                // entries.
                                if (moduleName.Contains("Sub") == false)
                                {
                                    // Only the list matching CurrentFeature is consulted. A GX
                                    // project whose first entry is "GFMS-RM01N" passes the head
                                    // check above but fails here with MessageInfo_92.
                                    if(CurrentFeature == ENUMS.Feature_ENUM.MSeriesProjectSetting && Array.IndexOf(UseableModelM, moduleName) < 0)
                                    {
                                        XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_92, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return string.Empty;
                                    }
                                    else if(CurrentFeature == ENUMS.Feature_ENUM.CSeriesProjectSetting && Array.IndexOf(UseableModelC, moduleName) < 0)
                                    {
                                        XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_92, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return string.Empty;
                                    }
                                    else if (CurrentFeature == ENUMS.Feature_ENUM.NemoSeriesProjectSetting && Array.IndexOf(UseableModelNemo, moduleName) < 0)
                                    {
                                        XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_92, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return string.Empty;
                                    }
                                    else if (CurrentFeature == ENUMS.Feature_ENUM.GXSeriesProjectSetting && Array.IndexOf(UseableModelGX, moduleName) < 0)
                                    {
                                        XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_92, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return string.Empty;
                                    }
                                }
                            }
                            // The path that Save writes is recorded only once the file has passed
                            // the checks; a refused file leaves the previous one.
                            CurrentProjectFilePath = openFileDialog.FileName;
                            return str_ReadText;
                        }

                        // Entries with an empty or null Name or with "Sub" in it are not counted,
                        // matching how the online C and GX lists leave out Sub modules.
                        int importModuleCount = 0;//簡易Online 匯入時 不能匯入不用的模塊
                        for (int i = 0; i < jsonArray.Count; i++)
                        {
                            string moduleName = ((JObject)jsonArray[i]).Value<string>("Name");
                            if (!string.IsNullOrEmpty(moduleName) && !moduleName.Contains("Sub"))
                            {
                                importModuleCount++;
                            }
                        }

                        // Stays 0 for any feature the switch below does not list, so only a file
                        // with no countable modules passes there.
                        int checkModuleCount = 0;//需要比較的模塊數量
                        switch (CurrentFeature)
                        {
                            #region 比較其他系列的模塊數量
                            case ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                                checkModuleCount = mBusChildList.Count;
                                break;
                            case ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                                checkModuleCount = cBusChildList.Count;
                                break;
                            case ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                                checkModuleCount = nemoBusChildList.Count;
                                break;
                            case ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                                checkModuleCount = gxBusChildList.Count;
                                break;
                                #endregion 比較其他系列的模塊數量
                        }
                        // For example a GX file with a coupler, two I/O modules and one Sub module
                        // counts 3 and passes only if the online list holds exactly 3 children.
                        if (importModuleCount != checkModuleCount)
                        {
                            XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_93, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return string.Empty;
                        }
                        else
                        {
                            // id indexes the online list and advances only after a matched non-Sub
                            // entry, so it lags i once Sub entries appear. In the file [GF2-C001T,
                            // a Sub entry, GF2-DI01T] the third entry (i = 2) pairs with online
                            // child id = 1. File order must therefore follow online order wherever
                            // pairing is positional.
                            int id = 0;
                            for (int i = 0; i < jsonArray.Count; i++)
                            {
                                #region 建立模塊原有的資訊
                                // A non-object array element makes this cast throw, which the
                                // catch reports as MessageInfo_97.
                                JObject module = (JObject)jsonArray[i];
                                string importModuleName = ((JObject)module).Value<string>("Name");
                                if (importModuleName.Contains("Sub") == false)//不比較Sub模塊
                                {
                                    string onlineModuleName = string.Empty;
                                    string onlineModuleCurrentFirmVer = string.Empty;
                                    switch (CurrentFeature)
                                    {
                                        case ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                                            //GFMS是只有1個的模塊，所以不對modbusID做比較
                                            if (importModuleName.Contains("GFMS") || importModuleName.Contains("GFGW"))
                                            {
                                                // Head modules are paired by position; after the
                                                // ModbusID sort they normally sit first, matching
                                                // index 0 of the online list.
                                                onlineModuleName = mBusChildList[id].Name;
                                                onlineModuleCurrentFirmVer = mBusChildList[id].CurrentFirmVer;
                                            }
                                            //簡易OnlineDebug時，Online Module只會有1個模塊
                                            else if (isSimpleModule == true)
                                            {
                                                // In simple mode the online list holds the single
                                                // filtered module, so every non-head entry is paired
                                                // with index 0.
                                                onlineModuleName = mBusChildList[0].Name;
                                                onlineModuleCurrentFirmVer = mBusChildList[0].CurrentFirmVer;
                                            }
                                            else
                                            {
                                                //獲得模塊的ModbusID的Int數值
                                                int modbusID = ((JObject)module).Value<int>("ModbusID");
                                                //比較除GFMS外是否有相同的Modbus的模塊
                                                MSeriesBusChild mSeriesBusChild = mBusChildList.Find(m => m.Name.Contains("GFMS") == false && m.ModbusID == modbusID.ToString());
                                                if (mSeriesBusChild != null)
                                                {
                                                    onlineModuleName = mSeriesBusChild.Name;
                                                    onlineModuleCurrentFirmVer = mSeriesBusChild.CurrentFirmVer;
                                                }
                                                else
                                                {
                                                    // The warning names the ModbusID that has no
                                                    // counterpart online.
                                                    XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_22 + modbusID.ToString() + " " + m_LocalMessage_Model.MessageInfo_25, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                    return string.Empty;
                                                }
                                            }
                                            break;
                                        case ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                                            // C, Nemo and GX pairing is purely positional by id;
                                            // the equal counts checked above keep id in range.
                                            onlineModuleName = cBusChildList[id].Name;
                                            onlineModuleCurrentFirmVer = cBusChildList[id].CurrentFirmVer;
                                            break;
                                        case ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                                            onlineModuleName = nemoBusChildList[id].Name;
                                            onlineModuleCurrentFirmVer = nemoBusChildList[id].CurrentFirmVer;
                                            break;

                                        case ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                                            onlineModuleName = gxBusChildList[id].Name;
                                            onlineModuleCurrentFirmVer = gxBusChildList[id].CurrentFirmVer;
                                            break;
                                    }
                                    #endregion 建立模塊原有的資訊 
                                    //通過模塊比較
                                    if (importModuleName == onlineModuleName)
                                    {
                                        #region 模塊類別比較
                                        // The first matching prefix wins, so order matters. GFMS
                                        // is tested before the broader prefixes, and a name
                                        // matching none of these branches passes without any
                                        // property check. The third argument is the JSON key
                                        // holding that module's settings object.
                                        if (importModuleName.Contains("GFMS") == true)
                                        {
                                            if (CompareJsonWithClass<Master_Model>(importModuleName, module, "CurrentMasterModel", onlineModuleCurrentFirmVer) == false)
                                            {
                                                return string.Empty;
                                            }
                                        }
                                        else if (importModuleName.Contains("GF2-C") == true || importModuleName.Contains("GX-CL") == true)
                                        {
                                            if (CompareJsonWithClass<Coupler_Model>(importModuleName, module, "CurrentCouplerModel", onlineModuleCurrentFirmVer) == false)
                                            {
                                                return string.Empty;
                                            }
                                        }
                                        else if (importModuleName.Contains("GFGW") == true)
                                        {
                                            if (CompareJsonWithClass<Gateway_Model>(importModuleName, module, "CurrentGatewayModel", onlineModuleCurrentFirmVer) == false)
                                            {
                                                return string.Empty;
                                            }
                                        }
                                        else if (importModuleName.Contains("GFD") == true || importModuleName.Contains("GF2-D") == true || importModuleName.Contains("GX-D") == true)
                                        {
                                            if (CompareJsonWithClass<Digital_Model>(importModuleName, module, "CurrentDigitalModel", onlineModuleCurrentFirmVer) == false)
                                            {
                                                return string.Empty;
                                            }
                                        }
                                        else if (importModuleName.Contains("GFAI") == true || importModuleName.Contains("GFAO") == true || importModuleName.Contains("GFAX") == true || importModuleName.Contains("GF2-A") == true || importModuleName.Contains("GX-A") == true)
                                        {
                                            if (CompareJsonWithClass<Analog_Model>(importModuleName, module, "CurrentAnalogModel", onlineModuleCurrentFirmVer) == false)
                                            {
                                                return string.Empty;
                                            }
                                        }
                                        else if (importModuleName.Contains("GFRT") == true || importModuleName.Contains("GF2-RT") == true || importModuleName.Contains("GF2-TC") == true || importModuleName.Contains("GX-RT") == true || importModuleName.Contains("GX-TC") == true)
                                        {
                                            if (CompareJsonWithClass<RT_Model>(importModuleName, module, "CurrentRTModel", onlineModuleCurrentFirmVer) == false)
                                            {
                                                return string.Empty;
                                            }
                                        }
                                        else if (importModuleName.Contains("GFAR") == true)
                                        {
                                            if (CompareJsonWithClass<Relay_Model>(importModuleName, module, "CurrentRelayModel", onlineModuleCurrentFirmVer) == false)
                                            {
                                                return string.Empty;
                                            }
                                        }
                                        else if (importModuleName.Contains("GF2-SP01T") || importModuleName.Contains("GX-CM111"))
                                        {
                                            if (CompareJsonWithClass<ModbusRTU_Model>(importModuleName, module, "CurrentModbusRTUModel", onlineModuleCurrentFirmVer) == false)
                                            {
                                                return string.Empty;
                                            }
                                        }
                                        else if (importModuleName.Contains("GF2-HC") || importModuleName.Contains("GX-HC"))
                                        {
                                            if (CompareJsonWithClass<HC_Model>(importModuleName, module, "CurrentHCModel", onlineModuleCurrentFirmVer) == false)
                                            {
                                                return string.Empty;
                                            }
                                        }
                                        else if (importModuleName.Contains("GX-PL"))
                                        {
                                            if (CompareJsonWithClass<PL_Model>(importModuleName, module, "CurrentPLModel", onlineModuleCurrentFirmVer) == false)
                                            {
                                                return string.Empty;
                                            }
                                        }
                                        else if (importModuleName.Contains("GFN") == true)
                                        {
                                            // Nemo modules are checked against Coupler_Model
                                            // properties but read from the "CurrentNemoModel" key.
                                            if (CompareJsonWithClass<Coupler_Model>(importModuleName, module, "CurrentNemoModel", onlineModuleCurrentFirmVer) == false)
                                            {
                                                return string.Empty;
                                            }
                                        }
                                        #endregion 模塊類別比較
                                    }
                                    else//報模塊比較上的Error
                                    {
                                        XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_96, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return string.Empty;
                                    }
                                    // Advanced only for matched non-Sub entries, keeping id
                                    // aligned with the online list that has no Sub modules.
                                    id++;
                                }
                            }
                            // Reached only when every non-Sub entry matched and passed its
                            // property check; the file text is then returned at the end.
                            CurrentProjectFilePath = openFileDialog.FileName;
                        }
                    }
                    else
                    {
                        // An empty array is refused with the same MessageInfo_97 warning used for
                        // unreadable files.
                        XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_97, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    // Catches read, parse, cast and conversion failures alike and reports them all
                    // with MessageInfo_97.
                    XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_97, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return string.Empty;
                }
            }
            // Also reached when the dialog is cancelled, in which case the text is still
            // string.Empty.
            return str_ReadText;

        }


        /// <summary>
        /// 模塊Json和C# class比較
        /// </summary>
        private bool CompareJsonWithClass<T>(string importModuleName, JObject jsonObject, string model, string currentFirmVer)
        {
            // Checks that the settings object under the given key has every public instance
            // property of T, ignoring three status flags, and reports the two firmware versions
            // when it does not. The imported version is read only for that message and is null
            // when CurrentFirmVer is absent.
            string importModuleFirmVer = ((JObject)jsonObject).Value<string>("CurrentFirmVer");
            //獲得匯入檔中所有模塊Json指定欄位均為Property，所以指定CurrentMasterModel中包含的所有屬性
            JObject jsonItem = jsonObject[model] as JObject;
            // A missing key, or a value that is not a JSON object, makes the as-cast yield null
            // and is shown as an error rather than a warning.
            if (jsonItem == null)
            {
                XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_97, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            //匯入檔中模塊Json指定欄位
            List<string> jsonPropertyList = jsonItem.Properties().Select(p => p.Name).ToList();

            //Class中的所有屬性
            IEnumerable<PropertyInfo> classPropertyListArray = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            // Except runs one way only: class properties absent from the JSON count as
            // differences, while extra JSON keys are ignored. For example T with A, B and
            // IsPortSettingsCorrect against JSON keys A and C leaves B and IsPortSettingsCorrect.
            List<string> classPropertyList = classPropertyListArray.Select(p => p.Name).ToList();

            //比較Json和Class中屬性名稱不一致的字串
            List<string> differencesList = classPropertyList.Except(jsonPropertyList).ToList();
            //部分固件没有以下属性，模块出厂设置为true，模块导入时属性值为false，比较结果需要特殊处理。
            List<string> filteredDifferencesList = differencesList.FindAll(m => m == "IsPortSettingsCorrect");
            // The three flags below are left out of the comparison, so a file lacking them still
            // loads. Except yields distinct names, so one Remove is enough for each.
            if (filteredDifferencesList.Count > 0)
            {
                differencesList.Remove("IsPortSettingsCorrect");
            }

            filteredDifferencesList = differencesList.FindAll(m => m == "IsSubFSettingsCorrect");
            if (filteredDifferencesList.Count > 0)
            {
                differencesList.Remove("IsSubFSettingsCorrect");
            }

            filteredDifferencesList = differencesList.FindAll(m => m == "IsDeviceNameSuccess");
            if (filteredDifferencesList.Count > 0)
            {
                differencesList.Remove("IsDeviceNameSuccess");
            }

            // In the example above B remains, so the module is refused with a message naming the
            // module, the imported firmware version and the online firmware version.
            if (differencesList.Count > 0)
            {
                //報固件No.上的Error
                XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_65 + importModuleName + ", " + m_LocalMessage_Model.MessageInfo_98
                                                                                              + importModuleFirmVer + m_LocalMessage_Model.MessageInfo_100
                                                                                              + currentFirmVer + m_LocalMessage_Model.MessageInfo_101, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // The caller aborts the whole load on false, so one mismatched module rejects the
                // file.
                return false;
            }

            // True means every required property name is present; the property values themselves
            // are not compared.
            return true;
        }
        #endregion Methods
    }
}
