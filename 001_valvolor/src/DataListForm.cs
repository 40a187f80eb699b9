/*
 * A Windows Forms dialog whose fields are a grid fed through a BindingSource, an image box, a
 * toolbar with OK and cancel buttons, a remember-form checkbox and a DataClassDupliSzures
 * reference. Its one method releases the designer container, then lets the base form dispose
 * itself.
 */
using System;
using System.Windows.Forms;

internal class DataListForm : Form
{
    private System.Windows.Forms.BindingSource bindingSource1;
    private Boolean MakChanges;
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton btnOk;
    private System.Windows.Forms.ToolStripButton btnCancel;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.PictureBox pictureBoxImage;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.CheckBox cbFormMemorize;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
    private DataClassDupliSzures DupliSzures;

    protected override void Dispose(bool disposing)
    {
        // components stays null unless something assigns it, so the check avoids a null
        // dereference. disposing is false on the finalizer path, where managed objects must not be
        // touched.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
