using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using i_Designer;
using i_Designer.ENUMS;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>The forms the series share, opened from their jobs (J numbers of jobs.md), C series on the device stand-in.</summary>
    public class FormsTests {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        static object Online(FmMain main) => App.Get<object>(main, "m_CSeriesOnlineArticle");

        static void Connect(FmMain main) {
            App.Answering(DialogResult.No, () => App.Click(main, "btn_OnlineConnect"));
            App.WaitFor(() => FmMain.currentOnlineMode != OnlineMode.NONE, 5000);
            App.Pump(500);
        }

        /// <summary>The transfer and project buttons are enabled while the system stands.</summary>
        static void ConnectStopped(FmMain main) {
            Connect(main);
            App.Answering(DialogResult.Yes, () => App.Click(main, "btn_OnlineSystemOFF"));
            App.Pump(500);
        }

        /// <summary>While the action runs, the first modal form of type <paramref name="name"/> is handed to look, then closed;
        /// file dialogs get <paramref name="file"/>, other dialogs <paramref name="other"/>. Returns whether the form was seen.</summary>
        static bool Within(string name, Action<Form> look, Action action, string file = null, DialogResult other = DialogResult.OK) {
            bool seen = false; Exception error = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.IsDisposed).ToList()) {
                    if (f.GetType().Name == name) {
                        if (seen) continue;
                        seen = true;
                        f.BeginInvoke((Action)(() => {
                            try { look(f); } catch (Exception x) { error = x; }
                            if (!f.IsDisposed) f.Close();
                        }));
                    } else if (f.GetType().Name == "DialogForm" && file != null) {
                        var dialog = f.GetType().GetField("owner", All).GetValue(f);
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", All).GetValue(dialog)).Text = file;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", All).GetValue(dialog)).PerformClick();
                    } else f.DialogResult = other;
                }
            };
            timer.Start();
            Console.WriteLine("waiting for " + name);
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            if (error != null) throw new Exception("in " + name, error);
            return seen;
        }

        static string Temp(string ext) => Path.Combine(Path.GetTempPath(), "ftx_" + Guid.NewGuid().ToString("N") + ext);

        [Fact]
        public void J4_About_OpensFromTheCaptionBar() {
            var main = App.Start("C系列");
            try {
                string title = null;
                Assert.True(Within("fmAbout", f => title = f.Text, () => App.Click(main, "btn_About")));
                Assert.False(string.IsNullOrEmpty(title));
            } finally { main.Close(); }
        }

        [Fact]
        public void J15_OnlineDebug_ReadsInputsAndWritesAnOutput() {
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    Connect(main);
                    string input = null, status = null;
                    Assert.True(Within("FmOnlineDebug", f => {
                        var tags = App.Get<IList>(f, "m_ModuleTags");
                        var cbx = App.Get<DevExpress.XtraEditors.ComboBoxEdit>(f, "cbx_ModuleSelect");
                        cbx.SelectedIndex = 0;
                        App.WaitFor(() => tags.Count > 0 && App.Get<string>(tags[0], "Value") != null, 5000);
                        input = App.Get<string>(tags[0], "Value");
                        cbx.SelectedIndex = 1;
                        App.Pump();
                        var view = App.Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridTagsView");
                        view.SetRowCellValue(0, App.Get<DevExpress.XtraGrid.Columns.GridColumn>(f, "colValue"), "1");
                        App.Pump();
                        status = App.Get<Control>(f, "lbl_Status").Text;
                    }, () => App.Click(main, "btn_OnlineIO")));
                    Assert.Equal("1", input);
                    Assert.EndsWith("Successfully", status);
                } finally { main.Close(); }
            }
        }
        [Fact]
        public void J17_J18_FirmwareCheckOffersTheBundledVersionAndUpdatesTheModule() {
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    Connect(main);
                    IList rows = null;
                    Assert.True(Within("fmFirmwareUpdate", f => {
                        rows = App.Get<IList>(f, "_OnlineUpdateSourceList");
                        App.Get<IButtonControl>(f, "btn_Update").PerformClick();
                        App.WaitFor(() => !App.Get<bool>(f, "isUpdateing"), 40000);
                    }, () => App.Click(main, "btn_OnlineFirmwareDetect")));
                    Assert.Equal("GF2-DI01T", App.Get<string>(rows[0], "onlineUpdateModuleName"));
                    Assert.Equal("1.0.3.r", App.Get<string>(rows[0], "onlineUpdateNewestFirmwareVer"));
                    var modules = App.Get<IList>(Online(main), "_CSeriesBusChildList").Cast<object>();
                    Assert.Equal("1.0.3.r", App.Get<string>(modules.First(m => App.Get<string>(m, "Name") == "GF2-DI01T"), "CurrentFirmVer"));
                } finally { main.Close(); }
            }
        }
        [Fact]
        public void J20_J22_J23_TagsToExcel_ExportedModulesImportWithTheirDiff() {
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    ConnectStopped(main);
                    string xlsx = Temp(".xlsx"), proj = Temp(".proj");
                    int tags = 0;
                    Assert.True(Within("FmTagInfo", f => {
                        tags = App.Get<IList>(f, "m_TagInfo").Count;
                        // the file is written before the program opens it; there is no viewer for it here
                        try { App.Get<IButtonControl>(f, "sbExportToExcel").PerformClick(); } catch (System.ComponentModel.Win32Exception) { }
                    }, () => App.Click(main, "btn_OnlineTagInformation"), xlsx));
                    Assert.Equal(tags, MiniExcelLibs.MiniExcel.Query(xlsx, useHeaderRow: true).Count());
                    Within("none", f => { }, () => App.Click(main, "btn_OnlineAllModuleSettingExport"), proj);
                    Assert.True(File.Exists(proj));
                    int originals = 0;
                    Assert.True(Within("FmModuleImport", f => {
                        originals = App.Get<DevExpress.XtraEditors.ComboBoxEdit>(f, "cbx_OriginalModuleSelect").Properties.Items.Count;
                        App.Get<IButtonControl>(f, "btn_Confirm").PerformClick();
                    }, () => App.Click(main, "btn_OnlineAllModuleSettingImport"), proj));
                    Assert.Equal(App.Get<IList>(Online(main), "_CSeriesBusChildList").Count, originals);
                } finally { main.Close(); }
            }
        }

        [Fact]
        public void J19_J21_ProjectPage_SubModulesOfTheSP01T_AndTheChosenConfigurationFile() {
            string proj = Temp(".proj"), zip = Temp(".zip");
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    ConnectStopped(main);
                    Within("none", f => { }, () => App.Click(main, "btn_OnlineAllModuleSettingExport"), proj);
                    App.Answering(DialogResult.No, () => App.Click(main, "btn_OnlineDisConnect"));
                    var ribbon = App.Get<DevExpress.XtraBars.Ribbon.RibbonControl>(main, "ribbonControl");
                    ribbon.SelectedPage = App.Get<DevExpress.XtraBars.Ribbon.RibbonPage>(main, "rp_OfflineProject");
                    App.Pump();
                    Within("none", f => { }, () => App.Click(main, "btn_OpenProject"), proj, DialogResult.No);
                    var project = App.Get<object>(main, "m_CSeriesProjectArticle");
                    var modules = App.Get<IList>(project, "_CSeriesBusChildList").Cast<object>().ToList();
                    Assert.Equal(5, modules.Count);
                    string version = null;
                    Assert.True(Within("FmConfigurationFileSelect", f => {
                        version = App.Get<DevExpress.XtraEditors.ComboBoxEdit>(f, "cbx_SelectVersion").Text;
                        App.Get<IButtonControl>(f, "btn_Download").PerformClick();
                    }, () => App.Click(main, "btn_ProjectConfigurationFileDownload"), zip));
                    Assert.Equal("1.0.3", version);
                    using (var z = System.IO.Compression.ZipFile.OpenRead(zip)) Assert.Equal("GF2-C001T_1.0.3.zip", z.Entries.Single().Name);
                    FmMain.CurrentProjectGUID = App.Get<string>(modules.First(m => App.Get<string>(m, "Name") == "GF2-SP01T"), "ID");
                    Assert.True(Within("FmSubModuleManager", f => {
                        App.Get<DevExpress.XtraEditors.ComboBoxEdit>(f, "cbxCurrentPort").SelectedIndex = 0;
                        f.GetType().GetField("m_CurrentLeftSubModule", All).SetValue(f, "SubS_Read_002Bytes_05");
                        App.Get<IButtonControl>(f, "btn_AddModule").PerformClick();
                        App.Get<IButtonControl>(f, "btn_Save").PerformClick();
                    }, () => App.Click(main, "btn_ProjectSubModuleManager")));
                    Assert.Equal(6, App.Get<IList>(project, "_CSeriesBusChildList").Count);
                } finally { main.Close(); }
            }
        }
    }
}
