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

    private ItemProvider ImdogIeDogFileOut;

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
        ItemProvider bTmpReturn = ImdogIeDogFileOut;
        return bTmpReturn;
    }

    /// <summary>
    /// Sets the associated item provider
    /// </summary>

    public void ItemSource(ItemProvider value)
    {
        ImdogIeDogFileOut = value;
    }

    /// <summary>
    /// Ok button clicked
    /// </summary>

    private void P_OkButClick(object sender, EventArgs e)
    {
        WoTSMoveOn();
    }

    /// <summary>
    /// sets the dialogresult to ok
    /// </summary>

    private void WoTSMoveOn()
    {
        if (!WoTSaveIniFormDG())
        {
            return;
        }

        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Cancel button clicked
    /// </summary>

    private void WoTSCancelButClick(object sender, EventArgs e)
    {
        WoTSQuit();
    }

    /// <summary>
    /// sets the dialogresult to cancel
    /// </summary>

    private void WoTSQuit()
    {
        DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Loads the items from the item provider
    /// </summary>

    private void WoTSGetIni(object sender, EventArgs e)
    {
        DialogLoaded = true;
        SelecBindSrc = new BindingSource();
        SelecBindSrc.DataSource = ItemSource().fc();
        WoTSDG.AutoGenerateColumns = false;
        WoTSDG.DataSource = SelecBindSrc;
        
        if (SelecBindSrc.Count > 0)
        {
            WoTSHeadline.Text = "Open template to modify data in the listed info offices. If a file already exists, it will be overwritten.";
        }
        else
        {
            WoTSHeadline.Text = "No info offices selected. You can close this window, or enable options in where you are listed. This will take effect on training start, so please hurry.";
            WoTSFooter.Visible = false;
        }

        WoTSFormUpda();
        DialogLoaded = false;
    }

    /// <summary>
    /// Passes the selected item to the item provider
    /// </summary>

    private bool WoTSaveIniFormDG()
    {
        if (WoTSStatus.Checked)
        {
            // WoTSStatus: shift after current date
            ItemSource().ch(string.Empty);
        }
        else
        {
            if (SelecBindSrc.Current == null)
            {
                return false;
            }
            ItemSource().ch(((System.Data.DataRowView)SelecBindSrc.Current).Row["Titel"].ToString());
        }
        return true;
    }

    /// <summary>
    /// Hook for updating the displayed texts on form; currently does nothing.
    /// </summary>

    private void WoTSFormUpda()
    {
    }

    /// <summary>
    /// checkbox changed
    /// </summary>

    private void WoTSStatusChg(object sender, EventArgs e)
    {
        if (!DialogLoaded)
        {
            WoTSFormUpda();
        }
    }

    private void WoTSDGClickPlugs(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
    {
        DataGridViewCellMouseEventArgs datagridviewcellmouseevent = e;
        if (datagridviewcellmouseevent.RowIndex == -1)
        {
            return;
        }

        this.P_Okbut.PerformClick();
    }
}
