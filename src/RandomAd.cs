using UnityEngine;

/// <summary>
/// Picks which of the promos GamePlay.AD1 opens.
/// </summary>
public class RandomAd : MonoBehaviour {

	public static bool AdLoaded;
	public static int AdNumber;

	void Start () {
		AdNumber = Random.Range(0, 10);
		AdLoaded = true;
	}
}
