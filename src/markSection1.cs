/*
 * Serializable per-section data: position, normal, tangent, left and right points, intensity and
 * lastIndex.
 */
using UnityEngine;

[System.Serializable]
public class markSection1
{
	public	Vector3 pos = Vector3.zero;
	public Vector3 normal = Vector3.zero;
	public Vector4 tangent = Vector4.zero;
	public Vector3 posl = Vector3.zero;
	public Vector3 posr = Vector3.zero;
	public float intensity;
	public int lastIndex;
}
