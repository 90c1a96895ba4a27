using UnityEngine;

public class SkipPopup : MonoBehaviour {

    public GameObject popUpNvNoi;
    public GameObject actionNext;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Needs a Collider on this object. If popUpNvNoi carries a running ManagerNvNoi, destroying it
    /// stops that sequence.
    /// </summary>
    void OnMouseDown()
    {
        AudioManager.audioManager.PlaySingle(null, false);
        actionNext.SetActive(true);
        Destroy(popUpNvNoi);
    }
}
