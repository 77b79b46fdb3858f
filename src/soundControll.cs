/*
 * Both handlers act only when the saved "soundOnOff" is 0. muteSound toggles the global
 * AudioListener pause, while sound_ only clears it.
 */
using UnityEngine;

public class soundControll : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		 
	}
    public void muteSound() {
        if (PlayerPrefs.GetInt("soundOnOff") == 0)
        {
            AudioListener.pause = !AudioListener.pause;
        }
    }
    public void sound_()
    {
        if (PlayerPrefs.GetInt("soundOnOff") == 0)
        {
            if (AudioListener.pause == true)
            {
                AudioListener.pause = false;
            }

        }
    }
}
