using UnityEngine;

/// <summary>
/// UnReachable is 0, so an unset NetWorkState means no connection.
/// </summary>
public enum NetWorkState
{
	//    未联网
	UnReachable = 0,
	//    WIFI
	Wifi = 1,
	//    流量
	DataNetwork = 2
}
