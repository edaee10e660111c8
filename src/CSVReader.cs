using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Singleton kept across scenes that reads the message table; a row's position is its index.
/// </summary>
public class CSVReader : MonoBehaviour
{
    public static CSVReader Instance;
    public List<Message> Messages = new List<Message>();

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        List<List<string>> rows = ReadRows(Resources.Load<TextAsset>("Messages").text);
        // The first row is the header.
        for (int i = 1; i < rows.Count; i++)
        {
            Messages.Add(new Message { Contents = rows[i][0] });
        }
    }

    /// <summary>
    /// A quoted field may hold commas and line breaks; "" inside quotes is one quote.
    /// </summary>
    private List<List<string>> ReadRows(string text)
    {
        var rows = new List<List<string>>();
        var row = new List<string>();
        var field = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (quoted && c == '"' && i + 1 < text.Length && text[i + 1] == '"')
            {
                field.Append('"');
                i++;
            }
            else if (c == '"')
            {
                quoted = !quoted;
            }
            else if (!quoted && (c == ',' || c == '\n'))
            {
                row.Add(field.ToString());
                field.Clear();
                if (c == '\n')
                {
                    rows.Add(row);
                    row = new List<string>();
                }
            }
            else if (quoted || c != '\r')
            {
                field.Append(c);
            }
        }
        if (field.Length > 0 || row.Count > 0)
        {
            row.Add(field.ToString());
            rows.Add(row);
        }
        return rows;
    }
}

/// <summary>
/// One row of the message table.
/// </summary>
[System.Serializable]
public class Message
{
    public string Contents;
}
