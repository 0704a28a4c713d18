/*
 * Ramps the background blur over one second: blurRadius up to 20 on the quad's material, or,
 * without the shader, the quad sprite's alpha up to 1.
 */
using UnityEngine;

public class GL08_Photo_MohuState : GL08_Photo.SCState
{
	private float time;
	private SpriteRenderer sp;
	public override void Execute (SCTouchObject target)
	{
		base.Execute (target);
		
		if(time > 1f)
		{
			
			return ;
		}
		time += Time.deltaTime ;

	    	
		float radius = 20 * Mathf.Clamp01(time); 
		if(Itself.m_UsedShader)
		{
			Itself.Quad.renderer.material.SetFloat("blurRadius", radius);
		}
		else
		{
			if(sp==null)
				sp= Itself.Quad.GetComponent<SpriteRenderer>();
			Color c= sp.color;
			c.a= Mathf.Clamp01(time);
			sp.color= c;
		}
		
	}
}
