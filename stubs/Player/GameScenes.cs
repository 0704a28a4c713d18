// The mini-games' placeholder scenes, named as the level list names them.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>The homes of the four pieces of each GL02 puzzle, a 2 x 2 grid.</summary>
    public static readonly Vector3[] GL02Homes = { new Vector3(-1, 0.9f, 0), new Vector3(1, 0.9f, 0), new Vector3(-1, -0.9f, 0), new Vector3(1, -0.9f, 0) };

    static void GL02()
    {
        Camera2D(3.2f).gameObject.AddComponent<IWCamera>();
        Node("SCTouchManager", null, typeof(SCTouchManager));
        Node("G2Effect", null, typeof(ParticleSystem));
        Transform game = Node("Game02", null).transform;
        for (int p = 1; p <= 3; p++)
        {
            Transform model = Node("model", Node("Pintu" + p, game, new Vector3(0, 10, 0)).transform).transform;
            for (int i = 0; i < GL02Homes.Length; i++)
            {
                GameObject piece = SpriteNode("piece" + (i + 1), model, GL02Homes[i]);
                SpriteNode("bg", piece.transform, new Vector3(0, 0, 0.001f));
            }
        }
        Node("GL02_Mgr", null, typeof(GL02_Mgr));
    }

    static void GL07()
    {
        Camera2D(5);
        Node("SCTouchManager", null, typeof(SCTouchManager));
        Node("GL07_mgr", null, typeof(GL07_mgr)).GetComponent<GL07_mgr>().GameData = new GL07_GameData();
        Node("GL07_AI", null, typeof(GL07_AI));

        GL07_Fight fight = SpriteNode("GL07_Fight", null, new Vector3(0, 5, 0), typeof(Animator), typeof(GL07_Fight)).GetComponent<GL07_Fight>();
        fight.m_FightAnim = fight.GetComponent<Animator>();
        foreach (string state in new[] { MT_Base.A_IDLE, MT_Base.A_RUN, "win", "lose" })
        {
            // Unity's runtime Animator has no AddState and gets its states from an Animator
            // Controller asset; in this stub each state is added by name in code.
            fight.m_FightAnim.AddState(state, 1);
        }
        fight.m_FightAnim.AddState("Empty", 1, 1);
        fight.m_FightAnim.AddState(MT_Base.A_RUN1, 0.5f, 1);
        fight.m_FightAnim.AddState(MT_Base.A_RUN2, 0.5f, 1);
        fight.mFightEffect = Engine.Asset(SpriteNode("FightEffect", null, Vector3.zero));

        GL07_Guidance guidance = Node("GL07_Guidance", null, new Vector3(0, 0, 0.5f), typeof(BoxCollider2D), typeof(GL07_Guidance)).GetComponent<GL07_Guidance>();
        guidance.GetComponent<BoxCollider2D>().size = new Vector2(4, 3);
        guidance.mObjects = new[] { SpriteNode("Hand", guidance.transform, Vector3.zero) };
        guidance.mObjects[0].SetActive(false);

        GL07_Input input = Node("GL07_Input", null, new Vector3(20, 0, 0), typeof(BoxCollider2D), typeof(GL07_Input)).GetComponent<GL07_Input>();
        input.GetComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
        input.m_GuAnimator = SpriteNode("Drum", input.transform, Vector3.zero, typeof(Animator)).GetComponent<Animator>();
        input.m_GuAnimator.AddState(MT_Base.A_IDLE, 1);
        input.m_GuAnimator.AddState(MT_Base.A_RUN, 0.3f);
        GL07_Number number = SpriteNode("Number", null, Vector3.zero, typeof(GL07_Number)).GetComponent<GL07_Number>();
        number.sp = number.GetComponent<SpriteRenderer>();
        number.sprites = new Sprite[10];
        for (int i = 0; i < number.sprites.Length; i++)
        {
            number.sprites[i] = Art("GL07_number_" + i);
        }
        input.mNumber = Engine.Asset(number.gameObject);
        input.LightEffect = Engine.Asset(SpriteNode("LightEffect", null, Vector3.zero));

        GL07_Rect rect = Node("GL07_Rect", null, typeof(GL07_Rect)).GetComponent<GL07_Rect>();
        Node("Area", rect.transform, new Vector3(2, -1.5f, 0));
        rect.many = new[] { new Vector2(4, 2.5f) };

        GL07_Text text = Node("GL07_Text", null, typeof(GL07_Text)).GetComponent<GL07_Text>();
        text.mTextObject = new[]
        {
            new GL07_Text.Matching { type = GL07TextType.Start, mObject = Engine.Asset(SpriteNode("Text_Start", null, Vector3.zero)), initPosition = new Vector3(0, 1, -1), waitTime = 2.5f },
            new GL07_Text.Matching { type = GL07TextType.Win, mObject = Engine.Asset(SpriteNode("Text_Win", null, Vector3.zero)), initPosition = new Vector3(0, 1, -1), waitTime = 1 },
            new GL07_Text.Matching { type = GL07TextType.Lose, mObject = Engine.Asset(SpriteNode("Text_Lose", null, Vector3.zero)), initPosition = new Vector3(0, 1, -1), waitTime = 1 },
        };

        GL07_ViewProcess process = SpriteNode("GL07_ViewProcess", null, Vector3.zero, typeof(GL07_ViewProcess)).GetComponent<GL07_ViewProcess>();
        process.Point = SpriteNode("Point", process.transform, Vector3.zero).transform;

        GL07_WinLate_Mask win = Node("GL07_WinLate_Mask", null, new Vector3(0, 0, -2), typeof(GL07_WinLate_Mask)).GetComponent<GL07_WinLate_Mask>();
        win.views = new[] { SpriteNode("WinMask", win.transform, Vector3.zero), SpriteNode("Photo", win.transform, new Vector3(0, 0, -0.1f)) };
        win.Mantis = win.views[1].transform;
        win.m_ScaleCurver = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

        GL07_LoseLate_Mask lose = Node("GL07_LoseLate_Mask", null, new Vector3(0, 0, 1), typeof(BoxCollider2D), typeof(GL07_LoseLate_Mask)).GetComponent<GL07_LoseLate_Mask>();
        lose.GetComponent<BoxCollider2D>().size = new Vector2(14, 10);
        lose.views = new[] { SpriteNode("LoseMask", lose.transform, Vector3.zero) };
        foreach (GameObject view in win.views)
        {
            view.SetActive(false);
        }
        lose.views[0].SetActive(false);
    }
}

