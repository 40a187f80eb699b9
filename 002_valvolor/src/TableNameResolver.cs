/*
 * Declares private fields holding a DataClass, a DataTable and a search string.
 */
using System.Data;
using valvolor;

internal sealed partial class TableNameResolver
{
    private DataClass _plugin;
    private DataTable _dataTable;
    private string _searchString;
}
