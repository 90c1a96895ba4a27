/*
 * Runs a one-shot scripted sequence from Start that moves this object along three rows. Each row
 * is a one-second move to its start, then a five-second pass during which the child's Animator,
 * one of the three text Animators and the clip via PlaySingleLoop are switched on. After the third
 * pass the child sprite is hidden and an effect is spawned at the origin for five seconds. The
 * bar's first child then shrinks to zero, the bar is deactivated, and one second later actionNext
 * is activated.
 */
using UnityEngine;
using System.Collections;

public class But : MonoBehaviour {
	public GameObject text1,text2,text3;
	public GameObject effect;
	public GameObject bar;
	public GameObject actionNext;
	public AudioClip audioClip;
	// Use this for initialization
	void Start () {
		StartCoroutine (DelayTime ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Each WaitForSeconds equals the iTween time just before it, so one move finishes before the
	/// next step starts; a changed tween time needs its wait changed too. The whole run takes
	/// 1+5+0.2+1+5+0.2+1+5+1 = 19.4 s, then 1 s more for DelayTime1.
	/// </summary>
	IEnumerator DelayTime(){
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-0.5f,0.5f),"time",1,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		AudioManager.audioManager.PlaySingleLoop (audioClip);
		transform.GetChild(0).GetComponent<Animator> ().enabled = true;
		text1.GetComponent<Animator> ().enabled = true;
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(0.69f,0.5f),"time",5,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (5);
		AudioManager.audioManager.PlaySingleLoop (null);
		transform.GetChild(0).GetComponent<Animator> ().enabled = false;
		// The 0.2 s pause with the child Animator off separates one row's pass from the next row's
		// approach move.
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-0.457f,0.145f),"time",1,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		transform.GetChild(0).GetComponent<Animator> ().enabled = true;
		text2.GetComponent<Animator> ().enabled = true;
		AudioManager.audioManager.PlaySingleLoop (audioClip);
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(0.64f,0.15f),"time",5,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (5);
		AudioManager.audioManager.PlaySingleLoop (null);
		transform.GetChild(0).GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-0.31f,-0.39f),"time",1,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		AudioManager.audioManager.PlaySingleLoop (audioClip);
		transform.GetChild(0).GetComponent<Animator> ().enabled = true;
		text3.GetComponent<Animator> ().enabled = true;
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(0.82f,-0.39f),"time",5,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (5);
		AudioManager.audioManager.PlaySingleLoop (null);
		transform.GetChild(0).GetComponent<Animator> ().enabled = false;
		transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = false;
		GameObject effectClone2 = Instantiate(effect,new Vector3(0,0),Quaternion.identity) as GameObject;
		Destroy (effectClone2,5);
		iTween.ScaleTo(bar.transform.GetChild (0).gameObject,iTween.Hash("scale", new Vector3(0, 0),"time",1,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		bar.SetActive (false);
		// Invoke finds the method by its name string, so renaming DelayTime1 needs this string
		// changed as well.
		Invoke ("DelayTime1",1);
	}
	public void DelayTime1(){
		actionNext.SetActive (true);
	}
}
