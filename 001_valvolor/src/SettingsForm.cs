using System;
using System.Windows.Forms;

//--------------------------------------------------------------------
internal class SettingsForm : Form
{
    private Boolean ProgramStarted;
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton btnOk;
    private System.Windows.Forms.ToolStripButton btnCancel;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.CheckBox cbCaseIgnoreName;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.CheckBox cbRemoveTableNameOnImport;
    private System.Windows.Forms.CheckBox cbReplaceBlankDiagnosis;
    private System.Windows.Forms.TextBox textBoxLabsDiagName;
    private System.Windows.Forms.CheckBox cbReplaceLabs;
    private System.Windows.Forms.CheckBox cbReplaceProcedures;
    private System.Windows.Forms.CheckBox cbDuplicationProcedures;
    private System.Windows.Forms.CheckBox cbDuplicationLabs;
    private System.Windows.Forms.TextBox textBoxProceduresDiagName;
    private System.Windows.Forms.Label label14;
    private ImportSettings Settings;


    //-------------------------------------------------
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

} //class
