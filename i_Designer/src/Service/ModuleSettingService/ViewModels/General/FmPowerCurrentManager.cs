/*
 * Edits the field-side current of one module through a single spin editor. The caller passes in
 * the module with IniModuleCurrentList and can set captions with IniLanguage before showing the
 * form. Load then copies the module's OutputFieldCurrent into the editor. The Validating handler
 * pulls out-of-range entries back to the editor's limits, and InitializeComponent sets MaxValue to
 * 8000. Apply parses the editor text back into the module and closes with DialogResult.OK.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.General
{
    public class FmPowerCurrentManager : XtraForm
    {
        #region 變數

        /// <summary>
        /// Load reads this and Apply writes it. It stays null until IniModuleCurrentList runs, so
        /// that call must come before the form is shown.
        /// </summary>
        private Models.IBusChild _busChild;
    
        /// <summary>
        /// 本身語系
        /// </summary>
        private LanguageSwitchService.Models.General.FormPowerCurrentManager_Model tempLangModel;

        #endregion 變數

        public FmPowerCurrentManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once, when the form is first shown, so changes made to the module afterwards do not
        /// reach the editor.
        /// </summary>
        private void fmMSeriesOnlineCommInfo_Load(object sender, EventArgs e)
        {
            spinEdit1.Text = _busChild.OutputFieldCurrent.ToString();
        }
        
        #region 帶入模組資訊

        public void IniModuleCurrentList(Models.IBusChild busChild)
        {
            _busChild = busChild;
        }

        #endregion 帶入模組資訊
        
        #region 切換語系

        public void IniLanguage(ENUMS.LanguageSwitch.Language_ENUM ENUMlanguage)
        {
            // Replaces the title, label, field caption and button text with the model's strings
            // for the chosen language.
            tempLangModel = new LanguageSwitchService.ViewModels.General.FormPowerCurrentManager_Info()
                .DoLanguage(ENUMlanguage) as
                    LanguageSwitchService.Models.General.FormPowerCurrentManager_Model;

            Text = tempLangModel.FormText;
            labelControl1.Text = tempLangModel.Label1;
            layoutControlItem4.Text = tempLangModel.Current;
            btn_SaveSettings.Text = tempLangModel.Apply;
        }

        #endregion 切換語系

        private void btn_SaveSettings_Click(object sender, EventArgs e)
        {
            // Writes the editor text as it stands. Clicking the button moves focus off the editor
            // first, so Validating has already clamped the value.
            _busChild.OutputFieldCurrent = decimal.Parse(spinEdit1.Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void layoutControl1_MouseDown(object sender, MouseEventArgs e)
        {
            // Giving focus to the label makes the spin editor lose focus, which raises its
            // Validating and clamps the entry.
            ActiveControl = labelControl1;
        }

        private void spinEdit1_Validating(object sender, CancelEventArgs e)
        {
           if(!(sender is SpinEdit spinEdit1))
               return;
           
           // Text that does not parse leaves the editor unchanged.
           if (!decimal.TryParse(spinEdit1.Text, out decimal value))
               return;

           // For example, 9000 becomes 8000, and a value below MinValue becomes MinValue. e.Cancel
           // stays false, so focus may still leave the editor.
           if (value > spinEdit1.Properties.MaxValue)
           {
               spinEdit1.EditValue = spinEdit1.Properties.MaxValue;
               e.Cancel = false;
           }
           else if (value < spinEdit1.Properties.MinValue)
           {
               spinEdit1.EditValue = spinEdit1.Properties.MinValue;
               e.Cancel = false;
           }
        }

        #region Designer

        private IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private LabelControl labelControl1;
        private SimpleButton btn_SaveSettings;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private SpinEdit spinEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            labelControl1 = new LabelControl();
            btn_SaveSettings = new SimpleButton();
            spinEdit1 = new SpinEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)spinEdit1.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)layoutControlItem3).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)layoutControlItem4).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(labelControl1);
            layoutControl1.Controls.Add(btn_SaveSettings);
            layoutControl1.Controls.Add(spinEdit1);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(440, 0, 812, 500);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(380, 152);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            layoutControl1.MouseDown += new MouseEventHandler(layoutControl1_MouseDown);
            // 
            // labelControl1
            // 
            labelControl1.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelControl1.Location = new System.Drawing.Point(12, 12);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(356, 38);
            labelControl1.StyleController = layoutControl1;
            labelControl1.TabIndex = 6;
            labelControl1.Text = "請設定當下環境使用電源供應器可提供現場(24V)電流(耦合器可承受最大現場電流為8000mA)";
            // 
            // btn_SaveSettings
            // 
            btn_SaveSettings.Location = new System.Drawing.Point(12, 113);
            btn_SaveSettings.Name = "btn_SaveSettings";
            btn_SaveSettings.Size = new System.Drawing.Size(356, 27);
            btn_SaveSettings.StyleController = layoutControl1;
            btn_SaveSettings.TabIndex = 4;
            btn_SaveSettings.Text = "套用";
            btn_SaveSettings.Click += new EventHandler(btn_SaveSettings_Click);
            // 
            // spinEdit1
            // 
            spinEdit1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEdit1.Location = new System.Drawing.Point(92, 54);
            spinEdit1.Name = "spinEdit1";
            spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spinEdit1.Properties.IsFloatValue = false;
            spinEdit1.Properties.MaskSettings.Set("mask", "N00");
            spinEdit1.Properties.MaxValue = new decimal(new int[] { 8000, 0, 0, 0 });
            spinEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            spinEdit1.Properties.ValidateOnEnterKey = true;
            spinEdit1.Size = new System.Drawing.Size(276, 26);
            spinEdit1.StyleController = layoutControl1;
            spinEdit1.TabIndex = 7;
            spinEdit1.Validating += new CancelEventHandler(spinEdit1_Validating);
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                layoutControlItem3,
                emptySpaceItem1,
                layoutControlItem1,
                layoutControlItem4});
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(380, 152);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = labelControl1;
            layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(360, 42);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 72);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(360, 29);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = btn_SaveSettings;
            layoutControlItem1.Location = new System.Drawing.Point(0, 101);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(360, 31);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = spinEdit1;
            layoutControlItem4.Location = new System.Drawing.Point(0, 42);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(360, 30);
            layoutControlItem4.Text = "電流 (mA)";
            layoutControlItem4.TextSize = new System.Drawing.Size(68, 19);
            // 
            // FmPowerCurrentManager
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(380, 152);
            Controls.Add(layoutControl1);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            IconOptions.Image = i_Designer.Properties.Resources.Favicon_2;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FmPowerCurrentManager";
            Text = "電源設定";
            Load += new EventHandler(fmMSeriesOnlineCommInfo_Load);
            ((ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)spinEdit1.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)layoutControlItem3).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)layoutControlItem4).EndInit();
            ResumeLayout(false);
        }

        #endregion Designer
    }
}
