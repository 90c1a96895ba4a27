/*
 * Moves nvNhanVien in to (-2.86, -1.27), then plays the clip while its Spine animation is "talk"
 * for 5.6 s. It then sets "stand", moves the character out to x = -6 and activates actionNext.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

public class GameManager9 : MonoBehaviour {
	public GameObject nvNhanVien;
	public GameObject actionNext;
	public AudioClip audioClip;
	// Use this for initialization
	void Start () {
		StartCoroutine (DelayTime ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator DelayTime(){
		iTween.MoveTo (nvNhanVien, iTween.Hash ("position", new Vector3 (-2.86f, -1.27f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		// The 0.8 s wait outlasts the 0.5 s move, giving a 0.3 s pause before the speech starts.
		yield return new WaitForSeconds (0.8f);
		AudioManager.audioManager.PlaySingle (audioClip, false);
		nvNhanVien.GetComponent<SkeletonAnimation>().AnimationName = "talk";
		yield return new WaitForSeconds (5.6f);
		nvNhanVien.GetComponent<SkeletonAnimation>().AnimationName = "stand";
		yield return new WaitForSeconds (0.5f);
		// y stays at -1.27, so the exit is purely horizontal.
		iTween.MoveTo (nvNhanVien, iTween.Hash ("position", new Vector3 (-6f, -1.27f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		actionNext.SetActive (true);
	}
}
