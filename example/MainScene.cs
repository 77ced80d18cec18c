// The game's main scene, built as the engine loads it: out of the game's own classes on the stand-in
// engine, each root inactive until its fields are set, so that every Awake finds what it needs.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class MainScene
{
    /// <summary>
    /// Parents the new object first, with worldPositionStays false so its local position stays
    /// zero, and only then sets its activity. Under an inactive parent, nothing added to it awakes
    /// until an ancestor is activated.
    /// </summary>
    public static GameObject Child(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static Sprite[] Sprites(params string[] names) => names.Select(name => new Sprite { name = name }).ToArray();

    // What the engine's serializer sets in a private [SerializeField].
    static void Serialize(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);

    // Game: the rooms that ScenesManager changes between. Room s1 holds the ring and the door it opens;
    // the door shows the handle of j0, which turns and leads to s2.
    static GameObject Game(Transform parent)
    {
        // Load builds the game twice, so both copies get this tag. FindGameObjectWithTag returns
        // only an object active in the hierarchy, so it never finds the copy under the inactive
        // Prefabs root.
        GameObject game = Child("Game", parent);
        game.tag = "MainGame";
        var scenes = game.AddComponent<ScenesManager>();
        // Rooms are added inactive and in this order, so index 1 below is s1.
        foreach (var room in new[] { "s0", "s1", "s2", "j2-1" })
            scenes._sceneList.Add(Child(room, game.transform, false));
        Transform s1 = scenes._sceneList[1].transform;
        var ring = Child("ring", s1).AddComponent<PoolTrigger>();
        ring.gameObject.AddComponent<Image>();
        // The ring's IdGet and the door's ID share 1016, which pairs the ring with the door it
        // opens.
        ring.IdGet = 1016;
        ring.Clip = Clip("click2");
        // The ring lists itself in toClose, so opening it deactivates the ring.
        ring.toClose = new[] { ring.gameObject };
        var door = Child("door", s1).AddComponent<SimpleTrigger>();
        door.gameObject.AddComponent<Image>();
        door.ID = 1016;
        door.needToDestroyItem = true;
        door.Clip = Clip("click");
        // j0 starts inactive, so it stays hidden inside s1 until the door, which lists it in
        // toOpen, activates it. Only then can SceneJ0 awake, and by then handle is already set.
        GameObject j0 = Child("j0", s1, false);
        j0.AddComponent<SceneJ0>().handle = Child("handle", j0.transform);
        door.toOpen = new[] { j0 };
        Child("StartAnimation", game.transform, false).AddComponent<StartAnimation>();
        return game;
    }

    // Builds and activates the scene; returns its canvas.
    public static GameObject Load()
    {
        // Managers stays inactive while its fields are filled. AudioManager's Awake copies bgClip
        // into its background source, so if it awoke during AddComponent that source would have no
        // clip.
        var managers = new GameObject("Managers");
        managers.SetActive(false);
        managers.AddComponent<GameManager>();
        managers.AddComponent<TipsManager>();
        managers.AddComponent<ItemManager>();
        var audio = managers.AddComponent<AudioManager>();
        audio.bgClip = Clip("bg");
        audio.clips = new[] { "click", "click2", "马桶冲水", "心跳", "惊悚音效", "开门" }.Select(Clip).ToArray();
        managers.AddComponent<LocalizationManager>().fonts = new[] { "SimHei", "Arial", "MS Gothic" }.Select(name => new Font { name = name }).ToArray();
        // Activated before the canvas, so the managers' Instance fields are set by the time the
        // canvas components awake.
        managers.SetActive(true);

        // Prefabs is never activated, so the templates under it never awake; they are only kept to
        // be copied.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        GameObject item = Child("Item", prefabs.transform);
        item.AddComponent<Image>();
        item.AddComponent<ItemUI>();

        var canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        // BlackMask's StopInteractable and RestoreInteractable reach this CanvasGroup through
        // transform.root, so it must sit on the canvas root.
        canvas.AddComponent<CanvasGroup>();
        Transform root = canvas.transform;
        Game(root);

        var start = Child("StartPanel", root).AddComponent<StartPanel>();
        start.newGameButton = Child("NewGame", start.transform);
        start.continueGameButton = Child("Continue", start.transform, false);
        var system = Child("SystemPanel", root).AddComponent<SystemPanel>();
        Child("close", Child("audioBg", system.transform).transform, false);
        Child("close", Child("musicBg", system.transform).transform, false);
        // A second, unawakened build of the game rooms, kept as SystemPanel's template.
        system.Gameperfab = Game(prefabs.transform);
        var shop = Child("ShopPanel", root).AddComponent<ShopPanel>();

        var knapsack = Child("Knapsack", root).AddComponent<Knapsack>();
        Child("ItemBg", knapsack.transform);
        Child("NameText", knapsack.transform, false).AddComponent<Text>();
        knapsack.itemUIPrefab = item;
        GameObject dialog = Child("Dialog", root);
        dialog.AddComponent<Text>();
        dialog.AddComponent<Dialog>();

        GameObject end = Child("EndAnimation", root);
        end.AddComponent<Image>();
        end.AddComponent<EndAnimation>().endSprite = Sprites("end0", "end1", "end2");
        var end1 = Child("EndAnimation1", root).AddComponent<EndAnimation1>();
        end1.clip = Clip("尖叫");
        Child("ceiling", end1.transform, false);
        var end2 = Child("EndAnimation2", root).AddComponent<EndAnimation2>();
        end2.clipj = Clip("脚步");
        end2.clipk = Clip("刀");
        end2.clipb = Clip("血");
        foreach (var name in new[] { "black", "bg", "blood" })
            Child(name, end2.transform, false);
        GameObject knife = Child("kniftlight", end2.transform, false);
        knife.AddComponent<Image>();
        knife.AddComponent<UGUIAnimation>().sprites = Sprites("knife0", "knife1", "knife2");

        Child("BlackMask", root).AddComponent<BlackMask>();
        var ui = Child("UIManager", root).AddComponent<UIManager>();
        // panelArray is private, so it is set by reflection, in the order start, system, shop.
        Serialize(ui, "panelArray", new BasePanel[] { start, system, shop });
        ui.startPanel = start;
        // Activating the canvas awakes its subtree depth first, in the order the children were
        // added. Game's ScenesManager awakes first and UIManager last, after every panel.
        canvas.SetActive(true);
        return canvas;
    }
}
