/*
 * Exposes each registration and scanning prompt as a static read-only property that fetches the
 * text for a fixed key from the shared AnimatorConfig. No text is cached here, so every read
 * follows the config's current language choice.
 */
using UnityEngine;

public class ARLanguage : MonoBehaviour
{
	/// <summary>
	/// Reads AnimatorConfig.Instance on every access, so these properties only return text after
	/// that component's Awake has set the instance and parsed its JSON.
	/// </summary>
	private static AnimatorConfig Config {
		get{ return AnimatorConfig.Instance; }
	}
	public static string register1_must_scan {
		get{ return Config.getLanguageText ("register1_must_scan"); }
	}
	public static string register1_button_text {
		get{ return Config.getLanguageText ("register1_button_text"); }
	}
	public static string register2_late_scan {
		get{ return Config.getLanguageText ("register2_late_scan"); }
	}
	public static string register2_button_text {
		get{ return Config.getLanguageText ("register2_button_text"); }
	}
	public static string register3_net_error {
		get{ return Config.getLanguageText ("register3_net_error"); }
	}
	public static string register3_qrcode_error {
		get{ return Config.getLanguageText ("register3_qrcode_error"); }
	}
	public static string register3_qrcode_max {
		get{ return Config.getLanguageText ("register3_qrcode_max"); }
	}
	public static string register3_success {
		get{ return Config.getLanguageText ("register3_success"); }
	}
	public static string register3_button_text {
		get{ return Config.getLanguageText ("register3_button_text"); }
	}
	public static string scan_title_text {
		get{ return Config.getLanguageText ("scan_title_text"); }
	}
}
