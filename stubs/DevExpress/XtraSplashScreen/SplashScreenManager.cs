// Stand-in for DevExpress.XtraSplashScreen written for this project on Windows Forms.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows a small wait form (or the start-up splash) and closes it when asked.</summary>
    public class SplashScreenManager : System.ComponentModel.Component
    {
        static Form s_Splash;
        readonly Control m_Parent;
        readonly Type m_FormType;
        Form m_Form;
        Label m_Caption, m_Description;

        /// <summary>
        /// useFadeIn and useFadeOut are ignored, so the form appears and closes at once; in
        /// DevExpress they fade the splash form in and out.
        /// </summary>
        public SplashScreenManager(Control parent, Type formType, bool useFadeIn, bool useFadeOut) { m_Parent = parent; m_FormType = formType; }
        public SplashScreenManager(Control parent, Type formType, bool useFadeIn, bool useFadeOut, Type parentType) : this(parent, formType, useFadeIn, useFadeOut) { }
        /// <summary>
        /// ClosingDelay is stored but never read here; in DevExpress it delays the closing of the
        /// splash form.
        /// </summary>
        public int ClosingDelay { get; set; }
        public bool IsSplashFormVisible => m_Form != null && !m_Form.IsDisposed && m_Form.Visible;

        /// <summary>Runs on the thread of the parent control (callers may be workers).</summary>
        bool OnParentThread(Action action)
        {
            if (m_Parent == null || !m_Parent.IsHandleCreated || !m_Parent.InvokeRequired) return false;
            m_Parent.Invoke(action);
            return true;
        }

        public void ShowWaitForm()
        {
            if (OnParentThread(ShowWaitForm) || IsSplashFormVisible) return;
            m_Form = m_FormType != null && typeof(Form).IsAssignableFrom(m_FormType) ? (Form)Activator.CreateInstance(m_FormType) : null;
            if (m_Form == null || m_Form.Controls.Count == 0)
            {
                m_Form = m_Form ?? new Form();
                m_Caption = new Label { Dock = DockStyle.Top, Height = 24, Font = new Font(Control.DefaultFont, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };
                m_Description = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
                m_Form.Controls.Add(m_Description);
                m_Form.Controls.Add(m_Caption);
            }
            m_Form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            m_Form.ShowInTaskbar = false;
            m_Form.TopMost = true;
            m_Form.Size = new Size(260, 90);
            m_Form.StartPosition = FormStartPosition.Manual;
            var owner = m_Parent?.FindForm();
            var area = owner != null && owner.Visible ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
            m_Form.Location = new Point(area.Left + (area.Width - m_Form.Width) / 2, area.Top + (area.Height - m_Form.Height) / 2);
            m_Form.Show();
            Application.DoEvents(); // the form is shown before the work it waits for starts
        }

        public void CloseWaitForm()
        {
            if (OnParentThread(CloseWaitForm) || m_Form == null) return;
            m_Form.Close();
            m_Form.Dispose();
            m_Form = null;
        }

        public void SetWaitFormCaption(string caption) { Call("SetCaption", caption, m_Caption); }
        public void SetWaitFormDescription(string description) { Call("SetDescription", description, m_Description); }

        void Call(string method, string text, Label label)
        {
            if (OnParentThread(() => Call(method, text, label)) || m_Form == null) return;
            // a wait form of the program shows the text itself (its SetCaption/SetDescription)
            var m = m_Form.GetType().GetMethod(method, new[] { typeof(string) });
            if (m != null) m.Invoke(m_Form, new object[] { text });
            else if (label != null) label.Text = text;
            Application.DoEvents();
        }

        /// <summary>The start-up splash: logo, title, product, copyright and status text.</summary>
        public static void ShowSkinSplashScreen(DevExpress.Utils.Svg.SvgImage logo, Size logoSize, string title, string subtitle, string footer, string loading)
        {
            var form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen, Size = new Size(420, 220), ShowInTaskbar = false, BackColor = Color.White };
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, Padding = new Padding(16) };
            // the logo is an SVG image, which is not drawn here
            table.Controls.Add(new Label { Text = title, AutoSize = true, Font = new Font(Control.DefaultFont.FontFamily, 14, FontStyle.Bold) });
            table.Controls.Add(new Label { Text = subtitle, AutoSize = true });
            table.Controls.Add(new Label { Text = loading, AutoSize = true });
            table.Controls.Add(new Label { Text = footer, AutoSize = true, ForeColor = Color.Gray });
            form.Controls.Add(table);
            s_Splash = form;
            form.Show();
            Application.DoEvents(); // no message loop runs yet: let the splash map and paint
        }

        public static void CloseForm()
        {
            s_Splash?.Close();
            s_Splash = null;
        }
    }
}
