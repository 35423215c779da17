/*
 * Spawns falling coin sprites at a rate tied to coins per second. Update times spawns against
 * nextTime and rain builds each coin under the spawner panel. While paused or with no income,
 * nextTime is held at the current time.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.Events;



public class Rain : MonoBehaviour {

    #region Variables

    [SerializeField] private GameObject coinPrefab;
    [SerializeField] private GameObject coinPanel;
    [SerializeField] private GameObject spawnerPanel;
    /// <summary>
    /// Time the next coin is due. It is advanced by a fixed step rather than reset, so after a slow
    /// frame the missed coins come out one per frame.
    /// </summary>
    private float nextTime;

    #endregion

    #region Default methods

    private void Start() {
        nextTime = Time.time;
    }

    private void Update() {
        if (DataManager.instance.data.uiData.pause) {
            nextTime = Time.time;
            return;
        }
        if (DataManager.instance.data.coinsPerSecond > 0) {
            if (Time.time >= nextTime) {
                if (DataManager.instance.data.coinsPerSecond <= 5) {
                    // The interval is one over coins per second, e.g. 2 per second gives 0.5 s.
                    // Above 5 it is capped at 0.2 s, so at most five coins fall each second.
                    nextTime += (float) (1f / DataManager.instance.data.coinsPerSecond);
                } else {
                    nextTime += 0.2f;
                }
                rain();
            }
        } else {
            nextTime = Time.time;
        }
    }

    #endregion

    #region Custom methods

    private void rain() {
        GameObject temp = Instantiate(coinPrefab, Vector3.zero, Quaternion.identity);
        temp.GetComponent<Rigidbody2D>().AddTorque(Time.deltaTime * Random.Range(-5f, 5f));
        temp.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
        temp.transform.SetParent(spawnerPanel.transform);
        // Integer Random.Range(0, 2) yields 0 or 1, so the x scale is -1 or 1 and the coin is
        // mirrored at random.
        temp.GetComponent<RectTransform>().localScale = new Vector3(Random.Range(0, 2) * 2 - 1, 1, 1);
        temp.transform.position = new Vector3(Random.Range(-3, 3), 9);
        // Integer range gives 20..99, so alpha runs from 0.20 to 0.99.
        temp.GetComponent<Image>().color = new Color(1, 1, 1, Random.Range(20, 100) / 100f);
    }

    #endregion

}
