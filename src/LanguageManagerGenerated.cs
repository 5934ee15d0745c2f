/// <summary>
/// Defines string keys for localized texts and a way to fetch the text for each one. A key is used
/// in two forms: as a const holding the key, for code that calls LanguageManager.Get itself, and as
/// a static get_ property that makes that call and returns the result. The properties keep nothing
/// between reads, so every access asks LanguageManager.Get again and gets whatever it returns at
/// that moment. Most keys repeat their identifier exactly, but some keep spaces where the
/// identifier has underscores, so the string value, not the member name, is what gets looked up.
/// The class holds no instance state, since all its members are const or static.
/// </summary>
public class LanguageManagerGenerated
{
	/// <summary>
	/// Ball entries come in name and description pairs. The string value is the exact key handed to
	/// LanguageManager.Get, so a typo in it compiles fine and only shows up when the lookup runs.
	/// </summary>
	public const string ball_classic_name = "ball_classic_name";
	public const string ball_classic_description = "ball_classic_description";
	public const string ball_girly_name = "ball_girly_name";
	public const string ball_girly_description = "ball_girly_description";
	public const string ball_slow_name = "ball_slow_name";
	public const string ball_slow_description = "ball_slow_description";
	public const string ball_fast_name = "ball_fast_name";
	public const string ball_fast_description = "ball_fast_description";

	/// <summary>
	/// This key has no _name or _description suffix. Like every const here, its literal is copied
	/// into calling code at compile time, so code built against an older value keeps using that
	/// value until it is recompiled.
	/// </summary>
	public const string play = "play";
	/// <summary>
	/// Team entries come as a team_&lt;country&gt;_name and team_&lt;country&gt;_shortname pair.
	/// The two are separate lookups, so the full and short texts can be changed on their own. This
	/// class only supplies the keys, and which one to use is up to the caller.
	/// </summary>
	public const string team_algeria_name = "team_algeria_name";
	public const string team_algeria_shortname = "team_algeria_shortname";
	public const string team_argentina_name = "team_argentina_name";
	public const string team_argentina_shortname = "team_argentina_shortname";
	public const string team_australia_name = "team_australia_name";
	public const string team_australia_shortname = "team_australia_shortname";
	public const string team_belgium_name = "team_belgium_name";
	public const string team_belgium_shortname = "team_belgium_shortname";
	/// <summary>
	/// The identifier and the key differ here. C# identifiers cannot contain spaces, so
	/// team_bosnia_and_herzegovina_name holds the key "team_bosnia and herzegovina_name". Changing
	/// the value to underscores would make LanguageManager.Get look up a different key.
	/// </summary>
	public const string team_bosnia_and_herzegovina_name = "team_bosnia and herzegovina_name";
	public const string team_bosnia_and_herzegovina_shortname = "team_bosnia and herzegovina_shortname";
	public const string team_brazil_name = "team_brazil_name";
	public const string team_brazil_shortname = "team_brazil_shortname";
	public const string team_cameroon_name = "team_cameroon_name";
	public const string team_cameroon_shortname = "team_cameroon_shortname";
	public const string team_canada_name = "team_canada_name";
	public const string team_canada_shortname = "team_canada_shortname";
	public const string team_chile_name = "team_chile_name";
	public const string team_chile_shortname = "team_chile_shortname";
	public const string team_china_name = "team_china_name";
	public const string team_china_shortname = "team_china_shortname";
	public const string team_colombia_name = "team_colombia_name";
	public const string team_colombia_shortname = "team_colombia_shortname";
	/// <summary>
	/// The same space-in-key pattern applies to costa rica: the value is "team_costa rica_name",
	/// not the identifier's spelling.
	/// </summary>
	public const string team_costa_rica_name = "team_costa rica_name";
	public const string team_costa_rica_shortname = "team_costa rica_shortname";
	public const string team_croatia_name = "team_croatia_name";
	public const string team_croatia_shortname = "team_croatia_shortname";
	public const string team_denmark_name = "team_denmark_name";
	public const string team_denmark_shortname = "team_denmark_shortname";
	public const string team_ecuador_name = "team_ecuador_name";
	public const string team_ecuador_shortname = "team_ecuador_shortname";
	public const string team_england_name = "team_england_name";
	public const string team_england_shortname = "team_england_shortname";
	public const string team_france_name = "team_france_name";
	public const string team_france_shortname = "team_france_shortname";
	public const string team_germany_name = "team_germany_name";
	public const string team_germany_shortname = "team_germany_shortname";
	public const string team_ghana_name = "team_ghana_name";
	public const string team_ghana_shortname = "team_ghana_shortname";
	public const string team_greece_name = "team_greece_name";
	public const string team_greece_shortname = "team_greece_shortname";
	public const string team_honduras_name = "team_honduras_name";
	public const string team_honduras_shortname = "team_honduras_shortname";
	public const string team_hungary_name = "team_hungary_name";
	public const string team_hungary_shortname = "team_hungary_shortname";
	public const string team_iran_name = "team_iran_name";
	public const string team_iran_shortname = "team_iran_shortname";
	public const string team_ireland_name = "team_ireland_name";
	public const string team_ireland_shortname = "team_ireland_shortname";
	public const string team_italy_name = "team_italy_name";
	public const string team_italy_shortname = "team_italy_shortname";
	/// <summary>
	/// The ivory coast keys also keep a space ("team_ivory coast_name"), even though the identifier
	/// uses an underscore.
	/// </summary>
	public const string team_ivory_coast_name = "team_ivory coast_name";
	public const string team_ivory_coast_shortname = "team_ivory coast_shortname";
	public const string team_japan_name = "team_japan_name";
	public const string team_japan_shortname = "team_japan_shortname";
	public const string team_mexico_name = "team_mexico_name";
	public const string team_mexico_shortname = "team_mexico_shortname";
	public const string team_netherlands_name = "team_netherlands_name";
	public const string team_netherlands_shortname = "team_netherlands_shortname";
	public const string team_nigeria_name = "team_nigeria_name";
	public const string team_nigeria_shortname = "team_nigeria_shortname";
	public const string team_norway_name = "team_norway_name";
	public const string team_norway_shortname = "team_norway_shortname";
	public const string team_poland_name = "team_poland_name";
	public const string team_poland_shortname = "team_poland_shortname";
	public const string team_portugal_name = "team_portugal_name";
	public const string team_portugal_shortname = "team_portugal_shortname";
	public const string team_russia_name = "team_russia_name";
	public const string team_russia_shortname = "team_russia_shortname";
	public const string team_scotland_name = "team_scotland_name";
	public const string team_scotland_shortname = "team_scotland_shortname";
	public const string team_singapore_name = "team_singapore_name";
	public const string team_singapore_shortname = "team_singapore_shortname";
	/// <summary>
	/// South korea follows the spaced form, so the key is "team_south korea_name".
	/// </summary>
	public const string team_south_korea_name = "team_south korea_name";
	public const string team_south_korea_shortname = "team_south korea_shortname";
	public const string team_spain_name = "team_spain_name";
	public const string team_spain_shortname = "team_spain_shortname";
	public const string team_sweden_name = "team_sweden_name";
	public const string team_sweden_shortname = "team_sweden_shortname";
	public const string team_switzerland_name = "team_switzerland_name";
	public const string team_switzerland_shortname = "team_switzerland_shortname";
	/// <summary>
	/// United states also keeps its space, so get_team_united_states_name passes "team_united
	/// states_name".
	/// </summary>
	public const string team_united_states_name = "team_united states_name";
	public const string team_united_states_shortname = "team_united states_shortname";
	public const string team_uruguay_name = "team_uruguay_name";
	public const string team_uruguay_shortname = "team_uruguay_shortname";

