using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using i_Designer;
using i_Designer.Properties;

namespace iDesigner.Tests {

    /// <summary>The program as Program.Main starts it: settings pointed at the stand-ins, then FmMain shown.</summary>
    static class App {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>Series is "M系列", "C系列", "Nemo系列" or "GX系列"; custom connection mode over the virtual serial line.
        /// The dialog answerer starts with the window.</summary>
        public static FmMain Start(string series, string lang = "English") {
            var s = Settings.Default;
            s.SoftwareLang = lang;
            s.Series = series;
            s.MSeriesCommAutoMode = s.CSeriesCommAutoMode = s.NemoSeriesCommAutoMode = s.GXSeriesCommAutoMode = false;
            s.CSeriesCommMode = s.GXSeriesCommMode = s.NemoSeriesCommMode = "ModbusRTU";
            s.CSeriesDeviceComName = s.GXSeriesDeviceComName = s.NemoSeriesDeviceComName = SerialPeer.Line;
            s.MSeriesMSComName = s.MSeriesSimpleSlaveComName = s.MSeriesBusSlaveComName = SerialPeer.Line;
            s.MSeriesDeviceIPAddress = "127.0.0.1";
            Seen.Clear();
            Unexpected.Clear();
            s_Open.Clear();
            s_Scope = null;
            s_Answerer?.Dispose();
            s_Answerer = new System.Windows.Forms.Timer { Interval = 200 };
            s_Answerer.Tick += (o, e) => Answer();
            s_Answerer.Start();
            var main = new FmMain();
            main.Show();
            Pump();
            return main;
        }

        /// <summary>Ends a test as a person ends the work: waits for the workspace's worker, disconnects, closes the window;
        /// fails when a box came that nobody expected.</summary>
        public static void Close(FmMain main) {
            WaitFor(Quiet, 60000, false);
            if (FmMain.currentOnlineMode != i_Designer.ENUMS.OnlineMode.NONE) {
                Get<DevExpress.XtraBars.Ribbon.RibbonControl>(main, "ribbonControl").SelectedPage = Get<DevExpress.XtraBars.Ribbon.RibbonPage>(main, "rp_OnlineSetting");
                // the ribbon's handler itself: a trial device leaves the button disabled
                Do(() => { Call(main, "Btn_DisConnect_ItemClick", null, null); WaitFor(Quiet, 30000, false); }, DialogResult.Yes);
            }
            main.Close();
            Pump();
            s_Answerer.Dispose();
            if (Unexpected.Count > 0) throw new InvalidOperationException("a box nobody expected: " + string.Join(" | ", Unexpected));
        }

        /// <summary>No workspace's worker has run for a second (a chained job hands over between its stages in between).</summary>
        static bool Quiet() {
            if (Articles().Any(a => Get<System.ComponentModel.BackgroundWorker>(a, "m_BackgroundWorker")?.IsBusy == true || Get<bool>(a, "IsBackgroundWorking"))) s_Busy = DateTime.Now;
            return DateTime.Now - s_Busy > TimeSpan.FromSeconds(1);
        }

        static IEnumerable<object> Articles() => Application.OpenForms.OfType<FmMain>().SelectMany(m => new[] { "M", "C", "Nemo", "GX" }.Select(x => Get<object>(m, "m_" + x + "SeriesOnlineArticle"))).Where(a => a != null);

        /// <summary>The lines of the online workspaces' logs.</summary>
        static List<object> Log() => Articles().SelectMany(a => Get<System.Collections.IList>(a, "m_Log")?.Cast<object>() ?? Enumerable.Empty<object>()).ToList();

        /// <summary>The text a workspace logs or shows under the key of its log model (m_LocalLog_Model), in the window's language.</summary>
        public static string Says(object article, string key) => Get<string>(Get<object>(article, "m_LocalLog_Model"), key);

        static DateTime s_Busy;

        /// <summary>Runs the message loop for a while, as a person waiting would.</summary>
        public static void Pump(int ms = 300) {
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(10)) Application.DoEvents();
        }

        /// <summary>Pumps until the condition holds or the time is up; a box nobody expected ends the wait at once.</summary>
        public static bool WaitFor(Func<bool> done, int ms = 15000) => WaitFor(done, ms, true);

        static bool WaitFor(Func<bool> done, int ms, bool strict) {
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(20)) {
                Application.DoEvents();
                if (strict && Unexpected.Count > 0) throw new InvalidOperationException("a box nobody expected: " + string.Join(" | ", Unexpected));
                if (done()) return true;
            }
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

        /// <summary>Clicks a ribbon item of the main window by its field name, as a person clicks it (only an enabled one).</summary>
        public static void Click(FmMain main, string item) {
            var b = Get<BarItem>(main, item);
            if (!b.Enabled) throw new InvalidOperationException(item + " is disabled");
            b.PerformClick();
            Pump();
        }

        /// <summary>Answers every dialog that opens while the action runs with the given result.</summary>
        public static void Answering(DialogResult answer, Action action) => Do(action, answer);

        /// <summary>What the answerer has seen: the type name of each dialog, and the text of each message box.</summary>
        public static readonly List<string> Seen = new List<string>();

        /// <summary>Boxes that opened while no action expected one: answered Cancel, and the test fails.</summary>
        static readonly List<string> Unexpected = new List<string>();

