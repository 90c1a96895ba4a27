/*
 * On entering a trigger tagged TieuDe, reveals that target's sprite and hides its first child. It
 * also turns off this object's sprite and, through check2 on its Dragable2, any further dragging.
 * It then spawns effect there for 5 s and activates actionNext one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GhepLogo : MonoBehaviour
{
    public GameObject actionNext;
    public GameObject effect;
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
        if (col.gameObject.tag == "TieuDe")
        {
            col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            transform.GetComponent<Dragable2>().check2 = false;
            transform.GetComponent<SpriteRenderer>().enabled = false;
            col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(effectClone, 5f);
            StartCoroutine(DelayTime());
        }
    }

    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(1f);
        actionNext.SetActive(true);
    }
}
