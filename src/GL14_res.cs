/*
 * Maps each large sprite by its name so GL14_mgr can fetch the one named like a found mantis; a
 * duplicate sprite name throws in Awake, and an unknown name throws in getBigMantisFromName.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class GL14_res : MT_Base<GL14_res> {

    Dictionary<string, Sprite> m_dicMantis = new Dictionary<string, Sprite>();
    public Sprite[] m_bigMantis;

    protected override void Awake()
    {
        base.Awake();
        foreach (Sprite item in m_bigMantis)
        {
            m_dicMantis.Add(item.name, item);
        }
    }


    public Sprite getBigMantisFromName(string NAME)
    {
       return m_dicMantis[NAME];
    }
	
}
