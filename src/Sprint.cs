/*
 * Each frame turns BallMovement.shootForce into a value from 0 to 100 and uses it to size Vonal
 * and place it along x. Cipo is hidden when the component starts.
 */
using UnityEngine;

public class Sprint : MonoBehaviour
{
	public GameObject Cipo;
	public GameObject Vonal;
	float position;

	void Start()
	{
		Cipo.gameObject.SetActive(false);
	}
	void Update()
	{
		// For example, shootForce 750 gives 50, so Vonal's x scale is 0.5 and its x position is
		// -0.125 + 0.06 = -0.065. A shootForce of 1500 or more caps at 100.
		position = Mathf.Clamp(BallMovement.shootForce / 15, 0, 100);
		Vonal.gameObject.transform.localScale = Vonal.gameObject.transform.localScale.SetX(position / 100);
		Vonal.gameObject.transform.localPosition = Vonal.gameObject.transform.localPosition.SetX(-0.125f + position * 0.0012f);
	}
}
