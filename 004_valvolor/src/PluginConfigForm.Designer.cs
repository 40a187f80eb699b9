internal sealed partial class PluginConfigForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.ToolStrip ToolStrip1;
    private System.Windows.Forms.ToolStripButton OkButton;
    private System.Windows.Forms.ToolStripButton CancelToolButton;
    private System.Windows.Forms.Panel InnerPanel;
    private System.Windows.Forms.Panel TitlePanel;
    private System.Windows.Forms.Label labHeading;
    private System.Windows.Forms.Label LabelActivation;
    private System.Windows.Forms.TextBox InfoText;
    private System.Windows.Forms.Label LabelInfo; 
    private System.Windows.Forms.CheckBox ActivationStatusCheck;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if ((disposing) && (this.components != null))
        {
            this.components.Dispose();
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginConfigForm));
        this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
        this.OkButton = new System.Windows.Forms.ToolStripButton();
        this.CancelToolButton = new System.Windows.Forms.ToolStripButton();
        this.InnerPanel = new System.Windows.Forms.Panel();
        this.LabelActivation = new System.Windows.Forms.Label();
        this.InfoText = new System.Windows.Forms.TextBox();
        this.LabelInfo = new System.Windows.Forms.Label();
        this.ActivationStatusCheck = new System.Windows.Forms.CheckBox();
        this.TitlePanel = new System.Windows.Forms.Panel();
        this.labHeading = new System.Windows.Forms.Label();
        this.ToolStrip1.SuspendLayout();
        this.InnerPanel.SuspendLayout();
        this.TitlePanel.SuspendLayout();
        this.SuspendLayout();
        //
        // ToolStrip1
        //
        this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.OkButton,
        this.CancelToolButton});
        this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
        this.ToolStrip1.Name = "ToolStrip1";
        this.ToolStrip1.Size = new System.Drawing.Size(441, 25);
        this.ToolStrip1.TabIndex = 1;
        this.ToolStrip1.Text = "ToolStrip1";
        //
        // OkButton
        //
        this.OkButton.Image = ((System.Drawing.Image)(resources.GetObject("OkButton.Image")));
        this.OkButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.OkButton.Name = "OkButton";
        this.OkButton.Size = new System.Drawing.Size(43, 22);
        this.OkButton.Text = "&OK";
        this.OkButton.Click += new System.EventHandler(this.Btn_Ok_Click);
        //
        // CancelButton
        //
        this.CancelToolButton.Image = ((System.Drawing.Image)(resources.GetObject("CancelButton.Image")));
        this.CancelToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.CancelToolButton.Name = "CancelButton";
        this.CancelToolButton.Size = new System.Drawing.Size(57, 22);
        this.CancelToolButton.Text = "Cancel";
        this.CancelToolButton.Click += new System.EventHandler(this.Btn_Cancel_Click);
        //
        // InnerPanel
        //
        this.InnerPanel.Controls.Add(this.LabelActivation);
        this.InnerPanel.Controls.Add(this.InfoText);
        this.InnerPanel.Controls.Add(this.LabelInfo);
        this.InnerPanel.Controls.Add(this.ActivationStatusCheck);
        this.InnerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.InnerPanel.Location = new System.Drawing.Point(0, 49);
        this.InnerPanel.Name = "InnerPanel";
        this.InnerPanel.Size = new System.Drawing.Size(441, 212);
        this.InnerPanel.TabIndex = 2;
        //
        // LabelActivation
        //
        this.LabelActivation.AutoSize = true;
        this.LabelActivation.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.LabelActivation.ForeColor = System.Drawing.Color.SteelBlue;
        this.LabelActivation.Location = new System.Drawing.Point(6, 164);
        this.LabelActivation.Name = "LabelActivation";
        this.LabelActivation.Size = new System.Drawing.Size(66, 13);
        this.LabelActivation.TabIndex = 3;
        this.LabelActivation.Text = "Plugin-Status:";
        //
        // InfoText
        //
        this.InfoText.Location = new System.Drawing.Point(12, 22);
        this.InfoText.Multiline = true;
        this.InfoText.Name = "InfoText";
        this.InfoText.ReadOnly = true;
        this.InfoText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.InfoText.Size = new System.Drawing.Size(412, 135);
        this.InfoText.TabIndex = 2;
        this.InfoText.Text = resources.GetString("InfoText.Text");
        //
        // LabelInfo
        //
        this.LabelInfo.AutoSize = true;
        this.LabelInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.LabelInfo.ForeColor = System.Drawing.Color.SteelBlue;
        this.LabelInfo.Location = new System.Drawing.Point(6, 6);
        this.LabelInfo.Name = "LabelInfo";
        this.LabelInfo.Size = new System.Drawing.Size(119, 13);
        this.LabelInfo.TabIndex = 1;
        this.LabelInfo.Text = "Current plugin state:";
        //
        // ActivationStatusCheck
        //
        this.ActivationStatusCheck.AutoSize = true;
        this.ActivationStatusCheck.Location = new System.Drawing.Point(12, 180);
        this.ActivationStatusCheck.Name = "ActivationStatusCheck";
        this.ActivationStatusCheck.Size = new System.Drawing.Size(391, 17);
        this.ActivationStatusCheck.TabIndex = 0;
        this.ActivationStatusCheck.Text = "Activate plugin";
        this.ActivationStatusCheck.UseVisualStyleBackColor = true;
        this.ActivationStatusCheck.CheckedChanged += new System.EventHandler(this.ActivationStatusCheck_CheckedChanged);
        //
        // TitlePanel
        //
        this.TitlePanel.BackColor = System.Drawing.Color.SteelBlue;
        this.TitlePanel.Controls.Add(this.labHeading);
        this.TitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.TitlePanel.Location = new System.Drawing.Point(0, 25);
        this.TitlePanel.Name = "TitlePanel";
        this.TitlePanel.Size = new System.Drawing.Size(441, 24);
        this.TitlePanel.TabIndex = 0;
        //
        // labHeading
        //
        this.labHeading.AutoSize = true;
        this.labHeading.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.labHeading.ForeColor = System.Drawing.Color.White;
        this.labHeading.Location = new System.Drawing.Point(6, 5);
        this.labHeading.Name = "labHeading";
        this.labHeading.Size = new System.Drawing.Size(15, 13);
        this.labHeading.TabIndex = 0;
        this.labHeading.Text = "...";
        //
        // PluginConfigForm
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(441, 261);
        this.Controls.Add(this.InnerPanel);
        this.Controls.Add(this.TitlePanel);
        this.Controls.Add(this.ToolStrip1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "PluginConfigForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Activation Plugin";
        this.Load += new System.EventHandler(this.PluginConfigForm_Load);
        this.ToolStrip1.ResumeLayout(false);
        this.ToolStrip1.PerformLayout();
        this.InnerPanel.ResumeLayout(false);
        this.InnerPanel.PerformLayout();
        this.TitlePanel.ResumeLayout(false);
        this.TitlePanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

}