	/// <summary>
	/// More ball keys follow. For ball_farm, the description is declared before the name.
	/// Declaration order of const fields has no effect, because a name is matched to its
	/// description only through the key text.
	/// </summary>
	public const string ball_goal_name = "ball_goal_name";
	public const string ball_goal_description = "ball_goal_description";
	public const string ball_farm_description = "ball_farm_description";
	public const string ball_farm_name = "ball_farm_name";
	/// <summary>
	/// The digit is part of both the identifier and the key, which are identical: "ball_1der_name".
	/// </summary>
	public const string ball_1der_name = "ball_1der_name";
	public const string ball_1der_description = "ball_1der_description";
	public const string ball_ultimate_name = "ball_ultimate_name";
	public const string ball_ultimate_description = "ball_ultimate_description";

	/// <summary>
	/// These two keys are different messages for buying a life with or without enough coins.
	/// Choosing between them happens in the calling code, not here.
	/// </summary>
	public const string purchase_life_available_coins = "purchase_life_available_coins";
	public const string purchase_life_not_enough_coins = "purchase_life_not_enough_coins";

	/// <summary>
	/// The class_name_ keys are split: 4 is declared here, and 3 down to 1 come later in descending
	/// order. Position does not affect lookup.
	/// </summary>
	public const string class_name_4 = "class_name_4";
	/// <summary>
	/// Coin packs are indexed 0 to 5, each with a name and a description, and the index is part of
	/// the key text. A key built by concatenation gives the same string as these constants. For
	/// example, "coin_pack_" + 3 + "_name" yields "coin_pack_3_name", the value of
	/// coin_pack_3_name. Pack 1 declares its description before its name, which does not matter.
	/// </summary>
	public const string coin_pack_0_name = "coin_pack_0_name";
	public const string coin_pack_0_description = "coin_pack_0_description";
	public const string coin_pack_1_description = "coin_pack_1_description";
	public const string coin_pack_1_name = "coin_pack_1_name";
	public const string coin_pack_2_name = "coin_pack_2_name";
	public const string coin_pack_2_description = "coin_pack_2_description";
	public const string coin_pack_3_name = "coin_pack_3_name";
	public const string coin_pack_3_description = "coin_pack_3_description";
	public const string coin_pack_4_name = "coin_pack_4_name";
	public const string coin_pack_4_description = "coin_pack_4_description";
	public const string coin_pack_5_name = "coin_pack_5_name";
	public const string coin_pack_5_description = "coin_pack_5_description";
	/// <summary>
	/// A single stand-alone key with no pair.
	/// </summary>
	public const string watch_ad = "watch_ad";

