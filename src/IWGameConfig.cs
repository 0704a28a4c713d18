using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The player's settings of the IW app: language, the level list (0 all, 1 stories only), the
/// reading mode (0 to 2) and whether sound is on. Save keeps them in a file between runs.
/// </summary>
public class IWGameConfig
{
    public string GameCurrentLanguage;
    public int GameSelectConfig;
    public int GameReadConfig;
    public bool GameIsSound = true;

    private static IWGameConfig m_Singleton;
    public static IWGameConfig Singleton
    {
        get
        {
            if (m_Singleton == null)
            {
                m_Singleton = File.Exists(FilePath) ? JsonMapper.ToObject<IWGameConfig>(File.ReadAllText(FilePath)) : new IWGameConfig();
                if (string.IsNullOrEmpty(m_Singleton.GameCurrentLanguage))
                {
                    m_Singleton.GameCurrentLanguage = Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional ? "Chinese" : "English";
                }
            }
            return m_Singleton;
        }
    }

    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "IWGameConfig.json"); }
    }

    public void Save()
    {
        JsonData data = new JsonData();
        data["GameCurrentLanguage"] = GameCurrentLanguage;
        data["GameSelectConfig"] = GameSelectConfig;
        data["GameReadConfig"] = GameReadConfig;
        data["GameIsSound"] = GameIsSound;
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath, data.ToJson());
    }
}
