using System;
using System.Collections.Generic;
using UnityEngine;
#pragma warning disable 618,649
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine.Serialization;
using LitJson;

[DisallowMultipleComponent]//不允许多个相同组件
public class ObjectTouchHandle : MonoBehaviour
{

    public UnityEngine.Camera mCameraObject;
    private string Name;
    public enum OperationState
    {
        NoState = 0,
        Rotation = 1,
        Scale = 2
    }

    private Collider mcollider;
    private OperationState operationState = OperationState.NoState;
    private Quaternion srcRotation;
    private Vector3 srcScale;
    private SPAnimManager spanimator;
    private Animation animalAnimation;
    private int mprePlayClip;//0走路  1跑步

    private Vector3 prefingerPosition1;
    public float mMinZoom = 0.33f;
    public float mMaxZoom = 2.33f;

    private Vector3 prefingerPosition2;
    private ARTouchInfo mArtouchInfo;

    private AudioHandle mAudioHandle;

    void Awake()
    {
        Name = transform.name;
        Debug.Log("Animal: " + Name);
        mcollider = transform.GetComponent<Collider>();

        Transform ctransform = mcollider.transform;

        ctransform.localScale = Vector3.one * (float)mScale;

        srcRotation = ctransform.localRotation;
        srcScale = ctransform.localScale;
        animalAnimation = ctransform.GetComponent<Animation>();
        spanimator = SPAnimManager.Create( ctransform.gameObject);
        spanimator.AddAnimationState(Idle).AnimationState.wrapMode = WrapMode.Loop;
        spanimator.AddAnimationState(Walk).AnimationState.wrapMode = WrapMode.Loop;
        spanimator.AddAnimationState(Run).AnimationState.wrapMode = WrapMode.Loop;
        spanimator[Walk].AddEvent(0.8f, () =>
        {
            animalAnimation.CrossFade(Idle);
            mprePlayClip = 1;
        }); //跑步
        spanimator[Run].AddEvent(0.8f, () =>
        {
            animalAnimation.CrossFade(Idle);
            mprePlayClip = 0;//走路
        }); //走路
        HandleAnimationSoundEvent();
    }

    private void HandleAnimationSoundEvent()
    {
        JsonData eventData = AnimatorConfig.Instance.getAnimationEventData();
        if (eventData.Keys.Contains(Name))
        {
            JsonData animalList = eventData[Name];
            for (int i = 0, size = animalList.Count; i < size; i++)
            {
                JsonData entity = animalList[i];
                spanimator[GetClipName((string) entity["id"])].AddEvent((float) (double) entity["time"],
                    () =>
                    {
                        if (mAudioHandle == null)
                        {
                            mAudioHandle = new AudioHandle(this.transform);
                        }
                        mAudioHandle.PlaySoundEffect((string) entity["sound"]);
                    });
            }
        }
    }

    void Update()
    {
        if (InputManager.IsSomeUITouched())
            return;
        if (!gameObject.activeSelf)
            return;

        switch (operationState)
        {
            case OperationState.NoState:
                UpdateInput();
                break;
            case OperationState.Rotation:
                UpdateRotation();
                break;
            case OperationState.Scale:
                UpdateScale();
                break;
        }
    }

    private void UpdateInput()
    {
        //waiting an input
        if (mArtouchInfo == null && InputManager.IsFirstTouchDown())
        {
            var position = InputManager.GetFirstTouchPosition();
            if (IsHitMyself(position))
            {
                mArtouchInfo = new ARTouchInfo();
                mArtouchInfo.beginTime = Time.time;
                mArtouchInfo.beginPosition = position;
                mArtouchInfo.endPosition = mArtouchInfo.beginPosition;
                mArtouchInfo.endTime = mArtouchInfo.beginTime;
            }
        }

        //judge rotation
        if (mArtouchInfo != null && InputManager.IsFirstTouchMove())
        {
            mArtouchInfo.endPosition = InputManager.GetFirstTouchPosition();
            mArtouchInfo.endTime = Time.time;
            if (Vector3.Distance(mArtouchInfo.beginPosition, mArtouchInfo.endPosition) > 55)
            {
                operationState = OperationState.Rotation;//enter rotation mode
            }
        }

        //quit
        if (mArtouchInfo != null && InputManager.IsFirstTouchUp())
        {
            mArtouchInfo.endPosition = InputManager.GetFirstTouchPosition();
            mArtouchInfo.endTime = Time.time;

            if (IsHitMyself(mArtouchInfo.endPosition) && animalAnimation.IsPlaying(Idle))
            {
                if (mprePlayClip == 0)
                {
                    animalAnimation.CrossFade(Walk);
                }
                else
                {
                    animalAnimation.CrossFade(Run);
                }
            }

            mArtouchInfo = null;
            operationState = OperationState.NoState; //退出
        }

        if (mArtouchInfo != null && InputManager.IsFirstTouchNoInput())
        {
            mArtouchInfo = null;
            operationState = OperationState.NoState;
        }


        if (Input.touchCount == 2)
        {
            mArtouchInfo = null;
            operationState = OperationState.Scale;
            prefingerPosition1 = InputManager.GetFirstTouchPosition();
            prefingerPosition2 = InputManager.GetIndexTouch(1).position;
            prefingerPosition1.z = 0;
            prefingerPosition2.z = 0;
        }
    }


