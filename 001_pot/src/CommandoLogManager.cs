/*
 * Turns each battle action into a CommandoLog of one kind, filling only the fields that kind uses,
 * and queues it while a send callback exists. The owner calls doUpdate to pass the queued logs to
 * that callback in the order they were appended. With the parameterless constructor no log is ever
 * queued, but every append still runs and reads its arguments.
 */
using UnityEngine;
using System.Collections.Generic;
using pot;
using CommandoKind = CommandoLog.CommandoKind;

/// <summary>
/// Builds the battle log of co-op play. Each append queues one CommandoLog; doUpdate hands the
/// queue, in order, to the battle screen's CommandoPlay, which sends it to every client to
/// replay. Without a battle screen (single play) nothing is kept.
/// </summary>
public class CommandoLogManager {

	private ui_multi_battle_main owner = null;
	private ui_multi_battle_main.CommandoEvent onCommando = null;
	private List<CommandoLog> queue = new List<CommandoLog>();

	/// <summary>
	/// Single-play form: owner and onCommando stay null.
	/// </summary>
	public CommandoLogManager() {}

	/// <summary>
	/// Co-op form: owner supplies the damage key, and onCommando receives each log.
	/// </summary>
	public CommandoLogManager(ui_multi_battle_main owner, ui_multi_battle_main.CommandoEvent onCommando) {
		this.owner = owner;
		this.onCommando = onCommando;
	}

	/// <summary>
	/// 溜まったログを順に送る
	/// </summary>
	public void doUpdate() {
		if (onCommando == null) {
			queue.Clear();
			return;
		}
		// A fresh list is swapped in before sending. Logs appended from inside onCommando then
		// land in the new queue and go out on the next doUpdate, rather than changing the list
		// being enumerated, which would throw.
		List<CommandoLog> send = queue;
		queue = new List<CommandoLog>();
		foreach (CommandoLog commando in send) {
			onCommando(commando);
		}
	}

	private CommandoLog Append(CommandoKind kind) {
		CommandoLog commando = new CommandoLog();
		commando.kind = kind;
		// The log is built and returned even when it is not queued, so every append method fills
		// its fields the same way in both modes.
		if (onCommando != null) {
			queue.Add(commando);
		}
		return commando;
	}

	/// <summary>
	/// ダメージ値の検証キー(受信側が同じハッシュで照合する)
	/// </summary>
	private string DamageKey(int damage) {
		// Without an owner the key is an empty string, and damage logs still carry it.
		return owner != null ? owner.GetHash(damage) : string.Empty;
	}

	private static List<int> MapNumbers(MapRect mapRect) {
		// Copies the numbers so that later changes to mapRect do not alter a queued log; a null
		// rect gives an empty list.
		return mapRect != null ? new List<int>(mapRect.MapNumbers) : new List<int>();
	}

	#region 配置・道具
	public void UnitPutLogAppend(int number, MapRect mapRect, CharaParameter cp) {
		CommandoLog c = Append(CommandoKind.unit_put);
		c.player_number = number;
		c.map_number = MapNumbers(mapRect);
		c.unit_number = cp.unit_number;
		c.player_id = cp.player_id;
	}

	/// <summary>
	/// Unit put and reassignment fill the same fields and differ only in kind.
	/// </summary>
	public void UnitReassignmentLogApped(int number, MapRect mapRect, CharaParameter cp) {
		CommandoLog c = Append(CommandoKind.unit_reassignment);
		c.player_number = number;
		c.map_number = MapNumbers(mapRect);
		c.unit_number = cp.unit_number;
		c.player_id = cp.player_id;
	}

	public void UnitRemvoeLogAppend(int number, CharaParameter cp) {
		// Removal carries no map cells, only who removed which unit.
		CommandoLog c = Append(CommandoKind.unit_remove);
		c.player_number = number;
		c.unit_number = cp.unit_number;
	}

