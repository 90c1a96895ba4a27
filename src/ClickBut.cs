using UnityEngine;

public class ClickBut : MonoBehaviour {
	public GameObject but;
	public AudioClip audioClip;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// The object destroys itself, so the pen can be started only once.
	/// </summary>
	void OnMouseDown(){
		but.SetActive (true);
		AudioManager.audioManager.PlaySingle (audioClip,false);
		Destroy (gameObject);
	}
}
