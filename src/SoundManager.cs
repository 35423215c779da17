/*
 * Plays the game's sound effects through one persistent instance and its AudioSource. Each method
 * sets the volume to 1 or 0 from the saved sound flag, then plays its clip once. So when sound is
 * off the clip still plays, but silently.
 */
using UnityEngine;



public class SoundManager : MonoBehaviour {

    #region Variables

    public static SoundManager instance;
    private AudioSource audioSource;
    /// <summary>
    /// Single clips for tap, purchase, both level-up cues and the locked cue.
    /// </summary>
    [SerializeField] private AudioClip _tap, _buy, _levelUp, _levelUp2, _locked;
    /// <summary>
    /// Coin clips, one picked at random per tap. The array needs at least one entry.
    /// </summary>
    [SerializeField] private AudioClip[] _coins;

    #endregion

    #region Default methods

    private void Awake() {
        makeInstance();
    }

    private void makeInstance() {
        if (instance != null) {
            // A later copy destroys itself, keeping the first instance and its AudioSource.
            Destroy(gameObject);
        } else {
            instance = this;
            DontDestroyOnLoad(gameObject);
            // Requires an AudioSource on the same GameObject. It is fetched only for the instance
            // that is kept.
            audioSource = gameObject.GetComponent<AudioSource>();
        }
    }

    #endregion

    #region Custom methods

    public void tap() {
        if (DataManager.instance.data.uiData.soundFlag) {
            audioSource.volume = 1;
        } else {
            audioSource.volume = 0;
        }
        audioSource.PlayOneShot(_tap);
    }

    public void coins() {
        if (DataManager.instance.data.uiData.soundFlag) {
            audioSource.volume = 1;
        } else {
            audioSource.volume = 0;
        }
        // Integer Random.Range excludes the upper bound, so any index from 0 to Length-1 can be
        // picked.
        audioSource.PlayOneShot(_coins[Random.Range(0, _coins.Length)]);
    }

    public void buy() {
        if (DataManager.instance.data.uiData.soundFlag) {
            audioSource.volume = 1;
        } else {
            audioSource.volume = 0;
        }
        audioSource.PlayOneShot(_buy);
    }

    public void levelUp() {
        if (DataManager.instance.data.uiData.soundFlag) {
            audioSource.volume = 1;
        } else {
            audioSource.volume = 0;
        }
        audioSource.PlayOneShot(_levelUp);
    }

    // used when the army levels up
    public void levelUp2() {
        if (DataManager.instance.data.uiData.soundFlag) {
            audioSource.volume = 1;
        } else {
            audioSource.volume = 0;
        }
        audioSource.PlayOneShot(_levelUp2);
    }

    public void locked() {
        if (DataManager.instance.data.uiData.soundFlag) {
            audioSource.volume = 1;
        } else {
            audioSource.volume = 0;
        }
        audioSource.PlayOneShot(_locked);
    }

    #endregion

}
