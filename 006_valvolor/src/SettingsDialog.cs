/*
 * A modal dialog that edits the keep-existing flag of a PluginSettings. SetSettings must be called
 * before the dialog is shown, because the Load handler reads the plugin name, version and flag
 * from that object. OK copies the check box back into the settings and closes with
 * DialogResult.OK; Cancel closes without writing back. InitializeComponent builds a tool strip, a
 * blue heading panel and a main panel with a read-only info text and the check box.
 */
using System;
using System.Windows.Forms;

internal sealed class SettingsDialog : System.Windows.Forms.Form
{
    private bool m_Cancel;

    private System.ComponentModel.IContainer m_p_Components;
    private ToolStrip m_p_ToolStrip1;
    private ToolStripButton m_p_ToolOk;
    private ToolStripButton m_p_ToolAbort;
    private Panel m_p_MainPanel;
    private Panel m_p_SettingsPanel;
    private Label m_p_HeadingLabel;
    private Label m_p_OptionLabel;
    private TextBox m_p_InfoText;
    private Label m_p_InfoLabel;
    private CheckBox m_p_KeepExistingBox;
    private PluginSettings m_p_Settings;

    public SettingsDialog()
    {
        InitializeComponent();
    }

    public void SetSettings(PluginSettings ap_Settings)
    {
        m_p_Settings = ap_Settings;
    }

    /// <summary>
    /// Shows the plugin's name and version in the heading and the current KeepExisting in the
    /// check box.
    /// </summary>
    private void SettingsDialog_Load(object sender, EventArgs e)
    {
        m_p_HeadingLabel.Text = string.Format("Settings of plugin {0} ({1})", m_p_Settings.GetPlugin().PluginName, m_p_Settings.GetPlugin().PluginHumanVersion);
        m_p_KeepExistingBox.Checked = m_p_Settings.GetKeepExisting();
    }

