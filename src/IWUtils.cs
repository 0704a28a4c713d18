using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stateless holder for static helpers.
/// </summary>
public class IWUtils
{

    public static void WriteObjectToJson(object m, string fileName)
    {
    }
}
