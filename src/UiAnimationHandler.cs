using System.Collections;
using UnityEngine;

/// <summary>
/// Grows its object in when enabled; StartAnim grows it in and PlayReverseAnim shrinks it away.
/// </summary>
public class UiAnimationHandler : MonoBehaviour
{
    public float duration = 0.5f;

    void OnEnable()
    {
        StartCoroutine(StartAnim(0));
    }

    public IEnumerator StartAnim(float delay)
    {
        return Scale(delay, 0, 1);
    }

    public IEnumerator PlayReverseAnim(float delay)
    {
        return Scale(delay, 1, 0);
    }

    IEnumerator Scale(float delay, float from, float to)
    {
        yield return new WaitForSeconds(delay);
        for (float t = 0; t < 1; t += Time.deltaTime / duration)
        {
            transform.localScale = Vector3.one * (from + (to - from) * t);
            yield return null;
        }
        transform.localScale = Vector3.one * to;
    }
}
