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


    
}
