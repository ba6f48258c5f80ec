using DevExpress.Utils;
using DevExpress.XtraEditors;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService;
using i_Designer.Service.LanguageSwitchService.Models.General;
using System;
using System.Windows.Forms;

namespace i_Designer
{
    public partial class FmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Shows a Yes/No box with a "do not show again" checkbox whose state persists per user
        /// under registryKey. setFlag receives the negation of the box's Visible state, so true
        /// means the user chose to suppress it; getFlag is never read here.
        /// </summary>
        private DialogResult ShowYesNoMsgWithDontShowAgain(
            string registryKey, Func<bool> getFlag, Action<bool> setFlag,
            string caption, string message)
        {
            var xm = new XtraMessageBoxArgs
            {
                Caption = caption,
                Text = message,
                Buttons = new[] { DialogResult.Yes, DialogResult.No },
                Icon = Resources.info,

                // Nên: thêm ô “Do not show again” ngay trên dialog để user chọn khi đóng
                DoNotShowAgainCheckBoxVisible = true,
                DoNotShowAgainCheckBoxText = m_LocalMessage_Model.MessageInfo_77,

                // Đặt RegistryKey -> tự động Save/Restore BẰNG Registry (per-user, HKCU)
                RegistryKey = registryKey
            };

            // Trước khi show: nạp giá trị đã lưu
            xm.Load += (s, e) =>
            {
                // Restore before mapping, so Visible reflects the saved choice rather than the
                // default.
                e.RestoreFromRegistry();                  // lấy lại dữ liệu đã lưu
                setFlag(!e.Visible);                      // ánh xạ checkbox -> flag của bạn
            };

            // Sau khi đóng: lưu lại vào Registry
            xm.Closed += (s, e) =>
            {
                // Save first, then report the final state so the caller matches what was
                // persisted.
                e.SaveToRegistry();                       // lưu DoNotShowAgain + các UI đã thiết lập theo RegistryKey
                setFlag(!e.Visible);
            };

            return XtraMessageBox.Show(xm);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer added no components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
