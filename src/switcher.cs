/*
 * At start, chooses between two player objects through the "insan" preference and tells girl which
 * one is active via Auto_bol or Man_bol.
 */
using UnityEngine;
[System.Serializable]
public class switcher : MonoBehaviour
{
    public GameObject insan;
    public GameObject autoinsan;
    public GameObject girl;
    public void Start()
    {
        PlayerPrefs.SetInt("insan", 2);
        PlayerPrefs.Save();
        // The key was just set to 2, so this read returns 2 and the else branch runs: the manual
        // setup, which then resets the key to 0.
        if (PlayerPrefs.GetInt("insan", 1) == 1)
        {
            insan.SetActive(false);
            autoinsan.SetActive(true);
            girl.SendMessage("Auto_bol");
            PlayerPrefs.SetInt("insan", 0);
        }
        else
        {
            if (PlayerPrefs.GetInt("insan", 2) == 2)
            {
                autoinsan.SetActive(false);
                insan.SetActive(true);
                girl.SendMessage("Man_bol");
                PlayerPrefs.SetInt("insan", 0);
            }
        }
    }
}
