using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The engine's part of each screen: creates the objects the scripts expect, as the scene files
/// held them. A scene that has no script of this project loads empty.
/// </summary>
public static class Scenes
{
    public static void Build(string scene)
    {
        if (scene == "Vehicleselect") BuildVehicleSelect();
        else if (scene == "LevelSelection") BuildLevelSelection();
        else if (Regex.IsMatch(scene, "^Level[1-9]$")) BuildLevel();
    }

    static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        return new GameObject(name, parent).AddComponent<T>();
    }

    static Text Label(string name, Transform parent = null, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button Button(string name, Transform parent, Action onClick)
    {
        Button button = Add<Button>(name, parent);
        button.onClick = onClick;
        return button;
    }

    static GameObject Inactive(GameObject gameObject)
    {
        gameObject.SetActive(false);
        return gameObject;
    }

    static void BuildVehicleSelect()
    {
        CarSelection cars = Add<CarSelection>("CarSelection");
        cars._Camera = new GameObject("Camera");
        cars.smooth = 1;
        cars.TotalCoin = Label("TotalCoin");
        GameObject message = new GameObject("MessagePanel");
        cars.insufficient = Label("Insufficient", message.transform, "Not enough coins");
        Button("OK", message.transform, () => message.SetActive(false));
        message.SetActive(false);
        cars.lockIcon = new[] { Add<Image>("Lock") };
        cars.buy = Button("Buy", null, cars.Buy_bttn);
        cars.CostText = new[] { Label("CostText", new GameObject("CostPanel").transform).gameObject };
        cars.Buy = new[] { Label("BuyLabel", new GameObject("BuyPanel").transform, "Buy").gameObject };
        cars.car = Enumerable.Range(1, 7).Select(i => new Sprite { name = "car" + i }).ToArray();
        cars.car_ = Add<Image>("Car");
        cars.storePanel = new GameObject("StorePanel");
        cars.specs = Enumerable.Range(1, 3).Select(i => Add<Image>("Stat" + i)).ToArray();
        Button("Next", null, cars.right_bttn);
        Button("Prev", null, cars.left_bttn);
        for (int i = 1; i <= 7; i++)
        {
            int car = i;
            Button("Car" + car, null, () => cars.busselection(car));
        }
        Button("Drive", null, cars.Drive_bttn);
        Button("Back", null, cars.Back_bttn);
        Button("Select", null, cars.Select_bttn);
        Button("Store", null, cars.storeBttn);
    }

    static void BuildLevelSelection()
    {
        LevelSelection levels = Add<LevelSelection>("LevelSelection");
        levels.gameObject.AddComponent<AudioSource>();
        levels.smooth = 5;
        levels.minSwipeDistX = 50;
        levels.minSwipeDistY = 50;
        levels.btnContainer = Add<Image>("Levels");
        for (int i = 1; i <= 20; i++)
        {
            Button button = Button("level" + i, levels.btnContainer.transform, null);
            button.onClick = () => levels.levelButtonDown(new BaseEventData { selectedObject = button.gameObject });
            Label("Label", button.transform);
        }
        Button("Left", null, levels.left_bttn);
        Button("Right", null, levels.right_bttn);
        Button("Back", null, levels.LevelSelection_Back);
        Button("Play", null, levels.Play);
        Add<LoadingScreen>("LoadingScreen");
    }

    /// <summary>GamePlay's UI panels, by index, and their buttons.</summary>
    static readonly string[] panels =
    {
        "LevelCompletePanel", "LevelFailedPanel", "AllLevelsDonePanel", "PausePanel", "TimeUpPanel", "HUD",
        "LoadingPanel", "ControlsPanel", "StartPanel", "QuitWarningPanel", "ExtraTimePanel",
    };
    static readonly string[][] panelButtons =
    {
        new[] { "Next", "Retry", "Level", "Menu", "AD1", "Quit" },
        new[] { "Retry", "Level", "Menu", "AD1", "Quit" },
        new[] { "Retry", "Level", "Menu", "Quit" },
        new[] { "Resume", "Retry", "Level", "Menu", "Quit" },
        new[] { "Retry", "Level", "Menu", "AD1", "Quit" },
        new string[0],
        new string[0],
        new[] { "UP", "UPExit", "down", "Pause" },
        new[] { "StartTimer" },
        new[] { "warning_cancel", "Quit_app" },
        new[] { "Buy10s", "NoThanks" },
    };

    static void Press(GamePlay play, string name)
    {
        if (name == "Quit") play.UI[9].SetActive(true);
        else if (name == "Buy10s") play.timeUpPanel(2);
        else if (name == "NoThanks") play.timeUpPanel(1);
        else typeof(GamePlay).GetMethod(name).Invoke(play, null);
    }

    static GameObject Body(string name, float radius, Vector3 position, bool isTrigger, string tag = "Untagged")
    {
        GameObject body = new GameObject(name) { tag = tag };
        body.transform.position = position;
        Collider collider = body.AddComponent<Collider>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        return body;
    }

    static GameObject Camera<T>(string name, GameObject target) where T : PlayerCamera, new()
    {
        T camera = Add<T>(name);
        camera.target = target.transform;
        return camera.gameObject;
    }

    /// <summary>Level1 to Level9: one layout; GamePlay places the helicopter and landing area by level.</summary>
    static void BuildLevel()
    {
        GamePlay play = Add<GamePlay>("GamePlay");
        play.gameObject.AddComponent<AD>();
        play.gameObject.AddComponent<soundControll>();
        play.gameObject.AddComponent<AudioSource>();
        new GameObject("Smoke", play.transform);
        Inactive(new GameObject("Explosion", play.transform));
        play.crashSound = new AudioClip();

        play.UI = new GameObject[panelButtons.Length];
        for (int i = 0; i < panelButtons.Length; i++)
        {
            play.UI[i] = Inactive(new GameObject(panels[i]));
            foreach (string name in panelButtons[i])
            {
                Button button = Button(name, play.UI[i].transform, () => Press(play, name));
                if (name == "AD1") button.gameObject.AddComponent<RandomAd>();
            }
        }
        EasyJoystick joystick = Add<EasyJoystick>("Joystick", play.UI[7].transform);

        Transform canvas = new GameObject("Canvas").transform;
        foreach (string name in new[] { "P_txt", "Distance_mesh", "coin_txt", "score_txt" }) Label(name, canvas);
        Add<Image>("CollisionSprite", canvas);
        play.FPS = Label("FPS", canvas);
        Label("Time", canvas).gameObject.AddComponent<timer>();

        play.playerPos = new GameObject("playerPos");
        for (int i = 0; i < 20; i++)
        {
            Add<Renderer>("Marker" + i, play.playerPos.transform).transform.position = new Vector3(i % 5 * 100, 0, i / 5 * 100);
        }
        play.bornArea = new[] { new GameObject("bornArea") };

        GameObject helicopter = Body("Helicopter", 2, new Vector3(), false, "Player");
        helicopter.AddComponent<Rigidbody>().isKinematic = true;
        HelicopterMovement movement = helicopter.AddComponent<HelicopterMovement>();
        movement.joystick = joystick.gameObject;
        movement.movementspeed = 10;
        movement.rotationspeed = 60;
        movement.upanddown_speed = 3;
        movement.Rotorblade = new[] { new GameObject("Rotor", helicopter.transform), new GameObject("TailRotor", helicopter.transform) };
        movement.helicopter_body = new GameObject("HelicopterBody", helicopter.transform);
        Add<Animator>("DoorAnimator", Add<heliDoorAnim>("Door", helicopter.transform).transform);
        play.engineSound = helicopter.AddComponent<AudioSource>();
        play.helicopter_audio = helicopter;
        play.Players = new[] { helicopter };

        GameObject park = Body("park", 5, new Vector3(), true);
        park.AddComponent<Renderer>();
        park.AddComponent<ParkingTrigger>();
        Add<Renderer>("BG", park.transform);
        play.park = Inactive(park);
        play.parkingArea = new[] { park };

        play.cameraMainATM = Camera<PlayerCameraATM>("cameraMainATM", helicopter);
        play.cameraMainATM.GetComponent<PlayerCameraATM>().enabled = false;
        play.camera1 = Inactive(Camera<PlayerCamera>("camera1", helicopter));
        play.camera2 = Camera<PlayerCamera>("camera2", helicopter);

        rescueTrigger rescue = Body("RescueSpot", 5, new Vector3(50, 0, 100), true).AddComponent<rescueTrigger>();
        rescue.drowncharacter = new GameObject("Survivor", rescue.transform);
        rescue.Climb_character = Inactive(new GameObject("Climber", rescue.transform));
        rescue.Climb_character.AddComponent<Animator>();
        rescue.Climb_character.AddComponent<charac_anim>();
        rescue.BODY = Inactive(new GameObject("BODY", rescue.transform));
        rescue.helipos = new GameObject("helipos", rescue.transform);
        rescue.helipos.transform.position = new Vector3(50, 8, 100);
        Add<Animator>("RopeAnimator", Add<rope_Anim>("Rope", rescue.transform).transform);
        rescue.camera1 = play.camera1;
        rescue.camera3 = Inactive(Camera<PlayerCamera>("camera3", helicopter));

        Body("Ring1", 4, new Vector3(150, 9, 100), true, "Enemy");
        Body("Ring2", 4, new Vector3(250, 9, 300), true, "Enemy");
        Body("Building", 8, new Vector3(100, 5, 130), false);

        HelicopterMovementAi ai = Body("AIHelicopter", 2, new Vector3(400, 30, 400), false).AddComponent<HelicopterMovementAi>();
        ai.Rotorblade = new[] { new GameObject("AIRotor", ai.transform), new GameObject("AITailRotor", ai.transform) };
        ai.helicopter_body = new GameObject("AIBody", ai.transform);
        ai.movementspeed = 5;
        Body("Direction", 3, new Vector3(400, 30, 420), true, "direction");
        Add<Bullet>("Bullet").transform.position = new Vector3(0, 5, -50);

        play.arrow = new GameObject("arrow");
        play.arrow1 = Inactive(new GameObject("arrow1"));
        play.shadow = new GameObject("shadow");
        char_walk walk = Add<char_walk>("character");
        walk.anim = walk.gameObject.AddComponent<Animator>();
        walk.enabled = false;
        play.character = Inactive(walk.gameObject);
    }
}
