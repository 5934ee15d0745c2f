using System;
using System.Collections.Generic;
#region Usings
using UnityEngine;


#endregion

#region AtlasNode

/// <summary>
/// A - subdivison node within an Atlas's pool.  
/// 
/// An Atlas holds a root atlas node, and can request subdivision - 
/// based classification of the texture space to be created on the fly.
/// 
/// The types are continually nested - so each Node pair is a further subdivision.
/// 
/// </summary>
public class AtlasNode {
	private static readonly int TEXTURE_PADDING = 2;
	private static readonly bool BLEED;
	
	// Need the proper constructor - so seed the child index here...
	public AtlasNode (int i) {
		LeafIndex = i;
		AsyncFinished = (Texture2D texture) => {
			// Unity's bool conversion also treats a destroyed texture as missing. In that case
			// nothing is built, but OnAsyncFinished still fires.
			if(texture) {
				//Go into this only after the Async is complete
				texture.filterMode = FilterMode.Bilinear;
				//Effectively switch everything out.
				Build(texture);
				// Set before the UV pass so the node counts as loaded even if later steps throw.
				imageLoaded = true;
				//Finish up by declaring the UV
				RecalculateUvRect();
				// Unload is extremely important - this pulls things out of the resident pool -
				// and it keeps us from having leaks and dangling texture items
				if(bundleObj != null) {
					//Unload whole thing
					bundleObj.Unload();
					// The bundle is dropped only after Build has copied its pixels into the render
					// texture.
					bundleObj = null;//And cleanup
				}
			}
			//Just in case
			if(OnAsyncFinished != null)
				OnAsyncFinished();
		};
	}

	#region Node

	// This node is one of two in the hierarchy - (child) - for subdivision of the space
	public AtlasNode[] child;
	
	// Does this node hold an image?
	public bool hasImage;

	// Has the image been copied into the atlas?
	public bool imageLoaded;

	// This holds the combined rect of texture's dimensions, but we don't set its location until needed.
	public Rect rc = new Rect (0, 0, 0, 0);

	//This is more of an option menu for how we sort an atlas
	public int sortIndex;

	//Test string name
	public string name = "Unknown";

	//We hold onto these so as to return a sprite
	public Rect uvRect;

	//The sprite built from our uv rect
	public Sprite Sprite;

	//Image color
	public Color color = Color.white;

	public RalroRoBundleObject BundleObject;

	//Which child index
	public int LeafIndex;

	// Keep track of our bundle - because if we flush the atlas
	// we still lose the reference otherwise
	public RalroRoBundleObject bundleObj;

	// Called on an empty tree - root node is the advertised size of the atlas
	// The atlas object seeds the values
	public AtlasNode Insert(int width, int height, int index) {
		// An inner node holds no image itself. Child 0 is tried before child 1, and null comes
		// back only when neither subtree has room.
		if(child != null) {
			//Go one level deep and check it
			AtlasNode retval = child[0].Insert(width, height, index);
			if(retval != null) {
				return retval;
			} else {
				//Same thing for the other child
				return child[1].Insert(width, height, index);
			}
		} else if(hasImage) {
			//This whole branch has the texture in it in this atlas
			return null;
		} else if (!ImageFits (width, height, rc)) {
			return null;
		} else if (PerfectFit (width, height, rc)) {
			//I have an image and this is a node within the atlas.
			hasImage = true;
			//Assign this
			sortIndex = index;
			color = ColorExtension.Random();
			return this;
		}

		//This splits the space into two bits,
		// either on the left or top,
		// depending on whether the width or height is larger
		// between the image and the node.
		child = new AtlasNode[2];
		//0 and 1 - we store which node has an image vs. space for subdivision
		child[0] = new AtlasNode(0);
		child[1] = new AtlasNode(1);
		// Negative deltas cannot reach this point, because ImageFits has already rejected cells
		// smaller than the image.
		float deltaW = rc.width - width;
		float deltaH = rc.height - height;
		// Splits along the side with more space left over, so child 0 keeps the cell's full length
		// on the other side. The image then either fits child 0 exactly or splits it once more.
		if(deltaW > deltaH) {
			//fill out the child bits if we can - y's the same, height is the same - we change x and width
			child[0].rc = new Rect(rc.xMin, rc.yMin, width, rc.height);
			// TEXTURE_PADDING leaves a two-pixel gap after the first child. Splitting a 256-wide
			// cell for a 64-wide image gives child 0 at x=0 with width 64 and child 1 at x=66 with
			// width 190.
			child[1].rc = new Rect(rc.xMin + width + TEXTURE_PADDING, rc.yMin,
			                       rc.width - (width+TEXTURE_PADDING), rc.height);
		} else {
			child[0].rc = new Rect(rc.xMin, rc.yMin, rc.width, height);
			child[1].rc = new Rect(rc.xMin, rc.yMin + height + TEXTURE_PADDING,
			                       rc.width, rc.height - (height + TEXTURE_PADDING));
		}
		
		//Go deep either way
		return child[0].Insert(width, height, index);
	}
	
