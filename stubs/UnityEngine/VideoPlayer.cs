// Stand-in for the Unity engine (UnityEngine.Video): plays a blank clip of length seconds
// as the frames run; nothing is decoded or drawn. Not Unity's code.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;
        public bool isLooping;
        /// <summary>
        /// Settable here; read-only in Unity, taken from the clip.
        /// </summary>
        public double length;
        public bool isPlaying { get; private set; }
        double played;

        public void Play() => isPlaying = true;

        public void Stop()
        {
            isPlaying = false;
            played = 0;
        }

        // each frame: at the clip's end it starts again if looping, else stops
        void Update()
        {
            if (!isPlaying)
                return;
            played += Time.deltaTime;
            if (played < length)
                return;
            played = 0;
            isPlaying = isLooping;
            loopPointReached?.Invoke(this);
        }
    }
}
