/*
 * A singleton of bubble spawn circles. Start moves down any child whose y plus 1 exceeds the
 * orthographic size minus 0.6, and getPositionForRandomPaopao returns a random point within
 * m_Radius of a random child.
 */
using UnityEngine;

public class GL08_InitRect : MT_Base<GL08_InitRect>
{
	public bool		misDrawing;

	public float	m_Radius = 1;

	protected override void Start()
	{
		base.Start();

		float ys = Camera.main.orthographicSize - 0.6f;
		foreach(Transform i in transform)
		{
			var pos = i.position;
			// With an orthographic size of 5, ys is 4.4, so a child at y 3.8 is moved to 3.4.
			if(pos.y + 1 > ys)
			{
				pos.y = ys - 1;
				i.position = pos;
			}
		}
	}

	protected override void OnDrawing()
	{
		if(!misDrawing)
		{
			return;
		}
		Gizmos.color = Color.red;
		foreach(Transform i in transform)
		{
			Gizmos.DrawWireSphere(i.position, m_Radius);
		}
	}

	public Vector3	getPositionForRandomPaopao(float z = 0)
	{
		// The int overload excludes the maximum, so each child index from 0 to childCount-1 can be
		// chosen.
		var idx = Random.Range(0, transform.childCount);
		var result = transform.GetChild(idx).position
				+ (Vector3)(Random.insideUnitCircle * m_Radius);
		result.z = z;
		return result;
	}
}
