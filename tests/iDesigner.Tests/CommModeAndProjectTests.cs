/*
 * UI tests for settings that belong to each series and for where project files go. Each fact
 * starts the main form on a series, adds modules through the project page's menu handler or
 * connects, then checks the online mode, the title or the files written. Some facts save to temp
 * .proj files and compare them before and after, and every fact closes the form and deletes its
 * files in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using i_Designer;
using i_Designer.ENUMS;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>The connection mode each series keeps, the network adapter picked from the list, and the paths of the project's Open / Save As.</summary>
    public class CommModeAndProjectTests {

        /// <summary>
        /// Uses MainTests' page switch, so all test classes select ribbon pages the same way.
        /// </summary>
        static void Page(FmMain main, string page) => MainTests.Page(main, page);

        /// <summary>The log line a C connect ends in.</summary>
        static string Connected(FmMain main) => App.Says(App.Get<object>(main, "m_CSeriesOnlineArticle"), "PrintLogInfo_22");

        /// <summary>
        /// Each call gives a new temp path, so the two files of one fact never collide.
        /// </summary>
        static string Proj() => Path.Combine(Path.GetTempPath(), "commproj_" + Guid.NewGuid().ToString("N") + ".proj");

        /// <summary>
        /// The article field is built as m_ + series + SeriesProjectArticle, so series is "M" or
        /// "C" as the facts pass it.
        /// </summary>
        static void AddModules(FmMain main, string series, params string[] modules) {
            Page(main, "rp_OfflineProject");
            foreach (var m in modules)
                App.Call(App.Get<UserControl>(main, "m_" + series + "SeriesProjectArticle"), "OfflineAddModule", null, new ItemClickEventArgs(new BarButtonItem { Caption = m }, null));
            App.Pump();
        }

        [Fact]
        public void SeriesSwitch_ShowsTheSeriesOwnMode_ConnectUsesIt() {
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    Page(main, "rp_OnlineSetting");
                    App.Do(() => App.Click(main, "chx_MSeries"), DialogResult.No);
                    // Auto is set while M is shown; after switching back, Custom still checked
                    // shows that C kept its own mode.
                    App.Click(main, "chx_ConnectAuto");
                    App.Do(() => App.Click(main, "chx_CSeries"), DialogResult.No);
                    Assert.True(App.Get<BarCheckItem>(main, "chx_ConnectCustom").Checked);
                    App.Do(() => App.Click(main, "btn_OnlineConnect"), DialogResult.No, until: Connected(main));
                    Assert.Equal(OnlineMode.COUPLER_RTU_MODE, FmMain.currentOnlineMode);
                    App.Do(() => App.Click(main, "btn_OnlineDisConnect"), DialogResult.Yes);
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void AdapterPickedFromTheList_ConnectsOverEtherCAT() {
            var main = App.Start("C系列");
            try {
                Page(main, "rp_OnlineSetting");
                Assert.True(App.Within("FmOnlineCommInfo", f => {
                    // Index 1 of the mode box is taken as EtherCAT and index 0 of the adapter box
                    // as the first listed adapter; the save button stores both before the connect
                    // reads them.
                    App.Get<ComboBox>(f, "cbx_CommMode").SelectedIndex = 1;
                    App.Get<ComboBox>(f, "cbx_NetworkAdapter").SelectedIndex = 0;
                    App.Get<Button>(f, "btn_SaveSettings").PerformClick();
                }, () => App.Click(main, "btn_OnlineCommInfo")));
                App.Do(() => App.Click(main, "btn_OnlineConnect"), DialogResult.OK, until: Connected(main));
                Assert.Equal(OnlineMode.ETHERCAT_MODE, FmMain.currentOnlineMode);
                App.Do(() => App.Click(main, "btn_OnlineDisConnect"), DialogResult.Yes);
            } finally { App.Close(main); }
        }

        [Fact]
        public void OpenOfAnotherSeriesRefused_NextSaveAsksForAPath() {
            var main = App.Start("M系列");
            string m = Proj(), c = Proj();
            try {
                AddModules(main, "M", "GFMS-RM01N", "GFDI-RM01N");
                App.Do(() => App.Click(main, "btn_SaveProject"), DialogResult.No, m);
                var before = File.ReadAllText(m);
                App.Do(() => App.Click(main, "chx_CSeries"), DialogResult.No);
                AddModules(main, "C", "GF2-C001T", "GF2-DI01T");
                // The M file opened on the C page is refused, so the C project stays loaded and
                // the next Save asks for a new path.
                App.Do(() => App.Click(main, "btn_OpenProject"), DialogResult.No, m);
                App.Do(() => App.Click(main, "btn_SaveProject"), DialogResult.No, c);
                Assert.Contains("GF2-C001T", File.ReadAllText(c));
                // The M file is byte for byte as saved, so the refused open did not make it the C
                // project's save target.
                Assert.Equal(before, File.ReadAllText(m));
            } finally { App.Close(main); File.Delete(m); File.Delete(c); }
        }

        /// <summary>Another series clicked with modules in the M project, Yes to keeping them: the M project page stays shown.</summary>
        [Fact]
        public void SeriesSwitch_YesKeepsTheProjectPageShown() {
            var main = App.Start("M系列");
            try {
                AddModules(main, "M", "GFMS-RM01N", "GFDI-RM01N");
                // a check item's own click (the ribbon's), which checks it before ItemClick runs
                App.Do(() => App.Call(App.Get<BarCheckItem>(main, "chx_CSeries"), "OnClick"), DialogResult.Yes);
                Assert.Equal(Feature_ENUM.MSeriesProjectSetting, FmMain.CurrentFeature);
                Assert.True(App.Get<UserControl>(main, "m_MSeriesProjectArticle").Visible);
                Assert.True(App.Get<BarCheckItem>(main, "chx_MSeries").Checked);
                Assert.False(App.Get<BarCheckItem>(main, "chx_CSeries").Checked);
                App.Do(() => App.Click(main, "chx_CSeries"), DialogResult.No);
            } finally { App.Close(main); }
        }

        [Fact]
        public void SaveAsToANewPath_TitleAndLaterSaveFollowIt() {
            var main = App.Start("C系列");
            string first = Proj(), second = Proj();
            try {
                AddModules(main, "C", "GF2-C001T", "GF2-DI01T");
                App.Do(() => App.Click(main, "btn_SaveProject"), DialogResult.No, first);
                var before = File.ReadAllText(first);
                App.Do(() => App.Click(main, "btn_SaveAsProject"), DialogResult.No, second);
                // The title follows the Save As path, and the plain Save after it writes to the
                // second file while the first keeps its earlier contents.
                Assert.Contains(Path.GetFileNameWithoutExtension(second), main.Text);
                AddModules(main, "C", "GF2-AI01T");
                App.Do(() => App.Click(main, "btn_SaveProject"), DialogResult.No);
                Assert.Contains("GF2-AI01T", File.ReadAllText(second));
                Assert.Equal(before, File.ReadAllText(first));
            } finally { App.Close(main); File.Delete(first); File.Delete(second); }
        }
    }
}
