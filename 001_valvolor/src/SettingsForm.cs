/*
 * A modal dialog that edits an ImportSettings object in place. On Load it copies each field into
 * its control. OK copies every control back into the same fields and closes with DialogResult.OK,
 * while Cancel writes nothing. The layout is built in code, with two helpers that place section
 * labels and checkboxes at fixed vertical offsets.
 */
using System;
using System.Windows.Forms;

//--------------------------------------------------------------------
internal class SettingsForm : Form
{
    /// <summary>
    /// Set to true only while Load fills the controls, then cleared.
    /// </summary>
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
    private System.Windows.Forms.CheckBox cbTextBoxDuplicates;
    private System.Windows.Forms.CheckBox cbTextBoxDuplicatesProcedures;
    private ImportSettings Settings;

    //-------------------------------------------------
    public SettingsForm(ImportSettings settings)
    {
        InitializeComponent();
        // Stored after InitializeComponent; it is first read in Load, which runs when the dialog
        // is shown.
        Settings = settings;
    }

    //-------------------------------------------------
    private void SettingsForm_Load(object sender, EventArgs e)
    {
        // Copies each setting field into its control, in the same order that btnOk_Click writes
        // them back.
        ProgramStarted = true;
        cbCaseIgnoreName.Checked = Settings.birCaseIgnoreName;
        cbRemoveTableNameOnImport.Checked = Settings.birRemoveTableName;
        cbReplaceLabs.Checked = Settings.birReplaceLabs;
        textBoxLabsDiagName.Text = Settings.SreplaceLabsDesc;
        cbDuplicationLabs.Checked = Settings.birDuplicateLabs;
        cbTextBoxDuplicates.Checked = Settings.birTextBoxDuplicates;
        cbReplaceProcedures.Checked = Settings.birReplaceProcedures;
        textBoxProceduresDiagName.Text = Settings.SreplaceProceduresDesc;
        cbDuplicationProcedures.Checked = Settings.birDuplicateProcedures;
        cbTextBoxDuplicatesProcedures.Checked = Settings.birTextBoxDuplicatesProcedures;
        cbReplaceBlankDiagnosis.Checked = Settings.birReplaceBlankDiagnosis;
        ProgramStarted = false;
    }

    //-------------------------------------------------
    private void btnOk_Click(object sender, EventArgs e)
    {
        // Writes every control back, including the two word-list text boxes. The values are saved
        // as typed, with no trimming.
        Settings.birCaseIgnoreName = cbCaseIgnoreName.Checked;
        Settings.birRemoveTableName = cbRemoveTableNameOnImport.Checked;
        Settings.birReplaceLabs = cbReplaceLabs.Checked;
        Settings.SreplaceLabsDesc = textBoxLabsDiagName.Text;
        Settings.birDuplicateLabs = cbDuplicationLabs.Checked;
        Settings.birTextBoxDuplicates = cbTextBoxDuplicates.Checked;
        Settings.birReplaceProcedures = cbReplaceProcedures.Checked;
        Settings.SreplaceProceduresDesc = textBoxProceduresDiagName.Text;
        Settings.birDuplicateProcedures = cbDuplicationProcedures.Checked;
        Settings.birTextBoxDuplicatesProcedures = cbTextBoxDuplicatesProcedures.Checked;
        Settings.birReplaceBlankDiagnosis = cbReplaceBlankDiagnosis.Checked;
        // Setting DialogResult on a dialog shown with ShowDialog closes it and becomes that call's
        // return value.
        DialogResult = DialogResult.OK;
    }

    //-------------------------------------------------
    private void btnCancel_Click(object sender, EventArgs e)
    {
        // Closes the dialog without touching Settings.
        DialogResult = DialogResult.Cancel;
    }

