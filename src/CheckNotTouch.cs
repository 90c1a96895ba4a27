using UnityEngine;

public class CheckNotTouch : MonoBehaviour
{
    private float timer;
    public AudioClip audioClip;
    private float delayTimer=10f;
    // Start is called before the first frame update
    void Start()
    {
        timer = delayTimer;
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        // After 10 idle seconds this runs every frame. PlaySingle with true only starts the prompt
        // when effectSource is idle, so it replays until a click.
        if(timer<0)
        {
            AudioManager.audioManager.PlaySingle(audioClip, true);
        }
        if(Input.GetMouseButtonDown(0))
        {
            timer = delayTimer;
        }
    }
}
