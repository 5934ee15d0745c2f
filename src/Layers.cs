/// <summary>
/// Collects layer constants: indices and single-bit masks for user layers 8 to 14, a 3D and a 2D
/// hit mask for each layer, and two parallel arrays pairing each layer index with its name.
/// </summary>
public class Layers {
	// Defined Layers
	public const int FIELD_LAYER = 8;
	/// <summary>
	/// Each mask shifts 1 left by the layer index, so FIELD_LAYER 8 gives 256 and
	/// ONLYBALLLAYER_LAYER 14 gives 16384.
	/// </summary>
	public const int FIELD_LAYERMASK = 1 << FIELD_LAYER;
	public const int STADION_LAYER = 9;
	public const int STADION_LAYERMASK = 1 << STADION_LAYER;
	public const int GUI_LAYER = 10;
	public const int GUI_LAYERMASK = 1 << GUI_LAYER;
	public const int GATE_LAYER = 11;
	public const int GATE_LAYERMASK = 1 << GATE_LAYER;
	public const int BALL_LAYER = 12;
	public const int BALL_LAYERMASK = 1 << BALL_LAYER;
	public const int GLOBALPROJECTORLAYER_LAYER = 13;
	public const int GLOBALPROJECTORLAYER_LAYERMASK = 1 << GLOBALPROJECTORLAYER_LAYER;
	public const int ONLYBALLLAYER_LAYER = 14;
	public const int ONLYBALLLAYER_LAYERMASK = 1 << ONLYBALLLAYER_LAYER;

	// Unity Layerhitmasks
	public const int DEFAULT_LAYER_HIT_MASK_3D =-18455;
	/// <summary>
	/// A 2D hit mask of -1 sets all 32 bits in two's complement, and every 2D mask here uses that
	/// value.
	/// </summary>
	public const int DEFAULT_LAYER_HIT_MASK_2D =-1;
	public const int TRANSPARENTFX_LAYER_HIT_MASK_3D =-18456;
	public const int TRANSPARENTFX_LAYER_HIT_MASK_2D =-1;
	public const int IGNORE_RAYCAST_LAYER_HIT_MASK_3D =-18456;
	public const int IGNORE_RAYCAST_LAYER_HIT_MASK_2D =-1;
	public const int WATER_LAYER_HIT_MASK_3D =-18456;
	public const int WATER_LAYER_HIT_MASK_2D =-1;
	
	// Self Defined Layerhitmasks
	public const int UI_LAYER_HIT_MASK_3D =-16385;
	public const int UI_LAYER_HIT_MASK_2D =-1;
	public const int FIELD_LAYER_HIT_MASK_3D =-16385;
	public const int FIELD_LAYER_HIT_MASK_2D =-1;
	public const int STADION_LAYER_HIT_MASK_3D =-18433;
	public const int STADION_LAYER_HIT_MASK_2D =-1;
	public const int GUI_LAYER_HIT_MASK_3D =-18433;
	public const int GUI_LAYER_HIT_MASK_2D =-1;
	public const int GATE_LAYER_HIT_MASK_3D =-19992;
	public const int GATE_LAYER_HIT_MASK_2D =-1;
	public const int BALL_LAYER_HIT_MASK_3D =-1;
	public const int BALL_LAYER_HIT_MASK_2D =-1;
	public const int GLOBALPROJECTORLAYER_LAYER_HIT_MASK_3D =-16385;
	public const int GLOBALPROJECTORLAYER_LAYER_HIT_MASK_2D =-1;
	public const int ONLYBALLLAYER_LAYER_HIT_MASK_3D =-28472;
	public const int ONLYBALLLAYER_LAYER_HIT_MASK_2D =-1;

	
	/// <summary>
	/// LayerValues and LayerNames are parallel arrays: index 5 pairs value 8 with "field", so both
	/// must keep the same length and order. Values 3, 6 and 7 have no entry.
	/// </summary>
	public static int[] LayerValues = new []{
		0,
		1,
		2,
		4,
		5,
		8,
		9,
		10,
		11,
		12,
		13,
		14
	};
	
	/// <summary>
	/// The first five names are Unity's built-in layers 0, 1, 2, 4 and 5; the rest match the
	/// constants above.
	/// </summary>
	public static string[] LayerNames = new []{
		"Default",
		"TransparentFX",
		"Ignore Raycast",
		"Water",
		"UI",
		"field",
		"stadion",
		"GUI",
		"Gate",
		"Ball",
		"GlobalProjectorLayer",
		"OnlyBallLayer"
	};
}
