/*
 * Draws editor gizmo lines between the child transforms' positions in hierarchy order.
 */
using UnityEngine;


public class PathShow : MonoBehaviour
{
    public Transform[] AllPaths;
    public Color Cgizmoz;

    void OnDrawGizmos()
    {
        AllPaths = transform.GetComponentsInChildren<Transform>();
        int i = 0;
        while (i < AllPaths.Length)
        {
            // GetComponentsInChildren puts this transform first, so lines start from the pair at
            // indices 1 and 2.
            if (i > 1 && AllPaths[i] != transform)
            {
                Gizmos.DrawLine(AllPaths[i - 1].position, AllPaths[i].position);
            }
            i++;
        }
    }
}
