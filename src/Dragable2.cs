/*
 * Drags the object directly through OnMouseDrag and tweens it back to its press position on
 * release. With type EnalbeBanTay, Update ties the collider and any Animator to whether the first
 * child, the hint, is shown; with Scale that link is skipped and the hint is left alone. GhepLogo
 * and The clear check2 when the object reaches its target, which stops further drags and returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class Dragable2 : MonoBehaviour
{
    public bool check;
    private Vector3 posStart;
    public GameObject banTayNext;
    public bool check2;
    public AudioClip audioClip;
    public AudioClip audioClip1;
    private float distance = 10;
    private string orderLayerName;
    public enum Type {
        EnalbeBanTay, // 0
        Scale,
    }
    public Type type;
    // Start is called before the first frame update
    void Start()
    {
        check2 = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (type == Type.EnalbeBanTay)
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
                // The Animator is disabled and the scale reset only while check2 is set, so once a
                // target has cleared it the Animator is left as it is.
                if (check2)
                {
                    if (transform.GetComponent<Animator>() != null)
                    {
                        transform.GetComponent<Animator>().enabled = false;
                        transform.localScale = new Vector3(1f, 1f);
                    }
                }

            }
        }
        // A press hides the hint, which makes the branch above turn the collider off; this keeps
        // it on while the object is held.
        if (check2 && check)
        {
            transform.GetComponent<CircleCollider2D>().enabled = true;
        }
    }

    private void OnMouseDown()
    {
        if (check2)
        {
            AudioManager.audioManager.PlaySingle(audioClip, false);
            check = true;
            posStart = transform.position;
            if (type == Type.EnalbeBanTay)
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }
            if (banTayNext != null)
            {
                banTayNext.SetActive(true);
            }
        }
    }
    private void OnMouseUp()
    {
        if(check2)
        {
            AudioManager.audioManager.PlaySingle(audioClip1, false);
            check = false;
            iTween.MoveTo(transform.gameObject, iTween.Hash(
           "position", posStart,
           "time", 0.5f,
           "easetype", iTween.EaseType.linear));
            StartCoroutine(DelayTime());
            if (banTayNext != null)
            {
                banTayNext.SetActive(false);
            }
            // With the collider off, the object can't be clicked or hit a trigger during the 0.5 s
            // return; DelayTime turns it back on.
            transform.GetComponent<CircleCollider2D>().enabled = false;
            

        }
        else
        {
            if (banTayNext != null)
            {
                banTayNext.SetActive(false);
            }
        }
    }
    private void OnMouseDrag()
    {
        if (check2)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance); //Xác định vị trí của chuột trong không gian 2D
            Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos); //Chuyển vị trí chuột thành vị trí trong không gian 3D
            // OnMouseDrag fires each frame the button is held after a press on this collider; the
            // z of 10 sets how far in front of the camera the point lands.
            transform.position = objPos;
        }
    }
    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(0.5f);
        transform.GetComponent<CircleCollider2D>().enabled = true;
        if (type == Type.EnalbeBanTay)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
