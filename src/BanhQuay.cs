/*
 * Runs a drag-driven crank in two phases. The first drag rotates this object and moves nvMe and
 * nvBo toward their targets, then shows banTayChiMe and clears isEnableCirle. After release, the
 * next drag moves only nvBo to targetBo1, then shows banTayChiBo. Update copies isEnableCirle into
 * the CircleCollider2D, so another script must set it true again to re-arm dragging.
 */
using UnityEngine;

public class BanhQuay : MonoBehaviour
{
    public GameObject nvMe;
    public GameObject nvBo;

    public Transform target;
    public Transform targetBo;
    public Transform targetBo1;
    public bool isEnableCirle;
    /// <summary>
    /// True during the first phase; OnMouseUp sets it false once that phase has ended.
    /// </summary>
    private bool check;
    public GameObject banTayChiMe;
    public GameObject banTayChiBo;
    public AudioClip audioClip;


    // Start is called before the first frame update
    void Start()
    {
        check = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (isEnableCirle)
        {
            transform.GetComponent<CircleCollider2D>().enabled = true;
        }
        else
        {
            transform.GetComponent<CircleCollider2D>().enabled = false;
        }
    }
    private void OnMouseDrag()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        AudioManager.audioManager.PlaySingle(audioClip, true);
        // Only nvMe's arrival ends the first phase, whether or not nvBo has reached targetBo. At
        // 0.5 units per second, a 1-unit gap takes 2 seconds of dragging.
        if (nvMe.transform.position!= target.transform.position && check==true)
        {
            nvMe.transform.position = Vector3.MoveTowards(nvMe.transform.position, target.position, 0.5f * Time.deltaTime );
            nvBo.transform.position = Vector3.MoveTowards(nvBo.transform.position, targetBo.position, 0.5f * Time.deltaTime );
            // Turns 1 degree per drag frame, so the spin speed follows the frame rate.
            transform.eulerAngles += new Vector3 (0, 0, -1);
        }
        else if (check==true)
        {
            isEnableCirle = false;
            banTayChiMe.SetActive(true);
            AudioManager.audioManager.StopSingle(audioClip);
        }
        else if (nvBo.transform.position != targetBo1.transform.position)
        {
            
            nvBo.transform.position = Vector3.MoveTowards(nvBo.transform.position, targetBo1.position, 0.5f * Time.deltaTime);
            transform.eulerAngles += new Vector3(0, 0, -1);
            AudioManager.audioManager.PlaySingle(audioClip, true);
        }
        else
        {
            AudioManager.audioManager.StopSingle(audioClip);
            banTayChiBo.SetActive(true);
            isEnableCirle = false;
        }
        
    }
    private void OnMouseUp()
    {
        AudioManager.audioManager.StopSingle(audioClip);
        // A release before the phase ends brings back the hint child. A release after it moves the
        // script to the second phase.
        if (isEnableCirle)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            check = false;
        }
    }
}
