/*
 * Registers four scenes with Host, and the order of registration gives their build indices 0 to 3.
 * Each scene's objects and wiring are built in code when it loads. The static constructor runs on
 * the first use of Scenes, Program's Load(0), so the scenes and the Light layer's name exist
 * before any frame loads one.
 */
using Pathfinding;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's scenes in build order, set up in code as the scene files would hold them, for the
/// example and the tests.
/// </summary>
public static class Scenes {
    /// <summary>
    /// Named Light in LayerMask.names, so GetMask("Light") gives 1 &lt;&lt; 8 = 256. The save light
    /// and the lamp's collider sit on this layer.
    /// </summary>
    const int lightLayer = 8;

    static Scenes() {
        LayerMask.names[lightLayer] = "Light";
        // Add order is build order: TitleScreen 0, Level 1, Settings 2, Ending 3.
        Add("TitleScreen", TitleScreen);
        Add("Level", Level);
        Add("Settings", Settings);
        Add("Ending", () => Make("GameOver", 0, 0).AddComponent<AlphaGameOverControl>());
    }

    static void Add(string name, System.Action build) {
        Host.AddScene(name, () => {
            Debug.Log("Scene " + name);
            build();
        });
    }

    /// <summary>
    /// Loads the scene at the build index and runs its first frame.
    /// </summary>
    public static void Load(int index) {
        // LoadScene only records the index. The frame run next builds the scene at its start and
        // then sends Start and Update, so the scene is live when Load returns.
        SceneManager.LoadScene(index);
        Host.Frame();
    }

    /// <summary>
    /// Moves the player onto the named object and runs a frame, whose physics step sends the
    /// trigger messages.
    /// </summary>
    public static bool Walk(string name) {
        GameObject player = GameObject.Find("Player"), target = GameObject.Find(name);
        if (player == null || target == null) {
            return false;
        }
        // Setting the 1 by 1 player box on a trigger's centre overlaps it, and the neighbouring
        // triggers stay apart. For example, at x 20 the box at 10 is 10 - 0.5 - 0.5 = 9 units
        // away, so the same frame sends the exit from the old trigger and the enter into the new
        // one.
        player.transform.position = target.transform.position;
        Host.Frame();
        return true;
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null) {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y);
        g.transform.SetParent(parent?.transform);
        return g;
    }

    /// <summary>
    /// BoxCollider2D starts 1 by 1. It must be a trigger because the physics step only pairs
    /// colliders where at least one is a trigger, and the player's box is not.
    /// </summary>
    static T Trigger<T>(string name, float x, float y) where T : Component, new() {
        GameObject g = Make(name, x, y);
        g.AddComponent<BoxCollider2D>().isTrigger = true;
        return g.AddComponent<T>();
    }

    static void TitleScreen() {
        GameObject title = Make("Title", 0, 0);
        title.AddComponent<TitleController>();
        title.AddComponent<MainTitleBgm>();
    }

    static void Settings() {
        GameObject settings = Make("Settings", 0, 0);
        SettingsManager manager = settings.AddComponent<SettingsManager>();
        manager.resolutionDropdown = settings.AddComponent<Dropdown>();
        manager.fullscreenToggle = settings.AddComponent<Toggle>();
    }

    /// <summary>
    /// The triggers stand 10 units apart along x, so walking onto one enters no other.
    /// </summary>
    static void Level() {
        GameObject player = Make("Player", 0, 0);
        player.tag = "Player";
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        player.AddComponent<WalkingSFXController>().movementState = "Walk";
        PlayDeath death = player.AddComponent<PlayDeath>();
        death.human = player.AddComponent<HumanSpriteController>();
        death.movment = player.AddComponent<PlayerMovement>();
        player.AddComponent<PlayerSanityManager>();

        // Objects at y -20 carry no colliders and stay off the player's row at y 0, so no walk
        // onto a trigger touches them.
        GameObject managers = Make("Managers", 0, -20);
        managers.AddComponent<GameController>();
        managers.AddComponent<CheckpointManager>();
        managers.AddComponent<LightManager>();
        managers.AddComponent<PlayerInventory>();
        managers.AddComponent<LastPlayerSighting>();
        managers.AddComponent<SceneSwitcherDebug>();
        managers.AddComponent<ShowConsole>();
        managers.AddComponent<AstarPath>();
        // A blank placeholder for the baked graph.
        managers.AddComponent<GenerateNavMesh>().graph = new TextAsset { name = "graph", bytes = new byte[64] };

        CheckpointInteractable savePoint = Trigger<CheckpointInteractable>("SavePoint", 10, 0);
        savePoint.gameObject.AddComponent<AudioSource>();
        savePoint.saveText = Make("SaveText", 10, -20).AddComponent<Text>();
        savePoint.saveText.color = new Color(1, 1, 1, 0);
        // As a child of the save point, the light goes when the save point is destroyed or
        // deactivated. Its circle overlaps the save point's trigger, so the scene's first physics
        // step reports that pair.
        GameObject saveLight = Make("SaveLight", 10, 0, savePoint.gameObject);
        saveLight.layer = lightLayer;
        Light glow = saveLight.AddComponent<Light>();
        glow.range = 5;
        glow.intensity = 0;
        saveLight.AddComponent<CircleCollider2D>();

        Trigger<InvisibleCheckpoint>("InvisibleCheckpoint", 20, 0);
        Trigger<SavingGuidance>("SavingHint", 30, 0).chestGuidance = new Sprite { name = "chest" };

        GameObject door = Make("Door", 40, 0);
        DoorAttributes attributes = door.AddComponent<DoorAttributes>();
        attributes.doorSelf = door;
        attributes.locked = true;
        door.AddComponent<SaveDoor>();

        Make("Crate", 50, 0).AddComponent<SaveDestructible>();

        SaveCutScene cutScene = Make("CutScene", 60, 0).AddComponent<SaveCutScene>();
        cutScene.identifier = "scream";
        cutScene.objects = new[] { Make("AfterScream", 60, -20) };
        // Starts inactive, so its components get no Awake until it is activated, yet
        // GameObject.Find still finds it.
        cutScene.objects[0].SetActive(false);
        cutScene.CutSceneController = Make("CutSceneController", 60, -20);

        Trigger<Probability>("AlertZone", 70, 0).probability = 0.5f;
        Trigger<RadioAITrigger>("RadioTrigger", 80, 0).radio = Make("Radio", 80, -20).AddComponent<RadioState>();
        Trigger<ResetSanityTrigger>("SanityShrine", 90, 0);

        TriggerZone zone = Trigger<TriggerZone>("LampZone", 100, 0);
        // The 6 by 6 box spans x 97 to 103, so a player walked to 90 or 110 lies outside it, while
        // the lamp's collider at (101, 1) lies inside.
        zone.GetComponent<BoxCollider2D>().size = new Vector2(6, 6);
        GameObject lamp = Make("Lamp", 101, 1, zone.gameObject);
        lamp.AddComponent<Light>().intensity = 2;
        LightController lampControl = lamp.AddComponent<LightController>();
        lampControl.flickering = true;
        lampControl.pulsing = true;
        GameObject lampCollider = Make("LampCollider", 101, 1, lamp);
        lampCollider.layer = lightLayer;
        lampCollider.AddComponent<CircleCollider2D>();

        GameObject enemy = Make("Enemy", 110, -20);
        // The stub AIPath never moves, so remainingDistance stays at 5.
        enemy.AddComponent<AIPath>().destination = new Vector3(115, -20);
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<MovementSoundController>();
    }
}
