/*
 * Saves the module settings held in the form's per-series bus lists to a .proj file as UTF-8 JSON.
 * It also provides a daily text log writer, a reset for saved message-box choices, and a message
 * box with a do-not-show-again checkbox. SaveProject chooses a list by CurrentFeature and runs
 * that series' checks: a count limit, duplicate Modbus IDs, a gateway baud rule, or
 * ModbusRTUSettingsCheck. It then serializes the list and writes it either to the remembered
 * project path or to a path picked in saveFileDialog. A failed check shows a warning and returns
 * false before anything is written, and any exception, including the one thrown on an empty list,
 * ends in a single generic error box. ShowOkMsgWithDontShowAgain uses FindButton to locate buttons
 * inside the DevExpress form so it can hide Cancel and move OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using i_Designer.ENUMS;
using i_Designer.ENUMS.PrintLog;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace i_Designer;

public partial class FmMain : RibbonForm
{

    #region Save Module Settings




    /// <summary>
    /// Save Modules settings.
    /// </summary>
    /// <param name="isSimpleMode">
    /// True = offline simple Save, offline simple save the item what was selected
    /// False = offline advanced Save, offline advanced save include this offline module childs
    /// </param>
    private bool SaveProject(bool isSimpleMode)
    {
      
        // Holds the JSON text produced by whichever case runs. The default case returns before
        // anything reads it.
        object busChildList = null;

        // Initialize empty lists to avoid null reference exceptions
        List<MSeriesBusChild> mSeriesBusChildList = new List<MSeriesBusChild>();
        List<CSeriesBusChild> cSeriesBusChildList = new List<CSeriesBusChild>();
        List<NemoSeriesBusChild> nemoSeriesBusChildList = new List<NemoSeriesBusChild>();
        List<GXSeriesBusChild> gxSeriesBusChildList = new List<GXSeriesBusChild>();

        try
        {
            // Each case either breaks with busChildList set or returns false. Online cases save
            // one module in simple mode or the whole online bus otherwise, while project cases
            // save the whole project bus regardless of isSimpleMode. Only the first entry of each
            // bus array is read.
            switch (CurrentFeature)
            {
                // MSeries, CSeries,NeMo, GX
                // Online Save
                case Feature_ENUM.MSeriesOnlineSetting:
                    // A null or empty list throws so control jumps to the catch block, which shows
                    // the generic save-failed message and returns false.
                    if (m_MSeriesOnlineBus[0].MSeriesBusChildList == null || m_MSeriesOnlineBus[0].MSeriesBusChildList.Count == 0) throw new Exception();
                    if (isSimpleMode)
                    {
                        // The suggested dialog name is the module name, then "_settings", then a
                        // yyyyMMdd_HHmmss stamp, with no separator before the stamp.
                        saveFileDialog.FileName = CurrentOnlineModuleName + "_settings" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                        // Keeps only the child whose ID equals the selected GUID, so simple mode
                        // normally writes a one-element JSON array, or an empty array if nothing
                        // matches.
                        mSeriesBusChildList = m_MSeriesOnlineBus[0].MSeriesBusChildList.FindAll(x => x.ID == CurrentOnlineGUID);
                    }
                    else
                    {
                        saveFileDialog.FileName = "ModuleSettings_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                        // Advanced mode takes the bus list reference itself, so the checks below
                        // see exactly what gets serialized.
                        mSeriesBusChildList = m_MSeriesOnlineBus[0].MSeriesBusChildList;

                        // GW 封包上限會爆掉 GFGW-MN01T/GFMB-GW01N，爆掉的話會直接無法真實存到設備
                        if (mSeriesBusChildList[0].Name == "GFGW-RM02N" && mSeriesBusChildList.Count > 1)
                        {
                            // Applies only when the first child is the gateway model named above
                            // and more children follow. If its first RS485 baud entry holds either
                            // of these two codes, the save is refused and nothing is written.
                            if (mSeriesBusChildList[0].CurrentGatewayModel.RS485BaudRate[0] == (ushort)11 || mSeriesBusChildList[0].CurrentGatewayModel.RS485BaudRate[0] == (ushort)13)
                            {
                                XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_14 + m_LocalMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                        }
                    }
                    // Serializes with default Json.NET settings, and this string is the entire
                    // content of the .proj file.
                    busChildList = JsonConvert.SerializeObject(mSeriesBusChildList);
                    break;

                // Offline Save
                case Feature_ENUM.MSeriesProjectSetting:
                    if (m_MSeriesProjectBus[0].MSeriesBusChildList == null || m_MSeriesProjectBus[0].MSeriesBusChildList.Count == 0) throw new Exception();
                    saveFileDialog.FileName = "ModuleSettings_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    mSeriesBusChildList = m_MSeriesProjectBus[0].MSeriesBusChildList;
                    // Project saves are capped at 30 children, so 31 or more shows the warning and
                    // stops before any file dialog.
                    if (mSeriesBusChildList.Count > 30)
                    {
                        XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_57, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }


                    // 新增：檢查 ModbusID 重複且非 GFMS
                    var duplicatedIds = mSeriesBusChildList
                        .GroupBy(x => x.ModbusID)
                        .Where(g => !string.IsNullOrEmpty(g.Key) && g.Count() > 1 && !g.Any(x => x.Name?.Contains("GFMS") ?? false))
                        .Select(g => g.Key)
                        .ToList();

                    // An ID is reported when it is non-empty, shared by two or more children, and
                    // no child in its group has a name containing the marker string checked above;
                    // null names count as not matching. For example, IDs "1", "1", "2" without
                    // that marker yield ["1"], listed one per line in the warning.
                    if (duplicatedIds.Any())
                    {
                        XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_58 + "\n" + string.Join("\n", duplicatedIds),
                            m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }



                    // GW 封包上限會爆掉 GFGW-MN01T/GFMB-GW01N，爆掉的話會直接無法真實存到設備

                    if (mSeriesBusChildList[0].Name == "GFGW-RM02N" && mSeriesBusChildList.Count > 1)
                    {
                        // Same gateway baud rule as the online advanced save, applied here after
                        // the count and duplicate checks.
                        if (mSeriesBusChildList[0].CurrentGatewayModel.RS485BaudRate[0] == (ushort)11 || mSeriesBusChildList[0].CurrentGatewayModel.RS485BaudRate[0] == (ushort)13)
                        {
                            XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_14 + m_LocalMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }


                    busChildList = JsonConvert.SerializeObject(mSeriesBusChildList);



                    break;
                case Feature_ENUM.CSeriesOnlineSetting:
                    if (m_CSeriesOnlineBus[0].CSeriesBusChildList == null || m_CSeriesOnlineBus[0].CSeriesBusChildList.Count == 0) throw new Exception();
                    if (isSimpleMode)
                    {
                        saveFileDialog.FileName = CurrentOnlineModuleName + "_settings" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                        // For any other module only the selected child is saved. For this exact
                        // name, the selected child and its direct children (ParentID equal to the
                        // GUID) are saved together and validated.
                        if (CurrentOnlineModuleName != "GF2-SP01T")
                        {
                            cSeriesBusChildList = m_CSeriesOnlineBus[0].CSeriesBusChildList.FindAll(x => x.ID == CurrentOnlineGUID);
                        }
                        else
                        {
                            cSeriesBusChildList = m_CSeriesOnlineBus[0].CSeriesBusChildList.FindAll(x => x.ID == CurrentOnlineGUID || x.ParentID == CurrentOnlineGUID);
                            // Simple mode validates only on this branch, so a single ordinary
                            // module skips the check.
                            if (!ModbusRTUSettingsCheck(cSeriesBusChildList)) return false;
                        }
                    }
                    else
                    {
                        saveFileDialog.FileName = "ModuleSettings_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                        cSeriesBusChildList = m_CSeriesOnlineBus[0].CSeriesBusChildList;
                        // Whole-bus saves validate every child, so an unknown sub module anywhere
                        // on the bus blocks the save.
                        if (!ModbusRTUSettingsCheck(cSeriesBusChildList)) return false;
                    }
                    busChildList = JsonConvert.SerializeObject(cSeriesBusChildList);
                    break;
                // Offline Save
                case Feature_ENUM.CSeriesProjectSetting:
                    if (m_CSeriesProjectBus[0].CSeriesBusChildList == null || m_CSeriesProjectBus[0].CSeriesBusChildList.Count == 0) throw new Exception();
                    saveFileDialog.FileName = "ModuleSettings_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    cSeriesBusChildList = m_CSeriesProjectBus[0].CSeriesBusChildList;
                    if (!ModbusRTUSettingsCheck(cSeriesBusChildList)) return false;
                    busChildList = JsonConvert.SerializeObject(cSeriesBusChildList);
                    break;
                case Feature_ENUM.NemoSeriesOnlineSetting:
                    if (m_NemoSeriesOnlineBus[0].NemoSeriesBusChildList == null || m_NemoSeriesOnlineBus[0].NemoSeriesBusChildList.Count == 0) throw new Exception();
                    saveFileDialog.FileName = CurrentOnlineModuleName + "_settings" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    // NeMo online saves ignore isSimpleMode and write just the selected child.
                    busChildList = JsonConvert.SerializeObject(m_NemoSeriesOnlineBus[0].NemoSeriesBusChildList.FindAll(x => x.ID == CurrentOnlineGUID));
                    break;
                case Feature_ENUM.NemoSeriesProjectSetting:
                    if (m_NemoSeriesProjectBus[0].NemoSeriesBusChildList == null || m_NemoSeriesProjectBus[0].NemoSeriesBusChildList.Count == 0) throw new Exception();
                    // The suggested name here is built from CurrentProjectCouplerName rather than
                    // the online module name.
                    saveFileDialog.FileName = CurrentProjectCouplerName + "_settings" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    busChildList = JsonConvert.SerializeObject(m_NemoSeriesProjectBus[0].NemoSeriesBusChildList);
                    break;
                case Feature_ENUM.GXSeriesOnlineSetting:
                    if (m_GXSeriesOnlineBus[0].GXSeriesBusChildList == null || m_GXSeriesOnlineBus[0].GXSeriesBusChildList.Count == 0) throw new Exception();
                    if (isSimpleMode)
                    {
                        saveFileDialog.FileName = CurrentOnlineModuleName + "_settings" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                        // Matched by substring, so any module name containing this text takes the
                        // parent-plus-children path.
                        if (CurrentOnlineModuleName.Contains("GX-CM111") == false)
                        {
                            gxSeriesBusChildList = m_GXSeriesOnlineBus[0].GXSeriesBusChildList.FindAll(x => x.ID == CurrentOnlineGUID);
                        }
                        else
                        {
                            gxSeriesBusChildList = m_GXSeriesOnlineBus[0].GXSeriesBusChildList.FindAll(x => x.ID == CurrentOnlineGUID || x.ParentID == CurrentOnlineGUID);
                            if (!ModbusRTUSettingsCheck(gxSeriesBusChildList)) return false;
                        }
                    }
                    else
                    {
                        saveFileDialog.FileName = "ModuleSettings_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                        gxSeriesBusChildList = m_GXSeriesOnlineBus[0].GXSeriesBusChildList;
                        if (!ModbusRTUSettingsCheck(gxSeriesBusChildList)) return false;
                    }
                    busChildList = JsonConvert.SerializeObject(gxSeriesBusChildList);
                    break;
                // Offline Save
                case Feature_ENUM.GXSeriesProjectSetting:
                    if (m_GXSeriesProjectBus[0].GXSeriesBusChildList == null || m_GXSeriesProjectBus[0].GXSeriesBusChildList.Count == 0) throw new Exception();
                    saveFileDialog.FileName = "ModuleSettings_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    gxSeriesBusChildList = m_GXSeriesProjectBus[0].GXSeriesBusChildList;
                    if (!ModbusRTUSettingsCheck(gxSeriesBusChildList)) return false;
                    busChildList = JsonConvert.SerializeObject(gxSeriesBusChildList);
                    break;
                default:
                    return false;
            }

            // Starts from the remembered path. For project features a non-empty value means the
            // file is overwritten without any dialog.
            string fileName = CurrentProjectFilePath;

            // In offline mode, if the user has loaded a .proj, direct save
            if (CurrentFeature == Feature_ENUM.MSeriesProjectSetting ||
                CurrentFeature == Feature_ENUM.CSeriesProjectSetting ||
                CurrentFeature == Feature_ENUM.NemoSeriesProjectSetting ||
                CurrentFeature == Feature_ENUM.GXSeriesProjectSetting)
            {
                // When IsOverByteLimit is set the user must answer Yes to continue. Running this
                // before the dialog means a No never prompts for a path.
                if (IsOverByteLimit && XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_50,
                        m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                    DialogResult.No)
                {
                    return false;
                }
                // Only a project with no stored path asks for one, and storing it below makes
                // later saves direct.
                if (string.IsNullOrEmpty(fileName))
                {
                    saveFileDialog.Title = m_LocalMessage_Model.MessageInfo_102;
                    saveFileDialog.Filter = "PROJ Files (*.proj)|*.proj";
                    // Cancelling the dialog returns false without writing anything.
                    if (saveFileDialog.ShowDialog() != DialogResult.OK)
                        return false;
                    CurrentOfflinePorjectName = Path.GetFileName(saveFileDialog.FileName);

                    // 去掉 .proj（假設副檔名固定 5 個字元：".proj"）
                    CurrentOfflinePorjectName = CurrentOfflinePorjectName.Remove(CurrentOfflinePorjectName.Length - 5);

                    fileName = saveFileDialog.FileName;
                    CurrentProjectFilePath = fileName; // 記錄路徑
                }
            }
            else
            {
                // Online mode, show the save dialog process default.
                saveFileDialog.Title = m_LocalMessage_Model.MessageInfo_102;
                // Online saves prompt every time and never store the chosen path in
                // CurrentProjectFilePath.
                saveFileDialog.Filter = "PROJ Files (*.proj)|*.proj";
                if (saveFileDialog.ShowDialog() != DialogResult.OK) return false;
                // For example, a chosen path ending in Plant.proj gives "Plant.proj" here and
                // "Plant" after the five-character trim.
                CurrentOnlinePorjectName = Path.GetFileName(saveFileDialog.FileName);

                // 去掉 .proj（假設副檔名固定 5 個字元：".proj"）
                CurrentOnlinePorjectName = CurrentOnlinePorjectName.Remove(CurrentOnlinePorjectName.Length - 5);
                fileName = saveFileDialog.FileName;
                
            }

            // Overwrites any existing file. busChildList already holds a string, so ToString
            // returns the JSON unchanged.
            File.WriteAllText(fileName, busChildList.ToString(), Encoding.UTF8);
            return true;
        }
        catch (Exception) 
        {
            // Any exception from the checks, the dialog or the file write lands here, and only the
            // generic failure text is shown.
            XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_12, m_LocalMessage_Model.MessageInfo_6,
                MessageBoxButtons.OK, MessageBoxIcon.None);
            return false;
        }

    }

    /// <summary>
    /// Shows one message and returns false at the first problem: an unknown sub module anywhere in
    /// the list, any of the first three port flags false on the named module, or that module's
    /// sub-function flag false. Other modules are checked only for the unknown name.
    /// </summary>
    private bool ModbusRTUSettingsCheck(List<CSeriesBusChild> busChildList)
    {
        var busChild = busChildList;

        // Compares against this exact literal, and one match is enough to block the save.
        if (busChild.FindAll(m => m.Name == "Unknow Sub Module").Count > 0)
        {
            XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_60, m_LocalMessage_Model.MessageInfo_6,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        foreach (var bus in busChild)
        {
            if (bus.Name == "GF2-SP01T")
            {
                // Exactly three port flags are read, so IsPortSettingsCorrect must hold at least
                // three entries.
                for (int i = 0; i < 3; i++)
                {
                    if (!bus.CurrentModbusRTUModel.IsPortSettingsCorrect[i])
                    {
                        XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_60, m_LocalMessage_Model.MessageInfo_6,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                // Checked after the ports, so a port error takes precedence in the message when
                // both are wrong.
                if (!bus.CurrentModbusRTUModel.IsSubFSettingsCorrect)
                {
                    XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_75, m_LocalMessage_Model.MessageInfo_6,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
        }


        return true;
    }

    /// <summary>
    /// Same checks as the overload above, for GX children, but the module is matched by substring
    /// rather than exact name.
    /// </summary>
    private bool ModbusRTUSettingsCheck(List<GXSeriesBusChild> busChildList)
    {
        var busChild = busChildList;

        if (busChild.FindAll(m => m.Name == "Unknow Sub Module").Count > 0)
        {
            XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_60, m_LocalMessage_Model.MessageInfo_6,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        foreach (var bus in busChild)
        {
            // Any name containing this text is validated, including variants of the model.
            if (bus.Name.Contains("GX-CM111"))
            {
                for (int i = 0; i < 3; i++)
                {
                    if (!bus.CurrentModbusRTUModel.IsPortSettingsCorrect[i])
                    {
                        XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_60, m_LocalMessage_Model.MessageInfo_6,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                if (!bus.CurrentModbusRTUModel.IsSubFSettingsCorrect)
                {
                    XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_75, m_LocalMessage_Model.MessageInfo_6,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
        }


        return true;
    }


    /// <summary>
    /// 檢查 JObject 是否包含指定的必要屬性名稱，並回傳缺失項目。
    /// </summary>
    bool ValidateRequiredFields(JObject json, IEnumerable<string> requiredFields, out List<string> missing)
    {
        // 1. 获取 JObject 中所有的属性名称到一个 HashSet 中
        // 使用 StringComparer.OrdinalIgnoreCase 进行不区分大小写比较
        var jsonFields = new HashSet<string>(json?.Properties().Select(p => p.Name) ?? Enumerable.Empty<string>(),
            StringComparer.OrdinalIgnoreCase);

        // missing is assigned even when json or requiredFields is null. For example, required
        // ["ID","Type"] against {"id":1} yields ["Type"] and false, because names are compared
        // without case.
        missing = new List<string>();

        // 2. 遍历所有必需的字段
        foreach (var field in requiredFields ?? Enumerable.Empty<string>())
        {
            // 3. 如果 JObject 中没有这个字段 (哈希集合中没有)
            if (!jsonFields.Contains(field))
            {
                // A required name listed twice and absent is added twice.
                missing.Add(field); // 将必需字段加入缺失列表
            }
        }

        // 返回值：如果缺失列表为空，表示所有字段都存在
        return missing.Count == 0;
    }
    #endregion


    #region PrintLog

    /// <summary>
    /// Write the System Log the user saved.
    /// </summary>
    public static void WriteMSeriesSystemLog(LogLevel logLevel, String content)
    {
        // Logs go into a per-day subfolder under the application's log folder, with one file per
        // day inside it.
        string getDir = Application.StartupPath + @"\log\" + DateTime.Now.ToString("yyyy-MM-dd");
        // All I/O errors are swallowed, so logging never throws to the caller and a failed write
        // is lost without notice.
        try
        {
            if (!Directory.Exists(getDir)) Directory.CreateDirectory(getDir);
            string filePath = getDir + @"\" + DateTime.Now.ToString("yyyy-MM-dd") + "_SystemLog.txt";
            if (!File.Exists(filePath)) File.AppendText(filePath).Dispose();
            using (StreamWriter sw = File.AppendText(filePath))
            {
                // Each entry is a timestamp, the level name in brackets, then the content with no
                // space after the bracket, e.g. "<timestamp> [<level>]Saved". An undefined level
                // value gives empty brackets.
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" +
                             Enum.GetName(typeof(LogLevel), logLevel) + "]" + content);
            }
        }
        catch
        {
            // ignored
        }
    }

    #endregion

    #region Common Events

    /// <summary>
    /// Reset the saved message box settings.
    /// </summary>
    private void btn_ResetiDesinger_ItemClick(object sender, ItemClickEventArgs e)
    {
        // Only a Yes answer continues to the deletion.
        if (XtraMessageBox.Show(m_LocalMessage_Model.MessageInfo_36, m_LocalMessage_Model.MessageInfo_9, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

        string strRegPath = @"Software\Fentavex\i-Designer\Messages";
        try
        {
            // Removes the key and everything beneath it in the current user's hive. Passing false
            // makes a missing key not an error, and other failures are caught and ignored, so the
            // button gives no feedback either way.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(strRegPath, false);
        }
        catch (Exception ex)
        {
        }
    }

    #endregion
}

// 客製化：OK 按鈕 + 右下角「Don't show the message again」
partial class FmMain
{
    /// <summary>
    /// 顯示只有規範內顯示的選項按鈕，將標籤抑制與確認文字統一顯示於此
    /// </summary>
    private DialogResult ShowOkMsgWithDontShowAgain(string registryKey, Func<bool> getFlag, Action<bool> setFlag,
        string caption, string message)
    {
        // Caption and text come from the caller, the checkbox label is localized, and registryKey
        // is where the checkbox state is saved and restored.
        DevExpress.XtraEditors.XtraMessageBoxArgs args =
            new DevExpress.XtraEditors.XtraMessageBoxArgs() { Caption = caption, Text = message };
        // Cancel is part of the button set but is hidden in Showing, so the user sees only OK.
        args.Buttons = new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
        args.ButtonAlignment = DevExpress.Utils.HorzAlignment.Far;
        args.Icon = Properties.Resources.info;
        args.DoNotShowAgainCheckBoxVisible = true;
        args.DoNotShowAgainCheckBoxText = m_LocalMessage_Model.MessageInfo_77;
        args.RegistryKey = registryKey;

        // Load restores the earlier choice. If the user previously ticked the box, e.Visible
        // becomes false and setFlag(true) tells the caller the message is suppressed.
        args.Load += (s, e) =>
        {
            e.RestoreFromRegistry();
            setFlag(!e.Visible);
        };

        // Showing provides the form object, so FindButton can search it here before the form
        // appears.
        args.Showing += (s, e) =>
        {
            var form = e.MessageBoxForm;
            if (form == null) return;

            var hideCancel = FindButton(form, DialogResult.Cancel);
            if (hideCancel != null) hideCancel.Visible = false;

            // OK is repositioned in Shown, once the form is on screen. For example, a 400-pixel
            // client width and a 75-pixel button put its left edge at 305.
            form.Shown += (sender, args2) =>
            {
                var okBtn = FindButton(form, DialogResult.OK);
                if (okBtn != null)
                {
                    okBtn.Left = form.ClientSize.Width - okBtn.Width - 20;
                    // The anchor keeps OK in the bottom-right corner if the form is resized.
                    okBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                }

                // 強制重新配置並刷新
                form.PerformLayout();
                form.Refresh();
            };
        };

        // Saves the checkbox state under registryKey and reports it through setFlag, so the
        // caller's flag matches what the next Load will restore.
        args.Closed += (s, e) =>
        {
            e.SaveToRegistry();
            setFlag(!e.Visible);
        };

        return DevExpress.XtraEditors.XtraMessageBox.Show(args);
    }

    /// <summary>
    /// 實作 Find Button 方法
    /// </summary>
    private SimpleButton FindButton(Control parent, DialogResult dialogResult)
    {
        // Depth-first search that checks the control itself, then recurses through its children in
        // Controls order, returning the first match or null when none exists.
        if (parent is SimpleButton btn && btn.DialogResult == dialogResult)
            return btn;

        foreach (Control c in parent.Controls)
        {
            var found = FindButton(c, dialogResult);
            if (found != null) return found;
        }

        return null;
    }
}
