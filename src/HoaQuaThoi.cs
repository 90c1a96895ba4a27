/*
 * When this item enters a trigger tagged "ThungRac", it plays an effect there, and a coroutine
 * stops dragging, lifts it to local y 0.5 while spinning two turns, drops it to local y -1.3 while
 * shrinking, then destroys it. The static dem counts items across all instances. The sixth also
 * triggers "DongNap" on the Animator of thungRac's second child, plays two clips, slides thungRac
 * to local x 7, destroys it and shows bar.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class HoaQuaThoi : MonoBehaviour
{
    public static int dem;
    public GameObject thungRac;
    public GameObject bar;
    public GameObject effect;
    public AudioClip audioClip;
    public AudioClip audioClip1;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "ThungRac")
        {

           
            GameObject Effect = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(Effect, 5f);
            StartCoroutine(DelayTime());
        }
    }
    IEnumerator DelayTime()
    {
        gameObject.transform.GetComponent<Dragable2>().check2 = false;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0f, 0.5f), "time", 0.5f, "easetype", iTween.EaseType.linear,"isLocal",true));
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 720), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0f, -1.3f), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 1f, "easetype", iTween.EaseType.linear));
        dem++;
        yield return new WaitForSeconds(0.5f);
        // Exactly the sixth item, so only one instance runs the ending.
        if (dem == 6)
        {
            thungRac.transform.GetChild(1).GetComponent<Animator>().SetTrigger("DongNap");
            
            yield return new WaitForSeconds(1f);
            AudioManager.audioManager.PlaySingle(audioClip1, false);
            yield return new WaitForSeconds(0.3f);
            AudioManager.audioManager.PlaySingle(audioClip, true);
            iTween.MoveTo(thungRac, iTween.Hash("position", new Vector3(7f, -1.15f), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
            yield return new WaitForSeconds(0.5f);
            Destroy(thungRac);
            bar.SetActive(true);
            // Destroying this object stops the coroutine, so it has to come after the ending
            // steps.
            Destroy(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }



    }
}
