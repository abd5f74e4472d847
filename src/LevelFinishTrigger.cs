/*
 * Completes the level when the collider named BikeCollisionBody enters the finish. isEditor
 * chooses between LevelEditorController, or a tutorial step, and GameController for regular
 * levels.
 */
using UnityEngine;

public class LevelFinishTrigger : MonoBehaviour
{
    public bool isEditor;
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D colInfo)
    {
        if (isEditor)
        {
            if (colInfo.name == "BikeCollisionBody" && !LevelEditorController.isLevelCompleted)
            {
                // In tutorial help mode the finish advances the help step instead of completing
                // the level.
                if (Tutorialhelp.Obj && Tutorialhelp.HelpMode)
                {
                    Tutorialhelp.Helpcount += 1;
                    Tutorialhelp.Obj.Nexthelp();
                }
                else {
                    LevelEditorController.NotifyLevelComplete(transform.position);
                }
            }
        }
        else if (colInfo.name == "BikeCollisionBody")
        {
            // In multiplayer against the AI, an opponent reaching the finish fails the player's
            // level.
            if (Menu_BikeMaster.IsMultiPlayer && Menu_BikeMaster.Is_Ai && colInfo.tag == "Opponent")
            {
                Debug.Log("make fail");
                GameController.Instance.LevelFailed();
            }
            else if (!GameController.isLevelCompleted && colInfo.tag != "Opponent")
            {
                GameController.NotifyLevelComplete(transform.position);
            }
        }
    }
}
