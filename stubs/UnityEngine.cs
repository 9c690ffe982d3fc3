// Stand-in for the rest of UnityEngine that the game's scripts call: Vector3, Rect, Random,
// Screen, Camera, AudioSource, Application.ExternalCall, the script attributes, and
// SceneManager.LoadScene. It draws and plays nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public static bool operator ==(Rect a, Rect b) => (a.x, a.y, a.width, a.height) == (b.x, b.y, b.width, b.height);
        public static bool operator !=(Rect a, Rect b) => !(a == b);
        public override bool Equals(object obj) => obj is Rect r && this == r;
        public override int GetHashCode() => (x, y, width, height).GetHashCode();
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Screen
    {
        public static int width { get; private set; } = 960;
        public static int height { get; private set; } = 600;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.Find("Main Camera")?.GetComponent<Camera>();

        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public float orthographicSize { get; set; } = 5;

        /// <summary>Orthographic: the camera's position is the screen's centre, and orthographicSize is half its height.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelsPerUnit = Screen.height / (2 * orthographicSize);
            var centre = transform.position;
            return new Vector3(Screen.width / 2f + (position.x - centre.x) * pixelsPerUnit,
                Screen.height / 2f + (position.y - centre.y) * pixelsPerUnit, position.z - centre.z);
        }
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
        }
    }

    public static class Application
    {
        /// <summary>The game's web page defines the function; here the call is written on standard output.</summary>
        public static void ExternalCall(string functionName, params object[] args) =>
            Console.WriteLine("ExternalCall " + functionName + "(" + string.Join(", ", args) + ")");
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>What builds each scene, by build index; the start registers them.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Clear();
            scenes[sceneBuildIndex]();
        }
    }
}

namespace UnityEngine.UI
{
    // gameData.cs names this namespace; nothing in it is called.
    internal class Namespace
    {
    }
}
