/*
 * BuffPanel owns a fixed pool of BuffObject slots and shows buffs in them. Each Display method
 * takes the first slot whose isOnBuff is false, sets it up as a timed or an untimed buff, picks
 * its icon from the upgrade atlas, and activates it. Activation runs BuffObject.OnEnable, which
 * reads isNoDurationType. It then either starts the countdown coroutine or just marks the slot as
 * in use. A timed slot turns itself off when its timer passes durationTime, while an untimed slot
 * stays until OffDisplay. OnDisable resets the timer and clears isOnBuff, which returns the slot
 * to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using UnityEngine.UI;
using BansheeGz.BGDatabase;
using TMPro;

public class BuffObject : MonoBehaviour
{
    public TextMeshProUGUI getCountText, countingText;
    public Image iconImage;
    public Slider durationSlider;
    /// <summary>
    /// isOnBuff is what BuffPanel checks to find a free slot. isNoDurationType must be set before
    /// the object is activated, because OnEnable reads it.
    /// </summary>
    public bool isOnBuff, isNoDurationType;
    /// <summary>
    /// timer counts up from 0 in scaled seconds during the countdown. ResetBuff sets it back to 0
    /// to restart the countdown.
    /// </summary>
    public float durationTime, timer;
    /// <summary>
    /// Holds the last getCount passed to SetCheckCount, so the next call can tell whether the count
    /// went up.
    /// </summary>
    public int origin_get_count;

    private void OnEnable()
    {
        if (!isNoDurationType)
            StartCoroutine(OnDurationBuff());
        else
            OnNoDurationBuff();
    }

    /// <summary>
    /// Writes the progress as "counter/maxCount", so 3 and 5 give "3/5". A nonzero getCount is
    /// shown, and the slot shakes only when it is larger than the previous value, e.g. going from 2
    /// to 3 shakes but 3 to 3 does not.
    /// </summary>
    public void SetCheckCount(int counter, int maxCount, int getCount = 0)
    {
        countingText.text = counter.ToString() + "/" + maxCount.ToString();
        if (getCount != 0)
        {
            getCountText.gameObject.SetActive(true);
            getCountText.text = getCount.ToString();
            if (getCount > origin_get_count)
            {
                CombatFomulas.Shake_scale(this.gameObject, Vector3.one, 0.1f, 1.3f);
            }
        }
        // Stored even when getCount is 0, so a later nonzero value counts as a rise and shakes.
        origin_get_count = getCount;
    }

    public IEnumerator OnDurationBuff()
    {
        isOnBuff = true;
        durationSlider.maxValue = durationTime;
        durationSlider.value = durationTime;

        // With durationTime 5, the slider drains from 5 to about 0 over roughly five seconds of
        // scaled time, then the slot frees itself. Time.deltaTime follows Time.timeScale, so the
        // countdown stops while time is scaled to zero.
        while (timer <= durationTime)
        {
            timer += Time.deltaTime;
            durationSlider.value = durationTime - timer;
            yield return null;
        }
        isOnBuff = false;
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The running coroutine reads timer every frame, so zeroing it extends the same buff without
    /// starting a second coroutine.
    /// </summary>
    public void ResetBuff()
    {
        durationSlider.value = durationTime;
        timer = 0;
    }

    public void OnNoDurationBuff()
    {
        isOnBuff = true;
    }

    /// <summary>
    /// Unity stops the countdown coroutine when the object is deactivated, so the slot is left
    /// ready for reuse.
    /// </summary>
    private void OnDisable()
    {
        timer = 0;
        isOnBuff = false;
    }
}

public class BuffPanel : MonoBehaviour
{
    public static BuffPanel instance;

    public List<BuffObject> buffObjects = new List<BuffObject>();

    private void Awake()
    {
        instance = this;
    }

    public BuffObject DisplayDurationBuff(float durationTime, string code)
    {
        BuffObject buff_target = null;
        int index = 0;

        // index only grows past busy slots, so at the break it equals i. If every slot is busy the
        // method returns null, and callers must handle that.
        for (int i = 0; i < buffObjects.Count; i++)
        {
            if (!buffObjects[i].isOnBuff)
            {
                buff_target = buffObjects[i];
                buff_target.isNoDurationType = false;
                buff_target.durationSlider.gameObject.SetActive(true);
                buff_target.countingText.gameObject.SetActive(false);
                buff_target.durationTime = durationTime;

                Sprite image = null;

                // The icon comes from the atlas only when the code exists in one of the two data
                // tables. Otherwise the sprite is set to null.
                if (C_Addon_name_DT.GetEntity(code) != null)
                {
                    image = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(code);
                }
                else if (C_Weapon_upgradeName_DT.GetEntity(code) != null)
                {
                    image = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(code);
                }

                buff_target.iconImage.sprite = image;

                buff_target.transform.SetSiblingIndex(index);
                // This must come after durationTime and isNoDurationType are set, because
                // activation runs OnEnable, which starts the countdown from them.
                buff_target.gameObject.SetActive(true);
                break;
            }
            index++;
        }
        return buff_target;
    }

    public BuffObject DisplayNoDurationBuff(string code, bool count)
    {
        BuffObject buff_target = null;
        int index = 0;

        for (int i = 0; i < buffObjects.Count; i++)
        {
            if (!buffObjects[i].isOnBuff)
            {
                buff_target = buffObjects[i];
                buff_target.isNoDurationType = true;
                buff_target.durationSlider.gameObject.SetActive(false);
                if (count)
                {
                    buff_target.countingText.gameObject.SetActive(true);
                    // A blank placeholder until SetCheckCount writes a real "counter/max" value.
                    buff_target.countingText.text = " ";
                }

                Sprite image = null;

                if (C_Addon_name_DT.GetEntity(code) != null)
                {
                    image = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(code);
                }
                else if (C_Weapon_upgradeName_DT.GetEntity(code) != null)
                {
                    image = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(code);
                }
                    buff_target.iconImage.sprite = image;

                buff_target.transform.SetSiblingIndex(index);
                buff_target.gameObject.SetActive(true);
                break;
            }
            index++;
        }
        return buff_target;
    }

    /// <summary>
    /// Deactivating runs BuffObject.OnDisable, which frees the slot for the next Display call.
    /// </summary>
    public void OffDisplay(BuffObject buff)
    {
        buff.gameObject.SetActive(false);
    }
}
