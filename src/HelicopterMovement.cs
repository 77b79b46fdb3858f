/*
 * Moves the player helicopter from joystick and button input while planecontrol is set, lifts it
 * straight up while enginestart is set, and spins the rotors in every mode. GamePlay sets these
 * flags. StartEngine hands over from a 3-second lift to free control. The helicopter reports ring
 * pickups and collisions back to GamePlay.
 */
using UnityEngine;
using System.Collections;

public class HelicopterMovement : MonoBehaviour {

	public GameObject joystick;
	public GameObject helicopter_body;
	public GameObject[] Rotorblade;
	public float movementspeed;
	public float rotationspeed;
	public float upanddown_speed;
	Transform targetRotation;
	float upanddown_value;
	public bool enginestart;
	public bool planecontrol;
	public bool levelcomplete;
	public bool IsGrounded;
	float GroundDistance;

	public bool side;
	GamePlay gamePlay;


	// Use this for initialization
	void Start () {

		enginestart=false;
		planecontrol=false;
		levelcomplete=false;
		gamePlay = (GamePlay)FindObjectOfType(typeof(GamePlay));
	}
	// Update is called once per frame
	void Update () {

		if (planecontrol){
		float joy_h = joystick.GetComponent<EasyJoystick>().JoystickValue.x;
		float joy_v = joystick.GetComponent<EasyJoystick>().JoystickValue.y;
				
		// upanddown_value is -1, 0 or 1 from the buttons, and the joystick's vertical axis drives
		// travel along local z.
		transform.Translate (0, upanddown_value * Time.deltaTime * upanddown_speed, Time.deltaTime * joy_v * movementspeed);

		// Only the body mesh tilts, 10 degrees per unit of forward input, so the root's heading
		// and travel direction are unaffected.
		helicopter_body.transform.localRotation = Quaternion.Euler (10 * joy_v,0,0);
		transform.Rotate(Vector3.down * joy_h * rotationspeed * Time.deltaTime);
		rotatewings();
		}
		
		if(enginestart){
			rotatewings();
			transform.Translate (0, Time.deltaTime * upanddown_speed, 0);
		}
		if(levelcomplete){
			rotatewings();
		}

}
	/// <summary>
	/// Turns each rotor by 7 × movementspeed degrees per frame; with side set, the second rotor
	/// turns about x instead of y.
	/// </summary>
	public void rotatewings()
	{
		if(side)
		{
			Rotorblade[0].transform.Rotate (0, 7 * movementspeed, 0);
			Rotorblade[1].transform.Rotate (7 * movementspeed, 0, 0);
			return;
		}
			Rotorblade[0].transform.Rotate (0, 7 * movementspeed, 0);
			Rotorblade[1].transform.Rotate(0, 7 * movementspeed, 0);
	}

	public void upward(){
		upanddown_value = 1;
	}

	public void upward_exit(){
		upanddown_value = 0;
	}

	public void downward(){
		if(! IsGrounded)
		upanddown_value = -1;
	}
	void OnTriggerEnter(Collider other) {
		// Picked-up rings are hidden so each one counts only once.
		if(other.gameObject.tag == "Enemy"){
			gamePlay.checkPoint();
			other.gameObject.SetActive(false);
		}
	}
	void OnCollisionEnter(Collision collisionInfo) {
		StartCoroutine(gamePlay.collisioneffect());
	}
	void OnCollisionExit(Collision collisionInfo) {
		IsGrounded = false;
	}

	public void enginebttn(){
	
		StartCoroutine(StartEngine());
	}

	/// <summary>
	/// Gravity is turned off before the lift, so the helicopter stays up when enginestart clears
	/// after three seconds.
	/// </summary>
	IEnumerator StartEngine(){
		enginestart = true;
    
		transform.GetComponent<Rigidbody> ().useGravity = false;
		yield return new WaitForSeconds(3f);
		enginestart = false;
		planecontrol=true;
	}
}
