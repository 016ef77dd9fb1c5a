/*
 * Shared definitions with no behavior: enums for rewards, quests, upgrades, abilities, combat,
 * projectiles and UI, plus int effect codes, tuning constants, Play Games id strings, a
 * JSON-loading interface and a bounds struct. Enum members without an explicit value count up from
 * 0 in declaration order.
 */
using UnityEngine;

public enum RewardType
{
	GOLD, DIA, POTION, POTION_A, POTION_B, POTION_C, RAND_POTION
}

public enum QuestType
{
	TOUCH, UPGRADE_PROJ, USE_POTION, WATCH_AD
}

public enum ButtonActiveType
{
	ON, OFF
}

/// <summary>
/// Shares names with AbilityType but not numbers: UpgradeType.GOLD is 2 while AbilityType.GOLD is
/// 5, so map between them by name, not by casting.
/// </summary>
public enum UpgradeType
{
	AUTO_TIME, CRI_CHANCE, GOLD, POTION_TIME_A, POTION_TIME_B, POTION_TIME_C
}

public enum PotionType
{
	ATT, ATT_SPD, AUTO
}

public enum CharState
{
	IDLE, MOVE, ATTACK, CASTING, SKILL, DAMAGE, STUN, DEAD
}

public enum BuffTarget
{
	/// <summary>
	/// SELF has the same value as ME (0), so the two can't be told apart at runtime and one switch
	/// can't list both as cases.
	/// </summary>
	ME, ENEMY, MYTEAM, ENEMYTEAM, SELF = ME
}

public enum BuffType
{
	ATT, ATT_SPD, AUTO_ATT
}

public enum BGtype
{
	main, dummy
}

public enum GameModeType
{
	NORMAL, PVP
}

public enum SpritesType
{
	REWARD, QUEST, POTION, BUFF, PROJ, UPGRADE, SUMMON, ITEM, BG, RANKING
}

public enum ProjType
{
	RANGE, INSTALL, DEST, CHAIN, FLICKER, LIGHTNING_STRAIGHT, STAGE_AREA, SLERP
}

public enum ProjShape
{
	CIRCLE_COLLIDER, BOX
}

public enum ProjMgrType
{
	PROJ, SUM_PROJ
}

public enum AbilityType
{ 
	ATT,
	CRI,
	CRI_CHANCE,
	HP,
	AUTO_ATT_TIME,
	GOLD,
	POTION_TIME_A,
	POTION_TIME_B,
	POTION_TIME_C,
	POTION_PERCENTAGE_A,
	POTION_PERCENTAGE_B,
	POTION_PERCENTAGE_C,
	POTION_PERCENTAGE,
	DIA_PERCENTAGE,
	AD_NPC_TIME,
	AVOID,
	PENETRATE,
	DEF
}

public enum ItemParts
{
	ARMOR,
	HELMET,
	SHOES,
	WEAPON,
	NECK,
	EARRING
}

public enum CoolUIType
{
	POTION, 
	AD,
	SKILL
}

public enum SkillProgressType
{
	AWAKE, 
	TIMER,
	CHECKHP
}

/// <summary>
/// Plain int codes 0 to 6 rather than an enum, so they compare with any int and no type check keeps
/// other numbers out.
/// </summary>
static class EffDefine
{
	public const int ATT_TEXT = 0;
	public const int HIT = 1;
	public const int DROP_GOLD = 2;
	public const int CRITICAL = 3;
	public const int DROP_ITEM = 4;
	public const int DIE = 5;
	public const int TOUCH = 6;
}

public enum ColliderType
{
	SPHERE,
	BOX
}

public enum AdBuffType
{
	GOLD,
	ATT
}

public enum FadeType
{
	FADE_IN,
	FADE_OUT
}

/// <summary>
/// Numbers differ from FadeType: casting FadeType.FADE_IN (0) to this enum gives NONE, while
/// FADE_OUT is 1 in both.
/// </summary>
public enum FadeAwakeProgress
{
	NONE,
	FADE_OUT,
	FADE_IN
}

