/*
 * A small wait dialog with a bold caption above a description that fills the rest. Both setters
 * only replace label text, so they work only after the constructor has created the labels.
 */
using DevExpress.XtraEditors;

namespace i_Designer.Service.OtherService.ViewModels
{
    /// <summary>
    /// 等待視窗：工作進行中時由 SplashScreenManager 顯示，標題與說明由呼叫端設定
    /// </summary>
    public partial class WaitForm : XtraForm
    {
        public WaitForm()
        {
            InitializeComponent();
        }

        public void SetCaption(string caption)
        {
            lbl_Caption.Text = caption;
        }

        public void SetDescription(string description)
        {
            lbl_Description.Text = description;
        }
    }
}
