/*
 * Tapping this box shows bar and destroys the box itself.
 */
using UnityEngine;

public class HopQua : MonoBehaviour {
	// Giữ đúng hình nơ
	public GameObject bar;
	void Start () {
		
	}
	
	void Update () {
		
	}
	void OnMouseDown(){
		bar.SetActive(true);
		Destroy(gameObject);
	}
}
