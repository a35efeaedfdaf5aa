/*
 * Models a game session on the client: a request saying which stage or multiplayer room to start,
 * the settings held for the started game, and the result shown afterwards. A request becomes
 * settings in one of two ways: createGame rebuilds encounters, drops and chips from the quest
 * stage master data, or loadJson reads them from server JSON. The settings own the drop list. The
 * result constructor and halfwayDropItems match that list against the serial IDs the player picked
 * up, and each matched ID is used up so that it counts once. A result can also be loaded from
 * JSON, which fills the ranking, the event-point boxes and the point-up units.
 */
namespace pot
{
    /// <summary>
    /// ゲームの開始に利用する送信用パケットクラス
    /// </summary>
    public class UsrGameRequest
    {
        /// <summary>
        /// ゲームの種類
        /// </summary>
        public enum eGameType
        {
            /// <summary>
            /// toJson casts the type to int, so the enum order is what gets sent: _none_ is 0,
            /// eQuest 1, eEvent 2, eMulti 3 and eTutorial 4. Inserting or reordering members
            /// changes the value written into every request.
            /// </summary>
            _none_,
            eQuest,
            eEvent,
            eMulti,
            eTutorial
        }

        private int reference_map_id;       // ステージに参照するマップID
        private int stage_id = 0;           // ステージ番号
        private int map_id;                 // マップ番号
        /// <summary>
        /// The parameterless constructor leaves this at eQuest, and only the factories or the
        /// GameType setter change it.
        /// </summary>
        private eGameType game_type = eGameType.eQuest;
        private int deck_id = 0;                // マルチプレイ用のユニットリストを指定する
        private long friend_id = 0;             // 友達リストに登録されているIDを指定する
        private string room_pin = string.Empty; // マルチプレイ用のPIN
        private int room_condition = 0;         // マルチプレイ用の挑戦条件（挑戦人数など）
        /// <summary>
        /// Like room_condition and room_pin, this is set only by createMultiGame or its setter, and
        /// toJson never writes it.
        /// </summary>
        private int room_rank = 0;

        public UsrGameRequest()
        {
        }

        /// <summary>
        /// deck_id and friend_id are reset to 0 here. The room fields keep their initial values: an
        /// empty PIN, condition 0 and rank 0.
        /// </summary>
        public UsrGameRequest(eGameType game_type, int reference_map_id, int stage_id, int map_id)
        {
            this.game_type = game_type;
            this.reference_map_id = reference_map_id;
            this.stage_id = stage_id;
            this.map_id = map_id;
            this.deck_id = 0;
            this.friend_id = 0;
        }

        public UsrGameRequest(System.Collections.Generic.Dictionary<string, object> json)
        {
            loadJson(json);
        }

        /// <summary>
        /// ゲームタイプを取得・設定する
        /// </summary>
        public eGameType GameType
        {
            get { return game_type; }
            set { this.game_type = value; }
        }

        /// <summary>
        /// ステージ番号を取得・設定する
        /// </summary>
        public int StageID
        {
            get { return stage_id; }
            set { this.stage_id = value; }
        }

        /// <summary>
        /// マップ番号を取得・設定する
        /// </summary>
        public int MapID
        {
            get { return map_id; }
            set { this.map_id = value; }
        }

        /// <summary>
        /// マップ参照番号を取得・設定する
        /// </summary>
        public int ReferenceMapID
        {
            get { return reference_map_id; }
            set { this.reference_map_id = value; }
        }

        /// <summary>
        /// デッキ番号を取得・設定する
        /// </summary>
        public int DeckID
        {
            get { return deck_id; }
            set { this.deck_id = value; }
        }

        /// <summary>
        /// フレンド番号を取得・設定する
        /// </summary>
        public long FriendID
        {
            get { return friend_id; }
            set { this.friend_id = value; }
        }

        /// <summary>
        /// マルチプレイの挑戦条件を取得・設定する
        /// </summary>
        public int RoomCondition
        {
            get { return room_condition; }
            set { this.room_condition = value; }
        }

        /// <summary>
        /// マルチプレイのPINを指定する
        /// </summary>
        public string RoomPin
        {
            get { return room_pin; }
            set { this.room_pin = value; }
        }

        /// <summary>
        /// マルチプレイのランクを指定する
        /// </summary>
        public int RoomRank
        {
            get { return room_rank; }
            set { this.room_rank = value; }
        }

        /// <summary>
        /// クエストリクエストを作成する
        /// </summary>
        /// <param name="stageId">ステージID</param>
        /// <returns></returns>
        public static UsrGameRequest createQuestGame(int reference_map_id, int statge_id, int map_id)
        {
            // The quest, event and tutorial factories differ only in the game type they pass. Deck
            // and friend stay 0 and must be set afterwards through DeckID and FriendID.
            var request = new UsrGameRequest(eGameType.eQuest, reference_map_id, statge_id, map_id);
            return request;
        }

        /// <summary>
        /// イベントリクエストを作成する
        /// </summary>
        /// <param name="stageId"></param>
        /// <returns></returns>
        public static UsrGameRequest createEventGame(int reference_map_id, int statge_id, int map_id)
        {
            var request = new UsrGameRequest(eGameType.eEvent, reference_map_id, statge_id, map_id);
            return request;
        }

