using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTreeList;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using i_Designer;
using i_Designer.ENUMS;
using i_Designer.Properties;
using Xunit;

namespace iDesigner.Tests {

    public class GXSeriesTests {

        static DeviceProcess Device() => new DeviceProcess("--series GX --serial " + SerialPeer.PeerEnd);
        static FmMain Start() => App.Start("GX系列");

        /// <summary>Runs the action answering every modal dialog; gives the dialogs seen (form type, or a message box's text).</summary>
        static List<string> Seen(DialogResult answer, Action action) {
            var seen = new List<string>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) {
                    seen.Add(f.GetType().Name == "MessageBoxForm" ? App.Get<string>(f, "msgbox_text") : f.GetType().Name);
                    f.DialogResult = answer;
                }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        [Fact]
        public void GX_OnlineJobs_FromTheRibbon_OverModbusRtu() {
            using (Device()) {
                var main = Start();
                try {
                    var ws = App.Get<object>(main, "m_GXSeriesOnlineArticle");
                    var bw = App.Get<BackgroundWorker>(ws, "m_BackgroundWorker");
                    Func<GX_General> dev = () => App.Get<GX_General>(ws, "m_General");
                    Func<IList> list = () => App.Get<IList>(ws, "_GXSeriesBusChildList");
                    Func<object> coupler = () => App.Get<object>(list()[0], "CurrentCouplerModel");
                    Action<string> run = item => Seen(DialogResult.Yes, () => { App.Click(main, item); App.WaitFor(() => !bw.IsBusy); });
                    // J5, J6
                    App.Click(main, "chx_ConnectAuto");
                    Assert.True(Settings.Default.GXSeriesCommAutoMode);
                    App.Click(main, "chx_ConnectCustom");
                    Assert.False(Settings.Default.GXSeriesCommAutoMode);
                    Assert.Contains("FmOnlineCommInfo", Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineCommInfo")));
                    // J7 (the firmware check at the end of the connect says the firmware is the latest)
                    Assert.Contains("The firmware version is the latest version, no need to update", Seen(DialogResult.OK, () => App.Click(main, "btn_OnlineConnect")));
                    Assert.Equal(OnlineMode.COUPLER_RTU_MODE, FmMain.currentOnlineMode);
                    Assert.Equal("GX-CL140,GX-DI40N,GX-AQ21V,GX-RT200,GX-CM111", string.Join(",", list().Cast<object>().Select(x => App.Get<string>(x, "Name"))));
                    // J9 stop; J12 a value written by the upload is what J14 reads back
                    run("btn_OnlineSystemOFF");
                    Assert.Equal(SystemStatus.STOP, dev().GetSystemStatus(3));
                    coupler().GetType().GetProperty("SystemStayTime").SetValue(coupler(), 700);
                    run("btn_OnlineUpload");
                    Assert.Equal(700, dev().GetSystemStayTime());
                    dev().SetSystemStayTime(800);
                    run("btn_OnlineReload");
                    Assert.Equal(800, App.Get<int?>(coupler(), "SystemStayTime"));
                    // J13 writes every module, the coupler's 800 included
                    dev().SetSystemStayTime(100);
                    run("btn_OnlineUploadAll");
                    Assert.Equal(800, dev().GetSystemStayTime());
                    // J16 factory reset: the device is back to its data (stay time 300)
                    run("btn_OnlineFactoryReset");
                    Assert.Equal(300, dev().GetSystemStayTime());
                    // J11 auto addressing reads the modules again
                    run("btn_OnlineAddressing");
                    Assert.Equal(5, list().Count);
                    Assert.Equal(4, dev().ReadPair(0).Count);
                    // J19 on the CM111 card
                    var tree = App.Get<TreeList>(ws, "moduleTreeList");
                    tree.FocusedNode = tree.FindNodeByFieldValue("ID", App.Get<string>(list()[4], "ID"));
                    App.Pump();
                    Assert.Contains("FmSubModuleManager", Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineSubModuleManager")));
                    // J9 run
                    run("btn_OnlineSystemON");
                    Assert.Equal(SystemStatus.START, dev().GetSystemStatus(3));
                    // J15, J17, J20
                    Assert.Contains("FmOnlineDebug", Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineIO")));
                    Assert.Contains("The firmware version is the latest version, no need to update", Seen(DialogResult.OK, () => App.Click(main, "btn_OnlineFirmwareDetect")));
                    Assert.Contains("FmTagInfo", Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineTagInformation")));
                    Assert.Contains("FmTagInfo", Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineMonitor")));
                    // J25 all modules' settings to a .proj file
                    var path = Path.Combine(Path.GetTempPath(), "gx_" + Guid.NewGuid().ToString("N") + ".proj");
                    App.Choosing(App.Get<FileDialog>(main, "saveFileDialog"), path, () => App.Click(main, "btn_OnlineAllModuleSettingExport"));
                    Assert.Contains("GX-CM111", File.ReadAllText(path));
                    File.Delete(path);
                    // J8
                    run("btn_OnlineDisConnect");
                    Assert.Equal(OnlineMode.NONE, FmMain.currentOnlineMode);
                } finally { main.Close(); }
            }
        }

        [Fact]
        public void GX_J7_ConnectsOverEtherCAT() {
            var main = Start();
            try {
                Settings.Default.GXSeriesCommMode = "EtherCAT";
                Settings.Default.GXSeriesNetworkAdapter = @"\Device\NPF_{0A1B2C3D-0000-4000-8000-000000000001}";
                Seen(DialogResult.OK, () => App.Click(main, "btn_OnlineConnect"));
                Assert.Equal(OnlineMode.ETHERCAT_MODE, FmMain.currentOnlineMode);
                var names = App.Get<IList>(App.Get<object>(main, "m_GXSeriesOnlineArticle"), "_GXSeriesBusChildList").Cast<object>().Select(x => App.Get<string>(x, "Name")).ToList();
                Assert.Contains("GX-CL120", names);
                Seen(DialogResult.Yes, () => App.Click(main, "btn_OnlineDisConnect"));
                Assert.Equal(OnlineMode.NONE, FmMain.currentOnlineMode);
            } finally { main.Close(); Settings.Default.GXSeriesCommMode = "ModbusRTU"; }
        }

        [Fact]
        public void GX_Project_DesignedSavedNewOpened() {
            var main = Start();
            var path = Path.Combine(Path.GetTempPath(), "gx_" + Guid.NewGuid().ToString("N") + ".proj");
            try {
                App.Get<RibbonControl>(main, "ribbonControl").SelectedPage = App.Get<RibbonPage>(main, "rp_OfflineProject");
                App.Pump();
                // J30 add modules as the module menu does
                var article = App.Get<UserControl>(main, "m_GXSeriesProjectArticle");
                foreach (var m in new[] { "GX-CL140", "GX-DI40N", "GX-CM111" }) App.Call(article, "OfflineAddModule", null, new ItemClickEventArgs(new BarButtonItem { Caption = m }, null));
                App.Pump();
                Func<List<string>> names = () => FmMain.m_GXSeriesProjectBus[0].GXSeriesBusChildList.Select(x => x.Name).ToList();
                Assert.Equal(new[] { "GX-CL140", "GX-DI40N", "GX-CM111" }, names());
                // J20 on the project page
                Assert.Contains("FmTagInfo", Seen(DialogResult.Cancel, () => App.Click(main, "btn_ProjectTagInformation")));
                // J28, J26, J27
                App.Choosing(App.Get<FileDialog>(main, "saveFileDialog"), path, () => App.Click(main, "btn_SaveProject"));
                Assert.Contains("GX-CM111", File.ReadAllText(path));
                Seen(DialogResult.No, () => App.Click(main, "btn_NewProject"));
                Assert.Empty(names());
                App.Choosing(App.Get<FileDialog>(main, "openFileDialog"), path, () => App.Click(main, "btn_OpenProject"));
                Assert.Equal(new[] { "GX-CL140", "GX-DI40N", "GX-CM111" }, names());
                // J29 save as another file
                File.Delete(path);
                App.Choosing(App.Get<FileDialog>(main, "saveFileDialog"), path, () => App.Click(main, "btn_SaveAsProject"));
                Assert.Contains("GX-DI40N", File.ReadAllText(path));
            } finally { main.Close(); File.Delete(path); }
        }
    }
}
