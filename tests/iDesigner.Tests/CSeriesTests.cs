/*
 * UI tests that drive the main form's C series ribbon against a device process listening on the
 * peer end of the serial pair. Each fact starts the app, clicks ribbon items through the App
 * helpers and answers their dialogs. It then checks the device's state through the C_General and
 * C_Analog objects held by the online workspace, reached by reflection. The module jobs first need
 * ConnectRtu to put FmMain's static online mode into COUPLER_RTU_MODE. Every fact closes the form
 * in its own finally before the using block disposes the device. Facts that change
 * Settings.Default put the serial mode back there too.
 */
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

    /// <summary>C series jobs from the ribbon against the device stand-in.</summary>
    public class CSeriesTests {

        /// <summary>
        /// Field read by name through App.Get; List, Question, Select and the device-state getters
        /// all start from this object.
        /// </summary>
        internal static object Online(FmMain main) => App.Get<object>(main, "m_CSeriesOnlineArticle");

        /// <summary>
        /// Starts a device process for series C on the peer end of the serial pair; the facts wrap
        /// it in using, so it ends only after App.Close in the inner finally.
        /// </summary>
        static DeviceProcess Device() => new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd);

        /// <summary>Clicks an item answering Yes to its dialogs; a job on the worker is waited for until the log line it ends in.</summary>
        static List<string> Run(FmMain main, string item, string until = null) => App.Do(() => App.Click(main, item), DialogResult.Yes, until: until == null ? null : App.Says(Online(main), until));

        /// <summary>The tag window's export to an xlsx file (the file is written before the program opens it: no viewer here).</summary>
        static bool Export(Form f) {
            // A Win32Exception from the click is swallowed, so the export still counts when the
            // program cannot open the written file; the look returns true whatever the click did.
            try { App.Get<IButtonControl>(f, "sbExportToExcel").PerformClick(); } catch (Win32Exception) { }
            return true;
        }

        /// <summary>
        /// Read again on each call; the connected order is C001T, DI01T, DQ01T, AI01T, SP01T, so
        /// index 3 is the AI01T and index 4 the SP01T used by the facts below.
        /// </summary>
        static IList List(FmMain main) => App.Get<IList>(Online(main), "_CSeriesBusChildList");

        /// <summary>The question the connect asks of a running system: whether to stop it.</summary>
        internal static string Question(FmMain main) => App.Get<string>(App.Get<object>(Online(main), "m_LocalMessage_Model"), "MessageInfo_36");

        /// <summary>Connects over the serial line answering the question whether to stop a running system Yes, as the jobs on the modules
        /// need, or No; the fmFirmwareUpdate that the full load opens (the DI01T has older firmware) is closed, No to going on with the update.
        /// With <paramref name="until"/>, waits for the log line of that key. Gives what was seen.</summary>
        internal static List<string> ConnectRtu(FmMain main, bool stop = true, string until = null) {
            // The stop answer is the default for every dialog the connect raises; when
            // fmFirmwareUpdate appears, the look closes it and answers No so the update does not
            // go on.
            var seen = App.Do(() => App.Click(main, "btn_OnlineConnect"), stop ? DialogResult.Yes : DialogResult.No, form: "fmFirmwareUpdate",
                look: f => { App.Do(f.Close, DialogResult.No); return true; }, until: until == null ? null : App.Says(Online(main), until));
            Assert.Equal(OnlineMode.COUPLER_RTU_MODE, FmMain.currentOnlineMode);
            // The firmware form shows up exactly when the system was stopped: answering No skips
            // the full load, so seen must then lack fmFirmwareUpdate.
            Assert.Equal(stop, seen.Contains("fmFirmwareUpdate"));
            return seen;
        }

        static void Select(FmMain main, int index) {
            var tree = App.Get<TreeList>(Online(main), "moduleTreeList");
            // The node is found by the ID of the list entry at that index, not by tree position,
            // so the index follows List's order.
            tree.FocusedNode = tree.FindNodeByFieldValue("ID", App.Get<string>(List(main)[index], "ID"));
            // Pump runs after focusing so the tree's reaction to the new focus is handled before
            // the caller's next click.
            App.Pump();
        }

        [Fact]
        public void ConnectWriteReloadResetDisconnect() {
            using (Device()) {
                var main = App.Start("C系列");
                try {
                    var ws = Online(main);
                    // The getters read the field anew on each call, so every assertion sees
                    // whatever object the workspace holds at that moment.
                    Func<C_General> dev = () => App.Get<C_General>(ws, "m_General");
                    Func<C_Analog> ai = () => App.Get<C_Analog>(ws, "m_Analog");
                    // auto / custom connection mode, connection settings
                    App.Click(main, "chx_ConnectAuto");
                    // The connection mode is kept in Settings.Default, so the click's effect is
                    // checked there and not on the check item.
                    Assert.True(Settings.Default.CSeriesCommAutoMode);
                    App.Click(main, "chx_ConnectCustom");
                    Assert.False(Settings.Default.CSeriesCommAutoMode);
                    Assert.Contains("FmOnlineCommInfo", App.Do(() => App.Click(main, "btn_OnlineCommInfo"), DialogResult.Cancel));
                    // connect, the question whether to stop answered No: the system runs on
                    Assert.Contains(Question(main), ConnectRtu(main, false));
                    Assert.Equal("GF2-C001T,GF2-DI01T,GF2-DQ01T,GF2-AI01T,GF2-SP01T", string.Join(",", List(main).Cast<object>().Select(x => App.Get<string>(x, "Name"))));
                    Assert.Equal(SystemStatus.START, dev().GetSystemStatus(3));
                    // stop the system
                    Run(main, "btn_OnlineSystemOFF");
                    Assert.Equal(SystemStatus.STOP, dev().GetSystemStatus(3));
                    // the AI01T's offsets written by the upload are what the reload reads back
                    Select(main, 3);
                    var model = App.Get<object>(List(main)[3], "CurrentAnalogModel");
                    // Offset is set by reflection on the model's runtime type; these four values
                    // are what the upload must write to the device.
                    model.GetType().GetProperty("Offset").SetValue(model, new List<short?> { 5, -5, 0, 7 });
                    // The upload runs on a worker, so the click is followed until the
                    // PrintLogInfo_13 log line before the device is read.
                    Run(main, "btn_OnlineUpload", "PrintLogInfo_13");
                    Assert.Equal(new short?[] { 5, -5, 0, 7 }, ai().GetOffset(3));
                    // The offsets are changed on the device side only, so reading 1, 2, 3, 4 back
                    // after the reload shows that it reads from the device and not from the model.
                    ai().SetOffset(3, new List<short?> { 1, 2, 3, 4 });
                    Run(main, "btn_OnlineReload");
                    Assert.Equal(new short?[] { 1, 2, 3, 4 }, App.Get<List<short?>>(App.Get<object>(List(main)[3], "CurrentAnalogModel"), "Offset"));
                    // factory reset: the device is back to its data (no offsets)
                    Run(main, "btn_OnlineFactoryReset");
                    // After the reset, every offset of the AI01T reads back as 0.
                    Assert.Equal(new short?[] { 0, 0, 0, 0 }, ai().GetOffset(3));
                    // run the system
                    Run(main, "btn_OnlineSystemON");
                    Assert.Equal(SystemStatus.START, dev().GetSystemStatus(3));
                    // disconnect
                    Run(main, "btn_OnlineDisConnect");
                    Assert.Equal(OnlineMode.NONE, FmMain.currentOnlineMode);
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void UploadAll() {
            using (Device()) {
                var main = App.Start("C系列");
                try {
                    var ws = Online(main);
                    Func<C_General> dev = () => App.Get<C_General>(ws, "m_General");
                    ConnectRtu(main);
                    // the upload of all writes every module, the coupler's stay time included
                    var coupler = App.Get<object>(List(main)[0], "CurrentCouplerModel");
                    // 800 is set on the coupler model at index 0, so the upload of all has to
                    // carry the coupler too for the device to report it.
                    coupler.GetType().GetProperty("SystemStayTime").SetValue(coupler, 800);
                    Run(main, "btn_OnlineUploadAll", "PrintLogInfo_13");
                    Assert.Equal(800, dev().GetSystemStayTime());
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void ExportAllThenImportAll() {
            using (Device()) {
                var main = App.Start("C系列");
                // A fresh GUID in "N" form keeps parallel or repeated runs from sharing a file;
                // finally deletes it.
                var path = Path.Combine(Path.GetTempPath(), "c_" + Guid.NewGuid().ToString("N") + ".proj");
                try {
                    var ws = Online(main);
                    ConnectRtu(main);
                    // the export of all: every module's settings to a .proj file
                    var model = App.Get<object>(List(main)[3], "CurrentAnalogModel");
                    model.GetType().GetProperty("Offset").SetValue(model, new List<short?> { 5, -5, 0, 7 });
                    // Choosing sets the path that the save dialog hands back, so the export writes
                    // there without a person typing it.
                    App.Choosing(App.Get<FileDialog>(main, "saveFileDialog"), path, () => App.Click(main, "btn_OnlineAllModuleSettingExport"));
                    Assert.Contains("GF2-SP01T", File.ReadAllText(path));
                    // the import of all: the file's settings go to every module of the device
                    App.Do(() => App.Click(main, "btn_OnlineAllModuleSettingImport"), DialogResult.OK, path, until: App.Says(ws, "PrintLogInfo_13"));
                    Assert.Equal(new short?[] { 5, -5, 0, 7 }, App.Get<C_Analog>(ws, "m_Analog").GetOffset(3));
                } finally { App.Close(main); File.Delete(path); }
            }
        }

        [Fact]
        public void AddressingSubModulesIoFirmwareTags() {
            using (Device()) {
                var main = App.Start("C系列");
                try {
                    ConnectRtu(main);
                    // auto addressing reads the modules again
                    Run(main, "btn_OnlineAddressing", "PrintLogInfo_14");
                    Assert.Equal(5, List(main).Count);
                    Assert.Equal(4, App.Get<C_General>(Online(main), "m_General").ReadPair(0).Count);
                    // the sub-module manager on the SP01T card
                    Select(main, 4);
                    Assert.Contains("FmSubModuleManager", App.Do(() => App.Click(main, "btn_OnlineSubModuleManager"), DialogResult.Cancel));
                    // the I/O window reads the first module's inputs (DI01T: 0x00A5)
                    var inputs = new List<string>();
                    Assert.Contains("FmOnlineDebug", App.Do(() => App.Click(main, "btn_OnlineIO"), DialogResult.Cancel, form: "FmOnlineDebug", look: f =>
                        (inputs = App.Get<IList>(f, "m_ModuleTags").Cast<object>().Select(t => App.Get<string>(t, "Value")).ToList()).Any(v => v == "1")));
                    // 0x00A5 is binary 1010 0101; read from bit 0 upward it gives 1,0,1,0,0,1,0,1,
                    // and the upper eight bits are 0.
                    Assert.Equal("1,0,1,0,0,1,0,1,0,0,0,0,0,0,0,0", string.Join(",", inputs));
                    // the firmware check offers the DI01T the bundled 1.0.3
                    var offer = "";
                    Assert.Contains("fmFirmwareUpdate", App.Do(() => App.Click(main, "btn_OnlineFirmwareDetect"), DialogResult.OK, form: "fmFirmwareUpdate", look: f =>
                        (offer = string.Join(",", App.Get<IList>(f, "_OnlineUpdateSourceList").Cast<object>().Select(m => App.Get<string>(m, "onlineUpdateModuleName") + " " + App.Get<string>(m, "onlineUpdateNewestFirmwareVer")))) != ""));
                    Assert.Equal("GF2-DI01T 1.0.3.r", offer);
                    // tag info (the C001T's monitor stays disabled)
                    Assert.Contains("FmTagInfo", App.Do(() => App.Click(main, "btn_OnlineTagInformation"), DialogResult.Cancel));
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void FirmwareUpdateFromTheRibbon() {
            using (Device()) {
                var main = App.Start("C系列");
                try {
                    var ws = Online(main);
                    ConnectRtu(main);
                    // the AI01T (a digital module has no update from the ribbon) gets a 1.0.3 image, the bundled DI01T's
                    Select(main, 3);
                    var bin = Path.Combine(Path.GetTempPath(), "c_" + Guid.NewGuid().ToString("N") + ".bin");
                    // The bundled DI01T image is copied to a temp name, so the dialog points at a
                    // file the test owns and can delete.
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "firm", "localupdatefile", "CSeries", "GF2-DI01T_1.0.3.r.bin"), bin);
                    // Yes and the temp path answer the confirmation and the open dialog;
                    // PrintLogInfo_12 ends the wait.
                    App.Do(() => App.Click(main, "btn_OnlineFirmwareUpdate"), DialogResult.Yes, bin, until: App.Says(ws, "PrintLogInfo_12"));
                    Assert.Equal("1.0.3.r", App.Get<C_General>(ws, "m_General").GetProductInfo(3).FirmwareVersion);
                    File.Delete(bin);
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void SingleExportImport_OtherMajorFirmwareRefused() {
            using (Device()) {
                var main = App.Start("C系列");
                // No extension here: ".bin" and ".proj" are added below, and finally deletes both.
                var path = Path.Combine(Path.GetTempPath(), "c_" + Guid.NewGuid().ToString("N"));
                try {
                    var ws = Online(main);
                    ConnectRtu(main);
                    // a firmware file of another major version (2.0.3) is refused before anything is sent
                    Select(main, 3);
                    var bin = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "firm", "localupdatefile", "CSeries", "GF2-DI01T_1.0.3.r.bin"));
                    // Only byte 7 of the bundled image is changed; everything else stays as the
                    // real file has it.
                    bin[7] = 2;
                    File.WriteAllBytes(path + ".bin", bin);
                    Assert.Contains("The hardware version of the update file is different from the hardware version of the module", App.Do(() => App.Click(main, "btn_OnlineFirmwareUpdate"), DialogResult.OK, path + ".bin"));
                    // The firmware still reading 1.0.2.r shows that nothing was sent before the
                    // refusal.
                    Assert.Equal("1.0.2.r", App.Get<C_General>(ws, "m_General").GetProductInfo(3).FirmwareVersion);
                    // the AI01T's settings exported to a file, then imported back to the device from it
                    Select(main, 3);
                    var model = App.Get<object>(List(main)[3], "CurrentAnalogModel");
                    model.GetType().GetProperty("Offset").SetValue(model, new List<short?> { 5, -5, 0, 7 });
                    App.Choosing(App.Get<FileDialog>(main, "saveFileDialog"), path + ".proj", () => App.Click(main, "btn_OnlineSingleModuleSettingExport"));
                    Assert.Contains("GF2-AI01T", File.ReadAllText(path + ".proj"));
                    // Importing one module goes through FmModuleImport before the write, which
                    // ends in PrintLogInfo_13.
                    Assert.Contains("FmModuleImport", App.Do(() => App.Click(main, "btn_OnlineSingleModuleSettingImport"), DialogResult.OK, path + ".proj", until: App.Says(ws, "PrintLogInfo_13")));
                    Assert.Equal(new short?[] { 5, -5, 0, 7 }, App.Get<C_Analog>(ws, "m_Analog").GetOffset(3));
                } finally { App.Close(main); foreach (var x in new[] { ".proj", ".bin" }) File.Delete(path + x); }
            }
        }

        [Fact]
        public void ConnectsOverEtherCAT() {
            var main = App.Start("C系列");
            try {
                // No device process runs here, since the connect goes over EtherCAT on the named
                // adapter; finally restores ModbusRTU so later facts connect over serial.
                Settings.Default.CSeriesCommMode = "EtherCAT";
                Settings.Default.CSeriesNetworkAdapter = @"\Device\NPF_{0A1B2C3D-0000-4000-8000-000000000002}";
                App.Do(() => App.Click(main, "btn_OnlineConnect"), DialogResult.OK);
                Assert.Equal(OnlineMode.ETHERCAT_MODE, FmMain.currentOnlineMode);
                // Over this bus the coupler is a GF2-C002T, not the C001T of the serial facts.
                Assert.Contains("GF2-C002T", List(main).Cast<object>().Select(x => App.Get<string>(x, "Name")));
                App.Do(() => App.Click(main, "btn_OnlineDisConnect"), DialogResult.Yes);
                Assert.Equal(OnlineMode.NONE, FmMain.currentOnlineMode);
            } finally { App.Close(main); Settings.Default.CSeriesCommMode = "ModbusRTU"; }
        }

        [Fact]
        public void ProjectDesignedSavedNewOpened() {
            var main = App.Start("C系列");
            var path = Path.Combine(Path.GetTempPath(), "c_" + Guid.NewGuid().ToString("N"));
            try {
                // The project ribbon commands act on the offline page, so the page is selected and
                // pumped before any module is added.
                App.Get<RibbonControl>(main, "ribbonControl").SelectedPage = App.Get<RibbonPage>(main, "rp_OfflineProject");
                App.Pump();
                // add modules as the module menu does, copy and paste one, delete it again; power info per module
                var article = App.Get<UserControl>(main, "m_CSeriesProjectArticle");
                // The menu handler is called by name with a BarButtonItem whose caption is the
                // module to add; copy, paste and delete pass an empty caption.
                Action<string, string> menu = (handler, caption) => App.Call(article, handler, null, new ItemClickEventArgs(new BarButtonItem { Caption = caption }, null));
                foreach (var m in new[] { "GF2-C001T", "GF2-DI01T", "GF2-AI01T", "GF2-SP01T" }) menu("OfflineAddModule", m);
                App.Pump();
                // Entries whose Name contains "Sub" are left out, so indexes and counts cover only
                // the cards added here and their copies.
                Func<List<string>> names = () => FmMain.m_CSeriesProjectBus[0].CSeriesBusChildList.Where(x => !x.Name.Contains("Sub")).Select(x => x.Name).ToList();
                Assert.Equal(new[] { "GF2-C001T", "GF2-DI01T", "GF2-AI01T", "GF2-SP01T" }, names());
                Assert.Equal(24, FmMain.m_CSeriesProjectBus[0].CSeriesBusChildList[1].SystemCurrent);
                var tree = App.Get<TreeList>(article, "moduleTreeList");
                // The selection is cleared and set again with the focus, so the copy and delete
                // handlers act on exactly one node.
                Action<int> select = i => { tree.ClearSelection(); tree.FocusedNode = tree.FindNodeByFieldValue("ID", FmMain.m_CSeriesProjectBus[0].CSeriesBusChildList.Where(x => !x.Name.Contains("Sub")).ElementAt(i).ID); tree.SelectNode(tree.FocusedNode); App.Pump(); };
                select(1);
                menu("OfflineCopyModule", "");
                menu("OfflinePasteModule", "");
                Assert.Equal(5, names().Count);
                // Pasting the copied DI01T adds a second DI01T instead of replacing the first.
                Assert.Equal(2, names().Count(x => x == "GF2-DI01T"));
                select(4);
                App.Do(() => menu("OfflineDeleteModule", ""), DialogResult.Yes);
                // Deleting index 4, the last of five, brings back the original order, so the paste
                // had put the copy at the end.
                Assert.Equal(new[] { "GF2-C001T", "GF2-DI01T", "GF2-AI01T", "GF2-SP01T" }, names());
                // the sub-module manager on the SP01T card, tags to an xlsx file
                select(3);
                Assert.Contains("FmSubModuleManager", App.Do(() => App.Click(main, "btn_ProjectSubModuleManager"), DialogResult.Cancel));
                // The tag window gets the xlsx path from its save dialog and Export as its look,
                // so the file exists before Cancel closes it.
                Assert.Contains("FmTagInfo", App.Do(() => App.Click(main, "btn_ProjectTagInformation"), DialogResult.Cancel, path + ".xlsx", "FmTagInfo", Export));
                Assert.True(new FileInfo(path + ".xlsx").Length > 0);
                // save, new, open
                App.Choosing(App.Get<FileDialog>(main, "saveFileDialog"), path + ".proj", () => App.Click(main, "btn_SaveProject"));
                Assert.Contains("GF2-SP01T", File.ReadAllText(path + ".proj"));
                // Answering No leaves the old project unsaved, and the new project's bus has no
                // cards.
                App.Do(() => App.Click(main, "btn_NewProject"), DialogResult.No);
                Assert.Empty(names());
                App.Choosing(App.Get<FileDialog>(main, "openFileDialog"), path + ".proj", () => App.Click(main, "btn_OpenProject"));
                Assert.Equal(new[] { "GF2-C001T", "GF2-DI01T", "GF2-AI01T", "GF2-SP01T" }, names());
                // save as another file
                File.Delete(path + ".proj");
                App.Choosing(App.Get<FileDialog>(main, "saveFileDialog"), path + ".proj", () => App.Click(main, "btn_SaveAsProject"));
                Assert.Contains("GF2-AI01T", File.ReadAllText(path + ".proj"));
            } finally { App.Close(main); foreach (var x in new[] { ".proj", ".xlsx" }) File.Delete(path + x); }
        }

        [Fact]
        public void NewProjectIsEmptyAndNotSaved() {
            var main = App.Start("C系列");
            try {
                var ribbon = App.Get<DevExpress.XtraBars.Ribbon.RibbonControl>(main, "ribbonControl");
                ribbon.SelectedPage = App.Get<DevExpress.XtraBars.Ribbon.RibbonPage>(main, "rp_OfflineProject");
                App.Pump();
                App.Answering(DialogResult.No, () => App.Click(main, "btn_NewProject"));
                string path = Path.Combine(Path.GetTempPath(), "jobsC_NewNotSaved.proj");
                File.Delete(path);
                // The project path field is set by reflection, so Save goes to this deleted path
                // without a dialog.
                typeof(FmMain).GetField("CurrentProjectFilePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).SetValue(main, path);
                App.Answering(DialogResult.Yes, () => App.Click(main, "btn_SaveProject"));
                Assert.Empty(FmMain.m_CSeriesProjectBus[0].CSeriesBusChildList);
                // Saving an empty project with Yes writes no file, and the bus stays empty.
                Assert.False(File.Exists(path));
            } finally { App.Close(main); }
        }
    }
}
