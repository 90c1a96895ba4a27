using UnityEngine;

public class ClickGhepMayBay : MonoBehaviour
{
    public GameObject bar;
    public AudioClip audioClip;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// A tap opens the assembly bar, hides the tap hint and plays the sound once without looping.
    /// </summary>
    void OnMouseDown()
    {
        bar.SetActive(true);
        transform.GetChild(0).gameObject.SetActive(false);
        AudioManager.audioManager.PlaySingle(audioClip, false);
    }
}
