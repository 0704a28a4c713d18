/*
 * Sweeps a particle emitter diagonally across the main orthographic camera's view, plays a sound,
 * and invokes the callback once the sweep nears its end. Start runs Init, which sets the corner
 * and direction that beginToPlay reads.
 */
using UnityEngine;
using System.Collections;
using System;

public class G2Effect : MonoBehaviour
{
	void Start ()
	{
		Init();
	}

	public float m_left = -2.38f; // 屏幕左边线上移2.38粒子位置
	public float m_right = 15.67f; // 右边线离开15.67
	private Vector3 m_dir;
	private Vector3 m_topleft; // 照相机坐标，相机坐标的左上角
	public IEnumerator beginToPlay(Action ok)
	{
		IWSound.pingtu_texiao_jieduanxing ();
		particleSystem.enableEmission = true;
		if (!particleSystem.isPlaying)
			particleSystem.Play();
		transform.position = m_topleft + m_left * m_dir;
		Vector3 des = m_topleft + m_right * m_dir;
		// Each step covers a time-scaled share of the remaining gap, so the motion slows near des
		// and the loop ends within 0.5 units.
		while (Vector3.Distance(transform.position, des) > 0.5f)
		{
			transform.position = Vector3.Lerp(transform.position, des, Time.deltaTime * 2);
			yield return new WaitForSeconds(0.016f);
		}
		particleSystem.enableEmission = false;
		
		ok();
	}
	void Init()
	{
		Camera cc = Camera.main;
		float size = cc.orthographicSize;
		float width = size * cc.aspect;
		m_topleft = new Vector3(-width, size, -5f);
		m_dir = new Vector3(width, -size, -5f);
		m_dir.Normalize();
	}
}
