/*
 * Each public OnClick handler runs only while this component is enabled: it plays the click clip,
 * hides barItem and starts MoveClickItem with its own pair of arrays. MoveClickItem spawns a
 * prefab copy at the mouse, flies it for one second to the matching scene slot, destroys it, and
 * shows that slot alone with an effect. The pass field, set by three handlers, decides whether
 * aoQuan or vay is shown when the slot appears.
 */
using UnityEngine;
using System.Collections;

public class ManagerItemClick : MonoBehaviour {
	public GameObject effect;
	public GameObject[] listGiay;
	public GameObject[] listGiay_Prefab;
	public GameObject[] listAo;
	public GameObject[] listAo_Prefab;
	public GameObject[] listQuan;
	public GameObject[] listQuan_Prefab;
	public GameObject[] listVay;
	public GameObject[] listVay_Prefab;
	public GameObject[] listKinhBo;
	public GameObject[] listKinhBo_Prefab;
	public GameObject[] listMuBo;
	public GameObject[] listMuBo_Prefab;
	public GameObject[] listMuCon;
	public GameObject[] listMuCon_Prefab;
	public GameObject[] listAoCon;
	public GameObject[] listAoCon_Prefab;
	public GameObject barItem;
	public GameObject aoQuan,vay;
	public AudioClip audioClip;
	/// <summary>
	/// pass starts at 0, which leaves aoQuan and vay untouched; Ao and Quan set it to 1 and Vay to
	/// 2, while the other handlers keep the last value.
	/// </summary>
	private int pass;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OnClickGiay(int id){
		// enabled is this component's own flag, so a disabled component ignores every click
		// without sound or movement.
		if (enabled) {
			AudioManager.audioManager.PlaySingle (audioClip,false);
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem (id, listGiay, listGiay_Prefab));
		}
	}
	public void OnClickAo(int id){
		if (enabled) {
			AudioManager.audioManager.PlaySingle (audioClip,false);
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem (id, listAo, listAo_Prefab));
			pass = 1;
		}
	}
	public void OnClickQuan(int id){
		if (enabled) {
			AudioManager.audioManager.PlaySingle (audioClip,false);
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem (id, listQuan, listQuan_Prefab));
			pass = 1;
		}
	}
	public void OnClickVay(int id){
		if (enabled) {
			AudioManager.audioManager.PlaySingle (audioClip,false);
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem (id, listVay, listVay_Prefab));
			pass = 2;
		}
	}
	public void OnClickKinhBo(int id){
		if (enabled) {
			AudioManager.audioManager.PlaySingle (audioClip,false);
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem (id, listKinhBo, listKinhBo_Prefab));
		}
	}
	public void OnClickMuBo(int id){
		if (enabled) {
			AudioManager.audioManager.PlaySingle (audioClip,false);
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem (id, listMuBo, listMuBo_Prefab));
		}
	}
	public void OnClickMuCon(int id){
		if (enabled) {
			AudioManager.audioManager.PlaySingle (audioClip,false);
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem (id, listMuCon, listMuCon_Prefab));
		}
	}
	public void OnClickAoCon(int id){
		if (enabled) {
			AudioManager.audioManager.PlaySingle (audioClip,false);
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem (id, listAoCon, listAoCon_Prefab));
		}
	}
	IEnumerator MoveClickItem(int id,GameObject[]listItem,GameObject[]listItemMove){
		// listItemMove[id] and listItem[id] must describe the same choice, and id must be valid in
		// both arrays.
		GameObject iTem = Instantiate (listItemMove [id], Camera.main.ScreenToWorldPoint (Input.mousePosition), Quaternion.identity) as GameObject;
		iTween.MoveTo (iTem, iTween.Hash ("position", listItem [id].transform.position, "time",1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		// The flying copy is destroyed only after the one-second move, just before the real slot
		// is shown at the same spot.
		Destroy (iTem);
		for (int a = 0; a < listItem.Length; a++) {
			if (id == a) {
				listItem [a].SetActive (true);
				GameObject effectClone2 = Instantiate(effect,listItem[a].transform.position,Quaternion.identity) as GameObject;
				Destroy (effectClone2,5);
				// pass is read after the one-second flight, so a different handler clicked during
				// the flight decides which outfit shows. For example, Ao then Vay within a second
				// leaves vay shown.
				if (pass == 1) {
					aoQuan.SetActive (true);
					vay.SetActive (false);
				} else if (pass == 2) {
					aoQuan.SetActive (false);
					vay.SetActive (true);
				}
			} else {
				listItem [a].SetActive (false);
			}
		}
	}
}
