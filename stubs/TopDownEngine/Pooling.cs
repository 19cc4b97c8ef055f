// Replacement for MoreMountains.Tools object pooling (MMObjectPooler, MMSimpleObjectPooler, MMMultipleObjectPooler, MMPoolableObject), written from the game's calls (not the vendor's code).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MoreMountains.Tools
{
    public class MMObjectPool : MonoBehaviour
    {
        [MMReadOnly] public List<GameObject> PooledGameObjects = new List<GameObject>();
    }

    public abstract class MMObjectPooler : MonoBehaviour
    {
        public static MMObjectPooler Instance;
        public bool NestWaitingPool = true;
        public bool NestUnderThis = false;
        protected GameObject _waitingPool = null;
        protected MMObjectPool _objectPool;

        protected virtual void Awake()
        {
            Instance = this;
            FillObjectPool();
        }

        protected virtual bool CreateWaitingPool()
        {
            if (_waitingPool != null) return false;
            _waitingPool = new GameObject(DetermineObjectPoolName());
            _objectPool = _waitingPool.AddComponent<MMObjectPool>();
            _objectPool.PooledGameObjects = new List<GameObject>();
            if (NestUnderThis) _waitingPool.transform.SetParent(transform);
            return true;
        }

        protected virtual string DetermineObjectPoolName() { return "[" + GetType().Name + "] " + name; }

        public virtual void FillObjectPool() { }
        public virtual GameObject GetPooledGameObject() { return null; }
        public virtual void DestroyObjectPool()
        {
            if (_waitingPool != null) Destroy(_waitingPool.gameObject);
        }
    }

    public class MMSimpleObjectPooler : MMObjectPooler
    {
        public GameObject GameObjectToPool;
        public int PoolSize = 20;
        public bool PoolCanExpand = true;
        public int Capacity = 0;
        protected List<GameObject> _pooledGameObjects = new List<GameObject>();
        public List<GameObject> PooledGameObjects { get { return _pooledGameObjects; } }

        public override void FillObjectPool()
        {
            if (GameObjectToPool == null) return;
            if (_objectPool != null && _objectPool.PooledGameObjects.Count > PoolSize) return;
            CreateWaitingPool();
            _pooledGameObjects = new List<GameObject>(Math.Max(Capacity, PoolSize));
            int objectsToSpawn = PoolSize;
            if (_objectPool != null) { objectsToSpawn -= _objectPool.PooledGameObjects.Count; _pooledGameObjects.AddRange(_objectPool.PooledGameObjects); }
            for (int i = 0; i < objectsToSpawn; i++) AddOneObjectToThePool();
        }

        protected override string DetermineObjectPoolName() { return "[SimpleObjectPooler] " + (GameObjectToPool != null ? GameObjectToPool.name : name); }

        public override GameObject GetPooledGameObject()
        {
            if (_pooledGameObjects == null) _pooledGameObjects = new List<GameObject>();
            for (int i = 0; i < _pooledGameObjects.Count; i++)
            {
                if (_pooledGameObjects[i] == null) continue;
                if (!_pooledGameObjects[i].gameObject.activeInHierarchy) return _pooledGameObjects[i];
            }
            if (PoolCanExpand) return AddOneObjectToThePool();
            return null;
        }

        public virtual GameObject GetPooledGameObjectAndDeleteFromPool()
        {
            GameObject go = GetPooledGameObject();
            if (go == null) return null;
            _pooledGameObjects.Remove(go);
            if (_objectPool != null) _objectPool.PooledGameObjects.Remove(go);
            return go;
        }

        protected virtual GameObject AddOneObjectToThePool()
        {
            if (GameObjectToPool == null)
            {
                Debug.LogWarning("The " + gameObject.name + " ObjectPooler doesn't have any GameObjectToPool defined.");
                return null;
            }
            if (_waitingPool == null) CreateWaitingPool();
            GameObject newGameObject = (GameObject)Instantiate(GameObjectToPool);
            newGameObject.SetActive(false);
            if (NestWaitingPool && _waitingPool != null) newGameObject.transform.SetParent(_waitingPool.transform);
            newGameObject.name = GameObjectToPool.name + "-" + _pooledGameObjects.Count;
            _pooledGameObjects.Add(newGameObject);
            if (_objectPool != null) _objectPool.PooledGameObjects.Add(newGameObject);
            return newGameObject;
        }
    }

    [Serializable]
    public class MMMultipleObjectPoolerObject
    {
        public GameObject GameObjectToPool;
        public int PoolSize;
        public bool PoolCanExpand = true;
        public bool Enabled = true;
    }

    public enum MMObjectPoolingMethods { OriginalOrder, OriginalOrderSequential, RandomBetweenObjects, RandomPoolSizeBased }

    public class MMMultipleObjectPooler : MMObjectPooler
    {
        public List<MMMultipleObjectPoolerObject> Pool = new List<MMMultipleObjectPoolerObject>();
        public MMObjectPoolingMethods PoolingMethod = MMObjectPoolingMethods.RandomPoolSizeBased;
        protected List<GameObject> _pooledGameObjects = new List<GameObject>();
        protected string _lastPooledObjectName;
        protected int _currentIndex = 0;

        public override void FillObjectPool()
        {
            if (Pool == null || Pool.Count == 0) return;
            CreateWaitingPool();
            _pooledGameObjects = new List<GameObject>();
            foreach (var p in Pool)
            {
                if (p == null || p.GameObjectToPool == null) continue;
                for (int i = 0; i < p.PoolSize; i++) AddOneObjectToThePool(p.GameObjectToPool);
            }
        }

        protected virtual GameObject AddOneObjectToThePool(GameObject typeOfObject)
        {
            if (typeOfObject == null) return null;
            if (_waitingPool == null) CreateWaitingPool();
            GameObject newGameObject = (GameObject)Instantiate(typeOfObject);
            newGameObject.SetActive(false);
            if (NestWaitingPool && _waitingPool != null) newGameObject.transform.SetParent(_waitingPool.transform);
            newGameObject.name = typeOfObject.name;
            _pooledGameObjects.Add(newGameObject);
            if (_objectPool != null) _objectPool.PooledGameObjects.Add(newGameObject);
            return newGameObject;
        }

        public override GameObject GetPooledGameObject()
        {
            var enabled = Pool.FindAll(p => p != null && p.Enabled && p.GameObjectToPool != null);
            if (enabled.Count == 0) return null;
            MMMultipleObjectPoolerObject chosen;
            // OriginalOrder and OriginalOrderSequential are treated alike in this stub: both cycle
            // through the enabled entries one per call. RandomPoolSizeBased is a uniform pick
            // among entries here, the same as RandomBetweenObjects. The engine weights that pick
            // by pool size, so an entry with PoolSize 30 is chosen more often than one with 10.
            switch (PoolingMethod)
            {
                case MMObjectPoolingMethods.OriginalOrder:
                case MMObjectPoolingMethods.OriginalOrderSequential:
                    chosen = enabled[_currentIndex % enabled.Count]; _currentIndex++; break;
                default:
                    chosen = enabled[UnityEngine.Random.Range(0, enabled.Count)]; break;
            }
            foreach (var go in _pooledGameObjects)
                if (go != null && !go.activeInHierarchy && go.name == chosen.GameObjectToPool.name) { _lastPooledObjectName = go.name; return go; }
            if (chosen.PoolCanExpand) return AddOneObjectToThePool(chosen.GameObjectToPool);
            return null;
        }
    }

    public class MMObjectBounds : MonoBehaviour
    {
        public enum WaysToDetermineBounds { Collider, Collider2D, Renderer, Undefined }
        public WaysToDetermineBounds BoundsBasedOn;
        public Vector3 Size { get; set; }
        /// <summary>
        /// This stub ignores BoundsBasedOn and never reads a 3D Collider. It tries a Collider2D,
        /// then a Renderer, and otherwise returns zero-size bounds at the origin, unlike the
        /// engine, which picks the source from BoundsBasedOn.
        /// </summary>
        public virtual Bounds GetBounds()
        {
            Collider2D c2 = GetComponent<Collider2D>();
            if (c2 != null) return c2.bounds;
            Renderer r = GetComponent<Renderer>();
            if (r != null) return r.bounds;
            return new Bounds(Vector3.zero, Vector3.zero);
        }
    }

    public class MMPoolableObject : MMObjectBounds
    {
        public delegate void Events();
        public event Events OnSpawnComplete;
        public float LifeTime = 0f;
        public float origin_lifetime;
        public UnityEngine.Events.UnityEvent ExecuteOnEnable = new UnityEngine.Events.UnityEvent();
        public UnityEngine.Events.UnityEvent ExecuteOnDisable = new UnityEngine.Events.UnityEvent();
        protected bool _originLifetimeStored;
        protected Coroutine _lifeTimeCoroutine;

        public virtual void Destroy()
        {
            gameObject.SetActive(false);
        }

        protected virtual void Update() { }

        protected virtual void OnEnable()
        {
            if (!_originLifetimeStored) { origin_lifetime = LifeTime; _originLifetimeStored = true; }
            Size = GetBounds().extents * 2;
            _lifeTimeCoroutine = StartCoroutine(LifeTimeCo());
            ExecuteOnEnable?.Invoke();
        }

        protected virtual IEnumerator LifeTimeCo()
        {
            float elapsed = 0f;
            while (true)
            {
                yield return null;
                elapsed += Time.deltaTime;
                if (LifeTime > 0f && elapsed >= LifeTime) { _lifeTimeCoroutine = null; Destroy(); yield break; }
            }
        }

        protected virtual void OnDisable()
        {
            ExecuteOnDisable?.Invoke();
            if (_lifeTimeCoroutine != null) { StopCoroutine(_lifeTimeCoroutine); _lifeTimeCoroutine = null; }
            CancelInvoke();
        }

        public virtual void TriggerOnSpawnComplete() { OnSpawnComplete?.Invoke(); }
    }
}
