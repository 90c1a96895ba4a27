/*
 * Animates trash into the bin after it touches a "ThungRac"-tagged collider. DelayTime locks
 * dragging and disables this CircleCollider2D. It spins the trash twice (720° on z) while lifting
 * it to local (2.91, 0.52), then drops it to (2.91, -1.23) while shrinking it. If check is set,
 * thungRac slides to local (6.23, -1.15) before actionNext appears; otherwise actionNext appears
 * right away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rac_6 : MonoBehaviour
{
    public GameObject effect;
    public GameObject actionNext;
    public bool check;
    public GameObject thungRac;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "ThungRac")
        {

            GameObject ef = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(ef, 5f);
            StartCoroutine(DelayTime());
        }
    }

    IEnumerator DelayTime()
    {
        transform.GetComponent<Dragable2>().check2 = false;
        // With its collider disabled this object gets no further trigger events, so the same bin
        // cannot restart the coroutine.
        transform.GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(2.91f, 0.52f), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 720), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(2.91f, -1.23f), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1f, "easetype", iTween.EaseType.linear));
        // Only half of the 1 s shrink has passed here, so the trash is still shrinking when the
        // next step begins.
        yield return new WaitForSeconds(0.5f);

        if (check)
        {
            iTween.MoveTo(thungRac, iTween.Hash("position", new Vector3(6.23f, -1.15f), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
            yield return new WaitForSeconds(0.5f);
            actionNext.SetActive(true);

        }
        else
        {
            actionNext.SetActive(true);
        }
    }

}
