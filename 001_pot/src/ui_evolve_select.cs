using UnityEngine;

/// <summary>
/// 強化(進化)
/// </summary>
public class ui_evolve_select : ui_stlengthen_select  
{
}
