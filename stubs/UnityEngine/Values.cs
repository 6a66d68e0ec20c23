// Stand-in for the Unity engine, not Unity: vectors, input, virtual time, random numbers, gravity, saved settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public enum KeyCode { UpArrow, DownArrow, W, S }

    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    // Virtual time: a frame is 0.02 s of game time.
    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static int frameCount;
        public static float time => frameCount * deltaTime;
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Random
    {
        static System.Random numbers = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => numbers.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)numbers.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Physics
    {
        /// <summary>
        /// Starts at zero here, whereas Unity's default gravity is (0, -9.81, 0).
        /// </summary>
        public static Vector3 gravity;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the run; Unity writes them to disk.
        /// </summary>
        static Dictionary<string, float> saved = new Dictionary<string, float>();
        public static float GetFloat(string key) => saved.GetValueOrDefault(key);
        public static void SetFloat(string key, float value) => saved[key] = value;
    }

    public static class Application
    {
        public static bool hasQuit;
        /// <summary>
        /// Only raises the flag; Unity closes the player.
        /// </summary>
        public static void Quit() => hasQuit = true;
    }

    public class WaitUntil
    {
        internal Func<bool> over;
        public WaitUntil(Func<bool> predicate) { over = predicate; }
    }

    public class WaitForSeconds : WaitUntil
    {
        public WaitForSeconds(float seconds) : base(null)
        {
            float end = Time.time + seconds;
            over = () => Time.time >= end;
        }
    }
}
