/*
 * Loads the ConfigErrorCode text asset from Resources, parses it with CsvParser into
 * ConfigErrorCode objects using the columns id and text, then logs each row's id and text.
 */
using UnityEngine;
using System.Collections.Generic;
public class CsvParserSampleTest
{
    public CsvParserSampleTest ()
    {


    }
    public static void Test()
    {
        // From the Resources folder
        string csv_text = (Resources.Load("ConfigErrorCode") as TextAsset).text;
        List<ConfigErrorCode> blogData = CsvParser.DoParseByFileContent<ConfigErrorCode>(typeof(ConfigErrorCode),new string[] { "id", "text"}, csv_text);
        foreach (var item in blogData)
        {
            Debuger.Log(item.id + "  " + item.text);
        }
    }
}