	public void ItemUseLogAppend(int number, MapRect mapRect, long player_id, ItemKind item) {
		CommandoLog c = Append(CommandoKind.item_use);
		c.player_number = number;
		c.map_number = MapNumbers(mapRect);
		c.player_id = player_id;
		c.item = item;
	}

	public void ItemPutLogAppend(long serial_id, int number, MapRect mapRect, ItemKind item) {
		CommandoLog c = Append(CommandoKind.item_put);
		// Here serial_id is the first argument, not a character's SerialId.
		c.serial_id = serial_id;
		c.player_number = number;
		c.map_number = MapNumbers(mapRect);
		c.item = item;
	}

	public void SkilUseLogAppend(BaseCharaPrefab bcp) {
		// Only the unit's serial id is sent.
		Append(CommandoKind.skil_use).serial_id = bcp.SerialId;
	}
	#endregion

	#region 敵・ドロップ
	public void NextEnemyLogAppend(int serial_id) {
		Append(CommandoKind.enemy_next).serial_id = serial_id;
	}

	public void NextEnemyMoveLogAppend(int serial_id) {
		Append(CommandoKind.enemy_next_move).serial_id = serial_id;
	}

	public void EnemyBossEffectLogAppend() {
		Append(CommandoKind.enemy_boss_effect);
	}

	public void EnemyWaveManagerCreate(int serial_id) {
		Append(CommandoKind.enemy_wave_manager_create).serial_id = serial_id;
	}

	public void NextSortieArrowLogAppend(Vector2 pos) {
		Append(CommandoKind.next_sortie_arrow).pos = pos;
	}

	public void OrbDropLogAppend(CharaAttributeKind attribute, Vector3 pos) {
		CommandoLog c = Append(CommandoKind.orb_drop);
		c.attribute = attribute;
		c.pos = pos;
	}

	public void ChestDropLogAppend(ItemKind item, Vector3 pos, long serial_id, long player_id) {
		CommandoLog c = Append(CommandoKind.chest_drop);
		c.item = item;
		c.pos = pos;
		c.serial_id = serial_id;
		c.player_id = player_id;
	}
	#endregion

	#region 戦闘
	public void AttackAnimeStartLogAppend(BaseCharaPrefab bcp, BaseCharaPrefab.EAnimSet anime_set, BaseCharaPrefab.Direction dir) {
		CommandoLog c = Append(CommandoKind.attack_anime_start);
		c.serial_id = bcp.SerialId;
		// The enums are stored as their int values.
		c.anime_set = (int)anime_set;
		c.anime_dir = (int)dir;
	}

	public void PuppetDamageLogAppend(BaseCharaPrefab target, BaseCharaPrefab attacker, int damage, int attack_id, bool skill_attack, bool evade) {
		// target and attacker are dereferenced even in single play, so a null argument throws
		// NullReferenceException.
		CommandoLog c = Append(CommandoKind.puppet_damage);
		c.serial_id = target.SerialId;
		c.attacker_serial_id = attacker.SerialId;
		c.attack = damage;
		c.attack_id = attack_id;
		c.skill_attack = skill_attack;
		c.evade = evade;
		// The key is derived from the same damage value stored in attack.
		c.key = DamageKey(damage);
	}

	public void PuppetSkillDamageLogAppend(BaseCharaPrefab target, BaseCharaPrefab attacker, int damage, int skill_id) {
		CommandoLog c = Append(CommandoKind.puppet_skill_damage);
		c.serial_id = target.SerialId;
		c.attacker_serial_id = attacker.SerialId;
		c.attack = damage;
		c.SkillId = skill_id;
		c.key = DamageKey(damage);
	}

	public void PuppetItemDamageLogAppend(BaseCharaPrefab target, InstallationItemPrefab attacker) {
		CommandoLog c = Append(CommandoKind.puppet_item_damage);
		// An item hit sends only the two serial ids, with no damage value or key.
		c.serial_id = target.SerialId;
		c.attacker_serial_id = attacker.SerialId;
	}

