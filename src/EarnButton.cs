/*
 * Shows a slide-in button that offers a rewarded Chartboost video at the turn-complete location,
 * and credits coins when that video finishes. Show animates the button in only once a video is
 * cached. ShowEarnCoinsAd hides the button and plays the video. The completion callback is
 * subscribed only while the component is enabled, and it calls GameScript.RewardAdCoins.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;

public class EarnButton : MonoBehaviour
{
    private Animation _animation;
    private bool _isVisible;
    private Button _button;
    public GameScript GameScript;
	// Use this for initialization
	void Start ()
	{
	    _animation = GetComponent<Animation>();
	    _button = GetComponentInChildren<Button>();
    }

	// Update is called once per frame
	void Update () {
		
	}

    public void Show()
    {
        // If no video is cached yet, a load is requested and the button stays hidden; a later Show
        // call is needed to display it.
        if (!Chartboost.hasRewardedVideo(CBLocation.TurnComplete))
        {
             Chartboost.cacheRewardedVideo(CBLocation.TurnComplete);
             return;
        }
        // _isVisible stops repeated Show or Hide calls from replaying the enter or exit animation.
        if (_isVisible) return;
        _isVisible = true;
       _button.interactable = true;
       _animation.Play("ExtraButtonEnter");
    }

    public void ShowEarnCoinsAd()
    {
        Hide();
        Chartboost.showRewardedVideo(CBLocation.TurnComplete);

    }

    public void Hide()
    {
        if (!_isVisible) return;
        _isVisible = false;
        _button.interactable = false;
        _animation.Play("ExtraButtonExit");
    }

    void OnEnable()
    {
        //Listen for video event
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;

    }
    void OnDisable()
    {
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
    }

    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        //Grant reward if Rewarded Video is at Turn Complete
        if (CBLocation.TurnComplete == location)
        {
           GameScript.RewardAdCoins();
        }
    }
}
