/*
 * Keeps one row per unit in each of three branches, built on demand from the row template and
 * coloured from the unit lists that DataManager holds. Start draws every unit once, and
 * refreshArmy, refreshAirforce and refreshNavy redraw a single unit after a change. Each redraw
 * reads the unit and its branch's lock index afresh. A row's Buy and Sell buttons are bound to its
 * branch and index when the row is made. They pass the tap to the MachineController of the App,
 * which the App property finds in the scene on each call.
 */
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;



/// <summary>
/// The unit rows of the three panels that the tabs switch: army, air force and navy. Each row shows
/// a unit and buys or sells it through MachineController. A unit at or past its branch's locked
/// index takes the LOCKED_ colours and its buttons do not answer.
/// </summary>
public class MachineView : MvcBehaviour {

    #region Variables

    [SerializeField] private GameObject rowPrefab;
    [SerializeField] private GameObject[] unitPanels;
    /// <summary>
    /// Index 0 is army, 1 air force and 2 navy; row i of a list shows unit i, and the lists only
    /// grow.
    /// </summary>
    private List<GameObject>[] rows = { new List<GameObject>(), new List<GameObject>(), new List<GameObject>() };

    #endregion

    #region Default methods

    private void Start() {
        // Start runs after every Awake, so DataManager.instance is already set when the units are
        // read.
        populate();
    }

    #endregion

    #region Custom methods

    // Draws every row, making the rows that are missing.
    public void populate() {
        for (int branch = 0; branch < 3; branch++) {
            for (int i = 0; i < units(branch).Count; i++) {
                refresh(branch, i);
            }
        }
    }

    public void refreshArmy(int index) {
        refresh(0, index);
    }

    public void refreshAirforce(int index) {
        refresh(1, index);
    }

    public void refreshNavy(int index) {
        refresh(2, index);
    }

    private List<MachineUnit> units(int branch) {
        if (branch == 0) {
            return DataManager.instance.data.armyUnits;
        }
        return branch == 1 ? DataManager.instance.data.airforceUnits : DataManager.instance.data.navyUnits;
    }

    private int lockedIndex(int branch) {
        if (branch == 0) {
            return DataManager.instance.data.lockedArmyIndex;
        }
        return branch == 1 ? DataManager.instance.data.lockedAirforceIndex : DataManager.instance.data.lockedNavyIndex;
    }

    private void refresh(int branch, int index) {
        // Rows are made up to the requested index, so refreshing unit 4 when two rows exist makes
        // rows 2, 3 and 4, each named by its index.
        while (rows[branch].Count <= index) {
            rows[branch].Add(makeRow(branch, rows[branch].Count));
        }
        GameObject row = rows[branch][index];
        MachineUnit unit = units(branch)[index];
        // Example: with a lock index of 3, units 0 to 2 are open and units 3 onward are locked.
        bool locked = index >= lockedIndex(branch);
        row.GetComponent<Image>().color = locked ? StaticData.LOCKED_PANEL_COLOR : StaticData.UNLOCKED_PANEL_COLOR;
        setText(row, "Name", unit.title, locked ? StaticData.LOCKED_NAME_COLOR : StaticData.UNLOCKED_NAME_COLOR);
        setText(row, "Own", unit.own.ToString(), locked ? StaticData.LOCKED_OWN_COLOR : StaticData.UNLOCKED_OWN_COLOR);
        setColor(row, "Capacity", locked ? StaticData.LOCKED_CAPACITY_COLOR : StaticData.UNLOCKED_CAPACITY_COLOR);
        // Example: a capacity of 1500 shows as "+1.5K/s" through MyUtils.toString.
        setText(row, "Capacity/Text", "+" + MyUtils.toString(unit.capacity) + "/s", locked ? StaticData.LOCKED_CAPACITY_TEXT_COLOR : StaticData.UNLOCKED_CAPACITY_TEXT_COLOR);
        setColor(row, "Price", locked ? StaticData.LOCKED_PRICE_COLOR : StaticData.UNLOCKED_PRICE_COLOR);
        setText(row, "Price/Text", MyUtils.toString(unit.price), locked ? StaticData.LOCKED_PRICE_TEXT_COLOR : StaticData.UNLOCKED_PRICE_TEXT_COLOR);
        setColor(row, "Buy", locked ? StaticData.LOCKED_BUY_COLOR : StaticData.UNLOCKED_BUY_COLOR);
        setColor(row, "Sell", locked ? StaticData.LOCKED_SELL_COLOR : StaticData.UNLOCKED_SELL_COLOR);
        // Locked rows get buttons that are not interactable, so the host's tap refuses them
        // instead of calling buy or sell.
        row.transform.Find("Buy").gameObject.GetComponent<Button>().interactable = !locked;
        row.transform.Find("Sell").gameObject.GetComponent<Button>().interactable = !locked;
    }

    private GameObject makeRow(int branch, int index) {
        GameObject row = Instantiate(rowPrefab, Vector3.zero, Quaternion.identity);
        row.name = index.ToString();
        row.transform.SetParent(unitPanels[branch].transform);
        // The listeners capture this call's branch and index, so each row's buttons stay tied to
        // its own unit.
        row.transform.Find("Buy").gameObject.GetComponent<Button>().onClick.AddListener(delegate {
            buy(branch, index);
        });
        row.transform.Find("Sell").gameObject.GetComponent<Button>().onClick.AddListener(delegate {
            sell(branch, index);
        });
        return row;
    }

    private void buy(int branch, int index) {
        if (branch == 0) {
            App.controller.machineController.buyArmyUnit(index);
        } else if (branch == 1) {
            App.controller.machineController.buyAirforceUnit(index);
        } else {
            App.controller.machineController.buyNavyUnit(index);
        }
    }

    private void sell(int branch, int index) {
        if (branch == 0) {
            App.controller.machineController.sellArmyUnit(index);
        } else if (branch == 1) {
            App.controller.machineController.sellAirforceUnit(index);
        } else {
            App.controller.machineController.sellNavyUnit(index);
        }
    }

    /// <summary>
    /// A path such as "Capacity/Text" reaches a child's child; a path that is not there makes Find
    /// give null, and this line throws.
    /// </summary>
    private void setText(GameObject row, string path, string text, Color color) {
        Text label = row.transform.Find(path).gameObject.GetComponent<Text>();
        label.text = text;
        label.color = color;
    }

    private void setColor(GameObject row, string path, Color color) {
        row.transform.Find(path).gameObject.GetComponent<Image>().color = color;
    }

    #endregion

}
