/*
 * Plays looping background music and one-shot sounds loaded from Resources under "Audio/", with an
 * on/off flag kept in PlayerPrefs that the play and pause calls check first. Background music uses
 * one AudioSource made on first use. Sounds draw from a pool of AudioSource components on the same
 * GameObject: one is added when the pool is empty, and each goes back to the pool after its clip's
 * length.
 */
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

public class AudioManager : AlveVioSingle<AudioManager>
{
    
    //背景音乐音效
    private AudioSource BgAudio;

    public void PlayBg(string bgname)
    {
        //判断静音
        if (PlayerPrefs.GetInt("AudioManagerOn_Off", 1) != 1)
        {
            return;
        }
        if (BgAudio == null)
        {
            // The source is made on the first call; each call sets the clip it names.
            BgAudio = gameObject.AddComponent<AudioSource>();
            BgAudio.loop = true;
            BgAudio.playOnAwake = true;
        }
        BgAudio.clip = Resources.Load<AudioClip>("Audio/"+bgname);
        BgAudio.Play();
    }
    public void PauseBg()
    {
        //判断静音
        if (PlayerPrefs.GetInt("AudioManagerOn_Off", 1) != 1)
        {
            return;
        }
        if (BgAudio != null)
        {
            BgAudio.Pause();
        }
    }
    public void SetBgVolume(float volume)
    {
        if (BgAudio != null)
        {
            BgAudio.volume =volume;
        }
    }
    //无限制音效
    private List<AudioSource> usableSource = new List<AudioSource>();

    public void PlaySound(string path,float delaytime =0f)
    {
        //判断静音
        if (PlayerPrefs.GetInt("AudioManagerOn_Off", 1) != 1)
        {
            return;
        }
        // Observable.Timer delays the play: PlaySound("click", 0.5f) starts half a second later,
        // and a 2 s clip returns its source to the pool 2 s after that.
        Observable.Timer(System.TimeSpan.FromSeconds(delaytime)).Subscribe(_ =>
        {

            AudioSource source = GetUsableSource();
            var clip = Resources.Load<AudioClip>("Audio/" + path );

            source.clip = clip;
            source.spatialBlend = 1;   //1是3D音效，0是2D
            source.volume = 1;
            source.Play();
            source.loop = false;
            source.maxDistance = 0;
            //播放音效过后回收，下次使用的时候可以节省资源
            StartCoroutine(Recycle(source, clip.length));
        });

    }
    /// <summary>
    /// 设置播放
    /// </summary>
    /// <param name="or"></param>
    public void SetAudioOn_Off(bool or)
    {
        //静音保存
        PlayerPrefs.SetInt("AudioManagerOn_Off", or ? 1 : 0);

        if (BgAudio != null)
        {
            // Turning audio off only zeroes background volume; sounds already playing continue,
            // and turning it on sets volume to 1, replacing any SetBgVolume value.
            BgAudio.volume = or ? 1 : 0;
        }
        
    }
    /// <summary>
    /// 判读是否静音
    /// </summary>
    /// <returns></returns>
    public bool GetAudioOn_Off()
    {
        return PlayerPrefs.GetInt("AudioManagerOn_Off",  1)==1;
    }

    IEnumerator Recycle(AudioSource clip, float time)
    {
        //等待音乐结束再终止协程，不然会没有声音                                     
        yield return new WaitForSeconds(time);
        clip.Stop();
        usableSource.Add(clip);
    }
    private AudioSource GetUsableSource()
    {
        AudioSource source = null;
        // Takes the earliest returned source first; a new component is added only when none is
        // free, so the pool grows to the largest number of overlapping sounds.
        if (usableSource.Count > 0)
        {
            source = usableSource[0];
            usableSource.Remove(source);
        }
        else
        {
            source = gameObject.AddComponent<AudioSource>();
        }
        return source;
    }

}
