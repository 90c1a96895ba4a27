/*
 * Runs a food preparation step: when this dragged item enters a collider tagged "BanhPizza", it
 * spawns the GameManager_5 effect there, activates colEnable, hides the target's first child and
 * this item's sprite, then shows actionNext 0.5 s later.
 */
using UnityEngine;
using System.Collections;

public class CheBienKeo : MonoBehaviour {
	// Chế biến thức ăn
	public GameObject colEnable;
	public GameObject actionNext;
	private GameManager_5 gameManager_5;
	void Start () {
		gameManager_5 = FindObjectOfType<GameManager_5>();
	}
	
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "BanhPizza"){
			GameObject effectClone = Instantiate(gameManager_5.effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(effectClone, 5f);

			colEnable.SetActive(true);
			col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			GetComponent<Dragable2>().check2 = false;
			GetComponent<SpriteRenderer>().enabled = false;
			StartCoroutine(DelayTime());
		}
	}
	IEnumerator DelayTime(){
		yield return new WaitForSeconds(0.5f);
				actionNext.SetActive(true);
	}
}
