/*
 * Wipes a single "VetBan"-tagged stain. As soon as one stain fades to zero alpha, it spawns an
 * effect, stops drag1, hides bar and shows actionNext.
 */
using UnityEngine;

public class KhanLau_2 : MonoBehaviour
{
    public Dragable1 drag1;
    public GameObject effect;
    public GameObject actionNext;
    public GameObject bar;
    public AudioClip audioClip;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "VetBan")
        {
            Color me = col.gameObject.GetComponent<SpriteRenderer>().color;
            // At 0.005 per physics step, full alpha takes about 200 steps to clear.
            me.a -= 0.005f;
            col.gameObject.GetComponent<SpriteRenderer>().color = me;
            AudioManager.audioManager.PlaySingle(audioClip, true);
            // There is no counter, so the first stain cleared ends the task.
            if (me.a<=0)
            {
                GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
                Destroy(effectClone, 5);
                col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                Destroy(col.gameObject);
                drag1.check2 = false;
                bar.SetActive(false);
                actionNext.SetActive(true);
            }
        }
    }
}
