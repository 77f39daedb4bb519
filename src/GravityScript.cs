using System;
using System.Timers;

using UnityEngine;




public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}


public class GravityScript : MonoBehaviour
{

    public float range = 10;  //The length of the downwards sensing ray. 
    private float speed = 15;  //The speed of the falling object.

    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        int layerMask = 512;

        RaycastHit hit; //This is a data container that we will later fill when doing the raycasting.

        // The ray starts range units above the object, so a ray of length range ends at the
        // object's own height and only finds ground between.
        Vector3 raywhere = new Vector3(transform.position.x, transform.position.y + range, transform.position.z);


        if (Physics.Raycast(raywhere, transform.TransformDirection(Vector3.down), out hit,range, 1 ))
        {
            // Only colliders tagged Terrain move the object; any other hit leaves it where it is.
            if(hit.transform.tag == "Terrain")
            {
                // Hit height is start height minus hit distance, e.g. 12 - 7 = 5, while the ray
                // points straight down.
                float hitHeight = raywhere.y - hit.distance;

            transform.position = new Vector3(transform.position.x, hitHeight, transform.position.z);
            
                if(hit.distance < range - 0.5){
                }
            }
        }
        else
        {
            raywhere = new Vector3(transform.position.x, transform.position.y + range, transform.position.z);
            if (!Physics.Raycast(raywhere, transform.TransformDirection(Vector3.down), out hit, range + 0.5f, layerMask))
            {
                // Falls only when no ground is found; speed is units per second because of
                // deltaTime.
                transform.Translate(Vector3.down * speed * Time.deltaTime);
            }
        }

    }
}
