/*
 * Drives the 005 plug-in through its host interface: identity strings, the settings dialog
 * answered by TestHost's timer, and imports of ';'-separated files filtered on DOCTYPECODE. The
 * Import helper writes the input into a fresh temp directory and names that directory as ConvDir
 * in the program settings. It passes the limit settings inside the import definition. Every import
 * test therefore sets ProgramSettings before DoWork.
 */
using System.IO;
using System.Security;
using System.Windows.Forms;
using PluginBase;
using Xunit;

public class Plugin005Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own plug-in object and
    /// empty temp directory.
    /// </summary>
    private readonly IPluginBase plugin = TestHost.Load("005_valvolor");
    private readonly string dir = TestHost.TempDir();

    // Imports the ';' lines with the plug-in settings text in the import definition; the output lines, or null after false.
    private string[] Import(string settings, params string[] lines)
    {
        string fileName = Path.Combine(dir, "in.txt");
        File.WriteAllLines(fileName, lines);
        plugin.ProgramSettings = "<program><Parameters><ConvDir>" + dir + "</ConvDir></Parameters></program>";
        // Escape keeps any XML-special characters in the settings text from breaking the
        // definition.
        string definition = "<import><Parameters><Start>" + SecurityElement.Escape(settings) + "</Start></Parameters></import>";
        if (!plugin.DoWork(ref fileName, definition)) return null;
        // The converted file must be written under ConvDir.
        Assert.StartsWith(dir, fileName);
        return File.ReadAllLines(fileName);
    }

    [Fact]
    public void Identity()
    {
        Assert.Equal("X_TALSAVIK.XLS for Zalvovio XLS2XLS 1.0", plugin.PluginName);
        Assert.Equal("1.0.0.0", plugin.PluginVersion);
        Assert.Equal("v.1.0.0", plugin.PluginHumanVersion);
    }

    [Fact]
    public void SettingsOkSavesAndCancelKeeps()
    {
        string settings = string.Empty;
        Assert.True(TestHost.Answer(form =>
        {
            TestHost.Find<CheckBox>(form, "chkUseLimit").Checked = true;
            TestHost.Find<ComboBox>(form, "cbLimitValue").Text = "INV";
            TestHost.Click(form, "btnOk");
        }, () => plugin.ShowSettings(ref settings)));
        Assert.Equal("limitEnabled=true\nlimitValue=INV", settings);

        string saved = settings;
        bool shown = false;
        // Reopening shows the saved values. Cancel then returns false and leaves settings
        // untouched, even after the box is unchecked.
        Assert.False(TestHost.Answer(form =>
        {
            shown = TestHost.Find<CheckBox>(form, "chkUseLimit").Checked && TestHost.Find<ComboBox>(form, "cbLimitValue").Text == "INV";
            TestHost.Find<CheckBox>(form, "chkUseLimit").Checked = false;
            TestHost.Click(form, "btnCancel");
        }, () => plugin.ShowSettings(ref settings)));
        Assert.True(shown);
        Assert.Equal(saved, settings);
    }

    [Fact]
    public void ImportWithoutLimitCopiesAllRows()
    {
        string[] lines = { "ID;DOCTYPECODE;SUM", "1;INV;10", "2;ORD;20" };
        Assert.Equal(lines, Import("limitEnabled=false\nlimitValue=INV", lines));
    }

    [Fact]
    public void LimitKeepsOnlyTheMatchingRows()
    {
        // The header row is kept and matching is case-sensitive, so "4;inv;40" is dropped.
        Assert.Equal(new[] { "ID;DOCTYPECODE;SUM", "1;INV;10", "3;INV;30" },
            Import("limitEnabled=true\nlimitValue=INV", "ID;DOCTYPECODE;SUM", "1;INV;10", "2;ORD;20", "3;INV;30", "4;inv;40"));
    }

    [Fact]
    public void LimitWithoutDocTypeCodeColumnFailsWithMessage()
    {
        // With the limit on, a header without DOCTYPECODE makes DoWork return false.
        Assert.Null(Import("limitEnabled=true\nlimitValue=INV", "ID;TYPE;SUM", "1;INV;10"));
        Assert.Equal("В шапке файла не обнаружена граф 'DOCTYPECODE'.", plugin.ErrorMessage);
    }
}
