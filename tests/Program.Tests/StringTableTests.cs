/*
 * Loads a small key = value text into StringTable from bytes, a file, XML and a TextAsset, and
 * checks the result. Lines starting with # and blank lines are skipped, and only the first '='
 * splits key from value. An escaped \n becomes a newline, a repeated key keeps its first value, a
 * missing key gives an empty string, and both saves reload the same strings.
 */
using System.IO;
using System.Text;
using System.Xml;
using UnityEngine;
using Xunit;

public class StringTableTests
{
    const string Text = "# comment\n\ntitle = Hello\nformula = a = b\nlines = one\\ntwo\ntitle = Again\n";

    static StringTable Loaded()
    {
        StringTable table = new StringTable();
        table.Load(Encoding.UTF8.GetBytes(Text));
        return table;
    }

    [Fact]
    public void LoadReadsKeysAndValues()
    {
        StringTable table = Loaded();

        // title appears twice but counts once, and its first value, Hello, is kept.
        Assert.Equal(3, table.keys.Count);
        Assert.Equal("Hello", table["title"]);
        Assert.Equal("a = b", table["formula"]);
        Assert.Equal("one\ntwo", table["lines"]);
        Assert.False(table.HasString("comment"));
        Assert.Equal(string.Empty, table["missing"]);
    }

    [Fact]
    public void SaveThenLoadKeepsEveryString()
    {
        string path = Path.GetTempFileName();
        Loaded().Save(path, true);
        StringTable table = new StringTable();
        table.Load(path);
        File.Delete(path);

        Assert.Equal("a = b", table["formula"]);
        Assert.Equal("one\ntwo", table["lines"]);
    }

    [Fact]
    public void XmlSaveThenLoadKeepsEveryString()
    {
        StringBuilder xml = new StringBuilder();
        using(XmlWriter writer = XmlWriter.Create(xml))
        {
            // The table is written inside an enclosing element, and that element is what Load
            // reads back.
            writer.WriteStartElement("text");
            Loaded().Save(writer);
            writer.WriteEndElement();
        }
        XmlDocument document = new XmlDocument();
        document.LoadXml(xml.ToString());
        StringTable table = new StringTable();
        table.Load(document.DocumentElement);

        Assert.Equal("Hello", table["title"]);
        Assert.Equal("one\ntwo", table["lines"]);
    }

    [Fact]
    public void LoadReadsATextAsset()
    {
        StringTable table = new StringTable();
        table.Load(new TextAsset("greeting = Grüß dich"));

        Assert.Equal("Grüß dich", table["greeting"]);
    }
}
