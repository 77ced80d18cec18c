/*
 * Plays the game's jobs through the main scene, one xUnit fact each, driving it by direct calls to
 * panels' and managers' public methods, by the stub Engine's clicks, drags, keys and frames, and
 * by objects built inside the test. Each fact acts, then asserts what is shown, what was heard and
 * what PlayerPrefs holds. Many call Restart partway through to check that saved state comes back
 * into a fresh scene. Time passes only through Engine.Frame and Engine.Run at 30 frames a second,
 * so waits are chosen a little past the effect they wait for.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of the game, played through the main scene.
public class JobTests : Play
{
    /// <summary>
    /// The Chinese text the localization gives for key ZM4, compared with the dialog's text.
    /// </summary>
    const string ZM4 = "……这是哪里？";

    /// <summary>
    /// The knapsack shows one item at a time, so exactly one child of ItemBg is active; Single
    /// throws if none or several are.
    /// </summary>
    ItemUI CurrentItem()
    {
        Transform bg = Find("Knapsack/ItemBg").transform;
        return Enumerable.Range(0, bg.childCount).Select(bg.GetChild).Single(t => t.gameObject.activeSelf).GetComponent<ItemUI>();
    }

    /// <summary>
    /// Probes whether a click on StartPanel/NewGame would get through: it fails while the button or
    /// a parent is inactive or a CanvasGroup above it stops rays.
    /// </summary>
    bool InputOpen => Engine.Hit(Find("StartPanel/NewGame"));

    [Fact]
    public void StartScreenShowsNewGameOrWithASaveContinue()
    {
        Assert.True(Shown("StartPanel/NewGame"));
        Assert.False(Shown("StartPanel/Continue") || Shown("SystemPanel") || Shown("ShopPanel"));
        // With hasSave set, the restarted start panel offers Continue in place of New Game.
        PlayerPrefs.SetInt("hasSave", 1);
        Restart();
        Assert.True(Shown("StartPanel/Continue"));
        Assert.False(Shown("StartPanel/NewGame"));
    }

    [Fact]
    public void NewGameOpensS1AndPlaysTheOpening()
    {
        Get<StartPanel>("StartPanel").StartNewGame();
        Assert.True(Shown("Game/s1") && Shown("Game/StartAnimation"));
        Assert.False(Shown("StartPanel"));
        Engine.Run(4);
        Assert.False(Shown("Game/StartAnimation"));
        // Starting a game is enough for a restart to offer Continue, so StartNewGame leaves a save
        // behind.
        Restart();
        Assert.True(Shown("StartPanel/Continue"));
    }

    [Fact]
    public void ContinueShowsTheRoomLeftOpen()
    {
        // Room s2 is opened before going back to start, so Continue must reopen the room that was
        // left, not s1.
        ScenesManager.Instance.ChangeScene("s2");
        Get<SystemPanel>("SystemPanel").BackToStart();
        Get<StartPanel>("StartPanel").ContinueGame();
        Assert.True(Shown("Game/s2"));
        Assert.False(Shown("StartPanel"));
        // The system menu's own Continue returns to the same room and hides the menu.
        ScenesManager.Instance.ShowSystemButton();
        Get<SystemPanel>("SystemPanel").ContinueGame();
        Assert.True(Shown("Game/s2"));
        Assert.False(Shown("SystemPanel"));
    }

    [Fact]
    public void SystemMenuClosesTheRoomAndLeadsBackToStart()
    {
        ScenesManager.Instance.ChangeScene("s1");
        // Opening the system menu hides the current room; OnClickExit then only hides the menu.
        ScenesManager.Instance.ShowSystemButton();
        Assert.True(Shown("SystemPanel"));
        Assert.False(Shown("Game/s1"));
        Get<SystemPanel>("SystemPanel").OnClickExit();
        Assert.False(Shown("SystemPanel"));
        ScenesManager.Instance.ShowSystemButton();
        Get<SystemPanel>("SystemPanel").BackToStart();
        Assert.True(Shown("StartPanel"));
        Assert.False(Shown("SystemPanel") || Shown("Game/s1"));
    }

    [Fact]
    public void SoundSettingsMuteAndUnmute()
    {
        var panel = Get<SystemPanel>("SystemPanel");
        // The speaker's AudioSource is added in the callback that sets up its SimpleMute, and is
        // read back as the sound effect to watch.
        AudioSource effect = Add<SimpleMute>("speaker", m => m.gameObject.AddComponent<AudioSource>()).audiosource;
        panel.OnClickMuteAudio();
        // This first Heard call drops earlier output, so the empty result below shows that click2
        // printed nothing while effects were muted.
        Heard();
        AudioManager.Instance.GetPlayByName("click2");
        Assert.Equal("", Heard());
        // The close mark on the audio button shows exactly while effects are muted.
        Assert.True(effect.mute && Shown("SystemPanel/audioBg/close"));
        panel.OnClickMuteAudio();
        Assert.False(effect.mute || Shown("SystemPanel/audioBg/close"));
        // Music is the AudioSource on the AudioManager itself and mutes separately from effects.
        var music = AudioManager.Instance.GetComponent<AudioSource>();
        panel.OnClickMuteMusic();
        Assert.True(music.mute && Shown("SystemPanel/musicBg/close"));
        panel.OnClickMuteMusic();
        Assert.False(music.mute || Shown("SystemPanel/musicBg/close"));
    }

    [Fact]
    public void ResetMakesTheGameAnewAndKeepsTheHintCount()
    {
        Get<StartPanel>("StartPanel").StartNewGame();
        // Picking up 1016 gives Reset an item that must be gone afterwards.
        Knapsack.Instance.GetItemByID(1016);
        GameObject old = Find("Game");
        // The hint count is set before Reset and read after a restart, so it has to survive both.
        GameManager.Instance.tipsCount = 3;
        Get<SystemPanel>("SystemPanel").Reset();
        // The old Game must no longer exist, yet StartNewGame below finds a Game/s1 again, so
        // Reset puts a new one in its place.
        Assert.True(old == null);
        Assert.Equal(0, PlayerPrefs.GetInt("hasSave"));
        Assert.False(Knapsack.Instance.FindItemById(1016));
        Assert.True(Shown("StartPanel") && Shown("StartPanel/NewGame"));
        // One frame runs first so the new objects receive Start before the game is started.
        Engine.Frame();
        Get<StartPanel>("StartPanel").StartNewGame();
        Assert.True(Shown("Game/s1"));
        Restart();
        Assert.Equal(3, GameManager.Instance.tipsCount);
    }

    [Fact]
    public void ShopAsksForARewardedVideo()
    {
        // The shop opens from both the system menu and the start panel; HideAll in between closes
        // it so the second check is not left over from the first.
        Get<SystemPanel>("SystemPanel").ShowShop();
        Assert.True(Shown("ShopPanel"));
        UIManager.Instance.HideAll();
        Get<StartPanel>("StartPanel").ShowShop();
        Assert.True(Shown("ShopPanel"));
        // The ads button asks the ad stub for a rewarded video, which only prints a line that
        // Heard picks up.
        Get<ShopPanel>("ShopPanel").OnAdsBtnClick();
        Assert.Contains("rewarded video asked for", Heard());
    }

    [Fact]
    public void RoomsShowOneAtATimeAndJ0LeadsToS2()
    {
        ScenesManager.Instance.ChangeScene("s2");
        // ChangeSceneNoMask switches at once, so s0 shows without running a frame and s2 is
        // hidden.
        ScenesManager.Instance.ChangeSceneNoMask("s0");
        Assert.True(Shown("Game/s0"));
        Assert.False(Shown("Game/s2"));
        // Closing and reopening the game scene hides and shows the current room without changing
        // which room it is.
        ScenesManager.Instance.CloseGameScene();
        Assert.False(Shown("Game/s0"));
        ScenesManager.Instance.OpenGameScene();
        Assert.True(Shown("Game/s0"));
        ScenesManager.Instance.ChangeScene("s1");
        // Activating j0 in s1 starts its sequence; 2.1 s, 63 frames, is enough to turn the handle
        // to -60 degrees, play the door sound and move to s2.
        Find("Game/s1/j0").SetActive(true);
        Engine.Run(2.1f);
        Assert.Equal(-60, Find("Game/s1/j0/handle").transform.rotation.eulerAngles.z);
        Assert.Contains("开门", Heard());
        Assert.True(Shown("Game/s2"));
        Assert.False(Shown("Game/s1"));
    }

    [Fact]
    public void KnapsackShowsBrowsesSelectsAndSavesItems()
    {
        // Of two items picked up, the later, 1016, is the one shown, with its ring sprite and
        // localized name.
        Knapsack.Instance.GetItemByID(1015);
        Knapsack.Instance.GetItemByID(1016);
        Assert.Equal("ring", CurrentItem().GetComponent<Image>().sprite.name);
        Assert.Equal("戒指", Get<Text>("Knapsack/NameText").text);
        // After 2.5 s, 75 frames, the name label has hidden itself.
        Engine.Run(2.5f);
        Assert.False(Shown("Knapsack/NameText"));
        // The bottom button steps back to 1015 and the top button forward to 1016 again.
        Knapsack.Instance.OnClickBottomButton();
        Assert.Equal(1015, CurrentItem().id);
        Knapsack.Instance.OnClickTopButton();
        Assert.Equal(1016, CurrentItem().id);
        // EquipItem toggles: the first call makes 1016 usable, the second takes it off.
        Knapsack.Instance.EquipItem();
        Assert.True(Knapsack.Instance.UserItem(1016));
        Knapsack.Instance.EquipItem();
        Assert.False(Knapsack.Instance.UserItem(1016));
        // After a restart both items come back from the save.
        Restart();
        Assert.True(Knapsack.Instance.FindItemById(1015) && Knapsack.Instance.FindItemById(1016));
        // Pressing K leaves the saved item list in place in a normal build but empties it in a
        // development build.
        Engine.Press(KeyCode.K);
        Assert.NotEqual("", PlayerPrefs.GetString("Itemlist"));
        Engine.DevelopmentBuild = true;
        Engine.Press(KeyCode.K);
        Assert.Equal("", PlayerPrefs.GetString("Itemlist"));
    }

    [Fact]
    public void SimpleTriggerOpensWithTheRightItemOnly()
    {
        // Obj with active: true starts the object shown; otherwise it starts hidden, as open does.
        GameObject open = Obj("open"), close = Obj("close", active: true);
        // The box wants item 1016, gives 1015 when opened, uses 1016 up, and speaks ZM4 on success
        // or ZM5 on failure.
        Add<SimpleTrigger>("box", t =>
        {
            t.ID = 1016;
            t.Clip = Clip("开锁");
            t.mistkeClip = Clip("错误");
            t.toOpen = new[] { open };
            t.toClose = new[] { close };
            t.needToDestroyItem = true;
            t.IdGet = 1015;
            t.openDialogKey = "ZM4";
            t.falseDialogKey = "ZM5";
        });
        // Clicked with nothing equipped, it plays the mistake clip, shows the ZM5 line and stays
        // shut.
        Click("box");
        Assert.Contains("错误", Heard());
        Assert.Equal("天花板塌下来了！", DialogText);
        Assert.False(open.activeSelf);
        Equip(1016);
        Click("box");
        Assert.True(open.activeSelf && !close.activeSelf);
        Assert.Contains("开锁", Heard());
        Assert.False(Knapsack.Instance.FindItemById(1016));
        Assert.True(Knapsack.Instance.FindItemById(1015));
        Assert.Equal(ZM4, DialogText);
        // The open state is saved under Trigger, the object's name and the item ID, here
        // Triggerbox1016.
        Assert.Equal(1, PlayerPrefs.GetInt("Triggerbox1016"));
    }

    [Fact]
    public void HandleGivesItsItemAndOpensAfterShrinking()
    {
        Sprite[] sprites = { new Sprite(), new Sprite() };
        GameObject open = Obj("open");
        var handle = Add<HandleTrigger>("handle", t =>
        {
            t.ID = 1016;
            t.spriteArray = sprites;
            t.key = "ZM4";
            t.clickClip = Clip("咔");
            t.Clip = Clip("拧");
            t.toOpen = new[] { open };
            // The image starts on the first sprite; a first click without the item turns it to the
            // second sprite and shows the ZM4 line.
            t.GetComponent<Image>().sprite = sprites[0];
        });
        // A frame runs first so the handle has had Start before it is clicked.
        Engine.Frame();
        Click("handle");
        Assert.Same(sprites[1], handle.GetComponent<Image>().sprite);
        Assert.Equal(ZM4, DialogText);
        Equip(1016);
        // With 1016 equipped the handle gives 1015 at once but opens only after shrinking: 0.6 s,
        // 18 frames, later the open object shows and the scale is back to 1.
        Click("handle");
        Assert.True(Knapsack.Instance.FindItemById(1015));
        Assert.False(open.activeSelf);
        Engine.Run(0.6f);
        Assert.True(open.activeSelf);
        Assert.Equal(1, handle.transform.localScale.x);
        // Saved as Trigger plus handle plus 1016.
        Assert.Equal(1, PlayerPrefs.GetInt("Triggerhandle1016"));
    }

    [Fact]
    public void ThirdFlushBringsTheRingUpUnlessItIsHeld()
    {
        GameObject ring = null;
        // The ring sits under a shown ringmask child of the toilet and starts hidden, one unit
        // below.
        var toilet = Add<ClosestoolTrigger>("toilet", t => ring = Obj("ring", Obj("ringmask", t.transform, true).transform));
        ring.transform.localPosition = new Vector3(0, -1, 0);
        Engine.Frame();
        // One flush is two clicks followed by 3.1 s, 93 frames, of waiting.
        void Flush(int times)
        {
            for (int i = 0; i < times; i++)
            {
                Click("toilet");
                Click("toilet");
                Engine.Run(3.1f);
            }
        }
        Flush(2);
        // Turning the toilet off and on starts the count anew: the two flushes before are lost,
        // and the ring comes up on the third flush after.
        toilet.gameObject.SetActive(false);
        toilet.gameObject.SetActive(true);
        Flush(2);
        Assert.False(ring.activeSelf);
        Flush(1);
        Assert.True(ring.activeSelf);
        // The ring rises to local y 0.
        Assert.Equal(0, ring.transform.localPosition.y);
        ring.SetActive(false);
        toilet.gameObject.SetActive(false);
        toilet.gameObject.SetActive(true);
        // Holding the ring's item 1016 keeps it from coming up even on a third flush.
        Knapsack.Instance.GetItemByID(1016);
        Flush(3);
        Assert.False(ring.activeSelf);
    }

    [Fact]
    public void PoolOpensOnceOnTheFirstClickAndStaysOpen()
    {
        GameObject open = Obj("open");
        Add<PoolTrigger>("pool", t =>{ t.Clip = Clip("水"); t.toOpen = new[] { open }; });
        Click("pool");
        Click("pool");
        Assert.True(open.activeSelf);
        // Two clicks, but the water clip is heard once: only the first click does anything.
        Assert.Single(Heard().Split('\n'), line => line == "♪ 水");
        // After a restart a new pool opens its targets from its saved state as soon as it is
        // added, with no click.
        Restart();
        open = Obj("open");
        Add<PoolTrigger>("pool", t => t.toOpen = new[] { open });
        Assert.True(open.activeSelf);
    }

    [Fact]
    public void LastDoorOpensTheWayOfTheItemUsed()
    {
        GameObject[] Door()
        {
            GameObject[] ways = { Obj("way0"), Obj("way1"), Obj("way2") };
            Add<LastDoor>("door", t =>{ t.idArray = new[] { 1015, 1016, 1017 }; t.toOpen = ways; t.Clip = Clip("开门"); });
            return ways;
        }
        GameObject[] opened = Door();
        // Equipping 1016, the second ID, opens only the second way.
        Equip(1016);
        Click("door");
        Assert.True(opened[1].activeSelf);
        Assert.False(opened[0].activeSelf || opened[2].activeSelf);
        // The saved value is the index plus one, so index 1 is stored as 2 and an unsaved key,
        // read as 0, is told apart.
        Assert.Equal(2, PlayerPrefs.GetInt("Triggerdoor0"));
        Restart();
        Assert.True(Door()[1].activeSelf);
    }

    [Fact]
    public void NewspaperOpensOnceAllFourPiecesAreUsed()
    {
        // The saved string holds one digit per piece, 1 where it is placed: 1100 means pieces 0
        // and 1 are already in.
        PlayerPrefs.SetString("Triggerpaper0", "1100");
        GameObject[] pictures = Enumerable.Range(0, 4).Select(i => Obj("piece" + i)).ToArray();
        GameObject open = Obj("open");
        var paper = Add<NewspaperTrigger>("paper", t =>
        {
            t.idArray = new[] { 1, 2, 1015, 1016 };
            t.pictureArray = pictures;
            t.toOpen = new[] { open };
            t.Clip = Clip("纸");
        });
        // On load the pieces show from that string: piece 1 shown, piece 2 not.
        Assert.True(pictures[1].activeSelf && !pictures[2].activeSelf);
        // Using 1015, the third ID, sets the third digit to give 1110; the paper stays undraggable
        // and closed.
        Equip(1015);
        Click("paper");
        Assert.Equal("1110", PlayerPrefs.GetString("Triggerpaper0"));
        Assert.True(paper.GetComponent<SimpleDrag>() == null && !open.activeSelf);
        // The last piece, 1016, completes 1111: the paper gains a SimpleDrag, opens, and an
        // interstitial ad is asked for.
        Equip(1016);
        Click("paper");
        Assert.Equal("1111", PlayerPrefs.GetString("Triggerpaper0"));
        Assert.True(paper.GetComponent<SimpleDrag>() != null && open.activeSelf);
        Assert.Contains("interstitial", Heard());
    }

    [Fact]
    public void LineGameOpensWhenEverySegmentIsDrawnAndClearsAMiss()
    {
        GameObject open = Obj("open");
        // The line prefab is a shown child of a prefabs object with a LineRenderer; lineItem and
        // oldline both point at it.
        GameObject line = Obj("line", Obj("prefabs").transform, true);
        line.AddComponent<LineRenderer>();
        var game = Add<LineGame>("lines", t =>
        {
            t.lineItem = line;
            t.oldline = line;
            t.Clip = Clip("成功");
            t.toOpen = new[] { open };
            // Three points named 1 to 3 are children of the game, and linePointList holds the
            // segments 1 to 2 and 2 to 3 that must be drawn.
            t.pointArray = Enumerable.Range(1, 3).Select(i => Obj(i.ToString(), t.transform, true).transform).ToArray();
            t.linePointList.AddRange(new[] { new Vector2(1, 2), new Vector2(2, 3) });
        });
        foreach (var point in game.pointArray)
            point.localPosition = new Vector3(int.Parse(point.gameObject.name) * 2, 0, 89);
        Engine.Frame();
        // The child count is taken after the first frame, to check that a wrong line leaves no
        // drawn lines behind.
        int children = game.transform.childCount;
        // Holds the button over the given points, one frame each, then releases it and waits 0.6
        // s, 18 frames.
        void Trace(params int[] points)
        {
            Input.mouseHeld = true;
            foreach (var point in points)
            {
                Input.mousePosition = new Vector3(point * 2, 0, 0);
                Engine.Frame();
            }
            Input.mouseHeld = false;
            Engine.Run(0.6f);
        }
        // 1 to 3 is not a segment, so nothing opens and what was drawn is cleared.
        Trace(1, 3);
        Assert.False(open.activeSelf);
        Assert.Equal(children, game.transform.childCount);
        // 1 to 2 alone is only part of the figure and does not open.
        Trace(1, 2);
        Assert.False(open.activeSelf);
        // Tracing 1, 2, 3 draws both segments and opens.
        Trace(1, 2, 3);
        Assert.True(open.activeSelf);
    }

    [Fact]
    public void LettersBoxOpensOnTheTargetWord()
    {
        Text[] letters = Enumerable.Range(0, 4).Select(i => Obj("letter" + i, active: true).AddComponent<Text>()).ToArray();
        GameObject open = Obj("open"), close = Obj("close", active: true);
        var box = Add<LettersBox>("letters", t =>
        {
            t.textList = letters;
            // Each of the four letters cycles through A and B; BBBB is the only target word.
            t.strArray = new[] { "AB", "AB", "AB", "AB" };
            t.targetStrArray = new[] { "BBBB" };
            t.openArray = new[] { open };
            t.close = close;
            t.clickClip = Clip("嗒");
            t.openClip = Clip("开");
        });
        Engine.Frame();
        // Two clicks on letter 0 leave it showing A, so the letters cycle back round.
        box.OnClick(0);
        box.OnClick(0);
        Assert.Equal("A", letters[0].text);
        // One click on each letter then spells BBBB; the box opens within 1.1 s, 33 frames.
        for (int i = 0; i < 4; i++)
            box.OnClick(i);
        Engine.Run(1.1f);
        Assert.True(open.activeSelf && !close.activeSelf);
    }

    [Fact]
    public void MirrorStepsThenScaresThenSpeaks()
    {
        var mirror = Add<Mirror>("mirror", t =>
        {
            t.mirrorArray = Enumerable.Range(0, 4).Select(i => Obj("face" + i, t.transform)).ToArray();
            t.clip = Clip("惊");
            t.mirrorclip = Clip("镜");
            t.key = "ZM4";
        });
        GameObject[] faces = mirror.mirrorArray;
        // The first two clicks step the faces forward to face 2; the third hides face 1.
        Click("mirror");
        Click("mirror");
        Assert.True(faces[2].activeSelf);
        Click("mirror");
        Assert.False(faces[1].activeSelf);
        // 1.6 s later face 3 replaces face 2, and 2.5 s after that face 0 returns.
        Engine.Run(1.6f);
        Assert.True(faces[3].activeSelf && !faces[2].activeSelf);
        Engine.Run(2.5f);
        Assert.True(faces[0].activeSelf && !faces[3].activeSelf);
        // After the scare one click says nothing; the next speaks ZM4.
        Click("mirror");
        Assert.Null(DialogText);
        Click("mirror");
        Assert.Equal(ZM4, DialogText);
    }

    [Fact]
    public void ViewsToggleOrOpen()
    {
        GameObject open = Obj("open"), close = Obj("close", active: true), once = Obj("once"), single = Obj("single");
        // SimpleScenry swaps its Open and Close sets on each click, but with isOnce a second click
        // leaves it open.
        Add<SimpleScenry>("toggle", t =>{ t.Open = new[] { open }; t.Close = new[] { close }; });
        Add<SimpleScenry>("onceView", t =>{ t.Open = new[] { once }; t.isOnce = true; });
        Add<SimpleScenrySingle>("singleView", t => t.Open = new[] { single });
        Click("toggle");
        Assert.True(open.activeSelf && !close.activeSelf);
        Click("toggle");
        Assert.True(!open.activeSelf && close.activeSelf);
        Click("onceView");
        Click("onceView");
        Assert.True(once.activeSelf);
        // SimpleScenrySingle opens again even after its object was hidden from outside.
        Click("singleView");
        single.SetActive(false);
        Click("singleView");
        Assert.True(single.activeSelf);
    }

    [Fact]
    public void DragKeepsTheGrabOffset()
    {
        var drag = Add<SimpleDrag>("drag");
        drag.transform.position = new Vector3(5, 5, 0);
        // The grab offset is position minus pointer, (5,5) minus (4,4) = (1,1), so dropping at
        // (10,10) places the object at (11,11).
        Engine.Drag(drag.gameObject, new Vector3(4, 4, 0), new Vector3(10, 10, 0));
        Assert.Equal(new Vector3(11, 11, 0), drag.transform.position);
    }

    [Fact]
    public void SimpleSaveRemembersWhichObjectsShowAtQuit()
    {
        GameObject[] Saved()
        {
            GameObject[] objects = { Obj("shown", active: true), Obj("hidden") };
            Add<SimpleSave>("saver", t =>{ t.goArray = objects; t.saveIdString = "room"; });
            return objects;
        }
        GameObject[] before = Saved();
        // The shown states are swapped, and the restarted copies under the same save ID come back
        // swapped.
        before[0].SetActive(false);
        before[1].SetActive(true);
        Restart();
        GameObject[] after = Saved();
        Assert.True(!after[0].activeSelf && after[1].activeSelf);
    }

    [Fact]
    public void ShadowScaresOnceThenNeverAgain()
    {
        GameObject Shadow()
        {
            // One frame after being added the shadow shows and plays its clip; 2 s later it has
            // hidden itself.
            var shadow = Add<BaseBlackShadow>("shadow", t =>{ t.showLengthTime = 1; t.clip = Clip("黑影"); });
            Engine.Frame();
            return shadow.gameObject;
        }
        GameObject first = Shadow();
        Assert.Contains("黑影", Heard());
        Engine.Run(2);
        Assert.False(first.activeSelf);
        // After a restart the shadow stays hidden and silent: it scares only once across runs.
        Restart();
        Assert.False(Shadow().activeSelf);
        Assert.DoesNotContain("黑影", Heard());
    }

    [Fact]
    public void IceCubeResetsItsSpriteAndRotateSelfTurns()
    {
        var foot = new Sprite();
        var ice = Add<IceCube>("ice", t => t.foot = foot);
        ice.image.sprite = new Sprite();
        // Disabling the ice cube puts its foot sprite back.
        ice.gameObject.SetActive(false);
        Assert.Same(foot, ice.image.sprite);
        // RotateSelf at speed 90 turns 90 degrees about z in one second of 30 frames; the check
        // allows three decimal places.
        var turning = Add<RotateSelf>("turning", t => t.speed = 90);
        Engine.Run(1);
        Assert.Equal(90, turning.transform.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void DialogShowsTheLineAndFadesOrStays()
    {
        // A line shown by key is gone after 3.5 s, 105 frames; the colour overload tints the text,
        // and the DontHide form stays until Hide.
        Dialog.Instance.ShowDialogByKey("ZM4");
        Assert.Equal(ZM4, DialogText);
        Engine.Run(3.5f);
        Assert.Null(DialogText);
        Dialog.Instance.ShowDialogByKey("ZM4", Color.green);
        Assert.Equal(Color.green, Get<Text>("Dialog").color);
        Engine.Run(3.5f);
        Dialog.Instance.ShowDialogByKeyDontHide("ZM4");
        Engine.Run(3.5f);
        Assert.Equal(ZM4, DialogText);
        Dialog.Instance.Hide();
        Assert.Null(DialogText);
    }

    [Fact]
    public void EndAnimationShowsThreePicturesAndEndsOnStart()
    {
        UIManager.Instance.HideAll();
        EndAnimation.Instance.ShowEndAnimation();
        // The ending starts on end0 and within 8.5 s plays its heartbeat and scare sounds, asks
        // for an interstitial and stops on end2 with the start panel open to clicks.
        Assert.Equal("end0", Get<Image>("EndAnimation").sprite.name);
        Engine.Run(8.5f);
        string heard = Heard();
        Assert.Contains("心跳", heard);
        Assert.Contains("惊悚音效", heard);
        Assert.Contains("interstitial", heard);
        Assert.Equal("end2", Get<Image>("EndAnimation").sprite.name);
        Assert.True(Shown("StartPanel") && !Shown("EndAnimation") && InputOpen);
    }

    [Fact]
    public void EndAnimation1PassesThroughJ2AndS0AndEndsOnStart()
    {
        // The ceiling scene blocks input and shows its line; after 3.1 s room j2-1 shows with ZM4,
        // and 6 s more lead to s0 with the start panel and input open again.
        EndAnimation1.Instance.ShowEndAnimation1();
        Assert.True(Shown("EndAnimation1/ceiling") && !InputOpen);
        Assert.Equal("天花板塌下来了！", DialogText);
        Engine.Run(3.1f);
        Assert.True(Shown("Game/j2-1") && !Shown("EndAnimation1/ceiling"));
        Assert.Equal(ZM4, DialogText);
        Engine.Run(6);
        Assert.True(Shown("Game/s0") && Shown("StartPanel") && InputOpen);
        Assert.Contains("interstitial", Heard());
    }

    [Fact]
    public void EndAnimation2OnZTurnsTheMusicOffAndBack()
    {
        var music = AudioManager.Instance.GetComponent<AudioSource>();
        UIManager.Instance.HideAll();
        // Z, pressed with every panel hidden, starts this ending: music muted behind a black
        // screen that blocks input, and 4 s later the knife2 picture, music back and the start
        // panel open.
        Engine.Press(KeyCode.Z);
        Assert.True(music.mute && Shown("EndAnimation2/black") && !InputOpen);
        Engine.Run(4);
        Assert.Equal("knife2", Get<Image>("EndAnimation2/kniftlight").sprite.name);
        Assert.False(music.mute || Shown("EndAnimation2/black"));
        Assert.True(Shown("StartPanel") && InputOpen);
        Assert.Contains("interstitial", Heard());
    }

    [Fact]
    public void LocalizationReadsEachLanguageAndSetsItsFont()
    {
        var localization = LocalizationManager.Instance;
        var text = Get<Text>("Dialog");
        Assert.Equal(ZM4, localization.GetValue("ZM4"));
        // Changing languageType changes both the column GetValue reads and the font SetFont picks.
        localization.languageType = LanguageType.English;
        Assert.Equal("...Where am I?", localization.GetValue("ZM4"));
        localization.SetFont(text);
        Assert.Equal("Arial", text.font.name);
        localization.languageType = LanguageType.Japanese;
        Assert.Equal("指輪", localization.GetValue("Item1016"));
    }

    [Fact]
    public void OpeningOrLoadingATriggerSetsTheHint()
    {
        // Opening a trigger with tipsID 7 moves the hint to 7; after a restart the saved trigger
        // sets it again as it loads, with no click or clip.
        Add<SimpleTrigger>("box", t =>{ t.ID = 1016; t.tipsID = 7; t.Clip = Clip("开锁"); });
        Equip(1016);
        Click("box");
        Assert.Equal(7, TipsManager.Instance.curTipsId);
        Restart();
        Add<SimpleTrigger>("box", t =>{ t.ID = 1016; t.tipsID = 7; });
        Assert.Equal(7, TipsManager.Instance.curTipsId);
    }

    [Fact]
    public void UsingUpAnItemShowsTheNextRoundAndSavesTheRest()
    {
        // Items 1016, 1015, 1016 are picked up, so two copies of 1016 are held.
        foreach (var id in new[] { 1016, 1015, 1016 })
            Knapsack.Instance.GetItemByID(id);
        Knapsack.Instance.EquipItem();
        // Using up the equipped 1016 works; the other copy is still current, and the save lists
        // 1016,1015, with a trailing comma.
        Assert.True(Knapsack.Instance.UserAndDestory(1016));
        Assert.Equal(1016, CurrentItem().id);
        Assert.Equal("1016,1015,", PlayerPrefs.GetString("Itemlist"));
        // The next use fails even though a 1016 is still held.
        Assert.False(Knapsack.Instance.UserAndDestory(1016));
        // The top button then moves on to 1015.
        Knapsack.Instance.OnClickTopButton();
        Assert.Equal(1015, CurrentItem().id);
    }

    [Fact]
    public void BlackMaskIsBlockOnlyOnceBlackSinceTheLastShowAndHide()
    {
        // The mask reports blocking only once it has gone black: not right after ShowAndHide, yes
        // after 0.6 s, and not again once a new ShowAndHide starts.
        BlackMask.Instance.ShowAndHide();
        Assert.False(BlackMask.Instance.IsBlock());
        Engine.Run(0.6f);
        Assert.True(BlackMask.Instance.IsBlock());
        BlackMask.Instance.ShowAndHide();
        Assert.False(BlackMask.Instance.IsBlock());
    }
}