        /// <summary>Types the path into the (Mono) file dialog that the action opens and confirms it, as a person does.</summary>
        public static void Choosing(FileDialog dialog, string path, Action action) => Do(action, file: path);

        /// <summary>Runs the action as a person at the screen would: a file dialog gets <paramref name="file"/>, the form named
        /// <paramref name="form"/> is handed to <paramref name="look"/> until that gives true (then it is closed if still open),
        /// other dialogs get <paramref name="answer"/>; what this leaves open an enclosing Do gives. With <paramref name="until"/>
        /// it then waits for the box, form or new log line whose text holds it: the end of a job on the worker. Gives what was seen.</summary>
        public static List<string> Do(Action action, DialogResult? answer = null, string file = null, string form = null, Func<Form, bool> look = null, string until = null, int ms = 60000) {
            var scope = s_Scope = new Scope { Outer = s_Scope, Answer = answer, File = file, Form = form, Look = look };
            var before = new HashSet<object>(Log());
            Func<IEnumerable<string>> said = () => scope.Seen.Concat(Log().Where(l => !before.Contains(l)).Select(l => Get<string>(l, "Content")));
            try {
                action();
                if (until != null && !WaitFor(() => said().Any(x => x != null && x.Contains(until)), ms))
                    throw new TimeoutException("no \"" + until + "\" after " + ms + " ms; seen and logged: " + string.Join(" | ", said()));
            } finally { s_Scope = scope.Outer; }
            if (scope.Error != null) throw new Exception("in " + form, scope.Error);
            return scope.Seen;
        }

        /// <summary>Runs the action; the modal form named goes to look, then is closed; other dialogs as in Do. Gives whether the form was seen.</summary>
        public static bool Within(string name, Action<Form> look, Action action, string file = null, DialogResult answer = DialogResult.OK) =>
            Do(action, answer, file, name, f => { look?.Invoke(f); return true; }).Contains(name);

        sealed class Scope {
            public Scope Outer;
            public DialogResult? Answer;
            public string File, Form;
            public Func<Form, bool> Look;
            public Exception Error;
            public readonly List<string> Seen = new List<string>();
            public DialogResult Answering() { for (var s = this; s != null; s = s.Outer) if (s.Answer != null) return s.Answer.Value; return DialogResult.OK; }
            public T Find<T>(Func<Scope, T> get) where T : class { for (var s = this; s != null; s = s.Outer) if (get(s) != null) return get(s); return null; }
        }

        static Scope s_Scope;
        static System.Windows.Forms.Timer s_Answerer;
        // the dialogs open and when each was first seen; those being answered
        static readonly Dictionary<Form, DateTime> s_Open = new Dictionary<Form, DateTime>();
        static readonly HashSet<Form> s_Doing = new HashSet<Form>();

        /// <summary>The one dialog answerer, on the window's timer. Each act goes through BeginInvoke, so that the tick returns
        /// before the dialog closes and the box its closing opens is answered too.</summary>
        static void Answer() {
            var open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !f.IsDisposed).ToList();
            foreach (var f in s_Open.Keys.Except(open).ToList()) { s_Open.Remove(f); s_Doing.Remove(f); }
            foreach (var f in open) {
                if (!s_Open.ContainsKey(f)) s_Open[f] = DateTime.Now;
                if (s_Doing.Contains(f)) continue;
                string name = f.GetType().Name, text = name == "MessageBoxForm" ? Get<string>(f, "msgbox_text") : f.GetType() == typeof(XtraForm) ? f.Controls[0].Controls[0].Text : null;
                if (s_Scope == null) {
                    // a box nobody expected: other code may still answer it (a test's own timer), else it is answered after a while
                    if (DateTime.Now - s_Open[f] < TimeSpan.FromSeconds(3)) continue;
                    Unexpected.Add(text ?? name);
                    s_Doing.Add(f);
                    f.BeginInvoke((Action)(() => f.DialogResult = DialogResult.Cancel));
                    continue;
                }
                var scope = s_Scope;
                if (name == "DialogForm") {
                    var path = scope.Find(s => s.File);
                    var dialog = Get<FileDialog>(f, "owner");
                    s_Doing.Add(f);
                    f.BeginInvoke((Action)(() => {
                        if (path == null) { f.DialogResult = DialogResult.Cancel; return; }
                        Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                        Get<Button>(dialog, "openSaveButton").PerformClick();
                    }));
                } else {
                    var look = scope.Find(s => s.Form == name ? s.Look : null);
                    s_Doing.Add(f);
                    f.BeginInvoke((Action)(() => {
                        bool done = true;
                        try { done = look == null || look(f); } catch (Exception x) { scope.Error = scope.Error ?? x; }
                        if (!done) { s_Doing.Remove(f); return; }
                        Record(scope, name, text);
                        if (f.IsDisposed || !f.Visible || f.DialogResult != DialogResult.None) return;
                        if (look != null) f.Close(); else f.DialogResult = scope.Answering();
                    }));
                }
            }
        }

        static void Record(Scope scope, string name, string text) {
            foreach (var x in text == null ? new[] { name } : new[] { name, text }) { Seen.Add(x); for (var s = scope; s != null; s = s.Outer) s.Seen.Add(x); }
        }
    }
}
