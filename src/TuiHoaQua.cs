/*
 * Animates a bag through a labelling machine when the scene starts, then waits for it to be
 * dropped into a "GioHang"-tagged basket. The intro runs mayDanTem's Animator while the bag moves
 * in for 2 seconds. Then it freezes the Animator and reveals the fruit and, half a second later,
 * the label. A drop into the basket swallows the bag with a lift-and-shrink tween and shows the
 * bag inside the basket, then actionNext.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TuiHoaQua : MonoBehaviour
{

    public GameObject mayDanTem;
    public GameObject quaHienThi;
    public GameObject temHienThi;
    public GameObject tuiTrongGio;
    public GameObject actionNext;
    public GameObject effect;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DelayTime());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator DelayTime()
    {
        // The Animator is enabled only for the 2-second move, so mayDanTem animates just while the
        // bag passes.
        mayDanTem.GetComponent<Animator>().enabled = true;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-2.96f, -0.47f), "time", 2f,"easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2);
        quaHienThi.SetActive(true);
        mayDanTem.GetComponent<Animator>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        temHienThi.SetActive(true);
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag=="GioHang")
        {
            StartCoroutine(DelayTime1(col));
        }
    }
    IEnumerator DelayTime1(Collider2D col)
    {
        transform.GetComponent<Dragable2>().check2 = false;
        // Disabling the collider first keeps the bag from entering the basket again during the
        // 1-second drop tween.
        transform.GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-1.08f, 0.94f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // Moves down to the basket while scaling to zero over the same 0.5 seconds, so the bag
        // shrinks as it drops in.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-1.16f, -0.43f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // The effect spawns at the basket's position, since col is still the basket's collider.
        GameObject effectClone= Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
        Destroy(effectClone,5);
        tuiTrongGio.SetActive(true);
        actionNext.SetActive(true);
    }
}
