/*
 * A click spins vongQuay clockwise at 45 × speed degrees per second, while FixedUpdate lowers
 * speed by one per second; at zero it enables the listCheckItem colliders. Starting at 10, it
 * spins about 10 s and turns about 2250 degrees.
 */
using UnityEngine;

public class StartVongQua : MonoBehaviour
{
    public GameObject vongQuay;
    private float time;
    private float speed;
    private bool check;
    public GameObject[] listCheckItem;
    public GameObject banTayChiVongQuay;
    public AudioClip audioClip;
    // Start is called before the first frame update
    void Start()
    {
        check = false;
    }
    private void FixedUpdate()
    {
        if(check)
       {
            if (speed > 0)
            {
                vongQuay.transform.eulerAngles += new Vector3(0, 0, -45) * speed * Time.fixedDeltaTime;
                speed -= Time.fixedDeltaTime;
            }
            else
            {
                for (int i = 0; i < listCheckItem.Length; i++)
                {
                    listCheckItem[i].GetComponent<CircleCollider2D>().enabled = true;
                }
                check = false;
            }

       }
    }

    private void OnMouseDown()
    {
        check = true;
        // The int overload of Random.Range excludes the maximum, so speed is 8 to 14.
        speed = Random.Range(8, 15);
        banTayChiVongQuay.SetActive(false);
        AudioManager.audioManager.PlaySingle(audioClip, false);
    }
}
