/*
 * A modal window that edits a SettingsDialog's limit in place. On load it copies the flag and
 * value into the check box and combo box. OK copies them back into the dialog's fields before
 * closing with DialogResult.OK, while Cancel closes without touching them.
 */
using System.Windows.Forms;

internal sealed class SettingsForm : Form
{
    bool formIsInited;
    
    #region (( Код, генерируемый дизайнером Windows Forms ))

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.ToolStripButton btnOk;
    private System.Windows.Forms.ToolStripButton btnCancel;
    private System.Windows.Forms.Panel panelCenter;
    private System.Windows.Forms.Panel panelRight;
    private System.Windows.Forms.Label lblLimitName;
    private System.Windows.Forms.ComboBox cbLimitValue;
    private System.Windows.Forms.CheckBox chkUseLimit;
    private System.Windows.Forms.Label lblInfo;

    private void InitializeComponent()
    {
        this.toolStrip = new System.Windows.Forms.ToolStrip();
        this.btnOk = new System.Windows.Forms.ToolStripButton();
        this.btnCancel = new System.Windows.Forms.ToolStripButton();
        this.panelCenter = new System.Windows.Forms.Panel();
        this.chkUseLimit = new System.Windows.Forms.CheckBox();
        this.lblLimitName = new System.Windows.Forms.Label();
        this.cbLimitValue = new System.Windows.Forms.ComboBox();
        this.panelRight = new System.Windows.Forms.Panel();
        this.lblInfo = new System.Windows.Forms.Label();
        this.toolStrip.SuspendLayout();
        this.panelCenter.SuspendLayout();
        this.panelRight.SuspendLayout();
        this.SuspendLayout();
        //
        // toolStrip
        //
        this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnOk, this.btnCancel });
        this.toolStrip.Name = "toolStrip";
        this.btnOk.Name = "btnOk";
        this.btnOk.Text = "&OK";
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Text = "Отмена";
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        //
        // panelCenter
        //
        this.panelCenter.Controls.Add(this.chkUseLimit);
        this.panelCenter.Controls.Add(this.lblLimitName);
        this.panelCenter.Controls.Add(this.cbLimitValue);
        this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelCenter.Name = "panelCenter";
        this.chkUseLimit.AutoSize = true;
        this.chkUseLimit.Location = new System.Drawing.Point(12, 12);
        this.chkUseLimit.Name = "chkUseLimit";
        this.chkUseLimit.Text = "Ограничить по типу документа";
        this.lblLimitName.AutoSize = true;
        this.lblLimitName.Location = new System.Drawing.Point(12, 44);
        this.lblLimitName.Name = "lblLimitName";
        this.lblLimitName.Text = "DOCTYPECODE:";
        this.cbLimitValue.Location = new System.Drawing.Point(110, 40);
        this.cbLimitValue.Name = "cbLimitValue";
        this.cbLimitValue.Size = new System.Drawing.Size(150, 21);
        //
        // panelRight
        //
        this.panelRight.Controls.Add(this.lblInfo);
        this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelRight.Name = "panelRight";
        this.panelRight.Size = new System.Drawing.Size(160, 80);
        this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblInfo.Name = "lblInfo";
        this.lblInfo.Text = "При включённом ограничении импортируются только строки с этим DOCTYPECODE.";
        //
        // SettingsForm
        //
        this.ClientSize = new System.Drawing.Size(460, 105);
        this.Controls.Add(this.panelCenter);
        this.Controls.Add(this.panelRight);
        this.Controls.Add(this.toolStrip);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SettingsForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Настройки";
        this.Load += new System.EventHandler(this.SettingsForm_Load);
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.panelCenter.ResumeLayout(false);
        this.panelCenter.PerformLayout();
        this.panelRight.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private SettingsDialog settingsDialog;
   
    public SettingsForm(SettingsDialog dialog)
    {
        InitializeComponent();
        settingsDialog = dialog;
    }

    private void SettingsForm_Load(object sender, System.EventArgs e)
    {
        chkUseLimit.Checked = settingsDialog.IsLimitEnabled();
        cbLimitValue.Text = settingsDialog.GetLimitStringValue();
    }

    private void btnOk_Click(object sender, System.EventArgs e)
    {
        settingsDialog.limitEnabled = chkUseLimit.Checked;
        // The combo box has no items, so whatever text is typed becomes the limit value that rows'
        // DOCTYPECODE cells are compared with.
        settingsDialog.limitValue = cbLimitValue.Text;
        // Setting DialogResult closes the modal form, and ShowSettingsForm checks this value.
        DialogResult = DialogResult.OK;
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }
}
