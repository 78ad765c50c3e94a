// Stand-in of Unity's scene manager (UnityEngine.SceneManagement), written for Run Deer Run: not Unity itself.
// The build order is read from ProjectSettings/EditorBuildSettings.asset; the host builds each scene's objects.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        static readonly List<string> scenes = ReadBuildSettings();
        static Scene active;
        public static Action<Scene> sceneLoaded; // the host's: builds the objects of the scene

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => LoadScene(scenes.IndexOf(sceneName));

        /// <summary>
        /// This stub loads at once and runs sceneLoaded before returning. Unity loads the scene in
        /// the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.objects.ForEach(Object.Destroy);
            Engine.objects.Clear();
            Engine.invokes.Clear();
            Engine.routines.Clear();
            Engine.touching.Clear();
            Engine.clock = 0;
            active = new Scene { name = scenes[sceneBuildIndex], buildIndex = sceneBuildIndex };
            Engine.Show("scene " + active.name);
            Engine.building = true;
            sceneLoaded?.Invoke(active);
            Engine.building = false;
        }

        static List<string> ReadBuildSettings()
        {
            var list = new List<string>();
            bool enabled = false;
            foreach (var line in File.ReadLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "EditorBuildSettings.asset")))
            {
                var entry = line.Trim().TrimStart('-', ' ');
                if (entry.StartsWith("enabled:")) enabled = entry.EndsWith("1");
                else if (entry.StartsWith("path:") && enabled) list.Add(Path.GetFileNameWithoutExtension(entry));
            }
            return list;
        }
    }
}
