/*
 * Swaps the texture object on this GameObject's RuntimeRawImage between OffSprite and OnSprite
 * according to an on/off flag, with the image applied only when IsOn is set.
 */
namespace UnityEngine.UI
{
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.EventSystems;
    using UnityEngine.Serialization;

    [RequireComponent(typeof(RuntimeRawImage))]
    public class RuntimeImageSwitcher : UIBehaviour
    {
	    public RalroRoBundleObject OffSprite;
	    public RalroRoBundleObject OnSprite;
        RuntimeRawImage graphic;

        [SerializeField] bool isOn;

        RuntimeRawImage Graphic
        {
            get
            {
                // Unity's boolean check also treats a destroyed component as missing, so the
                // lookup repeats then and is otherwise cached.
                if (!graphic)
                {
                    graphic = GetComponent<RuntimeRawImage>();
                }
                return graphic;
            }
        }

        public bool IsOn
        {
            get { return isOn; }
            set
            {
                // Setting the same value again still reassigns the texture object.
                isOn = value;
                if(isOn){
					Graphic.textureObj = OnSprite;
				}else{
					Graphic.textureObj = OffSprite;
				}
            }
        }
    }
}
