/*
 * Holds settings kept on the device: list sort modes, BGM and SE volume, tutorial progress and
 * library quest play data. loadJson and toJson persist only the three sort modes, both volumes,
 * tutorial_step, tutorial_sbuStep and the library quest data; tutorial_step2, the gacha tutorial
 * counter and tutorial_first are kept in memory only. Load and save use the same key names,
 * including "library_quest_paly_data" as spelled.
 */
using System.Linq;
using System.Text;
using System.Collections.Generic;


namespace pot
{
	public class UsrLocalSettings
	{
		private int tutorial_step = 0;
		private int tutorial_step2 = 0;
		private int tutorial_sbuStep = 0;
		private int tutorial_gacha_use = 0;
		
		/// <summary>
		/// ユーザーカード一覧ソートモード
		/// </summary>
		private SortDialog.eResult usrCardSortMode = SortDialog.eResult.acquisitionDate;


		/// <summary>
		/// 図鑑一覧ソートモード
		/// </summary>
		private SortDialog.eResult usrBookSortMode = SortDialog.eResult.number;


		/// <summary>
		/// 他ユーザー一覧ソートモード
		/// </summary>
		private SortDialog.eResult usrFriendSortMode = SortDialog.eResult.acquisitionDate;

		/// <summary>
		/// BGM/SE音量
		/// </summary>
		private float soundnBgmVolume = 1.0f;
		private float soundSeVolume = 1.0f;

		private int tutorial_first = 1;	//GameCore.cpp内ケプラー来訪演出用
		private int beginner_last_stage_number = 1;	//初心者クエスト用続きから演出 ステージ番号
		private int beginner_last_map_number = 1;	//初心者クエスト用続きから演出 マップ番号
		
		/// <summary>
		/// Starts as an empty instance so LibraryQuestPlayData isn't null before any load.
		/// </summary>
		private UsrLibraryQuestPlayData library_quest_play_data = new UsrLibraryQuestPlayData();

		/// コンストラクタ
		public UsrLocalSettings () {}
		/// jsonからのコンストラクタ
		public UsrLocalSettings (Dictionary<string, object> json) { loadJson (json); }
		
		/// ユーザーカード一覧のソートモード (サブセット)
		public SortDialog.eResult UsrCardSortMode
		{
			get { return usrCardSortMode; }
			set { usrCardSortMode = value; }
		}

		/// 図鑑一覧のソートモード (サブセット)
		public SortDialog.eResult BookSortMode
		{
			get { return usrBookSortMode; }
			set { usrBookSortMode = value; }
		}

		/// ユーザー一覧画面のソートモード
		public SortDialog.eResult FriendSortMode
		{
			get { return usrFriendSortMode; }
			set { usrFriendSortMode = value; }
		}

		/// BGM/SE音量
		public float SoundnBgmVolume
		{
			get { return soundnBgmVolume; }
			set { soundnBgmVolume = value; }
		}
		public float SoundSeVolume
		{
			get { return soundSeVolume; }
			set { soundSeVolume = value; }
		}

		/// チュートリアルフェイズ
		public int TutorialStep
		{
			get
			{
				return tutorial_step;
			}
			set
			{
				if ( tutorial_step == value )
					return;
				
				tutorial_step = value;
			}
		}
		/// tutorialStep2
		public int TutorialStep2
		{
			get
			{
				return tutorial_step2;
			}
			set
			{
				if ( tutorial_step2 == value )
						return;
				
				tutorial_step2 = value;
			}
		}
		/// substep
		public int TutorialSubStep{ get { return tutorial_sbuStep; } set { tutorial_sbuStep = value; } }

		//GameCore.cpp内ケプラー来訪演出用
		public int TutorialFirst{ get { return tutorial_first; } set { tutorial_first = value; } }

