/*
 * A draw-poker card that the player can toggle to hold. A click flips the hold flag only while
 * canHoldCard is set. Setting the flag drives the animator's Hold parameter and the hold marker's
 * renderer together. Assigning card parameters also picks the back sprite: in Deuces Wild a deuce
 * gets its own back, and every other card gets the standard back.
 */
using UnityEngine;

public class CardScript : BaseCard 
{
    private bool shouldHold = false;
    public bool canHoldCard = false;

    public GameObject holdMarker;

    public bool ShouldHold 
    {
        get
        {
            return shouldHold;
        }
        set
        {
            shouldHold = value;
            animator.SetBool("Hold", ShouldHold);

            if (shouldHold)
            {
                holdMarker.GetComponent<Renderer>().enabled = true;
            }
            else
            {
                holdMarker.GetComponent<Renderer>().enabled = false;
            }
        }
    }

    public override CardParameters Parameters {
        set {
            base.Parameters = value;
            if (GameManager.Instance.GameMode == GameMode.DeucesWild && value.IsDeuce())
            {
                AssignBackSprite(Theme.CardSpritesDictionary["AVP_CB_deuces"]);
            } else
            {
                AssignBackSprite(Theme.CardSpritesDictionary["card_back"]);
            }
        }
    }

    public void OnMouseUp ()
    {
        if (canHoldCard)
        {
            ShouldHold = !ShouldHold;
            PlayCardClickSound();
        }
    }

    protected new void Start ()
    {
        base.Start();
        // Only the marker is hidden here; ShouldHold is not assigned, so the animator's Hold
        // parameter keeps its default.
        holdMarker.GetComponent<Renderer>().enabled = false;
    }

    public void Show ()
    {
        animator.SetTrigger("Rotate");
    }

    public void Exit ()
    {
        animator.SetTrigger("Exit");
    }

	// Update is called once per frame
	void Update () 
    {
	}
}
