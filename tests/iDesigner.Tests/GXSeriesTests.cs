using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using i_Designer;
using i_Designer.ENUMS;
using i_Designer.Properties;
using Xunit;

namespace iDesigner.Tests {

    public class GXSeriesTests {

        static readonly string L = Environment.GetEnvironmentVariable("GX_LINE");
        static DeviceProcess Device() => new DeviceProcess("--series GX --serial " + (L != null ? L + "1" : SerialPeer.PeerEnd));
        static FmMain Start() { var m = App.Start("GX系列"); if (L != null) Settings.Default.GXSeriesDeviceComName = L + "0"; return m; }

        /// <summary>Runs the action answering every modal dialog; gives the type names (and message texts) of the dialogs seen.</summary>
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
            Console.WriteLine("SEEN " + string.Join(" | ", seen));
            return seen;
        }

        static object W; static int N;
        static void Step(string name, Action a) { try { a(); Console.WriteLine("OK " + name); } catch (Exception e) { Console.WriteLine("FAIL " + name + " " + e.GetBaseException().Message); }
            var log = App.Get<IList>(W, "m_Log"); for (; N < log.Count; N++) Console.WriteLine("  LOG " + App.Get<object>(log[N], "LogLevel") + " " + App.Get<string>(log[N], "Content")); }

        [Fact]
        public void GX_Explore() {
            using (Device()) {
                var main = Start();
                try {
                    var ws = App.Get<object>(main, "m_GXSeriesOnlineArticle");
                    W = ws;
                    var bw = App.Get<BackgroundWorker>(ws, "m_BackgroundWorker");
                    Func<bool> idle = () => !bw.IsBusy;
                    Func<GX_General> G = () => App.Get<GX_General>(ws, "m_General");
                    Step("J5", () => { App.Click(main, "chx_ConnectAuto"); Assert.True(Settings.Default.GXSeriesCommAutoMode); App.Click(main, "chx_ConnectCustom"); Assert.False(Settings.Default.GXSeriesCommAutoMode); });
                    Step("J6", () => Assert.Contains("FmOnlineCommInfo", Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineCommInfo"))));
                    if (L != null) Settings.Default.GXSeriesDeviceComName = L + "0";
                    Step("J7", () => { Seen(DialogResult.OK, () => App.Click(main, "btn_OnlineConnect")); Assert.Equal(OnlineMode.COUPLER_RTU_MODE, FmMain.currentOnlineMode); });
                    var list = App.Get<IList>(ws, "_GXSeriesBusChildList");
                    Console.WriteLine("LIST " + string.Join(",", list.Cast<object>().Select(x => App.Get<string>(x, "Name"))));
                    Func<object> coupler = () => App.Get<object>(App.Get<IList>(ws, "_GXSeriesBusChildList")[0], "CurrentCouplerModel");
                    Step("J9off", () => { Seen(DialogResult.Yes, () => App.Click(main, "btn_OnlineSystemOFF")); Assert.Equal(SystemStatus.STOP, G().GetSystemStatus(3)); });
                    Console.WriteLine("GUID " + FmMain.CurrentOnlineGUID + " " + App.Get<string>(App.Get<IList>(ws, "_GXSeriesBusChildList")[0], "ID"));
                    foreach (var b in new[] { "btn_OnlineSystemON", "btn_OnlineAddressing", "btn_OnlineUpload", "btn_OnlineFactoryReset", "btn_OnlineSubModuleManager" }) Console.WriteLine("BTN " + b + " " + App.Get<DevExpress.XtraBars.BarItem>(main, b).Enabled);
                    Step("J12", () => { coupler().GetType().GetProperty("SystemStayTime").SetValue(coupler(), 700);
                        Seen(DialogResult.Yes, () => { App.Click(main, "btn_OnlineUpload"); App.WaitFor(idle); }); Assert.Equal(700, G().GetSystemStayTime()); });
                    Step("J14", () => { G().SetSystemStayTime(800); Seen(DialogResult.Yes, () => { App.Click(main, "btn_OnlineReload"); App.WaitFor(idle); }); Assert.Equal(800, App.Get<int?>(coupler(), "SystemStayTime")); });
                    Step("J13", () => { Seen(DialogResult.Yes, () => { App.Click(main, "btn_OnlineUploadAll"); App.WaitFor(idle); }); });
                    Step("J16", () => { Seen(DialogResult.Yes, () => { App.Click(main, "btn_OnlineFactoryReset"); App.WaitFor(idle); }); Assert.Equal(300, G().GetSystemStayTime()); });
                    Step("J11", () => { Seen(DialogResult.Yes, () => { App.Click(main, "btn_OnlineAddressing"); App.WaitFor(idle); }); Assert.Equal(5, App.Get<IList>(ws, "_GXSeriesBusChildList").Count); });
                    Step("J19", () => Console.WriteLine("J19 " + string.Join(",", Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineSubModuleManager")))));
                    Step("J9on", () => { Seen(DialogResult.Yes, () => App.Click(main, "btn_OnlineSystemON")); Assert.Equal(SystemStatus.START, G().GetSystemStatus(3)); });
                    Step("J15", () => Assert.Contains("FmOnlineDebug", Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineIO"))));
                    Step("J17", () => Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineFirmwareDetect")));
                    Step("J20", () => Assert.Contains("FmTagInfo", Seen(DialogResult.Cancel, () => App.Click(main, "btn_OnlineTagInformation"))));
                    Step("J8", () => { Seen(DialogResult.Yes, () => App.Click(main, "btn_OnlineDisConnect")); Assert.Equal(OnlineMode.NONE, FmMain.currentOnlineMode); });
                } finally { main.Close(); }
            }
        }
    }
}
