/*
 * Turns a scanned code string into a registration request. Start initializes the scanner and
 * subscribes three handlers, and OnDestroy removes the same three. Scanner and decoder messages
 * both go to OnResultQRString, which opens the registration UI. With no network it reports an
 * error after a short delay; otherwise it posts the code and device id through the POST coroutine,
 * whose callback parses the reply and reports the outcome through OnRegisterComplete.
 */
using System;
using UnityEngine;
using System.Collections;
using static SCUtil;
using System.Collections.Generic;
using LitJson;

public class QRCode : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        EasyCodeScanner.Initialize();
        EasyCodeScanner.OnScannerMessage += onScannerMessage;
        EasyCodeScanner.OnScannerEvent += onScannerEvent;
        EasyCodeScanner.OnDecoderMessage += onDecoderMessage;
    }

    /// <summary>
    /// Unsubscribes from the static scanner events so they stop calling into this destroyed
    /// component.
    /// </summary>
    void OnDestroy()
    {
        EasyCodeScanner.OnScannerMessage -= onScannerMessage;
        EasyCodeScanner.OnScannerEvent -= onScannerEvent;
        EasyCodeScanner.OnDecoderMessage -= onDecoderMessage;
    }

    void onScannerMessage(string data)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("EasyCodeScannerExample - onScannerMessage data=:" + data);
        }

        OnResultQRString(data);
    }


    void onScannerEvent(string eventStr)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("EasyCodeScannerExample - onScannerEvent:" + eventStr);
        }
    }


    void onDecoderMessage(string data)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("EasyCodeScannerExample - onDecoderMessage data:" + data);
        }

        OnResultQRString(data);
    }

    private void OnResultQRString(string QRString)
    {
        // A result equal to this literal is dropped before any registration UI opens.
        if (QRString == "android back")
        {
            return;
        }

        // The registration UI starts before the reachability check, and each branch below reports
        // its outcome through OnRegisterComplete.
        GameBulletinBoard.ARUIManager.OnRegisterBegin();
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // With no network, the failure is reported after 0.5 seconds rather than at once.
            ScheduleOnce.CreateActive(this, 0.5f, () =>
            {
                GameBulletinBoard.ARUIManager.OnRegisterComplete(false,
                    ARLanguage.register3_net_error);
            });
        }
        else
        {
            GotoHttpConnect(QRString);
        }
    }

    private void GotoHttpConnect(string QRString)
    {
        // The scanned string and device id go out as JSON in one form field, EncObject.
        JsonData vars = new JsonData();
        vars["Command"] = "KEY_INSERT";
        vars["DeviceId"] = GameBulletinBoard.GameRegister.getDeviceID();
        vars["QrId"] = QRString;
        Dictionary<string,string> maps=new Dictionary<string, string>();
        maps.Add("EncObject",vars.ToJson());
        var url = "http://registration.example/reg_qr_register/work/";
        StartCoroutine(POST(url, maps, (isSuccess, result) =>
        {
            try
            {
                if (isSuccess)
                {
                    // Text before the first brace is skipped. A reply without any brace makes
                    // IndexOf return -1, Substring throws, and the catch below reports a network
                    // error.
                    var realText = result.Substring(result.IndexOf("{"));
                    var wwwText = JsonMapper.ToObject(realText);
                    var Error = wwwText["Error"].ToString();

                    // On NONE, the registration is recorded before the success message is shown.
                    if (Error == "NONE")
                    {
                        GameBulletinBoard.GameRegister.RegisterZrZoo();
                        GameBulletinBoard.ARUIManager.OnRegisterComplete(true,
                            ARLanguage.register3_success);
                    }
                    else
                    {
                        // QR_OVERNUMBER gets its own message; every other error code shows the
                        // generic code error.
                        GameBulletinBoard.ARUIManager.OnRegisterComplete(false,
                            Error == "QR_OVERNUMBER"
                                ? ARLanguage.register3_qrcode_max
                                : ARLanguage.register3_qrcode_error);
                    }
                }
                else
                {
                    GameBulletinBoard.ARUIManager.OnRegisterComplete(false,
                        ARLanguage.register3_net_error);
                }
            }
            catch (Exception)
            {
                // Any exception from parsing, key lookup or the success path is shown as a network
                // error.
                GameBulletinBoard.ARUIManager.OnRegisterComplete(false,
                    ARLanguage.register3_net_error);
            }
        }));
    }

    IEnumerator POST(string url, Dictionary<string,string> post, Action<bool, string> result)
    {
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string,string> temp in post)
        {
            form.AddField(temp.Key, temp.Value);
        }
        WWW www = new WWW(url, form);
        yield return www;
        if (www.error != null)
        {
            result(false, www.error);
        }
        else
        {
            result(true, www.text);
        }
    }
}
