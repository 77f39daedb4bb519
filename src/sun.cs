using UnityEngine;

public class sun : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
       
    }
	
	// Update is called once per frame
	void Update () {

        // Orbits the world origin about the x axis at 2 degrees per second, about 180 seconds per
        // full turn.
        transform.RotateAround(Vector3.zero, Vector3.right, 2 * Time.deltaTime);
        transform.LookAt(Vector3.zero);
    }
}
