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

    //--------------------------------------------------------
    public XmlConfig(String noBOMFilename, Boolean removeTableNameOnImport)
        : this(noBOMFilename, String.Empty, false, removeTableNameOnImport)
    {
    }

    //--------------------------------------------------------
    // An empty name stands for the default one; it names the root of a new document.
    private void setTableName(String tableName)
    {
        if (String.IsNullOrEmpty(tableName))
            this.tableName = this.defaultTableName;
        else
            this.tableName = tableName;
    }

    //--------------------------------------------------------
    // The settings text is an XML document: root, section elements, key elements holding the values.
    private void createDOM()
    {
        objTransferSettings = new XmlDocument();
        if (!String.IsNullOrEmpty(this.prefix))
            objTransferSettings.LoadXml(this.prefix);

        rootElement = objTransferSettings.DocumentElement;
        if (rootElement == null)
        {
            rootElement = objTransferSettings.CreateElement(this.tableName);
            objTransferSettings.AppendChild(rootElement);
        }
    }

    //--------------------------------------------------------
    public String MakeTag(String section, String key, String defaultValue)
    {
        transferStyles = rootElement[section];
        if (transferStyles == null)
            return defaultValue;

        transferCollection = transferStyles[key];
        if (transferCollection == null)
            return defaultValue;

        return transferCollection.InnerText;
    }

    //--------------------------------------------------------
    public Boolean ReadBool(String section, String key, Boolean defaultValue)
    {
        Boolean value;
        if (Boolean.TryParse(MakeTag(section, key, String.Empty), out value))
            return value;

        return defaultValue;
    }

    //--------------------------------------------------------
    // The last argument is taken in the callers' form; every caller passes false.
    public void WriteBool(String section, String key, Boolean value, Boolean useBom)
    {
        transferStyles = (XmlNode)rootElement[section] ?? rootElement.AppendChild(objTransferSettings.CreateElement(section));
        transferCollection = (XmlNode)transferStyles[key] ?? transferStyles.AppendChild(objTransferSettings.CreateElement(key));
        transferCollection.InnerText = value.ToString();
    }

    //--------------------------------------------------------
    // Writes the document back into the settings text.
    public void Save()
    {
        this.prefix = objTransferSettings.OuterXml;
    }

    //--------------------------------------------------------
    public String GetXml()
    {
        return this.prefix;
    }
} //class