	/// <summary>
	/// Three gameplay message keys. dribble_failed is separate from dribble_success and from the
	/// generic failed key further down, so each has its own text.
	/// </summary>
	public const string success_chance = "success_chance";
	public const string dribble_failed = "dribble_failed";
	public const string ball_lost = "ball_lost";

	/// <summary>
	/// The second team block writes multi-word countries with no separator:
	/// "team_czechrepublic_name", "team_northernireland_name" and "team_saudiarabia_name". The
	/// first block keeps spaces, as in "team_costa rica_name". So no single rule turns a country's
	/// words into its key across both blocks, and a new team's key must match exactly what
	/// LanguageManager.Get is asked for.
	/// </summary>
	public const string team_albania_name = "team_albania_name";
	public const string team_albania_shortname = "team_albania_shortname";
	/// <summary>
	/// In most pairs of this block the shortname is declared before the name. Albania and ukraine
	/// put the name first. Neither order affects the keys.
	/// </summary>
	public const string team_austria_shortname = "team_austria_shortname";
	public const string team_austria_name = "team_austria_name";
	/// <summary>
	/// The key is "team_czechrepublic_shortname", with no space or underscore between the two
	/// words.
	/// </summary>
	public const string team_czechrepublic_shortname = "team_czechrepublic_shortname";
	public const string team_czechrepublic_name = "team_czechrepublic_name";
	public const string team_iceland_shortname = "team_iceland_shortname";
	public const string team_iceland_name = "team_iceland_name";
	public const string team_northernireland_shortname = "team_northernireland_shortname";
	public const string team_northernireland_name = "team_northernireland_name";
	public const string team_romania_shortname = "team_romania_shortname";
	public const string team_romania_name = "team_romania_name";
	public const string team_slovakia_shortname = "team_slovakia_shortname";
	public const string team_slovakia_name = "team_slovakia_name";
	public const string team_turkey_shortname = "team_turkey_shortname";
	public const string team_turkey_name = "team_turkey_name";
	public const string team_ukraine_name = "team_ukraine_name";
	public const string team_ukraine_shortname = "team_ukraine_shortname";
	public const string team_wales_shortname = "team_wales_shortname";
	public const string team_wales_name = "team_wales_name";
	public const string team_finland_shortname = "team_finland_shortname";
	public const string team_finland_name = "team_finland_name";
	public const string team_israel_shortname = "team_israel_shortname";
	public const string team_israel_name = "team_israel_name";
	public const string team_serbia_shortname = "team_serbia_shortname";
	public const string team_serbia_name = "team_serbia_name";
	public const string team_slovenia_shortname = "team_slovenia_shortname";
	public const string team_slovenia_name = "team_slovenia_name";
	public const string team_saudiarabia_shortname = "team_saudiarabia_shortname";
	public const string team_saudiarabia_name = "team_saudiarabia_name";
	public const string team_bulgaria_shortname = "team_bulgaria_shortname";
	public const string team_bulgaria_name = "team_bulgaria_name";

	/// <summary>
	/// These complete class_name_1 to class_name_4 together with class_name_4 above.
	/// </summary>
	public const string class_name_3 = "class_name_3";
	public const string class_name_2 = "class_name_2";
	public const string class_name_1 = "class_name_1";

	/// <summary>
	/// Title and description keys come in pairs for two popups, a tournament restart and a simulate
	/// popup. For popup_simulate, the description is declared first.
	/// </summary>
	public const string tournament_restart_title = "tournament_restart_title";
	public const string tournament_restart_description = "tournament_restart_description";
	public const string popup_simulate_description = "popup_simulate_description";
	public const string popup_simulate_title = "popup_simulate_title";
	/// <summary>
	/// super_goal_kick_failed pairs with super_goal_kick_success further down. overtime and
	/// golden_goal are single keys.
	/// </summary>
	public const string super_goal_kick_failed = "super_goal_kick_failed";
	public const string overtime = "overtime";
	public const string golden_goal = "golden_goal";

