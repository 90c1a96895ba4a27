/*
 * Sweeps away "MangNhen"-tagged objects by fading their alpha during contact. Each one that
 * reaches zero is destroyed, and the actionNext entry at index dem is shown and passed to drag2 as
 * banTayNext. After the fourth removal the code hides choiLau, clears drag2.check2 and shows
 * actionNext1 one second later through Invoke.
 */
using UnityEngine;

public class ChoiQuetMangNhen_6 : MonoBehaviour
{

    public GameObject[] actionNext;
    public GameObject effect;
    int dem;
    public Dragable2 drag2;
    public GameObject actionNext1;
    public GameObject choiLau;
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
        if (col.gameObject.tag == "MangNhen")
        {
            AudioManager.audioManager.PlaySingle(audioClip, true);
            Color vetnuoc = col.gameObject.GetComponent<SpriteRenderer>().color;

            // At 0.01 per physics step of contact, a fully opaque sprite (alpha 1) disappears
            // after about 100 steps.
            vetnuoc.a -= 0.01f;

            col.gameObject.GetComponent<SpriteRenderer>().color = vetnuoc;

            if (vetnuoc.a <= 0)
            {
                GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
                Destroy(effectClone, 5f);
                col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                actionNext[dem].SetActive(true);
                drag2.banTayNext = actionNext[dem];
                Destroy(col.gameObject);
                dem++;
                // dem counts up from 0, so removals one to four use actionNext[0] to actionNext[3]
                // before this branch runs.
                if (dem == 4)
                {
                    Invoke("DelayTime", 1f);
                    drag2.check2 = false;
                    choiLau.SetActive(false);
                }
            }
        }
    }

    public void DelayTime()
    {
        actionNext1.SetActive(true);
    }
}
