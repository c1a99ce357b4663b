/*
 * Holds the game's shared settings, which other classes read through the type name: stored-setting
 * key names, version text, server file locations, resource path prefixes, scene object names,
 * on-screen labels, balance numbers, and the enums that index many of these tables. No logic runs
 * here. The only computed values are the two download paths built from
 * Application.persistentDataPath and the Vector2 and Color values, all created when the class is
 * first initialized. Several tables run in parallel and must keep the same length or shape. Const
 * members are copied into calling code at compile time, while the public static fields can be
 * reassigned at runtime by any caller.
 */
using UnityEngine;

public class Constant : MonoBehaviour {
//セーブクラス-------------------------------------------
		public const string BGM_FLG_NAME = "pokega_sound_flg"; //BGM
		/// <summary>
		/// These key names are const, so their text is compiled into each caller. Changing one
		/// changes the entry that every caller reads, and a value kept under the old name is no
		/// longer reached through these constants.
		/// </summary>
		public const string SE_FLG_NAME = "pokega_se_flg";    //SE
		public const string VOICE_FLG_NAME = "pokega_voice_flg";//VOICE

//VERSION------------------------------------------------
		public static string ANDROID_GAME_VERSION = "2.02"; //Androidバージョン情報	
		public static string IOS_GAME_VERSION = "2.1"; //IOSバージョン情報		

//SERVER_FILE--------------------------------------------
		public static string ANDROID_VERSION_FILE = "http://203.0.113.10:10080/pokega/normal/data_pokega/android_version.txt";//AN Data version

		/// <summary>
		/// Each server text file comes in UNITY, ANDROID and IOS variants that differ only in the
		/// file name prefix. A new platform-specific file should follow the same three-way pattern
		/// in the same folder.
		/// </summary>
		public const string NEW_INFO_FILE_UNITY = "http://203.0.113.10:10080/pokega/normal/data_pokega/unity_new_info.txt";
		public const string NEW_INFO_FILE_ANDROID = "http://203.0.113.10:10080/pokega/normal/data_pokega/android_new_info.txt";
		public const string NEW_INFO_FILE_IOS = "http://203.0.113.10:10080/pokega/normal/data_pokega/ios_new_info.txt";

		public const string KOUKOKU_DESC_FILE_UNITY = "http://203.0.113.10:10080/pokega/normal/data_pokega/koukoku/unity_koukoku_info.txt";
		public const string KOUKOKU_DESC_FILE_ANDROID = "http://203.0.113.10:10080/pokega/normal/data_pokega/koukoku/android_koukoku_info.txt";
		public const string KOUKOKU_DESC_FILE_IOS = "http://203.0.113.10:10080/pokega/normal/data_pokega/koukoku/ios_koukoku_info.txt";
		public const string KOUKOKU_URL_FILE_UNITY = "http://203.0.113.10:10080/pokega/normal/data_pokega/koukoku/unity_koukoku_url.txt";
		public const string KOUKOKU_URL_FILE_ANDROID = "http://203.0.113.10:10080/pokega/normal/data_pokega/koukoku/android_koukoku_url.txt";
		public const string KOUKOKU_URL_FILE_IOS = "http://203.0.113.10:10080/pokega/normal/data_pokega/koukoku/ios_koukoku_url.txt";

		public const string TITLE_NEW_INFO_UNITY = "http://203.0.113.10:10080/pokega/normal/data_pokega/unity_title_info.txt";
		public const string TITLE_NEW_INFO_ANDROID = "http://203.0.113.10:10080/pokega/normal/data_pokega/android_title_info.txt";
		public const string TITLE_NEW_INFO_IOS = "http://203.0.113.10:10080/pokega/normal/data_pokega/ios_title_info.txt";
		public const string TITLE_NEW_URL_UNITY = "http://203.0.113.10:10080/pokega/normal/data_pokega/unity_title_url.txt";
		public const string TITLE_NEW_URL_ANDROID = "http://203.0.113.10:10080/pokega/normal/data_pokega/android_title_url.txt";
		public const string TITLE_NEW_URL_IOS = "http://203.0.113.10:10080/pokega/normal/data_pokega/ios_title_url.txt";

		/// <summary>
		/// MAIN2 and MAIN4 end in a rate label, and MAIN3 and MAIN5 hold only a percent sign and a
		/// space. A figure therefore belongs between each label and its percent piece, for example
		/// MAIN2 + "50" + MAIN3 gives " | エンディング達成率 50% ".
		/// </summary>
		public static string TWTSTRING_MAIN1 = "育成中 "; 
		public static string TWTSTRING_MAIN2 = " | エンディング達成率 ";
		public static string TWTSTRING_MAIN3 = "% ";
		public static string TWTSTRING_MAIN4 = " アイテム収集率 ";
		public static string TWTSTRING_MAIN5 = "% ";

