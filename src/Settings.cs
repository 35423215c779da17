/*
 * Runs the settings panel as one persistent instance that outlives scene loads. Start wires the
 * buttons to sound and music toggles, rating, sharing, purchases and reset, hides the restore
 * button, and hides the panel. show and close flip isVisible, and refresh applies it to the
 * panel's active state. Sound and music choices are kept in DataManager's uiData and saved on each
 * change.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.Events;

using UnityEngine.SceneManagement;



public class Settings : MvcBehaviour {

    #region Variables

    public static Settings instance;
    [SerializeField] private Button soundButton;
    [SerializeField] private Text soundText;
    [SerializeField] private Button musicButton;
    [SerializeField] private Text musicText;
    [SerializeField] private Button rateButton;
    [SerializeField] private Button shareButton;
    [SerializeField] private Button removeAdsButton;
    [SerializeField] private Button restoreButton;
    [SerializeField] private Button resetButton;
    private bool isVisible;
    [SerializeField] private Button closeButton;

    #endregion

    #region Default methods

    private void Awake() {
        // A later copy, such as one in a reloaded scene, destroys itself, so instance stays the
        // first one.
        makeInstance();
    }

    private void makeInstance() {
        if (instance != null) {
            Destroy(gameObject);
        } else {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    private void Start() {
        updateSound();
        updateMusic();
        soundButton.onClick.AddListener(delegate {
            toggleSound();
        });
        musicButton.onClick.AddListener(delegate {
            toggleMusic();
        });
        rateButton.onClick.AddListener(delegate {
            StubManager.instance.manualRate();
        });
        shareButton.onClick.AddListener(delegate {
            StubManager.instance.share();
        });
        removeAdsButton.onClick.AddListener(delegate {
            IapManager.instance.removeAds();
        });
        restoreButton.onClick.AddListener(delegate {
            IapManager.instance._restore();
        });
        resetButton.onClick.AddListener(delegate {
            reset();
        });
        // This leaves the restore button hidden on every platform.
        restoreIOSOnly();
        closeButton.onClick.AddListener(delegate {
            close();
        });
        // isVisible starts false, so the panel hides itself once setup is done.
        refresh();
    }
    /*this hides the restore button*/
    private void restoreIOSOnly() {
        restoreButton.gameObject.SetActive(false);
    }

    #endregion

    #region Custom methods

    private void toggleSound() {
        // The new value is saved at once. SoundManager reads the flag before each sound to set the
        // volume.
        DataManager.instance.data.uiData.soundFlag = !DataManager.instance.data.uiData.soundFlag;
        DataManager.instance.Save();
        updateSound();
    }

    private void updateSound() {
        if (DataManager.instance.data.uiData.soundFlag) {
            soundText.text = "ON";
        } else {
            soundText.text = "OFF";
        }
    }

    private void toggleMusic() {
        DataManager.instance.data.uiData.musicFlag = !DataManager.instance.data.uiData.musicFlag;
        DataManager.instance.Save();
        updateMusic();
        // Music volume is also written to the "LMusicVol" pref as 1 or 0.
        float vol = (DataManager.instance.data.uiData.musicFlag) ? 1f : 0;
        PlayerPrefs.SetFloat("LMusicVol", vol);
    }

    private void updateMusic() {
        if (DataManager.instance.data.uiData.musicFlag) {
            musicText.text = "ON";
        } else {
            musicText.text = "OFF";
        }
    }

    public void close() {
        isVisible = false;
        refresh();
        SoundManager.instance.tap();
        // Every close also shows the rate prompt.
        Rate.instance.show();
    }

    private void refresh() {
        if (isVisible) {
            gameObject.SetActive(true);
        } else {
            gameObject.SetActive(false);
        }
    }

    public void show() {
        // While paused the panel cannot open.
        if (DataManager.instance.data.uiData.pause) {
            return;
        }
        if (!isVisible) {
            // The interstitial shows only when the panel goes from hidden to visible.
            StubManager.instance.ads.showInterstitial(); //ADDED INTERSTITIAL ON SETTINGS WINDOW
            isVisible = true;
            refresh();
        }
    }

    public void reset() {
        // Same reset as SceneController.reset: the ad purchase, name and emblem are kept. The
        // panel is hidden first because it persists into the reloaded Loader scene.
        bool _adsBought = DataManager.instance.data.iapData.adsBought;
        string _name = DataManager.instance.data.name;
        string _emblem = DataManager.instance.data.emblem;
        SoundManager.instance.tap();
        DataManager.instance.reset();
        DataManager.instance.data.iapData.adsBought = _adsBought;
        DataManager.instance.data.name = _name;
        DataManager.instance.data.emblem = _emblem;
        DataManager.instance.Save();
        isVisible = false;
        refresh();
        SceneManager.LoadScene("Loader");
    }

    #endregion

}
