/*
 * Holds string pairs keyed by name, filled from text lines or XML attributes and written back in
 * the same forms. Text lines read as key = value and split at the first '='; lines that are empty
 * or start with '#' are skipped. Saving turns newlines in values into the two characters \n, and
 * loading turns them back.
 */
using UnityEngine;
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class StringTable
{
    private Dictionary<string, string> m_data = new Dictionary<string, string>();
    private static char[]
	    s_trimSep = new char[] { ' ' },
        s_splitSep = new char[] { '=' };
    

    public StringTable()
    {
    }

    public bool HasString(string key)
    {
        return m_data.ContainsKey(key);
    }

    public string GetString(string key)
    {
        // A missing key yields an empty string rather than an exception.
        if(!m_data.ContainsKey(key)) return string.Empty;
        return m_data[key];
    }

    public void SetString(string key, string value)
    {
        if(!m_data.ContainsKey(key))
            m_data.Add(key, value);
        m_data[key] = value;
    }

    public string this[string key]
    {
        get
        {
            return GetString(key);
        }
        set
        {
            SetString(key, value);
        }
    }

    public Dictionary<string, string>.KeyCollection keys
    {
        get
        {
            return m_data.Keys;
        }
    }

    public Dictionary<string, string>.ValueCollection values
    {
        get
        {
            return m_data.Values;
        }
    }

    public void Load(StreamReader reader)
    {
        string buf = string.Empty;
        while((buf = reader.ReadLine()) != null)
        {
            ReadLine(buf);
        }
    }

    public void Load(string path)
    {
        using(var reader = new StreamReader(path))
        {
            Load(reader);
        }
    }

    public void Load(XmlNode textNode)
    {
        XmlAttributeCollection attributes = textNode.Attributes;

        foreach(XmlAttribute attribute in attributes)
        {
            string key = attribute.Name;
            // Only a leading "key_" is stripped, matching what Save(XmlWriter) writes; a key that
            // repeats after stripping makes Dictionary.Add throw.
            if(key.IndexOf("key_") == 0) key = key.Substring(4);
            m_data.Add(key, attribute.Value.Trim().Replace("\\n", "\n"));
        }
    }

    public void Load(byte[] data)
    {
      using(var reader = new StreamReader(new MemoryStream(data)))
      {
          Load(reader);
      }
    }
    public void Load(TextAsset textAsset)
    {
        Load(textAsset.bytes);
    }


    public void Save(string fileName)
    {
        Save(fileName, false);
    }

    public void Save(string fileName, bool absolutePath, Encoding encoding = null)
    {

        // Relative names go under Assets/Resources/; the file is overwritten, not appended to, and
        // encoded as UTF-8 unless an encoding is given.
        if(!absolutePath)
            fileName = "Assets/Resources/" + fileName;

        if(encoding == null)
            encoding = Encoding.UTF8;

        StreamWriter writer = new StreamWriter(fileName, false, encoding);

        foreach(var item in m_data)
        {
            writer.WriteLine(item.Key + " = " + item.Value.Replace("\n", "\\n"));
        }
        writer.Flush();
        writer.Close();
    }

    public void Save(XmlWriter writer)
    {
        foreach(var item in m_data)
        {
            writer.WriteAttributeString("key_" + item.Key, item.Value.Replace("\n", "\\n"));
        }
    }
    
    void ReadLine(string line)
    {
        // The empty check comes first so line[0] is never read on an empty line.
        if(line != string.Empty && line[0] != '#')
        {
            // Splitting into at most two parts keeps later '=' signs in the value: "a = b=c" gives
            // key "a" and value "b=c".
            string[] texts = line.Split(s_splitSep, 2);
            if(texts.Length > 1)
            {
                try
                {
                    // The key is trimmed of all whitespace but the value only of spaces; a
                    // repeated key throws here, the error is logged, and the first value stays.
                    m_data.Add(texts[0].Trim(), texts[1].Trim(s_trimSep).Replace("\\n", "\n"));
                }
                catch(Exception ex)
                {
                    Debug.LogError("Error reading line: key - " + texts[0]);
                    Debug.LogError(ex);
                }
            }
        }
    }
}
