/*
 * Runs a table-clearing step in which three customers, one after another, each have three items
 * dragged onto this tray. Accepted items are parented under the tray's second child, spun and
 * scattered across it. Every third item sends the tray up, clears the items, sends the tray down,
 * walks the served customer off and brings in the next one. After the ninth item, boxFinish
 * appears.
 */
using UnityEngine;
using System.Collections;

public class KhayDungDo : MonoBehaviour {
	// Sắp sếp lại để dọn bàn
	private int dem;
	/// <summary>
	/// index counts accepted items overall; the values 3, 6 and 9 close each customer's stage.
	/// </summary>
	private int index;
	public GameObject[] listNv;
	public GameObject effect;

	public AudioClip audioClip;
	public AudioClip audioClip1;
	public AudioClip audioClip2;

	public GameObject boxFinish;

	void Start () {
		dem = 0;
	}
	
	void Update () {
		
	}
	void  OnTriggerEnter2D(Collider2D col){
		// A tag that arrives in the wrong stage is ignored, and OnTriggerEnter2D fires again only
		// when the item leaves and re-enters.
		if(col.gameObject.tag == "G1" && dem  == 0){
				StartCoroutine(DelayTime(col));
		}
		if(col.gameObject.tag == "G2" && dem == 1){
				StartCoroutine(DelayTime(col));
		}
		if(col.gameObject.tag == "G3" && dem == 2){
				StartCoroutine(DelayTime(col));
		}
	}
	IEnumerator DelayTime(Collider2D col){
			col.gameObject.GetComponent<Dragable2>().check2 = false;
	
			// Parenting comes first so the following "isLocal" moves are relative to the tray's
			// second child, and the items then travel with the tray.
			col.gameObject.transform.SetParent(transform.GetChild(1).transform);        
            iTween.MoveTo(col.gameObject, iTween.Hash("position", new Vector3(0.31f, 1.93f),
            "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));

			iTween.RotateTo(col.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 720),"time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
			
			GameObject effectClone = Instantiate(effect, transform.position, Quaternion.identity) as GameObject;
            Destroy(effectClone, 5f);     
	
			yield return new WaitForSeconds(0.5f);
			 // Each item lands at a random local x between -0.2 and 0.8, at height 0.4.
			 iTween.MoveTo(col.gameObject, iTween.Hash("position",  new Vector3(Random.Range( -0.2f, 0.8f),  0.4f),
            "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
			index++;
				if(index == 3){
				yield return new WaitForSeconds(0.5f);
				iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-0.58f, 1.12f),
				"time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));

				yield return new WaitForSeconds(1f);
				listNv[0].transform.GetChild(0).gameObject.SetActive(false);
				for(int i = 0; i < 3; i++){
					// Destroy takes effect at the end of the frame, so child indices 0 to 2 stay
					// valid throughout this loop.
					Destroy(transform.GetChild(1).GetChild(i).gameObject);
				}
				yield return new WaitForSeconds(1f);
				iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-0.58f, -4.3f),
				"time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));

				yield return new WaitForSeconds(1f);
				AudioManager.audioManager.PlaySingle(audioClip2, false);
				iTween.MoveTo(listNv[0], iTween.Hash("position",  new Vector3(6, 0.77f),
				"time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));

				yield return new WaitForSeconds(1f);
				listNv[1].SetActive(true);
				// dem advances only about 4.5 s after the third item's first move, so next-stage
				// items dropped earlier are ignored. Example: the third G1 item makes index 3,
				// customer 0 leaves, listNv[1] appears, and dem becomes 1, so G2 is now accepted.
				dem += 1;
			}
			if(index == 6){
				yield return new WaitForSeconds(0.5f);
				iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-0.58f, 1.12f),
				"time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));

				yield return new WaitForSeconds(1f);
				listNv[1].transform.GetChild(0).gameObject.SetActive(false);
				for(int i = 0; i < 3; i++){
					Destroy(transform.GetChild(1).GetChild(i).gameObject);
				}
				yield return new WaitForSeconds(1f);
				iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-0.58f, -4.3f),
				"time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));

				yield return new WaitForSeconds(1f);AudioManager.audioManager.PlaySingle(audioClip2, false);
				iTween.MoveTo(listNv[1], iTween.Hash("position",  new Vector3(6, 0.77f),
				"time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));

				yield return new WaitForSeconds(1f);
				listNv[2].SetActive(true);
				dem += 1;
			}
			
			// The last stage shows boxFinish instead of a new customer and leaves dem at 2.
			if(index == 9){
				yield return new WaitForSeconds(0.5f);
				iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-0.58f, 1.12f),
				"time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));

				yield return new WaitForSeconds(1f);
				listNv[2].transform.GetChild(0).gameObject.SetActive(false);
				for(int i = 0; i < 3; i++){
					Destroy(transform.GetChild(1).GetChild(i).gameObject);
				}
				yield return new WaitForSeconds(1f);
				iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-0.58f, -4.3f),
				"time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));

				yield return new WaitForSeconds(1f);
				AudioManager.audioManager.PlaySingle(audioClip2, false);
				iTween.MoveTo(listNv[2], iTween.Hash("position",  new Vector3(6, 0.77f),
				"time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
				yield return new WaitForSeconds(1f);
				boxFinish.SetActive(true);
			}

	}
}
