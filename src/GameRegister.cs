/*
 * Tracks registration through a PlayerPrefs string whose stored value must equal its own key. The
 * answer is read once and cached, while RegisterZrZoo and the preload path write the value. On
 * Android it also calls Java helpers through SCUtil to connect a service, read a device id and
 * check storage permissions.
 */
using System;
using UnityEngine;
public class GameRegister : MonoBehaviour
{
    const string talrito_ar_zoo_register = "talrito_ar_zoo_register";

    bool isCheckRegister = false;
    bool isGameHadRegister = false;

    void Awake()
    {
        GameBulletinBoard.GameRegister = this;
    }

    public bool IsArZooRegister()
    {
        // The check runs only once; later changes to PlayerPrefs are not seen unless RegisterZrZoo
        // updates the cache.
        if (!isCheckRegister)
        {
            isCheckRegister = true;
            // A missing key yields the default, which never equals the key name, so a fresh
            // install reads as unregistered.
            var isRegister = PlayerPrefs.GetString(talrito_ar_zoo_register, "000000");
            if (isRegister == talrito_ar_zoo_register)
            {
                isGameHadRegister = true;
            }
        }
        return isGameHadRegister;
    }

    static public void PreloadSystemRegister()
    {
        Debug.Log(ApplicationConfig.getInstance().compile.type);
        if (ApplicationConfig.getInstance().compile.type.Equals("SystemPreload"))
        {
            Debug.Log("enter SystemPreload judge");
            // Written before the Android call, so a preload build counts as registered even if
            // that call throws; every exception here is swallowed.
            WriteRegisterData();
            try
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    Debug.Log("enter android handle");
                    var unityActivity = SCUtil.CurrentActivity;
                    AndroidJavaObject connection = new AndroidJavaObject("com.talrito.registerlib.Pelrolia_ServiceConnect");
                    connection.Call("ConnectionFromService", unityActivity);
                    unityActivity.Dispose();
                    connection.Dispose();
                }
            }
            catch (Exception)
            {

            }
        }
    }

    static public void WriteRegisterData()
    {
        PlayerPrefs.SetString(talrito_ar_zoo_register, talrito_ar_zoo_register);
    }

    /// <summary>
    /// 外部注册方法
    /// </summary>
    public void RegisterZrZoo()
    {
        WriteRegisterData();
        // Setting both flags keeps IsArZooRegister at true without rereading PlayerPrefs.
        isGameHadRegister = true;
        isCheckRegister = true;
    }

    /// <summary>
    /// 获得设备唯一码
    /// </summary>
    public string getDeviceID()
    {
        string deviceID = null;
        if (Application.platform == RuntimePlatform.Android)
        {
            SCUtil.OnAndroidClassCallStatic("com.talrito.game.unity.UnityHelper", (e, unityActivity) =>
            {
                deviceID = e.CallStatic<string>("getLocalMacAddressFromWifiInfo", unityActivity);
            });
        }
        else
        {
            deviceID = SystemInfo.deviceUniqueIdentifier; ;
        }
        // Falls back to a fixed id when the platform gives none.
        if (string.IsNullOrEmpty(deviceID))
        {
            deviceID = "111111";
        }
        return deviceID;
    }

    static public void verifyStoragePermissions()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            SCUtil.OnAndroidClassCallStatic("com.talrito.game.unity.UnityHelper", (e, unityActivity) =>
            {
                e.CallStatic("verifyStoragePermissions", unityActivity);
            });
        }
    }
}
