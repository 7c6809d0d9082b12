/*
 * A component that carries one public bool flag and has no behaviour.
 */
using UnityEngine;

public class TweenPostionInitState : MonoBehaviour
{
    public bool MainUI_CabKuItems;
} 
