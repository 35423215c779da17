/*
 * Drives the coin economy and level timer. A tap reaches clicked through the CLICKED event that
 * SceneView triggers, and Update adds passive income every frame. Both go through SubUpdate, which
 * adds coinsPerFrame and either moves the level slider through SceneView._Update or, once the
 * slider is spent, levels up or ends the game. Level-ups unlock units in the shared DataManager
 * data. reset keeps the ad purchase, name and emblem and reloads the Loader scene. The x2 booster
 * runs as a coroutine in SceneView, which calls back into x2End.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.Events;



public class SceneController : MvcBehaviour {

    #region Variables

    /// <summary>
    /// Set while a booster coroutine runs, so x2Start cannot start a second one.
    /// </summary>
    public bool x2Alive;
    /// <summary>
    /// Passive income added per frame, e.g. 60 coins per second gives 2 per frame.
    /// </summary>
    public double coinsPerFrame;

    #endregion

    #region Default Methods

    void Awake() {
        // The per-frame maths here assumes about 30 frames per second: income is coins per second
        // divided by 30, and the slider step is 1/30.
        Application.targetFrameRate = 30; QualitySettings.vSyncCount = 2;
    }

    void Start() {
        x2Alive = false;
        coinsPerFrame = 0.0;
        // Subscribes to the tap event that SceneView.clicked triggers.
        App.AddEventListener(EventsList.instance.dic[EVENT.CLICKED], clicked);
        CustomMessage.instance.show("Start earning by tapping the\n'Earn' button below");
    }

    //This is the function called when clicked in Sceneview
    void clicked() {
        if (DataManager.instance.data.uiData.pause) {
            return;
        }
        DataManager.instance.data.totalCoins++;
        // A tap also runs SubUpdate, so each tap adds one frame of passive income and advances the
        // level slider by one 1/30 step.
        SubUpdate();
        SoundManager.instance.coins();
        // Tutorial hints run only while the stored "tutorial" pref equals 1.
        if (PlayerPrefs.GetInt("tutorial") == 1) {
            // Totals are truncated before comparing, so income can land a tap exactly on a
            // milestone, e.g. 9.7 plus 1 gives 10.7, which truncates to 10. Each hint also needs
            // an exact owned-unit count.
            if ((int)DataManager.instance.data.totalCoins == 10 && DataManager.instance.data.ownedArmyUnits == 0) {
                CustomMessage.instance.show("Good\nEarn 70 to buy your first squad");
                SoundManager.instance.levelUp();
            }
            if ((int)DataManager.instance.data.totalCoins == 35 && DataManager.instance.data.ownedArmyUnits == 0) {
                CustomMessage.instance.show("Keep going\nYou are half way there");
                SoundManager.instance.levelUp();
            }
            if ((int)DataManager.instance.data.totalCoins == 70 && DataManager.instance.data.ownedArmyUnits == 0) {
                CustomMessage.instance.show("Fantastic\nNow you can buy your first squad");
                SoundManager.instance.levelUp();
            }
            if ((int)DataManager.instance.data.totalCoins == 81 && DataManager.instance.data.ownedArmyUnits == 1) {
                CustomMessage.instance.show("Great\nTime to buy another squad");
                SoundManager.instance.levelUp();
            }
            if ((int)DataManager.instance.data.totalCoins == 100 && DataManager.instance.data.ownedArmyUnits == 1) {
                CustomMessage.instance.show("Keep earning\n keep buying new games. \n Expand your army");
                SoundManager.instance.levelUp();
            }
            if ((int)DataManager.instance.data.totalCoins == 250 && DataManager.instance.data.ownedArmyUnits == 1) {
                CustomMessage.instance.show("Superb\nBuy new things, sell older ones to gain supremacy");
                SoundManager.instance.levelUp();
            }
        }
    }

    //this function is called once every frame
    private void Update() {
        if (DataManager.instance.data.uiData.pause) {
            return;
        }

        // this is the maximum coins you can have
        if (DataManager.instance.data.totalCoins >= 9900000000) {
            reset();
            return;
        }

        //update the frame coins according to the coins per second
        coinsPerFrame = (float)(DataManager.instance.data.coinsPerSecond/30);
        SubUpdate();
    }

    //this function is to reutilise commands and is called on the update and the clicked function
    private void SubUpdate() {
        // The same cap guards tap income, so no coins are added at or above it.
        if (DataManager.instance.data.totalCoins < 9900000000) {
            DataManager.instance.data.totalCoins += coinsPerFrame;
            // Remaining seconds are truncated, so the level ends once less than one second is left
            // on the slider.
            if ((int)(App.view.sceneView.currentLevelSlider.maxValue - App.view.sceneView.currentLevelSlider.value) > 0) {
                App.view.sceneView._Update();
            } else {
                // userIndex is the player's row in the teams list sorted high to low by
                // Table.refresh. Rows 0 to 3 level up; any lower row loses.
                if (DataManager.instance.data.userIndex < 4) {
                    levelUp();
                } else {
                    gameover();
                }
            }
        }
    }

    public void gameover() {
        // Rechecks the rank, so an outside call while in rows 0 to 3 does nothing.
        if (DataManager.instance.data.userIndex >= 4) {
            LevelUpMessage.instance.lost();
            reset();
        }
    }

    //resets all data variables except for the name, the flag and the ads purchase
    public void reset() {
        // These three values are kept aside because DataManager.reset replaces the data. They are
        // written back and saved before the Loader scene is reloaded.
        bool _adsBought = DataManager.instance.data.iapData.adsBought;
        string _name = DataManager.instance.data.name;
        string _emblem = DataManager.instance.data.emblem;
        SoundManager.instance.tap();
        DataManager.instance.reset();
        DataManager.instance.data.iapData.adsBought = _adsBought;
        DataManager.instance.data.name = _name;
        DataManager.instance.data.emblem = _emblem;
        DataManager.instance.Save();
        SceneManager.LoadScene("Loader");
    }

    /*
     * this function is used to level up the user / increment the exp bar when the enemy levels up
     * unlocks the units
     */
    public void levelUp() {
        StubManager.instance.ads.showInterstitial(); //ADDED INTERSTITIAL ON LEVEL UP
        // Reaching the last entry of levels counts as a win and resets the game instead of
        // advancing.
        if (DataManager.instance.data.currentLevel + 1 >= DataManager.instance.data.levels.Count) {
            LevelUpMessage.instance.win();
            reset();
            return;
        }
        LevelUpMessage.instance.show();
        DataManager.instance.data.currentLevel++;
        SoundManager.instance.levelUp2();
        // The slider's maximum is read from levels after currentLevel is incremented, so it takes
        // the new level's duration.
        App.view.sceneView.resetSlider();
        EnemyOwn.instance.Distribute();
        
        //allows the app to rate
        if (DataManager.instance.data.currentLevel != 0 && DataManager.instance.data.currentLevel >= 3 && DataManager.instance.data.currentLevel % 3 == 0) {
            Rate.instance.show();
        }

        //unlocks the next unit depending on the level
        if (DataManager.instance.data.lockedArmyIndex < DataManager.instance.data.armyUnits.Count) {
            DataManager.instance.data.armyUnits[DataManager.instance.data.lockedArmyIndex].locked = false;
            DataManager.instance.data.lockedArmyIndex += 2;
            if (DataManager.instance.data.lockedArmyIndex > DataManager.instance.data.armyUnits.Count) {
                DataManager.instance.data.lockedArmyIndex = DataManager.instance.data.armyUnits.Count;
            }
            DataManager.instance.Save();
            App.view.machine.populate();
            SoundManager.instance.tap();
        }

        //unlocks the next unit depending on the level
        if (DataManager.instance.data.lockedAirforceIndex < DataManager.instance.data.airforceUnits.Count && DataManager.instance.data.currentLevel >= 5) {
            DataManager.instance.data.airforceUnits[DataManager.instance.data.lockedAirforceIndex].locked = false;
            DataManager.instance.data.lockedAirforceIndex += 2;
            if (DataManager.instance.data.lockedAirforceIndex > DataManager.instance.data.airforceUnits.Count) {
                DataManager.instance.data.lockedAirforceIndex = DataManager.instance.data.airforceUnits.Count;
            }
            DataManager.instance.Save();
            App.view.machine.populate();
            SoundManager.instance.tap();
        }

        //unlocks the next unit depending on the level
        if (DataManager.instance.data.lockedNavyIndex < DataManager.instance.data.navyUnits.Count && DataManager.instance.data.currentLevel >= 10) {
            DataManager.instance.data.navyUnits[DataManager.instance.data.lockedNavyIndex].locked = false;
            DataManager.instance.data.lockedNavyIndex += 3; // one level more for every other unit
            DataManager.instance.Save();
            App.view.machine.populate();
            SoundManager.instance.tap();
        }
    }

    //starts the x2 booster
    public void x2Start() {
        if(!x2Alive) {
            x2Alive = true;
            // The coroutine runs on SceneView and calls x2End through SceneView.x2End when it
            // finishes.
            StartCoroutine(App.view.sceneView.x2Start());
        }
    }

    //when the x2 has finished
    public void x2End() {
        x2Alive = false;
        // The doubling is applied once, to the total held when the booster ends.
        DataManager.instance.data.totalCoins *= 2;
        DataManager.instance.Save();
        SoundManager.instance.buy();
    }

    private void OnDisable() { 
        // Progress is saved whenever this component is disabled, including when its scene unloads.
        DataManager.instance.Save();
    }

    #endregion

}