		public static string TWTSTRING_MAIN = "俺の娘 ";

		public static string TWTSTRING_ALBUM1 = "こんなかわいい娘を育成してるよ♪みんなもポケガやってみて！ ";

		public static string TWTSTRING2 = " #ポケットガール ";

		public static string TWITTER_URL_ANDROID = "http://www.game-studio.example/pokega/";
		public static string TWITTER_URL_IOS = "http://www.game-studio.example/pokega/";

		public static string REVIEW_URL_ANDROID = "https://play.google.com/store/apps/details?id=YOUR_ANDROID_APP_ID";
		public static string REVIEW_URL_IOS = "https://itunes.apple.com/us/app/idYOUR_IOS_APP_ID?l=ja&ls=1&mt=8";

		/// <summary>
		/// Twelve labels in calendar order, with index 0 for the first month. A 1-based month m
		/// reads WORD_MONTH[m - 1], so month 4 gives index 3. Any index outside 0 to 11 throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static string[] WORD_MONTH = {
				"白羊月(1月)",
				"金牛月(2月)",
				"双児月(3月)",
				"巨蟹月(4月)",
				"獅子月(5月)",
				"処女月(6月)",
				"天秤月(7月)",
				"天蠍月(8月)",
				"人馬月(9月)",
				"磨羯月(10月)",
				"宝瓶月(11月)",
				"双魚月(12月)"
				};

		/// <summary>
		/// The bounds are not symmetric (1000 and -999), so a range check must use both fields
		/// rather than negating one of them. DANGER_FATIGUE (800) lies inside this range.
		/// </summary>
		public static int MAX_STATUS = 1000;
		public static int MIN_STATUS = -999;

		public static int DANGER_FATIGUE = 800;

		public static float SOUND_WAIT = 0.4f;
		public const string BGM_INDOOR = "indoor";
		public const string BGM_TOWN = "town";
		public const string BGM_CHURCH = "church";
		public const string BGM_CASINO = "casino";
		public const string BGM_HOME = "home";
		public const string BGM_BATTLE = "battle";
		public const string BGM_DANCE = "dance";
		public const string BGM_PRE_ENDING = "ending";
		public const string BGM_CASTLE = "castle";
		public const string BGM_FOREST = "forest";
		public const string BGM_KNIGHT = "knight";
		public const string BGM_BAR = "bar";
		public const string BGM_SEA = "sea";
//STAGE単位--------------------------------------------------------
		public static int STAGE_NUM = 3;
		/// <summary>
		/// These counts are mutable static ints rather than const, so readers see any runtime
		/// change. ENDING_NUM (24) equals ENDING_NAME.Length.
		/// </summary>
		public static int STAGE_TYPE = 5;
		
//ENDING単位-------------------------------------------------------
		public static int ENDING_NUM = 24;

		/// <summary>
		/// Five members numbered 0 to 4. Casting any other int still succeeds but matches no named
		/// member.
		/// </summary>
		public enum GROWTH_STAGE{
				STAGE0 = 0,
				STAGE1 = 1,
				STAGE2 = 2,
				STAGE3 = 3,
				STAGE4 = 4
		}

		public static int ITEM_ALL_COUNT = 99;
		public static int ITEM_KAKIN_COUNT = 5;

