/*
 * A progress bar. Start places it 0.5 units below the top of the orthographic camera view. The run
 * state then moves the marker every frame to the manager's current progress.
 */
using UnityEngine;

public class GL07_ViewProcess : MT_Base
{
	public class	GL07_ViewProcess_State : SCBaseState<GL07_ViewProcess>
	{
		
	}

	public Transform		Point;

	public void setPointOnProcess(float d)
	{
		Vector3 pos = Point.localPosition;
		// Progress from -1 to 1 maps to x from -1.9 to 1.9; for example, 0.3 gives 0.57.
		pos.x = 1.9f * d;
		Point.localPosition = pos;
	}

	protected override void Start()
	{
		base.Start();
		Vector3 pos = transform.position;
		pos.y = Camera.main.orthographicSize - 0.5f;
		transform.position = pos;

		MainFSM.ChangeState(new GL07_ViewProcess_RunState());
	}
}

public class	GL07_ViewProcess_RunState : GL07_ViewProcess.GL07_ViewProcess_State
{
	public override void Execute (SCTouchObject target)
	{
		Target.setPointOnProcess(MT_Base<GL07_mgr>.Single.GameData.getProcess());
	}
}
