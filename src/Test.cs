/*
 * Solves a*x² + b*x + c = 0 on Start and logs the roots according to the sign of the discriminant
 * d.
 */
using UnityEngine;

public class Test : MonoBehaviour {
	public int a;
	public int b;
	public int c;

	public int d;
	
	public void Tinhptbac2(){
		d = b * b - 4* a *c;
		// Example: a=1, b=-3, c=2 gives d=1, x1=2 and x2=1.
		float x1 = (-b + Mathf.Sqrt(d))/(2f*a);
		float x2 =(-b - Mathf.Sqrt(d))/(2f*a);
		float x = (-b/(2f*a));
		if(d>0){
			Debug.Log("Co 2 Nghiem Phan Biet la:\nx1=" + x1 + "\nx2 = " + x2);
		}else if(d==0){
			Debug.Log("Phuong co 1 nghiem duy nhat:x="+ x);
		}else{
			Debug.Log("PT VO NGHIEM");
		}
		
	}
	void Start () {
		Tinhptbac2();
	}
	
	void Update () {
		
	}
}
