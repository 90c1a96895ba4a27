/*
 * Shows the current scene for 2 seconds, then loads "Home".
 */
using UnityEngine;
using System.Collections;

public class Terms : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(nextScene());
	}

    IEnumerator nextScene()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel("Home");
    }
}
