/*
 * Completes one pizza assembly step when the dragged piece this script sits on enters a collider
 * tagged "BanhPizza". The match spawns the GameManager_5 effect at the target, reveals the
 * target's sprite, hides the target's first child and this piece's sprite, then switches on
 * actionNext 0.5 s later.
 */
using UnityEngine;
using System.Collections;

public class BanhGhep : MonoBehaviour {
	// Lắp ghép bánh pizza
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

			col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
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
