using UnityEngine;

/**
 * 
 * Moves the bullet forward, 
 *  the bullet is being destroyed after 2 seconds
 */ 
public class Bullet : MonoBehaviour {

	private float startTime;

	// Use this for initialization
	void Start () {
		startTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		// Lifetime uses real time, so the bullet goes after 2 seconds even at timeScale 0, while
		// movement uses scaled deltaTime at 0.8 units per second.
		if ((Time.realtimeSinceStartup - startTime)< 2)
		{
			this.transform.Translate(Vector3.forward * 0.8f * Time.deltaTime);
		}
		else
		{
			Destroy(this.gameObject);
		}
	}
}
