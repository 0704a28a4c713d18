/*
 * Lays children out at the heights InitDataToChildIndex uses (4, 5.2, 6.4, ...) and draws a
 * 1.2-wide wire box around each.
 */
using UnityEngine;

public class GL11_rect : SCGameBase {

   

    protected override void OnDrawing()
    {
        for (int i = 0, imax = transform.childCount; i < imax; i++)
        {
            Transform c = transform.GetChild(i);
            Vector3 point = c.position;
            point.y = 4 + i * 1.2f;
            c.position = point;

            Gizmos.DrawWireCube(c.position, new Vector3(1.2f, 1.2f, 1f));
        }
        
    }
}
