/*
 * Acts as the bin that receives each "Rac"-tagged piece. The piece is locked and spun twice while
 * moving to local (-3.04, 1.13), then dropped to (-3, -1.4) and shrunk, and an effect plays at the
 * bin. After that, dem decides whether to show the next hint in listBanTayNext or swap panel1 for
 * panel2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThungRac_7 : MonoBehaviour
{

    public GameObject[] listBanTayNext;
    int dem = 0;
    public GameObject effect;
    public GameObject panel1, panel2;

    // Start is called before the first frame update
    void Start()
    {
        dem = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Rac")
        {
            StartCoroutine(DelayTime(col));
        }
    }

    IEnumerator DelayTime(Collider2D col)
    {
        col.gameObject.GetComponent<Dragable2>().check2 = false;
        // isLocal makes these targets relative to the piece's own parent, not to this bin's
        // position.
        iTween.MoveTo(col.gameObject, iTween.Hash("position", new Vector3(-3.04f, 1.13f), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
        iTween.RotateTo(col.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 720), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(col.gameObject, iTween.Hash("position", new Vector3(-3, -1.4f), "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
        iTween.ScaleTo(col.gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        GameObject effectClone = Instantiate(effect, gameObject.transform.position, Quaternion.identity) as GameObject;
        Destroy(effectClone, 5f);
        yield return new WaitForSeconds(1f);
        // dem goes up before it is used as an index, so slot 0 is never shown. The first piece
        // shows index 1 and the ninth shows index 9, which needs ten entries. The tenth piece
        // finds dem at 9, and two seconds later panel1 is hidden and panel2 is shown.
        if (dem < 9)
        {
            dem++;
            listBanTayNext[dem].SetActive(true);
        }
        else
        {
            yield return new WaitForSeconds(2f);
            panel2.SetActive(true);
            panel1.SetActive(false);
        }
    }
}
