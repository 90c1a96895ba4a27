/*
 * Animates the listed objects in sequence when the scene starts, playing a sound for each, then
 * shows follow-up objects. moveType false uses MoveY and true uses MoveX.
 */
using UnityEngine;
using System.Collections;

public class ManagerMoveItem : MonoBehaviour {

    public GameObject[] listItemMoveLeft;
    public GameObject banTayNext;
    public float startX;
    public float endX;
    public float posY;
    public GameObject postParent;
    public AudioClip audioClip;
    public bool moveType;
    public GameObject btnChupAnh;
    public GameObject canvas;
	// Use this for initialization
	void Start () {
        if (!moveType)
        {
            StartCoroutine(MoveY());
        }
        else
        {
            StartCoroutine(MoveX());
        }
      
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    IEnumerator MoveX()
    {
        for (int i = 0; i < listItemMoveLeft.Length; i++)
        {
            // Integer division splits the list: with 5 items, Length/2 is 2, so items 0 and 1 go
            // to startX and items 2 to 4 go to endX.
            if (i < listItemMoveLeft.Length/2)
            {
                iTween.MoveTo(listItemMoveLeft[i], iTween.Hash("position", new Vector3(startX, listItemMoveLeft[i].transform.position.y), "time", 0.7f, "easetype", iTween.EaseType.easeOutBounce));
            }
            else
            {
                iTween.MoveTo(listItemMoveLeft[i], iTween.Hash("position", new Vector3(endX, listItemMoveLeft[i].transform.position.y), "time", 0.7f, "easetype", iTween.EaseType.easeOutBounce));
            }
            AudioManager.audioManager.PlaySingle(audioClip, false);
            // Each move lasts 0.7 s but the next starts after 0.5 s, so the moves overlap.
            yield return new WaitForSeconds(0.5f);
            if (i == listItemMoveLeft.Length - 1 && banTayNext!=null)
            {
                banTayNext.SetActive(true);
            }

        }
    }

    IEnumerator MoveY()
    {
        yield return new WaitForSeconds(1);
        for (int i = 0; i < listItemMoveLeft.Length; i++)
        {

            // Raises each item by posY in world space from where it stands now.
            iTween.MoveTo(listItemMoveLeft[i], iTween.Hash("position", new Vector3(listItemMoveLeft[i].transform.position.x, listItemMoveLeft[i].transform.position.y + posY), "time", 0.7f, "easetype", iTween.EaseType.easeOutBounce));
            AudioManager.audioManager.PlaySingle(audioClip, false);
            yield return new WaitForSeconds(0.4f);
            if (i == listItemMoveLeft.Length - 1 && banTayNext != null)
            {
                banTayNext.SetActive(true);
            }
        }

        // These appear only after the last item's 0.4 s wait.
        if (btnChupAnh != null)
        {
            btnChupAnh.SetActive(true);
        }

        if (canvas != null)
        {
            canvas.SetActive(true);
        }
    }
}
