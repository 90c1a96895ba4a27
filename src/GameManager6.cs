/*
 * Plays the scene's opening sequence once from Start. nv slides to x = -2.83 with a movement
 * sound, plays "talk" with the voice clip for 3.7 s, returns to "stand", then slides off to x =
 * -6. thungRac appears 7.7 s after start and banTayNext two seconds after that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class GameManager6 : MonoBehaviour
{
    public GameObject nv;
    public GameObject thungRac;
    public GameObject banTayNext;
    public AudioClip audioClip;
    public AudioClip audioClip2;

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
        // The two-argument Vector3 keeps nv's current y and sets z to 0. The following 0.5 s wait
        // matches the tween time, so talking starts on arrival.
        iTween.MoveTo(nv, iTween.Hash("position", new Vector3(-2.83f, nv.transform.position.y), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip);
        nv.GetComponent<SkeletonAnimation>().AnimationName = "talk";
        yield return new WaitForSeconds(3.7f);
        nv.GetComponent<SkeletonAnimation>().AnimationName = "stand";
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip2);
        iTween.MoveTo(nv, iTween.Hash("position", new Vector3(-6, nv.transform.position.y), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        thungRac.SetActive(true);
        yield return new WaitForSeconds(2f);
        banTayNext.SetActive(true);
    }

}
