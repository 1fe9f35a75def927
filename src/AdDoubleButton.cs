/*
 * Shows a button that offers a Chartboost rewarded video at the TurnComplete location, and doubles
 * the gamble winnings when that video completes. Show enables and reveals the button only if a
 * video is already cached; otherwise it asks for one to be cached. The cache callback then calls
 * Show again, so the button appears once a video is ready. Pressing the button hides it before the
 * video plays. The Chartboost handlers are attached in OnEnable and removed in OnDisable, so a
 * disabled button ignores callbacks.
 */
using UnityEngine;
using ChartboostSDK;

public class AdDoubleButton : MonoBehaviour 
{
    private Animator _animator;
    private UnityEngine.UI.Button _button;
    public GambleManager GambleManager;

    // Use this for initialization
    void Start()
    {
        _animator = GetComponent<Animator>();
        _button = GetComponent<UnityEngine.UI.Button>();
        Show();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Show ()
    {
        if (!Chartboost.hasRewardedVideo(CBLocation.TurnComplete))
        {
            Chartboost.cacheRewardedVideo(CBLocation.TurnComplete);
        }
        else
        {
            _button.interactable = true;
            _animator.SetTrigger("Show");
        }
    }

    public void ShowDoubleWinnigsAd ()
    {
        Hide();
        Chartboost.showRewardedVideo(CBLocation.TurnComplete);

    }

    public void Hide()
    {
        _button.interactable = false;
        _animator.SetTrigger("Hide");
    }

    void OnEnable()
    {
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        Chartboost.didCacheRewardedVideo += didCacheRewardVideo;
    }

    void OnDisable()
    {
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
        Chartboost.didCacheRewardedVideo -= didCacheRewardVideo;
    }

    private void didCacheRewardVideo(CBLocation location)
    {
        Show();
    }

    private void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        // The completion event fires for every rewarded video, so winnings double only for
        // completions at TurnComplete, and the reward amount is ignored.
        if (CBLocation.TurnComplete == location)
        {
            GambleManager.DoubleWinnings();
        }
        
    }
}
