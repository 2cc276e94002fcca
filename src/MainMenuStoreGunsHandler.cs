/*
 * Turns a given object back on after a delay. The coroutine runs on this component, so it keeps
 * going while that object is inactive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuStoreGunsHandler : MonoBehaviour {

    public void AgainEnableObject(float timeToWait, GameObject gunObj)
    {
        StartCoroutine(WaitToActiveObject(timeToWait, gunObj));
    }

    IEnumerator WaitToActiveObject(float time, GameObject objectToEnable)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine(WaitToActiveObject(time, objectToEnable));
        objectToEnable.SetActive(true);
    }
}
