using UnityEngine;

public class rope_Anim : MonoBehaviour {

    public Animator anim;

	// Use this for initialization
	void Start () {
        // Replaces any inspector value with the first Animator on this object or its children.
        anim = GetComponentInChildren<Animator>();
        anim.SetInteger("Rstate",0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void ropedown() {
        anim.SetInteger("Rstate", 1);

    }
    /// <summary>
    /// Returns "Rstate" to 0, the value set in Start.
    /// </summary>
    public void ropeup() {
        anim.SetInteger("Rstate", 0);
      

    }
}
