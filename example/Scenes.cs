// The example host's scenes: "Scenes/Garage" and "Scenes/City" as the scene files hold them, built
// from the game's own components with their inspector values set and their listeners wired. No art:
// every object is a named placeholder.
using System;
using AdManagement;
using AdManagement.StartApp;
using EVP;
using LordeTra.Unity.MinimapSystem;
using uGUIColorPicker;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects of one scene each time Build is called; the host calls it from
/// PlayerLoop.SceneBuilder on every scene load. The paints, wheel materials and wheel textures are
/// made once in the constructor and handed to every later build, so a change the game makes to one
/// of them carries over into the next load of either scene.
/// </summary>
public class Scenes
{
    /// <summary>
    /// Sizes every per-car array here, so CarPrices, StartColors and the material arrays need at
    /// least this many entries, as each is read with a car index from 0 to CarCount - 1.
    /// </summary>
    public const int CarCount = 3;
    /// <summary>
    /// The number of variants in each part slot; it sizes both the part objects made by Car and the
    /// status flags made by Status.
    /// </summary>
    public const int VariantCount = 2;
    /// <summary>
    /// Garage and City hand bumbers[0] to bumbers[5] to Front, Rear, Side, Spoiler, Roof and Mask
    /// by position, so this order must match theirs.
    /// </summary>
    public static readonly string[] Slots = { "FrontBumber", "RearBumber", "SideBumber", "Spoiler", "Roof", "Mask" };
    public static readonly float[] CarPrices = { 0f, 3000f, 50000f };
    /// <summary>
    /// Its length also sets how many wheel textures there are and how many flags S_Wheel holds,
    /// three in each case.
    /// </summary>
    public static readonly float[] WheelPrices = { 0f, 800f, 1600f };
    /// <summary>
    /// Its length sets how many levels City builds: two here, RedLevel1 and RedLevel2, with the
    /// yellow and white ones alongside.
    /// </summary>
    public static readonly float[] RedLevelTimes = { 20f, 15f };
    public static readonly Vector3[] RedPositions = { new Vector3(100f, 0f, 0f), new Vector3(100f, 0f, 60f) };
    public static readonly Vector3[] YellowPositions = { new Vector3(0f, 0f, 100f), new Vector3(60f, 0f, 100f) };
    public static readonly Vector3[] WhitePositions = { new Vector3(-100f, 0f, 0f), new Vector3(-100f, 0f, 60f) };
    public static readonly Color[] StartColors = { new Color(1f, 0f, 0f), new Color(0f, 0f, 1f), new Color(1f, 1f, 1f) };

    // The project's assets, shared by both scenes for the whole run.
    private readonly Material[] paints = new Material[CarCount];
    /// <summary>
    /// These arrays, like the static ones above, are handed over by reference rather than copied,
    /// so every scene built in the run holds the same instances.
    /// </summary>
    private readonly Material[] wheels = new Material[CarCount];
    private readonly Texture[] wheelTextures = new Texture[WheelPrices.Length];

    public Scenes()
    {
        for (int i = 0; i < CarCount; i++)
        {
            // Each car's paint starts in its StartColors entry; car 0 starts red.
            paints[i] = new Material { name = "Car" + i + "Paint", color = StartColors[i] };
            wheels[i] = new Material { name = "Car" + i + "Wheel" };
        }
        for (int i = 0; i < wheelTextures.Length; i++)
        {
            wheelTextures[i] = new Texture { name = "Wheel" + i };
        }
    }

    /// <summary>
    /// Variant 0 of every slot is free; the others cost more on the dearer cars.
    /// </summary>
    public static float PartPrice(int car, int variant)
    {
        // Variant 0 always costs 0. For example, car 2 and variant 1 give 1 * 500 * 3 = 1500,
        // while car 0 and variant 1 give 500.
        return variant * 500f * (car + 1);
    }

