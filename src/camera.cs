/*
 * Turns this object every frame so it faces followObj.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
	public Transform followObj;
	void Update()
	{
		transform.LookAt (followObj);
	}
}
