using UnityEngine;

public class CheckItemMove : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The second child's Animator mirrors the first child's active state each frame. Needs at
        // least two children; a missing Animator is skipped.
        if(transform.GetChild(0).gameObject.activeSelf)
        {
            if (transform.GetChild(1).GetComponent<Animator>()!= null)
            {
                transform.GetChild(1).GetComponent<Animator>().enabled = true;
            }
        }
        else
        {
            if (transform.GetChild(1).GetComponent<Animator>() != null)
            {
                transform.GetChild(1).GetComponent<Animator>().enabled = false;
            }

        }
    }
}
