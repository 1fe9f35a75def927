using UnityEngine;

public class AdjustBetSettingsButton : MonoBehaviour {

    public GameScript gameScript;
    public MenuDialog adjustBetMenu;
    public LabelEditor labelEditor;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void ShowAdjustBetMenu ()
    {
        // Outside the betting step the menu stays closed and the hand info label animates instead.
        if (gameScript.CanSetBets())
        {
            adjustBetMenu.Show();
        }
        else
        {
            labelEditor.AnimateHandInfo();
        }
    }
}
