/*
 * Sways its object sideways at 3 units per second, reversing every two thirds of a second because
 * distance gains 3 per second and flips past 2.
 */
using UnityEngine;

public class Enemy02_Move : MonoBehaviour
{
	float distance;
	bool turn;
	Transform t;

	void Awake() => t = transform;

	void Update()
	{
		distance += 3 * Time.deltaTime;
		if(distance > 2)
		{
			turn = !turn;
			distance = 0;
		}

		if(turn)
			t.position = new Vector3(t.position.x - 3 * Time.deltaTime,  t.position.y,  t.position.z);
		else
			t.position = new Vector3(t.position.x + 3 * Time.deltaTime,  t.position.y,  t.position.z);
	}
}
