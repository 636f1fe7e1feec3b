/*
 * Turns a release of the Escape key into an OnClick message on this object, unless the static
 * StopEscape flag is set.
 */
using UnityEngine;

//防止跳转时发生逃脱控制
public class Escape : MonoBehaviour
{
	//跳出控制
	public static bool StopEscape;
	
	void Update()
	{
		if((Input.GetKeyUp(KeyCode.Escape))&&(!StopEscape))
		{
			transform.SendMessage ("OnClick",SendMessageOptions.DontRequireReceiver);

			
		}
	}
	
}
