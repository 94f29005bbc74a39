/*
 * Drives the game's scripts through whole scenes and checks what each job leaves in PlayerPrefs,
 * on scene objects and in the active scene. The tests share static state such as PlayerPrefs,
 * PlayerStatus, Screen, Host.running and the loaded scene, so the assembly attribute below turns
 * off parallel runs. Keys reach the scripts through Press, time passes through Host.Frame and
 * Host.Run, and Scenes.Walk names the object the player goes to next.
 */
using System.IO;
using System.Linq;
using Pathfinding;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a fresh level with no save, as Human, and drives the scripts through the
/// example's scenes.
/// </summary>
public class JobTests {
    /// <summary>
    /// DeleteAll clears the values in memory, which PlayerPrefs reads from its file only at first
    /// use, and it runs before the load so the level finds no save to restore. The form is reset
    /// because one test leaves it at EyeMonster.
    /// </summary>
    public JobTests() {
        PlayerPrefs.DeleteAll();
        PlayerStatus.CurrentForm = PlayerForm.Human;
        Scenes.Load(1);
    }

    static GameObject Find(string name) {
        return GameObject.Find(name);
    }

    /// <summary>
    /// Each press is followed by one frame, in which the scripts can see the key.
    /// </summary>
    static void Press(KeyCode key) {
        Host.Press(key);
        Host.Frame();
    }

    /// <summary>
    /// Both steps are needed: the first test shows that an E press after walking on to the door
    /// saves nothing.
    /// </summary>
    static void SaveAtSavePoint() {
        Scenes.Walk("SavePoint");
        Press(KeyCode.E);
    }

    [Fact]
    public void SavePointSavesAndPlaysItsEffectsOnce() {
        Scenes.Walk("SavePoint");
        Scenes.Walk("Door");
        Press(KeyCode.E);
        Assert.False(CheckpointManager.SaveAvailable());

        SaveAtSavePoint();
        // The scream field must be stored as 0, not left out: the -1 default makes the check fail
        // if the save skipped it.
        Assert.Equal("Level", PlayerPrefs.GetString("currentScene"));
        Assert.True(CheckpointManager.SaveAvailable());
        Assert.Equal(1, PlayerPrefs.GetInt("CrateLevel_50_0.currentlyActive"));
        Assert.Equal(1, PlayerPrefs.GetInt("DoorLevel_40_0.lockState"));
        Assert.Equal(0, PlayerPrefs.GetInt("CutSceneLevel_60_0.scream", -1));

        Host.Run(1.5f);
        Light light = Find("SaveLight").GetComponent<Light>();
        Assert.Equal((20f, 1f, 3.3f), (light.range, light.intensity,
            Find("SaveLight").GetComponent<CircleCollider2D>().radius));
        Text text = Find("SaveText").GetComponent<Text>();
        Assert.Equal(Color.white, text.color);

        // With the preferences wiped first, the true result below can only come from this second E
        // press, so pressing again at the same point saves again.
        PlayerPrefs.DeleteAll();
        light.range = 0;
        Press(KeyCode.E);
        Assert.True(CheckpointManager.SaveAvailable());
        Host.Run(3);
        Assert.Equal((0f, 90f), (light.range, light.spotAngle));
        Assert.Equal(new Color(1, 1, 1, 0), text.color);
    }

    [Fact]
    public void InvisibleCheckpointSavesOnEntryAndSwitchesOffOnExit() {
        Scenes.Walk("InvisibleCheckpoint");
        Assert.True(CheckpointManager.SaveAvailable());
        Assert.True(Find("InvisibleCheckpoint").activeSelf);
        Scenes.Walk("Door");
        Assert.False(Find("InvisibleCheckpoint").activeSelf);
    }

