/*
 * Offers four exclusive selection groups, one per array. Each public handler plays the click
 * sound, activates the element at the given index, deactivates all others in its group and spawns
 * a 5 s effect at the chosen one.
 */
using UnityEngine;

public class ManagerClickItem : MonoBehaviour {
	// Click vào thêm
	public GameObject[] listNo;
	public GameObject[] listDayBuoc;
	public GameObject[] listNapTren;
	public GameObject[] listNapDuoi;
	public GameObject effect;

	public AudioClip audioClip;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OnClickNo(int id){
		AudioManager.audioManager.PlaySingle(audioClip, false);
		// An id outside 0 to Length-1 leaves every element of the group inactive and spawns no
		// effect. Example: id 1 on a three-element list turns element 1 on and elements 0 and 2
		// off.
		for(int i = 0; i < listNo.Length; i++){
			if(id == i){
				listNo[i].SetActive(true);
				GameObject effectClone = Instantiate(effect, listNo[i].transform.position, Quaternion.identity) as GameObject;
				Destroy(effectClone, 5f);
			}else{
				listNo[i].SetActive(false);
			}
		}
	}
	/// <summary>
	/// Makes the same selection as OnClickNo, applied to listDayBuoc; the groups are independent,
	/// so picking here leaves the other three untouched.
	/// </summary>
	public void OnClickDayBuoc(int id){
		AudioManager.audioManager.PlaySingle(audioClip, false);
		for(int i = 0; i < listDayBuoc.Length; i++){
			if(id == i){
				listDayBuoc[i].SetActive(true);
				GameObject effectClone = Instantiate(effect, listDayBuoc[i].transform.position, Quaternion.identity) as GameObject;
				Destroy(effectClone, 5f);
			}else{
				listDayBuoc[i].SetActive(false);
			}
		}
	}
	public void OnClickNapTren(int id){
		AudioManager.audioManager.PlaySingle(audioClip, false);
		for(int i = 0; i < listNapTren.Length; i++){
			if(id == i){
				listNapTren[i].SetActive(true);
				GameObject effectClone = Instantiate(effect, listNapTren[i].transform.position, Quaternion.identity) as GameObject;
				Destroy(effectClone, 5f);
			}else{
				listNapTren[i].SetActive(false);
			}
		}
	}
	public void OnClickNapDuoi(int id){
		AudioManager.audioManager.PlaySingle(audioClip, false);
		for(int i = 0; i < listNapDuoi.Length; i++){
			if(id == i){
				listNapDuoi[i].SetActive(true);
				GameObject effectClone = Instantiate(effect, listNapDuoi[i].transform.position, Quaternion.identity) as GameObject;
				Destroy(effectClone, 5f);
			}else{
				listNapDuoi[i].SetActive(false);
			}
		}
	}
	
}
