/*
 * Scene-level manager that registers itself as the singleton and on GameBulletinBoard, owns the
 * async model loader and ticks it every frame. On start it plays looping background music, finds
 * the star particle effect under its own transform, and runs the register preload and the storage
 * permission check. It also places inactive copies of loaded models under the camera-center node
 * and forwards camera JSON to CameraInfo.
 */
using System;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    [Header("中心位置模型父点")]
    public Transform mCameraCenterNode;
    public Camera mCenterCamera;
    public CameraInfo CameraInfo { get; private set; }

    static bool misDebug = true;
    public static bool IsDebug
    {
        get
        {
            return misDebug;
        }
    }

    private ParticleSystem m_AnimalShowEffect;

    static GameManager _instance;

    public static GameManager Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        _instance = this;
        GameBulletinBoard.GameManager = this;
        // Created in Awake so targets can queue loads from their Start; the queue only advances in
        // this component's Update.
        asyncLoadClss = new AsyncLoadClass(this);
        if (CameraInfo == null)
        {
            CameraInfo = new CameraInfo();
        }
    }
    void Start()
    {
        PlayBackgroundMusic();
        m_AnimalShowEffect = transform.Find("SOmobileFX_stars_2_bottom").GetComponent<ParticleSystem>();
        GameRegister.PreloadSystemRegister();
        GameRegister.verifyStoragePermissions();
    }
    void PlayBackgroundMusic()
    {
        var soundAudioSource = gameObject.AddComponent<AudioSource>();
        soundAudioSource.loop = true;
        soundAudioSource.clip = SCSound.Single.getSoundClip(AnimatorConfig.Instance.getSoundFileFromID("background_music"));
        soundAudioSource.Play();
    }

    public static void PlaySoundEffect(string soundID)
    {
        SCSound.Single.Play(AnimatorConfig.Instance.getSoundFileFromID(soundID));
    }

    public static void OnEffectWhenAnimalShow(Vector3 worldPosition)
    {

        // Only development builds check for a missing instance or effect; in that case the error
        // is logged and nothing plays.
        if (Debug.isDebugBuild && (!Instance || !Instance.m_AnimalShowEffect))
        {
            Debug.LogError("Instance.m_AnimalShowEffect NULL");
            return;
        }
        ParticleSystem particleSystem = Instance.m_AnimalShowEffect;
        particleSystem.transform.position = worldPosition;
        particleSystem.Play();
    }
    //------------------------------------------------------------------------------------------
    // OnUpdate
    void Update()
    {
        if (asyncLoadClss != null)
        {
            asyncLoadClss.Update();
        }
    }

    private AsyncLoadClass asyncLoadClss;
    public void LoadIntoCameraCenter(string mName, GameObject model)
    {
        if (mCameraCenterNode == null)
        {
            return;
        }
        // A child with this name means the model was placed before, so each name gets at most one
        // copy.
        if (mCameraCenterNode.Find(mName))
        {
            return;
        }
        GameObject go = GameObject.Instantiate(model) as GameObject;
        go.SetActive(false);
        go.name = mName;
        go.transform.parent = mCameraCenterNode;
        go.transform.localPosition = Vector3.zero;


        // The copy and all its descendants move to the "CenterCamera" layer; NameToLayer returns
        // -1 if that layer is not defined.
        int layer = LayerMask.NameToLayer("CenterCamera");
        ChangeLayers(go, layer);

        ObjectTouchHandle o = go.AddComponent<ObjectTouchHandle>();
        o.mMinZoom = 0.33f;
        o.mMaxZoom = 2;
        o.mCameraObject = mCenterCamera;
    }

    /// <summary>
    /// 改变所有节点的某个参数
    /// </summary>
    /// <param name="go"></param>
    /// <param name="layer"></param>
    static void ChangeLayers(GameObject go, int layer)
    {
        // Recurses depth-first, so descendants at every depth get the layer.
        go.layer = layer;
        foreach (Transform t in go.transform)
        {
            ChangeLayers(t.gameObject, layer);
        }
    }

    public void LoadAsyncModel(string modelName, Action<GameObject> e)
    {
        // asyncLoadClss is null only before Awake has run; requests made then are dropped with a
        // warning.
        if (asyncLoadClss == null)
        {
            Debug.LogWarning(string.Format("asyncLoadClss no defined"));
            return;
        }

        asyncLoadClss.LoadAsyncModel(modelName, e);
    }

    public void InitCameraFromConfig(string config)
    {
        if (CameraInfo != null)
        {
            CameraInfo.Init(config);
        }
    }

}
