using UnityEngine;

/// <summary>
/// 播放音频组件的扩展方法
/// </summary>
public static class AudioSourceCompExtension
{
    /// <summary>
    /// 停止播放音频
    /// </summary>
    public static void Stop(this AudioSourceComp comp)
	{
		// Extension methods can be called on a null reference, so this check lets callers stop a
		// missing component without testing first.
		if (comp != null)
			comp.InternalStop();
	}

	/// <summary>
	/// 淡出并停止播放音频
	/// </summary>
	/// <param name="comp">Comp.</param>
	/// <param name="fadeDuration">Fade duration.</param>
	public static void Stop(this AudioSourceComp comp, float fadeDuration)
	{
		// A null component is skipped in the same way.
		if (comp != null)
			comp.InternalStop(fadeDuration);
	}
}
