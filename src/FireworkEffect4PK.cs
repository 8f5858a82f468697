using UnityEngine;


/// <summary>
/// 烟花特效_PK.
/// </summary>
public class FireworkEffect4PK : FireworkEffectBase
{
	/// <summary>
	/// 播放.
	/// </summary>
	/// <param name="_isUp">If set to <c>true</c> 上面播放.</param>
	public override void ShowEffect (bool _isUp)
	{
		// Versus variant only plays at the upper position; a false call does nothing.
		if(_isUp)
		{
			base.ShowEffect(_isUp);
		}
	}
}
