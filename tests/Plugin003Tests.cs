/*
 * Tests the 003 plug-in through IPluginBase on UTF-8 fixed-width lines. Series lines start with
 * "01" and hold the id the picker chooses; the rail lines starting with "04" after a series line
 * belong to it. The definition carries the filter text in settings/PluginData. tmp_dir names the
 * folder where the plug-in writes an xgeco_*.dat file whose first line is a ';'-separated header.
 * Rows are compared after that header, with r[0] holding the first-filter text.
 */
using System;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using PluginBase;
using Xunit;

public class Plugin003Tests
{
    private readonly IPluginBase plugin = TestHost.Load("003_valvolor");
    private readonly string dir = TestHost.TempDir();

    private static string Series(string id)
    {
        // A 61-character line with "01" at offset 0, the series id at 18 and a date at 53.
        return TestHost.FixedWidth(61, 0, "01", 18, id, 53, "20260301");
    }

    // A rail row: LRSid at 65 (first filter), LRFrom at 489 (second filter), H0fraga 2.5, H0svar 10, Ph1 4.
    private static string Rail(string sid, string from)
    {
        return TestHost.FixedWidth(502, 0, "04", 3, "000007", 65, sid, 138, "2.5", 193, "10", 213, "4", 489, from);
    }

    private static string Definition(string settings)
    {
        return "<def><settings><PluginData>" + SecurityElement.Escape(settings) + "</PluginData></settings></def>";
    }

    // The rows below the header row.
    private string[][] Import(string settings, string pick, params string[] lines)
    {
        string fileName = Path.Combine(dir, "in.txt");
        File.WriteAllText(fileName, string.Join(Environment.NewLine, lines), Encoding.UTF8);
        plugin.ProgramSettings = "<program><settings><tmp_dir>" + dir + "</tmp_dir></settings></program>";
        return TestHost.Import(plugin, fileName, Definition(settings), pick).Skip(1).ToArray();
    }

    [Fact]
    public void Identity()
    {
        Assert.Equal("X-OBRIDEX V2", plugin.PluginName);
        Assert.Equal("V1.0.0", plugin.PluginHumanVersion);
    }

    [Fact]
    public void SettingsOkSavesAndCancelKeeps()
    {
        string settings = string.Empty;
        Assert.True(TestHost.Answer(form =>
        {
            TestHost.Find<CheckBox>(form, "cbReplaceProcedures").Checked = true;
            TestHost.Find<TextBox>(form, "textBoxProceduresDiagName").Text = "HGL";
            TestHost.Click(form, "btnOk");
        }, () => plugin.ShowSettings(ref settings)));
        // REPLACEPROCEDURES must be directly followed by PROCEDURESDIAGNAME, each ending in '\n'.
        Assert.Contains("REPLACEPROCEDURES:true\nPROCEDURESDIAGNAME:HGL\n", settings);
        string saved = settings;
        Assert.False(TestHost.Answer(form => TestHost.Click(form, "btnCancel"), () => plugin.ShowSettings(ref settings)));
        Assert.Equal(saved, settings);
    }

    [Fact]
    public void ImportWritesTheChosenSeriesRows()
    {
        string[][] output = Import("", "S2", Series("S1"), Rail("track 1", "CST"), Series("S2"), Rail("track 2", "HGL"), Rail("track 3", "NRK"));
        // Exactly one xgeco_*.dat file may exist, and its header line must begin with these five
        // column names.
        Assert.StartsWith("LSDatum;LRTill;LRPv1;LRSkyltPh;LRRad;", File.ReadLines(Directory.GetFiles(dir, "xgeco_*.dat").Single()).First());
        Assert.Equal(new[] { "track 2", "track 3" }, output.Select(r => r[0]));
        // Columns 1 to 4 of the first row must hold the second-filter text "HGL" and then "10.0",
        // "1" and "7"; "10.0" shows a number written with one decimal and '.'.
        Assert.Equal(new[] { "HGL", "10.0", "1", "7" }, output[0].Take(5).Skip(1));
    }

    [Fact]
    public void FirstFilterContainsExactAndExclude()
    {
        string[] lines = { Series("S1"), Rail("Track 1 north", "A"), Rail("track 1", "A"), Rail("track 2", "A") };
        // "track 1" in contains mode keeps the first two rows, and the exact list keeps the last
        // two. TEXTBOXDUPLICATES without DUPLICATELABS excludes only the exact name "track 2", so
        // "Track 1 north" survives.
        Assert.Equal(new[] { "Track 1 north", "track 1" }, Import("REPLACELABS:true\nLABSDIAGNAME:track 1\nDUPLICATELABS:true", null, lines).Select(r => r[0]));
        Assert.Equal(new[] { "track 1", "track 2" }, Import("REPLACELABS:true\nLABSDIAGNAME:track 1;track 2", null, lines).Select(r => r[0]));
        Assert.Equal(new[] { "Track 1 north", "track 1" }, Import("REPLACELABS:true\nLABSDIAGNAME:track 2\nTEXTBOXDUPLICATES:true", null, lines).Select(r => r[0]));
    }

    [Fact]
    public void SecondFilterContainsExactAndExclude()
    {
        string[] lines = { Series("S1"), Rail("a", "HGL-N"), Rail("b", "hgl"), Rail("c", "CST") };
        // "HGL" in contains mode matches both "HGL-N" and "hgl", while exact "hgl" keeps only b.
        // Setting both flags excludes every contains match, which leaves "CST".
        Assert.Equal(new[] { "a", "b" }, Import("REPLACEPROCEDURES:true\nPROCEDURESDIAGNAME:HGL\nDUPLICATEPROCEDURES:true", null, lines).Select(r => r[0]));
        Assert.Equal(new[] { "b" }, Import("REPLACEPROCEDURES:true\nPROCEDURESDIAGNAME:hgl", null, lines).Select(r => r[0]));
        Assert.Equal(new[] { "c" }, Import("REPLACEPROCEDURES:true\nPROCEDURESDIAGNAME:hgl\nDUPLICATEPROCEDURES:true\nTEXTBOXDUPLICATESPROCEDURES:true", null, lines).Select(r => r[0]));
    }

    [Fact]
    public void MissingInputFileFailsWithMessage()
    {
        string fileName = Path.Combine(dir, "missing.txt");
        plugin.ProgramSettings = "<program><settings><tmp_dir>" + dir + "</tmp_dir></settings></program>";
        Assert.False(plugin.DoWork(ref fileName, Definition("")));
        // When the input file is absent, DoWork must return false, and only the beginning of the
        // message is compared.
        Assert.StartsWith("Kan ej läsa in filen", plugin.ErrorMessage);
    }
}
