/*
 * Gives each subclass T a static Single handle to its latest awakened instance.
 */
using UnityEngine;
public class GL02_Base : MT_Base {
}
public class GL02_Base<T> : GL02_Base where T : GL02_Base {

	private static T m_single;
	public static T  Single {
		get {
			return m_single;
		}
	}
	protected override void Awake()
	{
		base.Awake();
		m_single = this as T;
	}
}
