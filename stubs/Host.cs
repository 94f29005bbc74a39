// A plain stand-in for the Unity player's main loop, not Unity itself, and the one part here with
// no Unity API: it registers the scenes in build order, presses keys and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public static class Host {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static bool building;
        internal static int frame;
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        /// <summary>
        /// Cleared by Application.Quit.
        /// </summary>
        public static bool running = true;

        public static void AddScene(string name, Action build) {
            scenes.Add((name, build));
        }

        /// <summary>
        /// The key is down in the next frame.
        /// </summary>
        public static void Press(KeyCode key) {
            pressed.Add(key);
        }

        public static void Run(float seconds) {
            for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime); i++) Frame();
        }

        public static void Frame() {
            Input.down = new HashSet<KeyCode>(pressed);
            pressed.Clear();
            if (SceneManager.pending >= 0) Load(SceneManager.pending);
            foreach (MonoBehaviour m in Behaviours()) {
                if (m.on && !m.started) {
                    m.started = true;
                    m.Send("Start");
                }
            }
            Physics2D.Step();
            MonoBehaviour.Resume(typeof(WaitForFixedUpdate));
            foreach (MonoBehaviour m in Behaviours()) {
                if (m.on && m.started) m.Send("Update");
            }
            MonoBehaviour.Resume(null);
            MonoBehaviour.Resume(typeof(WaitForEndOfFrame));
            Time.time += Time.fixedDeltaTime;
            frame++;
        }

        static MonoBehaviour[] Behaviours() {
            return GameObject.all.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
        }

        /// <summary>
        /// Destroys the old scene's objects and builds the new one; Awake and OnEnable wait until
        /// all of its objects exist, as when Unity loads a scene.
        /// </summary>
        static void Load(int index) {
            SceneManager.pending = -1;
            foreach (GameObject g in GameObject.all.ToArray()) g.Kill();
            SceneManager.active = new Scene { name = scenes[index].name, buildIndex = index };
            building = true;
            scenes[index].build();
            building = false;
            foreach (GameObject g in GameObject.all.ToArray()) g.RefreshAll();
        }
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager {
        internal static Scene active;
        internal static int pending = -1;

        public static Scene GetActiveScene() {
            return active;
        }

        /// <summary>
        /// Loads at the start of the next frame, as Unity does.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) {
            pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName) {
            pending = Host.scenes.FindIndex(s => s.name == sceneName);
        }
    }
}
