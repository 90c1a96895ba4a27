/*
 * Counts correct matches of dragged pieces onto targets tagged "KeoSai". Each match shows the
 * target's sprite, hides its first child and this piece, and adds one to the static dem shared by
 * every KeoSai. The fourth match shows actionNext after 1 s and re-enables the CircleCollider2D of
 * every object whose tag is listed in s.
 */
using UnityEngine;
using System.Collections;

public class KeoSai : MonoBehaviour {
	// Click vào các kéo sai
		public GameObject effect;
		public GameObject actionNext;
		public static int dem;
		public GameObject nhanVien;
		public string[] s;
		public AudioClip audioClip;
	void Start () {
		dem = 0;
	}
	
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "KeoSai"){
			col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
			GetComponent<Dragable2>().check2 = false;
			
			col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			GetComponent<SpriteRenderer>().enabled = false;
			GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            		Destroy(effectClone, 5f);
			dem ++; 
			if(dem == 4){
				StartCoroutine(DelayTime());
			}
		}
	}
	IEnumerator DelayTime(){
		yield return new WaitForSeconds(1f);
		actionNext.SetActive(true);
		for(int i = 0; i < s.Length; i++){
				GameObject[] list = GameObject.FindGameObjectsWithTag(s[i]);
				for(int j = 0; j < list.Length; j++){
					list[j].GetComponent<CircleCollider2D>().enabled = true;
				}
			}
	}
}
