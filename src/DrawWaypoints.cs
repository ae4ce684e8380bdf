/*
 * Marks this object in the editor with a yellow sphere gizmo of radius one.
 */
using UnityEngine;

	[System.Serializable]
public class DrawWaypoints : MonoBehaviour 
{
  public virtual void OnDrawGizmos()
      {
      Gizmos.color = Color.yellow;
      Gizmos.DrawSphere(transform.position , 1.00f);
      }
}
