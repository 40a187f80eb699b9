/*
 * Implements the host's plugin interface: ShowSettings edits the plugin settings text through
 * PluginSettings, and DoWork converts a semicolon-separated import file. RunImport copies the
 * source to a new file whose name is built from a folder read from ProgramSettings and a new GUID,
 * and opens the copy with FlexCel as all-text columns. It removes the leading document header rows
 * into a table so the user can pick one document, writes a caption row, then filters and completes
 * the item rows before saving the copy. Failures set ErrorMessage and return false.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using FlexCel.Core;
using FlexCel.XlsAdapter;
using PluginBase;

namespace valvolor
{
    public class DataClass : IPluginBase
    {
        private string m_p_ProgramSettings;
        private string m_p_ErrorMessage;

        /// <summary>
        /// Host settings text; RunImport reads the work folder from it, so it must be assigned
        /// before DoWork runs.
        /// </summary>
        public string ProgramSettings
        {
            get
            {
                return m_p_ProgramSettings;
            }
            set
            {
                m_p_ProgramSettings = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return m_p_ErrorMessage;
            }
            set
            {
                m_p_ErrorMessage = value;
            }
        }

        /// <summary>
        /// The full four-part assembly version, e.g. 1.2.3.0.
        /// </summary>
        public string PluginVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string PluginHumanVersion
        {
            get
            {
                string[] ls_Parts = PluginVersion.Split(new char[] { '.' });
                return string.Format(ResourceStrings.LookupString(-917793021), ls_Parts[0], ls_Parts[1], ls_Parts[2]);
            }
        }

        public string PluginName
        {
            get
            {
                return ResourceStrings.LookupString(-917792972);
            }
        }

        /// <summary>
        /// The ref string is replaced only when the dialog returns OK and the save succeeds;
        /// otherwise the caller's text stays as it was and false is returned.
        /// </summary>
        public bool ShowSettings(ref string PluginSettings)
        {
            bool flag = false;
            PluginSettings settings = new PluginSettings(this);
            settings.SetSettingsText(PluginSettings);
            if (settings.ShowSettingsDialog())
            {
                PluginSettings = settings.GetSettingsText();
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Through the ref name the host gets back the path of the converted copy, not the file it
        /// passed in.
        /// </summary>
        public bool DoWork(ref string ImportDataSourceFileName, string ImportDefSettings)
        {
            return RunImport(ref ImportDataSourceFileName, ImportDefSettings);
        }

        private bool RunImport(ref string as_FileName, string as_ImportDefSettings)
        {
            bool flag = false;
            XmlSettingsStore store = new XmlSettingsStore(as_ImportDefSettings, false);
            PluginSettings settings = new PluginSettings(this);
            // The import definition carries the plugin's own settings text inside one of its keys;
            // LoadSettings parses that nested text separately.
            if (!settings.LoadSettings(store.ReadString(ResourceStrings.LookupString(-917792901), ResourceStrings.LookupString(-917792922), string.Empty)))
            {
                ErrorMessage = ResourceStrings.LookupString(-917792869);
                return flag;
            }
            store = new XmlSettingsStore(ProgramSettings, false);
            string ls_TempFolder = store.ReadString(ResourceStrings.LookupString(-917792901), ResourceStrings.LookupString(-917792832), string.Empty);
            string ls_SourceFile = as_FileName;
            string ls_WorkFile = string.Format(ResourceStrings.LookupString(-917792817), ls_TempFolder, Guid.NewGuid().ToString());
            // The caller's name is replaced before the copy is attempted, so it points at the work
            // file path even when a later step fails.
            as_FileName = ls_WorkFile;
            try
            {
                File.Copy(ls_SourceFile, ls_WorkFile, true);
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format(ResourceStrings.LookupString(-917792800), ex.Message);
                return flag;
            }
            // Clears attributes, such as read-only, that File.Copy keeps from the source, so the
            // copy can be overwritten by the final save.
            File.SetAttributes(ls_WorkFile, FileAttributes.Normal);

            // All 255 columns are read as text, so values keep the raw form they have in the file
            // instead of being converted to numbers or dates.
            ColumnImportType[] columnTypes = new ColumnImportType[255];
            for (int index = 0; index < columnTypes.Length; index++)
            {
                columnTypes[index] = ColumnImportType.Text;
            }
            XlsFile xls = new XlsFile(true);
            try
            {
                // Opens the copy as text with ';' as separator, starting at row 1 and column 1, in
                // the system default encoding.
                xls.Open(as_FileName, TFileFormats.Text, ';', 1, 1, columnTypes, Encoding.Default, true);
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format(ResourceStrings.LookupString(-917793165), as_FileName, ex.Message);
                return flag;
            }
            string ls_DocumentFilter = string.Empty;
            // The order matters: header rows are removed first, then a blank row is put on top and
            // filled with the captions that ProcessRows uses to find its columns.
            if (!ReadDocumentHeaders(xls, out ls_DocumentFilter))
            {
                return flag;
            }
            InsertHeaderRow(xls);
            WriteHeader(xls);
            if (!ProcessRows(xls, ls_DocumentFilter, settings))
            {
                return flag;
            }
            // Writes over the copy in the same text format; the source file is never written.
            xls.Save(as_FileName, TFileFormats.Text, ';', Encoding.Default);
            xls = null;
            flag = true;
            return flag;
        }

        /// <summary>
        /// Walks item rows from row 2, since row 1 holds the captions. A row is deleted, and the
        /// same index checked again, when it belongs to another document than the filter, has a
        /// blank name or has a quantity of 0 or less; otherwise it is completed and the index moves
        /// on. Because the loop is do-while, row 2 is examined once even when only the caption row
        /// exists.
        /// </summary>
        private bool ProcessRows(XlsFile axls_File, string as_DocumentFilter, PluginSettings ap_Settings)
        {
            bool flag = false;
            int row = 2;
            int columnDocument = FindColumn(1, axls_File, ResourceStrings.LookupString(-917793082));
            int columnCode1 = FindColumn(1, axls_File, ResourceStrings.LookupString(-917793037));
            int columnCode2 = FindColumn(1, axls_File, ResourceStrings.LookupString(-917793051));
            int columnCode3 = FindColumn(1, axls_File, ResourceStrings.LookupString(-917793514));
            int columnTargetCode = FindColumn(1, axls_File, ResourceStrings.LookupString(-917793528));
            int columnQuantity = FindColumn(1, axls_File, ResourceStrings.LookupString(-917793479));
            int columnPrice = FindColumn(1, axls_File, ResourceStrings.LookupString(-917793491));
            int columnTotal = FindColumn(1, axls_File, ResourceStrings.LookupString(-917793467));
            int columnRatio = FindColumn(1, axls_File, ResourceStrings.LookupString(-917793420));
            int columnAmount = FindColumn(1, axls_File, ResourceStrings.LookupString(-917793430));
            int columnName = FindColumn(1, axls_File, ResourceStrings.LookupString(-917793406));
            int columnOptional = FindColumn(1, axls_File, ResourceStrings.LookupString(-917793394));
            string ls_Code = string.Empty;
            decimal value = 0m;
            bool skip = false;
            do
            {
                skip = false;
                // An empty filter keeps rows of every document.
                if (!string.IsNullOrEmpty(as_DocumentFilter) && CellReader.GetCell(axls_File, row, columnDocument) != as_DocumentFilter)
                {
                    skip = true;
                }
                if (string.IsNullOrEmpty(CellReader.GetCell(axls_File, row, columnName).Trim()))
                {
                    skip = true;
                }
                // Quantity is only parsed for rows that have not already been rejected.
                if (!skip && CellReader.GetDecimal(axls_File, row, columnQuantity) <= 0m)
                {
                    skip = true;
                }
                if (skip)
                {
                    TXlsCellRange range = new TXlsCellRange(row, 1, row, axls_File.ColCount);
                    // Deleting shifts the next row up into this index, which is why row is not
                    // incremented on this path.
                    axls_File.DeleteRange(range, TFlxInsertMode.ShiftRowDown);
                }
                else
                {
                    // A blank optional cell is filled with a fixed marker, the same value that
                    // counts as "no code" in the code columns below.
                    if (string.IsNullOrEmpty(CellReader.GetCell(axls_File, row, columnOptional).Trim()))
                    {
                        axls_File.SetCellValue(row, columnOptional, ResourceStrings.LookupString(-917793374));
                    }
                    // The target code comes from the first code column, else the second, with the
                    // marker treated as empty. The third column is used only when KeepExisting is
                    // set and is taken even if it holds the marker: marker, empty and "A1" with
                    // KeepExisting give "A1".
                    ls_Code = CellReader.GetCell(axls_File, row, columnCode1);
                    if (ls_Code == ResourceStrings.LookupString(-917793374))
                    {
                        ls_Code = string.Empty;
                    }
                    if (string.IsNullOrEmpty(ls_Code))
                    {
                        ls_Code = CellReader.GetCell(axls_File, row, columnCode2);
                        if (ls_Code == ResourceStrings.LookupString(-917793374))
                        {
                            ls_Code = string.Empty;
                        }
                    }
                    if (string.IsNullOrEmpty(ls_Code) && ap_Settings.GetKeepExisting())
                    {
                        ls_Code = CellReader.GetCell(axls_File, row, columnCode3);
                    }
                    axls_File.SetCellValue(row, columnTargetCode, ls_Code);
                    // Total is quantity times price, e.g. 4 × 2.5 = 10.
                    value = CellReader.GetDecimal(axls_File, row, columnQuantity) * CellReader.GetDecimal(axls_File, row, columnPrice);
                    axls_File.SetCellValue(row, columnTotal, CellReader.FormatDecimal(value));
                    value = CellReader.GetDecimal(axls_File, row, columnPrice);
                    // Ratio is amount divided by price, rounded to 4 places with halves away from
                    // zero, e.g. 10 / 3 gives 3.3333; a zero price writes 0 instead of dividing.
                    if (value != 0m)
                    {
                        axls_File.SetCellValue(row, columnRatio, CellReader.FormatDecimal(Math.Round(CellReader.GetDecimal(axls_File, row, columnAmount) / value, 4, MidpointRounding.AwayFromZero)));
                    }
                    else
                    {
                        axls_File.SetCellValue(row, columnRatio, CellReader.FormatDecimal(0m));
                    }
                    row++;
                }
            } while (row <= axls_File.RowCount);
            flag = true;
            return flag;
        }

        /// <summary>
        /// Labels the first 16 fields of the file by position. ProcessRows finds its columns by
        /// these captions, so moving a caption changes which field it reads; for example the
        /// document filter is compared with column 1 and the target code lands in column 16.
        /// </summary>
        private void WriteHeader(XlsFile axls_File)
        {
            axls_File.SetCellValue(1, 1, ResourceStrings.LookupString(-917793082));
            axls_File.SetCellValue(1, 2, ResourceStrings.LookupString(-917793406));
            axls_File.SetCellValue(1, 3, ResourceStrings.LookupString(-917793366));
            axls_File.SetCellValue(1, 4, ResourceStrings.LookupString(-917793430));
            axls_File.SetCellValue(1, 5, ResourceStrings.LookupString(-917793318));
            axls_File.SetCellValue(1, 6, ResourceStrings.LookupString(-917793051));
            axls_File.SetCellValue(1, 7, ResourceStrings.LookupString(-917793479));
            axls_File.SetCellValue(1, 8, ResourceStrings.LookupString(-917793394));
            axls_File.SetCellValue(1, 9, ResourceStrings.LookupString(-917793296));
            axls_File.SetCellValue(1, 10, ResourceStrings.LookupString(-917793491));
            axls_File.SetCellValue(1, 11, ResourceStrings.LookupString(-917793037));
            axls_File.SetCellValue(1, 12, ResourceStrings.LookupString(-917793514));
            axls_File.SetCellValue(1, 13, ResourceStrings.LookupString(-917793287));
            axls_File.SetCellValue(1, 14, ResourceStrings.LookupString(-917793467));
            axls_File.SetCellValue(1, 15, ResourceStrings.LookupString(-917793420));
            axls_File.SetCellValue(1, 16, ResourceStrings.LookupString(-917793528));
        }

        /// <summary>
        /// Inserts a copy of row 1 above it and blanks every cell of that copy, so the former first
        /// item row moves to row 2 and row 1 is left empty for WriteHeader.
        /// </summary>
        private void InsertHeaderRow(XlsFile axls_File)
        {
            TXlsCellRange range = new TXlsCellRange(1, 1, 1, axls_File.ColCount);
            axls_File.InsertAndCopyRange(range, 1, 1, 1, TFlxInsertMode.ShiftRowDown);
            for (int column = 1; column <= axls_File.ColCount; column++)
            {
                axls_File.SetCellValue(1, column, string.Empty);
            }
        }

        /// <summary>
        /// Removes the leading header rows: a row counts as a header while column 2 holds exactly
        /// six digits, read as DDMMYY. Each header row is stored in a DataTable with a new Guid and
        /// its text columns, then deleted. The first row that fails the six-digit test ends the
        /// scan and stays as the first item row. ErrorMessage is set when a date is invalid, column
        /// 1 is blank, no header is found or the picker is cancelled.
        /// </summary>
        private bool ReadDocumentHeaders(XlsFile axls_File, out string as_DocumentFilter)
        {
            bool flag = false;
            as_DocumentFilter = string.Empty;
            DataTable table = new DataTable();
            table.Columns.Add(ResourceStrings.LookupString(-917793310), typeof(Guid));
            table.Columns.Add(ResourceStrings.LookupString(-917793301), typeof(string));
            table.Columns.Add(ResourceStrings.LookupString(-917793762), typeof(DateTime));
            table.Columns.Add(ResourceStrings.LookupString(-917793782), typeof(string));
            table.Columns.Add(ResourceStrings.LookupString(-917793731), typeof(string));
            table.Columns.Add(ResourceStrings.LookupString(-917793712), typeof(string));
            table.Columns.Add(ResourceStrings.LookupString(-917793723), typeof(string));
            table.Columns.Add(ResourceStrings.LookupString(-917793676), typeof(string));
            table.Columns.Add(ResourceStrings.LookupString(-917793693), typeof(string));
            table.Columns.Add(ResourceStrings.LookupString(-917793640), typeof(string));
            table.Columns.Add(ResourceStrings.LookupString(-917793651), typeof(string));
            int row = 1;
            string ls_Text = string.Empty;
            DateTime date = DateTime.MinValue;
            DataRow dataRow;
            TXlsCellRange range;
            do
            {
                ls_Text = CellReader.GetCell(axls_File, row, 2);
                if (!CheckNumericString(ls_Text) || ls_Text.Length != 6)
                {
                    break;
                }
                try
                {
                    // The day and month come from the first four digits and the year from a
                    // looked-up prefix plus the last two digits, so 150324 gives day 15 and month
                    // 3; an impossible date throws into the catch below.
                    date = new DateTime(Convert.ToInt32(ResourceStrings.LookupString(-917793632) + ls_Text.Substring(4)), Convert.ToInt32(ls_Text.Substring(2, 2)), Convert.ToInt32(ls_Text.Substring(0, 2)));
                }
                catch
                {
                    ErrorMessage = string.Format(ResourceStrings.LookupString(-917793623), ls_Text);
                    return flag;
                }
                ls_Text = CellReader.GetCell(axls_File, row, 1);
                if (string.IsNullOrEmpty(ls_Text.Trim()))
                {
                    ErrorMessage = string.Format(ResourceStrings.LookupString(-917793563));
                    return flag;
                }
                dataRow = table.NewRow();
                dataRow[ResourceStrings.LookupString(-917793310)] = Guid.NewGuid();
                dataRow[ResourceStrings.LookupString(-917793301)] = CellReader.GetCell(axls_File, row, 1);
                dataRow[ResourceStrings.LookupString(-917793762)] = date;
                dataRow[ResourceStrings.LookupString(-917793782)] = CellReader.GetCell(axls_File, row, 3);
                dataRow[ResourceStrings.LookupString(-917793731)] = CellReader.GetCell(axls_File, row, 4);
                dataRow[ResourceStrings.LookupString(-917793712)] = CellReader.GetCell(axls_File, row, 5);
                dataRow[ResourceStrings.LookupString(-917793723)] = CellReader.GetCell(axls_File, row, 6);
                // Column 7 of a header row is not stored.
                dataRow[ResourceStrings.LookupString(-917793676)] = CellReader.GetCell(axls_File, row, 8);
                dataRow[ResourceStrings.LookupString(-917793693)] = CellReader.GetCell(axls_File, row, 9);
                dataRow[ResourceStrings.LookupString(-917793640)] = CellReader.GetCell(axls_File, row, 10);
                dataRow[ResourceStrings.LookupString(-917793651)] = CellReader.GetCell(axls_File, row, 11);
                table.Rows.Add(dataRow);
                range = new TXlsCellRange(row, 1, row, axls_File.ColCount);
                // Deleting moves the next row into row 1, so row stays 1 and the loop reads row 1
                // again until a non-header row appears or the sheet is empty.
                axls_File.DeleteRange(range, TFlxInsertMode.ShiftRowDown);
            } while (row <= axls_File.RowCount);
            // At least one header row is required. The picker's result becomes the document
            // filter for the item rows.
            if (table.Rows.Count < 1)
            {
                ErrorMessage = string.Format(ResourceStrings.LookupString(-917793938));
                return flag;
            }
            ItemProvider picker = new ItemProvider(this, table);
            if (!picker.ShowPicker())
            {
                ErrorMessage = ResourceStrings.LookupString(-917793795);
                return flag;
            }
            as_DocumentFilter = picker.Choice();
            flag = true;
            return flag;
        }

        /// <summary>
        /// Returns the 1-based column in the given row whose text equals the caption, ignoring case
        /// and surrounding spaces, or 0 when none matches; the first match wins and a cell that
        /// throws is skipped.
        /// </summary>
        private int FindColumn(int ai_Row, XlsFile axls_File, string as_Caption)
        {
            int result = 0;
            int columnCount = axls_File.ColCount;
            if (columnCount > 0)
            {
                for (int column = 1; column <= columnCount; column++)
                {
                    string ls_Text = string.Empty;
                    try
                    {
                        ls_Text = CellReader.GetCell(axls_File, ai_Row, column);
                        if (ls_Text.Trim().ToLower() == as_Caption.Trim().ToLower())
                        {
                            result = column;
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds the platform directory separator unless the path already ends with one, e.g. "temp"
        /// becomes "temp\" on Windows.
        /// </summary>
        private string EnsureTrailingSeparator(string as_Path)
        {
            if (as_Path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                return as_Path;
            }
            return as_Path + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// True only for a non-empty string made wholly of the digits 0 to 9, e.g. "150324" is true
        /// while "15-03" and "" are false; ToUpper does not change digits.
        /// </summary>
        public bool CheckNumericString(string Text)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return false;
            }
            string ls_Text = Text.ToUpper();
            for (int index = 0; index < ls_Text.Length; index++)
            {
                switch (ls_Text[index])
                {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        continue;
                }
                return false;
            }
            return true;
        }
    }
}
