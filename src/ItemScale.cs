/*
 * Pulses each listed object one after another, forever: 0.8, then 1, then 0.8, then 1 scale, with
 * 0.5 s tweens. One item takes 2.5 s (0.5+0.5+0.5+1), so four items make a 10 s cycle.
 */
using UnityEngine;
using System.Collections;

public class ItemScale : MonoBehaviour {

    public GameObject[] listItemScale;
    bool check = false;
    // Use this for initialization
    void Start () {
        StartCoroutine(DelayTime());
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator DelayTime()
    {
        // The loop has no exit and ends only when the coroutine is stopped with the object.
        while (true)
        {
            for (int i = 0; i < listItemScale.Length; i++)
            {
                iTween.ScaleTo(listItemScale[i], iTween.Hash("scale", new Vector3(0.8f, 0.8f), "time", 0.5f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(0.5f);
                iTween.ScaleTo(listItemScale[i], iTween.Hash("scale", new Vector3(1, 1), "time", 0.5f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(0.5f);
                iTween.ScaleTo(listItemScale[i], iTween.Hash("scale", new Vector3(0.8f, 0.8f), "time", 0.5f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(0.5f);
                iTween.ScaleTo(listItemScale[i], iTween.Hash("scale", new Vector3(1, 1), "time", 0.5f, "easetype", iTween.EaseType.linear));
                // The final 1 s wait leaves the item at full size for 0.5 s before the next one
                // begins.
                yield return new WaitForSeconds(1);
            }
            
        }
    }
}
