/*
 * Unlocks level buttons from PlayerPrefs and marks the highest unlocked level with an animation
 * and an extra child object.
 */
using UnityEngine;

public class ManagerChooseLevel : MonoBehaviour {
    public GameObject[] btnChooseLevel;
    int maxValue;
    public static bool check;
	// Use this for initialization
	void Start () {
        maxValue = 1;
        // Level i counts as unlocked when key "Level"+i holds i. The loop stops at the first
        // locked level, so levels after a gap stay locked. Example: Level2=2, Level3=3, Level4
        // unset (GetInt gives 0) makes maxValue 3 and marks btnChooseLevel[2].
        for (int i = 2; i < 11; i++)
        {
            if (PlayerPrefs.GetInt("Level"+ i) == i)
            {
                maxValue = i;
                // Level i uses index i-1, so the array needs ten entries.
                btnChooseLevel[i-1].GetComponent<UnityEngine.UI.Button>().interactable = true;
                btnChooseLevel[i-1].transform.GetChild(0).GetComponent<UnityEngine.UI.Button>().interactable = true;
                btnChooseLevel[i-1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                if (maxValue == 0)
                    return;
                else
                {
                    btnChooseLevel[maxValue - 1].transform.GetChild(0).GetComponent<Animator>().enabled = true;
                    btnChooseLevel[maxValue - 1].transform.GetChild(1).gameObject.SetActive(true);
                    break;
                }

                    
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
