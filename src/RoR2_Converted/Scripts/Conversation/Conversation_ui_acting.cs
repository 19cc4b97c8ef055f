/*
 * Plays an entry animation each time the conversation UI is enabled: the backgrounds and text box
 * slide back from move_dist units to the side, and images and text fade in from transparent. Each
 * element's resting position and color are read first. The element is then offset or made clear
 * and tweened back to what was read, so the layout set in the scene stays the target. All tweens
 * use SetUpdate(true), so they run on unscaled time and still play while Time.timeScale is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
public class Conversation_ui_acting : MonoBehaviour
{
    public RectTransform top_background;
    public RectTransform bottom_background;
    public RectTransform text_box;
    public RectTransform portrait;
    public float move_dist = 300f;
    public float move_speed = 0.5f;
    public float color_switch_speed = 0.25f;
    private void OnEnable()
    {
        Vector3 original_position = top_background.position;
        var color_top = top_background.GetComponent<Image>();
        var original_image_color_top = color_top.color;
        // The top slides in from the right, while the bottom and text box come from the left; with
        // move_dist 300, the top starts 300 units right of its rest point.
        top_background.position = top_background.position + Vector3.right * move_dist;
        top_background.DOMove(original_position, move_speed).SetUpdate(true);
        color_top.DOColor(original_image_color_top, color_switch_speed).SetUpdate(true);

        Vector3 original_position_bot = bottom_background.position;
        var color_bottom = bottom_background.GetComponent<Image>();
        var original_image_color_bottom = color_bottom.color;
        color_bottom.color = new Color(original_image_color_bottom.r, original_image_color_bottom.g, original_image_color_bottom.b, 0);
        bottom_background.position = bottom_background.position + Vector3.left * move_dist;
        bottom_background.DOMove(original_position_bot, move_speed).SetUpdate(true);
        color_bottom.DOColor(original_image_color_bottom, color_switch_speed).SetUpdate(true);

        // Every Image and TextMeshProUGUI under the text box, including any on text_box itself, is
        // faded; alpha goes to zero while RGB is kept, so only opacity animates.
        var text_images = text_box.gameObject.GetComponentsInChildren<Image>();
        var text_textMeshs = text_box.gameObject.GetComponentsInChildren<TextMeshProUGUI>();

        var text_original_position = text_box.position;
        for (int i = 0;i < text_images.Length; i++)
        {
            var color = text_images[i].color;
            text_images[i].color = new Color(color.r, color.g, color.b, 0);

            text_images[i].DOColor(color, color_switch_speed).SetUpdate(true);
        }
        for (int i = 0; i < text_textMeshs.Length; i++)
        {
            var color = text_textMeshs[i].color;
            text_textMeshs[i].color = new Color(color.r, color.g, color.b, 0);
            ((Graphic)text_textMeshs[i]).DOColor(color, color_switch_speed).SetUpdate(true);
        }

        text_box.position = text_box.position + Vector3.left * move_dist;
        text_box.DOMove(text_original_position, move_speed).SetUpdate(true);

        var portrait_image = portrait.GetComponent<Image>();
        var portrait_color = portrait_image.color;
        portrait_image.color = new Color(portrait_color.r, portrait_color.g, portrait_color.b, 0);
        portrait_image.DOColor(portrait_color, color_switch_speed).SetUpdate(true);
    }
}
