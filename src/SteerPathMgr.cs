/*
 * Turns the player toward successive path nodes. Each Next call advances the node index, stopping
 * at the last node, and builds a rotation that maps the player's forward onto that node's forward.
 * FixedUpdate then slerps toward this rotation until it is within 0.1 degrees.
 */
using UnityEngine;

public class SteerPathMgr : MonoBehaviour {
    /// <summary>
    /// 玩家角色
    /// </summary>
    public Transform _player;
    /// <summary>
    /// 路径节点们
    /// </summary>
    private Transform[] _nodes;
    /// <summary>
    /// 当前节点号
    /// </summary>
	private int _currentNode;

    // Use this for initialization
    void Start () {
        if (_player == null) {
            _player = GameObject.FindGameObjectWithTag("Player").transform;
        }
        // GetComponentsInChildren includes this object's own transform, so index 0 is the manager
        // itself and the first Next moves to index 1.
        _nodes = transform.GetComponentsInChildren<Transform>();
    }

    void OnEnable() {
        _currentNode = 0;
    }

    private float GetAngle(Vector3 One, Vector3 Other)
    {
        var cross = Vector3.Cross(One, Other);
        // The sign follows the cross product's y: positive for one turning direction about the up
        // axis, negative otherwise.
        if (cross.y > 0)
        {
            return Vector3.Angle(One, Other);
        }
        return  -Vector3.Angle(One, Other);
    }

    public void Next() {
        // At the last node the index stays put, but the rotation is still recomputed toward that
        // node.
        if (_currentNode + 1 < _nodes.Length ) {
            _currentNode++;
        }
        targetroation = Quaternion.FromToRotation(_player.forward, _nodes[_currentNode].forward) * _player.localRotation;
        Isroation = true;
    }
    private bool Isroation = false;
    private Quaternion targetroation;

    void FixedUpdate() {
        if (Isroation) {
            // Time.deltaTime is used as the fraction, so each step covers a share of the remaining
            // angle (a 0.02 s step covers 2%) and the turn slows near the end.
            _player.localRotation = Quaternion.Slerp(_player.localRotation, targetroation, Time.deltaTime);
            if (Quaternion.Angle(_player.localRotation, targetroation) <= 0.1f) {
                Isroation = false;
            }
        }
    }


}
