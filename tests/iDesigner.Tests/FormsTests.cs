using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using i_Designer;
using i_Designer.ENUMS;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>The forms the series share, opened from their jobs (J numbers of jobs.md), C series on the device stand-in.</summary>
    public class FormsTests {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        static object Online(FmMain main) => App.Get<object>(main, "m_CSeriesOnlineArticle");

        static void Connect(FmMain main) {
            App.Answering(DialogResult.No, () => App.Click(main, "btn_OnlineConnect"));
            App.WaitFor(() => FmMain.currentOnlineMode != OnlineMode.NONE, 5000);
            App.Pump(500);
        }

        /// <summary>While the action runs, the first modal form of type <paramref name="name"/> is handed to look, then closed;
        /// file dialogs get <paramref name="file"/>, other dialogs <paramref name="other"/>. Returns whether the form was seen.</summary>
        static bool Within(string name, Action<Form> look, Action action, string file = null, DialogResult other = DialogResult.OK) {
            bool seen = false; Exception error = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.IsDisposed).ToList()) {
                    if (f.GetType().Name == name) {
                        if (seen) continue;
                        seen = true;
                        try { look(f); } catch (Exception x) { error = x; }
                        if (!f.IsDisposed) f.Close();
                    } else if (f.GetType().Name == "DialogForm" && file != null) {
                        var dialog = f.GetType().GetField("owner", All).GetValue(f);
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", All).GetValue(dialog)).Text = file;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", All).GetValue(dialog)).PerformClick();
                    } else f.DialogResult = other;
                }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            if (error != null) throw new Exception("in " + name, error);
            return seen;
        }

        static string Temp(string ext) => Path.Combine(Path.GetTempPath(), "ftx_" + Guid.NewGuid().ToString("N") + ext);

        [Fact]
        public void J4_About_OpensFromTheCaptionBar() {
            var main = App.Start("C系列");
            try {
                string title = null;
                Assert.True(Within("fmAbout", f => title = f.Text, () => App.Click(main, "btn_About")));
                Assert.False(string.IsNullOrEmpty(title));
            } finally { main.Close(); }
        }

        [Fact]
        public void J15_OnlineDebug_ReadsInputsAndWritesAnOutput() {
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    Connect(main);
                    string input = null, status = null, output = null;
                    Assert.True(Within("FmOnlineDebug", f => {
                        var tags = App.Get<IList>(f, "m_ModuleTags");
                        var cbx = App.Get<DevExpress.XtraEditors.ComboBoxEdit>(f, "cbx_ModuleSelect");
                        cbx.SelectedIndex = 0;
                        App.WaitFor(() => tags.Count > 0 && App.Get<string>(tags[0], "Value") != null, 5000);
                        input = App.Get<string>(tags[0], "Value");
                        cbx.SelectedIndex = 1;
                        App.Pump();
                        var view = App.Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridTagsView");
                        view.SetRowCellValue(0, App.Get<DevExpress.XtraGrid.Columns.GridColumn>(f, "colValue"), "1");
                        App.Pump();
                        status = App.Get<Control>(f, "lbl_Status").Text;
                        output = ((System.Collections.Generic.List<string>)App.Call(App.Get<object>(f, "m_General"), "GetDigitalInput", (byte)2))[0];
                    }, () => App.Click(main, "btn_OnlineIO")));
                    Assert.Equal("1", input);
                    Assert.EndsWith("Successfully", status);
                    Assert.Equal("1", output);
                } finally { main.Close(); }
            }
        }
        [Fact]
        public void J17_J18_FirmwareCheckOffersTheBundledVersionAndUpdatesTheModule() {
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    Connect(main);
                    IList rows = null;
                    Assert.True(Within("fmFirmwareUpdate", f => {
                        rows = App.Get<IList>(f, "_OnlineUpdateSourceList");
                        App.Get<Control>(f, "btn_Update").PerformClick();
                        App.WaitFor(() => !App.Get<bool>(f, "isUpdateing"), 40000);
                    }, () => App.Click(main, "btn_OnlineFirmwareDetect")));
                    Assert.Equal("GF2-DI01T", App.Get<string>(rows[0], "onlineUpdateModuleName"));
                    Assert.Equal("1.0.3.r", App.Get<string>(rows[0], "onlineUpdateNewestFirmwareVer"));
                    var modules = App.Get<IList>(Online(main), "_CSeriesBusChildList").Cast<object>();
                    Assert.Equal("1.0.3.r", App.Get<string>(modules.First(m => App.Get<string>(m, "Name") == "GF2-DI01T"), "CurrentFirmVer"));
                } finally { main.Close(); }
            }
        }
    }
}
