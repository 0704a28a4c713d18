/*
 * Attaches an animal model, loaded through the shared async loader, to a tracked image target and
 * shows it when tracking starts. Tracking events are gated: unless the game is registered or the
 * animal needs no registration, a found target only opens the registration UI. misTrackFound
 * records tracking, so a model that arrives later knows whether to show itself or stay hidden.
 */
using UnityEngine;

namespace EasyAR
{
    public class EasyImageTargetBehaviour : ImageTargetController
    {
        ObjectTouchHandle touchObject;
        bool misTrackFound;

        protected override void Start()
        {
            base.Start();
            // The request is repeated in OnFound; once this name has loaded, the loader ignores
            // further requests for it.
            GameBulletinBoard.GameManager.LoadAsyncModel(TargetName, InitModel);
            gameObject.GetComponent<Renderer>().enabled = false;
        }

        void HideObjects(Transform transform)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        public override void OnFound()
        {
            misTrackFound = true;
            if (!GameBulletinBoard.GameRegister.IsArZooRegister() && !AnimatorConfig.Instance.IsAnimalNotNeedRegister(TargetName))
            {
                GameBulletinBoard.ARUIManager.OnRegisterShow();
            }
            else
            {
                base.OnFound();
                GameBulletinBoard.GameManager.LoadAsyncModel(TargetName, InitModel);
                // touchObject is set only once InitModel has run, so a target found before its
                // model loads is shown later by InitModel.
                if (touchObject != null)
                {
                    MSGShowTheModelWithEffect();
                }
            }
        }

        public override void OnLost()
        {
            misTrackFound = false;
            if (!GameBulletinBoard.GameRegister.IsArZooRegister() && !AnimatorConfig.Instance.IsAnimalNotNeedRegister(TargetName))
            {
                return;
            }
            base.OnLost();

            if (touchObject != null)
            {
                GameBulletinBoard.ARUIManager.FocusGetEffect(0.1f);
                GameBulletinBoard.CameraCenter.ShowTheModel(TargetName);
            }
        }

        void MSGShowTheModelWithEffect()
        {
            GameBulletinBoard.CameraCenter.HideAllModel();
            touchObject.ResetInitData();
            GameBulletinBoard.ARUIManager.FocusGetEffect(0.1f);
            GameManager.PlaySoundEffect("game_card_show");
            GameManager.OnEffectWhenAnimalShow(transform.position);
        }

        void InitModel(GameObject model)
        {
            var gameModelTransform = Instantiate(model).transform;
            gameModelTransform.parent = transform;
            gameModelTransform.localPosition = new Vector3(0, -0.5f, 0);
            gameModelTransform.name = TargetName;
            GameObject go = gameModelTransform.gameObject;

            // LoadIntoCameraCenter instantiates its own copy of this instance for the camera
            // center.
            GameBulletinBoard.GameManager.LoadIntoCameraCenter(TargetName, go);
            touchObject = go.AddComponent<ObjectTouchHandle>();

            if (misTrackFound)
            {
                MSGShowTheModelWithEffect();
            }
            else
            {
                // Hides every child of the target, including the model just added.
                HideObjects(transform);
            }
        }
    }
}
