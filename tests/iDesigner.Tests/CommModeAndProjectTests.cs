using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using i_Designer;
using i_Designer.ENUMS;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>Issue 22 (connection mode per series, adapter from the list) and issue 26 (project Open / Save As paths).</summary>
    public class CommModeAndProjectTests {

        /// <summary>Runs the action with each modal dialog handled once as a person would: a file dialog gets the path
        /// typed and confirmed, a form handled by <paramref name="form"/>, else answered with <paramref name="answer"/>.</summary>
        static void Person(DialogResult answer, string path, Action action, Action<Form> form = null) {
            var done = new HashSet<Form>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => {
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null || !done.Add(f)) return;
                if (f.GetType().Name != "DialogForm") f.BeginInvoke((Action)(() => { if (form != null) form(f); else f.DialogResult = answer; }));
                else if (path != null) {
                    var d = App.Get<FileDialog>(f, "owner");
                    App.Get<ComboBox>(d, "fileNameComboBox").Text = path;
                    App.Get<Button>(d, "openSaveButton").PerformClick();
                }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
        }

        static void Page(FmMain main, string page) {
            App.Get<RibbonControl>(main, "ribbonControl").SelectedPage = App.Get<RibbonPage>(main, page);
            App.Pump();
        }

        static string Proj() => Path.Combine(Path.GetTempPath(), "i22_" + Guid.NewGuid().ToString("N") + ".proj");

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
                    Person(DialogResult.No, null, () => App.Click(main, "chx_MSeries"));
                    App.Click(main, "chx_ConnectAuto");
                    Person(DialogResult.No, null, () => App.Click(main, "chx_CSeries"));
                    Assert.True(App.Get<BarCheckItem>(main, "chx_ConnectCustom").Checked);
                    Person(DialogResult.OK, null, () => App.Click(main, "btn_OnlineConnect"));
                    Assert.True(App.WaitFor(() => FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE));
                    Person(DialogResult.Yes, null, () => App.Click(main, "btn_OnlineDisConnect"));
                } finally { main.Close(); }
            }
        }

        [Fact]
        public void AdapterPickedFromTheList_ConnectsOverEtherCAT() {
            var main = App.Start("C系列");
            try {
                Page(main, "rp_OnlineSetting");
                Person(DialogResult.OK, null, () => App.Click(main, "btn_OnlineCommInfo"), f => {
                    App.Get<ComboBox>(f, "cbx_CommMode").SelectedIndex = 1;
                    App.Get<ComboBox>(f, "cbx_NetworkAdapter").SelectedIndex = 0;
                    App.Get<Button>(f, "btn_SaveSettings").PerformClick();
                });
                Person(DialogResult.OK, null, () => App.Click(main, "btn_OnlineConnect"));
                Assert.True(App.WaitFor(() => FmMain.currentOnlineMode == OnlineMode.ETHERCAT_MODE));
                Person(DialogResult.Yes, null, () => App.Click(main, "btn_OnlineDisConnect"));
            } finally { main.Close(); }
        }

        [Fact]
        public void OpenOfAnotherSeriesRefused_NextSaveAsksForAPath() {
            var main = App.Start("M系列");
            string m = Proj(), c = Proj();
            try {
                AddModules(main, "M", "GFMS-RM01N", "GFDI-RM01N");
                Person(DialogResult.No, m, () => App.Click(main, "btn_SaveProject"));
                var before = File.ReadAllText(m);
                Person(DialogResult.No, null, () => App.Click(main, "chx_CSeries"));
                AddModules(main, "C", "GF2-C001T", "GF2-DI01T");
                Person(DialogResult.No, m, () => App.Click(main, "btn_OpenProject"));
                Person(DialogResult.No, c, () => App.Click(main, "btn_SaveProject"));
                Assert.Contains("GF2-C001T", File.ReadAllText(c));
                Assert.Equal(before, File.ReadAllText(m));
            } finally { main.Close(); File.Delete(m); File.Delete(c); }
        }

        [Fact]
        public void SaveAsToANewPath_TitleAndLaterSaveFollowIt() {
            var main = App.Start("C系列");
            string first = Proj(), second = Proj();
            try {
                AddModules(main, "C", "GF2-C001T", "GF2-DI01T");
                Person(DialogResult.No, first, () => App.Click(main, "btn_SaveProject"));
                var before = File.ReadAllText(first);
                Person(DialogResult.No, second, () => App.Click(main, "btn_SaveAsProject"));
                Assert.Contains(Path.GetFileNameWithoutExtension(second), main.Text);
                AddModules(main, "C", "GF2-AI01T");
                Person(DialogResult.No, null, () => App.Click(main, "btn_SaveProject"));
                Assert.Contains("GF2-AI01T", File.ReadAllText(second));
                Assert.Equal(before, File.ReadAllText(first));
            } finally { main.Close(); File.Delete(first); File.Delete(second); }
        }
    }
}
