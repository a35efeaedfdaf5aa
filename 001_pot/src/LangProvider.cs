/// <summary>
/// Text provider named by ResUnitSprite_vampire's using alias; the sprite tables use none of it.
/// </summary>
public class LangProvider
{
}
