/*
 * Holds one plugin option, whether existing codes are kept, and converts it to and from XML
 * settings text through XmlSettingsStore. LoadSettings stores the text and reads the flag,
 * defaulting to false; SaveSettings writes the flag into a new document and replaces the text with
 * that document's XML. ShowSettingsDialog loads the current text, lets SettingsDialog edit the
 * flag and saves only when the dialog returns OK.
 */
using System.Windows.Forms;

internal sealed class PluginSettings
{
    private valvolor.DataClass m_p_Plugin;
    private string m_p_SettingsText;
    private bool m_p_KeepExisting;
    /// <summary>
    /// LoadSettings and SaveSettings use this section name and the same key id, so a value they
    /// write can be read back.
    /// </summary>
    private string m_p_SectionName = ResourceStrings.LookupString(-917791719);

    public PluginSettings(valvolor.DataClass adc_Plugin)
    {
        SetPlugin(adc_Plugin);
    }

    public valvolor.DataClass GetPlugin()
    {
        return m_p_Plugin;
    }

    public void SetPlugin(valvolor.DataClass adc_Plugin)
    {
        m_p_Plugin = adc_Plugin;
    }

    public string GetSettingsText()
    {
        return m_p_SettingsText;
    }

    public void SetSettingsText(string as_SettingsText)
    {
        m_p_SettingsText = as_SettingsText;
    }

    public bool GetKeepExisting()
    {
        return m_p_KeepExisting;
    }

    public void SetKeepExisting(bool ab_KeepExisting)
    {
        m_p_KeepExisting = ab_KeepExisting;
    }

    public bool ShowSettingsDialog()
    {
        bool flag = false;
        // LoadSettings returns true whenever it does not throw, so in practice the dialog is shown
        // on every call.
        if (!LoadSettings(GetSettingsText()))
        {
            return flag;
        }
        using (SettingsDialog dialog = new SettingsDialog())
        {
            dialog.SetSettings(this);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                flag = SaveSettings();
            }
        }
        return flag;
    }

    public bool LoadSettings(string as_SettingsText)
    {
        bool flag = false;
        SetSettingsText(as_SettingsText);
        XmlSettingsStore store = new XmlSettingsStore(GetSettingsText(), false);
        SetKeepExisting(store.ReadBool(m_p_SectionName, ResourceStrings.LookupString(-917791729), false));
        flag = true;
        return flag;
    }

    public bool SaveSettings()
    {
        bool flag = false;
        // The store starts from empty text, so the saved XML holds only this section and key, and
        // anything else in the earlier settings text is dropped.
        XmlSettingsStore store = new XmlSettingsStore(string.Empty, false);
        store.WriteBool(m_p_SectionName, ResourceStrings.LookupString(-917791729), GetKeepExisting(), false);
        store.Save();
        SetSettingsText(store.GetXml());
        flag = true;
        return flag;
    }
}
