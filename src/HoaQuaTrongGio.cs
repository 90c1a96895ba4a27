/*
 * On entering a trigger tagged "GioHang", this item hides itself, stops dragging, plays an effect
 * and records progress. The static dem, shared by all instances, picks which target child and
 * which listTick entry to show. Reaching 2 slides bg to x -4; reaching 4 slides it to -10 and then
 * swaps panel1 for panel2.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class HoaQuaTrongGio : MonoBehaviour
{
    public GameObject actionNext;
    public static int dem;
    public GameObject[] listTick;
    public GameObject bg;
    public GameObject effect;
    public GameObject panel1;
    public GameObject panel2;
    
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "GioHang")
        {
           
            // With dem 0, child 1 and listTick[0] appear; child 0 is hidden every time.
            col.gameObject.transform.GetChild(dem + 1).gameObject.SetActive(true);
            col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            listTick[dem].SetActive(true);
            gameObject.transform.GetComponent<Dragable2>().check2 = false;
            gameObject.transform.GetComponent<SpriteRenderer>().enabled = false;
            GameObject Effect = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(Effect, 5f);
            // dem only advances when actionNext is set, so without it the next item reuses the
            // same child and tick.
            if (actionNext != null)
            {
                dem++;
                if (dem == 2)
                {
                    iTween.MoveTo(bg, iTween.Hash("position", new Vector3(-4f, 0f), "time", 1f, "easetype", iTween.EaseType.linear));
                    
                    

                }
                else if(dem == 4)
                {
                    StartCoroutine(DelayTime());
                    

                }
               
                actionNext.SetActive(true);
            }
        }
    }
    IEnumerator DelayTime()
    {
        
        iTween.MoveTo(bg, iTween.Hash("position", new Vector3(-10f, 0f), "time", 2f, "easetype", iTween.EaseType.linear));
        
        yield return new WaitForSeconds(2f);
        panel1.SetActive(false);
        panel2.SetActive(true);
        
    }
}
