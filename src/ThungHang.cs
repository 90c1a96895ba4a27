using UnityEngine;

/// <summary>
/// This is a box that is packed by dropping it on its slot.
/// </summary>
public class ThungHang : MonoBehaviour
{
    public GameObject effect;
    /// <summary>
    /// The counter is static, so it is shared by all boxes; ManagerBanner resets it when a scene
    /// starts. The next step appears only when the count reaches exactly 6.
    /// </summary>
    public static int dem=0;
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
        if (col.gameObject.tag == "ThungHang")
        {
            // The slot's sprite is shown and the dragged box's sprite is hidden. This makes the
            // box look as if it has snapped into place.
            col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            transform.GetComponent<Dragable2>().check2 = false;
            transform.GetComponent<SpriteRenderer>().enabled = false;

            GameObject ef = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(ef, 5f);
            dem++;
            if(dem == 6)
            {
                actionNext.SetActive(true);
            }
        }
    }

}
