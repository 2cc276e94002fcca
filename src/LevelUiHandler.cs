/*
 * Drives the in-level objective display. At Start it shows either the conditions panel or the
 * task-by-task panel according to GameController's level type, shows only the condition rows the
 * level enables, and fills the intro panel with the level description. GameController calls
 * UpdateLevelTaskUi after each kill and TaskCompleted with a fixed name when a condition is met.
 * It calls StartTaskAnim when a task-by-task step finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelUiHandler : MonoBehaviour
{

    #region Variables
    //panels for data regerd
    public GameObject totalEnemiesPanel;
    public GameObject headShotPanel;
    public GameObject specificGunPanel;
    public GameObject grenadePanel;

    //data texts
    public Text totalEnemiesCountText;
    public Text headShotCountText;
    public Text specificGunKillCountText;
    public Text specifinGunNameText;
    public Text grenadeKillCountText;

    //animation component to play at level complete
    public UiAnimationHandler totalEnemiesUiAnimation;
    public UiAnimationHandler headShotUiAnimation;
    public UiAnimationHandler specificGunUiAnimation;
    public UiAnimationHandler grenadeUiAnimation;

    //a single instance
    public static LevelUiHandler instance;

    public InitialPanelUiHandler initialPanel;

    public GameObject conditionsPanel;

    public GameObject taskByTaskPanel;
    public UiAnimationHandler taskByTaskPanelAnimation;
    #endregion


    private void OnEnable()
    {
        // Only the first enabled handler becomes instance; a later one does not replace it, and
        // instance is not cleared on disable.
        if(instance==null)
        {
            instance = this;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Both panels are hidden first; with no GameController they stay hidden and the intro
        // panel keeps its editor text.
        conditionsPanel.SetActive(false);
        taskByTaskPanel.SetActive(false);
        if (GameController.instance)
        {
            //level Mode determining vars
            if (GameController.instance.levelMeta.levelType == LevelMeta.LevelType.LevelWithConditions)
            {
                conditionsPanel.SetActive(true);
                headShotPanel.SetActive(GameController.instance.isHeadShot);
                specificGunPanel.SetActive(GameController.instance.isSpecificGun);
                grenadePanel.SetActive(GameController.instance.isGrenade);

                // Fills all four count texts, including rows whose panels were just hidden.
                UpdateLevelTaskUi();

                //setting specific gun text acc to level meta
                if (GameController.instance.isSpecificGun)
                {
                    // Uses the slot index LevelMeta.Awake worked out; minus one or 0 leaves the
                    // label as set in the editor.
                    SetGunName(GameController.instance.levelMeta.specificGunIndex);
                }

            }

            else if (GameController.instance.levelMeta.levelType == LevelMeta.LevelType.LevelTaskByTask)
            {
                taskByTaskPanel.SetActive(true);
                
            }

            initialPanel.SetInitialPanel(GameController.instance.levelMeta.levelDescription);


        }
    }



    public void UpdateLevelTaskUi()
    {
        if (GameController.instance && GameController.instance.levelMeta.levelType == LevelMeta.LevelType.LevelWithConditions)
        {
            // Each text reads progress over the level target, e.g. 3 of 10 enemies shows 3/10;
            // GameController raises the head shot, gun and grenade counters only for conditions
            // the level enables.
            totalEnemiesCountText.text = GameController.instance.enemyKilled + "/" + GameController.instance.levelMeta.totalEnemies;
            headShotCountText.text = GameController.instance.headShotCount + "/" + GameController.instance.levelMeta.headShotEnemiesCount;
            specificGunKillCountText.text = GameController.instance.specificGunKillCount + "/" + GameController.instance.levelMeta.specificGunKillCount;
            grenadeKillCountText.text = GameController.instance.grenadeKillCount + "/" + GameController.instance.levelMeta.grenadeKillCount;
        }
    }


    #region functionToSetGunName
    /// <summary>
    /// Maps slot numbers back to labels: slots 10 to 12 all read Grenade, and 0 or any unlisted
    /// value leaves the text unchanged.
    /// </summary>
    void SetGunName(int index)
    {
        switch (index)
        {
            case 0:
                break;

            case 1:
                specifinGunNameText.text = "Knife";
                break;

            case 2:
                specifinGunNameText.text = "M1911";
                break;

            case 3:
                specifinGunNameText.text = "ShotGun";
                break;

            case 4:
                specifinGunNameText.text = "MP5";
                break;

            case 5:
                specifinGunNameText.text = "AK47";
                break;

            case 6:
                specifinGunNameText.text = "M4";
                break;

            case 7:
                specifinGunNameText.text = "Sniper";
                break;

            case 8:
                specifinGunNameText.text = "Bow";
                break;

            case 9:
                specifinGunNameText.text = "Katana";
                break;

            case 13:
                specifinGunNameText.text = "Shield";
                break;

            case 10:
                specifinGunNameText.text = "Grenade";
                break;

            case 11:
                specifinGunNameText.text = "Grenade";
                break;

            case 12:
                specifinGunNameText.text = "Grenade";
                break;

            case 14:
                specifinGunNameText.text = "FlashLight";
                break;

            default:
                break;
        }
    }
    #endregion

    #region StartLevelCompleteTaskPanelAnim

    /// <summary>
    /// Ignored on task-by-task levels. The name must exactly match one StartAnim tests
    /// (totalEnemies, headShot, specificGun or grenadeKill); any other name waits a quarter second
    /// and does nothing.
    /// </summary>
    public void TaskCompleted(string name)
    {
        if (GameController.instance && GameController.instance.levelMeta.levelType == LevelMeta.LevelType.LevelWithConditions)
        {
            StartCoroutine(StartAnim(name));
        }
    }

    IEnumerator StartAnim(string nameOfTaskCompleted)
    {
        
        // For a matched name the row's UiAnimationHandler is enabled after 0.25 s and the row is
        // hidden 1.5 s later, 1.75 s after the call.
        yield return new WaitForSeconds(.25f);
        if (nameOfTaskCompleted.Equals("totalEnemies"))
        {         
            totalEnemiesUiAnimation.enabled = true;

            yield return new WaitForSeconds(1.5f);
            totalEnemiesPanel.SetActive(false);
        }
        else if (nameOfTaskCompleted.Equals("headShot"))
        {
            headShotUiAnimation.enabled = true;
            yield return new WaitForSeconds(1.5f);
            headShotPanel.SetActive(false);
        }
        else if (nameOfTaskCompleted.Equals("specificGun"))
        {
            specificGunUiAnimation.enabled = true;
            yield return new WaitForSeconds(1.5f);
            specificGunPanel.SetActive(false);
        }
        else if (nameOfTaskCompleted.Equals("grenadeKill"))
        {
            grenadeUiAnimation.enabled = true;
            yield return new WaitForSeconds(1.5f);
            grenadePanel.SetActive(false);
        }
    }

    //play animations for level by level Mode
    IEnumerator StartTaskPanelAnimation(bool isCameBack)
    {
        // Traced from GameController.TaskAccomplished with tasks left: the reverse animation
        // starts at 0.1 s, SetTaskData's UpdateTaskUI swaps the task text at 2 s, and the forward
        // animation starts at 2.1 s. After the last task isCameBack is false and only the reverse
        // animation plays.
        yield return new WaitForSeconds(.1f);
        //play the reverse anim
        StartCoroutine(taskByTaskPanelAnimation.PlayReverseAnim(.1f));

        yield return new WaitForSeconds(2f);


        
        //if there are next tasks play forward anim if any
        if (isCameBack)
        {

            //play the start anim
            StartCoroutine(taskByTaskPanelAnimation.StartAnim(.1f));

        }

    }

    public void StartTaskAnim(bool isCameBack)
    {
        StartCoroutine(StartTaskPanelAnimation(isCameBack));
    }

    #endregion
}
