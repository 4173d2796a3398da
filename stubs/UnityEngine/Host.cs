// Stand-in for the Unity engine, not the engine itself: the frame loop that the engine runs, driven
// here by the example and the tests. Physics events are sent with GameObject.SendMessage.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<(MonoBehaviour script, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Vector2> clicks = new List<Vector2>();

        // The text of every label, box and button that the last frame drew, in order.
        public static readonly List<string> drawn = new List<string>();

        // A click at screen point (x, y) for the next frame's GUI.
        public static void Click(float x, float y) { clicks.Add(new Vector2(x, y)); }

        // One frame: Start for new scripts, Update, the Invoke calls now due, then OnGUI.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var b in Running().Where(b => !b.started)) { b.started = true; b.Call("Start"); }
            foreach (var b in Running()) b.Call("Update");
            foreach (var i in invokes.Where(i => i.time <= Time.time).ToArray()) { invokes.Remove(i); i.script.Call(i.method); }
            drawn.Clear();
            foreach (var b in Running()) b.Call("OnGUI");
            clicks.Clear();
        }

        static MonoBehaviour[] Running()
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled).ToArray();
        }
    }
}
