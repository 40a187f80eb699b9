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
    private Label m_p_Label1;
    private Label m_p_Label2;
    private TextBox m_p_TextBox1;
    private Label m_p_Label3;
    private CheckBox m_p_CheckBox1;
    private PluginSettings2 m_p_Settings;

    /// <summary>
    /// Disposes the designer container only when called from Dispose(), not from the finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && m_p_Components != null)
        {
            m_p_Components.Dispose();
        }
        base.Dispose(disposing);
    }
}
