/*
 * DestroysItself detects a self-destroying singleton by adding the component to a new object and
 * checking whether that object is gone; scenes are reloaded to see which instances and event
 * handlers survive.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: one manager of each kind, events that end with their scene, and
/// what each new level starts with.
/// </summary>
public class RuleTests {
    public RuleTests() {
        PlayerPrefs.DeleteAll();
        Scenes.Load(1);
    }

    static bool DestroysItself<T>() where T : Component, new() {
        GameObject copy = new GameObject("Copy");
        copy.AddComponent<T>();
        // No frame runs between AddComponent and this check, so the object must be gone as soon as
        // the component is added.
        return copy == null;
    }

    [Fact]
    public void SecondManagersDestroyThemselvesUntilANewSceneTakesOver() {
        CheckpointManager checkpoints = CheckpointManager.Instance;
        PlayerInventory inventory = PlayerInventory.Instance;
        Assert.True(DestroysItself<GameController>());
        Assert.True(DestroysItself<CheckpointManager>());
        Assert.True(DestroysItself<PlayerInventory>());
        Assert.Same(checkpoints, CheckpointManager.Instance);
        Assert.Same(inventory, PlayerInventory.Instance);

        // Loading the level again brings new instances of both managers rather than keeping the
        // old ones.
        Scenes.Load(1);
        Assert.True(CheckpointManager.Instance != null && CheckpointManager.Instance != checkpoints);
        Assert.True(PlayerInventory.Instance != null && PlayerInventory.Instance != inventory);
        Assert.True(GameObject.Find("Managers") != null);

        Scenes.Load(0);
        MainTitleBgm music = MainTitleBgm.Instance;
        Assert.True(DestroysItself<MainTitleBgm>());
        Scenes.Load(0);
        Assert.True(MainTitleBgm.Instance != null && MainTitleBgm.Instance != music);
    }

    class Ping { }

    [Fact]
    public void EventsReachDeactivatedOwnersButNotDestroyedOnes() {
        int oldScene = 0, deactivated = 0;
        // This handler's owner belongs to the level loaded in the constructor, which the load
        // below replaces, so the Ping reaches only the deactivated hint's handler: (0, 1).
        EventManager.Subscribe<Ping>(GameObject.Find("Player"), e => oldScene++);
        Scenes.Load(1);
        GameObject hint = GameObject.Find("SavingHint");
        EventManager.Subscribe<Ping>(hint, e => deactivated++);
        hint.SetActive(false);
        EventManager.Publish(new Ping());
        Assert.Equal((0, 1), (oldScene, deactivated));
    }

    [Fact]
    public void EachLevelShowsTheConsoleAndStartsWithNoSighting() {
        // Cleared first so that only the level load can set it.
        Debug.developerConsoleVisible = false;
        Scenes.Load(1);
        Assert.True(Debug.developerConsoleVisible);

        Scenes.Load(0);
        GameObject seen = new GameObject("Sighting");
        seen.SetActive(false);
        LastPlayerSighting sighting = seen.AddComponent<LastPlayerSighting>();
        sighting.position = new Vector2(3, 4);
        // Activating the object resets x to 1000, so the (3, 4) set while it was inactive is
        // overwritten.
        seen.SetActive(true);
        Assert.Equal(1000, sighting.position.x);
    }
}
