/*
 * Plays the assigned intro video and, once it reaches its end point, stops it and loads scene
 * table 0 through scene_loader.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class intro_video : MonoBehaviour
{
    [SerializeField] private VideoPlayer videoPlayer;

    void Start()
    {
    }
    void Update()
    {
        // 動画をループ再生するかどうか
        videoPlayer.isLooping = true;

        // 動画を再生終了したら、FinishPlayingVideoメソッドを呼ぶ
        videoPlayer.loopPointReached -= FinishPlayingVideo;
        videoPlayer.loopPointReached += FinishPlayingVideo;

        // Videoを再生する
        videoPlayer.Play();
    }

    public void FinishPlayingVideo(VideoPlayer vp)
    {
        // Videoを停止
        videoPlayer.Stop();

        // モジュールロード
        scene_loader.active_scene_table(0);
    }
}
