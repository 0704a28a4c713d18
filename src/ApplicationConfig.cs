/*
 * On the first getInstance call, loads the Resources text Config/ApplicationConfig and maps it
 * with LitJson onto this class, filling the application and compile fields from matching JSON
 * objects. Later calls return that same object.
 */
using System;
using UnityEngine;
using LitJson;

[Serializable]
public class ApplicationConfig
{
    private static ApplicationConfig applicationConfig = null;
    public static ApplicationConfig getInstance()
    {
        if (applicationConfig == null)
        {
            string jsonContent = Resources.Load<TextAsset>("Config/ApplicationConfig").text;
            applicationConfig = JsonMapper.ToObject<ApplicationConfig>(jsonContent);
        }
        return applicationConfig;
    }

    /// <summary>
    /// Inside this class, this nested type shadows UnityEngine.Application.
    /// </summary>
    [Serializable]
    public class Application
    {
        public string name;
    }

    [Serializable]
    public class Compile
    {
        public string type;
        public string attachment;
    }

    public Application application;
    public Compile compile;
}
