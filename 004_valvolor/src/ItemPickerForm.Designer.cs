internal sealed partial class ItemPickerForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemPickerForm));
        this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
        this.OkButton = new System.Windows.Forms.ToolStripButton();
        this.CancelToolButton = new System.Windows.Forms.ToolStripButton();
        this.InnerPanel = new System.Windows.Forms.Panel();
        this.ItemGrid = new System.Windows.Forms.DataGridView();
        this.TitlePanel = new System.Windows.Forms.Panel();
        this.Headline = new System.Windows.Forms.Label();
        this.TitleIcon = new System.Windows.Forms.PictureBox();
        this.FooterPanel = new System.Windows.Forms.Panel();
        this.AllRowsCheck = new System.Windows.Forms.CheckBox();
        this.TitelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.DatumColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.OrtsnameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ToolStrip1.SuspendLayout();
        this.InnerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ItemGrid)).BeginInit();
        this.TitlePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.TitleIcon)).BeginInit();
        this.FooterPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // ToolStrip1
        // 
        this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.OkButton,
        this.CancelToolButton});
        this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
        this.ToolStrip1.Name = "ToolStrip1";
        this.ToolStrip1.Size = new System.Drawing.Size(784, 25);
        this.ToolStrip1.TabIndex = 2;
        this.ToolStrip1.Text = "ToolStrip1";
        // 
        // OkButton
        // 
        this.OkButton.Image = ((System.Drawing.Image)(resources.GetObject("OkButton.Image")));
        this.OkButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.OkButton.Name = "OkButton";
        this.OkButton.Size = new System.Drawing.Size(43, 22);
        this.OkButton.Text = "&OK";
        this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
        // 
        // CancelToolButton
        // 
        this.CancelToolButton.Image = ((System.Drawing.Image)(resources.GetObject("CancelButton.Image")));
        this.CancelToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.CancelToolButton.Name = "CancelButton";
        this.CancelToolButton.Size = new System.Drawing.Size(62, 22);
        this.CancelToolButton.Text = "Cancel";
        this.CancelToolButton.Click += new System.EventHandler(this.CancelButton_Click);
        // 
        // InnerPanel
        // 
        this.InnerPanel.Controls.Add(this.ItemGrid);
        this.InnerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.InnerPanel.Location = new System.Drawing.Point(0, 55);
        this.InnerPanel.Name = "InnerPanel";
        this.InnerPanel.Size = new System.Drawing.Size(784, 339);
        this.InnerPanel.TabIndex = 3;
        // 
        // ItemGrid
        // 
        this.ItemGrid.AllowUserToAddRows = false;
        this.ItemGrid.AllowUserToDeleteRows = false;
        this.ItemGrid.AllowUserToResizeRows = false;
        this.ItemGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ItemGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.ItemGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.TitelColumn,
        this.DatumColumn,
        this.OrtsnameColumn});
        this.ItemGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ItemGrid.Location = new System.Drawing.Point(0, 0);
        this.ItemGrid.MultiSelect = false;
        this.ItemGrid.Name = "ItemGrid";
        this.ItemGrid.ReadOnly = true;
        this.ItemGrid.RowHeadersVisible = false;
        this.ItemGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.ItemGrid.Size = new System.Drawing.Size(784, 339);
        this.ItemGrid.TabIndex = 0;
        this.ItemGrid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ItemGrid_CellMouseDoubleClick);
        // 
        // TitlePanel
        // 
        this.TitlePanel.BackColor = System.Drawing.Color.White;
        this.TitlePanel.Controls.Add(this.Headline);
        this.TitlePanel.Controls.Add(this.TitleIcon);
        this.TitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.TitlePanel.Location = new System.Drawing.Point(0, 25);
        this.TitlePanel.Name = "TitlePanel";
        this.TitlePanel.Size = new System.Drawing.Size(784, 30);
        this.TitlePanel.TabIndex = 4;
        // 
        // Headline
        // 
        this.Headline.AutoSize = true;
        this.Headline.Location = new System.Drawing.Point(26, 9);
        this.Headline.Name = "Headline";
        this.Headline.Size = new System.Drawing.Size(13, 13);
        this.Headline.TabIndex = 1;
        this.Headline.Text = "...";
        // 
        // TitleIcon
        // 
        this.TitleIcon.Image = ((System.Drawing.Image)(resources.GetObject("TitleIcon.Image")));
        this.TitleIcon.Location = new System.Drawing.Point(6, 6);
        this.TitleIcon.Name = "TitleIcon";
        this.TitleIcon.Size = new System.Drawing.Size(16, 16);
        this.TitleIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.TitleIcon.TabIndex = 0;
        this.TitleIcon.TabStop = false;
        // 
        // FooterPanel
        // 
        this.FooterPanel.Controls.Add(this.AllRowsCheck);
        this.FooterPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.FooterPanel.Location = new System.Drawing.Point(0, 394);
        this.FooterPanel.Name = "FooterPanel";
        this.FooterPanel.Size = new System.Drawing.Size(784, 25);
        this.FooterPanel.TabIndex = 5;
        // 
        // AllRowsCheck
        // 
        this.AllRowsCheck.AutoSize = true;
        this.AllRowsCheck.Location = new System.Drawing.Point(6, 5);
        this.AllRowsCheck.Name = "AllRowsCheck";
        this.AllRowsCheck.Size = new System.Drawing.Size(389, 17);
        this.AllRowsCheck.TabIndex = 0;
        this.AllRowsCheck.Text = "Shifts by today\'s date instead of training start (for testing)";
        this.AllRowsCheck.UseVisualStyleBackColor = true;
        this.AllRowsCheck.CheckedChanged += new System.EventHandler(this.AllRowsCheck_CheckedChanged);
        // 
        // TitelColumn
        // 
        this.TitelColumn.DataPropertyName = "Titel";
        this.TitelColumn.HeaderText = "Titel";
        this.TitelColumn.Name = "Titel";
        this.TitelColumn.ReadOnly = true;
        this.TitelColumn.Width = 200;
        // 
        // DatumColumn
        // 
        this.DatumColumn.DataPropertyName = "Datum";
        this.DatumColumn.HeaderText = "Datum";
        this.DatumColumn.Name = "Datum";
        this.DatumColumn.ReadOnly = true;
        // 
        // OrtsnameColumn
        // 
        this.OrtsnameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.OrtsnameColumn.DataPropertyName = "Ortsname";
        this.OrtsnameColumn.HeaderText = "Ortsname";
        this.OrtsnameColumn.Name = "Ortsname";
        this.OrtsnameColumn.ReadOnly = true;
        // 
        // ItemPickerForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(784, 419);
        this.Controls.Add(this.InnerPanel);
        this.Controls.Add(this.FooterPanel);
        this.Controls.Add(this.TitlePanel);
        this.Controls.Add(this.ToolStrip1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ItemPickerForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Current Activity";
        this.Load += new System.EventHandler(this.ItemPickerForm_Load);
        this.ToolStrip1.ResumeLayout(false);
        this.ToolStrip1.PerformLayout();
        this.InnerPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ItemGrid)).EndInit();
        this.TitlePanel.ResumeLayout(false);
        this.TitlePanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.TitleIcon)).EndInit();
        this.FooterPanel.ResumeLayout(false);
        this.FooterPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    private System.Windows.Forms.BindingSource ItemBindingSource;
    private bool DialogLoaded;

    #endregion

    private System.Windows.Forms.ToolStrip ToolStrip1;
    private System.Windows.Forms.ToolStripButton OkButton;
    private System.Windows.Forms.ToolStripButton CancelToolButton;
    private System.Windows.Forms.Panel InnerPanel;
    private System.Windows.Forms.DataGridView ItemGrid;
    private System.Windows.Forms.DataGridViewTextBoxColumn TitelColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn DatumColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn OrtsnameColumn;
    private System.Windows.Forms.Panel TitlePanel;
    private System.Windows.Forms.Label Headline;
    private System.Windows.Forms.PictureBox TitleIcon;
    private System.Windows.Forms.Panel FooterPanel;
    private System.Windows.Forms.CheckBox AllRowsCheck;
}
