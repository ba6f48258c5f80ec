namespace i_Designer.Service.OtherService.ViewModels
{
    partial class WaitForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbl_Caption = new DevExpress.XtraEditors.LabelControl();
            this.lbl_Description = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // lbl_Caption
            // 
            this.lbl_Caption.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_Caption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 10F, System.Drawing.FontStyle.Bold);
            this.lbl_Caption.Name = "lbl_Caption";
            this.lbl_Caption.Size = new System.Drawing.Size(260, 30);
            this.lbl_Caption.Text = "Please Wait";
            // 
            // lbl_Description
            // 
            this.lbl_Description.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Description.Name = "lbl_Description";
            this.lbl_Description.Text = "Loading ...";
            // 
            // WaitForm
            // 
            this.ClientSize = new System.Drawing.Size(260, 80);
            this.Controls.Add(this.lbl_Description);
            this.Controls.Add(this.lbl_Caption);
            this.Name = "WaitForm";
            this.Text = "WaitForm";
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl lbl_Caption;
        private DevExpress.XtraEditors.LabelControl lbl_Description;
    }
}
