using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using i_Designer;
using i_Designer.ENUMS;
using i_Designer.Properties;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>C series jobs from the ribbon against the device stand-in (J numbers of jobs.md).</summary>
    public class CSeriesTests {

        static object Online(FmMain main) => App.Get<object>(main, "m_CSeriesOnlineArticle");

        static void Connect(FmMain main) {
            App.Answering(DialogResult.No, () => App.Click(main, "btn_OnlineConnect"));
            App.WaitFor(() => FmMain.currentOnlineMode != OnlineMode.NONE, 5000);
            App.Pump(500);
        }

        [Fact]
        public void J5_J6_J7_J8_ConnectOverRtuAndDisconnect() {
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    App.Click(main, "chx_ConnectAuto");
                    Assert.True(Settings.Default.CSeriesCommAutoMode);
                    App.Click(main, "chx_ConnectCustom");
                    Assert.False(Settings.Default.CSeriesCommAutoMode);
                    Connect(main);
                    Assert.Equal(OnlineMode.COUPLER_RTU_MODE, FmMain.currentOnlineMode);
                    Assert.Equal(5, App.Get<System.Collections.IList>(Online(main), "_CSeriesBusChildList").Count);
                    App.Click(main, "btn_OnlineDisConnect");
                    Assert.Equal(OnlineMode.NONE, FmMain.currentOnlineMode);
                } finally { main.Close(); }
            }
        }
    }
}
