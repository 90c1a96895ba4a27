/*
 * Wipes "VetNuoc"-tagged stains by fading their alpha while this object overlaps them. Each
 * cleared stain spawns an effect, is destroyed, and unlocks the next entry of actionNext, which is
 * also handed to drag1 as its next hint. The third clear stops drag1 and shows actionNext1 one
 * second later.
 */
using UnityEngine;

public class ChoiLauNuoc : MonoBehaviour
{
    public GameObject effect;
    public GameObject[] actionNext;
    int dem;
    public Dragable1 drag1;
    public GameObject actionNext1;
    public AudioClip audioClip;
    // Start is called before the first frame update
    void Start()
    {
        dem = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "VetNuoc")
        {
            Color me = col.gameObject.GetComponent<SpriteRenderer>().color;
            // Takes 0.01 alpha per physics step, so a fully opaque stain clears in about 100
            // steps.
            me.a -= 0.01f;
            col.gameObject.GetComponent<SpriteRenderer>().color = me;
            AudioManager.audioManager.PlaySingle(audioClip,true);

            if (me.a <= 0)
            {
                GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
                Destroy(effectClone, 5);
                col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                // dem is both the count of cleared stains and the index into actionNext, so the
                // array needs at least three entries.
                actionNext[dem].SetActive(true);
                drag1.banTayNext = actionNext[dem];
                Destroy(col.gameObject);
                dem += 1;
                if (dem == 3)
                {
                    Invoke("DelayTime", 1);
                    drag1.check2 = false;
                }

            }
        }
    }
    public void DelayTime()
    {
        actionNext1.SetActive(true);
    }
}
