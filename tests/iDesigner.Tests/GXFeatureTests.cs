using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Xunit;

namespace iDesigner.Tests {

    public class GXFeatureTests {

        /// <summary>Stopped, the DI module's settings show the filter the device holds (gx.json: 5 ms on every channel), which
        /// the program reads only for a module that ModuleFeatures.json gives the feature.</summary>
        [Fact]
        public void GX_DI_SettingsShowTheFilterFromTheDevice() {
            using (new DeviceProcess("--series GX --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("GX系列");
                try {
                    var ws = App.Get<object>(main, "m_GXSeriesOnlineArticle");
                    App.Answering(DialogResult.OK, () => App.Click(main, "btn_OnlineConnect"));
                    var tree = App.Get<TreeList>(ws, "moduleTreeList");
                    tree.FocusedNode = tree.FindNodeByFieldValue("ID", App.Get<string>(App.Get<IList>(ws, "_GXSeriesBusChildList")[1], "ID"));
                    var rows = App.Get<IList>(App.Get<object>(ws, "ucDigital_Plus"), "m_OnlineGridData").Cast<object>();
                    App.Answering(DialogResult.Yes, () => {
                        App.Click(main, "btn_OnlineSystemOFF");
                        Assert.True(App.WaitFor(() => rows.Any(r => App.Get<string>(r, "Item") == "CH 01(ms)" && App.Get<string>(r, "Value") == "5")));
                    });
                } finally { App.Close(main); }
            }
        }
    }
}
