/*
 * Draws a one-unit sphere gizmo in the editor at this object's position and at the position of
 * every child transform.
 */
using UnityEngine;

[System.Serializable]
public class DrawWaypointGizmos_Script : MonoBehaviour 
{

	public virtual void OnDrawGizmos()
    {
		
		Component[] TransformChildren = gameObject.GetComponentsInChildren(typeof(Transform));
		
		for(var g=0;g<TransformChildren.Length;g++)
		{
			Gizmos.DrawSphere( ((Transform)TransformChildren[g]).position,1.0f);
		}
    }
}
