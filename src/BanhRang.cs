/*
 * Handles dropping this piece onto a "BanhPizza"-tagged target. On contact it spawns an effect
 * that is removed after 5 s, shows the target's sprite, and hides both its own sprite and the
 * target's first child. It also clears check2 on its own Dragable2. Half a second later, DelayTime
 * either activates actionNext (NORMAL) or, for END, swaps panel2 for panel1, hides vetNut and sets
 * toluaVit's ToluaVit to END.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BanhRang : MonoBehaviour
{
    public GameObject effect;
    public GameObject actionNext;
    public GameObject panel1, panel2;
    public GameObject vetNut;
    public GameObject toluaVit;

    public enum Type
    {
        NORMAL,
        END
    }
    /// <summary>
    /// Set in the Inspector; any value other than NORMAL takes the END branch in DelayTime.
    /// </summary>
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
        if (col.gameObject.tag == "BanhPizza")
        {
            GameObject ef = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(ef, 5f);
            col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            transform.GetComponent<SpriteRenderer>().enabled = false;
            col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            transform.GetComponent<Dragable2>().check2 = false;
            StartCoroutine(DelayTime());
        }
    }

    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(0.5f);

        if(type == Type.NORMAL)
        {
            actionNext.SetActive(true);
        }
        else
        {
            panel2.SetActive(false);
            panel1.SetActive(true);
            vetNut.SetActive(false);
            // toluaVit must have at least one child and a ToluaVit component, because both are
            // read here without checks.
            toluaVit.transform.GetChild(0).gameObject.SetActive(true);
            toluaVit.GetComponent<ToluaVit>().type = ToluaVit.Type.END;
        }
    }

}
