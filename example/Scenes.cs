// The engine's part of the start: what the scene files and prefabs would hold. It builds the
// objects, wires their fields and registers the prefabs; the game's own classes do the rest.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The phone, the store's catalogue and the prefabs; scenes are built as the game loads them.
    /// </summary>
    public static void Setup()
    {
        // Android is the default platform; Program may replace it afterwards from a platform
        // argument, and on Android Model.IgnoreGooglePlayServicesLogin returns false.
        Application.platform = RuntimePlatform.Android;
        // With these prices IAP.SetSavingPercent works out (1.99 + 1.99 - 2.99) * 100 / 3.98 =
        // 24.87…, shown as 25. Chapter 1 needs no product, as Model.IsChapterEnabled always allows
        // it.
        Store.AddProduct(IAP.GetChapterProductID(2), 1.99m);
        Store.AddProduct(IAP.GetChapterProductID(3), 1.99m);
        Store.AddProduct(IAP.PRODUCT_VIP, 2.99m);

        // Each prefab root is built inactive by Root and registered under the given path.
        Engine.MakePrefab(Root("credits_menu", typeof(Animator), typeof(CreditsMenu)), "prefabs/credits_menu");
        Engine.MakePrefab(Root("shop_menu", typeof(Animator), typeof(ShopMenu)), "prefabs/shop_menu");
        Engine.MakePrefab(Root("cross_promo_start", typeof(Animator), typeof(CrossPromoScreen)), "prefabs/cross_promo_start");
        Engine.MakePrefab(Root("cross_promo_end", typeof(Animator), typeof(CrossPromoScreen)), "prefabs/cross_promo_end");
        GameObject settings = Root("settings_menu", typeof(Animator), typeof(SettingsMenu));
        // The checkboxes are wired before MakePrefab, so the registered settings object already
        // holds them.
        settings.GetComponent<SettingsMenu>().chkMusic = Checkbox("chk_music", settings);
        settings.GetComponent<SettingsMenu>().chkSFX = Checkbox("chk_sfx", settings);
        Engine.MakePrefab(settings, "prefabs/settings_menu");

        // From here on each scene is built by Build, which takes the scene's name.
        Engine.sceneBuilder = Build;
    }

    static void Build(string _scene)
    {
        // Every scene, whichever branch follows, gets this camera and an EventSystem.
        GameObject camera = Root("camera", typeof(ScrollingCamera));
        camera.GetComponent<ScrollingCamera>().leftBounds = Child("camera_left", camera).transform;
        camera.GetComponent<ScrollingCamera>().rightBounds = Child("camera_right", camera).transform;
        // Only the right bound is moved, to x = 10; the left bound keeps the position its object
        // was created with.
        camera.GetComponent<ScrollingCamera>().rightBounds.position = new Vector3(10f, 0f);
        // The camera is activated only after its bounds are wired, as Root intends.
        camera.SetActive(true);
        Root("EventSystem", typeof(EventSystem)).SetActive(true);

        // Any name other than mainmenu, such as c1a1_start, gets the game objects.
        if (_scene == "mainmenu")
        {
            BuildMainMenu();
        }
        else
        {
            BuildGame();
        }
    }

    static void BuildMainMenu()
    {
        // The canvas stays inactive while the Mainmenu fields are set and is activated last, so
        // its children are not active in the hierarchy until then.
        GameObject canvas = Root("canvas", typeof(Canvas));
        Mainmenu menu = Child("menu", canvas, typeof(Mainmenu)).GetComponent<Mainmenu>();
        GameObject main = Child("mainmenu", canvas, typeof(Animator), typeof(AnimatedObject));
        GameObject chapters = Child("chapters", canvas, typeof(Animator), typeof(AnimatedObject));
        menu.m_mainmenuAnimator = main.GetComponent<Animator>();
        menu.m_chapterAnimator = chapters.GetComponent<Animator>();
        menu.m_canvas = canvas.GetComponent<Canvas>();
        menu.m_limitedCanvas = (RectTransform)Child("limited_canvas", canvas).transform;

        // These four are kept as GameObjects, while the act and chapter shop buttons below are
        // given as Button components.
        menu.m_btnContinue = Child("btn_continue", main, typeof(Button));
        menu.m_btnShop = Child("btn_shop", main, typeof(Button));
        menu.m_btnVIP = Child("btn_vip", main, typeof(Button));
        menu.m_btnAchievements = Child("btn_achievements", main, typeof(Button));
        // The saving text hangs under the VIP button; IAP.SetSavingPercent fills its number
        // through LocalizedText.SetNumbers.
        menu.m_txtVIPSaving = Child("txt_vip_saving", menu.m_btnVIP, typeof(Text), typeof(LocalizedText)).GetComponent<LocalizedText>();
        menu.m_txtVIPSaving.key = "ID_VIP_SAVING";

        ChapterScroll scroll = Child("chapter_scroll", chapters, typeof(ChapterScroll)).GetComponent<ChapterScroll>();
        // Three thumbnails, as ChapterScroll has three chapters; UpdateThumbnailSprites walks
        // thumbnails and reads thumbnailSprites at the same index, so the two arrays must be
        // equally long.
        scroll.thumbnails = new Image[3];
        scroll.thumbnailSprites = new Sprite[3];
        for (int i = 0; i < 3; i++)
        {
            scroll.thumbnails[i] = Child("thumbnail_" + (i + 1), scroll.gameObject, typeof(Image)).GetComponent<Image>();
            scroll.thumbnailSprites[i] = new Sprite { name = "chapter_" + (i + 1) };
        }
        // Shown in place of a chapter's sprite when Model.IsChapterEnabled is false for it, e.g.
        // chapter 2 with neither its purchase nor VIP.
        scroll.lockedSprite = new Sprite { name = "chapter_locked" };
        menu.m_chapterScroll = scroll;
        menu.m_txtChapter = Child("txt_chapter", chapters, typeof(Text)).GetComponent<Text>();
        menu.m_btnAct1 = Child("btn_act1", chapters, typeof(Button)).GetComponent<Button>();
        menu.m_btnAct2 = Child("btn_act2", chapters, typeof(Button)).GetComponent<Button>();
        menu.m_btnAct3 = Child("btn_act3", chapters, typeof(Button)).GetComponent<Button>();
        menu.m_btnChapterShop = Child("btn_chapter_shop", chapters, typeof(Button)).GetComponent<Button>();
        menu.m_txtChapterLocked = Child("txt_chapter_locked", chapters, typeof(Text)).GetComponent<Text>();
        canvas.SetActive(true);
    }

    static void BuildGame()
    {
        // Registered as a prefab without a path, it stays inactive; the hint system gets it
        // through hintButtonPrefab.
        GameObject hintButton = Root("hint_button", typeof(Button), typeof(GameButton));
        hintButton.GetComponent<GameButton>().icon = Child("icon", hintButton, typeof(Image)).GetComponent<Image>();
        Engine.MakePrefab(hintButton);

        GameObject hints = Root("hint_system", typeof(Animator), typeof(HintSystem));
        HintSystem hintSystem = hints.GetComponent<HintSystem>();
        hintSystem.hintButtonPrefab = hintButton;
        hintSystem.hintButtonContainer = Child("hint_buttons", hints).transform;
        hintSystem.hintWindow = Child("hint_window", hints);
        hintSystem.hintImage = Child("hint_image", hintSystem.hintWindow, typeof(Image)).GetComponent<Image>();
        hintSystem.hintIcons = new List<Sprite>();
        // Nine icons, named hint_icon_0 to hint_icon_8.
        for (int i = 0; i < 9; i++)
        {
            hintSystem.hintIcons.Add(new Sprite { name = "hint_icon_" + i });
        }
        hintSystem.hintUnavailableIcon = new Sprite { name = "hint_unavailable" };
        hints.SetActive(true);

        GameObject hintMenu = Root("hint_menu", typeof(Animator), typeof(HintMenu));
        hintMenu.GetComponent<HintMenu>().btnPointsOfInterest = Child("btn_points_of_interest", hintMenu, typeof(Button)).GetComponent<Button>();
        hintMenu.GetComponent<HintMenu>().txtPointsOfInterest = Child("txt_points_of_interest", hintMenu, typeof(Text)).GetComponent<Text>();
        hintMenu.GetComponent<HintMenu>().txtPointsOfInterest.text = "POINTS OF INTEREST";
        // Initialize runs while the hint menu is still inactive, whereas the dialogue box and the
        // fade below are activated before theirs.
        hintMenu.GetComponent<HintMenu>().Initialize(() => Engine.Print("callback: hint menu closed"));
        hintMenu.SetActive(true);

        GameObject dialogue = Root("dialogue_box", typeof(Animator), typeof(CinematicDialogueBox));
        CinematicDialogueBox box = dialogue.GetComponent<CinematicDialogueBox>();
        box.txtName = Child("txt_name", dialogue, typeof(Text)).GetComponent<Text>();
        box.txtDialogue = Child("txt_dialogue", dialogue, typeof(Text)).GetComponent<Text>();
        dialogue.SetActive(true);
        box.Initiailize(() => Engine.Print("callback: dialogue complete"));
        // Shows two lines under one speaker name, in white.
        box.Show(new List<string> { "Hello there.", "Mind the step." }, "Fred", Color.white);

        GameObject fade = Root("fade", typeof(Animator), typeof(Fade));
        fade.SetActive(true);
        // The first callback is for fade in and the second for fade out, as their printed text
        // says.
        fade.GetComponent<Fade>().Initialize(() => Engine.Print("callback: fade in complete"), () => Engine.Print("callback: fade out complete"));

        GameObject zoom = Root("zoom", typeof(Animator), typeof(SpriteMask), typeof(ZoomScene));
        zoom.GetComponent<ZoomScene>().backgroundCollider = Child("zoom_background", zoom, typeof(ColliderClick)).GetComponent<ColliderClick>();
        zoom.SetActive(true);

        GameObject collider = Root("collider", typeof(ColliderClick));
        ColliderClick click = collider.GetComponent<ColliderClick>();
        // Each callback prints a line naming itself, so the output shows which ColliderClick
        // callback fired; onClickIndexCallback prints the index it receives.
        click.index = 7;
        click.onClickIndexCallback = (int _index) => Engine.Print("callback: click " + _index);
        click.onEnterCallback = () => Engine.Print("callback: enter");
        click.onReenterCallback = () => Engine.Print("callback: re-enter");
        click.onOutCallback = () => Engine.Print("callback: out");
        collider.SetActive(true);

        Root("clue", typeof(Animator), typeof(CluePopup)).SetActive(true);

        GameObject popup = Root("popup", typeof(Animator), typeof(GenericPopup));
        GenericPopup genericPopup = popup.GetComponent<GenericPopup>();
        genericPopup.txtDescription = Child("txt_description", popup, typeof(Text)).GetComponent<Text>();
        genericPopup.txtButton = Child("txt_button", popup, typeof(Text)).GetComponent<Text>();
        popup.SetActive(true);
        // Initialize takes a confirm callback, a close callback and the description text.
        genericPopup.Initialize(() => Engine.Print("callback: popup confirmed"), () => Engine.Print("callback: popup closed"), "A generic pop-up.");

        Root("kidsroom", typeof(CinematicKidsroom)).SetActive(true);
        GameObject huntShot = Root("hunt_shot", typeof(Animator), typeof(CinematicHuntShot));
        huntShot.SetActive(true);
        huntShot.GetComponent<CinematicHuntShot>().Initialize(() => Engine.Print("callback: hunt shot complete"));
    }

    /// <summary>
    /// An inactive root, so its fields are wired before Awake, as a scene file would.
    /// </summary>
    public static GameObject Root(string _name, params System.Type[] _components)
    {
        GameObject gameObject = new GameObject(_name);
        // Deactivating before Add means the components are added to an inactive object; the caller
        // wires them and then calls SetActive(true), as Build does for the camera.
        gameObject.SetActive(false);
        Add(gameObject, _components);
        return gameObject;
    }

    public static GameObject Child(string _name, GameObject _parent, params System.Type[] _components)
    {
        // Unlike Root, a child is not deactivated itself; under an inactive root it becomes active
        // in the hierarchy only when the root is activated.
        GameObject gameObject = new GameObject(_name);
        // Parenting comes before Add, so the components are added already under their parent.
        gameObject.transform.SetParent(_parent.transform);
        Add(gameObject, _components);
        return gameObject;
    }

    static void Add(GameObject _gameObject, System.Type[] _components)
    {
        foreach (System.Type type in _components)
        {
            // Each Type becomes a closed AddComponent<T> call through reflection, made in the
            // order listed, e.g. Animator before the behaviour beside it.
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(_gameObject, null);
        }
    }

    static GameCheckbox Checkbox(string _name, GameObject _parent)
    {
        // An Image is added beside the GameCheckbox; the sprites are named from the checkbox, e.g.
        // chk_music_on and chk_music_off.
        GameCheckbox checkbox = Child(_name, _parent, typeof(Image), typeof(GameCheckbox)).GetComponent<GameCheckbox>();
        checkbox.spriteOn = new Sprite { name = _name + "_on" };
        checkbox.spriteOff = new Sprite { name = _name + "_off" };
        return checkbox;
    }
}
