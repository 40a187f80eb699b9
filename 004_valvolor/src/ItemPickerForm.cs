using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Represents the item picker form
/// </summary>
internal sealed partial class ItemPickerForm : Form
{
    /// <summary>
    /// The associated item provider
    /// </summary>

    private ItemProvider Source;

    /// <summary>
    /// Initializes a new object (constructor)
    /// </summary>

    public ItemPickerForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Gets the associated item provider
    /// </summary>

    public ItemProvider ItemSource()
    {
        return Source;
    }

    /// <summary>
    /// Sets the associated item provider
    /// </summary>

    public void ItemSource(ItemProvider value)
    {
        Source = value;
    }

    /// <summary>
    /// Ok button clicked
    /// </summary>

    private void OkButton_Click(object sender, EventArgs e)
    {
        AcceptChoice();
    }

    /// <summary>
    /// sets the dialogresult to ok
    /// </summary>

    private void AcceptChoice()
    {
        if (!SaveChoice())
        {
            return;
        }

        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Cancel button clicked
    /// </summary>

    private void CancelButton_Click(object sender, EventArgs e)
    {
        CancelChoice();
    }

    /// <summary>
    /// sets the dialogresult to cancel
    /// </summary>

    private void CancelChoice()
    {
        DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Loads the items from the item provider
    /// </summary>

    private void ItemPickerForm_Load(object sender, EventArgs e)
    {
        DialogLoaded = true;
        ItemBindingSource = new BindingSource();
        ItemBindingSource.DataSource = ItemSource().GridRows();
        ItemGrid.AutoGenerateColumns = false;
        ItemGrid.DataSource = ItemBindingSource;
        
        if (ItemBindingSource.Count > 0)
        {
            Headline.Text = "Open template to modify data in the listed info offices. If a file already exists, it will be overwritten.";
        }
        else
        {
            Headline.Text = "No info offices selected. You can close this window, or enable options in where you are listed. This will take effect on training start, so please hurry.";
            FooterPanel.Visible = false;
        }

        UpdateForm();
        DialogLoaded = false;
    }

    /// <summary>
    /// Passes the selected item to the item provider
    /// </summary>

    private bool SaveChoice()
    {
        if (AllRowsCheck.Checked)
        {
            // AllRowsCheck: all records, no chosen key
            ItemSource().Choice(string.Empty);
        }
        else
        {
            if (ItemBindingSource.Current == null)
            {
                return false;
            }
            ItemSource().Choice(((System.Data.DataRowView)ItemBindingSource.Current).Row["Titel"].ToString());
        }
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

    private void AllRowsCheck_CheckedChanged(object sender, EventArgs e)
    {
        if (!DialogLoaded)
        {
            UpdateForm();
        }
    }

    private void ItemGrid_CellMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
    {
        if (e.RowIndex == -1)
        {
            return;
        }

        this.OkButton.PerformClick();
    }
}
