using UnityEngine;

/// <summary>
/// Stand-in for the device's app bundle info: the version shipped with the game
/// (Resources/bundleVersion, the same text player/getAccessDomain sends).
/// </summary>
public static class appBundleInfo
{
	public static string bundleVersion
	{
		get { return Resources.Load<TextAsset>("bundleVersion").text.Trim(); }
	}
}
