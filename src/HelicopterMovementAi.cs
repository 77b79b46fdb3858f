/*
 * Flies an AI helicopter straight ahead at a fixed speed, spinning its rotors, and turns it around
 * after it touches a trigger tagged direction. The turn happens in the next Update. There the
 * current heading is compared with angle1 for angleNumber and snapped to one of two opposite
 * headings in that row.
 */
using UnityEngine;

public class HelicopterMovementAi : MonoBehaviour {

	public GameObject helicopter_body;
	public GameObject[] Rotorblade;
	public float movementspeed;
	Transform targetRotation;
	float upanddown_value;
	float GroundDistance;
    float [,] angle = {{0,180},{145,325},{60,240}} ;

	float[] angle1 = {10,150,70};
    public bool side;
	bool checkInOut;

    public int angleNumber;
	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(Vector3.forward * movementspeed * Time.deltaTime);

        if (side)
        {
            Rotorblade[0].transform.Rotate(0, 7 * movementspeed, 0);
            Rotorblade[1].transform.Rotate(7 * movementspeed, 0, 0);
        }
        else
        {
            Rotorblade[0].transform.Rotate(0, 7 * movementspeed, 0);
            Rotorblade[1].transform.Rotate(0, 7 * movementspeed, 0);
        }
        if (checkInOut) {
			checkInOut=false;
			float temp  = 0;
            // With angleNumber 1, a heading of 100 degrees is below 150, so it snaps to 325; a
            // heading of 200 snaps to 145.
            if (transform.eulerAngles.y < angle1[angleNumber])
            {
                temp = angle[angleNumber, 1];
			}
			else {
                temp = angle[angleNumber, 0];
			}
			transform.eulerAngles = new Vector3(0,temp,0);
		}
	}
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag=="direction"){
			checkInOut=true;
		}
		
	
	}
}
