/*
 * Builds enemy waves from the user's encounter settings and schedules their sorties by serial id.
 * generateEncountList groups encounter entries by group id, keeping initial groups apart from the
 * rest. createWaveData turns each group into a WaveStructure whose units get routes, type-specific
 * setup and consecutive serial ids. Scheduling keeps create_serial as the enemy now due and
 * createWave_timer as the time accumulated toward its wave. MultiBattleMain reports a sortie once
 * the interval passes and then blocks until SerialIdSet clears create_wait. Static helpers scan
 * the map for gate sortie tiles, and instance helpers cut a route starting from a given tile.
 */
using UnityEngine;
using System.Collections.Generic;
using pot;
using Calrivio;
using System.Linq;


public class WaveManager
{
    /// <summary>
    /// Set when MultiBattleMain reports a sortie. While it is set, MultiBattleMain returns false
    /// until SerialIdSet or CcommunicateComeback clears it.
    /// </summary>
    bool create_wait;
    /// <summary>
    /// Time accumulated toward the current wave's interval. It is passed by ref to
    /// CommonFunction.TimeChk and is zeroed on sortie and in ReInit.
    /// </summary>
    float createWave_timer;
    /// <summary>
    /// Holds non-initial waves only. Init or AttackInit must assign it before any lookup iterates
    /// it.
    /// </summary>
    List<WaveStructure> waveData;
    /// <summary>
    /// Waves built from initial-type groups, kept apart from waveData. generateEncountList appends
    /// to this list without clearing it.
    /// </summary>
    List<WaveStructure> initEnemyData = new List<WaveStructure>();
    int all_wave_enemys;
    MstMapData mapData;
    ResMap res_map;
    public NextEnemyShow.SetNextShowEnemy onSetNextShowEnemy;

    private int serial = 0;                     //次に取得できるシリアルIdの次の値
    private int create_serial = 0;              //次に生成するid、又は、現在出撃中の敵のid
    public WaveManager(MstMapData mapData)
    {
        this.mapData = mapData;
    }

    /// <summary>
    /// View over one CharaParameter. SortiePoint, SortieMarkShow and the AlreadySortie setter check
    /// for a null parameter; the other getters read it directly.
    /// </summary>
    public class EnemyCreateParameter
    {

        public CharaParameter chara_parameter;
        public EnemyCreateParameter() { }
        public EnemyCreateParameter(CharaParameter cp)
        {
            chara_parameter = cp;
        }

        public Point2 SortiePoint
        {
            get
            {
                if (chara_parameter == null)
                {
                    return new Point2(0, 0);
                }
                else
                {
                    // The first route point is the sortie tile.
                    return chara_parameter.route.points[0];
                }
            }
        }

        public bool AlreadySortie
        {
            get
            {
                return this.chara_parameter.alreadySortie;
            }
            set
            {
                if (chara_parameter == null)
                {
                    return;
                }
                chara_parameter.alreadySortie = value;
            }
        }

        public int SerialId //ID
        {
            get
            {
                return chara_parameter.enemyId;
            }
        }
        public bool Boss
        {
            get
            {
                return chara_parameter.boss;
            }
        }

        public bool Gate
        {
            get
            {
                return chara_parameter.isGate;
            }
        }


        public bool SortieMarkShow
        {
            get
            {
                if (chara_parameter == null)
                {
                    return false;
                }
                else
                {
                    // The mark is shown only when onTheWay is false. createWaveData sets onTheWay
                    // true for gates and for underground units with a long enough route, and false
                    // for other attack types.
                    return !chara_parameter.onTheWay;
                }
            }

        }
    }

    #region Multi用メソッド

    /// <summary>
    /// Wraps every waveData unit in wave order, excluding initial groups.
    /// getNextSortieEnemySerialId picks sortie candidates from this list.
    /// </summary>
    public List<EnemyCreateParameter> getEnemyCreateParamterEntranceList()
    {
        List<EnemyCreateParameter> return_parameter_list = new List<EnemyCreateParameter>();
        foreach (var item in EnemyCharaParameters)
        {
            if (item == null) continue;
            EnemyCreateParameter ecp1 = new EnemyCreateParameter(item);
            return_parameter_list.Add(ecp1);
        }
        return return_parameter_list;
    }

