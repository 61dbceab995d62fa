using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Texts of the labels in each language, from Config_Language.xml: an element per label, named
/// by the label's object, with an attribute per language (简体中文, 繁体中文).
/// </summary>
public class LanguageMgr
{
    private static LanguageMgr instance;
    private readonly Dictionary<string, XmlElement> texts = new Dictionary<string, XmlElement>();

    public static LanguageMgr GetInstance()
    {
        return instance ?? (instance = new LanguageMgr());
    }

    public void CreateXML(XmlDocument doc)
    {
        foreach (XmlNode node in doc.DocumentElement.ChildNodes)
        {
            if (node is XmlElement)
            {
                texts[node.Name] = (XmlElement)node;
            }
        }
    }

    /// <summary>
    /// Sets every label below the panel that has a text in the current language.
    /// </summary>
    public void SetLabelValueInPanel(Transform panel)
    {
        XmlElement text;
        foreach (UILabel label in panel.GetComponentsInChildren<UILabel>(true))
        {
            if (texts.TryGetValue(label.name, out text) && text.HasAttribute(GlobalClass.GameInfoForConfig.LanguageType))
            {
                label.text = text.GetAttribute(GlobalClass.GameInfoForConfig.LanguageType);
            }
        }
    }
}
