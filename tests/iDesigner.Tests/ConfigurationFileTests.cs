using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using i_Designer;
using i_Designer.ENUMS;
using i_Designer.Properties;
using i_Designer.Service.ConfigurationFileService.ViewModels;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>GX module monitor and configuration-file download for a coupler other than GX-CL140, Nemo's over EtherCAT,
    /// C's for a coupler other than GF2-C001T.</summary>
    public class ConfigurationFileTests {

        static byte[] Bundled(string file) => File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xml", "localconfigurationfile", file));
        static string NewFile() => Path.Combine(Path.GetTempPath(), "conf_" + Guid.NewGuid().ToString("N") + ".zip");
        /// <summary>The one entry of the zip that the C pages write around the bundled file.</summary>
        static byte[] Entry(string zip) {
            using (var z = ZipFile.OpenRead(zip)) using (var m = new MemoryStream()) { z.Entries.Single().Open().CopyTo(m); return m.ToArray(); }
        }
        static bool Enabled(FmMain main, string item) => App.Get<BarItem>(main, item).Enabled;

        /// <summary>Clicks the item doing in each dialog what a person does: the version list's Download (its versions go to
        /// <paramref name="versions"/>), the path typed into the file dialog and saved, OK elsewhere; with <paramref name="until"/>, until
        /// the box that ends the job. Gives the forms and message texts seen.</summary>
        static List<string> Doing(FmMain main, string item, string path = null, string until = null, List<string> versions = null) =>
            App.Do(() => App.Click(main, item), DialogResult.OK, path, "FmConfigurationFileSelect", f => {
                versions?.Add(string.Join(",", App.Get<ComboBoxEdit>(f, "cbx_SelectVersion").Properties.Items.Cast<object>()));
                // the caption leaves the chosen version in view
                Assert.False(App.Get<Control>(f, "lbl_SelectVersion").Bounds.IntersectsWith(App.Get<Control>(f, "cbx_SelectVersion").Bounds));
                App.Get<IButtonControl>(f, "btn_Download").PerformClick();
                return true;
            }, until);

        /// <summary>On the project page, adds the modules as the module menu does.</summary>
        static void Design(FmMain main, string series, params string[] modules) {
            App.Get<RibbonControl>(main, "ribbonControl").SelectedPage = App.Get<RibbonPage>(main, "rp_OfflineProject");
            App.Pump();
            var article = App.Get<UserControl>(main, "m_" + series + "SeriesProjectArticle");
            foreach (var m in modules) App.Call(article, "OfflineAddModule", null, new ItemClickEventArgs(new BarButtonItem { Caption = m }, null));
            App.Pump();
        }

        static void Focus(object workspace, string name) {
            var tree = App.Get<TreeList>(workspace, "moduleTreeList");
            var list = App.Get<System.Collections.IList>(workspace, workspace.GetType().Name.Contains("Nemo") ? "_NemoSeriesBusChildList" : "_GXSeriesBusChildList");
            tree.FocusedNode = tree.FindNodeByFieldValue("ID", App.Get<string>(list.Cast<object>().First(m => App.Get<string>(m, "Name") == name), "ID"));
            App.Pump();
        }

        [Fact]
        public void GX_OnlineMonitorAndConfigurationFile_ForAGXCL130() {
            using (new DeviceProcess("--series GX --serial " + SerialPeer.PeerEnd + " --json " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gx-cl130.json"))) {
                var main = App.Start("GX系列");
                var zip = NewFile();
                try {
                    Doing(main, "btn_OnlineConnect");
                    Assert.Equal("GX-CL130", FmMain.CurrentOnlineCouplerName);
                    // the monitor opens the tag view
                    Assert.True(Enabled(main, "btn_OnlineMonitor"));
                    Assert.Contains("FmTagInfo", Doing(main, "btn_OnlineMonitor"));
                    // the configuration-file download: the newest bundled file not above the coupler's firmware 2.1.0 (2.0.0; 2.2.0 is above)
                    Assert.True(Enabled(main, "btn_OnlineConfigurationFileDownload"));
                    Doing(main, "btn_OnlineConfigurationFileDownload", zip, "Download completed");
                    Assert.Equal(Bundled("GXSeries/GX-CL130_2.0.0.zip"), File.ReadAllBytes(zip));
                } finally { App.Close(main); File.Delete(zip); }
            }
        }

        [Fact]
        public void GX_ProjectConfigurationFile_VersionChosenInTheList() {
            var main = App.Start("GX系列");
            var zip = NewFile();
            try {
                Design(main, "GX", "GX-CL130", "GX-DI40N");
                Assert.True(Enabled(main, "btn_ProjectConfigurationFileDownload"));
                var versions = new List<string>();
                Doing(main, "btn_ProjectConfigurationFileDownload", zip, "Download completed", versions);
                Assert.Equal(new[] { "2.0.0,2.2.0" }, versions);
                Assert.Equal(Bundled("GXSeries/GX-CL130_2.2.0.zip"), File.ReadAllBytes(zip));
            } finally { App.Close(main); File.Delete(zip); }
        }

        [Fact]
        public void Nemo_OnlineConfigurationFile_ForAModuleOnTheEtherCATBus() {
            var main = App.Start("Nemo系列");
            var file = NewFile();
            try {
                Settings.Default.NemoSeriesCommMode = "EtherCAT";
                Settings.Default.NemoSeriesNetworkAdapter = @"\Device\NPF_{5A1C0B2E-0000-4000-8000-000000000001}";
                App.Do(() => App.Click(main, "btn_OnlineConnect"), DialogResult.No, until: App.Says(App.Get<object>(main, "m_NemoSeriesOnlineArticle"), "PrintLogInfo_22"));
                Assert.Equal(OnlineMode.ETHERCAT_MODE, FmMain.currentOnlineMode);
                Focus(App.Get<object>(main, "m_NemoSeriesOnlineArticle"), "GFNC-1A3AD");
                // the configuration-file download: the module's revision 1.1 takes its 1.0.0 file, in the form the online workspace reads
                Assert.True(Enabled(main, "btn_OnlineConfigurationFileDownload"));
                Doing(main, "btn_OnlineConfigurationFileDownload", file, "Download completed");
                Assert.Equal(Bundled("NemoSeries/GFNC-1A3AD_1.0.0.xml"), File.ReadAllBytes(file));
            } finally { App.Close(main); File.Delete(file); Settings.Default.NemoSeriesCommMode = "ModbusRTU"; }
        }

        [Fact]
        public void C_OnlineConfigurationFile_ForAGF2C003T() {
            var json = Path.Combine(Path.GetTempPath(), "c_" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(json, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "c.json")).Replace("\"type\": \"5401\"", "\"type\": \"5403\"").Replace("1.0.2.r", "1.0.3.r"));
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd + " --json " + json)) {
                var main = App.Start("C系列");
                var zip = NewFile();
                try {
                    // the running coupler is stopped when the connect asks (its modules at the newest firmware: no update offer)
                    App.Do(() => App.Click(main, "btn_OnlineConnect"), DialogResult.Yes);
                    Assert.Equal("GF2-C003T", FmMain.CurrentOnlineCouplerName);
                    // the configuration-file download: the coupler's firmware 1.0.4 takes its 1.0.0 file, wrapped in the zip written
                    Doing(main, "btn_OnlineConfigurationFileDownload", zip, "Download completed");
                    Assert.Equal(Bundled("CSeries/GF2-C003T_1.0.0.zip"), Entry(zip));
                } finally { App.Close(main); File.Delete(zip); File.Delete(json); }
            }
        }

        [Fact]
        public void C_ProjectConfigurationFile_ForAGF2C004T() {
            var main = App.Start("C系列");
            var zip = NewFile();
            try {
                Design(main, "C", "GF2-C004T", "GF2-DI01T");
                var versions = new List<string>();
                Doing(main, "btn_ProjectConfigurationFileDownload", zip, "Download completed", versions);
                Assert.Equal(new[] { "1.0.0" }, versions);
                Assert.Equal(Bundled("CSeries/GF2-C004T_1.0.0.zip"), Entry(zip));
            } finally { App.Close(main); File.Delete(zip); }
        }
    }
}
