using System;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using PluginBase;
using Xunit;

public class Plugin002Tests
{
    private readonly IPluginBase plugin = TestHost.Load("002_valvolor");
    private readonly string dir = TestHost.TempDir();

    private static string Client(string code)
    {
        return TestHost.FixedWidth(32, 0, "K01", 3, code, 24, "20260115");
    }

    // A record: translator at 350, currency at 9 (the EmailFrom column where no file is named at 390).
    private static string Record(string translator, string currency)
    {
        return TestHost.FixedWidth(422, 0, "Z01", 3, "000002", 9, currency, 45, "12.5", 350, translator);
    }

    private static string Definition(string settings)
    {
        return "<def><General><ObridexSettings>" + SecurityElement.Escape(settings) + "</ObridexSettings></General></def>";
    }

    private bool Import(string settings, string pick, out string[][] output, params string[] lines)
    {
        string fileName = Path.Combine(dir, "in.txt");
        File.WriteAllText(fileName, string.Join(Environment.NewLine, lines), Encoding.GetEncoding(1250));
        plugin.ProgramSettings = "<program><General><DestFolder>" + dir + "/</DestFolder></General></program>";
        bool result = TestHost.Answer(form => TestHost.Pick(form, pick), () => plugin.DoWork(ref fileName, Definition(settings)));
        output = result ? File.ReadAllLines(fileName).Skip(1).Select(l => l.Split(';')).ToArray() : null;
        return result;
    }

    [Fact]
    public void Identity()
    {
        Assert.Equal("Import do programu X-OBRIDEX", plugin.PluginName);
        Assert.Equal("verzia 1.0 (build 0)", plugin.PluginHumanVersion);
    }

    [Fact]
    public void SettingsOkSavesAndCancelKeeps()
    {
        string settings = "REPLACEPROCEDURES:true";
        Assert.True(TestHost.Answer(form =>
        {
            TestHost.Find<CheckBox>(form, "cbReplaceLabs").Checked = true;
            TestHost.Click(form, "btnOk");
        }, () => plugin.ShowSettings(ref settings)));
        Assert.Contains("REPLACELABS:true\n", settings);
        Assert.Contains("REPLACEPROCEDURES:true\n", settings);
        string saved = settings;
        Assert.False(TestHost.Answer(form => TestHost.Click(form, "btnCancel"), () => plugin.ShowSettings(ref settings)));
        Assert.Equal(saved, settings);
    }

    [Fact]
    public void ImportWritesTheChosenClientsRecords()
    {
        string[][] output;
        Assert.True(Import("", "B2", out output, Client("A1"), Record("novak", "EUR"), Client("B2"), Record("kral", "CZK"), Record("horak", "EUR")));
        Assert.Equal(new[] { "kral", "horak" }, output.Select(r => r[0]));
        Assert.Equal(new[] { "CZK", "EUR" }, output.Select(r => r[1]));
        Assert.True(Import("", null, out output, Client("A1"), Record("novak", "EUR"), Client("B2"), Record("kral", "CZK")));
        Assert.Equal(new[] { "novak", "kral" }, output.Select(r => r[0]));
    }

    [Fact]
    public void FirstFilterContainsExactAndExclude()
    {
        string[] lines = { Client("A1"), Record("Novak Jan", "EUR"), Record("novak", "EUR"), Record("kral", "EUR") };
        string[][] output;
        Assert.True(Import("REPLACELABS:true\nLABSDIAGNAME:novak\nDUPLICATELABS:true", null, out output, lines));
        Assert.Equal(new[] { "Novak Jan", "novak" }, output.Select(r => r[0]));
        Assert.True(Import("REPLACELABS:true\nLABSDIAGNAME:novak;kral", null, out output, lines));
        Assert.Equal(new[] { "novak", "kral" }, output.Select(r => r[0]));
        Assert.True(Import("REPLACELABS:true\nLABSDIAGNAME:novak\nDUPLICATELABS:true\nTEXTBOXDUPLICATES:true", null, out output, lines));
        Assert.Equal(new[] { "kral" }, output.Select(r => r[0]));
    }

    [Fact]
    public void SecondFilterContainsExactAndExclude()
    {
        string[] lines = { Client("A1"), Record("a", "EUR cash"), Record("b", "eur"), Record("c", "CZK") };
        string[][] output;
        Assert.True(Import("REPLACEPROCEDURES:true\nPROCEDURESDIAGNAME:eur\nDUPLICATEPROCEDURES:true", null, out output, lines));
        Assert.Equal(new[] { "a", "b" }, output.Select(r => r[0]));
        Assert.True(Import("REPLACEPROCEDURES:true\nPROCEDURESDIAGNAME:eur", null, out output, lines));
        Assert.Equal(new[] { "b" }, output.Select(r => r[0]));
        Assert.True(Import("REPLACEPROCEDURES:true\nPROCEDURESDIAGNAME:czk\nTEXTBOXDUPLICATESPROCEDURES:true", null, out output, lines));
        Assert.Equal(new[] { "a", "b" }, output.Select(r => r[0]));
    }

    [Fact]
    public void MissingInputFileFailsWithMessage()
    {
        string fileName = Path.Combine(dir, "missing.txt");
        plugin.ProgramSettings = "<program><General><DestFolder>" + dir + "/</DestFolder></General></program>";
        Assert.False(plugin.DoWork(ref fileName, Definition("")));
        Assert.StartsWith("Chyba pri načítaní súboru", plugin.ErrorMessage);
    }
}
