/*
 * Tests the 004 plug-in's identity, its settings dialog and its numeric-string check, whose cases
 * TestHost holds.
 */
using System.Windows.Forms;
using PluginBase;
using Xunit;

public class Plugin004Tests
{
    private readonly IPluginBase plugin = TestHost.Load("004_valvolor");

    [Fact]
    public void Identity()
    {
        Assert.Equal("QUAVATO Dokumen Impor", plugin.PluginName);
        Assert.Equal("1.0.0", plugin.PluginHumanVersion);
    }

    [Fact]
    public void SettingsOkSavesTheStateAndCancelKeeps()
    {
        string settings = string.Empty;
        string heading = null;
        Assert.True(TestHost.Answer(form =>
        {
            // The heading is read before OK is clicked; it must combine the plug-in's name and
            // human version.
            heading = TestHost.Find<Label>(form, "labHeading").Text;
            TestHost.Find<CheckBox>(form, "ActivationStatusCheck").Checked = true;
            TestHost.Click(form, "OkButton");
        }, () => plugin.ShowSettings(ref settings)));
        Assert.Equal("Open current plugin QUAVATO Dokumen Impor (1.0.0) ?", heading);

        string saved = settings;
        bool shown = false;
        Assert.False(TestHost.Answer(form =>
        {
            // Reopening must show the saved checked state. Unchecking and then cancelling must
            // return false and keep the text unchanged.
            shown = TestHost.Find<CheckBox>(form, "ActivationStatusCheck").Checked;
            TestHost.Find<CheckBox>(form, "ActivationStatusCheck").Checked = false;
            TestHost.Click(form, "CancelButton");
        }, () => plugin.ShowSettings(ref settings)));
        Assert.True(shown);
        Assert.Equal(saved, settings);
    }

    [Fact]
    public void CheckNumericStringAcceptsOnlyDigits()
    {
        // The inputs and the expected results are in TestHost.AssertChecksNumericStrings.
        TestHost.AssertChecksNumericStrings(plugin);
    }
}
