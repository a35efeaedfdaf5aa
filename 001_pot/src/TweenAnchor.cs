/// <summary>
/// Anchor kinds named by TopMenuScene's using alias; no value is used.
/// </summary>
public static class TweenAnchor {
	public enum Anchor {
	}
}
