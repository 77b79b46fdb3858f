using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level clock on the HUD's time text: counts down while the game runs and, on reaching 0,
/// asks GamePlay for the time-up panel once (buying extra time sets timeLeft again).
/// </summary>
public class timer : MonoBehaviour {

	public static int currentLevel;
	public static float timeLeft;

	GamePlay gamePlay;

	void Start () {
		gamePlay = (GamePlay)FindObjectOfType(typeof(GamePlay));
	}

	void Update () {
		if (GamePlay.GameStart && timeLeft > 0)
		{
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0)
			{
				gamePlay.timeUpPanel(0);
			}
		}
		GetComponent<Text>().text = "Time : " + (int)timeLeft;
	}
}
