/*
 * Spawns one wave of enemy units for a summoner, one at a time, through the onCreateEnemy
 * callback. Init keeps only the encounter units whose EncountGroupTag matches the given tag and
 * builds wave data from them. An outside caller must then call doUpdateCondition once per frame.
 * Each call runs one step: stay waits out the wave interval, summon sends the next unit and goes
 * back to stay, and after enemyNum units the object moves through end and dead to erase. When
 * generation_erase is true and the generation reference becomes null, the object goes straight to
 * dead.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

using Calrivio.peripheral;

/// <summary>
/// 敵召喚オブジェクトクラス
/// </summary>
public class BattleSummonObject : MonoBehaviour
{
	[SerializeField]
	private CharaSprite charaSprite;
    [SerializeField]
    private Transform charaPosition;

	public enum ECond
	{
		none = 0,
		stay,	//待機中
		summon,	//召喚
		end,	//終了
		dead,	//自害
		erase,	//消去
	}

	private ECond _cond;
	public ECond Cond 
	{
		get 
		{
			return _cond;
		}
		set 
		{
			_cond = value;

			switch(_cond)
			{
			case ECond.stay:
				break;
			}
		}
	}

    /// <summary>
    /// True once the object has finished its wave or could not be set up, so the owner can tell
    /// when to drop it.
    /// </summary>
    public bool isErase { get { return _cond == ECond.erase; } }

	private BaseCharaPrefab generation;
    /// <summary>
    /// When false, each spawn is reported as the gate kind and plays a hit effect at generation's
    /// EffectPos, so generation must be non-null. When true, the spawn is reported as the summoner
    /// kind and the object dies as soon as generation becomes null.
    /// </summary>
    private bool generation_erase = true;

    public bool isGenerationErase { get { return this.generation_erase; } }

    private int create_count;
    /// <summary>
    /// Handed by ref to WaveManager.createWaveData.
    /// </summary>
    private int serial_id = -9999;

    /// <summary>
    /// delay holds the wave interval. timer is the time gathered while in the stay state and goes
    /// back to 0 after each summon.
    /// </summary>
    private float delay;
    private float timer;
	
	private Calrivio.ResMap res_map;
	private WaveStructure wave_data;

	public MainUpdate.CreateEenemy onCreateEnemy;

	/// <summary>
	/// Truncates the local position toward zero; for example (3.7, -2.4) becomes (3, -2).
	/// </summary>
	public virtual Vector2 location { get { Vector3 p = gameObject.transform.localPosition; return new Vector2((int)p.x, (int)p.y); } }

    private MainUpdate.SummonCreateEnemyKind summon_create_kind = MainUpdate.SummonCreateEnemyKind.summoner;

	/// <summary>
	/// Only instantiates the prefab. Init must still be called, because until then Cond stays none,
	/// a state doUpdateCondition does nothing for.
	/// </summary>
	public static BattleSummonObject show(GameObject prefab, Vector3 position )
	{
		GameObject summon = Instantiate(prefab, position, Quaternion.identity) as GameObject;

		BattleSummonObject battleSummonObject = summon.GetComponent<BattleSummonObject>();
		return battleSummonObject;
	}

	public void Init(Calrivio.ResMap res_map, String tag, MainUpdate.CreateEenemy createEvent, BaseCharaPrefab generation, bool generation_erase, CharaSprite chara_sprite)
    {
		this.res_map = res_map;

		this.generation = generation;
        this.generation_erase = generation_erase;
		// If there is no summon encounter data, the object goes straight to erase, so delay,
		// wave_data and onCreateEnemy are never set.
		pot.UsrLibraryEncountUnitData encounts = pot.UsrData.GameSettings.SummonEncounts;
        
        if (encounts == null)
        {
			Cond = ECond.erase;
			return;
        }

        // The sprite data is copied into this object's own CharaSprite. When chara_sprite is null
        // the reference is cleared, so doUpdateCondition skips sprite animation.
        if(chara_sprite != null)
        {
            //素材
            charaSprite.sprite = chara_sprite.sprite;
	        charaSprite.ResSprite = chara_sprite.ResSprite;
			charaSprite.AnimId = ResUnitSprite.EAnim.STAND_DMG_L_ANIM;
        }
        else
        {
            charaSprite = null;
        }

        // Copies generation's scale and character offset. A gate-type generation switches the
        // standing animation to the gate-open one.
        if (generation != null)
        {
            this.transform.localScale = generation.transform.localScale;
            charaPosition.localPosition = generation.charaPosition.localPosition;
        
            switch (generation.DollType)
            {
				case pot.DollAttackType.gate:
                    if (charaSprite != null)
                    {
                        charaSprite.AnimId = ResUnitSprite.EAnim.GATE_OPEN_STAND;
                    }
				    break;
            }
        }


        if (!isGenerationErase) {
            summon_create_kind = MainUpdate.SummonCreateEnemyKind.gate;
        } else {
            summon_create_kind = MainUpdate.SummonCreateEnemyKind.summoner;
        }

		// Null entries are skipped, and tags must match by exact string equality.
		List<pot.UsrEncountUnitData> list = new List<pot.UsrEncountUnitData>();
		foreach(pot.UsrEncountUnitData unit in encounts.Data)
		{
			if(unit == null)
			{
				continue;
			}

			if(unit.EncountGroupTag == tag)
			{
				list.Add(unit);
			}
		}

		if(list.Count <= 0)
		{
			Cond = ECond.erase;
			return;
		}

        wave_data = WaveManager.createWaveData(res_map, list, ref serial_id);
        
        this.delay = wave_data.waveIntervalTime;
		
		this.onCreateEnemy = createEvent;

		// Only a fully set-up object reaches stay, which starts the timed spawning.
		Cond = ECond.stay;
	}

	/// <summary>
	/// timer is checked before it is increased, and the check is strictly greater, so a summon
	/// fires on the first frame after timer passes delay. With a delay of 0, the first frame only
	/// adds deltaTime and the second frame summons.
	/// </summary>
	private void onConditionStay()
	{
        if (isGenerationErase) {
            if (generation == null) {
                Cond = ECond.dead;
                return;
            }
        }
		if(timer > delay)
		{
			timer = 0.0f;
			Cond = ECond.summon;
		}
		else
		{
            timer += Time.deltaTime;
		}
	}

	private void onConditionSummon()
	{
		// Once create_count reaches enemyNum the wave ends. If enemyNum is 0, the first summon
		// step ends the wave at once.
		if(create_count >= wave_data.enemyNum)
		{
            Cond = ECond.end;
            return;
		}

        if (onCreateEnemy != null)
        {
            // Sends the truncated location, the unit at index create_count, the spawn kind and the
            // unrounded local position.
            onCreateEnemy.Invoke(location, wave_data.units[create_count], this.summon_create_kind, this.transform.localPosition);

            if (!isGenerationErase)
            {
                Vector3 pos = generation.EffectPos;
                pos.z = -0.5f;
                // The effect is parented to this object and placed at z -0.5.
                GameObject TorsoEffect = EffectManager.createEffect(generation.FarAttackData.HitEffectID, 1, pos, Quaternion.identity, this.transform);
            }
        }
		// The count goes up even when no callback is set, so the wave still runs down without
		// spawning anything.
		create_count ++;
		Cond = ECond.stay;
	}

    private void onConditionDead()
    {
        Cond = ECond.erase;
    }

	private void onConditionErase()
	{

	}

	/// <summary>
	/// Each call runs one state step. end, dead and erase are reached on three separate calls.
	/// </summary>
	public void doUpdateCondition()
	{
		if (charaSprite != null)
		{
			charaSprite.doUpdateSprite(Time.deltaTime);
		}

		switch(Cond)
		{
            case ECond.stay:
                {
                    onConditionStay();
                }
                break;

            case ECond.summon:
                {
                    onConditionSummon();
                }
                break;
            case ECond.end:
                Cond = ECond.dead;
                break;
            case ECond.dead:
                {
                    onConditionDead();
                }
                break;

            case ECond.erase:
                {
                    onConditionErase();
                }
                break;
		}
	}

	public void doUpdateReference()
	{

	}
}
