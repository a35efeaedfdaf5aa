/*
 * Runs the game-clear sequence. Every frame it advances the fireworks and steps a small state
 * machine. The background and clear dialog appear once, then the effect waits for a tap and
 * removes the dialog. Callers poll isEnd to learn when it has finished.
 */
using UnityEngine;

public class GameClearEffect : MonoBehaviour
{
	public enum StepPhase
	{
		_none,
		init,
		dialog_create,
		end
	}

	[SerializeField]
	private PluralFireworksManager fireworksManager;

	[SerializeField]
	private Animator bgAnim;

	[SerializeField]
	private GameObject gameclearObject;

	private CommonDialog		common_dialog;

	public bool isEnd
	{
		get
		{
			return is_end;
		}
	}

	private bool						is_end					= false;

	void Start()
	{
		if( fireworksManager != null )
		{
			fireworksManager.Init( PluralFireworksManager.PluralFireworksKind.normal );
		}
	}

	private MainBattleChara battleChara;

	public MainBattleChara BattleChara
	{
		set
		{
			battleChara = value;
		}
	}

	private StepPhase					step_phase					= StepPhase.init;

	// Update is called once per frame
	void Update()
	{
		if( fireworksManager != null )
		{
			fireworksManager.doUpdate();
		}

		PhaseClear();
	}

	void PhaseClear()
	{
		switch( step_phase )
		{
		case StepPhase.init:
			if( bgAnim != null )
			{
				bgAnim.gameObject.SetActive( true );
			}
			if( common_dialog == null )
			{
				common_dialog = CommonDialog.show( gameclearObject );
				common_dialog.transform.parent	= transform;
			}

			// The init case runs for one frame only, so the dialog is created once.
			step_phase	= StepPhase.dialog_create;
			break;
		case StepPhase.dialog_create:
			// Waits for a tap on touch index 0 before ending.
			if( Calrivio.peripheral.Touch.Instance.isTaped(0) == true )
			{
				step_phase	= StepPhase.end;
			}
			break;
		case StepPhase.end:
			// End repeats every frame after it is reached. The null check keeps the dialog from
			// being destroyed twice.
			if( common_dialog != null )
			{
				common_dialog.destroy();
				common_dialog	= null;
			}
			is_end	= true;
			break;
		}
	}
}
