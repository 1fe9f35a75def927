/*
 * Holds the player's coins, bet and experience in one persistent instance reached through
 * Instance, which the game scripts share. Coin and XP totals are written to PreferencesSingleton
 * on every assignment, so loading them in Init also saves the loaded values back. Level figures
 * are derived from total XP, and GetLevelMax and GetCurrentLevelFromTotalXP are inverse formulas.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance = null;
    public GameMode GameMode = GameMode.DeucesWild;

    public long _currentCashAmount = 0;

    public long CurrentCashAmount {
        get { return _currentCashAmount; }
        set { 
                // The value is saved before the field changes, so any += or -= on this property
                // elsewhere is stored at once.
                PreferencesSingleton.SetCoinsV2(value);
                _currentCashAmount = value;
        }
    }
    public int CurrentBet = 0; 

    private int _totalXP = 0;

    public int TotalXP {
        get { return _totalXP; }
        set {
                PreferencesSingleton.SetXP(value);
                _totalXP = value;
        }
    }

    public int CurrentLevel = 1;    
    
    public int CurrentLevelTotal = 10;
    public int CurrentLevelXP = 0;
    public int BegginingLevelXP = 0;    
    public int LastWinAmount = 0;
    void Awake()
    {
        //Check if instance already exists
        if(Instance == null)
            //if not, set instance to this
            Instance = this;
        //If instance already exists and it's not this:
        else if(Instance != this)
            //Then destroy this
            Destroy(gameObject);

        DontDestroyOnLoad(gameObject);
        Init();
    }

    void Init()
    {
        CurrentCashAmount = PreferencesSingleton.GetCoinsV2();

        TotalXP = PreferencesSingleton.GetXP();      

        int currentLevel = GetCurrentLevelFromTotalXP();
        CurrentLevel = currentLevel;

        int begginingLvlXP = GetLevelMax(currentLevel);
        BegginingLevelXP = begginingLvlXP;

        CurrentLevelTotal = GetLevelMax(currentLevel + 1);

        // This is the XP earned inside the current level. With 80 total XP it gives level 2, a
        // start of 50, a next threshold of 150 and 30 here.
        CurrentLevelXP = TotalXP - begginingLvlXP;
    }

    public int GambleLastWinning()
    {
       CurrentCashAmount -= LastWinAmount;
       return LastWinAmount;
    }
    public bool CanPublishBet()
    {
        if (CurrentCashAmount < CurrentBet)
        {
            return false;
        }
        return true;
    }
    public bool HasSetBet()
    {
     
        return CurrentBet > 0;
    }

    public bool CanAffordBet(int betAmount)
    {
        if (CurrentCashAmount < betAmount)
        {
            return false;
        }
        return true;
    }

    public int GetLevelMax(int level)
    {
        // Returns the XP at which a level begins, 25·level·(level−1): level 1 starts at 0, level 2
        // at 50 and level 3 at 150.
        return level * 25 * level - level * 25;
    }

    public int GetCurrentLevelFromTotalXP()
    {
        // Inverse of GetLevelMax, with the floor taken before integer division by 50. 0 XP gives
        // 50/50 = 1, 149 XP gives floor(149.6)/50 = 2, and 150 XP gives 150/50 = 3.
        return Mathf.FloorToInt(25 + Mathf.Sqrt(625 + 100 * TotalXP)) / 50;
    }
   
}
