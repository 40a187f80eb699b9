/*
 * Reads string values from a settings text in XML form, laid out as root, section elements and key
 * elements. The constructor parses the text once into an XmlDocument. ReadString then walks root,
 * section and key, and falls back to the given default at any missing step. An empty or null text
 * leaves no root element, so every read returns its default.
 */
using System;
using System.Xml;
using valvolor;

internal sealed partial class XmlSettings
{
    #region :: Поля

    string configurationData;
    bool removeTableNameOnImport;
    bool isReady;

    XmlDocument confXml;
    XmlElement confXMLRoot;
    XmlNode readNode;
    XmlNode targetNode;

    string defaultTableName;

    bool caseIgnore;

    string tableName;

    #endregion

    public XmlSettings(string confData, string tableName, bool caseIgnore, bool removeTableNameOnImport)
    {
        if (string.IsNullOrEmpty(tableName))
        {
            defaultTableName = "\"";
        }
        else
        {
            defaultTableName = tableName;
        }

        this.caseIgnore = caseIgnore;

        // With caseIgnore on, the default name is stored lower-cased, and setTableName copies it
        // when given an empty name.
        if (this.caseIgnore) { defaultTableName = defaultTableName.ToLower(); }
        
        setTableName(string.Empty);
        
        configurationData = confData;
        
        this.removeTableNameOnImport = removeTableNameOnImport;

        BuildConfXML();
    }

    public XmlSettings(string confData, bool removeTableNameOnImport)
        : this(confData, string.Empty, false, removeTableNameOnImport)
    {
    }

    // Пустое имя означает имя по умолчанию; 005 только читает, поэтому имя элемента не задаётся.
    void setTableName(string tableName)
    {
        if (string.IsNullOrEmpty(tableName))
        {
            this.tableName = defaultTableName;
        }
        else
        {
            this.tableName = tableName;
        }
    }

    // Текст настроек - XML-документ: корень, элементы разделов и элементы ключей со значениями.
    void BuildConfXML()
    {
        confXml = new XmlDocument();
        // Malformed XML makes LoadXml throw, and the exception leaves the constructor.
        if (!string.IsNullOrEmpty(configurationData)) { confXml.LoadXml(configurationData); }

        confXMLRoot = confXml.DocumentElement;
        isReady = confXMLRoot != null;
    }

    public string ReadString(string section, string key, string defaultValue)
    {
        if (!isReady) { return defaultValue; }

        // The indexer returns the first child element with that name, so for a repeated section or
        // key only the first counts; readNode and targetNode are fields overwritten on each call.
        readNode = confXMLRoot[section];
        if (readNode == null) { return defaultValue; }

        targetNode = readNode[key];
        if (targetNode == null) { return defaultValue; }

        return targetNode.InnerText;
    }
}
