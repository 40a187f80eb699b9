/*
 * Holds the plugin's two settings, whether rows are limited and the value to limit them to, and
 * moves them between a text of "name=value" lines and SettingsForm. LoadSettings parses the text
 * into limitEnabled and limitValue. SettingsForm edits those fields in place, and ShowSettingsForm
 * turns them back into text that ReturnMe hands out. The constructor loads an empty text, so a new
 * instance starts with the limit off.
 */
using System.Windows.Forms;
using valvolor;
using System.Security.Cryptography;



internal sealed partial class SettingsDialog
{

    #region (( поля ))

    private DataClass ownerPlugin;
    private string settingsData;
    // SettingsForm читает и записывает эти поля.
    internal bool limitEnabled;
    internal string limitValue;
    private string defaultValue = string.Empty;

    #endregion


    #region (( конструкторы ))

    public SettingsDialog(DataClass dataClass)
    {
        initComponents(dataClass);
    }

    #endregion


    #region (( методы ))

    private void initComponents(DataClass dataClass)
    {
        ownerPlugin = dataClass;
        LoadSettings(string.Empty);
    }

    // Загружает текст настроек плагина; отсутствующие ключи сохраняют значения по умолчанию.
    public void ParseMe(string settings)
    {
        LoadSettings(settings);
    }

    // Показывает SettingsForm; после OK новый текст настроек возвращает ReturnMe.
    public bool ShowSettingsForm()
    {
        using (SettingsForm form = new SettingsForm(this))
        {
            if (form.ShowDialog() != DialogResult.OK) return false;
        }
        // Built only after OK, so ReturnMe gives null until a form has been accepted; by now the
        // form has written its choices into the two fields.
        settingsData = "limitEnabled=" + (limitEnabled ? "true" : "false") + "\n" +
                       "limitValue=" + limitValue;
        return true;
    }

    public string ReturnMe()
    {
        return settingsData;
    }

    // Читает строки вида "name=value"; false, если строка не такого вида.
    public bool LoadSettings(string settings)
    {
        limitEnabled = false;
        limitValue = defaultValue;
        foreach (string line in settings.Replace("\r", "").Split('\n'))
        {
            if (line.Trim().Length == 0) continue;
            int pos = line.IndexOf('=');
            // A line without '=' returns false at once, keeping whatever the earlier lines had
            // already set.
            if (pos < 0) return false;
            string value = line.Substring(pos + 1);
            switch (line.Substring(0, pos).Trim())
            {
                // Only the exact word true, after trimming, turns the limit on: "limitEnabled=
                // true" gives true, "True" gives false; limitValue keeps its spaces.
                case "limitEnabled": limitEnabled = value.Trim() == "true"; break;
                case "limitValue": limitValue = value; break;
            }
        }
        return true;
    }

    public bool IsLimitEnabled()
    {
        return limitEnabled;
    }

    public string GetLimitStringValue()
    {
        return limitValue;
    }

    #endregion
}
