/*
 * Fits puzzle pieces into tagged slots. On entry, the slot's sprite is revealed and this piece is
 * hidden and no longer draggable. When the fourth piece lands, the bar shrinks away, mayBay
 * appears, and popUpFinish shows five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManhGhep : MonoBehaviour
{
    /// <summary>
    /// Static, so every piece shares one count, and whichever piece makes it 4 runs the finish.
    /// </summary>
    public static int dem;
    public GameObject effect;
    public GameObject bar;
    public GameObject barNgoai;
    public GameObject popUpFinish;
    public GameObject mayBay;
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
        if (col.gameObject.tag=="ManhGhep")
        {
            dem += 1;
            col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            transform.GetComponent<Dragable2>().check2 = false;
            // Hiding this sprite and revealing the slot's sprite makes the piece look snapped in
            // place.
            transform.GetComponent<SpriteRenderer>().enabled = false;
            GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(effectClone, 5);
            if (dem==4)
            {
                StartCoroutine(Delaytime());
            }
        }
        
    }
    IEnumerator Delaytime()
    {
        yield return new WaitForSeconds(0.5f);
        // Scales only the bar's first child to zero, then hides the whole bar once the 0.5-second
        // tween is over.
        iTween.ScaleTo(bar.transform.GetChild(0).gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        bar.SetActive(false);
        mayBay.SetActive(true);
        barNgoai.SetActive(false);
        Invoke("PopUpFinish", 5);
    }
    public void PopUpFinish()
    {
        popUpFinish.SetActive(true);
    }
}