	/// <summary>
	/// Helper method - looks for the node with the name in it. 
	/// </summary>
	/// <returns><c>true</c>, if a node with the name was found, <c>false</c> otherwise.</returns>
	/// <param name="search">Search.</param>
	public bool Contains(string search) {
		if(name == search)
			return true;
		if(child != null) {
			if(child[0].Contains(search))
				return true;
			if(child[1].Contains(search))
				return true;
		}
		return false;
	}

	private static bool ImageFits(int width, int height, Rect rect) {
		//Find out if this node can hold the image at all.
		return rect.width >= width && rect.height >= height;
	}

	private static bool PerfectFit(int width, int height, Rect rect) {
		//Means that the node is the same width and height,
		// so we can assign this to the current rect.
		return rect.width == width && rect.height == height;
	}
	
	public void GetNames(ref List<string> result) {
		if(hasImage) {
			result.Add (name);
		}
		if(child != null) {
			if(child[0] != null) {
				child[0].GetNames(ref result);
			}
			if(child[1] != null) {
				child[1].GetNames(ref result);
			}
		}
	}
	
	public void GetBounds(ref List<AtlasNode> result) {
		if(hasImage) {
			result.Add (this);
		}
		if(child != null) {
			if(child[0] != null) {
				child[0].GetBounds(ref result);
			}
			if(child[1] != null) {
				child[1].GetBounds(ref result);
			}
		}
	}
	
	public void Clear() {
		if(child != null) {
			if(child[0] != null) {
				child[0].Clear();
			}
			if(child[1] != null) {
				child[1].Clear();
			}
		}
		// The node becomes one free cell over its rect again.
		child = null;
		hasImage = imageLoaded = false;
		BundleObject = bundleObj = null;
	}
	
	public void RecalculateUvRect() {
		if(child != null) {
			if(child[0] != null) {
				child[0].RecalculateUvRect();
			}
			if(child[1] != null) {
				child[1].RecalculateUvRect();
			}
		}
		if(hasImage) {
			// UVs are the cell rect divided by the render texture size. For example, x = 66 on a
			// 256 sheet gives about 0.258.
			uvRect.x = rc.x / RuntimeAtlas.renderTexture.width;
			uvRect.y = rc.y / RuntimeAtlas.renderTexture.height;
			if(LeafIndex == 0) {
				uvRect.width = rc.width / RuntimeAtlas.renderTexture.width;
				uvRect.height = rc.height / RuntimeAtlas.renderTexture.height;
			} else {
				uvRect.width = rc.width / RuntimeAtlas.renderTexture.width;
				uvRect.height = rc.height / RuntimeAtlas.renderTexture.height;
			}
		}
		// The sprite is rebuilt on every recalculation whenever a bundle is attached, using the
		// current uvRect. The one it replaces is destroyed.
		if(BundleObject != null) {
			if(Sprite != null)
				UnityEngine.Object.Destroy(Sprite);
			Sprite = Sprite.Create(
				Texture2D.blackTexture,
				uvRect,
				BundleObject.Manifest.Sprite.Value.Pivot.Value.vector,
				BundleObject.Manifest.Sprite.Value.PixelsPerUnit,
				BundleObject.Manifest.Sprite.Value.Extrude,
				(SpriteMeshType)BundleObject.Manifest.Sprite.Value.MeshTypeInternal,
				BundleObject.Manifest.Sprite.Value.Border.Value.vector
			);
		}
	}
	
