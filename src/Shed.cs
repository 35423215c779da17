/*
 * Listens for the tap event and throws a big coin from the shed's position with a random upward
 * kick. It is skipped while paused.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.Events;



//This class is in charge of instantiating the coin gameObject at the shed when it is clicked
public class Shed : MvcBehaviour {

    #region Variables

    [SerializeField] private GameObject originalBigCoin;
    [SerializeField] private GameObject bigCoinPrefab;
    [SerializeField] private GameObject bigCoinPanel;

    #endregion

    #region Default methods

    private void Start() {
        App.AddEventListener(EventsList.instance.dic[EVENT.CLICKED], clicked);
    }

    #endregion

    #region Custom methods

    private void clicked() {
        if (DataManager.instance.data.uiData.pause) {
            return;
        }
        GameObject temp = Instantiate(bigCoinPrefab, Vector3.zero, Quaternion.identity);
        // The horizontal range -1000..1300 leans right. Both parts are scaled by deltaTime, e.g.
        // about 0.033 at 30 fps gives a vertical force of about 17 to 50.
        float kickX = Time.deltaTime * Random.Range(-1000f, 1300f);
        float kickY = Time.deltaTime * Random.Range(500f, 1500f);
        temp.GetComponent<Rigidbody2D>().AddForce(new Vector2(kickX, kickY));
        temp.transform.SetParent(bigCoinPanel.transform);
        // Random mirror (-1 or 1 on x) and alpha from 0.20 to 0.99, as in Rain.
        temp.GetComponent<RectTransform>().localScale = new Vector3(Random.Range(0, 2) * 2 - 1, 1, 1);
        temp.transform.position = originalBigCoin.transform.position;
        temp.GetComponent<Image>().color = new Color(1, 1, 1, Random.Range(20, 100) / 100f);
    }

    #endregion

}
