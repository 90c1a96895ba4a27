using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoAn : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// While held, the item moves to the "Item1" layer to draw above the others. It returns to
    /// "Item" 0.5 seconds after release, so it stays on top while it settles.
    /// </summary>
    private void OnMouseDown()
    {
        transform.GetComponent<SpriteRenderer>().sortingLayerName = "Item1";
    }
    private void OnMouseUp()
    {
        StartCoroutine(DelayTime());
        
    }
    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(0.5f);
        transform.GetComponent<SpriteRenderer>().sortingLayerName = "Item";
    }
}
