/*
 * Plain container of auto-properties for one race's results, such as time, distance, gold, kills,
 * boss state and health, with no logic of its own.
 */
using UnityEngine;

public class RaceRecord : MonoBehaviour {
	public RaceRecord(){}

	public int _gametime{
		set;
		get;
	}
	public int _traveldistance{
		set;
		get;
	}
	public int _goldget{
		set;
		get;
	}
	public int _hurtout{
		set;
		get;
	}
	public int _fragmentget{
		set;
		get;
	}
	public int _monsterkill{
		set;
		get;
	}
	public bool _bosskill{
		set;
		get;
	}
	public int _bosskillnum{
		set;
		get;
	}

	public float BossHud{
		set;
		get;
	}
	public float PlayerHp{
		set;
		get;
	}
}
