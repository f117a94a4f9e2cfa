/*
 * Fires one trumpet blast: it picks a random string and spawns one TrumpetBullet per character, at
 * least 0.04 s apart. Once every character is out, it sets TrumpetBullet.trumpetBulletTurn so the
 * letters in flight turn upward, then clears trumpetLaunch and destroys itself.
 */
using UnityEngine;

public class TrumpetAttack : MonoBehaviour {

	public GameObject trumpetBullet;
	public string[] @string;

	bool turnLeft;
	string str;
	int i;
	float timeStep;

	// Use this for initialization
	public void Start () {
		PlayerControl.trumpetLaunch = true;
		// Facing is read once, so turning mid-blast does not change this blast's order or
		// direction.
		turnLeft = PlayerControl.turnLeft;

		str = @string[Random.Range(0, @string.Length)];
		
		// Facing left fires from the first character and facing right from the last. The earliest
		// letters travel furthest, so the word reads left to right either way.
		if (turnLeft)
			i = 0;
		else
			i = str.Length - 1;
		
		// Starting above 0.04 lets the first character fire on the first Update.
		timeStep = 0.1f;
	}
	
	// Update is called once per frame
	public void Update () {
		if (timeStep < 0.04f) {
			timeStep += Time.deltaTime;
			return;
		}	
		
		if (turnLeft) {

			if (i < str.Length) {
				BulletGen();
				i++;
			}
			
			else
				Discard();
		}
		
		else {

			if (i >= 0) {
				BulletGen();
				i--;
			}
			
			else
				Discard();
		}
	}

	public void BulletGen() {
		// The text and direction are set on the prefab before Instantiate, so the new copy carries
		// them.
		trumpetBullet.GetComponent<TextMesh>().text = str[i].ToString();
		trumpetBullet.GetComponent<TrumpetBullet>().turnLeft = turnLeft;
		Instantiate(trumpetBullet, transform.position, Quaternion.Euler(0, 0, 0));

		timeStep = 0;
	}

	public void Discard() {
		TrumpetBullet.trumpetBulletTurn = true;
		PlayerControl.trumpetLaunch = false;

		Destroy(gameObject);
	}
}
