using UnityEngine;

/// <summary>
/// 強化(進化)
/// </summary>
public class ui_evolve_compose : ui_chara_compose
{
	 
}
