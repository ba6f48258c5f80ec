namespace i_Designer.ViewModels.OnlineDebugger
{
    partial class FmOnlineDebug
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl_ModuleSelect = new DevExpress.XtraEditors.LabelControl();
            this.cbx_ModuleSelect = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gridTags = new DevExpress.XtraGrid.GridControl();
            this.gridTagsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInputWord = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutputWord = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lbl_Status = new DevExpress.XtraEditors.LabelControl();
            this.timer_Read = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cbx_ModuleSelect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTags)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTagsView)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_ModuleSelect
            // 
            this.lbl_ModuleSelect.Location = new System.Drawing.Point(12, 18);
            this.lbl_ModuleSelect.Name = "lbl_ModuleSelect";
            this.lbl_ModuleSelect.Size = new System.Drawing.Size(180, 19);
            // 
            // cbx_ModuleSelect
            // 
            this.cbx_ModuleSelect.Location = new System.Drawing.Point(200, 14);
            this.cbx_ModuleSelect.Name = "cbx_ModuleSelect";
            this.cbx_ModuleSelect.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbx_ModuleSelect.Size = new System.Drawing.Size(388, 26);
            this.cbx_ModuleSelect.SelectedIndexChanged += new System.EventHandler(this.cbx_ModuleSelect_SelectedIndexChanged);
            // 
            // gridTags
            // 
            this.gridTags.Location = new System.Drawing.Point(12, 52);
            this.gridTags.MainView = this.gridTagsView;
            this.gridTags.Name = "gridTags";
            this.gridTags.Size = new System.Drawing.Size(576, 380);
            this.gridTags.ViewCollection.Add(this.gridTagsView);
            // 
            // gridTagsView
            // 
            this.gridTagsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colInputWord,
            this.colOutputWord,
            this.colValue});
            this.gridTagsView.GridControl = this.gridTags;
            this.gridTagsView.Name = "gridTagsView";
            this.gridTagsView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridTagsView_ShowingEditor);
            this.gridTagsView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridTagsView_CellValueChanged);
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // colInputWord
            // 
            this.colInputWord.FieldName = "InputWord";
            this.colInputWord.Name = "colInputWord";
            this.colInputWord.OptionsColumn.AllowEdit = false;
            this.colInputWord.Visible = true;
            this.colInputWord.VisibleIndex = 1;
            // 
            // colOutputWord
            // 
            this.colOutputWord.FieldName = "OutputWord";
            this.colOutputWord.Name = "colOutputWord";
            this.colOutputWord.OptionsColumn.AllowEdit = false;
            this.colOutputWord.Visible = true;
            this.colOutputWord.VisibleIndex = 2;
            // 
            // colValue
            // 
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 3;
            // 
            // lbl_Status
            // 
            this.lbl_Status.Location = new System.Drawing.Point(12, 442);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new System.Drawing.Size(576, 19);
            // 
            // timer_Read
            // 
            this.timer_Read.Interval = 500;
            this.timer_Read.Tick += new System.EventHandler(this.timer_Read_Tick);
            // 
            // FmOnlineDebug
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 472);
            this.Controls.Add(this.lbl_ModuleSelect);
            this.Controls.Add(this.cbx_ModuleSelect);
            this.Controls.Add(this.gridTags);
            this.Controls.Add(this.lbl_Status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.Image = global::i_Designer.Properties.Resources.Favicon_2;
            this.MaximizeBox = false;
            this.Name = "FmOnlineDebug";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FmOnlineDebug_FormClosing);
            this.Load += new System.EventHandler(this.FmOnlineDebug_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cbx_ModuleSelect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTags)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTagsView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lbl_ModuleSelect;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_ModuleSelect;
        private DevExpress.XtraGrid.GridControl gridTags;
        private DevExpress.XtraGrid.Views.Grid.GridView gridTagsView;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colInputWord;
        private DevExpress.XtraGrid.Columns.GridColumn colOutputWord;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraEditors.LabelControl lbl_Status;
        private System.Windows.Forms.Timer timer_Read;
    }
}
