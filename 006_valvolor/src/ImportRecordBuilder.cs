/*
 * Holds a plugin reference, a DataTable and an error text.
 */
using System.Data;

internal sealed class ImportRecordBuilder
{
    private valvolor.DataClass m_p_Plugin;
    private DataTable m_p_Data;
    private string m_p_ErrorString;
}
