/*
 * Lays out the coupler settings panel: a borderless layout control fills the panel and hosts one
 * grid, whose view shows the Item and Value fields, groups rows by the hidden Group field sorted
 * ascending, and hides headers, filtering, sorting and the column menu. Loading the panel runs
 * CouplerPlus_Load, which hooks the grid's editing and styling events.
 */
using DevExpress.XtraLayout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.TagInfoService.Models;
using i_Designer.ENUMS;
using i_Designer.ENUMS.Module;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using Fentavex.idesigner.Models.Modules;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    internal partial class Coupler_Plus : XtraUserControl, IModuleCompareControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        /// <summary>
        /// Bound to Group and sorted ascending, so rows whose Group starts with "1-" form a group
        /// shown before the "2-" and "3-" groups.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colSpecificationsType;
        private DevExpress.XtraGrid.Columns.GridColumn colItem;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemIndex;
        /// <summary>
        /// Public, and also handed out through IModuleCompareControl.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView ModuleProductInfoGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colchIndex;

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
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ModuleProductInfoGrid = new DevExpress.XtraGrid.GridControl();
            this.ModuleProductInfoGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpecificationsType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.colchIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.ModuleProductInfoGrid);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(2);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(582, 363);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ModuleProductInfoGrid
            // 
            this.ModuleProductInfoGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ModuleProductInfoGrid.Location = new System.Drawing.Point(0, 0);
            this.ModuleProductInfoGrid.MainView = this.ModuleProductInfoGridView;
            this.ModuleProductInfoGrid.Margin = new System.Windows.Forms.Padding(0);
            this.ModuleProductInfoGrid.Name = "ModuleProductInfoGrid";
            this.ModuleProductInfoGrid.Size = new System.Drawing.Size(582, 363);
            this.ModuleProductInfoGrid.TabIndex = 11;
            this.ModuleProductInfoGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ModuleProductInfoGridView});
            // 
            // ModuleProductInfoGridView
            // 
            this.ModuleProductInfoGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colSpecificationsType,
            this.colItem,
            this.colItemIndex,
            this.colchIndex});
            this.ModuleProductInfoGridView.DetailHeight = 391;
            this.ModuleProductInfoGridView.GridControl = this.ModuleProductInfoGrid;
            this.ModuleProductInfoGridView.GroupCount = 1;
            this.ModuleProductInfoGridView.GroupFormat = "[#image]{1} {2}";
            this.ModuleProductInfoGridView.Name = "ModuleProductInfoGridView";
            this.ModuleProductInfoGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.ModuleProductInfoGridView.OptionsCustomization.AllowFilter = false;
            this.ModuleProductInfoGridView.OptionsCustomization.AllowSort = false;
            this.ModuleProductInfoGridView.OptionsMenu.EnableColumnMenu = false;
            this.ModuleProductInfoGridView.OptionsView.ShowColumnHeaders = false;
            this.ModuleProductInfoGridView.OptionsView.ShowGroupPanel = false;
            this.ModuleProductInfoGridView.OptionsView.ShowIndicator = false;
            this.ModuleProductInfoGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colID, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "Group";
            this.colID.MinWidth = 22;
            this.colID.Name = "colID";
            this.colID.OptionsColumn.AllowEdit = false;
            this.colID.OptionsColumn.ReadOnly = true;
            this.colID.Width = 84;
            // 
            // colSpecificationsType
            // 
            this.colSpecificationsType.Caption = "SpecificationsType";
            this.colSpecificationsType.FieldName = "Item";
            this.colSpecificationsType.MinWidth = 22;
            this.colSpecificationsType.Name = "colSpecificationsType";
            this.colSpecificationsType.OptionsColumn.AllowEdit = false;
            this.colSpecificationsType.OptionsColumn.ReadOnly = true;
            this.colSpecificationsType.Visible = true;
            this.colSpecificationsType.VisibleIndex = 0;
            this.colSpecificationsType.Width = 260;
            // 
            // colItem
            // 
            this.colItem.Caption = "colItem";
            this.colItem.FieldName = "Value";
            this.colItem.MinWidth = 22;
            this.colItem.Name = "colItem";
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 1;
            this.colItem.Width = 320;
            // 
            // colItemIndex
            // 
            this.colItemIndex.Caption = "gridColumn1";
            this.colItemIndex.FieldName = "Index";
            this.colItemIndex.MinWidth = 22;
            this.colItemIndex.Name = "colItemIndex";
            this.colItemIndex.OptionsColumn.AllowEdit = false;
            this.colItemIndex.OptionsColumn.ReadOnly = true;
            this.colItemIndex.Width = 56;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(582, 363);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ModuleProductInfoGrid;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(582, 363);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // colchIndex
            // 
            this.colchIndex.Caption = "gridColumn1";
            this.colchIndex.MinWidth = 25;
            this.colchIndex.Name = "colchIndex";
            this.colchIndex.Width = 60;
            // 
            // Coupler_Plus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Coupler_Plus";
            this.Size = new System.Drawing.Size(582, 363);
            this.Load += new System.EventHandler(this.CouplerPlus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
