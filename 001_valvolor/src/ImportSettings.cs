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
    private string NewSetting;

    private Boolean birCaseIgnoreName;
    private Boolean birRemoveTableName;
    private Boolean birReplaceLabs;
    private string SreplaceLabsDesc;
    private Boolean birDuplicateLabs;
    private Boolean birReplaceProcedures;
    private string SreplaceProceduresDesc;
    private Boolean birDuplicateProcedures;
    private Boolean birReplaceBlankDiagnosis;


    public ImportSettings(DataClass objPlugClass)
    {
        ImportClassSettingInit(objPlugClass);
    }
}
