/*
 * Counts down the super state from InitateData.superTimeMax and draws its icon. When time runs out
 * or a special weapon becomes active, it clears PlayerControl.superMan, lowers
 * Controller.BG_speed_max by 5 and destroys itself.
 */
using UnityEngine;

public class SuperStateTimer : MonoBehaviour {

	public Texture icon;

	public static float time;

	// Use this for initialization
	public void Start () {
		time = InitateData.superTimeMax;
	}

	// Update is called once per frame
	public void Update () {
		time -= Time.deltaTime;

		if (time < 0 || PlayerControl.specialWeaponType != WeaponState.NONE) {
			PlayerControl.superMan = false;
			Controller.BG_speed_max -= 5;
			Destroy(gameObject);
		}
	}

	public void OnGUI () {
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, Controller.guiScale);

		if (time > 3)
			GUI.DrawTexture(new Rect(Controller.xFull * 0.028f, Controller.yFull * 0.208f, 40, 40), icon, ScaleMode.ScaleToFit, true, 0);
		else {
			// In the last 3 seconds the icon blinks every quarter second. For example, time 2.4
			// rounds 9.6 to 10, so the icon is shown, while 2.3 rounds 9.2 to 9, so it is hidden.
			if (Mathf.Round(time * 4) % 2 == 0)
				GUI.DrawTexture(new Rect(Controller.xFull * 0.028f, Controller.yFull * 0.208f, 40, 40), icon, ScaleMode.ScaleToFit, true, 0);
		}
	}
}
