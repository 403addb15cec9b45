// Stands in for UnityEngine.Video: a VideoPlayer prepares at once and records that it plays; no video is decoded.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        // The picture the video would be drawn into, kept as set.
        public Texture texture;
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }

        public void Prepare()
        {
            isPrepared = true;
        }

        public void Play()
        {
            isPrepared = true;
            isPlaying = true;
        }
    }
}
