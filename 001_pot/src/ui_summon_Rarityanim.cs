/*
 * Moves the summon direction script into its exit phase when ShowEnd is called.
 */
using UnityEngine;

public class ui_summon_Rarityanim : MonoBehaviour {

	[SerializeField]
	private ui_summon_direction directionScript;

	public void ShowEnd()
	{
		//ガシャ演出大枠移行 
		directionScript.MainPhase	= ui_summon_direction.Phase.exit;
	}

}
