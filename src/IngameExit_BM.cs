/*
 * Handles the yes and no buttons of the in-game exit page. Both hide the page and toggle
 * gameConfigs.ismoreGamesShowing. Yes also fails an unfinished level: in single-player through the
 * level-fail notifier, and in multiplayer by failing locally and, unless the opponent is AI,
 * sending a false player status.
 */
using UnityEngine;

public class IngameExit_BM : MonoBehaviour {

    public ExitPageImage exitPgeScriptRef;

    public void ExitYes()
    {
        exitPgeScriptRef.Hide();
       
        if (GameController.isLevelCompleted == false)
        {
            if (Menu_BikeMaster.IsMultiPlayer == false)
                GameController.NotifyLevelFail();
            else
            {
								GameController.Instance.LevelFailed();
                if (Menu_BikeMaster.Is_Ai == false)
                {
                    DemoGUI.Instance.GameInstance.SendPlayerStatus(false);
                }
            }
        }
        // The flag is flipped rather than set, so it stays correct only if opening the page
        // flipped it once too.
        gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;

        
    }

    public void ExitNo()
    {
        exitPgeScriptRef.Hide();
        gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
    }
}
