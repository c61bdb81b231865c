/*
 * Builds one driving level in code and links the game's scripts to each other and to their UI and
 * car objects, keeping those the example reads or drives in read-only fields. The GameObject
 * constructor wakes each script as soon as its object is made. So every Awake and OnEnable here
 * runs before the fields assigned to that script further down are set, and those assignments are
 * all in place before Start. All the private helpers go through Child, which makes an object as a
 * root and only then parents it. Objects made through Hidden end inactive, and GameObject.Find
 * does not see them.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// The host's part: one level's objects as its scene holds them, created through the Unity stand-in.
/// Creating it loads the level and wakes its scripts, as Unity does; the first Engine.Frame starts them.
/// </summary>
public class Level
{
    public readonly GooglePlugin googlePlugin;
    public readonly IAPPlugin iapPlugin;
    public readonly GooglePlayCenterWrapper gameServices;
    public readonly CanvasScript canvas;
    public readonly GameObject hud, car, carBody, rightTurn;
    public readonly CarController carController;
    public readonly Renderer brakeLight;
    public readonly distancecal distance;
    public readonly TimerCounter timer;
    public readonly VehicleGUI speedometer;
    public readonly CarButtonFunctions buttons;

    public Level(int levelIndex)
    {
        // Runs before any object is made, so every object below is added to Engine's scene list
        // after this call.
        Application.LoadLevel(levelIndex);

        // The plugins wake first: the Canvas hands the billing plugin its own name.
        googlePlugin = new GameObject("GooglePlugin", typeof(GooglePlugin)).GetComponent<GooglePlugin>();
        iapPlugin = new GameObject("IAPPlugin", typeof(IAPPlugin)).GetComponent<IAPPlugin>();
        // Six SKUs, filled in the same order as the six purchase types on the next statement, so
        // an SKU and its type share an index: four consumables, one non-consumable and a last
        // entry of type None.
        iapPlugin.skuList.AddRange(new[] { "gu.sbrsr.sbrsr_1", "gu.sbrsr.sbrsr_2", "gu.sbrsr.sbrsr_3", "gu.sbrsr.sbrsr_4", "gu.sbrsr.removeads", "android.test.purchased" });
        iapPlugin.purchaseType.AddRange(new[] { IAPPlugin.PurchaseTypeEnum.Consumable, IAPPlugin.PurchaseTypeEnum.Consumable,
            IAPPlugin.PurchaseTypeEnum.Consumable, IAPPlugin.PurchaseTypeEnum.Consumable, IAPPlugin.PurchaseTypeEnum.NonConsumable,
            IAPPlugin.PurchaseTypeEnum.None });
        gameServices = new GameObject("GooglePlayCenter", typeof(GooglePlayCenterWrapper)).GetComponent<GooglePlayCenterWrapper>();

        GameObject canvasObject = new GameObject("Canvas", typeof(RectTransform), typeof(CanvasScript));
        canvas = canvasObject.GetComponent<CanvasScript>();
        // These pop-ups carry no scripts, so switching them off here fires no OnDisable.
        canvas.levelCompetedPopUp = Hidden(canvasObject, "LevelCompletedPopUp");
        canvas.levelFailedPopUp = Hidden(canvasObject, "LevelFailedPopUp");
        canvas.levelPausedPopUp = Hidden(canvasObject, "LevelPausedPopUp");
        canvas.ExitPopUp = Hidden(canvasObject, "ExitPopUp");
        canvas.Loading = Hidden(canvasObject, "Loading");
        canvas.PopUpSound = Add<AudioSource>(canvasObject, "PopUpSound");
        canvas.ClickSound = Add<AudioSource>(canvasObject, "ClickSound");
        canvas.LevelPauseSound = Add<AudioSource>(canvasObject, "LevelPauseSound");
        canvas.LevelCompleteSound = Add<AudioSource>(canvasObject, "LevelCompleteSound");
        canvas.LevelFailedSound = Add<AudioSource>(canvasObject, "LevelFailedSound");
        canvas.GameplaySound = Add<AudioSource>(canvasObject, "GameplaySound");
        // Marked as playing before the first frame, so any Start that checks isPlaying already
        // sees the music on.
        canvas.GameplaySound.Play();
        canvas.GPM = new GameObject("GPM");
        canvas.Carss = new GameObject("Carss");

        // The tag is set after the constructor woke CarController and userplayerhealth, so their
        // Awake would read Untagged; their Start sees Player.
        car = new GameObject("Car", typeof(Collider), typeof(CarController), typeof(userplayerhealth));
        car.tag = "Player";
        carController = car.GetComponent<CarController>();
        carBody = Child(car, "Body", typeof(Collider));
        carBody.tag = "MyCar";
        // BrakeLight's car is set after its Awake. brakeLight keeps the Renderer whose enabled
        // flag Program prints.
        BrakeLight brake = Child(car, "BrakeLight", typeof(Renderer), typeof(BrakeLight)).GetComponent<BrakeLight>();
        brake.car = carController;
        brakeLight = brake.GetComponent<Renderer>();

        // Four scripts share the HUD object. PointsPopUp's Awake stores this instance in
        // PointsPopUp.Instance the moment the HUD exists.
        hud = Child(canvasObject, "HUD", typeof(RectTransform), typeof(distancecal), typeof(VehicleGUI), typeof(PointsPopUp), typeof(CarButtonFunctions));
        canvas.ObjectsToBeHideAndShow = new[] { hud };
        car.GetComponent<userplayerhealth>().health = new[] { Add<Image>(hud, "Heart1").gameObject, Add<Image>(hud, "Heart2").gameObject, Add<Image>(hud, "Heart3").gameObject };
        distance = hud.GetComponent<distancecal>();
        distance.GooglePlugin = googlePlugin.gameObject;
        distance.dist = Add<Text>(hud, "Distance");
        distance.points = Add<Text>(hud, "Points");
        timer = Child(hud, "Timer", typeof(RectTransform), typeof(Text), typeof(TimerCounter)).GetComponent<TimerCounter>();
        speedometer = hud.GetComponent<VehicleGUI>();
        // This returns the object's own transform: the constructor adds a single RectTransform as
        // the transform and skips that type in its list, so GetComponent finds that one.
        speedometer.needle = Add<RectTransform>(hud, "Needle");
        speedometer.speedText = Add<Text>(hud, "Speed");
        // Text is not a MonoBehaviour, so creating this pop-up and hiding it runs no script. It
        // stays inactive until ShowPoints turns it on.
        hud.GetComponent<PointsPopUp>().PopUp = Hidden(hud, "PointsPopUp", typeof(Text));

        buttons = hud.GetComponent<CarButtonFunctions>();
        // Every public Sprite or Material field gets a new object named after the field, so a
        // printed or compared sprite or material shows which field it came from. Fields of other
        // types are set by the lines below.
        foreach (FieldInfo field in typeof(CarButtonFunctions).GetFields())
        {
            if (field.FieldType == typeof(Sprite)) field.SetValue(buttons, new Sprite { name = field.Name });
            if (field.FieldType == typeof(Material)) field.SetValue(buttons, new Material { name = field.Name });
        }
        // One button object fills both SeatBeltBtn and seatBeltBtn, and it is the only button that
        // gets an Animation.
        buttons.SeatBeltBtn = buttons.seatBeltBtn = NewButton(hud, "SeatBeltButton", typeof(Animation));
        buttons.LightBtn = NewButton(hud, "LightButton");
        buttons.WarningButton = NewButton(hud, "WarningButton");
        buttons.LeftIndicatorBtn = NewButton(hud, "LeftIndicatorButton");
        buttons.RightIndicatorBtn = NewButton(hud, "RightIndicatorButton");
        buttons.RainSnowButton = NewButton(hud, "RainSnowButton");
        buttons.SkyboxButton = NewButton(hud, "SkyboxButton");
        // Root objects: Day stays active, while Evening, Night, Rain and Snow start inactive and
        // stay hidden from GameObject.Find until activated.
        buttons.SkyBoxCamera = new GameObject("SkyBoxCamera", typeof(Skybox));
        buttons.Day = new GameObject("Day");
        buttons.Evening = Hidden(null, "Evening");
        buttons.Night = Hidden(null, "Night");
        buttons.Rain = Hidden(null, "Rain");
        buttons.Snow = Hidden(null, "Snow");

        rightTurn = new GameObject("RightTurn", typeof(Collider), typeof(RightTurn));
    }

    /// <summary>
    /// The object is created as an active root and parented afterwards, so its scripts wake even
    /// under an inactive parent. A null parent leaves it at the root.
    /// </summary>
    static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject child = new GameObject(name, components);
        if (parent != null) child.transform.SetParent(parent.transform);
        return child;
    }

    static T Add<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name, typeof(RectTransform), typeof(T)).GetComponent<T>();
    }

    /// <summary>
    /// The object is made active and then switched off, so a script on it would get Awake and
    /// OnEnable followed by OnDisable.
    /// </summary>
    static GameObject Hidden(GameObject parent, string name, params Type[] components)
    {
        GameObject hidden = Child(parent, name, components);
        hidden.SetActive(false);
        return hidden;
    }

    /// <summary>
    /// The extra types are added after the button exists; the button is active, so their scripts
    /// wake at once.
    /// </summary>
    static GameObject NewButton(GameObject parent, string name, params Type[] more)
    {
        GameObject button = Child(parent, name, typeof(RectTransform), typeof(Image), typeof(Button));
        foreach (Type type in more) button.AddComponent(type);
        return button;
    }
}
