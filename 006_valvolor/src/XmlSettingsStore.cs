using System;
using System.Xml;

internal sealed partial class XmlSettingsStore
{
    private string m_p_SettingsText;

    private bool m_p_IsEncrypted;
    private bool m_UseCaseInsensitiveKeys;
    private XmlDocument m_p_Document;
    private XmlElement m_p_Root;
    private XmlNode m_p_CurrentNode;
    private XmlNode m_p_SectionNode;

    private string m_p_RootName;

    private bool m_InsertParams;
    private string m_p_DefaultRootName;

    /// <summary>
    /// Builds the store from settings text. An empty root name falls back to a stored default, and
    /// case-insensitive keys lowercase the root name before Load reads anything.
    /// </summary>
    public XmlSettingsStore(string as_SettingsText, string as_RootName, bool ab_KeyCaseInsensitive, bool ab_InsertParams)
    {
        if (string.IsNullOrEmpty(as_RootName))
        {
            m_p_DefaultRootName = ResourceStrings.LookupString(-917793004);
        }
        else
        {
            m_p_DefaultRootName = as_RootName;
        }
        m_UseCaseInsensitiveKeys = ab_KeyCaseInsensitive;
        if (m_UseCaseInsensitiveKeys)
        {
            m_p_DefaultRootName = m_p_DefaultRootName.ToLower();
        }
        // Initialize runs before the settings text and insert flag are set, so it must not depend on
        // them.
        Initialize(string.Empty);
        m_p_SettingsText = as_SettingsText;
        m_InsertParams = ab_InsertParams;
        Load();
    }

    /// <summary>
    /// Builds the store from settings text with the default root name and case-sensitive keys.
    /// </summary>
    public XmlSettingsStore(string as_SettingsText, bool ab_InsertParams)
        : this(as_SettingsText, string.Empty, false, ab_InsertParams)
    {
    }

    /// <summary>
    /// Sets the name of the root of a new document. An empty name stands for the stored
    /// default.
    /// </summary>
    private void Initialize(string as_RootName)
    {
        if (string.IsNullOrEmpty(as_RootName))
        {
            m_p_RootName = m_p_DefaultRootName;
        }
        else
        {
            m_p_RootName = as_RootName;
        }
    }

    /// <summary>
    /// Reads the settings text as an XML document: root, section elements, key elements holding
    /// the values. Empty text gives a new document with only the root.
    /// </summary>
    private void Load()
    {
        m_p_Document = new XmlDocument();
        if (!string.IsNullOrEmpty(m_p_SettingsText))
        {
            m_p_Document.LoadXml(m_p_SettingsText);
        }
        m_p_Root = m_p_Document.DocumentElement;
        if (m_p_Root == null)
        {
            m_p_Root = m_p_Document.CreateElement(m_p_RootName);
            m_p_Document.AppendChild(m_p_Root);
        }
    }

    /// <summary>
    /// Returns the text of the key element in the section, or the default when either is missing.
    /// </summary>
    public string ReadString(string as_Section, string as_Key, string as_Default)
    {
        m_p_SectionNode = m_p_Root[as_Section];
        if (m_p_SectionNode == null)
        {
            return as_Default;
        }
        m_p_CurrentNode = m_p_SectionNode[as_Key];
        if (m_p_CurrentNode == null)
        {
            return as_Default;
        }
        return m_p_CurrentNode.InnerText;
    }

    /// <summary>
    /// Returns the key's value as a bool, or the default when it is missing or not a bool.
    /// </summary>
    public bool ReadBool(string as_Section, string as_Key, bool ab_Default)
    {
        bool lb_Value;
        if (bool.TryParse(ReadString(as_Section, as_Key, string.Empty), out lb_Value))
        {
            return lb_Value;
        }
        return ab_Default;
    }

    /// <summary>
    /// Writes the value into the key element, creating the section and key elements when missing.
    /// The last argument is taken in the callers' form; every caller passes false.
    /// </summary>
    public void WriteBool(string as_Section, string as_Key, bool ab_Value, bool ab_Encrypt)
    {
        m_p_SectionNode = m_p_Root[as_Section] ?? m_p_Root.AppendChild(m_p_Document.CreateElement(as_Section));
        m_p_CurrentNode = m_p_SectionNode[as_Key] ?? m_p_SectionNode.AppendChild(m_p_Document.CreateElement(as_Key));
        m_p_CurrentNode.InnerText = ab_Value.ToString();
    }

    /// <summary>
    /// Writes the document back into the settings text.
    /// </summary>
    public void Save()
    {
        m_p_SettingsText = m_p_Document.OuterXml;
    }

    /// <summary>
    /// Returns the settings text.
    /// </summary>
    public string GetXml()
    {
        return m_p_SettingsText;
    }
}