//SCHEDULE単位-----------------------------------------------------
		public enum SCHEDULE_ICON_TYPE{
				/// <summary>
				/// Enum values here are explicit and consecutive from 0, as in every enum in this
				/// class except STATUS_TYPE. Code that stores them as ints depends on these
				/// numbers, so reordering members must keep the assigned values.
				/// </summary>
				JOB = 0,
				LESSON = 1,
				REST = 2
		}

		/// <summary>
		/// Fifteen places numbered 0 to 14, each paired by suffix with a PLACE_ Vector2 below.
		/// Adding a place means adding both the enum member and its position.
		/// </summary>
		public enum PROC_SCHEDULE_PLACE{
				HOUSE    = 0,
				HUNTING	 = 1,
				SMITH	 = 2,
				PUB 	 = 3,
				MAGIC	 = 4,
				CASINO	 = 5,
				MAINSTREET = 6,
				BACKSTREET = 7,
				CASTLE   = 8,
				TRANING  = 9,
				CHURCH   = 10,
				COMPOUND = 11,
				CINEMA = 12,
				SEA = 13,
				BREAD = 14

		}

		public enum TAP_PLACE{
				HEAD = 0,
				BUST = 1,
				OTHER = 2
		}

		/// <summary>
		/// Folder prefixes end in a slash so a file name can be appended directly. For example,
		/// CHARA_DIR + CHARA_GRAPHIC_NAME + "3" gives "Charactor/chara_3".
		/// </summary>
		public static string ICON_SCHEDULE_DIR = "ScheduleBtn/";
		public static string	CHARA_DIR    = "Charactor/";			  //キャラクタ画像が保存されているフォルダ名	
		public static string	CHARA_GRAPHIC_NAME   = "chara_";					//キャラクタの画像のファイル先頭名
		public static string	CHARA_GRAPHIC_FACE   = "Face/face_";				//キャラクタのクローズアップ画像のファイル先頭名
		
		public static string ADV_CARDSPRITE_DIR = "AdventureCard/";
		public static string ADV_CARDSPRITE_BACK = "adventure_card_back";
		public static string ADV_CARDSPRITE_ENEMY = "adventure_card_enemy";
		public static string ADV_CARDSPRITE_BOSS = "adventure_card_strongEnemy";
		public static string ADV_CARDSPRITE_TRESURE = "adventure_card_treasure";
		public static string ADV_CARDSPRITE_ITEM = "adventure_card_item";
		public static string ADV_CARDSPRITE_LOSE = "adventure_card_lose";
		public static string ADV_CARDSPRITE_MONEY = "adventure_card_money";
		public static string ADV_CARDSPRITE_SCRAP = "adventure_card_scrap";
		public static string ADV_CARDSPRITE_TRAP = "adventure_card_trap";
		public static string ADV_CARDSPRITE_WIN = "adventure_card_win";
		public static string ADV_CARDSPRITE_NONE ="adventure_card_none";

		public static string CHARA_PREFAB = "Prefabs/Chara/";
		public static string	ENDING_GRAPHIC_DIR  = "Ending/";				//エンディング画像が保存されているフォルダ名
		public static string	ENDING_GRAPHIC_NAME = "ending_"; 				//エンディング画像のファイル名先頭名

		/// <summary>
		/// ALBUM_FILE_SILHOUET is a suffix, not a folder. Appended to a built name it gives a form
		/// such as "AlbumStage/album_stage_1_s".
		/// </summary>
		public static string	ALBUM_STAGE_FILE = "AlbumStage/album_stage_"; //アルバム↓
		public static string	ALBUM_ENDING_FILE = "AlbumEnding/album_photo_ed";
		public static string	ALBUM_FILE_SILHOUET = "_s";
		public static string	ALBUM_FILE_ENDING    = "Ending/ED_";

		public static string	ALBUM_FILE_HISTORY_CHARA    = "AlbumHistory/album_History_popup_chara";

		public static string ICON_ITEM_DIR = "ItemIcon/";

		/// <summary>
		/// With ITEM_ALL_COUNT at 99, a full list at 10 per page needs ceil(99 / 10) = 10 pages,
		/// and the last page holds 9 items.
		/// </summary>
		public static int PAGE_ITEM_NUM = 10; //アイテム一覧のページあたりの表示数

		public static int LOCALIZE_JA = 0; //日本語
		public static int LOCALIZE_EN = 0; //英語

