/*
 * Serializable data record for one section: a position, normal, tangent, left and right points, an
 * intensity and an index.
 */
using UnityEngine;


[System.Serializable]public class markSection{
    public Vector3 pos = Vector3.zero;
    public Vector3 normal = Vector3.zero;
    public Vector4 tangent = Vector4.zero;
    public Vector3 posl = Vector3.zero, posr = Vector3.zero;
    public float intensity = 0.0f;
    public int lastIndex = 0;
    }
