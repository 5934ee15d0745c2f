/*
 * Nudges this object's local position down once in Awake when the main camera's aspect ratio
 * matches one of several portrait ratios, as judged by MathfHelper.ApproximatelyScale. Objects
 * whose name contains "Store" or "GUI_ENDGAME_MENU_640" get -0.02 passed to AddY, and all others
 * get -0.09.
 */
using UnityEngine;
using RalroRo.Helpers;

public class AdReposition : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
	{
		// The checks are separate ifs, not else-ifs, so the offset is applied once for every ratio
		// that matches; 1.5/2.25 is 2:3, about 0.667.
		if (MathfHelper.ApproximatelyScale (Camera.main.aspect, 1.5f / 2.25f))
		{
			if (gameObject.name.Contains ("Store") || gameObject.name.Contains ("GUI_ENDGAME_MENU_640")) 
			{
				gameObject.transform.localPosition = gameObject.transform.localPosition.AddY (-0.02f);
			}
			else
			{
				gameObject.transform.localPosition = gameObject.transform.localPosition.AddY (-0.09f);
			}
		}
		
		if (MathfHelper.ApproximatelyScale (Camera.main.aspect, 6f / 10f))
		{
			if (gameObject.name.Contains ("Store") || gameObject.name.Contains ("GUI_ENDGAME_MENU_640")) 
			{
				gameObject.transform.localPosition = gameObject.transform.localPosition.AddY (-0.02f);
			} 
			else
			{
				gameObject.transform.localPosition = gameObject.transform.localPosition.AddY (-0.09f);
			}
		}
		
		if (MathfHelper.ApproximatelyScale (Camera.main.aspect, 9f / 16f))
		{
			if (gameObject.name.Contains ("Store") || gameObject.name.Contains ("GUI_ENDGAME_MENU_640")) 
			{
				gameObject.transform.localPosition = gameObject.transform.localPosition.AddY (-0.02f);
			} 
			else
			{
				gameObject.transform.localPosition = gameObject.transform.localPosition.AddY (-0.09f);
			}
		}
		
		// A 5:8 aspect (0.625) can match this check but leaves the position unchanged.
		if (MathfHelper.ApproximatelyScale (Camera.main.aspect, 5f / 8f))
		{

		}
		
		if (MathfHelper.ApproximatelyScale (Camera.main.aspect, 3f / 4f))
		{
			if (gameObject.name.Contains ("Store") || gameObject.name.Contains ("GUI_ENDGAME_MENU_640")) 
			{
				gameObject.transform.localPosition = gameObject.transform.localPosition.AddY (-0.02f);
			} 
			else
			{
				gameObject.transform.localPosition = gameObject.transform.localPosition.AddY (-0.09f);
			}
		}
	}
}
