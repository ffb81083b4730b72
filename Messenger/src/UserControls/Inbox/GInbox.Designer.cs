namespace Messenger.UserControls.Inbox
{
    partial class GInbox
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GInbox));
            DevExpress.XtraGrid.GridFormatRule gridFormatRule1 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue1 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            DevExpress.XtraGrid.GridFormatRule gridFormatRule2 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue2 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            this.gridColumnIsPato = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Priority = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnImageReaded = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.gridControlInbox = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Subject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSender = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnImgAttachments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.gridColumnImgPriority = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.markierteNachrichtenSpeichernUnterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markierteNachrichtLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm1), true, true, typeof(System.Windows.Forms.UserControl));
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemPictureEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gridControlInbox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemPictureEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemHyperLinkEdit1).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridColumnIsPato
            // 
            this.gridColumnIsPato.Caption = "gridColumnIsPato";
            this.gridColumnIsPato.FieldName = "IsPato";
            this.gridColumnIsPato.Name = "gridColumnIsPato";
            this.gridColumnIsPato.OptionsColumn.AllowShowHide = false;
            // 
            // Priority
            // 
            this.Priority.AppearanceCell.Options.UseTextOptions = true;
            this.Priority.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Priority.Caption = "priority";
            this.Priority.FieldName = "Priority";
            this.Priority.MaxWidth = 120;
            this.Priority.Name = "Priority";
            this.Priority.OptionsColumn.AllowEdit = false;
            this.Priority.OptionsColumn.AllowShowHide = false;
            this.Priority.OptionsColumn.ShowCaption = false;
            this.Priority.Width = 20;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Readed";
            this.gridColumn2.FieldName = "Readed";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowShowHide = false;
            // 
            // gridColumnImageReaded
            // 
            this.gridColumnImageReaded.AppearanceCell.Options.UseImage = true;
            this.gridColumnImageReaded.Caption = " ";
            this.gridColumnImageReaded.ColumnEdit = this.repositoryItemPictureEdit1;
            this.gridColumnImageReaded.FieldName = "Image";
            this.gridColumnImageReaded.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("gridColumnImageReaded.ImageOptions.Image");
            this.gridColumnImageReaded.MaxWidth = 30;
            this.gridColumnImageReaded.MinWidth = 30;
            this.gridColumnImageReaded.Name = "gridColumnImageReaded";
            this.gridColumnImageReaded.OptionsColumn.AllowShowHide = false;
            this.gridColumnImageReaded.OptionsColumn.ShowCaption = false;
            this.gridColumnImageReaded.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumnImageReaded.Visible = true;
            this.gridColumnImageReaded.VisibleIndex = 1;
            this.gridColumnImageReaded.Width = 30;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.PictureAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Thistle;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList2.ImageStream");
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "mail.jpg");
            this.imageList2.Images.SetKeyName(1, "prio_high.png");
            // 
            // gridControlInbox
            // 
            this.gridControlInbox.AllowRestoreSelectionAndFocusedRow = DevExpress.Utils.DefaultBoolean.True;
            this.gridControlInbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlInbox.Location = new System.Drawing.Point(0, 0);
            this.gridControlInbox.MainView = this.gridView1;
            this.gridControlInbox.Name = "gridControlInbox";
            this.gridControlInbox.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1,
            this.repositoryItemPictureEdit2,
            this.repositoryItemHyperLinkEdit1});
            this.gridControlInbox.Size = new System.Drawing.Size(563, 439);
            this.gridControlInbox.TabIndex = 1;
            this.gridControlInbox.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControlInbox.DoubleClick += new System.EventHandler(this.gridControlInbox_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.Priority,
            this.FileName,
            this.Subject,
            this.gcSender,
            this.gridColumnImageReaded,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumnImgAttachments,
            this.gridColumnImgPriority,
            this.gridColumnIsPato,
            this.gridColumn4,
            this.gridColumn5});
            this.gridView1.CustomizationFormBounds = new System.Drawing.Rectangle(940, 552, 216, 178);
            gridFormatRule1.Column = this.gridColumnIsPato;
            gridFormatRule1.Name = "Format0";
            formatConditionRuleValue1.Appearance.BackColor = System.Drawing.Color.White;
            formatConditionRuleValue1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            formatConditionRuleValue1.Appearance.ForeColor = System.Drawing.Color.Red;
            formatConditionRuleValue1.Appearance.Options.UseBackColor = true;
            formatConditionRuleValue1.Appearance.Options.UseForeColor = true;
            formatConditionRuleValue1.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue1.Value1 = true;
            gridFormatRule1.Rule = formatConditionRuleValue1;
            gridFormatRule2.Column = this.Priority;
            gridFormatRule2.Name = "Format1";
            formatConditionRuleValue2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            formatConditionRuleValue2.Appearance.ForeColor = System.Drawing.Color.Red;
            formatConditionRuleValue2.Appearance.Options.UseForeColor = true;
            formatConditionRuleValue2.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue2.Value1 = "N";
            gridFormatRule2.Rule = formatConditionRuleValue2;
            this.gridView1.FormatRules.Add(gridFormatRule1);
            this.gridView1.FormatRules.Add(gridFormatRule2);
            this.gridView1.GridControl = this.gridControlInbox;
            this.gridView1.GroupCount = 1;
            this.gridView1.GroupFormat = "[#image]{1} {2}";
            this.gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "Name", null, "({0} items)")});
            this.gridView1.Images = this.imageList2;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridView1.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
            this.gridView1.OptionsView.RowAutoHeight = true;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupedColumns = true;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn1, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView1_RowCellClick);
            this.gridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridView1_CustomDrawGroupRow);
            this.gridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.GridView1_PopupMenuShowing);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
            this.gridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseUp);
            this.gridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseMove);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "indate";
            this.gridColumn1.DisplayFormat.FormatString = "dd.MM.yyyy, HH:mm:ss";
            this.gridColumn1.FieldName = "InDate";
            this.gridColumn1.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.gridColumn1.GroupFormat.FormatString = "d";
            this.gridColumn1.GroupFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn1.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DateRange;
            this.gridColumn1.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("gridColumn1.ImageOptions.Image");
            this.gridColumn1.MaxWidth = 20;
            this.gridColumn1.MinWidth = 120;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowShowHide = false;
            this.gridColumn1.ToolTip = "Come in";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 4;
            this.gridColumn1.Width = 120;
            // 
            // FileName
            // 
            this.FileName.Caption = "filename";
            this.FileName.FieldName = "FileName";
            this.FileName.Name = "FileName";
            this.FileName.OptionsColumn.AllowEdit = false;
            this.FileName.OptionsColumn.AllowShowHide = false;
            this.FileName.Width = 139;
            // 
            // Subject
            // 
            this.Subject.Caption = "subject";
            this.Subject.FieldName = "Subject";
            this.Subject.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.Subject.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("Subject.ImageOptions.Image");
            this.Subject.Name = "Subject";
            this.Subject.OptionsColumn.AllowEdit = false;
            this.Subject.OptionsColumn.AllowShowHide = false;
            this.Subject.Visible = true;
            this.Subject.VisibleIndex = 5;
            this.Subject.Width = 215;
            // 
            // gcSender
            // 
            this.gcSender.Caption = "sender";
            this.gcSender.FieldName = "Sender";
            this.gcSender.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.gcSender.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("gcSender.ImageOptions.Image");
            this.gcSender.Name = "gcSender";
            this.gcSender.OptionsColumn.AllowShowHide = false;
            this.gcSender.Visible = true;
            this.gcSender.VisibleIndex = 6;
            this.gcSender.Width = 82;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Attachments";
            this.gridColumn3.FieldName = "Attachments";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowShowHide = false;
            // 
            // gridColumnImgAttachments
            // 
            this.gridColumnImgAttachments.AppearanceCell.Options.UseImage = true;
            this.gridColumnImgAttachments.ColumnEdit = this.repositoryItemPictureEdit2;
            this.gridColumnImgAttachments.FieldName = "ImgAttachment";
            this.gridColumnImgAttachments.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("gridColumnImgAttachments.ImageOptions.Image");
            this.gridColumnImgAttachments.MaxWidth = 30;
            this.gridColumnImgAttachments.MinWidth = 30;
            this.gridColumnImgAttachments.Name = "gridColumnImgAttachments";
            this.gridColumnImgAttachments.OptionsColumn.AllowShowHide = false;
            this.gridColumnImgAttachments.OptionsColumn.ShowCaption = false;
            this.gridColumnImgAttachments.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumnImgAttachments.Visible = true;
            this.gridColumnImgAttachments.VisibleIndex = 2;
            this.gridColumnImgAttachments.Width = 30;
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            // 
            // gridColumnImgPriority
            // 
            this.gridColumnImgPriority.Caption = "gridColumn4";
            this.gridColumnImgPriority.ColumnEdit = this.repositoryItemPictureEdit1;
            this.gridColumnImgPriority.FieldName = "ImgPriority";
            this.gridColumnImgPriority.ImageOptions.ImageIndex = 1;
            this.gridColumnImgPriority.MaxWidth = 30;
            this.gridColumnImgPriority.MinWidth = 30;
            this.gridColumnImgPriority.Name = "gridColumnImgPriority";
            this.gridColumnImgPriority.OptionsColumn.AllowShowHide = false;
            this.gridColumnImgPriority.OptionsColumn.ShowCaption = false;
            this.gridColumnImgPriority.Visible = true;
            this.gridColumnImgPriority.VisibleIndex = 0;
            this.gridColumnImgPriority.Width = 30;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Befundanzeige";
            this.gridColumn4.ColumnEdit = this.repositoryItemPictureEdit1;
            this.gridColumn4.FieldName = "ImgBridaniaLink";
            this.gridColumn4.MaxWidth = 30;
            this.gridColumn4.MinWidth = 30;
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.ShowCaption = false;
            this.gridColumn4.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 30;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Import";
            this.gridColumn5.FieldName = "InboundName";
            this.gridColumn5.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("gridColumn5.ImageOptions.Image");
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 7;
            this.gridColumn5.Width = 23;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            this.repositoryItemHyperLinkEdit1.SingleClick = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.markierteNachrichtenSpeichernUnterToolStripMenuItem,
            this.markierteNachrichtLöschenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(278, 48);
            // 
            // markierteNachrichtenSpeichernUnterToolStripMenuItem
            // 
            this.markierteNachrichtenSpeichernUnterToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("markierteNachrichtenSpeichernUnterToolStripMenuItem.Image");
            this.markierteNachrichtenSpeichernUnterToolStripMenuItem.Name = "markierteNachrichtenSpeichernUnterToolStripMenuItem";
            this.markierteNachrichtenSpeichernUnterToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.markierteNachrichtenSpeichernUnterToolStripMenuItem.Text = "markierte Nachrichten speichern unter";
            this.markierteNachrichtenSpeichernUnterToolStripMenuItem.Click += new System.EventHandler(this.markierteNachrichtenSpeichernUnterToolStripMenuItem_Click);
            // 
            // markierteNachrichtLöschenToolStripMenuItem
            // 
            this.markierteNachrichtLöschenToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("markierteNachrichtLöschenToolStripMenuItem.Image");
            this.markierteNachrichtLöschenToolStripMenuItem.Name = "markierteNachrichtLöschenToolStripMenuItem";
            this.markierteNachrichtLöschenToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.markierteNachrichtLöschenToolStripMenuItem.Text = "markierte Nachricht löschen";
            this.markierteNachrichtLöschenToolStripMenuItem.Click += new System.EventHandler(this.markierteNachrichtLoeschenToolStripMenuItem_Click);
            // 
            // GInbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlInbox);
            this.Name = "GInbox";
            this.Size = new System.Drawing.Size(563, 439);
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemPictureEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gridControlInbox).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemPictureEdit2).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemHyperLinkEdit1).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn Priority;
        private DevExpress.XtraGrid.Columns.GridColumn FileName;
        private DevExpress.XtraGrid.Columns.GridColumn Subject;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnImageReaded;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnImgAttachments;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnImgPriority;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIsPato;
        private DevExpress.XtraGrid.Columns.GridColumn gcSender;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem markierteNachrichtLöschenToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private System.Windows.Forms.ToolStripMenuItem markierteNachrichtenSpeichernUnterToolStripMenuItem;
        private DevExpress.XtraGrid.GridControl gridControlInbox;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
    }
}
