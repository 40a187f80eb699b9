/// <summary>
/// Represents the plugin configuration
/// </summary>
internal sealed class PluginConfig
{
    /// <summary>
    /// Host data instance
    /// </summary>

    private valvolor.DataClass PluginInstance;

    /// <summary>
    /// Text of the configuration
    /// </summary>
    
    private string PluginConfigText;

    /// <summary>
    /// Whether plugin is enabled
    /// </summary>

    private bool PluginEnabled;

    /// <summary>
    /// Plugin name used as configuration section
    /// </summary>

    private string PluginSection = "x_belvezo";

    /// <summary>
    /// Initializes a new object (constructor)
    /// </summary>
    /// <param name="Instance">A valid host data instance</param>

    public PluginConfig(valvolor.DataClass Instance)
    {
        this.PluginInstance = Instance;
    }

    /// <summary>
    /// Gets the host data instance
    /// </summary>

    public valvolor.DataClass Data()
    {
        return this.PluginInstance;
    }

    /// <summary>
    /// Sets the host data instance
    /// </summary>

    public void Data(valvolor.DataClass value)
    {
        this.PluginInstance = value;
    }

    /// <summary>
    /// Gets the text of the configuration
    /// </summary>

    public string ConfigText()
    {
        return this.PluginConfigText;
    }

    /// <summary>
    /// Sets the text of the configuration
    /// </summary>

    public void ConfigText(string value)
    {
        this.PluginConfigText = value;
    }

    /// <summary>
    /// Gets whether plugin is enabled
    /// </summary>

    public bool IsEnabled()
    {
        return PluginEnabled;
    }

    /// <summary>
    /// Sets whether plugin is enabled
    /// </summary>
    public void IsEnabled(bool value)
    {
        this.PluginEnabled = value;
    }

    /// <summary>
    /// lets user choose the (de-)activation behaviour for the plugin
    /// </summary>

    public bool ShowEditor()
    {
        bool result = false;

        if (!LoadConfig(ConfigText()))
        {
            return result;
        }

        using (PluginConfigForm dialog = new PluginConfigForm())
        {
            dialog.Config(this);

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                result = SaveConfig();
            }
        }

        return result;
    }

    /// <summary>
    /// Reads the plugin state from the configuration
    /// </summary>

    public bool LoadConfig(string value)
    {
        ConfigText(value);
        XmlConfig c = new XmlConfig(ConfigText(), false);
        IsEnabled(c.ReadBool(this.PluginSection, "PluginHumanVersion", false));

        return true;
    }

    /// <summary>
    /// Saves the plugin state to the configuration
    /// </summary>

    public bool SaveConfig()
    {
        XmlConfig c = new XmlConfig(string.Empty, false);

        // save the plugin state
        c.WriteBool(this.PluginSection, "PluginHumanVersion", IsEnabled(), false);
        c.Save();

        ConfigText(c.GetXml());

        return true;
    }
}
