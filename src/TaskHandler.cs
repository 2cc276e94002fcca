using UnityEngine;

public class TaskHandler : MonoBehaviour
{
    bool isThisTaskIsFinished = false;
    public LevelMeta.TypeOfTask taskType;
    public bool IsCompleteThisTask = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Polls the flag each frame so it can be set from the Inspector or other scripts; the
        // finished flag stops repeat calls.
        if (IsCompleteThisTask)
            TaskCompleted();
    }

    public void TaskCompleted()
    {
        //if level is completed then simply return
        if (isThisTaskIsFinished)
            return;

        if (GameController.instance)
        {
            GameController.instance.TaskAccomplished(taskType);
            // Marked finished only when a controller exists, so without one the call is retried
            // every frame while the flag is set.
            isThisTaskIsFinished = true;
        }
    }
}
