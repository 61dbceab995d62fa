/*
 * Loads Config_BSFBData.xml from the streaming assets Config folder into a dictionary, keyed by
 * each element's Id attribute, and hands the entries out one at a time in rotation. Init must run
 * before the other methods, because it resets the rotation index, creates the dictionary and
 * parses the file. The shared instance is created lazily on first access to Instance.
 */
using System.Collections.Generic;
using System.Xml;
using System;
using UnityEngine;


public class ConfigDataMgr
{
    public Dictionary<string, ConfigBSFBData> ConfigDataDics;

    private static ConfigDataMgr instance;
    public int index;
    public ConfigDataMgr()
    {
    }

    public static string GetXmlConfigFullPath(String xmlName)
    {
        return Application.streamingAssetsPath + "/Config/" + xmlName;
    }
    //SINGLETON
    public static ConfigDataMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ConfigDataMgr();
            }
            return instance;
        }
    }

    public void Init()
    {
        // Resetting the index here means that calling Init again restarts the rotation from key
        // "0".
        index = 0;
        ConfigDataDics = new Dictionary<string, ConfigBSFBData>();
        LoadXMLData();
    }

    public ConfigBSFBData GetBSFBDataById()
    {
        ConfigBSFBData data=null;
        // The current index is looked up as a string key, so entries come back only while the Ids
        // run "0", "1", "2" and so on. If a key is missing, the result is null and the index stays
        // put, so every later call also returns null.
        if (CheckConfigDataExist(index.ToString()))
        {
            data = ConfigDataDics[index.ToString()];
            index++;
            // With Ids "0", "1" and "2", calls return those three entries in order. After the
            // third call the index reaches 3, which equals Count, so it wraps back to 0.
            if (index == ConfigDataDics.Count)
            {
                index = 0;
            }
        }

        return data;
    }

    public bool CheckConfigDataExist(string id)
    {
        if (ConfigDataDics != null && ConfigDataDics.ContainsKey(id))
        {
            return true;
        }
        return false;
    }

    public void ClearConfigData()
    {
        ConfigDataDics.Clear();
    }

    void LoadXMLData()
    {
        String xmlPath = GetXmlConfigFullPath("Config_BSFBData.xml");
        debug.Log(xmlPath);
        XmlDocument xmlDoc = new XmlDocument();
        // Clearing the resolver keeps Load from fetching any external DTD or entity the file
        // refers to.
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(xmlPath);
        XmlElement xmlRoot = xmlDoc.DocumentElement;

        // Parsing stops at the first child that lacks Id or BetLog, or that repeats an Id. Entries
        // added before that point stay in the dictionary.
        for (int i = 0; i < xmlRoot.ChildNodes.Count; ++i)
        {
            ConfigBSFBData data = new ConfigBSFBData();
            String Id = null;
            String BetLog = null;

            XmlNode root = xmlRoot.ChildNodes[i];

            XmlAttribute xmlAttr = root.Attributes["Id"];
            if (xmlAttr != null)
            {
                Id = xmlAttr.InnerText;
                data.Id = Id;
            }
            else
            {
                debug.LogError("Config_BSFBData.xml: Id parse error -->" + i);
                return;
            }

            xmlAttr = root.Attributes["BetLog"];
            if (xmlAttr != null)
            {
                BetLog = xmlAttr.InnerText;
                data.BetLog = BetLog;
            }
            else
            {
                debug.LogError("Config_BSFBData.xml: BetLog parse error -->" + i);
                return;
            }


            if (!CheckConfigDataExist(Id))
            {
                ConfigDataDics.Add(Id, data);
            }
            else
            {
                debug.LogError(Id + " has repeat,please check!");
                return;
            }
        }
    }

    public void ShowConfigData()
    {
        debug.Log("++++++++++++++++++++++++ConfigDataDics parse XML+++++++++++++++++++++++++");
        foreach (KeyValuePair<string, ConfigBSFBData> kv in ConfigDataDics)
        {
            debug.Log(kv.Value.Id + " " + kv.Value.BetLog);
        }
    }

    public class ConfigBSFBData
    {
        public String Id;
        public String BetLog;
    }




}