    /// <summary>
    /// Copies the check box into KeepExisting and closes the dialog with OK.
    /// </summary>
    private void ToolOk_Click(object sender, EventArgs e)
    {
        m_p_Settings.SetKeepExisting(m_p_KeepExistingBox.Checked);
        // Setting DialogResult closes a modal form; PluginSettings.ShowSettingsDialog saves only
        // on this OK result.
        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Closes the dialog with Cancel and leaves the settings unchanged.
    /// </summary>
    private void ToolAbort_Click(object sender, EventArgs e)
    {
        m_Cancel = true;
        DialogResult = DialogResult.Cancel;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && m_p_Components != null)
        {
            m_p_Components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        m_p_ToolStrip1 = new ToolStrip();
        m_p_ToolOk = new ToolStripButton();
        m_p_ToolAbort = new ToolStripButton();
        m_p_MainPanel = new Panel();
        m_p_OptionLabel = new Label();
        m_p_InfoText = new TextBox();
        m_p_InfoLabel = new Label();
        m_p_KeepExistingBox = new CheckBox();
        m_p_SettingsPanel = new Panel();
        m_p_HeadingLabel = new Label();
        m_p_ToolStrip1.SuspendLayout();
        m_p_MainPanel.SuspendLayout();
        m_p_SettingsPanel.SuspendLayout();
        SuspendLayout();
        m_p_ToolStrip1.Items.AddRange(new ToolStripItem[] { m_p_ToolOk, m_p_ToolAbort });
        m_p_ToolStrip1.Location = new System.Drawing.Point(0, 0);
        m_p_ToolStrip1.Name = "m_p_ToolStrip1";
        m_p_ToolStrip1.Size = new System.Drawing.Size(441, 25);
        m_p_ToolStrip1.TabIndex = 1;
        m_p_ToolOk.Name = "m_p_ToolOk";
        m_p_ToolOk.Size = new System.Drawing.Size(43, 22);
        m_p_ToolOk.Text = "&OK";
        m_p_ToolOk.Click += new EventHandler(ToolOk_Click);
        m_p_ToolAbort.Name = "m_p_ToolAbort";
        m_p_ToolAbort.Size = new System.Drawing.Size(57, 22);
        m_p_ToolAbort.Text = "Cancel";
        m_p_ToolAbort.Click += new EventHandler(ToolAbort_Click);
        m_p_MainPanel.Controls.Add(m_p_OptionLabel);
        m_p_MainPanel.Controls.Add(m_p_InfoText);
        m_p_MainPanel.Controls.Add(m_p_InfoLabel);
        m_p_MainPanel.Controls.Add(m_p_KeepExistingBox);
        m_p_MainPanel.Dock = DockStyle.Fill;
        m_p_MainPanel.Location = new System.Drawing.Point(0, 49);
        m_p_MainPanel.Name = "m_p_MainPanel";
        m_p_MainPanel.Size = new System.Drawing.Size(441, 212);
        m_p_MainPanel.TabIndex = 2;
        m_p_OptionLabel.AutoSize = true;
        m_p_OptionLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        m_p_OptionLabel.ForeColor = System.Drawing.Color.SteelBlue;
        m_p_OptionLabel.Location = new System.Drawing.Point(6, 164);
        m_p_OptionLabel.Name = "m_p_OptionLabel";
        m_p_OptionLabel.TabIndex = 3;
        m_p_OptionLabel.Text = "Import option:";
        m_p_InfoText.Location = new System.Drawing.Point(12, 22);
        m_p_InfoText.Multiline = true;
        m_p_InfoText.Name = "m_p_InfoText";
        m_p_InfoText.ReadOnly = true;
        m_p_InfoText.ScrollBars = ScrollBars.Vertical;
        m_p_InfoText.Size = new System.Drawing.Size(412, 135);
        m_p_InfoText.TabIndex = 2;
        m_p_InfoText.Text = "The box below sets whether existing codes are kept on import. Tick or clear it and press OK to save it into the plug-in settings.";
        m_p_InfoLabel.AutoSize = true;
        m_p_InfoLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        m_p_InfoLabel.ForeColor = System.Drawing.Color.SteelBlue;
        m_p_InfoLabel.Location = new System.Drawing.Point(6, 6);
        m_p_InfoLabel.Name = "m_p_InfoLabel";
        m_p_InfoLabel.TabIndex = 1;
        m_p_InfoLabel.Text = "Current plugin settings:";
        m_p_KeepExistingBox.AutoSize = true;
        m_p_KeepExistingBox.Location = new System.Drawing.Point(12, 180);
        m_p_KeepExistingBox.Name = "m_p_KeepExistingBox";
        m_p_KeepExistingBox.TabIndex = 0;
        m_p_KeepExistingBox.Text = "Keep existing codes";
        m_p_KeepExistingBox.UseVisualStyleBackColor = true;
        m_p_SettingsPanel.BackColor = System.Drawing.Color.SteelBlue;
        m_p_SettingsPanel.Controls.Add(m_p_HeadingLabel);
        m_p_SettingsPanel.Dock = DockStyle.Top;
        m_p_SettingsPanel.Location = new System.Drawing.Point(0, 25);
        m_p_SettingsPanel.Name = "m_p_SettingsPanel";
        m_p_SettingsPanel.Size = new System.Drawing.Size(441, 24);
        m_p_SettingsPanel.TabIndex = 0;
        m_p_HeadingLabel.AutoSize = true;
        m_p_HeadingLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        m_p_HeadingLabel.ForeColor = System.Drawing.Color.White;
        m_p_HeadingLabel.Location = new System.Drawing.Point(6, 5);
        m_p_HeadingLabel.Name = "m_p_HeadingLabel";
        m_p_HeadingLabel.TabIndex = 0;
        m_p_HeadingLabel.Text = "...";
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(441, 261);
        Controls.Add(m_p_MainPanel);
        Controls.Add(m_p_SettingsPanel);
        Controls.Add(m_p_ToolStrip1);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SettingsDialog";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Plugin settings";
        Load += new EventHandler(SettingsDialog_Load);
        m_p_ToolStrip1.ResumeLayout(false);
        m_p_ToolStrip1.PerformLayout();
        m_p_MainPanel.ResumeLayout(false);
        m_p_MainPanel.PerformLayout();
        m_p_SettingsPanel.ResumeLayout(false);
        m_p_SettingsPanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
