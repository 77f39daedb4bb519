/*
 * Makes this object copy its parent's animation. Each frame it checks seven clip names on the
 * parent's Animation and plays the same clip on its own. When several of those clips play on the
 * parent at once, the later checks' Play calls run last in that frame.
 */
using UnityEngine;
using System.Collections;

public class kidlogic : MonoBehaviour {
    public GameObject parent;
    // Use this for initialization
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
       
        if (parent.GetComponent<Animation>().IsPlaying("Walk")) {
            gameObject.GetComponent<Animation>().Play("Walk");
        }
        if (parent.GetComponent<Animation>().IsPlaying("Run"))
        {
            gameObject.GetComponent<Animation>().Play("Run");
        }
        if (parent.GetComponent<Animation>().IsPlaying("Fight Idle"))
        {
            gameObject.GetComponent<Animation>().Play("Fight Idle");
        }
        if (parent.GetComponent<Animation>().IsPlaying("Idled"))
        {
            gameObject.GetComponent<Animation>().Play("Idled");
        }
        if (parent.GetComponent<Animation>().IsPlaying("Eating"))
        {
            gameObject.GetComponent<Animation>().Play("Eating");
        }
        if (parent.GetComponent<Animation>().IsPlaying("Death"))
        {
            gameObject.GetComponent<Animation>().Play("Death");
        }
        if (parent.GetComponent<Animation>().IsPlaying("Jump Low"))
        {
            gameObject.GetComponent<Animation>().Play("Jump Low");
            // A new coroutine is started on every frame in which the parent's jump is playing.
            StartCoroutine(OnJumpAnimEnd_coRoutine());
        }

       
    }

    IEnumerator OnJumpAnimEnd_coRoutine()
    {
        // Waits the parent's jump clip length minus 0.8 seconds, for example 0.5 seconds for a 1.3
        // second clip, and then ends.
        yield return new WaitForSeconds(parent.GetComponent<Animation>()["Jump Low"].length - 0.8f);
       
    }

}
