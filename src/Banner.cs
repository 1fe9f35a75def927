/*
 * Displays the win banner for a hand. Start maps each hand ranking to the sprite assigned in the
 * inspector. ShowWinning swaps in that sprite, writes GameManager's last win amount into the child
 * text, and plays the info text fade, the banner animation and its sound. A ranking with no entry
 * in the map shows nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Banner : MonoBehaviour 
{
    public Animation InfoText;
    public Sprite JacksOrBetter;
    public Sprite KingsOrBetter;
    public Sprite TwoPair;
    public Sprite ThreeOfAKind;
    public Sprite Straight;
    public Sprite Flush;
    public Sprite FullHouse;
    public Sprite FourOfAKind;
    public Sprite StraightFlush;
    public Sprite WildRoyalFlush;
    public Sprite FourDeuces;
    public Sprite RoyalFlush;
    public Sprite FiveOfAKind;

    private Image _image;
    private Text _winningsText;
    /// <summary>
    /// Filled in Start with one sprite per ranking; if ShowWinning is called before Start, it finds
    /// no entry and does nothing.
    /// </summary>
    private Dictionary<HandRanking, Sprite> rankingSprites = new Dictionary<HandRanking, Sprite>();

	// Use this for initialization
	void Start ()
    {
        _image = GetComponent<Image>();
        _winningsText = GetComponentInChildren<Text>();

        rankingSprites.Add (HandRanking.JacksOrBetter, JacksOrBetter);
		rankingSprites.Add (HandRanking.KingsOrBetter, KingsOrBetter);
		rankingSprites.Add (HandRanking.TwoPair, TwoPair);
		rankingSprites.Add (HandRanking.ThreeOfAKind, ThreeOfAKind);
		rankingSprites.Add (HandRanking.Straight, Straight);
		rankingSprites.Add (HandRanking.Flush, Flush);
		rankingSprites.Add (HandRanking.FullHouse, FullHouse);
		rankingSprites.Add (HandRanking.FourOfAKind, FourOfAKind);
		rankingSprites.Add (HandRanking.StraightFlush, StraightFlush);
		rankingSprites.Add (HandRanking.WildRoyalFlush, WildRoyalFlush);
		rankingSprites.Add (HandRanking.FourDeuces, FourDeuces);
		rankingSprites.Add (HandRanking.RoyalFlush, RoyalFlush);
		rankingSprites.Add (HandRanking.FiveOfAKind, FiveOfAKind);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ShowWinning (HandRanking handRanking)
    {
        Sprite sprite = null;
        // TryGetValue turns an unmapped ranking into a silent no-op instead of an exception.
        if (rankingSprites.TryGetValue (handRanking, out sprite))
        {
            // The amount comes from GameManager.LastWinAmount, not from the ranking, so that value
            // must be set before this call.
            _winningsText.text = "YOU WON $ " + GameManager.Instance.LastWinAmount;
            _image.sprite = sprite;
            InfoText.Play("LabelAnimationFadeOutIn");
            GetComponent<Animation>().Play();
            GetComponent<AudioSource>().Play();
        }
    }
}
