/*
 * Switches UI panels. OnClickUI shows only the listUI element at the given index and hides all
 * others; an index out of range hides all of them. CloseBar runs a 1.5 s exit: bar1 slides to
 * world position (6, 0.17), bar shrinks to zero, then panel1 is swapped for panel2.
 */
using UnityEngine;
using System.Collections;

public class ManagerUIClick_4 : MonoBehaviour {
    // Sử dụng UI click vào sân chơi
    public GameObject[] listUI;
    public GameObject bar;
    public GameObject bar1;
    public GameObject panel1;
    public GameObject panel2;

    public AudioClip audioClip;

    void Start()
    {

    }

    void Update()
    {

    }
    public void OnClickUI(int clickUI)
    {
        AudioManager.audioManager.PlaySingle(audioClip, false);
        for (int i = 0; i < listUI.Length; i++)
        {
            if (clickUI == i)
            {
                listUI[i].SetActive(true);
            }
            else
            {
                listUI[i].SetActive(false);
            }
        }
    }
    public void CloseBar()
    {
        StartCoroutine(DelayTime());
       
    }
    IEnumerator DelayTime(){
        AudioManager.audioManager.PlaySingle(audioClip, false);
        iTween.MoveTo(bar1, iTween.Hash("position", new Vector3(6, 0.17f),
            "time", 0.5f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);

        iTween.ScaleTo(bar, iTween.Hash("scale", new Vector3(0f, 0f),
           "time", 0.5f, "easetype", iTween.EaseType.linear));

        // The 1 s wait covers the 0.5 s shrink and leaves a short pause before the panel swap.
        yield return new WaitForSeconds(1f);
        panel1.SetActive(false);
        panel2.SetActive(true);
    }
}
