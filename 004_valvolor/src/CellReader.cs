using System;
using System.Globalization;
using FlexCel.XlsAdapter;

/// <summary>
/// Reads cells as text and as numbers; numbers are read and written with '.' as separator
/// </summary>
internal static class CellReader
{
    /// <summary>
    /// Gets the cell as text, empty where the sheet holds no cell
    /// </summary>

    public static string GetCell(XlsFile xlsFile, int Row, int Col)
    {
        return Convert.ToString(xlsFile.GetCellValue(Row, Col), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Gets the cell as a number, 0 where it holds none
    /// </summary>

    public static decimal GetDecimal(XlsFile xlsFile, int Row, int Col)
    {
        decimal functionReturnValue;
        if (!decimal.TryParse(GetCell(xlsFile, Row, Col).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out functionReturnValue))
        {
            functionReturnValue = 0m;
        }
        return functionReturnValue;
    }

    /// <summary>
    /// Formats a number for a cell
    /// </summary>

    public static string FormatDecimal(decimal Value)
    {
        return Value.ToString(CultureInfo.InvariantCulture);
    }
}
