/*
 * Binds a slider to the current bet in five-dollar steps: the slider position times five is the
 * bet, and the slider maximum is the cash amount divided by five. Changes go through
 * BetController.SetBet, and the label always re-reads the bet from GameManager, so a refused bet
 * leaves the old amount shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdjustBet : MonoBehaviour {

    public Slider betSlider;
    public Text betAmountText;
    public BetController betController;

	// Use this for initialization
	void Start () 
    {
        UpdateSliderValues();
		betSlider.onValueChanged.AddListener (OnSliderValueChanged);
        updateBetText();
	}

    void UpdateSliderValues ()
    {
        var gameManager = GameManager.Instance;
        betSlider.minValue = 0;
        betSlider.maxValue = gameManager.CurrentCashAmount / 5;
        betSlider.wholeNumbers = true;
        betSlider.value = gameManager.CurrentBet / 5;
    }

    void OnEnable ()
    {
        UpdateSliderValues();
        updateBetText();
    }

    void updateBetText()
    {
        var gameManager = GameManager.Instance;
        betAmountText.text = "$ " + gameManager.CurrentBet;
    }

	void OnSliderValueChanged (float value) 
    {
        // The cast applies to value before the multiplication; wholeNumbers keeps the value whole,
        // so slider position 7 gives a bet of 35.
        var newBet = (int)value * 5;

        betController.SetBet(newBet);
        updateBetText();
	}

	// Update is called once per frame
	void Update () 
    {
	}
}
