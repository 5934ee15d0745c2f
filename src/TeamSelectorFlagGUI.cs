/*
 * One flag in a team picker list: it holds its team and flag texture, and on each scroll scales,
 * fades and pulls its image toward the list center, with nearer flags drawn on top.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamSelectorFlagGUI : ScrollRectElement
{
    public Transform CenterTransform;
    public Transform CenterIcon;
    public Transform ImageTransform;
    public RuntimeRawImage image;
    public TeamEntry Team;

    public float DistanceToCenter
    {
        get
        {
            return Mathf.Abs(CenterIcon.position.x - CenterTransform.position.x);
        }
    }

    public void Setup(TeamEntry entry)
    {
        if (entry != null)
        {
            Team = entry;
            image.textureObj = entry.FlagBundleObject;
        }
        else
        {
            image.textureObj = null;
        }
    }

    protected override void Start()
    {
        base.Start();
        // The image moves out to this element's parent so sibling order among images decides which
        // is drawn on top.
        ImageTransform.parent = transform.parent;
    }

    public void OnScroll(int index)
    {
        // Example: 2 units from center gives distance 0.3, scale 0.7, alpha 2.2, and the image
        // shifted 0.9 toward center; at 4 units the scale clamps to 0.5.
        float distance = (CenterIcon.position.x - CenterTransform.position.x) * 0.15f;
        float absDistance = Mathf.Abs(distance);

        float escala = 1 - absDistance;
        escala = Mathf.Clamp(escala, 0.5f, 1f);

        ImageTransform.localScale = new Vector3(escala, escala, escala);
        image.color = new Color(escala, escala, escala, 4 - Mathf.Abs(distance * 6));
        ImageTransform.position = CenterIcon.position.SetX(CenterIcon.position.x - distance * 3);
        ImageTransform.SetSiblingIndex(index);
    }
}
