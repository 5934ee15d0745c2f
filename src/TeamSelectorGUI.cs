/*
 * Wraps one scrollable team list: SetAll or SetEU picks the full catalog or only IsEbTeam teams,
 * rebuilds the scroll rect from those with a flag and centers the given position. Scollable
 * switches dragging and arrows together.
 */
using System.Collections.Generic;
using RalroRo.Helpers;
using UnityEngine;
using UnityEngine.UI;

public class TeamSelectorGUI : MonoBehaviour
{
    public TeamSelectorFlagPool    FlagPool;
    public OptimizedVerticalScrollRect SRect;

    public bool SetMyTeam;
    public bool SetEnemyTeam;
    public GameObject Arrows;

    void SetupRect(int index)
    {
        SRect.Setup();

        SRect.pools.Add( FlagPool );

        // The pool calls FlagCopy to put a team onto each recycled flag element.
        FlagPool.Fill = FlagCopy;

        List<TeamEntry> teams = isEU ? ScriptableObjectBase<TeamCatalog>.Instance.Teams.FindAll(t => t.IsEbTeam) : ScriptableObjectBase<TeamCatalog>.Instance.Teams;

        for (int i = 0; i < teams.Count; i++)
        {
            // Teams with no flag are skipped, so a position counts only flagged teams.
            if (teams[i].FlagBundleObject != null)
            {
                SRect.AddElement(teams[i], 0);
            }
        }

        SRect.Finish();
        SRect.ScrollToCenter(0, index);
    }

    public void Scollable(bool enable)
    {
        Arrows.SetActive(enable);
        SRect.Dragable = enable;
    }

    internal void SetAll(int index)
    {
        // isEU is set before SetupRect, which reads it to choose the list.
        isEU = false;
        SetupRect(index);
    }

    public bool isEU;
    internal void SetEU(int index)
    {
        isEU = true;
        SetupRect(index);
    }

    private void FlagCopy(ScrollRectItem item, ScrollRectElement element)
    {
        if (item.item != null)
        {
            ((TeamSelectorFlagGUI)element).Setup((TeamEntry)item.item);
        }
    }
}
