using UnityEngine;

/// <summary>
/// Each frame, places the object exactly 0.02 local units from its starting position, in the
/// direction of the pointer; a pointer right on that position leaves it there.
/// </summary>
public class MoveMat : MonoBehaviour {

    private Vector3 center; 

    // Use this for initialization
    void Start()
    {
        this.center = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mouseWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // center is local, so the pointer is taken into the parent's space to match it.
        if (transform.parent != null)
        {
            mouseWorldPos = transform.parent.InverseTransformPoint(mouseWorldPos);
        }
        // Z is flattened so only the on-screen direction counts toward the offset.
        mouseWorldPos.z = 0f;
        Vector3 direction = mouseWorldPos - center;
        direction = direction.normalized;
        direction *= 0.02f;
        transform.localPosition = center + direction;
    }

}
