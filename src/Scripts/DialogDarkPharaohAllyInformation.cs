using UnityEngine;

/// <summary>
/// Adds no behaviour beyond DialogBase. Start is empty.
/// </summary>
public class DialogDarkPharaohAllyInformation : DialogBase 
{
   
	// Use this for initialization
	void Start ()
	{
	
	}
}
