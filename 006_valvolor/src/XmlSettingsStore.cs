using System;
using System.Xml;

internal sealed partial class XmlSettingsStore
{
    private string m_p_OptionsFileName;

    private bool m_p_IsEncrypted;
    private bool m_UseCaseInsensitiveKeys;
    private XmlDocument m_p_Document;
    private XmlElement m_p_Root;
    private XmlNode m_p_CurrentNode;
    private XmlNode m_p_SectionNode;

    private string m_p_Key;

    private bool m_InsertParams;
    private string m_p_EncryptionKey;

    /// <summary>
    /// Builds the store from settings text. An empty key falls back to a stored default, and
    /// case-insensitive keys lowercase the key before Load reads anything.
    /// </summary>
    public XmlSettingsStore(string as_p_FileName, string as_EncryptKey, bool ab_KeyCaseInsensitive, bool ab_InsertParams)
    {
        if (string.IsNullOrEmpty(as_EncryptKey))
        {
            m_p_EncryptionKey = ResourceStrings.LookupString(-917793004);
        }
        else
        {
            m_p_EncryptionKey = as_EncryptKey;
        }
        m_UseCaseInsensitiveKeys = ab_KeyCaseInsensitive;
        if (m_UseCaseInsensitiveKeys)
        {
            m_p_EncryptionKey = m_p_EncryptionKey.ToLower();
        }
        // Initialize runs before the file name and insert flag are set, so it must not depend on
        // them.
        Initialize(string.Empty);
        m_p_OptionsFileName = as_p_FileName;
        m_InsertParams = ab_InsertParams;
        Load();
    }
}
