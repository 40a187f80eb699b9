using System.Windows.Forms;
using valvolor;
using System.Security.Cryptography;



internal sealed partial class SettingsDialog
{

    #region (( поля ))

    private DataClass ownerPlugin;
    private string settingsData;
    private bool limitEnabled;
    private string limitValue;
    private string defaultValue = string.Empty;

    #endregion


    #region (( конструкторы ))

    public SettingsDialog(DataClass dataClass)
    {
        initComponents(dataClass);
    }

    #endregion



}
