// Stand-in for BulletPro's base types, written from the game's MicroAction* classes (not the vendor's code): a bullet keeps its colour, curves and rotation; a host steps a micro action over its duration.
using UnityEngine;

namespace BulletPro
{
    public enum PatternCurveType { None, Alpha, Color, Homing, Speed, AngularSpeed, Scale, AnimX, AnimY, AnimAngle, AnimScale }

    public enum PlayOptions { RootOnly, RootAndSubEmitters }

    // A curve read over the bullet's life: its time and the ratio of that time to its period.
    public class BulletCurve
    {
        public float period = 1f;
        public float timeSinceLive;
        public float GetRatio() { return period > 0f ? timeSinceLive / period : 0f; }
        public void SetRatio(float ratio) { timeSinceLive = ratio * period; }
        public void SetRawTime(float time) { timeSinceLive = time; }
        public void Update(float deltaTime) { timeSinceLive += deltaTime; }
    }

    public class BulletModuleRenderer
    {
        public Color startColor = Color.white;
        public BulletCurve alphaOverLifetime = new BulletCurve();
        public BulletCurve colorOverLifetime = new BulletCurve();
    }

    public class BulletModuleHoming
    {
        public BulletCurve homingOverLifetime = new BulletCurve();
    }

    public class BulletModuleMovement
    {
        readonly Bullet bullet;
        public BulletModuleMovement(Bullet b) { bullet = b; }
        public BulletCurve speedOverLifetime = new BulletCurve();
        public BulletCurve angularSpeedOverLifetime = new BulletCurve();
        public BulletCurve scaleOverLifetime = new BulletCurve();
        public BulletCurve moveXFromAnim = new BulletCurve();
        public BulletCurve moveYFromAnim = new BulletCurve();
        public BulletCurve rotateFromAnim = new BulletCurve();
        public BulletCurve scaleFromAnim = new BulletCurve();

        public void SetLocalRotation(float z)
        {
            Vector3 e = bullet.self.localEulerAngles;
            bullet.self.localEulerAngles = new Vector3(e.x, e.y, z);
        }
        public float GetGlobalRotation() { return bullet.self.eulerAngles.z; }
        public void SetGlobalRotation(float z)
        {
            Vector3 e = bullet.self.eulerAngles;
            bullet.self.eulerAngles = new Vector3(e.x, e.y, z);
        }
    }

    public class Bullet : MonoBehaviour
    {
        BulletModuleMovement movement;
        public readonly BulletModuleRenderer moduleRenderer = new BulletModuleRenderer();
        public readonly BulletModuleHoming moduleHoming = new BulletModuleHoming();
        public Transform self { get { return transform; } }
        public BulletModuleMovement moduleMovement { get { if (movement == null) movement = new BulletModuleMovement(this); return movement; } }
    }

    public abstract class MicroActionBase
    {
        public Bullet bullet;
        public float lerpTime;
        public AnimationCurve lerpCurve;
        public PatternCurveType involvedCurve;
        public float timeSinceStart;
        public bool isDone;

        protected MicroActionBase(Bullet thisBullet, float lerpTime, AnimationCurve lerpCurve, PatternCurveType curveType)
        {
            bullet = thisBullet;
            this.lerpTime = lerpTime;
            this.lerpCurve = lerpCurve;
            involvedCurve = curveType;
        }

        // Progress through the action (0..1), shaped by the lerp curve when there is one.
        public float GetRatio()
        {
            float t = lerpTime > 0f ? Mathf.Clamp01(timeSinceStart / lerpTime) : 1f;
            if (lerpCurve != null && lerpCurve.length > 0) t = lerpCurve.Evaluate(t);
            return t;
        }

        public abstract void UpdateParameter(float deltaTime);

        // Called by the host each frame; returns true once the action has run its whole duration.
        public bool Update(float deltaTime)
        {
            if (isDone) return true;
            timeSinceStart += deltaTime;
            UpdateParameter(deltaTime);
            if (timeSinceStart >= lerpTime) isDone = true;
            return isDone;
        }
    }

    public abstract class MicroActionGeneric<T> : MicroActionBase
    {
        public T startValue;
        public T endValue;

        protected MicroActionGeneric(Bullet thisBullet, float lerpTime, AnimationCurve lerpCurve, T inputValue, PatternCurveType curveType = PatternCurveType.None)
            : base(thisBullet, lerpTime, lerpCurve, curveType)
        {
            endValue = inputValue;
        }
    }

    public abstract class MicroActionColorBase : MicroActionGeneric<Color>
    {
        protected MicroActionColorBase(Bullet thisBullet, float lerpTime, AnimationCurve lerpCurve, Color inputValue, PatternCurveType curveType = PatternCurveType.None)
            : base(thisBullet, lerpTime, lerpCurve, inputValue, curveType)
        {
            startValue = bullet.moduleRenderer.startColor;
        }

        public override void UpdateParameter(float deltaTime)
        {
            bullet.moduleRenderer.startColor = Color.Lerp(startValue, endValue, GetRatio());
        }
    }

    public class BulletEmitter : MonoBehaviour
    {
        public bool isPlaying;
        public bool isPaused;
        public PlayOptions lastPlayOptions;
        public int playCount;
        /// <summary>
        /// Play and Pause only set flags and count plays, with no bullet spawned; BulletPro's
        /// emitter starts or halts firing its pattern.
        /// </summary>
        public void Play(PlayOptions options = PlayOptions.RootAndSubEmitters) { isPlaying = true; isPaused = false; lastPlayOptions = options; playCount++; }
        public void Pause() { isPaused = true; }
    }
}
