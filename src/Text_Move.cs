using UnityEngine;

public class Text_Move : MonoBehaviour {

	// Update is called once per frame
	public void Update () {

		// Moves at the full scroll speed, so the text stays fixed to the field and is removed once
		// below y -1.
		transform.position = new Vector3(transform.position.x, transform.position.y - Controller.dy, transform.position.z);
		
		if (transform.position.y < -1)
			Destroy(gameObject);
	}
}
