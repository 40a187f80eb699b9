/*
 * Filters a semicolon-separated text file by its DOCTYPECODE column. ShowSettings lets the user
 * edit the limit through SettingsDialog. DoWork reads the limit from the import settings and
 * copies the source file into the working folder under a new name. It then opens the copy through
 * FlexCel, deletes data rows whose DOCTYPECODE differs from the limit and saves the copy. Failures
 * return false with text in ErrorMessage.
 */
using System;
using System.Text;
using valvolor;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FlexCel.XlsAdapter;
using FlexCel.Core;
using PluginBase;


namespace valvolor
{
    public class DataClass : IPluginBase
    {
        private string myProgramSettings;
        private string myErrorMessage;

        public string ProgramSettings
        {
            get
            {
                return myProgramSettings;
            }
            set
            {
                myProgramSettings = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return myErrorMessage;
            }
            set
            {
                myErrorMessage = value;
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
                string[] buf = PluginVersion.Split('.');
                return string.Format("v.{0}.{1}.{2}", buf[0], buf[1], buf[2]);
            }
        }

        public string PluginName
        {
            get
            {
                return "X_TALSAVIK.XLS for Zalvovio XLS2XLS 1.0";
            }
        }


        public bool ShowSettings(ref string PluginSettings)
        {
            bool result = false;

            //объект конфигуратора
            SettingsDialog conf = new SettingsDialog(this);
            conf.ParseMe(PluginSettings);

            // PluginSettings changes only when the form is accepted; on Cancel it stays as it came
            // in and false is returned.
            if (conf.ShowSettingsForm())
            {
                PluginSettings = conf.ReturnMe();
            }
            else
            {
                return result;
            }

            result = true;

            return result; 
        }
               

        public bool DoWork(ref String ImportDataSourceFileName, string ImportDefSettings)
        {
            return importXText(ref ImportDataSourceFileName, ImportDefSettings);            

        }


        private bool importXText(ref string dataSourceName, string pluginSettings)
        {
            bool result = false;
            
            // Parameters/Start in the import settings carries the "name=value" lines; an absent
            // element gives an empty text, which parses as limit off.
            XmlSettings conf = new XmlSettings(pluginSettings, false);

            SettingsDialog myConf = new SettingsDialog(this);
            if (!myConf.LoadSettings(conf.ReadString("Parameters", "Start", String.Empty)))
            {
                ErrorMessage = "Не удалось загрузить параметры обработки.";
                return result;
            }

            conf = new XmlSettings(ProgramSettings, false);
            
            string orgFilename = dataSourceName;
            string workDir = conf.ReadString("Parameters", "ConvDir", String.Empty);
            // A fresh GUID keeps each run's copy distinct; with an empty ConvDir the path starts
            // with a backslash.
            string curTempFilename = String.Format("{0}\\{1}.xls", workDir, Guid.NewGuid().ToString());
            // The caller's variable points to the copy from here on, already before the copy is
            // made.
            dataSourceName = curTempFilename;

            try
            {
                File.Copy(orgFilename, curTempFilename, true);
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Не удалось создать копию входного файла в указанной папке. \r\nСообщение системы:{0}", ex.Message);
                return result;
            }
            // Clears a read-only flag the copy may carry from the source, so the later Save can
            // overwrite it.
            File.SetAttributes(curTempFilename, FileAttributes.Normal);

            // Importing every column as text keeps cell values as written, so they compare as
            // strings.
            ColumnImportType[] importCols = new ColumnImportType[255];

            for (int i = 0; i < importCols.Length; i++)
            {
                importCols[i] = ColumnImportType.Text;
            }
         
            XlsFile xls = new XlsFile(true);
            try
            {
                xls.Open(curTempFilename, TFileFormats.Text, ';', 1, 1, importCols, Encoding.Default, true);
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Не удалось открыть файл {0} оттчёта в xls-парсер.\r\nСообщение системы {1}", curTempFilename, ex.Message);
                return result;
            }

            int docTypeCol = getDataColumnNum(1, xls, "DOCTYPECODE");
            // A missing header stops the run only when the limit is on; otherwise docTypeCol stays
            // 0 and is never read.
            if (myConf.IsLimitEnabled() && docTypeCol < 1)
            {
                ErrorMessage = "В шапке файла не обнаружена граф 'DOCTYPECODE'.";
                xls = null;
                return result;
            }


            int row = 2;
            string docType = string.Empty;
            bool bKeepRow = true;
            do 
            {
                bKeepRow = true; 
                
                if (myConf.IsLimitEnabled())
                {
                    docType = CellReader.GetCell(xls, row, docTypeCol);
                    if (docType != myConf.GetLimitStringValue()) bKeepRow = false;
                }

                // After a deletion the next row takes this place, so row advances only for a kept
                // row. With limit "A" and rows 2 to 4 holding A, B, A: row 2 is kept and row
                // becomes 3. Row 3 is deleted, the old row 4 becomes row 3 and is kept, and the
                // loop ends because RowCount is now 3.
                if (!bKeepRow)
                { 
                    TXlsCellRange rangeToDel = new TXlsCellRange(row, 1, row, xls.ColCount);
                    xls.DeleteRange(rangeToDel, TFlxInsertMode.ShiftRowDown);    
                }
                else 
                { 
                    row++;
                }

            } while ( row <= xls.RowCount );

            

            xls.Save(curTempFilename, TFileFormats.Text, ';', Encoding.Default);

            xls = null;

            result = true;

            return result;

        }



        private int getDataColumnNum(int headerRowNum, XlsFile xls, string colName)
        {
            int result = 0;

            //определим номер столбца
            int totalCols = xls.ColCount;
            if (totalCols > 0)
            {
                for (int i = 1; i <= totalCols; i++)
                {
                    string buf = string.Empty;
                    try
                    {
                        buf = CellReader.GetCell(xls, headerRowNum, i);
                        // Both sides are trimmed and lower-cased, so " DocTypeCode " matches; a
                        // cell that throws is skipped, and 0 means no match.
                        if (buf.Trim().ToLower() == colName.Trim().ToLower())
                        {
                            result = i;
                            break;
                        }
                    }
                    catch { }


                }

            }

            return result;
        }


        private string ensureDirSeparator(string dir)
        {
            // Adds the platform separator only when it is missing: "work" becomes "work\" on
            // Windows.
            if (dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                return dir;
            }
            else
            {
                return dir + Path.DirectorySeparatorChar;
            }
        }


    }
}
