/*
 * Each frame recomputes a static mission-passed flag from the left and right generators' clear
 * flags. The flag is true only while both sides report clear, and false otherwise, including
 * before the first Update.
 */
using UnityEngine;

public class zombieFinishCount : MonoBehaviour
{

    public static bool misssionPassedCondition = false;
    public bool missionPassedCheck;

    void Start()
    {
      missionPassedCheck = false;
    }

    void Update() 
    {
      if(leftZombieGenerator.LeftClear && rightZombieGenerator.RightClear)
      {
        missionPassedCheck = true;
      }
      else
      {
        missionPassedCheck = false;
      }

      if(missionPassedCheck == false)
      {
        misssionPassedCondition = false; 
      }
      else
      {
        misssionPassedCondition = true;
      }



    }

    
    public void GobackMainMenu()
    {
       
    }
    
}
