/*
 * Animates a chip flying from its button to the bet area, only while bets can be set.
 * AnimateToBets plays the click sound and clones this whole GameObject. It removes the clone's
 * button, this script and its audio source, then parents the clone beside the original. Two
 * coroutines run on the original: one eases the clone's scale toward 0.3, and the other eases its
 * position toward ToPosition and destroys the clone on arrival.
 */
using UnityEngine;
using System.Collections;

public class ChipAnimator : MonoBehaviour 
{
    public Transform ToPosition;
    public float MoveSpeed = 2f;

    private GameScript gameScript;
    private AudioSource _audioSource;
	// Use this for initialization
	void Start () 
    {
        gameScript = FindObjectOfType(typeof(GameScript)) as GameScript;
        _audioSource = GetComponent<AudioSource>();

	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    public void AnimateToBets ()
    {
        if (gameScript.CanSetBets())
        {
            _audioSource.Play();
            AddToBets();
        }
    }

    void AddToBets ()
    {
        Vector3 initialPosition = new Vector3(transform.position.x, transform.position.y);
        var flyingChip = Instantiate(gameObject, initialPosition, Quaternion.identity);
        Destroy(flyingChip.GetComponent<UnityEngine.UI.Button>());
        Destroy(flyingChip.GetComponent<ChipAnimator>());
        Destroy(flyingChip.GetComponent<AudioSource>());
        flyingChip.transform.SetParent(gameObject.transform.parent);
        StartCoroutine(ScaleObject(flyingChip.transform, 0.3f, MoveSpeed));
        StartCoroutine(MoveObject(flyingChip.transform, ToPosition.position, MoveSpeed));
    }

    IEnumerator MoveObject (Transform thisTransform, Vector3 endPos, float smoothing)
    {
        // Each frame Lerp covers the fraction smoothing * deltaTime of the remaining gap, so the
        // chip slows as it nears and only the 0.05 threshold ends the loop. At speed 2 and 60 fps,
        // that is about 3% of the gap per frame.
        while (Vector3.Distance(thisTransform.position, endPos) > 0.05f)
        {
            thisTransform.position = Vector3.Lerp(thisTransform.position, endPos, smoothing*Time.deltaTime);
            yield return 0;
        }
        Destroy(thisTransform.gameObject);
    }
    
    IEnumerator ScaleObject (Transform thisTransform, float scale, float speed)
    {
        var scaleVector = new Vector3(scale, scale, scale);
        // The null check ends the scaling once MoveObject has destroyed the clone, whichever
        // coroutine finishes first.
        while (thisTransform != null && thisTransform.localScale != scaleVector)
        {
            thisTransform.localScale = Vector3.Lerp(thisTransform.localScale, scaleVector, speed * Time.deltaTime);
            yield return null;
        }
    }

}
