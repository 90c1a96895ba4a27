/*
 * Runs a scripted intro from Start. nv walks to x = 2.71, speaks with "talk" for 3.1 s, returns to
 * "stand" and walks off to x = 6. banTayNext is activated 5.6 s after start (0.5 + 3.1 + 1 + 1).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class GameManager7 : MonoBehaviour
{
    public GameObject nv;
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
        iTween.MoveTo(nv, iTween.Hash("position", new Vector3(2.71f, nv.transform.position.y), "time", 0.5f, "easetype", iTween.EaseType.linear));
        AudioManager.audioManager.PlaySingle(audioClip2);
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip);
        nv.GetComponent<SkeletonAnimation>().AnimationName = "talk";
        // This wait sets how long the "talk" animation plays, so it has to follow the length of
        // audioClip.
        yield return new WaitForSeconds(3.1f);
        nv.GetComponent<SkeletonAnimation>().AnimationName = "stand";
        yield return new WaitForSeconds(1f);
        AudioManager.audioManager.PlaySingle(audioClip2);
        iTween.MoveTo(nv, iTween.Hash("position", new Vector3(6f, nv.transform.position.y), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        banTayNext.SetActive(true);
    }
}
