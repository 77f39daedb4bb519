using UnityEngine;
using UnityEngine.UI;
using System.Xml.Linq;


public class Utils
{

    /// <summary>
    /// Maps an x from an 800-wide layout to pixels, e.g. 400 on a 1920-wide screen gives 960.
    /// </summary>
    public static float getX(float valX)    //Pass your 800x480 x coordinate here as first arguments
    {
        float percentage = valX * 100 / 800;
        return percentage / 100 * Screen.width;
    }

    /// <summary>
    /// Same for a 480-high layout, e.g. 240 on 1080 high gives 540.
    /// </summary>
    public static float getY(float valY)  //Pass your 800x480 y coordinate here as first arguments
    {
        float percentage = valY * 100 / 480;
        return percentage / 100 * Screen.height;
    }

    /// <summary>
    /// Instance method, so it needs a Utils object; Escape is also the Android back key.
    /// </summary>
    public bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }   //Check if back key is pressed anywhere anytime



    public static float percX(float valX)
    {
        float percentage = valX * 100 / 800;
        return percentage / 100 * Screen.width;
    }

    public static float percY(float valY)  //Pass your 800x480 y coordinate here as first arguments
    {
        float percentage = valY * 100 / 480;
        return percentage / 100 * Screen.height;
    }


    public static Vector3 getVector3(Vector3 vect)
    {

        // Scales x by screen aspect over 800:480, e.g. x 10 at 1920x1080 gives 10.67.
        vect.x = vect.x * 480 / 800 * Screen.width / Screen.height;

        return vect;
    }


    /// <summary>
    /// Changes only x scale and x position; y and z are kept. Scale 1 at 1920x1080 becomes about
    /// 1.19.
    /// </summary>
    public static void makeMultiresObject(Transform obj)
    {
        float objScaleX = obj.localScale.x; //localScale NOT localScaleX

        // Multi-resolution for Scale X
        float finalScaleX = objScaleX * 640 / 960 * Screen.width / Screen.height;


        obj.localScale = new Vector3(finalScaleX, obj.localScale.y, obj.localScale.z);  //localScale NOT localScaleX


        float multiResObjPosX = obj.localPosition.x * 640 / 960 * Screen.width / Screen.height;

        //Scalable Calculation
        obj.localPosition = new Vector3(multiResObjPosX, obj.localPosition.y, obj.localPosition.z);


    }

    public static float getMultiObjectX(Transform obj) 
    {
        return obj.localScale.x * 640 / 960 * Screen.width / Screen.height;
    }

    public static float getMultiObjectY(Transform obj)
    {
        // Uses 960/640 instead, so scale 1 at 1920x1080 gives about 2.67.
        return obj.localScale.y * 960 / 640 * Screen.width / Screen.height;
    }

    public static float getMultiObjPosX(float x)
    {
        return x * 640 / 960 * Screen.width / Screen.height;
    }


    // Internet Connectivity check
    public static bool isInternetConnected()
    {
        // Carrier data or LAN both count; NotReachable gives false. This reports a route, not that
        // a request will succeed.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            return true;
        else
            return false;
    }


}
