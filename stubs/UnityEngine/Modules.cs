// Stand-in for Unity's scene manager, UI components and audio source: values are held, nothing is
// drawn, and a sound that plays writes one line naming it.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// Stand-in only: builds the named scene's objects when it loads. The start sets it.
        /// </summary>
        public static Action<string> build;

        /// <summary>
        /// At the end of the frame, destroys every object not given to DontDestroyOnLoad and builds
        /// the scene.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.active };
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Image : Component
    {
        public bool enabled = true;
    }
}

// The engine keeps its audio source in UnityEngine; here it stands in UnityEngine.Audio, which
// AudioManager names, since a namespace exists only through a type in it.
namespace UnityEngine.Audio
{
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + gameObject.name);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
