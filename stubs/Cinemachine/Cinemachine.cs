// Stand-in for Unity's Cinemachine package, written from the game's calls (not Unity's code): nothing is rendered; targets, lens, noise and impulses are kept.
using System.Collections.Generic;
using UnityEngine;

namespace Cinemachine
{
    public struct LensSettings
    {
        public float FieldOfView;
        public float OrthographicSize;
        public float NearClipPlane;
        public float FarClipPlane;
        public float Dutch;
        public static LensSettings Default { get { return new LensSettings { FieldOfView = 40f, OrthographicSize = 10f, NearClipPlane = 0.1f, FarClipPlane = 5000f }; } }
    }

    public class CinemachineComponentBase : MonoBehaviour { }

    public class CinemachineBasicMultiChannelPerlin : CinemachineComponentBase
    {
        public float m_AmplitudeGain = 1f;
        public float m_FrequencyGain = 1f;
    }

    public class CinemachineVirtualCameraBase : MonoBehaviour
    {
        public int m_Priority = 10;
        public int Priority { get { return m_Priority; } set { m_Priority = value; } }
        public Transform Follow;
        public Transform LookAt;
    }

    public class CinemachineVirtualCamera : CinemachineVirtualCameraBase
    {
        public LensSettings m_Lens = LensSettings.Default;

        public T GetCinemachineComponent<T>() where T : CinemachineComponentBase
        {
            return GetComponentInChildren<T>();
        }

    }

    public class CinemachineBrain : MonoBehaviour
    {
        public bool m_IgnoreTimeScale;
    }

    public class CinemachineImpulseSource : MonoBehaviour
    {
        public static readonly List<Vector3> Impulses = new List<Vector3>();
        public Vector3 m_DefaultVelocity = Vector3.down;
        public int ImpulseCount;
        public void GenerateImpulse() { GenerateImpulse(m_DefaultVelocity); }
        public void GenerateImpulse(float force) { GenerateImpulse(m_DefaultVelocity * force); }
        public void GenerateImpulse(Vector3 velocity) { ImpulseCount++; Impulses.Add(velocity); }
    }

}
