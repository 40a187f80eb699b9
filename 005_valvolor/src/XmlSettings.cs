using System;
using System.Xml;
using valvolor;

internal sealed partial class XmlSettings
{
    #region :: Поля

    string configurationData;
    bool keyFileItem;
    bool isReady;

    XmlDocument confXml;
    XmlElement confXMLRoot;
    XmlNode readNode;
    XmlNode targetNode;

    string doubleQuote;

    bool isCloneMode;

    string auxData;

    #endregion

    public XmlSettings(string confData, string doubleQt, bool isClone, bool isKeyFileItem)
    {
        if (string.IsNullOrEmpty(doubleQt))
        {
            doubleQuote = "\"";
        }
        else
        {
            doubleQuote = doubleQt;
        }

        isCloneMode = isClone;

        if (isCloneMode) { doubleQuote = doubleQuote.ToLower(); }
        
        ParseMe(string.Empty);
        
        configurationData = confData;
        
        keyFileItem = isKeyFileItem;

        BuildConfXML();
    }

    public XmlSettings(string confData, bool isKeyFileItem)
        : this(confData, string.Empty, false, isKeyFileItem)
    {
    }

    // Пустое имя означает имя по умолчанию; 005 только читает, поэтому имя элемента не задаётся.
    void ParseMe(string auxName)
    {
        if (string.IsNullOrEmpty(auxName))
        {
            auxData = doubleQuote;
        }
        else
        {
            auxData = auxName;
        }
    }

    // Текст настроек - XML-документ: корень, элементы разделов и элементы ключей со значениями.
    void BuildConfXML()
    {
        confXml = new XmlDocument();
        if (!string.IsNullOrEmpty(configurationData)) { confXml.LoadXml(configurationData); }

        confXMLRoot = confXml.DocumentElement;
        isReady = confXMLRoot != null;
    }

    public string GetInnerBlockByKeyName(string section, string key, string defaultValue)
    {
        if (!isReady) { return defaultValue; }

        readNode = confXMLRoot[section];
        if (readNode == null) { return defaultValue; }

        targetNode = readNode[key];
        if (targetNode == null) { return defaultValue; }

        return targetNode.InnerText;
    }
}
