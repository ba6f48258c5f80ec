using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using i_Designer;
using i_Designer.ENUMS;
using Xunit;

namespace iDesigner.Tests {

    public class MainTests {

        [Fact]
        public void Main_StartsAndSwitchesSeriesAndPages() {
            var main = App.Start("C系列");
            try {
                Assert.Equal(Feature_ENUM.CSeriesOnlineSetting, FmMain.CurrentFeature);
                var ribbon = App.Get<RibbonControl>(main, "ribbonControl");
                ribbon.SelectedPage = App.Get<RibbonPage>(main, "rp_OfflineProject");
                App.Pump();
                Assert.Equal(Feature_ENUM.CSeriesProjectSetting, FmMain.CurrentFeature);
                App.Answering(DialogResult.No, () => App.Click(main, "chx_GXSeries"));
                Assert.Equal(Feature_ENUM.GXSeriesProjectSetting, FmMain.CurrentFeature);
            } finally { main.Close(); }
        }
    }
}
