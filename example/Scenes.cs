/*
 * The engine's part of the game: the four scenes and the prefabs, built as the editor would lay
 * them out, with every object that a script looks up and every public field wired. Textures are
 * blank placeholders with names.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const int LevelCount = 30;

    public static void Register()
    {
        Engine.RegisterScene("Splash", Splash);
        Engine.RegisterScene("ChooseBus", ChooseBus);
        Engine.RegisterScene("Loading", Loading);
        Engine.RegisterScene("PlayArea", PlayArea);
        foreach (string name in new[] { "Male_1", "Male_2", "Male_3", "Female_1", "Female_2" })
        {
            GameObject passenger = Make(name, null, "Pass_Char");
            passenger.AddComponent<Char_Walk>().speed = 2;
            passenger.AddComponent<Animation>();
            passenger.AddComponent<Collider>().radius = 0.5f;
            Engine.RegisterPrefab(passenger);
        }
        GameObject sad = Make("Sad");
        sad.AddComponent<Sad>();
        sad.AddComponent<Animation>();
        Engine.RegisterPrefab(sad);
        Engine.RegisterPrefab(Make("Collide"));
    }

    static GameObject Make(string name, Transform parent = null, string tag = "Untagged", Vector3 at = default(Vector3))
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.transform.localPosition = at;
        return go;
    }

    static T Add<T>(string name, Transform parent, string tag = "Untagged") where T : Component, new()
    {
        return Make(name, parent, tag).AddComponent<T>();
    }

    static RawImage Image(string name, Transform parent, Texture texture = null)
    {
        var image = Add<RawImage>(name, parent);
        image.texture = texture ?? new Texture(name);
        return image;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Canvas Panel(string name, Transform parent = null)
    {
        var canvas = Add<Canvas>(name, parent);
        canvas.gameObject.AddComponent<RectTransform>().sizeDelta = new Vector2(1280, 720);
        return canvas;
    }

    /// <summary>Wires the button's onClick, as the inspector does, to that method of the script.</summary>
    static void Wire(Behaviour button, MonoBehaviour target, string method)
    {
        OnClick wired = button.gameObject.AddComponent<OnClick>();
        wired.target = target;
        wired.method = method;
    }

    /// <summary>A button's onClick: the method of the script that a press calls.</summary>
    public class OnClick : Component
    {
        public MonoBehaviour target;
        public string method;
    }

    static Texture[] Textures(params string[] names)
    {
        return System.Array.ConvertAll(names, n => new Texture(n));
    }

    static void Splash()
    {
        GameObject sound = Make("forSound");
        BGSound bg = sound.AddComponent<BGSound>();
        bg.BG = sound.AddComponent<AudioSource>();
        bg.PlayAreaBG = sound.AddComponent<AudioSource>();
        bg.Horn = sound.AddComponent<AudioSource>();
        bg.BT = sound.AddComponent<AudioSource>();
        bg.CP = sound.AddComponent<AudioSource>();
        bg.Star = sound.AddComponent<AudioSource>();
        bg.Coin = sound.AddComponent<AudioSource>();
        sound.AddComponent<AudioListener>();
        Make("Add").AddComponent<GoogleMobileAdsDemoScript>();

        Canvas menu = Panel("Menu");
        Splash splash = menu.gameObject.AddComponent<Splash>();
        splash.SettingT = Textures("setting_closed", "setting_open");
        splash.SettingImg = Image("SettingImg", menu.transform, splash.SettingT[0]);
        splash.SettingAnim = splash.SettingImg.gameObject.AddComponent<Animation>();
        splash.Sound = Panel("Sound");
        splash.music_mid = Image("music_mid", splash.Sound.transform);
        splash.music_on = Image("music_on", splash.Sound.transform);
        splash.music_off = Image("music_off", splash.Sound.transform);
        splash.sound_mid = Image("sound_mid", splash.Sound.transform);
        splash.sound_on = Image("sound_on", splash.Sound.transform);
        splash.sound_off = Image("sound_off", splash.Sound.transform);
        splash.Controller = Panel("Controller");
        splash.Controllers = new[] { "Steering", "Tilt", "Buttons", "Joystick" }
            .Select(n => Image(n, splash.Controller.transform)).ToArray();
    }

    static void ChooseBus()
    {
        Canvas ui = Panel("ChooseBusUI");
        ChooseBus shop = ui.gameObject.AddComponent<ChooseBus>();
        shop.car = new[] { Make("Bus1"), Make("Bus2"), Make("Bus3") };
        shop.TotalReward = Label("TotalReward", ui.transform);
        shop.FreeCoin = Add<Button>("FreeCoin", ui.transform);
        Wire(shop.FreeCoin, shop, "FreeCoinClick");
        shop.LockAlert = Panel("LockAlert");
        shop.BuyMoney = Label("BuyMoney", shop.LockAlert.transform);
        shop.BuyMoneyforBus = new[] { 250, 500 };
    }

    static void Loading()
    {
        Canvas ui = Panel("LoadingUI");
        Loading loading = ui.gameObject.AddComponent<Loading>();
        loading.LevelSCR = Add<Image>("LevelSCR", ui.transform);
        loading.LevelSCR.fillAmount = 0;
    }

    static void PlayArea()
    {
        GameObject camera = Make("MainCamera", null, "Untagged", new Vector3(0, 5, -10));
        PlayArea play = camera.AddComponent<PlayArea>();
        CarCamera follow = camera.AddComponent<CarCamera>();
        GameOver over = camera.AddComponent<GameOver>();
        follow.height = 3;
        follow.speed = 0.1f;

        Canvas hud = Panel("PlayAreaMenu");
        play.PlayAreaMenu = hud;
        play.Timer = Label("Timer", hud.transform);
        play.Speed = Label("Speed", hud.transform, "0");
        play.Smily = Label("Smily", hud.transform);
        play.Dollar = Label("Dollar", hud.transform);
        play.Steering = Image("Steering", hud.transform);
        play.LeftArrow = Image("LeftArrow", hud.transform);
        play.RightArrow = Image("RightArrow", hud.transform);
        play.JoysTick = Image("JoysTick", hud.transform).gameObject;
        play.Acceleration = Image("Acceleration", hud.transform);
        play.Brake = Image("Brake", hud.transform);
        play.HornT = Textures("horn", "horn_pressed");
        play.HornImg = Image("HornImg", hud.transform, play.HornT[0]);
        play.GearKnob = Image("GearKnob", hud.transform);
        play.LeftLightT = Textures("left_light_off", "left_light_on");
        play.LeftLightImg = Image("LeftLightImg", hud.transform, play.LeftLightT[0]);
        play.RightLightT = Textures("right_light_off", "right_light_on");
        play.RightLightImg = Image("RightLightImg", hud.transform, play.RightLightT[0]);
        play.DoorT = Textures("door_open", "door_close");
        play.DoorImg = Image("DoorImg", hud.transform, play.DoorT[0]);
        Wire(play.DoorImg, play, "DoorClick");
        foreach (string tag in new[] { "DollarUI", "DollarUI_1", "SmilyUI", "SmilyUI_1" })
        {
            Add<Animation>(tag, hud.transform, tag);
        }
        Header header = Image("Header", hud.transform).gameObject.AddComponent<Header>();
        header.gameObject.AddComponent<RectTransform>();
        header.parentsize = hud.GetComponent<RectTransform>();
        header.realwidth = 1032;
        header.realheight = 80;

        Canvas levels = Panel("SelectLevel");
        play.SelectLevel = levels;
        play.Panel = Add<Animation>("Panel", levels.transform);
        play.Left = Add<Button>("Left", levels.transform);
        play.Right = Add<Button>("Right", levels.transform);
        Wire(play.Left, play, "Previous");
        Wire(play.Right, play, "Next");
        play.StarSetImg = Textures("stars0", "stars1", "stars2", "stars3");
        play.LockImg = new RawImage[LevelCount];
        play.StarImg = new RawImage[LevelCount];
        play.Reward = new Text[LevelCount];
        for (int i = 0; i < LevelCount; i++)
        {
            Transform button = Make("Level" + (i + 1) + "Button", play.Panel.transform).transform;
            play.LockImg[i] = Image("Lock" + (i + 1), button, new Texture("lock"));
            play.StarImg[i] = Image("Stars" + (i + 1), button, play.StarSetImg[0]);
            play.Reward[i] = Label("Reward" + (i + 1), button, "0");
        }

        play.LevelFailed = Panel("LevelFailed");
        Add<Animation>("FailedPopup", play.LevelFailed.transform);
        play.LevelCompleted = over.levelcompleted = Panel("LevelCompleted");
        Add<Animation>("CompletedPopup", play.LevelCompleted.transform);
        over.Reward = Label("CompletedReward", play.LevelCompleted.transform, "0");
        over.starsT = Textures("star1", "star2", "star3");
        over.stars = Image("CompletedStars", play.LevelCompleted.transform, new Texture("star0"));
        play.Pause = Panel("Pause");
        play.InstructionAlert = Panel("InstructionAlert");
        string[] instructions =
        {
            "Park here and open the door to take the passengers",
            "The passengers are getting on",
            "Door closed: drive on to the next point",
            "Each crash costs 5 coins",
            "Park here and open the door to drop the passengers",
            "Take the passengers to their stops in time",
        };
        play.Instructions = new GameObject[instructions.Length];
        for (int i = 0; i < instructions.Length; i++)
        {
            play.Instructions[i] = Label("I" + i, play.InstructionAlert.transform, instructions[i]).gameObject;
        }

        play.LevelCheckPoints = Make("LevelCheckPoints").transform;
        play.BusPos = new Vector3[LevelCount];
        play.BusRot = new Vector3[LevelCount];
        play.TimeForLevelCompletion = new int[LevelCount];
        for (int i = 0; i < LevelCount; i++)
        {
            Vector3 start = new Vector3(100 * (i + 1), 0, 0);
            play.BusPos[i] = start;
            play.TimeForLevelCompletion[i] = 90 + 5 * i;
            Transform level = Make("Level" + (i + 1), play.LevelCheckPoints, "Untagged", start).transform;

            Transform take = Make("TakePassenger", level, "Untagged", new Vector3(0, 0, 40)).transform;
            Make("Ground", take, "ParkPlace").AddComponent<Collider>().radius = 4;
            for (int c = 1; c <= 5; c++)
            {
                Make("CharPoint" + c, take, "CharPoint" + c, new Vector3(7, 0, 2 * c - 6));
            }

            Collider check = Make("CheckPoint", level, "CheckPoint", new Vector3(0, 0, 80)).AddComponent<Collider>();
            check.radius = 3;
            check.isTrigger = true;

            Transform drop = Make("DropPassenger", level, "Untagged", new Vector3(0, 0, 120)).transform;
            Make("Ground", drop, "DropPassenger").AddComponent<Collider>().radius = 4;
            for (int p = 1; p <= 3; p++)
            {
                Collider point = Make(p + "P", drop, p + "P", new Vector3(8, 0, 3 * p - 6)).AddComponent<Collider>();
                point.isTrigger = true;
            }
        }

        follow.UserBus = new GameObject[3];
        for (int b = 0; b < 3; b++)
        {
            follow.UserBus[b] = Bus("Bus" + (b + 1), play.BusPos[0]);
        }
        string[] obstacles = { "Damage", "AI_Car", "Water" };
        for (int o = 0; o < obstacles.Length; o++)
        {
            Make(obstacles[o], null, obstacles[o], new Vector3(-100, 0, 50 * o)).AddComponent<Collider>().radius = 2;
        }

        MaterialFlux flux = Make("StreetLight", null, "Untagged", new Vector3(-20, 4, 0)).AddComponent<MaterialFlux>();
        flux.gameObject.AddComponent<MeshRenderer>();
        flux.flashing = true;
        flux.flashEvery = 0.5f;
        Transform resets = Make("ResetPoints").AddComponent<Resetpoints>().transform;
        for (int r = 0; r < 3; r++)
        {
            Make("ResetPoint" + (r + 1), resets, "Untagged", new Vector3(100, 0, 40 * r));
        }
    }

    static GameObject Bus(string name, Vector3 at)
    {
        GameObject bus = Make(name, null, "Untagged", at);
        bus.AddComponent<RCC_CarControllerV3>();
        CarDriver driver = bus.AddComponent<CarDriver>();
        bus.AddComponent<Collider>().radius = 2;
        Add<Animation>("Door", bus.transform);
        Collider look = Make("Look", bus.transform, "Look", new Vector3(1.5f, 0, 0)).AddComponent<Collider>();
        look.isTrigger = true;
        for (int seat = 1; seat <= 6; seat++)
        {
            Make("Seat" + seat, bus.transform, seat.ToString(), new Vector3(seat % 2 == 0 ? 1 : -1, 2, seat - 3.5f));
        }
        WheelCollider[] wheels = new WheelCollider[4];
        string[] names = { "FrontLeft", "FrontRight", "RearLeft", "RearRight" };
        for (int w = 0; w < 4; w++)
        {
            Vector3 place = new Vector3(w % 2 == 0 ? -1 : 1, 0, w < 2 ? 2 : -2);
            wheels[w] = Make(names[w] + "Wheel", bus.transform, "Untagged", place).AddComponent<WheelCollider>();
            Make(names[w] + "Mesh", bus.transform, "Untagged", place).AddComponent<WheelAlignment>().correspondingCollider = wheels[w];
        }
        driver.FrontLeftWheel = wheels[0];
        driver.FrontRightWheel = wheels[1];
        driver.RearLeftWheel = wheels[2];
        driver.RearRightWheel = wheels[3];
        return bus;
    }
}
