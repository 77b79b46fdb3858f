/*
 * Marks a parking area. When the player enters, the marker turns white. On the first entry only,
 * GamePlay.enemyDown is called and this area disables itself. The static parked flag blocks a
 * second count until enemyDown clears it for the next area.
 */
using UnityEngine;
using System.Collections;

public class ParkingTrigger : MonoBehaviour {

	public bool IsinnerCollider;
	public static GameObject PlayerCar;
	bool vehicleStoped,vehicleStoped2;

	public static bool parked ;

	GamePlay gamePlay;
	void Start () {
		IsinnerCollider = false;
		transform.GetComponent<Renderer>().enabled=false;
		gamePlay= (GamePlay)FindObjectOfType(typeof(GamePlay));
		parked=false;
	}
	
	public void OnTriggerEnter(Collider other)
    {
		if(other.gameObject.tag == "Player")
		{ 
			IsinnerCollider = true;
			GamePlay.parkingBG.GetComponent<Renderer>().material.color=Color.white;
			if(!parked)
			{
				parked = true;

				gamePlay.enemyDown();
				gameObject.SetActive(false);
			}
			
		}
    }


	public void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{ 
			IsinnerCollider = false;
			// Leaving the area restores the yellow marker colour.
			GamePlay.parkingBG.GetComponent<Renderer>().material.color=Color.yellow;
			print("carExit");
		}

	}

	IEnumerator levelComplete()
	{
		
		gamePlay.enemyDown();
		PlayerCar.GetComponent<Rigidbody>().isKinematic = true;
		
		yield return new WaitForSeconds(0.5f);
		parked=false;
	}
}
