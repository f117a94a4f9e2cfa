/*
 * Swaps its material texture every frameTime seconds.
 */
using UnityEngine;

public class EnemyAnimation : MonoBehaviour {
	public Texture[] textures;
	public int frameNum;
	public float frameTime = 0.1f;

	int frameCount;
	float frameTimeStep;

	void Update()
	{
		if(frameTimeStep < frameTime)
			frameTimeStep += Time.deltaTime;
		else
		{
			frameTimeStep = 0;
			frameCount ++;
			// frameCount runs from 0 to frameNum inclusive, so textures needs frameNum + 1
			// entries.
			if(frameCount > frameNum)
				frameCount = 0;

			renderer.material.mainTexture = textures[frameCount];
		}
	}
}
