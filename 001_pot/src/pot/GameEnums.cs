/*
 * Declares the game-side value sets: character data and status kinds, effect kinds, enemy creation
 * phases, overall game state, map placement constants, battle phase kinds, skill levels, status
 * variations, value kinds and account age types.
 */
using UnityEngine;

public enum CharaDataKind {
	TowerData = 0,
	EnemyData = 1,
}

public enum CharaStatusKind {
	Hp = 0,
	Attack = 1,
	Defense = 2,
}

public enum EffectKind {
	Nullify = 0,
	Attack = 1,
}

public enum EnemyCreatePhase {
	Init = 0,
	StandBy = 1,
	BossStandBy = 2,
	BossEffect = 3,
	Effect = 4,
	Create = 5,
	Wait = 6,
	End = 7,
	Comeback = 8,
}

public enum GameState {
	Welcome = 0,
	Playing = 1,
	Gameover = 2,
}

public static class MapConst {
	public const int SET_SIZE_SIDE = 3;
	/// <summary>
	/// Equals SET_SIZE_SIDE squared (3 × 3 = 9).
	/// </summary>
	public const int SET_SIZE_MAX = 9;

	public enum PlaceKind {
		SetTower = 0,
		Floot = 1,
		Treasure = 2,
		Wall = 3,
		EnemyPos = 4,
		/// <summary>
		/// Landing through RangeUp are multiples of 16 (0x10 to 0x40), set apart from the low
		/// values 0 to 4; ERROR is 65, one above RangeUp's 64.
		/// </summary>
		Landing = 0x10,
		Recovery = 0x20,
		Volcano = 0x30,
		RangeUp = 0x40,
		ERROR = 65,
	}
}

public enum ObjectHoldKind {
	TowerCreate = 0,
	TowerDelete = 1,
	ItemCreate = 2,
}

public enum PhaseKind {
	/// <summary>
	/// Values run 0 to 17 in declaration order, so a numeric cast follows the listed order.
	/// </summary>
	SyncStatus = 0,
	LoadStage = 1,
	StartShow = 2,
	Initialization = 3,
	ReadWait = 4,
	Main = 5,
	Cutin = 6,
	DollSkill = 7,
	Menu = 8,
	Pause = 9,
	SkillInfoPause = 10,
	TutorialPause = 11,
	TutorialPauseMain = 12,
	GameOver = 13,
	GameClear = 14,
	Exit = 15,
	Wait = 16,
	PhotonError = 17,
}

public static class SkillConst {
	public enum SkillActuateLevel {
		Level_A = 0,
		Level_B = 1,
		Level_C = 2,
		Level_D = 3,
	}
}

public enum StatusVariation {
	Paralysis = 0,
	Up = 1,
	Down = 2,
}

public enum ValueKind {
	Fixing = 0,
	Comparatively = 1,
}

namespace pot {
	public enum AgeAccountType {
		_none_ = 0,
		under16 = 1,
		under20 = 2,
		free = 3,
	}
}
