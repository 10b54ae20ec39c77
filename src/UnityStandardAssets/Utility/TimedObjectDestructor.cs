/*
 * Destroys its own GameObject m_TimeOut seconds after Awake.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectDestructor : MonoBehaviour
    {
        [SerializeField] private bool m_DetachChildren;
        [SerializeField] private float m_TimeOut = 1.0f;

        private void Awake()
        {
            // The call is scheduled by method name, so renaming DestroyNow stops it from running.
            Invoke("DestroyNow", m_TimeOut);
        }


        private void DestroyNow()
        {
            // Detaching first keeps the children alive after this object is destroyed.
            if (m_DetachChildren)
            {
                transform.DetachChildren();
            }
            DestroyObject(gameObject);
        }
    }
}
