/*
 * Exposes a static Instance per subclass type, overwritten by each Awake, so the latest woken
 * object wins.
 */
using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T m_instance;

    public static T Instance { get { return m_instance; } }

    protected virtual void Awake()
    {
        m_instance = this as T;
    }
}