public static partial class Scenes
{
    /// <summary>The insects of GL05, under res.</summary>
    public static readonly string[] GL05Insects = { "GL07_Bee", "GL05_Butterfly", "GL05_Dragonfly" };

    static void GL05()
    {
        Camera camera = Camera2D(3.6f);
        camera.gameObject.AddComponent<IWCamera>();
        Node("SCTouchManager", null, typeof(SCTouchManager));
        Transform sight = Node("Sight", camera.transform, new Vector3(0, 0, 5)).transform;
        GameObject blue = SpriteNode("blue", sight, Vector3.zero, typeof(CircleCollider2D));
        GameObject red = SpriteNode("red", sight, Vector3.zero, typeof(CircleCollider2D));
        blue.GetComponent<CircleCollider2D>().radius = red.GetComponent<CircleCollider2D>().radius = 0.8f;
        blue.SetActive(false);
        red.SetActive(false);

        GameObject mantisNode = SpriteNode("GL05_Mantis", null, new Vector3(0, -2.8f, 0), typeof(GL05_Mantis));
        GL05_Mantis mantis = mantisNode.GetComponent<GL05_Mantis>();
        mantis.m_selfAnim = States(mantisNode, MT_Base.A_IDLE, MT_Base.A_RUN + ":0.5", MT_Base.A_EAT, "left", "right", "left_eat:0.5", "right_eat:0.5");
        mantis.m_eatObject = Node("eat", mantisNode.transform, new Vector3(0, 0.5f, -0.1f));
        mantis.m_eatEffect = Engine.Asset(SpriteNode("EatEffect", null, Vector3.zero, typeof(ParticleSystem)));
        mantis.m_eatSprites = new GL05_Mantis.MapOfSprite[GL05Insects.Length];

        Transform res = Node("res", null).transform;
        Vector3[] starts = { new Vector3(-6, 2, 0), new Vector3(5, -1, 0), new Vector3(1, 3, 0) };
        for (int i = 0; i < GL05Insects.Length; i++)
        {
            GameObject insect = SpriteNode(GL05Insects[i], res, starts[i], typeof(GL05_Enemy));
            States(Node("anim", insect.transform), MT_Base.A_RUN);
            mantis.m_eatSprites[i] = new GL05_Mantis.MapOfSprite { name = GL05Insects[i], sprite = Art(GL05Insects[i] + "_eaten") };
        }

        GL05_input input = Node("GL05_input", null, typeof(GL05_input)).GetComponent<GL05_input>();
        input.m_fllowSpeed = 8;
        input.mSight = new GL05_input.Sight { m_blueSight = blue, m_redSight = red };
        input.m_MantisPlayer = mantis;
        Node("GL05_mgr", null, typeof(GL05_mgr));
        SpriteNode("GL07_Mantis", null, new Vector3(0, -20, -3)).transform.localScale = new Vector3(0, 0, 1);
        SpriteNode("GL05_Black", null, new Vector3(0, 0, -2.5f)).transform.localScale = Vector3.zero;
    }