		/// ガチャチュートリアル使用     -> 0->1 1->2 2->3 3->4 4-> 5->終了
		public int TutorialGachaUse{ get { return tutorial_gacha_use; } set { tutorial_gacha_use = value; } }
		
		public bool isTutorial
		{
			// The tutorial counts as running while tutorial_step is 7 or less, so step 7 gives
			// true and step 8 gives false. The setter discards any value.
			get { if ( tutorial_step > 7 ) { return false; } return true; }
			set{}
		}

		/// ライブラリクエスト 開始プレイ情報
		public UsrLibraryQuestPlayData LibraryQuestPlayData
		{
			get { return this.library_quest_play_data; }
		}

#region json
		/// jsonから情報をロード 
		public void loadJson( Dictionary<string, object> json )
		{
			// A null json keeps every current value, including the library quest data.
			if ( json == null )
				return;
			
			// 各パラメータ取得.
			usrCardSortMode = JsonValue.get<SortDialog.eResult>(json, "usrCardSortMode", usrCardSortMode);
			// Each read passes the current field as the fallback, so a key missing from the saved
			// data leaves that setting at its default or earlier value.
			usrBookSortMode = JsonValue.get<SortDialog.eResult>(json, "usrBookSortMode", usrBookSortMode);
			usrFriendSortMode = JsonValue.get<SortDialog.eResult>(json, "usrFriendSortMode", usrFriendSortMode);
			soundnBgmVolume = JsonValue.get<float>(json, "soundnBgmVolume", soundnBgmVolume);
			soundSeVolume = JsonValue.get<float>(json, "soundSeVolume", soundSeVolume);
			tutorial_step = JsonValue.get<int>(json, "tutorial_step", tutorial_step);
			tutorial_sbuStep = JsonValue.get<int>(json, "tutorial_sbuStep", tutorial_sbuStep);
			// Without saved library data, a fresh empty instance replaces the current one, unlike
			// the other settings, which keep their values.
			if ( json.ContainsKey( "library_quest_paly_data" ) )
			{
				this.library_quest_play_data = new UsrLibraryQuestPlayData( json[ "library_quest_paly_data" ] as Dictionary<string, object> );
			}
			else
			{
				this.library_quest_play_data = new UsrLibraryQuestPlayData();
			}
		}

		/// json文字列を返す
		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			
			// usrCardSortMode
			sb.AppendFormat(JsonValue.encode("usrCardSortMode", usrCardSortMode));
			sb.Append(",");

			// usrBookSortMode
			sb.AppendFormat(JsonValue.encode("usrBookSortMode", usrBookSortMode));
			sb.Append(",");

			// usrFriendSortMode
			sb.AppendFormat(JsonValue.encode("usrFriendSortMode", usrFriendSortMode));
			sb.Append(",");
			
			// soundnBgmVolume
			sb.AppendFormat(JsonValue.encode("soundnBgmVolume", soundnBgmVolume));
			sb.Append(",");
			
			// soundSeVolume
			sb.AppendFormat(JsonValue.encode("soundSeVolume", soundSeVolume));
			sb.Append(",");
			
			// tutorial_step
			sb.AppendFormat(JsonValue.encode("tutorial_step", tutorial_step));
			sb.Append(",");
			
			// tutorial_sbuStep
			sb.AppendFormat(JsonValue.encode("tutorial_sbuStep", tutorial_sbuStep));
			sb.Append(",");
			
			// library_quest_paly_data
			if ( this.library_quest_play_data == null )
				this.library_quest_play_data = new UsrLibraryQuestPlayData();
			// The library data is written last with no trailing comma, so it has to stay the final
			// field, and every field before it ends with a comma.
			string playData = this.library_quest_play_data.toJson();
			sb.AppendFormat( "\"library_quest_paly_data\":{0}", playData );

			sb.Append("}");
			
			return sb.ToString();
		}

		/// jsonプロパティ
		public string Json
		{
			get { return toJson(); }
		}
		#endregion json
	}
}
