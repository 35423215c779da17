/*
 * Shows the main game screen and relays its buttons. A tap triggers the CLICKED event handled by
 * SceneController and Shed. SceneController calls _Update once per income step to advance the
 * level slider and refresh the labels. It calls resetSlider on each level-up. The x2Start
 * coroutine counts the booster slider up and then hands back to the controller. Pause flips the
 * shared pause flag and sets Time.timeScale.
 */
using System.Collections;

using UnityEngine;

using UnityEngine.UI;

using UnityEngine.Events;



public class SceneView : MvcBehaviour {

    #region Variables

    //current level things

    [SerializeField] private Text currentLevelText;
    /// <summary>
    /// The field is declared but not read in this class.
    /// </summary>
    private float sliderUnit;
    /// <summary>
    /// Public because SceneController reads its value and maxValue to decide when a level ends.
    /// Value and max are in seconds.
    /// </summary>
    [SerializeField] public Slider currentLevelSlider;
    [SerializeField] private Text totalCoinsText;
    [SerializeField] private Text coinsPerSecondText;
    [SerializeField] private Button clickerButton;
    [SerializeField] private Button pauseButton;
    [SerializeField] private Button settingsButton;
    [SerializeField] private Slider x2Slider;
    [SerializeField] private Button x2RewardedVideoButton;
    [SerializeField] private Text ownedArmyText;
    [SerializeField] private Text ownedAirforceText;
    [SerializeField] private Text ownedNavyText;
    [SerializeField] private Button armyTabButton;
    [SerializeField] private Button airforceTabButton;
    [SerializeField] private Button navyTabButton;

    /// <summary>
    /// Indexed 0 to 2 for army, airforce and navy, so it needs at least three entries.
    /// </summary>
    [SerializeField] private GameObject[] unitPanels;

    #endregion

    #region Default methods

    void Start() {
        // Durations over 60 s show as minutes and zero-padded seconds, e.g. 125 gives "2 : 05" and
        // 130 gives "2 : 10". Shorter ones show as "N s".
        if (DataManager.instance.data.levels[DataManager.instance.data.currentLevel] > 60) {
            if ((int)DataManager.instance.data.levels[DataManager.instance.data.currentLevel] % 60 < 10) {
                currentLevelText.text = (int)DataManager.instance.data.levels[DataManager.instance.data.currentLevel] / 60 + " : 0" + (int)DataManager.instance.data.levels[DataManager.instance.data.currentLevel] % 60;
            } else {
                currentLevelText.text = (int)DataManager.instance.data.levels[DataManager.instance.data.currentLevel] / 60 + " : " + (int)DataManager.instance.data.levels[DataManager.instance.data.currentLevel] % 60;
            }
        } else {
            currentLevelText.text = (int)DataManager.instance.data.levels[DataManager.instance.data.currentLevel] + " s";
        }
        resetSlider();
        resetX2Slider();
        totalCoinsText.text = DataManager.instance.data.totalCoins.ToString();
        clickerButton.onClick.AddListener(delegate {
            clicked();
        });
        pauseButton.onClick.AddListener(delegate {
            pause();
        });
        settingsButton.onClick.AddListener(delegate {
            Settings.instance.show();
        });
        x2RewardedVideoButton.onClick.AddListener(delegate {
            StubManager.instance.ads.showRewardedVideo();
        });
        armyTabButton.onClick.AddListener(delegate {
            tabSelected(0);
        });
        airforceTabButton.onClick.AddListener(delegate {
            tabSelected(1);
        });
        navyTabButton.onClick.AddListener(delegate {
            tabSelected(2);
        });
        // Opens the army tab first. This is skipped, along with its tap sound, if the game is
        // already paused.
        tabSelected(0);
    }

    #endregion

    #region Custom methods