    static void GL08()
    {
        Camera2D(3.84f);
        Node("SCTouchManager", null, typeof(SCTouchManager));
        Node("GL08_mgr", null, typeof(GL08_mgr));
        Node("GL08_Music", null, typeof(GL08_Music));

        GL08_res res = Node("GL08_res", null, typeof(GL08_res)).GetComponent<GL08_res>();
        res.mNumberSprites = new Sprite[10];
        for (int i = 0; i < res.mNumberSprites.Length; i++)
        {
            res.mNumberSprites[i] = Art("GL08_number_" + i);
        }
        res.mNumberBack = Art("GL08_bubble");
        res.mEffectForTouchPaopao = Engine.Asset(SpriteNode("PopEffect", null, Vector3.zero, typeof(ParticleSystem)));

        Transform areas = Node("GL08_InitRect", null, typeof(GL08_InitRect)).transform;
        Node("Area1", areas, new Vector3(-2.5f, 0.5f, 0));
        Node("Area2", areas, new Vector3(0.5f, 1, 0));
        Node("Area3", areas, new Vector3(2.5f, 0, 0));

        GL08_Paopao paopao = Node("GL08_Paopao", null, typeof(GL08_Paopao)).GetComponent<GL08_Paopao>();
        paopao.mPaoShowCurver = Curve(0, 0, 1, 1);
        paopao.mPaoPaoError = Curve(0, 0, 0.25f, 0.2f, 0.5f, -0.2f, 0.75f, 0.1f, 1, 0);
        Node("GL08_Input", null, new Vector3(0, 0, -5), typeof(BoxCollider2D), typeof(GL08_Input)).GetComponent<BoxCollider2D>().size = new Vector2(11, 8);

        SpriteNode("GL08_Man", null, new Vector3(-3.5f, -2.5f, 0), typeof(BoxCollider2D), typeof(GL08_Man)).GetComponent<BoxCollider2D>().size = new Vector2(1.5f, 2);
        Transform heart = Node("GL08_heart", null, new Vector3(0, 0, -0.5f)).transform;
        SpriteNode("heart", heart, Vector3.zero);
        Node("target1", heart, new Vector3(0.22f, 0.5f, 0));
        Node("target2", heart, new Vector3(0.22f, 2, 0));
        heart.gameObject.AddComponent<GL08_heart>().mLeftRightCurver = Curve(0, 0, 0.5f, 0.2f, 1, 0, 1.5f, -0.2f, 2, 0);

        States(SpriteNode("GL08_Moon", null, new Vector3(3.5f, 2.6f, -6), typeof(BoxCollider2D), typeof(GL08_Moon)), MT_Base.A_IDLE, MT_Base.A_RUN + ":1.77");
        States(SpriteNode("GL08_tree", null, new Vector3(-4, 0, 1), typeof(GL08_tree)), "animation:4");
        GL08_SoundNote note = Node("GL08_SoundNote", null, typeof(ParticleSystem), typeof(GL08_SoundNote)).GetComponent<GL08_SoundNote>();
        note.m_System = note.GetComponent<ParticleSystem>();
        GL08_Fireworks fireworks = Node("GL08_Fireworks", null, typeof(ParticleSystem), typeof(GL08_Fireworks)).GetComponent<GL08_Fireworks>();
        fireworks.m_Fireworks = fireworks.GetComponent<ParticleSystem>();

        GL08_Photo photo = Node("GL08_Photo", null, new Vector3(0, 0, -3), typeof(GL08_Photo)).GetComponent<GL08_Photo>();
        photo.Quad = Node("Quad", photo.transform, typeof(MeshRenderer));
        photo.Photo = SpriteNode("Photo", photo.transform, new Vector3(3, -2, -0.1f));
        photo.Photo.transform.localEulerAngles = new Vector3(0, 0, 20);
        photo.Quad.SetActive(false);
        photo.Photo.SetActive(false);
    }
}

public static partial class Scenes
{
    /// <summary>The GL11 mantises, each made of the parts of GL11Parts, named GL11_mantis_part.</summary>
    public static readonly string[] GL11Mantises = { "robot", "santa" };
    public static readonly string[] GL11Parts = { "head", "body" };
    /// <summary>Where each part sits on the mantis, and its silhouette.</summary>
    public static readonly Vector3[] GL11Places = { new Vector3(0, 1.2f, 0), new Vector3(0, -0.6f, 0) };

