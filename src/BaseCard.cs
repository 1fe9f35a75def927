/*
 * Drives one card's look and sounds. Start caches the SpriteRenderer and keeps its current sprite
 * as the back. It also finds the scene's Theme and adds three AudioSources, one each for flip,
 * click and slide. Setting Parameters builds a sprite key from value and suit and stores the
 * Theme's matching sprite as the face, which appears only after ShowCardSprite; ShowBackSprite
 * restores the back. Parameters should be set only after Start, since the setter reads Theme.
 */
using UnityEngine;

public class BaseCard : MonoBehaviour {

	public AudioClip cardFlip;
	private AudioSource _cardFlipSource;
	public AudioClip cardSlide;
	private AudioSource _cardSlideSource;
	public AudioClip cardClick;
	private AudioSource _cardClickSource;
	
	protected Theme Theme;
	private CardParameters _parameters;
	protected Sprite cardSprite;
	protected Sprite backSprite;
	
	public virtual CardParameters Parameters {
		get => _parameters;
		set {
			_parameters = value;
			Debug.Log(GetSpriteTextureName());
			// Throws if Theme is still null or the key is absent from CardSpritesDictionary; the
			// renderer itself is not changed here.
			AssignSprite(Theme.CardSpritesDictionary[GetSpriteTextureName()]);
		}
	}
	public SpriteRenderer renderer;
	public Animator animator;
    // Start is called before the first frame update
    protected void Start()
    {
	    renderer = GetComponent<SpriteRenderer>();
	    // The sprite set on the renderer before Start becomes the back face.
	    backSprite = renderer.sprite;
	    animator = GetComponentInParent<Animator>();
	    
	    Theme = FindObjectOfType<Theme>();

	    _cardFlipSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
	    _cardFlipSource.clip = cardFlip;

	    _cardClickSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
	    _cardClickSource.clip = cardClick;

	    _cardSlideSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
	    _cardSlideSource.clip = cardSlide;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ShowCardSprite()
    {
	    renderer.sprite = cardSprite;
    }

    public void PlayCardClickSound()
    {
	    _cardClickSource.Play();
    }

    public void PlayFlipSound()
    {
	    _cardFlipSource.Play();
    }
    
    public void playSlideSound()
    {
	    _cardSlideSource.Play();
    }

    public void ShowBackSprite()
    {
	    renderer.sprite = backSprite;
    }

    public void AssignSprite(Sprite sprite)
    {
	    cardSprite = sprite;
    }

    public void AssignBackSprite(Sprite sprite)
    {
	    backSprite = sprite;
    }

    public string GetSpriteTextureName()
    {
	    // The key is this prefix, a value code and a suit letter, so Ten of Hearts gives
	    // AVP_CB_10s. A Joker gets JKR and no suit letter, and a value with no case adds nothing.
	    string path = "AVP_CB_";
	    
	    if (Parameters.IsJoker())
		    return path + "JKR";

	    switch (Parameters.value)
	    {
		    case Value.Ace: path += "A";
			    break;
		    case Value.Two: path += "2";
			    break;
		    case Value.Three: path += "3";
			    break;
		    case Value.Four: path += "4";
			    break;
		    case Value.Five: path += "5";
			    break;
		    case Value.Six: path += "6";
			    break;
		    case Value.Seven: path += "7";
			    break;
		    case Value.Eight: path += "8";
			    break;
		    case Value.Nine: path += "9";
			    break;
		    case Value.Ten: path += "10";
			    break;
		    case Value.Jack: path += "J";
			    break;
		    case Value.Queen: path += "Q";
			    break;
		    case Value.King: path += "K";
			    break;
	    }

	    switch (Parameters.suit)
	    {
		    case Suit.Spades: path += "l";
			    break;
		    case Suit.Diamonds: path += "b";
			    break;
		    case Suit.Clubs: path += "d";
			    break;
		    case Suit.Hearts: path += "s";
			    break;
	    }

	    return path;
    }
}
