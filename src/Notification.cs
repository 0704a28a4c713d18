/*
 * Message record naming a sender component and a name, with optional data; the two-argument
 * constructor sets data to null.
 */
using UnityEngine;
	
public class Notification  {
#region Animal_Varibles
	public Component sender;
	public string name;
	public object data;
#endregion

#region Animal_Constructor_Region
	public Notification(Component aSender,string aName)
	{
		sender = aSender;
		name = aName;
		data = null;
    }
	
	public Notification(Component aSender,string aName,object aData)
	{
		sender = aSender;
		name = aName;
		data = aData;		
	}
	#endregion
}
