/*
 * Drives the vehicle shop screen. A static carNumber from 1 to 7 picks the shown car, and every
 * change goes through checkLockIcon. That method refreshes the arrow buttons, the car picture and
 * the buy panel from ownership flags, which it re-reads from the PlayerPrefs keys "car1" to
 * "car7". Buying subtracts price[carNumber] from the saved "Coin" total and sets that car's key to
 * 1. Drive_bttn saves an owned car under "car" and opens level selection, and each frame
 * changeStat eases three spec bars toward that car's row of widths.
 */
using UnityEngine;
using UnityEngine.UI;
public class CarSelection : MonoBehaviour
{
    /// <summary>
    /// Ownership flags indexed by car number, so slot 0 is unused. saveGameData overwrites slots 1
    /// to 7 from PlayerPrefs, where a missing key reads as 0, which means locked.
    /// </summary>
    private int[] iconOnOff = { 0, 1, 1, 1, 1, 1, 1, 1 };

    /// <summary>
    /// Also indexed by car number. Slot 1 is 0, so car 1 can be bought with any coin total, even 0.
    /// </summary>
    private int[] price = { 0, 0, 20000, 40000, 60000, 80000, 100000, 120000, 140000 };

    public GameObject _Camera;
    public float smooth;
    public static string player_car;
    /// <summary>
    /// Static, so other scripts can read it. Start resets it to 1 each time this screen starts.
    /// </summary>
    public static int carNumber;
    public Text TotalCoin;
    public Text insufficient;
    public Image[] lockIcon;
    private Vector3 newPosition;

    public Button buy;
    public GameObject[] CostText;

    public GameObject[] Buy;
    private Button carButton1;
    private Button carButton2;
    private Button carButton3;

    private int totalCoins;

    public Sprite[] car;
    public Image car_;

    //car selection panel//
    public GameObject storePanel;
    public Image[] specs;
    /// <summary>
    /// One row per car, read as row carNumber - 1, holding the target widths of the three bars in
    /// specs.
    /// </summary>
    public int[,] specsSize = { { -130, -120, -130 }, { -120, -110, -105 }, { -100, -130, -105 }, { -80, -110, -90 }, { -70, -100, -110 }, { -50, -110, -95 }, { -40, -100, -90 } };

    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        totalCoins = PlayerPrefs.GetInt("Coin");
        saveGameData();
        TotalCoin.text = totalCoins + string.Empty;

        // The arrow buttons are found by object name, and checkLockIcon uses both of them, so it
        // needs Start to have run first.
        carButton1 = GameObject.Find("Prev").GetComponent<Button>();
        carButton2 = GameObject.Find("Next").GetComponent<Button>();

        carNumber = 1;

