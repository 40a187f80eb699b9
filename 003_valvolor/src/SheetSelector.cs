/*
 * Partial class that holds a plugin, a data table and a series string.
 */
using System.Data;

using valvolor;

internal sealed partial class SheetSelector
{
    private DataClass plugin;
    private DataTable table;
    private string seriePV;
}
