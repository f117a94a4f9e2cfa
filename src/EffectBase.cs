/*
 * Destroys its object after life seconds of frame time.
 */
using UnityEngine;

public class EffectBase : MonoBehaviour
{
	public float life;
		
	void Update ()
	{
		life -= Time.deltaTime;
		if(life <= 0)
			Destroy(gameObject);
	}
}
