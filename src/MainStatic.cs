/*
 * Keeps a single persistent object that holds audio clips assigned in the inspector, reachable
 * through the static mainStatic.
 */
using UnityEngine;

public class MainStatic : MonoBehaviour
{

    public static bool CHECK_VOLUM = true;

    public static MainStatic mainStatic;
    public AudioClip NHAC_NEN;
    public AudioClip BUTTON;    
    public AudioClip HOME_LET_GO;
    public AudioClip HOAN_THANH_ACTION;

    public AudioClip NV_CUOI;    

    public AudioClip FINISHLV;
  
    public AudioClip DAMNUOC;
    public AudioClip TIENG_MEO_KEU;

    public AudioClip[] LAM_DUNG_HANH_DONG;

    public AudioClip LAU_MAT;
    public AudioClip LV2_OHNO;
    public AudioClip LV3_NVMOMNOI1;
    public AudioClip LV3_NVMOMNOI2;

    public AudioClip LV3_NVCHINHNOI1;    
    public AudioClip LV3_MONAPMATGIAT;

    public AudioClip LV3_NUOCXA;
    public AudioClip LV3_VOINUOC;
    public AudioClip START_MAYGIAT;
    public AudioClip LV3_MAYGIAT_RUN;

    public AudioClip LV4_DONGHO;
    public AudioClip LV4_SAMSET;

    public AudioClip LV5_BINHXIT;
    public AudioClip LV5_ENDGAME;
    // Use this for initialization
    void Start()
    {
        // The first instance registers itself; copies that later scenes bring along are destroyed,
        // so the clips of the first one stay in use.
        if (mainStatic == null)
        {
            mainStatic = this;
        }
        else if (mainStatic != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

    }
}
