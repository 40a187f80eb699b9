/*
 * Converts a fixed-width text file into a semicolon-separated text file. DoWork reads the plugin
 * settings and the temp folder, then _CreateData parses the input lines into two related in-memory
 * tables. Next it creates an empty temp file and opens it as text through the spreadsheet library.
 * It writes a header row, asks the user to pick a series, writes the filtered detail rows and
 * saves over the same temp file. On success the ref file name points at the new file; on a false
 * result the reason is usually in ErrorMessage.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using valvolor;
using PluginBase;
using FlexCel.Core;
using FlexCel.XlsAdapter;
using System.Text;

namespace valvolor
{
    public class DataClass : IPluginBase
	{
        #region IPluginBase Members

        private string sProgramSettings;
        /// <summary>
        /// Host program settings as an XML string; _DoWork reads the temp folder ("tmp_dir") from
        /// it, so it must be set before DoWork runs.
        /// </summary>
        public string ProgramSettings
        {
            get
            {
                return sProgramSettings;
            }

            set
            {
                sProgramSettings = value;
            }
        }

        private string sErrorMessage;
        /// <summary>
        /// Filled with a message on each handled failure path before a method returns false;
        /// nothing clears it on success, so a message from an earlier run can remain.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return sErrorMessage;
            }

            set
            {
                sErrorMessage = value;
            }
        }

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
                string[] s = PluginVersion.Split('.');
                return string.Format("V{0}.{1}.{2}", s[0], s[1], s[2]);
            }
        }

        public string PluginName
        {
            get
            {
                return "X-OBRIDEX V2";
            }
        }

        /// <summary>
        /// Opens the settings dialog seeded with the current settings string; only when the dialog
        /// is accepted is PluginSettings replaced with the new string and true returned. Otherwise
        /// the caller's string stays as it was.
        /// </summary>
        public bool ShowSettings(ref string PluginSettings)
        {
            bool blnReturn = false;
            ImportSettings oSettings = new ImportSettings(this);
            oSettings.ImportClassSettingInit(PluginSettings);
            if (oSettings.ShowNewSetting())
            {
                PluginSettings = oSettings.GetNewSetting();
                blnReturn = true;
            }
            return blnReturn;
        }

        /// <summary>
        /// Entry point for the host; the ref parameter goes in as the source file path and, on
        /// success, comes back as the path of the generated output file.
        /// </summary>
        public bool DoWork(ref string ImportDataSourceFileName, string ImportDefSettings)
        {
            return _DoWork(ref ImportDataSourceFileName, ImportDefSettings);
        }

        #endregion IPluginBase Members

        #region Business code

        private bool _DoWork(ref string ImportDataSourceFileName, string ImportDefSettings)
        {
            bool blnReturn = false;

            // The plugin's own settings sit in the "PluginData" element of the import definition
            // XML; if they cannot be applied, the run stops before any file is touched.
            XmlConfig oXmlFunc = new XmlConfig(ImportDefSettings, false);
            ImportSettings oSettings = new ImportSettings(this);
            if (!oSettings.ApplySetting(oXmlFunc.ReadString("settings", "PluginData", string.Empty)))
            {
                ErrorMessage = "Fel konfigurationssträngen";
                return blnReturn;
            }

            // The same XmlConfig variable is reused for the host program settings, which supply
            // the folder for the output file.
            oXmlFunc = new XmlConfig(ProgramSettings, false);
            string strTmpDir = oXmlFunc.ReadString("settings", "tmp_dir", string.Empty);

            DataSet data;

            //
            // Create datsets
            //

            if (!_CreateData(ImportDataSourceFileName, oSettings, out data))
                return blnReturn;

            //
            // Now add data to XLS
            //

            ImportDataSourceFileName = Path.Combine(strTmpDir, string.Format("xgeco_{0}.dat", Guid.NewGuid().ToString()));

            // The output name is a fresh GUID-based file in tmp_dir; if tmp_dir is empty,
            // Path.Combine yields just the file name, so the file lands in the current directory.
            try
            {
                // Writing an empty string creates or truncates the file so that XlsFile.Open below
                // has an existing text file to load.
                File.WriteAllText(ImportDataSourceFileName, string.Empty, System.Text.Encoding.Default);
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Kan ej skapa fil. {0}", ex.Message);
                return blnReturn;
            }

            // Marks all 255 columns as Text so the importer keeps the values as strings and does
            // not convert them to numbers or dates.
            ColumnImportType[] columns = new ColumnImportType[255];
            for (int i = 0; i < columns.Length; i++)
                columns[i] = ColumnImportType.Text;

            XlsFile xls = new XlsFile(true);
            try
            {
                // Opens the empty file as semicolon-separated text in the system default encoding;
                // the same separator and encoding are used when saving, so the output keeps that
                // format.
                xls.Open(ImportDataSourceFileName, TFileFormats.Text, ';', 1, 1, columns, System.Text.Encoding.Default, true);
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Kan ej hämta filen: '{0}'.{1}", ImportDataSourceFileName, ex.Message);
                return blnReturn;
            }

            // Header titles
            _XLSAppendHeaderColumns(xls);

            string strSeria;
            // The user must pick a series here before any data is written; a failed pick aborts
            // the run after the empty temp file has already been created.
            if (!_XlsGetSeria(data.Tables["LokpunkterSeria"], out strSeria))
                return blnReturn;

            // data

            if (!_XlsInsertData(xls, strSeria, data, oSettings))
                return blnReturn;

            //
            // Save file
            //

            xls.Save(ImportDataSourceFileName, TFileFormats.Text, ';', Encoding.Default);

            // Close

            xls = null;

            // Reached only after the save; xls is just dropped, and the temp file now holds header
            // row 1 plus one row per filtered detail record.
            blnReturn = true;
            return blnReturn;
        }

        /// <summary>
        /// Create in memory data tables based on input file.
        /// </summary>
        /// <param name="ImportDataSourceFileName"></param>
        /// <param name="oSettings"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool _CreateData(string ImportDataSourceFileName, ImportSettings oSettings, out DataSet data)
        {
            // Builds a DataSet with a series table and a detail table linked by LokpunkterSeriaID,
            // then fills both from the input lines. It returns false only when the file cannot be
            // read; bad integer or date fields throw instead.
            bool blnReturn = false;

            // Create database definition (in-memory)

            data = new DataSet();

            // LokpunkterSeria

            DataTable lokpunktSeria = new DataTable("LokpunkterSeria");
            // Each series row gets a new GUID key; LSKipplanID is the value the user's series
            // choice is later compared against.
            lokpunktSeria.Columns.Add("LokpunkterSeriaID", Type.GetType("System.Guid"));
            lokpunktSeria.Columns.Add("LSKipplanID", Type.GetType("System.String"));
            lokpunktSeria.Columns.Add("LSDatum", Type.GetType("System.DateTime"));
            lokpunktSeria.Columns.Add("LSLokFrom", Type.GetType("System.String"));
            lokpunktSeria.Columns.Add("LSLokTill", Type.GetType("System.String"));
            lokpunktSeria.Columns.Add("LSPv", Type.GetType("System.String"));
            data.Tables.Add(lokpunktSeria);

            //// LokpunkterRail

            DataTable lokpunktRail = new DataTable("LokpunkterRail");
            // Detail row columns; LSDatum here is a string copy of LRSid, unlike the DateTime
            // LSDatum in the series table.
            lokpunktRail.Columns.Add("LokpunkterRailID", Type.GetType("System.Guid"));
            lokpunktRail.Columns.Add("LokpunkterSeriaID", Type.GetType("System.Guid"));
            lokpunktRail.Columns.Add("LRRad", Type.GetType("System.Int32"));
            lokpunktRail.Columns.Add("LRSid", Type.GetType("System.String"));
            lokpunktRail.Columns.Add("LRTypFrom", Type.GetType("System.String"));
            lokpunktRail.Columns.Add("LRTypTill", Type.GetType("System.String"));
            lokpunktRail.Columns.Add("LRFrom", Type.GetType("System.String"));
            lokpunktRail.Columns.Add("LRH0fraga", Type.GetType("System.Decimal"));
            lokpunktRail.Columns.Add("LRH0svar", Type.GetType("System.Decimal"));
            lokpunktRail.Columns.Add("LRJ0cmps", Type.GetType("System.Decimal"));
            lokpunktRail.Columns.Add("LRAxlar", Type.GetType("System.String"));
            lokpunktRail.Columns.Add("LRTakterTyp", Type.GetType("System.String"));
            lokpunktRail.Columns.Add("LRSkyltPv", Type.GetType("System.Decimal"));
            lokpunktRail.Columns.Add("LRSkyltPh", Type.GetType("System.Decimal"));
            lokpunktRail.Columns.Add("LSDatum", Type.GetType("System.String"));
            lokpunktRail.Columns.Add("LRPv1", Type.GetType("System.Decimal"));
            lokpunktRail.Columns.Add("LRTill", Type.GetType("System.String"));
            lokpunktRail.Columns.Add("LRPh1", Type.GetType("System.Decimal"));
            data.Tables.Add(lokpunktRail);

            // Adding the relation to the DataSet also adds constraints: series IDs must be unique,
            // and each detail row's LokpunkterSeriaID must exist in the series table.
            DataRelation relSeriaRail = new DataRelation("SeriaRail",
                            lokpunktSeria.Columns["LokpunkterSeriaID"],
                            lokpunktRail.Columns["LokpunkterSeriaID"]);

            data.Relations.Add(relSeriaRail);

            //
            // Read text file
            //
            string data_raw = string.Empty;

            // Read data from input file

            try
            {
                // The input is read as UTF-8, while the output is written in the system default
                // encoding.
                data_raw = File.ReadAllText(ImportDataSourceFileName, System.Text.Encoding.UTF8);
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Kan ej läsa in filen: '{0}'.{1}", ImportDataSourceFileName, ex.Message);
                return blnReturn;
            }

            // rowSeria carries the most recent "01" record across loop passes, so each "04" line
            // is attached to the series that precedes it in the file.
            DataRow rowSeria = null;
            DataRow rowRail = null;

            // Split by CRLF:s
            string[] lines = data_raw.Split(new string[1] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // Loop through split data
            foreach (string s in lines)
            {
                //
                // Seria
                //
                if (s.StartsWith("01"))
                {
                    // Field offsets are zero-based character positions; _Substring returns a short
                    // or empty value instead of throwing when a line is shorter than an offset.
                    rowSeria = lokpunktSeria.NewRow();
                    rowSeria["LokpunkterSeriaID"] = Guid.NewGuid();
                    rowSeria["LSKipplanID"] = _Substring(s, 18, 15);
                    // Reads an eight-digit year-month-day field starting at index 53; a short
                    // line, non-digits or an invalid date throws out of _CreateData.
                    rowSeria["LSDatum"] = _ConvertToDate(s, 53);
                    rowSeria["LSLokFrom"] = _Substring(s, 272, 70);
                    rowSeria["LSLokTill"] = _Substring(s, 342, 70);
                    rowSeria["LSPv"] = _Substring(s, 412, 35);
                    lokpunktSeria.Rows.Add(rowSeria);
                }
                //
                // Rail
                //
                if (rowSeria != null && s.StartsWith("04"))
                {
                    // "04" lines that come before any "01" line are skipped because rowSeria is
                    // still null.
                    rowRail = lokpunktRail.NewRow();
                    rowRail["LokpunkterRailID"] = Guid.NewGuid();
                    rowRail["LokpunkterSeriaID"] = rowSeria["LokpunkterSeriaID"];
                    // LRRad uses _ConvertToInteger, which throws on a blank or non-numeric field;
                    // the decimal fields fall back to 0 instead.
                    rowRail["LRRad"] = _ConvertToInteger(s, 3, 6);
                    rowRail["LRSid"] = _Substring(s, 65, 70);
                    rowRail["LRTypFrom"] = _Substring(s, 12, 25);
                    rowRail["LRTypTill"] = _Substring(s, 40, 25);
                    rowRail["LRFrom"] = _Substring(s, 489, 13);
                    rowRail["LRH0fraga"] = _ConvertToDecimal(s, 138, 12);
                    // A zero LRH0fraga is replaced by 1 because it is a divisor in LRSkyltPh
                    // below; LRPh1 gets the same treatment a few lines further on.
                    if ((decimal)rowRail["LRH0fraga"] == 0)
                        rowRail["LRH0fraga"] = 1; // fix för "nolldivision"...
                    rowRail["LRH0svar"] = _ConvertToDecimal(s, 193, 12);
                    rowRail["LRJ0cmps"] = _ConvertToDecimal(s, 205, 5);
                    rowRail["LRAxlar"] = _Substring(s, 210, 3);
                    rowRail["LRTakterTyp"] = _Substring(s, 439, 70);
                    rowRail["LRSkyltPv"] = _ConvertToDecimal(s, 439, 10);
                    rowRail["LRPh1"] = _ConvertToDecimal(s, 213, 12);
                    if ((decimal)rowRail["LRPh1"] == 0)
                        rowRail["LRPh1"] = 1; // fix för "nolldivision"...

                    // The two copied columns are the ones the user filters test (track 1 on
                    // LSDatum, track 2 on LRTill), and they fill output columns 1 and 2.
                    rowRail["LSDatum"] = rowRail["LRSid"];
                    rowRail["LRTill"] = rowRail["LRFrom"];
                    // Example: LRH0fraga 2.5 and LRPh1 4 give LRPv1 10.0.
                    rowRail["LRPv1"] = (decimal)rowRail["LRH0fraga"] * (decimal)rowRail["LRPh1"];
                    // Example: LRH0svar 10, LRH0fraga 3 and LRPh1 1 give 3.33333…, rounded to
                    // 3.3333; a midpoint in the fifth place rounds away from zero.
                    rowRail["LRSkyltPh"] = Math.Round(
                        (decimal)rowRail["LRH0svar"]
                        / (decimal)rowRail["LRH0fraga"]
                        / (decimal)rowRail["LRPh1"], 4, MidpointRounding.AwayFromZero);
                    lokpunktRail.Rows.Add(rowRail);
                }
            }
            blnReturn = true;
            return blnReturn;
        }

        /// <summary>
        /// Save data to XLS
        /// </summary>
        /// <param name="xls"></param>
        /// <param name="strSeria"></param>
        /// <param name="data"></param>
        /// <param name="oSettings"></param>
        /// <returns></returns>
        private bool _XlsInsertData(XlsFile xls, string strSeria, DataSet data, ImportSettings oSettings)
        {
            bool blnReturn = false;

            // Enumerate all rows in lokpunkter seria matching user selection (filter)
            int iExcelRow = 2;

            // Output rows start at 2 because row 1 holds the headers; iExcelRow advances only for
            // rows actually written, so the output has no gaps.
            foreach (DataRow rowSeria in data.Tables["LokpunkterSeria"].Rows)
            {
                // An empty choice means no series filter, so every series is exported.
                if (!string.IsNullOrEmpty(strSeria) &&
                    (strSeria != rowSeria["LSKipplanID"].ToString()))
                {
                    continue;
                }

                // Enumerate all rows in "rail" table
                foreach (DataRow rowRail in data.Tables["LokpunkterRail"].Select(
                    string.Format("LokpunkterSeriaID = '{0}'", rowSeria["LokpunkterSeriaID"].ToString())))
                {
                    // Do filtering
                    if (!_DoXlsFilter(rowRail, oSettings))
                        continue;

                    // Add data...
                    xls.SetCellValue(iExcelRow, 1, rowRail["LSDatum"].ToString());
                    // Cell values are written as ToString() text, so decimals follow the current
                    // culture's formatting, and the column order matches _XLSAppendHeaderColumns.
                    xls.SetCellValue(iExcelRow, 2, rowRail["LRTill"].ToString());
                    xls.SetCellValue(iExcelRow, 3, rowRail["LRPv1"].ToString());
                    xls.SetCellValue(iExcelRow, 4, rowRail["LRSkyltPh"].ToString());
                    xls.SetCellValue(iExcelRow, 5, rowRail["LRRad"].ToString());
                    xls.SetCellValue(iExcelRow, 6, rowRail["LRTypFrom"].ToString());
                    xls.SetCellValue(iExcelRow, 7, rowRail["LRTypTill"].ToString());
                    xls.SetCellValue(iExcelRow, 8, rowRail["LRFrom"].ToString());
                    xls.SetCellValue(iExcelRow, 9, rowRail["LRH0fraga"].ToString());
                    xls.SetCellValue(iExcelRow, 10, rowRail["LRH0svar"].ToString());
                    xls.SetCellValue(iExcelRow, 11, rowRail["LRJ0cmps"].ToString());
                    xls.SetCellValue(iExcelRow, 12, rowRail["LRAxlar"].ToString());
                    xls.SetCellValue(iExcelRow, 13, rowRail["LRTakterTyp"].ToString());
                    xls.SetCellValue(iExcelRow, 14, rowRail["LRSkyltPv"].ToString());
                    xls.SetCellValue(iExcelRow, 15, rowRail["LRPh1"].ToString());
                    xls.SetCellValue(iExcelRow, 16, rowRail["LRSid"].ToString());
                    iExcelRow++;
                }
            }

            blnReturn = true;
            return blnReturn;
        }

        /// <summary>
        /// Check whether the rail row passes the user filters.
        /// </summary>
        /// <param name="rowRail"></param>
        /// <param name="oSettings"></param>
        /// <returns></returns>
        private bool _DoXlsFilter(DataRow rowRail, ImportSettings oSettings)
        {
            // A row passes only when every enabled track filter accepts it; a disabled filter lets
            // all rows through.
            bool blnReturn = false;

            // Track 1
            if (oSettings.IsReplaceLabs())
            {
                // A "contains" setting is passed as non-exact matching, and the delete setting
                // turns the filter into an exclusion list.
                if (!_CompareTrack(rowRail["LSDatum"].ToString(), oSettings.GetLabsDesc(), !oSettings.IsLabsContains(),
                    oSettings.IsLabsDelete()))
                    return blnReturn;
            }

            // Track# 2
            if (oSettings.IsReplaceProcedures())
            {
                if (!_CompareTrack(rowRail["LRTill"].ToString(), oSettings.GetProceduresDesc(), !oSettings.IsProceduresContains(),
                    oSettings.IsProceduresDelete()))
                    return blnReturn;
            }

            blnReturn = true;
            return blnReturn;
        }

        /// <summary>
        /// Compare track and filter setting
        /// </summary>
        /// <param name="strTrack"></param>
        /// <param name="strFilterTypeData"></param>
        /// <param name="blnFilterTypeExact"></param>
        /// <param name="blnNegation"></param>
        /// <returns></returns>
        private bool _CompareTrack(string strTrack, string strFilterTypeData, bool blnFilterTypeExact, bool blnNegation)
        {
            // Without negation, true means at least one filter entry matches; with negation, true
            // means none matches. Matching ignores case.
            bool blnReturn = false;
            bool blnMatch = false;
            // Entries are separated by ';'. An empty setting still gives one empty entry, which
            // every track contains, and which only an empty track equals in exact mode.
            string[] filters = strFilterTypeData.Split(new char[1] { ';' });
            foreach (string strFilter in filters)
            {
                // Example: entries "ab;cd" and track "xABy" give a match in contains mode, but no
                // match in exact mode.
                if (blnFilterTypeExact)
                    // exakt
                    blnMatch = (strTrack.ToLower() == strFilter.ToLower());
                else
                    // "ungefär"
                    blnMatch = strTrack.ToLower().Contains(strFilter.ToLower());

                // In negated mode the loop stops at the first matching entry with false; otherwise
                // it ends true after checking every entry.
                if (!blnNegation)
                {
                    // Might have more work to do...
                    if (blnMatch)
                    {
                        blnReturn = true; // Spår stämmer med filter.
                        return blnReturn; // <<<------
                    }
                }
                else
                {
                    // stämmer med filter --> ska ej exporteras
                    if (!blnMatch)
                        blnReturn = true;
                    else
                    {
                        blnReturn = false;
                        return blnReturn;
                    }
                }
            }
            return blnReturn;
        }

        /// <summary>
        /// Get seria PV to insert into Excel if filter criteria is met.
        /// </summary>
        /// <param name="data_lokpunkter"></param>
        /// <param name="strSeriaPV"></param>
        /// <returns></returns>
        private bool _XlsGetSeria(DataTable data_lokpunkter, out string strSeriaPV)
        {
            // The picker is given the series table; if it reports failure, an error message is set
            // and the export stops.
            bool blnReturn = false;
            strSeriaPV = string.Empty;

            // Check if filter serianumber should be used!
            ItemProvider oPicker = new ItemProvider(this, data_lokpunkter);

            if (!oPicker.ShowPicker())
            {
                ErrorMessage = "Kan ej hitta element 'SeriePV' i RAD-filen.";
                return blnReturn;
            }

            // The chosen string is compared with LSKipplanID in _XlsInsertData; an empty choice
            // disables that series filter.
            strSeriaPV = oPicker.Choice();

            blnReturn = true;
            return blnReturn;
        }

        /// <summary>
        /// Add ext set to dir path if lackig.
        /// </summary>
        /// <param name="strDir"></param>
        /// <returns></returns>
        private string _AddExtSep(string strDir)
        {
            // Appends the platform separator only when it is missing, so "dir" becomes "dir" plus
            // the separator, while a path that already ends with it is returned unchanged.
            string _strDir = strDir;
            if (!_strDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                _strDir += Path.DirectorySeparatorChar;

            return _strDir;
        }

        /// <summary>
        /// Convert substring to decimal
        /// </summary>
        /// <param name="s"></param>
        /// <param name="iStartIndex"></param>
        /// <param name="iLength"></param>
        /// <returns></returns>
        private decimal _ConvertToDecimal(string s, int iStartIndex, int iLength)
        {
            decimal dReturn = 0;
            // A culture copy with "." as the decimal separator, so a field such as " 12.50 "
            // parses to 12.50 even under a culture that uses a comma.
            System.Globalization.CultureInfo myCI = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.LCID);
            myCI.NumberFormat.NumberDecimalSeparator = ".";

            try
            {
                // Any failure, including a line too short for Substring or text that is not a
                // number, is caught, and the result stays 0.
                dReturn = Convert.ToDecimal(s.Substring(iStartIndex, iLength).Trim(), myCI);
            }
            catch
            {

            }
            return dReturn;
        }

        /// <summary>
        /// Convert substring to integer
        /// </summary>
        /// <param name="s"></param>
        /// <param name="iStartIndex"></param>
        /// <param name="iLength"></param>
        /// <returns></returns>
        private int _ConvertToInteger(string s, int iStartIndex, int iLength)
        {
            // Unlike the decimal and string helpers, this throws on a short line, a blank field or
            // non-digits.
            return Convert.ToInt32(s.Substring(iStartIndex, iLength).Trim());
        }

        /// <summary>
        /// Get substring, check if exceeds length
        /// </summary>
        /// <param name="s"></param>
        /// <param name="iStartIndex"></param>
        /// <param name="iLength"></param>
        /// <returns></returns>
        private string _Substring(string s, int iStartIndex, int iLength)
        {
            string strReturn = string.Empty;
            // A start at or past the end of the line gives an empty string.
            if (iStartIndex >= s.Length)
                return strReturn;

            // Example: a 300-character line with start 272 and length 70 would reach 342, so only
            // the trimmed last 28 characters are returned.
            if ((iStartIndex + iLength) > s.Length)
            {
                // not full length...
                strReturn = s.Substring(iStartIndex).Trim();
            }
            else
            {
                // full length...
                strReturn = s.Substring(iStartIndex, iLength).Trim();
            }

            return strReturn;
        }

        /// <summary>
        /// String to date, 8 first chars.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="iStartIndex"></param>
        /// <returns></returns>
        private DateTime _ConvertToDate(string s, int iStartIndex)
        {
            // Reads four year digits, two month digits and two day digits in a row from the start
            // index.
            return new DateTime(Convert.ToInt32(s.Substring(iStartIndex, 4)),
                Convert.ToInt32(s.Substring(iStartIndex + 4, 2)),
                Convert.ToInt32(s.Substring(iStartIndex + 6, 2)));
        }

        /// <summary>
        /// Handles header columns in XLS file
        /// </summary>
        /// <param name="xls"></param>
        private void _XLSAddHeaderColumns(XlsFile xls)
        {
            // Inserts a copy of row 1's used columns at column 1 of row 1, shifting existing cells
            // right, and then blanks every cell in row 1 up to the new column count.
            TXlsCellRange srcRange = new TXlsCellRange(1, 1, 1, xls.ColCount);
            xls.InsertAndCopyRange(srcRange, 1, 1, 1, TFlxInsertMode.ShiftRangeRight);

            //
            // Clear all cells
            //
            for (int column = 1; column <= xls.ColCount; column++)
            {
                xls.SetCellValue(1, column, string.Empty);
            }
        }

        private void _XLSAppendHeaderColumns(XlsFile xls)
        {
            // Header names are the data column names, in the same order as the cells written in
            // _XlsInsertData.
            xls.SetCellValue(1, 1, "LSDatum");
            xls.SetCellValue(1, 2, "LRTill");
            xls.SetCellValue(1, 3, "LRPv1");
            xls.SetCellValue(1, 4, "LRSkyltPh");
            xls.SetCellValue(1, 5, "LRRad");
            xls.SetCellValue(1, 6, "LRTypFrom");
            xls.SetCellValue(1, 7, "LRTypTill");
            xls.SetCellValue(1, 8, "LRFrom");
            xls.SetCellValue(1, 9, "LRH0fraga");
            xls.SetCellValue(1, 10, "LRH0svar");
            xls.SetCellValue(1, 11, "LRJ0cmps");
            xls.SetCellValue(1, 12, "LRAxlar");
            xls.SetCellValue(1, 13, "LRTakterTyp");
            xls.SetCellValue(1, 14, "LRSkyltPv");
            xls.SetCellValue(1, 15, "LRPh1");
            xls.SetCellValue(1, 16, "LRSid");
        }

        #endregion Business code
    }
}
