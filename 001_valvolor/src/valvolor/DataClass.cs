/*
 * A plug-in that filters a '|'-separated text export. DoWork reads the import options from
 * ImportDefSettings and the work folder from ProgramSettings, copies the input to a new GUID-named
 * file there, and opens that copy. beolvas collects one row per distinct value in column 3 (TAJ)
 * and lets the user pick one through ItemProvider. szures then deletes rows for other TAJ values
 * and rows that fail the lab or procedure word filters. The result is saved over the copy as
 * ';'-separated text, and the caller's file name is replaced with the copy's path.
 */
using System;
using System.Windows.Forms;
using System.IO;
using FlexCel.Core;
using FlexCel.XlsAdapter;
using System.Data;
using System.Reflection;
using PluginBase;

namespace valvolor
{
	public class DataClass : IPluginBase
	{
		/// <summary>
		/// XML text; doWorkInternal reads SETTING/SETTINGPATH from it as the folder for the working
		/// copy.
		/// </summary>
		private string _ProgramSettings;
		public string ProgramSettings {
			get { return _ProgramSettings; }
			set { _ProgramSettings = value; }
		}
		
		/// <summary>
		/// Set on each failing path of DoWork and never cleared, so a message from an earlier run
		/// survives a later success.
		/// </summary>
		private string _ErrorMessage;
		public string ErrorMessage {
			get { return _ErrorMessage; }
			set { _ErrorMessage = value; }
		}

        public string PluginVersion
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string PluginHumanVersion
        {
            get
            {
                String[] versionSplitted = PluginVersion.Split(new char[] {'.'});
                return String.Format("{0}.{1}.{2}", versionSplitted[0], versionSplitted[1], versionSplitted[2]);
            }
        }
        
        public string PluginName {
			get { return "x_lorvora";}
		}		
						
		/// <summary>
		/// Starts from the defaults and overlays the given text. The text changes only when the
		/// dialog ends with OK. A malformed line stops the overlay without an error, because
		/// ApplySetting's result is ignored here.
		/// </summary>
		public Boolean ShowSettings(ref string PluginSettings) {			
			Boolean Result = false;			
			ImportSettings frmSettings = new ImportSettings(this);
			frmSettings.ImportClassSettingInit(PluginSettings);						
			if (frmSettings.ShowNewSetting()) {								
				PluginSettings = frmSettings.GetNewSetting();
				Result = true;
			}			
			return Result;
		}

        public bool DoWork(ref string ImportDataSourceFileName, string ImportDefSettings) {
            return doWorkInternal(ref ImportDataSourceFileName, ImportDefSettings);
        }

        private Boolean doWorkInternal(ref string ImportDataSourceFileName, string ImportDefSettings)
        { 
            Boolean Result = false;			
			//Global setting
			XmlConfig settingQuest = new XmlConfig(ImportDefSettings, false);
            ImportSettings frmSettings = new ImportSettings(this);
            if (!frmSettings.ApplySetting(settingQuest.ReadString("SETTING", "All", string.Empty)))
            {
                ErrorMessage = "Invalid import settings!";
                return Result;
            }
			            
            //a Setting Plug-in
			settingQuest = new XmlConfig(ProgramSettings, false);
			string ImportPath = settingQuest.ReadString("SETTING", "SETTINGPATH", string.Empty);

            string FileSource = ImportDataSourceFileName;
			// Each run writes a new GUID-named file in ImportPath.
			string FileBackup = ImportPath + "\\" + Guid.NewGuid().ToString() + ".XLS";
            // The caller's variable is switched before copying, so it names the new path even when
            // the copy fails.
            ImportDataSourceFileName = FileBackup;
            try
            {
                File.Copy(FileSource, FileBackup, true);
            }
            catch (Exception e)
            {
                ErrorMessage = "Nem sikerült a fájl replikálása: " + e.Message;
                return Result;
            }
            // Normal attributes are needed so the copy can later be saved over, for example when
            // the source was read-only.
            File.SetAttributes(FileBackup, FileAttributes.Normal);


            // All 255 columns are imported as text, so values such as TAJ keep their exact
            // characters instead of being converted.
            FlexCel.Core.ColumnImportType[] ColTypes = new FlexCel.Core.ColumnImportType[255];
            for (int i = 0; i < ColTypes.Length; i++)
            {
                ColTypes[i] = ColumnImportType.Text;
            }
            
            // Load the data
            FlexCel.XlsAdapter.XlsFile xls = new FlexCel.XlsAdapter.XlsFile(true);
            try
            {
                // Parses the copy as '|'-separated text from row 1, column 1, using the system
                // default encoding.
                xls.Open(ImportDataSourceFileName, TFileFormats.Text, '|', 1, 1, ColTypes, System.Text.Encoding.Default, true);
            }
            catch (Exception e)
            {
                ErrorMessage = "Unknown file or invalid format! File: " + ImportDataSourceFileName + " Exception: " + e.Message;
                return Result;
            }

            String valasztottTaj = string.Empty;
            if (!beolvas(xls, out valasztottTaj))
            {                
                return Result;
            }

            if (!szures(xls, valasztottTaj,frmSettings))
            {
                return Result;
            }              
            // Saving with ';' changes the delimiter of the working copy from '|' to ';'.
            xls.Save(ImportDataSourceFileName, TFileFormats.Text, ';', System.Text.Encoding.Default);
            xls = null;
            Result = true;                    
            
            return Result;
        }

