/// <summary>
/// Pairs a chest id with a player id in two public fields.
/// </summary>
public class MultiAcquireChestData
{
	public int chest_id;
	public long player_id;

	public MultiAcquireChestData( int chest_id, long player_id)
	{
		this.chest_id = chest_id;
		this.player_id = player_id;
	}

	public MultiAcquireChestData()
	{
	}
}
