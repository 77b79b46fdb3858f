/*
 * Runs the level picker. Start unlocks level buttons from the progress key of the car saved as
 * "car", hides buttons past the twentieth, numbers the rest and applies the saved volume.
 * Horizontal swipes or the arrow handlers move LevelNumber between 0 and 17, and each frame
 * changeStat eases the container width toward LevelNumber * 500. Pressing a level button saves its
 * number as "CurrentLevel" and loads one of eight level scenes, several numbers sharing a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LevelSelection : MonoBehaviour
{
    public Image btnContainer;
    public float smooth;
    private int LevelNumber;
    public static int LevelCompleted;

    /// <summary>
    /// Thresholds in screen pixels. A touch must move farther than these, measured between its
    /// Began and Ended phases, for the swipe to count.
    /// </summary>
    public float minSwipeDistY;
    public float minSwipeDistX;

    private Vector2 startPos;

    int carNumber;
    LoadingScreen loadingScreen;
    // Use this for initialization
    void Start()
    {
        loadingScreen = (LoadingScreen)FindObjectOfType(typeof(LoadingScreen));
        carNumber = PlayerPrefs.GetInt("car");
        // The loop starts at 1, so every button except the first is disabled before the unlock
        // loop below re-enables the allowed range.
        for (int i = 1; i < btnContainer.gameObject.transform.childCount; i++)
        {
            btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = false;
        }
        if (carNumber == 1)
        {
            // Inclusive bound: a saved value of N unlocks buttons 0 to N, i.e. N + 1 levels; a
            // missing key unlocks only the first. Cars 1 to 4 keep their own progress keys; any
            // other car uses "LevelCompleted".
            for (int i = 0; i <= PlayerPrefs.GetInt("Car1Level"); i++)
            {
                btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
            }
        }
        else if (carNumber == 2)
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("Car2Level"); i++)
            {
                btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
            }
        }
        else if (carNumber == 3)
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("Car3Level"); i++)
            {
                btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
            }
        }
        else if (carNumber == 4)
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("Car4Level"); i++)
            {
                btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
            }
        }

        else
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("LevelCompleted"); i++)
            {
                btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
            }
        }
        // A missing "VolumeLevel" key reads as 0, which gives silent playback once the source is
        // enabled.
        transform.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("VolumeLevel");
        transform.GetComponent<AudioSource>().enabled = true;
        for (int i = 0; i < btnContainer.gameObject.transform.childCount; i++)
        {
            // Children from index 20 onward are hidden, but every child still gets a label with
            // its 1-based number, so child 0 shows " 1".
            if (i >= 20)
            {
                btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(false);
            }
            btnContainer.gameObject.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = " " + (i + 1);
        }
        // When "soundOnOff" is 0, or the key is missing, any global audio pause still on is
        // lifted.
        if (PlayerPrefs.GetInt("soundOnOff") == 0)
        {
            if (AudioListener.pause == true)
            {
                AudioListener.pause = false;
            }

        }
    }

    void levelBttn(int level)
    {

        for (int i = 0; i < btnContainer.gameObject.transform.childCount; i++)
        {
            if (level == 1 && i < 10) continue;
            else if (level == 2 && i >= 10)
            {
            }
        }

    }
    private float timer = 0;
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("Vehicleselect");

        }
        if (Input.touchCount > 0)
        {
            // Only the first touch is followed. Its start position is kept at Began for comparison
            // at Ended, and the Moved and Stationary phases are ignored.
            Touch touch = Input.touches[0];

            switch (touch.phase)
            {
                case TouchPhase.Began:
                    startPos = touch.position;
                    break;

                case TouchPhase.Ended:
                    float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;

                    if (swipeDistVertical > minSwipeDistY)
                    {
                        float swipeValue = Mathf.Sign(touch.position.y - startPos.y);

                        if (swipeValue > 0)//up swipe
                        {
                        }
                        else if (swipeValue < 0)//down swipe
                        {
                        }
                    }

                    // The vertical and horizontal tests are separate, so a diagonal swipe can pass
                    // both. Only the horizontal branch changes anything.
                    float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;

                    if (swipeDistHorizontal > minSwipeDistX)
                    {
                        // The direction is inverted: a rightward swipe (positive x) calls
                        // left_bttn and lowers LevelNumber, and a leftward one calls right_bttn.
                        float swipeValue = Mathf.Sign(touch.position.x - startPos.x);

                        if (swipeValue > 0)//right swipe
                        {
                            left_bttn();
                        }
                        else if (swipeValue < 0)//left swipe
                        {
                            right_bttn();
                        }
                    }
                    break;
            }
        }
        changeStat();
    }

    private void changeStat()
    {
        // Eases the width toward LevelNumber * 500 and the height toward 0. With LevelNumber 3 the
        // target width is 1500, and smooth * deltaTime is the fraction of the gap closed each
        // frame.
        btnContainer.rectTransform.sizeDelta = Vector2.Lerp(btnContainer.rectTransform.sizeDelta, new Vector2(LevelNumber * 500, 0), smooth * Time.deltaTime);
    }

    public void left_bttn()
    {
        Debug.Log(LevelNumber);
        if (LevelNumber > 0)
        {
            LevelNumber--;
            Debug.Log("left_bttn");
        }
    }

    public void right_bttn()
    {
        Debug.Log(LevelNumber);
        // Together with the check in left_bttn, this keeps LevelNumber within 0..17.
        if (LevelNumber < 17)
        {
            LevelNumber++;
            Debug.Log("right_bttn");
        }
    }

    public void levelButtonDown(BaseEventData BED)
    {
        if (BED.selectedObject != null)
        {
            Debug.Log(BED.selectedObject.name);

            // The level number is the third piece after splitting the selected object's name on
            // lowercase 'l'. The name needs at least two of them with an integer after the second,
            // so "lvl7" splits into "", "v", "7" and yields 7.
            string str = BED.selectedObject.name;
            string[] wordArray;
            wordArray = str.Split('l');
            int index = int.Parse(wordArray[2]);
            Debug.Log(wordArray[2]);
            // Saved for every parsed number, even one that matches no branch below and so loads no
            // scene.
            PlayerPrefs.SetInt("CurrentLevel", index);

            // Numbers 1 to 20 map in blocks of five. Positions 1, 3, 4 and 5 of each block share
            // Level1, Level6, Level7 and Level8. Position 2 gets its own scene per block, so 2, 7,
            // 12 and 17 go to Level2 through Level5.
            if (index == 1 || index == 6 || index == 11 || index == 16)
            {
                Application.LoadLevel("Level1");
            }
            else if (index == 2)
            {
                Application.LoadLevel("Level2");
            }
            else if (index == 7)
            {
                Application.LoadLevel("Level3");
            }
            else if (index == 12)
            {
                Application.LoadLevel("Level4");
            }
            else if (index == 17)
            {
                Application.LoadLevel("Level5");
            }
            else if (index == 3 || index == 8 || index == 13 || index == 18)
            {
                Application.LoadLevel("Level6");
            }
            else if (index == 4 || index == 9 || index == 14 || index == 19)
            {
                Application.LoadLevel("Level7");
            }
            else if (index == 5 || index == 10 || index == 15 || index == 20)
            {
                Application.LoadLevel("Level8");
            }
        }
    }

    public void LevelSelection_Back()
    {
        Debug.Log("Load Velect Selection Screen");
        Application.LoadLevel("MainMenu");
    }

    public void Play()
    {
        Debug.Log("Play");
        // Level9 is reached only from here, because no level-button number maps to it.
        Application.LoadLevel("Level9");
    }
}