//メインシーンのWindow----------------------------------------
			public static string GO_MAIN_SCHEDULE_WINDOW = "ScheduleWindow";
			/// <summary>
			/// These strings are object names. Name lookups such as GameObject.Find are exact and
			/// case-sensitive, so each value must match the scene or prefab object name character
			/// for character.
			/// </summary>
			public static string GO_MAIN_STATUS_WINDOW = "StatusWindow";
			public static string GO_MAIN_ALBUM_WINDOW = "AlbumWindow";
			public static string GO_MAIN_OPTION_WINDOW = "OptionWindow";
			public static string GO_MAIN_ADVENTURE_WINDOW = "AdventureWindow";
			public static string GO_MAIN_ITEM_WINDOW = "ItemWindow";
			public static string GO_MAIN_SHOP_WINDOW = "ShopWindow";
			public static string GO_MAIN_KAKINSHOP_WINDOW = "KakinShopWindow";
			public static string GO_MAIN_KAKINSELECT_WINDOW = "KakinSelectWindow";
			public static string GO_MAIN_KAKINREFORM_WINDOW = "KakinReformWindow";
			public static string GO_MAIN_KAKINCLOTHES_WINDOW = "KakinClothesWindow";

			public static string GO_SCHEDULE_DETAIL_WINDOW = "ScheduleDetailWindow";
			public static string GO_SCHEDULE_ALART_WINDOW = "ScheduleSubmitAlert";

			public static string GO_ALBUM_DETAIL_WINDOW = "AlbumDetailWindow";
			public static string GO_ALBUM_ENDING_WINDOW = "AlbumEndingDetailWindow";
			public static string GO_ALBUM_ITEM_WINDOW = "AlbumItemDetailWindow";
			public static string GO_ALBUM_HISTORY_WINDOW = "AlbumHistoryWindow";

			public static string GO_ADV_PROC_WINDOW = "AdventureProcWindow";
			public static string GO_MAIN_CRYSTALSHOP = "CrystalShopWindow";
			
			public static string MSG_OVER_FATIGUE = "※疲労度が高すぎて、バイト・習い事の成功率が下がる可能性があります。よろしいですか？";

			public static string PROC_SCHEDULE_CHARA_DIR = "MiniChara/Schedule/";
			public static string PROC_SCHEDULE_CHARA_FILE = "chara";

			/// <summary>
			/// Vector2 is a struct, so reading one of these fields yields a copy. Assigning a new
			/// Vector2 to the field, however, changes it for every later reader. Pairing example:
			/// PROC_SCHEDULE_PLACE.CASINO (5) goes with PLACE_CASINO (-145, -100).
			/// </summary>
			public static Vector2 PLACE_HOUSE = new Vector2(153.0f,240.0f);
			public static Vector2 PLACE_HUNTING = new Vector2(66.0f,250.0f);
			public static Vector2 PLACE_SMITH = new Vector2(180f,-120f);
			public static Vector2 PLACE_PUB = new Vector2(-60f,-260f);
			public static Vector2 PLACE_MAGIC = new Vector2(170f,-220f);
			public static Vector2 PLACE_CASINO = new Vector2(-145f,-100f);
			public static Vector2 PLACE_MAINSTREET = new Vector2(-30f,-150f);
			public static Vector2 PLACE_BACKSTREET = new Vector2(-170f,-245f);
			public static Vector2 PLACE_CASTLE = new Vector2(-27f, 120f);
			public static Vector2 PLACE_TRANING = new Vector2(83f,160f);
			public static Vector2 PLACE_CHURCH = new Vector2(73f,35f);
			public static Vector2 PLACE_COMPOUND = new Vector2(-160f,150f);
			public static Vector2 PLACE_CINEMA = new Vector2(-105f,40f);
			public static Vector2 PLACE_SEA = new Vector2(-50f,280f);
			public static Vector2 PLACE_BREAD = new Vector2(65f,-125f);

			/// <summary>
			/// The first five labels follow the same order as STATUS_TYPE STR, INT, DEX, APL, MRL,
			/// and the fatigue and money labels come after them.
			/// </summary>
			public static string UPDOWN_STR = "【腕力】";
			public static string UPDOWN_INT = "【知力】";
			public static string UPDOWN_DEX = "【敏捷力】";
			public static string UPDOWN_APL = "【魅力】";
			public static string UPDOWN_MOR = "【モラル】";
			public static string UPDOWN_FAT = "【疲労度】";
			public static string UPDOWN_REW = "【資金】";

			public static string RESULT_GREAT   = "大成功！";
			public static string RESULT_SUCCESS = "成功！";
			public static string RESULT_FAILED  = "失敗！";
			/// <summary>
			/// RESULT_GREAT, RESULT_SUCCESS and RESULT_FAILED line up with 0, 1 and 2. COUNT (3)
			/// equals the number of real outcomes, so a new outcome goes before COUNT and COUNT is
			/// renumbered.
			/// </summary>
			public enum SUCCESS_TYPE{
				GREAT = 0,
				SUCCESS = 1,
				FAILED = 2,
				COUNT = 3
			}
			public static int DICE_PERFECT = 5;
			/// <summary>
			/// The factors sit on either side of 1: 2.0 and 0.5 for money, and 1.5 and 0.5 for
			/// status, the same pair as the lesson factors. A base of 10 multiplied by them gives
			/// 20 or 5 money and 15 or 5 status. The plain SUCCESS outcome has no factor here.
			/// </summary>
			public static float GREAT_JOB_MONEY   = 2.0f;
			public static float FAILED_JOB_MONEY  = 0.5f;
			public static float GREAT_JOB_STATUS   = 1.5f;
			public static float FAILED_JOB_STATUS  = 0.5f;

			public static float GREAT_LESSON_STATUS   = 1.5f;
			public static float FAILED_LESSON_STATUS  = 0.5f;

			public static float ADV_CHARGE_TIME = 3600;
			public static string ADV_CHARGE_TIME_DATA = "http://203.0.113.10:10080/pokega/normal/data_pokega/adv_time.txt";
			public static int ADV_RESET_TIME = 1;
			public static int MAX_PARTY = 6;

			/// <summary>
			/// Only this enum starts at 1, so using it as an array index needs minus one: STR (1)
			/// maps to index 0 and MRL (5) to index 4. ADV_RECRUIT_FIG (0) carries the same label
			/// as STR (1), so converting between the two enums needs that same offset.
			/// </summary>
			public enum STATUS_TYPE{
				STR = 1,
				INT = 2,
				DEX = 3,
				APL = 4,
				MRL = 5
			}

			public enum SHOP_TYPE{
				BUY = 0,
				SELL = 1
			}

			public static string ADV_OBJECTIVE_MONSTER = "モンスター退治";
			public static string ADV_OBJECTIVE_TREASURE = "トレジャーハント";
			public enum ADV_OBJECTIVE_TYPE{
				MONSTER = 0,
				TREASURE = 1,
				COUNT = 2
			}
			/// <summary>
			/// The colors, the labels below and ADV_RECRUIT_TYPE share the order FIG, MAG, RNG,
			/// BRD, CLR. Color components run from 0 to 1, so BRD (0.93, 0.51, 0.93) is about (237,
			/// 130, 237) on a 0 to 255 scale.
			/// </summary>
			public static Color ADV_RECRUIT_COLOR_FIG = new Color(1f, 0f, 0f, 1f);
			public static Color ADV_RECRUIT_COLOR_MAG = new Color(0f, 0.75f, 1f, 1f);
			public static Color ADV_RECRUIT_COLOR_RNG = new Color(0f, 1f, 0f, 1f);
			public static Color ADV_RECRUIT_COLOR_BRD = new Color(0.93f, 0.51f, 0.93f, 1f);
			public static Color ADV_RECRUIT_COLOR_CLR = new Color(1f, 1f, 0f, 1f);

			public static string ADV_RECRUIT_FIG = "腕力";
			public static string ADV_RECRUIT_MAG = "知力";
			public static string ADV_RECRUIT_RNG = "敏捷力";
			public static string ADV_RECRUIT_BRD = "魅力";
			public static string ADV_RECRUIT_CLR = "モラル";
			public enum ADV_RECRUIT_TYPE{ 
				FIG = 0,
				MAG = 1,
				RNG = 2,
				BRD = 3,
				CLR = 4,
				COUNT = 5
			}

			public enum ADV_CARDSET_1_TYPE{
				ENEMY = 0,
				BOSS = 1,
				TREASURE = 2,
				NONE = 3,
				COUNT = 4			
			}

			/// <summary>
			/// These four bases add to 5 + 1 + 5 + 1 = 12. The set 2_1 bases add to 8 + 4 = 12, and
			/// the three set 2_2 bases add to 5 + 5 + 2 = 12, each equal to ADV_CARDSET_COUNT.
			/// </summary>
			public static int ADV_CARDSET_1_ENEMY_BASE =  5;
			public static int ADV_CARDSET_1_BOSS_BASE =   1;
			public static int ADV_CARDSET_1_TREASURE_BASE = 5;
			public static int ADV_CARDSET_1_NONE_BASE = 1;

			public enum ADV_CARDSET_2_1_TYPE{
				VICTORY = 0,
				LOSE = 1,
				COUNT = 2
			}
			public static int ADV_CARDSET_2_1_VICTORY_BASE =  8;
			public static int ADV_CARDSET_2_1_LOSE_BASE    =  4;

			public enum ADV_CARDSET_2_2_TYPE{
				ITEM = 0,
				MONEY = 1,
				DUST = 2,
				TRAP = 3,
				COUNT = 4
			}

			public static int ADV_CARDSET_2_2_ITEM_BASE = 5;
			public static int ADV_CARDSET_2_2_MONEY_BASE = 5;
			public static int ADV_CARDSET_2_2_TRAP_BASE = 2;
			public static int ADV_CARDSET_COUNT = 12;

			public static string ADV_ACT_START_MESSAGE_ENEMY = "敵だ！";
			public static string ADV_ACT_START_MESSAGE_BOSS = "強敵だ！";
			public static string ADV_ACT_START_MESSAGE_TREASURE = "宝箱だ！";
			public static string ADV_ACT_START_MESSAGE_NONE = "何もなかった・・・";

			/// <summary>
			/// ADV_STEP and ADV_CARD_TYPE have the same four names and values, so converting one to
			/// the other through int keeps the meaning.
			/// </summary>
			public enum ADV_STEP{
				FIRST = 0,
				SECOND_BATTLE = 1,
				SECOND_BOSS = 2,
				SECOND_TREASURE = 3
			}
			public enum ADV_CARD_TYPE{
				FIRST = 0,
				SECOND_BATTLE = 1,
				SECOND_BOSS = 2,
				SECOND_TREASURE = 3
			}
			/// <summary>
			/// Each array holds two ascending ints, and the strong pair (8 to 13) lies wholly above
			/// the enemy pair (4 to 7).
			/// </summary>
			public static int[] ADV_ACT_BATTLEARROW_ENEMY = {4,7};
			public static int[] ADV_ACT_BATTLEARROW_STRONG = {8,13};

			public static string SHEET_STAGE = "stageSheet";
			public static string SHEET_ENDING = "endingSheet";

			public static int ALB_MAX_STAGE_PAGE = 3;
			public static int ALB_MAX_ENDING_PAGE = 7;
			public static string[] ALB_AGE_STRINGS = {
						"12歳～13歳",
						"14歳～16歳",
						"17歳～19歳",
						"20歳～21歳"
			};

			/// <summary>
			/// Twenty-four names, matching ENDING_NUM. Index 23, the last, is "BAD END".
			/// </summary>
			public static string[] ENDING_NAME = {
				"村人",
				"騎士",
				"マジシャン",
				"吟遊詩人",
				"司祭",
				"探偵",
				"ジェネラル",
				"魔道士",
				"モデル",
				"司教",
				"レンジャー",
				"パラディン",
				"宮廷魔術師",
				"舞姫",
				"大司教",
				"アサシン",
				"プリンセス",
				"クイーン",
				"ドラゴンスレイヤー",
				"魔王",
				"勇者",
				"大盗賊",
				"冒険家",
				"BAD END"
			};

			/// <summary>
			/// Five min and max pairs, each minimum below its maximum. Mathf.Clamp(value, MIN, MAX)
			/// with these keeps values in range, so a height of 260 becomes 250.
			/// </summary>
			public static int MIN_GIRL_HEIGHT = 100;
			public static int MAX_GIRL_HEIGHT = 250;
			public static int MIN_GIRL_WEIGHT = 25;
			public static int MAX_GIRL_WEIGHT = 150;
			public static int MIN_GIRL_BUST   = 40;
			public static int MAX_GIRL_BUST   = 130;
			public static int MIN_GIRL_WAIST = 30;
			public static int MAX_GIRL_WAIST  = 100;
			public static int MIN_GIRL_HIP   = 40;
			public static int MAX_GIRL_HIP    = 130;

			public static int MAX_CARRY_ITEMS = 10;

			public static string[] OPPONENT_NAME = {
				"ランディック",
				"ヴァレイグ",
				"ニコラルド",
				"ジェローム",
				"ダニエセル",
				"ルシフォン",
				"ディアニック",
				"ウォル",
				"ヨシダ",
				"ノルトガル"
			};

			public static string URL_HELP = "http://203.0.113.10:10080/pokega/normal/PocketGirl/pocketgirl_help.html";
			public static string URL_TWITTER = "https://twitter.com/example_support";
			public static string URL_MAIL = "mailto:support@game-studio.example?subject=ポケガ問い合わせ";


			public static string IOS_REVIEW = "http://203.0.113.10:10080/pokega/normal/data_pokega/ios_review.txt";

			public static string AD_CTRL = "http://203.0.113.10:10080/pokega/normal/data_pokega/ad_controller.txt";	
			public static string AD_VIEW_COUNT = "http://203.0.113.10:10080/pokega/normal/data_pokega/ad_view_count.txt"; //リザルト広告
			public static string AD_ADV_VIEW_COUNT = "http://203.0.113.10:10080/pokega/normal/data_pokega/ad_adv_view_count.txt";//アドベンチャー広告
			public static string AD_CTRL_IOS = "http://203.0.113.10:10080/pokega/normal/data_pokega/ad_controller_ios.txt";
			public static string AD_VIEW_COUNT_IOS = "http://203.0.113.10:10080/pokega/normal/data_pokega/ad_view_count_ios.txt"; //リザルト広告
			public static string AD_ADV_VIEW_COUNT_IOS = "http://203.0.113.10:10080/pokega/normal/data_pokega/ad_adv_view_count_ios.txt";//アドベンチャー広告


			/// <summary>
			/// These codes are strings, not ints. Text fetched from the ad control files matches
			/// only by exact string equality, so a trailing newline keeps "2" from equaling
			/// AD_ADMOB unless the text is trimmed first.
			/// </summary>
			public static string AD_NONE = "0"; //広告無し
			public static string AD_SURUPASS = "1"; //スルーパス
			public static string AD_ADMOB = "2"; //Admob
			public static string AD_IMOBILE = "3"; //imobile
			public static string AD_NEND = "4";

