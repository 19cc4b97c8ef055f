/*
 * Sets matchWidthOrHeight on a list of canvas scalers so the UI scales by screen height or by
 * width. Awake stores the latest instance in a static field. Callers either pass the choice
 * directly or pass a resolution, whose aspect ratio is compared with 1920/1080.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasScalerManager : MonoBehaviour
{
    public static CanvasScalerManager Instance;
    public void Awake()
    {
        Instance = this;
    }

    public CanvasScaler[] canvasScalersAtScene; // 스케일링 대상 캔버스

    // Screen Mode에 따라 캔버스 스케일러 조정
    public void SetCanvasScale(bool isMatchHeight)
    {
        // 1 makes the scalers follow screen height and 0 makes them follow width; every scaler in
        // the array gets the same value.
        if (isMatchHeight)
        {
            foreach (CanvasScaler canvasScaler in canvasScalersAtScene)
            {
                canvasScaler.matchWidthOrHeight = 1f;
            }
        }
        else
        {
            foreach (CanvasScaler canvasScaler in canvasScalersAtScene)
            {
             
                canvasScaler.matchWidthOrHeight = 0f;
            }
        }
    }

    public void SetCanvasSacale(Vector2 resolution)
    {
        int deviceWidth = Screen.mainWindowDisplayInfo.width;
        int deviceHeight = Screen.mainWindowDisplayInfo.height;

        int setWidth = 1920; 
        int setHeight = 1080;

        // A ratio narrower than 1920/1080 matches width. For example, 800x600 gives 1.33 < 1.78,
        // so 0 is used. An equal ratio such as 2560x1440 is not less, so it matches height (1).
        if (resolution.x / resolution.y < (float)setWidth / setHeight)
        {
            SetCanvasScale(false);
        }
        else
        {
            SetCanvasScale(true);
        }

    }

}
