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

    // An empty name stands for the default one; 005 only reads, so it never names an element.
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

    // The settings text is an XML document: root, section elements, key elements holding the values.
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
