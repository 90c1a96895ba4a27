/*
 * Logs a debug message each time this object becomes enabled.
 */
using UnityEngine;

public class KhungNghi : MonoBehaviour {
	public CircleCollider2D[] listCircle;
	void Start () {
		
	}
	
	void Update () {
		
	}
	void OnEnable(){
		Debug.Log("Akon");
	}
}