    /// <summary>
    /// The two checks are separate, and a name that matches neither builds nothing, which leaves
    /// the scene empty.
    /// </summary>
    public void Build(string sceneName)
    {
        if (sceneName == "Scenes/Garage")
        {
            Garage();
        }
        if (sceneName == "Scenes/City")
        {
            City();
        }
    }

    private void Garage()
    {
        MoneyControl money = Add<MoneyControl>("MoneyControl");
        // Each scene gets its own MoneyControl with its own text.
        money.MoneyText = Add<Text>("MoneyText");

        CarSelect carSelect = Add<CarSelect>("CarSelect");
        carSelect.CarBuyPanel = Make("CarBuyPanel", null, false);
        carSelect.PartBuyPanel = Make("PartBuyPanel", null, false);
        carSelect.SelectedPartPrice = Add<Text>("SelectedPartPrice");
        carSelect.SelectedCarPrice = Add<Text>("SelectedCarPrice");
        carSelect.ColorBuy = Make("ColorBuy", null, false);
        carSelect.WheelTexture = wheelTextures;
        // carSelect gets the shared static arrays themselves, so a write through carSelect changes
        // WheelPrices for the rest of the run.
        carSelect.WheelPrice = WheelPrices;
        carSelect.Cars = new CarModified[CarCount];
        // This is sized here and filled one entry per car in the loop below.
        carSelect.CarsStorageSet = new CarModifiedStorageContainer { StorageSet = new CarModifiedStorage[CarCount] };
        for (int i = 0; i < CarCount; i++)
        {
            // Gives the price lambda its own copy of the car index, because a C# for loop has a
            // single variable for all of its iterations.
            int index = i;
            GameObject[][] parts;
            GameObject car = Car(i, out parts);
            // Keeps the shape of parts: bumbers[slot][n] wraps the part object and carries
            // PartPrice(index, n).
            CarBumber[][] bumbers = Variants(parts, (part, n) => new CarBumber { Bumber = part, Price = PartPrice(index, n) });
            carSelect.Cars[i] = new CarModified
            {
                Car = car, Price = CarPrices[i], WheelMaterial = wheels[i], ColorMaterial = paints[i],
                Front_Bumber = bumbers[0], Rear_Bumber = bumbers[1], Side_Bumber = bumbers[2], Spoiler = bumbers[3], Roof = bumbers[4], Mask = bumbers[5]
            };
            // Each status holds one flag per variant, and all of them start false because new bool
            // arrays default to false.
            carSelect.CarsStorageSet.StorageSet[i] = new CarModifiedStorage
            {
                F_Bumber = Status(VariantCount), R_Bumber = Status(VariantCount), S_Bumber = Status(VariantCount), S_Spoiler = Status(VariantCount),
                S_Roof = Status(VariantCount), S_Mask = Status(VariantCount), S_Wheel = Status(WheelPrices.Length)
            };
        }

        ButtonsController buttons = Add<ButtonsController>("ButtonsController");
        buttons.GarageMainButtons = Make("GarageMainButtons");
        // The panels start inactive, and only GarageMainButtons, MainMenuPanel and LeftRightPanel
        // start active.
        buttons.FrontBumberPanel = Make("FrontBumberPanel", null, false);
        buttons.RearBumberPanel = Make("RearBumberPanel", null, false);
        buttons.SideBumberPanel = Make("SideBumberPanel", null, false);
        buttons.SpoilerPanel = Make("SpoilerPanel", null, false);
        buttons.RoofPanel = Make("RoofPanel", null, false);
        buttons.MaskPanel = Make("MaskPanel", null, false);
        buttons.WheelPanel = Make("WheelPanel", null, false);
        buttons.MainMenuPanel = Make("MainMenuPanel");
        buttons.ColorPanel = Make("ColorPanel", null, false);
        // The picker and its closer are children of ColorPanel, so they stay inactive in the
        // hierarchy until the panel is activated.
        Add<ColorPicker>("ColorPicker", buttons.ColorPanel.transform);
        Add<RenkPaneliKapanmali>("ColorPanelCloser", buttons.ColorPanel.transform);
        buttons.LeftRightPanel = Make("LeftRightPanel");

        MenuCameraControl cameraControl = Add<MenuCameraControl>("MenuCameraControl");
        cameraControl.Cam = Make("MenuCamera");
        // The camera control's target is the CarSelect object's transform, not one of the cars.
        cameraControl.Target = carSelect.transform;
        Add<ParcaIsimKaydet>("ParcaIsimKaydet");

        TriggerAnimatorState trigger = Add<TriggerAnimatorState>("GarageAnimator");
        // The Animator sits on the same object as the trigger that drives it.
        trigger._Animator = trigger.gameObject.AddComponent<Animator>();
        // Messages starts inactive, so MessagePanel and everything under it are inactive in the
        // hierarchy even though MessagePanel is itself active.
        PanelManager panels = Add<PanelManager>("Messages", null, false);
        Panel messagePanel = Add<Panel>("MessagePanel", panels.transform);
        Panel infoPanel = Add<Panel>("InfoPanel", panels.transform, false);
        foreach (Panel panel in new[] { messagePanel, infoPanel })
        {
            // The name is read once for each panel, so the listeners fire "MessagePanelOpen",
            // "InfoPanelClose" and so on.
            string panelName = panel.gameObject.name;
            panel.OnOpen = new UnityEngine.Events.UnityEvent();
            panel.OnOpen.AddListener(() => trigger.Trigger(panelName + "Open"));
            panel.OnClose = new UnityEngine.Events.UnityEvent();
            panel.OnClose.AddListener(() => trigger.Trigger(panelName + "Close"));
        }
        // MessagePanel is set as the active panel even though its parent, Messages, is still
        // inactive.
        panels.ActivePanel = messagePanel;
        ShowErrorMessage errorMessage = Add<ShowErrorMessage>("ShowErrorMessage");
        errorMessage._PanelManager = panels;
        // The message text is a child of MessagePanel, so it is shown only when that panel is.
        errorMessage._Text = Add<Text>("MessageText", messagePanel.transform);

        SceneButtons();

        Add<AdManager>("AdManager");
        RewardVideoWatch rewardVideo = Add<RewardVideoWatch>("RewardVideoWatch");
        rewardVideo.RewardVideoWatchedListeners = new RewardVideoWatch.RewardVideoWatchedEvent();
        // A watched reward video reaches this scene's MoneyControl through this one listener.
        rewardVideo.RewardVideoWatchedListeners.AddListener(money.Event_RewardVideoWatched);
        OdulluReklamZamani rewardTime = Add<OdulluReklamZamani>("OdulluReklamZamani");
        rewardTime.TextSaniyesi = Add<Text>("RewardCountdown");
        rewardTime.ReklamButonunuGor = Make("RewardButton");
        Add<StartAppBackPlugin>("StartAppBackPlugin");
        Add<InternetTesti>("InternetTesti");
        Add<SocialAccountManager>("SocialAccountManager");
    }

