/*
 * Imports a semicolon-separated text file as a plugin. DoWork copies the source to a new path
 * built from a configured template and a fresh GUID, and opens the copy with FlexCel with every
 * column read as text. It then lets the user pick a value through ItemProvider from records built
 * from the rows, inserts a header row, deletes rows that fail the filters and fills derived
 * columns on the rows it keeps. The copy's path goes back through the ref parameter, and
 * ErrorMessage holds the reason whenever false is returned. ProgramSettings must be set before
 * DoWork, because the output template is read from it.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using PluginBase;
using FlexCel.XlsAdapter;
using FlexCel.Core;

namespace valvolor
{
    /// <summary>
    /// Between calls the only state kept is the settings text and the last error text.
    /// </summary>
    public class DataClass : PluginBase.IPluginBase
    {
        private string fsProgramSettings = string.Empty;
        private string fsErrorMessage = string.Empty;

        public string ProgramSettings
        {
            get
            {
                return this.fsProgramSettings;
            }
            set
            {
                this.fsProgramSettings = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return this.fsErrorMessage;
            }
            set
            {
                this.fsErrorMessage = value;
            }
        }

        public string PluginVersion
        {
            get
            {
                // Version of the executing assembly, which is this plugin's own assembly.
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string PluginHumanVersion
        {
            get
            {
                string[] VersionParts = this.PluginVersion.Split('.');
                return string.Format("{0}.{1}.{2}", VersionParts[0], VersionParts[1], VersionParts[2]);
            }
        }

        public string PluginName
        {
            get
            {
                return "QUAVATO Dokumen Impor";
            }
        }

        /// <summary>
        /// The editor starts from the current settings. The ref argument is overwritten, and true
        /// returned, only when ShowEditor reports true; otherwise the caller's text is left as it
        /// was.
        /// </summary>
        public bool ShowSettings(ref string PluginSettings)
        {
            bool functionReturnValue = false;
            PluginConfig frmSettings = new PluginConfig(this);
            frmSettings.ConfigText(PluginSettings);
            if (frmSettings.ShowEditor())
            {
                PluginSettings = frmSettings.ConfigText();
                functionReturnValue = true;
            }
            return functionReturnValue;
        }

        public bool DoWork(ref string ImportDataSourceFileName, string ImportDefSettings)
        {
            return DoWorkInternal(ref ImportDataSourceFileName, ImportDefSettings);
        }

        /// <summary>
        /// Steps run in a fixed order: validate the import definition, copy, open, pick, add the
        /// header row, filter and compute, then save. Any failure returns false and leaves its
        /// reason in ErrorMessage.
        /// </summary>
        private bool DoWorkInternal(ref string OrigDataSourceFile, string ImportDefSettings)
        {
            XlsFile xls;
            bool functionReturnValue = false;
            int i;
            XmlConfig oStg = new XmlConfig(ImportDefSettings, false);
            string TargetFile;
            PluginConfig oConfig = new PluginConfig(this);

            // A value read from the import definition must be accepted by LoadConfig before any
            // file is touched. oConfig is kept because ProcessRows later asks it whether the third
            // source column may be used.
            if (!oConfig.LoadConfig(oStg.ReadString(ResourceStrings.LookupString(-1863560207), ResourceStrings.LookupString(-1863560436), string.Empty)))
            {
                ErrorMessage = "Error: Invalid File Source";
                return functionReturnValue;
            }

            // From here on, settings are read from ProgramSettings rather than from the import
            // definition.
            oStg = new XmlConfig(ProgramSettings, false);

            ColumnImportType[] MyColTypes;

            string OutTemplate = oStg.ReadString(ResourceStrings.LookupString(-1863560207), "XLSOutTemplate", string.Empty);
            string SourceFile = OrigDataSourceFile;
            TargetFile = string.Format(ResourceStrings.LookupString(-1863560347), OutTemplate, Guid.NewGuid().ToString());
            // The caller's path is replaced before the copy is tried. The caller therefore gets
            // the target path even when a later step fails.
            OrigDataSourceFile = TargetFile;

            try
            {
                File.Copy(SourceFile, TargetFile, true);
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Gagal Copy File: {0}", ex.Message);
                return functionReturnValue;
            }
            // Resets attributes such as read-only that were copied from the source, so the final
            // Save can overwrite this file.
            File.SetAttributes(TargetFile, FileAttributes.Normal);

            // Reads 255 columns as Text so FlexCel does not turn cell values into numbers or
            // dates. The code later compares them as strings.
            MyColTypes = new ColumnImportType[255];
            for (i = 0; i < MyColTypes.Length; i++)
            {
                MyColTypes[i] = ColumnImportType.Text;
            }

            xls = new XlsFile(true);
            try
            {
                // The separator and Encoding.Default here match the Save call below, so the file
                // is written back in the format it was read in.
                xls.Open(TargetFile, TFileFormats.Text, ';', 1, 1, MyColTypes, System.Text.Encoding.Default, true);
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("ErrorMessage = Error: Time Read File {0} {1}", TargetFile, ex.Message);
                return functionReturnValue;
            }

            string SelectedValue = string.Empty;
            // This must run before InsertHeaderRow, because ReadRecords treats row 1 as data.
            if (!ReadRecords(xls, out SelectedValue))
            {
                return functionReturnValue;
            }
            // After the insert, the original data starts at row 2, which is where ProcessRows
            // begins. WriteHeaders must fill row 1 first, because ProcessRows finds its columns by
            // those header names.
            InsertHeaderRow(xls);
            WriteHeaders(xls);
            if (!ProcessRows(xls, SelectedValue, oConfig))
            {
                return functionReturnValue;
            }
            // Only the copy is overwritten; the source file passed in is never written.
            xls.Save(TargetFile, TFileFormats.Text, ';', System.Text.Encoding.Default);
            xls = null;
            functionReturnValue = true;
            return functionReturnValue;
        }

        /// <summary>
        /// Each column index is found by header text in row 1, so it depends on the names
        /// WriteHeaders wrote. A name that is not found gives 0.
        /// </summary>
        private bool ProcessRows(XlsFile xlsFile, string SelectedValue, PluginConfig oConfig)
        {
            int nRow = 2;
            string strValue;
            decimal decValue;
            bool IsSkipped;

            int ColKey = GetExcelColumnIndex(1, xlsFile, ResourceStrings.LookupString(-1863560596));
            int ColSource1 = GetExcelColumnIndex(1, xlsFile, ResourceStrings.LookupString(-1863560583));
            int ColSource2 = GetExcelColumnIndex(1, xlsFile, ResourceStrings.LookupString(-1863560817));
            int ColSource3 = GetExcelColumnIndex(1, xlsFile, ResourceStrings.LookupString(-1863560804));
            int ColTarget = GetExcelColumnIndex(1, xlsFile, ResourceStrings.LookupString(-1863560798));
            int ColPrice = GetExcelColumnIndex(1, xlsFile, ResourceStrings.LookupString(-1863560781));
            int ColQuantity = GetExcelColumnIndex(1, xlsFile, ResourceStrings.LookupString(-1863560761));
            int ColAmount = GetExcelColumnIndex(1, xlsFile, ResourceStrings.LookupString(-1863560721));
            int ColFreightPerPcs = GetExcelColumnIndex(1, xlsFile, ResourceStrings.LookupString(-1863560706));
            int ColFreight = GetExcelColumnIndex(1, xlsFile, ResourceStrings.LookupString(-1863560960));
            int ColRequired = GetExcelColumnIndex(1, xlsFile, ResourceStrings.LookupString(-1863560920));
            int ColInsurancePerPcs = GetExcelColumnIndex(1, xlsFile, ResourceStrings.LookupString(-1863560924));
            int ColInsurance = GetExcelColumnIndex(1, xlsFile, ResourceStrings.LookupString(-1863560881));

            strValue = string.Empty;
            decValue = 0m;
            IsSkipped = false;
            // nRow moves on only when a row is kept. A deleted row lets the next row shift up into
            // nRow, where it is checked next. As a do-while, the body runs at least once.
            do
            {
                IsSkipped = false;
                // The key filter applies only when a non-empty value was picked. A row that is not
                // skipped needs a non-blank required cell and a price above zero. Price is read
                // only when the row is not already skipped.
                if (!string.IsNullOrEmpty(SelectedValue) && CellReader.GetCell(xlsFile, nRow, ColKey) != SelectedValue)
                {
                    IsSkipped = true;
                }
                if (string.IsNullOrEmpty(CellReader.GetCell(xlsFile, nRow, ColRequired).Trim()))
                {
                    IsSkipped = true;
                }
                if (!IsSkipped && CellReader.GetDecimal(xlsFile, nRow, ColPrice) <= 0m)
                {
                    IsSkipped = true;
                }

                if (IsSkipped)
                {
                    // The range covers every used column of the row, so the whole row is removed
                    // and later rows move up.
                    TXlsCellRange RowRange = new TXlsCellRange(nRow, 1, nRow, xlsFile.ColCount);
                    xlsFile.DeleteRange(RowRange, TFlxInsertMode.ShiftRowDown);
                }
                else
                {
                    // A blank insurance cell gets a looked-up default. Quantity is replaced by a
                    // second looked-up value when it is blank or equals that same default.
                    if (string.IsNullOrEmpty(CellReader.GetCell(xlsFile, nRow, ColInsurance).Trim()))
                    {
                        xlsFile.SetCellValue(nRow, ColInsurance, ResourceStrings.LookupString(-1863560854));
                    }
                    if (string.IsNullOrEmpty(CellReader.GetCell(xlsFile, nRow, ColQuantity).Trim()) || CellReader.GetCell(xlsFile, nRow, ColQuantity).Trim() == ResourceStrings.LookupString(-1863560854))
                    {
                        xlsFile.SetCellValue(nRow, ColQuantity, ResourceStrings.LookupString(-1863560862));
                    }

                    // The target cell takes the first non-empty value from source 1, then source
                    // 2, then source 3. Source 1 and source 2 count as empty when they equal the
                    // looked-up default. Source 3 is used only when oConfig.IsEnabled() returns
                    // true, and it is taken as it stands.
                    strValue = CellReader.GetCell(xlsFile, nRow, ColSource1);
                    if (strValue == ResourceStrings.LookupString(-1863560854))
                    {
                        strValue = string.Empty;
                    }
                    if (string.IsNullOrEmpty(strValue))
                    {
                        strValue = CellReader.GetCell(xlsFile, nRow, ColSource2);
                        if (strValue == ResourceStrings.LookupString(-1863560854))
                        {
                            strValue = string.Empty;
                        }
                    }
                    if (string.IsNullOrEmpty(strValue) && oConfig.IsEnabled())
                    {
                        strValue = CellReader.GetCell(xlsFile, nRow, ColSource3);
                    }
                    xlsFile.SetCellValue(nRow, ColTarget, strValue);

                    // Amount is price times quantity, for example 2.5 × 4 = 10. Quantity is read
                    // after the default above may have been written.
                    decValue = CellReader.GetDecimal(xlsFile, nRow, ColPrice) * CellReader.GetDecimal(xlsFile, nRow, ColQuantity);
                    xlsFile.SetCellValue(nRow, ColAmount, CellReader.FormatDecimal(decValue));

                    // Freight per piece is freight divided by quantity, rounded to 4 places with
                    // halves away from zero; for example, 10 / 3 gives 3.3333. A zero quantity
                    // writes 0 instead of dividing.
                    decValue = CellReader.GetDecimal(xlsFile, nRow, ColQuantity);
                    if (decValue != 0m)
                    {
                        xlsFile.SetCellValue(nRow, ColFreightPerPcs, CellReader.FormatDecimal(Math.Round(CellReader.GetDecimal(xlsFile, nRow, ColFreight) / decValue, 4, MidpointRounding.AwayFromZero)));
                    }
                    else
                    {
                        xlsFile.SetCellValue(nRow, ColFreightPerPcs, CellReader.FormatDecimal(0m));
                    }

                    // Same rule as freight, applied to insurance. The insurance value may be the
                    // default written above.
                    decValue = CellReader.GetDecimal(xlsFile, nRow, ColQuantity);
                    if (decValue != 0m)
                    {
                        xlsFile.SetCellValue(nRow, ColInsurancePerPcs, CellReader.FormatDecimal(Math.Round(CellReader.GetDecimal(xlsFile, nRow, ColInsurance) / decValue, 4, MidpointRounding.AwayFromZero)));
                    }
                    else
                    {
                        xlsFile.SetCellValue(nRow, ColInsurancePerPcs, CellReader.FormatDecimal(0m));
                    }
                    nRow = nRow + 1;
                }
            } while (nRow <= xlsFile.RowCount);
            return true;
        }

        private void WriteHeaders(XlsFile xlsFile)
        {
            // The 21 keys fill header columns 1 to 21 in this order. Several of them are the same
            // keys ProcessRows searches for, so changing one here changes which column it finds.
            int[] HeaderKeys =
            {
                -1863560838, -1863561073, -1863560596, -1863560804, -1863560920,
                -1863560781, -1863561061, -1863560960, -1863560817, -1863561045,
                -1863560881, -1863561027, -1863561019, -1863560979, -1863560761,
                -1863560583, -1863560967, -1863560924, -1863560721, -1863560706,
                -1863560798
            };
            for (int nCol = 1; nCol <= HeaderKeys.Length; nCol++)
            {
                xlsFile.SetCellValue(1, nCol, ResourceStrings.LookupString(HeaderKeys[nCol - 1]));
            }
        }

        /// <summary>
        /// Copies row 1 into a new row 1, pushing all data down one row, and then blanks every cell
        /// of the new row.
        /// </summary>
        private void InsertHeaderRow(XlsFile xlsFile)
        {
            TXlsCellRange HeaderRange = new TXlsCellRange(1, 1, 1, xlsFile.ColCount);
            xlsFile.InsertAndCopyRange(HeaderRange, 1, 1, 1, TFlxInsertMode.ShiftRowDown);
            for (int nCol = 1; nCol <= xlsFile.ColCount; nCol++)
            {
                xlsFile.SetCellValue(1, nCol, string.Empty);
            }
        }

        /// <summary>
        /// Scans every row from row 1 and builds one record per distinct description in column 3.
        /// The user then chooses one value from these records in the picker.
        /// </summary>
        private bool ReadRecords(XlsFile xlsFile, out string SelectedValue)
        {
            bool functionReturnValue = false;
            SelectedValue = string.Empty;

            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("ID", typeof(System.Guid));
            dt.Columns.Add("NAMA_BARANG", typeof(string));
            dt.Columns.Add("TGL_DAFTAR", typeof(System.DateTime));
            dt.Columns.Add("KATEGORI", typeof(string));

            int nRow = 1;
            string cell = string.Empty;

            System.DateTime myDateValue = System.DateTime.MinValue;
            string masterDescriptionCell = string.Empty;
            System.Data.DataRow dr;

            do
            {
                cell = CellReader.GetCell(xlsFile, nRow, 2);
                try
                {
                    // Column 2 is read as a date: characters 0–1 give the day, 2–3 the month, and
                    // everything from 4 the year. A short string, non-numeric text or an
                    // impossible date aborts the whole read.
                    myDateValue = new System.DateTime(Convert.ToInt32(cell.Substring(4)), Convert.ToInt32(cell.Substring(2, 2)), Convert.ToInt32(cell.Substring(0, 2)));
                }
                catch
                {
                    ErrorMessage = string.Format("Error: Format tanggal di Perangkat In-Bond tidak dikenal. {0}", cell);
                    return functionReturnValue;
                }

                cell = CellReader.GetCell(xlsFile, nRow, 3);

                masterDescriptionCell = cell.Trim();

                if (string.IsNullOrEmpty(masterDescriptionCell))
                {
                    ErrorMessage = "Error: Kolom Description Master tidak boleh kosong!";
                    return functionReturnValue;
                }

                // Removes duplicates by description. Single quotes are doubled for the
                // DataTable.Select filter syntax. For a repeated description, only the first row's
                // date and column 17 value are kept.
                if (dt.Select(string.Format("NAMA_BARANG='{0}'", masterDescriptionCell.Replace("'", "''"))).Length == 0)
                {
                    dr = dt.NewRow();
                    dr["ID"] = Guid.NewGuid();
                    dr["NAMA_BARANG"] = masterDescriptionCell;
                    dr["TGL_DAFTAR"] = myDateValue;
                    dr["KATEGORI"] = CellReader.GetCell(xlsFile, nRow, 17);
                    dt.Rows.Add(dr);
                }
                nRow = nRow + 1;
            } while (nRow <= xlsFile.RowCount);

            if (dt.Rows.Count < 1)
            {
                ErrorMessage = "Data Tidak Ditemukan";
                return functionReturnValue;
            }

            ItemProvider picker = new ItemProvider(this, dt);
            // Closing the picker without confirming counts as failure, and no file changes are
            // made after it.
            if (!picker.ShowPicker())
            {
                ErrorMessage = "File EXPECT gagal dibuat";
                return functionReturnValue;
            }

            SelectedValue = picker.Choice();
            functionReturnValue = true;
            return functionReturnValue;
        }

        /// <summary>
        /// Returns the 1-based index of the first column in RowID whose trimmed, lower-cased text
        /// equals cString the same way. It returns 0 when nothing matches or the sheet has no
        /// columns. An exception while reading a single cell is swallowed and that column is
        /// skipped.
        /// </summary>
        private int GetExcelColumnIndex(int RowID, XlsFile xlsFile, string cString)
        {
            int returnValue = 0;

            int iTotalCol = xlsFile.ColCount;
            if (iTotalCol > 0)
            {
                for (int x = 1; x <= iTotalCol; x++)
                {
                    string strValue = string.Empty;
                    try
                    {
                        strValue = CellReader.GetCell(xlsFile, RowID, x);
                        if (strValue.Trim().ToLower() == cString.Trim().ToLower())
                        {
                            returnValue = x;
                            break;
                        }
                    }
                    catch { }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Appends the platform directory separator only when it is missing. For example, "C:\data"
        /// gives "C:\data\", and "C:\data\" is returned as it is.
        /// </summary>
        private string DefaultDirCheckerExt(string anyString)
        {
            if (anyString.EndsWith(Path.DirectorySeparatorChar.ToString()))
                return anyString;
            return anyString + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Returns true only for a non-empty string in which every character is an ASCII digit 0–9.
        /// Signs, decimal points and spaces make it return false.
        /// </summary>
        public bool CheckNumericString(string Text)
        {
            bool functionReturnValue = false;
            if (string.IsNullOrEmpty(Text))
            {
                return functionReturnValue;
            }
            int i;
            string mStr = Text.ToUpper();
            char c;

            for (i = 0; i < mStr.Length; i++)
            {
                c = mStr[i];
                switch (c)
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
                        break;
                    default:
                        {
                            return false;
                        }
                }
            }
            return true;
        }
    }
}
