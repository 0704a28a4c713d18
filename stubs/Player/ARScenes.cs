// The AR app's placeholder scenes: Loading (build index 0) and AR (index 1).
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly string[] Animals = { "panda", "tiger" };

    static void Loading()
    {
        GameObject load = Node("LoadScript", null, typeof(LoadScript));
        Node("Loading1", load.transform, new Vector3(-1.5f, 0, 0));
    }

    static void AR()
    {
        int centerLayer = LayerMask.NameToLayer("CenterCamera");
        GameObject main = Node("Main Camera", null, new Vector3(0, 0, -10), typeof(Camera), typeof(CameraPreCull));
        main.tag = "MainCamera";
        Camera mainCamera = main.GetComponent<Camera>();
        mainCamera.orthographic = true;
        mainCamera.cullingMask = ~(1 << centerLayer);

        GameObject center = Node("CameraCenter", null, new Vector3(100, 0, 0), typeof(CameraCenter));
        center.layer = centerLayer;
        GameObject centerCamera = Node("CenterCamera", null, new Vector3(100, 0, -5), typeof(Camera), typeof(UIViewport));
        centerCamera.GetComponent<Camera>().cullingMask = 1 << centerLayer;
        UIViewport viewport = centerCamera.GetComponent<UIViewport>();
        viewport.topLeft = Node("ViewTopLeft", null, new Vector3(-4, 3, 0)).transform;
        viewport.bottomRight = Node("ViewBottomRight", null, new Vector3(4, -3, 0)).transform;

        GameObject manager = Node("GameManager", null, typeof(GameManager));
        Node("SOmobileFX_stars_2_bottom", manager.transform, typeof(ParticleSystem));
        manager.GetComponent<GameManager>().mCameraCenterNode = center.transform;
        manager.GetComponent<GameManager>().mCenterCamera = centerCamera.GetComponent<Camera>();
        Node("AnimatorConfig", null, typeof(AnimatorConfig)).GetComponent<AnimatorConfig>().mjsonAssets = Resources.Load<TextAsset>("Config/AnimatorConfig");
        Node("GameRegister", null, typeof(GameRegister));
        Node("AndroidBackQuit", null, typeof(AndroidBackQuit));
        Node("EventSystem", null, typeof(EventSystem));
        Node("QRCode", null, typeof(QRCode));
        Node("ARSession", Node("EasyAR_Setup", null).transform, typeof(easyar.ARSession));

        Transform ui = Node("Canvas", null, typeof(ARUIManager)).transform;
        Transform mainPanel = Node("MainPanel", ui, typeof(ARUIMainPanel)).transform;
        Node("ButtonHelper", Node("Point1", mainPanel).transform, typeof(Button), typeof(Image));
        Transform point2 = Node("Point2", mainPanel).transform;
        Node("ButtonReversal", point2, typeof(Button), typeof(Image));
        Node("ButtonPhoto", point2, typeof(Button), typeof(Image));
        GameObject helper = Node("HelperPanel", ui);
        Node("Close", Node("Helper", helper.transform, typeof(Image)).transform, typeof(Button), typeof(Image));
        GameObject register = Node("RegisterPanel", ui);
        Transform image = Node("Image", register.transform, typeof(Image)).transform;
        Node("Text", Node("RegisterButton", image, typeof(Button), typeof(Image)).transform, typeof(Text));
        Node("CloseButton", image, typeof(Button), typeof(Image));
        Node("Text", image, typeof(Text));
        GameObject http = Node("HttpPanel", ui, typeof(Image));
        Transform focus = Node("FocusPanel", ui).transform;
        foreach (string corner in new[] { "TopLeft", "TopRight", "BottomLeft", "BottomRight" })
        {
            Node(corner, focus, typeof(Image));
        }
        helper.SetActive(false);
        register.SetActive(false);
        http.SetActive(false);

        for (int i = 0; i < Animals.Length; i++)
        {
            string animal = Animals[i];
            GameObject target = Node("ImageTarget_" + animal, null, new Vector3(i * 6 - 3, 0, 0), typeof(EasyAR.EasyImageTargetBehaviour), typeof(MeshRenderer));
            target.GetComponent<EasyAR.EasyImageTargetBehaviour>().TargetName = animal;

            GameObject model = new GameObject(animal, typeof(BoxCollider), typeof(Animation));
            foreach (string state in new[] { "Idle", "Walk", "Run" })
            {
                // Each clip is a new, empty AnimationClip named like panda_idle or tiger_run, so,
                // unlike an authored clip, playing one changes nothing on the model.
                model.GetComponent<Animation>().AddClip(new AnimationClip(), animal + "_" + state.ToLower());
            }
            Engine.Asset(model, "Need/" + animal);
        }

        Node("DragCard", null, typeof(BoxCollider2D), typeof(DragScript));
    }
}
