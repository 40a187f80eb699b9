/*
 * Tests the 002 plug-in through IPluginBase on fixed-width lines. Client lines start with "K01"
 * and carry the code the picker chooses; each record line starting with "Z01" belongs to the
 * client line above it. Import writes the lines in code page 1250, gives DestFolder without a
 * trailing separator and drops the output's header row, so r[0] is the translator and r[1] the
 * currency. The filter tests use the same option names as plug-in 001 and check contains, exact
 * and exclude modes on translator and on currency.
 */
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
        // A 32-character line: after the width, FixedWidth takes offset-and-text pairs, here "K01"
        // at 0, the code at 3 and a date at 24.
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

    // The rows below the header row; the destination folder is given without a trailing separator.
    private string[][] Import(string settings, string pick, params string[] lines)
    {
        string fileName = Path.Combine(dir, "in.txt");
        File.WriteAllText(fileName, string.Join(Environment.NewLine, lines), Encoding.GetEncoding(1250));
        plugin.ProgramSettings = "<program><General><DestFolder>" + dir + "</DestFolder></General></program>";
        return TestHost.Import(plugin, fileName, Definition(settings), pick).Skip(1).ToArray();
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
        // The dialog starts from existing text holding REPLACEPROCEDURES:true, so the saved text
        // must keep that option beside the newly checked REPLACELABS.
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
        string[][] output = Import("", "B2", Client("A1"), Record("novak", "EUR"), Client("B2"), Record("kral", "CZK"), Record("horak", "EUR"));
        // Exactly one g2*.csv file must appear. Choosing B2 keeps kral and horak, the records
        // after that client line, each with its own currency.
        Assert.Single(Directory.GetFiles(dir, "g2*.csv"));
        Assert.Equal(new[] { "kral", "horak" }, output.Select(r => r[0]));
        Assert.Equal(new[] { "CZK", "EUR" }, output.Select(r => r[1]));
        // A null pick writes the records of all clients in file order.
        Assert.Equal(new[] { "novak", "kral" }, Import("", null, Client("A1"), Record("novak", "EUR"), Client("B2"), Record("kral", "CZK")).Select(r => r[0]));
        // A EUR record with a file but no cost keeps its units.
        string noCost = TestHost.FixedWidth(422, 0, "Z01", 3, "000002", 88, "40", 117, "EUR", 390, "doc.txt", 410, "3");
        // Single also checks that the client line produces no data row of its own.
        Assert.Equal("40", Import("", null, Client("A1"), noCost).Single()[3]);
    }

    [Fact]
    public void FirstFilterContainsExactAndExclude()
    {
        string[] lines = { Client("A1"), Record("Novak Jan", "EUR"), Record("novak", "EUR"), Record("kral", "EUR") };
        // "novak" in contains mode matches "Novak Jan" and "novak" regardless of case. The exact
        // list keeps novak and kral, and the exclude mode drops both novak rows.
        Assert.Equal(new[] { "Novak Jan", "novak" }, Import("REPLACELABS:true\nLABSDIAGNAME:novak\nDUPLICATELABS:true", null, lines).Select(r => r[0]));
        Assert.Equal(new[] { "novak", "kral" }, Import("REPLACELABS:true\nLABSDIAGNAME:novak;kral", null, lines).Select(r => r[0]));
        Assert.Equal(new[] { "kral" }, Import("REPLACELABS:true\nLABSDIAGNAME:novak\nDUPLICATELABS:true\nTEXTBOXDUPLICATES:true", null, lines).Select(r => r[0]));
    }

    [Fact]
    public void SecondFilterContainsExactAndExclude()
    {
        string[] lines = { Client("A1"), Record("a", "EUR cash"), Record("b", "eur"), Record("c", "CZK") };
        // The third case drops "CZK" for the name "czk", so the exclusion ignores case.
        Assert.Equal(new[] { "a", "b" }, Import("REPLACEPROCEDURES:true\nPROCEDURESDIAGNAME:eur\nDUPLICATEPROCEDURES:true", null, lines).Select(r => r[0]));
        Assert.Equal(new[] { "b" }, Import("REPLACEPROCEDURES:true\nPROCEDURESDIAGNAME:eur", null, lines).Select(r => r[0]));
        Assert.Equal(new[] { "a", "b" }, Import("REPLACEPROCEDURES:true\nPROCEDURESDIAGNAME:czk\nTEXTBOXDUPLICATESPROCEDURES:true", null, lines).Select(r => r[0]));
    }

    [Fact]
    public void MissingInputFileFailsWithMessage()
    {
        string fileName = Path.Combine(dir, "missing.txt");
        plugin.ProgramSettings = "<program><General><DestFolder>" + dir + "/</DestFolder></General></program>";
        // When the input file is absent, DoWork must return false and set a message that begins
        // with this text.
        Assert.False(plugin.DoWork(ref fileName, Definition("")));
        Assert.StartsWith("Chyba pri načítaní súboru", plugin.ErrorMessage);
    }
}
