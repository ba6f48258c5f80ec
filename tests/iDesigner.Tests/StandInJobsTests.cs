using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using i_Designer;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>Jobs whose end is a value the device computed from what the program wrote: the C device's connect and reload.</summary>
    public class StandInJobsTests {

        /// <summary>Clicks the item answering its dialogs, until the box or log line whose text holds <paramref name="until"/>.</summary>
        static void Run(FmMain main, string item, DialogResult answer, string until = null) => App.Do(() => App.Click(main, item), answer, until: until);

        [Fact]
        public void CConnectAndReload_LogNoIncompleteModule() {
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    var ws = App.Get<object>(main, "m_CSeriesOnlineArticle");
                    var log = App.Get<IEnumerable>(ws, "m_Log");
                    Func<string, bool> logged = text => log.Cast<object>().Any(l => App.Get<string>(l, "Content").Contains(text));
                    // the question whether to stop the system answered Yes: the reload is there when the system stands
                    CSeriesTests.ConnectRtu(main);
                    Run(main, "btn_OnlineReload", DialogResult.Yes, "Reloaded module information");
                    Assert.True(logged("Reloaded module information successfully"));
                    Assert.False(logged("incomplete") || logged("not supported"));
                } finally { App.Close(main); }
            }
        }
    }
}
