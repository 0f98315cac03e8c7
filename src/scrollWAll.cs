/*
 * Each frame shifts the material's texture offset by uvAnimationRate per second, one texture width
 * per second by default.
 */
using UnityEngine;
public class scrollWAll : MonoBehaviour {
	
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	
	Vector2 uvOffset = Vector2.zero;

	void LateUpdate() 
	{
        uvOffset += ( uvAnimationRate * Time.deltaTime );
		renderer.material.SetTextureOffset( textureName, uvOffset );


	}
}
