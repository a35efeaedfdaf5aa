/*
 * Steps a summon reveal animation through an Animator integer called state. AnimStart picks one of
 * three black phases from the rarity, BlackEnd moves to show, and ShowEnd moves to end. Reaching
 * end also hands the summon direction over to its rarity effect phase. RarityAnimStart separately
 * switches on the effect object for the rarity.
 */
using UnityEngine;
using pot;

public class GachaDirection : MonoBehaviour {
	[SerializeField] Animator animator;
	public enum AnimeState
	{
		none,
		shadow,
		black_1,
		black_2,
		black_3,
		show,
		end,
	}
	/// <summary>
	/// Starts as shadow without writing to the Animator, since only the State setter sends values
	/// to it.
	/// </summary>
	AnimeState _animeState = AnimeState.shadow;

	// レアリティアニメーション
	[SerializeField] GameObject[] RarityAnimation;

	[SerializeField] ui_summon_direction directionScript;
	
	public AnimeState State{
		set {
			_animeState = value;
			
			switch (_animeState)
			{
				case AnimeState.none:
					// none and end both send 5, and only end also advances directionScript.
					animator.SetInteger("state", 5);
					break;
				case AnimeState.shadow:
					animator.SetInteger("state", 0);
					break;
				case AnimeState.black_1:
					animator.SetInteger("state", 1);
					break;
				case AnimeState.black_2:
					animator.SetInteger("state", 2);
					break;
				case AnimeState.black_3:
					animator.SetInteger("state", 3);
					break;
				case AnimeState.show:
					animator.SetInteger("state", 4);
					break;
				case AnimeState.end:
					animator.SetInteger("state", 5);
					directionScript.MainPhase = ui_summon_direction.Phase.rarity_effect;
					break;
			}
		}
	}
	
	public void BlackEnd(){
		State = AnimeState.show;
	}
	
	public void ShowEnd(){
		State = AnimeState.end;
	}

	public void AnimStart(RarityKind rarity){
		switch (rarity){
			case RarityKind.N:
			case RarityKind.HN:
				State = AnimeState.black_1;
				break;
			case RarityKind.R:
				State = AnimeState.black_2;
				break;
			// SR, SSR and any other rarity fall through to black_3.
			default:
				State = AnimeState.black_3;
				break;
		}
	}

	public void RarityAnimStart(RarityKind rarity){
		switch (rarity){
			case RarityKind.N:
				RarityAnimation[0].SetActive(true);
				break;
			case RarityKind.HN:
				RarityAnimation[1].SetActive(true);
				break;
			case RarityKind.R:
				RarityAnimation[2].SetActive(true);
				break;
			case RarityKind.SR:
				// The array needs at least six entries, because SSR reads index 5.
				RarityAnimation[4].SetActive(true);
				break;
			case RarityKind.SSR:
				RarityAnimation[5].SetActive(true);
				break;
		}
	}
}
