using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Greyman;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Only the first GameController to wake keeps this slot; later instances leave it pointing at
    /// the first.
    /// </summary>
    public static GameController instance;
    public PlayerWeapons playerWeapons;
    public FPSPlayer fpsPlayer;
    public bool isGameComplete;
    public int totalEnemies;

    [HideInInspector]
    public int enemyKilled;

    public bool isLoadThisLevel;
    private int currentLevel;

    public  LevelMeta[] levels; //contains all the levels from editor
    [HideInInspector]
    public LevelMeta levelMeta;
    
    public UiController uiController;

    public int levelNo = 1;         //editor variable to set level no one by one
    public bool isHeadShot;            
    public int headShotCount;           //variable to set headshot count editor  
    public bool isSpecificGun;
    public int specificGunKillCount;    //variable to set specific gun kill count editor
    public bool isGrenade;
    public int grenadeKillCount;        //variable to set grenade kill count editor

    public int totalTask;
    public int taskAchieved;

    private bool isHeadShotAchieved;
    private bool isSpecificGunAchieved;
    private bool isGrenadeAchieved;

    public bool isPointToPointMove;
    public GameObject[] levelPoints;
    public int[] nextEnemiesAfterKillsWaveWise;

    [SerializeField]
    private AudioClip gamePlayBg;

    [HideInInspector]
    public bool isLevelStop;

    #region for task by task levels
    public delegate void TaskCompletedEvent(bool isCompleted,LevelMeta.TypeOfTask taskType,int amountToAdd);

    public static event TaskCompletedEvent taskCompletedEvent;

    private int currentTaskId = 0;
    private int currentIncrementTaskDone = 0;
    public LevelMeta.TypeOfTask taskToAchieve;
    public bool isIncrementalTask;
    public int incrementTaskAmount;
    public string taskString;
    #endregion

    [SerializeField]
    private OffScreenIndicator offScreenIndicator;

    //for store
    public StoreScriptable storeScriptable;
    private int grenades;
    private int grenadeBought;
    private int totalGrenades;


    private void OnEnable()
    {
        // Subscribed on enable and removed on disable so a disabled controller never receives task
        // events.
        taskCompletedEvent += TaskCompletedEventManager;
        //check for new Guns bought from store
        UpdateControllerWithStorePurchasing();

        if (SoundController.Instance)
        {
            SoundController.Instance.ChangeBgMusic(gamePlayBg);
        }
    }

    private void OnDisable()
    {
        taskCompletedEvent -= TaskCompletedEventManager;
    }

    private void Awake()
    {
        // Awake runs before any Start, so LevelUiHandler.Start can read levelMeta and the
        // condition flags set here.
        if (instance == null)
        {
            instance = this;
        }

        if (GameControllerMainMenu.Instance)
        {
            currentLevel = GameControllerMainMenu.Instance.selectedLevel;
        }
        // currentLevel is 1-based here; with no main menu instance it stays 0, so this index
        // becomes -1 and the lookup throws.
        levelMeta = levels[currentLevel - 1];
        levelMeta.gameObject.SetActive(true);

        //Deciding which Game Mode will be activated
        if (levelMeta.levelType == LevelMeta.LevelType.LevelWithConditions)
        {
            // Adds to totalTask rather than resetting it, so this must run once per level load.
            SetLevelWithConditionsData();
        }
        else if (levelMeta.levelType == LevelMeta.LevelType.LevelTaskByTask)
        {
            SetTaskData();
        }

        //setting controller Ui
        UpdateControllerUi();
    }

    public int GetCurrentLevel()
    {
        return currentLevel;
    }

    //Setting player gun based on level condition
    public void SetPlayerGun(int index)
    {
        //check for game mode
        if (levelMeta.levelType == LevelMeta.LevelType.LevelWithConditions)
        {
            playerWeapons.weaponOrder[index].GetComponent<WeaponBehavior>().haveWeapon = true;
            StartCoroutine(playerWeapons.SelectWeapon(index,false,false));
        }
    }

    //setting player on a specific position
    public void SetPlayer(GameObject startPos)
    {
        fpsPlayer.gameObject.transform.position = startPos.transform.position;
    }

    /// <summary>
    /// when enemy is killed it calles this function to register task completed
    /// </summary>
    /// <param name="hitObj"></param>
    /// <param name="isGrenadeKill"></param>
    public void EnemyDied(string hitObj,bool isGrenadeKill,bool isHeadKilled)
    {
        //check for game mode
        if (levelMeta.levelType == LevelMeta.LevelType.LevelWithConditions)
        {
            enemyKilled++;
            //check for head kill
            if (isHeadKilled)
                uiController.ShowHeadShotEffect();


            // Head shots count toward the goal only when the level enables that goal, but the
            // effect plays either way.
            if (isHeadKilled && isHeadShot)
                headShotCount++;
            Debug.Log("player weapon is : " + playerWeapons.currentWeapon + " leve meta is : " + levelMeta.specificGunIndex + isSpecificGun + " grenade is : " + isGrenade);
            //check for specific kill count
            if (isSpecificGun && !isGrenadeKill && playerWeapons.currentWeapon == levelMeta.specificGunIndex)
            {
                specificGunKillCount++;
            }

            //grenade kill count
            if (isGrenade && isGrenadeKill)
            {
                grenadeKillCount++;
            }

            //check for level completion or failure
            CheckGameStatus();

            //updating ui status
            if (LevelUiHandler.instance)
            {
                LevelUiHandler.instance.UpdateLevelTaskUi();
            }
        }
    }


    #region FunctionsToHandleLevelWithConditions

    public void SetLevelWithConditionsData()
    {
        //setting check ifheadshotis enabled
        isHeadShot = levelMeta.HeadShotStatus;

        //setting check specific gun kill
        isSpecificGun = levelMeta.SpecificGunStatus;

        //settings grenade kill status
        isGrenade = levelMeta.GrenadeStatus;


        isPointToPointMove = levelMeta.PointToPointMove;
        totalEnemies = levelMeta.totalEnemies;

        //counting total tasks according to editor
        if (isHeadShot)
            totalTask++;

        if (isSpecificGun)
            totalTask++;

        if (isGrenade)
            totalTask++;
    }

    public void StartGame()
    {
        if (isPointToPointMove)
        {
            levelPoints = levelMeta.points;
            nextEnemiesAfterKillsWaveWise = levelMeta.KillCountIndexWise;
            // Only the first point is used to start movement.
            StartCoroutine(MovePlayer(levelPoints[0]));
        }
        // The gameplay panel stays hidden while the player is being moved point to point.
        SetGamePlayUi(!levelMeta.isPointToPointMove);
    }

    /// <summary>
    /// checking that game status states that level completed fail or success
    /// </summary>
    void CheckGameStatus()
    {

        //check if level is finished and return no other tasks should be done
        if (isLevelStop)
            return;

        #region CheckForHeadShotKill

        // Each goal flag makes its taskAchieved increment happen once, however many extra kills
        // follow.
        if (!isHeadShotAchieved && isHeadShot && headShotCount >= levelMeta.headShotEnemiesCount)
        {
            taskAchieved++;
            isHeadShotAchieved = true;

            if (LevelUiHandler.instance)
            {
                LevelUiHandler.instance.TaskCompleted("headShot");
            }
        }
        #endregion

        #region CheckForSpecificGunKill
        if (!isSpecificGunAchieved && isSpecificGun && specificGunKillCount >= levelMeta.specificGunKillCount)
        {
            taskAchieved++;
            isSpecificGunAchieved = true;

            if (LevelUiHandler.instance)
            {
                LevelUiHandler.instance.TaskCompleted("specificGun");
            }
        }
        #endregion

        #region CheckForGrenadeKill
        if (!isGrenadeAchieved && isGrenade && grenadeKillCount>= levelMeta.grenadeKillCount)
        {
            taskAchieved++;
            isGrenadeAchieved = true;

            if(LevelUiHandler.instance)
            {
                LevelUiHandler.instance.TaskCompleted("grenadeKill");
            }
        }
        #endregion

        #region CheckForTotalEnemiesKill

        // The enemy goal is not added to totalTask; it gates win or loss below instead.
        if (enemyKilled >= this.totalEnemies)
        {
            if(LevelUiHandler.instance)
            {
                LevelUiHandler.instance.TaskCompleted("totalEnemies");
            }
        }
        #endregion

        #region CheckForLevelCompleteOrFailure
        //check for task completion
        if (enemyKilled >= this.totalEnemies)
        {
            if (taskAchieved >= totalTask)
            {
                StartCoroutine(OpenLevelUpPanel(2f));
                // Set at once so later kills during the 2 second wait do nothing; the panel still
                // opens after the delay.
                isLevelStop = true;
            }
            else
            {
                //all enemies killed but the required task is not accomplished so level fail
                Debug.Log("Level Fail");
                LevelFail();
            }

        }
        #endregion
    }

    IEnumerator OpenLevelUpPanel(float time)
    {
        yield return new WaitForSeconds(time);
        uiController.LevelUp();

        if (GameControllerMainMenu.Instance)
        {
            GameControllerMainMenu.Instance.UnlockLevel();
        }
    }


    IEnumerator MovePlayer(GameObject destinationPoint)
    {
        yield return new WaitForSeconds(1f);

        if (fpsPlayer.GetComponent<InputControl>())
        {
            fpsPlayer.GetComponent<InputControl>().MovePlayer(destinationPoint);
        }
    }

    #endregion


    #region Functions for Ui

    public void SetGamePlayUi(bool isEnable)
    {
        uiController.SetGameUi(isEnable);
    }

    public void UpdatePlayerHealth(float amount)
    {
        uiController.UpdateHealth(amount);
    }

    /// <summary>
    /// calling from LevelFail when Player dies in game
    /// </summary>
    public void LevelFail()
    {
        // Blocks any later kill or task from declaring a win while the fail panel waits 2 seconds.
        isLevelStop = true;
        this.StartCoroutine(ShowLevelFailPanel());
    }

    IEnumerator ShowLevelFailPanel()
    {
        yield return new WaitForSeconds(2f);
        uiController.LevelFail();
    }
    #endregion

    #region FunctionsToHandleLevelWithTasksByTasks
    void SetTaskData()
    {
        // Requires currentTaskId below levelTaskByTask.Count; an empty task list throws here in
        // Awake.
        taskToAchieve = levelMeta.levelTaskByTask[currentTaskId].taskType;
        isIncrementalTask = levelMeta.levelTaskByTask[currentTaskId].isIncremental;


        if(isIncrementalTask)
        incrementTaskAmount = levelMeta.levelTaskByTask[currentTaskId].taskAmount;

        //activate game Object if its active
        if(levelMeta.levelTaskByTask[currentTaskId].objectsToEnable)
        levelMeta.levelTaskByTask[currentTaskId].objectsToEnable.SetActive(true);

        //Disabling previous game Object if its active
        if (currentTaskId > 0 && levelMeta.levelTaskByTask[currentTaskId-1].objectsToDisable)
             levelMeta.levelTaskByTask[currentTaskId-1].objectsToDisable.SetActive(false);

        //waiting for its onComplete animation and then changing task string
        this.StartCoroutine(UpdateTaskUI(2f));

        
    }

    IEnumerator UpdateTaskUI(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        taskString = GetTaskString();
        uiController.SetTaskUI(taskString);
    }

    void UpdateTaskUIWithOutDelay()
    {
        taskString = GetTaskString();
        uiController.SetTaskUI(taskString);
    }


    /// <summary>
    /// Manager for tasks completion 
    /// </summary>
    /// <param name="completedTaskType"></param>
    /// <param name="amountToAdd"></param>
    public void TaskAccomplished(LevelMeta.TypeOfTask completedTaskType,int amountToAdd=1)
    {
        //if level is finished no other task should be executed
        if (isLevelStop)
            return;

        //fire an event and check if task and current task are similar
        if (CheckCompletedTask(completedTaskType))
        {

            //task completed event is fired
            if (taskCompletedEvent != null)
            {
                taskCompletedEvent(true, completedTaskType, amountToAdd);
            }

            // Advanced after the event fires, so listeners see the just-finished task's position.
            currentTaskId++;

            //if the level has sub levels in it or all tasks are being accomplished
            if (CheckForLevelComplete() == true)
            {
                //code to play animation at last task
                if(LevelUiHandler.instance)
                {
                    LevelUiHandler.instance.StartTaskAnim(false);
                }

                StartCoroutine(OpenLevelUpPanel(2f));
                isLevelStop = true;

            }
            //if there are other tasks
            else
            {
                //code to Play animation at start
                if (LevelUiHandler.instance)
                {
                    LevelUiHandler.instance.StartTaskAnim(true);
                }
                //setting new task data
                SetTaskData();
                
            }

        }
        else
        {
            // A wrong task or an unfinished incremental step just refreshes the text; the wrong
            // type is otherwise ignored.
            StartCoroutine(UpdateTaskUI(.1f));
        }
    }

    //Event Manager which has to do nothing
    void TaskCompletedEventManager(bool isCompleted, LevelMeta.TypeOfTask taskType, int amountToAdd)
    {
        Debug.Log("Got it Event is Fired");
    }

    bool CheckCompletedTask(LevelMeta.TypeOfTask completedTask)
    {
        if (this.taskToAchieve == completedTask)
        {
            //check for increment ability of task
            if (isIncrementalTask)
            {
                //if incremental then increment the check if all tasks are done
                currentIncrementTaskDone++;
                taskString = GetTaskString();
                uiController.SetTaskUI(taskString);

                UpdateTaskUIWithOutDelay();
                //checking if all task are done or not
                if (currentIncrementTaskDone >= incrementTaskAmount)
                {
                    // Reset so the next incremental task starts counting from zero. Example:
                    // amount 3 returns true on the third pickup.
                    currentIncrementTaskDone = 0;
                    return true;
                }
                else
                    return false;

            }
            //else return true
            else
                return true;
        }
        else
            return false;
    }

    /// <summary>
    /// check if all tasks are finished or not null
    /// </summary>
    /// <returns></returns>
    bool CheckForLevelComplete()
    {
        //if total tasks are over return complete
        if (currentTaskId >= levelMeta.levelTaskByTask.Count)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Return string according to task
    /// </summary>
    /// <returns></returns>
    string GetTaskString()
    {
        //get current task Id task and convert it into a string
        if(taskToAchieve == LevelMeta.TypeOfTask.FindAKnife)
        {
            if(isIncrementalTask)
                taskString = "Find "+ currentIncrementTaskDone + "/" + incrementTaskAmount + " kinfes.";
            else
                taskString = "Find a knife.";
        }
        else if (taskToAchieve == LevelMeta.TypeOfTask.FindAGrenade)
        {
            if (isIncrementalTask)
                taskString = "Find " + currentIncrementTaskDone + "/" + incrementTaskAmount + " grenades.";
               
            else
                taskString = "Find a grenade.";
        }
        else if (taskToAchieve == LevelMeta.TypeOfTask.GetAK47)
        {
            if (isIncrementalTask)
                 taskString = "Find " + currentIncrementTaskDone + "/" + incrementTaskAmount + " Ak47 rifle.";
                
            else
                taskString = "Find an Ak47 rifle.";
        }
        else if (taskToAchieve == LevelMeta.TypeOfTask.GetAPistol)
        {
            if (isIncrementalTask)
                taskString = "Get "+ currentIncrementTaskDone + "/" + incrementTaskAmount+" pistols.";
            else
                taskString = "Get a pistol.";
        }
        else if (taskToAchieve == LevelMeta.TypeOfTask.GetAShotGun)
        {
            if (isIncrementalTask)
                taskString = "Get "+ currentIncrementTaskDone + "/" + incrementTaskAmount+" shotguns.";
            else
                taskString = "Get a shotgun.";

        }
        else if (taskToAchieve == LevelMeta.TypeOfTask.GetASniper)
        {
            if (isIncrementalTask)
                 taskString = "Get "+currentIncrementTaskDone+"/"+incrementTaskAmount+" snipers." ;
               
            else
                taskString = "Get a snipers.";
        }
        else if (taskToAchieve == LevelMeta.TypeOfTask.GetM4)
        {
            if (isIncrementalTask)
                 taskString = "Get "+ currentIncrementTaskDone + "/" + incrementTaskAmount+" M4.";
            else
                taskString = "Get a M4.";
        }
        else if (taskToAchieve == LevelMeta.TypeOfTask.GetMp5)
        {
            if (isIncrementalTask)
                 taskString = "Get "+ currentIncrementTaskDone + "/" + incrementTaskAmount+" M5.";
            else
                taskString = "Get a M5.";
        }

        // Types with no branch here return the previous taskString unchanged.
        return taskString;

    }
    #endregion

    #region Indicator Functions

    public void AddIndicator(Transform target,int id)
    {
        offScreenIndicator.AddIndicator(target, id);
    }

    public void RemoveIndicator(Transform target)
    {
       offScreenIndicator.RemoveIndicator(target);
    }

    #endregion

    #region Updating Controller Ui
    public void UpdateControllerUi()
    {
        StartCoroutine(WaitToUpdate(0.1f));
    }
    IEnumerator WaitToUpdate(float sec)
    {
        yield return new WaitForSeconds(sec);
        // Delayed 0.1 seconds, giving the weapon set up time to run before its current weapon is
        // read.
        uiController.UpdateControllerUi(playerWeapons.currentWeapon, playerWeapons.weaponOrder[playerWeapons.currentWeapon].GetComponent<WeaponBehavior>(), playerWeapons.weaponOrder[playerWeapons.currentWeapon].GetComponent<WeaponBehavior>().weaponImage);
    }


    #endregion

    #region Update For Store Functions

    /// <summary>
    /// call if player is purchasing things from shop
    /// </summary>
    public void UpdateControllerWithStorePurchasing()
    {
        AddGuns();
        AddGrenade();
    }

    /// <summary>
    /// // a functions to check and set the purchased guns in store
    /// </summary>
    void AddGuns()
    {
        for (int i = 0; i < storeScriptable.packsInfo.Count; i++)
        {
            if (storeScriptable.packsInfo[i].isPurchased == true)
            {
                if (storeScriptable.packsInfo[i].packsType == StoreScriptable.PacksType.Knife)
                {
                    // Shop packs map to fixed weaponOrder slots 1 to 7; the slot order must match
                    // the weapon list in PlayerWeapons.
                    playerWeapons.weaponOrder[1].GetComponent<WeaponBehavior>().haveWeapon = true;
                }

                if (storeScriptable.packsInfo[i].packsType == StoreScriptable.PacksType.M1911)
                {
                    playerWeapons.weaponOrder[2].GetComponent<WeaponBehavior>().haveWeapon = true;
                }
                if (storeScriptable.packsInfo[i].packsType == StoreScriptable.PacksType.ShotGun)
                {
                    playerWeapons.weaponOrder[3].GetComponent<WeaponBehavior>().haveWeapon = true;
                }
                if (storeScriptable.packsInfo[i].packsType == StoreScriptable.PacksType.MP5)
                {
                    playerWeapons.weaponOrder[4].GetComponent<WeaponBehavior>().haveWeapon = true;
                }
                if (storeScriptable.packsInfo[i].packsType == StoreScriptable.PacksType.AK47)
                {
                    playerWeapons.weaponOrder[5].GetComponent<WeaponBehavior>().haveWeapon = true;
                }

                if (storeScriptable.packsInfo[i].packsType == StoreScriptable.PacksType.M4)
                {
                    playerWeapons.weaponOrder[6].GetComponent<WeaponBehavior>().haveWeapon = true;
                }

                if (storeScriptable.packsInfo[i].packsType == StoreScriptable.PacksType.Sniper)
                {
                    playerWeapons.weaponOrder[7].GetComponent<WeaponBehavior>().haveWeapon = true;
                }
            }
        }
    }
    
    /// <summary>
    /// checks and sets the number of grenades bought from the shop
    /// </summary>
    void AddGrenade()
    {
        grenades = GetTotalGrenades();
        grenadeBought = storeScriptable.grenadeBought;

        // Example: 4 saved grenades plus 2 just bought gives 6, stored back and added to the
        // grenade slot's ammo.
        totalGrenades = grenades + grenadeBought;

        storeScriptable.havetotalGrenadesCount = totalGrenades;


        // Slot 10 is the grenade weapon, the same index LevelMeta gives FragGrenade.
        playerWeapons.weaponOrder[10].GetComponent<WeaponBehavior>().ammo += totalGrenades;

        // Cleared so a second enable does not add the same purchase again; the saved count is
        // still added to ammo on each call.
        storeScriptable.grenadeBought = 0;
    }
 

    public void SetGrenade()
    {
        // Writes the live grenade ammo back to the store so the next AddGrenade starts from it.
        grenades = playerWeapons.weaponOrder[10].GetComponent<WeaponBehavior>().ammo;
        storeScriptable.havetotalGrenadesCount = grenades;

        Debug.Log("Done " + grenades);
    }

    int GetTotalGrenades()
    {
        return storeScriptable.havetotalGrenadesCount;
    }
    #endregion 
}
