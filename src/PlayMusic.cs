using UnityEngine;

/// <summary>
/// Needs AudioManager.audioManager to be set before this Start runs.
/// </summary>
public class PlayMusic : MonoBehaviour {
    public AudioClip audioClip;
    // Use this for initialization
    void Start () {

       AudioManager.audioManager.PlayMusic(audioClip);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
