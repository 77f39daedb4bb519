using UnityEngine;

public class coinrotatescript : MonoBehaviour {
    private float value;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Two degrees per frame, so speed depends on frame rate, e.g. 120 degrees per second at 60
        // fps.
        value = value + 2;

        gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, value, 0));

    }
}
