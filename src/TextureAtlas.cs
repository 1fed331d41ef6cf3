/*
 * Packs one texture array into an atlas at startup and writes it as a PNG into the project's
 * Resources folder.
 */
using UnityEngine;

public class TextureAtlas : MonoBehaviour 
{
	
	[SerializeField]
	public Texture2D[] rocketAtlasTexture;
	[SerializeField]
	public Texture2D[] atlasTextures;
	[SerializeField]
	public Texture2D[] texturesDeform;
	[SerializeField]
	public Texture2D[] texturesSmallRedo;
	private Texture2D atlas;
	public Rect[] rects;
	// Use this for initialization
	void Start () {
		atlas = new Texture2D (2048,1024);
		atlas.name = "Gigi";
		// PackTextures uses 8 pixels of padding and caps the atlas at 1024 pixels, and returns a
		// UV rectangle for each input texture.
		rects = atlas.PackTextures (texturesSmallRedo,8,1024);
		byte[] bytes = atlas.EncodeToPNG ();
		// The write target is under Application.dataPath, so the file lands in the Resources
		// folder when run in the editor.
		System.IO.File.WriteAllBytes (Application.dataPath+"/Resources/TexturesAtlasSmallRedo.png",bytes);

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
