/*
 * A slot for one mantis, matched by exact object name. White and Black set its material's _R to 1
 * or 0.3. Complete swaps in a plain Sprites/Default material and closes the slot, so later
 * highlight calls reach only the cached old material, and the drag scan skips the slot.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;


public class GL14_sh : MT_Base {

    #region vars

    Material mat;
    bool m_Complete = false;

    #endregion

    protected override void Start()
    {
        base.Start();

        mat = GetComponent<SpriteRenderer>().material;

    }

    public bool IsCanHit()
    {
        return !m_Complete;
    }

    public void White()
    {
        mat.SetFloat("_R", 1);
    }

    public void Black()
    {
        mat.SetFloat("_R", 0.3f);
    }

    public bool IsMatch( string hitName)
    {
        if (this.name == hitName)
        {
            return true;
        }

        return false;
    }

    public void Complete()
    {
        
        GetComponent<SpriteRenderer>().material = new Material(Shader.Find("Sprites/Default"));
        m_Complete = true;
    }


}
