using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Ins;

    void Awake()
    {
        Ins = this as T;
    }
}
