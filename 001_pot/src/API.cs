/// <summary>
/// Status values the API callbacks receive (ApiService: 1 is success).
/// </summary>
public static class API
{
	public const int SUCCESS = 1;
}
