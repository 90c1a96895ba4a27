/*
 * On entering a trigger tagged The, spawns effect at that target for 5 s, reveals its sprite and
 * hides its first child. It also hides this object's sprite and stops further dragging by clearing
 * check2 on its Dragable2, then activates actionNext half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class The : MonoBehaviour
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
        if (col.gameObject.tag == "The")
        {
            GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(effectClone, 5f);
            col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            transform.GetComponent<Dragable2>().check2 = false;
            col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            transform.GetComponent<SpriteRenderer>().enabled = false;
            StartCoroutine(DelayTime());
        }
    }
    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(0.5f);
        actionNext.SetActive(true);
    }
}