	public void IncreaseSize(Vector2 size, bool topLeft) {
		if(child != null) {
			if(child[0] != null) {
				// Child 0 always receives false, and only child 1 passes on the caller's flag.
				child[0].IncreaseSize(size, false);
			}
			if(child[1] != null) {
				child[1].IncreaseSize(size, topLeft);
			}
		} else if(!hasImage) {
			// Only free leaves that end on the previous sheet edge (the new Size minus the added
			// size) grow. Size must already hold the new total before this is called. For example,
			// a cell ending at 256 grows after Size goes from 256 to 512.
			if(rc.x + rc.width == RuntimeAtlas.Size.x - size.x) {
				rc.width += size.x;
			}
			if(rc.y + rc.height == RuntimeAtlas.Size.y - size.y) {
				rc.height += size.y;
			}
		}
	}
	
	public void DrawGizmos() {
		Gizmos.color = color;
		if(child != null) {
			if(child[0] != null) {
				child[0].DrawGizmos();
			}
			if(child[1] != null) {
				child[1].DrawGizmos();
			}
		} else if(hasImage) {
			Gizmos.DrawWireCube(rc.center, rc.size);
		} else {
			Gizmos.DrawWireCube(rc.center, rc.size);
			// Free cells that touch the right or top edge are tinted green because IncreaseSize
			// can grow them.
			if(rc.x + rc.width == RuntimeAtlas.Size.x) {
				Gizmos.color = Color.green.SetAlpha(0.2f);
			} else if(rc.y + rc.height == RuntimeAtlas.Size.y) {
				Gizmos.color = Color.green.SetAlpha(0.2f);
			} else {
				Gizmos.color = color.SetAlpha(0.2f);
			}
			Gizmos.DrawCube(rc.center, rc.size);
		}
	}
	
	public void Build(Texture image) {
		if(child != null) {
			if(child[0] != null) {
				child[0].Build(image);
			}
			if(child[1] != null) {
				child[1].Build(image);
			}
		}
		if(image != null) {
			var p = Vector4.zero;
			// Packs the cell position and size relative to the render texture for the copy shader.
			// For a 64x64 cell at x=0 on a 256 sheet, p.x = (0 - 256 + 64) / 64 = -3 and p.z = 64
			// / 256 = 0.25.
			p.x = (2f * rc.x - RuntimeAtlas.renderTexture.width + rc.width) / rc.width;
			p.y = (2f * rc.y - RuntimeAtlas.renderTexture.height + rc.height) / rc.height;
			p.z = rc.width / RuntimeAtlas.renderTexture.width;
			p.w = rc.height / RuntimeAtlas.renderTexture.height;
			RuntimeAtlas.copyMaterial.SetVector("_Parameter", p);
			// Blits into the shared render texture using the _Parameter vector set just above, so
			// the two steps must stay in this order.
			Graphics.Blit(image, RuntimeAtlas.renderTexture, RuntimeAtlas.copyMaterial);
			RecalculateUvRect();
		}
	}
	public Action<Texture2D> AsyncFinished;
	/// <summary>
	/// Starts as an empty action, so subscribers can use += without creating the delegate first.
	/// </summary>
	public Action OnAsyncFinished = () => {};
	#endregion
}

#endregion
