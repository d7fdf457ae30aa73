using UnityEngine;

/// <summary>
/// Spins around world Y by angle_y degrees per second; positive values turn counter-clockwise from
/// above.
/// </summary>
public class AutoRotation : MonoBehaviour {

    public int angle_y = 100;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
        Vector3 euler = transform.eulerAngles;
        euler.y -= Time.deltaTime * angle_y;
        transform.eulerAngles = euler;
	}
}
