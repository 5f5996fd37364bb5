/*
 * Adds amounts to the PlayerPrefs Money total and shows that stored total in a linked Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class T_Money : MonoBehaviour
{
    public Text moneyText;

    public void SetMoney(int amount)
    {
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + amount);
    }

    public void UpdateDisplay()
    {
        moneyText.text = PlayerPrefs.GetInt("Money").ToString();
    }
}
