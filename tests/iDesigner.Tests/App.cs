using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using i_Designer;
using i_Designer.Properties;

namespace iDesigner.Tests {

    /// <summary>The program as Program.Main starts it: settings pointed at the stand-ins, then FmMain shown.</summary>
    static class App {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>Series is "M系列", "C系列", "Nemo系列" or "GX系列"; custom connection mode over the virtual serial line.</summary>
        public static FmMain Start(string series, string lang = "English") {
            var s = Settings.Default;
            s.SoftwareLang = lang;
            s.Series = series;
            s.MSeriesCommAutoMode = s.CSeriesCommAutoMode = s.NemoSeriesCommAutoMode = s.GXSeriesCommAutoMode = false;
            s.CSeriesCommMode = s.GXSeriesCommMode = s.NemoSeriesCommMode = "ModbusRTU";
            s.CSeriesDeviceComName = s.GXSeriesDeviceComName = s.NemoSeriesDeviceComName = SerialPeer.Line;
            s.MSeriesMSComName = s.MSeriesSimpleSlaveComName = s.MSeriesBusSlaveComName = SerialPeer.Line;
            s.MSeriesDeviceIPAddress = "127.0.0.1";
            var main = new FmMain();
            main.Show();
            Pump();
            return main;
        }

        /// <summary>Runs the message loop for a while, as a person waiting would.</summary>
        public static void Pump(int ms = 300) {
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(10)) Application.DoEvents();
        }

        /// <summary>Pumps until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> done, int ms = 15000) {
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(20)) { Application.DoEvents(); if (done()) return true; }
            return done();
        }

        public static T Get<T>(object target, string name) {
            var t = target as Type ?? target.GetType();
            for (; t != null; t = t.BaseType) {
                var f = t.GetField(name, All);
                if (f != null) return (T)f.GetValue(target is Type ? null : target);
                var p = t.GetProperty(name, All);
                if (p != null) return (T)p.GetValue(target is Type ? null : target);
            }
            throw new MissingMemberException(name);
        }

        public static object Call(object target, string method, params object[] args) {
            var m = target.GetType().GetMethods(All).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            return m.Invoke(target, args);
        }

        /// <summary>Clicks a ribbon item of the main window by its field name, as a person clicks it.</summary>
        public static void Click(FmMain main, string item) { Get<BarItem>(main, item).PerformClick(); Pump(); }

        /// <summary>Answers every dialog that opens over the main window with the given result while the action runs
        /// (after the tick, so that a box a closing dialog opens is answered too).</summary>
        public static void Answering(DialogResult answer, Action action) {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) => {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { Seen.Add(f.GetType().Name); f.BeginInvoke((Action)(() => f.DialogResult = answer)); }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>Type names of the dialogs that Answering has answered.</summary>
        public static readonly System.Collections.Generic.List<string> Seen = new System.Collections.Generic.List<string>();

        /// <summary>Types the path into the (Mono) file dialog that the action opens and confirms it, as a person does.</summary>
        public static void Choosing(FileDialog dialog, string path, Action action) {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) => {
                if (!Get<Form>(dialog, "form").Visible) return;
                timer.Stop();
                Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Get<Button>(dialog, "openSaveButton").PerformClick();
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
        }
    }
}
