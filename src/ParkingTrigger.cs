using UnityEngine;
using System.Collections;

public class ParkingTrigger : MonoBehaviour {

	public bool IsinnerCollider;
	public static GameObject PlayerCar;
	bool vehicleStoped,vehicleStoped2;

	public static bool parked ;

	GamePlay parking;
	void Start () {
		IsinnerCollider = false;
		transform.GetComponent<Renderer>().enabled=false;
		parking= (GamePlay)FindObjectOfType(typeof(GamePlay));
		parked=false;
	}
	
	public void OnTriggerEnter(Collider ParkingArea)
    {
		if(ParkingArea.gameObject.tag == "Player")
		{ 
			IsinnerCollider = true;
			GamePlay.parkingBG.GetComponent<Renderer>().material.color=Color.white;
			if(!parked)
			{
				parked = true;

				parking.enemyDown();
				gameObject.SetActive(false);
			}
			
		}
    }


	public void OnTriggerExit(Collider ParkingArea)
	{
		if(ParkingArea.gameObject.tag == "Player")
		{ 
			IsinnerCollider = false;
			GamePlay.parkingBG.GetComponent<Renderer>().material.color=Color.yellow;
			print("carExit");
		}

	}

	IEnumerator levelComplete()
	{
		
		parking.enemyDown();
		PlayerCar.GetComponent<Rigidbody>().isKinematic = true;
		
		yield return new WaitForSeconds(0.5f);
		parked=false;
	}
}
