using System.Collections.Generic;
using System.Windows.Forms;
using i_Designer;
using i_Designer.ENUMS;
using Xunit;

namespace iDesigner.Tests {

    public class GXSeriesTests {

        static readonly string L = System.Environment.GetEnvironmentVariable("GX_LINE");
        static DeviceProcess Device() => new DeviceProcess("--series GX --serial " + (L != null ? L + "1" : SerialPeer.PeerEnd));
        static FmMain Start() { var m = App.Start("GX系列"); if (L != null) i_Designer.Properties.Settings.Default.GXSeriesDeviceComName = L + "0"; return m; }

        [Fact]
        public void GX_J7_ConnectsOverModbusRtu() {
            using (Device()) {
                var t = new System.Threading.Timer(_ => { foreach (Form f in Application.OpenForms) System.Console.WriteLine("FORM " + f.GetType().Name + " " + f.Text + " modal=" + f.Modal + " " + string.Join("|", System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<Control>(f.Controls), c => c.GetType().Name + ":" + c.Text))); }, null, 30000, 30000);
                var main = Start();
                try {
                    App.Click(main, "btn_OnlineConnect");
                    Assert.True(App.WaitFor(() => FmMain.currentOnlineMode == OnlineMode.COUPLER_RTU_MODE));
                    var list = App.Get<System.Collections.IList>(App.Get<object>(main, "m_GXSeriesOnlineArticle"), "_GXSeriesBusChildList");
                    Assert.True(list.Count >= 5);
                } finally { main.Close(); }
            }
        }
    }
}
