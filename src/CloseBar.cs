using UnityEngine;

public class CloseBar : MonoBehaviour
{
    public GameObject bangVe, barHienThi, bar, actionNext;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Moves the drawing into the display at scale 2, placed 1 unit below the display's origin,
    /// before closing the bar.
    /// </summary>
    private void OnMouseDown()
    {
        bangVe.transform.SetParent(barHienThi.transform);
        bangVe.transform.localScale = new Vector3(2, 2, 2);
        bangVe.transform.localPosition = new Vector3(0, -1, 0);
        bar.SetActive(false);
        actionNext.SetActive(true);
    }
}
