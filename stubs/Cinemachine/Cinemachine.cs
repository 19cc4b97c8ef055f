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
        public static LensSettings Default { get { return new LensSettings { FieldOfView = 40f, OrthographicSize = 10f, NearClipPlane = 0.1f, FarClipPlane = 5000f }; } }
    }

    public class CinemachineVirtualCameraBase : MonoBehaviour
    {
        public Transform Follow;
    }

    public class CinemachineVirtualCamera : CinemachineVirtualCameraBase
    {
    }

    public class CinemachineBrain : MonoBehaviour
    {
        public bool m_IgnoreTimeScale;
    }

    public class CinemachineImpulseSource : MonoBehaviour
    {
        public static readonly List<Vector3> Impulses = new List<Vector3>();
    }

}
