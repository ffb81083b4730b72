using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Messenger.UserControls
{
    partial class UcInOutbound
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcInOutbound));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.treeListLog = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnImExport = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLog)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "http");
            this.imageList1.Images.SetKeyName(1, "mobile");
            this.imageList1.Images.SetKeyName(2, "directory");
            this.imageList1.Images.SetKeyName(3, "mail");
            this.imageList1.Images.SetKeyName(4, "DocumentHS.png");
            this.imageList1.Images.SetKeyName(5, "EntityDataModel_property_with_key_16x16.png");
            // 
            // treeListLog
            // 
            this.treeListLog.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnImExport,
            this.treeListColumnDate});
            this.treeListLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListLog.Location = new System.Drawing.Point(0, 0);
            this.treeListLog.Name = "treeListLog";
            this.treeListLog.SelectImageList = this.imageList1;
            this.treeListLog.Size = new System.Drawing.Size(787, 562);
            this.treeListLog.TabIndex = 1;
            // 
            // treeListColumnImExport
            // 
            this.treeListColumnImExport.Caption = "Im- / Export";
            this.treeListColumnImExport.FieldName = "ImExport";
            this.treeListColumnImExport.MinWidth = 55;
            this.treeListColumnImExport.Name = "treeListColumnImExport";
            this.treeListColumnImExport.Visible = true;
            this.treeListColumnImExport.VisibleIndex = 0;
            // 
            // treeListColumnDate
            // 
            this.treeListColumnDate.Caption = "Datum";
            this.treeListColumnDate.FieldName = "Datum";
            this.treeListColumnDate.Name = "treeListColumnDate";
            this.treeListColumnDate.Visible = true;
            this.treeListColumnDate.VisibleIndex = 1;
            // 
            // UCInOutbound
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeListLog);
            this.Name = "UCInOutbound";
            this.Size = new System.Drawing.Size(787, 562);
            ((System.ComponentModel.ISupportInitialize)(this.treeListLog)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Random _randLabfid = new Random();
        private System.Random _randDate = new Random();
        private DevExpress.XtraTreeList.TreeList treeListLog;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnImExport;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnDate;
        private System.Collections.Hashtable _htInbound = new System.Collections.Hashtable();
        private System.Collections.Hashtable _htOutbound = new System.Collections.Hashtable();
    }
}
