using UnityEngine;

public class EffectOrder : MonoBehaviour
{
    public int sortingOrder;
    public AudioClip[] listHanhDong;
    // Start is called before the first frame update
    void Start()
    {
        // The sorting order is applied once, in Start.
        GetComponent<Renderer>().sortingOrder = sortingOrder;
        if(listHanhDong.Length>0)
        {
            // The int overload excludes the upper bound, so any index from 0 to Length-1 can be
            // picked. An empty list plays nothing.
            AudioManager.audioManager.PlaySingle(listHanhDong[Random.Range(0, listHanhDong.Length)] , false);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
