/*
 * Handles trash dropped into a "ThungRac"-tagged bin: the trigger spawns an effect and starts
 * DelayTime, whose branch depends on type. Every branch first clears check2 on this object's
 * Dragable2. It then slides the trash onto the bin over 1 s while shrinking it to nothing over 1.5
 * s. After that, Normal shows actionNext, KT1 and KT2 drive xeChoDo off and back with a looping
 * clip, and SUAMAY runs nutAn's Animator and brings the trash back out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rac7 : MonoBehaviour
{
    public GameObject actionNext;
    public GameObject xeChoDo;           
    public GameObject rac2;
    public GameObject nutAn;
    public GameObject nvMe;
    public NhanVat nv;
    public GameObject effect;

    public AudioClip audioClip;
    public AudioClip audioClip1;
    public AudioClip audioClip2;

    public enum Type
    {
        Normal,
        KT1,
        SUAMAY,
        KT2
    }

    /// <summary>
    /// Set in the Inspector for each piece; it picks which sequence DelayTime plays after the drop.
    /// </summary>
    public Type type;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "ThungRac")
        {
            GameObject ef = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(ef, 5f);
            // The collider is passed on so each branch can move the trash to the bin's world
            // position.
            StartCoroutine(DelayTime(col));
        }
    }

    IEnumerator DelayTime(Collider2D col)
    {
        // Normal ends 1.5 s after the drop, once the shrink tween is done, by activating
        // actionNext.
        if (type == Type.Normal)
        {
            transform.GetComponent<Dragable2>().check2 = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", col.gameObject.transform.position, "time", 1f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1.5f);
            actionNext.SetActive(true);
        }
        else if (type == Type.KT1)
        {
            transform.GetComponent<Dragable2>().check2 = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", col.gameObject.transform.position, "time", 1f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1.5f);
            AudioManager.audioManager.PlayMusicLoop(audioClip);
            // The KT1 trip runs 4 s left to x = -10, then a 0.1 s mirror of scale x to -1, then 3
            // s right to x = 10, then a mirror back, then 4 s to x = -1.65. That makes 12.5 s
            // after the drop, counting the 1.5 s shrink.
            iTween.MoveTo(xeChoDo, iTween.Hash("position", new Vector3(-10, -0.31f), "time", 4, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(4f);
            iTween.ScaleTo(xeChoDo, iTween.Hash("scale", new Vector3(-1, 1), "time", 0.1f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(xeChoDo, iTween.Hash("position", new Vector3(10, -0.31f), "time", 3, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(3f);
            iTween.ScaleTo(xeChoDo, iTween.Hash("scale", new Vector3(1, 1), "time", 0.1f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(xeChoDo, iTween.Hash("position", new Vector3(-1.65f, -0.31f), "time", 4, "easetype", iTween.EaseType.linear));
            // rac2 appears as the last leg begins, so it is already shown while xeChoDo drives in.
            rac2.SetActive(true);
            yield return new WaitForSeconds(4f);
            AudioManager.audioManager.PlayMusicLoop(null);
            actionNext.SetActive(true);
        }
        else if(type == Type.SUAMAY)
        {
            transform.GetComponent<Dragable2>().check2 = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", col.gameObject.transform.position, "time", 1f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1.5f);
            AudioManager.audioManager.PlayMusicLoop(audioClip1);
            // nutAn's Animator is enabled only for the 4 s that audioClip1 loops, then switched
            // off again.
            nutAn.GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(4f);
            AudioManager.audioManager.PlayMusicLoop(null);
            AudioManager.audioManager.PlaySingle(audioClip2, true);
            nutAn.GetComponent<Animator>().enabled = false;
            // The move uses local space, so (2.8, 0.05) is relative to this object's parent. The
            // scale tween restores x and y to 1 over the same second.
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(2.8f, 0.05f), "time", 1f, "easetype", iTween.EaseType.linear, "isLocal", true));
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 0), "time", 1f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);            
            rac2.SetActive(true);
            nutAn.transform.GetChild(0).gameObject.SetActive(true);
            // SUAMAY never activates actionNext. It ends by showing rac2 and nutAn's first child,
            // then destroying this object.
            Destroy(gameObject);
        }
        else if (type == Type.KT2)
        {
            transform.GetComponent<Dragable2>().check2 = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", col.gameObject.transform.position, "time", 1f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1.5f);
            AudioManager.audioManager.PlayMusicLoop(audioClip);
            iTween.MoveTo(xeChoDo, iTween.Hash("position", new Vector3(-10, -0.31f), "time", 4f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(4f);
            iTween.ScaleTo(xeChoDo, iTween.Hash("scale", new Vector3(-1, 1), "time", 0.1f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(xeChoDo, iTween.Hash("position", new Vector3(10, -0.31f), "time", 3f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(3f);
            // KT2 stops after the second leg, 8.5 s after the drop, with xeChoDo at x = 10 and
            // still mirrored. It shows nvMe instead of actionNext.
            AudioManager.audioManager.PlayMusicLoop(null);
            nvMe.SetActive(true);
        }
    }

}