//背景画像---------------------------------------------------------

			public static int TIME_ASA_START = 6;
			/// <summary>
			/// Each END equals the next START (6, 12, 16, 19, 24). Night is split into 19 to 24 and
			/// 0 to 6 because it wraps past midnight, so the five ranges cover 0 to 24 with no gap.
			/// An hour of 2 falls in the second night range.
			/// </summary>
			public static int TIME_ASA_END = 12;
			public static int TIME_HIRU_START = 12;
			public static int TIME_HIRU_END = 16;
			public static int TIME_YUUGATA_START = 16;
			public static int TIME_YUUGATA_END = 19;
			public static int TIME_YORU_START1 = 19;
			public static int TIME_YORU_END1 = 24;
			public static int TIME_YORU_START2 = 0;
			public static int TIME_YORU_END2 = 6;
			
			/// <summary>
			/// The seven image names pair by index with the seven REFORM_BG_NAME labels, so the two
			/// arrays must stay the same length. Index 0 has no numeric suffix, and index k of 1 or
			/// more adds "_k".
			/// </summary>
			public static string[] REFORM_BG_IMG_NAME = {
				"event_bg_home",
				"event_bg_home_1",
				"event_bg_home_2",
				"event_bg_home_3",
				"event_bg_home_4",
				"event_bg_home_5",
				"event_bg_home_6"
		};

			public static string[] REFORM_BG_NAME = {
					"デフォルト",
					"洋室",
					"ゴシック",
					"和室",
					"現代",
					"未来",
					"ネコカフェ"
			};
			//背景画像パス
			public static string REFORM_IMG_PATH = "Event/BackGround/";
			public static string KAKIN_IMG_PATH = "Kakin/";


			/// <summary>
			/// A rectangular [16, 9] array: the first index is the character (0 to 15) and the
			/// second is the costume (0 to 8). Element [c, k] is "chara{c}body" plus "_k" when k is
			/// above 0, so [3, 5] is "chara3body_5". GetLength(1) equals COSTUME_NAME.Length (9),
			/// and every row must hold all nine entries.
			/// </summary>
			public static string[,] COSTUME_IMG_NAME = {
					{"chara0body",
					 "chara0body_1",
					 "chara0body_2",
					 "chara0body_3",
					 "chara0body_4",
					 "chara0body_5",
					 "chara0body_6",
					 "chara0body_7",
					 "chara0body_8"},
					{"chara1body",
					 "chara1body_1",
					 "chara1body_2",
					 "chara1body_3",
					 "chara1body_4",
					 "chara1body_5",
					 "chara1body_6",
					 "chara1body_7",
					 "chara1body_8"},
					{"chara2body",
					 "chara2body_1",
					 "chara2body_2",
					 "chara2body_3",
					 "chara2body_4",
					 "chara2body_5",
					 "chara2body_6",
					 "chara2body_7",
					 "chara2body_8"},
					{"chara3body",
					 "chara3body_1",
					 "chara3body_2",
					 "chara3body_3",
					 "chara3body_4",
					 "chara3body_5",
					 "chara3body_6",
					 "chara3body_7",
					 "chara3body_8"},
					{"chara4body",
					 "chara4body_1",
					 "chara4body_2",
					 "chara4body_3",
					 "chara4body_4",
					 "chara4body_5",
					 "chara4body_6",
					 "chara4body_7",
					 "chara4body_8"},
					{"chara5body",
					 "chara5body_1",
					 "chara5body_2",
					 "chara5body_3",
					 "chara5body_4",
					 "chara5body_5",
					 "chara5body_6",
					 "chara5body_7",
					 "chara5body_8"},
					{"chara6body",
					 "chara6body_1",
					 "chara6body_2",
					 "chara6body_3",
					 "chara6body_4",
					 "chara6body_5",
					 "chara6body_6",
					 "chara6body_7",
					 "chara6body_8"},
					{"chara7body",
					 "chara7body_1",
					 "chara7body_2",
					 "chara7body_3",
					 "chara7body_4",
					 "chara7body_5",
					 "chara7body_6",
					 "chara7body_7",
					 "chara7body_8"},
					{"chara8body",
					 "chara8body_1",
					 "chara8body_2",
					 "chara8body_3",
					 "chara8body_4",
					 "chara8body_5",
					 "chara8body_6",
					 "chara8body_7",
					 "chara8body_8"},
					{"chara9body",
					 "chara9body_1",
					 "chara9body_2",
					 "chara9body_3",
					 "chara9body_4",
					 "chara9body_5",
					 "chara9body_6",
					 "chara9body_7",
					 "chara9body_8"},
					{"chara10body",
					 "chara10body_1",
					 "chara10body_2",
					 "chara10body_3",
					 "chara10body_4",
					 "chara10body_5",
					 "chara10body_6",
					 "chara10body_7",
					 "chara10body_8"},
					{"chara11body",
					 "chara11body_1",
					 "chara11body_2",
					 "chara11body_3",
					 "chara11body_4",
					 "chara11body_5",
					 "chara11body_6",
					 "chara11body_7",
					 "chara11body_8"},
					{"chara12body",
					 "chara12body_1",
					 "chara12body_2",
					 "chara12body_3",
					 "chara12body_4",
					 "chara12body_5",
					 "chara12body_6",
					 "chara12body_7",
					 "chara12body_8"},
					{"chara13body",
					 "chara13body_1",
					 "chara13body_2",
					 "chara13body_3",
					 "chara13body_4",
					 "chara13body_5",
					 "chara13body_6",
					 "chara13body_7",
					 "chara13body_8"},
					{"chara14body",
					 "chara14body_1",
					 "chara14body_2",
					 "chara14body_3",
					 "chara14body_4",
					 "chara14body_5",
					 "chara14body_6",
					 "chara14body_7",
					 "chara14body_8"},
					{"chara15body",
					 "chara15body_1",
					 "chara15body_2",
					 "chara15body_3",
					 "chara15body_4",
					 "chara15body_5",
					 "chara15body_6",
					 "chara15body_7",
					 "chara15body_8"}
			};

			public static string[] COSTUME_NAME = {
					"デフォルト",
					"ゴスロリ",
					"制服",
					"和服",
					"パーティドレス",
					"ウェディングドレス",
					"エプロン",
					"ダボシャツ",
					"ネココスプレ"
					};

			public static string CHARACTOR_BODY_PATH = "body/";