	/// <summary>
	/// The rewarded video title and description, plus the coin texts coins_earned and total_coins,
	/// are separate keys. Each one is looked up on its own.
	/// </summary>
	public const string rewarded_video_title = "rewarded_video_title";
	public const string rewarded_video_description = "rewarded_video_description";
	public const string coins_earned = "coins_earned";
	public const string total_coins = "total_coins";
	public const string claim = "claim";
	public const string dribble = "dribble";
	/// <summary>
	/// A single key used as it stands; its getter is get_kick_or_time.
	/// </summary>
	public const string kick_or_time = "kick_or_time";
	public const string super_goal_kick_success = "super_goal_kick_success";
	public const string dribble_success = "dribble_success";
	/// <summary>
	/// These two keys are the failed and success outcomes for extra time, each with its own text.
	/// </summary>
	public const string extra_time_failed = "extra_time_failed";
	public const string extra_time_success = "extra_time_success";

	/// <summary>
	/// Generic outcome keys, separate from the dribble, kick and extra-time outcome keys above.
	/// </summary>
	public const string success = "success";
	public const string failed = "failed";

	/// <summary>
	/// The getters start here. Each is a read-only static property with no backing field. Every
	/// read calls LanguageManager.Get with the matching const, so a caller that stores the result
	/// keeps that text and will not see a later change. What comes back for a key LanguageManager
	/// does not know depends on LanguageManager.Get.
	/// </summary>
	public static string get_ball_classic_name {
		get { return LanguageManager.Get(ball_classic_name); }
	}

	public static string get_ball_classic_description {
		get { return LanguageManager.Get(ball_classic_description); }
	}

	public static string get_ball_girly_name {
		get { return LanguageManager.Get(ball_girly_name); }
	}

	public static string get_ball_girly_description {
		get { return LanguageManager.Get(ball_girly_description); }
	}

	public static string get_ball_slow_name {
		get { return LanguageManager.Get(ball_slow_name); }
	}

	public static string get_ball_slow_description {
		get { return LanguageManager.Get(ball_slow_description); }
	}

	public static string get_ball_fast_name {
		get { return LanguageManager.Get(ball_fast_name); }
	}

	public static string get_ball_fast_description {
		get { return LanguageManager.Get(ball_fast_description); }
	}

	/// <summary>
	/// get_play reads LanguageManager.Get("play") on every access.
	/// </summary>
	public static string get_play {
		get { return LanguageManager.Get(play); }
	}

	/// <summary>
	/// Team getters pass the const, not a typed-in literal. For example, get_team_algeria_name
	/// calls LanguageManager.Get("team_algeria_name").
	/// </summary>
	public static string get_team_algeria_name {
		get { return LanguageManager.Get(team_algeria_name); }
	}

	public static string get_team_algeria_shortname {
		get { return LanguageManager.Get(team_algeria_shortname); }
	}

	public static string get_team_argentina_name {
		get { return LanguageManager.Get(team_argentina_name); }
	}

	public static string get_team_argentina_shortname {
		get { return LanguageManager.Get(team_argentina_shortname); }
	}

	public static string get_team_australia_name {
		get { return LanguageManager.Get(team_australia_name); }
	}

	public static string get_team_australia_shortname {
		get { return LanguageManager.Get(team_australia_shortname); }
	}

	public static string get_team_belgium_name {
		get { return LanguageManager.Get(team_belgium_name); }
	}

	public static string get_team_belgium_shortname {
		get { return LanguageManager.Get(team_belgium_shortname); }
	}

	/// <summary>
	/// Because the const is passed straight through, the spaced key "team_bosnia and
	/// herzegovina_name" reaches LanguageManager.Get unchanged.
	/// </summary>
	public static string get_team_bosnia_and_herzegovina_name {
		get { return LanguageManager.Get(team_bosnia_and_herzegovina_name); }
	}

	public static string get_team_bosnia_and_herzegovina_shortname {
		get { return LanguageManager.Get(team_bosnia_and_herzegovina_shortname); }
	}

	public static string get_team_brazil_name {
		get { return LanguageManager.Get(team_brazil_name); }
	}

	public static string get_team_brazil_shortname {
		get { return LanguageManager.Get(team_brazil_shortname); }
	}

	public static string get_team_cameroon_name {
		get { return LanguageManager.Get(team_cameroon_name); }
	}

