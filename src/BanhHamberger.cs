/*
 * Handles the hamburger assembly step: when this dragged piece enters a collider tagged
 * "BanhHamberger", it spawns the GameManager_5 effect there, shows the target's sprite, hides the
 * target's first child and hides this piece. The inspector flag check picks which coroutine
 * follows.
 */
using UnityEngine;
using System.Collections;

public class BanhHamberger : MonoBehaviour {
	// Lắp ghép bánh Hamberger
	public GameObject actionNext;
	private GameManager_5 gameManager_5;

	public GameObject barGhepBanhHamberger;
	public GameObject banhHam;
	public GameObject bar;
	public bool check;
	void Start () {
		gameManager_5 = FindObjectOfType<GameManager_5>();
	}
	
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "BanhHamberger"){
			GameObject effectClone = Instantiate(gameManager_5.effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(effectClone, 5f);

			col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
			col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			GetComponent<Dragable2>().check2 = false;
			GetComponent<SpriteRenderer>().enabled = false;
			// With check false, only actionNext appears after 0.5 s; with check true, the longer
			// DelayTime1 path runs.
			if(!check){
				StartCoroutine(DelayTime());		

			}else{
				StartCoroutine(DelayTime1());
			}
		}
	}
	IEnumerator DelayTime(){
				yield return new WaitForSeconds(0.5f);
				actionNext.SetActive(true);
	}
	/// <summary>
	/// Takes about 2 s: after a 1 s wait, the first child of barGhepBanhHamberger shrinks to zero
	/// over 1 s, and then that bar is swapped for banhHam, bar and actionNext.
	/// </summary>
	IEnumerator DelayTime1(){
				yield return new WaitForSeconds(1f);
				
				iTween.ScaleTo(barGhepBanhHamberger.transform.GetChild(0).gameObject, iTween.Hash("scale", new Vector3(0f, 0f),"time", 1f, "easetype", iTween.EaseType.linear));
				
				yield return new WaitForSeconds(1f);
				actionNext.SetActive(true);
				barGhepBanhHamberger.SetActive(false);
				banhHam.SetActive(true);
				bar.SetActive(true);
	}
}
