/*
 * Static access point: Awake stores this component, GetInastance yields null until an instance has
 * awoken, and each later Awake replaces it.
 */
using UnityEngine;

public class ModelMange : MonoBehaviour
{

    private static ModelMange instance;
    public static ModelMange GetInastance
    {
        get
        {
            if (instance == null)
                return null;
            return instance;
        }
    }

    void Awake()
    {
        instance = this.GetComponent<ModelMange>();
    }
}