	public static string get_team_cameroon_shortname {
		get { return LanguageManager.Get(team_cameroon_shortname); }
	}

	public static string get_team_canada_name {
		get { return LanguageManager.Get(team_canada_name); }
	}

	public static string get_team_canada_shortname {
		get { return LanguageManager.Get(team_canada_shortname); }
	}

	public static string get_team_chile_name {
		get { return LanguageManager.Get(team_chile_name); }
	}

	public static string get_team_chile_shortname {
		get { return LanguageManager.Get(team_chile_shortname); }
	}

	public static string get_team_china_name {
		get { return LanguageManager.Get(team_china_name); }
	}

	public static string get_team_china_shortname {
		get { return LanguageManager.Get(team_china_shortname); }
	}

	public static string get_team_colombia_name {
		get { return LanguageManager.Get(team_colombia_name); }
	}

	public static string get_team_colombia_shortname {
		get { return LanguageManager.Get(team_colombia_shortname); }
	}

	/// <summary>
	/// This getter sends the spaced key "team_costa rica_name".
	/// </summary>
	public static string get_team_costa_rica_name {
		get { return LanguageManager.Get(team_costa_rica_name); }
	}

	public static string get_team_costa_rica_shortname {
		get { return LanguageManager.Get(team_costa_rica_shortname); }
	}

	public static string get_team_croatia_name {
		get { return LanguageManager.Get(team_croatia_name); }
	}

	public static string get_team_croatia_shortname {
		get { return LanguageManager.Get(team_croatia_shortname); }
	}

	public static string get_team_denmark_name {
		get { return LanguageManager.Get(team_denmark_name); }
	}

	public static string get_team_denmark_shortname {
		get { return LanguageManager.Get(team_denmark_shortname); }
	}

	public static string get_team_ecuador_name {
		get { return LanguageManager.Get(team_ecuador_name); }
	}

	public static string get_team_ecuador_shortname {
		get { return LanguageManager.Get(team_ecuador_shortname); }
	}

	public static string get_team_england_name {
		get { return LanguageManager.Get(team_england_name); }
	}

	public static string get_team_england_shortname {
		get { return LanguageManager.Get(team_england_shortname); }
	}

	public static string get_team_france_name {
		get { return LanguageManager.Get(team_france_name); }
	}

	public static string get_team_france_shortname {
		get { return LanguageManager.Get(team_france_shortname); }
	}

	public static string get_team_germany_name {
		get { return LanguageManager.Get(team_germany_name); }
	}

	public static string get_team_germany_shortname {
		get { return LanguageManager.Get(team_germany_shortname); }
	}

	public static string get_team_ghana_name {
		get { return LanguageManager.Get(team_ghana_name); }
	}

	public static string get_team_ghana_shortname {
		get { return LanguageManager.Get(team_ghana_shortname); }
	}

	public static string get_team_greece_name {
		get { return LanguageManager.Get(team_greece_name); }
	}

	public static string get_team_greece_shortname {
		get { return LanguageManager.Get(team_greece_shortname); }
	}

	public static string get_team_honduras_name {
		get { return LanguageManager.Get(team_honduras_name); }
	}

	public static string get_team_honduras_shortname {
		get { return LanguageManager.Get(team_honduras_shortname); }
	}

	public static string get_team_hungary_name {
		get { return LanguageManager.Get(team_hungary_name); }
	}

	public static string get_team_hungary_shortname {
		get { return LanguageManager.Get(team_hungary_shortname); }
	}

	public static string get_team_iran_name {
		get { return LanguageManager.Get(team_iran_name); }
	}

	public static string get_team_iran_shortname {
		get { return LanguageManager.Get(team_iran_shortname); }
	}

	public static string get_team_ireland_name {
		get { return LanguageManager.Get(team_ireland_name); }
	}

	public static string get_team_ireland_shortname {
		get { return LanguageManager.Get(team_ireland_shortname); }
	}

	public static string get_team_italy_name {
		get { return LanguageManager.Get(team_italy_name); }
	}

	public static string get_team_italy_shortname {
		get { return LanguageManager.Get(team_italy_shortname); }
	}

	/// <summary>
	/// This getter sends "team_ivory coast_name", with its space.
	/// </summary>
	public static string get_team_ivory_coast_name {
		get { return LanguageManager.Get(team_ivory_coast_name); }
	}

	public static string get_team_ivory_coast_shortname {
		get { return LanguageManager.Get(team_ivory_coast_shortname); }
	}

	public static string get_team_japan_name {
		get { return LanguageManager.Get(team_japan_name); }
	}

	public static string get_team_japan_shortname {
		get { return LanguageManager.Get(team_japan_shortname); }
	}

