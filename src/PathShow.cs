using UnityEngine;


public class PathShow : MonoBehaviour
{
    public Transform[] AllPaths;
    public Color Cgizmoz;

    void OnDrawGizmos()
    {
        // GetComponentsInChildren puts this transform at index 0, so lines join consecutive
        // children from index 1 to 2 onward.
        this.AllPaths = base.transform.GetComponentsInChildren<Transform>();
        int i = 0;
        int length = this.AllPaths.Length;
        while (i < length)
        {
            if ((i > 1) && (this.AllPaths[i] != base.transform))
            {
                int index = i - 1;
                Gizmos.DrawLine(this.AllPaths[index].position, this.AllPaths[i].position);
            }
            i++;
        }
    }
}
