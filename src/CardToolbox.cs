/*
 * Keeps a shuffled deck of CardParameters. Awake builds and shuffles it, GetNextCardValues deals
 * from the front and rebuilds and reshuffles once the deck is empty, and ResetDeck starts over
 * with a full deck.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardToolbox : MonoBehaviour
{

    List<CardParameters> cardParametersList = new(56);
    
    void Awake()
    {
	    GenerateDeck();
	    Shuffle();
    }

    void GenerateDeck()
    {
	    foreach (Suit suit in Enum.GetValues(typeof(Suit)))
	    {
		    foreach (Value value in Enum.GetValues(typeof(Value)))
		    {
			    // Skips the Joker and the zero value. A single Joker is added only in Joker mode,
			    // read from GameManager.Instance, which must already be set when Awake runs.
			    if (value == Value.Joker || value == 0) continue;
			    CardParameters card = new CardParameters();
			    card.suit = suit;
			    card.value = value;
			    
			    cardParametersList.Add(card);
		    }
	    }
	    
	    
	    if (GameManager.Instance.GameMode == GameMode.Joker)
	    {
		    CardParameters card = new CardParameters();
		    card.suit = Suit.Clubs;
		    card.value = Value.Joker;
			    
		    cardParametersList.Add(card);
	    }
    }

    public void ResetDeck()
    {
	    // Cleared first because GenerateDeck appends.
	    cardParametersList.Clear();
	    GenerateDeck();
	    Shuffle();
    }

    public CardParameters GetNextCardValues()
    {
	    if (cardParametersList.Count == 0)
	    {
		    GenerateDeck();
		    Shuffle();
	    }

	    CardParameters card = cardParametersList[0];
	    cardParametersList.RemoveAt(0);
	    
	    return card;
    }
    
    public void Shuffle()
    {
	    System.Random rnd = new System.Random();
	    int n = cardParametersList.Count;
	    
	    // A Fisher-Yates shuffle: each position, from the end down, swaps with a random index at
	    // or below it.
	    while (n > 1)
	    {
		    n--;
		    int k = rnd.Next(n + 1);
		    
		    CardParameters value = cardParametersList[k];
		    cardParametersList[k] = cardParametersList[n];
		    cardParametersList[n] = value;
	    }
    }
    
}
