/*
 * Plays a scripted coconut-opening sequence from one tap on the knife. One coroutine moves the
 * knife through three local positions and runs its Animator and a sound for 1 s after each move.
 * It then swaps the whole coconut for the opened one. A progress bar's first child shrinks away,
 * and finally the coconut piece appears. The whole run lasts about 8 s.
 */
using UnityEngine;
using System.Collections;

public class ConDao : MonoBehaviour {
	// Giúp cô dao mở dừa

	public GameObject duaChuaBo;
	public GameObject duaBoRoi;
	public GameObject bar;
	public GameObject miengDua;
	private GameManager_5 gameManager_5;
	public AudioClip audioClip;
	public GameObject actionNext;
	void Start () {
		gameManager_5 = FindObjectOfType<GameManager_5>();
	}
	
	void Update () {
		
	}
	/// <summary>
	/// The first tap turns the collider off, so a repeat tap starts no second sequence.
	/// </summary>
	void OnMouseDown(){
		GetComponent<CircleCollider2D>().enabled = false;
		StartCoroutine(DelayTime());
	}
	IEnumerator DelayTime(){
			transform.GetChild(0).gameObject.SetActive(false);

			iTween.MoveTo(transform.gameObject, iTween.Hash("position",new Vector3(0.7f, 0.43f),
               "time", 1f, "easetype", iTween.EaseType.linear, "isLocal", true));

               yield return new WaitForSeconds(1f);

               AudioManager.audioManager.PlaySingle(audioClip, false);
               // The Animator is enabled for 1 s and then disabled again, so it runs only while
               // the knife rests at each of the three cut positions.
               GetComponent<Animator>().enabled = true;

               yield return new WaitForSeconds(1f);
               GetComponent<Animator>().enabled = false;

               iTween.MoveTo(transform.gameObject, iTween.Hash("position",new Vector3(0.04f, 1.1f),
                   "time", 1f, "easetype", iTween.EaseType.linear, "isLocal", true));

               yield return new WaitForSeconds(1f);

               AudioManager.audioManager.PlaySingle(audioClip, false);
              	GetComponent<Animator>().enabled = true;

               yield return new WaitForSeconds(1f);
               GetComponent<Animator>().enabled = false;

               iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(0.1f,  0.21f),
               "time", 1f, "easetype", iTween.EaseType.linear, "isLocal", true));

               yield return new WaitForSeconds(1f);
               AudioManager.audioManager.PlaySingle(audioClip, false);
               GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds(1f);

			 // This effect spawns at the world origin, not at the knife.
			 GameObject effectClone = Instantiate(gameManager_5.effect, new Vector3(0, 0), Quaternion.identity) as GameObject;
            Destroy(effectClone, 5f);

			

            GetComponent<Animator>().enabled = false;
			duaChuaBo.SetActive(false);
			duaBoRoi.SetActive(true);
			// Hiding the sprite leaves the knife's script in place.
			GetComponent<SpriteRenderer>().enabled = false;
			
			yield return new WaitForSeconds(1f);
			// The bar's first child scales to zero over 1 s, and the bar itself is hidden once
			// that shrink has finished.
			iTween.ScaleTo(bar.transform.GetChild(0).gameObject, iTween.Hash("scale", new Vector3(0f, 0f),
           "time", 1f, "easetype", iTween.EaseType.linear));

           yield return new WaitForSeconds(1f);
				miengDua.SetActive(true);
				bar.SetActive(false);
	}
}
