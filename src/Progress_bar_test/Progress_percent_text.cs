using MoreMountains.Tools;
using TMPro;
using UnityEngine;

/// <summary>
/// Shows the bar's progress as a percentage with one decimal.
/// </summary>
public class Progress_percent_text : MonoBehaviour
{
    public MMProgressBar progress_bar;

    protected TextMeshProUGUI text;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        if(progress_bar == null )
        {
            return;
        }

        // BarProgress 0.4567 becomes "45.7". N1 follows the current culture's separators.
        var percentage_str = (progress_bar.BarProgress * 100f).ToString("N1");

        var total_percentage_str = string.Format("{0}%", percentage_str);

        text.text = total_percentage_str;
    }
}