    private void City()
    {
        SelectedCarLoad carLoad = Add<SelectedCarLoad>("SelectedCarLoad");
        // City keeps its own car objects, without prices and without CarSelect.
        carLoad.Cars = new CarModifiedLoad[CarCount];
        BrakeLights brakeLights = Add<BrakeLights>("BrakeLights");
        brakeLights._SelectedCarLoad = carLoad;
        brakeLights.Lights = new GameObject[CarCount];
        for (int i = 0; i < CarCount; i++)
        {
            GameObject[][] parts;
            GameObject car = Car(i, out parts);
            // The part variants here carry only their objects, with no price.
            CarBumberLoad[][] bumbers = Variants(parts, (part, n) => new CarBumberLoad { Bumber = part });
            carLoad.Cars[i] = new CarModifiedLoad
            {
                Car = car, Front_Bumber = bumbers[0], Rear_Bumber = bumbers[1], Side_Bumber = bumbers[2], Spoiler = bumbers[3], Roof = bumbers[4], Mask = bumbers[5]
            };
            // The brake light is a child of the car, made inactive, and stored at the same index
            // as the car.
            brakeLights.Lights[i] = Make(car.name + "BrakeLight", car.transform, false);
            car.AddComponent<Collider>();
            // Every car gets a Collider, a Rigidbody and a LevelControl. Host.Player takes the
            // first enabled LevelControl on an active object in creation order, so which car the
            // host drives depends on which car objects are active at the time.
            car.AddComponent<LevelControl>()._Rigidbody = car.AddComponent<Rigidbody>();
        }
        carLoad.CarLoadListeners = new CarLoadEvent();
        MinimapTargetSetter minimap = Add<MinimapTargetSetter>("MinimapTargetSetter");
        minimap._MinimapUI = Add<MinimapUI>("Minimap");
        // A car load reaches the minimap only through this listener.
        carLoad.CarLoadListeners.AddListener(minimap.SetTarget);
        Add<VehicleManager>("VehicleManager");

        // MapResources is made with new rather than Add, so no GameObject is built for it.
        MapResources map = new MapResources { name = "MapResources", Level = new LevelMods[RedLevelTimes.Length] };
        for (int i = 0; i < map.Level.Length; i++)
        {
            map.Level[i] = new LevelMods { RedLevel = LevelPrefab("RedLevel" + (i + 1)), YellowLevel = LevelPrefab("YellowLevel" + (i + 1)), WhiteLevel = LevelPrefab("WhiteLevel" + (i + 1)) };
        }
        // The map holds the shared static position arrays themselves, two positions for each
        // color.
        map.RedMissionsAreaPositions = RedPositions;
        map.YellowMissionsAreaPositions = YellowPositions;
        map.WhiteMissionsAreaPositions = WhitePositions;
        map.RedMissionAreaPrefab = MissionAreaPrefab("Red");
        map.YellowMissionAreaPrefab = MissionAreaPrefab("Yellow");
        map.WhiteMissionAreaPrefab = MissionAreaPrefab("White");

        Levels levels = Add<Levels>("Levels");
        levels._MapResources = map;
        // City builds its own AdManager, separate from the Garage's.
        levels._Admanager = Add<AdManager>("AdManager");
        // This holds two entries, the same count as map.Level here.
        levels.Ucretler = new[]
        {
            new LevelUcretleri { WhiteLevelUcreti = 300f, YellowLevelUcreti = 500f, RedLevelUcreti = 800f },
            new LevelUcretleri { WhiteLevelUcreti = 400f, YellowLevelUcreti = 700f, RedLevelUcreti = 1000f }
        };
        levels.LevelStartButton = Make("LevelStartButton", null, false);
        levels.LevelComplatePanel = Make("LevelComplatePanel", null, false);
        levels.OdulText = Add<Text>("OdulText");
        levels.TimeIcon = Make("TimeIcon", null, false);
        levels.CrashIcon = Make("CrashIcon", null, false);

        TimeControl timeControl = Add<TimeControl>("TimeControl");
        timeControl.TimeBar = Make("TimeBar", null, false);
        // The same array as RedLevelTimes, shared and not copied.
        timeControl.RedLevelTime = RedLevelTimes;
        LevelBars bars = Add<LevelBars>("LevelBars");
        bars.RedLevelBar = Make("RedLevelBar");
        bars.YellowLevelBar = Make("YellowLevelBar");
        bars.WhiteLevelBar = Make("WhiteLevelBar");
        bars.RedLevelText = Add<Text>("RedLevelText");
        bars.YellowLevelText = Add<Text>("YellowLevelText");
        bars.WhiteLevelText = Add<Text>("WhiteLevelText");

        // Each scene builds a new MoneyControl, so any state it keeps in fields does not carry
        // across a scene load.
        Add<MoneyControl>("MoneyControl").MoneyText = Add<Text>("MoneyText");
        SceneButtons();
        Add<SocialAccountManager>("SocialAccountManager");
        GameObject obstacle = Add<Engel>("Obstacle").gameObject;
        // The host's touch, stay and leave commands find these objects by the names Obstacle and
        // TrafficCar, and the tags are set here because the game's scripts may check them.
        obstacle.tag = "Engel";
        obstacle.AddComponent<Collider>();
        GameObject trafficCar = Make("TrafficCar");
        trafficCar.tag = "TrafficCar";
        trafficCar.AddComponent<Collider>();
    }

