/*
 * Converts a fixed-width text export into a semicolon-separated CSV for X-OBRIDEX, exposed through
 * IPluginBase. DoWork hands off to FCImport, which reads the filter definition and the destination
 * folder from two XML configs and parses the source file into a Klient/Zahlavie DataSet. It then
 * lets the user pick a client code through a picker dialog. After that it creates an empty CSV
 * with a random name, writes a header row and one row per Zahlavie record that passes the filters,
 * and saves the file. Handled failures set ErrorMessage and return false, and the ref file name is
 * replaced by the output path only after loading succeeds.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using FlexCel.Core;
using FlexCel.XlsAdapter;
using PluginBase;

namespace valvolor
{
    /// <summary>
    /// Trieda pre import údajov.
    /// </summary>
    public class DataClass : IPluginBase
    {
        #region " PluginBase "

        /// <summary>
        /// Nastavenie (ladenie) pluginu.
        /// </summary>
        public string ProgramSettings { get; set; }

        /// <summary>
        /// Chybové hlásenie, ktoré vrátil plugin.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Verzia pluginu.
        /// </summary>
        public string PluginVersion
        {
            // Reports the executing assembly's version number as a string.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// Verzia pluginu, ktorá je čitateľná pre ľudí.
        /// </summary>
        public string PluginHumanVersion
        {
            get
            {
                var _version = PluginVersion.Split('.');
                return string.Format("verzia {0}.{1} (build {2})", _version[0], _version[1], _version[2]);
            }
        }

        /// <summary>
        /// Názov pluginu.
        /// </summary>
        public string PluginName { get { return "Import do programu X-OBRIDEX"; } }

        /// <summary>
        /// Zobrazenie formulára s nastavením pluginu.
        /// </summary>
        /// <param name="PluginSettings">Nastavenie (ladenie) pluginu.</param>
        /// <returns>Vráti informáciu o tom, či používateľ nastavenia zmenil/pozmenil. Táto informácia sa následne uloží medzi použité nastavenia.</returns>
        public bool ShowSettings(ref string PluginSettings)
        {
            // PluginSettings is overwritten and true is returned only when ShowNewSetting returns
            // true; otherwise the caller's string stays untouched.
            bool _isOK = false;
            var _f = new ImportSettings(this);
            _f.ImportClassSettingInit(PluginSettings);
            if (_f.ShowNewSetting())
            {
                PluginSettings = _f.GetNewSetting();
                _isOK = true;
            }
            return _isOK;
        }

        /// <summary>
        /// Hlavný worker pluginu.
        /// </summary>
        /// <param name="ImportDataSourceFileName">Cesta k súboru, z ktorého importujeme údaje.</param>
        /// <param name="ImportDefSettings">Definičný súbor importu (konfig v textotvare).</param>
        /// <returns>Informácia o tom, či je import úspešný.</returns>
        public bool DoWork(ref string ImportDataSourceFileName, string ImportDefSettings)
        {
            return FCImport(ref ImportDataSourceFileName, ImportDefSettings);
        }

        #endregion

        #region " Private "

        /// <summary>
        /// Import zo súboru.
        /// </summary>
        /// <param name="ImportDataSourceFileName">Cesta k súboru, z ktorého importujeme údaje.</param>
        /// <param name="ImportDefSettings">Definičný súbor importu (konfig v textotvare).</param>
        /// <returns>Informácia o tom, či je import úspešný.</returns>
        private bool FCImport(ref string ImportDataSourceFileName, string ImportDefSettings)
        {
            bool _r = false;
            // The import definition must carry an ObridexSettings entry under General;
            // ApplySetting loads the lab and procedure filters from it into _fg, which dataCheck
            // later consults for every row.
            XmlConfig _def = new XmlConfig(ImportDefSettings, false);
            ImportSettings _fg = new ImportSettings(this);
            if (!_fg.ApplySetting(_def.ReadString("General", "ObridexSettings", string.Empty)))
            {
                ErrorMessage = "Chyba pri načítaní definície pre export do programu X-OBRIDEX.";
                return _r;
            }
            // The variable is reused for the plugin's own settings, whose DestFolder decides where
            // the CSV is created.
            _def = new XmlConfig(ProgramSettings, false);
            string _destFolder = _def.ReadString("General", "DestFolder", string.Empty);
            DataSet _ds;
            // load sets ErrorMessage itself, so a failure here just returns false, with the
            // caller's file name still unchanged.
            if (!load(ImportDataSourceFileName, _fg, out _ds)) return _r;
            // A fresh Guid gives each run a distinct name: g2, then 36 hex-and-dash characters,
            // then .csv, inside the destination folder.
            string _newFileName = string.Format(@"{0}g2{1}.csv", includeTrailingSeparator(_destFolder), Guid.NewGuid().ToString());
            // From here on the ref parameter names the output file, so Open and Save below act on
            // the new CSV, not on the source, and the caller receives this path.
            ImportDataSourceFileName = _newFileName;
            try
            {
                // An empty file has to exist before XlsFile.Open can read it as text; WriteAllText
                // also replaces any file already at that path.
                File.WriteAllText(_newFileName, string.Empty, Encoding.Default);
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Chyba pri vytváraní výstupného súboru: {0}", ex.Message);
                return _r;
            }
            // Marking all 255 columns as Text keeps FlexCel from converting values when the file
            // is opened.
            ColumnImportType[] _ct = new ColumnImportType[255];
            for (int i = 0; i < _ct.Length; i++) _ct[i] = ColumnImportType.Text;
            XlsFile _xf = new XlsFile(true);
            try
            {
                // Reads the empty CSV into the workbook with ';' as the separator, starting at row
                // 1, column 1.
                _xf.Open(ImportDataSourceFileName, TFileFormats.Text, ';', 1, 1, _ct, Encoding.Default, true);
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Chyba pri vytváraní exportného súboru {0}: {1}", ImportDataSourceFileName, ex.Message);
                return _r;
            }
            // Row 1 holds the header, so write starts its data at row 2, and the column order
            // there must match this one.
            createHeader(_xf);
            string _k = string.Empty;
            // _k is the Feldolgozo value that rows must match in write; an empty choice exports
            // every client.
            if (!getKTKSearchString(_ds.Tables["Klient"], out _k)) return _r;
            if (!write(_xf, _k, _ds, _fg)) return _r;
            _xf.Save(ImportDataSourceFileName, TFileFormats.Text, ';', Encoding.Default);
            _xf = null;
            _r = true;
            return _r;
        }

        /// <summary>
        /// Zápis dát pre X-OBRIDEX
        /// </summary>
        /// <param name="ExcelFile">FlexCel.XLSAdapter.XlsFile inštancia, ktorá reprezentuje náš dočasný súbor.</param>
        /// <param name="CisloKTK">Kód klienta pre KTK stĺpec (kód alebo DIČ).</param>
        /// <param name="DS">DataSet. ktorého tabuľky obsahujú dáta pre export.</param>
        /// <param name="FG">Nastavenia importu pluginu X-OBRIDEX s filtrami záznamov.</param>
        /// <returns>Informácia o tom, či je zápis do súboru úspešný.</returns>
        private bool write(XlsFile ExcelFile, string CisloKTK, DataSet DS, ImportSettings FG)
        {
            // Row 1 is the header, so data rows start at 2, and _crow advances only for rows that
            // pass dataCheck, which leaves no gaps.
            int _crow = 2;
            foreach (System.Data.DataRow _dr in DS.Tables["Klient"].Rows)
            {
                // The comparison is exact and case-sensitive. For example, with CisloKTK = "ABC" a
                // client whose Feldolgozo is "abc" is skipped along with all its Zahlavie rows.
                if ((!string.IsNullOrEmpty(CisloKTK)) && (CisloKTK != _dr["Feldolgozo"].ToString()))
                {
                    continue;
                }
                // Select filters by the client's Guid written as text, which returns the Zahlavie
                // rows that load attached to this client.
                DataRow[] _dra = DS.Tables["Zahlavie"].Select(string.Format("ParentKlientId = '{0}'", _dr["KlientId"].ToString()));
                foreach (System.Data.DataRow _z in _dra)
                {
                    if (dataCheck(_z, FG))
                    {
                        // Columns 1 to 16 follow the same order as in createHeader; ToString on
                        // the decimal columns uses the current culture's format.
                        ExcelFile.SetCellValue(_crow, 1, _z["Translator"].ToString());
                        ExcelFile.SetCellValue(_crow, 2, _z["EmailFrom"].ToString());
                        ExcelFile.SetCellValue(_crow, 3, _z["Cost"].ToString());
                        ExcelFile.SetCellValue(_crow, 4, _z["Units"].ToString());
                        ExcelFile.SetCellValue(_crow, 5, _z["PageCount"].ToString());
                        ExcelFile.SetCellValue(_crow, 6, _z["OriginalCurrency"].ToString());
                        ExcelFile.SetCellValue(_crow, 7, _z["OriginalCostUnit"].ToString());
                        ExcelFile.SetCellValue(_crow, 8, _z["OriginalCost"].ToString());
                        ExcelFile.SetCellValue(_crow, 9, _z["OriginalDotUnits"].ToString());
                        ExcelFile.SetCellValue(_crow, 10, _z["OriginalCharsUnits"].ToString());
                        ExcelFile.SetCellValue(_crow, 11, _z["OriginalLocales"].ToString());
                        ExcelFile.SetCellValue(_crow, 12, _z["OriginalTranslator"].ToString());
                        ExcelFile.SetCellValue(_crow, 13, _z["OriginalSrcLang"].ToString());
                        ExcelFile.SetCellValue(_crow, 14, _z["OriginalFile"].ToString());
                        ExcelFile.SetCellValue(_crow, 15, _z["OriginalPageCount"].ToString());
                        ExcelFile.SetCellValue(_crow, 16, _z["OriginalPrice"].ToString());
                        _crow++;
                    }
                }
            }
            // No path here returns false.
            return true;
        }

        /// <summary>
        /// Kontroluje, či záznam vyhovuje filtrom nastaveným v plugine.
        /// </summary>
        /// <param name="currentDataRow">Kontrolovaný záznam.</param>
        /// <param name="FG">Nastavenia importu pluginu X-OBRIDEX.</param>
        /// <returns>Informácia o tom, či sa má záznam exportovať.</returns>
        private bool dataCheck(DataRow currentDataRow, ImportSettings FG)
        {
            bool _r = false;

            // The two filters are combined with AND: a row is dropped as soon as an enabled filter
            // rejects it, and a disabled filter lets every row through.
            if (FG.IsReplaceLabs())
            {
                // The lab filter checks the Translator column against the configured list, in
                // contains or exact mode and in include or exclude mode.
                if (!dataInclude(currentDataRow["Translator"].ToString(), FG.GetLabsDesc(), FG.IsLabsContains(), FG.IsLabsDelete())) return _r;
            }
            if (FG.IsReplaceProcedures())
            {
                // The procedure filter does the same for EmailFrom, which load filled from
                // OriginalFile or, when that is empty, from OriginalCurrency.
                if (!dataInclude(currentDataRow["EmailFrom"].ToString(), FG.GetProceduresDesc(), FG.IsProceduresContains(), FG.IsProceduresDelete())) return _r;
            }

            _r = true;
            return _r;
        }

        /// <summary>
        /// Odfiltruje na zázade parametrov
        /// </summary>
        /// <param name="checkValue">Hodnota na filter</param>
        /// <param name="listOfFilterValues">Zoznam s možnými hodnotami odelených ';'</param>
        /// <param name="checkForContainsRecord">Stačí, ak hodnota obsahuje niektorú položku zo zoznamu.</param>
        /// <param name="checkForExcludeRecord">Vyhovujúci záznam sa vylúči namiesto zahrnutia.</param>
        /// <returns></returns>
        private bool dataInclude(string checkValue, string listOfFilterValues, bool checkForContainsRecord, bool checkForExcludeRecord)
        {
            bool _r = false;
            bool _passed = false;
            // Both sides are lowered before comparing. Include mode returns true at the first
            // match; exclude mode returns false at the first match and true only if no item
            // matched. Example: list "lab1;lab2" and value "LAB2" in exact include mode gives
            // true, and in exclude mode gives false.
            foreach (string _testValue in listOfFilterValues.Split(';'))
            {
                if (checkForContainsRecord)
                {
                    // In contains mode an empty item, such as one left by a trailing ';', matches
                    // any value.
                    _passed = checkValue.ToLower().Contains(_testValue.ToLower());
                }
                else
                {
                    _passed = (checkValue.ToLower() == _testValue.ToLower());
                }
                if (!checkForExcludeRecord)
                {
                    if (_passed)
                    {
                        _r = true;
                        break;
                    }
                }
                else
                {
                    if (_passed)
                    {
                        _r = false;
                        break;
                    }
                    else { _r = true; }
                }
            }
            return _r;
        }

        /// <summary>
        /// Systém potrebuje aby v stlpci 1 bol Kod klienta, tak si najprv 
        /// z tabulky priradíme ktorý kód má používať
        /// </summary>
        /// <param name="dataTable">Tabuľka klientov z importovaného súboru.</param>
        /// <param name="tableCieloKTK"></param>
        /// <returns>Informácia o tom, či sa reťazec CieloKTK podarilo načítať.</returns>
        private bool getKTKSearchString(DataTable dataTable, out string tableCieloKTK)
        {
            bool _r = false;
            tableCieloKTK = string.Empty;
            // The picker receives this plugin and the loaded Klient table; when ShowPicker returns
            // false the export stops with ErrorMessage set.
            ItemProvider _picker = new ItemProvider(this, dataTable);
            if (!_picker.ShowPicker())
            {
                ErrorMessage = "Nepodarilo sa určiť spôsob exportu CIELOVÉHO KÓDU zákazníka v systéme X-OBRIDEX";
                return _r;
            }
            // The chosen string becomes CisloKTK in write, where an empty value turns client
            // filtering off.
            tableCieloKTK = _picker.Choice();
            _r = true;
            return _r;
        }

        /// <summary>
        /// Doplní na koniec cesty oddeľovač priečinkov, ak chýba.
        /// </summary>
        /// <param name="path">Cesta k priečinku.</param>
        /// <returns>Cesta ukončená oddeľovačom.</returns>
        private string includeTrailingSeparator(string path)
        {
            // For example, C:\Out becomes C:\Out\ and C:\Out\ is returned as is; only the
            // platform's main separator is checked, so on Windows a path ending in '/' gets a
            // backslash appended.
            if (path.EndsWith(Path.DirectorySeparatorChar.ToString())) return path;
            return path + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Načíta údaje zo vstupného súboru s pevnou dĺžkou polí.
        /// </summary>
        /// <param name="fileName">Cesta k súboru, z ktorého importujeme údaje.</param>
        /// <param name="FG">Nastavenia importu pluginu X-OBRIDEX.</param>
        /// <param name="DS">DataSet s tabuľkami klientov a ich záznamov.</param>
        /// <returns>Informácia o tom, či sa súbor podarilo načítať.</returns>
        private bool load(string fileName, ImportSettings FG, out DataSet DS)
        {
            bool _r = false;
            // Builds two tables in memory: Klient for client records and Zahlavie for their
            // entries.
            DS = new DataSet();
            DataTable _klient = new DataTable("Klient");
            _klient.Columns.Add("KlientId", typeof(Guid));
            _klient.Columns.Add("Feldolgozo", typeof(string));
            _klient.Columns.Add("Datum", typeof(DateTime));
            _klient.Columns.Add("Nazov", typeof(string));
            _klient.Columns.Add("Adresa", typeof(string));
            _klient.Columns.Add("Mesto", typeof(string));
            DS.Tables.Add(_klient);
            DataTable _zahlavie = new DataTable("Zahlavie");
            _zahlavie.Columns.Add("KlientId", typeof(Guid));
            _zahlavie.Columns.Add("ParentKlientId", typeof(Guid));
            _zahlavie.Columns.Add("PageCount", typeof(int));
            _zahlavie.Columns.Add("OriginalCurrency", typeof(string));
            _zahlavie.Columns.Add("OriginalCostUnit", typeof(string));
            _zahlavie.Columns.Add("OriginalCost", typeof(decimal));
            _zahlavie.Columns.Add("OriginalDotUnits", typeof(decimal));
            _zahlavie.Columns.Add("OriginalCharsUnits", typeof(decimal));
            _zahlavie.Columns.Add("OriginalLocales", typeof(string));
            _zahlavie.Columns.Add("OriginalTranslator", typeof(string));
            _zahlavie.Columns.Add("OriginalSrcLang", typeof(string));
            _zahlavie.Columns.Add("OriginalFile", typeof(string));
            _zahlavie.Columns.Add("OriginalPageCount", typeof(decimal));
            _zahlavie.Columns.Add("OriginalPrice", typeof(decimal));
            _zahlavie.Columns.Add("Translator", typeof(string));
            _zahlavie.Columns.Add("EmailFrom", typeof(string));
            _zahlavie.Columns.Add("Cost", typeof(decimal));
            _zahlavie.Columns.Add("Units", typeof(decimal));
            DS.Tables.Add(_zahlavie);
            // The relation makes Klient.KlientId the parent key, so every Zahlavie row must name
            // an existing client; load meets this by adding each client row before its entries.
            DataRelation _relation = new DataRelation("KlientZahlavie", _klient.Columns["KlientId"], _zahlavie.Columns["ParentKlientId"]);
            DS.Relations.Add(_relation);
            string _text = string.Empty;
            try
            {
                // The source is read with code page 1250, whereas the output uses the system
                // default encoding.
                _text = File.ReadAllText(fileName, Encoding.GetEncoding(1250));
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Chyba pri načítaní súboru {0}: {1}", fileName, ex.Message);
                return _r;
            }
            // _k holds the most recent K01 client. K02 and Z01 lines before the first K01 are
            // ignored, and lines with any other prefix are skipped.
            DataRow _k = null;
            DataRow _z = null;
            // Splits only on the platform newline, e.g. CR LF on Windows, and drops blank lines.
            foreach (string _line in _text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (_line.StartsWith("K01"))
                {
                    _k = _klient.NewRow();
                    _k["KlientId"] = Guid.NewGuid();
                    // Feldolgozo is 15 characters at offset 3, and Datum is eight digits at offset
                    // 24; a line too short for these makes Substring throw out of load.
                    _k["Feldolgozo"] = getString(_line, 3, 15);
                    _k["Datum"] = getDate(_line, 24);
                    _klient.Rows.Add(_k);
                }
                if (_k != null)
                {
                    if (_line.StartsWith("K02"))
                    {
                        // Fills the remaining client fields on the row already added;
                        // AcceptChanges ends the edit and marks the row unchanged.
                        _k.BeginEdit();
                        _k["Nazov"] = getString(_line, 3, 35);
                        _k["Adresa"] = getString(_line, 178, 35);
                        _k["Mesto"] = getString(_line, 318, 35);
                        _k.AcceptChanges();
                    }
                    if (_line.StartsWith("Z01"))
                    {
                        // Offsets are zero-based positions in the fixed-width line. Text and
                        // numbers are trimmed, a decimal that cannot be read becomes 0, and an
                        // unreadable PageCount throws.
                        _z = _zahlavie.NewRow();
                        _z["KlientId"] = Guid.NewGuid();
                        _z["ParentKlientId"] = _k["KlientId"];
                        _z["PageCount"] = getInt(_line, 3, 6);
                        _z["OriginalCurrency"] = getString(_line, 9, 25);
                        _z["OriginalCostUnit"] = getString(_line, 34, 8);
                        _z["OriginalCost"] = getDecimal(_line, 45, 12);
                        _z["OriginalDotUnits"] = getDecimal(_line, 88, 12);
                        _z["OriginalCharsUnits"] = getDecimal(_line, 112, 5);
                        _z["OriginalLocales"] = getString(_line, 117, 3);
                        _z["OriginalTranslator"] = getString(_line, 188, 17);
                        _z["OriginalSrcLang"] = getString(_line, 350, 40);
                        _z["OriginalFile"] = getString(_line, 390, 13);
                        _z["OriginalPageCount"] = getDecimal(_line, 410, 12);
                        _z["OriginalPrice"] = getDecimal(_line, 340, 10);
                        _z["Translator"] = getString(_line, 350, 40);
                        // Bez ceny alebo počtu strán (0) sa jednotky neprepočítavajú.
                        if (_z["OriginalLocales"].ToString().ToUpper() == "EUR" && !string.IsNullOrEmpty(_z["OriginalFile"].ToString()) && (decimal)_z["OriginalPageCount"] != 0 && (decimal)_z["OriginalCost"] != 0)
                        {
                            // Units equals DotUnits times Cost divided by PageCount: with
                            // OriginalDotUnits 100, OriginalPageCount 50 and OriginalCost 2 it
                            // becomes 100 / (50 / 2) = 4. Otherwise, for example when
                            // OriginalLocales is not EUR (compared case-insensitively), DotUnits
                            // is copied unchanged.
                            _z["Units"] = (decimal)_z["OriginalDotUnits"] / ((decimal)_z["OriginalPageCount"] / (decimal)_z["OriginalCost"]);
                        }
                        else
                        {
                            _z["Units"] = _z["OriginalDotUnits"];
                        }
                        if (string.IsNullOrEmpty(_z["OriginalFile"].ToString()))
                        {
                            // Entries without an OriginalFile keep their OriginalCost as Cost, and
                            // entries with one take OriginalPageCount instead.
                            _z["Cost"] = _z["OriginalCost"];
                        }
                        else
                        {
                            _z["Cost"] = _z["OriginalPageCount"];
                        }
                        if (string.IsNullOrEmpty(_z["OriginalFile"].ToString()))
                        {
                            // EmailFrom follows the same split: OriginalCurrency when OriginalFile
                            // is empty, otherwise OriginalFile itself.
                            _z["EmailFrom"] = _z["OriginalCurrency"];
                        }
                        else
                        {
                            _z["EmailFrom"] = _z["OriginalFile"];
                        }
                        _zahlavie.Rows.Add(_z);
                    }
                }
            }
            // Reaching this point means the file was read. A file with no K01 line still succeeds
            // with empty tables and later yields a CSV that holds only the header row.
            _r = true;
            return _r;
        }

        /// <summary>
        /// Prečíta desatinné číslo z časti riadku; pri chybe vráti 0.
        /// </summary>
        private decimal getDecimal(string line, int start, int length)
        {
            decimal _r = 0;
            // Copies the current culture and forces '.' as the decimal separator, so " 12.50 "
            // parses as 12.50 whatever the system setting; the group separator stays that of the
            // current culture.
            CultureInfo _ci = new CultureInfo(CultureInfo.CurrentCulture.LCID);
            _ci.NumberFormat.NumberDecimalSeparator = ".";
            try
            {
                // A Substring past the end of the line is caught as well, so a short line also
                // yields 0.
                _r = Convert.ToDecimal(line.Substring(start, length).Trim(), _ci);
            }
            catch
            {
            }
            return _r;
        }

        /// <summary>
        /// Prečíta celé číslo z časti riadku.
        /// </summary>
        private int getInt(string line, int start, int length)
        {
            // Uses the current culture and has no fallback, so blank or non-numeric text, or a
            // short line, throws to the caller.
            return Convert.ToInt32(line.Substring(start, length).Trim());
        }

        /// <summary>
        /// Prečíta text z časti riadku.
        /// </summary>
        private string getString(string line, int start, int length)
        {
            // Throws when start plus length runs past the end of the line; otherwise padding on
            // both sides is removed.
            return line.Substring(start, length).Trim();
        }

        /// <summary>
        /// Prečíta dátum vo formáte RRRRMMDD z riadku.
        /// </summary>
        private DateTime getDate(string line, int start)
        {
            // Reads four digits of year, then two of month, then two of day from start; invalid
            // values throw from Convert or from the DateTime constructor.
            return new DateTime(Convert.ToInt32(line.Substring(start, 4)), Convert.ToInt32(line.Substring(start + 4, 2)), Convert.ToInt32(line.Substring(start + 6, 2)));
        }

        /// <summary>
        /// Vloží na začiatok súboru prázdny riadok pre hlavičku.
        /// </summary>
        /// <param name="ExcelFile">Súbor, do ktorého sa riadok vkladá.</param>
        private void insertRow(XlsFile ExcelFile)
        {
            // Inserts a copy of row 1 at row 1, which pushes existing rows down, and then blanks
            // the new row 1 across ColCount columns, so an empty first row sits above the old
            // content.
            TXlsCellRange _xcr = new TXlsCellRange(1, 1, 1, ExcelFile.ColCount);
            ExcelFile.InsertAndCopyRange(_xcr, 1, 1, 1, TFlxInsertMode.ShiftRowDown);
            for (int i = 1; i <= ExcelFile.ColCount; i++)
            {
                ExcelFile.SetCellValue(1, i, string.Empty);
            }
        }

        /// <summary>
        /// Create a Header from collection
        /// </summary>
        /// <param name="ExcelFile"></param>
        private void createHeader(XlsFile ExcelFile)
        {
            // The header labels repeat the Zahlavie column names, in the same order as the cells
            // that write fills for each row.
            ExcelFile.SetCellValue(1, 1, "Translator");
            ExcelFile.SetCellValue(1, 2, "EmailFrom");
            ExcelFile.SetCellValue(1, 3, "Cost");
            ExcelFile.SetCellValue(1, 4, "Units");
            ExcelFile.SetCellValue(1, 5, "PageCount");
            ExcelFile.SetCellValue(1, 6, "OriginalCurrency");
            ExcelFile.SetCellValue(1, 7, "OriginalCostUnit");
            ExcelFile.SetCellValue(1, 8, "OriginalCost");
            ExcelFile.SetCellValue(1, 9, "OriginalDotUnits");
            ExcelFile.SetCellValue(1, 10, "OriginalCharsUnits");
            ExcelFile.SetCellValue(1, 11, "OriginalLocales");
            ExcelFile.SetCellValue(1, 12, "OriginalTranslator");
            ExcelFile.SetCellValue(1, 13, "OriginalSrcLang");
            ExcelFile.SetCellValue(1, 14, "OriginalFile");
            ExcelFile.SetCellValue(1, 15, "OriginalPageCount");
            ExcelFile.SetCellValue(1, 16, "OriginalPrice");
        }
        #endregion
    }
}
