/*
 * Keeps the player's current level choice and level unlock state in static flags that any script
 * can read without a reference to this component. Each choose method, meant to be wired to a menu
 * button, sets its own flag and clears all the others, so after any call exactly one of the eleven
 * selection flags is true. rightZombieGenerator reads these flags in its Start to size its wave,
 * so a choice must be made before that component starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerLevelChooseIndicator : MonoBehaviour
{
    /// <summary>
    /// Selection flags; all start false, and only the choose methods and AllLevelChooseSetDefault
    /// change them here.
    /// </summary>
    public static bool Level1;
    public static bool Level2;
    public static bool Level3;
    public static bool Level4;
    public static bool Level5;
    public static bool Level6;
    public static bool Level7;
    public static bool Level8;
    public static bool Level9;
    public static bool Level10;
    /// <summary>
    /// Chosen instead of a numbered level; rightZombieGenerator gives it a zombie limit of
    /// 999999999.
    /// </summary>
    public static bool InfinityLevel;

    /// <summary>
    /// Empty; no setup is needed because all state is static.
    /// </summary>
    private void Start()
    {
        
    }
    /// <summary>
    /// Clears every selection flag, leaving no level chosen; a generator that starts in this state
    /// finds no flag set and keeps its zombie limit at zero.
    /// </summary>
    public void AllLevelChooseSetDefault()
    {
        Level1 = false;
        Level2 = false;
        Level3 = false;
        Level4 = false;
        Level5 = false;
        Level6 = false;
        Level7 = false;
        Level8 = false;
        Level9 = false;
        Level10 = false;
        InfinityLevel = false;
    }
    /// <summary>
    /// Each chooseLevelN sets its own flag first and then clears the other ten, which keeps the
    /// flags mutually exclusive; adding a level means adding a flag here and clearing it in every
    /// other choose method.
    /// </summary>
    public void chooseLevel1()
    {
        Level1 = true;
        Level2 = false;
        Level3 = false;
        Level4 = false;
        Level5 = false;
        Level6 = false;
        Level7 = false;
        Level8 = false;
        Level9 = false;
        Level10 = false;
        InfinityLevel = false;
    }
    public void chooseLevel2()
    {
        Level2 = true;
        Level1 = false;
        Level3 = false;
        Level4 = false;
        Level5 = false;
        Level6 = false;
        Level7 = false;
        Level8 = false;
        Level9 = false;
        Level10 = false;
        InfinityLevel = false;
    }
    public void chooseLevel3()
    {
        Level3 = true;
        Level1 = false;
        Level2 = false;
        Level4 = false;
        Level5 = false;
        Level6 = false;
        Level7 = false;
        Level8 = false;
        Level9 = false;
        Level10 = false;
        InfinityLevel = false;
    }
    public void chooseLevel4()
    {
        Level4 = true;
        Level1 = false;
        Level2 = false;
        Level3 = false;
        Level5 = false;
        Level6 = false;
        Level7 = false;
        Level8 = false;
        Level9 = false;
        Level10 = false;
        InfinityLevel = false;
    }
    public void chooseLevel5()
    {
        Level5 = true;
        Level1 = false;
        Level2 = false;
        Level3 = false;
        Level4 = false;
        Level6 = false;
        Level7 = false;
        Level8 = false;
        Level9 = false;
        Level10 = false;
        InfinityLevel = false;
    }
    public void chooseLevel6()
    {
        Level6 = true;
        Level1 = false;
        Level2 = false;
        Level3 = false;
        Level4 = false;
        Level5 = false;
        Level7 = false;
        Level8 = false;
        Level9 = false;
        Level10 = false;
        InfinityLevel = false;
    }
    public void chooseLevel7()
    {
        Level7 = true;
        Level1 = false;
        Level2 = false;
        Level3 = false;
        Level4 = false;
        Level5 = false;
        Level6 = false;
        Level8 = false;
        Level9 = false;
        Level10 = false;
        InfinityLevel = false;
    }
    public void chooseLevel8()
    {
        Level8 = true;
        Level1 = false;
        Level2 = false;
        Level3 = false;
        Level4 = false;
        Level5 = false;
        Level6 = false;
        Level7 = false;
        Level9 = false;
        Level10 = false;
        InfinityLevel = false;
    }
    public void chooseLevel9()
    {
        Level9 = true;
        Level1 = false;
        Level2 = false;
        Level3 = false;
        Level4 = false;
        Level5 = false;
        Level6 = false;
        Level7 = false;
        Level8 = false;
        Level10 = false;
        InfinityLevel = false;
    }
    public void chooseLevel10()
    {
        Level10 = true;
        Level1 = false;
        Level2 = false;
        Level3 = false;
        Level4 = false;
        Level5 = false;
        Level6 = false;
        Level7 = false;
        Level8 = false;
        Level9 = false;
        InfinityLevel = false;
    }
    /// <summary>
    /// Same pattern as the numbered levels, clearing all ten numbered flags.
    /// </summary>
    public void chooseInfinityLevel()
    {
        InfinityLevel = true;
        Level1 = false;
        Level2 = false;
        Level3 = false;
        Level4 = false;
        Level5 = false;
        Level6 = false;
        Level7 = false;
        Level8 = false;
        Level9 = false;
        Level10 = false;
    }
    /// <summary>
    /// Unlock flags: only level 1 starts open. They live in memory for the running process; nothing
    /// in this class writes them to PlayerPrefs.
    /// </summary>
    public static bool PassedLevel1 = true;
    public static bool PassedLevel2 = false;
    public static bool PassedLevel3 = false;
    public static bool PassedLevel4 = false;
    public static bool PassedLevel5 = false;
    public static bool PassedLevel6 = false;
    public static bool PassedLevel7 = false;
    public static bool PassedLevel8 = false;
    public static bool PassedLevel9 = false;
    public static bool PassedLevel10 = false;
}
