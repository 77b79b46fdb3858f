using UnityEngine;

public class char_walk : MonoBehaviour {

    public Animator anim;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
        // Moves one unit per second along local forward, whatever the walk flag is.
        gameObject.transform.Translate(Vector3.forward * Time.deltaTime);
    }
   public void drivein() {
         anim.SetBool("walk",false);
   }
}