    /// <summary>
    /// What both scenes hold: the scene loader with its loading screen, and the main buttons with
    /// the ad panel and the no-ad warning.
    /// </summary>
    private static void SceneButtons()
    {
        // Loading starts inactive.
        Add<SceneLoad>("SceneLoad").Loading = Make("Loading", null, false);
        MainButtons mainButtons = Add<MainButtons>("MainButtons");
        mainButtons.ReklamPaneli = Make("ReklamPaneli", null, false);
        mainButtons.ReklamYokUyari = Make("ReklamYokUyari", null, false);
    }

    /// <summary>
    /// A car body: its root and every variant of every part slot, named like "Car1Spoiler0".
    /// </summary>
    private static GameObject Car(int index, out GameObject[][] parts)
    {
        // The root is named like "Car1". Its six slots with two variants each give twelve child
        // objects per car, stored as parts[slot][n].
        GameObject car = Make("Car" + index);
        parts = new GameObject[Slots.Length][];
        for (int slot = 0; slot < Slots.Length; slot++)
        {
            parts[slot] = new GameObject[VariantCount];
            for (int n = 0; n < VariantCount; n++)
            {
                parts[slot][n] = Make(car.name + Slots[slot] + n, car.transform);
            }
        }
        return car;
    }

    /// <summary>
    /// Builds a jagged array with the same shape as parts, calling variant once for each part
    /// together with its variant index n.
    /// </summary>
    private static T[][] Variants<T>(GameObject[][] parts, Func<GameObject, int, T> variant)
    {
        T[][] slots = new T[parts.Length][];
        for (int slot = 0; slot < parts.Length; slot++)
        {
            slots[slot] = new T[parts[slot].Length];
            for (int n = 0; n < parts[slot].Length; n++)
            {
                slots[slot][n] = variant(parts[slot][n], n);
            }
        }
        return slots;
    }

