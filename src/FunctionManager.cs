/*
 * Gathers single-step scene actions: showing objects, firing the MoNap trigger on an Animator, and
 * spawning gameManager_5's effect prefab at the world origin for 5 s. Timed sequences run as
 * coroutines. DelayTime shrinks barGhepBanhPizza's first child and then hides barGhepBanhPizza and
 * shows banhPizza, bar and banTayNext. NvNoi and NvNoi1 play nvNu's talk animation, then slide
 * characters and show banTayChiVongQuay. gameManager_5 is looked up in Start, so VisibleTuongOt
 * and VisibleBar need Start to have run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class FunctionManager : MonoBehaviour
{

    public GameObject actionNext;
    private GameManager_5 gameManager_5;
    public GameObject banTayNext;
    public GameObject bar;
    public GameObject barGhepBanhPizza;
    public GameObject banhPizza;
    public GameObject nvNu;
    public GameObject nvBo;
    public GameObject banTayChiVongQuay;
    public AudioClip audioClip;
    // Start is called before the first frame update
    void Start()
    {
        gameManager_5 = FindObjectOfType<GameManager_5>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void EnabeThungRac(GameObject thungRac)
    {
        thungRac.GetComponent<Animator>().SetTrigger("MoNap");
    }

    public void EnableActionNext(GameObject ActionNext)
    {
        ActionNext.SetActive(true);
    }
    public void EnableChild(GameObject objectT)
    {
        objectT.transform.GetChild(0).gameObject.SetActive(true);
    }
    public void EnableActionNext1()
    {
        actionNext.SetActive(true);
    }
    public void VisibleTuongOt()
    {
       GameObject effectClone = Instantiate(gameManager_5.effect, new Vector3(0, 0), Quaternion.identity) as GameObject;
        Destroy(effectClone, 5f);
        gameManager_5.tuongOt.SetActive(false);
        banTayNext.SetActive(true);
    }
    public void VisibleBar()
    {
        GameObject effectClone = Instantiate(gameManager_5.effect, new Vector3(0, 0), Quaternion.identity) as GameObject;
        Destroy(effectClone, 5f);
        // Turning off the AudioSource on this object stops its playback before the delayed swap.
        gameObject.GetComponent<AudioSource>().enabled = false;
        StartCoroutine(DelayTime());
    }
    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(1f);
        iTween.ScaleTo(barGhepBanhPizza.transform.GetChild(0).gameObject, iTween.Hash(
                 "scale", new Vector3(0, 0),
                 "time", 1f,
                 "easetype", iTween.EaseType.linear));
        // This second wait matches the 1 s scale tween, so the swap happens only after the child
        // has shrunk to zero.
        yield return new WaitForSeconds(1f);

        banTayNext.SetActive(true);
        barGhepBanhPizza.SetActive(false);
        banhPizza.SetActive(true);
        bar.SetActive(true);
    }

    IEnumerator NvNoi()
    {
        AudioManager.audioManager.PlaySingle(audioClip, false);
        nvNu.GetComponent<SkeletonAnimation>().AnimationName = "talk";
        yield return new WaitForSeconds(3.4f);
        nvNu.GetComponent<SkeletonAnimation>().AnimationName = "stand";
        iTween.MoveTo(nvNu, iTween.Hash(
       "position", new Vector3(6.0f, -1.37f),
        "time", 0.5f,
        "easetype", iTween.EaseType.linear,
        "isLocal", true));
        yield return new WaitForSeconds(0.5f);
        // nvBo's current world y is passed as the target y of this local move, so its y stays put
        // only when its world and local y agree.
        iTween.MoveTo(nvBo, iTween.Hash(
       "position", new Vector3(-3.03f, nvBo.transform.position.y),
        "time", 0.5f,
        "easetype", iTween.EaseType.linear,
        "isLocal", true));
        yield return new WaitForSeconds(0.5f);
        banTayChiVongQuay.SetActive(true);
    }

    IEnumerator NvNoi1()
    {
        AudioManager.audioManager.PlaySingle(audioClip, false);
        nvNu.GetComponent<SkeletonAnimation>().AnimationName = "talk";
        yield return new WaitForSeconds(4.6f);
        nvNu.GetComponent<SkeletonAnimation>().AnimationName = "stand";
        iTween.MoveTo(nvNu, iTween.Hash(
       "position", new Vector3(-6.0f, -1.27f),
        "time", 0.5f,
        "easetype", iTween.EaseType.linear,
        "isLocal", true));

        // Unlike NvNoi, there is no wait after the move, so the hint appears as nvNu starts
        // sliding.
        banTayChiVongQuay.SetActive(true);
    }
}
