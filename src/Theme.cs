using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the card art. Cards look their sprites up by name: "AVP_CB_" names for the faces,
/// "AVP_CB_JKR", "AVP_CB_deuces" and "card_back".
/// </summary>
public class Theme : MonoBehaviour
{
    public Sprite[] cardSprites;

    public Dictionary<string, Sprite> CardSpritesDictionary = new Dictionary<string, Sprite>();

    void Awake ()
    {
        foreach (var sprite in cardSprites)
        {
            CardSpritesDictionary[sprite.name] = sprite;
        }
    }
}
