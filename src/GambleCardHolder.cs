/*
 * Relays animation events from the holder to the GambleCard child found in Awake: sprite swaps,
 * flip and slide sounds, and release. The card's ReleaseCard destroys the card's own GameObject,
 * so after release this holder's later relays have no card to reach.
 */
using UnityEngine;

public class GambleCardHolder : MonoBehaviour {
    private GambleCard _gambleCard;

    void Awake ()
    {
        _gambleCard = GetComponentInChildren<GambleCard>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    //Amimation Events:

    private void ShowCardSprite ()
    {
        _gambleCard.ShowCardSprite();
    }

    private void ShowBackSprite ()
    {
        _gambleCard.ShowBackSprite();
    }

    private void PlayFlipSound ()
    {
        _gambleCard.PlayFlipSound();
    }

    private void ReleaseCard ()
    {
        _gambleCard.ReleaseCard();
    }

    private void PlaySlideSound ()
    {
        _gambleCard.playSlideSound();
    }
}
