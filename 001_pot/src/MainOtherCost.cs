/*
 * Keeps one ControlCost per other player in a serialized list. Entries are addressed by player
 * index for single changes and reads, while the bulk add, init and update calls skip empty slots.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainOtherCost : MonoBehaviour {

	[SerializeField] private List<ControlCost> other_costs = new List<ControlCost>();

	public void CostCalculation( int number, int add)
	{
		other_costs[number].CostCalculation(add);
	}

	public void AllCostCalculation( int add)
	{
		foreach(ControlCost cost in other_costs)
		{
			if (cost == null)
			{
				continue;
			}

			cost.CostCalculation(add);
		}
	}

	public int GetCost( int number)
	{
		return other_costs[number].CostValue;
	}

	public void Init(int cost, int costMax)
	{
		foreach(ControlCost contorl_cost in other_costs)
		{
			if (contorl_cost == null)
			{
				continue;
			}

			// Each other-player cost starts in multi mode, as non-master, with no log callback.
			contorl_cost.Init(cost, costMax, true, false, null);
		}
	}

	public void doUpdate()
	{
		foreach(ControlCost cost in other_costs)
		{
			if (cost == null)
			{
				continue;
			}

			cost.doUpdate();
		}
	}
}
