using System;

namespace Facebook.Unity
{
    /// <summary>
    /// Delegate executed when the dialog is shown or hidden
    /// </summary>
    public delegate void HideUnityDelegate(bool isUnityShown);
}
