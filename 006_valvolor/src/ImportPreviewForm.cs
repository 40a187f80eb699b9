/*
 * Declares the state of a preview form: OK and abort tool-strip buttons, nested panels around a
 * picture box, a grid with seven text columns, an info label, a test-only check box, a binding
 * source and an ImportRecordBuilder. Its Dispose override releases the components container when
 * disposing and then hands the call to the base form.
 */
using System.Windows.Forms;

internal sealed class ImportPreviewForm : System.Windows.Forms.Form
{
    private BindingSource m_p_BindingSource;
    private bool m_Cancel;

    private System.ComponentModel.IContainer m_p_Components;
    private ToolStrip m_p_ToolStrip1;
    private ToolStripButton m_p_ToolOk;
    private ToolStripButton m_p_ToolAbort;
    private Panel m_p_PictureBigPanel;
    private Panel m_p_PicturePanel;
    private PictureBox m_p_PictureBox1;
    private DataGridView m_p_GridView1;
    private Label m_p_InfoLabel;
    private Panel m_p_SoupMainPanel;
    private CheckBox m_p_TestOnlyBox;
    private DataGridViewTextBoxColumn m_p_ColumnSkladID;
    private DataGridViewTextBoxColumn m_p_ColumnOrderByKmen;
    private DataGridViewTextBoxColumn m_p_ColumnOrderByCena;
    private DataGridViewTextBoxColumn m_p_ColumnOrderByGroup;
    private DataGridViewTextBoxColumn m_p_ColumnExportKmenCode;
    private DataGridViewTextBoxColumn m_p_ColumnOrderByCZ;
    private DataGridViewTextBoxColumn m_p_ColumnOrderBySE;
    private ImportRecordBuilder m_p_RecordBuilder;

    protected override void Dispose(bool disposing)
    {
        // The container can be null, so it is checked before it is disposed; base.Dispose runs in
        // every case.
        if (disposing && m_p_Components != null)
        {
            m_p_Components.Dispose();
        }
        base.Dispose(disposing);
    }
}
