/*
 * Places the start and end transforms at two world points.
 */
using UnityEngine;

public class ProjLightning : MonoBehaviour
{
    public Transform start;
    public Transform end;

    public void Set(Vector3 s, Vector3 e)
    {
        start.position = s;
        end.position = e;
    }
}
