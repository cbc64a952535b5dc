/*
 * Once it is detached from its parent, checked each second, a skid mark waits persistTime, fades
 * out over fadeDuration, then destroys itself.
 */
using System.Collections;
using UnityEngine;

public class SkidTrail : MonoBehaviour
{
    [SerializeField]
    private float persistTime;

    [SerializeField]
    private float fadeDuration;

    private float startAlpha;
    private IEnumerator Start()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            if (transform.parent == null)
            {
                Color startCol = renderer.material.color;
                yield return new WaitForSeconds(persistTime);
                var t = Time.time;
                while (Time.time < t + fadeDuration)
                {
                    var i = Mathf.InverseLerp(t, t + fadeDuration, Time.time);
                    // Scales the captured start colour, so halfway through the fade i is 0.5 and
                    // alpha is half its start.
                    renderer.material.color = startCol * new Color(1, 1, 1, 1-i);
                    yield return null;
                }
                Destroy(gameObject);
            }
        }
    }
}
