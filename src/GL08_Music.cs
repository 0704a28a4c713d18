/*
 * A singleton that plays one note of the selected sequence per PlayNote call and wraps to the
 * start after the last note. Awake registers the instance and selects notes4. The public Instance
 * is null until some GL08_Music has run Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class GL08_Music : MonoBehaviour {

	static GL08_Music single = null;
	public static GL08_Music Instance
	{
		get{
			return single;}
	}
	
	int current = 0;
	int[] currentNotes;

	/// <summary>
	/// Each note is a two-digit code. The tens digit gives a step from 1 to 7 and the ones digit a
	/// group from 0 to 2, so the sound index is tens plus 7 times ones; for example, 31 plays sound
	/// 3+7=10.
	/// </summary>
	static int[] notes1 = {50,50,60,50,11,70,50,50,60,50,21,11,50,50,51,31,11,70,60,41,41,31,11,21,11};
	static int[] notes2 = {11,11,51,51,61,61,51,41,41,31,31,21,21,11,51,51,41,41,31,31,21,51,51,41,41,31,31,21,
					11,11,51,51,61,61,51,41,41,31,31,21,21,11};
	static int[] notes3 = {50,60,11,21,31,11,31,21,21,21,21,21,11,11,60,60,50,60,11,21,31,51,31,21,21,21,21,21,11,11,
					60,31,61,61,61,61,51,51,31,21,21,21,21,21,11,11,51,51,61,61,61,12,31,21,31,21,21,21,21,21,11,60,60,11};
	static int[] notes4 = {32,22,32,22,32,71,22,12,61,11,31,61,71,31,51,71,12,31,
					32,22,32,22,32,71,22,12,61,11,31,61,71,31,12,71,61,
					71,12,22,32,51,42,32,22,41,32,22,12,31,22,12,71,71,31,33};
	
	void Awake()
	{
		single = this;
		List<int[]> notes = new List<int[]>();
		notes.Add(notes1);
		notes.Add(notes2);
		notes.Add(notes3);

		currentNotes = notes4;
	}

	void Start () {
		
	}

	void Update () {
		
	}

	public void PlayNote()
	{
		// The wrap happens before indexing: after the last note, current equals the length, and
		// the next call brings it back to 0.
		current %= currentNotes.Length;
		PlayNote(currentNotes[current]);
		current++;
		
	}



	void PlayNote(int x)
	{
	 // Any code not listed here plays nothing, but it still uses up its step in the sequence.
	 switch(x)
		{
			case 10:IWSound.qiuhun_yinfu_1(); break;
			case 20:IWSound.qiuhun_yinfu_2(); break;
			case 30:IWSound.qiuhun_yinfu_3(); break;
			case 40:IWSound.qiuhun_yinfu_4(); break;
			case 50:IWSound.qiuhun_yinfu_5(); break;
			case 60:IWSound.qiuhun_yinfu_6(); break;
			case 70:IWSound.qiuhun_yinfu_7(); break;
			case 11:IWSound.qiuhun_yinfu_8(); break;
			case 21:IWSound.qiuhun_yinfu_9(); break;
			case 31:IWSound.qiuhun_yinfu_10(); break;
			case 41:IWSound.qiuhun_yinfu_11(); break;
			case 51:IWSound.qiuhun_yinfu_12(); break;
			case 61:IWSound.qiuhun_yinfu_13(); break;
			case 71:IWSound.qiuhun_yinfu_14(); break;
			case 12:IWSound.qiuhun_yinfu_15(); break;
			case 22:IWSound.qiuhun_yinfu_16(); break;
			case 32:IWSound.qiuhun_yinfu_17(); break;
			case 42:IWSound.qiuhun_yinfu_18(); break;
			case 52:IWSound.qiuhun_yinfu_19(); break;
			case 62:IWSound.qiuhun_yinfu_20(); break;
			case 72:IWSound.qiuhun_yinfu_21(); break;
		}
	}
}
