/*
 * When this item enters a trigger tagged "KeHang", it turns that target's child 1 on and child 0
 * off, sets check2 on its own Dragable2 to false, hides its sprite and plays a 5-second effect.
 */
using UnityEngine;

public class HoaQuaDeKe : MonoBehaviour
{
    public GameObject effect;
    /// <summary>
    /// Shared by all instances, so exactly the fourth placement overall, not per target, hides bar
    /// and enables actionNext.
    /// </summary>
    public static int dem;
    public GameObject actionNext;
    public GameObject bar;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "KeHang"  )
        {
            dem++;
            col.gameObject.transform.GetChild(1).gameObject.SetActive(true);
            gameObject.transform.GetComponent<Dragable2>().check2 = false;
            col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetComponent<SpriteRenderer>().enabled = false;
            GameObject Effect = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(Effect, 5f);
            if (dem == 4)
            {
                bar.SetActive(false);
                actionNext.SetActive(true);
            }

            Destroy(Effect, 5f);

        }
    }
}
