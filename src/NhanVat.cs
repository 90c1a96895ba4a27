/*
 * Handles drops of a draggable character, typed Bo or Me, whose parent object is what gets moved.
 * On "Tham", the parent glides to (posX, posY) while drag2 is paused. drag2 then gets banTayChiOto
 * as its next hint. The Me type also arms banhQuay for its crank drag, while the Bo type shows
 * actionNext. On "Oto", the character appears in the car. Me removes its parent and hints Bo's
 * turn. Bo drives the car off and shows finishJob.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NhanVat : MonoBehaviour
{
    public float posX;
    public float posY;
    public Dragable2 drag2;
    public GameObject actionNext;
    public BanhQuay banhQuay;
    public GameObject banTayChiOto;
    public GameObject meOto;
    public GameObject boOto;
    public GameObject banTayChiBo;
    public GameObject effect;
    public GameObject Oto;
    public GameObject finishJob;
    public enum Type { Bo,Me}
    public Type type;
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
        if (col.gameObject.tag == "Tham")
        {
            // Both types spawn the effect and hide the slot's hint, then differ only in the
            // coroutine they run.
            if (type == Type.Me)
            {
                GameObject effectClone = Instantiate(effect,col.gameObject.transform.position,Quaternion.identity) as GameObject;
                Destroy(effectClone,5);
                col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                StartCoroutine(DelayTime());
            }
            else if (type == Type.Bo)
            {
                GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
                Destroy(effectClone, 5);
                col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                StartCoroutine(DelayTime1());
            }
            
        }
        if (col.gameObject.tag=="Oto")
        {
            if (type == Type.Me)
            {
                meOto.SetActive(true);
                banTayChiBo.SetActive(true);
                col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
                Destroy(effectClone, 5);
                // Destroying the parent also removes this object and its script.
                Destroy(transform.parent.gameObject);
            }
            else if (type == Type.Bo)
            {
                boOto.SetActive(true);
                col.gameObject.transform.GetChild(0).gameObject.SetActive(false);

                GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
                Destroy(effectClone, 5);
                // XeChay starts after 1 second. EndGame is also scheduled at 2 seconds, which is
                // when the 1-second drive finishes.
                Invoke("XeChay", 1);
                Invoke("EndGame", 2);
                transform.parent.gameObject.SetActive(false);
            }
        }
    }
    IEnumerator DelayTime()
    {
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(posX, posY), "time", 1, "easetype", iTween.EaseType.linear));
        // Pausing drag2 before the 1-second tween keeps the player from pulling the parent off its
        // path.
        drag2.check2 = false;
        yield return new WaitForSeconds(1);
        // Setting isEnableCirle turns on BanhQuay's collider on its next Update, and the child is
        // its hint.
        banhQuay.isEnableCirle = true;
        banhQuay.transform.GetChild(0).gameObject.SetActive(true);
        drag2.banTayNext = banTayChiOto;
        drag2.check2 = true;
        // The hint switches to banTayChiOto, and drag2 is re-enabled with check set false.
        drag2.check = false;
        // Turns off this object's own CircleCollider2D once the Me step is done.
        transform.GetComponent<CircleCollider2D>().enabled = false;
    }
    IEnumerator DelayTime1()
    {
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(posX, posY), "time", 1, "easetype", iTween.EaseType.linear));
        drag2.check2 = false;
        yield return new WaitForSeconds(1);
        drag2.banTayNext = banTayChiOto;
        drag2.check2 = true;
        drag2.check = false;
        actionNext.SetActive(true);
    }
    public void XeChay()
    {
        // Drives Oto to x = 8 over 1 second, keeping its current y.
        iTween.MoveTo(Oto, iTween.Hash("position", new Vector3(8, Oto.transform.position.y), "time", 1, "easetype", iTween.EaseType.linear, "oncomplete", "EndGame"));
    }
    public void EndGame()
    {
        finishJob.SetActive(true);
    }

}
