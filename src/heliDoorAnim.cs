using UnityEngine;

public class heliDoorAnim : MonoBehaviour {

    public Animator anim;
   
	// Use this for initialization
	void Start () {
        // Replaces any inspector value with the first Animator on this object or its children.
        anim = GetComponentInChildren<Animator>();
        anim.SetInteger("sit", 0);
       
	}

    // Update is called once per frame
    void Update()
    {
     
            
    }
    public void opendoor() {
        anim.SetInteger("sit", 1);
        
    } public void closedoor() {
        anim.SetInteger("sit",2);
       
    }
}
