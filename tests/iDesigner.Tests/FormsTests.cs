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

        /// <summary>The transfer and project buttons are enabled while the system stands.</summary>
        static void ConnectStopped(FmMain main) {
            Connect(main);
            App.Answering(DialogResult.Yes, () => App.Click(main, "btn_OnlineSystemOFF"));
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
            Console.WriteLine("waiting for " + name);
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

    }
}
