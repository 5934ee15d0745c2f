/*
 * At start, puts a fixed letter set at size 50 into the font's texture, then logs the vert
 * rectangle of each letter read back at that size.
 */
using UnityEngine;

public class FonstSprite : MonoBehaviour {

	public Font font;
	public Color color;
	
	void Start () {
		var characters = "aAbBcCdDefghijklmMnNoOpqrst";

		font.RequestCharactersInTexture(characters, 50);

		var chars = characters.ToCharArray();
		var value = 0f;

		foreach (var t in chars) 
		{
			CharacterInfo info;
			
			font.GetCharacterInfo(t, out info, 50);
			
			Debug.Log(t + " " + info.vert);
			 
			value += info.width / 2f;
			
			var x = value + info.vert.x / 2;
			var y = info.vert.y + info.vert.height / 2;
		}
	}
}
