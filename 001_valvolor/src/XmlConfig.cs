using System;
using System.Xml;

internal partial class XmlConfig
{
    #region --- Members ---

    private String prefix;
    private Boolean useBom;
    private Boolean removeTableNameOnImport;
    private XmlDocument objTransferSettings;
    private XmlElement rootElement;
    private XmlNode transferStyles;
    private XmlNode transferCollection;
    private String tableName;
    private Boolean caseIgnore;
    private String defaultTableName;

    #endregion

    //--------------------------------------------------------
    public XmlConfig(String noBOMFilename, String tableName, Boolean caseIgnore, Boolean removeTableNameOnImport)
    {
        if (String.IsNullOrEmpty(tableName))
            this.defaultTableName = "SHEET";
        else
            this.defaultTableName = tableName;

        this.caseIgnore = caseIgnore;
        if (this.caseIgnore)
            this.defaultTableName = this.defaultTableName.ToLower();

        setTableName(String.Empty);
        this.prefix = noBOMFilename;
        this.removeTableNameOnImport = removeTableNameOnImport;
        createDOM();
    }
} //class