	public static string get_team_mexico_name {
		get { return LanguageManager.Get(team_mexico_name); }
	}

	public static string get_team_mexico_shortname {
		get { return LanguageManager.Get(team_mexico_shortname); }
	}

	public static string get_team_netherlands_name {
		get { return LanguageManager.Get(team_netherlands_name); }
	}

	public static string get_team_netherlands_shortname {
		get { return LanguageManager.Get(team_netherlands_shortname); }
	}

	public static string get_team_nigeria_name {
		get { return LanguageManager.Get(team_nigeria_name); }
	}

	public static string get_team_nigeria_shortname {
		get { return LanguageManager.Get(team_nigeria_shortname); }
	}

	public static string get_team_norway_name {
		get { return LanguageManager.Get(team_norway_name); }
	}

	public static string get_team_norway_shortname {
		get { return LanguageManager.Get(team_norway_shortname); }
	}

	public static string get_team_poland_name {
		get { return LanguageManager.Get(team_poland_name); }
	}

	public static string get_team_poland_shortname {
		get { return LanguageManager.Get(team_poland_shortname); }
	}

	public static string get_team_portugal_name {
		get { return LanguageManager.Get(team_portugal_name); }
	}

	public static string get_team_portugal_shortname {
		get { return LanguageManager.Get(team_portugal_shortname); }
	}

	public static string get_team_russia_name {
		get { return LanguageManager.Get(team_russia_name); }
	}

	public static string get_team_russia_shortname {
		get { return LanguageManager.Get(team_russia_shortname); }
	}

	public static string get_team_scotland_name {
		get { return LanguageManager.Get(team_scotland_name); }
	}

	public static string get_team_scotland_shortname {
		get { return LanguageManager.Get(team_scotland_shortname); }
	}

	public static string get_team_singapore_name {
		get { return LanguageManager.Get(team_singapore_name); }
	}

	public static string get_team_singapore_shortname {
		get { return LanguageManager.Get(team_singapore_shortname); }
	}

	/// <summary>
	/// This getter sends "team_south korea_name", with its space.
	/// </summary>
	public static string get_team_south_korea_name {
		get { return LanguageManager.Get(team_south_korea_name); }
	}

	public static string get_team_south_korea_shortname {
		get { return LanguageManager.Get(team_south_korea_shortname); }
	}

	public static string get_team_spain_name {
		get { return LanguageManager.Get(team_spain_name); }
	}

	public static string get_team_spain_shortname {
		get { return LanguageManager.Get(team_spain_shortname); }
	}

	public static string get_team_sweden_name {
		get { return LanguageManager.Get(team_sweden_name); }
	}

	public static string get_team_sweden_shortname {
		get { return LanguageManager.Get(team_sweden_shortname); }
	}

	public static string get_team_switzerland_name {
		get { return LanguageManager.Get(team_switzerland_name); }
	}

	public static string get_team_switzerland_shortname {
		get { return LanguageManager.Get(team_switzerland_shortname); }
	}

	public static string get_team_united_states_name {
		get { return LanguageManager.Get(team_united_states_name); }
	}

	public static string get_team_united_states_shortname {
		get { return LanguageManager.Get(team_united_states_shortname); }
	}

	public static string get_team_uruguay_name {
		get { return LanguageManager.Get(team_uruguay_name); }
	}

	public static string get_team_uruguay_shortname {
		get { return LanguageManager.Get(team_uruguay_shortname); }
	}

	/// <summary>
	/// Ball getters resume after the first team block and follow the const order, including farm's
	/// description before its name.
	/// </summary>
	public static string get_ball_goal_name {
		get { return LanguageManager.Get(ball_goal_name); }
	}

	public static string get_ball_goal_description {
		get { return LanguageManager.Get(ball_goal_description); }
	}

	public static string get_ball_farm_description {
		get { return LanguageManager.Get(ball_farm_description); }
	}

	public static string get_ball_farm_name {
		get { return LanguageManager.Get(ball_farm_name); }
	}

	public static string get_ball_1der_name {
		get { return LanguageManager.Get(ball_1der_name); }
	}

	public static string get_ball_1der_description {
		get { return LanguageManager.Get(ball_1der_description); }
	}

	public static string get_ball_ultimate_name {
		get { return LanguageManager.Get(ball_ultimate_name); }
	}

	public static string get_ball_ultimate_description {
		get { return LanguageManager.Get(ball_ultimate_description); }
	}

	/// <summary>
	/// These getters read the two purchase-life messages. Both are plain lookups, and neither
	/// inserts a coin count into the text.
	/// </summary>
	public static string get_purchase_life_available_coins {
		get { return LanguageManager.Get(purchase_life_available_coins); }
	}

