/*
 * Wraps settings text held as XML: a root element, section elements, and key elements whose inner
 * text is the value. The constructor parses the text or creates an empty root, reads walk root to
 * section to key, and WriteBool creates missing elements. Changes reach GetXml only after Save
 * copies the document back into the text.
 */
using System;
using System.Xml;

internal partial class XmlConfig
{
    #region --- Members ---

    /// <summary>
    /// Input XML that Save replaces with the current document.
    /// </summary>
    private String settingsText;
    private Boolean useBom;
    private Boolean removeTableNameOnImport;
    private XmlDocument document;
    private XmlElement rootElement;
    /// <summary>
    /// Scratch nodes shared by reads and writes and overwritten on each call.
    /// </summary>
    private XmlNode sectionNode;
    private XmlNode keyNode;
    private String tableName;
    private Boolean caseIgnore;
    private String defaultTableName;

    #endregion

    //--------------------------------------------------------
    public XmlConfig(String settingsText, String tableName, Boolean caseIgnore, Boolean removeTableNameOnImport)
    {
        // A null or empty table name falls back to "SHEET".
        if (String.IsNullOrEmpty(tableName))
            this.defaultTableName = "SHEET";
        else
            this.defaultTableName = tableName;

        this.caseIgnore = caseIgnore;
        // Only the default name is lowercased.
        if (this.caseIgnore)
            this.defaultTableName = this.defaultTableName.ToLower();

        // An empty name selects the default, so tableName equals defaultTableName here.
        setTableName(String.Empty);
        this.settingsText = settingsText;
        this.removeTableNameOnImport = removeTableNameOnImport;
        createDOM();
    }

    //--------------------------------------------------------
    public XmlConfig(String settingsText, Boolean removeTableNameOnImport)
        : this(settingsText, String.Empty, false, removeTableNameOnImport)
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
        document = new XmlDocument();
        // Empty text leaves an empty document. Malformed XML makes LoadXml throw out of the
        // constructor.
        if (!String.IsNullOrEmpty(this.settingsText))
            document.LoadXml(this.settingsText);

        rootElement = document.DocumentElement;
        // A new root named tableName is created only when the text had no document element.
        if (rootElement == null)
        {
            rootElement = document.CreateElement(this.tableName);
            document.AppendChild(rootElement);
        }
    }

    //--------------------------------------------------------
    public String ReadString(String section, String key, String defaultValue)
    {
        // The indexer returns the first child element with that exact, case-sensitive name, or
        // null.
        sectionNode = rootElement[section];
        if (sectionNode == null)
            return defaultValue;

        keyNode = sectionNode[key];
        if (keyNode == null)
            return defaultValue;

        // InnerText joins the text of any nested nodes under the key.
        return keyNode.InnerText;
    }

    //--------------------------------------------------------
    public Boolean ReadBool(String section, String key, Boolean defaultValue)
    {
        Boolean value;
        // TryParse accepts "true" or "false" in any letter case. A missing key gives an empty
        // string, which fails to parse, so the default is returned.
        if (Boolean.TryParse(ReadString(section, key, String.Empty), out value))
            return value;

        return defaultValue;
    }

    //--------------------------------------------------------
    // The last argument is taken in the callers' form; every caller passes false.
    public void WriteBool(String section, String key, Boolean value, Boolean useBom)
    {
        // Creates the section and then the key when absent, so repeated writes update one element.
        sectionNode = rootElement[section] ?? rootElement.AppendChild(document.CreateElement(section));
        keyNode = sectionNode[key] ?? sectionNode.AppendChild(document.CreateElement(key));
        // bool.ToString writes "True" or "False", which ReadBool parses back.
        keyNode.InnerText = value.ToString();
    }

    //--------------------------------------------------------
    // Writes the document back into the settings text.
    public void Save()
    {
        this.settingsText = document.OuterXml;
    }

    //--------------------------------------------------------
    public String GetXml()
    {
        return this.settingsText;
    }
} //class