    static void GL11()
    {
        Camera camera = Camera2D(3.84f);
        Node("SCTouchManager", null, typeof(SCTouchManager));
        Transform node = Node("node", null).transform;
        Transform mantis = Node("mantis", null, new Vector3(0, 0, -0.5f)).transform;
        Transform left = Node("leftUI", null, new Vector3(-4, 0, -1)).transform;
        SpriteNode("ui", left, new Vector3(0, 0, 0.1f));
        Transform parts = Node("parts", left).transform;
        for (int k = 0; k < GL11Parts.Length; k++)
        {
            SpriteNode("GL11_shadow_" + GL11Parts[k], node, GL11Places[k], typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = new Vector2(1.6f, 1.4f);
        }
        foreach (string kind in GL11Mantises)
        {
            GameObject variant = Node(kind, mantis);
            for (int k = 0; k < GL11Parts.Length; k++)
            {
                SpriteNode("GL11_" + kind + "_" + GL11Parts[k], variant.transform, GL11Places[k]);
                SpriteNode("GL11_" + kind + "_" + GL11Parts[k], parts, Vector3.zero);
            }
            variant.SetActive(false);
        }
        Node("GL11_mgr", null, typeof(GL11_mgr)).GetComponent<GL11_mgr>().m_MantisShadow = new Material(Shader.Find("GL11/Shadow"));

        GL10GamePhoto photo = Node("Photo", null, new Vector3(0, 0, -4), typeof(GL10GamePhoto)).GetComponent<GL10GamePhoto>();
        photo.m_MainCamera = camera;
        photo.m_ShowPhoto = SpriteNode("ShowPhoto", photo.transform, Vector3.zero);
        photo.m_ShowPhotoframe = SpriteNode("Photoframe", photo.transform, new Vector3(0, -8, -0.1f));
        photo.m_ShowMaterial = new Material(Shader.Find("GL10/Photo"));
        photo.m_WhiteColor = SpriteNode("White", photo.transform, new Vector3(0, 0, -0.2f));
        photo.m_LightCurver = Curve(0, 0, 0.5f, 1, 1, 0);
        photo.m_ShowPhoto.SetActive(false);
        photo.m_ShowPhotoframe.SetActive(false);
        photo.m_WhiteColor.SetActive(false);
        SpriteNode("Black", null, new Vector3(0, 0, -3)).GetComponent<SpriteRenderer>().enabled = false;
    }

    /// <summary>The hidden mantises of GL14, and their shadows of the same names under sh.</summary>
    public static readonly string[] GL14Mantises = { "GL14_mantis_leaf", "GL14_mantis_flower", "GL14_mantis_stick" };

    static void GL14()
    {
        Camera2D(3.84f);
        Node("SCTouchManager", null, typeof(SCTouchManager));
        Transform find = Node("find", null).transform;
        Vector3[][] spots = { new[] { new Vector3(-3, 1, 0), new Vector3(0, -1, 0), new Vector3(3, 2, 0) }, new[] { new Vector3(-2, -1, 0), new Vector3(2, 0.5f, 0), new Vector3(-0.5f, 2, 0) } };
        Transform sh = Node("sh", null, new Vector3(0, -5, -1)).transform;
        GL14_res res = Node("GL14_res", null, typeof(GL14_res)).GetComponent<GL14_res>();
        res.m_bigMantis = new Sprite[GL14Mantises.Length];
        for (int n = 0; n < spots.Length; n++)
        {
            Transform place = Node("scene" + (n + 1), find).transform;
            SpriteNode("tree", place, new Vector3(4, -1, 0.5f));
            for (int i = 0; i < GL14Mantises.Length; i++)
            {
                SpriteNode(GL14Mantises[i], place, spots[n][i]);
            }
        }
        for (int i = 0; i < GL14Mantises.Length; i++)
        {
            SpriteNode(GL14Mantises[i], sh, new Vector3(-2.5f + 2.5f * i, 0, 0));
            res.m_bigMantis[i] = Art(GL14Mantises[i]);
        }
        SpriteNode("mask", Node("black", null, new Vector3(0, 0, -2)).transform, Vector3.zero).SetActive(false);
        Transform end = Node("end", null, new Vector3(0, 2, -3)).transform;
        for (int i = 1; i <= 3; i++)
        {
            SpriteNode("end" + i, end, new Vector3(-3 + 2 * i, 0, 0)).SetActive(false);
        }
        States(SpriteNode("GL14_car", null, new Vector3(-4, -2, 0.5f), typeof(GL14_car)), "animation:2");
        Node("GL14_mgr", null, typeof(GL14_mgr));
    }
}
