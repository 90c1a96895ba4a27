/*
 * Puts a dragged product into a "GioHang"-tagged basket. It shows the basket entry
 * listDoTrongGio[dem], clears check2 on its own Dragable2, and hides its own sprite and the
 * basket's first child. It spawns a 5 s effect and activates actionNext one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThanhPham : MonoBehaviour
{

    public GameObject[] listDoTrongGio;
    /// <summary>
    /// This class never changes dem, so each product uses the basket slot set for it in the
    /// Inspector.
    /// </summary>
    public int dem;
    public GameObject effect;
    public GameObject actionNext;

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
        if (col.gameObject.tag == "GioHang")
        {
            listDoTrongGio[dem].SetActive(true);
            transform.GetComponent<Dragable2>().check2 = false;
            transform.GetComponent<SpriteRenderer>().enabled = false;
            col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            GameObject ef = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(ef, 5f);

            StartCoroutine(DelayTime());

        }
    }

    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(1f);
        actionNext.SetActive(true);
    }

}
