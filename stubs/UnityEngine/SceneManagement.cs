// Stand-in for the Unity engine, not Unity: scenes, built by the builders that the host registers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        public static event Action<Scene, Scene> activeSceneChanged;
        static Scene active = new Scene { buildIndex = -1 };
        static int asked = -1;

        public static Scene GetActiveScene() => active;

        // The load happens at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => asked = sceneBuildIndex;

        internal static void Load()
        {
            if (asked < 0)
            {
                return;
            }
            var previous = active;
            active = new Scene { buildIndex = asked };
            asked = -1;
            Engine.objects.Where(g => !g.kept).ToList().ForEach(Object.Destroy);
            // A missing index throws here; Unity only logs an error.
            builders[active.buildIndex]();
            Console.WriteLine("scene " + active.buildIndex);
            activeSceneChanged?.Invoke(previous, active);
        }
    }
}