    /// <summary>
    /// Each initial wave contributes only its first unit, through charaParam. Every waveData unit
    /// follows.
    /// </summary>
    public List<EnemyCreateParameter> getEnemyCreateParamterList()
    {
        List<EnemyCreateParameter> return_parameter_list = new List<EnemyCreateParameter>();
        foreach (var item in InitEnemyData)
        {
            if (item == null) continue;
            EnemyCreateParameter ecp = new EnemyCreateParameter(item.charaParam);
            return_parameter_list.Add(ecp);
        }
        foreach (var item in EnemyCharaParameters)
        {
            if (item == null) continue;
            EnemyCreateParameter ecp1 = new EnemyCreateParameter(item);
            return_parameter_list.Add(ecp1);
        }
        return return_parameter_list;
    }

    /// <summary>
    /// Linear search that rebuilds the full list on each call. Returns null when no unit carries
    /// this serial.
    /// </summary>
    public EnemyCreateParameter getEnemyCreateParamter(int serial_id)
    {
        foreach (var item in getEnemyCreateParamterList())
        {
            if (item == null) continue;
            if (item.SerialId == serial_id)
            {
                return item;
            }

        }
        return null;
    }

    /// <summary>
    /// The enemy now due, looked up by create_serial. It is null once no unit carries that serial,
    /// for example after getNextSortieEnemySerialId has returned -1.
    /// </summary>
    public EnemyCreateParameter multi_NowWave
    {
        get
        {
            return getEnemyCreateParamter(create_serial);
        }
    }

    /// <summary>
    /// Returns (0,0) when there is no current enemy, otherwise that enemy's first route point.
    /// </summary>
    public Point2 multi_NowSortiePoint
    {
        get
        {
            if (multi_NowWave == null)
            {
                return new Point2(0, 0);
            }
            return multi_NowWave.chara_parameter.route.points[0];
        }
    }

    /// <summary>
    /// Seconds left until the current enemy's wave starts, or 9999 when its wave is not found.
    /// </summary>
    public float multi_CreateWaveTimer
    {
        get
        {
            return this.SerialCreateWaveTimer(create_serial);
        }
    }
    #endregion

    #region 召喚機能用メソッド(召喚を封印中かも…)
    /// <summary>
    /// Summon serials start at 10000, while wave serials count up from 0.
    /// </summary>
    private int summon_create_serial = 10000;
    public int SummonCreateSerial
    {
        get
        {
            return summon_create_serial;
        }
        set
        {
            this.summon_create_serial = value;
        }
    }
    #endregion

