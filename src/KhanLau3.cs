using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KhanLau3 : MonoBehaviour
{
    public GameObject effect;
    public GameObject actionNext;
    int dem;
    public GameObject banTayNext;
    public AudioClip audioClip;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Fades the stain by 0.005 alpha per physics step while the cloth stays on it, so a stain at
    /// full alpha clears in about 200 steps.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag=="VetBan")
        {
            Color me = col.gameObject.GetComponent<SpriteRenderer>().color;
            me.a -= 0.005f;
            col.gameObject.GetComponent<SpriteRenderer>().color = me;

            AudioManager.audioManager.PlaySingle(audioClip, true);
            if (me.a<=0)
            {
                
                Destroy(col.gameObject);
                dem += 1;
                // Five cleared stains finish the table. The effect is placed at the fifth stain,
                // whose Destroy takes effect only at the end of the frame, so its transform can
                // still be read here.
                if(dem==5)
                {
                    GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
                    Destroy(effectClone, 5);
                    Destroy(banTayNext);
                    transform.GetComponent<Dragable2>().check2 = false;
                    StartCoroutine(DelayTime());
                }
                
            }
        }
    }
    IEnumerator DelayTime()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(3.24f, -4.61f), "time", 1, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        actionNext.SetActive(true);
        // The cloth moves off screen over 1 second, then reveals the next action and destroys
        // itself.
        Destroy(gameObject);
    }
}
