/*
 * Holds the battle cost, raises it on a timer up to a maximum and shows it on a header number.
 * Init sets the start value, the cap and the recovery interval from master data; the owner then
 * calls doUpdate each frame, which runs CostIncreaseChk and refreshes the display. In a multi
 * battle only the master client raises cost, through the event passed to Init; otherwise
 * CostCalculation adds it here, clamped to 0..costMax.
 */
using UnityEngine;


public class ControlCost : MonoBehaviour
{
	[SerializeField]
	private int costValue = 10;
	public int CostValue { get { return costValue; } }

	[SerializeField]
	private int costMax = 20;
	public int CostMax { get { return costMax; } set { costMax = value; } }
	private int costIncreaseQuantity = 1;
	private float cost_measure_timer = 0;
	private float cost_measure_delay = 1.0f;

	private int startCost = 20;
	public int StartCost { get { return startCost; } }

	private int total_spend_cost = 0;
	public int TotalSpendCost { get { return total_spend_cost; } }


	public CostNumberPrefab showCostPrefab;
	[SerializeField]
	private headerNum showCost;

    private bool multi_battle = false;
    public bool isMultiBattle { get { return multi_battle; } }
    private bool master_cliant = false;
    public bool isMasterCliant { get { return master_cliant; } set { master_cliant = value; } }

    private bool debug_multi_mode = false;
    /// <summary>
    /// The debug mode raises each recovery step from 1 to 4.
    /// </summary>
    public bool DebugMultiMode { get { return debug_multi_mode; } set { debug_multi_mode = value; if (value) { costIncreaseQuantity = 4; } else { costIncreaseQuantity = 1; } } }

    private MainCardScreen.CostAllAddEvent cost_add_event;
    public void Init(int shoki, int max, bool multi_battle, bool master_cliant, MainCardScreen.CostAllAddEvent cost_add)
    {
        this.multi_battle = multi_battle;
        this.master_cliant = master_cliant;
        this.cost_add_event = cost_add;
		startCost = shoki;
		costValue = shoki;
		costMax = max;
		cost_measure_timer = 0;
		cost_measure_delay = pot.MstData.LibraryIndividualsValueData.Get(pot.IndividualsValueType.cost_recovery_time).Value;
	}

	
    /// <summary>
    /// Brings the cost back up to the start value only when it has fallen below it; a higher cost
    /// is kept.
    /// </summary>
    public void GameOverReset()
    {
        if (startCost > costValue)
        {
            SetCost(StartCost);
        }
    }
	
	void Start()
	{
		cost_measure_timer = 0;
		cost_measure_delay = 500;
	}


	public void doUpdate()
	{
		if (CostIncreaseChk())
		{
		}
		doUpdate_show();
	}

	public void doUpdate_DefenceMap()
	{
		doUpdate_show();
	}
		
	public void doUpdate_show()
	{
		// The display stops at 999 while the stored value can be higher.
		if (costValue > 999)
		{
			showCost.setValue(999);
		}
		else
		{
			showCost.setValue(costValue);
		}
	}

	/// <summary>
	/// The timer only advances while cost is below the cap. Once it reaches the delay, every whole
	/// interval is drained: with a 1.0 delay and 2.3 stored, count is 2 and 0.3 is left, so 2 steps
	/// are added at once. The timer does not advance in a frame that adds cost.
	/// </summary>
	public bool CostIncreaseChk()
	{
		if (costValue >= costMax)
		{
			return false;
		}

		if (cost_measure_delay <= cost_measure_timer)
		{
			int count = 0;
			while (cost_measure_delay <= cost_measure_timer)
			{
				cost_measure_timer -= cost_measure_delay;
				++count;
			}
            if (isMultiBattle)
            {
                if (isMasterCliant && cost_add_event != null)
                    cost_add_event(costIncreaseQuantity * count);
            }
            else
            {
                CostCalculation(costIncreaseQuantity * count);
            }

			return true;
		}
		else
		{
			cost_measure_timer += Time.deltaTime;
		}
		
		return false;
	}

	/// <summary>
	/// Negative amounts are added to the total spent even when the result is clamped. Example: cost
	/// 18, cap 20, adding 5 gives 20; cost 3, adding -5 gives 0 with 5 counted as spent.
	/// </summary>
	public void CostCalculation(int addCost)
	{
		if (addCost < 0)
		{
			total_spend_cost += - addCost;
		}

		if (costValue + addCost >= costMax)
		{
			costValue = costMax;
			return;
		}
		
		if (costValue + addCost <= 0)
		{
			costValue = 0;
			return;
		}
		
		costValue += addCost;		
	}

	public void SetCost(int setValue)
	{
		if (setValue >= costMax)
		{
			costValue = costMax;
			return;
		}
		
		if (setValue <= 0)
		{
			costValue = 0;
			return;
		}
		
		costValue = setValue;		
	}
}