	public void PuppetDeadLogAppend(long serial_id) {
		Append(CommandoKind.puppet_dead).serial_id = serial_id;
	}

	public void PuppetSuicideLogAppend(long serial_id) {
		Append(CommandoKind.puppet_suicide).serial_id = serial_id;
	}

	public void PuppetCrystalAttackLogAppend(BaseCharaPrefab attacker) {
		Append(CommandoKind.puppet_crystal_attack).attacker_serial_id = attacker.SerialId;
	}

	public void PuppetCrystalGoalLogAppend(BaseCharaPrefab bcp) {
		Append(CommandoKind.puppet_crystal_goal).serial_id = bcp.SerialId;
	}

	public void BattleStatusEffectRemoveLogAppend(BaseCharaPrefab bcp, BattleStatusEffect.StatusEffectKind kind) {
		CommandoLog c = Append(CommandoKind.battle_status_effect_remove);
		c.serial_id = bcp.SerialId;
		c.battle_status_effect_kind = kind;
	}

	public void BlockAddLogAppend(BaseCharaPrefab tower, BaseCharaPrefab enemy) {
		CommandoLog c = Append(CommandoKind.block_add);
		// The tower goes in serial_id and the enemy in attacker_serial_id, for both add and
		// remove.
		c.serial_id = tower.SerialId;
		c.attacker_serial_id = enemy.SerialId;
	}

	public void BlockRemoveLogAppend(BaseCharaPrefab tower, BaseCharaPrefab enemy) {
		CommandoLog c = Append(CommandoKind.block_remove);
		c.serial_id = tower.SerialId;
		c.attacker_serial_id = enemy.SerialId;
	}
	#endregion

	#region コスト・オーブ
	public void CostGetLogAppend(int number, int cost) {
		CommandoLog c = Append(CommandoKind.cost_get);
		// Cost and orb logs put the player number in turn_player, not in player_number.
		c.turn_player = number;
		c.cost = cost;
	}

	public void CostCountUpLogAppend(int cost) {
		// Unlike cost_get, cost_count_up names no player.
		Append(CommandoKind.cost_count_up).cost = cost;
	}

	public void OrbAddLogAppend(int number, CharaAttributeKind attribute) {
		CommandoLog c = Append(CommandoKind.orb_add);
		c.turn_player = number;
		c.attribute = attribute;
	}

	public void OrbDeleteLogAppend(int number, CharaAttributeKind attribute, int spend_orb) {
		CommandoLog c = Append(CommandoKind.orb_delete);
		c.turn_player = number;
		c.attribute = attribute;
		c.SpendOrb = spend_orb;
	}
	#endregion

	#region ターン・進行
	public void TurnSetLogAppend(int turn_player) {
		Append(CommandoKind.turn_set).turn_player = turn_player;
	}

	public void TurnEndLogAppend() {
		Append(CommandoKind.turn_end);
	}

	public void TurnTimerSetLogAppend(int num) {
		Append(CommandoKind.turn_timer_set).TurnTimerNum = num;
	}

	public void HostChangeLogAppend(int next_turn) {
		// The next turn's player is stored in turn_player.
		Append(CommandoKind.host_change).turn_player = next_turn;
	}

	public void GameWiatLogAppend() {
		Append(CommandoKind.game_wait);
	}

	public void WaitReceiveLogAppend(long player_id) {
		Append(CommandoKind.wait_receive).player_id = player_id;
	}

	public void WaitStartLogAppend(int turn_player) {
		Append(CommandoKind.wait_start).turn_player = turn_player;
	}

	public void SecessionaLogAppend(int number) {
		// The leaving player's number goes in turn_player.
		Append(CommandoKind.secessiona).turn_player = number;
	}

	public void CommentAppend(int comment_id, int player) {
		CommandoLog c = Append(CommandoKind.comment);
		// The comment's player has its own field, comment_player.
		c.comment_id = comment_id;
		c.comment_player = player;
	}
	#endregion
}
