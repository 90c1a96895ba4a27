/*
 * Drives a drag-and-drop bow matching step. Pressing a piece raises it to the "TouchItem" sorting
 * layer, and releasing it drops the piece back 0.5 s later. When a piece enters a collider tagged
 * "HopQua", it spins and shrinks into the box, and one outline in listDoVatNghi turns black. The
 * shared counter dem ends the step at 4.
 */
using UnityEngine;
using System.Collections;

public class KeoNghi : MonoBehaviour {
	// Giữ đúng hình nơ
	public Transform point0;
	public Transform point1;
	public Transform pointNgoai;
	public GameObject[] listDoVatNghi;
	/// <summary>
	/// Static, so it counts across all pieces; ManagerBanner resets it when a scene starts.
	/// </summary>
	public static int dem;
	public GameObject hopQua;
	public GameObject nvMe;
	public GameObject effect;
	public GameObject actionNext;
	public GameObject khungNghi;
	void Start () {
		
	}
	
	void Update () {
		
	}
	void OnMouseDown(){
		GetComponent<SpriteRenderer>().sortingLayerName = "TouchItem";
		
	}
	void OnMouseUp(){
		StartCoroutine(DelayTime());
	}
	IEnumerator DelayTime(){
		yield return new WaitForSeconds(0.5f);
			GetComponent<SpriteRenderer>().sortingLayerName = "Defaut";
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "HopQua"){
			GetComponent<Dragable2>().check2 = false;
			// Turning off this collider stops further trigger hits from starting the sequence
			// again.
			GetComponent<CircleCollider2D>().enabled = false;
			StartCoroutine(DelayTime1());
		}
	}
	IEnumerator DelayTime1(){
		iTween.MoveTo(gameObject, iTween.Hash("position", point0.position,
		"time", 0.5f, "easetype", iTween.EaseType.linear));

		iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 720),
		"time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			iTween.MoveTo(gameObject, iTween.Hash("position", point1.position,
		"time", 0.5f, "easetype", iTween.EaseType.linear));

		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0),"time", 0.5f, "easetype", iTween.EaseType.linear));
		// Disabling the collider on every object that shares this tag means those objects can no
		// longer be pressed or matched.
		GameObject[] list = GameObject.FindGameObjectsWithTag(gameObject.tag);
			for(int i = 0; i < list.Length; i++){
				list[i].GetComponent<CircleCollider2D>().enabled = false;
			}
		yield return new WaitForSeconds(0.5f);
		// The tag picks the outline: K1 blackens element 0, K2 element 2, K3 element 3 and K4
		// element 1.
		if(gameObject.tag == "K1"){
			listDoVatNghi[0].GetComponent<SpriteRenderer>().color = Color.black;
		}
		if(gameObject.tag == "K2"){
			listDoVatNghi[2].GetComponent<SpriteRenderer>().color = Color.black;
		}
		if(gameObject.tag == "K3"){
			listDoVatNghi[3].GetComponent<SpriteRenderer>().color = Color.black;
		}
		if(gameObject.tag == "K4"){
			listDoVatNghi[1].GetComponent<SpriteRenderer>().color = Color.black;
		}
		dem++;
		GameObject effectClone = Instantiate(effect, transform.position, Quaternion.identity) as GameObject;
            Destroy(effectClone, 5f);
		// Only the match that brings dem to 4 hides khungNghi and, 1 s later, shows actionNext.
		if(dem == 4){
			khungNghi.SetActive(false);
			yield return new WaitForSeconds(1f);
			actionNext.SetActive(true);
		}
	}	
}
