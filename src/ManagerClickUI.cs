/*
 * Public handlers each take an index and show only the entry at that index in one or more arrays,
 * hiding all others; each also plays the click clip. The handlers share no state, so they can be
 * called in any order.
 */
using UnityEngine;

public class ManagerClickUI : MonoBehaviour {
	public GameObject bar;
	public GameObject barItem;
	public GameObject[] listUI;
	public GameObject[] listItemMe;
	public GameObject[] listItemBo;
	public GameObject[] listItemCon;
	public GameObject[] listIconNv;
	public GameObject[] listItemInBar;
	public AudioClip audioClip;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// listUI, listIconNv and listItemInBar are treated as parallel arrays indexed by the same a,
	/// so the other two must be at least as long as listUI. An id outside 0..listUI.Length-1 hides
	/// every entry, and barItem is hidden on every call.
	/// </summary>
	public void ChangItem(int id){
		AudioManager.audioManager.PlaySingle (audioClip,false);
		barItem.SetActive (false);
		for (int a = 0; a < listUI.Length; a++) {
			if (id == a) {
				listUI [a].SetActive (true);
				listIconNv [a].SetActive (true);
				listItemInBar [a].SetActive (true);
			} else {
				listIconNv [a].SetActive (false);
				listUI [a].SetActive (false);
				listItemInBar [a].SetActive (false);
			}
		}
	}
	public void ChangeItemMe(int id){
		// The Me, Bo and Con handlers each reactivate bar first; with id 1 in a three-entry list,
		// entries 0 and 2 are hidden and entry 1 is shown.
		bar.SetActive (true);
		AudioManager.audioManager.PlaySingle (audioClip,false);
		for(int a=0;a<listItemMe.Length;a++){
			if(id==a){
				listItemMe [a].SetActive (true);
			}else{
				listItemMe [a].SetActive (false);
			}
		}
	}
	public void ChangeItemBo(int id){
		bar.SetActive (true);
		AudioManager.audioManager.PlaySingle (audioClip,false);
		for(int a=0;a<listItemBo.Length;a++){
			if(id==a){
				listItemBo [a].SetActive (true);
			}else{
				listItemBo [a].SetActive (false);
			}
		}
	}
	public void ChangeItemCon(int id){
		bar.SetActive (true);
		AudioManager.audioManager.PlaySingle (audioClip,false);
		for(int a=0;a<listItemCon.Length;a++){
			if(id==a){
				listItemCon [a].SetActive (true);
			}else{
				listItemCon [a].SetActive (false);
			}
		}
	}
}
