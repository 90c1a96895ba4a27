/*
 * Brings a customer in on start: it moves to world (posX, posY) over 1 s with audioClip and shows
 * its first child 2 s after starting. One second later it plays audioClip1 and slides khayDungDo
 * to world (-0.58, 0.17) over 1 s.
 */
using UnityEngine;
using System.Collections;

public class MoveNv_3 : MonoBehaviour {
	public float posX;
	public float posY;
	public GameObject khayDungDo;

	public AudioClip audioClip;
	public AudioClip audioClip1;
	// Use this for initialization
	void Start () {
		StartCoroutine(DelayTime());
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator DelayTime(){
		iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(posX, posY),
		"time", 1f, "easetype", iTween.EaseType.linear));
		AudioManager.audioManager.PlaySingle(audioClip, true);

		yield return new WaitForSeconds(2f);

		transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		AudioManager.audioManager.PlaySingle(audioClip1, true);
		 iTween.MoveTo(khayDungDo, iTween.Hash("position", new Vector3(-0.58f, 0.17f),
            "time", 1f, "easetype", iTween.EaseType.linear));

	}
}
