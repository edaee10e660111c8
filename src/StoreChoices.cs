using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton kept across scenes that remembers the text of every chosen option, in order.
/// </summary>
public class StoreChoices : MonoBehaviour
{
    public static StoreChoices Instance;
    public List<string> ChosenOptions = new List<string>();

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
