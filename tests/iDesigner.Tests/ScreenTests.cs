using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using Xunit;

namespace iDesigner.Tests {

    public class ScreenTests {

        /// <summary>After a connect the online log grid shows the rows of the workspace's log, at the window's own size.</summary>
        [Fact]
        public void GX_Connect_LogGridShowsTheLogRows() {
            using (new DeviceProcess("--series GX --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("GX系列");
                try {
                    var ws = App.Get<object>(main, "m_GXSeriesOnlineArticle");
                    App.Do(() => App.Click(main, "btn_OnlineConnect"), DialogResult.OK, until: App.Says(ws, "PrintLogInfo_22"));
                    var log = App.Get<IList>(ws, "m_Log");
                    Assert.NotEmpty(log);
                    Assert.Equal(log.Count, App.Get<GridControl>(ws, "uploadLog1").Rows.Count);
                } finally { App.Close(main); }
            }
        }
    }
}
