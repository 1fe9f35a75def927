using UnityEngine;

public class MenuDialog : MonoBehaviour 
{
    /// <summary>
    /// Activating the dialog runs OnEnable on its scripts, so AdjustBet refreshes its slider.
    /// </summary>
    public void Show ()
    {
        gameObject.SetActive(true);
    }
}
