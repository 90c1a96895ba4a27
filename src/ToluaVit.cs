/*
 * Moves this object over the four points in listOc in order. At each point it plays the clip, runs
 * its Animator for two seconds and spawns an effect there. NORMAL hides each listOc entry and ends
 * by swapping step1 for step2. END shows the entries again, hides this sprite, shrinks the bar's
 * first child, deactivates bar and, a second later, shows rac's first child.
 */
using UnityEngine;
using System.Collections;

public class ToluaVit : MonoBehaviour {
	/// <summary>
	/// At least four entries are needed; indices 0 to 3 are paired by order with the four local
	/// stop positions used below.
	/// </summary>
	public GameObject[] listOc;
	public GameObject effect;
	public GameObject step1, step2;
	public GameObject bar,rac;
	public AudioClip audioClip;
	/// <summary>
	/// Set per instance; the value picks which coroutine a click starts, and any other value starts
	/// none.
	/// </summary>
	public Type type;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public enum Type{
		NORMAL,
		END
	};
	/// <summary>
	/// A click starts a sequence only while the first child (the tap hint) is shown; each sequence
	/// hides it, and BanhRang shows it again for END.
	/// </summary>
	void OnMouseDown(){
		if (!transform.GetChild (0).gameObject.activeSelf) {
			return;
		}
		if (type == Type.NORMAL) {
			StartCoroutine (DelayTime ());
		} else if (type == Type.END) {
			StartCoroutine (DelayTime1 ());
		}
	}
	/// <summary>
	/// Each of the first three points takes 1 + 2 + 0.5 = 3.5 s and the last takes 3 s. The final
	/// move adds 1 s, so a NORMAL run lasts 14.5 s from the click.
	/// </summary>
	IEnumerator DelayTime(){
		// The hint is hidden before the first yield, so it is already off when OnMouseDown
		// returns, and a repeat click cannot start an overlapping run.
		transform.GetChild (0).gameObject.SetActive (false);
		// "isLocal" makes the stops relative to the parent: (-0.89, 1.54), (1.57, 1.55), (1.57,
		// 0.14), (-0.91, 0.14).
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-0.89f,1.54f),"time",1,"easetype",iTween.EaseType.linear,"isLocal",true));
		yield return new WaitForSeconds (1);
		AudioManager.audioManager.PlaySingle(audioClip,false);
		gameObject.GetComponent<Animator> ().enabled = true;
		// The effect appears at the end of the two Animator seconds. Disabling the Animator just
		// after stops it where it is, not at a reset pose.
		yield return new WaitForSeconds (2);
		GameObject effectClone = Instantiate(effect,listOc[0].transform.position,Quaternion.identity) as GameObject;
		Destroy (effectClone,5);
		listOc [0].SetActive(false);
		gameObject.GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(1.57f,1.55f),"time",1,"easetype",iTween.EaseType.linear,"isLocal",true));
		yield return new WaitForSeconds (1);
		AudioManager.audioManager.PlaySingle(audioClip,false);
		gameObject.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (2);
		GameObject effectClone1 = Instantiate(effect,listOc[1].transform.position,Quaternion.identity) as GameObject;
		Destroy (effectClone1,5);
		listOc [1].SetActive(false);
		gameObject.GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(1.57f,0.14f),"time",1,"easetype",iTween.EaseType.linear,"isLocal",true));
		yield return new WaitForSeconds (1);
		AudioManager.audioManager.PlaySingle(audioClip,false);
		gameObject.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (2);
		GameObject effectClone2 = Instantiate(effect,listOc[2].transform.position,Quaternion.identity) as GameObject;
		Destroy (effectClone2,5);
		listOc [2].SetActive(false);
		gameObject.GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-0.91f,0.14f),"time",1,"easetype",iTween.EaseType.linear,"isLocal",true));
		yield return new WaitForSeconds (1);
		AudioManager.audioManager.PlaySingle(audioClip,false);
		gameObject.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (2);
		GameObject effectClone3 = Instantiate(effect,listOc[3].transform.position,Quaternion.identity) as GameObject;
		Destroy (effectClone3,5);
		listOc [3].SetActive(false);
		gameObject.GetComponent<Animator> ().enabled = false;
		// Unlike the earlier points, no 0.5 s pause comes before this last move to (0.09, -1.15).
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(0.09f,-1.15f),"time",1,"easetype",iTween.EaseType.linear,"isLocal",true));
		yield return new WaitForSeconds (1);
		// step1 is turned off and step2 on only after the final move's wait, at 14.5 s.
		step1.SetActive (false);
		step2.SetActive (true);
	}
	/// <summary>
	/// Visits the same four stops with the same timing as DelayTime but reactivates each listOc
	/// entry instead. It then adds 1 s hidden, 1 s for the shrink and the 1 s Invoke delay, so
	/// rac's child appears at about 17.5 s.
	/// </summary>
	IEnumerator DelayTime1(){
		transform.GetChild (0).gameObject.SetActive (false);
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-0.89f,1.54f),"time",1,"easetype",iTween.EaseType.linear,"isLocal",true));
		yield return new WaitForSeconds (1);
		AudioManager.audioManager.PlaySingle(audioClip,false);
		gameObject.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (2);
		GameObject effectClone = Instantiate(effect,listOc[0].transform.position,Quaternion.identity) as GameObject;
		Destroy (effectClone,5);
		listOc [0].SetActive(true);
		gameObject.GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(1.57f,1.55f),"time",1,"easetype",iTween.EaseType.linear,"isLocal",true));
		yield return new WaitForSeconds (1);
		AudioManager.audioManager.PlaySingle(audioClip,false);
		gameObject.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (2);
		GameObject effectClone1 = Instantiate(effect,listOc[1].transform.position,Quaternion.identity) as GameObject;
		Destroy (effectClone1,5);
		listOc [1].SetActive(true);
		gameObject.GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(1.57f,0.14f),"time",1,"easetype",iTween.EaseType.linear,"isLocal",true));
		yield return new WaitForSeconds (1);
		AudioManager.audioManager.PlaySingle(audioClip,false);
		gameObject.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (2);
		GameObject effectClone2 = Instantiate(effect,listOc[2].transform.position,Quaternion.identity) as GameObject;
		Destroy (effectClone2,5);
		listOc [2].SetActive(true);
		gameObject.GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-0.91f,0.14f),"time",1,"easetype",iTween.EaseType.linear,"isLocal",true));
		yield return new WaitForSeconds (1);
		AudioManager.audioManager.PlaySingle(audioClip,false);
		gameObject.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (2);
		GameObject effectClone3 = Instantiate(effect,listOc[3].transform.position,Quaternion.identity) as GameObject;
		Destroy (effectClone3,5);
		listOc [3].SetActive(true);
		gameObject.GetComponent<Animator> ().enabled = false;
		// Only the renderer is turned off, so the object stays active and this coroutine and the
		// later Invoke keep running.
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (1);
		// The shrink to zero scale is waited out before bar is deactivated, so the shrink is
		// visible.
		iTween.ScaleTo(bar.transform.GetChild (0).gameObject,iTween.Hash("scale", new Vector3(0, 0),"time",1,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		// CallRac is found by its name string, so renaming it needs this string changed too.
		Invoke ("CallRac",1);
		bar.SetActive (false);
	}
	/// <summary>
	/// Public, so it can also be called directly; it activates only rac's first child, not rac
	/// itself.
	/// </summary>
	public void CallRac(){
		rac.transform.GetChild (0).gameObject.SetActive (true);
	}
}
