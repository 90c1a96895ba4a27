using UnityEngine;

public class FullScreen : MonoBehaviour {
    // Start is called before the first frame update
    void Start()
    {
        // Forces a 5:3 aspect, e.g. 1000×600, whatever the window shape.
        GetComponent<Camera>().aspect = 1.6666666f;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
