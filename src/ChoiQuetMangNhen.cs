/*
 * Sweeps "MangNhen"-tagged objects the same way: it fades each one while they overlap, clears it
 * at zero alpha with an effect, and moves on to the next actionNext entry. The third clear stops
 * drag1 and shows actionNext1 after one second.
 */
using UnityEngine;

public class ChoiQuetMangNhen : MonoBehaviour
{
    public GameObject[] actionNext;
    public Dragable1 drag1;
    public GameObject actionNext1;
    public GameObject effect;
    int dem;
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
        if (col.gameObject.tag == "MangNhen")
        {
            AudioManager.audioManager.PlaySingle(audioClip, true);
            Color me = col.gameObject.GetComponent<SpriteRenderer>().color;
            // At 0.01 per physics step, a sprite at alpha 1 vanishes after about 100 steps.
            me.a -= 0.01f;
            col.gameObject.GetComponent<SpriteRenderer>().color = me;
            if (me.a<=0)
            {
                GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
                Destroy(effectClone, 5);
                col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                actionNext[dem].SetActive(true);
                drag1.banTayNext = actionNext[dem];
                Destroy(col.gameObject);


                dem += 1;
                // dem is a per-instance field, so only clears made by this sweeper count toward
                // the three.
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
