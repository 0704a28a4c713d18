/*
 * Serializes any object to indented JSON with LitJson and overwrites fileName with the text.
 */
using System.IO;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class IWUtils
{

    public static void WriteObjectToJson(object m, string fileName)
    {
        JsonWriter writer = new JsonWriter();
        writer.PrettyPrint = true;
        JsonMapper.ToJson(m, writer);
        File.WriteAllText(fileName, writer.ToString());
    }
}
