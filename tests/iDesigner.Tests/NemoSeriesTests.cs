using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using i_Designer;
using i_Designer.ENUMS;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.ViewModels.OnlineModuleSetting;
using Xunit;

namespace iDesigner.Tests {

    public class NemoSeriesTests {

        static string Log(UcNemoSeriesOnlineArticle a) => string.Join("\n", App.Get<List<PrintLog_Model>>(a, "m_Log").Select(l => l.LogLevel + " " + l.Content));

        [Fact]
        public void Nemo_Explore() {
            using (new DeviceProcess("--series Nemo --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("Nemo系列");
                try {
                    var a = App.Get<UcNemoSeriesOnlineArticle>(main, "m_NemoSeriesOnlineArticle");
                    App.Answering(DialogResult.No, () => App.Click(main, "btn_OnlineConnect"));
                    App.Pump(2000);
                    Console.WriteLine(FmMain.currentOnlineMode + "\n" + Log(a));
                    Assert.Equal(OnlineMode.COUPLER_RTU_MODE, FmMain.currentOnlineMode);
                } finally { main.Close(); }
            }
        }
    }
}
