/*
 * Moves the object each frame along an ellipse in its parent's XY plane around center.
 */
using UnityEngine;

public class RoundPath : MonoBehaviour
{
    Transform localTransform;
    public Vector3 center = new Vector3(0, 1, 0);
    float angle = 0;
    public float radiusA = 5;
    public float radiusB = 10;
    public float speed = 1;

    void Start()
    {
        localTransform = transform;
    }

    void Update()
    {
        // Speed is in radians per second, so speed 1 completes a lap in about 6.28 seconds.
        angle = angle + speed * Time.deltaTime;
        float x = radiusA * Mathf.Cos(angle);
        float y = radiusB * Mathf.Sin(angle);


        localTransform.localPosition = center + new Vector3(x, y, 0);
    }
}
