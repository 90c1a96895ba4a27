/*
 * Feeds a dragged food item to a mouth: on entering a collider tagged "Mom", it glides onto that
 * object in 0.5 s while shrinking to nothing over 2 s, with a sound. After those 2 s an effect
 * spawns at the mouth, and actionNext appears 0.5 s later.
 */
using UnityEngine;
using System.Collections;

public class Banh_5 : MonoBehaviour {
	// Thao tác bánh vào môi
	public GameObject effect;
	public GameObject actionNext;
	public AudioClip audioClip;
	void Start () {
		
	}
	
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "Mom"){
			StartCoroutine(DelayTime(col));
		}
	}
	IEnumerator DelayTime(Collider2D col){
		GetComponent<Dragable2>().check2 = false;
		iTween.MoveTo(gameObject, iTween.Hash("position", col.gameObject.transform.position,
			"time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f),"time", 2f, "easetype", iTween.EaseType.linear));
			AudioManager.audioManager.PlaySingle(audioClip, false);
			yield return new WaitForSeconds(2f);
			GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(effectClone, 5f);

			yield return new WaitForSeconds(0.5f);
			actionNext.SetActive(true);

	}
}
