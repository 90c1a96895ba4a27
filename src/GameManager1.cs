/*
 * Runs a fixed scene in one coroutine from Start: nvMe and nvNhanVien slide in, take turns setting
 * their Spine animation to "noichuyen" while a clip plays, nvMe slides out, nvNhanVien speaks once
 * more and slides out, and thungRac is switched on. time1, time2 and time3 set how long each
 * speaking step lasts; every other wait is 0.5 s, so the run takes time1 + time2 + time3 + 3 s.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Spine.Unity;

public class GameManager1 : MonoBehaviour
{
    public GameObject nvMe;
    public GameObject nvNhanVien;
    public GameObject panel;
    public GameObject panel1;
    public AudioClip audioClip;
    public AudioClip audioClip1;
    public AudioClip audioClip2;
    public AudioClip audioClip3;
    public float time1;
    public float time2;
    public float time3;

    public GameObject thungRac;

    void Start()
    {
        StartCoroutine(DelayTime());
    }

    void Update()
    {
        
    }
    IEnumerator DelayTime()
    {
        AudioManager.audioManager.PlayMusic(audioClip2);
        iTween.MoveTo(nvMe, iTween.Hash("position", new Vector3(-2.26f, -3.49f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        // Waiting the tween's own length lets the next step start as the move ends.
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlayMusic(audioClip2);
        iTween.MoveTo(nvNhanVien, iTween.Hash("position", new Vector3(2.37f, -3.37f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // Setting AnimationName on the SkeletonAnimation switches the playing animation.
        nvMe.GetComponent<SkeletonAnimation>().AnimationName = "noichuyen";
        AudioManager.audioManager.PlayMusic(audioClip);
        yield return new WaitForSeconds(time1);
        nvMe.GetComponent<SkeletonAnimation>().AnimationName = "dung";
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlayMusic(audioClip1);
        nvNhanVien.GetComponent<SkeletonAnimation>().AnimationName = "noichuyen";
        yield return new WaitForSeconds(time2);
        nvNhanVien.GetComponent<SkeletonAnimation>().AnimationName = "dung1";
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(nvMe, iTween.Hash("position", new Vector3(-6.26f, -3.49f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        nvNhanVien.GetComponent<SkeletonAnimation>().AnimationName = "noichuyen";
        AudioManager.audioManager.PlayMusic(audioClip3);
        yield return new WaitForSeconds(time3);
        nvNhanVien.GetComponent<SkeletonAnimation>().AnimationName = "dung1";
        iTween.MoveTo(nvNhanVien, iTween.Hash("position", new Vector3(6.37f, -3.37f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // Optional, so the scene still completes without it.
        if (thungRac != null)
        {
            thungRac.SetActive(true);
        }
        
        

    }
}