        checkLockIcon();
    }

    // Update is called once per frame
    void Update()
    {
        changeStat();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
    }

    private void saveGameData()
    {
        int store1 = PlayerPrefs.GetInt("car1");
        int store2 = PlayerPrefs.GetInt("car2");
        int store3 = PlayerPrefs.GetInt("car3");
        int store4 = PlayerPrefs.GetInt("car4");
        int store5 = PlayerPrefs.GetInt("car5");
        int store6 = PlayerPrefs.GetInt("car6");
        int store7 = PlayerPrefs.GetInt("car7");
        iconOnOff[1] = store1;
        iconOnOff[2] = store2;
        iconOnOff[3] = store3;
        iconOnOff[4] = store4;
        iconOnOff[5] = store5;
        iconOnOff[6] = store6;
        iconOnOff[7] = store7;
    }

    private void changeStat()
    {
        // Lerp with t = deltaTime closes that fraction of the remaining gap each frame. At 60 fps
        // that is about 1.7%, so a bar at -130 heading to -100 moves about 0.5 in one frame and
        // then slows as it nears the target.
        float specs1 = Mathf.Lerp(specs[0].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 0], 1 * Time.deltaTime);
        float specs2 = Mathf.Lerp(specs[1].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 1], 1 * Time.deltaTime);
        float specs3 = Mathf.Lerp(specs[2].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 2], 1 * Time.deltaTime);
        specs[0].rectTransform.sizeDelta = new Vector2(specs1, specs[0].rectTransform.sizeDelta.y);
        specs[1].rectTransform.sizeDelta = new Vector2(specs2, specs[1].rectTransform.sizeDelta.y);
        specs[2].rectTransform.sizeDelta = new Vector2(specs3, specs[2].rectTransform.sizeDelta.y);
    }

    public void left_bttn()
    {
        // These bounds keep carNumber in 1..7, matching the rows of specsSize and the sprite index
        // carNumber - 1.
        if (carNumber > 1)
        {
            carNumber--;
            checkLockIcon();
        }
    }

    public void right_bttn()
    {
        if (carNumber < 7)
        {
            carNumber++;
            checkLockIcon();
        }
    }






    public void store()
    {
    }

    //This is called when the player selects any bus.
    public void busselection(int busNumber)
    {
        // busNumber is stored without a range check, so callers must pass a value from 1 to 7.
        carNumber = busNumber;
        checkLockIcon();
    }

    public void Drive_bttn()
    {
        // The saved "car" changes only when the shown car is owned. Otherwise the earlier choice
        // stays, and the scene still loads.
        if (carNumber == 1 && iconOnOff[carNumber] == 1)
        {
            PlayerPrefs.SetInt("car", 1);

        }
        if (carNumber == 2 && iconOnOff[carNumber] == 1)
        {
            PlayerPrefs.SetInt("car", 2);

        }
        if (carNumber == 3 && iconOnOff[carNumber] == 1)
        {
            PlayerPrefs.SetInt("car", 3);
        }
        if (carNumber == 4 && iconOnOff[carNumber] == 1)
        {
            PlayerPrefs.SetInt("car", 4);
        }
        if (carNumber == 5 && iconOnOff[carNumber] == 1)
        {
            PlayerPrefs.SetInt("car", 5);
        }
        if (carNumber == 6 && iconOnOff[carNumber] == 1)
        {
            PlayerPrefs.SetInt("car", 6);
        }
        if (carNumber == 7 && iconOnOff[carNumber] == 1)
        {
            PlayerPrefs.SetInt("car", 7);
        }
        Application.LoadLevel("LevelSelection");
    }

    public void Buy_bttn()
    {
        // Worked example: with 50000 coins on car 3 (price 40000), 10000 is saved as "Coin" and
        // "car3" is set to 1. checkLockIcon turns the buy button off for cars already owned.
        if (totalCoins >= price[carNumber])
        {
            int tempTotalCoins = (totalCoins - price[carNumber]);
            PlayerPrefs.SetInt("Coin", tempTotalCoins);
            totalCoins = tempTotalCoins;

            if (carNumber == 1)
            {
                PlayerPrefs.SetInt("car1", 1);
            }
            if (carNumber == 2)
            {
                PlayerPrefs.SetInt("car2", 1);
            }
            if (carNumber == 3)
            {
                PlayerPrefs.SetInt("car3", 1);
            }
            if (carNumber == 4)
            {
                PlayerPrefs.SetInt("car4", 1);
            }
            if (carNumber == 5)
            {
                PlayerPrefs.SetInt("car5", 1);
            }
            if (carNumber == 6)
            {
                PlayerPrefs.SetInt("car6", 1);
            }
            if (carNumber == 7)
            {
                PlayerPrefs.SetInt("car7", 1);
            }

            // checkLockIcon re-reads the keys through saveGameData, so the car just written shows
            // as unlocked at once.
            checkLockIcon();
            TotalCoin.text = tempTotalCoins + string.Empty;
        }
        else
        {
            insufficient.transform.parent.gameObject.SetActive(true);
        }
    }
    public void Select_bttn()
    {
        Debug.Log("Select_bttn");
    }
    public void Back_bttn()
    {
        Application.LoadLevel("MainMenu");
    }

    public void checkLockIcon()
    {

        if (carNumber == 1)
        {
            carButton1.interactable = false;
        }
        else
        {
            carButton1.interactable = true;
        }
        if (carNumber == 7)
        {
            carButton2.interactable = false;
        }
        else
        {
            carButton2.interactable = true;
        }
        // The sprite array is zero-based, so car[0] belongs to car 1.
        car_.overrideSprite = car[carNumber - 1];

        storePanel.SetActive(false);

        saveGameData();
        // Owned cars hide the lock, cost and buy panels. Locked ones show them with the price, for
        // example "Cost :60000" for car 5.
        if (iconOnOff[carNumber] == 1)
        {
            lockIcon[0].enabled = false;
            buy.interactable = false;
            CostText[0].transform.parent.transform.gameObject.SetActive(false);
            Buy[0].transform.parent.transform.gameObject.SetActive(false);
        }
        else
        {
            CostText[0].transform.parent.transform.gameObject.SetActive(true);
            Buy[0].transform.parent.transform.gameObject.SetActive(true);
            CostText[0].GetComponent<Text>().text = "Cost :" + price[carNumber] + string.Empty;
            lockIcon[0].enabled = true;
            buy.interactable = true;
        }
    }

    public void storeBttn()
    {
    }
}
