/*
 * Spawns the left side's zombies one at a time from the "leftzombieGrade_A" resource and sets the
 * static LeftClear flag once the level's whole wave has been spawned and the last zombie is gone.
 * Start takes the wave size from the first PerLevelChooseIndicator flag that is set and spawns the
 * first zombie. Update spawns the next zombie only after the previous one has been destroyed.
 */
using UnityEngine;

public class leftZombieGenerator : MonoBehaviour
{
    public GameObject zombieModel1;
    public GameObject[] zombieGenerateFromLeft;
    /// <summary>
    /// Starts at 1 because Start has already spawned the first zombie before Update runs.
    /// </summary>
    int currentNumberOfzombie1 = 1;
    int maxNumOfZombie1;

    public static bool LeftClear = false;

    public GameObject testGameObject1;

    // Start is called before the first frame update
    void Start()
    {
        // When no level flag is set, maxNumOfZombie1 stays 0, so the side turns clear as soon as
        // the first zombie is destroyed.
        if (PerLevelChooseIndicator.Level1)
        {
            maxNumOfZombie1 = 1;
        }
        else if (PerLevelChooseIndicator.Level2)
        {
            maxNumOfZombie1 = 2;
        }
        else if (PerLevelChooseIndicator.Level3)
        {
            maxNumOfZombie1 = 3;
        }
        else if (PerLevelChooseIndicator.Level4)
        {
            maxNumOfZombie1 = 4;
        }
        else if (PerLevelChooseIndicator.Level5)
        {
            maxNumOfZombie1 = 5;
        }
        else if (PerLevelChooseIndicator.Level6)
        {
            maxNumOfZombie1 = 6;
        }
        else if (PerLevelChooseIndicator.Level7)
        {
            maxNumOfZombie1 = 7;
        }
        else if (PerLevelChooseIndicator.Level8)
        {
            maxNumOfZombie1 = 8;
        }
        else if (PerLevelChooseIndicator.Level9)
        {
            maxNumOfZombie1 = 9;
        }
        else if (PerLevelChooseIndicator.Level10)
        {
            maxNumOfZombie1 = 10;
        }
        else if (PerLevelChooseIndicator.InfinityLevel)
        {
            maxNumOfZombie1 = 999999999;
        }
        testGameObject1 = Instantiate(Resources.Load("leftzombieGrade_A") as GameObject);
        LeftClear = false;
    }

    // Update is called once per frame
    void Update()
    {
        // A destroyed Unity object compares equal to null, so this branch is left once the current
        // zombie has been destroyed.
        if (testGameObject1 != null){

        }
        else{
            // Example for level 2, where the maximum is 2: Start spawns zombie 1 and the count is
            // 1. When it dies, 1 < 2, so zombie 2 spawns and the count becomes 2. When that one
            // dies, 2 < 2 fails and LeftClear becomes true.
            if (currentNumberOfzombie1 < maxNumOfZombie1)
            {
                LeftClear = false;
                currentNumberOfzombie1++;
                testGameObject1 = Instantiate(Resources.Load("leftzombieGrade_A") as GameObject);
            }
            else
            {
                LeftClear = true;
            }
        }
    }


}