    /// <summary>
    /// 敵のシリアルIdにそったパラメーターのWaveStructure取得
    /// </summary>
    /// <param name="serial_id"></param>
    /// <returns></returns>
    public WaveStructure getWaveStructure(int serial_id)
    {
        // Serials absent from both unit lists return null here. A serial from an initial group can
        // still return null below, because only waveData is scanned.
        var ecp = getEnemyCreateParamter(serial_id);
        if (ecp == null)
        {
            return null;
        }
        foreach (var item in waveData)
        {
            if (item == null) continue;
            foreach (var unit in item.units)
            {
                if (unit == null) continue;
                if (unit.enemyId == serial_id)
                {
                    return item;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// シリアルIdでパラメーター(CharaParameter)探すメソッド
    /// </summary>
    /// <param name="serial_id"></param>
    /// <returns></returns>
    public CharaParameter getParameter(int serial_id)
    {
        // Searches waveData units only, so units from initial groups are not found.
        foreach (var item in EnemyCharaParameters)
        {
            if (item == null)
            {
                continue;
            }
            if (item.enemyId == serial_id)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Only the first unit of a wave gets the wave's interval; later units get 0. For example, a
    /// wave with serials 5, 6 and 7 gives waveIntervalTime for 5 and 0 for 6 and 7.
    /// </summary>
    public float getWaveIntervalTime(int serial_id)
    {
        var data = getWaveStructure(serial_id);
        if (data == null || data.units == null) return 0f;

        int cnt = 0;
        foreach (var unit in data.units)
        {
            if (unit != null && unit.enemyId == serial_id)
            {
                break;
            }
            cnt++;
        }

        if (cnt == 0)
        {
            return data.waveIntervalTime;
        }
        return 0;
    }

    /// <summary>
    /// WaveにはIntetval+WaitTimeってゆう突飛な計算しないと、出撃タイミングがわからない
    /// </summary>
    /// <param name="serial_id"></param>
    /// <returns></returns>
    public float SerialCreateWaveTimer(int serial_id)
    {
        // Remaining wait is the wave interval minus the accumulated timer. For example, an
        // interval of 3 and a timer of 1.2 give 1.8.
        var parameter = getWaveStructure(serial_id);
        if (parameter == null)
        {
            return 9999f;
        }
        return parameter.waveIntervalTime - createWave_timer;
    }

    /// <summary>
    /// True when the serial has no wave, or when the next living serial lies outside this serial's
    /// wave. For example, with waves {5,6} and {7}, serial 6 gives true (its next, 7, is elsewhere)
    /// and serial 5 gives false. A next serial of -1 matches no unit, so it also yields true.
    /// </summary>
    public bool WaveLastCheck(int serial_id)
    {
        int next_serial;
        next_serial = getNextSortieEnemySerialId(serial_id);
        var data = getWaveStructure(serial_id);

        if (data == null)
        {
            return true;
        }
        foreach (var unit in data.units)    //出撃指定された敵の座標のWaveと同じWave内に存在するかどうか
        {
            if (unit == null)
            {
                continue;
            }
            else
            {
                if (unit.enemyId == next_serial)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// True when no living waveData unit has a larger serial.
    /// </summary>
    public bool LastEnemyCheck(int serial_id)
    {
        int next_serial;
        next_serial = getNextSortieEnemySerialId(serial_id);
        if(next_serial<0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Zero-based index of the serial's wave within waveData, where null waves are not counted.
    /// Returns -1 when the serial is not found.
    /// </summary>
    public int SerialWavePresent(int serial_id)
    {
        var parameter = this.getEnemyCreateParamter(serial_id);
        if (parameter == null)
        {
            return -1;
        }
        int wave_cnt = 0;
        foreach (var item in waveData)
        {
            if (item == null) continue;
            foreach (var unit in item.units)
            {
                if (unit == null) continue;
                if (unit.enemyId == serial_id)
                {
                    return wave_cnt;
                }
            }
            wave_cnt++;
        }
        return -1;
    }

    /// <summary>
    /// Re-arms the sortie for the same create_serial, clearing create_wait without advancing to
    /// another enemy.
    /// </summary>
    public void CcommunicateComeback()
    {
        SerialIdSet(create_serial);
    }

    public void SerialIdSet(int serial_id)
    {
        create_serial = serial_id;
        create_wait = false;
    }

    /// <summary>
    /// Meant to be called repeatedly. When the interval for create_serial is met, it sets
    /// create_wait, zeroes the timer and returns true. After that, it returns false until the
    /// caller picks the next serial with SerialIdSet.
    /// </summary>
    public bool MultiBattleMain()
    {
        if (create_wait)
        {
            return false;
        }

        WaveStructure G_waveDataList = getWaveStructure(create_serial);
        if (G_waveDataList == null)
        {
            return false;
        }

        // Units after the first in a wave pass an interval of 0 here.
        if (CommonFunction.TimeChk(ref createWave_timer, getWaveIntervalTime(create_serial)))
        {
            create_wait = true;
            createWave_timer = 0f;
            return true;
        }

        return false;
    }

    public List<WaveStructure> InitEnemyData
    {
        get { return initEnemyData; }
    }
    public int AllWaveEnemys
    {
        get { return all_wave_enemys; }
    }

    /// <summary>
    /// Flattens all waveData units into a new list on every call, null units included. Callers skip
    /// the nulls themselves.
    /// </summary>
    public List<CharaParameter> EnemyCharaParameters
    {
        get
        {
            List<CharaParameter> charaparameters = new List<CharaParameter>();
            foreach (WaveStructure wave in waveData)
            {
                foreach (CharaParameter unit in wave.units)
                {
                    charaparameters.Add(unit);
                }
            }

            return charaparameters;
        }
    }

    /// <summary>
    /// 通信敵対戦用メソッド
    /// </summary>
    public void InitNextShowEnemy()
    {
        //初めて表示する敵情報のCharaParameter生成
        foreach (var wave in waveData)
        {
            // Notifies onSetNextShowEnemy of the first non-null unit only, then returns. The
            // second argument is moveSpeed scaled by aperRate. The callback must be assigned
            // beforehand.
            foreach (CharaParameter unit in wave.units)
            {
                if (unit == null)
                {
                    continue;
                }
                else
                {
                    this.onSetNextShowEnemy(unit, unit.moveSpeed * unit.aperRate);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Unknown serials are ignored. Otherwise the unit and its speed, scaled by aperRate, go to the
    /// callback.
    /// </summary>
    public void SetNextShowEnemy(int serial_id)
    {
        var ecp = this.getEnemyCreateParamter(serial_id);
        if (ecp == null)
        {
            return;
        }
        else
        {
            CharaParameter cp = ecp.chara_parameter;
            this.onSetNextShowEnemy(cp, cp.moveSpeed * cp.aperRate);
        }
    }

    /// <summary>
    /// 通信敵対戦用メソッド
    /// </summary>
    /// <returns></returns>
    public float getElapsedTime()
    {
        // Reports the accumulated wave time only while create_serial still names a unit; otherwise
        // it returns 0.
        if (!isWaveSurplus())
        {
            return 0f;
        }
        float time = this.createWave_timer;
        return time;

    }

    // 全てのWaveに格納されているユニット数
    public void Init(ResMap res_map, int[] enemyPos)
    {
        // The order matters: ReInit zeroes the timer, the waves are built, and only then is
        // create_serial set from the living units.
        this.res_map = res_map;
        ReInit();

        this.generateEncountList(res_map);

        // Passing -1 selects the smallest living serial, because every wave serial is at least 0.
        create_serial = getNextSortieEnemySerialId(-1);

    }

    /// <summary>
    /// Starts with an empty wave list, so the waveData lookups find nothing until waves are
    /// generated.
    /// </summary>
    public void AttackInit(int[] enemyPos)
    {
        this.waveData = new List<WaveStructure>();

        ReInit();
    }

    public void ReInit()
    {
        this.createWave_timer = 0f;

    }

    /// <summary>
    /// Drops dead units from each wave, then removes waves whose enemyNum reached zero. The removal
    /// runs backward so RemoveAt does not skip entries. Finally, the sortie restarts from the
    /// lowest living serial.
    /// </summary>
    public void GameOverReset()
    {
        ReInit();
        foreach (var item in waveData)
        {
            EnemyRemoveChk(item);
        }
        for (int i = waveData.Count - 1; i > -1; i--)
        {

            if (waveData[i].enemyNum <= 0)
            {
                waveData.RemoveAt(i);
            }
        }
        create_serial = getNextSortieEnemySerialId(-1);
    }

    // Updateの始めの方に呼び出すこと
    public void EnemyDeleteChk(int num)
    {
    }

    /// <summary>
    /// Rebuilds the unit list without units at 0 hp or below, decrementing enemyNum once per
    /// removal. Returns whether any units remain. For example, 3 units with one dead leave 2, and
    /// enemyNum drops by 1.
    /// </summary>
    public bool EnemyRemoveChk(WaveStructure ws)
    {
        List<CharaParameter> new_units = new List<CharaParameter>();
        foreach (var unit in ws.units)
        {
            if (unit.Hp <= 0)
            {
                ws.enemyNum--;
                continue;
            }

            new_units.Add(unit);
        }
        ws.units.Clear();

        ws.units = new_units;

        if (ws.units.Count <= 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Each group id becomes one wave, with entries kept in encounter order inside the group.
    /// Initial groups go to initEnemyData and the rest to waveData.
    /// </summary>
    public void generateEncountList(ResMap res_map)
    {
        var encounts = UsrData.GameSettings.Encounts;

        // グループ分らざる　GroupIDをkeyにするのじゃない？
        this.waveData = new List<WaveStructure>();

        // 別にグループ種別を作って分けて持ちます。
        Dictionary<int, List<UsrEncountUnitData>> Initial_encount_group = new Dictionary<int, List<UsrEncountUnitData>>();
        Dictionary<int, List<UsrEncountUnitData>> encount_group = new Dictionary<int, List<UsrEncountUnitData>>();

        foreach (var resEU_Data in encounts.Data)
        {
            Logger.Log(resEU_Data.EncountGroupTag);
            if (resEU_Data.GroupType == EncountGroupTypes.initial)
            {
                if (!Initial_encount_group.ContainsKey(resEU_Data.GroupId))
                {
                    Initial_encount_group.Add(resEU_Data.GroupId, new List<UsrEncountUnitData>());
                }

                Initial_encount_group[resEU_Data.GroupId].Add(resEU_Data);

            }
            else
            {
                if (!encount_group.ContainsKey(resEU_Data.GroupId))
                {
                    encount_group.Add(resEU_Data.GroupId, new List<UsrEncountUnitData>());
                }

                encount_group[resEU_Data.GroupId].Add(resEU_Data);
            }
        }

        foreach (var item in Initial_encount_group)
        {
            // serial is shared by ref, so ids continue across groups. Initial groups take the
            // first ids, then the regular groups follow.
            WaveStructure structure = createWaveData(res_map, item.Value, ref serial);
            initEnemyData.Add(structure);
        }
        foreach (var item in encount_group)
        {
            WaveStructure structure = createWaveData(res_map, item.Value, ref serial);
            waveData.Add(structure);
        }
        // Each initial group counts as one enemy, while each waveData unit counts individually.
        // For example, 2 initial groups plus waves of 3 and 4 units add 9.
        all_wave_enemys += Initial_encount_group.Count;
        foreach (var item in waveData)
        {
            if (item == null) continue;
            foreach (var Unit in item.units)
            {
                all_wave_enemys++;
            }
        }
    }


    /// <summary>
    /// Requires a non-empty list. Wave-level values (boss, move type, interval) come from the first
    /// entry. Each entry expands into AppearNum copies with consecutive serials, and enemyNum sums
    /// the AppearNum values.
    /// </summary>
    public static WaveStructure createWaveData(ResMap res_map, List<UsrEncountUnitData> wave, ref int serial)
    {
        ResRoute resRoute = null;
        int creatorIndex = wave[0].EntranceNumber;
        int enemyNum = 0;

        List<CharaParameter> units = new List<CharaParameter>();

        bool boss = wave[0].Boss;
        PlaceType moveType = MstData.LibraryDollTypeData.Get(wave[0].UnitData.MstUnitData.DollType).MoveType;

        float waveIntervalTime = wave[0].WaitTime;
        WaveStructure structure = new WaveStructure();

        foreach (var data in wave)
        {
            CharaParameter set = new CharaParameter(data.UnitData);
            set.level = data.UnitData.Level;
            set.moveType = MstData.LibraryDollTypeData.Get(set.dollAttackType).MoveType;
            set.moveSpeed = (float)MstData.GetUnit(set.id).MoveSpeedValue;
            // moveSpeedはマスターから移動速度を導き出しているから、レベルアップしても移動速度変わらないよ
            set.boss = data.Boss;
            set.wait_time = data.RatioWt;
            creatorIndex = data.EntranceNumber;
            resRoute = null; // Sortie地点が指定されていない場合はnullで初期化
           
            // Entrance 0 picks a random route of the matching kind. Entrance n picks route n-1,
            // clamped to the last route when n exceeds the count; for example, 3 ground routes and
            // entrance 5 use index 2. Move types other than ground and sky leave the route null.
            switch (MstData.LibraryDollTypeData.Get(data.UnitData.MstUnitData.DollType).MoveType)
            {
                case pot.PlaceType.ground:
                    if (creatorIndex == 0)
                    {
                        resRoute = res_map.EncountRouteGround[UnityEngine.Random.Range(0, res_map.EncountRouteGround.Length)];
                    }
                    else
                    {
                        if (res_map.EncountRouteGround.Length < creatorIndex)
                        { // configの出撃地点が意図しない番号の場合は、丸め込む
                            creatorIndex = res_map.EncountRouteGround.Length;
                        }
                        resRoute = res_map.EncountRouteGround[(creatorIndex - 1) % res_map.EncountRouteGround.Length];
                    }
                    break;
                case pot.PlaceType.sky:
                    if (creatorIndex == 0)
                    {
                        resRoute = res_map.EncountRouteAir[UnityEngine.Random.Range(0, res_map.EncountRouteAir.Length)];
                    }
                    else
                    {
                        if (res_map.EncountRouteAir.Length < creatorIndex)
                        { // configの出撃地点が意図しない番号の場合は、丸め込む
                            creatorIndex = res_map.EncountRouteAir.Length;
                        }
                        resRoute = res_map.EncountRouteAir[(creatorIndex - 1) % res_map.EncountRouteAir.Length];
                    }
                    break;
            }
            set.route = resRoute;
            //中継地点ごとの速度変化の率(一マスごとの移動速度)
            set.aperRate = 1.052374f / data.Distance;

            List<Point2> StockRoute = new List<Point2>();

            for (int i = 0; i < data.AppearNum; i++)
            {
                CharaParameter set_cp = new CharaParameter(set);
                
                switch (set_cp.dollAttackType)
                {
                    // Gate candidates come from the map's gate locations. Without them, tiles are
                    // scanned at the (0,-1) offset from route points, then at all offsets. Tiles
                    // already taken by earlier copies of this entry are removed. When none remain,
                    // the route start is used.
                    case pot.DollAttackType.gate:
                        List<Point2> plus_lists = new List<Point2>();
                        // 大蛇のマップ作成時に、ゲート地点は書き出し終わっているはずなので取得して使おう
                        if (res_map.GateLocations == null || res_map.GateLocations.Length <= 0)
                        {
                            // 無ければ、スタート地点から上下左右で生成可能な座標を得る、
                            // そこにも無ければマップ全域から見つけるようにしておく
                            plus_lists = CreateGateSortiePos(res_map, new Vector2(0, -1));
                            if (plus_lists.Count <= 0)
                            {
                                plus_lists = CreateGateSortiePosAll(res_map);
                            }
                        }
                        else
                        {
                            // マップエディタで設定したゲートロケーションを使用する
                            foreach (var pos in res_map.GateLocations)
                            {
                                plus_lists.Add(pos);
                            }
                        }

                        // 同じ関数内で、ゲート座標の重複を防ぐ
                        foreach (var stock_pos in StockRoute)
                        {
                            if (plus_lists.Contains(stock_pos))
                            {
                                plus_lists.Remove(stock_pos);
                            }
                        }

                        //リストが無い場合は元々の指定地点を入れておく
                        if (plus_lists.Count <= 0)
                        {
                            plus_lists.Add(resRoute.points[0]);
                        }

                        // Only the first point is replaced; the rest of the route is kept.
                        List<Point2> ap_list = new List<Point2>(set.route.points);

                        // ゲートの敵出撃位置の保存
                        int ran = Env.Random.Next(0, plus_lists.Count);
                        ap_list[0] = plus_lists[ran];
                        StockRoute.Add(new Point2(ap_list [0].x, ap_list [0].y));


                        //ゲートは終端から生成しておく
                        set_cp.route = new ResRoute();
                        set_cp.route.points = (Point2[])ap_list.ToArray().Clone();

                        //ゲートタイプはonTheWayを常に1にしておく
                        set_cp.onTheWay = true;
                        break;
                    case pot.DollAttackType.underground:
                        // Starts 8 points along the route, clamped to length minus 3. For example,
                        // 10 points give 7 and 20 points keep 8. A route of 3 points or fewer ends
                        // at 0 with onTheWay false.
                        set_cp.onTheWayNumber = 8;
                        if (set_cp.onTheWayNumber >= set_cp.route.points.Length - 3)
                        {
                            set_cp.onTheWayNumber = set_cp.route.points.Length - 3;
                        }
                        set_cp.onTheWay = true;
                        if (set_cp.onTheWayNumber <= 0)
                        {
                            set_cp.onTheWayNumber = 0;
                            set_cp.onTheWay = false;
                        }
                        break;
                    case pot.DollAttackType.itme_bomb:
                        set_cp.explosionTime = data.ExplosionTime;
                        break;
                    default:
                        set_cp.onTheWay = false;
                        break;
                }

                // Units from initial groups start at the configured InitialX/InitialY instead of
                // the route start and are marked posFix.
                if (data.GroupType == pot.EncountGroupTypes.initial)
                {
                    List<Point2> plus_list = CreateGateSortiePos(res_map, new Vector2(0, -1));
                    if (plus_list.Count <= 0)
                    {
                        plus_list = CreateGateSortiePosAll(res_map);
                        plus_list.Add(resRoute.points[0]);
                    }

                    List<Point2> test_list = new List<Point2>(set.route.points);

                    foreach (var item in set.route.points)
                    {
                        Debug.Log(item);
                    }
                    test_list[0] = new Point2(data.InitialX,data.InitialY);
                    
                    set_cp.route = new ResRoute();
                    set_cp.route.points = (Point2[])test_list.ToArray().Clone();

                    set_cp.posFix = true; // こっち引数
                }

                // The serial is assigned after all type-specific setup and advances once per copy.
                set_cp.enemyId = serial;
                serial++;

                units.Add(set_cp);


            }
            enemyNum += data.AppearNum;
        }

        structure.kind = 0;
        structure.enemyNum = enemyNum;
        structure.waveIntervalTime = waveIntervalTime;
        structure.moveType = moveType;
        structure.boss = boss;
        structure.units = units;

        if (structure.units[0].mstUnit == null)
        {
            Logger.battle.log("mstUnit = null");
            Debug.Break();
        }


        return structure;
    }

    public void SelectWaveData(int max)
    {
        Logger.battle.log("waveData.Cnt" + this.waveData.Count);

    }


    public int CreateSerial
    {
        get
        {
            return this.create_serial;
        }
    }

    /// <summary>
    /// Returns the smallest serial among living waveData units that is strictly greater than the
    /// argument, or -1 when there is none. For example, with living serials 3, 5 and 8, an argument
    /// of 5 gives 8 and an argument of -1 gives 3.
    /// </summary>
    public int getNextSortieEnemySerialId(int create_serial)
    {
        List<int> id_list = new List<int>();
        foreach (var item in getEnemyCreateParamterEntranceList())
        {
            if (item == null) continue;
            if (item.chara_parameter.Hp <= 0) continue;

            if(create_serial >= item.chara_parameter.enemyId)
            {
                continue;
            }
            id_list.Add(item.chara_parameter.enemyId);
        }
            
        if(id_list.Count <= 0)
        {
            return -1;
        }
        
        id_list.Sort((a, b) => a - b);

        return id_list[0];
    }

    /// <summary>
    /// True while create_serial still names a unit in either list.
    /// </summary>
    public bool isWaveSurplus()
    {
        var enemy_param = getEnemyCreateParamter(create_serial);
        if(enemy_param == null)
        {
            return false;
        }

        return true;
    }

    public int getWaveMax()
    {
        if (this.waveData == null)
        {
            return 0;
        }
        return this.waveData.Count;
    }

    public void WaveReset(int num)
    {
        GameOverReset();
    }

    /// <summary>
    /// Collects candidates for five offsets: none first, then the four neighbours. A tile can
    /// appear more than once when several offsets or routes match.
    /// </summary>
    public static  List<Point2> CreateGateSortiePosAll(ResMap res_map)
    {
        List<Point2> create_pos_list = new List<Point2>();
        List<Vector2> rev_list = new List<Vector2>();

        rev_list.Add(new Vector2(0, 0));
        rev_list.Add(new Vector2(1, 0));
        rev_list.Add(new Vector2(0, 1));
        rev_list.Add(new Vector2(0, -1));
        rev_list.Add(new Vector2(-1, 0));

        foreach (var rev in rev_list)
        {
            foreach (var create_pos in CreateGateSortiePos(res_map, rev))
            {
                create_pos_list.Add(create_pos);
            }
        }

        return create_pos_list;
    }

    /// <summary>
    /// Tests every map tile against every ground route, so the cost grows with routes times width
    /// times height times route length. Duplicates across routes are kept.
    /// </summary>
    public static List<Point2> CreateGateSortiePos(ResMap res_map, Vector2 rev_pos)
    {
        List<Point2> sortie_pos_list = new List<Point2>();
        foreach (ResRoute route in res_map.EncountRouteGround)
        {
            // 数ターン先に登場するラスボスだったら、ゲートはスルー(今はプロトタイプのオカルトスカッド限定だけど。今後はダミールートに変更になっていくと思うよ)
            if (route == null) continue;

            // 順番は、出撃可能なルートを見つけて、点滅判定をして、ＯＫだったらあと２つ進んだところがゲートになり判定不要かどうか調べてＯＫだったら
            // append_pointsに加えてciされたらreturn
            // この結果を使ってゲートらから敵だす作戦ここから
            for (int y = 0; y < res_map.Attribute.Height; y++)
            {
                for (int x = 0; x < res_map.Attribute.Width; x++)
                {
                    if (isGateAttribute(res_map, route, x, y, rev_pos))
                    {
                        sortie_pos_list.Add(new Point2(x, y));
                    }
                }
            }
        }

        return sortie_pos_list;
    }

    /// <summary>
    /// タッチしている地点が「用」の中心地点 かどうか
    /// </summary>
    static bool isGateAttribute(ResMap res_map, ResRoute route, int x, int y, Vector2 rev_pos)
    {
        // A tile qualifies when its attribute bits under mask 0xF00 are zero and the route check
        // passes at its converted location.
        Vector3 v3 = (Vector3)res_map.Attribute.convertLocation(x, y);
        // 敵の属性に拠って特別地帯出撃する際の判定が無いかな？
        if ((res_map.Attribute[x, y] & 0xF00) == 0 && isGateRoute(res_map, route, (Vector2)v3, rev_pos)) return true;
        return false;
    }

    /// <summary>
    /// 内周部分の属性タイルかどうかをチェック(四隅を並び順から除外する) このチェックを必要としないマップを作ったとき用に、この処理は別メソッドで管理する
    /// </summary>
    static bool isGateRoute(ResMap res_map, ResRoute route, Vector2 create_pos, Vector2 rev_pos)
    {
        // Compares create_pos with the location of each route point shifted by rev_pos. The loop
        // stops once i+2 exceeds the length, so the last point is never checked; a 5-point route
        // checks indexes 0 to 3. A match whose shifted tile has low-byte attribute 2 is passed
        // over. Any other match returns true.
        int i = 0;
        bool flag = false;
        foreach (var p in route.points)
        {
            // ゲートだったら２つ下にgeteマークあるはず
            if (route.points.Length < i + 2) 
            {
                // ゲートを生成するには２つ下に進まないといけないので、進む場所がない配列の場所についたら終わる
                break;
            }

            if (create_pos == res_map.Attribute.convertLocation(p.x + (int)rev_pos.x, p.y + (int)rev_pos.y))
            {
                // 生成地点がゲートで無ければ終了す（ゲートだったらゲートとして出現させて終わる）
                if ((res_map.Attribute[p.x + (int)rev_pos.x, p.y + (int)rev_pos.y] & 0xFF) == 2) // マジックナンバー
                {
                    i++;
                    continue;
                }

                flag = true;
                break;
            }
            i++;
        }

        if (!flag) return false;

        return true;
    }
    

    /// <summary>
    ///  ルートから、データインデックスが始まる場所を詰めるとされている
    ///  ゲートは、転送時のための応急処置みたいし
    /// </summary>
    public bool CreateResRoute(Vector2 create_pos, Vector2 rev_pos, out ResRoute create_route)
    {
        // Tries each ground route in turn and returns the first one that can be cut at create_pos.
        // When none matches, create_route holds an empty route. res_map must already be set by
        // Init.
        create_route = new ResRoute();
        // 敵の属性に拠って特別地帯出撃する際の判定が無いかな？
        foreach (ResRoute route in res_map.EncountRouteGround)
        {
            // 数ターン先に登場するラスボスだったら、ゲートはスルー(今はプロトタイプのオカルトスカッド限定だけど。今後はダミールートに変更になっていくと思うよ)
            if (route == null) continue;

            if (createNode(route, create_pos, rev_pos, out create_route)) return true;
        }

        return false;
    }

    /// <summary>
    /// With gate set, only the zero offset and (0,-1) are tried; otherwise the other neighbours are
    /// tried too. Routes form the outer loop, so the first matching route, then the first matching
    /// offset, wins.
    /// </summary>
    public bool CreateResRouteAll(Vector2 create_pos, out ResRoute create_route, bool gate)
    {
        // 敵の属性に拠って特別地帯出撃する際の判定が無いかな？
        List<Vector2> rev_list = new List<Vector2>();

        rev_list.Add(new Vector2(0, 0));
        rev_list.Add(new Vector2(0, -1));
        if (!gate)
        {
            rev_list.Add(new Vector2(1, 0));
            rev_list.Add(new Vector2(-1, 0));
            rev_list.Add(new Vector2(0, 1));
        }

        create_route = new ResRoute();

        foreach (ResRoute route in res_map.EncountRouteGround)
        {
            // 数ターン先に登場するラスボスだったら、ゲートはスルー(今はプロトタイプのオカルトスカッド限定だけど。今後はダミールートに変更になっていくと思うよ)
            if (route == null) continue;

            foreach (var rev in rev_list)
            {
                if (createNode(route, create_pos, rev, out create_route)) return true;
            }


        }

        return false;
    }

    /// <summary>
    /// Finds the first route point whose shifted tile converts to create_pos. It then builds a
    /// route of that shifted tile, followed by the matched point and every point after it. For
    /// example, 6 points matched at index 2 give 5 points: the shifted tile, then points 2 to 5.
    /// </summary>
    private bool createNode(ResRoute route, Vector2 create_pos, Vector2 rev_pos, out ResRoute create_route)
    {
        
        // 検索する座標をマスターデータ上の座標に変換
        int node = 0;
        bool find = false;
        create_route = new ResRoute();

        Point2 node_point = new Point2(0, 0);
        foreach (var p in route.points)
        {
            if (create_pos == res_map.Attribute.convertLocation(p.x + (int)rev_pos.x, p.y + (int)rev_pos.y))
            {
                node_point = new Point2(p.x + (int)rev_pos.x, p.y + (int)rev_pos.y);
                find = true;
                break;
            }


            node++;
        }

        if (!find) return false;

        create_route.points = new Point2[route.points.Length - node + 1];

        create_route.points[0] = node_point;
        for (int i = 1; i < create_route.points.Length; i++)
        {
            create_route.points[i] = route.points[node];
            Debug.Log(create_route.points[i].x + ":" + create_route.points[i].y);
            node++;
        }

        return true;

    }
}

/// <summary>
/// One wave: its units, their total, and the interval read by the scheduler. charaParam and
/// sortiePos read the first unit, so the unit list must not be empty.
/// </summary>
public class WaveStructure
{
    public List<CharaParameter> units;

    public int kind; // とりあえず0しか入らないようにしとく
    /// <summary>
    /// ユニットの合計数
    /// </summary>
    public int enemyNum;
    public float createSpaceRate;   //敵一体が出現する間隔の時間
    public float waveIntervalTime; // waveの開始時間
    public pot.PlaceType moveType;
    public bool boss;
    public WaveStructure() { }

    public CharaParameter charaParam // 敵の基底パラメータ
    {
        get
        {

            return this.units[0];
        }
    }

    public Point2 sortiePos
    {
        get
        {
            return charaParam.route.points[0];
        }
    }
}
