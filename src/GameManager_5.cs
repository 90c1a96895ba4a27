/*
 * Drives the scene's opening dialogue from Start and then hands control to bar. nvMe and
 * nvNhanVien walk in one after the other. Each speaks in turn with "noichuyen" and its own clip,
 * then settles on "dung" or "dung1", and both leave in opposite directions together. bar is
 * activated 8.6 s after start (0.5 + 0.5 + 2.8 + 0.5 + 3.8 + 0.5). The remaining public fields are
 * read by OnClickItem, which finds this component at runtime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class GameManager_5 : MonoBehaviour
{
    public GameObject nvMe;
    public GameObject nvNhanVien;
    public GameObject bar;
    public GameObject barGhepBanhPizza;
    public GameObject barGhepBanhHamberger;
    public GameObject barGhepDua;
    public GameObject tuongOt;
    public GameObject hatTieu;
    public GameObject effect;

    public AudioClip audioClip;
    public AudioClip audioClip2;
    public AudioClip audioClip1;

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
        AudioManager.audioManager.PlaySingle(audioClip2);
        iTween.MoveTo(nvMe, iTween.Hash("position", new Vector3(1.73f, nvMe.transform.position.y), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip2);
        iTween.MoveTo(nvNhanVien, iTween.Hash("position", new Vector3(-1.96f, nvNhanVien.transform.position.y), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip);
        // The wait after each AnimationName change sets how long that character talks. If a voice
        // clip changes length, the matching WaitForSeconds has to change with it.
        nvMe.GetComponent<SkeletonAnimation>().AnimationName = "noichuyen";
        yield return new WaitForSeconds(2.8f);
        nvMe.GetComponent<SkeletonAnimation>().AnimationName = "dung";
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip1);
        nvNhanVien.GetComponent<SkeletonAnimation>().AnimationName = "noichuyen";
        yield return new WaitForSeconds(3.8f);
        nvNhanVien.GetComponent<SkeletonAnimation>().AnimationName = "dung1";
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip2);
        // Both exit tweens start in the same frame, so the two characters leave together before
        // bar is shown.
        iTween.MoveTo(nvMe, iTween.Hash("position", new Vector3(6, nvMe.transform.position.y), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(nvNhanVien, iTween.Hash("position", new Vector3(-6, nvNhanVien.transform.position.y), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        bar.SetActive(true);
    }
}
