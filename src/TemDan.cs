/*
 * When this item enters a trigger tagged "Tui", it shows the target's child 2, hides child 0,
 * stops its own dragging, hides its sprite, plays an effect and destroys quaTrenManHinh. One
 * second later child 0 is shown again alongside child 2.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class TemDan : MonoBehaviour
{
    public GameObject quaTrenManHinh;
    public GameObject effect;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Tui" )
        {
            col.gameObject.transform.GetChild(2).gameObject.SetActive(true);
            col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetComponent<Dragable2>().check2 = false;
            gameObject.transform.GetComponent<SpriteRenderer>().enabled = false;
            GameObject Effect = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(Effect, 5f);
            Destroy(quaTrenManHinh);
            
            // The coroutine can finish because only this object's renderer is disabled, not the
            // object.
            StartCoroutine(DelayTime(col));

        }
    }
    IEnumerator DelayTime(Collider2D col)
    {
        
        yield return new WaitForSeconds(1f);
        col.gameObject.transform.GetChild(0).gameObject.SetActive(true);
    }
}
