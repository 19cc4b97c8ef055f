/*
 * Shows the coin total: Start loads a saved int through ES3 and displays it, and Set_coin_text,
 * which needs Start to have run first, replaces it.
 */
using UnityEngine;
using TMPro;

public class Coin_text : MonoBehaviour
{
    TextMeshProUGUI coin_text;

    public void Start()
    {
        coin_text = GetComponent<TextMeshProUGUI>();
        coin_text.text = ES3.Load<int>("Ethereum").ToString();
    }
    public void Set_coin_text(int score)
    {
        coin_text.text = score.ToString();
    }
}
