/*
 * Drives the GX series part of the program through its ribbon, mostly against a DeviceProcess on
 * the serial peer. One test connects over EtherCAT without a device, and one designs an offline
 * project. The helpers reach the online workspace, its device object (GX_General), its module list
 * and the coupler model through private fields, and Run clicks an item and can wait for the log
 * line a worker job ends in. The online tests change a value on one side, then run an upload,
 * reload, reset or import, and read the other side back. This shows the value crossed the link.
 * Settings.Default is shared between tests, so the EtherCAT test sets the communication mode back
 * in its finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using i_Designer;
using i_Designer.ENUMS;
using i_Designer.Properties;
using Xunit;

namespace iDesigner.Tests {

    public class GXSeriesTests {

        /// <summary>
        /// Each test starts its own device process from the shipped data, so no state carries over
        /// from one test to the next.
        /// </summary>
        static DeviceProcess Device() => new DeviceProcess("--series GX --serial " + SerialPeer.PeerEnd);
        static FmMain Start() => App.Start("GX系列");

        /// <summary>A firmware image as a person's own .bin: "FTVX", the version tag 'r' and numbers at bytes 4-7 (as the program reads them),
        /// the CRC-32 of the body after byte 64 at bytes 8-11 (as the device checks it).</summary>
        static byte[] Image(byte major, byte minor, byte rev, int length = 96) {
            var d = new byte[length];
            // The three version numbers are stored in reverse order of the parameters: Image(2, 0,
            // 3) puts 3 at byte 5, 0 at byte 6 and 2 at byte 7, and the test expects "2.0.3.r"
            // from it.
            new byte[] { 0x46, 0x54, 0x56, 0x58, 0x72, rev, minor, major }.CopyTo(d, 0);
            // Each body byte holds its own index, cut to a byte; the header bytes from 12 to 63
            // stay zero.
            for (int k = 64; k < length; k++) d[k] = (byte)k;
            uint c = 0xFFFFFFFF;
            // This is the bitwise reflected CRC-32: start from all ones and, for each bit, shift
            // right, XOR-ing the polynomial whenever the bit shifted out was 1; it runs over byte
            // 64 to the end only.
            foreach (var x in d.Skip(64)) { c ^= x; for (int b = 0; b < 8; b++) c = (c & 1) != 0 ? c >> 1 ^ 0xEDB88320 : c >> 1; }
            // The checksum is complemented and written with BitConverter's byte order; bytes 8-11
            // lie outside the summed range, so writing them leaves the checksum valid.
            BitConverter.GetBytes(~c).CopyTo(d, 8);
            return d;
        }

        /// <summary>
        /// Returns a new empty directory under the temp path; the tests that use it delete it
        /// recursively in their finally.
        /// </summary>
        static string NewDir() { var d = Path.Combine(Path.GetTempPath(), "gx_" + Guid.NewGuid().ToString("N")); Directory.CreateDirectory(d); return d; }

        static object Ws(FmMain main) => App.Get<object>(main, "m_GXSeriesOnlineArticle");
        static GX_General Dev(FmMain main) => App.Get<GX_General>(Ws(main), "m_General");
        static IList Modules(FmMain main) => App.Get<IList>(Ws(main), "_GXSeriesBusChildList");
        /// <summary>
        /// Module 0 is the coupler, and its CurrentCouplerModel holds SystemStayTime, which the
        /// upload, reload and reset tests follow.
        /// </summary>
        static object Coupler(FmMain main) => App.Get<object>(Modules(main)[0], "CurrentCouplerModel");

        /// <summary>Clicks the item answering Yes to its questions; a job on the worker is waited for until the log line it ends in.</summary>
        static List<string> Run(FmMain main, string item, string until = null) => App.Do(() => App.Click(main, item), DialogResult.Yes, until: until == null ? null : App.Says(Ws(main), until));

        /// <summary>Connects and gives the dialogs seen; stops the system when asked, as the jobs on the modules need.</summary>
        static List<string> Connect(FmMain main, bool stop = true) {
            var seen = App.Do(() => App.Click(main, "btn_OnlineConnect"), DialogResult.OK);
            // The system is stopped by default because uploads, imports, addressing and firmware
            // updates run on a stopped system; the first test passes false to check the connect
            // dialogs alone.
            if (stop) Run(main, "btn_OnlineSystemOFF");
            return seen;
        }

        static void Focus(object ws, object module) {
            var tree = App.Get<TreeList>(ws, "moduleTreeList");
            // The node is found by module ID, not by name, so the right module is focused even
            // when two modules share a name.
            tree.FocusedNode = tree.FindNodeByFieldValue("ID", App.Get<string>(module, "ID"));
            App.Pump();
        }

        [Fact]
        public void GX_OnlineJobs_FromTheRibbon_OverModbusRtu() {
            using (Device()) {
                var main = Start();
                try {
                    // auto / custom connection mode, connection settings
                    App.Click(main, "chx_ConnectAuto");
                    // The two checkboxes write the auto mode straight into the settings, so each
                    // click is checked against Settings.Default right away.
                    Assert.True(Settings.Default.GXSeriesCommAutoMode);
                    App.Click(main, "chx_ConnectCustom");
                    Assert.False(Settings.Default.GXSeriesCommAutoMode);
                    Assert.Contains("FmOnlineCommInfo", App.Do(() => App.Click(main, "btn_OnlineCommInfo"), DialogResult.Cancel));
                    // connect (the firmware check at the end of the connect says the firmware is the latest)
                    Assert.Contains("The firmware version is the latest version, no need to update", Connect(main, false));
                    Assert.Equal(OnlineMode.COUPLER_RTU_MODE, FmMain.currentOnlineMode);
                    // The module order fixed here is the one the other tests index into: 1 is the
                    // DI, 2 the AQ and 4 the CM111.
                    Assert.Equal("GX-CL140,GX-DI40N,GX-AQ21V,GX-RT200,GX-CM111", string.Join(",", Modules(main).Cast<object>().Select(x => App.Get<string>(x, "Name"))));
                    // stop; a value written by the upload is what the reload reads back
                    Run(main, "btn_OnlineSystemOFF");
                    Assert.Equal(SystemStatus.STOP, Dev(main).GetSystemStatus(3));
                    // The property is set by reflection on the coupler model; 700 stands apart
                    // from the device's current value, so reading 700 from the device proves the
                    // upload carried it.
                    Coupler(main).GetType().GetProperty("SystemStayTime").SetValue(Coupler(main), 700);
                    Run(main, "btn_OnlineUpload", "PrintLogInfo_13");
                    Assert.Equal(700, Dev(main).GetSystemStayTime());
                    // The opposite direction: the device is changed directly, and the reload must
                    // bring 800 into the coupler model.
                    Dev(main).SetSystemStayTime(800);
                    Run(main, "btn_OnlineReload");
                    Assert.Equal(800, App.Get<int?>(Coupler(main), "SystemStayTime"));
                    // I/O window, firmware check, tag info
                    Assert.Contains("FmOnlineDebug", App.Do(() => App.Click(main, "btn_OnlineIO"), DialogResult.Cancel));
                    Assert.Contains("The firmware version is the latest version, no need to update", App.Do(() => App.Click(main, "btn_OnlineFirmwareDetect"), DialogResult.OK));
                    Assert.Contains("FmTagInfo", App.Do(() => App.Click(main, "btn_OnlineTagInformation"), DialogResult.Cancel));
                    // run after a click on a lower row of the AQ's settings (CH03 UpperLimit, index 14 of 24 rows): the grid shows its polling rows; the stop gives the settings back
                    Focus(Ws(main), Modules(main)[2]);
                    var grid = App.Get<GridControl>(App.Get<object>(Ws(main), "ucAnalog_Plus"), "ModuleProductInfoGrid");
                    Func<string> rows = () => string.Join("|", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].FormattedValue));
                    grid.CurrentCell = grid.Rows[14].Cells[1];
                    Run(main, "btn_OnlineSystemON", "PrintLogInfo_6");
                    Assert.Equal(SystemStatus.START, Dev(main).GetSystemStatus(3));
                    // After the start, the grid ends with the polling header and one row per
                    // channel, at addresses 0x4000 to 0x4003.
                    Assert.EndsWith("Polling Status|CH01(0x4000)|CH02(0x4001)|CH03(0x4002)|CH04(0x4003)", rows());
                    // while it runs, the polling timer shows CH04 as the output word the device holds (gx.json: the AQ's A6, low byte first)
                    var a6 = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gx.json")))["modules"][2]["store"]["A6"].ToString();
                    // Characters 12-15 are the fourth 16-bit word, with its two bytes swapped; for
                    // example "0080" becomes 0x8000, and the short cast makes it -32768, shown as
                    // "-32768(0x8000)".
                    var ch4 = (short)Convert.ToUInt16(a6.Substring(14, 2) + a6.Substring(12, 2), 16);
                    // The polling timer fills the value column later, so the last row is polled
                    // for up to 5000 ms.
                    Assert.True(App.WaitFor(() => grid.Rows.Cast<DataGridViewRow>().Last().Cells[2].FormattedValue as string == ch4 + "(0x" + ch4.ToString("X4") + ")", 5000));
                    Run(main, "btn_OnlineSystemOFF", "PrintLogInfo_7");
                    // The pipes on both sides make the match a whole cell, so the stop must bring
                    // the settings rows back.
                    Assert.Contains("|CH03 UpperLimit|", rows());
                    // disconnect
                    Run(main, "btn_OnlineDisConnect");
                    Assert.Equal(OnlineMode.NONE, FmMain.currentOnlineMode);
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void GX_UploadsEveryModule() {
            using (Device()) {
                var main = Start();
                try {
                    Connect(main);
                    Coupler(main).GetType().GetProperty("SystemStayTime").SetValue(Coupler(main), 800);
                    // The upload of every module ends at the same log line as the single upload,
                    // and the coupler's 800 must reach the device.
                    Run(main, "btn_OnlineUploadAll", "PrintLogInfo_13");
                    Assert.Equal(800, Dev(main).GetSystemStayTime());
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void GX_FactoryResetAddressingSubModules() {
            using (Device()) {
                var main = Start();
                try {
                    Connect(main);
                    // factory reset of the coupler, then its auto addressing: the device is back to its data (stay time 300)
                    Dev(main).SetSystemStayTime(100);
                    Run(main, "btn_OnlineFactoryReset", "PrintLogInfo_3");
                    Assert.Equal(300, Dev(main).GetSystemStayTime());
                    // auto addressing reads the modules again
                    Run(main, "btn_OnlineAddressing", "PrintLogInfo_3");
                    // The addressing must find the same five modules again.
                    Assert.Equal(5, Modules(main).Count);
                    Assert.Equal(4, Dev(main).ReadPair(0).Count);
                    // the sub-module manager on the CM111 card
                    Focus(Ws(main), Modules(main)[4]);
                    Assert.Contains("FmSubModuleManager", App.Do(() => App.Click(main, "btn_OnlineSubModuleManager"), DialogResult.Cancel));
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void GX_OneModuleOutAndIn() {
            using (Device()) {
                var main = Start();
                var dir = NewDir();
                try {
                    Connect(main);
                    // the export of the AQ's settings alone, the second time over the first file
                    Focus(Ws(main), Modules(main)[2]);
                    var one = Path.Combine(dir, "aq.proj");
                    var sfd = App.Get<FileDialog>(main, "saveFileDialog");
                    // The first export writes the file through the chosen path; the second finds
                    // it there, and its overwrite question is answered Yes.
                    App.Choosing(sfd, one, () => App.Click(main, "btn_OnlineSingleModuleSettingExport"));
                    Assert.Contains("already exists", string.Join("|", App.Do(() => App.Click(main, "btn_OnlineSingleModuleSettingExport"), DialogResult.Yes, one)));
                    var json = File.ReadAllText(one);
                    // A single-module export must carry the AQ and no other module, such as the
                    // coupler.
                    Assert.True(json.Contains("GX-AQ21V") && !json.Contains("GX-CL140"));
                    // the file imported back after the device's channel enable changed
                    Dev(main).SetSlaveChannelEnable(2, 3);
                    Assert.Contains("FmModuleImport", App.Do(() => App.Click(main, "btn_OnlineSingleModuleSettingImport"), DialogResult.OK, one, until: App.Says(Ws(main), "PrintLogInfo_13")));
                    Assert.All(Dev(main).GetSlaveChannelEnable(2), x => Assert.Equal((byte)0, x));
                } finally { App.Close(main); Directory.Delete(dir, true); }
            }
        }

        [Fact]
        public void GX_FirmwareUpdateFromAChosenFile() {
            using (Device()) {
                var main = Start();
                var dir = NewDir();
                try {
                    Connect(main);
                    var di = Modules(main)[1];
                    Focus(Ws(main), di);
                    // a file of another major version than the module's 2.0.1 is refused before anything is sent
                    var bin = Path.Combine(dir, "di.bin");
                    // The module runs 2.0.1, so major version 1 is refused with the hardware
                    // message and nothing is sent.
                    File.WriteAllBytes(bin, Image(1, 0, 3));
                    Assert.Contains("The hardware version of the update file is different from the hardware version of the module", App.Do(() => App.Click(main, "btn_OnlineFirmwareUpdate"), DialogResult.OK, bin));
                    File.WriteAllBytes(bin, Image(2, 0, 3));
                    // Major 2 is accepted, and the wait ends at the log line the update finishes
                    // with; both the program's module and the device then report 2.0.3.r.
                    App.Do(() => App.Click(main, "btn_OnlineFirmwareUpdate"), DialogResult.OK, bin, until: App.Says(Ws(main), "PrintLogInfo_12"));
                    Assert.Equal("2.0.3.r", App.Get<string>(Modules(main)[1], "CurrentFirmVer"));
                    Assert.Equal("2.0.3.r", Dev(main).GetProductInfo(1).FirmwareVersion);
                    // an image whose length is no multiple of 32: its last bytes go in a padded block after the full ones
                    File.WriteAllBytes(bin, Image(2, 0, 4, 100));
                    App.Do(() => App.Click(main, "btn_OnlineFirmwareUpdate"), DialogResult.OK, bin, until: App.Says(Ws(main), "PrintLogInfo_12"));
                    Assert.Equal("2.0.4.r", Dev(main).GetProductInfo(1).FirmwareVersion);
                } finally { App.Close(main); Directory.Delete(dir, true); }
            }
        }

        [Fact]
        public void GX_AllModulesOutAndIn() {
            using (Device()) {
                var main = Start();
                var path = Path.Combine(Path.GetTempPath(), "gx_" + Guid.NewGuid().ToString("N") + ".proj");
                try {
                    Connect(main);
                    App.Choosing(App.Get<FileDialog>(main, "saveFileDialog"), path, () => App.Click(main, "btn_OnlineAllModuleSettingExport"));
                    Assert.Contains("GX-CM111", File.ReadAllText(path));
                    // The device is moved to 600 after the export, and the import must bring back
                    // the exported 300.
                    Dev(main).SetSystemStayTime(600);
                    Assert.Contains("FmModuleImport", App.Do(() => App.Click(main, "btn_OnlineAllModuleSettingImport"), DialogResult.OK, path, until: App.Says(Ws(main), "PrintLogInfo_13")));
                    Assert.Equal(300, Dev(main).GetSystemStayTime());
                } finally { App.Close(main); File.Delete(path); }
            }
        }

        [Fact]
        public void GX_TrialDevice_NoKeepsTheTrialAndLoadsTheCouplerOnly() {
            var json = Path.Combine(Path.GetTempPath(), "gx_" + Guid.NewGuid().ToString("N") + ".json");
            // The device data is copied to a temp file with one entry changed, so the shipped
            // gx.json stays as it is; the copy is deleted in the finally.
            File.WriteAllText(json, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gx.json")).Replace("\"63\": \"01\"", "\"63\": \"02\""));
            using (new DeviceProcess("--series GX --serial " + SerialPeer.PeerEnd + " --json " + json)) {
                var main = Start();
                try {
                    // the program asks; No keeps the device as it is and loads the coupler alone, then gives the trial notice
                    var seen = App.Do(() => App.Click(main, "btn_OnlineConnect"), DialogResult.No);
                    // The fourth and last dialog seen is the notice about the running system,
                    // which follows the question answered No.
                    Assert.Equal(4, seen.Count);
                    Assert.StartsWith("The system is currently running", seen[3]);
                    Assert.Equal(OnlineMode.COUPLER_RTU_MODE, FmMain.currentOnlineMode);
                    Assert.Equal(SystemStatus.Trail, Dev(main).GetSystemStatus(3));
                    Assert.Equal(300, App.Get<int?>(Coupler(main), "SystemStayTime"));
                    // Only the coupler is loaded: its stay time is read, while the AQ's analog
                    // model is left without channel enables.
                    Assert.Null(App.Get<object>(App.Get<object>(Modules(main)[2], "CurrentAnalogModel"), "SlaveChannelEnable"));
                } finally { App.Close(main); File.Delete(json); }
            }
        }

        [Fact]
        public void GX_ConnectsOverEtherCAT() {
            var main = Start();
            try {
                // No device process is started here; the EtherCAT connect runs on the adapter
                // named in the settings, and the finally sets the mode back to ModbusRTU for the
                // other tests.
                Settings.Default.GXSeriesCommMode = "EtherCAT";
                Settings.Default.GXSeriesNetworkAdapter = @"\Device\NPF_{0A1B2C3D-0000-4000-8000-000000000001}";
                App.Do(() => App.Click(main, "btn_OnlineConnect"), DialogResult.OK);
                Assert.Equal(OnlineMode.ETHERCAT_MODE, FmMain.currentOnlineMode);
                var names = App.Get<IList>(App.Get<object>(main, "m_GXSeriesOnlineArticle"), "_GXSeriesBusChildList").Cast<object>().Select(x => App.Get<string>(x, "Name")).ToList();
                // The EtherCAT bus lists GX-CL120 as its coupler, not the GX-CL140 seen over RTU.
                Assert.Contains("GX-CL120", names);
                App.Do(() => App.Click(main, "btn_OnlineDisConnect"), DialogResult.Yes);
                Assert.Equal(OnlineMode.NONE, FmMain.currentOnlineMode);
            } finally { App.Close(main); Settings.Default.GXSeriesCommMode = "ModbusRTU"; }
        }

        [Fact]
        public void GX_Project_DesignedSavedNewOpened() {
            var main = Start();
            var path = Path.Combine(Path.GetTempPath(), "gx_" + Guid.NewGuid().ToString("N") + ".proj");
            try {
                App.Get<RibbonControl>(main, "ribbonControl").SelectedPage = App.Get<RibbonPage>(main, "rp_OfflineProject");
                App.Pump();
                // add modules as the module menu does
                var article = App.Get<UserControl>(main, "m_GXSeriesProjectArticle");
                // Each call passes an item whose caption is the module name, as a click in the
                // module menu would, and the module is appended to the project bus.
                foreach (var m in new[] { "GX-CL140", "GX-DI40N", "GX-CM111" }) App.Call(article, "OfflineAddModule", null, new ItemClickEventArgs(new BarButtonItem { Caption = m }, null));
                App.Pump();
                // Reads the names from the static project bus each time it is called, so it
                // reflects new and open at once.
                Func<List<string>> names = () => FmMain.m_GXSeriesProjectBus[0].GXSeriesBusChildList.Select(x => x.Name).ToList();
                Assert.Equal(new[] { "GX-CL140", "GX-DI40N", "GX-CM111" }, names());
                // tag info on the project page
                Assert.Contains("FmTagInfo", App.Do(() => App.Click(main, "btn_ProjectTagInformation"), DialogResult.Cancel));
                // the sub-module manager on the CM111
                Focus(article, FmMain.m_GXSeriesProjectBus[0].GXSeriesBusChildList[2]);
                Assert.Contains("FmSubModuleManager", App.Do(() => App.Click(main, "btn_ProjectSubModuleManager"), DialogResult.Cancel));
                // save, new, open
                App.Choosing(App.Get<FileDialog>(main, "saveFileDialog"), path, () => App.Click(main, "btn_SaveProject"));
                Assert.Contains("GX-CM111", File.ReadAllText(path));
                // New is answered No at its question, and the project must then be empty.
                App.Do(() => App.Click(main, "btn_NewProject"), DialogResult.No);
                Assert.Empty(names());
                App.Choosing(App.Get<FileDialog>(main, "openFileDialog"), path, () => App.Click(main, "btn_OpenProject"));
                Assert.Equal(new[] { "GX-CL140", "GX-DI40N", "GX-CM111" }, names());
                // save as another file
                File.Delete(path);
                App.Choosing(App.Get<FileDialog>(main, "saveFileDialog"), path, () => App.Click(main, "btn_SaveAsProject"));
                Assert.Contains("GX-DI40N", File.ReadAllText(path));
            } finally { App.Close(main); File.Delete(path); }
        }
    }
}
