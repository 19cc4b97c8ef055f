/*
 * Loads Addressable assets by label and caches them by asset name for later lookup, as a singleton
 * that persists across scenes. On Start it begins an asynchronous load of animator override
 * controllers under the avatar label, and fills a table that maps some icon names to shared ones.
 * LoadObjects loads GameObjects for a given label into a name-keyed dictionary and sets IsLoading
 * and LoadSuccess when the handle completes, so callers poll these flags before calling
 * GetLoadedObject. ReleaseAssets frees that handle and clears the cache, so it pairs with an
 * earlier LoadObjects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.U2D;

public class AddressableDataManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; any later copy destroys itself in Awake.
    /// </summary>
    private static AddressableDataManager _instance;
    #region variable

    [Header("Atlas Setting")]
    public SpriteAtlas UpgradeNodeAtlas;
    public SpriteAtlas AddonAtlas;


    [Header("Label Setting")]
    public AssetLabelReference LormevanLoadLabel;
    public AssetLabelReference SparkLoadLabel;
    public AssetLabelReference ParasolLoadLabel;
    public AssetLabelReference AvatarLoadLabel;



    private Dictionary<string, string> _dicDuplicateIcon = new Dictionary<string, string>();
    // dict 중복되는 이름에 대해 아이콘 경로 다시 걸어주기
    // IGU_000 이랑 WGU_128 이랑 고유텍스쳐 같음.

    private Dictionary<string, GameObject> _dicLoadedObject = new Dictionary<string, GameObject>();
    private Dictionary<string, AnimatorOverrideController> _dicLoadedAnim = new Dictionary<string, AnimatorOverrideController>();


    public bool LoadAnimatorSuccess;
    public bool LoadSuccess;
    public bool IsLoading;

    #endregion

    /// <summary>
    /// Holds the handle from the latest LoadObjects call; each call overwrites it, so ReleaseAssets
    /// frees only the most recent load.
    /// </summary>
    private AsyncOperationHandle<IList<GameObject>> monsterLoadedHandle;
    private AsyncOperationHandle<IList<AnimatorOverrideController>> animatorLoadedHandle;
    public static AddressableDataManager Instance
    {
        get 
        { 
            return _instance; 
        }
    }

    /// <summary>
    /// Returns 0 when no load has started (invalid handle) or no result is set yet; otherwise
    /// returns how many assets the handle loaded.
    /// </summary>
    public int MonsterHandleCount
    {
        get
        {
            if (!monsterLoadedHandle.IsValid()) return 0;
            if (monsterLoadedHandle.Result == null) return 0;
            return monsterLoadedHandle.Result.Count;
        }
        
    }
    private void Awake()
    {
        if (null == _instance)
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // Destroys the whole GameObject, not just this component, so a duplicate manager
            // placed in a later scene is removed.
            Destroy(this.gameObject);
        }
    }

    
    private void Start()
    {
        LoadAvatarAnimator();


        _dicDuplicateIcon.Add("IGU_000", "WGU_128");
        _dicDuplicateIcon.Add("IRO_000", "WRO_128");
        _dicDuplicateIcon.Add("IWH_000", "WWH_128");
        _dicDuplicateIcon.Add("IAL_000", "WLA_128");
        _dicDuplicateIcon.Add("IBU_000", "WBU_000");
        _dicDuplicateIcon.Add("ISH_000", "WSH_000");
        _dicDuplicateIcon.Add("IHA_000", "WHA_148");
        _dicDuplicateIcon.Add("ITU_000", "WHA_138");

    }

    /// <summary>
    /// Returns an empty string rather than null when there is no mapping: "IGU_000" gives
    /// "WGU_128", while an unmapped name gives "".
    /// </summary>
    public string GetDuplicateAddonName(string name)
    {
        if (!_dicDuplicateIcon.ContainsKey(name) || _dicDuplicateIcon[name] == null) return "";
        return _dicDuplicateIcon[name];
    }
    public AnimatorOverrideController GetLoadedAnimator(string key)
    {
        if (!_dicLoadedAnim.ContainsKey(key) || _dicLoadedAnim[key] == null) return null;
        return _dicLoadedAnim[key];
    }

    public GameObject GetLoadedObject(string key)
    {
        if (!_dicLoadedObject.ContainsKey(key) || _dicLoadedObject[key] == null) return null;
        return _dicLoadedObject[key];
    }

    /// <summary>
    /// Entries are keyed by asset name; Dictionary.Add throws if two assets share a name, or if the
    /// name is still cached from an earlier load that was not released.
    /// </summary>
    public void LoadObjects(AssetLabelReference label)
    {
        monsterLoadedHandle = Addressables.LoadAssetsAsync<GameObject>(label, null);
        IsLoading = true;
        monsterLoadedHandle.Completed += (result) =>
        {
            // On failure only IsLoading is cleared, and LoadSuccess keeps whatever value it had
            // before.
            if (result.Status != AsyncOperationStatus.Succeeded || result.Result == null)
            {
                IsLoading = false;
                return;
            }
            foreach (var item in result.Result)
            {
                _dicLoadedObject.Add(item.name, item);
            }
            LoadSuccess = true;
            IsLoading = false;
        };
        
    }


    public void ReleaseAssets()
    {
        Addressables.Release(monsterLoadedHandle);

        _dicLoadedObject.Clear();

        LoadSuccess = false;
    }

    /// <summary>
    /// Called from Start, so GetLoadedAnimator returns null until this completion has filled the
    /// dictionary and set LoadAnimatorSuccess.
    /// </summary>
    private void LoadAvatarAnimator()
    { 
        animatorLoadedHandle = Addressables.LoadAssetsAsync<AnimatorOverrideController>(AvatarLoadLabel, null);
        animatorLoadedHandle.Completed += (result) =>
        {
            foreach (var item in result.Result)
            {
                _dicLoadedAnim.Add(item.name, item);
            }
            LoadAnimatorSuccess = true;
        };
    }


}
