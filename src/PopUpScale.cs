using UnityEngine;

public class PopUpScale : MonoBehaviour {

	// Use this for initialization
	void Start () {

     
        // Scale and rotation run together for 0.5 s. 1440 degrees is four full turns. Growth shows
        // only if the scene starts this smaller than 1.
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1, 1), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 1440), "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
