/*
 * Destroys its own GameObject once accumulated scaled frame time reaches destroyAfter seconds, so
 * the countdown pauses while timeScale is 0.
 */
using UnityEngine;
[System.Serializable]public class DestroyTimerScript : MonoBehaviour {
	
	public float destroyAfter = 5.0f;  // removes the object after the time passed.
	private float timer;//Default value timer is 0.

	// Use this for initialization.
	public virtual void Start () {

	}
	
	// Update is called once per frame.
	public virtual void Update () {

		timer += Time.deltaTime;

		if (destroyAfter <= timer) {
			Destroy(gameObject);

		}

	
	}
}
