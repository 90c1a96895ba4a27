using UnityEngine;

public class NutAn : MonoBehaviour
{
    public GameObject bar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Tapping hides the hint child and shows the bar. Further taps only repeat this.
    /// </summary>
    private void OnMouseDown()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        bar.gameObject.SetActive(true);
    }

}
