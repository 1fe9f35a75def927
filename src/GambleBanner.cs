/*
 * Shows a win or lose image for a gamble round. Both paths make the Image visible, play the same
 * sound, swap in the matching sprite and fire the Animate trigger. Start hides the image until the
 * first result.
 */
using UnityEngine;
using UnityEngine.UI;

public class GambleBanner : MonoBehaviour 
{
    public Sprite winImage;
    public Sprite loseImage;

	// Use this for initialization
	void Start () 
    {
        Disable();
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    public void Enable ()
    {
        GetComponent<Image>().enabled = true;
    }

    public void Disable ()
    {
        GetComponent<Image>().enabled = false;
    }

    public void ShowWin()
    {
        Enable();
        GetComponent<AudioSource>().Play();
        GetComponent<Image>().sprite = winImage;
        GetComponent<Animator>().SetTrigger("Animate");
    }

    public void ShowLose()
    {
        Enable();
        GetComponent<AudioSource>().Play();
        GetComponent<Image>().sprite = loseImage;
        GetComponent<Animator>().SetTrigger("Animate");
    }
}
