/*
 * Tests the 001 plug-in only through IPluginBase: its identity strings, the OK and Cancel paths of
 * its settings dialog, and DoWork on '|'-delimited rows. DoWork's output is narrowed by the picked
 * key, by the lab and procedure filters, and by the blank-diagnosis option. Each Import call
 * writes the rows to in.txt in the test's own folder, points ProgramSettings at that folder and
 * lets TestHost answer the picker. The returned rows are indexed from 0, so r[2] is the key, r[9]
 * the lab and r[17] the procedure.
 */
using System.IO;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using PluginBase;
using Xunit;

public class Plugin001Tests
{
    /// <summary>
    /// xUnit creates a new test-class instance for each test, so every test gets its own plug-in
    /// object and temporary folder.
    /// </summary>
    private readonly IPluginBase plugin = TestHost.Load("001_valvolor");
    private readonly string dir = TestHost.TempDir();

    // One '|' row: date in column 2, key in 3, fallback diagnosis in 9, lab in 10, procedure in 18.
    private static string Row(string key, string lab, string procedure, string fallback = "")
    {
        // The filler "x" keeps all 22 cells non-empty, so rows differ only in the cells set below.
        string[] cells = Enumerable.Repeat("x", 22).ToArray();
        cells[1] = "2026-01-02";
        cells[2] = key;
        cells[8] = fallback;
        cells[9] = lab;
        cells[17] = procedure;
        return string.Join("|", cells);
    }

    private static string Settings(string lines)
    {
        // Options are "NAME:value" entries separated by '\n'. SecurityElement.Escape turns '<',
        // '&' and quotes in them into entities, so the definition stays well-formed XML.
        return "<import><SETTING><All>" + SecurityElement.Escape(lines) + "</All></SETTING></import>";
    }

    // Imports the rows; the picker is confirmed for all rows, or for the row whose key is pick.
    private string[][] Import(string settings, string pick, params string[] rows)
    {
        string fileName = Path.Combine(dir, "in.txt");
        File.WriteAllLines(fileName, rows);
        plugin.ProgramSettings = "<program><SETTING><SETTINGPATH>" + dir + "</SETTINGPATH></SETTING></program>";
        return TestHost.Import(plugin, fileName, settings, pick);
    }

    [Fact]
    public void Identity()
    {
        Assert.Equal("x_lorvora", plugin.PluginName);
        Assert.Equal("1.0.0.0", plugin.PluginVersion);
        Assert.Equal("1.0.0", plugin.PluginHumanVersion);
    }

    [Fact]
    public void SettingsOkSavesAndCancelKeeps()
    {
        string settings = string.Empty;
        // TestHost.Answer works the form that the second callback opens; clicking OK must make
        // ShowSettings return true.
        Assert.True(TestHost.Answer(form =>
        {
            TestHost.Find<CheckBox>(form, "cbReplaceLabs").Checked = true;
            TestHost.Find<TextBox>(form, "textBoxLabsDiagName").Text = "alt;ast";
            TestHost.Find<CheckBox>(form, "cbTextBoxDuplicatesProcedures").Checked = true;
            TestHost.Click(form, "btnOk");
        }, () => plugin.ShowSettings(ref settings)));
        // Every option is written as NAME:value plus '\n'. REPLACEPROCEDURES was never touched and
        // is still written, as false.
        Assert.Contains("REPLACELABS:true\n", settings);
        Assert.Contains("LABSDIAGNAME:alt;ast\n", settings);
        Assert.Contains("TEXTBOXDUPLICATESPROCEDURES:true\n", settings);
        Assert.Contains("REPLACEPROCEDURES:false\n", settings);

        string saved = settings;
        bool shown = false;
        // Reopening must show the saved values. Unchecking and then cancelling must return false
        // and leave the text byte for byte as saved.
        Assert.False(TestHost.Answer(form =>
        {
            shown = TestHost.Find<CheckBox>(form, "cbReplaceLabs").Checked && TestHost.Find<TextBox>(form, "textBoxLabsDiagName").Text == "alt;ast";
            TestHost.Find<CheckBox>(form, "cbReplaceLabs").Checked = false;
            TestHost.Click(form, "btnCancel");
        }, () => plugin.ShowSettings(ref settings)));
        Assert.True(shown);
        Assert.Equal(saved, settings);
    }

    [Fact]
    public void ImportKeepsTheChosenKeysRows()
    {
        // Picking 222 keeps that key's two rows in input order and drops both 111 rows, whatever
        // their lab.
        Assert.Equal(new[] { "ast", "crp" }, Import(Settings(""), "222", Row("111", "alt", "p"), Row("222", "ast", "p"), Row("111", "crp", "p"), Row("222", "crp", "p")).Select(r => r[9]));
    }

