/*
 * Turns on PointVideoCanvas when the VideoPlayer on this object finishes preparing its video.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// RequireComponent ensures that GetComponent&lt;VideoPlayer&gt; in Awake finds a player.
    /// </summary>
    [RequireComponent(typeof(VideoPlayer))]
    public class VideoPlayerGui : uFrameComponent
    {
        private VideoPlayer mVideoPlayer;
        GameObject pointVideoCanvas;
        void Awake () 
        {
            mVideoPlayer = GetComponent<VideoPlayer>();
            mVideoPlayer.prepareCompleted += OnprePareComplete;
            GameObjectRef  refs = GetComponent<GameObjectRef>();
            pointVideoCanvas = refs["PointVideoCanvas"];
        }

        void OnprePareComplete(VideoPlayer source)
        {
            // The activeSelf check leaves an already shown canvas untouched on repeated
            // preparations.
            if (!pointVideoCanvas.activeSelf)
            {
                pointVideoCanvas.SetActive(true);
            }
        }
    }
}
