// Stands in for Unity's AudioSource and the sound device behind it: it writes what it starts or
// stops, with the clip's name, instead of playing it.
namespace UnityEngine
{
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public void Play()
        {
            Debug.Log("[sound] plays " + clip.name + " at volume " + volume);
        }

        public void Stop()
        {
            Debug.Log("[sound] stops " + clip.name);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Debug.Log("[sound] plays " + oneShot.name + " once");
        }
    }
}
