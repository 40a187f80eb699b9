using System;
using System.Windows.Forms;

/// <summary>
/// Represents the Plugin-(De-)Activation-Behaviour Picker
/// </summary>
internal sealed partial class PluginConfigForm : Form
{
    /// <summary>
    /// Whether the form is currently loading
    /// </summary>

    private bool DialogLoaded;

    /// <summary>
    /// The associated plugin configuration
    /// </summary>

    private PluginConfig EnAdDefPicAdDefPic;

    /// <summary>
    /// Initializes a new object (constructor)
    /// </summary>

    public PluginConfigForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Gets the associated plugin configuration
    /// </summary>

    public PluginConfig Config()
    {
        PluginConfig bTmpReturn = EnAdDefPicAdDefPic;
        return bTmpReturn;
    }

    /// <summary>
    /// Sets the associated plugin configuration
    /// </summary>

    public void Config(PluginConfig value)
    {
        EnAdDefPicAdDefPic = value;
    }

    /// <summary>
    /// Ok button clicked, confirm changes to plugin
    /// </summary>

    private void Btn_Ok_Click(object sender, EventArgs e)
    {
        AdDefPiActivateThePlugin();
    }

    /// <summary>
    /// Applies the changes and closes the dialog with OK
    /// </summary>

    private void AdDefPiActivateThePlugin()
    {
        if (!EsPlgSetandMoveOnBut())
        {
            return;
        }

        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Cancel button clicked - stop activation of plugin
    /// </summary>

    private void Btn_Cancel_Click(object sender, EventArgs e)
    {
        PiCancelPluginloadBut();
    }

    /// <summary>
    /// sets the dialogresult to cancel - stop activation of plugin
    /// </summary>

    private void PiCancelPluginloadBut()
    {
        DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Shows the plugin information when the form loads
    /// </summary>

    private void AdPlgName_Load(object sender, EventArgs e)
    {
        DialogLoaded = true;
        EnPlgVerText();
        DialogLoaded = false;
    }

    /// <summary>
    /// Sets plugin information on form. Called at loading time.
    /// </summary>

    private bool EnPlgVerText()
    {
        labHeading.Text = string.Format("Open current plugin {0} ({1}) ?", Config().Data().PluginName, Config().Data().PluginHumanVersion);
        checkiActivationStatus.Checked = Config().IsEnabled();

        AdDefPicUpdateForm();

        return true;
    }

    /// <summary>
    /// Makes changes to plugin
    /// </summary>

    private bool EsPlgSetandMoveOnBut()
    {
        Config().IsEnabled(checkiActivationStatus.Checked);

        return true;
    }

    /// <summary>
    /// Hook for updating the displayed texts on form; currently does nothing.
    /// </summary>

    private void AdDefPicUpdateForm()
    {
    }

    /// <summary>
    /// checkbox changed
    /// </summary>

    private void Check1_CheckedChanged(object sender, EventArgs e)
    {
        if (!DialogLoaded)
        {
            AdDefPicUpdateForm();
        }
    }
}
