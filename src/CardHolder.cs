/*
 * Passes flip and slide sounds and face or back sprite swaps from this object to the CardScript
 * found among its children in Awake, so that child must exist before any call.
 */
using UnityEngine;

public class CardHolder : MonoBehaviour 
{
    public CardScript CardScript;

    void Awake()
    {
        CardScript = (CardScript)GetComponentInChildren(typeof(CardScript));
    }

    public void PlayFlipSound ()
    {
        CardScript.PlayFlipSound();
    }

    public void ShowCardSprite ()
    {
        CardScript.ShowCardSprite();
    }

    public void ShowBackSprite ()
    {
        CardScript.ShowBackSprite();
    }

    public void PlaySlideSound ()
    {
        CardScript.playSlideSound();
    }
}
