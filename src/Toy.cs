using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places toys into "Toy"-tagged slots. Each placement reveals the slot sprite, hides this toy, and
/// stops it being dragged. Half a second later it shows actionNext, and after the fourth placement
/// it swaps group1 for group2.
/// </summary>
public class Toy : MonoBehaviour
{
    public GameObject actionNext;
    /// <summary>
    /// Static, so placements by every Toy instance add to the same count.
    /// </summary>
    public static int dem;
    public GameObject group1;
    public GameObject group2;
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
        if (col.gameObject.tag=="Toy")
        {
            
            
            dem +=1;
            GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(effectClone, 5);
            col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            // The toy stays where it landed but can no longer be dragged, and its sprite is
            // replaced by the slot's.
            transform.GetComponent<Dragable2>().check2 = false;
            transform.GetComponent<SpriteRenderer>().enabled = false;
            col.gameObject.transform.GetChild(0).gameObject.SetActive(false);

            StartCoroutine(DelayTime());
            
        }
    }
    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(0.5f);
        actionNext.SetActive(true);
        // dem is read 0.5 seconds after the placement, so it reflects any placement made in that
        // window.
        if (dem==4)
        {
            group2.SetActive(true);
            group1.SetActive(false);
        }
    }
    

}
