// The engine's part: builds the farm scene and plays it from standard input (README.md).
using UnityEngine;
using UnityEngine.Networking;
using UnityStandardAssets.Characters.FirstPerson;

public static class Farm
{
    /// <summary>
    /// Build must run before Run: every command steps or searches the games in Game.All, and
    /// Game.Frame reads All[0], which exists only after Build has created the first game.
    /// </summary>
    public static void Main()
    {
        Build();
        Run(Console.In);
    }

    // A child stands 2 above its parent.
    static GameObject Make(string name, float x, float z, Transform parent, params Component[] components)
    {
        // The GameObject constructor puts g into Game.Current, so each object lands in whichever
        // game Build created last.
        var g = new GameObject(name, components);
        g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, parent ? 2 : 0, z);
        return g;
    }

    /// <summary>
    /// Boxes default to 6 high, so objects at height 0, or children at 2, fall inside them; Box(4,
    /// 4) reaches 2 either side of its centre in x and z.
    /// </summary>
    static BoxCollider Box(float width, float depth, float height = 6) => new() { size = new Vector3(width, height, depth) };

    /// <summary>
    /// Sets up one of the two switchable characters: a body at (x, 0, 10) with its torus and head
    /// mount as children, and a zone at (2x, 0, 10) whose enter and exit events call CanSwitch and
    /// CantSwitch on the switch.
    /// </summary>
    static SecondCharacterController Character(string name, float x, PlayerControlSwitch control, AudioSource yay, Animator missions)
    {
        var pickup = new Pickup { YAY = yay, MissionsUI = missions };
        // The walker starts disabled, so it gets no Start or Update until something enables it.
        var walker = new SecondCharacterController { CharacterController = new(), Animator = new(), RotationSpeed = 90, MoveSpeed = 3, MoveFactor = 1, enabled = false };
        // ImServer is true only for the Host at x = 2, not for the Farmer at -2.
        var torus = new RemoveTorusIfRemote { ImServer = x > 0 };
        var body = Make(name, x, 10, null, walker, walker.CharacterController, walker.Animator, new NetworkIdentity(), torus, pickup).transform;
        torus.Torus = Make(name + " torus", 0, 0, body);
        pickup.OnTheHead = Make("OnTheHead", 0, 0, body).transform;
        Make(name + "Zone", 2 * x, 10, null, new PlayerDetector { TriggeredEnter = new(control.CanSwitch), TriggeredExit = new(control.CantSwitch) }, Box(1.5f, 1.5f));
        return walker;
    }

    public static void Build()
    {
        new Game();
        // The player object serves only as the manager's prefab: it is hidden below and copied
        // into the scene when a connection adds a player.
        var player = Make("Player", 0, 0, null, new FirstPersonController { m_WalkSpeed = 5 }, new CharacterController(), new NetworkIdentity(), new Player(), new RemoveCameraForRemote());
        Make("PlayerCamera", 0, 0, player.transform, new Camera(), new FlareLayer(), new AudioListener());
        var control = new PlayerControlSwitch { PressTab = Make("PressTab", 0, 0, null) };
        AudioSource yay = new();
        Animator missions = new(), doors = new(), plants = new();
        control.SecondCharacterController = Character("Host", 2, control, yay, missions);
        control.SecondCharacterController2 = Character("Farmer", -2, control, yay, missions);
        // Both characters carry a NetworkIdentity, so they stay dormant until this game connects
        // as a client; the Farmer's identity is also handed to the manager.
        var manager = new MyNetworkManager { playerPrefab = player, Music = Make("Music", 0, 0, null), Farmer = control.SecondCharacterController2.GetComponent<NetworkIdentity>() };
        foreach (var hidden in new[] { player, control.PressTab, manager.Music }) hidden.SetActive(false);
        Make("NetworkManager", 0, 0, null, manager, new AutoConnect(), control);
        Make("YAY", 0, 0, null, yay);
        Make("MissionsUI", 0, 0, null, missions);
        Make("Key", 2, 13, null, Box(1.5f, 1.5f, 1.5f), new BarnKeyScript { DoorsAnim = doors }).tag = "PickupObj";
        Make("Bucket", 2, 23, null, Box(1.5f, 1.5f, 1.5f), new BucketScript { PlantsAnim = plants }, new Animator()).tag = "PickupObj";
        Make("DoorsTrigger", 2, 18, null, Box(4, 4), doors);
        Make("WaterZone", 2, 28, null, Box(4, 4));
        Make("PlantsArea", 2, 33, null, Box(4, 4), plants);
        Make("CowsArea1", 2, 43, null, Box(1, 2));
        Make("CowsArea2", -30, 43, null, Box(10, 10));
        // The cows stand at z = 42, 44 and 46, around CowsArea1 at z = 43.
        for (int i = 1; i <= 3; i++)
        {
            var cow = new Cow { NavMeshAgent = new() { speed = 2 }, Animator = new() };
            Make("Cow" + i, 8, 40 + 2 * i, null, Box(3, 3, 3), cow, cow.NavMeshAgent, cow.Animator, new AudioSource(), new NetworkIdentity(), new CowPickup()).tag = "PickupObj";
        }
        var sky = new changeDayTime { SkyDomeRenderer = new(), Clouds = Make("Clouds", 0, 0, null) };
        Make("SkyDome", 0, 0, null, sky, sky.SkyDomeRenderer);
    }

    public static void Run(TextReader input)
    {
        for (string line; (line = input.ReadLine()) != null;)
        {
            // A line holds a word and an argument split on a space or '=': "wait 1.5" runs
            // round(1.5 * 60) = 90 frames, "go Key" walks the player to Key, "join" builds another
            // game, "Horizontal=1" sets that axis until a later line changes it, and a lone key
            // name such as "Tab" presses it for one frame.
            var word = line.Split(' ', '=');
            if (word[0] == "wait")
                for (int frames = (int)Math.Round(float.Parse(word[1]) * 60); frames > 0; frames--) Game.Frame();
            else if (word[0] == "go") Go(GameObject.Find(word[1]).transform.position);
            else if (word[0] == "join") Build();
            else
            {
                if (word.Length > 1) Input.Axes[word[0]] = float.Parse(word[1]);
                else Input.Keys.Add(Enum.Parse<KeyCode>(word[0]));
                Game.Frame();
            }
        }
        // The report reads the sky of Game.Current, which after any frame is the first game.
        var sky = UnityEngine.Object.FindObjectOfType<changeDayTime>();
        Console.WriteLine($"sky at {sky.SkyDomeRenderer.material.mainTextureOffset.X:0.000}, clouds at {sky.Clouds.transform.position:0.0}");
    }

    static void Go(Vector3 target)
    {
        // Moves the controller held by the switch at its m_WalkSpeed (5 on the built prefab), one
        // frame per step: 10 units at 5 / 60 a frame take 120 frames; a speed of 0 ends the walk
        // at once, since the body could never arrive.
        var walker = UnityEngine.Object.FindObjectOfType<PlayerControlSwitch>().FirstPersonController;
        for (var body = walker.transform; walker.m_WalkSpeed > 0 && body.position != target; Game.Frame())
            body.position = Vector3.MoveTowards(body.position, target, walker.m_WalkSpeed * Time.deltaTime);
    }
}