public static string WITTE_FILE_PATH_EDITOR = "file:///"+Application.persistentDataPath + "/download/";
public static string WITTE_FILE_PATH = "file://"+Application.persistentDataPath + "/download/";


/// <summary>
/// DOWNLOAD_PATH ends in a slash and the info file names carry no folder, so DOWNLOAD_PATH +
/// DOWNLOAD_INFO_FILE forms a full address.
/// </summary>
public static string DOWNLOAD_PATH = "http://203.0.113.10:10080/pokega/normal/data_pokega/download/";
public static string DOWNLOAD_INFO_FILE = "download_info.txt";
public static string DOWNLOAD_INFO_FILE_ZIP = "download_info_zip.txt";
public static string DOWNLOAD_INFO_VOICE_FILE = "download_info_voice.txt";
public static string SERVER_CHECK = "server_check.txt";
public static string DOWNLOAD_SERVER = "http://203.0.113.10:10080/pokega/normal/data_pokega/download_server.txt";


public static string SERIAL_CODE_FILE_ANDROID = "http://203.0.113.10:10080/pokega/normal/data_pokega/serial_code_android.txt";
public static string SERIAL_CODE_FILE_IOS = "http://203.0.113.10:10080/pokega/normal/data_pokega/serial_code_ios.txt";


