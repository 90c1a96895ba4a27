/*
 * Wipes away "VetNuoc"-tagged objects by lowering their alpha while this collider stays on them.
 * Each object removed shows the next actionNext entry, picked by dem, and hands that entry to
 * drag2. After the third removal the code hides choiLau, clears drag2.check2 and shows actionNext1
 * one second later.
 */
using UnityEngine;

public class ChoiLauNuoc_6 : MonoBehaviour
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
        if (col.gameObject.tag == "VetNuoc")
        {
            Color vetnuoc = col.gameObject.GetComponent<SpriteRenderer>().color;

            // Color is a struct, so this copy is changed and then written back to the
            // SpriteRenderer on the next line.
            vetnuoc.a -= 0.01f;

            col.gameObject.GetComponent<SpriteRenderer>().color = vetnuoc;
            AudioManager.audioManager.PlaySingle(audioClip, true);

            if (vetnuoc.a <= 0)
            {
                GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
                Destroy(effectClone, 5f);
                col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                actionNext[dem].SetActive(true);
                drag2.banTayNext = actionNext[dem];
                Destroy(col.gameObject);
                dem++;
                if (dem == 3)
                {
                    // Invoke finds DelayTime by its name string, so renaming that method would
                    // silently stop actionNext1 from appearing.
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
