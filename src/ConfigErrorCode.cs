/*
 * Plain data row pairing a numeric error id with its message text.
 */
using UnityEngine;

public class ConfigErrorCode
{
    public int id { get; set; }
    public string text { get; set; }

    public ConfigErrorCode ()
    {
    }
}
