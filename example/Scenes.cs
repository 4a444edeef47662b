// The host's part: builds each scene's objects in code, in place of the scene files, which are not
// written. The objects are the game's own scripts, wired through their public fields.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Keeps handles on the objects that Program drives by hand. BuildLevel and BuildDemo overwrite
/// them on each build, and after a scene change they still point at the removed objects.
/// </summary>
public static class Scenes
{
    public static BoxCollider2D ground, coin, box, mushroom, finish;
    public static DemoScript demo;

    // Build indices 0 Loading, 1 Menu, 2 Level1.
    public static void Register()
    {
        // Registration order sets the build indices that GameManagerDemo.WinCall reads: a win in
        // Level1, index 2, saves level 3.
        SceneManager.scenes.Add(("Loading", BuildLoading));
        SceneManager.scenes.Add(("Menu", BuildMenu));
        SceneManager.scenes.Add(("Level1", BuildLevel));
    }

    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        // Each of these assignments calls Engine.Refresh. An object created inactive gives its
        // scripts no Awake until it, and every parent, is active.
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Awake runs inside AddComponent, before the caller fills the script's public fields, so only
    /// Start and later code sees them.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    static Image Btn(string name)
    {
        var image = Add<Image>(name);
        image.gameObject.AddComponent<Button>();
        return image;
    }

    static Image MoreGame(string name)
    {
        var image = Btn(name);
        var item = image.gameObject.AddComponent<itemMoreGame>();
        // The itemMoreGame's _ani is the Animator on its own button object.
        item._ani = image.gameObject.AddComponent<Animator>();
        return image;
    }

    /// <summary>
    /// Height is always 1 and width comes from the argument. The ground, centred at (0, -0.5) and
    /// 20 wide, covers x -10 to 10 and y -1 to 0.
    /// </summary>
    static BoxCollider2D Box(string name, string tag, float x, float y, float width)
    {
        var go = Obj(name);
        go.tag = tag;
        go.transform.position = new Vector3(x, y, 0f);
        var collider = go.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(width, 1f);
        return collider;
    }

    // The contact that the physics engine would deliver, from the other object's collider.
    public static Collision2D Contact(Collider2D other, float normalX, float normalY) =>
        new Collision2D { collider = other, contacts = new[] { new ContactPoint2D { normal = new Vector2(normalX, normalY) } } };

    static void BuildAudio()
    {
        var audio = Add<AudioControl>("AudioControl");
        // One source per clip name, all on this object; AudioControl plays and stops them by these
        // names.
        audio.sounds = new[] { "menu", "click", "die", "jump", "eatStar" }
            .Select(n => { var s = audio.gameObject.AddComponent<AudioSource>(); s.clip = new AudioClip { name = n }; return s; }).ToArray();
    }

    static void BuildLoading()
    {
        Add<LoadingScenesControll>("Loading").NextScenes = "Menu";
    }

    static void BuildMenu()
    {
        BuildAudio();
        var menu = Add<MenuDemoControl>("MenuDemoControl");
        menu.package1 = "com.example.first";
        menu.package2 = "com.example.second";
        menu.package3 = "com.example.third";
        menu.btn_mg1 = MoreGame("btn_mg1");
        menu.btn_mg2 = MoreGame("btn_mg2");
        menu.btn_mg3 = MoreGame("btn_mg3");
        menu.btn_mg4 = MoreGame("btn_mg4");
        menu.btn_mg5 = MoreGame("btn_mg5");
        menu.btn_mg6 = MoreGame("btn_mg6");
        // panelSLLV starts inactive, so the three pages and all 30 slots under it get no Awake
        // until it is shown.
        menu.panelSLLV = Obj("panelSLLV", null, false);
        menu.lv1to10 = Obj("lv1to10", menu.panelSLLV.transform);
        menu.lv11to20 = Obj("lv11to20", menu.panelSLLV.transform);
        menu.lv21to30 = Obj("lv21to30", menu.panelSLLV.transform);
        var pages = new[] { menu.lv1to10, menu.lv11to20, menu.lv21to30 };
        menu.level = new objLevel[30];
        for (int i = 0; i < 30; i++)
        {
            // i / 10 picks the page and the name is 1-based: i = 12 gives level13 under lv11to20.
            var slot = menu.level[i] = Add<objLevel>("level" + (i + 1), pages[i / 10].transform);
            slot.textLevel = Add<Text>("textLevel", slot.transform);
            slot.btnlevel = Add<Button>("btnlevel", slot.transform).gameObject;
            slot.clock = Obj("clock", slot.transform);
        }
    }

    static void BuildLevel()
    {
        BuildAudio();
        var manager = Add<GameManagerDemo>("GameManager");
        manager.panelWin = Obj("panelWin", null, false);
        // This loader sits under the inactive win panel, so it wakes only when panelWin is shown.
        Add<LoadingScenesControll>("Loading", manager.panelWin.transform).NextScenes = "Menu";
        manager.panelLose = Obj("panelLose", null, false);

        var player = Obj("Player");
        player.tag = "Player";
        // At y 0.5, the bottom of the 0.5-radius collider touches the ground's top at y 0.
        player.transform.position = new Vector3(0f, 0.5f, 0f);
        player.AddComponent<Animator>();
        var controller = player.AddComponent<PlayerController>();
        controller.rb = player.AddComponent<Rigidbody2D>();
        controller.boxPar = player.AddComponent<CircleCollider2D>();
        controller.boxPar.radius = 0.5f;
        controller.posHS = Obj("posHS").transform;
        // EatCoin starts inactive, so its DestroyObj gets no Awake until it is activated, or
        // cloned with Instantiate, which gives an active copy.
        controller.EatCoin = Obj("EatCoin", null, false);
        controller.EatCoin.AddComponent<DestroyObj>();

        ground = Box("ground", "Untagged", 0f, -0.5f, 20f);
        coin = Box("coin", "coin", 2f, 0.5f, 1f);
        box = Box("box", "box", 3f, 0.5f, 1f);
        var destroyBox = box.gameObject.AddComponent<DestroyBox>();
        destroyBox.EffectVo = Obj("EffectVo", null, false);
        destroyBox.EffectVo.AddComponent<manhvo>().manh = new[] { Add<Rigidbody2D>("manh1").gameObject, Add<Rigidbody2D>("manh2").gameObject };
        mushroom = Box("namBat", "nam", 5f, -0.5f, 1f);
        mushroom.gameObject.AddComponent<Animator>().enabled = false;
        mushroom.gameObject.AddComponent<namBat>().box = mushroom;
        finish = Box("finish", "Finish", 8f, 0.5f, 1f);

        var cam = Add<Camera>("Main Camera");
        cam.transform.position = new Vector3(0f, 0f, -10f);
        var follow = cam.gameObject.AddComponent<cameraFollowPlayer>();
        // highX 10 equals the ground's right end.
        follow.highX = 10f;
    }

    public static void BuildDemo()
    {
        demo = Add<DemoScript>("DemoScript");
        demo.btn_mg1 = Btn("btn_mg1");
        demo.btn_mg2 = Btn("btn_mg2");
        demo.btn_mg3 = Btn("btn_mg3");
    }
}
