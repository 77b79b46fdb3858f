/*
 * When a Player-tagged collider enters this trigger, a one-time coroutine scripts the rescue. It
 * stops vehicle control, moves the player to helipos, switches cameras, opens the door and lowers
 * the rope. It then swaps the drowning figure for a climbing one, and about eight seconds after
 * entry it awards coins and completes the level.
 */
using UnityEngine;
using System.Collections;

public class rescueTrigger : MonoBehaviour {

  charac_anim ca;
  heliDoorAnim doorst;
  rope_Anim ropest;
    GamePlay gamePlay;

    public GameObject Climb_character;
    public GameObject drowncharacter;
    public GameObject camera1;
    public GameObject camera3;

    public GameObject BODY;
    public GameObject helipos;
    /// <summary>
    /// Set before the coroutine starts, so further trigger entries during the sequence cannot start
    /// it again.
    /// </summary>
    bool rescued;

	// Use this for initialization
	void Start () {

        gamePlay = (GamePlay)FindObjectOfType(typeof(GamePlay));
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && !rescued)
        {
            rescued = true;
         Debug.Log("rescue");
            StartCoroutine(LC_process());

        }
    }
    IEnumerator LC_process()
    {
        yield return new WaitForSeconds(0.5f);
        camera1.SetActive(false);
        gamePlay.offvehiclecontrol();
        gamePlay.Players[0].transform.position = helipos.transform.position;
        gamePlay.Players[0].transform.rotation = helipos.transform.rotation;
        gamePlay.park.SetActive(false);
        camera3.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        gamePlay.arrow.SetActive(false); gamePlay.arrow1.SetActive(false);
        doorst = (heliDoorAnim)FindObjectOfType(typeof(heliDoorAnim));
        ropest = (rope_Anim)FindObjectOfType(typeof(rope_Anim));
        yield return new WaitForSeconds(1);
        doorst.opendoor();
        yield return new WaitForSeconds(2);
        ropest.ropedown();
        drowncharacter.SetActive(false);
        yield return new WaitForSeconds(1);
        Climb_character.SetActive(true);
        // Looked up only after Climb_character is enabled, because FindObjectOfType skips inactive
        // objects. The 0.2 s wait lets its Start, which sets climb to 0, run before climb() sets
        // it to 1.
        ca = (charac_anim)FindObjectOfType(typeof(charac_anim));
        yield return new WaitForSeconds(0.2f);
        BODY.SetActive(true);
        ca.climb();
        yield return new WaitForSeconds(3.1f);
        gamePlay.coinCollected();
        gamePlay.LevelComplete();

    }
}