	public static string get_purchase_life_not_enough_coins {
		get { return LanguageManager.Get(purchase_life_not_enough_coins); }
	}

	/// <summary>
	/// This getter reads class_name_4. The other class_name getters come later, near the end of the
	/// second team block.
	/// </summary>
	public static string get_class_name_4 {
		get { return LanguageManager.Get(class_name_4); }
	}

	/// <summary>
	/// Coin pack getters follow the const order. Pack 1's description getter comes before its name
	/// getter.
	/// </summary>
	public static string get_coin_pack_0_name {
		get { return LanguageManager.Get(coin_pack_0_name); }
	}

	public static string get_coin_pack_0_description {
		get { return LanguageManager.Get(coin_pack_0_description); }
	}

	public static string get_coin_pack_1_description {
		get { return LanguageManager.Get(coin_pack_1_description); }
	}

	public static string get_coin_pack_1_name {
		get { return LanguageManager.Get(coin_pack_1_name); }
	}

	public static string get_coin_pack_2_name {
		get { return LanguageManager.Get(coin_pack_2_name); }
	}

	public static string get_coin_pack_2_description {
		get { return LanguageManager.Get(coin_pack_2_description); }
	}

	public static string get_coin_pack_3_name {
		get { return LanguageManager.Get(coin_pack_3_name); }
	}

	public static string get_coin_pack_3_description {
		get { return LanguageManager.Get(coin_pack_3_description); }
	}

	public static string get_coin_pack_4_name {
		get { return LanguageManager.Get(coin_pack_4_name); }
	}

	public static string get_coin_pack_4_description {
		get { return LanguageManager.Get(coin_pack_4_description); }
	}

	public static string get_coin_pack_5_name {
		get { return LanguageManager.Get(coin_pack_5_name); }
	}

	public static string get_coin_pack_5_description {
		get { return LanguageManager.Get(coin_pack_5_description); }
	}

	/// <summary>
	/// This getter reads the stand-alone watch_ad key.
	/// </summary>
	public static string get_watch_ad {
		get { return LanguageManager.Get(watch_ad); }
	}

	/// <summary>
	/// Getters for the success_chance, dribble_failed and ball_lost messages.
	/// </summary>
	public static string get_success_chance {
		get { return LanguageManager.Get(success_chance); }
	}

	public static string get_dribble_failed {
		get { return LanguageManager.Get(dribble_failed); }
	}

	public static string get_ball_lost {
		get { return LanguageManager.Get(ball_lost); }
	}

	/// <summary>
	/// Second team block. Its getters mirror that block's const order, so shortname often comes
	/// before name.
	/// </summary>
	public static string get_team_albania_name {
		get { return LanguageManager.Get(team_albania_name); }
	}

	public static string get_team_albania_shortname {
		get { return LanguageManager.Get(team_albania_shortname); }
	}

	public static string get_team_austria_shortname {
		get { return LanguageManager.Get(team_austria_shortname); }
	}

	public static string get_team_austria_name {
		get { return LanguageManager.Get(team_austria_name); }
	}

	/// <summary>
	/// This getter passes "team_czechrepublic_shortname", the joined form with no separator.
	/// </summary>
	public static string get_team_czechrepublic_shortname {
		get { return LanguageManager.Get(team_czechrepublic_shortname); }
	}

	public static string get_team_czechrepublic_name {
		get { return LanguageManager.Get(team_czechrepublic_name); }
	}

	public static string get_team_iceland_shortname {
		get { return LanguageManager.Get(team_iceland_shortname); }
	}

	public static string get_team_iceland_name {
		get { return LanguageManager.Get(team_iceland_name); }
	}

	public static string get_team_northernireland_shortname {
		get { return LanguageManager.Get(team_northernireland_shortname); }
	}

	public static string get_team_northernireland_name {
		get { return LanguageManager.Get(team_northernireland_name); }
	}

	public static string get_team_romania_shortname {
		get { return LanguageManager.Get(team_romania_shortname); }
	}

	public static string get_team_romania_name {
		get { return LanguageManager.Get(team_romania_name); }
	}

	public static string get_team_slovakia_shortname {
		get { return LanguageManager.Get(team_slovakia_shortname); }
	}

	public static string get_team_slovakia_name {
		get { return LanguageManager.Get(team_slovakia_name); }
	}

	public static string get_team_turkey_shortname {
		get { return LanguageManager.Get(team_turkey_shortname); }
	}

	public static string get_team_turkey_name {
		get { return LanguageManager.Get(team_turkey_name); }
	}

	public static string get_team_ukraine_name {
		get { return LanguageManager.Get(team_ukraine_name); }
	}

