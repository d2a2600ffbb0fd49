/*
 * Shows or hides the exit popup every frame from a static flag: Escape sets the flag, the No
 * button clears it, and the Yes button quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PopUpMenuScriptInGame : MonoBehaviour
{
    public GameObject PopupExitMenuUI;
    public static bool PopupExitMenuActive = false;




    // Update is called once per frame
    void Update()
    {
        if(PopupExitMenuActive == false){
            PopupExitMenuUI.SetActive(false);
        }else{
            PopupExitMenuUI.SetActive(true);
        }


        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PopupExitMenuActive = true;
        }
    }

    public void YesButton(){
        Application.Quit();
    }
    public void NoButton(){
        PopupExitMenuActive = false;
    }
}
