// Stand-in for Unity's media components: AudioSource writes what it plays to the console (nothing is heard),
// AudioClip and Texture are named placeholders, GUITexture, Animator keeps its bools, Camera only its flag.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Texture : Object { }

    public class GUITexture : Behaviour
    {
        public Texture texture;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public AudioClip clip;
        public void Play() { PlayOneShot(clip, 1); }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (!mute) Debug.Log("sound: " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
    }
}
