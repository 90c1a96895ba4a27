/*
 * Lets an object be dragged with the mouse and sent back to where the press began. Its first child
 * works as a hint, and while it is shown the collider and any Animator run. A press stores
 * posStart, hides the hint and shows banTayNext, and Update then follows the mouse while check and
 * check2 are both true. Release tweens the object home over 0.5 s, and DelayTime brings the hint
 * back after the same time. When another script clears check2, Update sends the object home and
 * disables this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dragable : MonoBehaviour
{
    public bool check;
    private Vector3 posStart;
    public GameObject banTayNext;
    public bool check2;
    public AudioClip audioClip;
    public AudioClip audioClip1;

    /// <summary>
    /// Depth handed to ScreenToWorldPoint as the z of the mouse position, that is, how far in front
    /// of the camera the dragged point is placed.
    /// </summary>
    private float distance = 10;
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
            if (transform.GetComponent<Animator>() != null)
            {
                transform.GetComponent<Animator>().enabled = true;
            }
        }
        else
        {
            transform.GetComponent<CircleCollider2D>().enabled = false;
            if (transform.GetComponent<Animator>() != null)
            {
                transform.GetComponent<Animator>().enabled = false;
                // The two-argument Vector3 constructor sets z to 0, so the reset scale is (1, 1,
                // 0).
                transform.localScale = new Vector3(1f, 1f);
            }

        }

        if (check2 && check)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance); //Xác định vị trí của chuột trong không gian 2D
            Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos); //Chuyển vị trí chuột thành vị trí trong không gian 3D
            transform.position = objPos;
            // The hint child is hidden during a drag, so the block above has just turned the
            // collider off this frame; it is turned back on here so the held object keeps
            // colliding.
            transform.GetComponent<CircleCollider2D>().enabled = true;
        }
       // Tránh chiếm dụng tài nguyên
        if (!check2)
        {
            MoveBack();
            transform.GetComponent<Dragable>().enabled = false;
        }
    }

    private void OnMouseDown()
    {
        if (check2)
        {
            if (audioClip != null)
            {
                AudioManager.audioManager.PlaySingle(audioClip, false);
            }
            check = true;
            posStart = transform.position;
            transform.GetChild(0).gameObject.SetActive(false);
            banTayNext.SetActive(true);
            Debug.Log("OnMouseDOwn");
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
            iTween.MoveTo(transform.gameObject, iTween.Hash(
           "position", posStart,
           "time", 0.5f,
           "easetype", iTween.EaseType.linear));
            StartCoroutine(DelayTime());
            banTayNext.SetActive(false);
        }
    }
    public void MoveBack()
    {
        iTween.MoveTo(transform.gameObject, iTween.Hash(
            "position", posStart,
                "time", 0.5f,
                "easetype", iTween.EaseType.linear));
        iTween.RotateTo(transform.gameObject, iTween.Hash(
            "rotation", new Vector3(0, 0, 0), 
                "time", 0.1f,
                "easetype", iTween.EaseType.linear));
        banTayNext.SetActive(false);
    }
    IEnumerator DelayTime()
    {
        Debug.Log("chien");
        yield return new WaitForSeconds(0.5f);
        transform.GetChild(0).gameObject.SetActive(true);
    }
}