	public static string get_team_ukraine_shortname {
		get { return LanguageManager.Get(team_ukraine_shortname); }
	}

	public static string get_team_wales_shortname {
		get { return LanguageManager.Get(team_wales_shortname); }
	}

	public static string get_team_wales_name {
		get { return LanguageManager.Get(team_wales_name); }
	}

	public static string get_team_finland_shortname {
		get { return LanguageManager.Get(team_finland_shortname); }
	}

	public static string get_team_finland_name {
		get { return LanguageManager.Get(team_finland_name); }
	}

	public static string get_team_israel_shortname {
		get { return LanguageManager.Get(team_israel_shortname); }
	}

	public static string get_team_israel_name {
		get { return LanguageManager.Get(team_israel_name); }
	}

	public static string get_team_serbia_shortname {
		get { return LanguageManager.Get(team_serbia_shortname); }
	}

	public static string get_team_serbia_name {
		get { return LanguageManager.Get(team_serbia_name); }
	}

	public static string get_team_slovenia_shortname {
		get { return LanguageManager.Get(team_slovenia_shortname); }
	}

	public static string get_team_slovenia_name {
		get { return LanguageManager.Get(team_slovenia_name); }
	}

	public static string get_team_saudiarabia_shortname {
		get { return LanguageManager.Get(team_saudiarabia_shortname); }
	}

	public static string get_team_saudiarabia_name {
		get { return LanguageManager.Get(team_saudiarabia_name); }
	}

	public static string get_team_bulgaria_shortname {
		get { return LanguageManager.Get(team_bulgaria_shortname); }
	}

	public static string get_team_bulgaria_name {
		get { return LanguageManager.Get(team_bulgaria_name); }
	}

	/// <summary>
	/// Getters for class_name_3, class_name_2 and class_name_1, in the same descending order as
	/// their consts.
	/// </summary>
	public static string get_class_name_3 {
		get { return LanguageManager.Get(class_name_3); }
	}

	public static string get_class_name_2 {
		get { return LanguageManager.Get(class_name_2); }
	}

	public static string get_class_name_1 {
		get { return LanguageManager.Get(class_name_1); }
	}

	/// <summary>
	/// Getters for the tournament restart and simulate popup texts. They return only the translated
	/// text and show no popup.
	/// </summary>
	public static string get_tournament_restart_title {
		get { return LanguageManager.Get(tournament_restart_title); }
	}

	public static string get_tournament_restart_description {
		get { return LanguageManager.Get(tournament_restart_description); }
	}

	public static string get_popup_simulate_description {
		get { return LanguageManager.Get(popup_simulate_description); }
	}

	public static string get_popup_simulate_title {
		get { return LanguageManager.Get(popup_simulate_title); }
	}

	/// <summary>
	/// This block reads the super goal kick failure, overtime and golden goal texts.
	/// </summary>
	public static string get_super_goal_kick_failed {
		get { return LanguageManager.Get(super_goal_kick_failed); }
	}

	public static string get_overtime {
		get { return LanguageManager.Get(overtime); }
	}

	public static string get_golden_goal {
		get { return LanguageManager.Get(golden_goal); }
	}

	/// <summary>
	/// This block reads the rewarded video and coin texts.
	/// </summary>
	public static string get_rewarded_video_title {
		get { return LanguageManager.Get(rewarded_video_title); }
	}

	public static string get_rewarded_video_description {
		get { return LanguageManager.Get(rewarded_video_description); }
	}

	public static string get_coins_earned {
		get { return LanguageManager.Get(coins_earned); }
	}

	public static string get_total_coins {
		get { return LanguageManager.Get(total_coins); }
	}

	public static string get_claim {
		get { return LanguageManager.Get(claim); }
	}

	public static string get_dribble {
		get { return LanguageManager.Get(dribble); }
	}

	/// <summary>
	/// This getter sends LanguageManager.Get the key "kick_or_time".
	/// </summary>
	public static string get_kick_or_time {
		get { return LanguageManager.Get(kick_or_time); }
	}

	public static string get_super_goal_kick_success {
		get { return LanguageManager.Get(super_goal_kick_success); }
	}

	public static string get_dribble_success {
		get { return LanguageManager.Get(dribble_success); }
	}

	public static string get_extra_time_failed {
		get { return LanguageManager.Get(extra_time_failed); }
	}

	public static string get_extra_time_success {
		get { return LanguageManager.Get(extra_time_success); }
	}

	/// <summary>
	/// The last two getters read the generic success and failed texts, which are separate from the
	/// specific outcome texts above.
	/// </summary>
	public static string get_success {
		get { return LanguageManager.Get(success); }
	}

	public static string get_failed {
		get { return LanguageManager.Get(failed); }
	}
}