    //-------------------------------------------------
    private void InitializeComponent()
    {
        this.toolStrip1 = new System.Windows.Forms.ToolStrip();
        this.btnOk = new System.Windows.Forms.ToolStripButton();
        this.btnCancel = new System.Windows.Forms.ToolStripButton();
        this.panel1 = new System.Windows.Forms.Panel();
        this.label14 = new System.Windows.Forms.Label();
        this.panel2 = new System.Windows.Forms.Panel();
        this.label3 = new System.Windows.Forms.Label();
        this.cbCaseIgnoreName = new System.Windows.Forms.CheckBox();
        this.cbRemoveTableNameOnImport = new System.Windows.Forms.CheckBox();
        this.label1 = new System.Windows.Forms.Label();
        this.cbReplaceLabs = new System.Windows.Forms.CheckBox();
        this.textBoxLabsDiagName = new System.Windows.Forms.TextBox();
        this.cbDuplicationLabs = new System.Windows.Forms.CheckBox();
        this.cbTextBoxDuplicates = new System.Windows.Forms.CheckBox();
        this.label2 = new System.Windows.Forms.Label();
        this.cbReplaceProcedures = new System.Windows.Forms.CheckBox();
        this.textBoxProceduresDiagName = new System.Windows.Forms.TextBox();
        this.cbDuplicationProcedures = new System.Windows.Forms.CheckBox();
        this.cbTextBoxDuplicatesProcedures = new System.Windows.Forms.CheckBox();
        this.cbReplaceBlankDiagnosis = new System.Windows.Forms.CheckBox();
        this.toolStrip1.SuspendLayout();
        this.panel1.SuspendLayout();
        this.panel2.SuspendLayout();
        this.SuspendLayout();
        //
        // toolStrip1
        //
        this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnOk, this.btnCancel });
        this.toolStrip1.Name = "toolStrip1";
        this.btnOk.Name = "btnOk";
        this.btnOk.Text = "&OK";
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Text = "Mégse";
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        //
        // panel1
        //
        this.panel1.BackColor = System.Drawing.Color.SteelBlue;
        this.panel1.Controls.Add(this.label14);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(420, 24);
        this.label14.AutoSize = true;
        this.label14.ForeColor = System.Drawing.Color.White;
        this.label14.Location = new System.Drawing.Point(6, 5);
        this.label14.Name = "label14";
        this.label14.Text = "Import beállítások";
        //
        // panel2
        //
        this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label3, this.cbCaseIgnoreName, this.cbRemoveTableNameOnImport,
            this.label1, this.cbReplaceLabs, this.textBoxLabsDiagName, this.cbDuplicationLabs, this.cbTextBoxDuplicates,
            this.label2, this.cbReplaceProcedures, this.textBoxProceduresDiagName, this.cbDuplicationProcedures, this.cbTextBoxDuplicatesProcedures,
            this.cbReplaceBlankDiagnosis });
        this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel2.Name = "panel2";
        SetupLabel(this.label3, "label3", "Általános", 6);
        SetupCheckBox(this.cbCaseIgnoreName, "cbCaseIgnoreName", "Nevekben a kis- és nagybetű nem számít", 26);
        SetupCheckBox(this.cbRemoveTableNameOnImport, "cbRemoveTableNameOnImport", "Táblanév eltávolítása importáláskor", 48);
        SetupLabel(this.label1, "label1", "Laborok szűrője (10. oszlop)", 76);
        SetupCheckBox(this.cbReplaceLabs, "cbReplaceLabs", "Laborok szűrése ezekre a szavakra (';'-vel elválasztva):", 96);
        this.textBoxLabsDiagName.Location = new System.Drawing.Point(30, 118);
        this.textBoxLabsDiagName.Name = "textBoxLabsDiagName";
        this.textBoxLabsDiagName.Size = new System.Drawing.Size(370, 20);
        SetupCheckBox(this.cbDuplicationLabs, "cbDuplicationLabs", "A névben szereplő szó is egyezik (nem csak a pontos név)", 142);
        SetupCheckBox(this.cbTextBoxDuplicates, "cbTextBoxDuplicates", "Az egyező sorok törlése (a megtartásuk helyett)", 164);
        SetupLabel(this.label2, "label2", "Beavatkozások szűrője (18. oszlop)", 192);
        SetupCheckBox(this.cbReplaceProcedures, "cbReplaceProcedures", "Beavatkozások szűrése ezekre a szavakra (';'-vel elválasztva):", 212);
        this.textBoxProceduresDiagName.Location = new System.Drawing.Point(30, 234);
        this.textBoxProceduresDiagName.Name = "textBoxProceduresDiagName";
        this.textBoxProceduresDiagName.Size = new System.Drawing.Size(370, 20);
        SetupCheckBox(this.cbDuplicationProcedures, "cbDuplicationProcedures", "A névben szereplő szó is egyezik (nem csak a pontos név)", 258);
        SetupCheckBox(this.cbTextBoxDuplicatesProcedures, "cbTextBoxDuplicatesProcedures", "Az egyező sorok törlése (a megtartásuk helyett)", 280);
        SetupCheckBox(this.cbReplaceBlankDiagnosis, "cbReplaceBlankDiagnosis", "Üres diagnózis (18. oszlop) kitöltése a 9. oszlopból", 308);
        //
        // SettingsForm
        //
        this.ClientSize = new System.Drawing.Size(420, 385);
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.toolStrip1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SettingsForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Beállítások";
        this.Load += new System.EventHandler(this.SettingsForm_Load);
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Section headings are placed at x=6 in bold steel blue. top is the y pixel: 6, 76 and 192 for
    /// the three sections.
    /// </summary>
    private static void SetupLabel(System.Windows.Forms.Label label, string name, string text, int top)
    {
        label.AutoSize = true;
        label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
        label.ForeColor = System.Drawing.Color.SteelBlue;
        label.Location = new System.Drawing.Point(6, top);
        label.Name = name;
        label.Text = text;
    }

    /// <summary>
    /// Checkboxes sit at x=12, just inside the headings. The two text boxes are placed by hand at
    /// x=30.
    /// </summary>
    private static void SetupCheckBox(System.Windows.Forms.CheckBox checkBox, string name, string text, int top)
    {
        checkBox.AutoSize = true;
        checkBox.Location = new System.Drawing.Point(12, top);
        checkBox.Name = name;
        checkBox.Text = text;
    }


    //-------------------------------------------------
    protected override void Dispose(bool disposing)
    {
        // Same disposal pattern as the other forms: the container is released only on the managed
        // path.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

} //class