        /// <summary>
        /// Rows and columns are 1-based and row 1 is treated as data. Column 3 is the key, and
        /// columns 2, 7, 16 and 22 fill the other table columns.
        /// </summary>
        private Boolean beolvas(FlexCel.XlsAdapter.XlsFile xlsFile,out string valasztottTaj) {
            Boolean Result = false;
            valasztottTaj = string.Empty;
            System.Data.DataTable oDataTable = new System.Data.DataTable();
            
            oDataTable.Columns.Add("Guid", typeof(Guid));
            
            oDataTable.Columns.Add("TAJ", typeof(String));
            oDataTable.Columns.Add("ExamDate", typeof(DateTime));
            oDataTable.Columns.Add("Number", typeof(String));
            oDataTable.Columns.Add("NameAndDesc", typeof(String));
            oDataTable.Columns.Add("Diag", typeof(String));
            int i = 1;                             
            String TAJ = string.Empty;
            
            DataRow drData;
            do
            {
                TAJ = CellReader.GetCell(xlsFile, i, 3);
                // One blank TAJ anywhere aborts the whole import.
                if (string.IsNullOrEmpty(TAJ.Trim()))
                {
                    ErrorMessage = "Üres TAJ szam! (Guid)";
                    return Result;
                }

                // Quotes are doubled for the filter expression, and only the first row per TAJ is
                // added. Rows with TAJ A, A, B give two table rows.
                if (oDataTable.Select(string.Format("TAJ = '{0}'",TAJ.Replace("'", "''"))).Length < 1) {
                    drData = oDataTable.NewRow();
			        drData["Guid"] = Guid.NewGuid();
                    drData["TAJ"] = CellReader.GetCell(xlsFile, i, 3);
                    // An unparseable date leaves ExamDate as DBNull.
                    try { drData["ExamDate"] = Convert.ToDateTime(CellReader.GetCell(xlsFile, i, 2));}
                    catch { }
                    drData["Number"] = CellReader.GetCell(xlsFile, i, 7);                     
                    drData["NameAndDesc"] = CellReader.GetCell(xlsFile, i, 16);
                    drData["Diag"] = CellReader.GetCell(xlsFile, i, 22);                    
                    oDataTable.Rows.Add(drData);
                }
                i++;                
            } while (i <= xlsFile.RowCount);
            
            if (oDataTable.Rows.Count < 1)
            {
                ErrorMessage = "Üres adathalmaz!";
                return Result;
            }

            //Duplikalódó ajanlatok kitörlése                        
            ItemProvider olDupliSzures = new ItemProvider(this, oDataTable);
            // A false result from the picker aborts the import.
            if (!olDupliSzures.ShowPicker())
            {
                ErrorMessage = "Duplikalódó ajanlatok kitörlése sikertelen!";
                return Result;
            }
            //A választott TAJ lekérése
            valasztottTaj = olDupliSzures.Choice();
            Result = true;

            return Result;
        }
       
