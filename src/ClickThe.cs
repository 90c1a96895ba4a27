using UnityEngine;

public class ClickThe : MonoBehaviour {
	public GameObject bar;
	public AudioClip audioClip;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Self-destroying, so the bar can be opened just once.
	/// </summary>
	void OnMouseDown(){
		bar.SetActive (true);
		AudioManager.audioManager.PlaySingle (audioClip,false);
		Destroy (gameObject);
	}
}
