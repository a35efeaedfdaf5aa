/// <summary>
/// マルチバトルでの立場: the room maker is the host.
/// </summary>
public static class MULTIKING
{
	public const RuntimeData.MultiKind _MAKE_ = RuntimeData.MultiKind.host;
}
