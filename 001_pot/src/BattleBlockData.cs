/*
 * Tracks one blocking opponent: the block is active only while the opponent lives, isn't flagged
 * for block refresh and the state is work, and it counts as released otherwise or on release.
 */
using UnityEngine;

public class BattleBlockData
{
	public enum eCond
	{
		_none_,
		work,
		release
	}

	private BaseCharaPrefab opponent;

	private eCond _cond;

	public BaseCharaPrefab Opponent
	{
		get
		{
			return opponent;
		}
	}

	public eCond Cond
	{
		get
		{
			return _cond;
		}
		set
		{
			_cond = value;
		}
	}

	public bool isBlockChara
	{
		get
		{
			if (opponent == null || opponent.isDead || opponent.isBlockRefresh)
			{
				return false;
			}
			return Cond == eCond.work;
		}
	}

	public bool isRelease
	{
		get
		{
			if (opponent == null || opponent.isDead || opponent.isBlockRefresh)
			{
				return true;
			}
			return _cond == eCond.release;
		}
	}

	public BattleBlockData()
	{
	}

	/// <summary>
	/// The state is set to work before the opponent is stored.
	/// </summary>
	public BattleBlockData(BaseCharaPrefab opponent)
	{
		AppendWork();
		this.opponent = opponent;
	}

	public void AppendWork()
	{
		Cond = eCond.work;
	}
}