public enum ButtonTypes {
	NotDefined,
	Previous,
	Next
}


public enum RenderBillBoardType {
	Normal,
	Horizontal,
	Vertical
}

public enum SpPadStyle {
	Transparent,
	Clamp,
	Repeat
}

public enum EffectType {
	BASIC, DYNAMIC_EMITTER
}

/// <summary>
/// Each member is a separate bit, so they combine with |; JustCreated | MarkedForDestruction is 3,
/// and with no Flags attribute ToString prints it as "3".
/// </summary>
public enum SpFlag
{
	None = 0,
	JustCreated = 1<<0,
	MarkedForDestruction = 1<<1
}

public enum TimerType {
	HMS
}


public static class GPGSIds {
	public const string achievement__ = "ACHIEVEMENT_ID_PLACEHOLDER_1";
	public const string achievement_hard__ = "ACHIEVEMENT_ID_PLACEHOLDER_2";
	public const string leaderboard_hard__ = "LEADERBOARD_ID_PLACEHOLDER_1";
	public const string achievement_easy__ = "ACHIEVEMENT_ID_PLACEHOLDER_3";
	public const string leaderboard_easy__ = "LEADERBOARD_ID_PLACEHOLDER_2";
	public const string leaderboard_legend__ = "LEADERBOARD_ID_PLACEHOLDER_3";
	public const string achievement____ = "ACHIEVEMENT_ID_PLACEHOLDER_4";
	public const string leaderboard___ = "LEADERBOARD_ID_PLACEHOLDER_4";
	public const string leaderboard____ = "LEADERBOARD_ID_PLACEHOLDER_5";
	public const string achievement__1_ = "ACHIEVEMENT_ID_PLACEHOLDER_5";
	public const string achievement_legend__ = "ACHIEVEMENT_ID_PLACEHOLDER_6";
	public const string leaderboard__ = "LEADERBOARD_ID_PLACEHOLDER_6";
	public const string achievement__10_ = "ACHIEVEMENT_ID_PLACEHOLDER_7";
	public const string achievement___ = "ACHIEVEMENT_ID_PLACEHOLDER_8";
	public const string leaderboard_normal__ = "LEADERBOARD_ID_PLACEHOLDER_7";
	public const string achievement_normal__ = "ACHIEVEMENT_ID_PLACEHOLDER_9";
}

public static class Define {
	public const int INVALID_INDEX = -1;
	public const string MY_COUPON = "KICKER";
	public const string SSUCKSSO_COUPON = "별빛채널20만번창기원";
	public const string MASTER_COUPON = "MASTER12121";

	public const int AD_TIME = 900;
	public const int AD_BUFF_TIME = 600;
	public const float MAX_CLICKED_SPEED = 0.07f;
	public const int MAX_AD_NPC_CLICKED = 10;
	public const int MAX_FEVER = 300;
	public const float MAX_FEVER_TIME = 5;
	public const float MAX_FEVER_ADD_SPD = 1.0f;
	public const int MAX_SUMMON_LV = 10;
	public const int MAX_PVP_TIME = 20;
	public const int MAX_PVP_TERM = 15;
	public const int MAX_BATTLE_ENTER = 10;
	public const int REPEAT_UPDATE_DB_TIME = 30;
	public const int ADD_BATTLE_ENTER_TIME = 5;


}

// JSON Object & Array interface
public interface JsonData {
	/// <summary>
	/// The single method takes a parsed JSONObject and returns nothing, so whatever it reads must
	/// be kept in the implementer's own state.
	/// </summary>
	void valueOf(Boomlagoon.JSON.JSONObject json);
}

#region "STRUCT DEFINE"
/// <summary>
/// Being a struct, it is copied on assignment, so changing a copy's bounds leaves the original
/// unchanged.
/// </summary>
public struct StageProjArea {
	public float minX;
	public float minY;
	public float maxX;
	public float maxY;
}
#endregion
