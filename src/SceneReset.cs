/*
 * Reloads the first scene in the build whenever a collider tagged "AI" enters this trigger.
 */
using UnityEngine;
[System.Serializable]public class SceneReset : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	public virtual void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "AI")
			Application.LoadLevel(0);
	}
}
