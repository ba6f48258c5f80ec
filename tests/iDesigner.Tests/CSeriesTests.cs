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
            App.Answering(DialogResult.Yes, () => App.Click(main, "btn_OnlineConnect"));
            App.WaitFor(() => FmMain.currentOnlineMode != OnlineMode.NONE, 5000);
            App.Pump(500);
        }

        [Fact]
        public void J26_J28_NewProjectIsEmptyAndNotSaved() {
            var main = App.Start("C系列");
            try {
                var ribbon = App.Get<DevExpress.XtraBars.Ribbon.RibbonControl>(main, "ribbonControl");
                ribbon.SelectedPage = App.Get<DevExpress.XtraBars.Ribbon.RibbonPage>(main, "rp_OfflineProject");
                App.Pump();
                App.Answering(DialogResult.No, () => App.Click(main, "btn_NewProject"));
                string path = Path.Combine(Path.GetTempPath(), "jobsC_J28.proj");
                File.Delete(path);
                typeof(FmMain).GetField("CurrentProjectFilePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).SetValue(main, path);
                App.Answering(DialogResult.Yes, () => App.Click(main, "btn_SaveProject"));
                Assert.Empty(FmMain.m_CSeriesProjectBus[0].CSeriesBusChildList);
                Assert.False(File.Exists(path));
            } finally { main.Close(); }
        }
    }
}
