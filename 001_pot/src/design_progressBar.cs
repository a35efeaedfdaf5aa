using UnityEngine;

/// <summary>
/// ProgressBarのデバック用.
/// </summary>
public class design_progressBar : SceneBase
{
}
