/*
 * Draws the current bet as stacks of chip images. Awake records the tracker's start position,
 * builds a name-to-sprite map from the inspector list, and creates 18 hidden chip images in
 * columns of six. UpdateBetImages hides them all, then enables one image per chip in the order the
 * hashtable yields denominations, picking each sprite by the denomination's text. It also moves
 * the tracker onto the last chip shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class BetImagesManager : MonoBehaviour 
{
    public Transform tracker;
    public GameObject smallChipPrefab;
    /// <summary>
    /// Fixed pool of 18 images; UpdateBetImages indexes into it in sequence, so the total chips
    /// drawn across all denominations must not exceed 18.
    /// </summary>
    Image[] chipImages = new Image[18];

    public int StepMoveX = 35;
    public int StepMoveY = 5;

    Vector3 initialTrackerPosition;


    [System.Serializable]
    public struct NamedImage
    {
        public string name;
        public Sprite image;
    }

    /// <summary>
    /// Each name must be a denomination written as text, such as "100" or "5", because sprites are
    /// looked up by the hashtable key's ToString().
    /// </summary>
    public NamedImage[] chipSprites;

    Dictionary<string, Sprite> spriteMap = new Dictionary<string, Sprite>();

    void Awake ()
    {
        initialTrackerPosition = tracker.position;
        foreach (var namedImage in chipSprites)
        {
            spriteMap[namedImage.name] = namedImage.image;
        }

        InitializeChipObjects();
    }

    void InitializeChipObjects ()
    {
        Vector3 initialPosition = new Vector3(tracker.position.x, tracker.position.y);
        for (int index = 0; index < chipImages.Length; index++)
        {
            var chip = Instantiate(smallChipPrefab, initialPosition, Quaternion.identity);
            chip.gameObject.name = index.ToString();
            chip.transform.SetParent(gameObject.transform);
            chipImages[index] = chip.GetComponent<Image>();

            // After every sixth chip, a new column starts at the tracker's y, moved StepMoveX
            // right per column. With the defaults, index 5 sets the next column at x + 35 and
            // index 11 sets it at x + 70. Otherwise each chip sits StepMoveY above the one before.
            if ((index + 1)%6 == 0)
            {
                initialPosition = new Vector3(tracker.position.x + StepMoveX * (index + 1) / 6, tracker.position.y);
            }
            else
            {
                initialPosition += new Vector3(0, StepMoveY);
            }
        }

        foreach (var item in chipImages)
        {
            item.enabled = false;
        }
    }

    // Use this for initialization
    void Start ()
    {
	}

    public void ResetTracker ()
    {
        tracker.position = initialTrackerPosition;
    }

    public void UpdateBetImages (Hashtable chips)
    {
        foreach (var item in chipImages)
        {
            item.enabled = false;
        }

        int imageIndex = 0;
        foreach (DictionaryEntry denomination in chips)
        {
            // One denomination never shows more than 12 chips, even when its count is higher.
            var chipsLeft = Mathf.Min(((Counter)denomination.Value).Count, 12);
            var denominationKeyString = denomination.Key.ToString();

            while (chipsLeft > 0)
            {
                var item = chipImages[imageIndex];
                item.enabled = true;
                item.sprite = spriteMap[denominationKeyString];
                tracker.position = item.gameObject.transform.position;
                chipsLeft--;
                imageIndex++;
            }
        }
    }
	
	// Update is called once per frame
	void Update () 
    {
	}
}
