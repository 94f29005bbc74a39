// A plain stand-in for the rest of the Unity engine API that the scripts use, not Unity itself:
// plain state for lights, sound and animation, a stand-in display, input, time, maths, the log and
// PlayerPrefs kept in a file in the working folder.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }

        public override string ToString() {
            return "(" + x + ", " + y + ")";
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static implicit operator Vector3(Vector2 v) {
            return new Vector3(v.x, v.y);
        }

        public override string ToString() {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Color {
        public float r, g, b, a;
        public static Color white { get { return new Color(1, 1, 1, 1); } }

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// Compares the four components exactly; Unity's Color equality allows a tiny difference,
        /// so colours that Unity treats as equal can differ in this stub.
        /// </summary>
        public static bool operator ==(Color c, Color d) {
            return c.r == d.r && c.g == d.g && c.b == d.b && c.a == d.a;
        }

        public static bool operator !=(Color c, Color d) {
            return !(c == d);
        }

        public override string ToString() {
            return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
        }
    }

    public static class Mathf {
        public static float Sin(float f) {
            return (float)System.Math.Sin(f);
        }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max) {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Time {
        public static float time { get; internal set; }
        public static float fixedDeltaTime { get { return 0.02f; } }
        /// <summary>
        /// Always 0.02 seconds in this stub, the same as fixedDeltaTime; in Unity deltaTime is the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return fixedDeltaTime; } }
    }

    public static class Debug {
        public static bool developerConsoleVisible;

        public static void Log(object message) {
            System.Console.WriteLine(message);
        }
    }

    public enum KeyCode { Return, C, E, Q, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

    public static class Input {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) {
            return down.Contains(key);
        }
    }

    public static class Application {
        /// <summary>
        /// Saves the preferences, as Unity does on quitting, and ends the host's loop.
        /// </summary>
        public static void Quit() {
            PlayerPrefs.Save();
            Host.running = false;
        }
    }

    public static class PlayerPrefs {
        const string file = "playerprefs.txt";
        static Dictionary<string, object> saved;

        /// <summary>
        /// Read back from the file at first use; one line a value: its kind, key and value.
        /// </summary>
        static Dictionary<string, object> Values {
            get {
                if (saved == null) {
                    saved = new Dictionary<string, object>();
                    foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0]) {
                        string[] parts = line.Split('\t', 3);
                        saved[parts[1]] = parts[0] == "int" ? int.Parse(parts[2])
                            : parts[0] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture)
                            : (object)parts[2];
                    }
                }
                return saved;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) {
            return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0) {
            return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static string GetString(string key) {
            return Values.TryGetValue(key, out object v) && v is string s ? s : "";
        }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save() {
            var lines = new List<string>();
            foreach (var pair in Values) {
                string kind = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                lines.Add(kind + "\t" + pair.Key + "\t" + System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(file, lines);
        }
    }

    public class Light : Behaviour {
        public float range = 10, spotAngle = 30, intensity = 1;
    }

    public class AudioSource : Component {
        public float volume = 1, pitch = 1;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public struct AnimatorStateInfo {
        internal string state;

        public bool IsName(string name) {
            return name == state;
        }
    }

    public class Animator : Component {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state = "";

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name) {
            return bools.TryGetValue(name, out bool value) && value;
        }

        /// <summary>
        /// The new state shows at once in GetCurrentAnimatorStateInfo, which also ignores its layer
        /// index; Unity's Animator enters the state only at its next update and reads the given
        /// layer.
        /// </summary>
        public void Play(string stateName) { state = stateName; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
            return new AnimatorStateInfo { state = state };
        }
    }

    public class Sprite : Object { }

    public class TextAsset : Object {
        public byte[] bytes;
    }

    public struct Resolution {
        public int width, height;
    }

    /// <summary>
    /// A stand-in display: it prints its new mode when the mode changes.
    /// </summary>
    public static class Screen {
        public static Resolution[] resolutions = {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1920, height = 1080 },
            new Resolution { width = 2560, height = 1440 }
        };
        public static Resolution currentResolution = resolutions[1];
        static bool full = true;

        public static bool fullScreen {
            get { return full; }
            set { SetResolution(currentResolution.width, currentResolution.height, value); }
        }

        /// <summary>
        /// Takes effect at once and prints the new mode; Unity applies a resolution change when the
        /// current frame finishes and prints nothing.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) {
            if (width == currentResolution.width && height == currentResolution.height && fullscreen == full) return;
            currentResolution = new Resolution { width = width, height = height };
            full = fullscreen;
            Debug.Log("Display: " + width + " x " + height + (fullscreen ? ", fullscreen" : ", windowed"));
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        public Color color = Color.white;
    }

    public class Dropdown : Component {
        public List<string> options = new List<string>();
        public int value;

        public void ClearOptions() { options.Clear(); }
        public void AddOptions(List<string> newOptions) { options.AddRange(newOptions); }
        /// <summary>
        /// Does nothing in this stub; in Unity it updates the dropdown's caption to show the
        /// selected option.
        /// </summary>
        public void RefreshShownValue() { }
    }

    public class Toggle : Component {
        public bool isOn;
    }
}
