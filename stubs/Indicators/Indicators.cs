// Stand-in for Walldoff Studios' Indicators package, written from the game's calls (not the vendor's code): nothing is drawn; aim, world-space and fill state are kept and the fill advances with the frames.
using UnityEngine;

namespace WalldoffStudios.Indicators
{
    public class IndicatorSettings : MonoBehaviour
    {
        [SerializeField] protected float fillSpeed = 1f;
        [SerializeField] protected float range = 1f;
        [SerializeField] protected float meshWidth = 1f;
        [SerializeField] protected int raycasts = 5;
        public float MeshWidth { get { return meshWidth; } }
        public int Raycasts { get { return raycasts; } }
        public float FillSpeed { get { return fillSpeed; } }
        public float Range { get { return range; } }
        public void SetFillSpeed(float speed) { fillSpeed = speed; }
        public void SetRange(float newRange) { range = newRange; }
    }

    public class IndicatorBase : MonoBehaviour
    {
        public bool IsAiming { get; protected set; }
        public bool IsDrawing { get; protected set; }
        public bool WorldSpace { get; protected set; }
        public float FillAmount { get; protected set; }
        public int ShotCount { get; protected set; }

        protected float Speed()
        {
            IndicatorSettings s = GetComponentInParent<IndicatorSettings>();
            if (s == null) s = GetComponentInChildren<IndicatorSettings>();
            return s != null ? s.FillSpeed : 1f;
        }

        public virtual void ToggleAim(bool on) { IsAiming = on; if (!on) { IsDrawing = false; FillAmount = 0f; } }
        public virtual void SetWorldSpace(bool worldSpace) { WorldSpace = worldSpace; }
        public virtual void AnimateFillAmount() { IsDrawing = true; FillAmount = 0f; }
        public virtual void ShotIndicator() { ShotCount++; AnimateFillAmount(); }
        public virtual void IndicatorResetFillAmount() { IsDrawing = false; FillAmount = 0f; }

        protected virtual void Update()
        {
            if (!IsDrawing) return;
            FillAmount = Mathf.Min(1f, FillAmount + Speed() * Time.deltaTime);
            if (FillAmount >= 1f) IsDrawing = false;
        }
    }

    public class LineIndicator : IndicatorBase { }
    public class ConeIndicator : IndicatorBase { }

    public class IndicatorController : IndicatorBase
    {
        public override void ToggleAim(bool on)
        {
            base.ToggleAim(on);
            foreach (IndicatorBase i in GetComponentsInChildren<IndicatorBase>(true)) if (i != this) i.ToggleAim(on);
        }
        public override void SetWorldSpace(bool worldSpace)
        {
            base.SetWorldSpace(worldSpace);
            foreach (IndicatorBase i in GetComponentsInChildren<IndicatorBase>(true)) if (i != this) i.SetWorldSpace(worldSpace);
        }
        public override void ShotIndicator()
        {
            base.ShotIndicator();
            foreach (IndicatorBase i in GetComponentsInChildren<IndicatorBase>(true)) if (i != this) i.AnimateFillAmount();
        }
        public override void IndicatorResetFillAmount()
        {
            base.IndicatorResetFillAmount();
            foreach (IndicatorBase i in GetComponentsInChildren<IndicatorBase>(true)) if (i != this) i.IndicatorResetFillAmount();
        }
    }
}
