/*
 * Draws an editor-only gizmo path through the child transforms, rebuilding paht_objs from the
 * hierarchy on every gizmo draw.
 */
using UnityEngine;
using System.Collections.Generic;

public class WayPoints : MonoBehaviour
{

    public List<Transform> paht_objs = new List<Transform>();
    public Color rayColor = Color.red;
    Transform[] thaArray;

    void OnDrawGizmos()
    {

        Gizmos.color = rayColor;

        thaArray = GetComponentsInChildren<Transform>();

        paht_objs.Clear();



        foreach (Transform path_obj in thaArray)
        {
            // GetComponentsInChildren also returns this object's own transform, so that transform
            // is left out of the path.
            if (path_obj != this.transform)
            {

                paht_objs.Add(path_obj);

            }

        }

        for (int i = 0; i < paht_objs.Count; i++)
        {
            Vector3 position = paht_objs[i].position;

            // Index 0 has no point before it, so it gets no line or sphere; three children draw
            // two lines and two spheres.
            if (i > 0)
            {
                Vector3 previous = paht_objs[i - 1].position;
                Gizmos.DrawLine(previous, position);
                Gizmos.DrawWireSphere(position, 0.3f);
            }
        }
    }
}
