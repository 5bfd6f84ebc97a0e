using UnityEngine;
using System.Collections;


//controls the animation when moving your fires from side to side
//taken from the tutorial in which preto-typing is to take place.

class AnimateTiledTexture : MonoBehaviour {

	private int index = 0;

	public int columns = 2;
	public int rows = 2;
	public float framesPerSecond = 10f;

	void Start () 
	{
		StartCoroutine(updateTiling());

		Vector2 size = new Vector2 (1.0f / columns, 1.0f / rows);
		
		// The shared material is changed, so every renderer using it animates together.
		renderer.sharedMaterial.SetTextureScale ("_MainTex", size);
	}
	IEnumerator updateTiling () 
	{
		while (true) {
			// The index advances before the first offset, so the first tile shown is tile 1, not
			// tile 0.
			index++;
			if (index >= rows*columns ) {
				index = 0;
			}

			// x is the fractional part of index/columns and y is the row. With 2 columns, 2 rows
			// and index 3, the offset is (0.5, 0.5).
			Vector2 offset = new Vector2(
				(float)index / columns - index / columns, 
				(float)(index/columns) / rows );		
					
			renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);

			yield return new WaitForSeconds(1/framesPerSecond);
		}
	}
}
