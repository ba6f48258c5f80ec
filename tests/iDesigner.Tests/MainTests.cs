/*
 * Checks the main window across series, languages and module editing by starting the program,
 * switching ribbon pages, and clicking or calling its controls by name through App. Page selects a
 * ribbon page, and Plan adds modules to a series' project page by calling its OfflineAddModule
 * handler with a made-up menu item. The tests read and change settings and the static project
 * buses in FmMain, and the first test puts the IsOnline setting back and saves it at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using Fentavex.idesigner.Models.Modules;
using i_Designer;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.Module;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models.General;
using Xunit;

namespace iDesigner.Tests {

    public class MainTests {

        internal static void Page(FmMain main, string page) {
            App.Get<RibbonControl>(main, "ribbonControl").SelectedPage = App.Get<RibbonPage>(main, page);
            App.Pump();
        }

        /// <summary>Adds modules to the project page as its module menu does (the item caption names the module).</summary>
        static UserControl Plan(FmMain main, string series, params string[] modules) {
            Page(main, "rp_OfflineProject");
            var article = App.Get<UserControl>(main, "m_" + series + "SeriesProjectArticle");
            // The module is chosen by the item's Caption; the sender is null and the item belongs
            // to no menu.
            foreach (var m in modules) App.Call(article, "OfflineAddModule", null, new ItemClickEventArgs(new BarButtonItem { Caption = m }, null));
            App.Pump();
            return article;
        }

        [Fact]
        public void Main_FirstStartHintsSeries_EachSeriesShowsItsWorkspaceAndButtons() {
            // An empty series name starts the program with no series chosen, which must leave the
            // feature at None and show the hint flyout within 3000.
            var main = App.Start("");
            try {
                Assert.Equal(Feature_ENUM.None, FmMain.CurrentFeature);
                Assert.True(App.WaitFor(() => App.Get<FlyoutPanel>(main, "flyoutPanel1").Visible, 3000));
                foreach (var s in new[] { "M", "C", "Nemo", "GX" }) {
                    App.Answering(DialogResult.No, () => App.Click(main, "chx_" + s + "Series"));
                    Page(main, "rp_OnlineSetting");
                    Assert.Equal(s + "SeriesOnlineSetting", FmMain.CurrentFeature.ToString());
                    Assert.True(App.Get<UserControl>(main, "m_" + s + "SeriesOnlineArticle").Visible);
                    // Only M shows Search, only C and GX show Addressing, and the EDS export is
                    // hidden for every series.
                    Assert.Equal(s == "M", App.Get<BarItem>(main, "btn_OnlineSearch").Visibility == BarItemVisibility.Always);
                    Assert.Equal(s == "C" || s == "GX", App.Get<BarItem>(main, "btn_OnlineAddressing").Visibility == BarItemVisibility.Always);
                    Assert.Equal(BarItemVisibility.Never, App.Get<BarItem>(main, "btn_OnlineExportEDSFile").Visibility);
                    App.Click(main, "chx_ConnectCustom");
                    // The auto mode setting is read by the name s + SeriesCommAutoMode, so each
                    // series has its own flag.
                    Assert.False((bool)Settings.Default[s + "SeriesCommAutoMode"]);
                    // Seen is cleared so that only forms opened by this click count; the comm info
                    // form is cancelled.
                    App.Seen.Clear();
                    App.Answering(DialogResult.Cancel, () => App.Click(main, "btn_OnlineCommInfo"));
                    Assert.Contains(App.Seen, n => n.IndexOf("CommInfo", StringComparison.OrdinalIgnoreCase) >= 0);
                    App.Click(main, "chx_ConnectAuto");
                    Assert.True((bool)Settings.Default[s + "SeriesCommAutoMode"]);

                    Page(main, "rp_OfflineProject");
                    Assert.Equal(s + "SeriesProjectSetting", FmMain.CurrentFeature.ToString());
                    Assert.True(App.Get<UserControl>(main, "m_" + s + "SeriesProjectArticle").Visible);
                    var bus = App.Get<IList>(typeof(FmMain), "m_" + s + "SeriesProjectBus");
                    // The bus may be empty before the first new project, in which case the GUID is
                    // null.
                    var guid = bus.Count > 0 ? App.Get<string>(bus[0], "BusGUID") : null;
                    App.Answering(DialogResult.No, () => App.Click(main, "btn_NewProject"));
                    Assert.NotEqual(guid, App.Get<string>(bus[0], "BusGUID"));
                }
                App.Seen.Clear();
                App.Answering(DialogResult.OK, () => App.Click(main, "btn_About"));
                Assert.Contains("fmAbout", App.Seen);
                // Set just before closing. After Reload, this value and the last chosen series
                // (GX) must come back from storage, which shows that closing saved them.
                Settings.Default.IsOnline = true;
            } finally { App.Close(main); }
            Settings.Default.Reload();
            Assert.True(Settings.Default.IsOnline);
            Assert.Equal("GX系列", Settings.Default.Series);
            // Reset and saved so that later runs do not start online.
            Settings.Default.IsOnline = false;
            Settings.Default.Save();
        }

        [Fact]
        public void Language_SwitchRelabelsRibbonAndWorkspace() {
            var main = App.Start("C系列");
            try {
                var article = Plan(main, "C");
                var seen = new HashSet<string>();
                // Each language item is clicked, and the ribbon caption and module list title are
                // compared with the texts the language models give for that language.
                foreach (var (item, lang) in new[] { ("chx_SimplifiedChinese", Language_ENUM.zh_CN), ("chx_TraditionalChinese", Language_ENUM.zh_TW), ("chx_English", Language_ENUM.en_US) }) {
                    App.Click(main, item);
                    var bar = (Navbar_Model)new Navbar_Info().DoLanguage(lang);
                    var art = (Article_Model)new Article_Info().DoLanguage(lang);
                    Assert.Equal(bar.NewProject, App.Get<BarItem>(main, "btn_NewProject").Caption);
                    Assert.Equal(art.ModuleListTitle, App.Get<string>(App.Get<object>(article, "gpModuleList"), "Text"));
                    seen.Add(art.ModuleListTitle);
                }
                // Three distinct titles show that every switch changed the text, not just the
                // first.
                Assert.Equal(3, seen.Count);
                // English was chosen last, so it is the stored language.
                Assert.Equal("English", Settings.Default.SoftwareLang);
            } finally { App.Close(main); }
        }

        [Fact]
        public void ModuleControl_ShownFilledFromTheModule_EditReachesTheModel() {
            var main = App.Start("C系列");
            try {
                var article = Plan(main, "C", "GF2-C001T", "GF2-AI01T");
                // With a coupler and an analog module added, the analog layout item is shown and
                // the coupler's is hidden.
                Assert.False(App.Get<bool>(App.Get<LayoutControlItem>(article, "lyAnalog"), "IsHidden"));
                Assert.True(App.Get<bool>(App.Get<LayoutControlItem>(article, "lyCoupler"), "IsHidden"));
                var control = App.Get<UserControl>(article, "ucAnalog_Plus");
                var model = FmMain.m_CSeriesProjectBus[0].CSeriesBusChildList[1].CurrentAnalogModel;
                // The control edits the bus child's own model instance, so grid edits land in the
                // project.
                Assert.Same(model, App.Get<Analog_Model>(control, "m_Analog_Model"));
                var rows = App.Get<List<ModuleGridView_Model<AnalogIndex>>>(control, "m_OnlineGridData");
                int row = rows.FindIndex(r => r.Index == AnalogIndex.UpperLimit && r.ChannelIndex == 0);
                Assert.Equal(model.UpperLimit[0].ToString(), rows[row].Value);
                // Setting the cell text through the grid view runs its edit path, which must parse
                // 12000 into the channel 0 upper limit.
                App.Get<GridView>(control, "ModuleProductInfoGridView").SetRowCellValue(row, "Value", "12000");
                Assert.Equal((short)12000, model.UpperLimit[0]);
            } finally { App.Close(main); }
        }

        [Fact]
        public void GXProject_NewDigitalModule_ChannelEditReachesTheModel() {
            var main = App.Start("GX系列");
            try {
                var article = Plan(main, "GX", "GX-CL140", "GX-DI40N");
                var control = App.Get<UserControl>(article, "ucDigital_Plus");
                var rows = App.Get<List<ModuleGridView_Model<DigitalIndex>>>(control, "m_OnlineGridData");
                int row = rows.FindIndex(r => r.Index == DigitalIndex.DI_FilterStayTime && r.ChannelIndex == 0);
                // Cleared first, so the assert below shows that this edit set the change flag.
                FmMain.IsChangeValue = false;
                App.Get<GridView>(control, "ModuleProductInfoGridView").SetRowCellValue(row, "Value", "10");
                // Entering 10 in the filter time cell must leave 1 in the model's channel 0 entry.
                Assert.Equal((byte?)1, FmMain.m_GXSeriesProjectBus[0].GXSeriesBusChildList[1].CurrentDigitalModel.DI_FilterStayTime?[0]);
                Assert.True(FmMain.IsChangeValue);
            } finally { App.Close(main); }
        }
    }
}
