// Stand-in for the Unity engine (UnityEngine): audio sources, clips and the listener; a heard sound is written as "sound: <clip name>".
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            Heard(clip, volumeScale);
        }

        public void Stop()
        {
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            if (clip != null && volume * AudioListener.volume > 0f)
            {
                Host.Output("sound: " + clip.name);
            }
        }

        // A disabled or inactive source, a muted one or one at no volume (its own or the listener's) is silent.
        private void Heard(AudioClip c, float volumeScale)
        {
            if (c != null && enabled && gameObject.activeInHierarchy && !mute && volume * volumeScale * AudioListener.volume > 0f)
            {
                Host.Output("sound: " + c.name);
            }
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }
}
