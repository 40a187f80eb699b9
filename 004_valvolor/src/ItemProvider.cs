using System.Data;
using System.Windows.Forms;

/// <summary>
/// Hands the records to the item picker and keeps the user's choice
/// </summary>
internal sealed class ItemProvider
{
    /// <summary>
    /// Host data instance
    /// </summary>

    private valvolor.DataClass PluginInstance;

    /// <summary>
    /// The records: key, date and description at positions 1, 2 and 3
    /// </summary>

    private DataTable Records;

    /// <summary>
    /// The chosen key, empty for all records
    /// </summary>

    private string ChosenKey = string.Empty;

    /// <summary>
    /// Initializes a new object (constructor)
    /// </summary>

    public ItemProvider(valvolor.DataClass Instance, DataTable Table)
    {
        this.PluginInstance = Instance;
        this.Records = Table;
    }

    /// <summary>
    /// Shows the item picker; true after OK
    /// </summary>

    public bool ShowPicker()
    {
        using (ItemPickerForm Picker = new ItemPickerForm())
        {
            Picker.ItemSource(this);
            return Picker.ShowDialog() == DialogResult.OK;
        }
    }

    /// <summary>
    /// Gets the chosen key, empty for all records
    /// </summary>

    public string Choice()
    {
        return ChosenKey;
    }

    /// <summary>
    /// Gets the rows for the grid, with the key, date and description under the grid's names
    /// </summary>

    public DataTable GridRows()
    {
        DataTable rows = Records.Copy();
        rows.Columns[1].ColumnName = "Titel";
        rows.Columns[2].ColumnName = "Datum";
        rows.Columns[3].ColumnName = "Ortsname";
        return rows;
    }

    /// <summary>
    /// Sets the chosen key
    /// </summary>

    public void Choice(string value)
    {
        ChosenKey = value;
    }
}
