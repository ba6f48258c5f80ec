using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTreeList;
using Fentavex.idesigner.FENTAVEXLib.CSeries;
using i_Designer;
using i_Designer.ENUMS;
using i_Designer.Properties;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>C series jobs from the ribbon against the device stand-in (J numbers of jobs.md).</summary>
    public class CSeriesTests {

        static object Online(FmMain main) => App.Get<object>(main, "m_CSeriesOnlineArticle");

        /// <summary>Runs the action answering the topmost modal dialog; a file dialog gets the file, a dialog with the named
        /// button gets it clicked once; a form is answered once ready says so. Gives the dialogs seen (form type, or a message box's text).</summary>
        static List<string> Seen(DialogResult answer, Action action, string file = null, string button = null, Func<Form, bool> ready = null) {
            var seen = new List<string>();
            var done = new HashSet<Form>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => {
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null) return;
                if (f.GetType().Name == "DialogForm") {
                    if (file == null || !done.Add(f)) return;
                    var d = App.Get<FileDialog>(f, "owner");
                    App.Get<ComboBox>(d, "fileNameComboBox").Text = file;
                    App.Get<Button>(d, "openSaveButton").PerformClick();
                    return;
                }
                if (ready != null && !ready(f)) return;
                seen.Add(f.GetType().Name == "MessageBoxForm" ? App.Get<string>(f, "msgbox_text") : f.GetType().Name);
                var b = button == null ? null : f.GetType().GetField(button, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f) as Button;
                if (b != null && done.Add(f)) f.BeginInvoke((Action)b.PerformClick);
                else f.BeginInvoke((Action)(() => f.DialogResult = answer));
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        static DeviceProcess Device() => new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd);

        /// <summary>Clicks an item answering Yes to its dialogs and waits for the workspace's worker.</summary>
        static List<string> Run(FmMain main, string item) {
            var bw = App.Get<BackgroundWorker>(Online(main), "m_BackgroundWorker");
            return Seen(DialogResult.Yes, () => { App.Click(main, item); App.WaitFor(() => !bw.IsBusy); });
        }

        static IList List(FmMain main) => App.Get<IList>(Online(main), "_CSeriesBusChildList");

        /// <summary>Connects over the serial line; the fmFirmwareUpdate that the connect opens (the DI01T has older firmware) is closed.</summary>
        static void ConnectRtu(FmMain main) {
            Assert.Contains("fmFirmwareUpdate", Seen(DialogResult.OK, () => App.Click(main, "btn_OnlineConnect")));
            Assert.Equal(OnlineMode.COUPLER_RTU_MODE, FmMain.currentOnlineMode);
        }

        static void Select(FmMain main, int index) {
            var tree = App.Get<TreeList>(Online(main), "moduleTreeList");
            tree.FocusedNode = tree.FindNodeByFieldValue("ID", App.Get<string>(List(main)[index], "ID"));
            App.Pump();
        }

        [Fact]
        public void J5_J6_J7_J9_J12_J14_J16_J8_ConnectWriteReloadResetDisconnect() {
            using (Device()) {
                var main = App.Start("C系列");
                try {
                    var ws = Online(main);
                    Func<C_General> dev = () => App.Get<C_General>(ws, "m_General");
                    Func<C_Analog> ai = () => App.Get<C_Analog>(ws, "m_Analog");
                    // J5, J6
                    App.Click(main, "chx_ConnectAuto");
                    Assert.True(Settings.Default.CSeriesCommAutoMode);
                    App.Click(main, "chx_ConnectCustom");
                    Assert.False(Settings.Default.CSeriesCommAutoMode);
                    Assert.Contains("FmOnlineCommInfo", Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineCommInfo")));
                    // J7
                    ConnectRtu(main);
                    Assert.Equal("GF2-C001T,GF2-DI01T,GF2-DQ01T,GF2-AI01T,GF2-SP01T", string.Join(",", List(main).Cast<object>().Select(x => App.Get<string>(x, "Name"))));
                    // J9 stop
                    Run(main, "btn_OnlineSystemOFF");
                    Assert.Equal(SystemStatus.STOP, dev().GetSystemStatus(3));
                    // J12 the AI01T's offsets written by the upload are what J14 reads back
                    Select(main, 3);
                    var model = App.Get<object>(List(main)[3], "CurrentAnalogModel");
                    model.GetType().GetProperty("Offset").SetValue(model, new List<short?> { 5, -5, 0, 7 });
                    Run(main, "btn_OnlineUpload");
                    Assert.Equal(new short?[] { 5, -5, 0, 7 }, ai().GetOffset(3));
                    ai().SetOffset(3, new List<short?> { 1, 2, 3, 4 });
                    Run(main, "btn_OnlineReload");
                    Assert.Equal(new short?[] { 1, 2, 3, 4 }, App.Get<List<short?>>(App.Get<object>(List(main)[3], "CurrentAnalogModel"), "Offset"));
                    // J16 factory reset: the device is back to its data (no offsets)
                    Run(main, "btn_OnlineFactoryReset");
                    Assert.Equal(new short?[] { 0, 0, 0, 0 }, ai().GetOffset(3));
                    // J9 run
                    Run(main, "btn_OnlineSystemON");
                    Assert.Equal(SystemStatus.START, dev().GetSystemStatus(3));
                    // J8
                    Run(main, "btn_OnlineDisConnect");
                    Assert.Equal(OnlineMode.NONE, FmMain.currentOnlineMode);
                } finally { main.Close(); }
            }
        }

        [Fact]
        public void J13_UploadAll() {
            using (Device()) {
                var main = App.Start("C系列");
                try {
                    var ws = Online(main);
                    Func<C_General> dev = () => App.Get<C_General>(ws, "m_General");
                    ConnectRtu(main);
                    // J13 writes every module, the coupler's stay time included
                    var coupler = App.Get<object>(List(main)[0], "CurrentCouplerModel");
                    coupler.GetType().GetProperty("SystemStayTime").SetValue(coupler, 800);
                    Run(main, "btn_OnlineUploadAll");
                    Assert.Equal(800, dev().GetSystemStayTime());
                } finally { main.Close(); }
            }
        }

        [Fact]
        public void J25_J23_ExportAllThenImportAll() {
            using (Device()) {
                var main = App.Start("C系列");
                var path = Path.Combine(Path.GetTempPath(), "c_" + Guid.NewGuid().ToString("N") + ".proj");
                try {
                    var ws = Online(main);
                    var bw = App.Get<BackgroundWorker>(ws, "m_BackgroundWorker");
                    ConnectRtu(main);
                    // J25 all modules' settings to a .proj file
                    var model = App.Get<object>(List(main)[3], "CurrentAnalogModel");
                    model.GetType().GetProperty("Offset").SetValue(model, new List<short?> { 5, -5, 0, 7 });
                    App.Choosing(App.Get<FileDialog>(main, "saveFileDialog"), path, () => App.Click(main, "btn_OnlineAllModuleSettingExport"));
                    Assert.Contains("GF2-SP01T", File.ReadAllText(path));
                    // J23 the file's settings go to every module of the device
                    Seen(DialogResult.OK, () => App.Choosing(App.Get<FileDialog>(main, "openFileDialog"), path, () => { App.Click(main, "btn_OnlineAllModuleSettingImport"); App.WaitFor(() => !bw.IsBusy); }));
                    Assert.Equal(new short?[] { 5, -5, 0, 7 }, App.Get<C_Analog>(ws, "m_Analog").GetOffset(3));
                } finally { main.Close(); File.Delete(path); }
            }
        }

        [Fact]
        public void J11_J19_J15_J17_J20_AddressingSubModulesIoFirmwareTags() {
            using (Device()) {
                var main = App.Start("C系列");
                try {
                    ConnectRtu(main);
                    // J11 auto addressing reads the modules again
                    Run(main, "btn_OnlineAddressing");
                    Assert.Equal(5, List(main).Count);
                    Assert.Equal(4, App.Get<C_General>(Online(main), "m_General").ReadPair(0).Count);
                    // J19 on the SP01T card
                    Select(main, 4);
                    Assert.Contains("FmSubModuleManager", Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineSubModuleManager")));
                    // J15 the I/O window reads the first module's inputs (DI01T: 0x00A5)
                    var inputs = new List<string>();
                    Assert.Contains("FmOnlineDebug", Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineIO"), ready: f =>
                        (inputs = App.Get<IList>(f, "m_ModuleTags").Cast<object>().Select(t => App.Get<string>(t, "Value")).ToList()).Any(v => v == "1")));
                    Assert.Equal("1,0,1,0,0,1,0,1,0,0,0,0,0,0,0,0", string.Join(",", inputs));
                    // J17 the check offers the DI01T the bundled 1.0.3
                    var offer = "";
                    Assert.Contains("fmFirmwareUpdate", Seen(DialogResult.OK, () => App.Click(main, "btn_OnlineFirmwareDetect"), ready: f => f.GetType().Name != "fmFirmwareUpdate" ||
                        (offer = string.Join(",", App.Get<IList>(f, "_OnlineUpdateSourceList").Cast<object>().Select(m => App.Get<string>(m, "onlineUpdateModuleName") + " " + App.Get<string>(m, "onlineUpdateNewestFirmwareVer")))) != ""));
                    Assert.Equal("GF2-DI01T 1.0.3.r", offer);
                    // J20 tag info, and the monitor's tags to an xlsx file
                    Assert.Contains("FmTagInfo", Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineTagInformation")));
                    var xlsx = Path.Combine(Path.GetTempPath(), "c_" + Guid.NewGuid().ToString("N") + ".xlsx");
                    Assert.Contains("FmTagInfo", Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineMonitor"), xlsx, "sbExportToExcel"));
                    Assert.True(new FileInfo(xlsx).Length > 0);
                    File.Delete(xlsx);
                } finally { main.Close(); }
            }
        }

        [Fact]
        public void J18_FirmwareUpdateFromTheRibbon() {
            using (Device()) {
                var main = App.Start("C系列");
                try {
                    var ws = Online(main);
                    var bw = App.Get<BackgroundWorker>(ws, "m_BackgroundWorker");
                    ConnectRtu(main);
                    // the DI01T gets the bundled 1.0.3 firmware
                    Select(main, 1);
                    var bin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "firm", "localupdatefile", "CSeries", "GF2-DI01T_1.0.3.r.bin");
                    Assert.Contains("Update successfully", Seen(DialogResult.Yes, () => { App.Click(main, "btn_OnlineFirmwareUpdate"); App.WaitFor(() => !bw.IsBusy, 30000); }, bin));
                    Assert.Equal("1.0.3.r", App.Get<C_General>(ws, "m_General").GetProductInfo(1).FirmwareVersion);
                } finally { main.Close(); }
            }
        }

        [Fact]
        public void J21_J24_J22_ConfigurationFileSingleExportImport_OtherMajorFirmwareRefused() {
            using (Device()) {
                var main = App.Start("C系列");
                var path = Path.Combine(Path.GetTempPath(), "c_" + Guid.NewGuid().ToString("N"));
                try {
                    var ws = Online(main);
                    var bw = App.Get<BackgroundWorker>(ws, "m_BackgroundWorker");
                    ConnectRtu(main);
                    // a firmware file of another major version (2.0.3) is refused before anything is sent
                    Select(main, 1);
                    var bin = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "firm", "localupdatefile", "CSeries", "GF2-DI01T_1.0.3.r.bin"));
                    bin[7] = 2;
                    File.WriteAllBytes(path + ".bin", bin);
                    Assert.Contains("The hardware version of the update file is different from the hardware version of the module", Seen(DialogResult.OK, () => App.Click(main, "btn_OnlineFirmwareUpdate"), path + ".bin"));
                    Assert.False(bw.IsBusy);
                    Assert.Equal("1.0.2.r", App.Get<C_General>(ws, "m_General").GetProductInfo(1).FirmwareVersion);
                    // J21 the bundled configuration file for the coupler's firmware, wrapped in a zip
                    Seen(DialogResult.OK, () => App.Click(main, "btn_OnlineConfigurationFileDownload"), path + ".zip");
                    using (var zip = System.IO.Compression.ZipFile.OpenRead(path + ".zip"))
                        Assert.Equal("GF2-C001T_1.0.3.zip", zip.Entries.Single().Name);
                    // J24 the AI01T's settings to a file; J22 they come back to the device from it
                    Select(main, 3);
                    var model = App.Get<object>(List(main)[3], "CurrentAnalogModel");
                    model.GetType().GetProperty("Offset").SetValue(model, new List<short?> { 5, -5, 0, 7 });
                    App.Choosing(App.Get<FileDialog>(main, "saveFileDialog"), path + ".proj", () => App.Click(main, "btn_OnlineSingleModuleSettingExport"));
                    Assert.Contains("GF2-AI01T", File.ReadAllText(path + ".proj"));
                    Assert.Contains("FmModuleImport", Seen(DialogResult.OK, () => App.Choosing(App.Get<FileDialog>(main, "openFileDialog"), path + ".proj", () => { App.Click(main, "btn_OnlineSingleModuleSettingImport"); App.WaitFor(() => !bw.IsBusy); })));
                    Assert.Equal(new short?[] { 5, -5, 0, 7 }, App.Get<C_Analog>(ws, "m_Analog").GetOffset(3));
                } finally { main.Close(); foreach (var x in new[] { ".proj", ".bin", ".zip" }) File.Delete(path + x); }
            }
        }

        [Fact]
        public void J7_ConnectsOverEtherCAT() {
            var main = App.Start("C系列");
            try {
                Settings.Default.CSeriesCommMode = "EtherCAT";
                Settings.Default.CSeriesNetworkAdapter = @"\Device\NPF_{0A1B2C3D-0000-4000-8000-000000000002}";
                Seen(DialogResult.OK, () => App.Click(main, "btn_OnlineConnect"));
                Assert.Equal(OnlineMode.ETHERCAT_MODE, FmMain.currentOnlineMode);
                Assert.Contains("GF2-C002T", List(main).Cast<object>().Select(x => App.Get<string>(x, "Name")));
                Seen(DialogResult.Yes, () => App.Click(main, "btn_OnlineDisConnect"));
                Assert.Equal(OnlineMode.NONE, FmMain.currentOnlineMode);
            } finally { main.Close(); Settings.Default.CSeriesCommMode = "ModbusRTU"; }
        }

        [Fact]
        public void J30_J19_J20_J21_J28_J26_J27_J29_ProjectDesignedSavedNewOpened() {
            var main = App.Start("C系列");
            var path = Path.Combine(Path.GetTempPath(), "c_" + Guid.NewGuid().ToString("N"));
            try {
                App.Get<RibbonControl>(main, "ribbonControl").SelectedPage = App.Get<RibbonPage>(main, "rp_OfflineProject");
                App.Pump();
                // J30 add modules as the module menu does, copy and paste one, delete it again; power info per module
                var article = App.Get<UserControl>(main, "m_CSeriesProjectArticle");
                Action<string, string> menu = (handler, caption) => App.Call(article, handler, null, new ItemClickEventArgs(new BarButtonItem { Caption = caption }, null));
                foreach (var m in new[] { "GF2-C001T", "GF2-DI01T", "GF2-AI01T", "GF2-SP01T" }) menu("OfflineAddModule", m);
                App.Pump();
                Func<List<string>> names = () => FmMain.m_CSeriesProjectBus[0].CSeriesBusChildList.Where(x => !x.Name.Contains("Sub")).Select(x => x.Name).ToList();
                Assert.Equal(new[] { "GF2-C001T", "GF2-DI01T", "GF2-AI01T", "GF2-SP01T" }, names());
                Assert.Equal(24, FmMain.m_CSeriesProjectBus[0].CSeriesBusChildList[1].SystemCurrent);
                var tree = App.Get<TreeList>(article, "moduleTreeList");
                Action<int> select = i => { tree.ClearSelection(); tree.FocusedNode = tree.FindNodeByFieldValue("ID", FmMain.m_CSeriesProjectBus[0].CSeriesBusChildList.Where(x => !x.Name.Contains("Sub")).ElementAt(i).ID); tree.SelectNode(tree.FocusedNode); App.Pump(); };
                select(1);
                menu("OfflineCopyModule", "");
                menu("OfflinePasteModule", "");
                Assert.Equal(5, names().Count);
                Assert.Equal(2, names().Count(x => x == "GF2-DI01T"));
                select(4);
                Seen(DialogResult.Yes, () => menu("OfflineDeleteModule", ""));
                Assert.Equal(new[] { "GF2-C001T", "GF2-DI01T", "GF2-AI01T", "GF2-SP01T" }, names());
                // J19 on the SP01T card, J20 tags to an xlsx file, J21 the chosen configuration file in a zip
                select(3);
                Assert.Contains("FmSubModuleManager", Seen(DialogResult.Cancel, () => App.Click(main, "btn_ProjectSubModuleManager")));
                Assert.Contains("FmTagInfo", Seen(DialogResult.Cancel, () => App.Click(main, "btn_ProjectTagInformation"), path + ".xlsx", "sbExportToExcel"));
                Assert.True(new FileInfo(path + ".xlsx").Length > 0);
                Seen(DialogResult.OK, () => App.Click(main, "btn_ProjectConfigurationFileDownload"), path + ".zip", "btn_Download");
                using (var zip = System.IO.Compression.ZipFile.OpenRead(path + ".zip"))
                    Assert.Equal("GF2-C001T_1.0.3.zip", zip.Entries.Single().Name);
                // J28, J26, J27
                App.Choosing(App.Get<FileDialog>(main, "saveFileDialog"), path + ".proj", () => App.Click(main, "btn_SaveProject"));
                Assert.Contains("GF2-SP01T", File.ReadAllText(path + ".proj"));
                Seen(DialogResult.No, () => App.Click(main, "btn_NewProject"));
                Assert.Empty(names());
                App.Choosing(App.Get<FileDialog>(main, "openFileDialog"), path + ".proj", () => App.Click(main, "btn_OpenProject"));
                Assert.Equal(new[] { "GF2-C001T", "GF2-DI01T", "GF2-AI01T", "GF2-SP01T" }, names());
                // J29 save as another file
                File.Delete(path + ".proj");
                App.Choosing(App.Get<FileDialog>(main, "saveFileDialog"), path + ".proj", () => App.Click(main, "btn_SaveAsProject"));
                Assert.Contains("GF2-AI01T", File.ReadAllText(path + ".proj"));
            } finally { main.Close(); foreach (var x in new[] { ".proj", ".xlsx", ".zip" }) File.Delete(path + x); }
        }

        [Fact]
        public void J26_J28_NewProjectIsEmptyAndNotSaved() {
            var main = App.Start("C系列");
            try {
                var ribbon = App.Get<DevExpress.XtraBars.Ribbon.RibbonControl>(main, "ribbonControl");
                ribbon.SelectedPage = App.Get<DevExpress.XtraBars.Ribbon.RibbonPage>(main, "rp_OfflineProject");
                App.Pump();
                App.Answering(DialogResult.No, () => App.Click(main, "btn_NewProject"));
                string path = Path.Combine(Path.GetTempPath(), "jobsC_J28.proj");
                File.Delete(path);
                typeof(FmMain).GetField("CurrentProjectFilePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).SetValue(main, path);
                App.Answering(DialogResult.Yes, () => App.Click(main, "btn_SaveProject"));
                Assert.Empty(FmMain.m_CSeriesProjectBus[0].CSeriesBusChildList);
                Assert.False(File.Exists(path));
            } finally { main.Close(); }
        }
    }
}
