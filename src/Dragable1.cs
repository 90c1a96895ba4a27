/*
 * Drags a separate proxy, gameObjectMove, instead of the clicked object. A press hides this
 * sprite, bongItem and the hint child, then shows the proxy and banTayNext, and Update moves the
 * proxy to the mouse. Release tweens the proxy back to this object's position over 0.5 s, after
 * which DelayTime hides it and restores the sprite, bongItem and hint. Once another script clears
 * check2, Update tweens the proxy home and DelayTime3 ends by disabling this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dragable1 : MonoBehaviour
{
    public bool check;
    private Vector3 posStart;
    public GameObject banTayNext;
    public GameObject gameObjectMove;
    public bool check2;
    public AudioClip audioClip;
    public AudioClip audioClip1;
    private float distance = 10;
    public GameObject bongItem;
    // Use this for initialization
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
        // The proxy's collider is on only during a drag: OnMouseDown and this block enable it, and
        // OnMouseUp disables it.
        if (check2&&check)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance); //Xác định vị trí của chuột trong không gian 2D
            Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos); //Chuyển vị trí chuột thành vị trí trong không gian 3D
            gameObjectMove.transform.position = objPos;
            gameObjectMove.transform.GetComponent<CircleCollider2D>().enabled = true;
        }
        if (!check2)
        {
            if (gameObjectMove != null)
            {
                gameObjectMove.GetComponent<CircleCollider2D>().enabled = false;
            }
            if (banTayNext != null)
            {
                banTayNext.SetActive(false);
            }
            // This runs every frame while check2 is false, so a new tween and a new DelayTime3
            // start each frame until the first DelayTime3 disables the component 0.5 s later.
            iTween.MoveTo(gameObjectMove, iTween.Hash(
                "position", posStart,
                "time", 0.5f,
                "easetype", iTween.EaseType.linear));
            StartCoroutine(DelayTime3());
        }
    }

    private void OnMouseDown()
    {
        if (gameObjectMove != null)
        {
            gameObjectMove.transform.GetComponent<CircleCollider2D>().enabled = true;
        }
        if (check2)
        {
            transform.GetComponent<SpriteRenderer>().enabled = false;
            if (bongItem != null)
            {
                bongItem.SetActive(false);
            }
            if (audioClip != null)
            {
                AudioManager.audioManager.PlaySingle(audioClip, false);
            }
            check = true;
            // The start point is this object's position, not the proxy's, so every return tween
            // lands the proxy on top of the original.
            posStart = transform.position;
            gameObjectMove.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(false);
            if (banTayNext != null)
            {
                banTayNext.SetActive(true);
            }
           
        }
    }
    private void OnMouseUp()
    {
        if (gameObjectMove != null)
        {
            gameObjectMove.transform.GetComponent<CircleCollider2D>().enabled = false;
        }
        if (check2)
        {
            if (audioClip1 != null)
            {
                AudioManager.audioManager.PlaySingle(audioClip1, false);
            }
            check = false;
            iTween.MoveTo(gameObjectMove, iTween.Hash(
                                "position", posStart,
                                "time", 0.5f,
                                "easetype", iTween.EaseType.linear));
           
            StartCoroutine(DelayTime());
            
        }
        else
        {
            DelayTime();
        }
        if (banTayNext != null)
        {
            banTayNext.SetActive(false);
        }
    }
    public void MoveBack()
    {
        iTween.MoveTo(gameObjectMove.transform.gameObject, iTween.Hash(
            "position", posStart,
                "time", 0.5f,
                "easetype", iTween.EaseType.linear));
        // DelayTime2 is called by name after 0.5 s, the length of the tween, so the proxy is
        // hidden once it reaches posStart.
        Invoke("DelayTime2", 0.5f);
        if (banTayNext != null)
        {
            banTayNext.SetActive(false);
        }
    }
    public void DelayTime2()
    {
        gameObjectMove.SetActive(false);
        if (banTayNext != null)
        {
            banTayNext.SetActive(false);
        }
    }
    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(0.5f);
        transform.GetComponent<SpriteRenderer>().enabled = true;
        if (bongItem != null)
        {
            bongItem.SetActive(true);
        }
        gameObjectMove.SetActive(false);
        transform.GetChild(0).gameObject.SetActive(true);
    }
    IEnumerator DelayTime3()
    {
        yield return new WaitForSeconds(0.5f);
        gameObjectMove.SetActive(false);
        // Unlike DelayTime, the hint child stays hidden and only the sprite comes back.
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetComponent<SpriteRenderer>().enabled = true;
        transform.GetComponent<Dragable1>().enabled = false;
    }
}