        /// <summary>
        /// Every row is tested once. A deleted row makes the rows below move up, so sor is not
        /// advanced. If row 2 of 3 is deleted, the old row 3 is checked next as row 2. The method
        /// always returns true.
        /// </summary>
        private Boolean szures(FlexCel.XlsAdapter.XlsFile xlsFile, string valasztottTaj, ImportSettings frmSettings) {
            
            Boolean Result = false;

            int sor = 1;
            Boolean kitorles = false;
            int oszlopAzonosito = 3;
            do
            {
                kitorles = false;
                if (!string.IsNullOrEmpty(valasztottTaj))
                {
                    if (CellReader.GetCell(xlsFile, sor, oszlopAzonosito) != valasztottTaj)
                    {
                        kitorles = true;
                    }
                }
                if (!kitorles)
                {
                    // The copy happens before javitas, so the procedure filter sees the value
                    // taken from column 9.
                    if (string.IsNullOrEmpty(CellReader.GetCell(xlsFile, sor, 18)) && frmSettings.IsReplaceBlankDiagnosis())
                    {
                        xlsFile.SetCellValue(sor, 18, CellReader.GetCell(xlsFile, sor, 9));                        
                    }
                    if (!javitas(xlsFile, sor, frmSettings))
                    {                        
                        kitorles = true;
                    }                    
                }

                if (kitorles)
                {
                    // Covers column 1 through ColCount of the current row.
                    TXlsCellRange cellRange = new TXlsCellRange(sor, 1, sor, xlsFile.ColCount);
                    xlsFile.DeleteRange(cellRange,TFlxInsertMode.ShiftRowDown);
                }
                else
                {
                    sor++;
                }
            } while (sor <= xlsFile.RowCount);


            Result = true;
            return Result;
        }

        /// <summary>
        /// Returns false, meaning delete the row, when an enabled filter rejects it: labs are
        /// checked on column 10, procedures on column 18, and both must pass.
        /// </summary>
        private Boolean javitas(FlexCel.XlsAdapter.XlsFile xlsFile, int sor, ImportSettings frmSettings)
        {
            Boolean Result = false;
            //Lab-k kiszurese            
            if (frmSettings.IsReplaceLabs() && !kiszural(CellReader.GetCell(xlsFile, sor, 10), frmSettings.GetLabsDesc(), frmSettings.IsLabsContains(), frmSettings.IsLabsDelete()))
            {
                return Result;
            }
            //Eljarasok kiszurese
            if (frmSettings.IsReplaceProcedures() && !kiszural(CellReader.GetCell(xlsFile, sor, 18), frmSettings.GetProceduresDesc(), frmSettings.IsProceduresContains(), frmSettings.IsProceduresDelete()))
            {
                return Result;
            }
            
            Result = true;
            return Result;		  
    
        }

        /// <summary>
        /// Tokens are neither trimmed nor skipped when empty. In keep mode (torles false) the
        /// result is true on the first match. In delete mode it is false on the first match and
        /// true otherwise. With szuro "Na;K" in contains mode, the name "Serum K" matches "K": it
        /// is kept in keep mode and removed in delete mode. An empty szuro gives one empty token,
        /// which every name contains.
        /// </summary>
        private Boolean kiszural(string nev, string szuro, Boolean egyezik, Boolean torles)
        {
            Boolean bol = false;
            Boolean Result = false;
            foreach (string tok in szuro.Split(';'))
            {
                if (egyezik)
                {
                    bol = nev.ToLower().Contains(tok.ToLower());
                }
                else
                {
                    bol = nev.ToLower() == tok.ToLower();
                }

                if (torles)
                {
                    if (bol)
                    {
                        Result = false;
                        break;
                    }
                    Result = true;
                }
                else
                {
                    if (bol)
                    {
                        Result = true;
                        break;
                    }
                }              
            }

            return Result;
        }

        /// <summary>
        /// Returns the first 1-based column whose cell equals sText after trimming, ignoring case,
        /// or 0 when none does. An exception reading a cell skips only that cell.
        /// </summary>
        private int getCol(int iRow, FlexCel.XlsAdapter.XlsFile xlsFile, string sText) {
            int maxColCount = xlsFile.ColCount;
            int Result = 0;
            if (maxColCount > 0)
            {
                for (int ii = 1; ii <= maxColCount; ii++)
                {
                    string xText = string.Empty;
                    try
                    {
                        xText = CellReader.GetCell(xlsFile, iRow, ii);
                        if (xText.Trim().ToLower() == sText.Trim().ToLower())
                        {
                            Result = ii;
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return Result;
        }        
        
        /// <summary>
        /// Appends the directory separator only when missing: "C:\data" becomes "C:\data\", while
        /// "C:\data\" is returned as is.
        /// </summary>
        private string CheckPath(string sPath)
        {
            string Result = sPath;
            if (!Result.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                return sPath + System.IO.Path.DirectorySeparatorChar;
            }
            else
            {
                return sPath;                
            }
        }

    } //class
}//namespace
