/*
 * Pops this object up from zero scale, plays the clip, waits timeSound seconds, shrinks it away,
 * then activates actionNext and hides popUpNv. With timeSound 2, the whole sequence takes 3 s
 * (0.5+2+0.5).
 */
using UnityEngine;
using System.Collections;

public class ManagerNvNoi : MonoBehaviour
{
    public GameObject actionNext;
    public GameObject popUpNv;
    public float timeSound;
    public AudioClip audioClip;
    // Use this for initialization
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
        // Starting at zero makes it grow from nothing, whatever scale it had in the scene.
        this.transform.localScale = new Vector3(0, 0);
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1, 1), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip, false);
        // Timed from the start of the clip, not from its end, so the clip's length does not change
        // the wait.
        yield return new WaitForSeconds(timeSound);
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        actionNext.SetActive(true);
        popUpNv.SetActive(false);
    }
}
