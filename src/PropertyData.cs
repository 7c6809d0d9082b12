/*
 * Value structs hold game data records for characters, pets, sign-in days, exchanges, player
 * equipment, monsters, stage templates, tasks and reward tables, with no behaviour of their own.
 * Every field is public and mutable. Because they are structs, each record is copied whole when
 * assigned or passed, so changing a copy leaves the stored one unchanged.
 */
using UnityEngine;
//角色数据
public struct CarData
{
	public int id;
	public string iconame;
	public string ico;
	public int HP_Base;
	public int HPAdd;
	public int UPmoney;
	public int UnlockMoney;
	/// <summary>
	/// Cars, pets and weapons each pair an upgrade cost and an unlock amount with a moneykind field
	/// for the currency type.
	/// </summary>
	public int moneykind;
}
//宠物数据
public struct ChaoRenData
{
	public int id;
	public string chaorenico ;//宠物兑换ico
	public string iconame ;//宠物ico
	public string skilliconame ;//宠物技能ico
	public int skillhurt_base ;//宠物技能伤害基础
	public int skillhurtAdd;//宠物技能伤害加成
	public int UPmoney ;//宠物升级钱
	public int UnlockMoney;//升级解锁数量
	public int moneykind ;//解锁钱类型
	public string iconame_game;//宠物游戏中ico
}
//签到数据
public struct CheckDate
{
	public int days;
	public int award ;
	public int awardtype ;
}
//兑换数据
public struct Exchange
{
	public int id;
	public int Neednum;
}
//玩家数据
public struct ItemData
{
	public bool unlock ;//装备是否解锁
	public int level;//装备等级
	public int id;//装备id
	public string type ;//装备类型
}
//怪物数据
public struct MonsterData
{
	public int id;//怪物id
	public string monstername;//怪物名字
	public int HP;//基础血量
	public int Hurt;//基础伤害
}
//关卡模版
public struct StoryModelData
{
	public int id;
	/// <summary>
	/// These are three separate thresholds, one per star level, held as fields rather than an
	/// array.
	/// </summary>
	public int Starlevel1num;
	public int Starlevel2num;
	public int Starlevel3num;
	public int type;
	public int monster1;
	public int monster2;
	public int boss;
	public float AtkORHud;
	public float MonsterCreateTime;
	public int MonsterNum;
	public int Obstaclenum;
	public int sceneid;
}
//任务数据
public struct TaskData
{
	public int id;
	public int kind;
	public string tasknameico;
	public int asknum;
	public int awardnum;
	public string recovertime;
	public int ForId ;//上一个任务id	
	public int NextId;//下一个任务id
	public int taskfinishType ;//任务完成类型	1：直接完成 2：在App Store内评价游戏
	public string taskintroduce;
	public int Awardkind;
}
/// <summary>
/// Each entry pairs a probability weight with a min and max bound.
/// </summary>
public struct Truntable
{
	public int id;
	public float probability;
	public int min;
	public int max;
}
//武器数据
public struct WeaponData
{
	public int id;
	public string iconame;
	public int Hurt_Base;
	public int HurtAdd;
	public int UPmoney;
	public int UnlockMoney;//升级解锁数量
	public int moneykind;
	public string ico;
}
public struct faipai
{
	public int type;
	public int awardtype ;//1 insame随机安装包才会出现
	public int awardnum ;
	public float awardper ;
}
public struct faipai_daoju
{
	public int id ;
	public float awardper;
	public string ico;
	public string nameico ;
}
/// <summary>
/// This has the same shape as faipai_daoju, plus an extra zhuanshi integer.
/// </summary>
public struct faipai_equip
{
	public int id ;
	public float awardper;
	public string ico;
	public string nameico ;
	public int zhuanshi;
}
