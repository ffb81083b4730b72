namespace LdtUserControls
{
	partial class UCLdtFileSelect
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
            this.groupBoxFileSelect = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelFileSelect = new System.Windows.Forms.TableLayoutPanel();
            this.buttonFileSelect = new System.Windows.Forms.Button();
            this.textBoxFilePath = new System.Windows.Forms.TextBox();
            this.openFileDialogLdt = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxFileSelect.SuspendLayout();
            this.tableLayoutPanelFileSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFileSelect
            // 
            this.groupBoxFileSelect.AutoSize = true;
            this.groupBoxFileSelect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxFileSelect.Controls.Add(this.tableLayoutPanelFileSelect);
            this.groupBoxFileSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFileSelect.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFileSelect.Name = "groupBoxFileSelect";
            this.groupBoxFileSelect.Size = new System.Drawing.Size(841, 47);
            this.groupBoxFileSelect.TabIndex = 1;
            this.groupBoxFileSelect.TabStop = false;
            this.groupBoxFileSelect.Text = "LDT-Datei";
            // 
            // tableLayoutPanelFileSelect
            // 
            this.tableLayoutPanelFileSelect.AutoSize = true;
            this.tableLayoutPanelFileSelect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelFileSelect.ColumnCount = 2;
            this.tableLayoutPanelFileSelect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFileSelect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFileSelect.Controls.Add(this.buttonFileSelect, 1, 0);
            this.tableLayoutPanelFileSelect.Controls.Add(this.textBoxFilePath, 0, 0);
            this.tableLayoutPanelFileSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelFileSelect.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelFileSelect.Name = "tableLayoutPanelFileSelect";
            this.tableLayoutPanelFileSelect.RowCount = 1;
            this.tableLayoutPanelFileSelect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFileSelect.Size = new System.Drawing.Size(835, 28);
            this.tableLayoutPanelFileSelect.TabIndex = 2;
            // 
            // buttonFileSelect
            // 
            this.buttonFileSelect.AutoSize = true;
            this.buttonFileSelect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonFileSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonFileSelect.Location = new System.Drawing.Point(806, 2);
            this.buttonFileSelect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.buttonFileSelect.Name = "buttonFileSelect";
            this.buttonFileSelect.Size = new System.Drawing.Size(26, 23);
            this.buttonFileSelect.TabIndex = 0;
            this.buttonFileSelect.Text = "...";
            this.buttonFileSelect.UseVisualStyleBackColor = true;
            this.buttonFileSelect.Click += new System.EventHandler(this.buttonFileSelect_Click);
            // 
            // textBoxFilePath
            // 
            this.textBoxFilePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFilePath.Location = new System.Drawing.Point(3, 3);
            this.textBoxFilePath.Name = "textBoxFilePath";
            this.textBoxFilePath.ReadOnly = true;
            this.textBoxFilePath.Size = new System.Drawing.Size(797, 20);
            this.textBoxFilePath.TabIndex = 1;
            this.textBoxFilePath.TabStop = false;
            // 
            // openFileDialogLdt
            // 
            this.openFileDialogLdt.Filter = "LDT-Dateien|*.ldt;*.LDT|Alle Dateien|*.*";
            // 
            // UCLdtFileSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBoxFileSelect);
            this.Name = "UCLdtFileSelect";
            this.Size = new System.Drawing.Size(841, 47);
            this.groupBoxFileSelect.ResumeLayout(false);
            this.groupBoxFileSelect.PerformLayout();
            this.tableLayoutPanelFileSelect.ResumeLayout(false);
            this.tableLayoutPanelFileSelect.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
        private System.Windows.Forms.GroupBox groupBoxFileSelect;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFileSelect;
        private System.Windows.Forms.Button buttonFileSelect;
        private System.Windows.Forms.TextBox textBoxFilePath;
        private System.Windows.Forms.OpenFileDialog openFileDialogLdt;
	}
}