/// <summary>
/// Eighty names, five per character for 16 characters, stored character by character. Character c,
/// line v is at 5 * c + v, so c = 3 and v = 2 give index 17, "chara3cv_2.mp3". Character numbers
/// match the COSTUME_IMG_NAME rows.
/// </summary>
public static string[] CHARACTOR_VOICE_NAME = {
		"chara0cv_0.mp3","chara0cv_1.mp3","chara0cv_2.mp3","chara0cv_3.mp3","chara0cv_4.mp3",
		"chara1cv_0.mp3","chara1cv_1.mp3","chara1cv_2.mp3","chara1cv_3.mp3","chara1cv_4.mp3",
		"chara2cv_0.mp3","chara2cv_1.mp3","chara2cv_2.mp3","chara2cv_3.mp3","chara2cv_4.mp3",
		"chara3cv_0.mp3","chara3cv_1.mp3","chara3cv_2.mp3","chara3cv_3.mp3","chara3cv_4.mp3",
		"chara4cv_0.mp3","chara4cv_1.mp3","chara4cv_2.mp3","chara4cv_3.mp3","chara4cv_4.mp3",
		"chara5cv_0.mp3","chara5cv_1.mp3","chara5cv_2.mp3","chara5cv_3.mp3","chara5cv_4.mp3",
		"chara6cv_0.mp3","chara6cv_1.mp3","chara6cv_2.mp3","chara6cv_3.mp3","chara6cv_4.mp3",
		"chara7cv_0.mp3","chara7cv_1.mp3","chara7cv_2.mp3","chara7cv_3.mp3","chara7cv_4.mp3",
		"chara8cv_0.mp3","chara8cv_1.mp3","chara8cv_2.mp3","chara8cv_3.mp3","chara8cv_4.mp3",
		"chara9cv_0.mp3","chara9cv_1.mp3","chara9cv_2.mp3","chara9cv_3.mp3","chara9cv_4.mp3",
		"chara10cv_0.mp3","chara10cv_1.mp3","chara10cv_2.mp3","chara10cv_3.mp3","chara10cv_4.mp3",
		"chara11cv_0.mp3","chara11cv_1.mp3","chara11cv_2.mp3","chara11cv_3.mp3","chara11cv_4.mp3",
		"chara12cv_0.mp3","chara12cv_1.mp3","chara12cv_2.mp3","chara12cv_3.mp3","chara12cv_4.mp3",
		"chara13cv_0.mp3","chara13cv_1.mp3","chara13cv_2.mp3","chara13cv_3.mp3","chara13cv_4.mp3",
		"chara14cv_0.mp3","chara14cv_1.mp3","chara14cv_2.mp3","chara14cv_3.mp3","chara14cv_4.mp3",
		"chara15cv_0.mp3","chara15cv_1.mp3","chara15cv_2.mp3","chara15cv_3.mp3","chara15cv_4.mp3"
};

}
