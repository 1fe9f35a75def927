/*
 * Runs the double-or-nothing gamble round. Start shuffles the deck, loads the winnings at stake
 * from GameManager, and launches FSM, which keeps starting the coroutine named after the current
 * state. Idle waits until SetGameOption stores a guess. Then the next card is revealed and scored,
 * and the winnings either double or drop to zero followed by a collect. One XP is counted, and a
 * fresh card slides in before the guess is cleared for the next round. Collect adds the winnings
 * to the player's cash and calls the menu's StartGame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

//This class is a Finite State Machine
public class GambleManager : MonoBehaviour 
{
    public enum GameOption
    {
        None,
        Low,
        High,
        Black,
        Red,
    }

	private enum State
    {
        Idle,
        Animate,
    }

    public GambleCard currentCard;
    /// <summary>
    /// The card sent to the back last round; it leaves with Exit when the next card is created.
    /// </summary>
    public GambleCard previousCard;

    public CardToolbox cardToolbox;
    public GameObject cardPrefab;

    private State state = State.Idle;
    private GameOption gameOption = GameOption.None;

	public Text cashLabel;

    /// <summary>
    /// Winnings at stake: loaded in Start, doubled on each win and zeroed on a loss; only Collect
    /// adds them to the player's cash.
    /// </summary>
    private int CurrentWinning = 0;

    public GambleBanner gambleBanner;

	// Use this for initialization
	void Start () 
    {
        currentCard = GetComponentInChildren<GambleCard>();
		cardToolbox = GetComponent<CardToolbox> ();
        gambleBanner = FindObjectOfType(typeof (GambleBanner)) as GambleBanner;

        cardToolbox.Shuffle();
        StartCoroutine("FSM");

        CurrentWinning = GameManager.Instance.GambleLastWinning();
        SetCashAmount();
	}

    private void SetCashAmount ()
    {
        cashLabel.text = "$ " + CurrentWinning;
    }
	
	// Update is called once per frame
	void Update () 
    {
	}

    public void Collect()
    {
        // After a loss CurrentWinning is 0, so cash is unchanged before the menu restarts the
        // game.
        GameManager.Instance.CurrentCashAmount += CurrentWinning;

        MenuSingleton menu = (MenuSingleton)(FindObjectOfType(typeof(MenuSingleton)));
        menu.StartGame();
    }

	public void ShowCurrentCard ()
	{
		currentCard.Parameters = cardToolbox.GetNextCardValues();
		currentCard.Show();
	}

	public void CreateNewCard()
    {
        // Null in the first round; after that, the card from two rounds back exits while the
        // current card moves behind the new one.
        if (previousCard != null)
        {
            previousCard.Exit();
        }

        currentCard.MoveToBack();

        previousCard = currentCard;

        // The new card is parented here at the local origin, and currentCard is read from its
        // children, so the prefab must contain a GambleCard.
        var newCard = Instantiate(cardPrefab);
        newCard.transform.parent = gameObject.transform;
        newCard.transform.localPosition = Vector3.zero;

        currentCard = newCard.GetComponentInChildren<GambleCard>();

    }


    // This is where we differiate each state in terms of its logic and update.
    // The method FSM() is the core of our FSM implementation.  Like the
    // State enum above, if you get an error that your state method does not exist
    // it has to do with your state method not existing or being declared
    // improperly.
    IEnumerator FSM(){
        while(true){
            // The coroutine is started by the state's name, so every State member needs a
            // coroutine method with exactly that name.
            yield return StartCoroutine(state.ToString());
        }
    }

    IEnumerator Idle()
    {
        Debug.Log("Enter Idle...");
        yield return 0;
        yield return StartCoroutine(WaitToEnterAnimateState());
    }

    IEnumerator Animate()
    {
        Debug.Log("Animating");
        yield return 0;
    }

    public void SetGameOption(string gameOption)
    {
        // The first guess holds until the round resets gameOption to None, so clicks during a
        // reveal are ignored. Parsing ignores case: "red" and "Red" both give Red, and unknown
        // text throws.
        if (this.gameOption != GameOption.None)
            return;
        this.gameOption = (GameOption)System.Enum.Parse(typeof(GameOption), gameOption, true);
    }

    public bool Score (CardParameters cardParameters, GameOption gameOption)
    {
        // Jokers and wild cards win under every option.
        if (cardParameters.IsJoker() || cardParameters.IsWild())
        {
            return true;
        }

        switch (gameOption)
        {
            case GameOption.Low:
                // A Seven wins under both Low and High.
                return cardParameters.value <= Value.Seven;
            case GameOption.High:
                return cardParameters.value >= Value.Seven;
            // Clubs and spades count as black and any other suit counts as red, so Red always
            // gives the opposite of Black.
            case GameOption.Black:
                if (cardParameters.suit == Suit.Clubs || cardParameters.suit == Suit.Spades)
                {
                    return true;
                }
                return false;
            case GameOption.Red:
                if (cardParameters.suit == Suit.Clubs || cardParameters.suit == Suit.Spades)
                {
                    return false;
                }
                return true;
            default:
                return false;
        }
    }

    private IEnumerator WaitToEnterAnimateState()
    {
        Debug.Log("Waiting for state change from " + state.ToString() + " ...");
        while (true)
        {
            if (gameOption != GameOption.None)
            {
                ShowCurrentCard();
                // The card is scored half a second after the reveal starts, using the parameters
                // ShowCurrentCard just assigned.
                yield return new WaitForSeconds(0.5f);
                
                bool isWin = Score(currentCard.Parameters, gameOption);
                if (isWin)
                {
                    DoubleWinnings();
                }
                else
                {
                    // On a loss the label drops to $ 0; two seconds later Collect adds nothing and
                    // calls the menu's StartGame.
                    CurrentWinning = 0;
                    SetCashAmount();
                    gambleBanner.ShowLose();
                    yield return new WaitForSeconds(2f);
                    Collect();
                }
                GameManager.Instance.TotalXP++;


                Debug.Log("Is win " + isWin + " CardParams -> " + currentCard.Parameters.ToString());

                yield return new WaitForSeconds(1);

                Debug.Log("Waiting to show card");

                CreateNewCard();

                yield return new WaitForSeconds(0.5f);

                Debug.Log("Waiting to Create a new card");

                // The guess is cleared last so that SetGameOption can accept the next one; break
                // ends this wait, and FSM then starts Idle again.
                state = State.Idle;
                gameOption = GameOption.None;
                break;
            }
            yield return 0;
        }
    }

    /// <summary>
    /// Also called by AdDoubleButton when a rewarded video completes; each call doubles the stake,
    /// so 20 becomes 40, and shows the win banner.
    /// </summary>
    public void DoubleWinnings()
    {
        CurrentWinning *= 2;
        SetCashAmount();
        gambleBanner.ShowWin();
    }
}
