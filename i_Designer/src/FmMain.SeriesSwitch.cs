/*
 * Switches the main form between four device series, and between the online and project ribbon
 * pages. It keeps CurrentFeature, the four series check items, the saved Settings.Default.Series
 * string and the views in pan_Article in step. A series click runs ChangeSeries_ItemClick, which
 * first asks OnlineChangeConfirm whether the switch may go ahead; that call may disconnect online
 * devices and ask about the open project. When allowed, the clicked series is checked and saved,
 * LoadSeriesArticles loads that series' two views hidden, and ChangeFeature derives
 * CurrentFeature, sets the ribbon buttons and shows one view. A ribbon page change runs only
 * ChangeFeature.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraDiagram.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using i_Designer.ENUMS;
using i_Designer.Properties;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.CSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.MSeries;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.ViewModels.OnlineModuleSetting;
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Windows.Forms;

namespace i_Designer
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public partial class FmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// 返回true=切换至项目操作页面/false=保持原页面
        /// </summary>
        /// <returns></returns>
        private bool OfflineChangeConfirm()
        {
            //弹出提示窗口
            DialogResult CurrentResult;
            // Decides whether the open project may be left: true means go on and false means stay.
            // Only the four project features can show a prompt. None, the online features,
            // HomePage and any other value return true straight away.
            string text1 = m_ProjectMessage_Model.MessageInfo_8;
            string text2 = m_ProjectMessage_Model.MessageInfo_6;

            switch (CurrentFeature)
            {
                case Feature_ENUM.None:
                    return true;
                case Feature_ENUM.CSeriesProjectSetting:
                    // A project with no modules under its first bus has nothing to keep, so it is
                    // left without a prompt. Indexing [0] requires the project bus list to hold at
                    // least one element.
                    if(m_CSeriesProjectBus[0].CSeriesBusChildList.Count == 0)
                    {
                        return true;
                    }
                    // The user is asked only when IsChangeValue is set. With no recorded edits the
                    // branch falls through to return true.
                    if (IsChangeValue)
                    {
                        // The three-way prompt decides the outcome. Yes saves and then goes on, No
                        // goes on without saving, and Cancel or closing the box keeps the current
                        // project.
                        CurrentResult = XtraMessageBox.Show(text2, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                        if (CurrentResult == DialogResult.Yes)
                        {
                            // SaveProject(false) must report success for the page to be left. A
                            // failed save returns false, so the project stays open with its edits
                            // still marked.
                            if (SaveProject(false))
                            {
                                // The success line is logged through the C series project view,
                                // the one tied to the feature being left.
                                m_CSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (CurrentResult == DialogResult.No)
                        {
                                // No lets the page change with the edits unsaved; IsChangeValue is
                                // not touched here.
                                return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    return true;
                case Feature_ENUM.GXSeriesProjectSetting:
                    // The GX, Nemo and M branches repeat the C series steps with their own bus
                    // list and log through their own project view.
                    if (m_GXSeriesProjectBus[0].GXSeriesBusChildList.Count == 0)
                    {
                        return true;
                    }
                    if (IsChangeValue)
                    {
                        CurrentResult = XtraMessageBox.Show(text2, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                        if (CurrentResult == DialogResult.Yes)
                        {
                            if (SaveProject(false))
                            {
                                m_GXSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);

                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (CurrentResult == DialogResult.No)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    return true;
                case Feature_ENUM.NemoSeriesProjectSetting:
                    if (m_NemoSeriesProjectBus[0].NemoSeriesBusChildList.Count == 0)
                    {
                        return true;
                    }
                    if (IsChangeValue)
                    {
                        CurrentResult = XtraMessageBox.Show(text2, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                        if (CurrentResult == DialogResult.Yes)
                        {
                            if (SaveProject(false))
                            {
                                m_NemoSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (CurrentResult == DialogResult.No)
                        {
                                return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    return true;
                case Feature_ENUM.MSeriesProjectSetting:
                    if (m_MSeriesProjectBus[0].MSeriesBusChildList.Count == 0)
                    {
                        return true;
                    }
                    if (IsChangeValue)
                    {
                        CurrentResult = XtraMessageBox.Show(text2, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                        if (CurrentResult == DialogResult.Yes)
                        {
                            if (SaveProject(false))
                            {
                                m_MSeriesProjectArticle.PrintLog(ENUMS.PrintLog.LogLevel.INFO, m_ProjectMessage_Model.MessageInfo_21);
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (CurrentResult == DialogResult.No)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// 检查是否有设备在线的情况，并进行切换确认
        /// 处理规则：检测当前项目与在线是否有设备存在，存在就断开，且按规则弹出确认框
        /// </summary>
        /// <returns></returns>
        private bool OnlineChangeConfirm() 
        {
            // Decides whether a series switch may go ahead; ChangeSeries_ItemClick undoes the
            // click on false and carries out the switch on true. The online and project features
            // of a series share one branch, so the same checks run from either ribbon page.
            DialogResult CurrentResult;
            string text1 = m_ProjectMessage_Model.MessageInfo_8;
            string text2 = m_ProjectMessage_Model.MessageInfo_6;

            switch (CurrentFeature)
            {
                // With no feature selected there are no devices or project to deal with, so the
                // switch goes ahead.
                case Feature_ENUM.None:
                    return true;
                case Feature_ENUM.CSeriesOnlineSetting:
                case Feature_ENUM.CSeriesProjectSetting:
                    //先判断在线是否有设备存在，有就断开
                    if (m_CSeriesOnlineBus[0].CSeriesBusChildList.Count != 0)
                    {
                        // The yes/no prompt appears only while the series' online bus lists
                        // devices. No returns false before the project is looked at. Yes
                        // disconnects and goes on to the project check.
                        CurrentResult = XtraMessageBox.Show(text1, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (CurrentResult == DialogResult.Yes)
                        {
                            //断开目前在线的设备
                            m_CSeriesOnlineArticle.DeviceDisConnect(true);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // An empty project has nothing to ask about, so a new C series project is made
                    // through NewProject and the switch goes ahead without a second prompt.
                    if(m_CSeriesProjectBus[0].CSeriesBusChildList.Count == 0)
                    {
                        NewProject(Feature_ENUM.CSeriesProjectSetting);
                        return true;
                    }
                    //判断当前项目是否有模块,有就弹出是否保存提示
                    CurrentResult = XtraMessageBox.Show(text2, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    // Yes does not save in this branch. CurrentFeature is set to the project
                    // feature, ChangeFeature refreshes the page, and false is returned so the
                    // caller unchecks the clicked item. ChangeFeature begins with ChangePage,
                    // which rewrites CurrentFeature whenever a series item is checked.
                    if (CurrentResult == DialogResult.Yes)
                    {
                        if (CurrentFeature == Feature_ENUM.CSeriesOnlineSetting)
                        {
                            CurrentFeature = Feature_ENUM.CSeriesProjectSetting;
                        }
                        ChangeFeature();
                        return false;
                    }
                    else if (CurrentResult == DialogResult.No)
                    {
                        // No calls NewProject for the C series without saving and lets the switch
                        // go ahead.
                        NewProject(Feature_ENUM.CSeriesProjectSetting);
                        return true;
                    }
                    else
                    {
                        // Cancel, or closing the box, returns false with the project and page left
                        // as they are.
                        return false;
                    }
                case Feature_ENUM.GXSeriesOnlineSetting:
                case Feature_ENUM.GXSeriesProjectSetting:
                    //先判断在线是否有设备存在，有就断开
                    if (m_GXSeriesOnlineBus[0].GXSeriesBusChildList.Count != 0)
                    {
                        // Same online check as the C series, using the GX online bus and view.
                        CurrentResult = XtraMessageBox.Show(text1, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (CurrentResult == DialogResult.Yes)
                        {
                            //断开目前在线的设备
                            m_GXSeriesOnlineArticle.DeviceDisConnect(true);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (m_GXSeriesProjectBus[0].GXSeriesBusChildList.Count == 0)
                    {
                        NewProject(Feature_ENUM.GXSeriesProjectSetting);
                        return true;
                    }
                    //判断当前项目是否有模块,有就弹出是否保存提示
                    CurrentResult = XtraMessageBox.Show(text2, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    // In the GX branch Yes saves. A successful SaveProject(false) is followed by
                    // NewProject for GX and the switch goes ahead. A failed save returns false and
                    // no new project is made.
                    if (CurrentResult == DialogResult.Yes)
                    {
                        if (CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting)
                        {
                            CurrentFeature = Feature_ENUM.GXSeriesProjectSetting;
                        }
                        if (SaveProject(false))
                        {
                            NewProject(Feature_ENUM.GXSeriesProjectSetting);
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (CurrentResult == DialogResult.No)
                    {
                        NewProject(Feature_ENUM.GXSeriesProjectSetting);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case Feature_ENUM.NemoSeriesOnlineSetting:
                case Feature_ENUM.NemoSeriesProjectSetting:
                    //先判断在线是否有设备存在，有就断开
                    if (m_NemoSeriesOnlineBus[0].NemoSeriesBusChildList.Count != 0)
                    {
                        // Same online check as the C series, using the Nemo online bus and view.
                        CurrentResult = XtraMessageBox.Show(text1, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (CurrentResult == DialogResult.Yes)
                        {
                            //断开目前在线的设备
                            m_NemoSeriesOnlineArticle.DeviceDisConnect(true);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (m_NemoSeriesProjectBus[0].NemoSeriesBusChildList.Count == 0)
                    {
                        NewProject(Feature_ENUM.NemoSeriesProjectSetting);
                        return true;
                    }
                    //判断当前项目是否有模块,有就弹出是否保存提示
                    CurrentResult = XtraMessageBox.Show(text2, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (CurrentResult == DialogResult.Yes)
                    {
                        if (CurrentFeature == Feature_ENUM.NemoSeriesOnlineSetting)
                        {
                            CurrentFeature = Feature_ENUM.NemoSeriesProjectSetting;
                        }
                        // C and GX are cleared because ChangePage tests C, then GX, then Nemo,
                        // then M. With those two cleared, a checked Nemo item decides the feature.
                        // For example, Nemo checked with the project page selected gives
                        // NemoSeriesProjectSetting.
                        chx_CSeries.Checked = false;
                        chx_GXSeries.Checked = false;
                        ChangeFeature();
                        return false;
                    }
                    else if (CurrentResult == DialogResult.No)
                    {
                        NewProject(Feature_ENUM.NemoSeriesProjectSetting);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case Feature_ENUM.MSeriesOnlineSetting:
                case Feature_ENUM.MSeriesProjectSetting:
                    //先判断在线是否有设备存在，有就断开
                    if (m_MSeriesOnlineBus[0].MSeriesBusChildList.Count != 0)
                    {
                        CurrentResult = XtraMessageBox.Show(text1, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        // Yes disconnects through the M online view, whose DeviceDisConnect is
                        // called with no argument.
                        if (CurrentResult == DialogResult.Yes)
                        {
                            //断开目前在线的设备
                            m_MSeriesOnlineArticle.DeviceDisConnect();
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (m_MSeriesProjectBus[0].MSeriesBusChildList.Count == 0)
                    {
                        NewProject(Feature_ENUM.MSeriesProjectSetting);
                        return true;
                    }
                    //判断当前项目是否有模块,有就弹出是否保存提示
                    CurrentResult = XtraMessageBox.Show(text2, m_LocalMessage_Model.MessageInfo_6, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (CurrentResult == DialogResult.Yes)
                    {
                        if (CurrentFeature == Feature_ENUM.MSeriesOnlineSetting)
                        {
                            CurrentFeature = Feature_ENUM.MSeriesProjectSetting;
                        }
                        // All three items ahead of M in ChangePage's test order are cleared, so a
                        // checked M item decides CurrentFeature inside ChangeFeature.
                        chx_CSeries.Checked = false;
                        chx_GXSeries.Checked = false;
                        chx_NemoSeries.Checked = false;
                        ChangeFeature();
                        return false;
                    }
                    else if (CurrentResult == DialogResult.No)
                    {
                        NewProject(Feature_ENUM.MSeriesProjectSetting);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                // HomePage and any other feature let the switch go ahead with no prompt and no
                // disconnect.
                default:
                    return true;
            }
        }

        /// <summary>
        /// 控件点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeSeries_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Validate runs validation on the form's focused editor first, so pending input is
            // validated before OnlineChangeConfirm reads the project state.
            base.Validate();
            BarItem CurrentItem = e.Item;
            #region 切换系列

            // On false only the clicked item is unchecked again. Each test returns at once, so the
            // other series items keep their state.
            if (OnlineChangeConfirm() == false)
            {
                //点击了确认框取消按鈕,将控件标签状态进行恢复至上一次操作状态
                if (CurrentItem == chx_CSeries)
                {
                    chx_CSeries.Checked = false;
                    return;
                }
                if (CurrentItem == chx_GXSeries)
                {
                    chx_GXSeries.Checked = false;
                    return;
                }
                if (CurrentItem == chx_NemoSeries)
                {
                    chx_NemoSeries.Checked = false;
                    return;
                }
                if (CurrentItem == chx_MSeries)
                {
                    chx_MSeries.Checked = false;
                }
                return;
            }
            //进行切换页码操作
            chx_CSeries.Enabled = true;
            // Every item is enabled and unchecked, then only the clicked one is checked and
            // disabled. This leaves one series checked and makes the active series unclickable
            // until another is chosen.
            chx_GXSeries.Enabled = true;
            chx_MSeries.Enabled = true;
            chx_NemoSeries.Enabled = true;
            chx_CSeries.Checked = false;
            chx_GXSeries.Checked = false;
            chx_NemoSeries.Checked = false;
            chx_MSeries.Checked = false;

            if (CurrentItem == chx_CSeries)
            {
                chx_CSeries.Checked = true;
                chx_CSeries.Enabled = false;
                // The strings written to Settings.Default.Series must match the case labels in
                // LoadSeriesArticles character for character. Any other value leaves the article
                // panel empty.
                Settings.Default.Series = "C系列";
            }
            else if(CurrentItem == chx_GXSeries)
            {
                chx_GXSeries.Checked = true;
                chx_GXSeries.Enabled = false;
                Settings.Default.Series = "GX系列";
            }
            else if(CurrentItem == chx_NemoSeries)
            {
                chx_NemoSeries.Checked = true;
                chx_NemoSeries.Enabled = false;
                Settings.Default.Series = "Nemo系列";
            }
            else if(CurrentItem == chx_MSeries)
            {
                chx_MSeries.Checked = true;
                chx_MSeries.Enabled = false;
                Settings.Default.Series = "M系列";
            }
            // Save writes the user settings to disk, so the chosen series is read again on the
            // next run.
            Settings.Default.Save();

            // LoadSeriesArticles must fill pan_Article with the new series' views before
            // ChangeFeature runs. ShowArticle can only show a view that is already in the panel
            // and hides all the others.
            LoadSeriesArticles();//防止切换系列后再切换页面时显示原系列的视图
            ChangeFeature();//该方法已经包含了ChangePage()
            // The flag is cleared only after a completed switch. A cancelled switch returns
            // earlier and leaves it as it was.
            IsOverByteLimit = false;

            #endregion
        }

        /// <summary>
        /// 修改页签选中动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RibbonControl_SelectedPageChanged(object sender, EventArgs e)
        {
            // A ribbon page change recomputes CurrentFeature from the selected page and the
            // checked series. No confirm prompt runs on this path, so connections and unsaved
            // edits are left as they are.
            base.Validate();
            ChangeFeature();//该方法已经包含了ChangePage()
        }

        /// <summary>
        /// 修改页签选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RibbonControl_SelectedPageChanging(object sender, RibbonPageChangingEventArgs e)
        {
        }

        /// <summary>
        /// 切换至相应功能界面
        /// </summary>
        private void ChangeFeature()
        {
            // ChangePage must run first, because SetFeatureVisibility and the switch below both
            // read the CurrentFeature it sets.
            ChangePage();//切换当前功能  //该方法已经包含了按页签条件判断切换CurrentFeature
            SetFeatureVisibility();
            UserControl ChildUserArticle = null;
            // Maps the feature to its view. None, HomePage and unknown values leave
            // ChildUserArticle null, so neither ShowArticle nor the tree expansion runs and the
            // panel keeps whatever was visible.
            switch (CurrentFeature)
            {
                case Feature_ENUM.MSeriesOnlineSetting:
                    ChildUserArticle = m_MSeriesOnlineArticle;
                    break;
                case Feature_ENUM.MSeriesProjectSetting:
                    ChildUserArticle = m_MSeriesProjectArticle;
                    break;
                case Feature_ENUM.CSeriesOnlineSetting:
                    ChildUserArticle = m_CSeriesOnlineArticle;
                    break;
                case Feature_ENUM.CSeriesProjectSetting:
                    ChildUserArticle = m_CSeriesProjectArticle;
                    break;
                case Feature_ENUM.NemoSeriesOnlineSetting:
                    ChildUserArticle = m_NemoSeriesOnlineArticle;
                    break;
                case Feature_ENUM.NemoSeriesProjectSetting:
                    ChildUserArticle = m_NemoSeriesProjectArticle;
                    break;
                case Feature_ENUM.GXSeriesOnlineSetting:
                    ChildUserArticle = m_GXSeriesOnlineArticle;
                    break;
                case Feature_ENUM.GXSeriesProjectSetting:
                    ChildUserArticle = m_GXSeriesProjectArticle;
                    break;
                case Feature_ENUM.None:
                    break;
                case Feature_ENUM.HomePage:
                    break;
                default:
                    break;
            }
            if (ChildUserArticle != null)
            {
                ShowArticle(ChildUserArticle);
                // Online features are recognised by the text of the enum name. Every online
                // feature must keep "Online" in its name, and no project feature may contain it.
                if (CurrentFeature.ToString().Contains("Online"))
                {
                    // Only the view's direct children are searched, and the first TreeList whose
                    // name contains moduleTreeList is taken. A tree nested inside another
                    // container of the view is not found and stays collapsed.
                    DevExpress.XtraTreeList.TreeList moduleTree = ChildUserArticle.Controls
                    .OfType<TreeList>()
                    .FirstOrDefault(t => t.Name == "moduleTreeList" || t.Name.Contains("moduleTreeList"));

                    if (moduleTree != null)
                    {
                        moduleTree.ExpandAll();
                    }
                }
            }
            // The title is refreshed on every call, including when no view was chosen.
            SetTitle();
        }

        /// <summary>
        /// 切换功能
        /// </summary>
        private void ChangePage() 
        {
            //判断点击的功能页码
            bool IsCurrentOnlinePage = ribbonControl.SelectedPage == rp_OnlineSetting;

            //判断当前系列，进行条件切换
            if (chx_CSeries.Checked)
            {
                // Any page other than rp_OnlineSetting counts as the project page. For example, GX
                // checked with the online page selected gives GXSeriesOnlineSetting, and with any
                // other page GXSeriesProjectSetting. The items are tested in the order C, GX,
                // Nemo, M, so the first checked one wins. If none is checked, CurrentFeature keeps
                // its old value.
                CurrentFeature = IsCurrentOnlinePage ? Feature_ENUM.CSeriesOnlineSetting : Feature_ENUM.CSeriesProjectSetting;
            }
            else if (chx_GXSeries.Checked)
            {
                CurrentFeature = IsCurrentOnlinePage ? Feature_ENUM.GXSeriesOnlineSetting : Feature_ENUM.GXSeriesProjectSetting;
            }
            else if (chx_NemoSeries.Checked)
            {
                CurrentFeature = IsCurrentOnlinePage ? Feature_ENUM.NemoSeriesOnlineSetting : Feature_ENUM.NemoSeriesProjectSetting;
            }
            else if (chx_MSeries.Checked)
            {
                CurrentFeature = IsCurrentOnlinePage ? Feature_ENUM.MSeriesOnlineSetting : Feature_ENUM.MSeriesProjectSetting;
            }
        }

        /// <summary>
        /// 设置功能显示隐藏
        /// </summary>
        private void SetFeatureVisibility()
        {
            //先全部设置为隐藏状态
            btn_OnlineAddressing.Visibility = BarItemVisibility.Never;
            // All fourteen buttons, eleven online and three project, are hidden first so that none
            // from the previous feature stays visible. The switch then shows only the current
            // feature's buttons. None, HomePage and unknown values leave all fourteen hidden.
            btn_OnlineSearch.Visibility = BarItemVisibility.Never;
            btn_OnlineUploadAll.Visibility = BarItemVisibility.Never;
            btn_OnlineFactoryReset.Visibility = BarItemVisibility.Never;
            btn_OnlineFirmwareDetect.Visibility = BarItemVisibility.Never;
            btn_OnlineTagInformation.Visibility = BarItemVisibility.Never;
            btn_OnlineMonitor.Visibility = BarItemVisibility.Never;
            btn_OnlineSubModuleManager.Visibility = BarItemVisibility.Never;
            btn_OnlineConfigurationFileDownload.Visibility = BarItemVisibility.Never;
            btn_OnlineAllModuleSettingImport.Visibility = BarItemVisibility.Never;
            btn_OnlineAllModuleSettingExport.Visibility = BarItemVisibility.Never;

            btn_ProjectSubModuleManager.Visibility = BarItemVisibility.Never;
            btn_ProjectTagInformation.Visibility = BarItemVisibility.Never;
            btn_ProjectConfigurationFileDownload.Visibility = BarItemVisibility.Never;

            //根据条件进行设置
            switch (CurrentFeature)
            {
                case Feature_ENUM.MSeriesOnlineSetting:
                    // The M online page is the only feature that shows btn_OnlineSearch. It has no
                    // addressing, reset, firmware, monitor, sub-module or download buttons.
                    btn_OnlineSearch.Visibility = BarItemVisibility.Always;
                    btn_OnlineUploadAll.Visibility = BarItemVisibility.Always;
                    btn_OnlineTagInformation.Visibility = BarItemVisibility.Always;
                    btn_OnlineAllModuleSettingImport.Visibility = BarItemVisibility.Always;
                    btn_OnlineAllModuleSettingExport.Visibility = BarItemVisibility.Always;
                    break;
                case Feature_ENUM.MSeriesProjectSetting:
                    // The M project page gets only the tag information button.
                    btn_ProjectTagInformation.Visibility = BarItemVisibility.Always;
                    break;
                case Feature_ENUM.CSeriesOnlineSetting:
                    // The C and GX online pages show the same ten buttons, every online button
                    // except search.
                    btn_OnlineAddressing.Visibility = BarItemVisibility.Always;
                    btn_OnlineUploadAll.Visibility= BarItemVisibility.Always;
                    btn_OnlineFactoryReset.Visibility = BarItemVisibility.Always;
                    btn_OnlineFirmwareDetect.Visibility = BarItemVisibility.Always;
                    btn_OnlineTagInformation.Visibility = BarItemVisibility.Always;
                    btn_OnlineMonitor.Visibility = BarItemVisibility.Always;
                    btn_OnlineSubModuleManager.Visibility = BarItemVisibility.Always;
                    btn_OnlineConfigurationFileDownload.Visibility = BarItemVisibility.Always;
                    btn_OnlineAllModuleSettingImport.Visibility = BarItemVisibility.Always;
                    btn_OnlineAllModuleSettingExport.Visibility = BarItemVisibility.Always;
                    break;
                case Feature_ENUM.CSeriesProjectSetting:
                    // The C and GX project pages show all three project buttons.
                    btn_ProjectSubModuleManager.Visibility = BarItemVisibility.Always;
                    btn_ProjectTagInformation.Visibility = BarItemVisibility.Always;
                    btn_ProjectConfigurationFileDownload.Visibility = BarItemVisibility.Always;
                    break;
                case Feature_ENUM.NemoSeriesOnlineSetting:
                    // The Nemo online page shows four buttons and its project page only the
                    // configuration file download.
                    btn_OnlineUploadAll.Visibility = BarItemVisibility.Always;
                    btn_OnlineFactoryReset.Visibility = BarItemVisibility.Always;
                    btn_OnlineFirmwareDetect.Visibility = BarItemVisibility.Always;
                    btn_OnlineConfigurationFileDownload.Visibility = BarItemVisibility.Always;
                    break;
                case Feature_ENUM.NemoSeriesProjectSetting:
                    btn_ProjectConfigurationFileDownload.Visibility = BarItemVisibility.Always;
                    break;
                case Feature_ENUM.GXSeriesOnlineSetting:
                    btn_OnlineAddressing.Visibility = BarItemVisibility.Always;
                    btn_OnlineUploadAll.Visibility = BarItemVisibility.Always;
                    btn_OnlineFactoryReset.Visibility = BarItemVisibility.Always;
                    btn_OnlineFirmwareDetect.Visibility = BarItemVisibility.Always;
                    btn_OnlineTagInformation.Visibility = BarItemVisibility.Always;
                    btn_OnlineMonitor.Visibility = BarItemVisibility.Always;
                    btn_OnlineSubModuleManager.Visibility = BarItemVisibility.Always;
                    btn_OnlineConfigurationFileDownload.Visibility = BarItemVisibility.Always;
                    btn_OnlineAllModuleSettingImport.Visibility = BarItemVisibility.Always;
                    btn_OnlineAllModuleSettingExport.Visibility = BarItemVisibility.Always;
                    break;
                case Feature_ENUM.GXSeriesProjectSetting:
                    btn_ProjectSubModuleManager.Visibility = BarItemVisibility.Always;
                    btn_ProjectTagInformation.Visibility = BarItemVisibility.Always;
                    btn_ProjectConfigurationFileDownload.Visibility = BarItemVisibility.Always;
                    break;
                case Feature_ENUM.None:
                    break;
                case Feature_ENUM.HomePage:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 初始化各系列项目功能页
        /// </summary>
        private void LoadSeriesArticles()
        {
            // 先清空原有视图
            pan_Article.Controls.Clear();

            // 设置面板边距
            pan_Article.Padding = new Padding(10, 10, 10, 10); // 左、上、右、下

            // 读取当前系列视图
            switch (Settings.Default.Series)
            {
                // Each series adds both its online and its project view. ShowArticle then shows
                // one of them according to CurrentFeature. IniNavEnable puts the shared connection
                // items in the series' own saved mode.
                case "M系列":
                    // Clear removes the previous series' views from the panel without disposing
                    // them. The same view objects are reused when a series is chosen again.
                    pan_Article.Controls.Add(m_MSeriesOnlineArticle);
                    pan_Article.Controls.Add(m_MSeriesProjectArticle);
                    m_MSeriesOnlineArticle.IniNavEnable();
                    break;
                case "C系列":
                    pan_Article.Controls.Add(m_CSeriesOnlineArticle);
                    pan_Article.Controls.Add(m_CSeriesProjectArticle);
                    m_CSeriesOnlineArticle.IniNavEnable();
                    break;
                case "Nemo系列":
                    pan_Article.Controls.Add(m_NemoSeriesOnlineArticle);
                    pan_Article.Controls.Add(m_NemoSeriesProjectArticle);
                    m_NemoSeriesOnlineArticle.IniNavEnable();
                    break;
                case "GX系列":
                    pan_Article.Controls.Add(m_GXSeriesOnlineArticle);
                    pan_Article.Controls.Add(m_GXSeriesProjectArticle);
                    m_GXSeriesOnlineArticle.IniNavEnable();
                    break;
                // An unrecognised series adds no views, so the panel stays empty and ShowArticle
                // later finds nothing to show.
                default:
                    break;
            }

            // 一次性隐藏所有，但保留在 Controls 中
            foreach (Control control in pan_Article.Controls)
            {
                // Every added view fills the panel and starts hidden. Only ShowArticle makes one
                // visible, so the two views sharing the area never show together.
                if (control is UserControl userControl)
                {
                    userControl.Dock = DockStyle.Fill;
                    userControl.Visible = false; // 初始隐藏
                }
            }
        }

        /// <summary>
        /// 显示用户控件
        /// </summary>
        /// <param name="target"></param>
        private void ShowArticle(UserControl target)
        {
            // Visibility goes by reference: the target is shown and every other child hidden. If
            // the target is not in the panel, for instance a view of another series, every child
            // ends up hidden.
            foreach (Control ctrl in pan_Article.Controls)
            {
                ctrl.Visible = (ctrl == target);//只有等于的才是true可以显示
            }

            // 强制刷新布局（防止初始时子控件没被渲染出来）
            pan_Article.PerformLayout();
        }
    }
}
