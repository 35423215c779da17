/*
 * Builds the league table. refresh copies the player's counts of seven unit types into their team,
 * recomputes its points and saves. It then sorts teams high to low, records the player's new row
 * in userIndex, assigns ranks 1 to N, and fills one UI row per team. SceneController reads
 * userIndex to decide between a level-up and game over.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.Events;



public class Table : MvcBehaviour
{

    #region Variables

    /// <summary>
    /// Needs at least as many rows as there are teams. Each row needs children named Rank, Flag,
    /// Squad, Tank, SAM, Jet, Helicopter, Submarine, Carrier and Points.
    /// </summary>
    [SerializeField] private GameObject[] rowPanels;
    #endregion

    #region Default methods

    private void Start() {
        refresh();
    }

    #endregion

    #region Custom methods

    public void refresh() {
        // Looked up first, because the previous sort may have moved the player's team.
        findUserIndex();
        // Only these fixed unit slots feed the table: army 0, 7 and 10, airforce 3 and 4, navy 6
        // and 7.
        DataManager.instance.data.teams[DataManager.instance.data.userIndex].armySquad = DataManager.instance.data.armyUnits[0].own;
        DataManager.instance.data.teams[DataManager.instance.data.userIndex].armyTank = DataManager.instance.data.armyUnits[7].own;
        DataManager.instance.data.teams[DataManager.instance.data.userIndex].armyMissile = DataManager.instance.data.armyUnits[10].own;
        DataManager.instance.data.teams[DataManager.instance.data.userIndex].airforceJet = DataManager.instance.data.airforceUnits[3].own;
        DataManager.instance.data.teams[DataManager.instance.data.userIndex].airforceCopter = DataManager.instance.data.airforceUnits[4].own;
        DataManager.instance.data.teams[DataManager.instance.data.userIndex].navySubmarine = DataManager.instance.data.navyUnits[6].own;
        DataManager.instance.data.teams[DataManager.instance.data.userIndex].navyCarrier = DataManager.instance.data.navyUnits[7].own;
        DataManager.instance.data.teams[DataManager.instance.data.userIndex].calculatePoints();
        DataManager.instance.Save();

        // Sort uses the teams' own comparison. Reversing gives descending order, so row 0 is first
        // place.
        DataManager.instance.data.teams.Sort();
        DataManager.instance.data.teams.Reverse();
        // Looked up again because sorting moved the player's team.
        findUserIndex();
        for (int i = 0; i < DataManager.instance.data.teams.Count; i++) {
            DataManager.instance.data.teams[i].rank = i + 1;
            rowPanels[i].transform.Find("Rank").Find("Text").gameObject.GetComponent<Text>().text = DataManager.instance.data.teams[i].rank.ToString();
            // The player's flag comes from the user flag sheet, the others from the enemy sheet.
            if (i == DataManager.instance.data.userIndex) {
                rowPanels[i].transform.Find("Flag").Find("Image").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.USER_FLAGS, DataManager.instance.data.teams[i].emblem);
            } else {
                rowPanels[i].transform.Find("Flag").Find("Image").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.ENEMY_FLAGS, DataManager.instance.data.teams[i].emblem);
            }
            rowPanels[i].transform.Find("Squad").Find("Text").gameObject.GetComponent<Text>().text = DataManager.instance.data.teams[i].armySquad.ToString();
            rowPanels[i].transform.Find("Tank").Find("Text").gameObject.GetComponent<Text>().text = DataManager.instance.data.teams[i].armyTank.ToString();
            rowPanels[i].transform.Find("SAM").Find("Text").gameObject.GetComponent<Text>().text = DataManager.instance.data.teams[i].armyMissile.ToString();
            rowPanels[i].transform.Find("Jet").Find("Text").gameObject.GetComponent<Text>().text = DataManager.instance.data.teams[i].airforceJet.ToString();
            rowPanels[i].transform.Find("Helicopter").Find("Text").gameObject.GetComponent<Text>().text = DataManager.instance.data.teams[i].airforceCopter.ToString();
            rowPanels[i].transform.Find("Submarine").Find("Text").gameObject.GetComponent<Text>().text = DataManager.instance.data.teams[i].navySubmarine.ToString();
            rowPanels[i].transform.Find("Carrier").Find("Text").gameObject.GetComponent<Text>().text = DataManager.instance.data.teams[i].navyCarrier.ToString();
            rowPanels[i].transform.Find("Points").Find("Text").gameObject.GetComponent<Text>().text = DataManager.instance.data.teams[i].points.ToString();
        }
    }

    private void findUserIndex() {
        for (int i = 0; i < DataManager.instance.data.teams.Count; i++) {
            // Matches on emblem, taking the first match. If no team matches, userIndex keeps its
            // old value.
            if (DataManager.instance.data.teams[i].emblem == DataManager.instance.data.emblem) {
                DataManager.instance.data.userIndex = i;
                break;
            }
        }
    }

    #endregion

}
