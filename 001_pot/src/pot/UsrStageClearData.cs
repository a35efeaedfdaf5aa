/*
 * Holds one player's record for a single map: achievement flags plus open, play and clear times,
 * where DateTime.MinValue means "not set". Records are built by the constructors or read from a
 * JSON dictionary by loadJson, and written back by toJson. MapID adjusts small ids and feeds
 * SheetId, StageNumber and MapNumber, which pass it to MstData. clear merges achievement flags;
 * Clear checks the flags while isCleared checks the clear date.
 */
namespace pot {
	public class UsrStageClearData {
		long player_id;
		int map_id;
		EAchievement achievements;
		System.DateTime open_date = System.DateTime.MinValue;
		System.DateTime play_date = System.DateTime.MinValue;
		System.DateTime clear_date = System.DateTime.MinValue;

		/**
		 * コンストラクタ
		 */
		public UsrStageClearData() {
		}
		/**
		 * コンストラクタ
		 * @param player_id		プレイヤーID
		 * @param map_id		マップID
		 * @param open_date     OpenDateを指定し
		 */
		public UsrStageClearData(long player_id, int map_id, System.DateTime open_date) {
			this.player_id = player_id;
			this.map_id = map_id;
			this.achievements = EAchievement._none_;
			
			this.open_date = open_date;
			this.clear_date = System.DateTime.MinValue;
		}

        /**
		 * コンストラクタ
		 * @param player_id		プレイヤーID
		 * @param map_id		マップID
		 * @param open_date     OpenDateを指定し
		 * @param clear_date    ClearDateを指定する
		 */
		public UsrStageClearData(long player_id, int map_id, System.DateTime open_date, System.DateTime clear_date) {
			this.player_id = player_id;
			this.map_id = map_id;
			this.achievements = EAchievement._none_;
			
			this.open_date = open_date;
			this.clear_date = clear_date;
		}

		public UsrStageClearData(System.Collections.Generic.Dictionary<string, object> json) {
			loadJson(json);
		}
		
		/**
		 * プレイヤーID取得.
		 * @return PlayerID を返します。
		 */
		public long PlayerID {
			get {
				return player_id;
			}
		}
		/**
		 * マップID取得.
		 * @return MapID を返します。
		 */
		public int MapID
		{
			get
			{
				// Reading MapID changes the stored field: ids of 3000 or less get 1000000 added,
				// so 42 becomes 1000042. toJson writes the raw id before the first read and the
				// adjusted id after it.
				if (map_id <= 3000)
					map_id += 1000000;

				return map_id;
			}
		}

		/**
		 * 実績取得.
		 * @return Achievements を返します。
		 */
		public EAchievement Achievements {
			get {
				return achievements;
			}
		}
		/** オープン日時 */
		public System.DateTime OpenDate {
			get {
				return open_date;
			}
		}
		/** クリア日時 */
		public System.DateTime ClearDate {
			get {
				return clear_date;
			}
		}

		/** プレイ日時 */
		public System.DateTime PlayDate {
			get {
				return play_date;
			}
			set {
				play_date = value;
			}
		}

		//所属するシート番号
		public int SheetId
		{
			get
			{
				return MstData.ReferenceMapIdConvertSheetNumber(MapID);
			}
		}

		//マップ番号
		public int StageNumber
		{
			get
			{
				return MstData.ReferenceMapIdConvertStageNumber(MapID);
			}
		}

		//マップノード番号(0～)
		public int MapNumber
		{
			get
			{
				return MstData.ReferenceMapIdConvertMapNumber(MapID);
			}
		}

		/** クリアしているか */
		public bool Clear {
			get {
				// This can be false while isCleared is true, for example after the four-argument
				// constructor, which sets a clear date but leaves the flags at _none_.
				return achievements != EAchievement._none_;
			}
		}

		/**
		 * クリア処理.
		 * @param clear_date    クリア日時
		 * @param achievements  実績
		 */
		public void clear(System.DateTime clear_date, EAchievement achievements) {
			this.clear_date = clear_date;
			//==============================================
			// コレクション未獲得済みの場合フラグをON
			// 比較：メモリ負荷を減らしつつ計算コストをかけないよう(&)演算利用
			//==============================================
			if(this.achievements == EAchievement.ACHEVEMENT_ALL)	return;
			// A result with a collectible adds its achievements to the stored ones.
			if((achievements & (EAchievement.ACHEVEMENT_2 | EAchievement.ACHEVEMENT_3)) != 0){
				this.achievements |= achievements;
			}
			// Once either collectible bit is stored, a later result without one leaves the flags
			// unchanged. Otherwise the incoming flags replace the stored ones wholesale, which can
			// also lower them.
			if((this.achievements & (EAchievement.ACHEVEMENT_2 | EAchievement.ACHEVEMENT_3)) == 0){
				this.achievements = achievements;
			}
		}

		//--------------------------------------------------------------------
		// JSON
		//--------------------------------------------------------------------
		public void loadJson(System.Collections.Generic.Dictionary<string, object> json) {
			// player_id and play_date are not read here, so a record built from JSON keeps
			// player_id 0 and reports isNew.
			map_id        = JsonValue.get<int>(json, "map_id", map_id);
			achievements  = JsonValue.get<EAchievement>(json, "achievement", achievements);
			open_date     = JsonValue.get<System.DateTime>(json, "date_open", open_date);
			clear_date    = JsonValue.get<System.DateTime>(json, "date_clear", clear_date);
		}
		public string toJson() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
				sb.AppendFormat("\"map_id\":{0},"  , map_id);
				// Flags are written as their integer value, and dates that were never set are
				// written as formatted MinValue rather than left out.
				sb.AppendFormat("\"achievement\":{0},"  , (int)achievements);
				sb.AppendFormat("\"date_open\":\"{0}\","     , open_date.ToString("yyy-MM-dd HH:mm:ss"));
                sb.AppendFormat("\"date_clear\":\"{0}\"", clear_date.ToString("yyy-MM-dd HH:mm:ss"));
			sb.Append("}");
			return sb.ToString();
		}
		public string Json { get { return toJson(); } }
		public bool isNew { get { return play_date == System.DateTime.MinValue; } }

		/**
		 * クリアされているかどうかのプロパティ.
		 */
		public bool isCleared {
			get {
				return (clear_date != System.DateTime.MinValue);
			}
			set {
				// The assigned value is ignored: any assignment, even false, stamps the current
				// time if the record is not yet cleared, and an assignment never clears a date.
				if( !isCleared)
					this.clear_date = ui_root.instance.GetNowTime();
			}
		}
	}
}
