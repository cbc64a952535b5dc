/*
 * Moves this object in an endless loop through w1, w2, w3, w4 and back to w1, facing the current
 * target and stepping toward it at speed units per second; once within 1 unit, change_t moves on
 * to the next target.
 */
using UnityEngine;

public class Players_Script : MonoBehaviour {

    public Transform w1;
    public Transform w2;
    public Transform w3;
    public Transform w4;
    Transform target;

    int t = 1;

    public float speed = 5;

    void Start()
    {

    }

    void Update()
    {
        if (t == 1)
        {
            target = w1;
        }
        if (t == 2)
        {
            target = w2;
        }
        if (t == 3)
        {
            target = w3;
        }
        if (t == 4)
        {
            target = w4;
        }
        transform.LookAt(target);
        float step = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        float d = Vector3.Distance(transform.position, target.transform.position);
        if (d < 1.0f)
        {
            change_t(t);
        }

    }

    /// <summary>
    /// Each check tests num rather than t, so one call advances exactly one step, and 4 wraps back
    /// to 1.
    /// </summary>
    void change_t(int num)
    {
        if (num == 1) { t = 2; }
        if (num == 2) { t = 3; }
        if (num == 3) { t = 4; }
        if (num == 4) { t = 1; }
    }

}
