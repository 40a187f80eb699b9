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
    private System.Windows.Forms.ToolStripButton btnSelectFile;
    private System.Windows.Forms.ToolStripButton btnDelete;
    private System.Windows.Forms.Panel panelCenter;
    private System.Windows.Forms.Panel panelRight;
    private System.Windows.Forms.Label lblLimitName;
    private System.Windows.Forms.ComboBox cbLimitValue;
    private System.Windows.Forms.CheckBox chkUseLimit;
    private System.Windows.Forms.Label lblInfo;

    #endregion

    private SettingsDialog settingsDialog;
   

}