    [Fact]
    public void ImportOfAllRows()
    {
        // A null pick confirms the picker for all records, so both keys come through.
        Assert.Equal(new[] { "111", "222" }, Import(Settings(""), null, Row("111", "alt", "p"), Row("222", "ast", "p")).Select(r => r[2]));
    }

    [Fact]
    public void LabsFilterContainsExactAndExclude()
    {
        string[] rows = { Row("1", "ALT high", "p"), Row("1", "alt", "p"), Row("1", "crp", "p") };
        // With DUPLICATELABS, labs containing "alt" in any case pass, including "ALT high".
        // Without it, a cell must equal one of the ';'-separated names. Adding TEXTBOXDUPLICATES
        // turns the contains match into an exclusion, which leaves only "crp".
        Assert.Equal(new[] { "ALT high", "alt" }, Import(Settings("REPLACELABS:true\nLABSDIAGNAME:alt\nDUPLICATELABS:true"), null, rows).Select(r => r[9]));
        Assert.Equal(new[] { "alt", "crp" }, Import(Settings("REPLACELABS:true\nLABSDIAGNAME:alt;crp\nDUPLICATELABS:false"), null, rows).Select(r => r[9]));
        Assert.Equal(new[] { "crp" }, Import(Settings("REPLACELABS:true\nLABSDIAGNAME:alt\nDUPLICATELABS:true\nTEXTBOXDUPLICATES:true"), null, rows).Select(r => r[9]));
    }

    [Fact]
    public void ProceduresFilterContainsExactAndExclude()
    {
        string[] rows = { Row("1", "l", "X-ray chest"), Row("1", "l", "x-ray"), Row("1", "l", "ecg") };
        // The same three modes apply to procedures. In the last case, TEXTBOXDUPLICATESPROCEDURES
        // alone excludes the exact name "ecg".
        Assert.Equal(new[] { "X-ray chest", "x-ray" }, Import(Settings("REPLACEPROCEDURES:true\nPROCEDURESDIAGNAME:x-ray\nDUPLICATEPROCEDURES:true"), null, rows).Select(r => r[17]));
        Assert.Equal(new[] { "x-ray" }, Import(Settings("REPLACEPROCEDURES:true\nPROCEDURESDIAGNAME:x-ray"), null, rows).Select(r => r[17]));
        Assert.Equal(new[] { "X-ray chest", "x-ray" }, Import(Settings("REPLACEPROCEDURES:true\nPROCEDURESDIAGNAME:ecg\nTEXTBOXDUPLICATESPROCEDURES:true"), null, rows).Select(r => r[17]));
    }

    [Fact]
    public void BlankDiagnosisIsFilledFromColumn9OnlyWhenSet()
    {
        // An empty procedure cell takes the fallback "J10" only when REPLACEBLANKDIAGNOSIS is set.
        // A filled "K20" stays even though its fallback is J11.
        Assert.Equal(new[] { "J10", "K20" }, Import(Settings("REPLACEBLANKDIAGNOSIS:true"), null, Row("1", "l", "", "J10"), Row("1", "l", "K20", "J11")).Select(r => r[17]));
        Assert.Equal("", Import(Settings(""), null, Row("1", "l", "", "J10"))[0][17]);
    }

    [Fact]
    public void EmptyKeyCellFailsWithMessage()
    {
        string fileName = Path.Combine(dir, "in.txt");
        // The second row's key is a single space, which counts as empty, so DoWork fails even
        // though the first row is valid.
        File.WriteAllLines(fileName, new[] { Row("1", "l", "p"), Row(" ", "l", "p") });
        plugin.ProgramSettings = "<program><SETTING><SETTINGPATH>" + dir + "</SETTINGPATH></SETTING></program>";
        Assert.False(plugin.DoWork(ref fileName, Settings("")));
        Assert.Equal("Üres TAJ szam! (Guid)", plugin.ErrorMessage);
    }

    [Fact]
    public void MissingInputFileFailsWithMessage()
    {
        string fileName = Path.Combine(dir, "missing.txt");
        plugin.ProgramSettings = "<program><SETTING><SETTINGPATH>" + dir + "</SETTINGPATH></SETTING></program>";
        Assert.False(plugin.DoWork(ref fileName, Settings("")));
        // Only the beginning of the error message is compared.
        Assert.StartsWith("Nem sikerült a fájl replikálása", plugin.ErrorMessage);
    }
}
