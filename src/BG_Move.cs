/*
 * Scrolls a background tile down at half the shared Controller.dy each frame, with its texture
 * chosen once from Controller.BG_Index.
 */
using UnityEngine;

public class BG_Move : MonoBehaviour {

	public Texture[] textures;
	private Transform t = null; 
		
		public void Awake () {
		
			t = transform;
		}
		
		public void Start(){
		
			renderer.material.mainTexture = textures[Controller.BG_Index];
		}

		public void Update () {
		
			Vector3 position = t.position;
			position.y = t.position.y - Controller.dy*0.5f;
			t.position = position;
			
			// Below -12 the tile jumps up 30 units, so -12.4 becomes 17.6 and the scroll loops.
			if( t.position.y < -12){
				
				position = t.position;
				position.y = t.position.y + 30;
				t.position = position;
			}
		}
}
