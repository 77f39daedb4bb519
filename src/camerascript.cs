/*
 * Swaps from the first view to a second camera with its UI once this object's trigger collider
 * touches an object tagged camerastoper.
 */
using System.Collections;using System.Collections.Generic;
using UnityEngine;

public class camerascript : MonoBehaviour {

    public GameObject first;
    public GameObject canvs;
    public GameObject butoncam;
    public GameObject secondcam;
    public GameObject controls;

    // Use this for initialization
    void Start()
    {

        // The canvas, camera button and controls stay hidden until the trigger fires.
        canvs.SetActive(false);
        butoncam.SetActive(false);
     
        controls.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
     
    }
    
    public void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "camerastoper")
        {
            canvs.SetActive(true);
            first.SetActive(false);
            butoncam.SetActive(true);
            secondcam.SetActive(true);
            controls.SetActive(true);
            // Destroying the marker stops it from firing the switch again.
            Destroy(other.gameObject);
        }
    }

}
