// Stand-in for the Unity engine: ParticleSystem, which only knows whether it has been played.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
