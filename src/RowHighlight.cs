/*
 * Defines a component whose empty Awake gives it no runtime behaviour.
 */
using UnityEngine;

using UnityEngine.UI;



public class RowHighlight : MonoBehaviour
{

    #region Variables

    #endregion

    #region Default methods

    private void Awake () {
		
	}

    #endregion

    #region Custom methods

    #endregion

}
