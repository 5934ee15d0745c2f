using UnityEngine;

[System.Serializable]
public partial class FadeInOut : MonoBehaviour {
	public Texture fadeOutTexture;
	public float fadeSpeed;
	public int drawDepth;
	public int fadeDir;
	public float nativeVerticalResolution;
	public bool fadeIn_on_start;
	private float alpha;

	public FadeInOut(){
		// A full fade takes 1 / 0.1 = 10 seconds.
		this.fadeSpeed = 0.1f;
		this.drawDepth = -5000;
		this.fadeDir = (-1);
		this.nativeVerticalResolution = 1080.0f;
		this.fadeIn_on_start = true;
	}

	public virtual void  OnGUI (){
		// Fade in/out the alpha value using a direction, speed, and Time.deltaTime to convert the operation to units/seconds
		this.alpha += this.fadeDir * this.fadeSpeed * Time.deltaTime;
		// Clamp the value between 0 and 1
		this.alpha = Mathf.Clamp01(alpha);
		
		// Set color of our GUI (in this case our texture). All color values remain the same & the Alpha is set to the alpha variable
		Color tempColor = UnityEngine.GUI.color;
		tempColor.a = alpha;
		// Color is a struct, so the edited copy must be assigned back.
		UnityEngine.GUI.color = tempColor;
		
		// make sure that all future GUI is drawn at our draw depth
		UnityEngine.GUI.depth = this.drawDepth;
		
		// Draw the texture to fit the entire screen area
		UnityEngine.GUI.DrawTexture(new Rect(0, 0, Screen.height * 2, Screen.width *2), fadeOutTexture);
	}

	// Set fadeDir to the direction parameter making the scene fade in if -1 and out if 1
	public virtual void  fadeIn (){
		this.fadeDir = (-1);	
	}
	
	public virtual void  fadeOut (){
		this.fadeDir = (1);
	}
	
	public virtual void  Start (){
		if (this.fadeIn_on_start) {
			// Start fully covered so the fade-in reveals the scene.
			this.alpha = 1;
			this.fadeIn();
		}
		if (!this.fadeIn_on_start) {
			// fadeDir keeps its default -1, so alpha stays clamped at 0 until fadeOut is called.
			this.alpha = 0;
		}
	}
	
	public virtual void  Main (){
	}
}
