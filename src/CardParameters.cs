/*
 * Holds one card's suit and value. CompareTo compares the other card's value with this one, so
 * List.Sort orders hands high to low and ignores suit, which the evaluators' position checks rely
 * on.
 */
using System;
using UnityEngine;

[Serializable]
public class CardParameters : IComparable<CardParameters>
{
    public Suit suit;
    public Value value;

    public bool IsWild()
    {
	    return false;
    }

    public bool IsJoker()
    {
	    return value == Value.Joker;
    }

    public int CompareTo(CardParameters other)
    {
	    return other.value.CompareTo(value);
    }

    public int ValueInt() => (int) value;
    public int SuiteInt() => (int) suit;

    public override string ToString()
    {
	    return $"{suit} : {value}";
    }

    public bool IsDeuce()
    {
	    return value == Value.Two;
    }
}