    private void UpdateRotation()
    {
        if (mArtouchInfo != null && InputManager.IsFirstTouchMove())
        {
            var oldP = mArtouchInfo.endPosition;
            mArtouchInfo.endPosition = InputManager.GetFirstTouchPosition();
            mArtouchInfo.endTime = Time.time;
            var cTransform = mcollider.transform;
            cTransform.localRotation *=
                Quaternion.AngleAxis((mArtouchInfo.endPosition.x - oldP.x) * 0.333f, -Vector3.up);
        }

        ReleaseFirstTouch();
    }

    private void UpdateScale()
    {
        if (InputManager.IsFirstTouchNoInput() || InputManager.IsFirstTouchUp())
        {
            operationState = OperationState.NoState;
            return;
        }
        if (InputManager.IsIndexTouchNoInput(1) || InputManager.IsIndexTouchUp(1))
        {
            operationState = OperationState.NoState;
            return;
        }

        Vector3 fingle1 = InputManager.GetFirstTouchPosition();
        Vector3 fingle2 = InputManager.GetIndexTouch(1).position;
        fingle1.z = 0;
        fingle2.z = 0;
        Vector3 prepoint = (prefingerPosition1 + prefingerPosition2) * 0.5f;
        Vector3 nowpoint = (fingle1 + fingle2) * 0.5f;
        if (Vector3.Distance(prepoint, nowpoint) < 50)
        {
            float prex = Vector3.Distance(prefingerPosition1, prefingerPosition2);
            float nowx = Vector3.Distance(fingle1, fingle2);
            var cTransform = mcollider.transform;
            Vector3 scale = cTransform.localScale + Vector3.one * (nowx - prex) * 0.005f * 0.333f;
            scale.x = Mathf.Clamp(scale.x, srcScale.x * mMinZoom, srcScale.x * mMaxZoom);
            scale.y = Mathf.Clamp(scale.y, srcScale.y * mMinZoom, srcScale.y * mMaxZoom);
            scale.z = Mathf.Clamp(scale.z, srcScale.z * mMinZoom, srcScale.z * mMaxZoom);
            cTransform.localScale = scale;
        }

        prefingerPosition1 = fingle1;
        prefingerPosition2 = fingle2;
    }

    private void ReleaseFirstTouch()
    {
        if (mArtouchInfo != null)
        {
            if (InputManager.IsFirstTouchNoInput() ||
                InputManager.IsFirstTouchUp())
            {
                mArtouchInfo = null;
                operationState = OperationState.NoState;
            }
        }
    }


    public double mScale
    {
        get { return (double)AnimatorConfig.Instance.getAnimalBasisJsonData()[Name]["mScale"]; }
    }

    public string Idle
    {
        get { return getAnimationClipName("Idle"); }
    }

    public string Walk
    {
        get { return getAnimationClipName("Walk"); }
    }

    public string Run
    {
        get { return getAnimationClipName("Run"); }
    }
    private string getAnimationClipName(String animatorState)
    {
        return AnimatorConfig.Instance.getAnimalAnimator(Name,animatorState);
    }

    public string GetClipName(string id)
    {
        if (id.Equals("Idle"))
        {
            return Idle;
        }
        else if (id.Equals("Walk"))
        {
            return Walk;
        }
        else if (id.Equals("Run"))
        {
            return Run;
        }

        Debug.LogError(string.Format("{0} isnot the ClipID", id));
        return Idle;
    }

    private bool IsHitMyself(Vector3 touchPosition)
    {
        if (mCameraObject == null)
        {
            mCameraObject = UnityEngine.Camera.main;
        }

        var ray = mCameraObject.ScreenPointToRay(touchPosition);
        RaycastHit hitInfo;
        if (Physics.Raycast(ray, out hitInfo))
        {
            if (hitInfo.collider == mcollider)
            {
                return true;
            }
        }

        return false;
    }

    public void ResetInitData()
    {
        operationState = OperationState.NoState;
        mArtouchInfo = null;
        var cTransform = mcollider.transform;
        cTransform.localRotation = srcRotation;
        cTransform.localScale = srcScale;
        animalAnimation.Play(Idle);
    }

    protected class AudioHandle
    {
        private Dictionary<string, AudioClip> mAudioClipDic;
        private AudioSource mAudioSource;

        public AudioHandle(Transform transform)
        {
            mAudioSource = transform.gameObject.AddComponent<AudioSource>();
            mAudioSource.playOnAwake = false;
            mAudioClipDic=new Dictionary<string, AudioClip>();
        }

        public void PlaySoundEffect(string soundID)
        {
            if (mAudioClipDic.ContainsKey(soundID))
            {
                var ac = mAudioClipDic[soundID];
                mAudioSource.PlayOneShot(ac);
            }
            else
            {
                string soundFileName = AnimatorConfig.Instance.getSoundFileFromID(soundID);
                var ac = SCSound.Single.getSoundClip(soundFileName);
                if (ac == null)
                {
                    Debug.LogError("not find sound file: "+ soundFileName);
                    return;
                }
                mAudioClipDic.Add(soundID,ac);
                mAudioSource.PlayOneShot(ac);
            }
           
        }
    }

    public class ARTouchInfo
    {
        public Vector3 beginPosition;
        public float beginTime;
        public Vector3 endPosition;
        public float endTime;
    }
}
