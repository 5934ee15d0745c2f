using UnityEngine;

public class FonstSprite : MonoBehaviour {

	public Font font;
	public Color color;
	
	void Start () {
		var name = "aAbBcCdDefghijklmMnNoOpqrst";

		// The characters must be in the font texture at size 50 before GetCharacterInfo can return
		// their metrics.
		font.RequestCharactersInTexture(name, 50);

		var chars = name.ToCharArray();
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
