/*
 * Parses the assigned JSON text asset once in Awake and serves its sections: animal basis,
 * animation events, sounds, the pass list and localized texts. Access goes through a static
 * Instance that the most recent Awake sets. Reading Instance before any Awake logs an error but
 * still returns null, so callers must run after this component has awoken.
 */
using UnityEngine;
using System;
using LitJson;

public class AnimatorConfig : MonoBehaviour
{
    public TextAsset mjsonAssets;
    private JsonData mJsonConfig;
    private JsonData mSoundConfig;

    private static AnimatorConfig _instance;

    static string AnimalBasis = "AnimalBasis";
    static string AnimationEventString = "AnimationEvent";
    static string SoundConfig = "SoundConfig";
    static string AnimalPass = "Pass";
    static string LanguageConfig = "Language";

    void Awake()
    {
        _instance = this;

		mJsonConfig = JsonMapper.ToObject (mjsonAssets.text); 
    }

    public static AnimatorConfig Instance
    {
        get {
			if (null == _instance) {
				Debug.LogError ("Oh,instance null");
			}
            return _instance; 
        }
    }

    public string getAnimalAnimator(string mname, string animatorState)
    {
        return mJsonConfig[AnimalBasis][mname][animatorState].ToString();
    }

    public JsonData getAnimalBasisJsonData()
    {
        return mJsonConfig[AnimalBasis];
    }

    public JsonData getAnimationEventData()
    {
        return mJsonConfig[AnimationEventString];
    }

    /// <summary>
    /// The sound section is looked up on first use and then reused.
    /// </summary>
    public JsonData getSoundConfigData()
    {
        if (mSoundConfig == null)
        {
            mSoundConfig = mJsonConfig[SoundConfig];
        }
        return mSoundConfig;
    }
    public string getSoundFileFromID(string soundid)
    {
        return getSoundConfigData()[soundid].ToString();
    }
    public JsonData getRootJsonData()
    {
        return mJsonConfig;
    }
	/// <summary>
	/// True when the animal's name is a key of the Pass object in the config.
	/// </summary>
	public bool IsAnimalNotNeedRegister(string animalName){
		return mJsonConfig[AnimalPass].Keys.Contains(animalName);
	}

    private bool isInitLanguage = false;
	private string mLanguageType = "en";
	/// <summary>
	/// The language is fixed on the first call: any Chinese system language selects "zh", and every
	/// other language selects "en". Each lookup then indexes Language, then the code, then id; for
	/// example, "scan_title_text" on a Chinese system reads Language.zh.scan_title_text.
	/// </summary>
	public string getLanguageText(string id)
	{
		if (!isInitLanguage) {
			isInitLanguage=true;
			if(Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional){
				mLanguageType = "zh";
			}else {
				mLanguageType = "en";
			}
		}
			return mJsonConfig[LanguageConfig][mLanguageType][id].ToString();
	}
}
