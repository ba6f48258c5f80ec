/*
 * Exercises forms shared by the series through the running program: each test starts the main
 * window with App.Start, and most also start a DeviceProcess on SerialPeer.PeerEnd and connect to
 * it. They click ribbon buttons by field name and inspect or drive the form that opens inside
 * App.Within, reading the program's private fields with App.Get. Values captured in those handlers
 * are asserted after the form closes, and some are checked against the main window's module lists
 * to show that a change reached the program. App.Close sits in a finally inside each using block,
 * so the window closes before the device process is disposed.
 */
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

    /// <summary>The forms the series share, opened from their jobs, C and GX series on the device stand-in.</summary>
    public class FormsTests {

        /// <summary>
        /// Reads the C series online workspace from the main window's field; the firmware and
        /// import tests find their module lists and tree through it.
        /// </summary>
        static object Online(FmMain main) => App.Get<object>(main, "m_CSeriesOnlineArticle");

        /// <summary>Connects, answering Yes to the question whether to stop the system; the transfer and project buttons are enabled while the system stands.</summary>
        static void ConnectStopped(FmMain main) => CSeriesTests.ConnectRtu(main);

        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each call returns a fresh name and
        /// tests running side by side never share a file.
        /// </summary>
        static string Temp(string ext) => Path.Combine(Path.GetTempPath(), "ftx_" + Guid.NewGuid().ToString("N") + ext);

        [Fact]
        public void About_OpensFromTheCaptionBar() {
            // The argument picks the series the main window starts in; this test needs no device
            // because the About form is opened from the caption bar alone.
            var main = App.Start("C系列");
            try {
                string title = null;
                // Within is true only when a form with that name opened after the click; the title
                // is copied out in the handler so it can be checked after the form is gone.
                Assert.True(App.Within("fmAbout", f => title = f.Text, () => App.Click(main, "btn_About")));
                Assert.False(string.IsNullOrEmpty(title));
            } finally { App.Close(main); }
        }

        [Fact]
        public void OnlineDebug_ReadsInputsAndWritesAnOutput() {
            // The device process lives for the whole using block, so the connect and every read or
            // write in the form talk to it; the main window is closed in the finally before the
            // process is disposed.
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    ConnectStopped(main);
                    string input = null, status = null;
                    Assert.True(App.Within("FmOnlineDebug", f => {
                        var tags = App.Get<IList>(f, "m_ModuleTags");
                        var cbx = App.Get<DevExpress.XtraEditors.ComboBoxEdit>(f, "cbx_ModuleSelect");
                        cbx.SelectedIndex = 0;
                        // Selecting module 0 fills m_ModuleTags; the wait polls for up to 5000 ms
                        // until the first tag has a value, so the read below does not see the list
                        // before the device answers.
                        App.WaitFor(() => tags.Count > 0 && App.Get<string>(tags[0], "Value") != null, 5000);
                        input = App.Get<string>(tags[0], "Value");
                        // Switching to module 1 reloads the grid with that module's tags, and the
                        // pump lets the change settle before row 0's value cell is edited.
                        cbx.SelectedIndex = 1;
                        App.Pump();
                        var view = App.Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridTagsView");
                        // Writing "1" into row 0 of the Value column is the output write; the
                        // status label is read after one more pump, and the test expects it to end
                        // in "Successfully".
                        view.SetRowCellValue(0, App.Get<DevExpress.XtraGrid.Columns.GridColumn>(f, "colValue"), "1");
                        App.Pump();
                        status = App.Get<Control>(f, "lbl_Status").Text;
                    }, () => App.Click(main, "btn_OnlineIO")));
                    Assert.Equal("1", input);
                    Assert.EndsWith("Successfully", status);
                } finally { App.Close(main); }
            }
        }
        [Fact]
        public void FirmwareCheckOffersTheBundledVersionAndUpdatesTheModule() {
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    ConnectStopped(main);
                    IList rows = null;
                    Assert.True(App.Within("fmFirmwareUpdate", f => {
                        // The list is kept by reference, so rows read after the update below still
                        // show the entries the form offered.
                        rows = App.Get<IList>(f, "_OnlineUpdateSourceList");
                        App.Get<IButtonControl>(f, "btn_Update").PerformClick();
                        // The update runs in the background; the wait allows up to 40000 ms for
                        // isUpdateing to turn false before the handler returns and the form
                        // closes.
                        App.WaitFor(() => !App.Get<bool>(f, "isUpdateing"), 40000);
                    }, () => App.Click(main, "btn_OnlineFirmwareDetect")));
                    Assert.Equal("GF2-DI01T", App.Get<string>(rows[0], "onlineUpdateModuleName"));
                    Assert.Equal("1.0.3.r", App.Get<string>(rows[0], "onlineUpdateNewestFirmwareVer"));
                    // The module list in the main window is read after the update, so the new
                    // version on GF2-DI01T shows that the update reached the program's own model
                    // and not just the form.
                    var modules = App.Get<IList>(Online(main), "_CSeriesBusChildList").Cast<object>();
                    Assert.Equal("1.0.3.r", App.Get<string>(modules.First(m => App.Get<string>(m, "Name") == "GF2-DI01T"), "CurrentFirmVer"));
                } finally { App.Close(main); }
            }
        }
        /// <summary>
        /// Copies the four channel upper limits of the GF2-AI01T module from its analog model, so a
        /// test can compare them with the values an import should have written.
        /// </summary>
        static short?[] Limits(FmMain main) => App.Get<System.Collections.Generic.List<short?>>(App.Get<object>(AI(main), "CurrentAnalogModel"), "UpperLimit").ToArray();
        /// <summary>The rows the import form shows for the original and update modules chosen in its two boxes.</summary>
        static System.Collections.Generic.IEnumerable<string> Diff(Form f, int original, int update) {
            // Both boxes are set before the grid is read, so the rows returned belong to that pair
            // and not to the selection before it.
            App.Get<DevExpress.XtraEditors.ComboBoxEdit>(f, "cbx_OriginalModuleSelect").SelectedIndex = original;
            App.Get<DevExpress.XtraEditors.ComboBoxEdit>(f, "cbx_UpdateModuleSelect").SelectedIndex = update;
            // Each change becomes "path old>new", for example "CurrentAnalogModel.UpperLimit[1]
            // 30000>10000", so a whole comparison can be joined into one string and compared.
            return ((IList)App.Get<DevExpress.XtraGrid.GridControl>(f, "gridDiff").DataSource).Cast<JsonDiffUtil.Change>().Select(c => c.Path + " " + c.OldValue + ">" + c.NewValue).ToList();
        }
        /// <summary>
        /// First throws when no module is named GF2-AI01T, which fails the test instead of reading
        /// a wrong module.
        /// </summary>
        static object AI(FmMain main) => App.Get<IList>(Online(main), "_CSeriesBusChildList").Cast<object>().First(m => App.Get<string>(m, "Name") == "GF2-AI01T");

        [Fact]
        public void TagsToExcel_ImportComparesTheChosenModules() {
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    ConnectStopped(main);
                    string xlsx = Temp(".xlsx"), one = Temp(".proj"), all = Temp(".proj");
                    int tags = 0;
                    Assert.True(App.Within("FmTagInfo", f => {
                        tags = App.Get<IList>(f, "m_TagInfo").Count;
                        // the file is written before the program opens it; there is no viewer for it here
                        try { App.Get<IButtonControl>(f, "sbExportToExcel").PerformClick(); } catch (System.ComponentModel.Win32Exception) { }
                    }, () => App.Click(main, "btn_OnlineTagInformation"), xlsx));
                    // An empty tag list would make the count comparison below pass trivially, so
                    // at least one tag is required first.
                    Assert.True(tags > 0);
                    // The export is read with its header row as column names, so the data rows
                    // must equal the form's tag count one for one.
                    Assert.Equal(tags, MiniExcelLibs.MiniExcel.Query(xlsx, useHeaderRow: true).Count());
                    var tree = App.Get<DevExpress.XtraTreeList.TreeList>(Online(main), "moduleTreeList");
                    // Focusing GF2-AI01T makes it the module the single-module export writes, and
                    // the AI helper reads the same module later.
                    tree.FocusedNode = tree.FindNodeByFieldValue("Name", "GF2-AI01T");
                    App.Pump();
                    // The results of these two calls are not asserted; they only write the files
                    // one and all, which the next lines rewrite.
                    App.Within("none", f => { }, () => App.Click(main, "btn_OnlineSingleModuleSettingExport"), one);
                    App.Within("none", f => { }, () => App.Click(main, "btn_OnlineAllModuleSettingExport"), all);
                    const string limits = "\"UpperLimit\":[30000,30000,30000,30000]";
                    // Replace changes text only when the exported limits match exactly; the single
                    // file moves channel 1 to 10000, and the all file also moves channel 0 to
                    // 20000.
                    File.WriteAllText(one, File.ReadAllText(one).Replace(limits, "\"UpperLimit\":[30000,10000,30000,30000]"));
                    File.WriteAllText(all, File.ReadAllText(all).Replace(limits, "\"UpperLimit\":[20000,10000,30000,30000]"));
                    // the single-module import: the form shows the current module against the file's and confirms; the change reaches the module
                    string single = null, chosen = null;
                    Assert.True(App.Within("FmModuleImport", f => {
                        single = string.Join(",", Diff(f, 0, 0));
                        App.Get<IButtonControl>(f, "btn_Confirm").PerformClick();
                    }, () => { App.Click(main, "btn_OnlineSingleModuleSettingImport"); App.WaitFor(() => Limits(main)[1] == 10000, 10000); }, one));
                    // Only channel 1 differs between the module and the single file, so exactly
                    // one change row is expected.
                    Assert.Equal("CurrentAnalogModel.UpperLimit[1] 30000>10000", single);
                    Assert.Equal(new short?[] { 30000, 10000, 30000, 30000 }, Limits(main));
                    // the all-modules import form: the modules chosen on both sides are compared (the import of all is a test of the C series)
                    Assert.True(App.Within("FmModuleImport", f => chosen = string.Join(",", Diff(f, 3, 3)) + "/" + Diff(f, 2, 2).Count(),
                        () => App.Click(main, "btn_OnlineAllModuleSettingImport"), all));
                    // Module 3 shows only channel 0 30000>20000, because channel 1 is already
                    // 10000 after the single import; module 2 shows no rows, so its count is 0.
                    Assert.Equal("CurrentAnalogModel.UpperLimit[0] 30000>20000/0", chosen);
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void ProjectPage_SubModulesOfTheSP01T() {
            // The project file is written while online and opened again offline from the project
            // page.
            string proj = Temp(".proj");
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    ConnectStopped(main);
                    App.Within("none", f => { }, () => App.Click(main, "btn_OnlineAllModuleSettingExport"), proj);
                    // No answers the disconnect question, and the ribbon is then switched to the
                    // offline project page, where the open button lives.
                    App.Answering(DialogResult.No, () => App.Click(main, "btn_OnlineDisConnect"));
                    var ribbon = App.Get<DevExpress.XtraBars.Ribbon.RibbonControl>(main, "ribbonControl");
                    ribbon.SelectedPage = App.Get<DevExpress.XtraBars.Ribbon.RibbonPage>(main, "rp_OfflineProject");
                    App.Pump();
                    App.Within("none", f => { }, () => App.Click(main, "btn_OpenProject"), proj, DialogResult.No);
                    var project = App.Get<object>(main, "m_CSeriesProjectArticle");
                    var modules = App.Get<IList>(project, "_CSeriesBusChildList").Cast<object>().ToList();
                    // The opened project must hold the five modules exported from the device
                    // before the sub-module is added.
                    Assert.Equal(5, modules.Count);
                    var tree = App.Get<DevExpress.XtraTreeList.TreeList>(project, "moduleTreeList");
                    tree.FocusedNode = tree.FindNodeByFieldValue("Name", "GF2-SP01T");
                    Assert.True(App.Within("FmSubModuleManager", f => {
                        App.Get<DevExpress.XtraEditors.ComboBoxEdit>(f, "cbxCurrentPort").SelectedIndex = 0;
                        var products = App.Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "ModuleProductInfoGridView");
                        // First throws when no row has this product ID, which fails the test;
                        // otherwise that row is focused for the add.
                        products.FocusedRowHandle = Enumerable.Range(0, products.RowCount).First(r => (products.GetRowCellValue(r, "ProductID") as string) == "SubS_Read_002Bytes_05");
                        App.Get<IButtonControl>(f, "btn_AddModule").PerformClick();
                        App.Get<IButtonControl>(f, "btn_Save").PerformClick();
                    }, () => App.Click(main, "btn_ProjectSubModuleManager")));
                    // After the save, the added sub-module is expected as the last entry of the
                    // project's bus list.
                    Assert.Equal("SubS_Read_002Bytes_05", App.Get<string>(App.Get<IList>(project, "_CSeriesBusChildList").Cast<object>().Last(), "Name"));
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void Online_SubModuleAddedToTheGXCM111() {
            using (new DeviceProcess("--series GX --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("GX系列");
                try {
                    App.Answering(DialogResult.OK, () => App.Click(main, "btn_OnlineConnect"));
                    App.Answering(DialogResult.Yes, () => App.Click(main, "btn_OnlineSystemOFF"));
                    var online = App.Get<object>(main, "m_GXSeriesOnlineArticle");
                    var tree = App.Get<DevExpress.XtraTreeList.TreeList>(online, "moduleTreeList");
                    tree.FocusedNode = tree.FindNodeByFieldValue("Name", "GX-CM111");
                    App.Pump();
                    // The online GUID is read after GX-CM111 is focused and before the form opens;
                    // the final assertion expects it as the parent of the added sub-module.
                    string card = FmMain.CurrentOnlineGUID, product = null;
                    Assert.True(App.Within("FmSubModuleManager", f => {
                        App.Get<DevExpress.XtraEditors.ComboBoxEdit>(f, "cbxCurrentPort").SelectedIndex = 0;
                        var products = App.Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "ModuleProductInfoGridView");
                        // The first row with any product ID is taken, and its ID is kept to find
                        // the new entry in the bus list afterwards.
                        products.FocusedRowHandle = Enumerable.Range(0, products.RowCount).First(r => products.GetRowCellValue(r, "ProductID") != null);
                        product = (string)products.GetRowCellValue(products.FocusedRowHandle, "ProductID");
                        App.Get<IButtonControl>(f, "btn_AddModule").PerformClick();
                        App.Get<IButtonControl>(f, "btn_Save").PerformClick();
                    }, () => App.Click(main, "btn_OnlineSubModuleManager")));
                    // The match must be on both parent and name, so a sub-module added under
                    // another card would not count.
                    Assert.Contains(FmMain.m_GXSeriesOnlineBus[0].GXSeriesBusChildList, m => m.ParentID == card && m.Name == product);
                } finally { App.Close(main); }
            }
        }
    }
}