        /// <summary>
        /// マルチプレイリクエストを作成する
        /// </summary>
        /// <param name="ondition">挑戦条件</param>
        /// <param name="pin">PINコード</param>
        /// <returns></returns>
        public static UsrGameRequest createMultiGame(int contition, string pin, int rank)
        {
            // The object initializer can write the private fields directly because this factory is
            // inside the class. The map, stage and deck IDs stay 0.
            var request = new UsrGameRequest()
            {
                game_type = eGameType.eMulti,
                room_condition = contition,
                room_pin = pin,
                room_rank = rank
            };

            return request;
        }

        /// <summary>
        /// マルチプレイゲストリクエストを作成する
        /// </summary>
        /// <returns></returns>
        public static UsrGameRequest createMultiGuest()
        {
            // A guest supplies no map. The three map IDs are zeroed explicitly, although int
            // fields already start at 0.
            var request = new UsrGameRequest();
            request.game_type = eGameType.eMulti;
            request.reference_map_id = 0;
            request.map_id = 0;
            request.stage_id = 0;
            return request;
        }

        public static UsrGameRequest createVsGame()
        {
            return null;
        }

        public static UsrGameRequest createVsDefence()
        {
            return null;
        }

        public static UsrGameRequest createTutorialGame(int reference_map_id, int statge_id, int map_id)
        {
            var request = new UsrGameRequest(eGameType.eTutorial, reference_map_id, statge_id, map_id);
            return request;
        }

        public void loadJson(System.Collections.Generic.Dictionary<string, object> json)
        {
        }

        /// <summary>
        /// Builds the request body by hand. It writes game_type, stage_id, map_id, deck_id and
        /// friend_id in that order, with a comma between each pair and each value formatted by
        /// JsonValue.encode. reference_map_id and the room fields are not sent, so adding one here
        /// also needs a comma placed before it.
        /// </summary>
        public string toJson()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("{");

            builder.AppendFormat("\"game_type\":{0}", JsonValue.encode((int)this.game_type));
            builder.Append(',');

            builder.AppendFormat("\"stage_id\":{0}", JsonValue.encode((int)this.stage_id));
            builder.Append(',');

            builder.AppendFormat("\"map_id\":{0}", JsonValue.encode((int)this.map_id));
            builder.Append(',');

            builder.AppendFormat("\"deck_id\":{0}", JsonValue.encode((int)this.deck_id));
            builder.Append(',');

            builder.AppendFormat("\"friend_id\":{0}", JsonValue.encode((long)this.friend_id));
            builder.Append("}");

            return builder.ToString();
        }

