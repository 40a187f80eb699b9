using System;
using valvolor;

internal partial class ImportSettings
{
    //------------------------------------------
    private string setLine = "CASEIGNORENAME:false\n" +
                              "REMOVETABLENAME:true\n" +

                              "REPLACELABS:false\n" +
                              "LABSDIAGNAME:" + "\n" +
                              "DUPLICATELABS:false\n" +
                              "TEXTBOXDUPLICATES:" + "\n" +

                              "REPLACEPROCEDURES:false\n" +
                              "PROCEDURESDIAGNAME:" + "\n" +
                              "DUPLICATEPROCEDURES:false\n" +
                              "TEXTBOXDUPLICATESPROCEDURES:" + "\n" +

                              "REPLACEBLANKDIAGNOSIS:false\n" +
                              "REPLACEBLANKDIAGNOSISDUPLICATE:false";
    //-------------------------------------
    private DataClass PlugClass;
    /// <summary>
    /// Null until ShowNewSetting returns true, so GetNewSetting returns null before a confirmed
    /// dialog.
    /// </summary>
    private string NewSetting;

    // SettingsForm reads and writes these.
    internal Boolean birCaseIgnoreName;
    internal Boolean birRemoveTableName;
    internal Boolean birReplaceLabs;
    /// <summary>
    /// Words separated by ';' and compared against column 10 by DataClass.kiszural. An empty value
    /// yields one empty token.
    /// </summary>
    internal string SreplaceLabsDesc;
    internal Boolean birDuplicateLabs;
    internal Boolean birTextBoxDuplicates;
    internal Boolean birReplaceProcedures;
    internal string SreplaceProceduresDesc;
    internal Boolean birDuplicateProcedures;
    internal Boolean birTextBoxDuplicatesProcedures;
    internal Boolean birReplaceBlankDiagnosis;


    /// <summary>
    /// Binds the owning plug-in and loads the defaults, so every field has a value before any saved
    /// text is applied.
    /// </summary>
    public ImportSettings(DataClass objPlugClass)
    {
        ImportClassSettingInit(objPlugClass);
    }

    //-------------------------------------
    // Starts from the defaults in setLine.
    public void ImportClassSettingInit(DataClass objPlugClass)
    {
        PlugClass = objPlugClass;
        ApplySetting(setLine);
    }

    //-------------------------------------
    // Loads the plug-in settings text; keys it lacks keep their defaults.
    public void ImportClassSettingInit(string setting)
    {
        ApplySetting(setting);
    }

    //-------------------------------------
    // Reads "KEY:value" lines; false where a line is not of that form.
    public Boolean ApplySetting(string setting)
    {
        // Removing "\r" first lets CRLF and LF text split into the same lines.
        foreach (string line in setting.Replace("\r", "").Split('\n'))
        {
            // Blank lines, such as one after a trailing newline, are skipped rather than rejected.
            if (line.Trim().Length == 0)
                continue;
            // Only the first colon splits the line, so "LABSDIAGNAME:a:b" gives the value "a:b".
            int colon = line.IndexOf(':');
            // Returning here leaves the keys from earlier lines already applied.
            if (colon < 0)
                return false;
            string value = line.Substring(colon + 1).Trim();
            // Only "true", in any letter case, sets a flag; "yes" or "1" clears it.
            Boolean on = value.ToLower() == "true";
            // Keys not listed, such as REPLACEBLANKDIAGNOSISDUPLICATE, are ignored.
            switch (line.Substring(0, colon).Trim().ToUpper())
            {
                case "CASEIGNORENAME": birCaseIgnoreName = on; break;
                case "REMOVETABLENAME": birRemoveTableName = on; break;
                case "REPLACELABS": birReplaceLabs = on; break;
                case "LABSDIAGNAME": SreplaceLabsDesc = value; break;
                case "DUPLICATELABS": birDuplicateLabs = on; break;
                case "TEXTBOXDUPLICATES": birTextBoxDuplicates = on; break;
                case "REPLACEPROCEDURES": birReplaceProcedures = on; break;
                case "PROCEDURESDIAGNAME": SreplaceProceduresDesc = value; break;
                case "DUPLICATEPROCEDURES": birDuplicateProcedures = on; break;
                case "TEXTBOXDUPLICATESPROCEDURES": birTextBoxDuplicatesProcedures = on; break;
                case "REPLACEBLANKDIAGNOSIS": birReplaceBlankDiagnosis = on; break;
            }
        }
        return true;
    }

    //-------------------------------------
    // Shows SettingsForm; after OK the new settings text is ready in GetNewSetting.
    public Boolean ShowNewSetting()
    {
        // The using block disposes the form. The fields are changed only by its OK handler, so
        // cancelling leaves them and NewSetting untouched.
        using (SettingsForm frmSettings = new SettingsForm(this))
        {
            if (frmSettings.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;
        }
        // Uses the same keys that ApplySetting reads, so the text round-trips.
        // REPLACEBLANKDIAGNOSISDUPLICATE is always written as false.
        NewSetting = "CASEIGNORENAME:" + text(birCaseIgnoreName) + "\n" +
                     "REMOVETABLENAME:" + text(birRemoveTableName) + "\n" +
                     "REPLACELABS:" + text(birReplaceLabs) + "\n" +
                     "LABSDIAGNAME:" + SreplaceLabsDesc + "\n" +
                     "DUPLICATELABS:" + text(birDuplicateLabs) + "\n" +
                     "TEXTBOXDUPLICATES:" + text(birTextBoxDuplicates) + "\n" +
                     "REPLACEPROCEDURES:" + text(birReplaceProcedures) + "\n" +
                     "PROCEDURESDIAGNAME:" + SreplaceProceduresDesc + "\n" +
                     "DUPLICATEPROCEDURES:" + text(birDuplicateProcedures) + "\n" +
                     "TEXTBOXDUPLICATESPROCEDURES:" + text(birTextBoxDuplicatesProcedures) + "\n" +
                     "REPLACEBLANKDIAGNOSIS:" + text(birReplaceBlankDiagnosis) + "\n" +
                     "REPLACEBLANKDIAGNOSISDUPLICATE:false";
        return true;
    }

    private static string text(Boolean value)
    {
        // Lowercase output, which ApplySetting's comparison accepts.
        return value ? "true" : "false";
    }

    public string GetNewSetting()
    {
        return NewSetting;
    }

    public Boolean IsReplaceLabs()
    {
        return birReplaceLabs;
    }

    public string GetLabsDesc()
    {
        return SreplaceLabsDesc;
    }

    // Any filter word contained in the name matches, not only the exact name.
    public Boolean IsLabsContains()
    {
        return birDuplicateLabs;
    }

    // A matching row is removed instead of kept.
    public Boolean IsLabsDelete()
    {
        return birTextBoxDuplicates;
    }

    public Boolean IsReplaceProcedures()
    {
        return birReplaceProcedures;
    }

    public string GetProceduresDesc()
    {
        return SreplaceProceduresDesc;
    }

    /// <summary>
    /// When true, a procedure name matches if it contains any filter word.
    /// </summary>
    public Boolean IsProceduresContains()
    {
        return birDuplicateProcedures;
    }

    /// <summary>
    /// When true, a procedure row that matches is removed; otherwise only matching rows are kept.
    /// </summary>
    public Boolean IsProceduresDelete()
    {
        return birTextBoxDuplicatesProcedures;
    }

    /// <summary>
    /// When true, a blank column 18 is filled from column 9 before filtering.
    /// </summary>
    public Boolean IsReplaceBlankDiagnosis()
    {
        return birReplaceBlankDiagnosis;
    }
}
