/*
 * Runs when a scene starts: it applies this scene's banner setting, shows an interstitial if
 * asked, and resets the static dem counters of several classes.
 */
using UnityEngine;

public class ManagerBanner : MonoBehaviour
{
    /// <summary>
    /// 0 hides the banner, 1 shows it, and any other value leaves it as it was.
    /// </summary>
    public int status;
    public bool ShowInterStitial;
    // Use this for initialization
    void Start()
    {


        if (status == 0)
        {
            GameManager.HideBanner();
        }
        else if (status == 1)
        {
            GameManager.ShowBanner();
        }
        if (ShowInterStitial)
        {
            GameManager.ShowInterStitial();
        }

        // These counters are static and would keep their values across scenes, so they are zeroed
        // here.
        HoaQuaThoi.dem = 0;
        HoaQuaDeKe.dem = 0;
        HoaQuaTrongGio.dem = 0;
        ManhGhep.dem = 0;
        Toy.dem = 0;
        KeoNghi.dem = 0;
        KeoSai.dem = 0;
        ThungHang.dem = 0;
        TuiDo_10.dem = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
