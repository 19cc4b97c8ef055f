/*
 * Cycles the sprite through five colours without end. For each colour it picks a random time
 * between 0.1 and 0.25 s, fades to the colour over that time and then holds it for the same time.
 */
using System.Collections;
using UnityEngine;

public class Change_rainbow_color : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    public float transitionDuration = 1.0f;

    private Color[] colors = new Color[]
    {
        Color.red,
        Color.magenta,
        Color.blue,
        Color.green,
        Color.yellow,
    };

    private void OnEnable()
    {
        StartCoroutine(CycleColors());
    }

    private IEnumerator CycleColors()
    {
        while (true)
        {
            foreach (Color color in colors)
            {
                // Overwrites the inspector value on every step, so the fade time and the hold time
                // are always the same.
                transitionDuration = Random.Range(0.1f, 0.25f);
                yield return ChangeColor(color);
                yield return new WaitForSeconds(transitionDuration);
            }
        }
    }

    private IEnumerator ChangeColor(Color targetColor)
    {
        Color startColor = spriteRenderer.color;
        float elapsedTime = 0f;

        while (elapsedTime < transitionDuration)
        {
            spriteRenderer.color = Color.Lerp(startColor, targetColor, elapsedTime / transitionDuration);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Sets the exact target colour, since the fade loop ends just short of it.
        spriteRenderer.color = targetColor;
    }
}
