using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Shows the sprite for a winning hand ranking, along with GameManager.LastWinAmount.
/// </summary>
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
    /// Filled in Start. Add throws on a duplicate key, so each ranking can be listed only once.
    /// </summary>
    private Dictionary<HandRanking, Sprite> dictionary = new Dictionary<HandRanking, Sprite>();

	// Use this for initialization
	void Start ()
    {
        _image = GetComponent<Image>();
        _winningsText = GetComponentInChildren<Text>();

        dictionary.Add (HandRanking.JacksOrBetter, JacksOrBetter);
		dictionary.Add (HandRanking.KingsOrBetter, KingsOrBetter);
		dictionary.Add (HandRanking.TwoPair, TwoPair);
		dictionary.Add (HandRanking.ThreeOfAKind, ThreeOfAKind);
		dictionary.Add (HandRanking.Straight, Straight);
		dictionary.Add (HandRanking.Flush, Flush);
		dictionary.Add (HandRanking.FullHouse, FullHouse);
		dictionary.Add (HandRanking.FourOfAKind, FourOfAKind);
		dictionary.Add (HandRanking.StraightFlush, StraightFlush);
		dictionary.Add (HandRanking.WildRoyalFlush, WildRoyalFlush);
		dictionary.Add (HandRanking.FourDeuces, FourDeuces);
		dictionary.Add (HandRanking.RoyalFlush, RoyalFlush);
		dictionary.Add (HandRanking.FiveOfAKind, FiveOfAKind);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ShowWinning (HandRanking handRanking)
    {
        Sprite sprite = null;
        // A ranking with no entry shows no banner and plays no sound.
        if (dictionary.TryGetValue (handRanking, out sprite))
        {
            // The amount is read when this is called, so LastWinAmount must already be set by
            // then.
            _winningsText.text = "YOU WON $ " + GameManager.Instance.LastWinAmount;
            _image.sprite = sprite;
            InfoText.Play("LabelAnimationFadeOutIn");
            GetComponent<Animation>().Play();
            GetComponent<AudioSource>().Play();
        }
    }
}