    private static CarItemStatus Status(int variants)
    {
        // All flags start false.
        return new CarItemStatus { PartStatus = new bool[variants] };
    }

    /// <summary>
    /// A level prefab: its two parking points, "B_Finish" and "F_Finish".
    /// </summary>
    private static GameObject LevelPrefab(string name)
    {
        // The level object is a root object; its two parking points are its children, each with
        // its Place set to its own name, a ParkingPoint tag and a Collider.
        GameObject level = Make(name);
        foreach (string place in new[] { "B_Finish", "F_Finish" })
        {
            ParkingPoint point = Add<ParkingPoint>(place, level.transform);
            point.Place = place;
            point.gameObject.tag = "ParkingPoint";
            point.gameObject.AddComponent<Collider>();
        }
        // This is handed over only after its children are in place.
        PlayerLoop.MakeAsset(level);
        return level;
    }

    private static GameObject MissionAreaPrefab(string color)
    {
        // The mission area is a root object named like "RedMissionArea", and its Color holds the
        // same word.
        MissionArea area = Add<MissionArea>(color + "MissionArea");
        area.Color = color;
        area.gameObject.tag = "MissionArea";
        area.gameObject.AddComponent<Collider>();
        PlayerLoop.MakeAsset(area.gameObject);
        return area.gameObject;
    }

    /// <summary>
    /// SetActive runs while the object holds only its Transform and has no children, so building
    /// through Make never calls OnEnable or OnDisable on a behaviour.
    /// </summary>
    private static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent);
        gameObject.SetActive(active);
        return gameObject;
    }

    private static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
    {
        // The component is added after SetActive, so an object made inactive still gets its
        // component, but the component gets no OnEnable or OnDisable call from this step.
        return Make(name, parent, active).AddComponent<T>();
    }
}
