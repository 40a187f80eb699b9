/*
 * Holds a DataClass reference, a DataTable and a string result for DataClassDupliSzures.
 */
using System.Windows.Forms;
using FlexCel.Core;
using FlexCel.XlsAdapter;
using System.Data;
using valvolor;

internal partial class DataClassDupliSzures
{
    private DataClass PlugClass;
    private DataTable oDataTable;
    private string removeListResult;        
}
