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
    /// Path of the configuration
    /// </summary>
    
    private string PluginConfigPath;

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
    /// Gets the path of the configuration
    /// </summary>

    public string ConfigPath()
    {
        return this.PluginConfigPath;
    }

    /// <summary>
    /// Sets the path of the configuration
    /// </summary>

    public void ConfigPath(string a)
    {
        this.PluginConfigPath = a;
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
    public void IsEnabled(bool a)
    {
        this.PluginEnabled = a;
    }

    /// <summary>
    /// lets user choose the (de-)activation behaviour for the plugin
    /// </summary>

    public bool ShowEditor()
    {
        bool bDefPickerReturn = false;

        if (!LoadConfig(ConfigPath()))
        {
            return bDefPickerReturn;
        }

        using (PluginConfigForm newUninstPlugDiag = new PluginConfigForm())
        {
            newUninstPlugDiag.Config(this);

            if (newUninstPlugDiag.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                bool DefaultCheckboxState = SaveConfig();

                bDefPickerReturn = DefaultCheckboxState;
            }
        }

        return bDefPickerReturn;
    }

    /// <summary>
    /// Reads the plugin state from the configuration
    /// </summary>

    public bool LoadConfig(string a)
    {
        ConfigPath(a);
        XmlConfig c = new XmlConfig(ConfigPath(), false);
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

        ConfigPath(c.GetXml());

        return true;
    }
}
