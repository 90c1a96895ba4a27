/*
 * Makes a clicked object act according to its nameAction string. Start caches the scene's
 * GameManager_5, whose bars and items OnMouseDown toggles. The three food names swap the main bar
 * for their own sub-bar. The two topping names show their item and hide this object, and NutAn1 to
 * NutAn3 play the click sound and show object1 to object3.
 */
using UnityEngine;

public class OnClickItem : MonoBehaviour
{
    public string nameAction;
    private GameManager_5 gameManager_5;
    public GameObject object1;
    public GameObject object2;
    public GameObject object3;

    public AudioClip audioClip;

    // Start is called before the first frame update
    void Start()
    {
        gameManager_5 = FindObjectOfType<GameManager_5>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Every string test is exact and case-sensitive. A name that matches none of them still hides
    /// child 0 and does nothing else.
    /// </summary>
    public void OnMouseDown()
    {
        transform.GetChild(0).gameObject.SetActive(false);

        if (nameAction == "Pizza")
        {
            gameManager_5.barGhepBanhPizza.SetActive(true);
            gameManager_5.bar.SetActive(false);
        }

        if (nameAction == "Hamberger")
        {
            gameManager_5.barGhepBanhHamberger.SetActive(true);
            gameManager_5.bar.SetActive(false);
        }

        if (nameAction == "DuaHau")
        {
            gameManager_5.barGhepDua.SetActive(true);
            gameManager_5.bar.SetActive(false);
        }

        if (nameAction == "TuongOt")
        {
            gameManager_5.tuongOt.SetActive(true);
            transform.gameObject.SetActive(false);
        }

        if (nameAction == "HatTieu")
        {
            gameManager_5.hatTieu.SetActive(true);
            transform.gameObject.SetActive(false);
        }

        if (nameAction == "NutAn1")
        {
            AudioManager.audioManager.PlaySingle(audioClip);
            object1.gameObject.SetActive(true);
        }

        if (nameAction == "NutAn2")
        {
            AudioManager.audioManager.PlaySingle(audioClip);
            object2.gameObject.SetActive(true);
        }

        if (nameAction == "NutAn3")
        {
            AudioManager.audioManager.PlaySingle(audioClip);
            object3.gameObject.SetActive(true);
        }

    }

}
