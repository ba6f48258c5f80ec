// Stand-in for DevExpress.XtraEditors forms, message box and file dialogs written for this project on Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraEditors
{
    public class FormIconOptions
    {
        readonly Form m_Form;
        Image m_Image;
        internal FormIconOptions(Form form) { m_Form = form; }
        public Image Image { get => m_Image; set { m_Image = value; if (value is Bitmap b) m_Form.Icon = Icon.FromHandle(b.GetHicon()); } }
        public bool ShowIcon { get => m_Form.ShowIcon; set => m_Form.ShowIcon = value; }
    }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(this); }
        public FormIconOptions IconOptions { get; }
    }

    public class XtraUserControl : UserControl { }

    public class XtraMessageBoxArgs
    {
        public event EventHandler<XtraMessageBoxLoadArgs> Load;
        public event EventHandler<XtraMessageBoxEventArgs> Showing;
        public event EventHandler<XtraMessageBoxClosedArgs> Closed;
        public string Text { get; set; }
        public string Caption { get; set; }
        public DialogResult[] Buttons { get; set; } = { DialogResult.OK };
        public Icon Icon { get; set; }
        public HorzAlignment ButtonAlignment { get; set; }
        public bool DoNotShowAgainCheckBoxVisible { get; set; }
        public string DoNotShowAgainCheckBoxText { get; set; } = "Do not show this message again";
        public string RegistryKey { get; set; }
        internal void OnLoad(XtraMessageBoxLoadArgs e) { Load?.Invoke(this, e); }
        internal void OnShowing(XtraMessageBoxEventArgs e) { Showing?.Invoke(this, e); }
        internal void OnClosed(XtraMessageBoxClosedArgs e) { Closed?.Invoke(this, e); }
    }

    /// <summary>The "do not show again" choice of a box: HKCU\Software\{RegistryPath} value {RegistryKey} holds the answer.</summary>
    public class XtraMessageBoxRegistryArgs : EventArgs
    {
        internal XtraMessageBoxRegistryArgs(XtraMessageBoxArgs args) { Args = args; }
        internal XtraMessageBoxArgs Args;
        public bool Visible { get; set; } = true;
        public DialogResult DialogResult { get; set; }

        string KeyPath => @"Software\" + (XtraMessageBox.RegistryPath ?? Application.ProductName);

        public void RestoreFromRegistry()
        {
            if (string.IsNullOrEmpty(Args.RegistryKey)) return;
            using (var key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                var v = key?.GetValue(Args.RegistryKey);
                if (v == null) return;
                Visible = false;
                DialogResult = (DialogResult)Convert.ToInt32(v);
            }
        }

        public void SaveToRegistry()
        {
            if (string.IsNullOrEmpty(Args.RegistryKey)) return;
            using (var key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                if (Visible) key.DeleteValue(Args.RegistryKey, false);
                else key.SetValue(Args.RegistryKey, (int)DialogResult);
            }
        }
    }

    public class XtraMessageBoxLoadArgs : XtraMessageBoxRegistryArgs
    {
        internal XtraMessageBoxLoadArgs(XtraMessageBoxArgs args) : base(args) { }
    }

    public class XtraMessageBoxClosedArgs : XtraMessageBoxRegistryArgs
    {
        internal XtraMessageBoxClosedArgs(XtraMessageBoxArgs args) : base(args) { }
    }

    public class XtraMessageBoxEventArgs : EventArgs
    {
        internal XtraMessageBoxEventArgs(Form form) { MessageBoxForm = form; }
        public Form MessageBoxForm { get; }
    }

    /// <summary>A message box with the given buttons, returning the clicked one.</summary>
    public static class XtraMessageBox
    {
        public static string RegistryPath { get; set; }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text ?? "", caption ?? "", buttons, icon);

        public static DialogResult Show(XtraMessageBoxArgs args)
        {
            var load = new XtraMessageBoxLoadArgs(args);
            args.OnLoad(load);
            if (!load.Visible) return load.DialogResult;
            using (var form = new XtraForm { Text = args.Caption ?? "", FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterScreen, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(12) })
            {
                var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, Dock = DockStyle.Fill };
                var text = new Label { Text = args.Text ?? "", AutoSize = true, MaximumSize = new Size(520, 0), Margin = new Padding(3, 3, 3, 12) };
                if (args.Icon != null) { text.Image = args.Icon.ToBitmap(); text.ImageAlign = ContentAlignment.MiddleLeft; text.Padding = new Padding(args.Icon.Width + 8, 0, 0, 0); text.MinimumSize = new Size(0, args.Icon.Height); }
                layout.Controls.Add(text);
                var check = new CheckBox { Text = args.DoNotShowAgainCheckBoxText, AutoSize = true, Visible = args.DoNotShowAgainCheckBoxVisible };
                layout.Controls.Add(check);
                var buttons = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Anchor = args.ButtonAlignment == HorzAlignment.Near ? AnchorStyles.Left : args.ButtonAlignment == HorzAlignment.Far ? AnchorStyles.Right : AnchorStyles.None };
                for (int i = 0; i < args.Buttons.Length; i++)
                {
                    // Each button's caption is its DialogResult name (OK, Cancel, Yes and so on)
                    // in this stub, where DevExpress shows its localized button captions.
                    var b = new SimpleButton { Text = args.Buttons[i].ToString(), DialogResult = args.Buttons[i] };
                    buttons.Controls.Add(b);
                    if (i == 0) form.AcceptButton = b;
                    if (args.Buttons[i] == DialogResult.Cancel || args.Buttons.Length == 1) form.CancelButton = b;
                }
                layout.Controls.Add(buttons);
                form.Controls.Add(layout);
                args.OnShowing(new XtraMessageBoxEventArgs(form));
                var result = form.ShowDialog();
                var closed = new XtraMessageBoxClosedArgs(args) { Visible = !check.Checked, DialogResult = result };
                args.OnClosed(closed);
                return result;
            }
        }
    }

    /// <summary>The Windows Forms save-file dialog.</summary>
    public class XtraSaveFileDialog : Component
    {
        readonly SaveFileDialog m_Dialog = new SaveFileDialog();
        public XtraSaveFileDialog(IContainer container) { container?.Add(this); }
        public string FileName { get => m_Dialog.FileName; set => m_Dialog.FileName = value; }
        public string Filter { get => m_Dialog.Filter; set => m_Dialog.Filter = value; }
        public string Title { get => m_Dialog.Title; set => m_Dialog.Title = value; }
        public DialogResult ShowDialog() => m_Dialog.ShowDialog();
    }
}
