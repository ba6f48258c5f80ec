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
        internal FormIconOptions(Form form) { m_Form = form; }
        public Image Image { get => m_Image; set { m_Image = value; if (value is Bitmap b) m_Form.Icon = Icon.FromHandle(b.GetHicon()); } }
        Image m_Image;
        public SvgImage SvgImage { get; set; }
        public Icon Icon { get => m_Form.Icon; set => m_Form.Icon = value; }
        public bool ShowIcon { get => m_Form.ShowIcon; set => m_Form.ShowIcon = value; }
    }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(this); }
        public FormIconOptions IconOptions { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class XtraUserControl : UserControl
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class XtraMessageBoxArgs
    {
        public XtraMessageBoxArgs() { }
        public XtraMessageBoxArgs(IWin32Window owner, string text, string caption, DialogResult[] buttons, Icon icon, int defaultButtonIndex)
        { Owner = owner; Text = text; Caption = caption; Buttons = buttons; Icon = icon; DefaultButtonIndex = defaultButtonIndex; }
        public event EventHandler<XtraMessageBoxLoadArgs> Load;
        public event EventHandler<XtraMessageBoxEventArgs> Showing;
        public event EventHandler<XtraMessageBoxClosedArgs> Closed;
        public IWin32Window Owner { get; set; }
        public string Text { get; set; }
        public string Caption { get; set; }
        public DialogResult[] Buttons { get; set; } = { DialogResult.OK };
        public Icon Icon { get; set; }
        public Image ImageOptions { get; set; }
        public int DefaultButtonIndex { get; set; }
        public HorzAlignment ButtonAlignment { get; set; }
        public bool DoNotShowAgainCheckBoxVisible { get; set; }
        public string DoNotShowAgainCheckBoxText { get; set; } = "Do not show this message again";
        public string RegistryKey { get; set; }
        public int AutoCloseTimeout { get; set; }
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
        public void ShowMessage(bool visible) { Visible = visible; }
    }

    public class XtraMessageBoxClosedArgs : XtraMessageBoxRegistryArgs
    {
        internal XtraMessageBoxClosedArgs(XtraMessageBoxArgs args) : base(args) { }
    }

    public class XtraMessageBoxEventArgs : EventArgs
    {
        internal XtraMessageBoxEventArgs(Form form) { MessageBoxForm = form; }
        public Form MessageBoxForm { get; }
        public XtraMessageBoxArgs MessageBoxArgs { get; internal set; }
    }

    /// <summary>A message box with the given buttons, returning the clicked one.</summary>
    public static class XtraMessageBox
    {
        public static string RegistryPath { get; set; }
        public static bool AllowHtmlText { get; set; }

        public static DialogResult Show(string text) => Show(null, text, "", MessageBoxButtons.OK, MessageBoxIcon.None);
        public static DialogResult Show(string text, string caption) => Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        public static DialogResult Show(IWin32Window owner, string text) => Show(owner, text, "", MessageBoxButtons.OK, MessageBoxIcon.None);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => Show(null, text, caption, buttons, MessageBoxIcon.None);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => Show(null, text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
            => Show(null, text, caption, buttons, icon, defaultButton);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => Show(owner, text, caption, buttons, MessageBoxIcon.None);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            => Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
            => MessageBox.Show(owner, text ?? "", caption ?? "", buttons, icon, defaultButton);

        public static DialogResult Show(XtraMessageBoxArgs args)
        {
            var load = new XtraMessageBoxLoadArgs(args);
            args.OnLoad(load);
            if (!load.Visible) return load.DialogResult;
            using (var form = new XtraForm { Text = args.Caption ?? "", FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, StartPosition = args.Owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(12) })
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
                    var b = new SimpleButton { Text = args.Buttons[i].ToString(), DialogResult = args.Buttons[i] };
                    buttons.Controls.Add(b);
                    if (i == args.DefaultButtonIndex) form.AcceptButton = b;
                    if (args.Buttons[i] == DialogResult.Cancel || args.Buttons.Length == 1) form.CancelButton = b;
                }
                layout.Controls.Add(buttons);
                form.Controls.Add(layout);
                args.OnShowing(new XtraMessageBoxEventArgs(form) { MessageBoxArgs = args });
                var result = args.Owner != null ? form.ShowDialog(args.Owner) : form.ShowDialog();
                var closed = new XtraMessageBoxClosedArgs(args) { Visible = !check.Checked, DialogResult = result };
                args.OnClosed(closed);
                return result;
            }
        }
    }

    /// <summary>The Windows Forms open-file dialog.</summary>
    public class XtraOpenFileDialog : Component
    {
        readonly OpenFileDialog m_Dialog = new OpenFileDialog();
        public XtraOpenFileDialog() { }
        public XtraOpenFileDialog(IContainer container) { container?.Add(this); }
        public string FileName { get => m_Dialog.FileName; set => m_Dialog.FileName = value; }
        public string[] FileNames => m_Dialog.FileNames;
        public string Filter { get => m_Dialog.Filter; set => m_Dialog.Filter = value; }
        public int FilterIndex { get => m_Dialog.FilterIndex; set => m_Dialog.FilterIndex = value; }
        public string Title { get => m_Dialog.Title; set => m_Dialog.Title = value; }
        public string InitialDirectory { get => m_Dialog.InitialDirectory; set => m_Dialog.InitialDirectory = value; }
        public string DefaultExt { get => m_Dialog.DefaultExt; set => m_Dialog.DefaultExt = value; }
        public bool Multiselect { get => m_Dialog.Multiselect; set => m_Dialog.Multiselect = value; }
        public bool RestoreDirectory { get => m_Dialog.RestoreDirectory; set => m_Dialog.RestoreDirectory = value; }
        public bool CheckFileExists { get => m_Dialog.CheckFileExists; set => m_Dialog.CheckFileExists = value; }
        public DialogResult ShowDialog() => m_Dialog.ShowDialog();
        public DialogResult ShowDialog(IWin32Window owner) => m_Dialog.ShowDialog(owner);
    }

    /// <summary>The Windows Forms save-file dialog.</summary>
    public class XtraSaveFileDialog : Component
    {
        readonly SaveFileDialog m_Dialog = new SaveFileDialog();
        public XtraSaveFileDialog() { }
        public XtraSaveFileDialog(IContainer container) { container?.Add(this); }
        public string FileName { get => m_Dialog.FileName; set => m_Dialog.FileName = value; }
        public string Filter { get => m_Dialog.Filter; set => m_Dialog.Filter = value; }
        public int FilterIndex { get => m_Dialog.FilterIndex; set => m_Dialog.FilterIndex = value; }
        public string Title { get => m_Dialog.Title; set => m_Dialog.Title = value; }
        public string InitialDirectory { get => m_Dialog.InitialDirectory; set => m_Dialog.InitialDirectory = value; }
        public string DefaultExt { get => m_Dialog.DefaultExt; set => m_Dialog.DefaultExt = value; }
        public bool AddExtension { get => m_Dialog.AddExtension; set => m_Dialog.AddExtension = value; }
        public bool OverwritePrompt { get => m_Dialog.OverwritePrompt; set => m_Dialog.OverwritePrompt = value; }
        public bool RestoreDirectory { get => m_Dialog.RestoreDirectory; set => m_Dialog.RestoreDirectory = value; }
        public DialogResult ShowDialog() => m_Dialog.ShowDialog();
        public DialogResult ShowDialog(IWin32Window owner) => m_Dialog.ShowDialog(owner);
    }

    /// <summary>The Windows Forms folder dialog.</summary>
    public class XtraFolderBrowserDialog : Component
    {
        readonly FolderBrowserDialog m_Dialog = new FolderBrowserDialog();
        public XtraFolderBrowserDialog() { }
        public XtraFolderBrowserDialog(IContainer container) { container?.Add(this); }
        public string SelectedPath { get => m_Dialog.SelectedPath; set => m_Dialog.SelectedPath = value; }
        public string Description { get => m_Dialog.Description; set => m_Dialog.Description = value; }
        public string Title { get => m_Dialog.Description; set => m_Dialog.Description = value; }
        public bool ShowNewFolderButton { get => m_Dialog.ShowNewFolderButton; set => m_Dialog.ShowNewFolderButton = value; }
        public DialogResult ShowDialog() => m_Dialog.ShowDialog();
        public DialogResult ShowDialog(IWin32Window owner) => m_Dialog.ShowDialog(owner);
    }
}
