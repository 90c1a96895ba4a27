/*
 * Plays a character turn from Start: the object slides to local (posX, posY), shows its Spine
 * "talk" animation with audioClip for time seconds, returns to "stand", slides out to local x -8
 * and then activates actionNext. audioClip2 plays at each move.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Spine.Unity;

public class Nv_Lv1 : MonoBehaviour
{
    public GameObject actionNext;
    public float time;
    public float posX;
    public float posY;
    public AudioClip audioClip;
    public AudioClip audioClip2;
    
    void Start()
    {
        StartCoroutine(DelayTime());
    }

    void Update()
    {
        
    }
    IEnumerator DelayTime ()
    {
        AudioManager.audioManager.PlayMusic(audioClip2);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(posX, posY), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
        yield return new WaitForSeconds(0.5f);
        gameObject.GetComponent<SkeletonAnimation>().AnimationName = "talk";
        AudioManager.audioManager.PlayMusic(audioClip);
        // time is the only variable wait, so the whole turn lasts time + 1.5 s.
        yield return new WaitForSeconds(time);
        gameObject.GetComponent<SkeletonAnimation>().AnimationName = "stand";
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlayMusic(audioClip2);
        // Keeps the current local y, as isLocal takes the position in the parent's space.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-8f, transform.localPosition.y), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
        yield return new WaitForSeconds(0.5f);
        actionNext.SetActive(true);
    }
}