    void tabSelected(int index) {
        if (DataManager.instance.data.uiData.pause) {
            return;
        }
        SoundManager.instance.tap();
        Debug.Log("Tab Selected Index = " + index);
        // Exactly one of the first three panels ends up active.
        for (int i = 0; i < 3; i++) {
            if (i == index) {
                unitPanels[i].SetActive(true);
            } else {
                unitPanels[i].SetActive(false);
            }
        }
    }
    //custom event for the clicked so i can discert clickes by setting them on/off
    void clicked() {
        // Taps go through the event list rather than a direct call, so listeners can be added or
        // removed in one place.
        App.TriggerEvent(EventsList.instance.dic[EVENT.CLICKED]);
    }

    // executed only when the timer goes forwards this is useful because of the pause button
    public void _Update() {
        if (DataManager.instance.data.uiData.pause) {
            return;
        }
        // Each call advances the timer by 1/30 s, one frame at the assumed 30 fps.
        currentLevelSlider.value += 1f / 30f;
        totalCoinsText.text = MyUtils.toString(DataManager.instance.data.totalCoins);
        // Remaining seconds are truncated and formatted as in Start.
        if ((int)(currentLevelSlider.maxValue - currentLevelSlider.value) > 60) {
            if ((int)(currentLevelSlider.maxValue - currentLevelSlider.value) % 60 < 10) {
                currentLevelText.text = (int)(currentLevelSlider.maxValue - currentLevelSlider.value) / 60 + " : 0" + (int)(currentLevelSlider.maxValue - currentLevelSlider.value) % 60;
            } else {
                currentLevelText.text = (int)(currentLevelSlider.maxValue - currentLevelSlider.value) / 60 + " : " + (int)(currentLevelSlider.maxValue - currentLevelSlider.value) % 60;
            }
        } else {
            currentLevelText.text = (int)(currentLevelSlider.maxValue - currentLevelSlider.value) + " s";
        }
        coinsPerSecondText.text = MyUtils.toString(DataManager.instance.data.coinsPerSecond) + "/s";
        ownedArmyText.text = DataManager.instance.data.ownedArmyUnits.ToString();
        ownedAirforceText.text = DataManager.instance.data.ownedAirforceUnits.ToString();
        ownedNavyText.text = DataManager.instance.data.ownedNavyUnits.ToString();
    }

    //manages the x2 booster
    public IEnumerator x2Start() {
        // x2Alive is checked only on entry. 300 waits of 0.2 s make the booster last 60 s.
        // WaitForSeconds uses scaled time, so it stalls while the pause sets timeScale to 0.
        if (App.controller.sceneController.x2Alive) {
            for (int i = 0; i < 300; i++) {
                yield return new WaitForSeconds(0.2f); //this makes the booster ans slider last 60 seconds
                x2Slider.value++;
            }
            x2End();
        }
    }

    //resets the x2 slider
    public void x2End() {
        // Resets the slider to 0 of 300 before the controller doubles the coins.
        x2Slider.value = 0;
        x2Slider.minValue = 0;
        x2Slider.maxValue = 300;
        App.controller.sceneController.x2End();
    }

    //resets the slider for the next level
    public void resetSlider() {
        currentLevelSlider.value = 0;
        currentLevelSlider.minValue = 0;
        // The new maximum is the duration of the current level, so call this after currentLevel
        // changes.
        currentLevelSlider.maxValue = (float)DataManager.instance.data.levels[DataManager.instance.data.currentLevel];
    }

    //resets the x2 slider
    public void resetX2Slider() {
        x2Slider.value = 0;
        x2Slider.minValue = 0;
        x2Slider.maxValue = 300;
    }

    //pauses the app by changing Time.Scale
    private void pause() {
        // The flag is read by every Update and tap handler, and timeScale 0 halts physics and
        // scaled timers.
        DataManager.instance.data.uiData.pause = !DataManager.instance.data.uiData.pause;
        if (DataManager.instance.data.uiData.pause) {
            // Expects a child named "Image". Its sprite shows play while paused and pause while
            // running.
            pauseButton.transform.Find("Image").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.GENERIC, "play");
            Time.timeScale = 0;
        } else {
            pauseButton.transform.Find("Image").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.GENERIC, "pause");
            Time.timeScale = 1;
        }
    }

    #endregion

}
