/*
 * Slides a button in or out with the ExtraButtonEnter and ExtraButtonExit animations, and makes
 * the child button interactable only while it is shown. The isVisible flag turns a repeated Show
 * or Hide into a no-op, so neither animation replays back to back.
 */
using UnityEngine;
using UnityEngine.UI;

public class GambleButtonScript : MonoBehaviour {

    private bool isVisible = false;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Show ()
    {
        if (isVisible) return;

        isVisible = true;
        GetComponentInChildren<Button>().interactable = true;
        GetComponent<Animation>().Play("ExtraButtonEnter");
    }

    public void Hide ()
    {
        if (!isVisible) return;

        isVisible = false;
        GetComponentInChildren<Button>().interactable = false;
        GetComponent<Animation>().Play("ExtraButtonExit");
    }
}
