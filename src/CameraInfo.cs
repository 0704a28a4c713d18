/*
 * Parses a JSON camera configuration into optional front and back settings. Each setting holds an
 * id, a frame rate and the listed capture size closest to the current screen.
 */
using System;
using UnityEngine;

public class CameraInfo
{
    bool isValid;
    /// <summary>
    /// 前置摄像头
    /// </summary>
    CameraParameter front;
    /// <summary>
    /// 后置摄像头
    /// </summary>
    CameraParameter back;

    public CameraInfo()
    {

    }

    public void Init(string config)
    {
        // IsValid becomes true as soon as Init is called; Front or Back stays null when its key is
        // absent.
        isValid = true;
        Debug.Log(config);
        LitJson.JsonData data = LitJson.JsonMapper.ToObject(config);
        if (data.Keys.Contains("front"))
        {
            front = new CameraParameter(data["front"]);
        }
        if (data.Keys.Contains("back"))
        {
            back = new CameraParameter(data["back"]);
        }
    }

    public CameraParameter Front
    {
        get
        {
            return front;
        }
    }

    public CameraParameter Back
    {
        get
        {
            return back;
        }
    }

    public bool IsValid
    {
        get
        {
            return isValid;
        }
    }

    public class CameraParameter
    {
        int id;
        int maxFPS;
        int width;
        int height;

        public CameraParameter(LitJson.JsonData data)
        {
            id = (int)data["id"];
            maxFPS = (int)data["fps"];
            LitJson.JsonData sizes = data["size"];
            // With no sizes listed, the screen size is used. For example, height 1920 on a
            // 1080×1920 screen gives width (int)(1920 × 0.5625) = 1080.
            if (sizes.Count == 0)
            {
                height = Screen.height;
                width = (int)(height * (Screen.width * 1.0f / Screen.height));
            }
            else
            {
                int curW = Screen.width;
                int curH = Screen.height;
                int minValue = int.MaxValue;
                for (int i = 0; i < sizes.Count; i++)
                {
                    LitJson.JsonData size = sizes[i];
                    int w = (int)size["width"];
                    int h = (int)size["height"];
                    // The score is the summed width and height difference. On a 1080×1920 screen,
                    // 720×1280 scores 1000 and 1080×1920 scores 0. Ties keep the earlier entry
                    // because the test is strict.
                    int v = Mathf.Abs(curW - w) + Mathf.Abs(curH - h);
                    if (v < minValue)
                    {
                        minValue = v;
                        width = w;
                        height = h;
                    }
                    // An exact match cannot be beaten, so the search stops there.
                    if (v == 0)
                    {
                        width = w;
                        height = h;
                        break;
                    }
                }
            }
        }

        public int ID
        {
            get
            {
                return id;
            }
        }

        public int MaxFPS
        {
            get
            {
                return maxFPS;
            }
        }

        public int Width
        {
            get
            {
                return width;
            }
        }

        public int Height
        {
            get
            {
                return height;
            }
        }
    }
}
