using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System.Linq;
using System.Windows.Forms;
using i_Designer;
using i_Designer.ENUMS;
using i_Designer.Properties;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using i_Designer.ViewModels.OnlineModuleSetting;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>Nemo series jobs from the ribbon against the device stand-in (J numbers of jobs.md).</summary>
    public class NemoSeriesTests {

        static UcNemoSeriesOnlineArticle Online(FmMain main) => App.Get<UcNemoSeriesOnlineArticle>(main, "m_NemoSeriesOnlineArticle");
        static List<NemoSeriesBusChild> Modules(FmMain main) => App.Get<List<NemoSeriesBusChild>>(Online(main), "_NemoSeriesBusChildList");
        static bool Idle(FmMain main) => !App.Get<bool>(Online(main), "IsBackgroundWorking");

        /// <summary>Clicks a ribbon item, answers its dialogs (after the tick, so a dialog opened while one closes is answered too) and gives back the names of the forms that opened.</summary>
        static List<string> Dialogs(FmMain main, string item, DialogResult answer, string file = null) {
            var seen = new List<string>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { seen.Add(f.GetType().Name); if (file == null || !AnswerFile(f, file)) f.BeginInvoke((Action)(() => f.DialogResult = answer)); }
            };
            timer.Start();
            try { App.Click(main, item); App.WaitFor(() => Idle(main), 60000); } finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>Types the path into Mono's file dialog and presses its Save/Open button (a version choice: its download button).</summary>
        static bool AnswerFile(Control f, string path) {
            var download = f.Controls.Find("btn_Download", true).OfType<Button>().FirstOrDefault();
            if (download != null) { download.PerformClick(); return true; }
            var all = new List<Control>();
            for (var todo = new Stack<Control>(new[] { f }); todo.Count > 0; ) { var c = todo.Pop(); all.Add(c); foreach (Control x in c.Controls) todo.Push(x); }
            var name = all.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            var ok = all.OfType<Button>().FirstOrDefault(b => b.Text.Contains("Save") || b.Text.Contains("Open"));
            if (name == null || ok == null) return false;
            name.Text = path; ok.PerformClick();
            return true;
        }

        static FmMain Connect() {
            var main = App.Start("Nemo系列");
            Dialogs(main, "btn_OnlineConnect", DialogResult.No);
            App.WaitFor(() => FmMain.currentOnlineMode != OnlineMode.NONE, 5000);
            return main;
        }

        [Fact]
        public void J15_OnlineIO_OpensTheDebugView() {
            using (new DeviceProcess("--series Nemo --serial " + SerialPeer.PeerEnd)) {
                var main = Connect();
                try {
                    Assert.Contains("FmOnlineDebug", Dialogs(main, "btn_OnlineIO", DialogResult.Cancel));
                } finally { main.Close(); }
            }
        }

        [Fact]
        public void J7_J13_ConnectOverEtherCATAndUploadAll() {
            var main = App.Start("Nemo系列");
            try {
                Settings.Default.NemoSeriesCommMode = "EtherCAT";
                Settings.Default.NemoSeriesNetworkAdapter = @"\Device\NPF_{5A1C0B2E-0000-4000-8000-000000000001}";
                Dialogs(main, "btn_OnlineConnect", DialogResult.No);
                Assert.Equal(OnlineMode.ETHERCAT_MODE, FmMain.currentOnlineMode);
                Assert.Contains(Modules(main), m => m.Name == "GFNC-1A3AD");
                for (int i = 0; i < Modules(main).Count; i++) Modules(main)[i].CurrentNemoModel.AliasAddress = (ushort)(20 + i);
                Dialogs(main, "btn_OnlineUploadAll", DialogResult.OK);
                App.Click(main, "btn_OnlineDisConnect");
                Dialogs(main, "btn_OnlineConnect", DialogResult.No);
                Assert.Equal(new ushort?[] { 20, 21, 22 }, Modules(main).Select(m => m.CurrentNemoModel.AliasAddress));
                App.Click(main, "btn_OnlineDisConnect");
                Assert.Equal(OnlineMode.NONE, FmMain.currentOnlineMode);
            } finally { main.Close(); Settings.Default.NemoSeriesCommMode = "ModbusRTU"; }
        }
    
        [Fact]
        public void J21_J26_J27_J28_J30_ProjectNewAddSaveOpenAndConfigurationFile() {
            var main = App.Start("Nemo系列");
            try {
                App.Get<RibbonControl>(main, "ribbonControl").SelectedPage = App.Get<RibbonPage>(main, "rp_OfflineProject");
                App.Pump();
                Assert.Equal(Feature_ENUM.NemoSeriesProjectSetting, FmMain.CurrentFeature);
                Dialogs(main, "btn_NewProject", DialogResult.No);
                var proj = App.Get<object>(main, "m_NemoSeriesProjectArticle");
                App.Call(proj, "OfflineAddModule", null, new ItemClickEventArgs(new BarButtonItem { Caption = "GFNC-1A3A" }, null));
                Assert.Single(App.Get<List<NemoSeriesBusChild>>(proj, "_NemoSeriesBusChildList"));
                string file = Path.Combine(Path.GetTempPath(), "nemo_project.proj");
                File.Delete(file);
                typeof(FmMain).GetField("CurrentProjectFilePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, file);
                Dialogs(main, "btn_SaveProject", DialogResult.OK);
                Assert.Contains("GFNC-1A3A", File.ReadAllText(file));
                Dialogs(main, "btn_NewProject", DialogResult.No);
                Assert.Empty(App.Get<List<NemoSeriesBusChild>>(proj, "_NemoSeriesBusChildList"));
                App.Call(proj, "IniModuleList", File.ReadAllText(file));
                Assert.Equal("GFNC-1A3A", App.Get<List<NemoSeriesBusChild>>(proj, "_NemoSeriesBusChildList").Single().Name);
                string zip = Path.Combine(Path.GetTempPath(), "nemo_config.zip");
                File.Delete(zip);
                Dialogs(main, "btn_ProjectConfigurationFileDownload", DialogResult.OK, zip);
                Assert.True(File.Exists(zip));
            } finally { main.Close(); }
        }
    }
}