        /// <summary>
        /// Re-serializes on every read, so the result always reflects the current field values.
        /// </summary>
        public string Json { get { return toJson(); } }
    }

    /// <summary>
    /// ゲームの結果から取得
    /// </summary>
    public class UsrGameResultUnit
    {
        long unit_id;       // シリアルID
        int exp = 0;        // 獲得経験値

        public UsrGameResultUnit(long unit_id, int exp)
        {
            this.unit_id = unit_id;
            this.exp = exp;
        }

        public UsrGameResultUnit(System.Collections.Generic.Dictionary<string, object> json)
        {
            loadJson(json);
        }

        /// <summary>
        /// ユニットのシリアルID
        /// </summary>
        public long UnitID { get { return unit_id; } }

        /// <summary>
        /// 獲得経験値
        /// </summary>
        public int Exp { get { return exp; } }

        public void loadJson(System.Collections.Generic.Dictionary<string, object> json)
        {
            // A missing key keeps the current value. On an object built from JSON, that value is
            // the field default of 0.
            unit_id = JsonValue.get<long>(json, "unit_id", unit_id);
            exp = JsonValue.get<int>(json, "exp", exp);
        }

        public string toJson()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("{");

            builder.AppendFormat("\"unit_id\":{0},", unit_id);
            builder.Append(JsonValue.encode("unit_id", unit_id));

            builder.Append(",");
            builder.Append(JsonValue.encode("exp", exp));

            builder.Append("}");

            return builder.ToString();
        }

        public string Json { get { return toJson(); } }
    }

    /// <summary>
    /// 秒にぱーティが持ち帰るユニットの情報
    /// </summary>
    public class SpecialUnitData
    {
        long unit_id;       // シリアルID
        int magni = 0;      // 倍率 1.1倍ならば 11

        public SpecialUnitData(long unit_id, int magni)
        {
            this.unit_id = unit_id;
            this.magni = magni;
        }

        public SpecialUnitData(System.Collections.Generic.Dictionary<string, object> json)
        {
            loadJson(json);
        }

        /// <summary>
        /// ユニットのシリアルID
        /// </summary>
        public long UnitID { get { return unit_id; } }

        /// <summary>
        /// 獲得スコアの倍率
        /// </summary>
        public int Magni { get { return magni; } }

        public void loadJson(System.Collections.Generic.Dictionary<string, object> json)
        {
        }

        public string toJson()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("{");

            builder.AppendFormat("\"unit_id\":{0},", unit_id);
            builder.Append(JsonValue.encode("unit_id", unit_id));

            builder.Append(",");
            builder.Append(JsonValue.encode("magni", magni));

            builder.Append("}");

            return builder.ToString();
        }

        public string Json { get { return toJson(); } }
    }

    /// <summary>
    /// ゲームの結果を格納する
    /// </summary>
    public class UsrGameResult
    {
        private long game_id = 0;
        private int r_map_id;
        private int map_id;
        private int stage_id;
        private int player_exp;
        private UsrItemContainer reward_bonus;
        private System.Collections.Generic.List<UsrItemContainer> reward_drop;
        /// <summary>
        /// Holds a value from 1 to 3: one plus the count of nonzero entries at indexes 1 and 2 of
        /// the achievement list. It is derived in the settings constructor or read from JSON.
        /// </summary>
        private int achievemrnt_bonus;
        private int[] achievement_list;
        private UsrLibraryItemContainer drop_items;
        /// <summary>
        /// Starts true. The settings constructor overwrites it with its argument, but loadJson
        /// never touches it.
        /// </summary>
        private bool first_clear = true;
        private UsrFriendStatus friend;

        // ランキングの情報
        bool has_ranking;
        /// <summary>
        /// totalDamage and totalCost come from the caller in the settings constructor. The
        /// remaining ranking values are filled by loadJson or loadRanking.
        /// </summary>
        int totalDamage;
        int rankingDamage;
        int totalCost;
        int rankingCost;
        int costBonusPt;
        int totalBonusPt;

        /// <summary>
        /// Box points per tier. loadJson reads them from the event_point keys "2", "3" and "4".
        /// </summary>
        int bronzeBoxPt;
        int silverBoxPt;
        int goldBoxPt;

        // 秒ぱでゲットしたすごいユニット
        System.Collections.Generic.List<SpecialUnitData> specialUnit;

        /// <summary>
        /// This is the same array the caller passed as dropList, not a copy. During construction,
        /// matched entries are overwritten with -1.
        /// </summary>
        int[] pickup_drop_ids;

        /// <summary>
        /// 単純なリザルトデータ
        /// </summary>
        public UsrGameResult()
        {
        }

        /// <summary>
        /// リザルト画面用の結果クラスのためにデータだけ詰める
        /// </summary>
        /// <param name="player_exp"></param>
        /// <param name="dropList">獲得したアイテム</param>
        /// <param name="achievement_list"></param>
        /// <param name="first_clear"></param>
        /// <param name="totalDamage"></param>
        /// <param name="totalCost"></param>
        public UsrGameResult(UsrGameSettings settings, int player_exp, int[] dropList, int[] achievement_list, bool first_clear, int totalDamage, int totalCost)
        {
            // settings must be non-null, because its IDs are read here before any null check.
            this.game_id = settings.GameID;
            this.r_map_id = settings.ReferenceMapID;
            this.map_id = settings.MapID;
            this.stage_id = settings.StageID;
            this.player_exp = player_exp;

            this.pickup_drop_ids = dropList;
            this.achievement_list = achievement_list;
            this.first_clear = first_clear;

            // ランキングデータはまだない。
            this.has_ranking = true;
            // Only the two totals come from the arguments. The other ranking values and the three
            // box points are set to fixed numbers, and hasRanking is true.
            this.totalDamage = totalDamage;
            this.rankingDamage = 12345;
            this.totalCost = totalCost;
            this.rankingCost = 12345;
            this.costBonusPt = 12345;
            this.totalBonusPt = 12345;

            this.bronzeBoxPt = 1000;
            this.silverBoxPt = 2000;
            this.goldBoxPt = 3000;

            // 試験データ入れてみる
            this.reward_bonus = UsrItemContainer.createDrop(0, ItemKind.coin, 1000, CC_Material._none_);

            // The coin reward starts at 1000. It is replaced by the map's RewardCoin only when the
            // quest stage master is loaded and contains this MapID. reward_drop stays null unless
            // the reward and unit master tables are loaded as well.
            if (MstData.LibraryQuestStage != null && settings != null)
            {
                var map_data = MstData.LibraryQuestStage.getMap(settings.MapID);

                if (map_data != null)
                {
                    this.reward_bonus = null;
                    this.reward_bonus = UsrItemContainer.createDrop(0, ItemKind.coin, map_data.RewardCoin, CC_Material._none_);
                    if (MstData.MapRewardData != null && MstData.LibraryUnit != null)
                        this.reward_drop = MstData.MapRewardData.createMapReward(map_data.MapRewardDrop);
                }
            }

            // 実績の計算
            int challenge = 1;
            // Bit 1 is always set. Bits 2 and 4 are added only when the list has at least three
            // entries and the entry at index 1 or 2 is nonzero. Entry 0 is never looked at.
            if (achievement_list != null && achievement_list.Length > 2)
            {
                challenge |= achievement_list[1] != 0 ? 2 : 0;
                challenge |= achievement_list[2] != 0 ? 4 : 0;
            }
            // challenge can only be 1, 3, 5 or 7, because it starts at 1 and only ORs in 2 and 4,
            // so every case sets the bonus. For example, the list {1,0,3} gives 1|4 = 5, which is
            // a bonus of 2.
            switch (challenge)
            {
                case 1: this.achievemrnt_bonus = 1; break;
                case 3: this.achievemrnt_bonus = 2; break;
                case 5: this.achievemrnt_bonus = 2; break;
                case 7: this.achievemrnt_bonus = 3; break;
            }

            // 友達ユニットの収得
            this.friend = null;

            // DropItems/ChipItemsはMstLibraryItemsを指させません！！
            this.drop_items = new UsrLibraryItemContainer();

            // 入ってるかもしれないのでその辺を封じる
            if (settings.DropItems != null)
            {
                // @note GetableListを使って入手可能リストを取得する予定。
                //       現状はサーバの持ち帰りリストで全てとわかっているので
                //       NonDispidは10x～14xはスキップ

                foreach (var item in settings.DropItems.Data)
                {
                    // For each item in the settings' drop list, this scans the picked-up IDs. i
                    // ends at the index of the first match, or at Length when nothing matches.
                    bool isGetItem = false;
                    int i = 0;
                    foreach (var drop in this.pickup_drop_ids)
                    {
                        if (drop == item.ID)
                        {
                            isGetItem = true;
                            break;
                        }
                        i++;
                    }

                    // Writing -1 over the match uses it up, so a second drop item with the same ID
                    // needs its own entry. For example, {5,5,8} admits two items with ID 5, while
                    // {5,8} admits only the first. pickup_drop_ids must be non-null whenever
                    // DropItems is set, and the caller sees the -1 values afterwards.
                    if (i < pickup_drop_ids.Length)
                    {
                        this.pickup_drop_ids[i] = -1;
                    }

                    if (isGetItem == false)
                        continue;

                    // #294 ユニットは最新のレベル
                    if (item.itemKind == ItemKind.unit)
                    {
                        // A unit drop is recreated through createStandalone from its master ID.
                        // From the dropped unit, only its level (when unit data exists) and the
                        // container kind are carried over.
                        var unitData = UsrUnitData.createStandalone(item.MstID, 0);
                        if( item.unitData != null )
                            unitData.Level = item.unitData.Level;

                        var containerData = UsrItemContainer.createUnit(item.ID, unitData);
                        containerData.containerKind = item.containerKind;
                        this.drop_items.Data.Add(containerData);
                    }
                    else
                    {
                        // Non-unit drops are added as the same container objects the settings
                        // hold.
                        this.drop_items.Data.Add(item);
                    }
                }
            }

            // Fills specialUnit with a single entry: a fixed unit ID with a magnifier of 100.
            this.specialUnit = new System.Collections.Generic.List<SpecialUnitData>();
            this.specialUnit.Add(new SpecialUnitData(11000100, 100));
        }

        /// <summary>
        /// Jsonデータをロードする
        /// </summary>
        /// <param name="json"></param>
        public UsrGameResult(System.Collections.Generic.Dictionary<string, object> json)
        {
            this.loadJson(json);
        }

        /// <summary>
        /// The optional parameters let callers leave out damage and cost, which then stay 0.
        /// </summary>
        public static UsrGameResult createResult(UsrGameSettings settings, int player_exp, int[] dropList, int[] achievement, bool first_clear, int totalDamage = 0, int totalCost = 0)
        {
            var result = new UsrGameResult(settings, player_exp, dropList, achievement, first_clear, totalDamage, totalCost);
            return result;
        }

        public long GameID { get { return this.game_id; } }
        public int RefMapID { get { return this.r_map_id; } }
        public int MapID { get { return this.map_id; } }
        public int PlayerExp { get { return this.player_exp; } }
        public UsrItemContainer RewardBonu { get { return this.reward_bonus; } }
        public System.Collections.Generic.List<UsrItemContainer> RewardDrop { get { return this.reward_drop; } }
        public int AchievemrntBonus { get { return this.achievemrnt_bonus; } }
        public int[] AchievementList { get { return this.achievement_list; } }
        public UsrLibraryItemContainer DropItems { get { return this.drop_items; } }

        /// <summary>
        /// Turns each achievement entry into a bool in order, where nonzero is true; for example,
        /// {1,0,2} gives {true,false,true}. achievement_list must be non-null, or the foreach
        /// throws.
        /// </summary>
        public bool[] AchievementBool
        {
            get
            {
                var list = new System.Collections.Generic.List<bool>();

                foreach (var a in this.achievement_list)
                {
                    list.Add(a != 0);
                }

                return list.ToArray();
            }
        }

        public bool FirstClear { get { return this.first_clear; } }

        public int TotalDamage { get { return this.totalDamage; } set { this.totalDamage = value; } }
        public int RankingDamage { get { return this.rankingDamage; } set { this.rankingDamage = value; } }
        public int TotalCost { get { return this.totalCost; } set { this.totalCost = value; } }
        public int RankingCost { get { return this.rankingCost; } set { this.rankingCost = value; } }
        public int CostBonusPt { get { return this.costBonusPt; } set { this.costBonusPt = value; } }
        public int TotalBonusPt { get { return this.totalBonusPt; } set { this.totalBonusPt = value; } }

        public int BronzeBoxPt { get { return this.bronzeBoxPt; } set { this.bronzeBoxPt = value; } }
        public int SilverBoxPt { get { return this.silverBoxPt; } set { this.silverBoxPt = value; } }
        public int GoldBoxPt { get { return this.goldBoxPt; } set { this.goldBoxPt = value; } }

        public System.Collections.Generic.List<SpecialUnitData> SpecialUnit { get { return this.specialUnit; } }

        /// <summary>
        /// ランクを持ち帰ったかどうか。
        /// </summary>
        public bool hasRanking
        {
            get { return this.has_ranking; }
            set { this.has_ranking = value; }
        }

        /// <summary>
        /// 途中でリストを渡すため、フィルタする
        /// </summary>
        /// <param name="dropList"></param>
        public System.Collections.Generic.List<UsrItemContainer> halfwayDropItems(int[] dropList)
        {
            // Uses the same matching as the constructor, but reads drops from the global
            // UsrData.GameSettings and returns a new list instead of storing it. It also
            // overwrites matched entries of the caller's dropList with -1. Unlike the constructor,
            // the recreated unit containers here do not copy containerKind.
            var list = new System.Collections.Generic.List<UsrItemContainer>();

            // 入ってるかもしれないのでその辺を封じる
            if (UsrData.GameSettings.DropItems != null)
            {
                foreach (var item in UsrData.GameSettings.DropItems.Data)
                {
                    bool isGetItem = false;
                    int i = 0;
                    foreach (var drop in dropList)
                    {
                        if (drop == item.ID)
                        {
                            isGetItem = true;
                            break;
                        }
                        i++;
                    }

                    if (i < dropList.Length)
                    {
                        dropList[i] = -1;
                    }

                    if (isGetItem == false)
                        continue;

                    // #294 ユニットは最新のレベル
                    if (item.itemKind == ItemKind.unit)
                    {
                        var unitData = UsrUnitData.createStandalone(item.MstID, 0);
                        if (item.unitData != null)
                            unitData.Level = item.unitData.Level;

                        list.Add(UsrItemContainer.createUnit(item.ID, unitData));
                    }
                    else
                    {
                        list.Add(item);
                    }
                }
            }

            return list;
        }

        public void loadJson(System.Collections.Generic.Dictionary<string, object> json)
        {
            // Missing keys fall back to 0 for the game ID, the reference map and the experience,
            // to 101 for the map and to 1 for the stage.
            this.game_id = JsonValue.get<long>(json, "game_id", 0);
            this.r_map_id = JsonValue.get<int>(json, "r_map_id", 0);
            this.map_id = JsonValue.get<int>(json, "map_id", 101);
            this.stage_id = JsonValue.get<int>(json, "stage_id", 1);
            this.player_exp = JsonValue.get<int>(json, "player_exp", 0);
            // reward_bonus, drop_items, friend and reward_drop are replaced only when their key
            // exists. Otherwise they keep what the object already held, which is null on a freshly
            // constructed object.
            if (json.ContainsKey("reward_bonus"))
            {
                this.reward_bonus = new UsrItemContainer(json["reward_bonus"] as System.Collections.Generic.Dictionary<string, object>);
            }
            // A missing key keeps the current bonus, which is 0 on an object built from JSON.
            this.achievemrnt_bonus = JsonValue.get<int>(json, "achievemrnt_bonus", this.achievemrnt_bonus);
            this.achievement_list = JsonValue.getArray<int>(json, "achievement");

            if (json.ContainsKey("drop_items"))
            {
                this.drop_items = new UsrLibraryItemContainer(json["drop_items"] as System.Collections.Generic.List<object>);
            }

            if (json.ContainsKey("friend"))
            {
                this.friend = new UsrFriendStatus(json["friend"] as System.Collections.Generic.Dictionary<string, object>);
            }

            if (json.ContainsKey("reward_drop"))
            {
                var list = new System.Collections.Generic.List<UsrItemContainer>();

                foreach (object elm in json["reward_drop"] as System.Collections.Generic.List<object>)
                {
                    list.Add(new UsrItemContainer(elm as System.Collections.Generic.Dictionary<string, object>));
                }

                this.reward_drop = list;
            }

            if (json.ContainsKey("achievement"))
            {
                this.achievement_list = JsonValue.getArray<int>(json, "achievement");
            }

            // Ranking is marked present only when rank_data exists, and each of its fields
            // defaults to 0.
            if (json.ContainsKey("rank_data"))
            {
                var elm = json["rank_data"] as System.Collections.Generic.Dictionary<string, object>;
                this.has_ranking = true;

                this.rankingDamage = JsonValue.get<int>(elm, "damage_rank", 0);
                this.rankingCost = JsonValue.get<int>(elm, "cost_rank", 0);

                this.totalDamage = JsonValue.get<int>(elm, "damage_value", 0);
                this.totalCost = JsonValue.get<int>(elm, "cost_value", 0);
                this.costBonusPt = JsonValue.get<int>(elm, "cost_bonus_pt", 0);

                this.totalBonusPt = JsonValue.get<int>(elm, "total_bonus_pt", 0);

                // A damage_value of zero, or a missing one, marks the ranking as absent even
                // though rank_data was sent.
                if (this.totalDamage == 0)
                {
                    this.has_ranking = false;
                }
            }
            else
            {
                this.has_ranking = false;
            }

            // The box points are reset before event_point is read, so reloading without that key
            // clears them instead of keeping old values.
            this.bronzeBoxPt = 0;
            this.silverBoxPt = 0;
            this.goldBoxPt = 0;

            // ここだけは全部獲得
            if (json.ContainsKey("event_point"))
            {
                var elm = json["event_point"] as System.Collections.Generic.Dictionary<string, object>;
                this.bronzeBoxPt = JsonValue.get<int>(elm, "2", 0);
                this.silverBoxPt = JsonValue.get<int>(elm, "3", 0);
                this.goldBoxPt = JsonValue.get<int>(elm, "4", 0);
            }

            // This runs after the rank_data branch, so it overwrites any total_bonus_pt read
            // there. When total_event_point is missing, the result is 0.
            this.totalBonusPt = JsonValue.get<int>(json, "total_event_point", 0);

            // The list is created only if it is null. A load without pointup_puppet therefore
            // appends one default entry to whatever list already exists, so repeated loads add
            // more.
            if (this.specialUnit == null)
            {
                this.specialUnit = new System.Collections.Generic.List<SpecialUnitData>();
            }

            if (json.ContainsKey("pointup_puppet"))
            {
                var list = new System.Collections.Generic.List<SpecialUnitData>();
                var elm = json["pointup_puppet"] as System.Collections.Generic.Dictionary<string, object>;
                if (elm != null)
                {
                    // Each key is a unit ID written as text, and its value is stored as the
                    // magnifier, as in SpecialUnitData (11 means 1.1 times).
                    foreach (string key in elm.Keys)
                    {
                        string key2 = key;
                        int value = JsonValue.get<int>(elm, key2, 0);

                        long parse = 0;
                        if (long.TryParse(key2, out parse))
                        {
                            // Numeric keys of 100000000 or more are divided by 10 to get the unit
                            // ID, so "123456789" becomes 12345678 and "1234" stays 1234. Keys that
                            // do not parse as a number fall back to the fixed default ID.
                            if (parse >= 100000000)
                            {
                                parse /= 10;
                            }

                            list.Add(new SpecialUnitData(parse, value));
                        }
                        else
                        {
                            list.Add(new SpecialUnitData(11000100, value));
                        }
                    }
                }

                // This replaces any earlier list. If pointup_puppet is present but not a
                // dictionary, specialUnit becomes an empty list.
                this.specialUnit = list;
            }
            else
            {
                this.specialUnit.Add(new SpecialUnitData(11000100, 100));
            }
        }

        /// <summary>
        /// Reads the same fields as the rank_data branch of loadJson, but from a rank dictionary
        /// passed in directly. Unlike loadJson, hasRanking stays true here even when damage_value
        /// is 0 or missing.
        /// </summary>
        public void loadRanking(System.Collections.Generic.Dictionary<string, object> json)
        {
            this.has_ranking = true;

            this.rankingDamage = JsonValue.get<int>(json, "damage_rank", 0);
            this.rankingCost = JsonValue.get<int>(json, "cost_rank", 0);

            this.totalDamage = JsonValue.get<int>(json, "damage_value", 0);
            this.totalCost = JsonValue.get<int>(json, "cost_value", 0);
            this.costBonusPt = JsonValue.get<int>(json, "cost_bonus_pt", 0);

            this.totalBonusPt = JsonValue.get<int>(json, "total_bonus_pt", 0);
        }

        /// <summary>
        /// Writes the game, map and stage IDs and the experience, each followed by a comma, then
        /// the friend if one is set. drop_items comes last, with no comma after it. Ranking,
        /// rewards, achievements and the reference map ID are not written.
        /// </summary>
        public string toJson()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("{");

            builder.AppendFormat("\"game_id\":{0},", game_id);
            builder.AppendFormat("\"map_id\":{0},", this.map_id);
            builder.AppendFormat("\"stage_id\":{0},", this.stage_id);
            builder.AppendFormat("\"player_exp\":{0},", this.player_exp);

            if (this.friend != null)
            {
                builder.AppendFormat("\"friend\":{0},", this.friend.toJson());
            }

            if (this.drop_items != null)
            {
                builder.AppendFormat("\"drop_items\":{0}", this.drop_items.toJson());
            }

            builder.Append("}");

            return builder.ToString();
        }

        public string Json { get { return toJson(); } }
    }

    /// <summary>
    /// ゲーム開始時に受け取る
    /// </summary>
    public class UsrGameSettings
    {
        long game_id;
        UsrGameRequest.eGameType game_type = UsrGameRequest.eGameType.eQuest;

        int reference_map_id;       // ステージに参照するマップID
        int stage_id;               // ステージ番号
        int map_id;                 // マップ番号
        /// <summary>
        /// Starts at 1, so an object built from JSON without party_id uses deck 1.
        /// </summary>
        int deck_id = 1;
        long friend_id;
        UsrUnitData friend_unit;

        UsrLibraryEncountUnitData encounts;
        UsrLibraryEncountUnitData summon_encounts;
        UsrLibraryItemContainer drop_items;
        UsrLibraryItemContainer chip_items;

        /// <summary>
        /// ゲーム設定を生成する
        /// </summary>
        public UsrGameSettings()
        {

        }

        public UsrGameSettings(UsrGameRequest req)
        {
            // game_id starts at 0 for a game built locally; the GameID setter can assign one
            // later.
            this.game_id = 0;
            this.game_type = req.GameType;
            this.reference_map_id = req.ReferenceMapID;
            this.stage_id = req.StageID;
            this.map_id = req.MapID;
            this.deck_id = req.DeckID;
            this.friend_id = req.FriendID;

            // The friend unit is looked up for every request, including friend ID 0. loadJson
            // looks it up only for a nonzero ID.
            this.friend_unit = UsrData.FriendCanditate[this.friend_id].Unit;

            // #194 イベントステージでもクエストステージからデータを取得するため
            var mapData = MstData.LibraryQuestStage.getMap(this.map_id);
            // Encounters, summons, drops and chips all come from the quest stage entry for map_id,
            // whatever the game type. That map must exist there, because mapData is used without a
            // null check.
            this.encounts = new UsrLibraryEncountUnitData(mapData.Encount, mapData.EncountNum);
            this.summon_encounts = new UsrLibraryEncountUnitData(mapData.SummonEncout, mapData.SummonEncountNum);
            // Drops and chips are generated from the normal encounters only, not from the summon
            // encounters.
            this.drop_items = UsrLibraryItemContainer.createChestStandalone(MstData.LibraryQuestStage.getMap(this.map_id), this.encounts);
            this.chip_items = UsrLibraryItemContainer.createChipStandalone(MstData.LibraryQuestStage.getMap(this.map_id), this.encounts);
        }

        /// <summary>
        /// Jsonデータからゲーム設定を生成する
        /// </summary>
        /// <param name="json"></param>
        public UsrGameSettings(System.Collections.Generic.Dictionary<string, object> json)
        {
            this.loadJson(json);
        }

        /// <summary>
        /// ゲームIDを取得・設定する
        /// </summary>
        public long GameID { get { return this.game_id; } set { this.game_id = value; } }

        /// <summary>
        /// ゲームタイプを取得・設定する
        /// </summary>
        public UsrGameRequest.eGameType GameType { get { return this.game_type; } set { this.game_type = value; } }

        /// <summary>
        /// ステージ番号を取得・設定する
        /// </summary>
        public int StageID { get { return this.stage_id; } set { this.stage_id = value; } }

        /// <summary>
        /// マップ番号を取得・設定する
        /// </summary>
        public int MapID { get { return this.map_id; } set { this.map_id = value; } }

        /// <summary>
        /// マップ参照番号を取得する
        /// </summary>
        public int ReferenceMapID { get { return this.reference_map_id; } }

        /// <summary>
        /// デッキ番号を取得・設定する
        /// </summary>
        public int DeckID { get { return this.deck_id; } set { this.deck_id = value; } }

        /// <summary>
        /// フレンド番号を取得・設定する
        /// </summary>
        public long FriendID { get { return this.friend_id; } set { this.friend_id = value; } }

        /// <summary>
        /// フレンドユニットを取得する
        /// </summary>
        public UsrUnitData FriendUnit { get { return this.friend_unit; } }

        /// <summary>
        /// エンカウントユニットを取得
        /// </summary>
        public UsrLibraryEncountUnitData Encounts { get { return this.encounts; } }

        /// <summary>
        /// サモンユニットを取得
        /// </summary>
        public UsrLibraryEncountUnitData SummonEncounts { get { return this.summon_encounts; } }

        /// <summary>
        /// ドロップアイテム
        /// </summary>
        public UsrLibraryItemContainer DropItems { get { return this.drop_items; } }

        /// <summary>
        /// チップアイテム
        /// </summary>
        public UsrLibraryItemContainer ChipItems { get { return this.chip_items; } }

        /// <summary>
        /// ゲーム設定を作る
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public static UsrGameSettings createGame(UsrGameRequest req)
        {
            var settings = new UsrGameSettings(req);
            return settings;
        }

        /// <summary>
        /// Jsonデータを読み込む
        /// </summary>
        /// <param name="json"></param>
        public void loadJson(System.Collections.Generic.Dictionary<string, object> json)
        {
            // Scalar fields keep their current value when a key is missing, so calling this again
            // updates an existing object. The deck is read from party_id and the reference map
            // from r_map_id.
            this.game_id = JsonValue.get<long>(json, "game_id", this.game_id);
            this.game_type = JsonValue.get<UsrGameRequest.eGameType>(json, "game_type", this.game_type);
            this.reference_map_id = JsonValue.get<int>(json, "r_map_id", this.reference_map_id);
            this.stage_id = JsonValue.get<int>(json, "stage_id", this.stage_id);
            this.map_id = JsonValue.get<int>(json, "map_id", this.map_id);
            this.deck_id = JsonValue.get<int>(json, "party_id", this.deck_id);
            this.friend_id = JsonValue.get<long>(json, "friend_id", this.friend_id);

            // A friend_status object in the JSON takes priority. When it is absent, a nonzero
            // friend_id is looked up in the friend candidates, and a zero ID leaves friend_unit as
            // it was.
            if (json.ContainsKey("friend_status"))
            {
                var v = new UsrFriendStatus(json["friend_status"] as System.Collections.Generic.Dictionary<string, object>);
                this.friend_unit = v.Unit;
            }
            else if (this.friend_id != 0)
            {
                this.friend_unit = UsrData.FriendCanditate[friend_id].Unit;
            }

            // 本来のエンカウントと、サモンユニットの仕訳けを行っておく
            var wkEncounts = new UsrLibraryEncountUnitData((System.Collections.Generic.List<object>)json["encounts"]);
            // Encounters arrive as one list and are split by GroupType: summon entries go to
            // summon_encounts and all others to encounts. Both lists are rebuilt on every load.
            // The encounts key must be present, or the dictionary indexer throws
            // KeyNotFoundException.
            this.encounts = new UsrLibraryEncountUnitData();
            this.summon_encounts = new UsrLibraryEncountUnitData();

            foreach (var t in wkEncounts.Data)
            {
                if (t.GroupType == EncountGroupTypes.summon)
                    this.summon_encounts.Data.Add(t);
                else
                    this.encounts.Data.Add(t);
            }

            // drop_items is required and taken from the JSON. Chips are always regenerated from
            // the quest stage master for map_id, so map_id must already be set and present in that
            // master.
            this.drop_items = new UsrLibraryItemContainer((System.Collections.Generic.List<object>)json["drop_items"]);
            this.chip_items = UsrLibraryItemContainer.createChipStandalone(MstData.LibraryQuestStage.getMap(this.map_id), this.encounts);
        }

        /// <summary>
        /// jsonデータに変換する
        /// </summary>
        /// <returns></returns>
        public string toJson()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("{");
            // Every field is written with a trailing comma.
            builder.AppendFormat("\"game_id\":{0},", game_id);
            builder.AppendFormat("\"stage_id\":{0},", stage_id);
            builder.AppendFormat("\"map_id\":{0},", map_id);
            builder.AppendFormat("\"deck_id\":{0},", deck_id);
            builder.AppendFormat("\"friend_id\":{0},", friend_id);

            if (this.friend_unit != null)
            {
                builder.AppendFormat("\"friend_unit\":{0},", this.friend_unit.toJson());
            }

            if (this.encounts != null)
            {
                builder.AppendFormat("\"encounts\":{0},", this.encounts.toJson());
            }

            if (this.encounts != null)
            {
                builder.AppendFormat("\"summon_encounts\":{0},", this.summon_encounts.toJson());
            }

            if (this.drop_items != null)
            {
                builder.AppendFormat("\"drop_items\":{0},", this.drop_items.toJson());
            }

            if (this.chip_items != null)
            {
                builder.AppendFormat("\"chip_items\":{0},", this.chip_items.toJson());
            }

            // game_id through friend_id are always written, so the last character is always a
            // comma. Cutting one character removes that comma and never anything else.
            builder.Length -= 1;
            builder.Append("}");

            return builder.ToString();
        }

        public string Json { get { return toJson(); } }

        /// <summary>
        /// Returns false for null and for unit or spirit items whose master doll type
        /// GetDollTypeEnemy reports as an enemy type. Everything else passes, including unit kinds
        /// that have no unitData.
        /// </summary>
        private bool DropItemCheck(UsrItemContainer item)
        {
            if (item == null)
                return false;

            switch (item.itemKind)
            {
                case ItemKind.unit:
                case ItemKind.spirit_N:
                case ItemKind.spirit_R:
                case ItemKind.spirit_HR:
                case ItemKind.spirit_SR:
                case ItemKind.spirit_SP:
                    if (item.unitData != null)
                    {
                        if (MstData.GetDollTypeEnemy(item.unitData.MstUnitData.DollType))
                        {
                            // 敵系の亜種を含むユニットの場合、持ち帰りリストから除外する
                            return false;
                        }
                        break;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// ドロップリストのIDを取得
        /// </summary>
        internal System.Collections.Generic.List<long> data_ids()
        {
            // Collects the serial IDs of the drop items that pass DropItemCheck, skipping null
            // entries. The list follows drop_items order and keeps duplicate IDs.
            var list = new System.Collections.Generic.List<long>();
            foreach (var container in this.drop_items.Data)
            {
                if (container == null)
                    continue;

                // #369 持ち帰りリストには追加しない
                if (this.DropItemCheck(container) == false)
                    continue;

                list.Add(container.ID);
            }

            return list;
        }

        /// <summary>
        /// マップに設定されているアイテムを１つ取得
        /// </summary>
        /// <param name="serial_id"></param>
        /// <returns></returns>
        internal UsrItemContainer getDropItem(int serial_id)
        {
            // Stops at the first item with this serial ID. If that item fails DropItemCheck, the
            // result is null even when a later item has the same ID.
            foreach (var item in this.drop_items.Data)
            {
                if (item.ID == serial_id)
                {
                    // 特定のアイテムの場合、NULLでも返す
                    if (this.DropItemCheck(item))
                    {
                        return item;
                    }

                    // 特定アイテムの扱いを変更
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// マップに設定されているアイテムを１つ取得
        /// </summary>
        /// <param name="serial_id"></param>
        /// <returns></returns>
        internal UsrItemContainer getChipItem(int serial_id)
        {
            // Returns the first chip with the serial ID. No DropItemCheck filter is applied, and
            // the result is null when nothing matches.
            foreach (var item in this.chip_items.Data)
            {
                if (item.ID == serial_id)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Returns the drop items whose ID appears in get_id and that pass DropItemCheck. The order
        /// follows drop_items, not get_id. The inner break adds each item at most once, so repeated
        /// IDs in get_id do not duplicate it.
        /// </summary>
        internal System.Collections.Generic.List<UsrItemContainer> onTheWayGetDrop(System.Collections.Generic.List<int> get_id)
        {
            var result = new System.Collections.Generic.List<UsrItemContainer>();
            foreach (var item in this.drop_items.Data)
            {
                foreach (var id in get_id)
                {
                    if (item.ID == id)
                    {
                        // 特定のアイテムの場合、NULLでも返す
                        if (this.DropItemCheck(item))
                        {
                            result.Add(item);
                        }

                        break;
                    }
                }
            }

            return result;
        }
    }
}
