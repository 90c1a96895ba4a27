/*
 * Plays a timed cutscene as soon as the scene starts. Each iTween move is followed by a wait equal
 * to its 0.5-second tween time, so the next step starts only after arrival. Each voice clip gets a
 * fixed wait that is not read from the clip. The whole sequence lasts 15.7 seconds before
 * actionNext appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class GameManager3 : MonoBehaviour
{
    public GameObject nvMe;
    public GameObject nvNhanVien;
    public GameObject actionNext;
    public AudioClip audioClip;
    public AudioClip audioClip1;
    public AudioClip audioClip2;
    public AudioClip audioClip3;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DelayTime());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator DelayTime()
    {
        // A two-argument Vector3 has z = 0, so the character is also placed on the z = 0 plane.
        iTween.MoveTo(nvMe, iTween.Hash("position", new Vector3(-0.76f, 1.28f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip, false);
        // 2.6 seconds is the time allowed for audioClip. A longer clip would overlap the next one
        // unless this wait changes.
        yield return new WaitForSeconds(2.6f);
        nvMe.GetComponent<SkeletonAnimation>().AnimationName = "noichuyen";
        AudioManager.audioManager.PlaySingle(audioClip1, false);
        yield return new WaitForSeconds(2.6f);
        // "noichuyen" and "dung" are Spine animation names, so they must match the skeleton data
        // exactly.
        nvMe.GetComponent<SkeletonAnimation>().AnimationName = "dung";
        iTween.MoveTo(nvNhanVien, iTween.Hash("position", new Vector3(-2.86f, -1.27f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        nvNhanVien.GetComponent<SkeletonAnimation>().AnimationName = "talk";
        AudioManager.audioManager.PlaySingle(audioClip2, false);
        yield return new WaitForSeconds(3.5f);
        nvNhanVien.GetComponent<SkeletonAnimation>().AnimationName = "stand";
        yield return new WaitForSeconds(0.5f);
        // Both characters leave to x = -6 one after the other, each keeping its own y.
        iTween.MoveTo(nvMe, iTween.Hash("position", new Vector3(-6, 1.28f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(nvNhanVien, iTween.Hash("position", new Vector3(-6, -1.27f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip3, false);
        yield return new WaitForSeconds(4.5f);
        actionNext.SetActive(true);
    }
}
