using UnityEngine;

/// <summary>
/// 素材選択(進化)
/// </summary>
public class ui_evolve_material : ui_material_select
{
}
