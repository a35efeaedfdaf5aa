/*
 * Plays background music through one AudioSource, using clips loaded by name from the Resources
 * folder sound/BGM/. Every volume written here is half the user's BGM volume setting, and
 * BGM_Volume can scale it down further.
 */
using UnityEngine;
using pot;

//BGM一括管理
public class BGM_Sound : MonoBehaviour
{
    //------------------
    //  変数宣言
    //------------------
    public AudioSource audioSource;        //オーディオソース

    //------------------
    //  定数宣言
    //------------------
    string bgm_directory = "sound/BGM/";    //ソースディレクトリ
    /// <summary>
    /// Halves every volume written here; a setting of 0.8 gives 0.4, and BGM_Volume(0.5) then gives
    /// 0.2.
    /// </summary>
    float volumeModulate = 0.5f;            //ボリューム調整項
    //------------------
    //  処理
    //------------------
    void Start()
    {
        // The setting is read only here and in the two volume methods, so a later change takes
        // effect only on the next BGM_Volume or BGM_VolumeReset call.
        audioSource.volume = volumeModulate * UsrData.LocalSettings.SoundnBgmVolume;
    }

    void Update()
    {
    }

    //------------------
    //  ボリューム特別調整
    //------------------
    public void BGM_Volume(float vol)
    {
        audioSource.volume = vol * volumeModulate * UsrData.LocalSettings.SoundnBgmVolume;
    }

    //------------------
    //  ボリューム特別調整解除
    //------------------
    public void BGM_VolumeReset()
    {
        audioSource.volume = volumeModulate * UsrData.LocalSettings.SoundnBgmVolume;
    }

    //------------------
    //  音楽チェンジ再生
    //------------------
    public void BGM_ChangePlay(string str)
    {
        // Compares against the clip's name rather than its path, so requesting the current track
        // again leaves it playing without a restart.
        if( audioSource.clip != null
        &&  audioSource.clip.name == str )
        {
            return;
        }

        BGM_Change(str);
        BGM_Play();
    }

    //------------------
    //  音楽変更
    //------------------
    public void BGM_Change(string str)
    {
        // Resources.Load returns null for a missing asset, which leaves the source with no clip.
        AudioClip resource = (AudioClip)Resources.Load(bgm_directory + str);
        audioSource.clip = resource;
    }

    //------------------
    //  音楽再生
    //------------------
    public void BGM_Play()
    {
        // Play is called only when idle, so calling this while music runs does not restart it.
        if( !audioSource.isPlaying )
        {
            audioSource.Play();
        }
    }
    //------------------
    //  音楽一時停止
    //------------------
    public void BGM_Pause()
    {
        if( audioSource.isPlaying )
        {
            audioSource.Pause();
        }
    }

    //------------------
    //  音楽停止
    //------------------
    public void BGM_stop()
    {
        if( audioSource.isPlaying )
        {
            audioSource.Stop();
        }
    }

    //------------------
    //  ピッチ調整
    //------------------
    public void BGM_Pitch(float pitch)
    {
        audioSource.pitch = pitch;
    }
}
