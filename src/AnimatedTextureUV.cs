using UnityEngine;
/// <summary>
/// Plays a sprite sheet of TileX by TileY frames by moving the material's texture offset and scale
/// every frame.
/// </summary>
public class AnimatedTextureUV : MonoBehaviour
{
	public float uvAnimationTileX = 1f;
	public float uvAnimationTileY = 1f;
	public float framesPerSecond = 10.0f;
	void Update()
	{
		// Calculate index
		float index = Mathf.Floor(Time.time * framesPerSecond);
		// repeat when exhausting all frames
		index = index % (uvAnimationTileX * uvAnimationTileY);

		// Size of every tile
		Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);

		// split into horizontal and vertical index
		float uIndex = index % uvAnimationTileX;
		// With 4 by 2 tiles and index 5: size (0.25, 0.5), u 1, v 1, so the offset is (0.25, 0).
		float vIndex = Mathf.Floor(index / uvAnimationTileX);

		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		Vector2 offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale("_MainTex", size);
	}
}
