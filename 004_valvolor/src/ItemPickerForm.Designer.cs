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
        this.WoTSTool = new System.Windows.Forms.ToolStrip();
        this.P_Okbut = new System.Windows.Forms.ToolStripButton();
        this.WoTSCancelBut = new System.Windows.Forms.ToolStripButton();
        this.LaPnWelcome = new System.Windows.Forms.Panel();
        this.WoTSDG = new System.Windows.Forms.DataGridView();
        this.PnV2TrainingWelcome = new System.Windows.Forms.Panel();
        this.WoTSHeadline = new System.Windows.Forms.Label();
        this.WoTSIconAvatar = new System.Windows.Forms.PictureBox();
        this.WoTSFooter = new System.Windows.Forms.Panel();
        this.WoTSStatus = new System.Windows.Forms.CheckBox();
        this.WoTSTitZeile = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.WoTSTitAnnounce = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.WoTSTitClub = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.WoTSTool.SuspendLayout();
        this.LaPnWelcome.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.WoTSDG)).BeginInit();
        this.PnV2TrainingWelcome.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.WoTSIconAvatar)).BeginInit();
        this.WoTSFooter.SuspendLayout();
        this.SuspendLayout();
        // 
        // WoTSTool
        // 
        this.WoTSTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.P_Okbut,
        this.WoTSCancelBut});
        this.WoTSTool.Location = new System.Drawing.Point(0, 0);
        this.WoTSTool.Name = "ToolStrip1";
        this.WoTSTool.Size = new System.Drawing.Size(784, 25);
        this.WoTSTool.TabIndex = 2;
        this.WoTSTool.Text = "ToolStrip1";
        // 
        // P_Okbut
        // 
        this.P_Okbut.Image = ((System.Drawing.Image)(resources.GetObject("OkButton.Image")));
        this.P_Okbut.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.P_Okbut.Name = "OkButton";
        this.P_Okbut.Size = new System.Drawing.Size(43, 22);
        this.P_Okbut.Text = "&OK";
        this.P_Okbut.Click += new System.EventHandler(this.P_OkButClick);
        // 
        // WoTSCancelBut
        // 
        this.WoTSCancelBut.Image = ((System.Drawing.Image)(resources.GetObject("CancelButton.Image")));
        this.WoTSCancelBut.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.WoTSCancelBut.Name = "CancelButton";
        this.WoTSCancelBut.Size = new System.Drawing.Size(62, 22);
        this.WoTSCancelBut.Text = "Cancel";
        this.WoTSCancelBut.Click += new System.EventHandler(this.WoTSCancelButClick);
        // 
        // LaPnWelcome
        // 
        this.LaPnWelcome.Controls.Add(this.WoTSDG);
        this.LaPnWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
        this.LaPnWelcome.Location = new System.Drawing.Point(0, 55);
        this.LaPnWelcome.Name = "InnerPanel";
        this.LaPnWelcome.Size = new System.Drawing.Size(784, 339);
        this.LaPnWelcome.TabIndex = 3;
        // 
        // WoTSDG
        // 
        this.WoTSDG.AllowUserToAddRows = false;
        this.WoTSDG.AllowUserToDeleteRows = false;
        this.WoTSDG.AllowUserToResizeRows = false;
        this.WoTSDG.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.WoTSDG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.WoTSDG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.WoTSTitZeile,
        this.WoTSTitAnnounce,
        this.WoTSTitClub});
        this.WoTSDG.Dock = System.Windows.Forms.DockStyle.Fill;
        this.WoTSDG.Location = new System.Drawing.Point(0, 0);
        this.WoTSDG.MultiSelect = false;
        this.WoTSDG.Name = "WoTSDG";
        this.WoTSDG.ReadOnly = true;
        this.WoTSDG.RowHeadersVisible = false;
        this.WoTSDG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.WoTSDG.Size = new System.Drawing.Size(784, 339);
        this.WoTSDG.TabIndex = 0;
        this.WoTSDG.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.WoTSDGClickPlugs);
        // 
        // PnV2TrainingWelcome
        // 
        this.PnV2TrainingWelcome.BackColor = System.Drawing.Color.White;
        this.PnV2TrainingWelcome.Controls.Add(this.WoTSHeadline);
        this.PnV2TrainingWelcome.Controls.Add(this.WoTSIconAvatar);
        this.PnV2TrainingWelcome.Dock = System.Windows.Forms.DockStyle.Top;
        this.PnV2TrainingWelcome.Location = new System.Drawing.Point(0, 25);
        this.PnV2TrainingWelcome.Name = "TitlePanel";
        this.PnV2TrainingWelcome.Size = new System.Drawing.Size(784, 30);
        this.PnV2TrainingWelcome.TabIndex = 4;
        // 
        // WoTSHeadline
        // 
        this.WoTSHeadline.AutoSize = true;
        this.WoTSHeadline.Location = new System.Drawing.Point(26, 9);
        this.WoTSHeadline.Name = "WoTSHeadline";
        this.WoTSHeadline.Size = new System.Drawing.Size(13, 13);
        this.WoTSHeadline.TabIndex = 1;
        this.WoTSHeadline.Text = "...";
        // 
        // WoTSIconAvatar
        // 
        this.WoTSIconAvatar.Image = ((System.Drawing.Image)(resources.GetObject("WoTSIconAvatar.Image")));
        this.WoTSIconAvatar.Location = new System.Drawing.Point(6, 6);
        this.WoTSIconAvatar.Name = "WoTSIconAvatar";
        this.WoTSIconAvatar.Size = new System.Drawing.Size(16, 16);
        this.WoTSIconAvatar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.WoTSIconAvatar.TabIndex = 0;
        this.WoTSIconAvatar.TabStop = false;
        // 
        // WoTSFooter
        // 
        this.WoTSFooter.Controls.Add(this.WoTSStatus);
        this.WoTSFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.WoTSFooter.Location = new System.Drawing.Point(0, 394);
        this.WoTSFooter.Name = "WoTSFooter";
        this.WoTSFooter.Size = new System.Drawing.Size(784, 25);
        this.WoTSFooter.TabIndex = 5;
        // 
        // WoTSStatus
        // 
        this.WoTSStatus.AutoSize = true;
        this.WoTSStatus.Location = new System.Drawing.Point(6, 5);
        this.WoTSStatus.Name = "WoTSStatus";
        this.WoTSStatus.Size = new System.Drawing.Size(389, 17);
        this.WoTSStatus.TabIndex = 0;
        this.WoTSStatus.Text = "Shifts by today\'s date instead of training start (for testing)";
        this.WoTSStatus.UseVisualStyleBackColor = true;
        this.WoTSStatus.CheckedChanged += new System.EventHandler(this.WoTSStatusChg);
        // 
        // WoTSTitZeile
        // 
        this.WoTSTitZeile.DataPropertyName = "Titel";
        this.WoTSTitZeile.HeaderText = "Titel";
        this.WoTSTitZeile.Name = "Titel";
        this.WoTSTitZeile.ReadOnly = true;
        this.WoTSTitZeile.Width = 200;
        // 
        // WoTSTitAnnounce
        // 
        this.WoTSTitAnnounce.DataPropertyName = "Datum";
        this.WoTSTitAnnounce.HeaderText = "Datum";
        this.WoTSTitAnnounce.Name = "Datum";
        this.WoTSTitAnnounce.ReadOnly = true;
        // 
        // WoTSTitClub
        // 
        this.WoTSTitClub.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.WoTSTitClub.DataPropertyName = "Ortsname";
        this.WoTSTitClub.HeaderText = "Ortsname";
        this.WoTSTitClub.Name = "Ortsname";
        this.WoTSTitClub.ReadOnly = true;
        // 
        // ItemPickerForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(784, 419);
        this.Controls.Add(this.LaPnWelcome);
        this.Controls.Add(this.WoTSFooter);
        this.Controls.Add(this.PnV2TrainingWelcome);
        this.Controls.Add(this.WoTSTool);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ItemPickerForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Current Activity";
        this.Load += new System.EventHandler(this.WoTSGetIni);
        this.WoTSTool.ResumeLayout(false);
        this.WoTSTool.PerformLayout();
        this.LaPnWelcome.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.WoTSDG)).EndInit();
        this.PnV2TrainingWelcome.ResumeLayout(false);
        this.PnV2TrainingWelcome.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.WoTSIconAvatar)).EndInit();
        this.WoTSFooter.ResumeLayout(false);
        this.WoTSFooter.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    private System.Windows.Forms.BindingSource SelecBindSrc;
    private bool DialogLoaded;

    #endregion

    private System.Windows.Forms.ToolStrip WoTSTool;
    private System.Windows.Forms.ToolStripButton P_Okbut;
    private System.Windows.Forms.ToolStripButton WoTSCancelBut;
    private System.Windows.Forms.Panel LaPnWelcome;
    private System.Windows.Forms.DataGridView WoTSDG;
    private System.Windows.Forms.DataGridViewTextBoxColumn WoTSTitZeile;
    private System.Windows.Forms.DataGridViewTextBoxColumn WoTSTitAnnounce;
    private System.Windows.Forms.DataGridViewTextBoxColumn WoTSTitClub;
    private System.Windows.Forms.Panel PnV2TrainingWelcome;
    private System.Windows.Forms.Label WoTSHeadline;
    private System.Windows.Forms.PictureBox WoTSIconAvatar;
    private System.Windows.Forms.Panel WoTSFooter;
    private System.Windows.Forms.CheckBox WoTSStatus;
}
