/*
 * In Start, sets this object's local Y scale from the main camera's aspect and keeps X and Z as
 * they are: 2:3 gives 0.95, 0.6 and 9:16 give 0.85, and 5:8 leaves it alone.
 */
using UnityEngine;
using RalroRo.Helpers;

public class AspectResizer : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if (MathfHelper.ApproximatelyScale (Camera.main.aspect, 1.5f / 2.25f))
		{
			gameObject.transform.localScale = new Vector3 (gameObject.transform.localScale.x, 0.95f, gameObject.transform.localScale.z);
		}
		
		if (MathfHelper.ApproximatelyScale (Camera.main.aspect, 6f / 10f))
		{
			gameObject.transform.localScale = new Vector3 (gameObject.transform.localScale.x, 0.85f, gameObject.transform.localScale.z);
		}
		
		if (MathfHelper.ApproximatelyScale (Camera.main.aspect, 9f / 16f))
		{
			gameObject.transform.localScale = new Vector3 (gameObject.transform.localScale.x, 0.85f, gameObject.transform.localScale.z);
		}
		
		if (MathfHelper.ApproximatelyScale (Camera.main.aspect, 5f / 8f))
		{

		}
		
		if (MathfHelper.ApproximatelyScale (Camera.main.aspect, 3f / 4f))
		{
			// For 3:4 the Y scale follows X instead, e.g. an X of 0.6 gives 0.6 / 0.75 = 0.8.
			gameObject.transform.localScale = new Vector3 (gameObject.transform.localScale.x, gameObject.transform.localScale.x / 0.75f, gameObject.transform.localScale.z);
		}
	}
}
