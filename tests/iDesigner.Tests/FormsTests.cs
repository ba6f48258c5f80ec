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

    /// <summary>The forms the series share, opened from their jobs (J numbers of jobs.md), C and GX series on the device stand-in.</summary>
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

        /// <summary>While the action runs, the first modal form of type <paramref name="name"/> is handed to look (after the tick, so the
        /// boxes it opens are answered), then closed;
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
        static short?[] Limits(FmMain main) => App.Get<System.Collections.Generic.List<short?>>(App.Get<object>(AI(main), "CurrentAnalogModel"), "UpperLimit").ToArray();
        /// <summary>The rows the import form shows for the original and update modules chosen in its two boxes.</summary>
        static System.Collections.Generic.IEnumerable<string> Diff(Form f, int original, int update) {
            App.Get<DevExpress.XtraEditors.ComboBoxEdit>(f, "cbx_OriginalModuleSelect").SelectedIndex = original;
            App.Get<DevExpress.XtraEditors.ComboBoxEdit>(f, "cbx_UpdateModuleSelect").SelectedIndex = update;
            return ((IList)App.Get<DevExpress.XtraGrid.GridControl>(f, "gridDiff").DataSource).Cast<JsonDiffUtil.Change>().Select(c => c.Path + " " + c.OldValue + ">" + c.NewValue).ToList();
        }
        static object AI(FmMain main) => App.Get<IList>(Online(main), "_CSeriesBusChildList").Cast<object>().First(m => App.Get<string>(m, "Name") == "GF2-AI01T");

        [Fact]
        public void J20_J22_J23_TagsToExcel_ImportComparesTheChosenModules() {
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    ConnectStopped(main);
                    string xlsx = Temp(".xlsx"), one = Temp(".proj"), all = Temp(".proj");
                    int tags = 0;
                    Assert.True(Within("FmTagInfo", f => {
                        tags = App.Get<IList>(f, "m_TagInfo").Count;
                        // the file is written before the program opens it; there is no viewer for it here
                        try { App.Get<IButtonControl>(f, "sbExportToExcel").PerformClick(); } catch (System.ComponentModel.Win32Exception) { }
                    }, () => App.Click(main, "btn_OnlineTagInformation"), xlsx));
                    Assert.True(tags > 0);
                    Assert.Equal(tags, MiniExcelLibs.MiniExcel.Query(xlsx, useHeaderRow: true).Count());
                    var tree = App.Get<DevExpress.XtraTreeList.TreeList>(Online(main), "moduleTreeList");
                    tree.FocusedNode = tree.FindNodeByFieldValue("Name", "GF2-AI01T");
                    App.Pump();
                    Within("none", f => { }, () => App.Click(main, "btn_OnlineSingleModuleSettingExport"), one);
                    Within("none", f => { }, () => App.Click(main, "btn_OnlineAllModuleSettingExport"), all);
                    const string limits = "\"UpperLimit\":[30000,30000,30000,30000]";
                    File.WriteAllText(one, File.ReadAllText(one).Replace(limits, "\"UpperLimit\":[30000,10000,30000,30000]"));
                    File.WriteAllText(all, File.ReadAllText(all).Replace(limits, "\"UpperLimit\":[20000,10000,30000,30000]"));
                    // J22: the form shows the current module against the file's and confirms; the change reaches the module
                    string single = null, chosen = null;
                    Assert.True(Within("FmModuleImport", f => {
                        single = string.Join(",", Diff(f, 0, 0));
                        App.Get<IButtonControl>(f, "btn_Confirm").PerformClick();
                    }, () => { App.Click(main, "btn_OnlineSingleModuleSettingImport"); App.WaitFor(() => Limits(main)[1] == 10000, 10000); }, one));
                    Assert.Equal("CurrentAnalogModel.UpperLimit[1] 30000>10000", single);
                    Assert.Equal(new short?[] { 30000, 10000, 30000, 30000 }, Limits(main));
                    // J23: the modules chosen on both sides are compared (the import of all is a test of the C series)
                    Assert.True(Within("FmModuleImport", f => chosen = string.Join(",", Diff(f, 3, 3)) + "/" + Diff(f, 2, 2).Count(),
                        () => App.Click(main, "btn_OnlineAllModuleSettingImport"), all));
                    Assert.Equal("CurrentAnalogModel.UpperLimit[0] 30000>20000/0", chosen);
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
                    var tree = App.Get<DevExpress.XtraTreeList.TreeList>(project, "moduleTreeList");
                    tree.FocusedNode = tree.FindNodeByFieldValue("Name", "GF2-SP01T");
                    Assert.True(Within("FmSubModuleManager", f => {
                        App.Get<DevExpress.XtraEditors.ComboBoxEdit>(f, "cbxCurrentPort").SelectedIndex = 0;
                        var products = App.Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "ModuleProductInfoGridView");
                        products.FocusedRowHandle = Enumerable.Range(0, products.RowCount).First(r => (products.GetRowCellValue(r, "ProductID") as string) == "SubS_Read_002Bytes_05");
                        App.Get<IButtonControl>(f, "btn_AddModule").PerformClick();
                        App.Get<IButtonControl>(f, "btn_Save").PerformClick();
                    }, () => App.Click(main, "btn_ProjectSubModuleManager")));
                    Assert.Equal("SubS_Read_002Bytes_05", App.Get<string>(App.Get<IList>(project, "_CSeriesBusChildList").Cast<object>().Last(), "Name"));
                } finally { main.Close(); }
            }
        }

        [Fact]
        public void J19_Online_SubModuleAddedToTheGXCM111() {
            using (new DeviceProcess("--series GX --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("GX系列");
                try {
                    App.Answering(DialogResult.OK, () => App.Click(main, "btn_OnlineConnect"));
                    var online = App.Get<object>(main, "m_GXSeriesOnlineArticle");
                    var tree = App.Get<DevExpress.XtraTreeList.TreeList>(online, "moduleTreeList");
                    tree.FocusedNode = tree.FindNodeByFieldValue("Name", "GX-CM111");
                    App.Pump();
                    string card = FmMain.CurrentOnlineGUID, product = null;
                    Assert.True(Within("FmSubModuleManager", f => {
                        App.Get<DevExpress.XtraEditors.ComboBoxEdit>(f, "cbxCurrentPort").SelectedIndex = 0;
                        var products = App.Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "ModuleProductInfoGridView");
                        products.FocusedRowHandle = Enumerable.Range(0, products.RowCount).First(r => products.GetRowCellValue(r, "ProductID") != null);
                        product = (string)products.GetRowCellValue(products.FocusedRowHandle, "ProductID");
                        App.Get<IButtonControl>(f, "btn_AddModule").PerformClick();
                        App.Get<IButtonControl>(f, "btn_Save").PerformClick();
                    }, () => App.Click(main, "btn_OnlineSubModuleManager")));
                    Assert.Contains(FmMain.m_GXSeriesOnlineBus[0].GXSeriesBusChildList, m => m.ParentID == card && m.Name == product);
                } finally { main.Close(); }
            }
        }
    }
}
