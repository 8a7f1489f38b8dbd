// A plain stand-in for the Unity engine, not the engine: time, input, overlap tests, gizmos, quitting and scene
// loading, each answering what the host set or handing the call on to it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Set by the host before each frame.</summary>
        public static float deltaTime;
    }

    public static class Input
    {
        /// <summary>What the host holds down; every other axis is 0 and every other button up.</summary>
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> buttons = new HashSet<string>();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
    }

    public static class Physics
    {
        /// <summary>A collider is its object's point: the enabled ones of the live objects strictly within radius of position.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Object.FindObjectsOfType<Collider>().Where(collider => collider.enabled && (collider.transform.position - position).magnitude < radius).ToArray();
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius) =>
            Console.WriteLine($"gizmo: {color} wire sphere at {center}, radius {radius:F2}");
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host listens here and replaces the scene's objects with the named scene's.</summary>
        public static event Action<string> loadingScene;

        public static void LoadScene(string sceneName) => loadingScene?.Invoke(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
    }
}
