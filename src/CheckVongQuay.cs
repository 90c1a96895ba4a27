/*
 * Handles a trigger from an object named Q1 to Q8. It spawns the matching prefab, turns off every
 * listed circle collider, and plays a reveal: a sound, the light, a scale up to 2 and back to 1,
 * then a move to a random x. After the reveal, the hand prompt returns until dem reaches four;
 * after that, finishJob is shown.
 */
using UnityEngine;
using System.Collections;

public class CheckVongQuay : MonoBehaviour {
	public GameObject[] listCheckItem;
	public GameObject[] listDoPrefabs;
	private GameObject item;
	public GameObject banTayChiVongQuay;
	public GameObject finishJob;
	public GameObject barQuayThuong;
	private int dem;
	public AudioClip audioClip;
	public GameObject anhSang;
	// Use this for initialization
	void Start () {
		dem = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D col){
		// The name maps to an index one lower, so "Q3" spawns listDoPrefabs[2]; listDoPrefabs
		// needs at least eight entries, and any other name does nothing.
		for (int a = 1; a <= 8; a++) {
			if (col.gameObject.name == "Q"+a) {
				item = Instantiate (listDoPrefabs [a - 1], new Vector3 (-0.65f, 0.91f), Quaternion.identity) as GameObject;
				StartCoroutine (DelayTime ());
				// The colliders are turned off right after the reveal starts, so further triggers
				// cannot start a second reveal; nothing in this class turns them back on.
				for (int b = 0; b < listCheckItem.Length; b++) {
					listCheckItem [b].GetComponent<CircleCollider2D> ().enabled = false;
				}
			}
		}
	}
	IEnumerator DelayTime(){
		AudioManager.audioManager.PlaySingle (audioClip,false);
		anhSang.SetActive (true);
		iTween.ScaleTo (item, iTween.Hash ("scale",new Vector3 (2, 2), "time",1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		iTween.ScaleTo (item, iTween.Hash ("scale",new Vector3 (1, 1), "time",0.5f, "easetype", iTween.EaseType.linear));
		// The shrink takes 0.5 s but the wait is 1 s, leaving a 0.5 s hold before the light goes
		// off.
		yield return new WaitForSeconds (1);
		anhSang.SetActive (false);
		// x is drawn from -2 to -1.3 while y stays fixed, so successive prizes land side by side
		// at slightly different spots.
		iTween.MoveTo (item,iTween.Hash ("position",new Vector3 (Random.Range (-2f,-1.3f), -0.862f), "time",1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		// dem starts at 0 and rises only while below 4, so the hand prompt shows four times and
		// the fifth prize finishes the job.
		if (dem < 4) {
			banTayChiVongQuay.SetActive (true);
			dem++;
		} else {
			yield return new WaitForSeconds (0.5f);
			finishJob.SetActive (true);
		}
	}
}
