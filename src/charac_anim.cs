using UnityEngine;

public class charac_anim : MonoBehaviour {

    public Animator anim;

	// Use this for initialization
	void Start () {
        // Replaces the inspector value; "climb" stays 0 until climb() is called.
        anim = GetComponent<Animator>();
        anim.SetInteger("climb", 0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void climb() {
        anim.SetInteger("climb",1);
    }
}
