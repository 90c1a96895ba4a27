/*
 * Plays a timed two-character scene from Start. nv1 and nv2 slide in from opposite sides, and each
 * in turn speaks by switching its Spine animation to "noichuyen" alongside its own clip. Each then
 * goes back to a standing animation, both slide back out, and banTayNext is activated.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

public class GameManager8 : MonoBehaviour {
	public GameObject nv1,nv2;
	public GameObject banTayNext;
	public AudioClip audioClip,audioClip1,audioClip2;

	// Use this for initialization
	void Start () {
		StartCoroutine (DelayTime ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator DelayTime(){
		// Only x changes and the current y is kept, so the slide is horizontal; the 0.5 s time
		// matches the wait that follows.
		iTween.MoveTo (nv1, iTween.Hash ("position", new Vector3 (2.21f, nv1.transform.position.y), "time", 0.5f, "easetype", iTween.EaseType.linear));
		AudioManager.audioManager.PlaySingle (audioClip2, false);
		yield return new WaitForSeconds (0.5f);
		AudioManager.audioManager.PlaySingle (audioClip2, false);
		iTween.MoveTo (nv2, iTween.Hash ("position", new Vector3 (-1.66f, nv2.transform.position.y), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		AudioManager.audioManager.PlaySingle (audioClip, false);
		nv1.GetComponent<SkeletonAnimation>().AnimationName = "noichuyen";
		// The talking animation lasts exactly this wait, 5.2 s here and 2.3 s for nv2, whatever
		// the clip's length; timing changes go here.
		yield return new WaitForSeconds (5.2f);
		nv1.GetComponent<SkeletonAnimation>().AnimationName = "dung";
		yield return new WaitForSeconds (1);
		AudioManager.audioManager.PlaySingle (audioClip1, false);
		nv2.GetComponent<SkeletonAnimation>().AnimationName = "noichuyen";
		yield return new WaitForSeconds (2.3f);
		nv2.GetComponent<SkeletonAnimation>().AnimationName = "dung1";
		yield return new WaitForSeconds (1);
		// Exit targets are x = 6 for nv1 and -6 for nv2, so each leaves toward the side opposite
		// its entry x.
		iTween.MoveTo (nv1, iTween.Hash ("position", new Vector3 (6, nv1.transform.position.y), "time", 0.5f, "easetype", iTween.EaseType.linear));
		AudioManager.audioManager.PlaySingle (audioClip2, false);
		yield return new WaitForSeconds (0.5f);
		AudioManager.audioManager.PlaySingle (audioClip2, false);
		iTween.MoveTo (nv2, iTween.Hash ("position", new Vector3 (-6, nv2.transform.position.y), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		banTayNext.gameObject.SetActive (true);
	}
}
