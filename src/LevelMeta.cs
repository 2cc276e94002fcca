/*
 * Holds one level's editor settings and, for levels with conditions, turns the chosen weapon enums
 * into weapon slot indices during Awake. GameController copies the condition flags, targets,
 * waypoints and per-point kill counts through the read-only properties. It also compares
 * specificGunIndex with the player's current weapon when counting kills. SetGun runs one second
 * after Awake and passes gunIndex and startingPosition back to GameController. Task-by-task levels
 * skip all of that and instead supply the ordered levelTaskByTask list that GameController steps
 * through by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelMeta : MonoBehaviour {

    [HideInInspector]
    public int gunIndex = -1;

    public string levelDescription = "levelDescription";

    public TotalGuns totalGuns;
    public GameObject startingPosition;
    public int totalEnemies;


    public bool isHeadShotKill;
    public int headShotEnemiesCount;

    public bool isSpecificGunKill;
    public SpecificGunName specificGunName;
    [HideInInspector]
    public int specificGunIndex = -1;
    public int specificGunKillCount;

    public bool isGrenadeKill;
    public int grenadeKillCount;

    public bool isPointToPointMove;
    /// <summary>
    /// When isPointToPointMove is set, StartGame reads points[0] as the first move target, so
    /// points needs at least one entry; moveAfterKillOnPoints is copied alongside it as
    /// nextEnemiesAfterKillsWaveWise.
    /// </summary>
    public GameObject[] points;
    public int[] moveAfterKillOnPoints;

    //for task by task level
    public LevelType levelType;

    /// <summary>
    /// GameController.SetTaskData indexes this list by its current task id, starting at 0 in its
    /// Awake, so a task-by-task level needs at least one entry; the level completes once the id
    /// reaches Count.
    /// </summary>
    public List<LevelTaskByTask> levelTaskByTask;

    #region Getter Setter methods
    public bool HeadShotStatus
    {
        get
        {
            return isHeadShotKill;
        }
    }

    public bool SpecificGunStatus
    {
        get
        {
            return isSpecificGunKill;
        }
    }

    public bool GrenadeStatus
    {
        get
        {
            return isGrenadeKill;
        }
    }

    public bool PointToPointMove
    {
        get
        {
            return isPointToPointMove;
        }
    }

    public GameObject[] MovementsPoints
    {
        get
        {
            return points;
        }
    }

    public int[] KillCountIndexWise
    {
        get
        {
            return moveAfterKillOnPoints;
        }
    }
    #endregion

    public TestingClass testingClass;

    #region Task By Task Level Scriptable Object
    [System.Serializable]
    public class TestingClass
    {
        public GameObject[] zalterio;
    }

    //contains all the attributes of a task at hand
    [System.Serializable]
    public class LevelTaskByTask
    {
        public GameObject objectsToEnable;
        public string taskNumber = "LevelTask";
        public TypeOfTask taskType;
        public bool isIncremental;
        /// <summary>
        /// Read only when isIncremental is set: with 3, the third matching TaskAccomplished call
        /// completes the task and the counter resets to 0.
        /// </summary>
        public int taskAmount;
        /// <summary>
        /// Deactivated by SetTaskData only when the following task starts, so the last entry's
        /// object is not switched off by that step.
        /// </summary>
        public GameObject objectsToDisable;
    }

    /// <summary>
    /// TotalGuns and SpecificGunName list the same members, and Awake maps both to the same slot
    /// numbers.
    /// </summary>
    public enum TotalGuns
    {
        none,
        UnArmed,
        Knife,
        FlashLight,
        M1911,
        ShotGun,
        Mp5,
        AK47,
        M4,
        Sniper,
        Katana,
        Bow,
        Shield,
        FragGrenade,
        FragGrenade2,
        FragGrenade3,
    }

    public enum SpecificGunName
    {
        none,
        UnArmed,
        Knife,
        FlashLight,
        M1911,
        ShotGun,
        Mp5,
        AK47,
        M4,
        Sniper,
        Katana,
        Bow,
        Shield,
        FragGrenade,
        FragGrenade2,
        FragGrenade3,
    }

    //enum containing type of tasks to accomplish
    public enum TypeOfTask
    {
        none,
        FindAKnife,
        GetAPistol,
        GetAShotGun,
        GetMp5,
        GetAK47,
        GetM4,
        GetASniper,
        FindAGrenade

    }

    //enum containing type of levels 
    public enum LevelType
    {
        LevelWithConditions,
        LevelTaskByTask
    }
    #endregion

    private void Awake()
    {

        //setting level type
        if (levelType == LevelType.LevelWithConditions)
        {
            //setting specific gun index w.r.t sorted packs type Enum

            #region for Level with conditions Gun Index

            switch (totalGuns)
            {
                case TotalGuns.UnArmed:
                    gunIndex = 0;
                    break;

                case TotalGuns.Knife:
                    gunIndex = 1;
                    break;

                case TotalGuns.M1911:
                    gunIndex = 2;
                    break;

                case TotalGuns.ShotGun:
                    gunIndex = 3;
                    break;

                case TotalGuns.Mp5:
                    gunIndex = 4;
                    break;

                case TotalGuns.AK47:
                    gunIndex = 5;
                    break;

                case TotalGuns.M4:
                    gunIndex = 6;
                    break;

                case TotalGuns.Sniper:
                    gunIndex = 7;
                    break;

                case TotalGuns.Bow:
                    gunIndex = 8;
                    break;

                case TotalGuns.Katana:
                    gunIndex = 9;
                    break;

                case TotalGuns.Shield:
                    gunIndex = 13;
                    break;

                case TotalGuns.FragGrenade:
                    gunIndex = 10;
                    break;

                case TotalGuns.FragGrenade2:
                    gunIndex = 11;
                    break;

                case TotalGuns.FragGrenade3:
                    gunIndex = 12;
                    break;

                case TotalGuns.FlashLight:
                    gunIndex = 14;
                    break;

                default:
                    break;
            }

            #region invoke method to Set Gun
            // Invoked by name, so renaming SetGun stops it running without a compile error; it
            // runs even when gunIndex is minus one, so the start position is still applied.
            // Task-by-task levels never schedule it.
            Invoke("SetGun", 1f);
            #endregion

            #endregion

            #region for Specific Gun Kill
            if (isSpecificGunKill)
            {
                switch (specificGunName)
                {
                    case SpecificGunName.UnArmed:
                        specificGunIndex = 0;
                        break;

                    case SpecificGunName.Knife:
                        specificGunIndex = 1;
                        break;

                    case SpecificGunName.M1911:
                        specificGunIndex = 2;
                        break;

                    case SpecificGunName.ShotGun:
                        specificGunIndex = 3;
                        break;

                    case SpecificGunName.Mp5:
                        specificGunIndex = 4;
                        break;

                    case SpecificGunName.AK47:
                        specificGunIndex = 5;
                        break;

                    case SpecificGunName.M4:
                        specificGunIndex = 6;
                        break;

                    case SpecificGunName.Sniper:
                        specificGunIndex = 7;
                        break;

                    case SpecificGunName.Bow:
                        specificGunIndex = 8;
                        break;

                    case SpecificGunName.Katana:
                        specificGunIndex = 9;
                        break;

                    case SpecificGunName.Shield:
                        specificGunIndex = 13;
                        break;

                    case SpecificGunName.FragGrenade:
                        specificGunIndex = 10;
                        break;

                    case SpecificGunName.FragGrenade2:
                        specificGunIndex = 11;
                        break;

                    case SpecificGunName.FragGrenade3:
                        specificGunIndex = 12;
                        break;

                    case SpecificGunName.FlashLight:
                        specificGunIndex = 14;
                        break;

                    default:
                        break;
                }
            }
            #endregion
        }
    }

    // Use this for initialization
    void Start()
    {
       
    }

    /// <summary>
    /// GameController.SetPlayerGun acts only on levels with conditions, marking the slot's weapon
    /// as owned and starting its selection.
    /// </summary>
    void SetGun()
    {
        if (GameController.instance)
        {
            if (gunIndex >= 0)
            {
                GameController.instance.SetPlayerGun(gunIndex);
            }

            if (startingPosition)
            {
                GameController.instance.SetPlayer(startingPosition);
            }
        }
    }
}
