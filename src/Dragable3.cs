/*
 * Drags the object through OnMouseDrag and tweens it back to its press position on release, with
 * isMovingBack refusing new presses until the 0.5 s return is over. currentBanTay is hidden during
 * a drag and shown again when the object is home, while banTayNext is shown only while the object
 * is held. Update enables the collider only while the first child is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dragable3 : MonoBehaviour
{
    public bool check;
    private Vector3 posStart;
    public GameObject banTayNext;
    public GameObject currentBanTay;
    public bool check2;
    public AudioClip audioClip;
    public AudioClip audioClip1;
    private float distance = 10;
    private bool isMovingBack;
    // Start is called before the first frame update
    void Start()
    {
        check2 = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.GetChild(0).gameObject.activeSelf)
        {
            transform.GetComponent<CircleCollider2D>().enabled = true;
        }
        else
        {
            transform.GetComponent<CircleCollider2D>().enabled = false;
        }
    }

    private void OnMouseDown()
    {
        // A press during the return tween would take a mid-flight point as posStart.
        if (check2 && !isMovingBack)
        {
            if (audioClip != null)
            {
                AudioManager.audioManager.PlaySingle(audioClip, false);
            }
            check = true;
            // Taken at each accepted press, so the object always returns to where that drag began.
            posStart = transform.position;
            banTayNext.SetActive(true);
            if (currentBanTay != null)
            {
                currentBanTay.gameObject.SetActive(false);
            }
        }
    }

    private void OnMouseDrag()
    {
        if (check2)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance); //Xác định vị trí của chuột trong không gian 2D
            Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos); //Chuyển vị trí chuột thành vị trí trong không gian 3D
            transform.position = objPos;
            // Forces the collider on in each drag frame, whatever the state of the first child
            // that Update checks.
            transform.GetComponent<CircleCollider2D>().enabled = true;
        }
    }
    private void OnMouseUp()
    {
        if(check2)
        { 
            if (audioClip1 != null)
            {
                AudioManager.audioManager.PlaySingle(audioClip1, false);
            }
            check = false;
            // Cleared by DelayTime after the same 0.5 s the tween takes.
            isMovingBack = true;
            iTween.MoveTo(transform.gameObject, iTween.Hash(
           "position", posStart,
           "time", 0.5f,
           "easetype", iTween.EaseType.linear));
            StartCoroutine(DelayTime());
            banTayNext.SetActive(false);
        }
    }
    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(0.5f);
        isMovingBack = false;
        if (currentBanTay != null)
        {
            currentBanTay.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// A tween with time 0 places the object at posStart at once; before any press, posStart is the
    /// zero vector.
    /// </summary>
    public void MoveStart()
    {
        iTween.MoveTo(transform.gameObject, iTween.Hash(
                 "position", posStart,
                 "time", 0f,
                 "easetype", iTween.EaseType.linear));
    }
}
