/*
 * Defines a component whose Start and Update are empty, so it does no work each frame.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.Events;



public class Testing : MonoBehaviour
{

    #region Variables

    #endregion

    #region Default methods

    private void Start () {
    }

    private void Update () {
		
	}

    #endregion

    #region Custom methods

    #endregion

}
