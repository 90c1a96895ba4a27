/*
 * Slides this object on click. The first click moves it to local (0, -1.28) over two seconds and
 * then activates actionNext. Every later click moves it to local (0, -0.28) and then activates
 * actionEnd.
 */
using UnityEngine;
using System.Collections;

public class ClickTu : MonoBehaviour {
	public GameObject actionNext;
	public GameObject actionEnd;
	/// <summary>
	/// check is true only until the first click and is never set back.
	/// </summary>
	private bool check;
	public AudioClip audioClip;
	// Use this for initialization
	void Start () {
		check = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown(){
		// The first child is hidden on every click, in either branch.
		transform.GetChild (0).gameObject.SetActive (false);
		if (check) {
			AudioManager.audioManager.PlaySingle (audioClip,false);
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0, -1.28f), "time", 2, "easetype", iTween.EaseType.linear,"isLocal",true));
			StartCoroutine (DelayTime ());
			check = false;
		} else {
			AudioManager.audioManager.PlaySingle (audioClip,false);
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0, -0.28f), "time", 2, "easetype", iTween.EaseType.linear,"isLocal",true));
			StartCoroutine (DelayTime1 ());
		}
	}
	IEnumerator DelayTime(){
		// The two-second wait matches the two-second move, so the next object appears once the
		// slide ends.
		yield return new WaitForSeconds (2);
		actionNext.SetActive (true);
	}
	IEnumerator DelayTime1(){
		yield return new WaitForSeconds (2);
		actionEnd.SetActive (true);
	}
}
