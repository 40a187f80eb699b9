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

    private PluginConfig Configuration;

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
        return Configuration;
    }

    /// <summary>
    /// Sets the associated plugin configuration
    /// </summary>

    public void Config(PluginConfig value)
    {
        Configuration = value;
    }

    /// <summary>
    /// Ok button clicked, confirm changes to plugin
    /// </summary>

    private void Btn_Ok_Click(object sender, EventArgs e)
    {
        AcceptChanges();
    }

    /// <summary>
    /// Applies the changes and closes the dialog with OK
    /// </summary>

    private void AcceptChanges()
    {
        if (!SaveChanges())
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
        CancelChanges();
    }

    /// <summary>
    /// sets the dialogresult to cancel - stop activation of plugin
    /// </summary>

    private void CancelChanges()
    {
        DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Shows the plugin information when the form loads
    /// </summary>

    private void PluginConfigForm_Load(object sender, EventArgs e)
    {
        DialogLoaded = true;
        ShowPluginInfo();
        DialogLoaded = false;
    }

    /// <summary>
    /// Sets plugin information on form. Called at loading time.
    /// </summary>

    private bool ShowPluginInfo()
    {
        labHeading.Text = string.Format("Open current plugin {0} ({1}) ?", Config().Data().PluginName, Config().Data().PluginHumanVersion);
        ActivationStatusCheck.Checked = Config().IsEnabled();

        UpdateForm();

        return true;
    }

    /// <summary>
    /// Makes changes to plugin
    /// </summary>

    private bool SaveChanges()
    {
        Config().IsEnabled(ActivationStatusCheck.Checked);

        return true;
    }

    /// <summary>
    /// Hook for updating the displayed texts on form; currently does nothing.
    /// </summary>

    private void UpdateForm()
    {
    }

    /// <summary>
    /// checkbox changed
    /// </summary>

    private void ActivationStatusCheck_CheckedChanged(object sender, EventArgs e)
    {
        if (!DialogLoaded)
        {
            UpdateForm();
        }
    }
}