    [Fact]
    public void LoadingTheLevelRestoresTheSave() {
        // Changed before saving: the crate hidden, the door unlocked and the first dialogue event
        // published, which after the reload shows as AfterScream on and the cut scene controller
        // off.
        Find("Crate").SetActive(false);
        Find("Door").GetComponent<DoorAttributes>().locked = false;
        EventManager.Publish(new DialogueEvent(1));
        SaveAtSavePoint();

        Scenes.Load(1);
        Host.Run(0.2f);
        Assert.False(Find("Crate").activeSelf);
        Assert.False(Find("Door").GetComponent<DoorAttributes>().locked);
        Assert.True(Find("AfterScream").activeSelf);
        Assert.False(Find("CutSceneController").activeSelf);

        // An inactive object registered after the load, under a key the save never wrote, is
        // active again once ReloadCheckpoint is published.
        GameObject unsaved = new GameObject("Unsaved");
        unsaved.SetActive(false);
        CheckpointManager.Instance.AddDisableObject(unsaved, "Unsaved");
        EventManager.Publish(new ReloadCheckpoint());
        Assert.True(unsaved.activeSelf);
    }

    [Fact]
    public void DeathStopsThePlayerAndReloadsTheScene() {
        // The disabling and the Death flag happen at once; the reload waits for the next frame,
        // after which the old player compares equal to null and a new Player exists.
        GameObject player = Find("Player");
        EventManager.Publish(new DeathEvent());
        Assert.False(player.GetComponent<HumanSpriteController>().enabled);
        Assert.False(player.GetComponent<PlayerMovement>().enabled);
        Assert.True(player.GetComponent<Animator>().GetBool("Death"));

        Host.Frame();
        Assert.True(player == null);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Assert.True(Find("Player") != null);
    }

    [Fact]
    public void SaveVersionsWipeOldSavesButKeepTheAmbientLight() {
        // Version 1 makes ValidateVersion wipe the save flag but keep AmbientLight; the second
        // call keeps the flag set again, so the first call left a version that no longer triggers
        // a wipe.
        PlayerPrefs.SetInt("SaveVersion", 1);
        PlayerPrefs.SetInt("saveAvailable", 1);
        PlayerPrefs.SetFloat("AmbientLight", 0.5f);
        CheckpointManager.ValidateVersion();
        Assert.False(CheckpointManager.SaveAvailable());
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("AmbientLight"));

        PlayerPrefs.SetInt("saveAvailable", 1);
        CheckpointManager.ValidateVersion();
        Assert.True(CheckpointManager.SaveAvailable());

