// Stand-in for Unity's Standard Assets (EdgeDetection, CharacterMotor, CharacterMotorC) and the iTween plug-in:
// plain behaviours holding the fields the game sets, and LookTo turning the object to face the point.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class EdgeDetection : MonoBehaviour
	{
		public float edgesOnly;
	}
}

public class CharacterMotor : MonoBehaviour
{
	public bool inputJump;
}

public class CharacterMotorC : MonoBehaviour { }

public static class iTween
{
	public static void LookTo(GameObject target, Vector3 looktarget, float time) => target.transform.LookAt(looktarget);
}
