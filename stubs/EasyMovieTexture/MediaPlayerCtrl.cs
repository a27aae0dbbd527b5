// Stand-in for Easy Movie Texture's MediaPlayerCtrl (Asset Store): Play plays until the host ends the video,
// which raises OnEnd; Stop stops it.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public delegate void VideoEnd();
    public VideoEnd OnEnd;
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
    /// The host's call: the video reached its end.
    public void EndVideo() { isPlaying = false; OnEnd?.Invoke(); }
}
