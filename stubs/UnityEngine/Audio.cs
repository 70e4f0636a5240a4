// Stand-in for Unity's sound: AudioSource and AudioListener keep their state and play nothing.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}
