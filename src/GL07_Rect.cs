/*
 * A singleton of spawn rectangles. Each child transform is paired with the size at the same index
 * in many, and gizmos outline the rectangles when misDraw is set.
 */
using UnityEngine;

public class GL07_Rect : MT_Base<GL07_Rect>
{ 
	public bool	misDraw;

	

	public Vector2[] many;

	protected override void OnDrawing()
	{
		if(!misDraw)
		{
			return ;
		}

		Gizmos.color = Color.red;
		var i = 0;
		foreach(Transform t in transform)
		{
			if(many == null || i >= many.Length)
			{
				return;
			}

			Gizmos.DrawWireCube(t.position, many[i]);

			i++;
		}

	}

	public Vector3	getRandomPosition()
	{
		// Only child 0 and many[0] are used, giving a uniform point inside the first rectangle,
		// centred on the child.
		int index = 0;
		var v = many[index] * 0.5f;
		return transform.GetChild(index).position
			 + new Vector3(
			 	Random.Range(-v.x, v.x),
			 	Random.Range(-v.y, v.y),
			 	0
			 	);	
	}
}
