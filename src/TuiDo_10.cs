using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TuiDo_10 : MonoBehaviour
{

    public GameObject effect;
    public GameObject group1;
    public GameObject group2;
    public GameObject bar;
    public GameObject actionNext;
    public GameObject me;
    /// <summary>
    /// The counter is static and shared by every piece of rubbish; ManagerBanner resets it when a
    /// scene starts.
    /// </summary>
    public static int dem = 0;
    public enum Type
    {
        group1, group2
    }
    public Type type;
    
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
            // Disabling the collider stops a second trigger when the item drops back into the bin.
            transform.GetComponent<CircleCollider2D>().enabled = false;
            GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(effectClone, 5);
            StartCoroutine(DelayTime());
        }
    }
    /// <summary>
    /// Tosses the item up with two full spins, then drops and shrinks it into the bin over 1
    /// second.
    /// </summary>
    IEnumerator DelayTime()
    {
        transform.GetComponent<Dragable2>().check2 = false;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1.09f, 2.8f), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 720), "time", 0.5f, "easetype", iTween.EaseType.linear,"isLocal",true));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1.09f, 0.96f), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1, "easetype", iTween.EaseType.linear));
        // The count goes up before the wait, so a piece that lands while another is still
        // animating is already counted.
        dem +=1;
        yield return new WaitForSeconds(1);
        if (type==Type.group1)
        {
            // Six group1 items swap to the second group; the twelfth overall, checked by a group2
            // item, slides the bar off screen and lets Me be touched.
            if (dem==6)
            {
                group1.SetActive(false);
                group2.SetActive(true);
            }
        }
        else
        {
            if (dem == 12)
            {
                iTween.MoveTo(bar, iTween.Hash("position", new Vector3(bar.transform.position.x, -6), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
                yield return new WaitForSeconds(0.5f);
                actionNext.SetActive(true);
                me.GetComponent<CircleCollider2D>().enabled = true;
            }
        }
    }
}
