using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Dorsatra.Roguelike;
using DarkTonic.MasterAudio;

public class Window_ratio_manager : MonoBehaviour
{
    /// <summary>
    /// The defaults are 1920 × 1080, a 16:9 ratio.
    /// </summary>
    public int setWidth = 1920;
    //전체화면에서 출력되는 가로해상도
    public int setHeight = 1080;
    //전체화면에서 출력되는 세로해상도
    private void Start()
    {

    }
}