        CheckpointManager.ClearSave();
        Assert.False(CheckpointManager.SaveAvailable());
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("AmbientLight"));
    }

    [Theory]
    [InlineData(KeyCode.Return, 1)]
    [InlineData(KeyCode.C, 2)]
    public void TitleKeysLoadTheScenesAfterIt(KeyCode key, int index) {
        Scenes.Load(0);
        Press(key);
        Host.Frame();
        Assert.Equal(index, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TitleQuitSavesThePreferences() {
        Scenes.Load(0);
        File.Delete("playerprefs.txt");
        PlayerPrefs.SetInt("saveAvailable", 1);
        Press(KeyCode.Q);
        Assert.False(Host.running);
        Assert.Contains("saveAvailable", File.ReadAllText("playerprefs.txt"));
        Host.running = true;
    }

    [Fact]
    public void SettingsShowAndChangeTheDisplay() {
        Scenes.Load(2);
        GameObject settings = Find("Settings");
        Dropdown dropdown = settings.GetComponent<Dropdown>();
        Assert.Equal(Screen.resolutions.Select(r => r.width + " x " + r.height), dropdown.options);
        Assert.Equal(Screen.currentResolution, Screen.resolutions[dropdown.value]);
        Assert.Equal(Screen.fullScreen, settings.GetComponent<Toggle>().isOn);

        SettingsManager manager = settings.GetComponent<SettingsManager>();
        // The next resolution, wrapping at the end: with 1920 x 1080 current, (1 + 1) % 3 = 2
        // picks 2560 x 1440; with 2560 x 1440 current, (2 + 1) % 3 = 0 picks 1280 x 720.
        int other = (dropdown.value + 1) % Screen.resolutions.Length;
        manager.SetResolution(other);
        Assert.Equal(Screen.resolutions[other], Screen.currentResolution);
        bool full = Screen.fullScreen;
        manager.SetFullscreen(!full);
        Assert.Equal(!full, Screen.fullScreen);

        manager.loadMainMenu();
        Host.Frame();
        Assert.Equal("TitleScreen", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void EndingReturnsToTheTitleAfterADialogue() {
        Scenes.Load(3);
        EventManager.Publish(new DialogueFinishedEvent());
        Host.Frame();
        Assert.Equal("TitleScreen", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LightsSwitchFlickerAndPulse() {
        Light lamp = Find("Lamp").GetComponent<Light>();
        EventManager.Publish(new LightEnableEvent(false));
        Assert.False(lamp.enabled);
        EventManager.Publish(new LightEnableEvent(true));
        Assert.True(lamp.enabled);

        GameObject plain = new GameObject("Plain");
        Light plainLight = plain.AddComponent<Light>();
        plain.AddComponent<LightController>();
        Host.Frame();
        // The two flicker events differ only in their second argument: with 0 the lamp stays on,
        // with 1 it goes off, while the light of Plain stays on.
        EventManager.Publish(new LightFlickerEvent(2, 0));
        Assert.True(lamp.enabled);
        EventManager.Publish(new LightFlickerEvent(2, 1));
        Assert.False(lamp.enabled);
        Assert.True(plainLight.enabled);

        // Both bounds start at 2; over 350 frames the lamp comes back on and its intensity swings
        // from about 1.4 to 2.6, that is 2 ± 0.6.
        float low = 2, high = 2;
        for (int i = 0; i < 350; i++) {
            Host.Frame();
            low = System.Math.Min(low, lamp.intensity);
            high = System.Math.Max(high, lamp.intensity);
        }
        Assert.True(lamp.enabled);
        Assert.InRange(low, 1.399f, 1.41f);
        Assert.InRange(high, 2.59f, 2.601f);
    }

    [Fact]
    public void TriggerZoneFindsItsLightsAndFollowsThePlayersSolidCollider() {
        TriggerZone zone = Find("LampZone").GetComponent<TriggerZone>();
        Assert.Equal(new[] { Find("Lamp").GetComponent<Light>() }, zone.lights);

        Scenes.Walk("LampZone");
        Assert.True(zone.playerInZone);
        Scenes.Walk("Door");
        Assert.False(zone.playerInZone);

        // A Player-tagged object with only a trigger collider, put at the zone's position, leaves
        // playerInZone false: only the player's non-trigger collider counts.
        GameObject sensor = new GameObject("Sensor") { tag = "Player" };
        sensor.AddComponent<BoxCollider2D>().isTrigger = true;
        sensor.transform.position = zone.transform.position;
        Host.Frame();
        Assert.False(zone.playerInZone);
    }

    [Fact]
    public void InventoryCountsKeysAndRunsTheLatestQuery() {
        PlayerInventory inventory = PlayerInventory.Instance;
        EventManager.Publish(new ItemPickupEvent(Itemtype.Key));
        EventManager.Publish(new ItemPickupEvent((Itemtype)1));
        Assert.True(inventory.CheckInventory(Itemtype.Key));
        Assert.False(inventory.CheckInventory((Itemtype)1));

        string ran = "";
        EventManager.Publish(new ItemQuery(Itemtype.Key, () => ran += "first"));
        EventManager.Publish(new ItemQuery(Itemtype.Key, () => ran += "latest"));
        // Only the later of the two query callbacks runs, and the use spends the key; a second use
        // with none left runs nothing and keeps the amount at 0, not below.
        EventManager.Publish(new UseItemEvent(Itemtype.Key));
        Assert.Equal("latest", ran);
        Assert.False(inventory.CheckInventory(Itemtype.Key));

        EventManager.Publish(new UseItemEvent(Itemtype.Key));
        Assert.Equal("latest", ran);
        Assert.Equal(0, inventory.items[Itemtype.Key].amount);
    }

    [Fact]
    public void TriggersReactToTheirPlayerForms() {
        // As EyeMonster the invisible checkpoint saves nothing, though it saves for Human; the
        // other triggers still act in this form.
        PlayerStatus.CurrentForm = PlayerForm.EyeMonster;
        Scenes.Walk("InvisibleCheckpoint");
        Assert.False(CheckpointManager.SaveAvailable());

        PlayerAlert alert = null;
        EventManager.Subscribe<PlayerAlert>(Find("Managers"), a => alert = a);
        Scenes.Walk("AlertZone");
        Assert.Equal((0.5f, 70f), (alert.probability, alert.position.x));

        Scenes.Walk("RadioTrigger");
        Assert.True(Find("Radio").GetComponent<RadioState>().on);

        PlayerSanityManager.instance.sanity = 10;
        PlayerStatus.Health = 50;
        Scenes.Walk("SanityShrine");
        Assert.Equal(100, PlayerSanityManager.instance.sanity);
        Assert.Equal(150, PlayerStatus.Health);
    }

    [Fact]
    public void SavingHintShowsOnceAndTheFirstSaveHidesIt() {
        int shown = 0, hidden = 0;
        // Show is counted once though the hint is entered twice; both handlers are owned by
        // Managers, which stays loaded for the whole test.
        EventManager.Subscribe<ShowGuidanceEvent>(Find("Managers"), e => shown++);
        EventManager.Subscribe<HideGuidanceEvent>(Find("Managers"), e => hidden++);
        Scenes.Walk("SavingHint");
        Scenes.Walk("Door");
        Scenes.Walk("SavingHint");
        Assert.Equal(1, shown);

        SaveAtSavePoint();
        Press(KeyCode.E);
        Assert.Equal(1, hidden);
        Assert.False(Find("SavingHint").activeSelf);
    }

    [Fact]
    public void FootstepsAndEnemySoundFollowMovement() {
        GameObject player = Find("Player");
        AudioSource steps = player.GetComponent<AudioSource>();
        player.GetComponent<Animator>().Play("Walk");
        Host.Run(1);
        Assert.True(steps.isPlaying);
        Assert.Equal(1, steps.volume);
        player.GetComponent<Animator>().Play("Idle");
        Host.Frame();
        Assert.False(steps.isPlaying);

        GameObject enemy = Find("Enemy");
        Assert.True(enemy.GetComponent<AudioSource>().isPlaying);
        // The enemy's sound stops while its destination is its own position, stays off in the
        // first frame after a far destination is set, and plays again a second later.
        enemy.GetComponent<AIPath>().destination = enemy.transform.position;
        Host.Frame();
        Assert.False(enemy.GetComponent<AudioSource>().isPlaying);
        enemy.GetComponent<AIPath>().destination = new Vector3(0, 0);
        Host.Frame();
        Assert.False(enemy.GetComponent<AudioSource>().isPlaying);
        Host.Run(1);
        Assert.True(enemy.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void NavMeshLoadsItsGraphScansAndStopsLogging() {
        // The same byte array, checked by reference, reaches AstarPath, and path logging is off.
        TextAsset graph = Find("Managers").GetComponent<GenerateNavMesh>().graph;
        Assert.Same(graph.bytes, AstarPath.active.scannedGraphs);
        Assert.Equal(PathLog.None, AstarPath.active.logPathResults);
    }

    [Fact]
    public void DebugKeysAddKeysSaveRestoreAndWipe() {
        // Digit keys: 4 gives a key, 8 saves, 9 restores the save so the crate hidden after saving
        // returns, 0 wipes the save but keeps AmbientLight, and 5 leaves AmbientLight reading 0.
        Press(KeyCode.Alpha4);
        Assert.True(PlayerInventory.Instance.CheckInventory(Itemtype.Key));
        Press(KeyCode.Alpha8);
        Assert.True(CheckpointManager.SaveAvailable());
        Find("Crate").SetActive(false);
        Press(KeyCode.Alpha9);
        Assert.True(Find("Crate").activeSelf);

        PlayerPrefs.SetFloat("AmbientLight", 0.3f);
        Press(KeyCode.Alpha0);
        Assert.False(CheckpointManager.SaveAvailable());
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("AmbientLight"));
        Press(KeyCode.Alpha5);
        Assert.Equal(0, PlayerPrefs.GetFloat("AmbientLight"));
    }
}
